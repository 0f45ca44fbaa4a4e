/*
 * Reads and writes a fixed-layout binary record as public fields layered on SCADA_item. Both
 * directions first call Align to size the name and unit buffers, then let the base class handle
 * its section, then move this record's fields in one order that must match on both sides. This
 * layout stores two single-byte indexes after the text and no double value. Nazev and Jednotky
 * present the raw buffers as strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACPREPDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 52;
            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Raw bytes are not serialized to XML; the string properties are serialized in their
			/// place.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public byte PoradiCitace;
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
					// Fills the array already held in NazevRaw, so a null buffer must be replaced
					// (Align does this) before assigning.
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

			public override string ToString()
			{
				return String.Concat("Typ=", Typ.ToString(), ", Cislo=", Cislo.ToString(), ", Nazev=", Nazev, ", Jednotky=", Jednotky);
			}

			public SCADA_CITACPREPDATA()
			{
			}

			public SCADA_CITACPREPDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// The lengths given here, 8 and 23, are the byte counts later used by ReadBytes.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Without this call, NazevRaw.Length below would be read from a null array on a
				// new instance.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				// Two single-byte fields follow the text directly; unlike the records that carry
				// Digit, no double is stored here.
				PoradiCitace=br.ReadByte();
				PoradiPrepoctu=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				AdrFakturacni=br.ReadUInt16();
				// Last field; if the stream ends before it, ReadByte throws EndOfStreamException.
				Desetiny=br.ReadByte();

				// Position of memStream after the record.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Mirrors the read order. With 23- and 8-byte buffers, the fields after the base
				// come to 47 bytes.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(PoradiCitace);
				bw.Write(PoradiPrepoctu);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(AdrFakturacni);
				bw.Write(Desetiny);

				return memStream;
			}
		}
	}
}
