/*
 * INFORMACEARCHIV describes an archive's layout as three 16-bit values, record count, start
 * address and address step, read and written as 6 bytes in that order. It derives directly from
 * EntityFabric and sets StartPosition and TimeStamp itself when reading.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class INFORMACEARCHIV : EntityFabric
        {
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 6;

            public ushort PocetZaznamu;
            public ushort AdresaPocatku;
            public ushort PrirustekAdresy;
            /// <summary>
            /// Archiv is not part of the 6 bytes; it is neither read nor written here and appears
            /// only in ToString.
            /// </summary>
            public Enums.PRVEKMAPY_MOD Archiv;

            public override string ToString()
            {
                return "PocetZaznamu=" + PocetZaznamu.ToString() + ", AdresaPocatku=" + AdresaPocatku.ToString() +
                       ", PrirustekAdresy=" + PrirustekAdresy.ToString() + ", " + Archiv.ToString();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                var binaryReader = new BinaryReader(memStream);
                // Records where this entry starts in the stream and when it was read.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                PocetZaznamu = binaryReader.ReadUInt16();
                AdresaPocatku = binaryReader.ReadUInt16();
                PrirustekAdresy = binaryReader.ReadUInt16();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var binaryWriter = new BinaryWriter(memStream);
                // Writes just the three values; ZapisDelku is not called for this record.
                binaryWriter.Write(PocetZaznamu);
                binaryWriter.Write(AdresaPocatku);
                binaryWriter.Write(PrirustekAdresy);
                return memStream;
            }
        }
    }
}
