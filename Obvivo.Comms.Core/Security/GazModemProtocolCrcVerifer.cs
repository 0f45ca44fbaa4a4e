/*
 * Computes and checks a 16-bit table-driven checksum over frames whose first byte is skipped.
 * XMODEM_FCS16 is the shared core. CheckCrc and GAZ_MODEM_MakeCRC both compute over a range, write
 * the result into the buffer's checksum slot and compare it with what was there. CreateCrc returns
 * the value for the caller to append, and CreateCrcEncrypt always throws NotSupportedException.
 */
using System;
using System.Text;

namespace Obvivo.Comms.Core.Security
{
    class GazModemProtocolCrcVerifer : IDeviceCrcVerifier
    {
        static uint[] const_table = { 0x0000, 0x1021, 0x2042, 0x3063, 0x4084, 0x50a5, 0x60c6, 0x70e7, 0x8108, 0x9129, 0xa14a, 0xb16b, 0xc18c, 0xd1ad, 0xe1ce, 0xf1ef, 0x1231, 0x0210, 0x3273, 0x2252, 0x52b5, 0x4294, 0x72f7, 0x62d6, 0x9339, 0x8318, 0xb37b, 0xa35a, 0xd3bd, 0xc39c, 0xf3ff, 0xe3de, 0x2462, 0x3443, 0x0420, 0x1401, 0x64e6, 0x74c7, 0x44a4, 0x5485, 0xa56a, 0xb54b, 0x8528, 0x9509, 0xe5ee, 0xf5cf, 0xc5ac, 0xd58d, 0x3653, 0x2672, 0x1611, 0x0630, 0x76d7, 0x66f6, 0x5695, 0x46b4, 0xb75b, 0xa77a, 0x9719, 0x8738, 0xf7df, 0xe7fe, 0xd79d, 0xc7bc, 0x48c4, 0x58e5, 0x6886, 0x78a7, 0x0840, 0x1861, 0x2802, 0x3823, 0xc9cc, 0xd9ed, 0xe98e, 0xf9af, 0x8948, 0x9969, 0xa90a, 0xb92b, 0x5af5, 0x4ad4, 0x7ab7, 0x6a96, 0x1a71, 0x0a50, 0x3a33, 0x2a12, 0xdbfd, 0xcbdc, 0xfbbf, 0xeb9e, 0x9b79, 0x8b58, 0xbb3b, 0xab1a, 0x6ca6, 0x7c87, 0x4ce4, 0x5cc5, 0x2c22, 0x3c03, 0x0c60, 0x1c41, 0xedae, 0xfd8f, 0xcdec, 0xddcd, 0xad2a, 0xbd0b, 0x8d68, 0x9d49, 0x7e97, 0x6eb6, 0x5ed5, 0x4ef4, 0x3e13, 0x2e32, 0x1e51, 0x0e70, 0xff9f, 0xefbe, 0xdfdd, 0xcffc, 0xbf1b, 0xaf3a, 0x9f59, 0x8f78, 0x9188, 0x81a9, 0xb1ca, 0xa1eb, 0xd10c, 0xc12d, 0xf14e, 0xe16f, 0x1080, 0x00a1, 0x30c2, 0x20e3, 0x5004, 0x4025, 0x7046, 0x6067, 0x83b9, 0x9398, 0xa3fb, 0xb3da, 0xc33d, 0xd31c, 0xe37f, 0xf35e, 0x02b1, 0x1290, 0x22f3, 0x32d2, 0x4235, 0x5214, 0x6277, 0x7256, 0xb5ea, 0xa5cb, 0x95a8, 0x8589, 0xf56e, 0xe54f, 0xd52c, 0xc50d, 0x34e2, 0x24c3, 0x14a0, 0x0481, 0x7466, 0x6447, 0x5424, 0x4405, 0xa7db, 0xb7fa, 0x8799, 0x97b8, 0xe75f, 0xf77e, 0xc71d, 0xd73c, 0x26d3, 0x36f2, 0x0691, 0x16b0, 0x6657, 0x7676, 0x4615, 0x5634, 0xd94c, 0xc96d, 0xf90e, 0xe92f, 0x99c8, 0x89e9, 0xb98a, 0xa9ab, 0x5844, 0x4865, 0x7806, 0x6827, 0x18c0, 0x08e1, 0x3882, 0x28a3, 0xcb7d, 0xdb5c, 0xeb3f, 0xfb1e, 0x8bf9, 0x9bd8, 0xabbb, 0xbb9a, 0x4a75, 0x5a54, 0x6a37, 0x7a16, 0x0af1, 0x1ad0, 0x2ab3, 0x3a92, 0xfd2e, 0xed0f, 0xdd6c, 0xcd4d, 0xbdaa, 0xad8b, 0x9de8, 0x8dc9, 0x7c26, 0x6c07, 0x5c64, 0x4c45, 0x3ca2, 0x2c83, 0x1ce0, 0x0cc1, 0xef1f, 0xff3e, 0xcf5d, 0xdf7c, 0xaf9b, 0xbfba, 0x8fd9, 0x9ff8, 0x6e17, 0x7e36, 0x4e55, 0x5e74, 0x2e93, 0x3eb2, 0x0ed1, 0x1ef0 };

