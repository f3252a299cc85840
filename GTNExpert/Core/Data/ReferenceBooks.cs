using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Тип агрегата
    /// </summary>
    public class AggregateType : DomainObject
    {
    }

    /// <summary>
    /// Тип документа на агрегат
    /// </summary>
    public class AggregateDocumentType : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Причина изменения данных ТС
    /// </summary>
    public class CarChangeReason : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Особая отметка о ТС
    /// </summary>
    public class CarSpecialNote : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Тип документа на право собственности
    /// </summary>
    public class OwnershipDocumentType : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Причина снятия с учета
    /// </summary>
    public class DeregistrationReason : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Тип двигателя
    /// </summary>
    public class EngineType : DomainObject
    {
    }

    /// <summary>
    /// Результат осмотра для примечаний
    /// </summary>
    public class CheckupResultForNote : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Залогодержатель
    /// </summary>
    public class MortgageCompany : DomainObject
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Страховая компания
    /// </summary>
    public class InsuranceCompany : DomainObject
    {
        public string Name { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Инспекция, к которой относится компания
        /// </summary>
        public long? Inspectorate_Id { get; set; }
    }

    /// <summary>
    /// Лизинговая компания
    /// </summary>
    public class LeasingCompany : DomainObject
    {
        public string Name { get; set; }

        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Лизинг
    /// </summary>
    public class Leasing : DomainObject
    {
        public long? LeasingCompany_Id { get; set; }
    }

    /// <summary>
    /// Снятие лизинга
    /// </summary>
    public class LeasingRemoval : DomainObject
    {
        public long? Leasing_Id { get; set; }

        public Leasing Leasing { get; set; }

        public DateTime? RemovalDate { get; set; }

        public string RemovalReason { get; set; }
    }

    /// <summary>
    /// Владелец при временной регистрации
    /// </summary>
    public class TempRegistrationOwner : DomainObject
    {
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Опция региона: Id - номер опции
    /// </summary>
    public class RegionOption : DomainObject
    {
        public string ValueData { get; set; }
    }
}
