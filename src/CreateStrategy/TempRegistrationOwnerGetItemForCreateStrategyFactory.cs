namespace IS.GTNExpert.BLL.Registration.CreateStrategy
{
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
    using IS.GTNExpert.Platform.Core.Data;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Фабрика для формирования объекта TempRegistrationOwner для создания.
    /// </summary>
    public class TempRegistrationOwnerGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<TempRegistrationOwner>
    {
        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="uow">Контекст базы данных</param>
        /// <param name="param">Входные параметры</param>
        /// <param name="inspector">Пользователь</param>
        /// <param name="inspectorate">Подразделение пользователя</param>
        public TempRegistrationOwnerGetItemForCreateStrategyFactory(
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
        protected override IGetItemForCreateStrategy<TempRegistrationOwner> GetStrategy()
        {
            // Only uow and param are passed, so the strategy cannot see the inspector or
            // inspectorate given to this factory. The returned strategy marks each new owner as
            // active. A new instance is created on every call.
            return new TempRegistrationOwnerItemStrategy(uow, param);
        }

        #endregion
    }
}
