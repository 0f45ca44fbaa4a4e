/*
 * A plain holder of two ushort values and one byte, with no logic.
 */
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public class SCADA_head : EntityFabric
		{
			public ushort Item;
			public ushort Pocet;
			public byte Finish;
		}
	}
}
