/*
 * Read-side classes, most of which UnitOfWork lists in EntityTypes and maps like tables.
 * CarViewDAO finds CarView rows by owner and by plate, PSM and SVR strings built from its serie
 * and number fields. CarView also offers display-only text for aggregate numbers.
 * CarDepartureArrivalView is not registered; CarDepartureArrivalViewWebDAO fills it by projecting
 * from CarDeparture.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Domain.Registration;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Представление ТС (gtn_carview)
    /// </summary>
    public class CarView : DomainObject
    {
        #region Владелец

        /// <summary>
        /// CarViewDAO.Get selects an owner's cars by this number together with IsArchive and,
        /// unless the requested inspectorate is null, Inspectorate_Id.
        /// </summary>
        public long? PersonNumber { get; set; }

        public long? PersonGroup_Id { get; set; }

        public string PersonName { get; set; }

        public string PersonAddress { get; set; }

        /// <summary>
        /// Запись архива (ТС снято с учета у владельца)
        /// </summary>
        public bool IsArchive { get; set; }

        public long? Inspectorate_Id { get; set; }

        #endregion

        #region ТС

        public string CarName { get; set; }

        public string Mark { get; set; }

        public string Category { get; set; }

        public string SubtypeType { get; set; }

        public string Color { get; set; }

        public int? IssueYear { get; set; }

        public string VIN { get; set; }

        public string WorkNumber { get; set; }

        public string EngineNumber { get; set; }

        public string TransmissionNumber { get; set; }

        public string MainAxleNumber { get; set; }

        public string OtherAxleNumbers { get; set; }

        public decimal? Mass { get; set; }

        public decimal? EnginePowerKWRounded { get; set; }

        public int? Length { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }

        #endregion

        #region Документы и операция

        /// <summary>
        /// CarViewDAO.GetByGRZ joins these three with spaces: the number padded to four digits, the
        /// serie, and the region padded to two. Number 12, serie АВ and region 7 give "0012 АВ 07".
        /// </summary>
        public string GrzSerie { get; set; }

        public int? GrzNumber { get; set; }

        public int? GrzRegion { get; set; }

        /// <summary>
        /// Текущий ПСМ (серия и номер)
        /// </summary>
        public string CurrentPsm { get; set; }

        /// <summary>
        /// GetByPsm compares serie, a space and this number padded to six digits, so serie СА with
        /// number 123 is found as "СА 000123".
        /// </summary>
        public string PsmSerie { get; set; }

        public int? PsmNumber { get; set; }

        public DateTime? PsmIssueDate { get; set; }

        /// <summary>
        /// GetBySvr builds the same serie-space-six-digit form from these two, so number 4567 in
        /// serie СА is found as "СА 004567".
        /// </summary>
        public string SvrSerie { get; set; }

        public int? SvrNumber { get; set; }

        public string SvrNotes { get; set; }

        public string DiscardSvrSerie { get; set; }

        public int? DiscardSvrNumber { get; set; }

        public string OwnershipDocument { get; set; }

        public DateTime? OperationDate { get; set; }

        public DateTime? RegistrationDate { get; set; }

        public DateTime? RegistrationEndDate { get; set; }

        public long? CheckupId { get; set; }

        public string CheckupNumberOfAct { get; set; }

        #endregion

        #region Номера агрегатов для вывода

        /// <summary>
        /// These text properties have only a getter, so EF Core conventions leave them out of the
        /// mapped columns. Each access recomputes the text from the stored number through
        /// CarValidate.CheckAggregateNumber.
        /// </summary>
        public string WorkNumberText => CarValidate.CheckAggregateNumber(WorkNumber);

        public string EngineNumberText => CarValidate.CheckAggregateNumber(EngineNumber);

        public string TransmissionNumberText => CarValidate.CheckAggregateNumber(TransmissionNumber);

        public string MainAxleNumberText => CarValidate.CheckAggregateNumber(MainAxleNumber);

        public string OtherAxleNumbersText => CarValidate.CheckAggregateNumber(OtherAxleNumbers);

        /// <summary>
        /// Основной мост и, если есть, дополнительные мосты
        /// </summary>
        public string AllAxleNumbersText => string.IsNullOrWhiteSpace(OtherAxleNumbers) ? MainAxleNumberText : MainAxleNumberText + ", " + OtherAxleNumbersText;

        #endregion
    }

    /// <summary>
    /// Представление владельца (физического или юридического лица)
    /// </summary>
    public class PersonView : DomainObject
    {
        /// <summary>
        /// Группа лица: 2 - юридическое лицо, действующее через уполномоченного
        /// </summary>
        public long? PersonGroup_Id { get; set; }

        /// <summary>
        /// PersonView is not listed in UnitOfWork.EntityTypes.
        /// </summary>
        public string Name { get; set; }

        public string Address { get; set; }

        public string IdentityDocument { get; set; }

        public string FullIdentituDocument { get; set; }

        public string EmpoweredFullName { get; set; }

        public string EmpoweredIdentityDocument { get; set; }

        public string EmpoweredIdentityDocumentIssued { get; set; }

        public DateTime? EmpoweredIdentityDocumentIssueDate { get; set; }

        public string EmpoweredAuthorityDocumentType { get; set; }

        public string EmpoweredAuthorityDocumentNumber { get; set; }

        public DateTime? EmpoweredAuthorityDocumentBeginDate { get; set; }

        public DateTime? EmpoweredAuthorityDocumentEndDate { get; set; }
    }

    /// <summary>
    /// Представление временной регистрации
    /// </summary>
    public class TempRegistrationView : DomainObject
    {
        /// <summary>
        /// TempRegistrationViewDAO looks up a view row by this value. The class has no
        /// CheckupTempRegistration navigation, so UnitOfWork's X_Id rule does not turn this into a
        /// foreign key.
        /// </summary>
        public long? CheckupTempRegistration_Id { get; set; }
    }

    /// <summary>
    /// Представление осмотра
    /// </summary>
    public class CheckupOperationView : DomainObject
    {
    }

    /// <summary>
    /// Реестр документов на агрегаты
    /// </summary>
    public class AggregateDocumentRegisterView : DomainObject
    {
        public DateTime? OperationDate { get; set; }
    }

    /// <summary>
    /// Реестр ПСМ
    /// </summary>
    public class PsmRegisterView : DomainObject
    {
        public DateTime? OperationDate { get; set; }
    }

    /// <summary>
    /// Убытие ТС вместе с прибытием по нему
    /// </summary>
    public class CarDepartureArrivalView : DomainObject
    {
        public long? Car_Id { get; set; }

        /// <summary>
        /// Copied from CarDeparture.CreateDate by the projection in CarDepartureArrivalViewWebDAO,
        /// which also takes Id and Car_Id from the departure.
        /// </summary>
        public DateTime? DepartureCreateDate { get; set; }

        /// <summary>
        /// Id of the arrival recorded for the departure, or null when there is none. It comes
        /// through the one-to-one link that UnitOfWork configures with its key on CarArrival.
        /// </summary>
        public long? CarArrival_Id { get; set; }
    }

    /// <summary>
    /// Параметры запроса реестров
    /// </summary>
    public class RegisterQueryParam : BaseQueryParam
    {
    }
}
