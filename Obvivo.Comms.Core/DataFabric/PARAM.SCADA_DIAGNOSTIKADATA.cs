/*
 * Maps a fixed-layout binary record to public fields and back, extending SCADA_item, with a name
 * buffer but no units buffer. Align sizes the name before either direction runs, and SCADA_item
 * handles its section first. The rest follows in matching order: addresses, six 32-bit masks, a
 * billing address and a single action byte. Nazev presents the raw name as a string.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_DIAGNOSTIKADATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 66;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Only Nazev, the string form of this buffer, reaches XML.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			public ushort AdrDen;
			public ushort AdrMesic;
			public uint MaskaStatusu0;
			public uint MaskaStatusu1;
			public uint MaskaAlarm0;
			public uint MaskaAlarm1;
			public uint MaskaVolat0;
			public uint MaskaVolat1;
			public ushort AdrFakturacni;
			public byte AkcePriZmene;

			public String Nazev
			{
				get
				{
					return EntityFabric.GetString(NazevRaw);
				}
				set
				{
					// Writes into the current NazevRaw rather than replacing it, so the buffer
					// must exist first.
					EntityFabric.StringToArray(value, NazevRaw);
				}
			}

			public override string ToString()
			{
				return String.Concat("Typ=", Typ.ToString(), ", Cislo=", Cislo.ToString(), ", Nazev=", Nazev);
			}

			public SCADA_DIAGNOSTIKADATA()
			{
			}

			public SCADA_DIAGNOSTIKADATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// The only text buffer in this record, sized to 23 bytes through
				// EntityFabric.Align.
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// The name read takes its length from NazevRaw, which is null until Align runs on
				// a new instance.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				// Six 4-byte masks read in pairs, with statuses first, then alarms, then the
				// remaining pair; Serialize keeps the same order.
				MaskaStatusu0=br.ReadUInt32();
				MaskaStatusu1=br.ReadUInt32();
				MaskaAlarm0=br.ReadUInt32();
				MaskaAlarm1=br.ReadUInt32();
				MaskaVolat0=br.ReadUInt32();
				MaskaVolat1=br.ReadUInt32();
				AdrFakturacni=br.ReadUInt16();
				AkcePriZmene=br.ReadByte();

				// Position of memStream after AkcePriZmene.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Mirrors Deserialize. With a 23-byte name, the fields after the base take 61
				// bytes: 30 up to the name, 4 of addresses, 24 of masks, 2 for AdrFakturacni and 1
				// for the action byte.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(MaskaStatusu0);
				bw.Write(MaskaStatusu1);
				bw.Write(MaskaAlarm0);
				bw.Write(MaskaAlarm1);
				bw.Write(MaskaVolat0);
				bw.Write(MaskaVolat1);
				bw.Write(AdrFakturacni);
				bw.Write(AkcePriZmene);

				return memStream;
			}
		}
	}
}
