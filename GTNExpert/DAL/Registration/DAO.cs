using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.Registration
{
    /// <summary>
    /// DAO типов документов на агрегаты
    /// </summary>
    public class AggregateDocumentTypeDAO : AbstractDAO<AggregateDocumentType>
    {
        public AggregateDocumentTypeDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO причин изменения данных ТС
    /// </summary>
    public class CarChangeReasonDAO : AbstractDAO<CarChangeReason>
    {
        public CarChangeReasonDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO особых отметок
    /// </summary>
    public class CarSpecialNoteDAO : AbstractDAO<CarSpecialNote>
    {
        public CarSpecialNoteDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO типов документов на право собственности
    /// </summary>
    public class OwnershipDocumentTypeDAO : AbstractDAO<OwnershipDocumentType>
    {
        public OwnershipDocumentTypeDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO причин снятия с учета
    /// </summary>
    public class DeregistrationReasonDAO : AbstractDAO<DeregistrationReason>
    {
        public DeregistrationReasonDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO результатов осмотра для примечаний
    /// </summary>
    public class CheckupResultForNoteDAO : AbstractDAO<CheckupResultForNote>
    {
        public CheckupResultForNoteDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO залогодержателей
    /// </summary>
    public class MortgageCompanyDAO : AbstractDAO<MortgageCompany>
    {
        public MortgageCompanyDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO лизинговых компаний
    /// </summary>
    public class LeasingCompanyDAO : AbstractDAO<LeasingCompany>
    {
        public LeasingCompanyDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO снятий лизинга
    /// </summary>
    public class LeasingRemovalDAO : AbstractDAO<LeasingRemoval>
    {
        public LeasingRemovalDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO владельцев при временной регистрации
    /// </summary>
    public class TempRegistrationOwnerDAO : AbstractDAO<TempRegistrationOwner>
    {
        public TempRegistrationOwnerDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO реестра документов на агрегаты
    /// </summary>
    public class AggregateDocumentRegisterViewNewDAO : AbstractDAO<AggregateDocumentRegisterView>
    {
        public AggregateDocumentRegisterViewNewDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO реестра ПСМ
    /// </summary>
    public class PsmRegisterViewNewDAO : AbstractDAO<PsmRegisterView>
    {
        public PsmRegisterViewNewDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO убытий ТС
    /// </summary>
    public class CarDepartureWebDAO : AbstractDAO<CarDeparture>
    {
        public CarDepartureWebDAO(UnitOfWorkBase uow) : base(uow) { }
    }

    /// <summary>
    /// DAO прибытий ТС
    /// </summary>
    public class CarArrivalWebDAO : AbstractDAO<CarArrival>
    {
        public CarArrivalWebDAO(UnitOfWorkBase uow) : base(uow) { }
    }
}
