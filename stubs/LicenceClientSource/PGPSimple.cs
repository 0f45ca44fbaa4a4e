// Stand-in for LicenceClientSource.PGPSimple, outside code not in the repo: OpenPGP file and stream encryption with
// ASCII-armoured keys, with the OpenPGP work done by BouncyCastle.Cryptography.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;

namespace LicenceClientSource
{
    public static class PGPSimple
    {
        /// <summary>
        /// Decrypts the file with the armoured secret key and splits it into lines as File.ReadAllLines does.
        /// </summary>
        public static string[] ReadAllLines(string path, string privateKey, string passphrase)
        {
            using (var input = File.OpenRead(path))
            using (var output = new MemoryStream())
            {
                DecryptStream(input, output, new MemoryStream(Encoding.UTF8.GetBytes(privateKey ?? "")), passphrase);
                output.Position = 0;
                var lines = new List<string>();
                var reader = new StreamReader(output);
                for (string line; (line = reader.ReadLine()) != null;)
                    lines.Add(line);
                return lines.ToArray();
            }
        }

        /// <summary>
        /// Writes the lines as File.WriteAllLines does, encrypted to the armoured public key.
        /// </summary>
        public static void WriteAllLines(string path, string[] lines, string publicKey)
        {
            var text = new StringBuilder();
            foreach (var line in lines)
                text.AppendLine(line);
            using (var input = new MemoryStream(Encoding.UTF8.GetBytes(text.ToString())))
            using (var output = File.Create(path))
                EncryptStream(input, output, new Stream[] { new MemoryStream(Encoding.UTF8.GetBytes(publicKey ?? "")) }, true, true);
        }

        public static void EncryptStream(Stream input, Stream output, Stream[] publicKeys, bool armor, bool withIntegrityCheck)
        {
            var generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, withIntegrityCheck, new SecureRandom());
            foreach (var publicKey in publicKeys)
                generator.AddMethod(EncryptionKey(publicKey));
            var armored = armor ? new ArmoredOutputStream(output) : null;
            using (var encrypted = generator.Open(armored ?? output, new byte[1 << 16]))
            using (var literal = new PgpLiteralDataGenerator().Open(encrypted, PgpLiteralData.Binary, "", DateTime.UtcNow, new byte[1 << 16]))
                input.CopyTo(literal);
            armored?.Dispose();
        }

        public static void DecryptStream(Stream input, Stream output, Stream privateKey, string passphrase)
        {
            var factory = new PgpObjectFactory(PgpUtilities.GetDecoderStream(input));
            PgpObject message;
            while (!((message = factory.NextPgpObject()) is PgpEncryptedDataList))
                if (message == null) throw new PgpException("No encrypted data.");
            var secretKeys = new PgpSecretKeyRingBundle(PgpUtilities.GetDecoderStream(privateKey));
            foreach (PgpPublicKeyEncryptedData data in ((PgpEncryptedDataList)message).GetEncryptedDataObjects())
            {
                var secretKey = secretKeys.GetSecretKey(data.KeyId);
                if (secretKey == null) continue;
                var plain = new PgpObjectFactory(data.GetDataStream(secretKey.ExtractPrivateKey((passphrase ?? "").ToCharArray()))).NextPgpObject();
                if (plain is PgpCompressedData compressed)
                    plain = new PgpObjectFactory(compressed.GetDataStream()).NextPgpObject();
                ((PgpLiteralData)plain).GetInputStream().CopyTo(output);
                if (data.IsIntegrityProtected() && !data.Verify()) throw new PgpException("Integrity check failed.");
                return;
            }
            throw new PgpException("No secret key for this message.");
        }

        static PgpPublicKey EncryptionKey(Stream publicKey)
        {
            foreach (PgpPublicKeyRing ring in new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(publicKey)).GetKeyRings())
                foreach (PgpPublicKey key in ring.GetPublicKeys())
                    if (key.IsEncryptionKey) return key;
            throw new ArgumentException("No encryption key found.");
        }
    }
}
