/*
 * Loads RSA and ECC key bytes and runs the RSARountines and ECCRountines helpers with them. Keys
 * come from the HASP decoding calls. For DEF_KEY ids, a built-in table is used instead when
 * hardware decoding is skipped, fails or returns null; its bytes are unmasked by XOR with each
 * byte's index. Each RSA method loads its keys, sizes its buffers from the table's public-key
 * length for that id, calls Init once, then calls Update with the same buffers until it returns
 * true. The only instance state is the read-only key table and exponent.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using ZalraNexHASP;

namespace KeyManager
{
    public class ClassAppSign
    {
        #region ENUM
        /// <summary>
        /// The enum value also picks the table column (PUBLIC is 0, PRIVATE is 1) and which part of
        /// a decoded hardware buffer is kept.
        /// </summary>
        public enum RSA_KEY{PUBLIC, PRIVATE};
        #endregion
        #region ALTERNATIV_KEY
        /// <summary>
        /// Copied into byte 0 of a zeroed, len-sized exponent buffer by the verify and decrypt
        /// methods.
        /// </summary>
        readonly byte[] _publicExp = new byte[] { 3 };
        /// <summary>
        /// The row is chosen by the DEF_KEY value modulo 10; column 0 holds the public key and
        /// column 1 the private key. The bytes are stored masked and are read only through
        /// LoadAlternativeKey.
        /// </summary>
        readonly byte[][][] _alternativKeys = new byte[][][]{
            new byte[][]{
                new byte[21],
                new byte[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20}
            },
            new byte[][]{
                new byte[32],
                new byte[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31}
            },
            new byte[][]{
                new byte[32],
                new byte[32]
            },
            new byte[][]{
                new byte[21],
                new byte[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20}
            }
        };

        /// <summary>
        /// Key sizes in bytes; the table rows hold keys of either 21 or 32 bytes.
        /// </summary>
        public const byte RSA161 = 21;
        public const byte RSA256 = 32;

        public byte[] LoadAlternativeKey(HASP.DEF_KEY ID_Key, RSA_KEY type)
        {
            // Clone keeps the XOR below from altering the shared table. Each byte is then XORed
            // with its own index, so byte 5 is XORed with 5.
            var result = (byte[])_alternativKeys[((int)ID_Key) % 10][(int)type].Clone();
            for (byte x = 0; x < result.Length; x++)
                result[x] ^= x;
            return result;
        }
        #endregion
        #region RSA HW KEY

        public byte[] LoadHWKey(HASP.DEF_KEY ID_Key, RSA_KEY type)
        {
            byte[] result = null;
            try
            {
                // Only private keys for ids 0 and 1 are tried in hardware. Every public request
                // and every other id leaves result null and falls through to the table.
                if (((int)ID_Key) <= 1 && type == RSA_KEY.PRIVATE)
                {
                    result = HASP.DekodujHWKlicAutorizacni(ID_Key);
                    if (result != null)
                    {
                        // The decoded buffer holds two halves, and the second half is kept. With
                        // 42 bytes, bytes 21..41 move to 0..20 and the array is cut to 21.
                        if (type == RSA_KEY.PRIVATE) Array.Copy(result, result.Length / 2, result, 0, result.Length / 2);
                        Array.Resize(ref result, result.Length / 2);
                    }
                }
            }
            catch
            {
            }
            // This also covers any exception swallowed above, which leaves result null.
            if (result == null)
                result = LoadAlternativeKey(ID_Key, type);
            return result;
        }
        #endregion
        #region RSA DIGITAL SIGN KEY

        /// <summary>
        /// Compares the first three bytes of the decoded KEY_RSA_0 signing key with fixed values.
        /// It returns false when decoding yields null.
        /// </summary>
        public bool ActiveSignKey()
        {
            var hashKey = HASP.DekodujHWKlicPodpisovy(HASP.SIGN_KEY.KEY_RSA_0);
            return hashKey != null && hashKey[0]==0xb5 && hashKey[1] == 0xe2 && hashKey[2] == 0xa1;
        }

        public byte[] LoadRSASignKey(HASP.SIGN_KEY ID_Key, RSA_KEY type)
        {
            byte[] result = null;
            try
            {
                // Buffer layout: the first 21 bytes are the public key and the next 21 bytes are
                // the private key.
                result = HASP.DekodujHWKlicPodpisovy(ID_Key);
                if (type == RSA_KEY.PUBLIC) Array.Resize(ref result, 21);
                if (type == RSA_KEY.PRIVATE)
                {
                    Array.Copy(result, 21, result, 0, 21);
                    Array.Resize(ref result, 21);
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion
        #region ECC DIGITAL SIGN KEY

        public byte[] LoadECCSignKey(HASP.SIGN_KEY ID_Key, RSA_KEY type)
        {
            byte[] result = null;
            try
            {
                // Buffer layout: the first 91 bytes are the public key, followed by 121 (91+30)
                // private-key bytes starting at offset 91.
                result = HASP.DekodujHWKlicPodpisovy(ID_Key);
                if (type == RSA_KEY.PUBLIC) Array.Resize(ref result, 91);
                if (type == RSA_KEY.PRIVATE)
                {
                    Array.Copy(result, 91, result, 0, 91+30);
                    Array.Resize(ref result, 91+30);
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion

        #region VERIFY AND ENCRYPT
        /// <summary>
        /// Hashes the input with SHA-1 (20 bytes) and runs the signature through the public
        /// exponent. The hash is padded with zeros or cut to len (20 becomes 21 for a 21-byte key),
        /// then both are compared byte by byte.
        /// </summary>
        public bool RSAHashVerify(byte[] forEncrypt, byte[] hashEncrypted, HASP.DEF_KEY ID_Key)
        {
            var SHA = new SHA1Managed();
            byte len = (byte)_alternativKeys[((int)ID_Key) % 10][0].Length;
            byte[] forEncrypted = SHA.ComputeHash(forEncrypt);
            byte[] keyPublic = LoadHWKey(ID_Key, RSA_KEY.PUBLIC);
            var forEncryptedDecode = new byte[len];
            var exponent = new byte[len];
            exponent[0] = _publicExp[0];

            var RSA = new RSARountines();
            RSA.Init(forEncryptedDecode, hashEncrypted, exponent, keyPublic, len);
            // Update is repeated until it reports completion; the loop has no iteration limit of
            // its own.
            while (!RSA.Update(forEncryptedDecode, hashEncrypted, exponent, len))
            {
            }

            Array.Resize(ref forEncrypted, forEncryptedDecode.Length);
            return forEncrypted.SequenceEqual(forEncryptedDecode);
        }

        /// <summary>
        /// Produces the len-byte value of the SHA-1 hash under the private key. Returns null
        /// without computing when every private-key byte is zero.
        /// </summary>
        public byte[] RSAHashCompute(byte[] forEncrypt, HASP.DEF_KEY ID_Key)
        {
            var SHA = new SHA1Managed();
            byte len = (byte)_alternativKeys[((int)ID_Key) % 10][0].Length;
            byte[] forEncrypted = SHA.ComputeHash(forEncrypt);
            byte[] keyPublic = LoadHWKey(ID_Key, RSA_KEY.PUBLIC);
            byte[] keyPrivate = LoadHWKey(ID_Key, RSA_KEY.PRIVATE);
            var result = new byte[len];
            if (keyPrivate.All(b => b == 0)) return null;
            // Math.Max keeps the 20-byte hash at least len long, so it is zero-padded to 21 or 32
            // bytes.
            Array.Resize(ref forEncrypted, Math.Max(result.Length, forEncrypted.Length));

            var RSA = new RSARountines();
            RSA.Init(result, forEncrypted, keyPrivate, keyPublic, len);
            while (!RSA.Update(result, forEncrypted, keyPrivate, len))
            {
            }

            return result;
        }

        /// <summary>
        /// Like RSAHashVerify, but compares the raw input (resized to len) instead of its hash.
        /// Resizing replaces only the local array reference, so the caller's array is unchanged.
        /// </summary>
        public bool RSAVerify(byte[] forEncrypt, byte[] hashEncrypted, HASP.DEF_KEY ID_Key)
        {
            byte len = (byte)_alternativKeys[((int)ID_Key) % 10][0].Length;
            byte[] keyPublic = LoadHWKey(ID_Key, RSA_KEY.PUBLIC);
            var forEncryptedDecode = new byte[len];
            var exponent = new byte[len];
            exponent[0] = _publicExp[0];

            var RSA = new RSARountines();
            RSA.Init(forEncryptedDecode, hashEncrypted, exponent, keyPublic, len);
            while (!RSA.Update(forEncryptedDecode, hashEncrypted, exponent, len))
            {
            }
            Array.Resize(ref forEncrypt, forEncryptedDecode.Length);

            return forEncrypt.SequenceEqual(forEncryptedDecode);
        }

        /// <summary>
        /// Returns the raw len-byte result of the public-exponent transform, with no comparison.
        /// </summary>
        public byte[] RSADecrypt(byte[] hashEncrypted, HASP.DEF_KEY ID_Key = default)
        {
            byte len = (byte)_alternativKeys[((int)ID_Key) % 10][0].Length;
            byte[] keyPublic = LoadHWKey(ID_Key, RSA_KEY.PUBLIC);
            var forEncryptedDecode = new byte[len];
            var exponent = new byte[len];
            exponent[0] = _publicExp[0];

            var RSA = new RSARountines();
            RSA.Init(forEncryptedDecode, hashEncrypted, exponent, keyPublic, len);
            while (!RSA.Update(forEncryptedDecode, hashEncrypted, exponent, len))
            {
            }

            return forEncryptedDecode;
        }

        /// <summary>
        /// Raw private-key transform: the input is zero-padded or cut to len first, and null is
        /// returned for an all-zero private key.
        /// </summary>
        public byte[] RSAEncrypt(byte[] forEncrypt, HASP.DEF_KEY ID_Key = default)
        {
            var SHA = new SHA1Managed();
            byte len = (byte)_alternativKeys[((int)ID_Key) % 10][0].Length;
            byte[] keyPublic = LoadHWKey(ID_Key, RSA_KEY.PUBLIC);
            byte[] keyPrivate = LoadHWKey(ID_Key, RSA_KEY.PRIVATE);
            var result = new byte[len];
            if (keyPrivate.All(b => b == 0)) return null;
            Array.Resize(ref forEncrypt, result.Length);

            var RSA = new RSARountines();
            RSA.Init(result, forEncrypt, keyPrivate, keyPublic, len);
            while (!RSA.Update(result, forEncrypt, keyPrivate, len))
            {
            }

            return result;
        }

        /// <summary>
        /// Uses the 21-byte signing keys from LoadRSASignKey, so len comes from the private key's
        /// length rather than the table.
        /// </summary>
        public byte[] RSASign(byte[] forEncrypt, HASP.SIGN_KEY ID_Key)
        {
            var SHA = new SHA1Managed();
            byte[] keyPublic = LoadRSASignKey(ID_Key, RSA_KEY.PUBLIC);
            byte[] keyPrivate = LoadRSASignKey(ID_Key, RSA_KEY.PRIVATE);
            byte len = (byte)keyPrivate.Length;
            var result = new byte[len];
            if (keyPrivate.All(b => b == 0)) return null;
            Array.Resize(ref forEncrypt, result.Length);

            var RSA = new RSARountines();
            RSA.Init(result, forEncrypt, keyPrivate, keyPublic, len);
            while (!RSA.Update(result, forEncrypt, keyPrivate, len))
            {
            }
            return result;
        }

        /// <summary>
        /// Loads the 121-byte ECC private key and returns whatever ECCCompute yields for the input
        /// and that key.
        /// </summary>
        public byte[] ECCEncrypt(byte[] forEncrypt, HASP.SIGN_KEY ID_Key = default)
        {
            var ECC = new ECCRountines();
            byte[] prKey = this.LoadECCSignKey(ID_Key, RSA_KEY.PRIVATE);
            return ECC.ECCCompute(forEncrypt, prKey);
        }
        #endregion
    }
}
