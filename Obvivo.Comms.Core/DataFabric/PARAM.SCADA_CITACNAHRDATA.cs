/*
 * Converts one fixed-layout binary record to and from public fields on top of SCADA_item.
 * Serialize and Deserialize each call Align, leave the base section to SCADA_item, and then
 * process this record's own fields in the same fixed order. Name and unit text live in raw buffers
 * sized by Align, and the Nazev and Jednotky properties turn those buffers into strings and back.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACNAHRDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 63;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Hidden from XML; Nazev and Jednotky expose these bytes as text instead.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public double Digit;
			public byte PoradiCitace;
			public ushort AdrDen;
			public ushort AdrMesic;
			public ushort AdrFakturacni;
			public byte Desetiny;
			public uint Pretoceni;

			public String Nazev
			{
				get
				{
					return EntityFabric.GetString(NazevRaw);
				}
				set
				{
					// Writes into the existing NazevRaw array rather than assigning a new one, so
					// the array has to exist before this is called.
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

			public SCADA_CITACNAHRDATA()
			{
			}

			public SCADA_CITACNAHRDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Hands each buffer to EntityFabric.Align with its target length, 8 for units and
				// 23 for the name, and keeps the array it returns.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Runs ahead of the reads because ReadBytes takes its count from NazevRaw.Length
				// and JednotkyRaw.Length, and both arrays are null on a new instance.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				Digit=br.ReadDouble();
				// A single byte here; this record has no Chyby block and no serial numbers, so its
				// layout after Digit differs from SCADA_CITACDATA.
				PoradiCitace=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				AdrFakturacni=br.ReadUInt16();
				Desetiny=br.ReadByte();
				Pretoceni=br.ReadUInt32();

				// Stream position after the last field, counted from the start of the stream.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Must stay in step with Deserialize. With 23- and 8-byte buffers, this class
				// writes 58 bytes after the base part: 7 before the text, 31 of text, 8 for Digit
				// and 12 after it.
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
				bw.Write(AdrFakturacni);
				bw.Write(Desetiny);
				bw.Write(Pretoceni);

				return memStream;
			}
		}
	}
}
