/*
 * Builds the default new object for the create form: a blank T from its parameterless constructor.
 * The create parameters are kept for derived strategies that override Get.
 */
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies
{
    /// <summary>
    /// Стратегия формирования нового объекта по умолчанию
    /// </summary>
    public class DefaultItemStrategy<T> : IGetItemForCreateStrategy<T>
        where T : DomainObject, new()
    {
        protected ICreateParam createParam;

        public DefaultItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
        {
            this.createParam = createParam;
        }

        /// <summary>
        /// Получение нового объекта
        /// </summary>
        public virtual T Get()
        {
            // The new() constraint on T makes this call possible.
            return new T();
        }
    }
}
