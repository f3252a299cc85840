using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Транспортное средство
    /// </summary>
    public class Car : DomainObject
    {
        /// <summary>
        /// Серия предъявленного ПСМ
        /// </summary>
        public string DiscardPsmSerie { get; set; }

        /// <summary>
        /// Дата выдачи предъявленного ПСМ
        /// </summary>
        public DateTime? DiscardPsmIssueDate { get; set; }
    }

    /// <summary>
    /// Операция по ТС
    /// </summary>
    public class CarOperation : Operation
    {
        public long? Car_Id { get; set; }

        public Car Car { get; set; }

        public long? Inspector_Id { get; set; }

        public string GrzSerie { get; set; }

        public int? GrzNumber { get; set; }

        public int? GrzCode { get; set; }

        /// <summary>
        /// Повторная выдача ГРЗ
        /// </summary>
        public string ReissueGRZ { get; set; }

        public string ReissueGRZSerie { get; set; }

        public int? ReissueGRZNumber { get; set; }

        public int? ReissueGRZCode { get; set; }

        /// <summary>
        /// Кем выдан ГРЗ
        /// </summary>
        public string GrzIssue { get; set; }

        public DateTime? GrzIssueDate { get; set; }

        public string PsmSerie { get; set; }

        public int? PsmNumber { get; set; }

        public string PsmIssue { get; set; }

        public DateTime? PsmIssueDate { get; set; }

        public string SvrSerie { get; set; }

        public int? SvrNumber { get; set; }

        public string SvrIssue { get; set; }

        public DateTime? SvrIssueDate { get; set; }

        /// <summary>
        /// Объем двигателя, см3
        /// </summary>
        public decimal? EngineVolume { get; set; }
    }

    /// <summary>
    /// Снятие ТС с учета
    /// </summary>
    public class CarDeregistrationOperation : CarOperation
    {
    }

    /// <summary>
    /// Выдача знака "Транзит"
    /// </summary>
    public class TransitIssuance : DomainObject
    {
        /// <summary>
        /// Снятие с учета, по которому выдан знак
        /// </summary>
        public long? CarDeregistrationOperation_Id { get; set; }

        /// <summary>
        /// Пункт следования
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// Документ на право собственности
        /// </summary>
        public string OwnershipDocument { get; set; }

        public DateTime? OwnershipDocumentIssueDate { get; set; }
    }

    /// <summary>
    /// Убытие ТС
    /// </summary>
    public class CarDeparture : DomainObject
    {
        public long? Car_Id { get; set; }

        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Прибытие по убытию
        /// </summary>
        public CarArrival CarArrival { get; set; }
    }

    /// <summary>
    /// Прибытие ТС
    /// </summary>
    public class CarArrival : DomainObject
    {
        public long? CarDeparture_Id { get; set; }

        public CarDeparture CarDeparture { get; set; }
    }

    /// <summary>
    /// Операция временной регистрации
    /// </summary>
    public class TempRegistrationOperation : DomainObject
    {
        public string CarNameName { get; set; }

        public string MarkName { get; set; }

        public int? IssueYear { get; set; }

        public string WorkNumber { get; set; }

        public string EngineNumber { get; set; }

        public string TransmissionNumber { get; set; }

        public string MainAxleNumber { get; set; }

        public string OtherAxleNumber { get; set; }

        public string GRZNumber { get; set; }
    }

    /// <summary>
    /// Осмотр ТС временной регистрации
    /// </summary>
    public class CheckupTempRegistrationCarOperation : DomainObject
    {
        public string NumberOfAct { get; set; }

        public long? TempRegistrationOperation_Id { get; set; }

        public TempRegistrationOperation TempRegistrationOperation { get; set; }
    }

    /// <summary>
    /// Осмотр зарегистрированного ТС
    /// </summary>
    public class CheckupRegisteredCarOperation : Operation
    {
        public long? Car_Id { get; set; }
    }

    /// <summary>
    /// Данные ПСМ и СВР операции по ТС
    /// </summary>
    public class PsmSvr
    {
        public long OperationId { get; set; }

        public DateTime? OperationDate { get; set; }

        public string PsmSerie { get; set; }

        public string SvrSerie { get; set; }

        public int? SvrNumber { get; set; }
    }
}
