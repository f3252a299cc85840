namespace IS.GTNExpert.BLL.Registration.CreateStrategy.CarArrivalDeparture
{
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
    using IS.GTNExpert.Platform.Core.Data;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Фабрика для формирования объекта CarDeparture для создания.
    /// </summary>
    public class CarDepartureGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<CarDeparture>
    {
        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="uow">Контекст базы данных</param>
        /// <param name="param">Входные параметры</param>
        /// <param name="inspector">Пользователь</param>
        /// <param name="inspectorate">Подразделение пользователя</param>
        public CarDepartureGetItemForCreateStrategyFactory(
            UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Получение стратегии формирования объекта для создания.
        /// </summary>
        /// <returns>Стратегия формирования объекта для создания.</returns>
        protected override IGetItemForCreateStrategy<CarDeparture> GetStrategy()
        {
            // Only uow and param reach CarDepartureItemStrategy. The inspector and inspectorate
            // given to the constructor go to the base factory and are not passed to the strategy.
            // A new strategy is created on every call, so no state carries over between creations.
            return new CarDepartureItemStrategy(uow, param);
        }

        #endregion
    }
}
