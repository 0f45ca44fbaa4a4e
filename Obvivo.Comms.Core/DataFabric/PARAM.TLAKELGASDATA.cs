using System;
using System.IO;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametry STAR protokolu
    /// </summary>
    public partial class PARAM
    {

        /// <summary>
        /// Konfigurace pro načtení dat z reálného zařízení. Struktura musí být provedena pro zápis/čtení z/do konfiguračního souboru
        /// </summary>
        public class TLAKELGASDATA : ZARIZENIDATA
        {

            #region Constructors
            /// <summary>
            /// Default constructor
            /// </summary>
            public TLAKELGASDATA()
            {
            }

            /// <summary>
            /// Constructor with deserialize
            /// </summary>
            /// <param name="memStream">stream for deserialize</param>
            /// <param name="parent">parent item</param>
            /// <param name="treeStructure">hierarchy</param>
            public TLAKELGASDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }
            #endregion Constructors

            #region Publikace metod a vlastností
            /// <summary>
            /// Serial number, read and written as 4 bytes.
            /// </summary>
            public uint VyrobniCislo { get; set; }
            public byte PocetVzorkuRychArch { get; set; }

            /// <summary>
            /// SUM is carried through the stream unchanged; this class does not compute it.
            /// </summary>
            public UInt16 SUM = 0; 
           
            #endregion

            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 14;

            /// <summary>
            /// Načtení dat z proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            /// <returns>Aktuální pozice v proudu po načtení</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // On the wire SUM comes before PocetVzorkuRychArch, unlike the declaration order.
                // Delka 14 = 7 + 4 + 2 + 1.
                BinaryReader reader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                VyrobniCislo = reader.ReadUInt32();
                SUM = reader.ReadUInt16();
                PocetVzorkuRychArch = reader.ReadByte();
                return memStream.Position;
            }

            /// <summary>
            /// Zápis dat do proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The write order must stay serial number, SUM, sample count, the same order
                // Deserialize uses.
                BinaryWriter writer = new BinaryWriter(memStream);
                base.Serialize(memStream);

                writer.Write(VyrobniCislo);
                writer.Write(SUM);
                writer.Write(PocetVzorkuRychArch);
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
    }
}
