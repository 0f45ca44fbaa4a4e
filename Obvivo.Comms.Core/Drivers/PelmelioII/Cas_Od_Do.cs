/*
 * Pairs two DATETIMEFabric values, formats them as a range and adjusts their summer-time flags by
 * region.
 */
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
	public struct Cas_Od_Do
	{
		public DATETIMEFabric casOd;
		public DATETIMEFabric casDo;
		public override string ToString() { return casOd.ToString(string.Empty)+ " - "+ casDo.ToString(string.Empty); }
        /// <summary>
        /// Never sets isSummerDST. It only clears it when RegionDST is neither DST_EVROPA nor
        /// DST_US, and a null SystemData changes nothing.
        /// </summary>
        public void UpravDST(SYSTEMDATA SystemData)
        {
            if (SystemData == null) return;
            casOd.isSummerDST = casOd.isSummerDST && Enums.In(SystemData.RegionDST, Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US);
            casDo.isSummerDST = casDo.isSummerDST && Enums.In(SystemData.RegionDST, Enums.REGIONDST.DST_EVROPA, Enums.REGIONDST.DST_US);
        }
	}
}
