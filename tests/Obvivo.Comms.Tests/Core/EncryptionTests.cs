/*
 * Checks PelmelioEncryption's wire format against a plain System.Security.Cryptography AES
 * decryption, and checks its own round trip. At level JE_ZABEZPECENY the body after the 3-byte
 * header is AES-CBC with the key as IV; at level NEZNAMY it is AES-ECB. Flipping one ciphertext
 * bit must make DekryptujData throw. The ReadTime6C group goes out unencrypted, with 0xFF in the
 * key-id byte.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using KeyManager;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    public class EncryptionTests
    {
        /// <summary>
        /// Bytes 0x31 through 0x40: 16 bytes, so an AES-128 key.
        /// </summary>
        static readonly byte[] Key = Enumerable.Range(0x31, 16).Select(i => (byte)i).ToArray();

        /// <summary>u16 length, key id, payload, fill and a CRC16; from byte 3 on AES with the device's KEY (CBC with IV = KEY, or ECB).</summary>
        [Theory]
        [InlineData(Enums.UROVEN_BEZPECNOSTI.JE_ZABEZPECENY, CipherMode.CBC)]
        [InlineData(Enums.UROVEN_BEZPECNOSTI.NEZNAMY, CipherMode.ECB)]
        public void Encryption_WithExplicitKey_RoundTrips(Enums.UROVEN_BEZPECNOSTI level, CipherMode mode)
        {
            var device = new PelmelioIIDevice
            {
                KEY = Key, ID_KEY = EnumKey.PelmelioSuperuser,
                InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ { Typ = (Enums.TYP)1, UrovenBezpecosti = level }
            };
            var payload = Enumerable.Range(0, 20).Select(i => (byte)(i * 7)).ToArray();
            var wire = new PelmelioEncryption(device).KryptujData(payload, PacketGroup.ReadActualValues64);

            // The 20 payload bytes, with fill and CRC, make two 16-byte AES blocks (32 bytes)
            // after the 3 header bytes.
            Assert.Equal(3 + 32, wire.Length);
            // The length 20 as a little-endian u16, then 1, the key id written for
            // PelmelioSuperuser.
            Assert.Equal(new byte[] { 20, 0, 1 }, wire.Take(3));
            var aes = Aes.Create();
            aes.Key = Key; aes.IV = Key; aes.Mode = mode; aes.Padding = PaddingMode.None;
            // With no padding the decryptor takes exactly the 32 bytes. Only the first 20 are
            // compared, because the rest is fill and CRC.
            Assert.Equal(payload, aes.CreateDecryptor().TransformFinalBlock(wire, 3, 32).Take(20));

            // The wire is cloned so that the tamper step below starts from the untouched bytes,
            // whatever DekryptujData does to its argument.
            Assert.Equal(payload, new PelmelioEncryption(device).DekryptujData((byte[])wire.Clone()));
            // Byte 10 lies in the first AES block, so flipping one of its bits garbles the
            // decrypted data. xUnit's Assert.Throws<Exception> passes only for exactly Exception,
            // not for a subclass.
            wire[10] ^= 1;
            Assert.Throws<Exception>(() => new PelmelioEncryption(device).DekryptujData(wire));
        }

        [Fact]
        public void Encryption_LeavesTheClockReadPlain()
        {
            var device = new PelmelioIIDevice { KEY = Key, ID_KEY = EnumKey.PELMELIO, InformaceZabezpeceniPristroj = new INFORMACE_ZABEZPECENY_PRISTROJ() };
            var wire = new PelmelioEncryption(device).KryptujData(new byte[] { 1, 2, 3 }, PacketGroup.ReadTime6C);
            // The header is the length 3 as a u16, then 0xFF in the key-id byte, then the payload
            // as it was given.
            Assert.Equal(new byte[] { 3, 0, 0xFF, 1, 2, 3 }, wire.Take(6));
            // The 3 header bytes plus one 16-byte block: the unencrypted payload is still filled
            // out to a full block.
            Assert.Equal(3 + 16, wire.Length);
        }
    }
}
