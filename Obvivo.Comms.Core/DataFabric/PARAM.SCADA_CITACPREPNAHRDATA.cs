/*
 * Serializes one fixed-layout binary record and restores it from a MemoryStream, extending
 * SCADA_item with its own fields. Align sizes the name and unit buffers before either direction
 * runs, and then SCADA_item handles its part of the stream. The remaining fields follow in a fixed
 * order shared by Deserialize and Serialize, with a single counter index after the text. Nazev and
 * Jednotky translate the buffers to strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACPREPNAHRDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 51;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Excluded from XML, which carries Nazev and Jednotky as text instead.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public byte PoradiCitacePrep;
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
					// The assignment edits the existing buffer in place and leaves the NazevRaw
					// reference unchanged.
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

			public SCADA_CITACPREPNAHRDATA()
			{
			}

			public SCADA_CITACPREPNAHRDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Replaces each buffer with EntityFabric.Align's result for lengths 8 and 23,
				// which then set the byte counts for reading and writing.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Needed first because the ReadBytes counts below come from the buffer lengths,
				// which are unset until Align runs.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				// At the end of the stream this yields fewer bytes than the buffer length rather
				// than throwing.
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				// This layout has a single index byte where the tariff variant has two.
				PoradiCitacePrep=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				AdrFakturacni=br.ReadUInt16();
				Desetiny=br.ReadByte();

				// Absolute position, which is useful for chaining several records in one stream.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Same order as Deserialize. The 46 bytes after the base are 7 before the text, 31
				// of text and 8 after.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(PoradiCitacePrep);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(AdrFakturacni);
				bw.Write(Desetiny);

				return memStream;
			}
		}
	}
}
