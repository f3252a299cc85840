namespace IS.GTNExpert.BLL.Registration.CarArrivalDeparture.CreateStrategy
{
    using System;

    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.GetItemStrategy;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Стратегия получения CarDeparture для удаления
    /// </summary>
    public class CarDepartureDeleteItemStrategy : DeleteItemStrategy<CarDeparture>
    {
        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="dao">Data access object</param>
        /// <param name="uow">Контекст базы данных</param>
        public CarDepartureDeleteItemStrategy(IAbstractDAO<CarDeparture> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Получает объект для удаления
        /// </summary>
        /// <param name="item">Объект для удаления</param>
        /// <returns>Возвращает объект</returns>
        protected override CarDeparture CreateItem(CarDeparture item)
        {
            // The item comes from the base strategy. It is used without a null check, so it is
            // expected to be non-null.
            var carDeparture = base.CreateItem(item);
            // A departure that already has an arrival recorded against it must not be deleted. The
            // exception stops the delete, and its message says an arrival record exists for this
            // departure.
            if (carDeparture.CarArrival != null)
            {
                throw new Exception("По убытию создана запись о прибытии. Удаление запрещено.");
            }

            return carDeparture;
        }

        #endregion
    }
}
