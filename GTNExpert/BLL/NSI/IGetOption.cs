using IS.GTNExpert.Core.Data;

namespace IS.GTNExpert.BLL.NSI
{
    /// <summary>
    /// Опции региона
    /// </summary>
    public interface IGetOption
    {
        /// <summary>
        /// Опция по номеру; null, если она не задана
        /// </summary>
        RegionOption Get(long number);

        /// <summary>
        /// Включена ли опция: значение "1" или "true"
        /// </summary>
        bool GetOptionBoolean(long number);
    }
}
