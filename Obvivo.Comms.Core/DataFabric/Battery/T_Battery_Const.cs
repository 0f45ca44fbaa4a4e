/*
 * Reads and writes a 42-byte block of battery constants: five floats, a 32-bit register value,
 * four reserved floats and a trailing 16-bit CRC, so 5*4 + 4 + 4*4 + 2 = 42. The CRC covers the
 * first Delka - 2 bytes. To compute it, the stream is rewound to StartPosition and GetCRC is given
 * only a length. IsEqual compares five of the float values, and Align makes sure the reserved
 * array exists before it is read, written or cleared.
 */
using System;
using System.IO;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class T_Battery_Const : EntityFabric {
		#region Var & Prop
		public float MaxCapacity; //Energie baterie
		public float batVoltageWarning;
		public float batVoltageError;
		public float batVoltageFactor;
		public float batNomVoltage;
		public UInt32 batConstReg;
		[XmlIgnore]
		public float[] reserved = null;
		public ushort CRC;
		public bool IsOK = false;
		ushort delka = 42;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public T_Battery_Const() {
			Align();
		}
		public T_Battery_Const(MemoryStream memStream) {
			Deserialize(memStream);
		}
		#endregion Constructors
		public void Align() {
			// Array.Resize creates a four-element array when reserved is null and otherwise keeps
			// the existing leading elements. The constructor and every read or write therefore
			// leave it at length four.
			Array.Resize(ref reserved, 4);
		}
        #region ToString & ToDefault
        public override string ToString() {
            return "MaxCapacity:" + MaxCapacity.ToString() + ", batVoltageWarning:" + batVoltageWarning.ToString() +
				", batVoltageError:" + batVoltageError.ToString() + ", batVoltageFactor:" + batVoltageFactor.ToString() +
				", batNomVoltage:" + batNomVoltage.ToString() + ", batConstReg:" + batConstReg.ToString() + (IsOK == true ? string.Empty : ", CRC-ERROR!");
		}
		/// <summary>
		/// Only the five float fields are compared; batConstReg, reserved and CRC are ignored.
		/// Because float != is used, a NaN in either instance makes them unequal, even against
		/// itself, and a null argument throws.
		/// </summary>
		public bool IsEqual(T_Battery_Const eqStruct) {
			if (eqStruct.MaxCapacity != MaxCapacity)
				return false;
			if (eqStruct.batVoltageWarning != batVoltageWarning)
				return false;
			if (eqStruct.batVoltageError != batVoltageError)
				return false;
			if (eqStruct.batVoltageFactor != batVoltageFactor)
				return false;
			if (eqStruct.batNomVoltage != batNomVoltage)
				return false;
			return true;
		}
		public void ToDefault() {
			Delka = 42;
			MaxCapacity = 0f; //Energie baterie
			batVoltageWarning = 0f;
			batVoltageError = 0f;
			batVoltageFactor = 0f;
			batNomVoltage = 0f;
			batConstReg = 0;
			for (int ii = 0; ii < reserved.Length; ii += 1) reserved[ii] = 0;
			CRC = 0;
			IsOK = false;
		}
		#endregion ToString & ToDefault
		#region Deserialize & Serialize
		public override long Deserialize(MemoryStream memStream) {
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;
			Align();
			MaxCapacity = binReader.ReadSingle(); //Energie baterie
			batVoltageWarning = binReader.ReadSingle();
			batVoltageError = binReader.ReadSingle();
			batVoltageFactor = binReader.ReadSingle();
			batNomVoltage = binReader.ReadSingle();
			batConstReg = binReader.ReadUInt32();
			for (int ii = 0; ii < reserved.Length; ii += 1) { reserved[ii] = binReader.ReadSingle();}
			CRC = binReader.ReadUInt16();
			// GetCRC receives only a length, so the stream is rewound to StartPosition first.
			// Afterwards the position is forced to StartPosition + Delka, the end of the record.
			memStream.Position = StartPosition;
			IsOK = (CRC == CRCCompute.GetCRC(memStream, Delka - 2));
			memStream.Position += 2;
			memStream.Position = StartPosition + Delka;

			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Align();
			binWriter.Write(MaxCapacity); //Energie baterie
			binWriter.Write(batVoltageWarning);
			binWriter.Write(batVoltageError);
			binWriter.Write(batVoltageFactor);
			binWriter.Write(batNomVoltage);
			binWriter.Write(batConstReg);
			for (int ii = 0; ii < reserved.Length; ii += 1) { binWriter.Write(reserved[ii]); }
			// The CRC is written wherever GetCRC leaves the stream. It lands at offset 40 only if
			// GetCRC consumes exactly the Delka - 2 bytes it checks.
			memStream.Position = StartPosition;
			CRC = CRCCompute.GetCRC(memStream, Delka - 2);
			IsOK = true;
			binWriter.Write(CRC);
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream;
		}
		#endregion Deserialize & Serialize
	}
}
