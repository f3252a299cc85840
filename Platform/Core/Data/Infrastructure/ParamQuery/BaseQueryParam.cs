namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Параметры запроса списка
    /// </summary>
    public class BaseQueryParam
    {
        /// <summary>
        /// Инспекция, записи которой выбираются
        /// </summary>
        public long? inspectorate_Id { get; set; }
    }
}
