/*
 * Represents a quantity that has a decimal-places count: it adds one Desetiny byte after the
 * VELICINADATA fields and uses it to round the values that GetValueFull reads.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Generická třída pro práci s hodnotami které mají desetiny.
        /// </summary>
        public class VELICINADESETINYDATA : VELICINADATA
        {
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 32;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINADESETINYDATA() { }
            public VELICINADESETINYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }
            public Byte Desetiny { get; set; }

            /// <summary>
            /// Math.Round rounds half to even by default. With Desetiny 0, 2.5 becomes 2 and 3.5
            /// becomes 4; with Desetiny 2, 12.3456 becomes 12.35. A Desetiny above 15 makes
            /// Math.Round throw.
            /// </summary>
            public override double GetValue(BinaryReader reader)
            {
                return Math.Round(GetValueFull(reader), Desetiny);
            }

            /// <summary>
            /// Načtení z pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Offset</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                // Read only after base.Deserialize has moved the stream past the base fields, so
                // Desetiny is the single byte that follows them.
                Desetiny = reader.ReadByte();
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
                base.Serialize(memStream);
                // Written after the base fields so the layout matches Deserialize; ZapisDelku
                // follows only once this level's last byte is in the stream.
                writer.Write(Desetiny);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
