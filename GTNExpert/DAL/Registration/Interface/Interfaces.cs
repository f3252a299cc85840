using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Registration.Interface
{
    /// <summary>
    /// DAO типов двигателей
    /// </summary>
    public interface IEngineTypeDAO
    {
        List<EngineType> GetAll();
    }

    /// <summary>
    /// DAO снятий с учета
    /// </summary>
    public interface ICarDeregistrationOperationDAO : IAbstractDAO<CarDeregistrationOperation>
    {
        /// <summary>
        /// Последнее снятие с учета ТС
        /// </summary>
        CarDeregistrationOperation GetByCarId(long id);
    }

    /// <summary>
    /// DAO представлений ТС
    /// </summary>
    public interface ICarViewDAO : IAbstractDAO<CarView>
    {
        /// <summary>
        /// ТС по ГРЗ вида "1234 АВ 77"
        /// </summary>
        CarView GetByGRZ(string grz);

        /// <summary>
        /// ТС по ПСМ вида "СА 123456"
        /// </summary>
        CarView GetByPsm(string psm);

        /// <summary>
        /// ТС по СВР вида "СА 123456"
        /// </summary>
        CarView GetBySvr(string svr);

        /// <summary>
        /// ТС владельца: текущие или архивные, инспекции (null - всех), не более count (-1 - все)
        /// </summary>
        List<CarView> Get(long personNumber, bool isArchive, long? inspectorate_Id, int count);
    }

    /// <summary>
    /// DAO операций по ТС
    /// </summary>
    public interface ICarOperationDAO : IAbstractDAO<CarOperation>
    {
        /// <summary>
        /// Операции по ТС, кроме снятий с учета
        /// </summary>
        List<CarOperation> GetCarOperationsWhithoutDeregistration(long carId);

        /// <summary>
        /// Все операции по ТС
        /// </summary>
        List<Operation> GetCarOperations(long carId);

        /// <summary>
        /// Данные ПСМ и СВР операций по ТС
        /// </summary>
        List<PsmSvr> GetCarPsmSvr(long carId);
    }

    /// <summary>
    /// DAO инспекторов
    /// </summary>
    public interface IInspectorDAO
    {
        Inspectorate GetInspectorateByInspectorId(long inspectorId);
    }
}
