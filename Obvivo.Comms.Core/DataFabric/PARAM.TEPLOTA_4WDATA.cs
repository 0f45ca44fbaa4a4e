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
        public class TEPLOTA_4WDATA : ZARIZENIDATA
        {

            #region Constructors
            /// <summary>
            /// Default constructor
            /// </summary>
            public TEPLOTA_4WDATA()
            {
            } // TEPLOTA_4WDATA
            /// <summary>
            /// Constructor with deserialize
            /// </summary>
            /// <param name="memStream">stream for deserialize</param>
            /// <param name="parent">parent item</param>
            /// <param name="treeStructure">hierarchy</param>
            public TEPLOTA_4WDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            } // TEPLOTA_4WDATA
            #endregion Constructors

            #region Publikace metod a vlastností
            /// <summary>
            /// Vyrobní č. připojeného snímače P 10/Pt100 na jednotce ELCOR
            /// </summary>
            public uint VyrobniCisloPT1 { get; set; }
            /// <summary>
            /// Vyrobní č. připojeného snímače P 10/Pt100 na jednotce ELCOR
            /// </summary>
            public uint VyrobniCisloPT2 { get; set; }
            /// <summary>
            /// Kontrolní součet (konstanta pro sestavení protokolu)
            /// </summary>
            public UInt16 SUM = 0;
            #endregion

            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 17;

            /// <summary>
            /// Načtení dat z proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            /// <returns>Aktuální pozice v proudu po načtení</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // After the base fields come two 4-byte serial numbers and a 2-byte sum. Delka 17
                // = 7 + 4 + 4 + 2.
                BinaryReader reader = new BinaryReader(memStream);
                base.Deserialize(memStream);
                VyrobniCisloPT1 = reader.ReadUInt32();
                VyrobniCisloPT2 = reader.ReadUInt32();
                SUM = reader.ReadUInt16();
                return memStream.Position;
            }

            /// <summary>
            /// Zápis dat do proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The order must stay PT1, PT2, SUM so that it matches Deserialize.
                BinaryWriter writer = new BinaryWriter(memStream);
                base.Serialize(memStream);
                writer.Write(VyrobniCisloPT1);
                writer.Write(VyrobniCisloPT2);
                writer.Write(SUM);
                // The length is written after the last field so the whole record is counted.
                ZapisDelku(memStream, 0);
                return memStream;
            }
        }
    }
}
