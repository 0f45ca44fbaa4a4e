/*
 * Extends the float digit quantity with two more floats, DigitZakladni and DigitZobrazeni, placed
 * after all inherited fields in the binary form. Delka grows from the parent's 44 to 52, which is
 * the 8 bytes of the two 4-byte floats.
 */
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Obecná property pro přesnou práci s hodnotami různých typů
        /// </summary>
        public class VELICINADIGITYFLOATDATA : VELICINADIGITFLOATDATA
        {
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 52;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINADIGITYFLOATDATA() { }
            public VELICINADIGITYFLOATDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// DigitZakladni
            /// </summary>
            public float DigitZakladni { get; set; }

            /// <summary>
            /// DigitZobrazeni
            /// </summary>
            public float DigitZobrazeni { get; set; }

            /// <summary>
            /// Načtení z pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Offset</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                // Align resolves to the hiding method in VELICINAJEDNDESETINYDATA, which passes
                // JednotkyRaw and 8 to EntityFabric.Align. Base deserialization reads that array
                // by its current Length, so Align must run first.
                Align();
                base.Deserialize(memStream);
                // The order is DigitZakladni then DigitZobrazeni, each 4 bytes little-endian as
                // BinaryReader reads them, and it must match Serialize.
                DigitZakladni = reader.ReadSingle();
                DigitZobrazeni = reader.ReadSingle();
                return memStream.Position;
            }
            /// <summary>
            /// Uložení do pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Pole</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                // Written after every inherited field and in the same order Deserialize reads, so
                // the two floats land in the last 8 bytes of this level.
                writer.Write(DigitZakladni);
                writer.Write(DigitZobrazeni);
                // Runs after both floats are written, so it comes after this level's complete
                // output.
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
