/*
 * Converts between byte buffers and Motorola S-record text and prepares firmware images for
 * download. UlozSREC walks a buffer in 16-byte rows and writes S0, S2 and S8 records, each built
 * by ObalkaSrecLine. NactiSouborFW reads records back and checks each line's count and checksum.
 * It copies the data into the program buffer of INFORMACEDOWNLOADU and, at each S7, S8 or S9
 * terminator, builds an ImageFW to classify the block just read. MakeAESRaw and RevertAESRaw
 * encrypt or decrypt a range of that same buffer in place, and MakeRSA and MakeECC write
 * signatures into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers
{
    public class SrecFile
    {
        /// <summary>
        /// prevod ze Stringu v hexa na byty
        /// </summary>
        public List<byte> HexDecode(string hexByte)
        {
            // Each pair of characters becomes one byte. A null string gives an empty list, because
            // comparing against a null length is false. An odd length makes the final Substring
            // throw.
            var bytes = new List<byte>();
            for (int i = 0; i < hexByte?.Length; i += 2)
                bytes.Add(Convert.ToByte(hexByte.Substring(i, 2), 16));
            return bytes;
        }

        public string ObalkaSrecLine(string line)
        {
            // The count covers the payload bytes plus one checksum byte. For example, "000102" (3
            // bytes) gets count 04, the decoded bytes 04 00 01 02 sum to 7, the checksum is 0xFF-7
            // = F8, and the result is "04000102F8".
            line = (line.Length / 2 + 1).ToString("X2") + line;

            var array = HexDecode(line);
            // The sum is an int, so casting the difference to byte keeps only the low 8 bits,
            // which is the ones' complement of the sum's low byte.
            byte checksum = (byte)(0xFF - array.Sum(a => a));

            return line + checksum.ToString("X2");
        }


        /// <summary>
        /// Zápis do souború SREC
        /// </summary>
        public void UlozSREC(byte[] Buffer, object DownloadSW, uint endMiddle = uint.MaxValue)
        {
            var srecStream = new List<String>();
            // When DownloadSW is not a string, the S0 header carries the name "stream", and
            // DownloadSW is passed to FileMemory unchanged.
            string filePath = DownloadSW as String ?? "stream";

            string line;
            // wlr holds the offset of the first non-blank row since the last split and becomes the
            // S8 start address.
            int wlr = 0;
            // The S0 record uses address 0000 followed by the file name, encoded in the system
            // default encoding and written as hex.
            line = "S0" + ObalkaSrecLine("0000" + BitConverter.ToString(System.Text.Encoding.Default.GetBytes(System.IO.Path.GetFileName(filePath))).Replace("-", ""));
            srecStream.Add(line);
            for (int i = 0; i < Buffer.Length; i += 16)
            {
                // The split S8 is emitted before the row at endMiddle is written. With the default
                // uint.MaxValue, an int offset never matches, so no split happens.
                if (i == endMiddle)
                {
                    line = "S8" + ObalkaSrecLine(wlr.ToString("X6"));
                    srecStream.Add(line);
                    wlr = 0;
                }
                line = "";
                // The buffer length must be a multiple of 16, or the last row reads past the end.
                for (int j = 0; j < 16; j++)
                    line += Buffer[i + j].ToString("X2");

                // Rows made entirely of 0xFF bytes produce no record and do not set wlr.
                if (line.Any(b => b != 'F'))
                {
                    // The address is 24-bit, written as 6 hex digits. A row at 0x20 gives 38 hex
                    // characters, so the count is 38/2+1 = 0x14 and the record begins
                    // "S214000020".
                    srecStream.Add("S2" + ObalkaSrecLine(i.ToString("X6") + line));
                    if (wlr == 0)
                        wlr = i;
                }
            }
            // This S8 ends the file, or the second part when a split occurred.
            line = "S8" + ObalkaSrecLine(wlr.ToString("X6"));
            srecStream.Add(line);
            new FileMemory(DownloadSW).WriteAllLines(srecStream.ToArray());
        }


        public void NactiSouborFW(INFORMACEDOWNLOADU info, object DownloadSW)
        {
            int address;
            string op;

            List<byte> array = new List<byte>();
            // The minimum starts at 0x210000 and the maximum at 0, so the first stored byte sets
            // both.
            info.ClearProgramBuffer();
            info.MinimalniAdresaBloku = 0x210000;
            info.MaximalniAdresaBloku = 0;
            info.SrecFWName = System.IO.Path.GetFileName(DownloadSW as String ?? "");
            foreach (var line in new FileMemory(DownloadSW).ReadAllLines().Select(s => s.Trim()))
            {
                // Lines shorter than two characters, such as blank lines, are skipped.
                if (line.Length < 2) continue;
                op = line.Substring(0, 2);
                array = HexDecode(line.Substring(2, line.Length - 2));
                // After the type is removed, the first byte must equal the number of bytes that
                // follow it, and all bytes must sum to 0xFF modulo 256. For example,
                // 04+00+01+02+F8 = 0xFF.
                if (array.Count == 0 || array[0] != array.Count - 1 || (byte)(array.Sum(a => a)) != 255)
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BAD_FILE_FORMAT));
                if (Enums.In(op, "S0"))
                    info.SrecFWName = System.Text.Encoding.ASCII.GetString(array.Skip(3).Take(array[0] - 3).ToArray());
                if (Enums.In(op, "S1", "S2", "S3", "S7", "S8", "S9"))
                {
                    // The address is big-endian: 4 bytes for S3/S7, 3 for S2/S8 and 2 for S1/S9.
                    // RemoveRange drops the count and the address, so array then holds the data
                    // followed by the checksum.
                    switch (op)
                    {
                        case "S3":
                        case "S7":
                            if (array.Count < 5)
                                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BAD_FILE_FORMAT));
                            address = (array[1] << (8 * 3)) + (array[2] << (8 * 2)) + (array[3] << 8) + array[4];
                            array.RemoveRange(0, 5);
                            break;
                        case "S2":
                        case "S8":
                            if (array.Count < 4)
                                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BAD_FILE_FORMAT));
                            address = (array[1] << (8 * 2)) + (array[2] << (8)) + array[3];
                            array.RemoveRange(0, 4);
                            break;
                        case "S1":
                        case "S9":
                            if (array.Count < 3)
                                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BAD_FILE_FORMAT));
                            address = (array[1] << (8)) + array[2];
                            array.RemoveRange(0, 3);
                            break;
                        default:
                            address = 0x210000;
                            break;
                    }
                    // The bound of Count-1 excludes the trailing checksum. An S2 record with 16
                    // data bytes at 0x100 leaves 17 bytes, so k runs from 0x100 to 0x10F. A
                    // terminator that carries no data stores nothing.
                    for (var k = address; k < address + (array.Count) - 1; k++)
                    {
                        // Bytes outside 0..0x20FFFF or past the buffer are dropped silently, and
                        // only bytes that are stored move the block bounds.
                        if (k >= 0 && k < 0x210000 && k < info.ProgramBuffer.Length)
                        {
                            info.ProgramBuffer[k] = array[k - address];
                            if (info.MaximalniAdresaBloku < k)
                                info.MaximalniAdresaBloku = (uint)k;
                            if (info.MinimalniAdresaBloku > k)
                                info.MinimalniAdresaBloku = (uint)k;
                        }
                    }
                }

                if (Enums.In(op, "S7", "S8", "S9"))
                {
                    // Each terminator closes one block, whose image is read starting from the
                    // lowest address stored since the last reset.
                    info.image = new Obvivo.Comms.Core.DataFabric.ImageFW(new System.IO.MemoryStream(info.ProgramBuffer), info.MinimalniAdresaBloku, info.identifHW.TypSWLoader);
                    if (info.image.ToshibaFamily)
                        info.MinimalniAdresaBloku = info.image.address;
                    // For an unknown loader, each TypLoadru value is tried in enum order until one
                    // yields a known firmware type allowed by MoznostiDownloadu. If none
                    // qualifies, the last value tried stays set.
                    if (info.identifHW.TypSWLoader == TypLoadru.TypLoadru_Unknown)
                    {
                        foreach (var typs in Enum.GetValues(typeof(TypLoadru)))
                        {
                            info.identifHW.TypSWLoader = (TypLoadru)typs;
                            info.image = new DataFabric.ImageFW(new System.IO.MemoryStream(info.ProgramBuffer), info.MinimalniAdresaBloku, info.identifHW.TypSWLoader);
                            if (info.image.TypFW != TYPSW.TypSW_Unknown &&
                                Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, (byte)info.image.TypFW])
                                break;
                        }
                    }

                    var typFW = (byte)info.image.TypFW;
                    // The block counts as application firmware when its name equals the TypySW
                    // entry for its type and the download is allowed. buildDate must match
                    // yyyy.MM.dd, or ParseExact throws.
                    if (info.image.TypFW != TYPSW.TypSW_Unknown && Constants.TypySW[typFW] == info.image.nameFWOnly && Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, typFW])
                    {
                        info.JeAplikacniSW = true;
                        info.imageApp = info.image;
                        info.BuildSWNovy = new DataFabric.DATETIMEFabric(DateTime.ParseExact(info.imageApp.buildDate, "yyyy.MM.dd", null)).PelmelioUnixTime();
                        info.MinimalniAdresaAplikacni = info.MinimalniAdresaBloku;
                        info.MaximalniAdresaAplikacni = info.MaximalniAdresaBloku;
                    }

                    // The same test runs against the metrolog name table, and a block may match
                    // both.
                    if (info.image.TypFW != TYPSW.TypSW_Unknown && Constants.TypySWMetrolog[typFW] == info.image.nameFWOnly && Constants.MoznostiDownloadu[(byte)info.identifHW.TypSWLoader, typFW])
                    {
                        info.JeMetrologSW = true;
                        info.imageMtrl = info.image;
                        info.BuildMetrologNovy = new DataFabric.DATETIMEFabric(
                            DateTime.ParseExact(info.imageMtrl.buildDate, "yyyy.MM.dd", null)
                            ).PelmelioUnixTime();
                        info.MinimalniAdresaMetrolog = info.MinimalniAdresaBloku;
                        info.MaximalniAdresaMetrolog = info.MaximalniAdresaBloku;
                    }

                    // ToLower makes the extension check case-insensitive.
                    if (System.IO.Path.GetExtension(info.SrecFWName).ToLower() == ".srec")
                        info.FWproPicoELCOR = true;

                    // Resetting the bounds lets the next block after a terminator be tracked on
                    // its own.
                    info.MinimalniAdresaBloku = 0x210000;
                    info.MaximalniAdresaBloku = 0;
                }
            }
        }
        public byte[] MakeAESRaw(INFORMACEDOWNLOADU info, int store_address, int startAdresa, int endAdresa)
        {
            // The end is made exclusive and the length is rounded up to whole 16-byte blocks,
            // because padding is None. For example, start 0x100 and end 0x11A become a length of
            // 27, which is raised to 32, ending at 0x120.
            endAdresa++;
            var modulo = (endAdresa - startAdresa) % 16;
            if (modulo != 0)
                endAdresa = endAdresa + 16 - modulo;

            byte[] name = null;
            var plain = info.GetSubArray(startAdresa, endAdresa);
            using (MemoryStream memout = new MemoryStream())
            {
                using (var aesAlg = new System.Security.Cryptography.AesManaged())
                {
                    aesAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
                    aesAlg.Padding = System.Security.Cryptography.PaddingMode.None;
                    aesAlg.KeySize = 128;
                    aesAlg.BlockSize = 128;

                    byte[] Key = aesAlg.Key;
                    byte[] IV = aesAlg.IV;
                    // The first 4 IV bytes are repeated into the other three words, so storing 4
                    // bytes is enough to rebuild the IV.
                    for (byte j = 1; j < 4; j++)
                        Array.Copy(IV, 0, IV, j * 4, 4);

                    // The block to encrypt is the 16 key bytes, then 4 IV bytes, then one zero
                    // byte, 21 bytes in all.
                    name = new byte[Key.Length + 5];
                    Array.Copy(Key, 0, name, 0, Key.Length);
                    Array.Copy(IV, 0, name, Key.Length, 4);
                    var chyptedKeyIV = new KeyManager.ClassAppSign().RSAEncrypt(name);

                    // If RSA encryption returns null, the buffer is left untouched and null is
                    // returned. Otherwise the ciphertext replaces the range in place, the wrapped
                    // key goes to store_address, and the plain key and IV are returned.
                    if (chyptedKeyIV != null)
                    {
                        using (var aesenc = new System.Security.Cryptography.CryptoStream(memout, aesAlg.CreateEncryptor(Key, IV), System.Security.Cryptography.CryptoStreamMode.Write))
                            aesenc.Write(plain, 0, plain.Length);
                        var buf = memout.ToArray();
                        Array.Copy(buf, 0, info.ProgramBuffer, startAdresa, buf.Length);
                        name = new byte[Key.Length + 5];
                        Array.Copy(Key, 0, name, 0, Key.Length);
                        Array.Copy(IV, 0, name, Key.Length, 4);
                        Array.Copy(chyptedKeyIV, 0, info.ProgramBuffer, store_address, chyptedKeyIV.Length);
                        return name;
                    }
                    else
                        return null;

                }
            }
        }

        public void RevertAESRaw(INFORMACEDOWNLOADU info, int store_address, int startAdresa, int endAdresa)
        {
            // This rounds the end up to a 16-byte multiple from startAdresa. For example, start
            // 0x100 and end 0x11B give length 27, which becomes end 0x120.
            endAdresa += 16 - (endAdresa - startAdresa) % 16;
            var CryptedKeyIV = info.GetSubArray(store_address, store_address + 21);
            var encrypted = info.GetSubArray(startAdresa, endAdresa);
            // The 21 stored bytes are RSA-decrypted into 16 key bytes and 4 IV bytes, using the
            // layout MakeAESRaw writes.
            CryptedKeyIV = new KeyManager.ClassAppSign().RSADecrypt(CryptedKeyIV);
            using (MemoryStream memout = new MemoryStream())
            {
                using (var aesAlg = new System.Security.Cryptography.AesManaged())
                {
                    aesAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
                    aesAlg.Padding = System.Security.Cryptography.PaddingMode.None;
                    aesAlg.KeySize = 128;
                    aesAlg.BlockSize = 128;

                    var Key = CryptedKeyIV.Take(16).ToArray();
                    // The generated IV serves only as a 16-byte array and is fully overwritten by
                    // the repeated 4 stored bytes.
                    var IV = aesAlg.IV;
                    for (byte j = 0; j < 4; j++)
                        Array.Copy(CryptedKeyIV, 16, IV, j * 4, 4);

                    using (var decryptor = new System.Security.Cryptography.CryptoStream(memout,
                           aesAlg.CreateDecryptor(Key, IV),
                               System.Security.Cryptography.CryptoStreamMode.Write))
                        decryptor.Write(encrypted, 0, encrypted.Length);
                    var buf = memout.ToArray();
                    Array.Copy(buf, 0, info.ProgramBuffer, startAdresa, buf.Length);
                }
            }
        }

        public byte[] MakeAES(INFORMACEDOWNLOADU info)
        {
            // The range starts at address+Offset and spans Delka bytes, and its end is advanced to
            // the next multiple of 4. For example, an end of 0x105E becomes 0x1060.
            var startAdresa = (int)(info.image.address + info.image.Offset);
            var endAdresa = (int)(info.image.address + info.image.Offset + info.image.Delka);
            var lastWordOfKey = (int)(info.image.address + info.image.lengthChecksum);
            endAdresa = endAdresa + 4 - endAdresa % 4;

            return MakeAESRaw(info, startAdresa, endAdresa, lastWordOfKey);
        }

        public bool MakeRSA(INFORMACEDOWNLOADU info)
        {
            // If the HASP key number is not in the list or no signing key is active, the method
            // returns false before changing anything.
            if (!Enums.In(AHoHASP.HASP.HaspInfo.PoradoveCisloKlice, 1131, 1395, 1353))
                return false;
            else if (!new KeyManager.ClassAppSign().ActiveSignKey()) return false;
            var temp = new byte[] {
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0XDE, 0XAD, 0XBE, 0XAF,0x0

            };

            // The fixed pattern fills the signature slot before hashing, so the hash covers the
            // pattern rather than whatever was there.
            Array.Copy(temp, 0, info.ProgramBuffer, info.image.address + info.image.Offset, temp.Length);
            var md5 = new System.Security.Cryptography.SHA1Managed();
            var hash = md5.ComputeHash(info.ProgramBuffer, (int)info.image.address, (int)info.image.lengthChecksum);
            // The 20-byte SHA-1 hash gains one zero byte before it is signed with the key that
            // IDSignKey selects for the firmware type. The signature then overwrites the slot.
            Array.Resize(ref hash, 21);
            var crypted = new KeyManager.ClassAppSign().RSASign(hash, Constants.IDSignKey[(byte)info.image.TypFW]);
            Array.Copy(crypted, 0, info.ProgramBuffer, info.image.address + info.image.Offset, crypted.Length);
            return true;
        }

        public bool MakeECC(INFORMACEDOWNLOADU info)
        {
            // Only the HASP key number is checked here, with no active-sign-key test.
            if (!Enums.In(AHoHASP.HASP.HaspInfo.PoradoveCisloKlice, 1131, 1395, 1353))
                return false;
            var temp = new byte[] {
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0xDE, 0xAD, 0xBE, 0xAF,
                0xDE, 0xAD, 0xBE, 0xAF, 0XDE, 0XAD, 0XBE, 0XAF,
                0XDE, 0XAD, 0XBE, 0XAF, 0x00

            };
            uint startBuffer = info.image.address;
            // The signature slot is the last 73 bytes of the image range.
            uint offset = info.image.address + info.image.Offset + info.image.Delka - 73;
            uint end = info.image.address + info.image.lengthChecksum;
            // The hashed length from the image address is raised to the next multiple of 32. For
            // example, address 0x1000 and lengthChecksum 0x50 give an end of 0x1060.
            end = end + 32 - (end - startBuffer) % 32;
            Array.Copy(temp, 0, info.ProgramBuffer, offset, temp.Length);
            var md5 = new System.Security.Cryptography.SHA256Managed();
            var hash = md5.ComputeHash(info.ProgramBuffer, (int)startBuffer, (int)(end - startBuffer));
            var crypted = new KeyManager.ClassAppSign().ECCEncrypt(hash);
            // Resizing makes the ECC result exactly 73 bytes, truncated or zero-filled, so it fits
            // the slot.
            Array.Resize(ref crypted, 73);
            Array.Copy(crypted, 0, info.ProgramBuffer, offset, crypted.Length);
            return true;

        }
    }
}
