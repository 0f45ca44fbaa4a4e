/*
 * Encrypts and decrypts cell data for a PelmelioIIDevice with AES. Init builds a new provider on
 * each call from a key ID and a security level, taking the key either from the device or from the
 * key manager through StorageEncryptKey. KryptujData and DekryptujData call Init themselves;
 * Kryptuj and Dekryptuj need a prior Init. A frame is a 2-byte length, a 1-byte key ID, the data
 * with random padding, and a CRC; only the bytes after the first three are ciphered. mKeyID, set
 * by the last Init, decides whether either direction ciphers at all.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Communication;

using KeyManager;

namespace Obvivo.Comms.Core.Security
{
    using Obvivo.Comms.Core.DataFabric;
    using Obvivo.Comms.Core.Devices;

    public class PelmelioEncryption
    {
        /// <summary>
        /// zařízení s nímž se pracuje
        /// </summary>
        PelmelioIIDevice mDevice;

        /// <summary>
        /// implementace šifrování a dešifrování
        /// </summary>
        AesCryptoServiceProvider mCryptoProvider;

        /// <summary>
        /// použitý klíč
        /// </summary>
        EnumKey mKeyID;

        /// <summary>
        /// vytvoří novou instanci třídy
        /// </summary>
        /// <param name="pelmelioIIDevice">zařízení s nímž se pracuje</param>
        public PelmelioEncryption(PelmelioIIDevice pelmelioIIDevice)
        {
            mDevice = pelmelioIIDevice;
        }

        /// <summary>
        /// nastaví odpovídající naplněnou instanci klíče a samotný klíč pro zařízení s nímž pracujeme
        /// </summary>
        /// <param name="Key">ID klíče k nastavení</param>
        /// <param name="UrovenBezpecnosti">úroveň bezpečnosti</param>
        public void Init(EnumKey Key, Enums.UROVEN_BEZPECNOSTI UrovenBezpecnosti)
        {
            mKeyID = Key;
            mCryptoProvider = new AesCryptoServiceProvider();
            // Non-negative security levels select CBC, and negative ones select ECB. With
            // PaddingMode.None, every transformed block range must be a multiple of 16 bytes, and
            // Kryptuj pads to ensure this.
            mCryptoProvider.Mode = (int)UrovenBezpecnosti >= 0 ? CipherMode.CBC : CipherMode.ECB;
            mCryptoProvider.Padding = PaddingMode.None;

            // This is the combination KryptujData passes when it sends without encryption, so no
            // key is loaded.
            if (mKeyID == EnumKey.NO_KEY && UrovenBezpecnosti == Enums.UROVEN_BEZPECNOSTI.NEZNAMY)
            {
            }
            else
            {
                // A key already stored on the device takes precedence over one loaded from key
                // storage.
                if (mDevice.KEY == null)
                {
                    mCryptoProvider.Key = StorageEncryptKey(mKeyID);
                }
                else
                {
                    mCryptoProvider.Key = mDevice.KEY;
                }


                if (mCryptoProvider.Mode == CipherMode.CBC)
                {
                    // In CBC mode the IV is set to the key bytes, so the same Init inputs always
                    // give the same cipher state.
                    mCryptoProvider.IV = mCryptoProvider.Key;
                }
            }
        }

        /// <summary>
        /// Selects the key-manager storage from the device's factory settings when the software
        /// variant is 3 or more, and from its user settings otherwise. An unrecognized source
        /// leaves the storage unchanged.
        /// </summary>
        public byte[] StorageEncryptKey(EnumKey ID_KEY)
        {
            byte[] ret = null;

            EnumSourcePasswordsKeys sourcePasswordsKeys;
            if((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 3)
            {
                switch (mDevice.SourceFactoryPasswordsKeys)
                {
                    case EnumSourcePasswordsKeys.FILE:
                        KeyManager.ClassKeyManager.SetStorage("FILE", mDevice.FactoryAccesToSourcePasswordsKeys);
                        break;
                    case EnumSourcePasswordsKeys.LOCAT_NET:
                        KeyManager.ClassKeyManager.SetStorage("NL", mDevice.FactoryAccesToSourcePasswordsKeys);
                        break;
                    case EnumSourcePasswordsKeys.INTERNET:
                        KeyManager.ClassKeyManager.SetStorage("INTERNET", mDevice.FactoryAccesToSourcePasswordsKeys);
                        break;
                    default:
                        break;
                }

                sourcePasswordsKeys = mDevice.SourceFactoryPasswordsKeys;
            }
            else 
            {
                switch (mDevice.SourceUserPasswordsKeys)
                {
                    case EnumSourcePasswordsKeys.FILE:
                        KeyManager.ClassKeyManager.SetStorage("FILE", mDevice.UserAccesToSourcePasswordsKeys);
                        break;
                    case EnumSourcePasswordsKeys.LOCAT_NET:
                        KeyManager.ClassKeyManager.SetStorage("NL", mDevice.UserAccesToSourcePasswordsKeys);
                    break;
                    case EnumSourcePasswordsKeys.INTERNET:
                        KeyManager.ClassKeyManager.SetStorage("INTERNET", mDevice.UserAccesToSourcePasswordsKeys);
                        break;
                    default:
                        break;
                }
                sourcePasswordsKeys = mDevice.SourceUserPasswordsKeys;
            }

            // When the security level is 1 or more, or the source is FILE, the key is loaded by
            // ID_KEY and the board serial number. Otherwise, with variant 3 or more and unknown
            // security info, type or level, the NO_KEY entry is loaded. Any other case throws
            // NackException. A null key becomes a new 16-byte array.
            if ((int)(mDevice.InformaceZabezpeceniPristroj?.UrovenBezpecosti ?? 0) >= 1
                || sourcePasswordsKeys == EnumSourcePasswordsKeys.FILE)
            {
                ret = KeyManager.ClassKeyManager.LoadKey(ID_KEY, mDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky) ?? new byte[16];
            }
            else if ((int)AHoHASP.HASP.HaspInfo.VariantaSW >= 3 && (mDevice.InformaceZabezpeceniPristroj == null ||
                    (int)mDevice.InformaceZabezpeceniPristroj.Typ == 0 ||
                    (int)mDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti <= 0)) // POKUD NEZNAM ÚROVEN BEZPEČNOSTI, ZKUSIM TO TAKÉ DLE HWKEY
            {
                ret = KeyManager.ClassKeyManager.LoadKey(EnumKey.NO_KEY, 0) ?? new byte[16];  // pokud neznám hw key

            }
            else
            {
                throw new Communication.NackException(Enums.TYPEERRORCOMMUNICATION.NOT_SPECIFIED_SOURCE_KEY_PASSW);
            }

            return ret;
        }

        /// <summary>
        /// zašifruje buňku běžnou rychlostí (CBC)
        /// </summary>
        /// <param name="writeBytes">obsah buňky k šifrování</param>
        /// <returns>zašifrovaný obsah buňky</returns>
        public byte[] Kryptuj(byte[] writeBytes)
        {
            var rnd = new Random();
            var data = new MemoryStream();
            var rw = new BinaryWriter(data);
            // The header is the data length as ushort followed by the key ID byte, and both stay
            // unencrypted.
            rw.Write((ushort)writeBytes.Length);
            rw.Write((byte)mKeyID);
            rw.Write(writeBytes);

            int i = writeBytes.Length;
            // This pads data plus the 2 CRC bytes up to a multiple of 16. For example, 5 data
            // bytes give (5+17)/16*16-2 = 14, so 9 random bytes are added. 14 data bytes need no
            // padding, and 15 need 15.
            for (; i < ((writeBytes.Length + 2 + 15) / 16 * 16) - 2; i++)
            {
                rw.Write((byte)rnd.Next(0xFF));
            }

            IDeviceCrcVerifier deviceCrcVerifier;
            deviceCrcVerifier = new ModbusProtocolCrcVerifer();
            // The CRC covers the whole stream written so far, including the 3 header bytes.
            byte[] crc = deviceCrcVerifier.CreateCrcEncrypt(data.ToArray(), (int)data.Length);
            rw.Write(crc);

            // Only key IDs 0 to 7 are encrypted; any other ID sends the frame in plain form.
            if ((int)mKeyID >= 0 && (int)mKeyID <= 7)
            {
                var encrypt = mCryptoProvider.CreateEncryptor();
                var ret = encrypt.TransformFinalBlock(data.ToArray(), 3, (int)data.Length - 3);

                // The ciphertext has the same length as the plaintext when no padding is used, so
                // it overwrites the body in place after the header.
                data.Position = 3;

                data.Write(ret, 0, ret.Length);
            }

            return data.ToArray();
        }

        /// <summary>
        /// odšifruje buňku běžnou rychlostí (CBC)
        /// </summary>
        /// <param name="readBytes">obsah buňky k dešifrování</param>
        /// <returns>odšifrovaný obsah buňky</returns>
        public byte[] Dekryptuj(byte[] readBytes)
        {
            var encrypt = mCryptoProvider.CreateDecryptor();
            // The 3-byte header is skipped, and only the decrypted body is returned, without that
            // header.
            return encrypt.TransformFinalBlock(readBytes, 3, readBytes.Length - 3);
        }

        /// <summary>
        /// zašifruje data určená pro zařízení
        /// </summary>
        /// <param name="writeBytes">data která je třeba zašifrovat</param>
        /// <param name="ExpectedPacketId">očekávaná odpověď</param>
        /// <returns>data šifrovaná pro zařízení</returns>
        public byte[] KryptujData(byte[] writeBytes, PacketGroup ExpectedPacketId)
        {
            // A ReadTime6C request, or a device with no security info, is sent unencrypted.
            if (ExpectedPacketId == PacketGroup.ReadTime6C || mDevice.InformaceZabezpeceniPristroj == null)
            {
                // odešle se bez šifrování
                Init(EnumKey.NO_KEY, Enums.UROVEN_BEZPECNOSTI.NEZNAMY);
            }
            else
            {
                // The device's own security level is used only when its security type is above
                // zero. A null info object makes the lifted comparison false, which selects
                // NEZNAMY.
                Init(mDevice.ID_KEY, mDevice.InformaceZabezpeceniPristroj?.Typ > 0 ? (mDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti) : Enums.UROVEN_BEZPECNOSTI.NEZNAMY);
            }

            return Kryptuj(writeBytes);
        }

        /// <summary>
        /// odšifruje data z buňky
        /// </summary>
        /// <param name="readBytes">data potřebná dešifrovat</param>
        /// <returns>dešifrovaná data buňky</returns>
        public byte[] DekryptujData(byte[] readBytes)
        {
            // This tests the key ID left by the previous Init, normally the one from KryptujData
            // for the request. A reply is therefore decrypted only if that request used key ID 0
            // to 7.
            if ((int)mKeyID >= 0 && (int)mKeyID <= 7)
            {
                if (mDevice.InformaceZabezpeceniPristroj?.Typ > 0)
                {
                    Init(mDevice.ID_KEY, mDevice.InformaceZabezpeceniPristroj?.Typ > 0
                        ? (mDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti)
                        : Enums.UROVEN_BEZPECNOSTI.NEZNAMY);
                }
                else
                {
                    Init(mDevice.ID_KEY, Enums.UROVEN_BEZPECNOSTI.NEZNAMY);
                }

                var decr = Dekryptuj(readBytes);

                // The plaintext is written back over the ciphertext, so readBytes again holds the
                // header plus the plain body for the CRC check.
                Buffer.BlockCopy(decr, 0, readBytes, 3, decr.Length);

                IDeviceCrcVerifier deviceCrcVerifier;
                deviceCrcVerifier = new ModbusProtocolCrcVerifer();
                // The CRC is recomputed over everything except the last two bytes, mirroring
                // Kryptuj, which computed it before appending those two bytes.
                byte[] crc = deviceCrcVerifier.CreateCrcEncrypt(readBytes, readBytes.Length - 2);

                if ((crc[0] != readBytes[readBytes.Length - 2]) || (crc[1] != readBytes[readBytes.Length - 1]))
                {
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
                }
                else
                {
                    // The result is sized by the length field in the first two bytes, which were
                    // never encrypted. Those bytes are then taken from the start of the decrypted
                    // body, dropping padding and CRC; for example, a length of 5 returns 5 bytes.
                    readBytes = new byte[BitConverter.ToUInt16(readBytes, 0)];

                    Buffer.BlockCopy(decr, 0, readBytes, 0, readBytes.Length);
                }
            }

            return readBytes;
        }

    }
}
