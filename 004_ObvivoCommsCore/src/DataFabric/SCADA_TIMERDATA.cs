/*
 * Holds one record of address words, a control byte and a 23-byte name, placed in the stream after
 * the part handled by the base SCADA_item. Deserialize and Serialize both run Align, then the base
 * method, then this class's fields in one shared order; Delka defaults to 39.
 */
using System;


using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public class SCADA_TIMERDATA : SCADA_item
		{
         public ushort IDVDatabazi;      //!< 2B
         public ushort AdrOkam;          //!< 2B
         public ushort AdrArchiv;        //!< 2B
         public byte BitControl;         //!< 1B
         [XmlIgnore]
         public byte[] NazevRaw;         //!< 23
         public ushort AdrDen;           //!< 2B
         public ushort AdrMesic;         //!< 2B

         public SCADA_TIMERDATA() : base() { }

         public SCADA_TIMERDATA(MemoryStream memStream)
					: base(memStream)
         { }
         public string Nazev
         {
             get { return GetString(NazevRaw); }
             set { StringToArray(value, NazevRaw); }
         }
         /// <summary>
         /// Hidden from the debugger; code in this class never changes it from 39.
         /// </summary>
         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         private ushort delka = 39;

         [XmlIgnore]
         public override ushort Delka
         {
             get { return delka; }
             internal set { delka = value; }
         }
			public override string ToString()
			{
				return "Type: " + Typ.ToString() + ",ID:" + Cislo.ToString() + ",Názov:" + Nazev ;
			}

         public void Align()
         {

             NazevRaw = EntityFabric.Align(NazevRaw, 23);
         }
					
			public override long Deserialize(MemoryStream memStream)
			{
				var reader = new BinaryReader(memStream);
				Align();
				// The base part comes first in the stream. Its return value is ignored, and this
				// method returns the position after AdrMesic.
				base.Deserialize(memStream);
				IDVDatabazi = reader.ReadUInt16();
				AdrOkam = reader.ReadUInt16();
				AdrArchiv = reader.ReadUInt16();
				BitControl = reader.ReadByte();
				// Reads as many bytes as Align gave NazevRaw, so Align has to run before this
				// line.
				NazevRaw = reader.ReadBytes(NazevRaw.Length);
				AdrDen = reader.ReadUInt16();
				AdrMesic = reader.ReadUInt16();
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
				writer.Write(NazevRaw);
				writer.Write(AdrDen);
				writer.Write(AdrMesic);
				return memStream;
			}
		}
	}
}
