/*
 * Converts firmware images between S-record text and an in-memory program buffer, and encrypts or
 * decrypts address ranges of that buffer with AES. UlozSREC writes a byte buffer as an S0 header,
 * S2 data records and S8 terminators. NactiSouborFW validates and parses each record into
 * info.ProgramBuffer, and on every terminator record builds an ImageFW to classify that section as
 * application or metrology software. MakeAES takes its range from info.image, so it needs a loaded
 * image first; MakeAESRaw encrypts that range in place and stores RSA-wrapped key material in the
 * buffer, which RevertAESRaw reads back to decrypt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers
{
    public class SrecFile
    {
        /// <summary>
        /// Loaded bytes are kept only at addresses below this value; it is also the starting
        /// minimum when tracking each section's lowest address.
        /// </summary>
        private const uint AddrStart = 0x210000;
        /// <summary>
        /// One AES block is 16 bytes, and both key and block size are 128 bits.
        /// </summary>
        private const int AesBlokBajty = 16;
        private const int AesBity = 128;

        /// <summary>
        /// Reads the string two characters at a time as hex, so "0A1F" gives [0x0A, 0x1F]; a null
        /// string yields an empty list because the lifted length comparison is false.
        /// </summary>
        public List<byte> HexDecode(string hexByte)
        {
            List<byte> hexByteList = new List<byte>();

            int radekStart = 0;
            while (radekStart < hexByte?.Length)
            {
                hexByteList.Add(Convert.ToByte(hexByte.Substring(radekStart, 2), 16));
                radekStart += 2;
            }

            return hexByteList;
        }

        /// <summary>
        /// Prepends the record count (payload bytes plus one for the checksum) and appends the low
        /// byte of 0xFF minus the byte sum; "0000" becomes "030000" with checksum 0xFF-3 = 0xFC,
        /// giving "030000FC".
        /// </summary>
        public string ObalkaSrecLine(string line)
        {
            line = (line.Length / 2 + 1).ToString("X2") + line;
            byte checksum = (byte)(0xFF - HexDecode(line).Sum(q => q));
            return line + checksum.ToString("X2");
        }

        /// <summary>
        /// Reads Buffer in 16-byte lines, so its length must be a multiple of 16. When a line
        /// address equals endMiddle, an S8 closing the first section is written there; the
        /// uint.MaxValue default never matches, leaving a single final S8.
        /// </summary>
        public void UlozSREC(byte[] Buffer, object DownloadSW, uint endMiddle = uint.MaxValue)
        {
            List<string> lines = new List<string>();

            //Priprava zahlavi srec souboru
            string softwareFilename;
            // When DownloadSW is not a path string, a fixed name goes into the S0 header.
            if (DownloadSW is string)
            {
                softwareFilename = DownloadSW as string;
            }
            else
            {
                softwareFilename = "PELMELIO_COMMERCE";
            }

            int curraddr = 0;
            // The S0 payload is a zero 16-bit address followed by the file name bytes in hex.
            string srecHeader = "S0" + ObalkaSrecLine("0000" + BitConverter.ToString(System.Text.Encoding.Default.GetBytes(Path.GetFileName(softwareFilename))).Replace("-", ""));
            lines.Add(srecHeader);
            for (int addr = 0; addr < Buffer.Length; addr += 16)
            {
                if (addr == endMiddle)
                {
                    srecHeader = "S8" + ObalkaSrecLine(curraddr.ToString("X6"));
                    lines.Add(srecHeader);
                    // Resetting lets the next section's S8 record that section's own first data
                    // address.
                    curraddr = 0;
                }

                string line = string.Empty;
                for (int order = 0; order < 16; order++)
                {
                    line += Buffer[addr + order].ToString("X2");
                }

                // Lines made only of 0xFF bytes are left out of the file; the first written line's
                // address becomes the S8 address.
                if (line.Any(q => q != 'F'))
                {
                    lines.Add("S2" + ObalkaSrecLine(addr.ToString("X6") + line));
                    if (curraddr == 0)
                    {
                        curraddr = addr;
                    }
                }
            }
            srecHeader = "S8" + ObalkaSrecLine(curraddr.ToString("X6"));
            lines.Add(srecHeader);
            new FileMemory(DownloadSW).WriteAllLines(lines.ToArray());
        }

        /// <summary>
        /// Clears the program buffer and resets the address bounds, then handles each trimmed line;
        /// lines shorter than two characters are skipped.
        /// </summary>
        public void NactiSouborFW(INFORMACEDOWNLOADU info, object DownloadSW)
        {
            List<byte> data = new List<byte>();

            info.ClearProgramBuffer();
            info.MinimalniAdresaBloku = AddrStart;
            info.MaximalniAdresaBloku = 0;
            info.SrecFWName = Path.GetFileName(DownloadSW as string ?? string.Empty);
            foreach (string line1 in new FileMemory(DownloadSW).ReadAllLines().Select(line => line.Trim()))
            {
                string radekcely = line1;
                if (radekcely.Length < 2)
                {
                    continue;
                }

                string radekTyp = radekcely.Substring(0, 2);
                string dataByLine = radekcely.Substring(2, radekcely.Length - 2);
                data = HexDecode(dataByLine);

                // A record is accepted only if its count byte equals the number of bytes after it
                // and all bytes, checksum included, sum to 0xFF in their low byte; "030000FC"
                // passes with count 3 and sum 0xFF.
                if (data[0] != data.Count - 1 || (byte)data.Sum(q => q) != 0xFF)
                {
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BAD_FILE_FORMAT, null));
                }

                if (radekTyp.In("S0"))
                {
                    // Skips the count and two address bytes and takes data[0]-3 bytes, which
                    // leaves out the trailing checksum.
                    info.SrecFWName = System.Text.Encoding.ASCII.GetString(data.Skip(3).Take(data[0] - 3).ToArray());
                }

                int adr;
                // S1/S9 carry 16-bit, S2/S8 24-bit and S3/S7 32-bit addresses; removing the count
                // and address bytes leaves the data followed by the checksum.
                if (radekTyp.In("S1", "S2", "S3", "S7", "S8", "S9"))
                {
                    switch (radekTyp)
                    {
                        case "S1":
                        case "S9":
                            adr = (int)((data[1] << 8) + data[2]);
                            data.RemoveRange(0, 3);
                            break;

                        case "S2":
                        case "S8":
                            adr = ((data[1] << 16) + (data[2] << 8) + data[3]);
                            data.RemoveRange(0, 4);
                            break;

                        case "S3":
                        case "S7":
                            adr = (int)((data[1] << 24) + (data[2] << 16) + (data[3] << 8) + data[4]);
                            data.RemoveRange(0, 5);
                            break;

                        default:
                            adr = (int)AddrStart;
                            break;
                    }

                    // The bound stops before the checksum, so an S2 with count 0x14 stores 16
                    // bytes. Terminator records have no data left, so the loop body does not run
                    // for them.
                    for (int n = adr; n < (adr + data.Count - 1); n++)
                    {
                        if (n < AddrStart)
                        {
                            info.ProgramBuffer[n] = data[n - adr];
                            if (info.MaximalniAdresaBloku < n)
                            {
                                info.MaximalniAdresaBloku = (uint)n;
                            }

                            if (info.MinimalniAdresaBloku > n)
                            {
                                info.MinimalniAdresaBloku = (uint)n;
                            }
                        }
                    }
                }

                // A terminator closes the current section: the image is built from the whole
                // buffer starting at the lowest address seen.
                if (radekTyp.In("S7", "S8", "S9"))
                {
                    info.image = new ImageFW(new MemoryStream(info.ProgramBuffer), info.MinimalniAdresaBloku, info.identifHW.TypSWLoader);
                    if (info.image.ToshibaFamily)
                    {
                        info.MinimalniAdresaBloku = info.image.address;
                    }
                    // With an unknown loader type, each TypLoadru value is tried until the image
                    // type is recognised and allowed for that loader; if none fits, the last enum
                    // value stays set.
                    if (info.identifHW.TypSWLoader == TypLoadru.TypLoadru_Unknown)
                    {
                        foreach (TypLoadru typLoadru in Enum.GetValues(typeof(TypLoadru)))
                        {
                            info.identifHW.TypSWLoader = typLoadru;
                            info.image = new ImageFW(new MemoryStream(info.ProgramBuffer), info.MinimalniAdresaBloku, info.identifHW.TypSWLoader);
                            if (info.image.TypFW != TYPSW.TypSW_Unknown && Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, (byte)info.image.TypFW])
                            {
                                break;
                            }
                        }
                    }

                    // A section counts as application software when its name matches the TypySW
                    // entry for its type and download is allowed. The metrology check below uses
                    // TypySWMetrolog, and both checks can succeed. ParseExact throws if the build
                    // date is not in yyyyMMdd_HHmm form.
                    byte typSW = (byte)info.image.TypFW;
                    if (info.image.TypFW != TYPSW.TypSW_Unknown && Constants.TypySW[typSW] == info.image.nameFWOnly && Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, typSW])
                    {
                        info.JeAplikacniSW = true;
                        info.imageApp = info.image;
                        info.BuildSWNovy = new DATETIMEFabric(DateTime.ParseExact(info.imageApp.buildDate, "yyyyMMdd_HHmm", null)).PelmelioUnixTime(false);
                        info.MinimalniAdresaAplikacni = info.MinimalniAdresaBloku;
                        info.MaximalniAdresaAplikacni = info.MaximalniAdresaBloku;
                    }

                    if (info.image.TypFW != TYPSW.TypSW_Unknown && Constants.TypySWMetrolog[typSW] == info.image.nameFWOnly && Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, typSW])
                    {
                        info.JeMetrologSW = true;
                        info.imageMtrl = info.image;
                        info.BuildMetrologNovy = new DATETIMEFabric(DateTime.ParseExact(info.imageMtrl.buildDate, "yyyyMMdd_HHmm", null)).PelmelioUnixTime(false);
                        info.MinimalniAdresaMetrolog = info.MinimalniAdresaBloku;
                        info.MaximalniAdresaMetrolog = info.MaximalniAdresaBloku;
                    }

                    // The extension comes from the S0 name when present, otherwise from the file
                    // path.
                    if (Path.GetExtension(info.SrecFWName).ToLower() == ".fwp")
                    {
                        info.FWproPicoELCOR = true;
                    }

                    // The bounds reset so the next section is tracked on its own. ProgramBuffer is
                    // not cleared, so later sections add to the same buffer.
                    info.MinimalniAdresaBloku = AddrStart;
                    info.MaximalniAdresaBloku = 0;
                }
            }
        }

        /// <summary>
        /// endAdresa is inclusive: it is made exclusive and then rounded so the length is a
        /// multiple of 16. Start 0x100 and end 0x11E give 0x11F, length 31, padded to 0x120.
        /// </summary>
        public byte[] MakeAESRaw(INFORMACEDOWNLOADU info, int store_address, int startAdresa, int endAdresa)
        {
            ++endAdresa;
            int countBajt = (endAdresa - startAdresa) % AesBlokBajty;
            if (countBajt != 0)
            {
                endAdresa += AesBlokBajty - countBajt;
            }

            byte[] toEncrypt = default;
            byte[] nvkrevendor = default;

            toEncrypt = info.GetSubArray(startAdresa, endAdresa);
            // revkey
            using var AesData = new AesManaged();
            AesData.Mode = CipherMode.CBC;
            AesData.Padding = PaddingMode.None;
            AesData.KeySize = AesBity;
            AesData.BlockSize = AesBity;
            byte[] revKeyAes = AesData.Key;
            byte[] revIvAes = AesData.IV;
            // The IV becomes its first four bytes repeated four times, so only those four bytes
            // need storing.
            for (byte order = 1; order < 4; order++)
            {
                Array.Copy(revIvAes, 0, revIvAes, order * 4, 4);
            }

            // Packs the 16 key bytes and 4 IV bytes into a 21-byte array whose last byte stays
            // zero, then RSA-encrypts it.
            nvkrevendor = new byte[revKeyAes.Length + 5];
            Array.Copy(revKeyAes, 0, nvkrevendor, 0, revKeyAes.Length);
            Array.Copy(revIvAes, 0, nvkrevendor, revKeyAes.Length, 4);
            byte[] encNVKagg = new KeyManager.ClassAppSign().RSAEncrypt(nvkrevendor, default(AHoHASP.HASP.DEF_KEY));
            // If RSA wrapping returns null, the buffer is left unchanged and the method returns
            // null.
            if (encNVKagg != null)
            {
                using (MemoryStream aesCryptStream = new MemoryStream())
                {
                    // CBC without padding needs a whole number of blocks, which the rounding above
                    // provides; the ciphertext overwrites the plaintext range.
                    using (var aesEncrypt = new CryptoStream(aesCryptStream, AesData.CreateEncryptor(revKeyAes, revIvAes), CryptoStreamMode.Write))
                    {
                        aesEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
                    }

                    byte[] data = aesCryptStream.ToArray();
                    Array.Copy(data, 0, info.ProgramBuffer, startAdresa, data.Length);
                }

                // The caller receives the unwrapped key and IV packet, while the wrapped form is
                // written at store_address.
                nvkrevendor = new byte[revKeyAes.Length + 5];
                Array.Copy(revKeyAes, 0, nvkrevendor, 0, revKeyAes.Length);
                Array.Copy(revIvAes, 0, nvkrevendor, revKeyAes.Length, 4);
                Array.Copy(encNVKagg, 0, info.ProgramBuffer, store_address, encNVKagg.Length);
            }
            else
            {
                nvkrevendor = null;
            }

            return nvkrevendor;
        }

        public void RevertAESRaw(INFORMACEDOWNLOADU info, int store_address, int startAdresa, int endAdresa)
        {
            // endAdresa is not incremented here, and a full block is added even when the length is
            // already a multiple of 16: start 0 and end 32 give 48.
            endAdresa += AesBlokBajty - (endAdresa - startAdresa) % AesBlokBajty;

            // Reads 21 bytes at store_address and RSA-decrypts them to recover the key and IV
            // packet.
            var nvkrevendor = info.GetSubArray(store_address, store_address + 21);
            using var AesData = new AesManaged();
            AesData.Mode = CipherMode.CBC;
            AesData.Padding = PaddingMode.None;
            AesData.KeySize = AesBity;
            AesData.BlockSize = AesBity;
            byte[] encData = info.GetSubArray(startAdresa, endAdresa);
            nvkrevendor = new KeyManager.ClassAppSign().RSADecrypt(nvkrevendor, default(AHoHASP.HASP.DEF_KEY));
            {
                using var aesCryptStream = new MemoryStream();
                var key = nvkrevendor.Take(AesBlokBajty).ToArray();
                var iV = AesData.IV;
                // Rebuilds the repeated IV by copying packet bytes 16 to 19 into each four-byte
                // quarter; the key is the first 16 bytes.
                for (byte order = 0; order < 4; order++)
                {
                    Array.Copy(nvkrevendor, 16, iV, order * 4, 4);
                }

                using (var aesEncrypt = new CryptoStream(aesCryptStream, AesData.CreateDecryptor(key, iV), CryptoStreamMode.Write))
                {
                    aesEncrypt.Write(encData, 0, encData.Length);
                }

                byte[] data = aesCryptStream.ToArray();
                // The decrypted bytes overwrite the encrypted range in place.
                Array.Copy(data, 0, info.ProgramBuffer, startAdresa, data.Length);
            }
        }

        /// <summary>
        /// Encrypts from image address plus Offset for Delka bytes and stores the wrapped key at
        /// address plus lengthChecksum.
        /// </summary>
        public byte[] MakeAES(INFORMACEDOWNLOADU info)
        {
            int startAdresa = (int)(info.image.address + info.image.Offset);
            int endAdresa = (int)(info.image.address + info.image.Offset) + info.image.Delka;
            int store_address = (int)(info.image.address + info.image.lengthChecksum);
            // Always moves up to the next multiple of 4, so 0x1003 becomes 0x1004 and 0x1004
            // becomes 0x1008. MakeAESRaw then treats the result as inclusive and pads to 16.
            endAdresa += 4 - endAdresa % 4;
            byte[] data = MakeAESRaw(info, store_address, startAdresa, endAdresa);

            return data;
        }
    }
}
