using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Structure velicin s jednotkou ,desetinamy je odvozena z Velicinadata
        /// </summary>
        public class VELICINAJEDNDESETINYDATA : VELICINADATA
        {
            /// <summary>
            /// Surová data jednotek.
            /// </summary>
            [XmlIgnoreAttribute]
            public byte[] JednotkyRaw;
            /// <summary>
            /// Délka
            /// </summary>
            [XmlIgnoreAttribute]
            public override ushort Delka { get; internal set; } = 47;

            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINAJEDNDESETINYDATA() { }

            /// <summary>
            /// Konstruktor
            /// </summary>
            public VELICINAJEDNDESETINYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Počet desetin.
            /// </summary>
            public Byte Desetiny { get; set; }

            /// <summary>
            /// Vrací jednotky.
            /// </summary>
            public String Jednotky { get { return GetString(JednotkyRaw, GetEncoding()); } set { StringToArray(value, JednotkyRaw, GetEncoding()); } }

            /// <summary>
            /// Zkopíruje velicinu jednd desetiny.
            /// <returns>Vrací number objekt Velicina.jednd.desetiny.</returns>
            /// </summary>
            public object Clone()
            {
                // The byte arrays are cloned so the copy does not share name, label or unit
                // buffers; other reference members remain shared.
                VELICINAJEDNDESETINYDATA result = (VELICINAJEDNDESETINYDATA)this.MemberwiseClone();
                result.JednotkyRaw = (byte[])this.JednotkyRaw.Clone();
                result.NazevRaw = (byte[])this.NazevRaw.Clone();
                result.OznaceniRaw = (byte[])this.OznaceniRaw.Clone();
                return result;
            }
            /// <summary>
            /// Textový popis veličiny.
            /// </summary>
            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Oznaceni='" + Oznaceni + "', Nazev='" + Nazev + "', Jednotky='" + Jednotky + "', Desetiny=" + Desetiny.ToString();
            }

            /// <summary>
            /// Ořízne hodnotu čítače na počet desetin, pokud je ořezávání zapnuto.
            /// <param name="value">Hodnota.</param>
            /// <returns>Vrací upravenou hodnotu</returns>
            /// </summary>
            public double UrezatCitac(double value)
            {
                // Truncation needs OwnerTreeStructure and its SystemData to be present.
                if (OwnerTreeStructure.SystemData.Bit_UrezavatCitace)
                {
                    if (this is CITACDATA || this is CITACKORDATA || this is CITACNAHRDATA || this is CITACPREPDATA || this is CITACPREPNAHRDATA || this is CITACTARIFDATA || this is ENERGIEDATA || this is IMPVYSTUPDATA)
                    {
                        // Truncates instead of rounding. Example: with Desetiny 2, 12.349 becomes
                        // 12.34; -1.231 becomes -1.24 because truncation moves toward minus infinity.
                        return UrezatNaDesetiny(value);
                    }
                }
                return value;
            }
            /// <summary>
            /// Načte hodnotu a zaokrouhlí nebo ořízne ji na počet desetin.
            /// <param name="reader">Reader.</param>
            /// <returns>Vrací upravenou hodnotu</returns>
            /// </summary>
            public override double GetValue(BinaryReader reader)
            {

                // Counter-like records with truncation on are floored, so a counter is never shown
                // above its real reading; all others are rounded.
                if (OwnerTreeStructure.SystemData.Bit_UrezavatCitace)
                {
                    if (this is CITACDATA || this is CITACKORDATA || this is CITACNAHRDATA || this is CITACPREPDATA || this is CITACPREPNAHRDATA || this is CITACTARIFDATA || this is ENERGIEDATA || this is IMPVYSTUPDATA)
                    {
                        return UrezatNaDesetiny(GetValueFull(reader));
                    }
                }
                return Math.Round(GetValueFull(reader), Desetiny);
            }
            /// <summary>
            /// Ořízne hodnotu směrem k minus nekonečnu na počet desetin.
            /// </summary>
            private double UrezatNaDesetiny(double value)
            {
                double result = Math.Round(value, Desetiny);
                if (result > value)
                {
                    result = Math.Round(result - Math.Pow(10, -Desetiny), Desetiny);
                }
                return result;
            }
            /// <summary>
            /// Zarovná pole na jejich délku.
            /// </summary>
            public new void Align()
            {
                // Hides the base Align with new, so the units buffer is sized to 8 bytes only when
                // called through this type.
                base.Align();
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
            }

            /// <summary>
            /// Načtení z pole
            /// </summary>
            /// <param name="memStream">Paměť</param>
            /// <returns>Offset</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // The units buffer must be sized before ReadBytes, since its length decides how
                // many bytes are taken.
                BinaryReader reader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                JednotkyRaw = reader.ReadBytes(JednotkyRaw.Length);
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
                Align();
                base.Serialize(memStream);
                writer.Write(JednotkyRaw);
                writer.Write(Desetiny);
                ZapisDelku(memStream);
                return memStream;
            }
        }
    }
}
