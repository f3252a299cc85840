using System.Collections;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Доступ к данным объекта
    /// </summary>
    public interface IAbstractDAO<T>
    {
        /// <summary>
        /// Получение объекта по идентификатору
        /// </summary>
        T GetById(long id);

        /// <summary>
        /// Сохранение объекта
        /// </summary>
        void Save(T item);

        /// <summary>
        /// Удаление объекта
        /// </summary>
        void Delete(T item);
    }

    /// <summary>
    /// Получение списка объектов
    /// </summary>
    public interface IAbstractGetAllDAO
    {
        /// <summary>
        /// Список объектов по параметрам, отсортированный
        /// </summary>
        IList GetAll(BaseQueryParam param, SortingValue sortingValue);
    }
}
