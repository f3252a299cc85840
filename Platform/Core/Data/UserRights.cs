namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Права текущего пользователя
    /// </summary>
    public class UserRights
    {
        /// <summary>
        /// Инспектор, под которым работает пользователь
        /// </summary>
        public Inspector Inspector { get; set; }
    }

    /// <summary>
    /// Инспектор
    /// </summary>
    public class Inspector : DomainObject
    {
        /// <summary>
        /// Фамилия и инициалы
        /// </summary>
        public string InitialsName { get; set; }

        /// <summary>
        /// Номер инспектора в номере акта осмотра
        /// </summary>
        public string NumberForActOfCheckup { get; set; }

        public long? Inspectorate_Id { get; set; }

        /// <summary>
        /// Инспекция
        /// </summary>
        public Inspectorate Inspectorate { get; set; }
    }

    /// <summary>
    /// Инспекция
    /// </summary>
    public class Inspectorate : DomainObject
    {
        /// <summary>
        /// Код инспекции
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Полное наименование для печати
        /// </summary>
        public string LongPrintName { get; set; }

        /// <summary>
        /// Главная инспекция региона
        /// </summary>
        public bool IsMain { get; set; }
    }
}
