/*
 * Describes an archive header and its sub-nodes. A fixed 10-byte record (length, group byte,
 * archive-number byte, record count) is read and written with BinaryReader/BinaryWriter in
 * little-endian order. The positions, type and sub-node list are never serialized and only feed
 * the ToString summaries.
 */
using System.Collections.Generic;
using System.IO;
using Obvivo.Comms.Core.Drivers.ElgasII;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.DataFabric
{
	public class HLAVICKAARCHIVUDT
	{
		public long Position;
		public long PositionPhysic;
		public uint DelkaArchivuDT;
		// ID_Group DT formát
		public PacketGroup GroupDT;
		// ID_Archiv DT formát
		public Enums.ARCHIVETYPE CisloArchivuDT;
		// ID_Group IT formát
		public Enums.TYP TypDT;
		public List<HLAVICKAARCHIVUPODNODEDT> PodNodes = new List<HLAVICKAARCHIVUPODNODEDT>();
		public uint PocetZaznamuDT;
		/// <summary>
		/// Byte size of the serialized header: 4 + 1 + 1 + 4, the same fields Deserialize reads and
		/// Serialize writes.
		/// </summary>
		public const int Length = 10;

		public override string ToString()
		{
			// Archive number and record count appear only when Enums.In matches GroupDT against
			// the four listed ReadArchives groups, and the address prints as six hex digits, so
			// Position 6699 gives adr=0x001A2B.
			return
				GroupDT.ToString()+(
					Enums.In(GroupDT, PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68)
						? ", " + CisloArchivuDT.ToString() + " (" + PocetZaznamuDT.ToString() + ")"
						: ""
				)+(
					TypDT != Enums.TYP.NenixTyp
						? " (" + TypDT.ToString() + ")"
						: ""
				)+
				", adr=0x" + Position.ToString("X6") +
				", len=" + DelkaArchivuDT.ToString() +
				(PodNodes.Count > 0 ? ", PodNodes=" + PodNodes.Count.ToString() : "");
		}

		public void Deserialize(MemoryStream memStream)
		{
			BinaryReader BR = new BinaryReader(memStream);
			this.DelkaArchivuDT = BR.ReadUInt32();
			this.GroupDT = (PacketGroup)BR.ReadByte();
			this.CisloArchivuDT = (Enums.ARCHIVETYPE)BR.ReadByte();
			this.PocetZaznamuDT = BR.ReadUInt32();
		}

		public void Serialize(MemoryStream memStream)
		{
			BinaryWriter BW = new BinaryWriter(memStream);
			BW.Write(this.DelkaArchivuDT);
			BW.Write((byte)this.GroupDT);
			BW.Write((byte)this.CisloArchivuDT);
			BW.Write(this.PocetZaznamuDT);
		}
	}

	public class HLAVICKAARCHIVUPODNODEDT
	{
		public long Position;
		public uint DelkaArchivuDT;
		// typ id_group
		public Enums.ID_Group GroupDT;
		// ID_Group IT formát
		public Enums.TYP TypDT;

		public override string ToString()
		{
			return this.TypDT.ToString() + ", " + this.GroupDT.ToString() + ", adr=0x" + Position.ToString("X6") + ", len=" + this.DelkaArchivuDT.ToString();
		}
	}
}
