/*
 * Reads and writes a header made of a length, VC, ChipID, a write-enable byte, a CRC and a 21-byte
 * Podpis, in that order. Deserialize takes the length from the stream, and Serialize writes the
 * same order with a ZapisDelku call just before Podpis. IsEmpty treats a zero ChipID as no header.
 */
namespace Obvivo.Comms.Core.DataFabric {
	using System;
	using System.IO;
	using System.Xml.Serialization;

#pragma warning disable


	[Serializable]
	public class HlaviceHIE : EntityFabric {

        private UInt16 delkaStruktury = 34;

		[XmlIgnore]
		public override UInt16 Delka {
			get { return delkaStruktury; }
			internal set { delkaStruktury = value; }
		}
		public UInt32 VC = 0;		//4
		public UInt32 ChipID = 0;	//4
		public Byte jePovolenZapis = 0;	//1
		public UInt16 CRC = 0;	//2
		public Byte[] Podpis = new Byte[21];

        //pocet byte celkem 4 + 4 + 1 + 2 + 21 + 2 = 34
		public HlaviceHIE() {
		}

		public HlaviceHIE(MemoryStream memStream) : base(memStream) {
		}

		/// <summary>
		/// With null data every field keeps its default.
		/// </summary>
		public HlaviceHIE(Byte[] data) {
			if (data != null) {
				Deserialize(new MemoryStream(data), 0);
			}
		}

		public override String ToString() {
			return "Delka: " + Delka + " VC: " + VC + " ChipID: " + ChipID + " jePovolenZapis: " + jePovolenZapis + " CRC: " + CRC;
		}

		public void Align() {
			EntityFabric.Align(ref Podpis, 21);
		}

		public override Int64 Deserialize(MemoryStream memStream) {
			BinaryReader Col = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Align();

			// The stored length overwrites the default 34, and Delka then reports it and Serialize
			// writes it.
			Delka = Col.ReadUInt16();
			VC = Col.ReadUInt32();
			ChipID = Col.ReadUInt32();
			jePovolenZapis = Col.ReadByte();
			CRC = Col.ReadUInt16();
			// The number of bytes read comes from Podpis.Length as Align leaves it.
			Podpis = Col.ReadBytes(Podpis.Length);
			return memStream.Position;
		}

		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter Col = new BinaryWriter(memStream);
			StartPosition = memStream.Position;

			Align();

			Col.Write(Delka);
			Col.Write(VC);
			Col.Write(ChipID);
			Col.Write(jePovolenZapis);
			Col.Write(CRC);
			ZapisDelku(memStream, 0);
			Col.Write(Podpis);
			return memStream;
        }

        public bool IsEmpty() {
            return ChipID == 0;
        }
	}
}
