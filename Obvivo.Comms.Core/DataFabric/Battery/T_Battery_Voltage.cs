/*
 * Reads and writes two 16-bit values, voltage then voltageNeg, as a 4-byte record with no checksum
 * and no validity flag. Both values are taken exactly as stored.
 */
using System;

using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class T_Battery_Voltage : EntityFabric {
		#region Var & Prop
		public UInt16 voltage;
		public UInt16 voltageNeg;
		ushort delka = 4;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public T_Battery_Voltage() { }
		public T_Battery_Voltage(MemoryStream memStream) {
			Deserialize(memStream);
		}
		#endregion Constructors
		#region ToString & ToDefault
		public override string ToString() {
			string ss = "Voltage:" + voltage.ToString() + ", VoltageNegative " + voltageNeg.ToString();
			return ss;
		}
		public void ToDefault() {
			Delka = 4;
			voltage = 0;
			voltageNeg = 0;
		}
		#endregion ToString & ToDefault
		#region Deserialize & Serialize
		public override long Deserialize(MemoryStream memStream) {
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			// Unlike the other battery records, nothing compares the two words, so a corrupted
			// read still yields values with no error raised.
			voltage = binReader.ReadUInt16();
			voltageNeg = binReader.ReadUInt16();

			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			binWriter.Write(voltage);
			binWriter.Write(voltageNeg);
			
			// Two UInt16 writes give Delka = 2 + 2 = 4, matching the preset length.
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream;
		}
		#endregion Deserialize & Serialize
	}
}
