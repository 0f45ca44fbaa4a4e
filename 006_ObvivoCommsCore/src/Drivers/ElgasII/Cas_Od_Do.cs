/*
 * Holds a from–to pair of DATETIMEFabric times, prints it as "from - to", and can switch off both
 * summer-time flags when the system DST region is not one of the two named regions.
 */
using AHoHASP;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Protocols;
using SerialPort = Obvivo.Comms.Core.Communication.SerialPort;

namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    #region Nested Structs

    [System.Reflection.Obfuscation(Feature = "renaming")]
    public struct Cas_Od_Do
    {
        public DATETIMEFabric casOd;
        public DATETIMEFabric casDo;

        public override string ToString()
        {
            return casOd.ToString("") + " - " + casDo.ToString("");
        }

        public void UpravDST(SYSTEMDATA SystemData)
        {
            if (SystemData == null) return;

            // A flag can only be cleared, never set. It stays true only if it was already true and
            // RegionDST is DST_EVROPA or DST_US. A null SystemData leaves both flags unchanged.
            casOd.isSummerDST = casOd.isSummerDST && SystemData.RegionDST.In(Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US);
            casDo.isSummerDST = casDo.isSummerDST && SystemData.RegionDST.In(Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US);
        }
    }

    #endregion Nested Structs
}
