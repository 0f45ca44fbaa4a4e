/*
 * Computes and checks a three-byte trailer: the XOR of all bytes, the low byte of their sum, and a
 * rotate-and-XOR byte. The one-argument overloads start at index 1, so the first byte is skipped.
 */
using System;

namespace Obvivo.Comms.Core.Security
{
    public class ElgasIIProtocolCrcVerifier : IDeviceCrcVerifier
    {
        private readonly byte lrcIndex = 4;
        private readonly byte cksumIndex = 3;
        private readonly byte drcIndex = 2;

        public void CheckCrc(byte[] dataToCheck)
        {
            CheckCrc(dataToCheck, 1, dataToCheck.Length);
        }

        public byte[] CreateCrc(byte[] data)
        {
            return CreateCrc(data, 1, data.Length);
        }

        /// <summary>
        /// Data from start up to stop-4 is checked against the bytes at stop-4, stop-3 and stop-2;
        /// the byte at stop-1 is not checked.
        /// </summary>
        public void CheckCrc(byte[] dataToCheck, int start, int stop)
        {
            byte[] dataCrc = CreateCrc(dataToCheck, start, stop - 4);

            if (!dataCrc[0].Equals(dataToCheck[stop - lrcIndex]) ||
                !dataCrc[1].Equals(dataToCheck[stop - cksumIndex]) ||
                !dataCrc[2].Equals(dataToCheck[stop - drcIndex]))
            {
                // wrong Crc
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
            }
        }

        public byte[] CreateCrc(byte[] data, int start, int stop)
        {
            byte lrc = 0;
            long cksum = 0;
            byte drc = 0;

            for (int i = start; i < stop; i++)
            {
                byte b = data[i];
                lrc ^= b;
                cksum += b;

                // Rotates drc left by one, carrying bit 7 into bit 0, then XORs in the byte. With
                // drc 0x81 and byte 0x01, this gives 0x103, then 0x02 as a byte.
                int tmp = (drc << 1);

                if ((tmp & 0x100) != 0)
                {
                    tmp++;
                }

                drc = (byte)(tmp ^ b);
            }

            return new byte[] { lrc, (byte)(cksum & 0xff), drc };
        }

        public byte[] CreateCrcEncrypt(byte[] data, int lenght)
        {
            throw new NotSupportedException();
        }

    }
}
