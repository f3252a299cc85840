using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy
{
    /// <summary>
    /// Стратегия формирования объекта для создания
    /// </summary>
    public interface IGetItemForCreateStrategy<T>
    {
        /// <summary>
        /// Получение объекта
        /// </summary>
        T Get();
    }

    /// <summary>
    /// Фабрика стратегии формирования объекта для создания
    /// </summary>
    public interface IGetItemForCreateStrategyFactory<T>
    {
        /// <summary>
        /// Стратегия формирования объекта для создания
        /// </summary>
        IGetItemForCreateStrategy<T> CreateStrategy();
    }

    /// <summary>
    /// Фабрика стратегии формирования объекта для создания
    /// </summary>
    public class GetItemForCreateStrategyFactory<T> : IGetItemForCreateStrategyFactory<T>
        where T : DomainObject, new()
    {
        #region Fields

        protected UnitOfWorkBase uow;

        protected ICreateParam param;

        #endregion

        #region Constructors

        /// <param name="inspector">Пользователь</param>
        /// <param name="inspectorate">Подразделение пользователя</param>
        public GetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
        {
            this.uow = uow;
            this.param = param;
        }

        #endregion

        public IGetItemForCreateStrategy<T> CreateStrategy()
        {
            return GetStrategy();
        }

        /// <summary>
        /// Получение стратегии формирования объекта для создания
        /// </summary>
        protected virtual IGetItemForCreateStrategy<T> GetStrategy()
        {
            return new DefaultItemStrategy<T>(uow, param);
        }
    }
}
