using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Registration.Checkup.Interface
{
    /// <summary>
    /// DAO представлений осмотров
    /// </summary>
    public interface ICheckupOperationViewDAO : IAbstractDAO<CheckupOperationView>
    {
    }

    /// <summary>
    /// DAO осмотров зарегистрированных ТС
    /// </summary>
    public interface ICheckupRegisteredCarOperationDAO : IAbstractDAO<CheckupRegisteredCarOperation>
    {
        /// <summary>
        /// Осмотры ТС
        /// </summary>
        List<CheckupRegisteredCarOperation> Get(long carId);
    }
}
