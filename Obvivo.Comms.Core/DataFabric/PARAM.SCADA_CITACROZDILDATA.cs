/*
 * Binds a fixed-layout binary record to public fields and back, on top of SCADA_item. Align runs
 * before both directions to size the text buffers, and SCADA_item processes its section first. The
 * rest follows in an order that Deserialize and Serialize must keep identical: a Digit double
 * after the text, a counter index, two addresses and a decimals byte, with no AdrFakturacni in
 * this layout. Nazev and Jednotky expose the buffers as strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACROZDILDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set;} = 57;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// The text buffers are omitted from XML, which stores the string properties.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public double Digit;
			public byte PoradiCitace;
			public ushort AdrDen;
			public ushort AdrMesic;
			public byte Desetiny;

			public String Nazev
			{
				get
				{
					return EntityFabric.GetString(NazevRaw);
				}
				set
				{
					// Writes into the array already referenced by NazevRaw, so it relies on that
					// buffer existing.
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

			public SCADA_CITACROZDILDATA()
			{
			}

			public SCADA_CITACROZDILDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Passes lengths 8 and 23 to EntityFabric.Align and stores the returned arrays.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// The reads below need the buffer lengths, which exist only once Align has run.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				// Eight bytes, in BinaryReader's little-endian double format.
				Digit=br.ReadDouble();
				PoradiCitace=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				// Final field; this layout ends after Desetiny with no tariff or rollover value.
				Desetiny=br.ReadByte();

				// Absolute position after the record.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Kept in Deserialize's order; with 23- and 8-byte buffers this writes 52 bytes
				// after the base: 38 before Digit, 8 for Digit and 6 after.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(PoradiCitace);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(Desetiny);

				return memStream;
			}
		}
	}
}
