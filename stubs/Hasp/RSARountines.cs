// Stand-in for the dongle library's RSA and ECC routines (ZalraNexHASP.RSARountines / ECCRountines), outside code not
// in the repo. RSA is plain modular exponentiation on little-endian numbers of len bytes, done in one Update. The ECC
// curve cannot be inferred from the callers, so ECC refuses.
using System;
using System.Numerics;

namespace ZalraNexHASP
{
    public class RSARountines
    {
        BigInteger modulus;

        public void Init(byte[] result, byte[] input, byte[] exponent, byte[] modulus, byte len)
        {
            this.modulus = Number(modulus, len);
        }

        /// <summary>
        /// Writes input^exponent mod modulus into result (len bytes, little-endian) and reports that it is done.
        /// </summary>
        public bool Update(byte[] result, byte[] input, byte[] exponent, byte len)
        {
            var value = BigInteger.ModPow(Number(input, len), Number(exponent, len), modulus).ToByteArray(true);
            Array.Clear(result, 0, len);
            Array.Copy(value, result, Math.Min(value.Length, len));
            return true;
        }

        static BigInteger Number(byte[] bytes, byte len) => new BigInteger(bytes.AsSpan(0, Math.Min(bytes.Length, len)), true);
    }

    public class ECCRountines
    {
        public byte[] ECCCompute(byte[] data, byte[] privateKey) => throw new NotSupportedException("The ECC curve is not known.");
    }
}
