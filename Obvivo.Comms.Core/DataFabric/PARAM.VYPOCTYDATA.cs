using System;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametry STAR protokolu
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Počitané veličiny
        /// </summary>
        public class VYPOCTYDATA : UPSDATA
        {
            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 4;

            #region Constructors
            /// <summary>
            /// Constructor
            /// </summary>
            public VYPOCTYDATA()
            {
            } // VYPOCTYDATA

            /// <summary>
            /// Constructor with deserialize
            /// </summary>
            /// <param name="memStream">stream for deserialize</param>
            /// <param name="parent">parent item</param>
            /// <param name="treeStructure">hierarchy</param>
            public VYPOCTYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            } // VYPOCTYDATA
            #endregion Constructors

            #region Publikace vlastností
            /// <summary>
            /// Index nejmenší periody výpočtů
            /// </summary>
            [XmlIgnore()]
            public byte NejmensiPerioda;

            /// <summary>
            /// Nejmenší perioda výpočtů v sekundách
            /// </summary>
            public UInt16 NejmensiPeriodaSekund
            {
                // Index NejmensiPerioda is converted to seconds, with the last PeriodaArchivu
                // value passed as the second argument. Measurement data in ZARIZENIDATA passes 0
                // there.
                get { return DejPerioduMereniSekund(NejmensiPerioda, Constants.PeriodaArchivu.Last().Value); }
                // The seconds-to-index conversion passes 255 here, where ZARIZENIDATA passes 30.
                set { NejmensiPerioda = DejPerioduMereniIndex(value, 255); }
            }

            /// <summary>
            /// Název
            /// </summary>
            public string Nazev
            {
                get
                {
                    // Only the STATISTIKA and VYPOCTY types have a name. Any other Typ gives an
                    // empty string.
                    switch (Typ)
                    {
                        case TYP.STATISTIKA:
                            return ResourceString.GetString("SNazevStatistika", GetCultureInfo());
                        case TYP.VYPOCTY:
                            return ResourceString.GetString("SNazevPocitaneVeliciny", GetCultureInfo());
                    }
                    return "";
                }
            }
            #endregion

            #region Stream reading/writing
            /// <summary>
            /// Načtení dat z proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            /// <returns>Aktuální pozice v proudu po načtení</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                // The base record is read first; the period index is the single extra byte after
                // it.
                base.Deserialize(memStream);
                NejmensiPerioda = reader.ReadByte();
                return memStream.Position;
            }

            /// <summary>
            /// Zápis dat do proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                // The period byte is written after the base record, then the length is written
                // over the whole record.
                base.Serialize(memStream);
                writer.Write(NejmensiPerioda);
                ZapisDelku(memStream, 0);
                return memStream;
            }
            #endregion Stream reading/writing
        }
    }
}
