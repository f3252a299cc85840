namespace IS.GTNExpert.Core.Data.Consts
{
    /// <summary>
    /// Типы операций
    /// </summary>
    public static class PlatformOperationTypeConsts
    {
        /// <summary>
        /// Временная регистрация
        /// </summary>
        public const long TempRegistrationOperation = 15;

        /// <summary>
        /// Осмотр
        /// </summary>
        public const long CheckupOperation = 20;
    }

    /// <summary>
    /// Результаты осмотра
    /// </summary>
    public static class CheckupResultConsts
    {
        public const long NoGostax = 1;
        public const long NoDocuments = 2;
        public const long BadInfo = 3;
        public const long FailureOfTheSteering = 4;
        public const long EngineTrouble = 5;
        public const long TroubleWithLightingDevice = 6;
        public const long TroubleWithWeelssOrTrack = 7;
        public const long NotOffered = 8;
        public const long OtherTrouble = 9;
    }

    /// <summary>
    /// Шаблоны печати (HTML, вложены в сборку)
    /// </summary>
    public static class PrintTypeConsts
    {
        /// <summary>
        /// Акт осмотра одного ТС (нового образца)
        /// </summary>
        public const string PrintActOfCheckupOneCarNewHtml = "PrintActOfCheckupOneCarNew.html";

        /// <summary>
        /// Электронное СВР
        /// </summary>
        public const string PrintSRVElectronic = "PrintSRVElectronic.html";
    }
}
