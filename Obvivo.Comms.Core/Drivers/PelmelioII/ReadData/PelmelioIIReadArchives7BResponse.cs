/*
 * Decodes the 32-bit archive header: one type byte, then four little-endian UInt32 fields, 1 + 4×4
 * = 17 bytes. That is the minimum length checked below.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives7BResponse : IBuildableObject
    {
        public Enums.ARCHIVETYPE Archiv;
        public UInt32 DelkaArchivu;
        public UInt32 PosledniZaznam;
        public UInt32 PrvniChtenyZaznam;
        public UInt32 PocetChtenychZaznamu;

        public void Build(byte[] buildData)
        {
            // A short reply does not throw. It yields ARCHIVEXTREMU with length 0, first requested
            // 0, and UInt32.MaxValue for the last record and the count.
            if (buildData.Length < 17)
            {
                Archiv = Enums.ARCHIVETYPE.ARCHIVEXTREMU;
                DelkaArchivu = 0;
                PosledniZaznam = UInt32.MaxValue;
                PrvniChtenyZaznam = 0;
                PocetChtenychZaznamu = UInt32.MaxValue;
            }
            else
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(buildData));
                Archiv = (Enums.ARCHIVETYPE) reader.ReadByte();
                DelkaArchivu = reader.ReadUInt32();
                PosledniZaznam = reader.ReadUInt32();
                PrvniChtenyZaznam = reader.ReadUInt32();
                PocetChtenychZaznamu = reader.ReadUInt32();
            }
        }

        /// <summary>
        /// Example output: "&lt;type&gt;, Delka=100, Chteny=5/10, Posledni=99", where Chteny shows
        /// the first requested record over the requested count.
        /// </summary>
        public override string ToString()
        {
            return Archiv.ToString() +
                   ", Delka=" + DelkaArchivu.ToString() +
                   ", Chteny=" + PrvniChtenyZaznam.ToString() + "/" + PocetChtenychZaznamu.ToString() +
                   ", Posledni=" + PosledniZaznam.ToString();
        }
    }
}
