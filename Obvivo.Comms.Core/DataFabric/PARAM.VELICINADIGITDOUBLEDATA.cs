using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Obecná property pro přesnou práci s hodnotami různých typů
        /// </summary>
        public class VELICINADIGITDOUBLEDATA : VELICINAJEDNDESETINYDATA
        {
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 48;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINADIGITDOUBLEDATA() { }
            /// <summary>
            /// Constructor that builds the record from a stream within the given parent and tree.
            /// </summary>
            public VELICINADIGITDOUBLEDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Digit
            /// </summary>
            public Double Digit { get; set; }

            /// <summary>
            /// Načtení z pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Offset</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // The 8-byte double Digit follows all fields read by the base class.
                BinaryReader reader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                Digit = reader.ReadDouble();
                return memStream.Position;
            }
            /// <summary>
            /// Uložení do pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Pole</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Written in the same order it is read: base fields first, then Digit.
                BinaryWriter writer = new BinaryWriter(memStream);
                base.Serialize(memStream);
                writer.Write(Digit);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
