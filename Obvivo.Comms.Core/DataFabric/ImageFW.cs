/*
 * Reads and writes a firmware image header: encrypted hash, address, lengths, compatibility range,
 * build date, name, and a trailing checksum whose form depends on the firmware type. The
 * constructor that takes a start address locates the header inside a whole image stream. It picks
 * an offset, size and extra byte count by loader type, copies that slice into a new stream and
 * hands it to Deserialize. Deserialize identifies TypFW from the first 12 name characters and uses
 * it to choose among a 16-bit CRC, a CRC32, or a CRC32 followed by a 73-byte signature; Serialize
 * writes the same choice back. UmiNovyFWOkHodnotyStatVelicin decides a capability from type,
 * version, CRC32 and a build time.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class ImageFW : EntityFabric
    {
        /// <summary>
        /// Field sizes give the standard header: 21+4+4+4+2+2+11+24 = 72 bytes before the checksum.
        /// </summary>
        public byte[] hashEncrypted = new byte[21];
        public uint address;
        public uint lengthFW;
        public uint lengthChecksum;
        public byte[] buildDateRaw = new byte[11];
        public byte[] nameFWRaw = new byte[24];
        public ushort compact_fromRaw;
        public ushort compact_toRaw;

        public ushort CRC;
        public uint CRC32;
        public byte[] signECC = new byte[73];

        /// <summary>
        /// 74 is the 72-byte standard header plus the 2-byte CRC; Deserialize replaces it with the
        /// count of bytes it actually consumed.
        /// </summary>
        private ushort delka = 74;

        [XmlIgnore]
        public override ushort Delka
        {
            get { return delka; }
            internal set { delka = value; }
        }
        /// <summary>
        /// Distance from the start address to the header: 256 unless the constructor changes it by
        /// loader type.
        /// </summary>
        public uint Offset { get; internal set; }

        /// <summary>
        /// Offset of the name inside the header slice for the ToshibaFamily layout; Deserialize and
        /// Serialize seek to it instead of handling the checksum length, compact range and build
        /// date.
        /// </summary>
        public uint adresa_FWName;
        public bool ToshibaFamily;
        public bool IsCRC32 { get; internal set; }
        public TYPSW TypFW;

        public ImageFW()
        {
            TypFW = TYPSW.TypSW_Unknown;
        }

        public ImageFW(MemoryStream memStream)
            : base(memStream, 0)
        {
        }

        public ImageFW(MemoryStream memStream, uint startAdresa, TypLoadru TypSWLoader)
        {
            // Extra bytes read beyond Delka - 2, so that a 4-byte CRC32 fits after the name; every
            // branch leaves it at 4.
            int navic = 4;
            Offset = 256;
            ToshibaFamily = false;
            adresa_FWName = 0;

            // Nacten toho FW

            if (startAdresa == 49152 && Enums.In(TypSWLoader, 
                TypLoadru.TypLoadru_DATCOM, 
                TypLoadru.TypLoadru_K, 
                TypLoadru.TypLoadru_ELCOR, 
                TypLoadru.TypLoadru_ELCOR2, 
                TypLoadru.TypLoadru_DAT_K4, 
                TypLoadru.TypLoadru_AMR2,
                TypLoadru.TypLoadru_mELCOR, 
                TypLoadru.TypLoadru_mELCOR_Dwnl,
                TypLoadru.TypLoadru_nanoEL)) // Toshiba FW 131072
            {
                // For these loaders at this start address, the header is read from 131072 instead.
                // The name offset from GetAdresaFWName is made relative to that base, and Delka
                // covers the bytes up to the end of the name plus 2 for the CRC. For example, a
                // returned offset of 131584 gives adresa_FWName 512 and Delka 538.
                adresa_FWName = GetAdresaFWName(memStream, TypSWLoader) - 131072;

                startAdresa = 131072;
                Delka = (ushort)(adresa_FWName + 24 + 2);
                Offset = 0;

                // Must be set before the Deserialize call below, which uses it to choose the short
                // header path.
                ToshibaFamily = true;
            }

            if (Enums.In(TypSWLoader, TypLoadru.TypLoadru_SRM, TypLoadru.TypLoadru_EXT1)) // SRM a EXT1 nacitaji zahlavi na adrese +0x10
            {
                Offset += 16;
            }

            if (Enums.In(TypSWLoader, TypLoadru.TypLoadru_ELCOR3lite, TypLoadru.TypLoadru_ELC3_2, TypLoadru.TypLoadru_picoEL3_2)) // odlisne Ext a chybejici NCrypt
            {
                Offset += 128;
                // These loaders carry the 73-byte signature after the checksum. From the default
                // 74, Delka becomes 147, and the read below takes 147 - 2 + 4 = 149 bytes: the
                // 72-byte header, a 4-byte CRC32 and the signature.
                Delka = (ushort)(Delka + signECC.Length);
                navic = 4;
            }
            if (Enums.In(TypSWLoader, TypLoadru.TypLoadru_picoEL3, TypLoadru.TypLoadru_E3L38)) // 4 rezervni bytu
            {
                navic = 4;
            }

            memStream.Position = startAdresa + Offset;
            BinaryReader br = new BinaryReader(memStream);

            // The slice goes into a separate stream starting at position 0, so StartPosition in
            // Deserialize is 0 and adresa_FWName acts as an offset from the header start. With
            // default values the slice is 74 - 2 + 4 = 76 bytes: the 72-byte header plus room for
            // a CRC32.
            Deserialize(new MemoryStream(br.ReadBytes(Delka - 2 + navic)));
        }

        public string buildDate
        {
            get
            {
                return Encoding.UTF8.GetString(buildDateRaw).Trim('\0');
            }
            set
            {
                StringToArray(value, buildDateRaw, null);
            }
        }

        public string nameFW
        {
            get
            {
                return Encoding.UTF8.GetString(nameFWRaw).Trim('\0');
            }
            set
            {
                StringToArray(value, nameFWRaw, null);
            }
        }

        public string nameFWOnly
        {
            get
            {
                return AppendSpaces(nameFW, 12).Substring(0, 12);
            }
        }

        /// <summary>
        /// The setter rewrites the name as the 12-character prefix, '   ver.' and the version with
        /// two decimals in en-US format. For example, 4.05 becomes 12 name characters followed by '
        /// ver.4.05', 23 characters in the 24-byte field, which the getter reads back with
        /// GetDoubleSafe(nameFW, 19, 4).
        /// </summary>
        public double verFW
        {
            get
            {
                return GetDoubleSafe(nameFW, 19, 4);
            }
            set
            {
                StringToArray(nameFWOnly + "   ver." + value.ToString("0.00", new CultureInfo("en-US")), nameFWRaw, null);
            }
        }

        public double compact_from
        {
            get { return (compact_fromRaw) / 100.0; }
            // Stored in hundredths; 0.1 is added before truncation so binary rounding keeps the
            // last unit. For example, 4.05 * 100 is just under 405, and adding 0.1 truncates to
            // 405.
            set { compact_fromRaw = (ushort)(value * 100 + 0.1); }
        }
        public double compact_to
        {
            get { return (compact_toRaw) / 100.0; }
            set { compact_toRaw = (ushort)(value * 100 + 0.1); }
        }

        /// <summary>
        /// Reads 4 bytes from just past 49152, keeps their low 24 bits and subtracts 33. Results
        /// above 0x20200 are capped, so after the constructor subtracts 131072 the name offset is
        /// at most 512.
        /// </summary>
        public uint GetAdresaFWName(MemoryStream memStream, TypLoadru TypSWLoader)
        {
            BinaryReader br = new BinaryReader(memStream);

            memStream.Position = 49153;

            if ((int)TypSWLoader <= 1) // SRM a SRM_f3 nacitaji dalsi o 1280 bajtu pred FW
            {
                memStream.Position += 1280;
            }

            uint ret = (br.ReadUInt32() & 0xFFFFFF) - 33; // 33 je delka hlavicky FW popisu
            // pro pripad, kdy je tam nesmysl
            if (ret > 0x20200)
            {
                ret = 0x20200;
            }

            return ret;
        }

        /// <summary>
        /// Only the listed firmware types return true. TypSW_mELCORm, TypSW_miniEVC and
        /// TypSW_nanoELCOR qualify through a listed version with one of the listed CRC32 values, or
        /// through BuildSWNovy at or past a threshold. For the three pico types only the threshold
        /// applies, and every other type returns false.
        /// </summary>
        public bool UmiNovyFWOkHodnotyStatVelicin(ulong BuildSWNovy)
        {
            if (TypFW == TYPSW.TypSW_mELCORm && ((verFW == 4.05 && (
                CRC32 == 0x977C || // 38780
                CRC32 == 0x7032 || // 28722
                CRC32 == 0xB5D3 || // 46547
                CRC32 == 0xD44B || // 54347
                CRC32 == 0x0081 || // 129
                CRC32 == 0xB829) // 47145
                ) || (verFW == 4.06 && (
                CRC32 == 0x00FA || // 250
                CRC32 == 0x421A || // 16922
                CRC32 == 0xC8FE) // 51454
                )))
                    return true;

            // The threshold is the number of seconds between two fixed DateTime values, so
            // BuildSWNovy is compared as a seconds count from the same base.
            if (TypFW == TYPSW.TypSW_mELCORm && (BuildSWNovy >= new DateTime(2016, 10, 20).Subtract(new DateTime(2000, 01, 01)).TotalSeconds))
                return true;

            if (TypFW == TYPSW.TypSW_miniEVC && (
                (verFW == 4.05 && (CRC32 == 0xC48E || CRC32 == 0xB479)) || 
                (verFW == 4.06 && CRC32 == 0x712B)))
                    return true;
            if (TypFW == TYPSW.TypSW_miniEVC && (BuildSWNovy >= new DateTime(2016, 10, 20).Subtract(new DateTime(2000, 01, 01)).TotalSeconds))
                return true;

            if (TypFW == TYPSW.TypSW_nanoELCOR && (
                (verFW == 4.05 && CRC32 == 0x28F) || 
                (verFW == 4.06 && CRC32 == 0x21F)))
                    return true;
            if (TypFW == TYPSW.TypSW_nanoELCOR && (BuildSWNovy >= new DateTime(2016, 10, 20).Subtract(new DateTime(2000, 01, 01)).TotalSeconds))
                return true;

            if ((TypFW == TYPSW.TypSW_picoELCOR
                || TypFW == TYPSW.TypSW_picoELCORLite
                || TypFW == TYPSW.TypSW_picoDATCOM)
                && (BuildSWNovy >= new DateTime(2015, 4, 24).Subtract(new DateTime(2000, 01, 01)).TotalSeconds))
                return true;

            return false;
        }

        public override string ToString()
        {
            return nameFW + ", " + buildDate + ", " + TypFW.ToString();
        }

        /// <summary>
        /// Uses the same sizes as the field initializers; reads take each array's Length, so these
        /// sizes fix the byte layout.
        /// </summary>
        public void Align()
        {
            Align(ref hashEncrypted, 21);

            Align(ref buildDateRaw, 11);
            Align(ref nameFWRaw, 24);

             Align(ref signECC, 73);


        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;

            Align();

            hashEncrypted = br.ReadBytes(hashEncrypted.Length);

            address = br.ReadUInt32();
            lengthFW = br.ReadUInt32();
            // The ToshibaFamily header has no checksum length, compact range or build date.
            // lengthChecksum takes lengthFW, the range becomes 0, buildDate gets a fixed label,
            // and the stream skips ahead to adresa_FWName relative to the header start.
            if (ToshibaFamily) // Toshiba FW
            {
                lengthChecksum = lengthFW;

                compact_from = 0;
                compact_to = 0;
                buildDate = "Toshiba";

                memStream.Position = StartPosition + adresa_FWName;
            }
            else
            {
                lengthChecksum = br.ReadUInt32();

                compact_fromRaw = br.ReadUInt16();
                compact_toRaw = br.ReadUInt16();

                buildDateRaw = br.ReadBytes(buildDateRaw.Length);
            }
            nameFWRaw = br.ReadBytes(nameFWRaw.Length);

            // The 12-character name prefix picks TypFW from TypySW; the metrological table is
            // tried only when that gives Unknown and the prefix is not blank.
            TypFW = (TYPSW)Array.FindIndex(Constants.TypySW, el => el.Equals(nameFWOnly));
            if (TypFW == TYPSW.TypSW_Unknown && nameFWOnly.Any(c => c != ' '))
                TypFW = (TYPSW)Array.FindIndex(Constants.TypySWMetrolog, el => el.Equals(nameFWOnly));

            // The type decides the trailer. The first six types read a CRC32 and the 73-byte
            // signature, and the next four read a CRC32 only, with the signature zeroed. All
            // others read a 16-bit CRC that is also copied into CRC32, so
            // UmiNovyFWOkHodnotyStatVelicin can compare CRC32 in every case.
            switch (TypFW)
            {
                case TYPSW.TypSW_E_LITE:
                case TYPSW.TypSW_E_LITEs:
                case TYPSW.TypSW_ELC3_2:
                case TYPSW.TypSW_ELC3_2s:
                case TYPSW.TypSW_picoELC3_2:
                case TYPSW.TypSW_picoELC3s_2:
                    // ELC3M ELCORe a picoELc32
                    IsCRC32 = true;
                    CRC = 0;
                    CRC32 = br.ReadUInt32();
                    signECC = br.ReadBytes(signECC.Length);
                    break;

                case TYPSW.TypSW_picoELC3:
                case TYPSW.TypSW_picoELC3s:
                case TYPSW.TypSW_E3L38_g:
                case TYPSW.TypSW_E3L38_s:
                    IsCRC32 = true;
                    CRC = 0;
                    CRC32 = br.ReadUInt32();
                    signECC = new byte[signECC.Length];
                    break;

                default:
                    IsCRC32 = false;
                    CRC = br.ReadUInt16();
                    CRC32 = CRC;
                    signECC = new byte[signECC.Length];
                    break;
            }

            // Delka becomes the bytes consumed: for example 74 for the standard header with a
            // 16-bit CRC, or 149 with CRC32 and signature. On the ToshibaFamily path it is
            // adresa_FWName + 24 plus the trailer.
            Delka = (ushort)(memStream.Position - StartPosition);

            return memStream.Position;
        }

        /// <summary>
        /// Writes fields in the order Deserialize reads them. StartPosition is not set here, so the
        /// ToshibaFamily seek uses the value left by the last Deserialize.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter bw = new BinaryWriter(memStream);

            Align();

            bw.Write(hashEncrypted);

            bw.Write(address);

            bw.Write(lengthFW);
            if (ToshibaFamily) // Toshiba FW
            {
                memStream.Position = StartPosition + adresa_FWName;
            }
            else
            {
                bw.Write(lengthChecksum);

                bw.Write(compact_fromRaw);
                bw.Write(compact_toRaw);

                bw.Write(buildDateRaw);
            }

            bw.Write(nameFWRaw);

            // The trailer follows the same TypFW grouping as Deserialize; the default case writes
            // only the 16-bit CRC.
            switch (TypFW)
            {
                case TYPSW.TypSW_E_LITE:
                case TYPSW.TypSW_E_LITEs:
                case TYPSW.TypSW_ELC3_2:
                case TYPSW.TypSW_ELC3_2s:
                case TYPSW.TypSW_picoELC3_2:
                case TYPSW.TypSW_picoELC3s_2:
                    // ELC3M ELCORe a picoELc32
                    bw.Write(CRC32);
                    bw.Write(signECC);
                    break;

                case TYPSW.TypSW_picoELC3:
                case TYPSW.TypSW_picoELC3s:
                case TYPSW.TypSW_E3L38_g:
                case TYPSW.TypSW_E3L38_s:
                    bw.Write(CRC32);
                    break;

                default:
                    bw.Write(CRC);
                    break;
            }
            return memStream;
        }
    }

}
