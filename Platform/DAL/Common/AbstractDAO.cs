/*
 * Reads and writes one entity type through the Entity Framework context held by the unit of work.
 * Lists are built from an overridable base query and sorted by a property name resolved at
 * runtime. GetById returns the entity with its reference navigations loaded, and Save and Delete
 * commit at once with SaveChanges.
 */
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Microsoft.EntityFrameworkCore;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Доступ к данным объекта через контекст базы данных
    /// </summary>
    public class AbstractDAO<T> : IAbstractDAO<T>, IAbstractGetAllDAO
        where T : DomainObject
    {
        protected UnitOfWorkBase uow;

        public AbstractDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        #region Protected methods

        /// <summary>
        /// Запрос объектов для списка
        /// </summary>
        protected virtual IQueryable<T> Query(BaseQueryParam param)
        {
            // Returns the whole set; overrides can narrow it using param.
            return uow.Set<T>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Список объектов, отсортированный по свойству сортировки
        /// </summary>
        public IList GetAll(BaseQueryParam param, SortingValue sortingValue)
        {
            IQueryable<T> query = Query(param);
            // Builds the expression x => x.Name at runtime, e.g. name "Id" with ASC gives
            // query.OrderBy(x => x.Id). Expression.Property throws for a name T does not have.
            ParameterExpression x = Expression.Parameter(typeof(T), "x");
            MemberExpression property = Expression.Property(x, sortingValue.Name);
            // Any order type other than ASC sorts descending.
            MethodCallExpression orderBy = Expression.Call(typeof(Queryable),
                sortingValue.OrderType == OrderType.ASC ? "OrderBy" : "OrderByDescending",
                new[] { typeof(T), property.Type }, query.Expression, Expression.Lambda(property, x));
            return query.Provider.CreateQuery<T>(orderBy).ToList();
        }

        /// <summary>
        /// Объект по идентификатору вместе со связанными объектами
        /// </summary>
        public virtual T GetById(long id)
        {
            // Find returns null when no row has this id, and related objects are then not loaded.
            T item = uow.Set<T>().Find(id);
            if (item != null)
            {
                // Explicitly loads each single-object navigation so callers see related entities;
                // collection navigations are not loaded.
                foreach (var reference in uow.Entry(item).References)
                {
                    reference.Load();
                }
            }

            return item;
        }

        public void Save(T item)
        {
            // Only objects the context does not track are added as new; tracked ones, such as
            // those from GetById, are just saved with their changes.
            if (uow.Entry(item).State == EntityState.Detached)
            {
                uow.Set<T>().Add(item);
            }

            uow.SaveChanges();
        }

        public void Delete(T item)
        {
            // Removal is committed immediately, not deferred to a later save.
            uow.Set<T>().Remove(item);
            uow.SaveChanges();
        }

        #endregion
    }
}
