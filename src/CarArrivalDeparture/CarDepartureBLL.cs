/*
 * Provides create, read, update and delete logic for car departure records on top of the platform
 * base class, with two changes to its default behaviour. Deletion goes through
 * CarDepartureDeleteItemStrategy, which refuses to delete a departure that already has an arrival
 * record. Creation builds the new item through CarDepartureGetItemForCreateStrategyFactory, whose
 * strategy requires a car id. The DAO is fetched once from the DAO factory, cached in a field and
 * shared with the delete strategy.
 */
namespace IS.GTNExpert.BLL.Registration.CarArrivalDeparture
{
    using System.Collections.Generic;
    using IS.GTNExpert.BLL.Registration.CarArrivalDeparture.CreateStrategy;
    using IS.GTNExpert.BLL.Registration.CreateStrategy.CarArrivalDeparture;
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.DAL.Registration;
    using IS.GTNExpert.Platform.BLL;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
    using IS.GTNExpert.Platform.Core.Data;
    using IS.GTNExpert.Platform.Core.Data.Enum;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Убытие ТС.
    /// </summary>
    public class CarDepartureBLL : AbstractCRUDBLL<CarDeparture>
    {
        #region Fields

        /// <summary>
        /// DAO убытия.
        /// </summary>
        protected IAbstractDAO<CarDeparture> carDepartureDAO;

        /// <summary>
        /// Получение dao убытий ТС.
        /// </summary>
        protected virtual IAbstractDAO<CarDeparture> CarDepartureDAO
        {
            get
            {
                // The first read creates the DAO through GetCRUDDAO and stores it, and later reads
                // return the same instance, so the delete strategy and this object use one DAO.
                if (carDepartureDAO == null)
                {
                    carDepartureDAO = GetCRUDDAO();
                }

                return carDepartureDAO;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="userRights">Пользовательские права</param>
        /// <param name="uow">Рабочая сессия</param>
        public CarDepartureBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
            // The property is read while the object is being built, so the DAO is created here.
            // Replacing the Delete strategy makes the arrival check apply to every delete that
            // runs through this object.
            GetItemStrategyFactory().ReplaceStrategy(ExecuteType.Delete, new CarDepartureDeleteItemStrategy(CarDepartureDAO, uow));
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Получение CRUDDAO
        /// </summary>
        /// <returns>CRUDDAO</returns>
        public override IAbstractDAO<CarDeparture> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<CarDepartureWebDAO, IAbstractDAO<CarDeparture>>();
        }

        /// <summary>
        /// Получение фабрики формирования объекта для создания.
        /// </summary>
        /// <param name="param">Входные параметры.</param>
        /// <returns>Фабрика формирования объекта для создания.</returns>
        protected override IGetItemForCreateStrategyFactory<CarDeparture> GetCreateItemStrategyFactory(ICreateParam param)
        {
            // A new factory is built on each call with the current user's inspector and
            // inspectorate, and its strategy throws unless the parameters carry a positive car id.
            return new CarDepartureGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        #endregion
    }
}
