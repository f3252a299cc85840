/*
 * Validation parameter that adds a byte RegionCode to BaseParamValidate.
 */
using IS.GTNExpert.Platform.BLL.Param;

namespace IS.GTNExpert.BLL.Registration.Param
{
    public class TransitIssuanceParamValidate : BaseParamValidate
    {
        public byte RegionCode { get; set; }
    }
}
