using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Registration.Transit.Interface
{
    /// <summary>
    /// DAO выдачи знаков "Транзит"
    /// </summary>
    public interface ITransitIssuanceDAO : IAbstractDAO<TransitIssuance>
    {
        /// <summary>
        /// Знак, выданный по снятию с учета
        /// </summary>
        TransitIssuance GetByCarDeregistrationId(long carDeregistrationId);
    }
}
