/*
 * Binary header of an archive: Deserialize and Serialize read and write, in the same order, a
 * 4-byte DelkaArchivuDT, a PacketGroup byte, an archive-type byte and a 4-byte PocetZaznamuDT.
 * Position, PositionPhysic, TypDT and PodNodes are not part of that binary form and are filled by
 * the code that uses the class. HLAVICKAARCHIVUPODNODEDT carries a position, a uint, a group and a
 * type, and only provides a text form.
 */
using System;
using Obvivo.Comms.Core.Drivers.ElgasII;
using System.Collections.Generic;
using Obvivo.Comms.Core.Drivers;

namespace Obvivo.Comms.Core.DataFabric
{
    public class HLAVICKAARCHIVUDT
    {
        #region Data

        public long Position;
        public long PositionPhysic;
        public uint DelkaArchivuDT;             //DelkaArchivuDT
        public PacketGroup GroupDT;             //PacketGroup
        public Enums.ARCHIVETYPE CisloArchivuDT;      //Cislo archivu ARCHIVEINFO.ARCHIVETYPE
        public Enums.TYP TypDT;              //Typ zarizeni TYP_ARCHIVU
        public uint PocetZaznamuDT;             //Pocet zaznamu v archivu
        public List<HLAVICKAARCHIVUPODNODEDT> PodNodes = new List<HLAVICKAARCHIVUPODNODEDT>();

        /// <summary>
        /// Matches the bytes handled by Deserialize: 4 + 1 + 1 + 4 = 10.
        /// </summary>
        public const int Length = 10;

        #endregion Data

        #region .Konstruktory.

        public HLAVICKAARCHIVUDT()
        {
        }

        #endregion .Konstruktory.

        public override string ToString()
        {
            // The archive number and PocetZaznamuDT are added only for the four listed read
            // groups; TypDT is added only when it is non-zero.
            return GroupDT + (Enums.In(GroupDT, new PacketGroup[] { PacketGroup.ReadArchives7D, PacketGroup.ReadArchives7C, PacketGroup.ReadArchives91, PacketGroup.ReadArchives68 }) ? ": " + CisloArchivuDT + ", Points=" + PocetZaznamuDT + Environment.NewLine : string.Empty) +
                (TypDT != 0 ? ", Points=" + TypDT + Environment.NewLine : string.Empty) +
                "Position="+Position + ", Length=" + DelkaArchivuDT +
                (PodNodes.Count > 0 ? " PodNodes=" + PodNodes.Count : string.Empty);
        }

        public void Deserialize(System.IO.MemoryStream memStream)
        {
            // BinaryReader reads little-endian and starts at the stream's current position, which
            // it advances by 10 bytes.
            System.IO.BinaryReader binReader = new System.IO.BinaryReader(memStream);
            DelkaArchivuDT = binReader.ReadUInt32();            //DelkaArchivuDT
            GroupDT = (PacketGroup)binReader.ReadByte();        //PacketGroup
            CisloArchivuDT = (Enums.ARCHIVETYPE)binReader.ReadByte(); //Cislo archivu ARCHIVEINFO.ARCHIVETYPE
            PocetZaznamuDT = binReader.ReadUInt32();            //Pocet zaznamu v archivu
        }

        public void Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(memStream);
            binWriter.Write(DelkaArchivuDT);            //DelkaArchivuDT
            binWriter.Write((byte)GroupDT);             //PacketGroup
            binWriter.Write((byte)CisloArchivuDT);      //Cislo archivu ARCHIVEINFO.ARCHIVETYPE
            binWriter.Write(PocetZaznamuDT);            //Pocet zaznamu v archivu
        }

    }
    public class HLAVICKAARCHIVUPODNODEDT
    {
        public long Position;
        public uint DelkaArchivuDT;     //DelkaArchivuDT
        public Enums.ID_Group GroupDT;        //PacketGroup
        public Enums.TYP TypDT;      //Typ zarizeni TYP_ARCHIVU

        public override string ToString()
        {
            return TypDT + ": " + GroupDT + "Position=" + Position + ", Length=" + DelkaArchivuDT;
        }
    }
}
