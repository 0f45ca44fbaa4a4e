/*
 * Holds two flag enums: attribute-kind bits 1, 2, 4 and 8, and validity codes masked with 24.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public static partial class CTREnums
    {
        public enum CTR_TYPE_ATTW { CTR_TYPE_QLF = 1, CTR_TYPE_VAL = 2, CTR_TYPE_ACCESS = 4, CTR_TYPE_DEF = 8 };
        public enum CTR_TYPE_QLF { VALID_OK = 0, VALID_MAINTENANCE = 8, VALID_INVALID = 0X10, VALID_DST = 0X20, VALID_UNUSED = 24, VALID_MASKA = 24 };
    }
}
