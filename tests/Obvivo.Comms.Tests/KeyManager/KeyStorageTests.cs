/*
 * Tests key and password storage. Set builds a KeyAndPassword holding eight keys and 51 passwords
 * for a serial. The tests save it through ClassCSV into a temporary directory, load it back by
 * serial, and compare both by the CSV line each generates. The PGP tests generate a fresh RSA
 * pair, armor both halves as text and pass them to SetPGP; after that, saving writes an armored
 * PGP message, and Crypt and Decrypt carry a set between objects. The last test reaches a stored
 * set through ClassKeyManager after SetStorage selects the backend.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using KeyManager;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using Xunit;

namespace Obvivo.Comms.Tests
{
    public class KeyStorageTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own directory, which
        /// Dispose removes with its files.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>Key n is sixteen bytes of n + 1, password n is "P" + n (0 is the main one).</summary>
        internal static KeyAndPassword Set(ulong serial)
        {
            var keys = Enumerable.Range(0, 8).Select(n => Enumerable.Repeat((byte)(n + 1), 16).ToArray()).ToArray();
            var passwords = Enumerable.Range(0, 51).Select(n => "P" + n).ToArray();
            var set = new KeyAndPassword();
            // The value 77 given here is what ListAllDeviceAvailable returns later.
            set.Save(serial, 77, ref keys, ref passwords, null);
            return set;
        }

        /// <summary>
        /// Compares two sets through their CSV text rather than array by array.
        /// </summary>
        static string Line(KeyAndPassword set) => ClassCSV.GenerateCSVLine(ref set);

        [Fact]
        public void CsvSaveLoadListDelete()
        {
            var csv = new ClassCSV(Path.Combine(dir, "keys.csv"));
            var set = Set(1234);
            Assert.True(csv.Save(ref set));
            // Only VyrC is set before Load, so the serial alone selects the stored row.
            var loaded = new KeyAndPassword { VyrC = 1234 };
            csv.Load(ref loaded);
            Assert.Equal(Line(set), Line(loaded));
            Assert.Equal(new ulong[] { 1234 }, csv.ListAllAvailable(ref set, 0, ulong.MaxValue));
            Assert.Equal(new ulong[] { 77 }, csv.ListAllDeviceAvailable(ref set, 0, ulong.MaxValue));
            // After Delete, the same range listing must come back empty.
            Assert.True(csv.Delete(ref set));
            Assert.Empty(csv.ListAllAvailable(ref set, 0, ulong.MaxValue));
        }

        [Fact]
        public void CsvKeepsPasswordsWithSeparators()
        {
            var csv = new ClassCSV(Path.Combine(dir, "keys.csv"));
            var set = Set(1234);
            // The loaded line must equal the saved one even though the passwords contain a comma,
            // a semicolon and a double quote.
            set.password_main = "A,B";
            set.passwords[0] = "C;D";
            set.passwords[1] = "E\"F";
            csv.Save(ref set);
            var loaded = new KeyAndPassword { VyrC = 1234 };
            csv.Load(ref loaded);
            Assert.Equal(Line(set), Line(loaded));
        }

        [Fact]
        public void PgpFileAndCryptRoundTrip()
        {
            var (publicKey, privateKey) = KeyPair("secret");
            var path = Path.Combine(dir, "keys.pgp");
            var set = Set(99);
            set.SetPGP(publicKey, privateKey, "secret");
            new ClassCSV(path).Save(ref set);
            Assert.StartsWith("-----BEGIN PGP MESSAGE-----", File.ReadAllText(path));
            var loaded = new KeyAndPassword { VyrC = 99 };
            loaded.SetPGP(publicKey, privateKey, "secret");
            new ClassCSV(path).Load(ref loaded);
            Assert.Equal(Line(set), Line(loaded));

            var copy = new KeyAndPassword();
            copy.SetPGP(publicKey, privateKey, "secret");
            // Crypt's output, decrypted by another object holding the same key pair and
            // passphrase, must yield equal keys and passwords.
            Assert.True(copy.Decrypt(set.Crypt()));
            Assert.Equal(set.keys, copy.keys);
            Assert.Equal(set.passwords, copy.passwords);
        }

        [Fact]
        public void Decrypt_WithAWrongPassphrase_ReportsIt()
        {
            var (publicKey, privateKey) = KeyPair("secret");
            var set = Set(99);
            set.SetPGP(publicKey, privateKey, "secret");
            var copy = new KeyAndPassword();
            copy.SetPGP(publicKey, privateKey, "wrong");
            // A wrong passphrase must make Decrypt return false, not throw.
            Assert.False(copy.Decrypt(set.Crypt()));
        }

        [Fact]
        public void KeyManagerReadsTheStoredSet()
        {
            var path = Path.Combine(dir, "keys.csv");
            var set = Set(4321);
            new ClassCSV(path).Save(ref set);
            ClassKeyManager.SetStorage("CSV", path);
            Assert.True(ClassKeyManager.ForceKeysAndPasswords(4321));
            // PELMELIO yields key 0 (all bytes 1) and VSESIS yields key 7 (all bytes 8), while
            // NO_KEY gives null.
            Assert.Equal(Enumerable.Repeat((byte)1, 16), ClassKeyManager.LoadKey(EnumKey.PELMELIO, 4321));
            Assert.Equal(Enumerable.Repeat((byte)8, 16), ClassKeyManager.LoadKey(EnumKey.VSESIS, 4321));
            Assert.Null(ClassKeyManager.LoadKey(EnumKey.NO_KEY, 4321));
            Assert.Equal("P3", ClassKeyManager.LoadPassword(3, 4321));
            // Level 5 drops the main password and passwords 1 to 20 (the blocks of levels 3 and 4).
            var passwords = ClassKeyManager.LoadPasswords((EnumKey)5, 4321).ToArray();
            Assert.All(passwords.Take(21), p => Assert.Equal("", p));
            Assert.Equal("P21", passwords[21]);
            // Skipping the main password, the first entry for PelmelioSuperuser is password 1,
            // which stays visible.
            Assert.Equal("P1", ClassKeyManager.LoadPasswords(EnumKey.PelmelioSuperuser, 4321).Skip(1).First());
            // An unknown serial gives null.
            Assert.Null(ClassKeyManager.LoadKey(EnumKey.PELMELIO, 1));
            // JSON storage pointed at the CSV file yields no passwords. SQL storage with the
            // connection string Server=none makes ForceKeysAndPasswords return false.
            ClassKeyManager.SetStorage("JSON", path);
            Assert.Empty(ClassKeyManager.LoadPasswords(EnumKey.PELMELIO, 4321));
            ClassKeyManager.SetStorage("SQL", "Server=none");
            Assert.False(ClassKeyManager.ForceKeysAndPasswords(4321));
        }

        static (string publicKey, string privateKey) KeyPair(string passphrase)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
            // The secret key is locked with AES-256 under the passphrase, which the
            // wrong-passphrase test relies on.
            var secret = new PgpSecretKey(PgpSignature.DefaultCertification, PublicKeyAlgorithmTag.RsaGeneral, pair.Public, pair.Private,
                DateTime.UtcNow, "test", SymmetricKeyAlgorithmTag.Aes256, passphrase.ToCharArray(), null, null, new SecureRandom());
            return (Armor(secret.PublicKey.GetEncoded()), Armor(secret.GetEncoded()));
        }

        static string Armor(byte[] data)
        {
            // The armored stream is disposed before the buffer is read, because
            // ArmoredOutputStream writes its footer on close.
            var output = new MemoryStream();
            using (var armored = new ArmoredOutputStream(output))
                armored.Write(data, 0, data.Length);
            return Encoding.ASCII.GetString(output.ToArray());
        }
    }
}
