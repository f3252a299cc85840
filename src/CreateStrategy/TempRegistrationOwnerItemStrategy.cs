namespace IS.GTNExpert.BLL.Registration.CreateStrategy
{
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
    using IS.GTNExpert.Platform.DAL.Common;

    /// <summary>
    /// Стратегия формирования объекта TempRegistrationOwner для создания
    /// </summary>
    public class TempRegistrationOwnerItemStrategy : DefaultItemStrategy<TempRegistrationOwner>
    {
        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса
        /// </summary>
        /// <param name="uow">Контекст базы данных</param>
        /// <param name="createParam">Входные параметры</param>
        public TempRegistrationOwnerItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
            : base(uow, createParam)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Получение объекта
        /// </summary>
        /// <returns>Объект создания</returns>
        public override TempRegistrationOwner Get()
        {
            // The base result is used without a null check, so base.Get must return an object.
            var tempOwner = base.Get();
            // Every owner formed for creation starts active, overriding whatever the base strategy
            // set. A caller that needs an inactive owner has to change IsActive after Get returns.
            tempOwner.IsActive = true;
            return tempOwner;
        }

        #endregion
    }
}
