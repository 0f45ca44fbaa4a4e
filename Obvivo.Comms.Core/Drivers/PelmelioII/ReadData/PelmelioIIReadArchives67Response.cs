/*
 * Decodes the header of an archive-67 reply: one archive type byte, then four little-endian 16-bit
 * fields read in order, 9 bytes in all.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives67Response : IBuildableObject
    {
        public Enums.ARCHIVETYPE Archiv;
        public UInt16 DelkaArchivu;
        public UInt16 PosledniZaznam;
        public UInt16 PrvniChtenyZaznam;
        public UInt16 PocetChtenychZaznamu;

        public void Build(byte[] buildData)
        {
            // A reply shorter than 9 bytes does not throw. It yields ARCHIVEXTREMU with length 0,
            // first requested 0, and the last-record and count fields set to 0xFFFF.
            if (buildData.Length < 9)
            {
                Archiv = Enums.ARCHIVETYPE.ARCHIVEXTREMU;
                DelkaArchivu = 0;
                PosledniZaznam = UInt16.MaxValue;
                PrvniChtenyZaznam = 0;
                PocetChtenychZaznamu = UInt16.MaxValue;
            }
            else
            {
                // Any bytes after the first nine are ignored.
                BinaryReader reader = new BinaryReader(new MemoryStream(buildData));
                Archiv = (Enums.ARCHIVETYPE) reader.ReadByte();
                DelkaArchivu = reader.ReadUInt16();
                PosledniZaznam = reader.ReadUInt16();
                PrvniChtenyZaznam = reader.ReadUInt16();
                PocetChtenychZaznamu = reader.ReadUInt16();
            }
        }
    }
}
