namespace IS.GTNExpert.Core.Configuration.Registration.Transit.TransitIssuanceEditForm
{
    /// <summary>
    /// Настройки формы выдачи знака "Транзит"
    /// </summary>
    public class BaseTransitIssuanceEditFormDisplaySettings
    {
        /// <summary>
        /// Пункт следования
        /// </summary>
        public DisplaySetting Destination { get; set; } = new DisplaySetting { IsRequired = true };
    }

    /// <summary>
    /// Фабрика настроек формы выдачи знака "Транзит" для региона
    /// </summary>
    public class TransitIssuanceEditFormDisplaySettingsFactory
    {
        /// <param name="regionCode">Код региона; особых настроек регионов нет, всем - базовые</param>
        public TransitIssuanceEditFormDisplaySettingsFactory(byte regionCode)
        {
        }

        public BaseTransitIssuanceEditFormDisplaySettings GetDisplayFormSettings()
        {
            return new BaseTransitIssuanceEditFormDisplaySettings();
        }
    }
}
