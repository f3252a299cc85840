namespace IS.GTNExpert.BLL.Registration.Interface
{
    using IS.GTNExpert.Platform.BLL.Interface;
    using IS.GTNExpert.Platform.Core.Data;
    using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

    /// <summary>
    /// Бизнес-логика ICarDeregistrationOperation
    /// </summary>
    public interface ICarDeregistrationOperationBLL<T> : IAbstractCRUDBLL<T, BaseQueryParam>
        where T : DomainObject, new()
    {
        /// <summary>
        /// Получение по id ТС
        /// </summary>
        /// <param name="id">Id ТС</param>
        /// <returns>Объект DomainObject</returns>
        T GetByCarId(long id);
    }
}
