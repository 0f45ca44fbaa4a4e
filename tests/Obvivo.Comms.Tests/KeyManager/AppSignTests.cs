/*
 * Checks how ClassAppSign behaves with no dongle. Signing returns null, while verification still
 * works against the key built into the class. The test builds a valid signature by hand with
 * modular cubing and checks that RSAVerify accepts it.
 */
using System.Linq;
using System.Numerics;
using AHoHASP;
using KeyManager;
using Xunit;

namespace Obvivo.Comms.Tests
{
    public class AppSignTests
    {
        [Fact]
        public void WithoutDongleSigningRefusesAndVerifyUsesTheBuiltInPublicKey()
        {
            var sign = new ClassAppSign();
            Assert.False(sign.ActiveSignKey());
            // The built-in private halves are zero, so nothing is signed.
            Assert.Null(sign.RSAHashCompute(new byte[] { 1, 2, 3 }, HASP.DEF_KEY.PRIVATE_KEYPARFILE_12_1));
            Assert.Null(sign.RSAEncrypt(new byte[] { 1, 2, 3 }));
            // The public key is 0, 1, ... 20 little-endian with exponent 3.
            var modulus = new BigInteger(Enumerable.Range(0, 21).Select(i => (byte)i).ToArray(), true);
            var signature = Enumerable.Range(50, 21).Select(i => (byte)i).ToArray();
            var message = BigInteger.ModPow(new BigInteger(signature, true), 3, modulus).ToByteArray(true);
            Assert.True(sign.RSAVerify(message, signature, HASP.DEF_KEY.PRIVATE_KEYPARFILE_12_1));
            // The same signature must not verify against unrelated data once it goes through the
            // hash path.
            Assert.False(sign.RSAHashVerify(new byte[] { 1, 2, 3 }, signature, HASP.DEF_KEY.PRIVATE_KEYPARFILE_12_1));
        }
    }
}
