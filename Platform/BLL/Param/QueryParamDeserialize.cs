using System.Collections.Generic;

namespace IS.GTNExpert.Platform.BLL.Param
{
    /// <summary>
    /// Параметры запроса
    /// </summary>
    public class QueryParamDeserialize : Dictionary<string, string>
    {
        /// <summary>
        /// Значение параметра как число; null, если его нет
        /// </summary>
        public long? GetLong(string name)
        {
            string value;
            long result;
            return TryGetValue(name, out value) && long.TryParse(value, out result) ? result : (long?)null;
        }
    }

    /// <summary>
    /// Параметры бизнес-правил точки входа
    /// </summary>
    public class BaseParamValidate
    {
    }
}
