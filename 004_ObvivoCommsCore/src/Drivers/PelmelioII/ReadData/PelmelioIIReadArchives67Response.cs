/*
 * Decodes an archive reply header made of one type byte followed by four little-endian 16-bit
 * values read in field order, nine bytes in all; bytes after the ninth are ignored.
 */
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII.ReadData
{
    class PelmelioIIReadArchives67Response : IBuildableObject
    {
        #region IDataFabric

        public void Build(byte[] buildData)
        {
            // Under nine bytes nothing throws; instead the fields take fixed marker values, with
            // length 0, and 0xffff in both PosledniZaznam and PocetChtenychZaznamu.
            if (buildData.Length < 9) // chyba
            {
                Archiv = Enums.ARCHIVETYPE.ARCHIVEXTREMU; // signalizujici nulovou delku
                DelkaArchivu = 0;
                PosledniZaznam = 0xffff;
                PrvniChtenyZaznam = 0;
                PocetChtenychZaznamu = 0xffff;
            }
            else // data ok
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(buildData));
                Archiv = (Enums.ARCHIVETYPE)reader.ReadByte();
                DelkaArchivu = reader.ReadUInt16();
                PosledniZaznam = reader.ReadUInt16();
                PrvniChtenyZaznam = reader.ReadUInt16();
                PocetChtenychZaznamu = reader.ReadUInt16();

            }

        }
        #endregion // IDataFabric

        public Enums.ARCHIVETYPE Archiv;
        public ushort DelkaArchivu;
        public ushort PosledniZaznam;
        public ushort PrvniChtenyZaznam;
        public ushort PocetChtenychZaznamu;

    }
}
