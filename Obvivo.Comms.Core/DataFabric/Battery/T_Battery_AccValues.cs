/*
 * Holds two 32-bit counters, capacity and run time, protected by a CRC8_131 checksum byte, for 4 +
 * 4 + 1 = 9 bytes. Deserialize checks the stored byte against a checksum of the preceding eight
 * bytes. Unlike T_Battery, it does not reposition the stream afterwards.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class T_Battery_AccValues : EntityFabric {
		#region Var & Prop
		public UInt32 capacity;
		public UInt32 runTime;
		public byte CRC8;
		public bool IsOK = false;
		ushort delka = 9;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public T_Battery_AccValues() { }
		public T_Battery_AccValues(MemoryStream memStream) {
			Deserialize(memStream);
		}
		#endregion Constructors
		#region ToString & ToDefault
		public override string ToString() {
			return "Capacity:" + capacity.ToString() + ", RunTime:" + runTime.ToString() + (IsOK == true ? string.Empty : ", CRC-ERROR!");
		}
		public void ToDefault() {
			Delka = 8;
			capacity = 0;
			runTime = 0;
			CRC8 = 0;
			IsOK = false;
		}
		#endregion ToString & ToDefault
		#region Deserialize & Serialize
		public override long Deserialize(MemoryStream memStream) {
			// The reader is left undisposed, because disposing a BinaryReader would also close
			// memStream, which the caller keeps using.
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			capacity = binReader.ReadUInt32();
			runTime = binReader.ReadUInt32();
			CRC8 = binReader.ReadByte();

			// The length is the bytes read minus the CRC byte itself: 9 - 1 = 8.
			IsOK = (CRC8 == CRCCompute.CRC8_131(memStream, StartPosition, (UInt16) (memStream.Position - StartPosition - 1)));
			
			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			IsOK = true;
			binWriter.Write(capacity);
			binWriter.Write(runTime);
			// The checksum covers the 8 bytes just written, and the CRC byte is appended after it.
			CRC8 = CRCCompute.CRC8_131(memStream, StartPosition, (UInt16) (memStream.Position - StartPosition));
			IsOK = true;
			binWriter.Write(CRC8);			
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream;
		}
		#endregion Deserialize & Serialize
	}
}
