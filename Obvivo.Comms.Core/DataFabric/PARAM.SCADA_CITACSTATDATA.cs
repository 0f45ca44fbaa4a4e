/*
 * Converts a fixed-layout binary record to and from public fields, extending SCADA_item.
 * Deserialize and Serialize share the same sequence: Align sizes the name and unit buffers,
 * SCADA_item handles its section, and then this record's fields follow in order. After Digit come
 * three single-byte descriptors and two addresses, then Desetiny. Nazev and Jednotky convert the
 * raw buffers to strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACSTATDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 59;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Hidden from XML, which carries the Nazev and Jednotky strings instead.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public double Digit;
			public byte TypVeliciny;
			public byte PoradVeliciny;
			public byte TypStatistiky;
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
					// Updates the existing NazevRaw bytes in place without reallocating, so the
					// buffer must be present.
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

			public SCADA_CITACSTATDATA()
			{
			}

			public SCADA_CITACSTATDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Sizes the text buffers through EntityFabric.Align, 8 bytes for units and 23 for
				// the name; these become the read and write byte counts.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Runs before the reads so that NazevRaw.Length and JednotkyRaw.Length are
				// available; on a new instance both buffers are null.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				Digit=br.ReadDouble();
				// Three consecutive bytes whose order must match Serialize exactly.
				TypVeliciny=br.ReadByte();
				PoradVeliciny=br.ReadByte();
				TypStatistiky=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				Desetiny=br.ReadByte();

				// Stream position after the final byte.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Mirrors Deserialize. With 23- and 8-byte buffers, the fields after the base
				// total 54 bytes: 38 before Digit, 8 for Digit, 3 descriptor bytes, 4 of addresses
				// and 1 for Desetiny.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(TypVeliciny);
				bw.Write(PoradVeliciny);
				bw.Write(TypStatistiky);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(Desetiny);

				return memStream;
			}
		}
	}
}
