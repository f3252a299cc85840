using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.NSI
{
    /// <summary>
    /// Параметры запроса списка убытий и прибытий
    /// </summary>
    public class CarArrivalQueryParam : BaseQueryParam
    {
    }
}
