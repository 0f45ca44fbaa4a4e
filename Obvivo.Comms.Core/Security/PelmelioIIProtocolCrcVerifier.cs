using System;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Core.Security
{
    public class PelmelioIIProtocolCrcVerifier : IDeviceCrcVerifier
    {

        #region .. Konstanty ..

        /// <summary>
        /// Posun prvního bajtu CRC od konce dat
        /// </summary>
        private readonly byte FirstCrcByteFromEnd = 4;

        /// <summary>
        /// Posun druhého bajtu CRC od konce dat
        /// </summary>
        private readonly byte SecondCrcByteFromEnd = 3;

        /// <summary>
        /// Posun třetího bajtu CRC od konce dat
        /// </summary>
        private readonly byte ThirdCrcByteFromEnd = 2;

        #endregion .. Konstanty ..

        /// <summary>
        /// Inicializuje novou instanci třídy 
        /// </summary>
        public PelmelioIIProtocolCrcVerifier()
        { }


        #region .. Interface Implementation ..

        public void CheckCrc(byte[] dataToCheck)
        {
            CheckCrc(dataToCheck, 1, dataToCheck.Length);
        }

        public byte[] CreateCrc(byte[] data)
        {
            return CreateCrc(data, 1, data.Length);
        }

        #endregion .. Interface Implementation ..

        /// <summary>
        /// Kontroluje kód CRC přijatých dat
        /// </summary>
        /// <param name="dataToCheck">Data, které je třeba zkontrolovat</param>
        /// <param name="start">Zacatek CRC</param>
        /// <param name="stop">Konec CRC</param>
        public void CheckCrc(byte[] dataToCheck, int start, int stop)
        {
            byte[] crc = CreateCrc(dataToCheck, start, stop - 4);
            if (crc[0] != dataToCheck[stop - this.FirstCrcByteFromEnd] || crc[1]!= dataToCheck[stop - this.SecondCrcByteFromEnd] || crc[2] != dataToCheck[stop - this.ThirdCrcByteFromEnd])
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
            }
        }

        /// <summary>
        /// Vytvoří 3bajtové CRC daného pole
        /// </summary>
        /// <param name="data">Pole hodnot</param>
        /// <param name="start">Zacatek CRC</param>
        /// <param name="stop">Konec CRC</param>
        /// <returns>Hodnotu CRC</returns>
        public byte[] CreateCrc(byte[] data, int start, int stop)
        {
            int index, j;
            byte checksum1 = 0;
            byte checksum2 = 0;
            byte checksum3 = 0x00;

            for (index = start; index < stop; index++)
            {
                byte b = data[index];
                checksum1 ^= b;
                checksum2 += b;
                j = checksum3 << 1;
                if ((j & 0x100) != 0)
                {
                    j++;
                }

                checksum3 = (byte)(j ^ b);
            }

            return new byte[] { checksum1, checksum2, checksum3 };
        }

        public byte[] CreateCrcEncrypt(byte[] data, int lenght)
        {
            throw new NotSupportedException();
        }
    }
}
