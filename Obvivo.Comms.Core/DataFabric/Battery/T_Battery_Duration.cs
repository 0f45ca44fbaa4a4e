/*
 * Stores a 32-bit duration followed by its bitwise complement as a check value, 8 bytes in all. A
 * read counts as valid only when the second word equals ~duration.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class T_Battery_Duration : EntityFabric {
		#region Var & Prop
		public UInt32 duration;
		public UInt32 checkSum;
		public bool IsOK = false;
		ushort delka = 8;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public T_Battery_Duration() { }
		public T_Battery_Duration(MemoryStream memStream) {
			Deserialize(memStream);
		}
		#endregion Constructors
		#region ToString & ToDefault
		public override string ToString() {
			return "Duration:" + duration.ToString() + (IsOK == true ? string.Empty : ", CRC-ERROR!");
		}
		/// <summary>
		/// checkSum stays 0, which is not the complement of the default duration, so a record in
		/// this state would fail the check and IsOK false agrees with that.
		/// </summary>
		public void ToDefault() {
			Delka = 8;
			duration = 0xCC;
			checkSum = 0;
			IsOK = false;
		}
		#endregion ToString & ToDefault
		#region Deserialize & Serialize
		public override long Deserialize(MemoryStream memStream) {
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			duration = binReader.ReadUInt32();
			checkSum = binReader.ReadUInt32();
			// For example, duration 0x00000010 is valid only with checkSum 0xFFFFFFEF.
			IsOK = (checkSum == ~duration);

			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			// The complement is always recomputed from duration, so any previously held checkSum
			// is replaced.
			checkSum = ~duration;
			IsOK = true;
			binWriter.Write(duration);
			binWriter.Write(checkSum);
			
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream;
		}
		#endregion Deserialize & Serialize
	}
}
