namespace IS.GTNExpert.Core.Configuration
{
    /// <summary>
    /// Настройка поля формы или печати
    /// </summary>
    public class DisplaySetting
    {
        /// <summary>
        /// Настройка применяется
        /// </summary>
        public bool IsUsed { get; set; }

        /// <summary>
        /// Поле обязательно для заполнения
        /// </summary>
        public bool IsRequired { get; set; }
    }

    /// <summary>
    /// Настройки формы операции по ТС
    /// </summary>
    public class BaseCarOperationDisplayFormSettings
    {
        /// <summary>
        /// Печатать "Отсутствует" вместо пустых номеров агрегатов в СВР
        /// </summary>
        public DisplaySetting PrintSvrWithOtherEmptyNumber { get; set; } = new DisplaySetting();

        /// <summary>
        /// Печатать владельца - юридическое лицо в СВР в две строки
        /// </summary>
        public DisplaySetting PrintSvrWithTwoLineOwner { get; set; } = new DisplaySetting();

        /// <summary>
        /// Печатать дату выдачи ПСМ в СВР
        /// </summary>
        public DisplaySetting PrintSvrWithDatePSM { get; set; } = new DisplaySetting();
    }
}
