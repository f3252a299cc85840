using System.Collections.Generic;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// Стратегия получения объекта для сохранения
    /// </summary>
    public abstract class BaseGetItemStrategy<T>
        where T : DomainObject
    {
        protected IAbstractDAO<T> dao;

        protected UnitOfWorkBase uow;

        protected BaseGetItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            this.dao = dao;
            this.uow = uow;
        }

        /// <summary>
        /// Получение объекта для сохранения по объекту из json
        /// </summary>
        public T Get(T item)
        {
            return CreateItem(item);
        }

        protected abstract T CreateItem(T item);

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }
    }

    /// <summary>
    /// Стратегия получения объекта для создания: объект из json
    /// </summary>
    public class CreateGetItemStrategy<T> : BaseGetItemStrategy<T>
        where T : DomainObject
    {
        public CreateGetItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        protected override T CreateItem(T item)
        {
            return item;
        }
    }

    /// <summary>
    /// Стратегия получения объекта для изменения: сохраненный объект со значениями из json
    /// </summary>
    public class UpdateGetItemStrategy<T> : BaseGetItemStrategy<T>
        where T : DomainObject
    {
        public UpdateGetItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        protected override T CreateItem(T item)
        {
            T storedItem = dao.GetById(item.Id);
            uow.Entry(storedItem).CurrentValues.SetValues(item);
            return storedItem;
        }
    }

    /// <summary>
    /// Стратегия получения объекта для удаления: сохраненный объект
    /// </summary>
    public class DeleteItemStrategy<T> : BaseGetItemStrategy<T>
        where T : DomainObject
    {
        public DeleteItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        protected override T CreateItem(T item)
        {
            return dao.GetById(item.Id);
        }
    }

    /// <summary>
    /// Фабрика стратегий получения объекта по типу действия
    /// </summary>
    public class GetItemStrategyFactory<T>
        where T : DomainObject
    {
        private readonly Dictionary<ExecuteType, BaseGetItemStrategy<T>> strategies;

        public GetItemStrategyFactory(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            strategies = new Dictionary<ExecuteType, BaseGetItemStrategy<T>>
            {
                { ExecuteType.Create, new CreateGetItemStrategy<T>(dao, uow) },
                { ExecuteType.Update, new UpdateGetItemStrategy<T>(dao, uow) },
                { ExecuteType.Delete, new DeleteItemStrategy<T>(dao, uow) }
            };
        }

        /// <summary>
        /// Замена стратегии для типа действия
        /// </summary>
        public void ReplaceStrategy(ExecuteType executeType, BaseGetItemStrategy<T> strategy)
        {
            strategies[executeType] = strategy;
        }

        /// <summary>
        /// Стратегия для типа действия
        /// </summary>
        public BaseGetItemStrategy<T> GetStrategy(ExecuteType executeType)
        {
            return strategies[executeType];
        }
    }
}
