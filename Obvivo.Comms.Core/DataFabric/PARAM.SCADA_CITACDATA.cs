/*
 * Maps one fixed-layout binary parameter record onto public fields and back, as a nested PARAM
 * type built on SCADA_item. Deserialize and Serialize both call Align first. They then let the
 * base class read or write its own part, and afterwards handle this record's fields in one shared
 * order, with the nested Chyby object reading or writing its own block in the middle. Text is kept
 * in raw byte buffers whose lengths, set by Align, decide how many bytes move. Nazev, Jednotky and
 * VyrobniCisloPlynomeruText convert those buffers to and from strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; }= 89;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Raw buffers stay out of XML; the matching string properties below carry the same
			/// bytes as text.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public double Digit;
			public uint VyrobniCislo;
			/// <summary>
			/// Created together with the record, so the read and write methods can call into it
			/// directly; it handles its own block between VyrobniCislo and AdrDen.
			/// </summary>
			public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
			public ushort AdrDen;
			public ushort AdrMesic;
			public ushort AdrFakturacni;
			[XmlIgnore]
			public byte[] VyrobniCisloPlynomeruTextRaw;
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
					// The setter never replaces NazevRaw; it passes the current array to
					// StringToArray, so the buffer must already exist, for example after Align,
					// before a name is assigned.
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
			public String VyrobniCisloPlynomeruText
			{
				get
				{
					return EntityFabric.GetString(VyrobniCisloPlynomeruTextRaw);
				}
				set
				{
					EntityFabric.StringToArray(value, VyrobniCisloPlynomeruTextRaw);
				}
			}

			public override string ToString()
			{
				return String.Concat("Typ=", Typ.ToString(), ", Cislo=", Cislo.ToString(), ", Nazev=", Nazev, ", Jednotky=", Jednotky, ", VyrobniCislo=", VyrobniCislo.ToString(), ", VyrobniCisloPlynomeruText=", VyrobniCisloPlynomeruText);
			}

			public SCADA_CITACDATA()
			{
			}

			public SCADA_CITACDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Each buffer goes through EntityFabric.Align with its own length (8 for units, 23
				// for the name, 17 for the meter text), and the returned array replaces the field.
				// Those lengths then fix how many bytes the reads and writes move.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
				VyrobniCisloPlynomeruTextRaw=EntityFabric.Align(VyrobniCisloPlynomeruTextRaw, 17);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Must come before the ReadBytes calls, which take their counts from the current
				// buffer lengths; on a freshly constructed instance the buffers are still null.
				Align();
				// The base part comes first in the stream, and br reads straight from memStream,
				// so the fields below start where the base read stopped.
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				// If the stream ends early, ReadBytes returns a shorter array instead of throwing,
				// while the numeric reads throw EndOfStreamException.
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				Digit=br.ReadDouble();
				VyrobniCislo=br.ReadUInt32();

				Chyby.Deserialize(memStream);
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				AdrFakturacni=br.ReadUInt16();
				VyrobniCisloPlynomeruTextRaw=br.ReadBytes(VyrobniCisloPlynomeruTextRaw.Length);
				Desetiny=br.ReadByte();
				Pretoceni=br.ReadUInt32();

				// Absolute stream position after the record, not the count of bytes read.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// The write order must mirror Deserialize exactly. With buffers of 23, 8 and 17
				// bytes, the fields this class writes itself take 78 bytes, plus whatever Chyby
				// writes.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(VyrobniCislo);

				Chyby.Serialize(memStream);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(AdrFakturacni);
				bw.Write(VyrobniCisloPlynomeruTextRaw);
				bw.Write(Desetiny);
				bw.Write(Pretoceni);

				return memStream;
			}
		}
	}
}
