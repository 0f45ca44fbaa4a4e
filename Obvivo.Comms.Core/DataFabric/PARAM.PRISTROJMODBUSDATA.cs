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
		public partial class PRISTROJMODBUSDATA : ZARIZENIDATA
		{
            /// <summary>
            /// Dotaz pro načtení dat z reálného zařízení. Struktura musí být proveď pro předávání v message
            /// </summary>
            public partial class DOTAZ
            {
                /// <summary>
                /// Načtení dat z proudu
                /// </summary>
                /// <param name="memStream">Proud</param>
                /// <returns>Aktuální pozice v proudu po načtení</returns>
                public long Deserialize(MemoryStream memStream)
                {
                    // The query is five bytes: function code (1), address (2) and count (2).
                    // BinaryReader reads the two ushorts little-endian.
                    BinaryReader reader = new BinaryReader(memStream);
                    KodFunkce = reader.ReadByte();
                    Adresa = reader.ReadUInt16();
                    Pocet = reader.ReadUInt16();
                    return memStream.Position;
                }

                /// <summary>
                /// Zápis dat do proudu
                /// </summary>
                /// <param name="memStream">Proud</param>
                public MemoryStream Serialize(MemoryStream memStream)
                {
                    // The field order and widths must match Deserialize exactly, or the receiving
                    // side will misread every value after the first mismatch.
                    BinaryWriter writer = new BinaryWriter(memStream);
                    writer.Write(KodFunkce);
                    writer.Write(Adresa);
                    writer.Write(Pocet);
                    return memStream;
                }
            }
		}
    }
}
