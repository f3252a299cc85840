namespace IS.GTNExpert.BLL.Registration.CarArrivalDeparture
{
    using System;
    using System.Collections.Generic;
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.NSI;
    using IS.GTNExpert.DAL.Registration;
    using IS.GTNExpert.Platform.BLL;
    using IS.GTNExpert.Platform.BLL.Infrastructure;
    using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
    using IS.GTNExpert.Platform.Core.Data;
    using IS.GTNExpert.Platform.Core.Data.Enum;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Заявка на прибытие ТС.
    /// </summary>
    public class CarArrivalBLL : AbstractCRUDBLL<CarArrival, CarArrivalQueryParam>
    {
        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="userRights">Права пользователя</param>
        /// <param name="uow">Контекст базы данных</param>
        public CarArrivalBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Получение CRUDDAO
        /// </summary>
        /// <returns>CRUDDAO</returns>
        public override IAbstractDAO<CarArrival> GetCRUDDAO()
        {
            // Single records are read and saved through CarArrivalWebDAO.
            return GetDAOFactory().GetDAO<CarArrivalWebDAO, IAbstractDAO<CarArrival>>();
        }

        /// <summary>
        /// Получение сортировки по умолчанию для GetAll
        /// </summary>
        /// <returns>Сортировка</returns>
        protected override SortingValue DefaultSortGetAll()
        {
            // Lists are sorted by departure creation date, newest first.
            return new SortingValue("DepartureCreateDate", OrderType.DESC);
        }

        /// <summary>
        /// Получение DAO для GetAll
        /// </summary>
        /// <returns>DAO для GetAll</returns>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            // Lists come from the combined departure and arrival view, not from the CarArrival DAO
            // used for single records.
            return GetDAOFactory().GetDAO<CarDepartureArrivalViewWebDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Получение объекта для создания прибытия ТС.
        /// </summary>
        /// <param name="jsonItem">Объект, полученный из json.</param>
        /// <param name="executeType">Тип действия.</param>
        /// <param name="queryParamDeserialize">Параметры</param>
        /// <returns>Объект с результатом подготовки экземпляра.</returns>
        protected override PrepareItemResult<CarArrival> GetNewItemWithMapping(CarArrival jsonItem, ExecuteType executeType, Platform.BLL.Param.QueryParamDeserialize queryParamDeserialize)
        {
            // The base mapping runs first. The departure is attached only if that mapping
            // succeeded.
            PrepareItemResult<CarArrival> result = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);
            // При создании прибытия в запись устанавливается соответствующее убытие.
            if (result.IsSuccessPrepare && executeType == ExecuteType.Create)
            {
                // This only happens on Create. Other execute types keep whatever CarDeparture the
                // mapped item already has.
                long? departure_Id = queryParamDeserialize.GetLong("departure_Id");
                if (departure_Id == null)
                {
                    // A new arrival cannot be prepared unless the query carries departure_Id.
                    // Without it a general exception is thrown, not a failed PrepareItemResult.
                    throw new Exception("Отсутствует запись об убытии!");
                }

                // The departure is loaded by id and set on the new item. Whatever GetById returns
                // for an unknown id is assigned as is.
                result.Item.CarDeparture = GetDAOFactory().GetDAO<CarDepartureWebDAO, IAbstractDAO<CarDeparture>>().GetById(departure_Id.Value);
            }

            return result;
        }

        #endregion
    }
}
