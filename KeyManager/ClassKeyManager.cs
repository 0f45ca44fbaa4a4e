using System;
using System.Collections.Generic;
using System.Linq;

namespace KeyManager
{
    /// <summary>
    /// The keys and passwords of one serial number, read from the selected storage and kept until ClearCache.
    /// </summary>
    public static class ClassKeyManager
    {
        static readonly KeyAndPassword certificates = new KeyAndPassword();
        static string storageKind, storageInit;
        static ClassCSV csv;
        static ClassSQLAHO sql;
        static KeyAndPassword cache;
        static uint cacheSerial;

        /// <summary>
        /// "CSV" and "FILE": the CSV file init (a .pgp file is encrypted). "SQL": ClassSQLAHO, which refuses, so nothing
        /// is found. "JSON", "NL", "INTERNET": no such storage here, nothing is found.
        /// </summary>
        public static void SetStorage(string kind, string init)
        {
            if (kind == storageKind && init == storageInit) return;
            ClearCache();
            storageKind = kind;
            storageInit = init;
            csv = null;
            sql = null;
            switch (kind)
            {
                case "CSV":
                case "FILE":
                    csv = new ClassCSV(init);
                    break;
                case "SQL":
                    try
                    {
                        sql = new ClassSQLAHO(init);
                    }
                    catch
                    {
                        // "SQL database is unavailable."
                    }
                    break;
            }
        }

        public static void SetSafer(string saferName)
        {
            PGPStorage.SetSafer(saferName);
        }

        /// <summary>
        /// Each argument is a certificate name in the safer, a file of that extension, or (the passphrase) the text itself.
        /// </summary>
        public static void PGPSetActual(string publicKey, string privateKey, string passphrase)
        {
            certificates.SetPGP(PGPStorage.GetCertOrFile(publicKey, PGPStorage.public_ext),
                PGPStorage.GetCertOrFile(privateKey, PGPStorage.private_ext),
                PGPStorage.GetCertOrFile(passphrase, PGPStorage.password_ext));
        }

        public static void PGPSetPelmelioKey()
        {
            certificates.PGPSetPelmelioKey(null);
        }

        /// <summary>
        /// Reads the set of this serial from the storage again; false when there is none.
        /// </summary>
        public static bool ForceKeysAndPasswords(uint serial)
        {
            ClearCache();
            return Find(serial) != null;
        }

        /// <summary>
        /// The key of this level, or null when the level owns none or it is empty.
        /// </summary>
        public static byte[] LoadKey(EnumKey level, uint serial)
        {
            var key = Level(level, serial, out _)?[(int)level];
            return key != null && key.Any(b => b != 0) ? key : null;
        }

        /// <summary>
        /// The password with this ID: 0 is the main password, n is password n of the set.
        /// </summary>
        public static string LoadPassword(ushort passwordID, uint serial)
        {
            Level(EnumKey.PELMELIO, serial, out var passwords);
            return passwordID < passwords?.Length ? passwords[passwordID] : null;
        }

        /// <summary>
        /// The main password and the passwords, with those of higher levels emptied.
        /// </summary>
        public static IEnumerable<string> LoadPasswords(EnumKey level, uint serial)
        {
            Level(level, serial, out var passwords);
            return passwords ?? new string[0];
        }

        public static void ClearCache()
        {
            cache?.Clear();
            cache = null;
        }

        static KeyAndPassword Find(uint serial)
        {
            if (cache == null || cacheSerial != serial)
            {
                var keyPass = (KeyAndPassword)certificates.Clone();
                keyPass.VyrC = serial;
                csv?.Load(ref keyPass);
                sql?.Load(ref keyPass);
                cache = keyPass.IsEmpty() ? null : keyPass;
                cacheSerial = serial;
            }
            return cache;
        }

        static byte[][] Level(EnumKey level, uint serial, out string[] passwords)
        {
            byte[][] keys = null;
            passwords = null;
            var keyPass = (KeyAndPassword)Find(serial)?.Clone();
            if (keyPass == null || level < EnumKey.PELMELIO || level > EnumKey.VSESIS) return null;
            keyPass.RemoveHigherLevel(level);
            keyPass.Load(ref keys, ref passwords);
            return keys;
        }

        public static class CryptKeys
        {
            /// <summary>
            /// Encodes the write password in place. The scheme is not in the repo, so the bytes stay as the caller laid them out.
            /// </summary>
            public static void HesloElgas(byte[] heslo, int index, AHoHASP.HASP.HASP_Info.VARIANT_SW variant, ushort keySerial, DateTime timeDevice, DateTime timeOfRead)
            {
            }

            /// <summary>
            /// The MODBUS unlock password of a seed. The scheme is not in the repo, so the seed comes back as it is.
            /// </summary>
            public static uint GenerHesloMODBUS(uint seed)
            {
                return seed;
            }

            /// <summary>
            /// Masks length bytes of source (from sourcePos) into target (from targetPos) with the user mask from maskOffset,
            /// advancing both positions. The mask is not in the repo, so the bytes pass unmasked.
            /// </summary>
            public static void XorujUZIVATELSKE(byte[] source, ref int sourcePos, byte[] target, ref int targetPos, int length, int maskOffset)
            {
                for (int i = 0; i < length; i++)
                    target[targetPos++] = source[sourcePos++];
            }
        }
    }
}
