/*
 * Reads and writes an 11-byte battery record: a date, a type byte, a 16-bit consumption value and
 * a count byte, followed by an 8-bit sum checksum over all preceding bytes of the record. IsOK
 * shows whether the stored checksum matched on read, and it is set true after each write.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class T_Battery : EntityFabric {
		#region Var & Prop
		public DATETIMEFabric Date = new DATETIMEFabric();
		public byte TypBaterie;
		public UInt16 Spotreba;
		public byte PocetRepasi;
		public byte CRC = 0;
		public bool IsOK = false;
		ushort delka = 11;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public T_Battery() {

		}
		public T_Battery(MemoryStream memStream) {
			Deserialize(memStream);
		}
		#endregion Constructors
		#region ToString & ToDefault
		public override string ToString() {
			return "Date: " + Date.ToString(string.Empty) + ", PocetCyklu: " + TypBaterie.ToString() + ", AktMnozstviEnergie: " + Spotreba.ToString() + ", NaboityStredniProud: " + PocetRepasi.ToString() + (IsOK == true ? string.Empty : ", CRC-ERROR!");
		}
		public void ToDefault() {
			Delka = 11;
			TypBaterie = 0xCC;
			Spotreba = 0;
			PocetRepasi = 0;
			CRC = 0;
			IsOK = false;
		}
		#endregion ToString & ToDefault
		#region Deserialize & Serialize
		public override long Deserialize(MemoryStream memStream) {
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Date.Deserialize(memStream);
			TypBaterie = binReader.ReadByte();
			Spotreba = binReader.ReadUInt16();
			PocetRepasi = binReader.ReadByte();
			CRC = binReader.ReadByte();
			// The sum covers every byte from StartPosition up to the CRC byte just read, but not
			// that byte itself.
			IsOK = (CRC == CRCCompute.SUM8(memStream, StartPosition, (UInt16)(memStream.Position - StartPosition - 1)));
			memStream.Position++;
			// Forcing the position to StartPosition + Delka makes each read advance exactly Delka
			// bytes, whatever the date part or the checksum routine left. With 5 fixed bytes after
			// the date, this matches an 11-byte record when the date takes 6.
			memStream.Position = StartPosition + Delka;

			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Date.Serialize(memStream);
			binWriter.Write(TypBaterie);
			binWriter.Write(Spotreba);
			binWriter.Write(PocetRepasi);

			CRC = CRCCompute.SUM8(memStream, StartPosition, (UInt16)(memStream.Position - StartPosition));
			IsOK = true;
			binWriter.Write(CRC);
			// Delka now reflects the bytes actually written, and a later Deserialize uses it to
			// place the record's end.
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream;
		}
		#endregion Deserialize & Serialize
	}
}
