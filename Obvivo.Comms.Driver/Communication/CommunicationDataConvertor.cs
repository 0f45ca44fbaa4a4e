/*
 * Adjusts byte arrays for serial framing. One method flips the top bit of each byte that has an
 * odd count of ones, so every byte ends up with an even count. The others clear the top bit to
 * leave seven data bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Driver.Communication
{
    public class CommunicationDataConvertor : ICommunicationDataConvertor
    {
        /// <summary>
        ///     Converts data into data with even parity
        /// </summary>
        /// <param name="data">The data which it should convert into an even parity</param>
        /// <returns>The even parity data</returns>
        public byte[] ConvertToEvenParityBytes(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");

            // temp is the same array as data, so the caller's array is changed in place and also
            // returned.
            var temp = data;
            for (var counter = 0; counter < temp.Length; counter++)
            {
                byte numberOfOnes = 0;
                // Counts the set bits by testing the masks 1, 2, 4 up to 128. For example, 0x03
                // has two ones and is left unchanged, while 0x07 has three.
                for (var innerCounter = 0; innerCounter < 8; innerCounter++)
                    numberOfOnes += (byte) ((temp[counter] &
                                             Convert.ToByte(Math.Pow(2, innerCounter))) == 0
                        ? 0
                        : 1);

                if ((numberOfOnes & 1) == 0) continue;

                // Flipping bit 7 changes the count of ones by one, which turns an odd count even.
                // For example, 0x07 becomes 0x87 and 0x83 becomes 0x03.
                if ((temp[counter] & 128) != 0)
                    temp[counter] &= 127;
                else
                    temp[counter] |= 128;
            }

            return temp;
        }

        public byte[] ConvertToSevenDataBitsBytes(byte[] data)
        {
            if (data == null) throw new ArgumentNullException("data");

            var outBytes = new List<byte>();

            foreach (var temp in data)
                outBytes.Add(ConvertToSevenDataBitsByte(temp));

            return outBytes.ToArray();
        }

        public byte ConvertToSevenDataBitsByte(byte inputByte)
        {
            // Masking with 0x7F drops bit 7, so 0xC1 becomes 0x41. The array version builds a new
            // array this way and leaves its input untouched.
            var outByte = Convert.ToByte(inputByte & 0x7F);

            return outByte;
        }
    }
}
