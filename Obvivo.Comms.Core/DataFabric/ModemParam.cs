/*
 * Holds modem and alarm-connection settings as a fixed 154-byte binary record: a flag word, a
 * 4-byte IP address, a port and four fixed-length text fields. The string properties wrap raw byte
 * arrays, and Align sets those arrays to their wire lengths before each read or write. Because of
 * this, the array lengths decide how many bytes move. On read, the password bytes are passed to
 * PARAM.XorujUZIVATELSKE after they are taken from the stream.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAMGROUP
	{
		[Serializable]
		public class ModemParam : EntityFabric
		{
			/// <summary>
			/// Bit mask in which each Enable_ property below owns one bit, from 0x01 to 0x20. The
			/// bits travel in XML both here and through those properties.
			/// </summary>
			public ushort flags;
			[XmlIgnore]
			public byte[] IPAdresaAlarmRaw;
			public ushort SWPortAlarm;
			[XmlIgnore]
			public byte[] ModemVytoceniRaw;
			[XmlIgnore]
			public byte[] CislaSMSRaw;
			[XmlIgnore]
			public byte[] UzivatelskeJmenoRaw;
			[XmlIgnore]
			public byte[] HesloRaw;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 154;
			public ModemParam()
			{
				Heslo = "";
			}
			public ModemParam(MemoryStream memStream) : base(memStream, 0)
			{
			}
			public bool Enable_IPAdresaAlarm { get { return GetBool(flags, 1); } set { flags = SetBool(flags, 1, value); } }
			public bool Enable_SWPortAlarm { get { return GetBool(flags, 2); } set { flags = SetBool(flags, 2, value); } }
			public bool Enable_ModemVytoceni { get { return GetBool(flags, 4); } set { flags = SetBool(flags, 4, value); } }
			public bool Enable_CislaSMS { get { return GetBool(flags, 8); } set { flags = SetBool(flags, 8, value); } }
			public bool Enable_UzivatelskeJmeno { get { return GetBool(flags, 0x10); } set { flags = SetBool(flags, 0x10, value); } }
			public bool Enable_Heslo { get { return GetBool(flags, 0x20); } set { flags = SetBool(flags, 0x20, value); } }
			/// <summary>
			/// Building an IPAddress from 4 raw bytes gives dotted IPv4 text. The IPAddress
			/// constructor throws if the array is null or is not 4 or 16 bytes long.
			/// </summary>
			public string IPAdresaAlarm { get { return new IPAddress(IPAdresaAlarmRaw).ToString(); } set { IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value); } }
			public string ModemVytoceni { get { return GetString(ModemVytoceniRaw); } set { StringToArray(value, ModemVytoceniRaw); } }
			public string CislaSMS { get { return GetString(CislaSMSRaw); } set { StringToArray(value, CislaSMSRaw); } }
			public string UzivatelskeJmeno { get { return GetString(UzivatelskeJmenoRaw); } set { StringToArray(value, UzivatelskeJmenoRaw); } }
			public string Heslo { get { return GetString(HesloRaw); } set { StringToArray(value, HesloRaw); } }
			public override string ToString()
			{
				return IPAdresaAlarm + ":" + SWPortAlarm + ", SMS=" + CislaSMS ;
			}
			/// <summary>
			/// These lengths define the record layout, and Deserialize reads exactly this many
			/// bytes per field. Changing one shifts every later field and the 154-byte total.
			/// </summary>
			public void Align()
			{
				IPAdresaAlarmRaw = Align(IPAdresaAlarmRaw, 4);
				ModemVytoceniRaw = Align(ModemVytoceniRaw, 32);
				CislaSMSRaw = Align(CislaSMSRaw, 32);
				UzivatelskeJmenoRaw = Align(UzivatelskeJmenoRaw, 49);
				HesloRaw = Align(HesloRaw, 33);
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				Align();
				flags = br.ReadUInt16();
				IPAdresaAlarmRaw = br.ReadBytes(IPAdresaAlarmRaw.Length);
				SWPortAlarm = br.ReadUInt16();
				ModemVytoceniRaw = br.ReadBytes(ModemVytoceniRaw.Length);
				CislaSMSRaw = br.ReadBytes(CislaSMSRaw.Length);
				UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
				HesloRaw = br.ReadBytes(HesloRaw.Length);
				// Applied only after the whole record is read, so the raw bytes from the stream
				// never reach HesloRaw's readers unchanged.
				PARAM.XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				// Records the bytes actually consumed; after a full read this is 2 + 4 + 2 + 32 +
				// 32 + 49 + 33 = 154.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				bw.Write(flags);
				bw.Write(IPAdresaAlarmRaw);
				bw.Write(SWPortAlarm);
				bw.Write(ModemVytoceniRaw);
				bw.Write(CislaSMSRaw);
				bw.Write(UzivatelskeJmenoRaw);
				bw.Write(HesloRaw);
				return memStream;
			}
		}

	}
}
