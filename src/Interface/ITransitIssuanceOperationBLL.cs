namespace IS.GTNExpert.BLL.Registration.Interface
{
    using IS.GTNExpert.Core.Data;
    using IS.GTNExpert.Platform.BLL.Interface;

    /// <summary>
    /// Бизнес-логика TransitIssuanceOperationBLL
    /// </summary>
    public interface ITransitIssuanceOperationBLL : IAbstractCRUDBLL<TransitIssuance>
    {
        /// <summary>
        /// Получить по Id снятия с учета
        /// </summary>
        /// <param name="id">Id снятия с учета</param>
        /// <returns>Объект DomainObject</returns>
        TransitIssuance GetByCarDeregistrationId(long id);
    }
}
