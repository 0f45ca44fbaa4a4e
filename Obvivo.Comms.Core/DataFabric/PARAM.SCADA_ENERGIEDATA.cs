/*
 * Holds the fields of a fixed-layout SCADA_item record whose name and unit text are kept as raw
 * byte buffers, with Nazev and Jednotky converting them to and from strings. The class is declared
 * partial.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public partial class SCADA_ENERGIEDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set;}= 53;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// The buffers stay out of XML, and the string properties are serialized instead.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public byte PoradiCitace;
			public byte PoradiVyhrevnosti;
			public byte PoradiPrepoctu;
			public ushort AdrDen;
			public ushort AdrMesic;
			public ushort AdrFakturacni;
			public byte Desetiny;

			public String Nazev
			{
				get
				{
					return EntityFabric.GetString(NazevRaw);
				}
				set
				{
					// Writes into the existing NazevRaw array without reassigning it, so that
					// array must be allocated before use.
					EntityFabric.StringToArray(value, NazevRaw);
				}
			}
			public String Jednotky
			{
				get
				{
					return EntityFabric.GetString(JednotkyRaw);
				}
				set
				{
					EntityFabric.StringToArray(value, JednotkyRaw);
				}
			}

			public SCADA_ENERGIEDATA()
			{
			}

			/// <summary>
			/// Passes the stream to the SCADA_item constructor; the body adds nothing.
			/// </summary>
			public SCADA_ENERGIEDATA(MemoryStream memStream)
				: base(memStream)
			{
			}
		}
	}
}
