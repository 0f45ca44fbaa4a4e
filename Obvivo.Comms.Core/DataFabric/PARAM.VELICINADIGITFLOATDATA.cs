using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Obecná property pro přesnou práci s hodnotami různých typů
        /// </summary>
        public class VELICINADIGITFLOATDATA : VELICINAJEDNDESETINYDATA
        {
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 44;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINADIGITFLOATDATA() { }
            /// <summary>
            /// Constructor that builds the record from a stream within the given parent and tree.
            /// </summary>
            public VELICINADIGITFLOATDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Digit
            /// </summary>
            public float Digit { get; set; }

            /// <summary>
            /// Načtení z pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Offset</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // The 4-byte float Digit follows the base fields.
                BinaryReader reader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                Digit = reader.ReadSingle();
                return memStream.Position;
            }
            /// <summary>
            /// Uložení do pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Pole</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Must stay the mirror of Deserialize.
                BinaryWriter writer = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                writer.Write(Digit);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
