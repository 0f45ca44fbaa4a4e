/*
 * Decodes a wider archive reply header made of one type byte followed by four little-endian 32-bit
 * values in field order, seventeen bytes in all, with trailing bytes ignored.
 */
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    // 7B
    class PelmelioIIReadArchives7BResponse : IBuildableObject
    {
        #region IDataFabric

        public void Build(byte[] buildData)
        {
            // A reply under seventeen bytes does not throw; it yields marker values of length 0
            // and uint.MaxValue for PosledniZaznam and PocetChtenychZaznamu.
            if (buildData.Length < 17) // chyba
            {
                Archiv = Enums.ARCHIVETYPE.ARCHIVEXTREMU; // signalizujici nulovou delku
                DelkaArchivu = 0;
                PosledniZaznam = uint.MaxValue;
                PrvniChtenyZaznam = 0;
                PocetChtenychZaznamu = uint.MaxValue;
            }
            else // data ok
            {
                // For example, a reply whose bytes 1 to 4 are 10 00 00 00 gives DelkaArchivu 10.
                BinaryReader reader = new BinaryReader(new MemoryStream(buildData));
                Archiv = (Enums.ARCHIVETYPE)reader.ReadByte();
                DelkaArchivu = reader.ReadUInt32();
                PosledniZaznam = reader.ReadUInt32();
                PrvniChtenyZaznam = reader.ReadUInt32();
                PocetChtenychZaznamu = reader.ReadUInt32();

            }
        }
        public override string ToString()
        {
            // The printed order differs from field order: type, length, first requested, requested
            // count, then last record.
            return Archiv.ToString() + " " + DelkaArchivu.ToString() + " " + PrvniChtenyZaznam.ToString() + " " + PocetChtenychZaznamu.ToString() + " " + PosledniZaznam.ToString();
        }
        #endregion // IDataFabric

        public Enums.ARCHIVETYPE Archiv;
        public uint DelkaArchivu;
        public uint PosledniZaznam;
        public uint PrvniChtenyZaznam;
        public uint PocetChtenychZaznamu;

    }
}
