/*
 * Computes and checks a two-byte CRC driven by the lookup table crc_ctr_table. CheckCrc removes
 * the last three bytes of a frame, recomputes the CRC over the rest through CreateCrc, and
 * compares it with the first two of those three bytes. On a mismatch it throws with the localized
 * CRC error text.
 */
using System;
using System.Text;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Security
{
    partial class CTR_ProtocolCrcVerifer : IDeviceCrcVerifier
    {
        /// <summary>
        /// This table is indexed by the low byte of (running CRC ^ data byte). It must be filled
        /// before CreateCrc runs, or the lookup throws on null.
        /// </summary>
        static internal uint[] crc_ctr_table;


        #region .. IDeviceCrcVerifier ..

        /// <summary>
        /// Method checks CRC of recieved data.
        /// </summary>
        /// <param name="dataToCheck">Data to check</param>
        public void CheckCrc(byte[] dataToCheck)
        {
            byte[] tempToCheck = new byte[dataToCheck.Length - 3];
            Array.Copy(dataToCheck, 0, tempToCheck, 0, tempToCheck.Length);

            byte[] newCrc = CreateCrc(tempToCheck);


            if ((newCrc[0] != dataToCheck[dataToCheck.Length - 3]) || (newCrc[1] != dataToCheck[dataToCheck.Length - 2]))
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
            }
        }

        /// <summary>
        /// Vytvoří 2bajtové CRC daného pole
        /// </summary>
        /// <param name="data">Pole hodnot</param>
        /// <returns>Hodnotu CRC</returns>
        public byte[] CreateCrc(byte[] data)
        {
            ushort cc = 0;
            int count = 1;
            for (int i = data.Length - 1; i > 0; i--)
            {
                // Byte 0 never enters the CRC, because count starts at 1 and the loop runs
                // Length-1 times. For example, with a 5-byte array, bytes 1 to 4 are folded in.
                cc = (ushort)((cc >> 8) ^ crc_ctr_table[(cc ^ data[count++]) & 0xFF]);
            }

            // The final value is bit-inverted and split by BitConverter, so its byte order follows
            // the host.
            byte[] ret = BitConverter.GetBytes((ushort)~cc);

            return ret;
        }


        #endregion .. IDeviceCrcVerifier ..
    }

}
