/*
 * Holds one record of address words, a control byte, a 23-byte name, an 8-byte units text and one
 * trailing byte, placed after the part handled by the base SCADA_item. Deserialize and Serialize
 * both run Align, then the base method, then these fields in the same order; Delka defaults to 59.
 */
using System;


using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public class SCADA_VYHREVNOSTDATA : SCADA_item
		{
         public ushort IDVDatabazi;      //!< 2B
         public ushort AdrOkam;          //!< 2B
         public ushort AdrArchiv;        //!< 2B
         public byte BitControl;         //!< 1B
         [XmlIgnore]
         public byte[] NazevRaw;         //!< 23B
         [XmlIgnore]
         public byte[] JednotkyRaw;       //!< 8B
         public ushort AdrDen;           //!< 2B
         public ushort AdrMesic;         //!< 2B
         public byte Desetiny;           //!< 1B

         public SCADA_VYHREVNOSTDATA() : base() { }

         public SCADA_VYHREVNOSTDATA(MemoryStream memStream)
					: base(memStream)
         { }
         public string Nazev
         {
             get { return GetString(NazevRaw); }
             set { StringToArray(value, NazevRaw); }
         }
         public string Jednotky
         {
             get { return GetString(JednotkyRaw); }
             set { StringToArray(value, JednotkyRaw); }
         }
         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         private ushort delka = 59;

         [XmlIgnore]
         public override ushort Delka
         {
             get { return delka; }
             internal set { delka = value; }
         } //!< 2B
			public override string ToString()
			{
				return "Type: " + Typ.ToString() + ",ID:" + Cislo.ToString() + ",Názov:" + Nazev + ",Jednotky:" + Jednotky;
			}

         /// <summary>
         /// The order of these two calls does not matter: the stream order is set by Deserialize
         /// and Serialize, where NazevRaw comes before JednotkyRaw.
         /// </summary>
         public void Align()
         {
             JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
             NazevRaw = EntityFabric.Align(NazevRaw, 23);
         }
					
			/// <summary>
			/// The base fields are read first and their return value is dropped; the result is the
			/// stream position after Desetiny.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				var reader = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = reader.ReadUInt16();
				AdrOkam = reader.ReadUInt16();
				AdrArchiv = reader.ReadUInt16();
				BitControl = reader.ReadByte();
				NazevRaw = reader.ReadBytes(NazevRaw.Length);
				// Both text arrays are read at their Align widths, 23 bytes and then 8, so Align
				// must run before the reads.
				JednotkyRaw = reader.ReadBytes(JednotkyRaw.Length);
				AdrDen = reader.ReadUInt16();
				AdrMesic = reader.ReadUInt16();
				Desetiny = reader.ReadByte();
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter writer = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				writer.Write(IDVDatabazi);
				writer.Write(AdrOkam);
				writer.Write(AdrArchiv);
				writer.Write(BitControl);
				// The arrays are written without a length prefix, so the Align widths keep AdrDen
				// and the fields after it at the offsets Deserialize expects.
				writer.Write(NazevRaw);
				writer.Write(JednotkyRaw);
				writer.Write(AdrDen);
				writer.Write(AdrMesic);
				writer.Write(Desetiny);
				return memStream;
			}
		}
	}
}
