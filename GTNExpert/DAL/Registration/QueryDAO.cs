/*
 * Data access classes over the shared unit of work, each built on AbstractDAO for one type. They
 * add LINQ queries that Entity Framework Core turns into SQL against uow.Set. Two override
 * Query(BaseQueryParam) to narrow or reshape the base query, and one keeps a list in memory until
 * it is reloaded. CarViewDAO finds cars by comparing formatted plate and document strings with the
 * caller's text.
 */
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration.Checkup.Interface;
using IS.GTNExpert.DAL.Registration.Interface;
using IS.GTNExpert.DAL.Registration.Transit.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Registration
{
    #region Interfaces

    /// <summary>
    /// DAO типов агрегатов с загрузкой в память
    /// </summary>
    public interface IAggregateTypeDAO
    {
        /// <summary>
        /// Must run before GetAll, since it fills the list that GetAll returns.
        /// </summary>
        void Load();

        List<AggregateType> GetAll();
    }

    /// <summary>
    /// DAO лизингов
    /// </summary>
    public interface ILeasingDAO
    {
        /// <summary>
        /// Есть ли лизинг у компании
        /// </summary>
        bool GetByLeasingCompanyId(long leasingCompanyId);
    }

    public interface ITempRegistrationOperationDAO : IAbstractDAO<TempRegistrationOperation>
    {
    }

    public interface ITempRegistrationViewDAO
    {
        TempRegistrationView GetByCheckupTempRegistrationId(long? checkupTempRegistrationId);
    }

    public interface ICheckupTempRegistrationCarOperationDAO : IAbstractDAO<CheckupTempRegistrationCarOperation>
    {
    }

    #endregion

    /// <summary>
    /// DAO типов агрегатов
    /// </summary>
    public class AggregateTypeDAO : AbstractDAO<AggregateType>, IAggregateTypeDAO
    {
        /// <summary>
        /// Null until Load runs. GetAll hands out this same list instance, and each Load replaces
        /// it with a fresh result ordered by Id.
        /// </summary>
        private List<AggregateType> aggregateTypes;

        public AggregateTypeDAO(UnitOfWorkBase uow) : base(uow) { }

        public void Load()
        {
            aggregateTypes = uow.Set<AggregateType>().OrderBy(x => x.Id).ToList();
        }

        public List<AggregateType> GetAll()
        {
            return aggregateTypes;
        }
    }

    /// <summary>
    /// DAO типов двигателей
    /// </summary>
    public class EngineTypeDAO : AbstractDAO<EngineType>, IEngineTypeDAO
    {
        public EngineTypeDAO(UnitOfWorkBase uow) : base(uow) { }

        public List<EngineType> GetAll()
        {
            // Unlike AggregateTypeDAO, this queries the database on every call, ordered by Id.
            return uow.Set<EngineType>().OrderBy(x => x.Id).ToList();
        }
    }

    /// <summary>
    /// DAO лизингов
    /// </summary>
    public class LeasingDAO : AbstractDAO<Leasing>, ILeasingDAO
    {
        public LeasingDAO(UnitOfWorkBase uow) : base(uow) { }

        public bool GetByLeasingCompanyId(long leasingCompanyId)
        {
            // True when at least one Leasing row references the company; no rows are loaded.
            return uow.Set<Leasing>().Any(x => x.LeasingCompany_Id == leasingCompanyId);
        }
    }

    /// <summary>
    /// DAO страховых компаний: компании инспекции из параметров
    /// </summary>
    public class InsuranceCompanyDAO : AbstractDAO<InsuranceCompany>
    {
        public InsuranceCompanyDAO(UnitOfWorkBase uow) : base(uow) { }

        protected override IQueryable<InsuranceCompany> Query(BaseQueryParam param)
        {
            // Keeps the base query's own conditions and adds the inspectorate taken from the query
            // parameters.
            return base.Query(param).Where(x => x.Inspectorate_Id == param.inspectorate_Id);
        }
    }

    /// <summary>
    /// DAO операций временной регистрации
    /// </summary>
    public class TempRegistrationOperationDAO : AbstractDAO<TempRegistrationOperation>, ITempRegistrationOperationDAO
    {
        public TempRegistrationOperationDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO представлений временной регистрации
    /// </summary>
    public class TempRegistrationViewDAO : AbstractDAO<TempRegistrationView>, ITempRegistrationViewDAO
    {
        public TempRegistrationViewDAO(UnitOfWorkBase uow) : base(uow) { }

        public TempRegistrationView GetByCheckupTempRegistrationId(long? checkupTempRegistrationId)
        {
            // Returns the first matching view row or null. EF Core's default null handling makes a
            // null argument match rows whose CheckupTempRegistration_Id is null.
            return uow.Set<TempRegistrationView>().FirstOrDefault(x => x.CheckupTempRegistration_Id == checkupTempRegistrationId);
        }
    }

    /// <summary>
    /// DAO осмотров ТС временной регистрации
    /// </summary>
    public class CheckupTempRegistrationCarOperationDAO : AbstractDAO<CheckupTempRegistrationCarOperation>, ICheckupTempRegistrationCarOperationDAO
    {
        public CheckupTempRegistrationCarOperationDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO представлений осмотров
    /// </summary>
    public class CheckupOperationViewDAO : AbstractDAO<CheckupOperationView>, ICheckupOperationViewDAO
    {
        public CheckupOperationViewDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO осмотров зарегистрированных ТС
    /// </summary>
    public class CheckupRegisteredCarOperationDAO : AbstractDAO<CheckupRegisteredCarOperation>, ICheckupRegisteredCarOperationDAO
    {
        public CheckupRegisteredCarOperationDAO(UnitOfWorkBase uow) : base(uow) { }

        public List<CheckupRegisteredCarOperation> Get(long carId)
        {
            // All checkups of the car, in no set order.
            return uow.Set<CheckupRegisteredCarOperation>().Where(x => x.Car_Id == carId).ToList();
        }
    }

    /// <summary>
    /// DAO снятий с учета
    /// </summary>
    public class CarDeregistrationOperationDAO : AbstractDAO<CarDeregistrationOperation>, ICarDeregistrationOperationDAO
    {
        public CarDeregistrationOperationDAO(UnitOfWorkBase uow) : base(uow) { }

        public CarDeregistrationOperation GetByCarId(long id)
        {
            // The car's deregistration with the latest OperationDate, or null if the car has none.
            return uow.Set<CarDeregistrationOperation>().Where(x => x.Car_Id == id).OrderByDescending(x => x.OperationDate).FirstOrDefault();
        }
    }

    /// <summary>
    /// DAO выдачи знаков "Транзит"
    /// </summary>
    public class TransitIssuanceDAO : AbstractDAO<TransitIssuance>, ITransitIssuanceDAO
    {
        public TransitIssuanceDAO(UnitOfWorkBase uow) : base(uow) { }

        public TransitIssuance GetByCarDeregistrationId(long carDeregistrationId)
        {
            // The first issuance tied to the deregistration, or null.
            return uow.Set<TransitIssuance>().FirstOrDefault(x => x.CarDeregistrationOperation_Id == carDeregistrationId);
        }
    }

    /// <summary>
    /// DAO убытий ТС вместе с прибытиями по ним
    /// </summary>
    public class CarDepartureArrivalViewWebDAO : AbstractDAO<CarDepartureArrivalView>
    {
        public CarDepartureArrivalViewWebDAO(UnitOfWorkBase uow) : base(uow) { }

        protected override IQueryable<CarDepartureArrivalView> Query(BaseQueryParam param)
        {
            // CarDepartureArrivalView is not a registered entity, so rows are projected from
            // CarDeparture, and param is not applied. The cast to long? lets the left join through
            // the one-to-one CarArrival link yield null when a departure has no arrival.
            return uow.Set<CarDeparture>().Select(d => new CarDepartureArrivalView
            {
                Id = d.Id,
                Car_Id = d.Car_Id,
                DepartureCreateDate = d.CreateDate,
                CarArrival_Id = (long?)d.CarArrival.Id
            });
        }
    }

    /// <summary>
    /// DAO представлений ТС
    /// </summary>
    public class CarViewDAO : AbstractDAO<CarView>, ICarViewDAO
    {
        public CarViewDAO(UnitOfWorkBase uow) : base(uow) { }

        public CarView GetByGRZ(string grz)
        {
            // The key string is built per row in SQL. GrzNumber 1234, serie АВ and region 77 give
            // "1234 АВ 77", and region 5 would give "05". Numbers longer than the pad width are
            // not cut, and only the first match is returned.
            return uow.Set<CarView>().FirstOrDefault(x => ((int)x.GrzNumber).ToString().PadLeft(4, '0') + " " + x.GrzSerie + " " + ((int)x.GrzRegion).ToString().PadLeft(2, '0') == grz);
        }

        public CarView GetByPsm(string psm)
        {
            // PsmSerie СА with PsmNumber 42 gives "СА 000042"; the caller's string must match
            // exactly, including the single space.
            return uow.Set<CarView>().FirstOrDefault(x => x.PsmSerie + " " + ((int)x.PsmNumber).ToString().PadLeft(6, '0') == psm);
        }

        public CarView GetBySvr(string svr)
        {
            // Same serie, space and six-digit form as GetByPsm, applied to the SVR fields.
            return uow.Set<CarView>().FirstOrDefault(x => x.SvrSerie + " " + ((int)x.SvrNumber).ToString().PadLeft(6, '0') == svr);
        }

        public List<CarView> Get(long personNumber, bool isArchive, long? inspectorate_Id, int count)
        {
            // A null inspectorate_Id drops the inspectorate condition; ordering by Id keeps Take
            // deterministic.
            IQueryable<CarView> query = uow.Set<CarView>()
                .Where(x => x.PersonNumber == personNumber && x.IsArchive == isArchive && (inspectorate_Id == null || x.Inspectorate_Id == inspectorate_Id))
                .OrderBy(x => x.Id);
            // A negative count returns every match, zero returns an empty list, and count 3
            // returns the three lowest Ids.
            return (count < 0 ? query : query.Take(count)).ToList();
        }
    }

    /// <summary>
    /// DAO операций по ТС
    /// </summary>
    public class CarOperationDAO : AbstractDAO<CarOperation>, ICarOperationDAO
    {
        public CarOperationDAO(UnitOfWorkBase uow) : base(uow) { }

        public List<CarOperation> GetCarOperationsWhithoutDeregistration(long carId)
        {
            // The type test excludes rows of the derived CarDeregistrationOperation, which share
            // the CarOperation set.
            return uow.Set<CarOperation>().Where(x => x.Car_Id == carId && !(x is CarDeregistrationOperation)).ToList();
        }

        public List<Operation> GetCarOperations(long carId)
        {
            // Unlike the method above, this includes deregistrations, returned typed as the base
            // Operation.
            return uow.Set<CarOperation>().Where(x => x.Car_Id == carId).ToList<Operation>();
        }

        public List<PsmSvr> GetCarPsmSvr(long carId)
        {
            // Oldest operation first, with only these five columns read.
            return uow.Set<CarOperation>().Where(x => x.Car_Id == carId).OrderBy(x => x.OperationDate).Select(x => new PsmSvr
            {
                OperationId = x.Id,
                OperationDate = x.OperationDate,
                PsmSerie = x.PsmSerie,
                SvrSerie = x.SvrSerie,
                SvrNumber = x.SvrNumber
            }).ToList();
        }
    }

    /// <summary>
    /// DAO инспекторов
    /// </summary>
    public class InspectorDAO : AbstractDAO<Inspector>, IInspectorDAO
    {
        public InspectorDAO(UnitOfWorkBase uow) : base(uow) { }

        public Inspectorate GetInspectorateByInspectorId(long inspectorId)
        {
            // Follows the inspector's Inspectorate navigation inside the query; null when no
            // inspector has that Id.
            return uow.Set<Inspector>().Where(x => x.Id == inspectorId).Select(x => x.Inspectorate).FirstOrDefault();
        }
    }
}
