/*
 * Reads and writes one composite block from a single MemoryStream: module identification, a
 * battery record, a duration record and the battery constants, in that order. On read, gaps are
 * stored in padding arrays so that the battery record starts at least 56 bytes, the duration
 * record at least 72 bytes and the constants at least 80 bytes after the block's start. On write,
 * the parts are emitted with whatever padding arrays Align leaves. The padding fields are kept out
 * of XML.
 */
using System;

using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric.Battery {
	[Serializable]
	public class EEPROM_Module_Info : EntityFabric {
		#region Var & Prop
		[XmlIgnore] public byte[] Padding0 = null;
		public T_Module_Info_ID0 moduleInfoID0 = new T_Module_Info_ID0();
		[XmlIgnore] public byte[] Padding1 = null;
		public T_Battery battery = new T_Battery();
		[XmlIgnore] public byte[] Padding2 = null;
		public T_Battery_Duration batteryDuration = new T_Battery_Duration();
		public T_Battery_Const batteryConst = new T_Battery_Const();
		ushort delka = 122;
		[XmlIgnore]
		public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
		#endregion Var & Prop
		#region Constructors
		public EEPROM_Module_Info() {
		}
		public EEPROM_Module_Info(MemoryStream memStream) : base(memStream) {
		}
		#endregion Constructors
		#region ToString
		/// <summary>
		/// Hides ToString rather than overriding it, so a call through an EntityFabric or object
		/// reference does not reach this version.
		/// </summary>
		public new string ToString() {
			string strEEPROM_Module_Info = "Module ID:" + moduleInfoID0.moduleID.ToString("X4") + ", Name:" + moduleInfoID0.moduleName.Trim() + ", Customer:" + moduleInfoID0.customersMod.Trim() + ", ";
			return strEEPROM_Module_Info;
		}
		#endregion ToString
		#region Align & Deserialize  & Serialize
		public void Align() {
			Align(ref Padding0, 8);
			Align(ref Padding1, 5);
			Align(ref Padding2, 0);
		}
		void SaveArray(MemoryStream memStream, ref byte[] destination, int limitPosition) {
			// Shift is the target offset minus the bytes consumed since StartPosition. A 48-byte
			// moduleInfoID0, for example, gives 56 - 48 = 8 padding bytes. At zero or below
			// nothing is read, and the array keeps the size Align gave it.
			int shift = (int)(limitPosition - (memStream.Position - StartPosition));
			if (shift > 0) {
				Align(ref destination, shift);
				memStream.Read(destination, 0, destination.Length);
			}
		}
		public override long Deserialize(MemoryStream memStream) {
			BinaryReader binReader = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;
			Align();

			moduleInfoID0.Deserialize(memStream);
			SaveArray(memStream, ref Padding0, 56);

			battery.Deserialize(memStream);
			SaveArray(memStream, ref Padding1, 56 + 16);

			batteryDuration.Deserialize(memStream);
			SaveArray(memStream, ref Padding2, 56 + 16 + 8);

			batteryConst.Deserialize(memStream);
			// Delka becomes the span actually read, replacing the preset 122.
			Delka = (UInt16)(memStream.Position - StartPosition);
			return memStream.Position;
		}
		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter binWriter = new BinaryWriter(memStream);

			Align();

			moduleInfoID0.Serialize(memStream);
			// The padding written is whatever the arrays hold after Align(), not gaps recomputed
			// from the stream as Deserialize does. Serialize also leaves StartPosition and Delka
			// unchanged.
			binWriter.Write(Padding0);

			battery.Serialize(memStream);
			binWriter.Write(Padding1);

			batteryDuration.Serialize(memStream);
			binWriter.Write(Padding2);

			batteryConst.Serialize(memStream);

			return memStream;
		}
		#endregion Align & Deserialize  & Serialize
	}
}
