/*
 * Reads and writes a binary parameter block made of a header, a level-0 record, level-1 records,
 * level-2 records, a back-reference block, a display-order block and a binary-archive operations
 * block. DeserializeOne reads the header and the three levels one after another, with the level-1
 * count coming from Uroven0 and the level-2 count from the level-1 records. It then jumps to the
 * other blocks at the addresses stored in the header. Serialize writes every section once, then
 * rewinds and rewrites the header and level 0 now that the block positions are known. The CRC
 * helpers read and write a two-byte value placed DelkaParametru - 2 bytes from the start of the
 * stream.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Every section field starts non-null, and Align restores that before writing, so ToString
        /// and the Serialize loops can walk each section.
        /// </summary>
        [Serializable]
        public class STRKTPARAMETRU : EntityFabric
        {
           #region Instance fields

           /// <summary>
           /// Set by ZistiCRC when the block is read in full, and by VypocitajUlozCRC when a CRC is
           /// computed and written.
           /// </summary>
           public ushort CRC;

           // for verze SW for deserializing
           [XmlIgnore]
           public SYSTEMDATAKONST ConstParam;

           #endregion

            #region Properties

            /// <summary>
            /// This default holds only until DeserializeOne reads a full block or Serialize runs;
            /// both replace it with the measured byte length.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 45;     // fixně pro 1200T

            public HLAVICKA Hlavicka = new HLAVICKA();

            public UROVEN0 Uroven0 = new UROVEN0();
            /// <summary>
            /// Empty arrays rather than null let Serialize and ToString run on a new object without
            /// data.
            /// </summary>
            public UROVEN1[] Uroven1 = new UROVEN1[0];
            public UROVEN2[] Uroven2 = new UROVEN2[0];
            
            public ZPETNEODKAZY ZpetneOdkazy = new ZPETNEODKAZY();
            public PORADIZOBRAZENI PoradiZobrazeni = new PORADIZOBRAZENI();
            public OPERACESBINARNIMARCHIVEM OperaceSBinarnimArchivem = new OPERACESBINARNIMARCHIVEM();

            #endregion

            #region Constructors and destructors

            /// <summary>
            /// Only this constructor sets the control byte; the deserializing constructors leave
            /// whatever Hlavicka.Deserialize reads.
            /// </summary>
            public STRKTPARAMETRU()
            {
                Hlavicka.KontrolniByte = 0xAB;
            }
            // deserializace z MemoryStreamu (objektu, kde se data nachazeji)
            public STRKTPARAMETRU(MemoryStream memStream, bool JenHlavickuUrovne, SYSTEMDATAKONST constParam)
            {
                // ConstParam has to be set before DeserializeOne, which passes its iVerzeSW to the
                // binary-archive block.
                ConstParam = constParam;
                DeserializeOne(memStream, JenHlavickuUrovne);
            }
            // deserializace z byteArray (bloku dat) s posunem (offsetem)
            public STRKTPARAMETRU(byte[] Buff, ref int offset, bool JenHlavickuUrovne, SYSTEMDATAKONST constParam)
            {
                ConstParam = constParam;
                // The stream wraps the whole buffer, so the header addresses used while reading
                // are offsets from the start of Buff, not from offset. On return, offset points
                // past this block so the caller can parse the next one.
                MemoryStream memStream = new MemoryStream(Buff);
                memStream.Position = offset;
                offset = (int)DeserializeOne(memStream, JenHlavickuUrovne);
            }


            public override string ToString()
            {
                // také se bude zobrazovat v objekObsahParametru TreeView
                return "AdresaDat=0x" + Hlavicka.AdresaDat.ToString("X6") +
                       ", PocetZarizeni=" + Uroven0.PocetZarizeni + ", Uroven1=" + Uroven1.Length +
                       ", Uroven2=" + Uroven2.Length + ", ZpetneOdkazy=" + ZpetneOdkazy.Odkazy.Length +
                       ", PoradiZobrazeni=" + PoradiZobrazeni.TypSort;
            }

            #endregion

            #region Methods
            
            public override long Deserialize(MemoryStream memStream)
            {
                return DeserializeOne(memStream, false);
            }

            /// <summary>
            /// Replaces any null section with an empty one, leaving existing sections untouched;
            /// Serialize calls it first.
            /// </summary>
            public void Align()
            {
                // posledni kontrola
                if (Hlavicka == null)
                    Hlavicka = new HLAVICKA();

                if (Uroven0 == null)
                    Uroven0 = new UROVEN0();

                if (Uroven1 == null)
                    Uroven1 = new UROVEN1[0];

                if (Uroven2 == null)
                    Uroven2 = new UROVEN2[0];

                if (ZpetneOdkazy == null)
                    ZpetneOdkazy = new ZPETNEODKAZY();

                if (PoradiZobrazeni == null)
                    PoradiZobrazeni = new PORADIZOBRAZENI();

                if (OperaceSBinarnimArchivem == null)
                    OperaceSBinarnimArchivem = new OPERACESBINARNIMARCHIVEM();
            }

            public long DeserializeOne(MemoryStream memStream, bool JenHlavickuUrovne)
            {
                TimeStamp = DateTime.Now;
                // StartPosition marks where this block began and is the base for the length stored
                // in Delka.
                StartPosition = memStream.Position;

                Hlavicka.Deserialize(memStream);
                // data základních parametrů za hlavičkou
                Uroven0 = new UROVEN0(memStream, Hlavicka.AdresaDat);
                // deserializace UROVEN1
                Uroven1 = new UROVEN1[Uroven0.PocetZarizeni];
                for (var i = 0; i < Uroven1.Length; i++)
                {
                    Uroven1[i] = new UROVEN1(Hlavicka.AdresaDat);
                    Uroven1[i].Deserialize(memStream);
                }
                // deserializace UROVEN2
                Uroven2 = new UROVEN2[Uroven1.Sum((uroven) => uroven.PocetVelicin)];
                // Uroven2 was sized to the sum of PocetVelicin over all level-1 records, so two
                // devices with 3 and 4 quantities give 7 level-2 records read back to back.
                for (var i = 0; i < Uroven2.Length; i++)
                {
                    Uroven2[i] = new UROVEN2(Hlavicka.AdresaDat);
                    Uroven2[i].Deserialize(memStream);
                }

                // The header counts are rebuilt from what was actually read; the device count is
                // cast to byte.
                Hlavicka.PocetTypuZarizeni = (byte)Uroven1.Length;
                Hlavicka.PocetTypuVelicin = Uroven2.Length;

                // A header-only read stops here, right after level 2, without reading the other
                // blocks or the CRC and without updating Delka.
                if (JenHlavickuUrovne) return memStream.Position;

                // From here on, positions come from the header as absolute stream positions rather
                // than from where the previous read ended.
                memStream.Position = Hlavicka.AdresaZpetnychOdkazu;
                ZpetneOdkazy = new ZPETNEODKAZY(memStream, Hlavicka.AdresaDat, Hlavicka.VazbyNejsouAdresy);

                memStream.Position = Hlavicka.AdresaBlokuPoradiZobrazeni;
                // 1200T parametrovací řetězec
                PoradiZobrazeni = new PORADIZOBRAZENI(memStream, Hlavicka.AdresaDat, this);

                memStream.Position = Hlavicka.AdresaBlokuPocatkuOperBinArch;

                OperaceSBinarnimArchivem = new OPERACESBINARNIMARCHIVEM(memStream, ConstParam?.iVerzeSW);
                // The position is set from the block's own Delka, not left wherever its
                // constructor stopped reading.
                memStream.Position = Hlavicka.AdresaBlokuPocatkuOperBinArch + OperaceSBinarnimArchivem.Delka;

                CRC = ZistiCRC(memStream);
                // Length from StartPosition to the end of the binary-archive block, truncated to
                // 16 bits.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// Two passes: the first pass writes every section and records where each one started,
            /// and the second pass rewinds to the header and writes the header and level 0 again
            /// with those positions.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                Align();
                Hlavicka.Serialize(memStream);
                Uroven0.Serialize(memStream);
                // do UROVNE0 se nahlasi posunuta AdresaDat po vložení HLAVICKA
                Uroven0.AdresaBase = Hlavicka.AdresaDat;
                // indexy u odkazů jsou od AdresaDat bloku dat, la serializace bude referencni (tam se přiřadí memStream.Position)
                ZpetneOdkazy.AdresaBase = Hlavicka.AdresaDat;
                PoradiZobrazeni.AdresaBase = Hlavicka.AdresaDat; //objekObsahParametru
                OperaceSBinarnimArchivem.AdresaBase = Hlavicka.AdresaDat;
                // Without ConstParam the binary-archive block is written as software version 1.0.
                OperaceSBinarnimArchivem.verzeSW = ConstParam == null ? 1.0: ConstParam.iVerzeSW;

                // serializace UROVEN1
                for (var i = 0; i < Uroven1.Length; i++)
                {
                    Uroven1[i].AdresaBase = Hlavicka.AdresaDat;
                    Uroven1[i].Serialize(memStream);
                }
                // serializace UROVEN2
                for (var i = 0; i < Uroven2.Length; i++)
                {
                    Uroven2[i].AdresaBase = Hlavicka.AdresaDat;
                    Uroven2[i].Serialize(memStream);
                }

                ZpetneOdkazy.Serialize(memStream);

                PoradiZobrazeni.Serialize(memStream);
                OperaceSBinarnimArchivem.Serialize(memStream);

                // Level 0 records the position just past the last block, that is, the end of the
                // whole parameter block.
                Uroven0.AdresaDat = (uint)memStream.Position;
                Hlavicka.AdresaZpetnychOdkazu = (uint)ZpetneOdkazy.StartPosition;
                Hlavicka.AdresaBlokuPoradiZobrazeni = (uint)PoradiZobrazeni.StartPosition;
                Hlavicka.AdresaBlokuPocatkuOperBinArch = (uint)OperaceSBinarnimArchivem.StartPosition;
                // The second write of the header and level 0 lands over the first one, so both
                // must take the same number of bytes in both passes or they would overwrite level
                // 1.
                memStream.Position = Hlavicka.StartPosition;
                Hlavicka.PocetTypuZarizeni = (byte)Uroven1.Length;
                Hlavicka.PocetTypuVelicin = Uroven2.Length;

                // přepisuji hlavičku a uroveň0 od dat; uroveň1 a uroven2 je uvedena samostatně
                Hlavicka.Serialize(memStream);
                Uroven0.Serialize(memStream);

                Delka = (ushort)(Uroven0.AdresaDat - Hlavicka.StartPosition);
                // Leaves the stream at the end of the block so that a following block can be
                // written straight after it.
                memStream.Position = Uroven0.AdresaDat;
                return memStream;
            }

            /// <summary>
            /// Reads the stored CRC from the last two bytes of the parameter block as low byte
            /// then high byte. It returns 0 if the block is 2 bytes or shorter, or if the stream is
            /// too short. The stream position is restored afterwards.
            /// </summary>
            public ushort ZistiCRC(MemoryStream memStream)
            {
                long origPos = memStream.Position;
                ushort crc = 0;
                if (Hlavicka.DelkaParametru > 2)
                {
                    if (memStream.Length >= Hlavicka.DelkaParametru)
                    {
                        // The position is counted from the stream start, not from StartPosition:
                        // with DelkaParametru 1000 the CRC is bytes 998 and 999.
                        memStream.Position = Hlavicka.DelkaParametru - 2;
                        // Little-endian: bytes 0x34 0x12 give 0x1234.
                        crc = (ushort)(memStream.ReadByte() + memStream.ReadByte() * 256);
                    }
                }
                memStream.Position = origPos;
                return crc;
            }

            /// <summary>
            /// Computes the CRC over all bytes except the final two and then writes it low byte
            /// first, the order ZistiCRC reads.
            /// </summary>
            public void VypocitajUlozCRC(MemoryStream memStream)
            {
                // The two bytes are written wherever GetCRC leaves the stream position; a CRC of
                // 0xBEEF is written as 0xEF then 0xBE.
                memStream.Position = 0;
                CRC = CRCCompute.GetCRC(memStream, Hlavicka.DelkaParametru - 2);
                memStream.WriteByte((byte)(CRC & 0xFF));
                memStream.WriteByte((byte)(CRC >> 8));
            }
            #endregion
        }
     }
}