        public void CheckCrc(byte[] dataToCheck)
        {
            UInt16 usnCrc;
            UInt64 usnLocation;
            int intDataOffset = 1;
            // The covered count is the UInt16 at bytes 1-2, read in machine byte order, plus 2.
            // Coverage starts at index 1, and the stored checksum sits right after it. Example: a
            // field value of 5 covers 7 bytes, indexes 1 to 7, with the checksum at indexes 8 and
            // 9. A buffer too short for these reads makes BitConverter throw.
            int intCrcOffset = BitConverter.ToUInt16(dataToCheck, 1) + 2;

            usnLocation = BitConverter.ToUInt16(dataToCheck, intCrcOffset + intDataOffset);
            usnCrc = PelmelioConvert.ProhodShort(XMODEM_FCS16(0, dataToCheck, intDataOffset, intCrcOffset));

            // Writes the computed value over the received one before comparing. The caller's array
            // therefore holds the computed checksum afterwards, even when the check fails.
            System.Buffer.BlockCopy(BitConverter.GetBytes(usnCrc), 0, dataToCheck, intCrcOffset + intDataOffset, 2);
            bool isCrcEquals = (usnLocation == BitConverter.ToUInt16(dataToCheck, intCrcOffset + intDataOffset));

            if (!isCrcEquals)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR));
            }

        }

        public byte[] CreateCrc(byte[] data)
        {
            UInt16 usnCrc;
            // Covers every byte except index 0. For an empty array the count is -1, so the loop
            // does not run and XMODEM_FCS16 returns its start value 0.
            int intLength = data.Length - 1;

            usnCrc = PelmelioConvert.ProhodShort(XMODEM_FCS16(0, data, 1, intLength));
            byte[] bytCrc = BitConverter.GetBytes(usnCrc);

            return bytCrc;
        }

        /// <summary>
        /// For each byte, the table index is the high byte of FCS XORed with the data byte. The
        /// &amp; binds before ^, and FCS &gt;&gt; 8 is at most 0xFF, so the index stays within
        /// 0-255. The new FCS is FCS shifted left 8 XOR that entry, cut to 16 bits. A Len of zero
        /// or less returns FCS unchanged.
        /// </summary>
        internal UInt16 XMODEM_FCS16(UInt16 FCS, byte[] CP, int offset, int Len)
        {
            while (Len > 0)
            {
                FCS = (UInt16)((FCS << 8) ^ const_table[(FCS >> 8) ^ CP[offset++] & 0xff]);
                Len--;
            }
            return FCS;
        }

        /// <summary>
        /// Same compute, overwrite and compare steps as CheckCrc, but over a caller-given offset
        /// and length. It returns false on mismatch instead of throwing. The slot at offset + delka
        /// is overwritten either way.
        /// </summary>
        internal bool GAZ_MODEM_MakeCRC(Byte[] packet, int offset, int delka)
        {
            UInt16 crcSrc;
            // pocitame, co mame prijmout

            crcSrc = BitConverter.ToUInt16(packet, delka + offset);

            // pocitam
            UInt16 usnCrc;

            usnCrc = PelmelioConvert.ProhodShort(XMODEM_FCS16(0, packet, offset, delka));


            Buffer.BlockCopy(BitConverter.GetBytes(usnCrc), 0, packet, delka + offset, 2);


            bool vypocet = crcSrc == BitConverter.ToUInt16(packet, delka + offset);

            return vypocet;
        }

        public byte[] CreateCrcEncrypt(byte[] data, int lenght)
        {
            throw new NotSupportedException();
        }
    }
}
