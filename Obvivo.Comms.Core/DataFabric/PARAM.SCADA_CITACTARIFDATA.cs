/*
 * Stores a fixed-layout binary record as public fields and writes it back, layered on SCADA_item.
 * Both directions call Align, let SCADA_item handle its section of the stream, and then process
 * this record's fields in a shared order. The record adds a counter index and a tariff byte after
 * Digit and ends with Pretoceni. Nazev and Jednotky translate the raw text buffers to and from
 * strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric{
	public partial class PARAM
	{
		public class SCADA_CITACTARIFDATA : SCADA_item
		{
            [XmlIgnore]
            public override ushort Delka { get; internal set; }= 64;

            public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			/// <summary>
			/// Raw bytes are not written to XML; their text appears through the string properties.
			/// </summary>
			[XmlIgnore]
			public byte[] NazevRaw;
			[XmlIgnore]
			public byte[] JednotkyRaw;
			public double Digit;
			public byte PoradiCitace;
			public byte Tarif;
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
					// Fills the existing NazevRaw through StringToArray without reassigning the
					// field, so the array must already be allocated.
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

			public SCADA_CITACTARIFDATA()
			{
			}

			public SCADA_CITACTARIFDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			public void Align()
			{
				// Buffer lengths 8 and 23 set here decide how many bytes the ReadBytes and Write
				// calls handle.
				JednotkyRaw=EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw=EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);

				// Required first, since a new instance has null buffers and the text reads use
				// their lengths.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi=br.ReadUInt16();
				AdrOkam=br.ReadUInt16();
				AdrArchiv=br.ReadUInt16();
				BitControl=br.ReadByte();
				NazevRaw=br.ReadBytes(NazevRaw.Length);
				JednotkyRaw=br.ReadBytes(JednotkyRaw.Length);
				// Reads 8 bytes; the counter index and the tariff byte follow it in that order.
				Digit=br.ReadDouble();
				PoradiCitace=br.ReadByte();
				Tarif=br.ReadByte();
				AdrDen=br.ReadUInt16();
				AdrMesic=br.ReadUInt16();
				AdrFakturacni=br.ReadUInt16();
				Desetiny=br.ReadByte();
				// Four-byte unsigned value at the end of the record; a short stream throws
				// EndOfStreamException here.
				Pretoceni=br.ReadUInt32();

				// Absolute stream position after Pretoceni.
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				// Same order as Deserialize. With 23- and 8-byte buffers the fields after the base
				// take 59 bytes: 38 up to the text, 8 for Digit, 2 index bytes, 6 of addresses, 1
				// for Desetiny and 4 for Pretoceni.
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(PoradiCitace);
				bw.Write(Tarif);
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
