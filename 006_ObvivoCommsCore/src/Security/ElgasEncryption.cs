/*
 * Frames and AES-encrypts outgoing messages for an ElgasIIDevice, and decrypts and CRC-checks the
 * replies. KryptujData and DekryptujData each call Init first. Init rebuilds the AES provider and
 * takes its key either from the device's KEY or, through StorageEncryptKey, from the key manager;
 * Kryptuj and Dekryptuj then use that provider. A frame starts with a two-byte payload length and
 * a one-byte key ID, which stay readable. Payload, random padding and CRC follow, and they are
 * encrypted together when the key ID is in range. ID_KEY holds the key ID of the last Init, and
 * DekryptujData tests it before initialising again.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using KeyManager;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers.ElgasII;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Security
{
    public class ElgasEncryption
    {
        private readonly ElgasIIDevice elgasIIDevice;

        /// <summary>
        /// Every Init call creates this provider again, so its mode and key match the most recent
        /// key ID and security level.
        /// </summary>
        private AesCryptoServiceProvider AES_Provider;

        private EnumKey ID_KEY;

        public ElgasEncryption(ElgasIIDevice elgasIIDevice)
        {
            this.elgasIIDevice = elgasIIDevice;
        }

        public void Init(EnumKey Key, UROVEN_BEZPECNOSTI UrovenBezpecnosti)
        {
            ID_KEY = Key;
            // A security level above NEZNAMY selects CBC, and NEZNAMY or below selects ECB. With
            // PaddingMode.None, callers must pass whole 16-byte blocks, and Kryptuj arranges this
            // with its own padding.
            AES_Provider = new AesCryptoServiceProvider() { Mode = (UrovenBezpecnosti > UROVEN_BEZPECNOSTI.NEZNAMY) ? CipherMode.CBC : CipherMode.ECB, Padding = PaddingMode.None };

            // For NN_ELGAS at level NEZNAMY the method stops here, and neither the device key nor
            // StorageEncryptKey is consulted.
            if ((ID_KEY == EnumKey.NN_ELGAS) && (UrovenBezpecnosti == UROVEN_BEZPECNOSTI.NEZNAMY)) return; // ключ ELGAS      

            // A key already held by the device takes priority; the key manager is asked only when
            // KEY is null.
            if (elgasIIDevice.KEY == null) AES_Provider.Key = StorageEncryptKey(ID_KEY); else AES_Provider.Key = elgasIIDevice.KEY;

            if (AES_Provider.Mode == CipherMode.CBC) AES_Provider.IV = AES_Provider.Key;
        }

        public byte[] StorageEncryptKey(EnumKey ID_KEY)
        {
            byte[] hash_nn = null;

            EnumSourcePasswordsKeys EnumSourcePasswordsKeys;
            // теперь эти переменные по всему коду CSET_PGP_CipherNetInit
            if (AHoHASP.HASP.HaspInfo.VariantaSW >= AHoHASP.HASP.HASP_Info.VARIANT_SW.FCGNet)  // LAN GSM   + кодирование ключей
            {
                // Variants FCGNet and above use the factory source and its access string; lower
                // variants use the user source. A source value matching no case leaves the storage
                // unchanged, but it is still recorded below.
                switch (elgasIIDevice.SourceFactoryPasswordsKeys)
                {
                    case EnumSourcePasswordsKeys.FILE:
                        ClassKeyManager.SetStorage("CSV", elgasIIDevice.FactoryAccesToSourcePasswordsKeys);                   // зашифрованнный файл excel csv
                        break;
                    case EnumSourcePasswordsKeys.LOCAT_NET:
                        ClassKeyManager.SetStorage("SQL", elgasIIDevice.FactoryAccesToSourcePasswordsKeys);                   // MS SQL 24.11.2023
                        break;
                    case EnumSourcePasswordsKeys.INTERNET:
                        ClassKeyManager.SetStorage("JSON", elgasIIDevice.FactoryAccesToSourcePasswordsKeys);                  // json
                        break;
                }
                EnumSourcePasswordsKeys = elgasIIDevice.SourceFactoryPasswordsKeys;
            }
            else   // наладка на заводе   STANDARD+ старинная tcp связь
            {
                switch (elgasIIDevice.SourceUserPasswordsKeys)
                {
                    case EnumSourcePasswordsKeys.FILE:
                        ClassKeyManager.SetStorage("CSV", elgasIIDevice.UserAccesToSourcePasswordsKeys);                   // зашифрованнный файл excel csv
                        break;
                    case EnumSourcePasswordsKeys.LOCAT_NET:
                        ClassKeyManager.SetStorage("SQL", elgasIIDevice.UserAccesToSourcePasswordsKeys);                   // MS SQL 24.11.2023
                        break;
                    case EnumSourcePasswordsKeys.INTERNET:
                        ClassKeyManager.SetStorage("JSON", elgasIIDevice.UserAccesToSourcePasswordsKeys);                  // json
                        break;
                }
                EnumSourcePasswordsKeys = elgasIIDevice.SourceUserPasswordsKeys;
            }

            // A device at JE_ZABEZPECENY or higher, or a FILE source, loads the key for ID_KEY
            // tied to VyrobniCisloDesky. A null result becomes a new 16-byte array, so AES still
            // gets a valid key length.
            if (((elgasIIDevice.InformaceZabezpeceniPristroj != null) && (elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti >= UROVEN_BEZPECNOSTI.JE_ZABEZPECENY)) || (EnumSourcePasswordsKeys == EnumSourcePasswordsKeys.FILE))
            {
                hash_nn = ClassKeyManager.LoadKey(ID_KEY, elgasIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky) ?? new byte[16];    // список ключей для узла(ов)
            }
            else// при включенном условии остаются ключи которые будут в любом случае
            {
                // Reaching here means the security info is null or below JE_ZABEZPECENY, so the
                // second half of this test always holds and only the variant decides. FCGNet or
                // higher loads the NN_ELGAS key with index 0; anything lower throws.
                if (((AHoHASP.HASP.HaspInfo.VariantaSW >= AHoHASP.HASP.HASP_Info.VARIANT_SW.FCGNet)) &&
                    ((elgasIIDevice.InformaceZabezpeceniPristroj == null) || (elgasIIDevice.InformaceZabezpeceniPristroj.Typ == TYP.ZADNY) || (elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti < UROVEN_BEZPECNOSTI.JE_ZABEZPECENY))) { hash_nn = ClassKeyManager.LoadKey(EnumKey.NN_ELGAS, 0) ?? new byte[16]; return hash_nn; }

                throw new NackException(TYPEERRORCOMMUNICATION.NOT_SPECIFIED_SOURCE_KEY_PASSW);
            }

            return hash_nn;
        }

        public byte[] Kryptuj(byte[] writeBytes)
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            // The header is the payload length as a little-endian ushort followed by the key ID
            // byte. These three bytes are never encrypted, and DekryptujData reads the length back
            // from offset 0.
            binaryWriter.Write((ushort)writeBytes.Length);
            binaryWriter.Write((Byte)ID_KEY);
            binaryWriter.Write(writeBytes);
            // добиваем +СRC до размера кратного 16
            byte[] padding = new byte[((writeBytes.Length + 2 + 16 - 1) / 16) * 16 - 2 - writeBytes.Length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // DekryptujData drops the padding using the header length, so the random values
                // never matter.
                rng.GetBytes(padding);
            }
            binaryWriter.Write(padding);

            // The CRC covers everything written so far, header included, and is appended last so
            // that it lands inside the blocks that get encrypted.
            byte[] crcB = new ModbusProtocolCrcVerifer().CreateCrcEncrypt(memoryStream.ToArray(), (int)memoryStream.Length);
            binaryWriter.Write(crcB);

            // input buffer must be a full block size (a multiple of 16 bytes)
            if (ID_KEY >= 0 && ID_KEY <= EnumKey.VSESIS)
            {
                // Encrypts from offset 3 to the end and writes the ciphertext back over the same
                // bytes, leaving the header readable. For key IDs outside 0..VSESIS the frame is
                // returned unencrypted.
                byte[] outputBuffer = AES_Provider.CreateEncryptor().TransformFinalBlock(memoryStream.ToArray(), 3, (int)memoryStream.Length - 3);
                memoryStream.Position = 3;
                memoryStream.Write(outputBuffer, 0, outputBuffer.Length);
            }
            return memoryStream.ToArray();
        }

        public byte[] Dekryptuj(byte[] readBytes)
        {
            // Skips the three-byte header. The rest must be a whole number of 16-byte blocks, or
            // the transform fails.
            return AES_Provider.CreateDecryptor().TransformFinalBlock(readBytes, 3, readBytes.Length - 3);
        }

        public byte[] KryptujData(byte[] writeBytes, PacketGroup ExpectedPacketId)
        {
            // ReadTime6C requests and devices without security info use NN_ELGAS at level NEZNAMY.
            // Otherwise the device's own key ID is used, with its security level only when its Typ
            // is above ZADNY.
            if ((ExpectedPacketId == PacketGroup.ReadTime6C) || (elgasIIDevice.InformaceZabezpeceniPristroj == null))
                Init(EnumKey.NN_ELGAS, UROVEN_BEZPECNOSTI.NEZNAMY);
            else
                Init(elgasIIDevice.ID_KEY, (elgasIIDevice.InformaceZabezpeceniPristroj.Typ > TYP.ZADNY) ? elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti : UROVEN_BEZPECNOSTI.NEZNAMY);

            return Kryptuj(writeBytes);
        }

        public byte[] DekryptujData(byte[] readBytes)
        {
            // The range test uses ID_KEY from the previous Init, before it is rebuilt here.
            // Outside 0..VSESIS the bytes are returned as they came.
            if ((ID_KEY >= 0) && (ID_KEY <= EnumKey.VSESIS))
            {
                Init(elgasIIDevice.ID_KEY, (elgasIIDevice.InformaceZabezpeceniPristroj?.Typ > TYP.ZADNY) ? elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti : UROVEN_BEZPECNOSTI.NEZNAMY);

                byte[] decodedBytes = Dekryptuj(readBytes);

                // Plaintext is written back over the ciphertext from offset 3, so the buffer again
                // holds header, payload, padding and CRC as Kryptuj built them.
                Buffer.BlockCopy(decodedBytes, 0, readBytes, 3, decodedBytes.Length);

                // The check span is the rebuilt frame without its last two bytes, the same span
                // Kryptuj passed before appending the CRC.
                byte[] crcB = new ModbusProtocolCrcVerifer().CreateCrcEncrypt(readBytes, readBytes.Length - 2); // CRC используется Modbus При шифровании не учитываются первых три байта

                if ((crcB[0] != readBytes[readBytes.Length - 2]) || (crcB[1] != readBytes[readBytes.Length - 1]))
                {
                    throw new Exception(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
                }

                // The header length trims off padding and CRC. With a length of 5, the result is
                // the first 5 decrypted bytes, which begin right after the header.
                readBytes = new byte[BitConverter.ToUInt16(readBytes, 0)];

                Buffer.BlockCopy(decodedBytes, 0, readBytes, 0, readBytes.Length);
            }
            return readBytes;
        }
    }
}
