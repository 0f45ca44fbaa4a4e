/*
 * Provides static checksum routines over byte arrays and memory streams. These include
 * table-driven 16-bit and 32-bit loops, a loop over a 128-entry table, a bitwise Modbus CRC, an
 * 8-bit sum and an 8-bit CRC. The routines keep no state besides lookup tables that nothing
 * writes, so they can be called in any order. Array forms read exactly the span given by their
 * offsets or counts. Stream forms either read from the current position and leave it advanced, or
 * seek to a given start and restore the position afterwards. The GetCRC overloads share one Modbus
 * loop and differ in whether they return, store or verify the two CRC bytes.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric
{
    public class CRCCompute
    {
        #region vrce_modbus

        /// <summary>
        /// Read only by crc12_v1, whose index mask of 0x7F keeps every lookup within these 128
        /// entries.
        /// </summary>
        static private ushort[] CRC12Tab =  {             
            0x0000, 0xC10E, 0xC30C, 0x0202, 0xC708, 0x0606, 0x0404, 0xC50A, 
            0xCF00, 0x0E0E, 0x0C0C, 0xCD02, 0x0808, 0xC906, 0xCB04, 0x0A0A, 
            0xDF00, 0x1E0E, 0x1C0C, 0xDD02, 0x1808, 0xD906, 0xDB04, 0x1A0A, 
            0x1000, 0xD10E, 0xD30C, 0x1202, 0xD708, 0x1606, 0x1404, 0xD50A, 
            0xFF00, 0x3E0E, 0x3C0C, 0xFD02, 0x3808, 0xF906, 0xFB04, 0x3A0A, 
            0x3000, 0xF10E, 0xF30C, 0x3202, 0xF708, 0x3606, 0x3404, 0xF50A, 
            0x2000, 0xE10E, 0xE30C, 0x2202, 0xE708, 0x2606, 0x2404, 0xE50A, 
            0xEF00, 0x2E0E, 0x2C0C, 0xED02, 0x2808, 0xE906, 0xEB04, 0x2A0A, 
            0xFF00, 0x3E0E, 0x3C0C, 0xFD02, 0x3808, 0xF906, 0xFB04, 0x3A0A, 
            0x3000, 0xF10E, 0xF30C, 0x3202, 0xF708, 0x3606, 0x3404, 0xF50A, 
            0x2000, 0xE10E, 0xE30C, 0x2202, 0xE708, 0x2606, 0x2404, 0xE50A, 
            0xEF00, 0x2E0E, 0x2C0C, 0xED02, 0x2808, 0xE906, 0xEB04, 0x2A0A, 
            0x2000, 0xE10E, 0xE30C, 0x2202, 0xE708, 0x2606, 0x2404, 0xE50A, 
            0xEF00, 0x2E0E, 0x2C0C, 0xED02, 0x2808, 0xE906, 0xEB04, 0x2A0A, 
            0xFF00, 0x3E0E, 0x3C0C, 0xFD02, 0x3808, 0xF906, 0xFB04, 0x3A0A, 
            0x3000, 0xF10E, 0xF30C, 0x3202, 0xF708, 0x3606, 0x3404, 0xF50A };


        /// <summary>
        /// Lookup table for the byte-at-a-time loops in CRC16_FW, both PPPCheckCRC overloads and
        /// chksum_calculate. Every index into it is masked to the low eight bits.
        /// </summary>
        static private ushort[] CRC16Tab = 
        {
	        0x0000,0xC0C1,0xC181,0x0140,0xC301,0x03C0,0x0280,0xC241,
	        0xC601,0x06C0,0x0780,0xC741,0x0500,0xC5C1,0xC481,0x0440,
	        0xCC01,0x0CC0,0x0D80,0xCD41,0x0F00,0xCFC1,0xCE81,0x0E40,
	        0x0A00,0xCAC1,0xCB81,0x0B40,0xC901,0x09C0,0x0880,0xC841,
	        0xD801,0x18C0,0x1980,0xD941,0x1B00,0xDBC1,0xDA81,0x1A40,
	        0x1E00,0xDEC1,0xDF81,0x1F40,0xDD01,0x1DC0,0x1C80,0xDC41,
	        0x1400,0xD4C1,0xD581,0x1540,0xD701,0x17C0,0x1680,0xD641,
	        0xD201,0x12C0,0x1380,0xD341,0x1100,0xD1C1,0xD081,0x1040,
	        0xF001,0x30C0,0x3180,0xF141,0x3300,0xF3C1,0xF281,0x3240,
	        0x3600,0xF6C1,0xF781,0x3740,0xF501,0x35C0,0x3480,0xF441,
	        0x3C00,0xFCC1,0xFD81,0x3D40,0xFF01,0x3FC0,0x3E80,0xFE41,
	        0xFA01,0x3AC0,0x3B80,0xFB41,0x3900,0xF9C1,0xF881,0x3840,
	        0x2800,0xE8C1,0xE981,0x2940,0xEB01,0x2BC0,0x2A80,0xEA41,
	        0xEE01,0x2EC0,0x2F80,0xEF41,0x2D00,0xEDC1,0xEC81,0x2C40,
	        0xE401,0x24C0,0x2580,0xE541,0x2700,0xE7C1,0xE681,0x2640,
	        0x2200,0xE2C1,0xE381,0x2340,0xE101,0x21C0,0x2080,0xE041,
	        0xA001,0x60C0,0x6180,0xA141,0x6300,0xA3C1,0xA281,0x6240,
	        0x6600,0xA6C1,0xA781,0x6740,0xA501,0x65C0,0x6480,0xA441,
	        0x6C00,0xACC1,0xAD81,0x6D40,0xAF01,0x6FC0,0x6E80,0xAE41,
	        0xAA01,0x6AC0,0x6B80,0xAB41,0x6900,0xA9C1,0xA881,0x6840,
	        0x7800,0xB8C1,0xB981,0x7940,0xBB01,0x7BC0,0x7A80,0xBA41,
	        0xBE01,0x7EC0,0x7F80,0xBF41,0x7D00,0xBDC1,0xBC81,0x7C40,
            0xB401,0x74C0,0x7580,0xB541,0x7700,0xB7C1,0xB681,0x7640,
            0x7200,0xB2C1,0xB381,0x7340,0xB101,0x71C0,0x7080,0xB041,
            0x5000,0x90C1,0x9181,0x5140,0x9301,0x53C0,0x5280,0x9241,
            0x9601,0x56C0,0x5780,0x9741,0x5500,0x95C1,0x9481,0x5440,
            0x9C01,0x5CC0,0x5D80,0x9D41,0x5F00,0x9FC1,0x9E81,0x5E40,
            0x5A00,0x9AC1,0x9B81,0x5B40,0x9901,0x59C0,0x5880,0x9841,
            0x8801,0x48C0,0x4980,0x8941,0x4B00,0x8BC1,0x8A81,0x4A40,
            0x4E00,0x8EC1,0x8F81,0x4F40,0x8D01,0x4DC0,0x4C80,0x8C41,
            0x4400,0x84C1,0x8581,0x4540,0x8701,0x47C0,0x4680,0x8641,
            0x8201,0x42C0,0x4380,0x8341,0x4100,0x81C1,0x8081,0x4040
        };

        /// <summary>
        /// Stored as ulong although CRC32_FW works on a uint register. The XOR there promotes the
        /// value to ulong, and the cast back to uint keeps the low 32 bits.
        /// </summary>
        static private ulong[] crctable32 = 
        {
	        0x00000000,0x04c11db7,0x09823b6e,0x0d4326d9,
	        0x130476dc,0x17c56b6b,0x1a864db2,0x1e475005,
	        0x2608edb8,0x22c9f00f,0x2f8ad6d6,0x2b4bcb61,
	        0x350c9b64,0x31cd86d3,0x3c8ea00a,0x384fbdbd,
	        0x4c11db70,0x48d0c6c7,0x4593e01e,0x4152fda9,
	        0x5f15adac,0x5bd4b01b,0x569796c2,0x52568b75,
	        0x6a1936c8,0x6ed82b7f,0x639b0da6,0x675a1011,
	        0x791d4014,0x7ddc5da3,0x709f7b7a,0x745e66cd,
	        0x9823b6e0,0x9ce2ab57,0x91a18d8e,0x95609039,
	        0x8b27c03c,0x8fe6dd8b,0x82a5fb52,0x8664e6e5,
	        0xbe2b5b58,0xbaea46ef,0xb7a96036,0xb3687d81,
	        0xad2f2d84,0xa9ee3033,0xa4ad16ea,0xa06c0b5d,
	        0xd4326d90,0xd0f37027,0xddb056fe,0xd9714b49,
	        0xc7361b4c,0xc3f706fb,0xceb42022,0xca753d95,
	        0xf23a8028,0xf6fb9d9f,0xfbb8bb46,0xff79a6f1,
	        0xe13ef6f4,0xe5ffeb43,0xe8bccd9a,0xec7dd02d,
	        0x34867077,0x30476dc0,0x3d044b19,0x39c556ae,
	        0x278206ab,0x23431b1c,0x2e003dc5,0x2ac12072,
	        0x128e9dcf,0x164f8078,0x1b0ca6a1,0x1fcdbb16,
	        0x018aeb13,0x054bf6a4,0x0808d07d,0x0cc9cdca,
	        0x7897ab07,0x7c56b6b0,0x71159069,0x75d48dde,
	        0x6b93dddb,0x6f52c06c,0x6211e6b5,0x66d0fb02,
	        0x5e9f46bf,0x5a5e5b08,0x571d7dd1,0x53dc6066,
	        0x4d9b3063,0x495a2dd4,0x44190b0d,0x40d816ba,
	        0xaca5c697,0xa864db20,0xa527fdf9,0xa1e6e04e,
	        0xbfa1b04b,0xbb60adfc,0xb6238b25,0xb2e29692,
	        0x8aad2b2f,0x8e6c3698,0x832f1041,0x87ee0df6,
	        0x99a95df3,0x9d684044,0x902b669d,0x94ea7b2a,
	        0xe0b41de7,0xe4750050,0xe9362689,0xedf73b3e,
	        0xf3b06b3b,0xf771768c,0xfa325055,0xfef34de2,
	        0xc6bcf05f,0xc27dede8,0xcf3ecb31,0xcbffd686,
	        0xd5b88683,0xd1799b34,0xdc3abded,0xd8fba05a,
	        0x690ce0ee,0x6dcdfd59,0x608edb80,0x644fc637,
	        0x7a089632,0x7ec98b85,0x738aad5c,0x774bb0eb,
	        0x4f040d56,0x4bc510e1,0x46863638,0x42472b8f,
	        0x5c007b8a,0x58c1663d,0x558240e4,0x51435d53,
	        0x251d3b9e,0x21dc2629,0x2c9f00f0,0x285e1d47,
	        0x36194d42,0x32d850f5,0x3f9b762c,0x3b5a6b9b,
	        0x0315d626,0x07d4cb91,0x0a97ed48,0x0e56f0ff,
	        0x1011a0fa,0x14d0bd4d,0x19939b94,0x1d528623,
	        0xf12f560e,0xf5ee4bb9,0xf8ad6d60,0xfc6c70d7,
	        0xe22b20d2,0xe6ea3d65,0xeba91bbc,0xef68060b,
	        0xd727bbb6,0xd3e6a601,0xdea580d8,0xda649d6f,
	        0xc423cd6a,0xc0e2d0dd,0xcda1f604,0xc960ebb3,
	        0xbd3e8d7e,0xb9ff90c9,0xb4bcb610,0xb07daba7,
	        0xae3afba2,0xaafbe615,0xa7b8c0cc,0xa379dd7b,
	        0x9b3660c6,0x9ff77d71,0x92b45ba8,0x9675461f,
	        0x8832161a,0x8cf30bad,0x81b02d74,0x857130c3,
	        0x5d8a9099,0x594b8d2e,0x5408abf7,0x50c9b640,
	        0x4e8ee645,0x4a4ffbf2,0x470cdd2b,0x43cdc09c,
	        0x7b827d21,0x7f436096,0x7200464f,0x76c15bf8,
	        0x68860bfd,0x6c47164a,0x61043093,0x65c52d24,
	        0x119b4be9,0x155a565e,0x18197087,0x1cd86d30,
	        0x029f3d35,0x065e2082,0x0b1d065b,0x0fdc1bec,
	        0x3793a651,0x3352bbe6,0x3e119d3f,0x3ad08088,
	        0x2497d08d,0x2056cd3a,0x2d15ebe3,0x29d4f654,
	        0xc5a92679,0xc1683bce,0xcc2b1d17,0xc8ea00a0,
	        0xd6ad50a5,0xd26c4d12,0xdf2f6bcb,0xdbee767c,
	        0xe3a1cbc1,0xe760d676,0xea23f0af,0xeee2ed18,
	        0xf0a5bd1d,0xf464a0aa,0xf9278673,0xfde69bc4,
	        0x89b8fd09,0x8d79e0be,0x803ac667,0x84fbdbd0,
	        0x9abc8bd5,0x9e7d9662,0x933eb0bb,0x97ffad0c,
	        0xafb010b1,0xab710d06,0xa6322bdf,0xa2f33668,
	        0xbcb4666d,0xb8757bda,0xb5365d03,0xb1f740b4
        };


        #endregion vrce_modbus

        #region CRC_SG
        /// <summary>
        /// Převezato z prostředí borland C z programu UA100
        /// </summary>
        /// <param name="CP">blok dat přes který se počítá CRC</param>
        /// <param name="Start">kde začít v bloku</param>
        /// <param name="End">kde skončit v bloku</param>
        /// <param name="FCS">do proměnné se dosadí předvolba</param>
        public static ushort CRC16_FW(byte[] CP, int Start, int End, ushort FCS = 0xFFFF)
        {
            // An empty or reversed span returns the preset exactly as given, without the byte
            // swaps applied below.
            if (End <= Start)
                return (FCS);

            // Swaps the two bytes of the preset, so 0x1234 becomes 0x3412. The default of 0xFFFF
            // is unchanged by the swap.
            FCS = (ushort)(((FCS >> 8) + ((FCS & 0x000FF) << 8)) & 0x0FFFF); //reverse register

            // The loop stops at End or at the end of the array, whichever comes first. A null CP
            // makes the lifted comparison false, so no byte is read, the two swaps cancel, and FCS
            // is returned unchanged.
            while (Start < End && Start < CP?.Length)
            {
                FCS = (ushort)((FCS >> 8) ^ CRC16Tab[(FCS ^ CP[Start++]) & 0x0FF]);
            }

            // Swaps the register's bytes back before returning, so the result is byte-reversed
            // relative to the register value the loop produced.
            return ((ushort)((FCS >> 8) + ((FCS & 0x000FF) << 8)));
        }

        /// <summary>
        /// Převezato z prostředí borland C z programu UA100
        /// </summary>
        /// <param name="CP">blok dat přes který se počítá CRC</param>
        /// <param name="Start">kde začít v bloku</param>
        /// <param name="End">kde skončit v bloku</param>
        /// <param name="FCS">do proměnné se dosadí předvolba</param>
        public static uint CRC32_FW(byte[] CP, int Start, int End, uint FCS)
        {
            // Uses the same guard as CRC16_FW. There is no default preset, and no byte swap or
            // final XOR is applied anywhere.
            if(End <= Start)
                return(FCS);

            // Clamped to the length of CP in the same way as CRC16_FW, so a null CP returns FCS
            // unchanged.
            while(Start < End && Start < CP?.Length)
            {
                FCS = (uint)((FCS >> 8) ^ crctable32[((int)FCS ^ CP[Start++]) & 0x0FF]);
            }
            
            return (FCS);
        }
        #endregion CRC_SG

        #region CRC_PPP

        /// <summary>
        /// Runs chksum_calculate with preset 0 over delka bytes starting at offset, then compares
        /// the result with the two bytes right after them. packet must hold at least offset + delka
        /// + 2 bytes or BitConverter throws, and those two bytes are read in the machine's byte
        /// order.
        /// </summary>
        public static bool PPPCheckCRC(byte[] packet, int offset, int delka)
        {
            ushort crc = chksum_calculate(0, packet, offset, delka);

            return crc == BitConverter.ToUInt16(packet, delka + offset);
        }

        /// <summary>
        /// Stream version of the same check. The loop inlines chksum_calculate with preset 0 and
        /// reads from the current position, so over the same bytes it produces the same value as
        /// the array overload.
        /// </summary>
        public static bool PPPCheckCRC(System.IO.MemoryStream stream, long delka)
        {
            ushort crc = 0x0000;

            while (delka > 0)
            {
                // ReadByte returns -1 past the end of the stream. After the XOR and mask this acts
                // like a byte of 0xFF, so a short stream is not detected here.
                crc = (ushort)((crc >> 8) ^ CRC16Tab[((crc ^ stream.ReadByte()) & 0x0FF)]);
                delka--;
            }

            // BinaryReader reads the stored CRC little-endian and leaves the stream positioned
            // after it. It throws EndOfStreamException if fewer than two bytes remain.
            ushort kontrola = new System.IO.BinaryReader(stream).ReadUInt16();

            return crc == kontrola;
        }

        /// <summary>
        /// Core table loop with no pre- or post-processing: the caller supplies the preset, and a
        /// len of zero or less returns it unchanged. Because nothing is added before or after the
        /// loop, the result of one call can be passed as fcs to the next, so data can be
        /// checksummed in pieces.
        /// </summary>
        public static ushort chksum_calculate(ushort fcs, byte[] cp, int offset, int len)
        {
            while (len-- > 0)
            {
                fcs = (ushort)((fcs >> 8) ^ CRC16Tab[(fcs ^ cp[offset++]) & 0x0FF]);
            }
            return fcs;
        }

        #endregion

        #region CRC_MODBUS

        /// <summary>
        /// Computes the Modbus CRC of the whole array through the five-argument overload in return
        /// mode. The bool it yields is discarded, since no CRC bytes follow the data. Count is cast
        /// to ushort, so an array of 70000 bytes would only cover its first 4464 bytes.
        /// </summary>
        public static ushort GetCRC(byte[] pData)
        {
            ushort pCRC = 0x0000;

            GetCRC((ushort)pData.Length, pData, -1, ref pCRC, true);

            return (pCRC);
        }

        /// <summary>
        /// Spočítá a nastaví CRC
        /// </summary>
        /// <param name="Count">Kolik se počítá CRC</param>
        /// <param name="pData">Pole dat</param>
        /// <returns>True - CRC je pořádku                                                       
        /// False - CRC error</returns>
        public static bool GetCRC(ushort Count, byte[] pData)
        {
            // pCRC only receives the computed value and is then dropped, so the caller gets just
            // the match result for the two bytes at Count and Count + 1. For a frame of n bytes
            // ending in its CRC, Count is n - 2.
            ushort pCRC = 0;

            return GetCRC(Count, pData, -1, ref pCRC, true);
        }

        /// <summary>
        /// Spočítá CRC a v závislosti na true/false nastaví požadovanou proměnou
        /// </summary>
        /// <param name="Count">Počet bytu</param>
        /// <param name="pData">Pole dat</param>
        /// <param name="Mod">Identifikace</param>
        /// <param name="pCRC">Do proměnné CRC se uloží vypočtená hodnota</param>
        /// <param name="NastavCRC">True/False určí kam se uloží hodnota</param>
        public static bool GetCRC(int Count, byte[] pData, short Mod, ref ushort pCRC, bool NastavCRC)
        {
            bool retval;
            // Computes the Modbus CRC bit by bit: preset 0xFFFF, shift right, and XOR 0xA001 when
            // the bit shifted out was 1, with no final XOR. For the single byte 0x00, the eight
            // steps give 0xDFFE, 0x6FFF, 0x97FE, 0x4BFF, 0x85FE, 0x42FF, 0x817E and finally
            // 0x40BF.
            ushort crc = 0xFFFF;
            int cnt;
            int i;

            // Count is not checked. A value above pData.Length throws, while zero or less leaves
            // crc at 0xFFFF and i at 0.
            for (i = 0; i < Count; i++)
            {
                crc ^= pData[i];

                for (cnt = 0; cnt < 8; cnt++)
                {
                    if ((crc & 1) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                        crc >>= 1;
                }
            }

            // After the loop, i equals Count. The length test short-circuits, so no index past the
            // end is read. A match needs the low CRC byte first, for example 0xBF then 0x40 for
            // the 0x40BF case.
            retval = (pData.Length >= (Count + 2)) && (pData[i] == (crc & 0xFF) && pData[i + 1] == ((crc >> 8) & 0xFF));

            // When NastavCRC is false, the CRC is written into the array instead. That needs room
            // for Count + 2 bytes, and the return value still describes the bytes that were there
            // before the write.
            if (NastavCRC)
            {
                pCRC = (ushort)crc;
            }
            else
            {
                pData[i] = (byte)crc;
                pData[i + 1] = (byte)(crc >> 8);
            }

            // identifikace
            if (Mod != -1)
            {
                // Mod -1 skips these address checks. Otherwise the high byte of Mod must equal
                // pData[1] with bit 0x80 cleared, and a nonzero low byte must equal pData[0]; for
                // example, Mod 0x0311 accepts a frame starting 0x11, 0x03. These reads need pData
                // to hold at least two bytes.
                retval &= ((Mod >> 8) & 0xFF) == (pData[1] & ~(0x80));   // ak je num. chybny master obdrzi typ_packetu2-128
                retval &= (pData[1] & 0x80) == 0;                       // prijimaj len packety vysielane STOC
                if ((Mod & 0x0FF) != 0x00)                             // pre firmware je /master=0/
                    retval &= (Mod & 0xFF) == pData[0];
            }

            return retval;
        }

        /// <summary>
        /// Spočítá CRC z dat čtených z proudu
        /// </summary>
        /// <param name="streamData">Proud dat</param>
        /// <param name="Count">Počet bytu</param>
        /// <returns>Vypočtená hodnota CRC</returns>
        public static ushort GetCRC(System.IO.MemoryStream streamData, long Count)
        {
            // Runs the same loop as the array overload, fed from the stream's current position.
            // The stream is left Count bytes further on, and a read past the end returns -1, which
            // the cast turns into 0xFF.
            ushort crc = 0xFFFF;
            int cnt;

            for (int i = 0; i < Count; i++)
            {
                crc ^= (byte)streamData.ReadByte();

                for (cnt = 0; cnt < 8; cnt++)
                {
                    if ((crc & 1) != 0)
                    {
                        crc >>= 1;
                        crc ^= 0xA001;
                    }
                    else
                        crc >>= 1;
                }
            }

            return crc;
        }

        /// <summary>
        /// Modbus CRC of Count bytes from Start; the stream position is kept.
        /// </summary>
        public static ushort GetCRC(System.IO.MemoryStream streamData, long Start, long Count)
        {
            // The position is saved before seeking and restored afterwards, so the caller never
            // sees the inner overload's advancing read.
            long pos = streamData.Position;
            streamData.Position = Start;
            ushort crc = GetCRC(streamData, Count);
            streamData.Position = pos;
            return crc;
        }

        #endregion CRC_MODBUS

        /// <summary>
        /// 8-bit sum (mod 256) of Count bytes from Start; the stream position is kept.
        /// </summary>
        public static byte SUM8(System.IO.MemoryStream streamData, long Start, ushort Count)
        {
            long pos = streamData.Position;
            byte sum = 0;
            streamData.Position = Start;
            for (int i = 0; i < Count; i++)
                sum += (byte)streamData.ReadByte();
            streamData.Position = pos;
            return sum;
        }

        /// <summary>
        /// CRC-8 with polynomial 0x131 (x^8+x^5+x^4+1), preset 0, MSB first, over Count bytes
        /// from Start; the stream position is kept. (Preset and bit order are not in the repo.)
        /// </summary>
        public static byte CRC8_131(System.IO.MemoryStream streamData, long Start, ushort Count)
        {
            long pos = streamData.Position;
            int crc = 0;
            streamData.Position = Start;
            for (int i = 0; i < Count; i++)
            {
                crc ^= (byte)streamData.ReadByte();
                // crc stays within 0 to 0xFF. A set top bit shifts into bit 8, which the XOR with
                // 0x131 clears; otherwise the shifted value stays below 0x100. For the single byte
                // 0x80, the steps run 0x31, 0x62, 0xC4, 0xB9, 0x43, 0x86, 0x3D and 0x7A.
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x80) != 0 ? (crc << 1) ^ 0x131 : crc << 1;
            }
            streamData.Position = pos;
            return (byte)crc;
        }
        /// <summary>
        /// Uses CRC12Tab with the reflected step of the CRC16 loops, indexed by the low seven bits
        /// to fit its 128 entries. len is not checked
        /// against buf.Length, so a larger len throws.
        /// </summary>
        public static ushort crc12_v1(byte[] buf, int len,ushort preset)
        { 
            // The caller's preset is the starting register, and a len of zero or less returns it
            // unchanged. buf is always read from index 0.
            ushort crc = preset;
            int index = 0;

            while (len-- > 0)
            {
                // The 0x7F mask drops bit 7 of both the register and the data byte from the index.
                // On any step, bytes that differ only in that bit select the same entry.
                crc = (ushort)((crc >> 8) ^ CRC12Tab[(crc ^ buf[index++]) & 0x007F]);
            }

            return crc;
        }
    }
}
