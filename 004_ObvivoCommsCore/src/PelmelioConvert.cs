/*
 * Converts values between their in-memory form and packed byte layouts. It covers BCD digits,
 * two-character hex text, byte-order swaps for 16-, 32- and 64-bit integers and floats, and BCD
 * date/time blocks in three layouts. It also splits a "host:port" string into address bytes and a
 * port number. Every method is static and no state is shared between them. The date/time methods
 * are built on BcdToHex and HexToBcd, and the double and ulong swaps are built on Prohod_8_Bytes.
 * Each date encoder has a matching decoder that reads the same byte positions.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core
{
    public static class PelmelioConvert
    {
        /// <summary>
        /// Převod Hex -> Bcd
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static byte BcdToHex(byte Value)
        {
            // Packs a binary value into two BCD nibbles: 45 gives (4<<4)|5 = 0x45. Only inputs 0
            // to 99 give two valid decimal digits.
            return (byte)((((Value / 10) << 4) | (Value % 10)));
        }
        /// <summary>
        /// Převod Bcd -> Hex
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static byte HexToBcd(byte Value)
        {
            // Unpacks two BCD nibbles into binary: 0x45 gives 4*10+5 = 45. A nibble above 9 is not
            // rejected, so 0x1A gives 20.
            return (byte)(((Value >> 4) * 10) + (Value & 0xf));
        }


        /// <summary>
        /// Převede char na Byte
        /// </summary>
        /// <param name="pChar"></param>
        /// <returns></returns>
        public static byte HexToChar(string pChar)
        {
            // Parses the first two characters as a hex byte, high digit first, so "4F" gives
            // 4*16+15 = 79. A character outside 0-9, A-F and a-f adds nothing, and a string
            // shorter than two characters throws.
            byte wynik = 0;
            if ((pChar[0] >= '0') && (pChar[0] <= '9'))
                wynik = (byte)((pChar[0] - '0') * 16);
            else if ((pChar[0] >= 'A') && (pChar[0] <= 'F'))
                wynik = (byte)(((pChar[0] - 'A') + 10) * 16);
            else if ((pChar[0] >= 'a') && (pChar[0] <= 'f'))
                wynik = (byte)(((pChar[0] - 'a') + 10) * 16);

            if ((pChar[1] >= '0') && (pChar[1] <= '9'))
                wynik += (byte)(pChar[1] - '0');
            else if ((pChar[1] >= 'A') && (pChar[1] <= 'F'))
                wynik += (byte)((pChar[1] - 'A') + 10);
            else if ((pChar[1] >= 'a') && (pChar[1] <= 'f'))
                wynik += (byte)((pChar[1] - 'a') + 10);

            return wynik;

        }

        /// <summary>
        /// Převede dva chary na Byte
        /// </summary>
        /// <param name="Value1"></param>
        /// <param name="Value2"></param>
        /// <returns></returns>
        public static byte HexToByte(char Value1, char Value2)
        {
            // Same parsing as HexToChar, but with the two digits passed as separate characters;
            // Value1 is the high nibble.
            byte wynik = 0;
            if ((Value1 >= '0') && (Value1 <= '9'))
                wynik = (byte)((Value1 - '0') * 16);
            else if ((Value1 >= 'A') && (Value1 <= 'F'))
                wynik = (byte)(((Value1 - 'A') + 10) * 16);
            else if ((Value1 >= 'a') && (Value1 <= 'f'))
                wynik = (byte)(((Value1 - 'a') + 10) * 16);

            if ((Value2 >= '0') && (Value2 <= '9'))
                wynik += (byte)(Value2 - '0');
            else if ((Value2 >= 'A') && (Value2 <= 'F'))
                wynik += (byte)((Value2 - 'A') + 10);
            else if ((Value2 >= 'a') && (Value2 <= 'f'))
                wynik += (byte)((Value2 - 'a') + 10);

            return wynik;
        }

        /// <summary>
        /// Prohození 8 Byotů pole
        /// </summary>
        /// <param name="pByte"></param>
        /// <param name="Offset"></param>
        public static void Prohod_8_Bytes(byte[] pByte, int Offset)
        {
            byte pomocny_byte;
            // Four swaps mirror the bytes Offset..Offset+7 in place, reversing their order. The
            // array must have at least Offset+8 bytes.
            for (int i = 0; i < 8 / 2; i++)
            {
                pomocny_byte = pByte[i + Offset];
                pByte[i + Offset] = pByte[7 - i + Offset];
                pByte[7 - i + Offset] = pomocny_byte;
            }
        }
        /// <summary>
        /// Otoč double
        /// </summary>
        /// <param name="Vstup"></param>
        /// <returns></returns>
        public static double ProhodDouble(double Vstup)
        {
            // Reverses the eight bytes of the double and reads them back, so the value changes
            // byte order.
            byte[] a = BitConverter.GetBytes(Vstup);
            Prohod_8_Bytes(a, 0);
            double b = BitConverter.ToDouble(a, 0);
            return b;
        }


        public static ulong ProhodUInt64(ulong Vstup)
        {
            // Reverses the byte order of a 64-bit value the same way as ProhodDouble.
            byte[] a = BitConverter.GetBytes(Vstup);
            Prohod_8_Bytes(a, 0);
            ulong b = BitConverter.ToUInt64(a, 0);
            return b;
        }

        public static Int32 ProhodInt32(Int32 Vstup)
        {

            byte[] inputBytes = BitConverter.GetBytes(Vstup);
            byte[] outputBytes = new byte[4];
            // The do/while(false) body runs exactly once and reverses the four bytes, so
            // 0x12345678 becomes 0x78563412.
            do
            {
                outputBytes[0] = inputBytes[3];
                outputBytes[1] = inputBytes[2];
                outputBytes[2] = inputBytes[1];
                outputBytes[3] = inputBytes[0];

                Vstup = BitConverter.ToInt32(outputBytes, 0);
            } while (false);

            return Vstup;
        }


        public static uint ProhodLong(byte[] pByte, int offset)
        {
            uint Vratit;
            // Reads four bytes as big-endian using arithmetic only, so the result does not depend
            // on host byte order: 12 34 56 78 gives 0x12345678.
            Vratit = (uint)(pByte[offset] * 0x1000000 + pByte[1 + offset] * 0x10000 + pByte[2 + offset] * 0x100 + pByte[3 + offset]);
            return Vratit;
        }

        public static uint ProhodLong(uint Vstup)
        {
            uint Vratit;
            // Reverses byte order arithmetically: 0x12345678 gives 0x78563412.
            Vratit = ((Vstup & 0xFF) * 0x1000000) + (((Vstup >> 8) & 0xFF) * 0x10000) + (((Vstup >> 16) & 0xFF) * 0x100) + ((Vstup >> 24) & 0xFF);
            return Vratit;
        }

        public static uint ProhodRegLong(uint Vstup)
        {
            uint Vratit;
            // Swaps the two 16-bit halves and keeps the byte order inside each half: 0x12345678
            // gives 0x56781234.
            Vratit = (((Vstup >> 8) & 0x00FF) * 0x1000000) + ((Vstup & 0x00FF) * 0x10000) + (((Vstup >> 24) & 0x00FF) * 0x100) + ((Vstup >> 16) & 0x00FF);
            return Vratit;
        }


        public static uint ProhodRegLong(byte[] pByte, int offset)
        {
            uint Vratit;
            // Reads two 16-bit words, each low byte first, and puts the first word high: bytes 12
            // 34 56 78 give 0x34127856.
            Vratit = (uint)(pByte[1 + offset] * 0x1000000 + pByte[0 + offset] * 0x10000 + pByte[3 + offset] * 0x100 + pByte[2 + offset]);
            return Vratit;
        }

        public static float ProhodFloat(byte[] pByte)
        {
            byte[] a, b;
            b = new byte[4];
            do
            {
                // Always reads pByte[0..3], with no offset. It reverses them and lets BitConverter
                // read the result in host order, so on a little-endian host the input is taken as
                // big-endian.
                a = b;
                a[0] = pByte[3];
                a[1] = pByte[2];
                a[2] = pByte[1];
                a[3] = pByte[0];
                return BitConverter.ToSingle(a, 0);

            } while (false);
        }

        public static float ProhodFloat(float Vstup)
        {
            byte[] lposBuffer;
            byte[] lposBuffer2;

            // Reverses the four bytes of the float and reads them back, changing its byte order.
            lposBuffer = System.BitConverter.GetBytes(Vstup);
            lposBuffer2 = new byte[4];
            do
            {
                byte[] lposBufferReverse;
                lposBufferReverse = lposBuffer2;
                lposBufferReverse[0] = lposBuffer[3];
                lposBufferReverse[1] = lposBuffer[2];
                lposBufferReverse[2] = lposBuffer[1];
                lposBufferReverse[3] = lposBuffer[0];
                Vstup = System.BitConverter.ToSingle(lposBufferReverse, 0);
            } while (false);

            return Vstup;
        }


        public static ushort ProhodShort(byte[] pByte, int offset)
        {
            byte[] a, b;
            b = new byte[2];
            do
            {
                // The byte at offset+1 goes first and the byte at offset goes second. On a
                // little-endian host, bytes 0x12 0x34 therefore read as 0x1234.
                a = b;
                a[0] = pByte[1 + offset];
                a[1] = pByte[offset];
                return (Convert.ToUInt16(BitConverter.ToUInt16(a, 0)));

            } while (false);
        }

        public static ushort ProhodShort(ushort Vstup)
        {
            byte[] lposBuffer;
            byte[] lposBuffer2;

            lposBuffer = new byte[2];

            do
            {
                // Copies the two host-order bytes, swaps them and reads them back, so 0x1234
                // becomes 0x3412.
                System.Buffer.BlockCopy(BitConverter.GetBytes(Vstup), 0, lposBuffer, 0, 2);
                lposBuffer2 = new byte[2];
                byte[] lposBufferReverse;
                lposBufferReverse = lposBuffer2;
                lposBufferReverse[0] = lposBuffer[1];
                lposBufferReverse[1] = lposBuffer[0];

                ushort lb;
                lb = BitConverter.ToUInt16(lposBufferReverse, 0);
                ushort rr = lb;
                return rr;
            } while (false);
        }

        public static short ProhodShort(short Vstup)
        {
            byte[] lposBuffer;
            byte[] lposBuffer2;

            lposBuffer = new byte[2];
            do
            {
                // Signed variant of the 16-bit swap. The sign follows the new high byte, so 0x0080
                // becomes 0x8000, which is -32768.
                System.Buffer.BlockCopy(BitConverter.GetBytes(Vstup), 0, lposBuffer, 0, 2);
                lposBuffer2 = new byte[2];
                byte[] lposBufferReverse;
                lposBufferReverse = lposBuffer2;
                lposBufferReverse[0] = lposBuffer[1];
                lposBufferReverse[1] = lposBuffer[0];

                short lposShortBuf;
                lposShortBuf = System.BitConverter.ToInt16(lposBufferReverse, 0);

                short rx = lposShortBuf;

                return rx;
            } while (false);
        }
        /// <summary>
        /// Vypočítá formát zobrazení
        /// </summary>
        /// <param name="HodnotaKroku"></param>
        /// <param name="PocetKroku"></param>
        /// <param name="Offset"></param>
        /// <param name="Velicina"></param>
        /// <returns></returns>
        public static byte GetFormatFloat(double HodnotaKroku, double PocetKroku, double Offset, Enums.DATCOM_ID Velicina)
        {
            double IntDel;
            int IntValue, DesValue;
            double MaxValue;
            int CelkemCislic;

            //Výpočetní
            HodnotaKroku = Math.Abs(HodnotaKroku);
            // Clamps the step size to between 1e-10 and 1e10, so that Log10 below never sees zero
            // or an extreme value.
            if (HodnotaKroku > 10000000000.0)
                HodnotaKroku = 10000000000.0;
            if (HodnotaKroku < 0.0000000001)
                HodnotaKroku = 0.0000000001;
            MaxValue = Math.Abs(HodnotaKroku * PocetKroku + Offset);
            if (MaxValue < 0.0000000001)
                MaxValue = 0.0000000001;
            IntValue = (int)(System.Math.Log10(MaxValue) + 1);

            if (IntValue < 1)
                IntValue = 1;
            // Values of Velicina up to 2 use step*10/3 instead of the raw step. A step of 0.3 then
            // gives Log10(1) = 0, so 0 decimals, while other values of Velicina would give 1.
            if ((int)Velicina <= 2)
                IntDel = System.Math.Log10((HodnotaKroku * 10) / 3);
            else
                IntDel = System.Math.Log10(HodnotaKroku);

            // A step of 1 or more needs no decimals, so positive logarithms are clamped to 0.
            if (IntDel > 0.0)
                IntDel = 0.0;


            // The decimal count is the ceiling of the negative logarithm. A step of 0.01 gives 2,
            // a step of 0.5 gives ceil(0.301) = 1, and a step of 5 gives 0.
            DesValue = (int)System.Math.Ceiling(Math.Abs(IntDel));

            CelkemCislic = (int)(IntValue + DesValue);
            if (DesValue > 0)
                CelkemCislic++;
            


            // The decimal count is the only value returned.
            return (byte)(DesValue);
        }

        public static DateTime ProhodModbusToDateTime(byte[] Cas)
        {
            try
            {
                // A block of all zeros means no time is set and maps to default(DateTime). This
                // happens before BCD decoding, which would otherwise reject month 0.
                if (Cas.All(b => b == 0))
                    return new DateTime();
                // Register layout: [0] second, [1] hundredths, [2] hour, [3] minute, [4]
                // month, [5] day, [7] year since 2000, and [6] is not read. This matches
                // ProhodDateTimeToModbus.
                return new DateTime(2000 + HexToBcd(Cas[7]), HexToBcd(Cas[4]), HexToBcd(Cas[5]),
                    HexToBcd(Cas[2]), HexToBcd(Cas[3]), HexToBcd(Cas[0]), HexToBcd(Cas[1]) * 10);
            }
            catch
            {
                // An invalid BCD date, such as month 0x13, or an array shorter than 8 bytes makes
                // the DateTime constructor or the indexing throw; the caller then gets
                // default(DateTime).
                return new DateTime();
            }
        }

        /// <summary>
        /// Hundredths are truncated from milliseconds, so 370 ms becomes 37 and is stored as 0x37.
        /// Byte [6] is always written as 0.
        /// </summary>
        public static byte[] ProhodDateTimeToModbus(DateTime dt)
        {
            // The second byte holds hundredths of a second. Year must be 2000 to 2099.
            return new byte[]{BcdToHex((byte)(dt.Second)),BcdToHex((byte)(dt.Millisecond / 10)),BcdToHex((byte)(dt.Hour)),BcdToHex((byte)(dt.Minute)),
                BcdToHex((byte)(dt.Month)),BcdToHex((byte)(dt.Day)),0x00,BcdToHex((byte)(dt.Year - 2000))};
        }

        public static DateTime ModbusToDateTime(byte[] Cas)
        {
            try
            {
                // Same zero check and BCD decoding as ProhodModbusToDateTime, but with the byte
                // order of DateTimeToModbus. For example, Cas[0] = 0x25 gives 250 ms.
                if (Cas.All(b => b == 0))
                    return new DateTime();
                // Layout is reversed relative to the swapped form: [0] hundredths, [1] s, [2] min, [3] h,
                // [4] day, [5] month, [6] year since 2000, and [7] is not read.
                return new DateTime(2000 + HexToBcd(Cas[6]), HexToBcd(Cas[5]), HexToBcd(Cas[4]),
                    HexToBcd(Cas[3]), HexToBcd(Cas[2]), HexToBcd(Cas[1]), HexToBcd(Cas[0]) * 10);
            }
            catch
            {
                // Any exception from an invalid date or a short array yields default(DateTime).
                return new DateTime();
            }
        }

        public static byte[] DateTimeToModbus(DateTime dt)
        {
            // Writes the fields from the smallest to the largest, so the result decodes back with
            // ModbusToDateTime. Milliseconds lose their last digit: 999 becomes 99, stored as
            // 0x99.
            return new byte[]{BcdToHex((byte)(dt.Millisecond / 10)),BcdToHex((byte)(dt.Second)),BcdToHex((byte)(dt.Minute)),BcdToHex((byte)(dt.Hour)),
                BcdToHex((byte)(dt.Day)),BcdToHex((byte)(dt.Month)),BcdToHex((byte)(dt.Year - 2000)),0x00};
        }

        public static DateTime ModbusKratkyToDateTime(byte[] Cas)
        {
            // An all-zero block gives default(DateTime) here as well, but this check runs before
            // the try.
            if (Cas.All(b => b == 0))
                return new DateTime();
            try
            {
                // Uses the six-byte short layout: [0] seconds, [1] minutes, [2] hours, [3] day,
                // [4] month, [5] years since 2000. It has no sub-second field, and any bytes after
                // [5] are not read.
                return new DateTime(2000 + HexToBcd(Cas[5]), HexToBcd(Cas[4]), HexToBcd(Cas[3]),
                    HexToBcd(Cas[2]), HexToBcd(Cas[1]), HexToBcd(Cas[0]));
            }
            catch
            {
                return new DateTime();
            }

       }

        public static byte[] DateTimeToModbusKratky(DateTime dt)
        {
            // Writes the short layout read by ModbusKratkyToDateTime and pads it to 8 bytes with
            // two zeros. Milliseconds are dropped.
            return new byte[]{BcdToHex((byte)(dt.Second)),BcdToHex((byte)(dt.Minute)),BcdToHex((byte)(dt.Hour)),
                BcdToHex((byte)(dt.Day)),BcdToHex((byte)(dt.Month)),BcdToHex((byte)(dt.Year - 2000)),0x00,0x00};

        }
        
        public static byte[] ParseIP(string value)
        {
            byte[] res = new byte[4];
            try
            {
                // Only the text before the first ':' is parsed as the address, so a "host:port"
                // string yields just the address part.
                var IPv4Address = System.Net.IPAddress.Parse(value.Split(':')[0]);
                byte[] ipBytes = IPv4Address.GetAddressBytes();
                // Copies the first four address bytes into the result. If parsing fails, the catch
                // leaves all four bytes at 0.
                Buffer.BlockCopy(ipBytes, 0, res, 0, res.Length);
            }
            catch
            {
            }
            return res;
        }

        public static ushort ParsePort(string value)
        {
            ushort res = 0;

            try
            {
                var addressSplit = value.Split(':');
                // The port is the text after the first ':'. Without a ':' the result stays 0.
                if (addressSplit.Length > 1) res = ushort.Parse(addressSplit[1]);
            }
            catch
            {
            }

            // Non-numeric text or a value above 65535 makes ushort.Parse throw, and the empty
            // catch returns 0, so "host:70000" gives 0.
            return res;
        }
      
    }
}
