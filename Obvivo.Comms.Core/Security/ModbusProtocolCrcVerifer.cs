/*
 * Computes and checks the Modbus RTU CRC-16, with start value 0xFFFF and reflected polynomial
 * 0xA001, processed bit by bit, where the checksum is the last two bytes of the frame. CheckCrc
 * recomputes over all preceding bytes, including byte 0, and throws on mismatch.
 */
using System;
using System.Text;

namespace Obvivo.Comms.Core.Security
{
    class ModbusProtocolCrcVerifer : IDeviceCrcVerifier
    {
        /// <summary>
        /// Zkontroluej Crc, kterou jsme v ramci zpravy dostali
        /// </summary>
        public void CheckCrc(byte[] dataToCheck)
        {

            // musim poslat o dve mene cisla z ridicich bytu
            byte[] dataForCrc = new byte[dataToCheck.Length - 2];
            Array.Copy(dataToCheck, 0, dataForCrc, 0, dataForCrc.Length);
            byte[] retCrcData = CreateCrc(dataForCrc);

            // On a little-endian machine, the low byte of the computed value must match the
            // second-to-last frame byte and the high byte must match the last one.
            bool crcCorrect = !(retCrcData[0] != dataToCheck[dataToCheck.Length - 2] || retCrcData[1] != dataToCheck[dataToCheck.Length - 1]);
            if (!crcCorrect)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
            }
        }

        public byte[] CreateCrc(byte[] data)
        {
            int j, i;
            ushort _temp = 0xFFFF;
            for (i = 0; i < data.Length; i++)
            {
                _temp = (ushort)(_temp ^ data[i]);
                for (j = 0; j < 8; j++)
                {
                    // For each bit: if the low bit is set, shift right and XOR 0xA001, otherwise
                    // just shift. Eight rounds consume one byte.
                    if ((_temp & 0x0001) != 0)
                    {
                        _temp >>= 1;
                        _temp ^= 0xA001;
                    }
                    else
                    {
                        _temp >>= 1;
                    }
                }
            }


            return BitConverter.GetBytes(_temp);
        }

        /// <summary>
        /// Same CRC as CreateCrc, but only over the first lenght bytes. A lenght above data.Length
        /// throws IndexOutOfRangeException, and zero or less returns the start value 0xFFFF as
        /// bytes.
        /// </summary>
        public byte[] CreateCrcEncrypt(byte[] data, int lenght)
        {
            int j, i;
            ushort _temp = 0xFFFF;
            for (i = 0; i < lenght; i++)
            {
                _temp = (ushort)(_temp ^ data[i]);
                for (j = 0; j < 8; j++)
                {
                    if ((_temp & 0x0001) != 0)
                    {
                        _temp >>= 1;
                        _temp ^= 0xA001;
                    }
                    else
                    {
                        _temp >>= 1;
                    }
                }
            }


            return BitConverter.GetBytes(_temp);
        }
    }
}
