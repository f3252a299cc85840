/*
 * Builds a new car departure for creation by taking the default item from the base strategy and
 * copying the car id from the creation parameters into it. The parameters must be a
 * CarDepartureCreateParam with a positive Car_Id, or an exception is thrown.
 */
namespace IS.GTNExpert.BLL.Registration.CreateStrategy.CarArrivalDeparture
{
    using System;

    using IS.GTNExpert.BLL.Registration.CarArrivalDeparture.CreateParam;
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Стратегия формирования объекта CarDeparture для создания
    /// </summary>
    public class CarDepartureItemStrategy : DefaultItemStrategy<CarDeparture>
    {
        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="uow">Контекст базы данных</param>
        /// <param name="createParam">Входные параметры</param>
        public CarDepartureItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
            : base(uow, createParam)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Получение объекта
        /// </summary>
        /// <returns>Объект создания</returns>
        public override CarDeparture Get()
        {
            // Rejects parameters of another type, null parameters, a null Car_Id and Car_Id values
            // of zero or less. For example, Car_Id = 0 throws and Car_Id = 5 passes.
            if (!(createParam is CarDepartureCreateParam carDepartureCreateParam) || (carDepartureCreateParam.Car_Id == null) || (carDepartureCreateParam.Car_Id <= 0))
            {
                throw new Exception("Отствует идентификатор ТС для созадния убытия.");
            }

            // The check runs first, so no base item is built for invalid input.
            CarDeparture carDeparture = base.Get();
            carDeparture.Car_Id = carDepartureCreateParam.Car_Id;
            return carDeparture;
        }

        #endregion
    }
}
