/*
 * Maps a 30-byte communication settings record: a flag word, two addresses, speed and protocol
 * bytes for the IR head and three COM ports, and a 17-byte station name. Each Enable_ property
 * reads or writes one bit of flags. Each Baud property turns a stored speed index into a value
 * from Constants.Rychlosti and back. XML ignores the raw flag word, speed indices and name bytes
 * and serialises the bool, baud and string properties in their place. Align sizes the name array
 * before each read and write.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAMGROUP
    {
		[Serializable]
		public class CommParamE3 : EntityFabric
		{
			/// <summary>
			/// Hidden from XML; its bits travel through the eleven Enable_ properties, 0x0001
			/// through 0x0400.
			/// </summary>
			[XmlIgnore]
				public ushort flags;
			public ushort Adresa1;
			public byte Adresa2;
			/// <summary>
			/// Stores a position in Constants.Rychlosti, not a baud rate; RychlostIRHlaviceBaud
			/// converts between the two.
			/// </summary>
			[XmlIgnore]
			public byte RychlostIRHlavice;
			public Enums.PROTOCOLS ProtokolIRHlavice;
			[XmlIgnore]
			public byte RychlostCOM0;
			public Enums.PROTOCOLS ProtokolCOM0;
			[XmlIgnore]
			public byte RychlostCOM1;
			public Enums.PROTOCOLS ProtokolCOM1;
			[XmlIgnore]
			public byte RychlostCOM2;
			public Enums.PROTOCOLS ProtokolCOM2;
			[XmlIgnore]
			public byte[] NazevStaniceRaw;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 30;
			public CommParamE3()
			{
			}
			public CommParamE3(MemoryStream memStream) : base(memStream, 0)
			{
			}
			public bool Enable_Adresa1 { get { return GetBool(flags, 1);} set{ flags = SetBool(flags, 1, value); }}
			public bool Enable_Adresa2 { get { return GetBool(flags,2);} set{ flags = SetBool(flags, 2, value); }}
			public bool Enable_RychlostIRHlavice { get { return GetBool(flags, 4); } set { flags = SetBool(flags, 4, value); } }
			public bool Enable_ProtokolIRHlavice { get { return GetBool(flags, 8); } set { flags = SetBool(flags, 8, value); } }
			public bool Enable_RychlostCOM0 { get { return GetBool(flags, 0x10); } set { flags = SetBool(flags, 0x10, value); } }
			public bool Enable_ProtokolCOM0 { get { return GetBool(flags, 0x20); } set { flags = SetBool(flags, 0x20, value); } }
			public bool Enable_RychlostCOM1 { get { return GetBool(flags, 0x40); } set { flags = SetBool(flags, 0x40, value); } }
			public bool Enable_ProtokolCOM1 { get { return GetBool(flags, 0x80); } set { flags = SetBool(flags, 0x80, value); } }
			public bool Enable_RychlostCOM2 { get { return GetBool(flags, 0x0100); } set { flags = SetBool(flags, 0x0100, value); } }
			public bool Enable_ProtokolCOM2 { get { return GetBool(flags, 0x0200); } set { flags = SetBool(flags, 0x0200, value); } }
			public bool Enable_NazevStanice { get { return GetBool(flags, 0x0400); } set { flags = SetBool(flags, 0x0400, value); } }
			/// <summary>
			/// The getter uses the stored byte as a position in Constants.Rychlosti, so the byte
			/// read from the stream must fall inside it. The setter finds the position for a baud
			/// value through GetIdArray.
			/// </summary>
			public int RychlostIRHlaviceBaud { get { return Constants.Rychlosti[RychlostIRHlavice]; } set { RychlostIRHlavice = GetIdArray<int>(value, Constants.Rychlosti); } }
			public int RychlostCOM0Baud { get { return Constants.Rychlosti[RychlostCOM0]; } set { RychlostCOM0 = GetIdArray<int>(value, Constants.Rychlosti); } }
			public int RychlostCOM1Baud { get { return Constants.Rychlosti[RychlostCOM1]; } set { RychlostCOM1 = GetIdArray<int>(value, Constants.Rychlosti); } }
			public int RychlostCOM2Baud { get { return Constants.Rychlosti[RychlostCOM2]; } set { RychlostCOM2 = GetIdArray<int>(value, Constants.Rychlosti); } }
			public string NazevStanice { get { return GetString(NazevStaniceRaw); } set { StringToArray(value, NazevStaniceRaw); } }
			public override string ToString()
			{
				return NazevStanice + ", Adr="+ Adresa1 + "/" + Adresa2+ ", IR=" + ProtokolIRHlavice + ":" + RychlostIRHlaviceBaud + ", COM0=" + ProtokolCOM0 + ":" + RychlostCOM0Baud + ", COM1=" + ProtokolCOM1 + ":" + RychlostCOM1Baud + ", COM2=" + ProtokolCOM2 + ":" + RychlostCOM2Baud;
			}
			public void Align()
			{
				// These 17 bytes plus the 13 fixed bytes read before them make up the 30-byte
				// record.
				NazevStaniceRaw = Align(NazevStaniceRaw, 17);
			}
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				Align();
				flags = br.ReadUInt16();
				Adresa1 = br.ReadUInt16();
				Adresa2 = br.ReadByte();
				RychlostIRHlavice = br.ReadByte();
				// Protocol bytes are cast straight to the enum, so an unknown code is kept as its
				// number.
				ProtokolIRHlavice = (Enums.PROTOCOLS)br.ReadByte();
				RychlostCOM0 = br.ReadByte();
				ProtokolCOM0 = (Enums.PROTOCOLS)br.ReadByte();
				RychlostCOM1 = br.ReadByte();
				ProtokolCOM1 = (Enums.PROTOCOLS)br.ReadByte();
				RychlostCOM2 = br.ReadByte();
				ProtokolCOM2 = (Enums.PROTOCOLS)br.ReadByte();
				NazevStaniceRaw = br.ReadBytes(NazevStaniceRaw.Length);
				// Recomputed from the stream position; after a full read it is 2 + 2 + 1 + 4 × 2 +
				// 17 = 30.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				bw.Write(flags);
				bw.Write(Adresa1);
				bw.Write(Adresa2);
				bw.Write(RychlostIRHlavice);
				bw.Write((byte)ProtokolIRHlavice);
				bw.Write(RychlostCOM0);
				bw.Write((byte)ProtokolCOM0);
				bw.Write(RychlostCOM1);
				bw.Write((byte)ProtokolCOM1);
				bw.Write(RychlostCOM2);
				bw.Write((byte)ProtokolCOM2);
				bw.Write(NazevStaniceRaw);
				return memStream;
			}
		}
	}
}
