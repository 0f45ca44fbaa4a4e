/*
 * Static helpers that turn raw device and Modbus register bytes into .NET values and back. They
 * cover packed BCD digits, two-character hex digits, and byte-order and 16-bit-word swaps for
 * shorts, 32-bit and 64-bit integers, doubles and singles. They also handle a 4-byte float layout
 * with a 129-biased exponent byte, a count of decimal places for a step, BCD date-time layouts and
 * "address:port" text. The date methods are built on HexToBcd and BcdToHex, and each float encoder
 * writes the layout its decoder reads. No state is shared: every method works only on its
 * arguments, and the offset overloads write into or read from a caller-supplied array.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Obvivo.Comms.Core;


namespace Obvivo.Comms.Core
{
    public static class PelmelioConvert
    {
        #region BCD
        /// <summary>
        /// Packs a binary value from 0 to 99 into two BCD digits: 42 becomes (4 &lt;&lt; 4) + 2 =
        /// 0x42. Values above 99 do not give valid BCD.
        /// </summary>
        public static byte BcdToHex(byte Value)
        {
            // Convert the BCD into Hex 
            return (byte)(((Value / 10) << 4) + Value % 10);
        }

        /// <summary>
        /// Unpacks a BCD byte into its binary value: 0x42 gives 4 * 10 + 2 = 42. Nibbles above 9
        /// are not rejected, so 0x1A gives 20.
        /// </summary>
        public static byte HexToBcd(byte Value) //Prevod z HEX -> BCD
        {
            // Conver the Hex into BCD
            return (byte)((((Value & 240) >> 4) * 10) + (Value & 0x0f));
        }

        #endregion

        /// <summary>
        /// Reads pChar[0] and pChar[1] as a hex byte, high digit first: "3F" gives 3 * 16 + 15 =
        /// 63. Both cases are accepted. A character outside 0-9, A-F and a-f adds 0, and a string
        /// shorter than two characters throws IndexOutOfRangeException.
        /// </summary>
        public static Byte HexToChar(string pChar)
        {
            Byte vr = 0;

            if ((pChar[0] >= '0') && (pChar[0] <= '9'))
            {
                vr = ((byte)((pChar[0] - '0') * 16));
            }
            else
            {
                if ((pChar[0] >= 'A') && (pChar[0] <= 'F'))
                    vr = ((byte)(((pChar[0] - 'A') + 10) * 16));
                else
                {
                    if ((pChar[0] >= 'a') && (pChar[0] <= 'f'))
                        vr = ((byte)(((pChar[0] - 'a') + 10) * 16));
                }

            }

            if ((pChar[1] >= '0') && (pChar[1] <= '9'))
            {
                vr += ((byte)(pChar[1] - '0'));
            }
            else
            {
                if ((pChar[1] >= 'A') && (pChar[1] <= 'F'))
                    vr += ((byte)((pChar[1] - 'A') + 10));
                else
                {
                    if ((pChar[1] >= 'a') && (pChar[1] <= 'f'))
                        vr += ((byte)((pChar[1] - 'a') + 10));
                }

            }
            return vr;

        }

        /// <summary>
        /// Same conversion as HexToChar, with the two digits passed as separate characters.
        /// </summary>
        public static Byte HexToByte(Char Value1, Char Value2)
        {
            Byte vr = 0;

            if ((Value1 >= '0') && (Value1 <= '9'))
            {
                vr = ((byte)((Value1 - '0') * 16));
            }
            else
            {
                if ((Value1 >= 'A') && (Value1 <= 'F'))
                    vr = ((byte)(((Value1 - 'A') + 10) * 16));
                else
                {
                    if ((Value1 >= 'a') && (Value1 <= 'f'))
                        vr = ((byte)(((Value1 - 'a') + 10) * 16));
                }

            }

            if ((Value2 >= '0') && (Value2 <= '9'))
            {
                vr += ((byte)(Value2 - '0'));
            }
            else
            {
                if ((Value2 >= 'A') && (Value2 <= 'F'))
                    vr += ((byte)((Value2 - 'A') + 10));
                else
                {
                    if ((Value2 >= 'a') && (Value2 <= 'f'))
                        vr += ((byte)((Value2 - 'a') + 10));
                }

            }
            return vr;
        }

        /// <summary>
        /// Reverses the eight bytes at pByte[Offset] to pByte[Offset + 7] in place by swapping i
        /// with 7 - i for i from 0 to 3. The array needs at least Offset + 8 bytes.
        /// </summary>
        public static void Prohod_8_Bytes(Byte[] pByte, int Offset)
        {
            byte pomoc;
            for (int i = 0; i < 4; i++)
            {
                pomoc = pByte[i + Offset];
                pByte[i + Offset] = pByte[7 - i + Offset];
                pByte[7 - i + Offset] = pomoc;
            }
        }

        #region Prohozeni bytu

        /// <summary>
        /// Reverses the 8 bytes of the double's representation, which turns a big-endian double
        /// into little-endian and back.
        /// </summary>
        public static Double ProhodDouble(Double Vstup)
        {
            Byte[] s = BitConverter.GetBytes(Vstup);
            Prohod_8_Bytes(s, 0);
            return BitConverter.ToDouble(s, 0);
        }

        /// <summary>
        /// Same 8-byte reversal as ProhodDouble, for unsigned 64-bit values.
        /// </summary>
        public static UInt64 ProhodUInt64(UInt64 Vstup)
        {
            Byte[] s = BitConverter.GetBytes(Vstup);
            Prohod_8_Bytes(s, 0);
            return BitConverter.ToUInt64(s, 0);

        }

        /// <summary>
        /// Reverses the four bytes, so 0x12345678 becomes 0x78563412.
        /// </summary>
        public static Int32 ProhodInt32(Int32 Vstup)
        {
            Byte[] s = BitConverter.GetBytes(Vstup);
            return BitConverter.ToInt32(new Byte[] { s[3], s[2], s[1], s[0] }, 0);
        }

        /// <summary>
        /// Reads four bytes from offset as a big-endian unsigned value: bytes 12 34 56 78 give
        /// 0x12345678.
        /// </summary>
        public static UInt32 ProhodLong(Byte[] pByte, int offset)
        {
            return ((UInt32)(pByte[offset] << 24)) +
                   ((UInt32)(pByte[1 + offset] << 16)) +
                   ((UInt32)(pByte[2 + offset] << 8)) +
                   (UInt32)(pByte[3 + offset]);
        }

        /// <summary>
        /// Swaps the bytes of the whole 32-bit value with masks and shifts: 0x12345678 becomes
        /// 0x78563412.
        /// </summary>
        public static UInt32 ProhodLong(UInt32 Vstup)
        {
            //vstup v browseru je 0xFFFFFFFF a protoze je browser big endian 
            //tak my potrebujeme little endian tak prohodime nasledovne.
            return (Vstup & 0xff) << 24 |
            ((Vstup >> 8) & 0xff) << 16 | ((Vstup >> 16) & 0xff) << 8 | ((Vstup >> 24) & 0xff);
        }

        /// <summary>
        /// Swaps the two 16-bit halves and keeps the byte order inside each half: 0x12345678
        /// becomes 0x56781234.
        /// </summary>
        public static UInt32 ProhodRegLong(UInt32 Vstup)
        {
            //vstup v browseru je 0xFFFFFFFF, ale musime ji prohodit kvuli elgasu aby sel nacist
            //32bit real
            UInt32 source = ((Vstup >> 8) & 0xff) << 24 | (Vstup & 0xff) << 16 | ((Vstup >> 24) & 0xff) << 8 | ((Vstup >> 16) & 0xff);

            return source;
        }

        /// <summary>
        /// Reads four bytes as two little-endian 16-bit words, with the first word as the high
        /// half: bytes 34 12 78 56 give 0x12345678.
        /// </summary>
        public static UInt32 ProhodRegLong(Byte[] pByte, int offset)
        {
            UInt32 source;

            source = 0;
            source |= (UInt32)pByte[offset + 1] << 24;
            source |= (UInt32)pByte[offset + 0] << 16;
            source |= (UInt32)pByte[offset + 3] << 8;
            source |= pByte[offset + 2];
            return source;
        }

        /// <summary>
        /// Reverses pByte[0..3] before BitConverter.ToSingle, so on a little-endian host a
        /// big-endian IEEE 754 single is decoded. This overload takes no offset.
        /// </summary>
        public static Single ProhodFloat(Byte[] pByte)
        {
            return BitConverter.ToSingle(new Byte[] { pByte[3], pByte[2], pByte[1], pByte[0] }, 0);
        }
        /// <summary>
        /// Reverses the four bytes of the single's representation, converting it between byte
        /// orders.
        /// </summary>
        public static Single ProhodFloat(Single Vstup)
        {
            Byte[] s = BitConverter.GetBytes(Vstup);
            return BitConverter.ToSingle(new Byte[] { s[3], s[2], s[1], s[0] }, 0);
        }

        /// <summary>
        /// Swaps the two bytes before BitConverter, so on a little-endian host bytes 12 34 read as
        /// 0x1234.
        /// </summary>
        public static UInt16 ProhodShort(Byte[] pByte, int offset)
        {
            return BitConverter.ToUInt16(new Byte[] { pByte[1 + offset], pByte[0 + offset] }, 0);
        }

        public static UInt16 ProhodShort(UInt16 Vstup)    //prohozeni MSB a LSB
        {
            Byte[] zalozni = new Byte[2];
            Byte[] novy = new Byte[2];
            Buffer.BlockCopy(BitConverter.GetBytes(Vstup), 0, zalozni, 0, 2);
            novy[0] = zalozni[1];
            novy[1] = zalozni[0];
            return BitConverter.ToUInt16(novy, 0);
        }

        /// <summary>
        /// Signed version of the swap above: 0x00FF (255) becomes 0xFF00, which is -256.
        /// </summary>
        public static Int16 ProhodShort(Int16 Vstup)    //prohozeni MSB a LSB
        {
            Byte[] zalozni = new Byte[2];
            Byte[] novy = new Byte[2];
            Buffer.BlockCopy(BitConverter.GetBytes(Vstup), 0, zalozni, 0, 2);
            novy[0] = zalozni[1];
            novy[1] = zalozni[0];
            return BitConverter.ToInt16(novy, 0);
        }

        #endregion
        #region Float
        /// <summary>
        /// Decodes a 4-byte float. f[0] is the exponent plus 129, the top bit of f[1] is the sign,
        /// and the remaining 23 bits of f[1..3] are the fraction under an implied leading 1. Four
        /// zero bytes mean 0.
        /// </summary>
        public static Single HonzaFloatToFloat(Byte[] f, int offset = 0)
        {
            SByte sign;
            Byte temp = f[1 + offset];
            Single mantisa;

            if ((f[0 + offset] == 0) && (f[1 + offset] == 0) && (f[2 + offset] == 0) && (f[3 + offset] == 0))
            {
                return 0;
            }
            else
            {
                // The sign bit also serves as the implied leading 1. A negative value already has
                // bit 7 set and a positive value gets it set here, so temp / 128 always falls
                // between 1 and 2.
                if ((f[1 + offset] & 128) != 0)
                {
                    sign = -1;
                }
                else
                {
                    sign = 1;
                    temp = (byte)(temp | (Byte)128);
                }

            }

            // The mantissa weights the three bytes by 2^-7, 2^-15 and 2^-23. For bytes 83 40 00
            // 00, temp is 0xC0 = 192, 192 / 128 = 1.5, and times 2^(131 - 129) = 4 that gives 6.0.
            mantisa = (Single)((Single)temp / 128) + (Single)((Single)f[2 + offset] / 32768) + (Single)((Single)f[3 + offset] / 8388608);
            return (Single)((Single)(sign * mantisa) * (Single)Math.Pow(2, ((Single)f[0 + offset] - 129)));
        }
        /// <summary>
        /// Encodes x into f[offset..offset + 3] in the layout HonzaFloatToFloat reads, so the array
        /// needs offset + 4 bytes. Zero is written as four zero bytes.
        /// </summary>
        public static void FloatToHonzaFloat(Single x, Byte[] f, int offset)
        {
            if (x == 0)
            {
                f[0 + offset] = 0;
                f[1 + offset] = 0;
                f[2 + offset] = 0;
                f[3 + offset] = 0;
                return;
            }

            Int32 sign;
            if (x < 0)
            {
                sign = 1;
                x = -x;
            }
            else
            {
                sign = 0;
            }

            // The exponent is floor(log2 x), so x / 2^exponent falls between 1 and 2: 6.0 gives
            // exponent 2, scaled value 1.5 and f[0] = 131.
            SByte exponent = (SByte)Math.Floor(Math.Log(x) / Math.Log(2));
            x = (Single)((Single)x / Math.Pow(2, (Single)exponent));
            f[0 + offset] = (Byte)(exponent + 129);

            // Each byte takes the next fraction bits by truncation, and the part already stored is
            // subtracted before the next byte: 1.5 * 128 = 192 leaves 0 for f[2] and f[3].
            f[1 + offset] = (Byte)(x * 128);
            x -= (Single)((Single)f[1 + offset] / 128);

            f[2 + offset] = (Byte)(x * 32768);
            x -= (Single)((Single)f[2 + offset] / 32768);

            f[3 + offset] = (Byte)(x * 8388608);

            // The leading-1 bit of f[1] is replaced by the sign. AND with 127 clears it for
            // positive values and AND with 255 keeps it for negative ones, so 6.0 stores f[1] =
            // 0x40 and -6.0 stores 0xC0.
            f[1 + offset] = (Byte)(f[1 + offset] & (Byte)(127 + (128 * sign)));

        }

        /// <summary>
        /// Same encoding as the in-place overload, returned in a new 4-byte array.
        /// </summary>
        public static Byte[] FloatToHonzaFloat(Single x)
        {
            Byte[] toreturn = new Byte[4];

            if (x == 0)
            {
                toreturn[0] = 0;
                toreturn[1] = 0;
                toreturn[2] = 0;
                toreturn[3] = 0;
                return toreturn;
            }

            Int32 sign;
            if (x < 0)
            {
                sign = 1;
                x = -x;
            }
            else
            {
                sign = 0;
            }

            SByte exponent = (SByte)Math.Floor(Math.Log(x) / Math.Log(2));
            x = (Single)((Single)x / Math.Pow(2, (Single)exponent));
            toreturn[0] = (Byte)(exponent + 129);

            toreturn[1] = (Byte)(x * 128);
            x -= (Single)((Single)toreturn[1] / 128);

            toreturn[2] = (Byte)(x * 32768);
            x -= (Single)((Single)toreturn[2] / 32768);

            toreturn[3] = (Byte)(x * 8388608);

            toreturn[1] = (Byte)(toreturn[1] & (Byte)(127 + (128 * sign)));

            return toreturn;

        }



        /// <summary>
        /// převede byte[4] na float Honeywell a ABB
        /// </summary>
        /// <param name="f"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static Single MidaraFloatToFloat(byte[] f, int offset = 0)
        {
            byte h = f[1+offset];

            //pokud jsou 4 bajty nulové vracím nulu
            if (f[0+offset] == 0 && (f[1+offset] == 0) && (f[2+offset] == 0) && (f[3+offset] == 0)) return 0.0f;

            sbyte znaménko;
            if ((f[1+offset] & 0x80) != 0)
            {
                znaménko = -1;
            }
            else
            {
                znaménko = 1;
                h |= 0x80;
            }

            // Same arithmetic as HonzaFloatToFloat, so the two decoders read the same layout.
            Single m = h / 128.0f + f[2+offset] / 32768.0f + f[3+offset] / 8388608.0f;
            return (float)(znaménko * m * Math.Pow(2, f[0+offset] - 129));

        }
        /// <summary>
        /// převede float na ABB a Honeywell byte[4] 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="f"></param>
        /// <param name="offset"></param>
        public static void FloatToMidaraFloat(Single x, byte[] f, int offset)
        {
            byte znaménko;
            sbyte u;

            // Zero is written as four zero bytes. Otherwise the steps match FloatToHonzaFloat, so
            // 1.0 becomes 81 00 00 00 and -1.0 becomes 81 80 00 00.
            if (x == 0.0f)
            {
                f[offset] = 0;
                f[offset + 1] = 0;
                f[offset + 2] = 0;
                f[offset + 3] = 0;
            }
            else
            {
                if (x < 0.0f)
                {
                    znaménko = 1;
                    x = -x;
                }
                else
                {
                    znaménko = 0;
                }

                u = (sbyte)Math.Floor(Math.Log(x) / Math.Log(2));
                x = (float)(x / Math.Pow(2, u));

                f[offset] = (byte)(u + 129);
                f[offset + 1] = (byte)(x * 128);
                x -= f[offset + 1] / 128.0f;
                f[offset + 2] = (byte)(x * 32768);
                x -= f[offset + 2] / 32768.0f;
                f[offset + 3] = (byte)(x * 8388608);
                f[offset + 1] = (byte)(f[offset + 1] & (127 + 128 * znaménko));
            }         
        }
        /// <summary>
        /// převede float na ABB a Honeywell byte[4] 
        /// </summary>
        /// <param name="x"></param>
        public static byte[] FloatToMidaraFloat( Single x)
        {
 
            byte znaménko;
            sbyte u;
            byte[] f = new byte[4];

            if (x == 0.0f)
            {
                f[0] = 0;
                f[1] = 0;
                f[2] = 0;
                f[3] = 0;
                return f;
            }
            else
            {
                if (x < 0.0f)
                {
                    znaménko = 1;
                    x = -x;
                }
                else
                {
                    znaménko = 0;
                }

                // Same steps as the in-place overload above, writing into the new array.
                u = (sbyte)Math.Floor(Math.Log(x) / Math.Log(2));
                x = (float)(x / Math.Pow(2, u));

                f[0] = (byte)(u + 129);
                f[1] = (byte)(x * 128);
                x -= f[1] / 128.0f;
                f[2] = (byte)(x * 32768);
                x -= f[2] / 32768.0f;
                f[3] = (byte)(x * 8388608);
                f[1] = (byte)(f[1] & (127 + 128 * znaménko));
                return f;
            }
        }

        #endregion Float
        #region Format data COMBA
        /// <summary>
        /// Returns how many decimal places to show for a step value, with the step clamped to
        /// 1e-10..1e10. For ids up to 2 (temperature, pressure 1) the step is scaled by 10/3 first: a step of
        /// 0.01 gives log10(0.0333) = -1.48, so 2 places, and a step of 1 gives 0.
        /// </summary>
        public static Byte GetFormatFloat(Double HodnotaKroku, Double PocetKroku, Double Offset, Enums.DATCOM_ID Velicina)
        {
            Int32 p;
            Int32 i;
            Int32 pln;

            // A negative step is treated like a positive one.
            HodnotaKroku = Math.Abs(HodnotaKroku);

            //zastaveni na maximu 10000000000
            if (HodnotaKroku > 10000000000)
            {
                HodnotaKroku = 10000000000;
            }
            //zastaveni minima 10-10
            if (HodnotaKroku < 0.0000000001)
            {
                HodnotaKroku = 0.0000000001;
            }

            //vypocet celkoveho mnozstvi cislic
            Double Maximum = Math.Abs(HodnotaKroku * PocetKroku + Offset);
            if (Maximum < 0.0000000001)
            {
                Maximum = 0.0000000001;
            }
            p = (int)(Math.Log10(Maximum) + 1);
            if (p < 1)
            {
                p = 1;
            }
            //vypocet poctu cislic za carku
            Double Minimum;
            if ((int)Velicina <= 2)
            {
                Minimum = Math.Log10((HodnotaKroku * 10.0) / 3.0);          //pln= number((Ln( (Cislo* 10) /3)-1)/ln(10))
            }
            else
            {
                // Other ids use log10 of the step directly: a step of 0.005 gives -2.3, so 3
                // places.
                Minimum = Math.Log10(HodnotaKroku);
            }
            // Coarse steps, such as 5, have a positive log and are capped at 0, so they need no
            // decimal places.
            if (Minimum > 0)
            {
                Minimum = 0;
            }

            // Rounding the magnitude up means any partial digit counts as a whole extra place.
            pln = (int)(Math.Ceiling(Math.Abs(Minimum)));   //pln= ceilling(abs(Ln( (Cislo* 10) /3)-1)/ln(10)))      1*10/3=3.33         38

            i = p + pln;
            if (pln > 0)
            {
                i++;
            }

            // Returns the number of places after the decimal point, or 0 when the step needs none.
            if (pln > 0)
            {
                return (Byte)pln;    //pln= number((Ln( (Cislo* 10) /3)-1)/ln(10))
            }

            //Ak n je za desatinnou ciarkou nula, 
            return 0; //pln= ceilling(abs(Ln( (Cislo* 10) /3)-1)/ln(10)))
        }

        #endregion Format data COMBA
        #region datum a cas
        /// <summary>
        /// Decodes an 8-byte BCD date-time whose byte pairs are swapped relative to
        /// ModbusToDateTime. The fields are year Cas[7], month Cas[4], day Cas[5], hour Cas[2],
        /// minute Cas[3], second Cas[0] and hundredths Cas[1]; Cas[6] is not read.
        /// </summary>
        public static DateTime ProhodModbusToDateTime(Byte[] Cas)
        {
            //bajt[6] roky, [5] mesice, [4] dny,  bajt[3] hodiny, [2] minuty, [1] vteriny, [0] setiny
            //8.so/ 3.bajt = vteriny, 7.un/2.bajt = minuty, 8.un/1.bajt = hodiny
            //11.so/ 4.bajt = dny,    11.un/5.bajt = mesice
            //31.so/ 8.bajt = roky,   31.un/7.bajt = necitelne
            try
            {
                //all null nebo delka len 0 -> return DateTime.MinValue;
                if (Cas.All(t => t == 0))
                {
                    return default(DateTime);
                }

                // The year is 2000 plus the BCD byte, and hundredths become milliseconds, so 0x45
                // gives 450 ms.
                return new DateTime
                    (
                    2000 + HexToBcd(Cas[7]),   //rok
                    HexToBcd(Cas[4]),   //mesic
                    HexToBcd(Cas[5]),   //den
                    HexToBcd(Cas[2]),   //hodina
                    HexToBcd(Cas[3]),   //minuta
                    HexToBcd(Cas[0]),  //vteriny                                                                                     
                    HexToBcd(Cas[1]) * 10   //setiny
                    );
            }
            catch
            {
                // An invalid field such as BCD month 0x13, a short array or a null array makes the
                // indexing, All or the DateTime constructor throw, and the catch returns
                // default(DateTime).
                return default(DateTime);
            }
        }

        /// <summary>
        /// Inverse of ProhodModbusToDateTime with the same pair-swapped positions. Only years 2000
        /// to 2099 give valid BCD, and milliseconds are cut to hundredths, so 456 ms is stored as
        /// 0x45.
        /// </summary>
        public static Byte[] ProhodDateTimeToModbus(DateTime dt)
        {
            //bajt[6] roky, [5] mesice, [4] dny,  bajt[3] hodiny, [2] minuty, [1] vteriny, [0] setiny
            //8.so/ 3.bajt = vteriny, 7.un/2.bajt = minuty, 8.un/1.bajt = hodiny
            //11.so/ 4.bajt = dny,    11.un/5.bajt = mesice
            //31.so/ 8.bajt = roky,   31.un/7.bajt = necitelne
            Byte[] vysledek = new Byte[8];
            vysledek[6] = 0;                                //necitelne
            vysledek[7] = BcdToHex((Byte)(dt.Year - 2000));  //roky
            vysledek[4] = BcdToHex((Byte)(dt.Month));        //mesice
            vysledek[5] = BcdToHex((Byte)dt.Day);          //dny
            vysledek[2] = BcdToHex((Byte)dt.Hour);           //hodiny
            vysledek[3] = BcdToHex((Byte)dt.Minute);         //minuty
            vysledek[0] = BcdToHex((Byte)dt.Second);         //vteriny
            vysledek[1] = BcdToHex((Byte)(dt.Millisecond / 10));    //setiny
            return vysledek;
        }
        /// <summary>
        /// Bytes 6 down to 0 hold year down to hundredths.
        /// </summary>
        public static DateTime ModbusToDateTime(Byte[] Cas)
        {
            //bajt[6] roky, [5] mesice, [4] dny,  bajt[3] hodiny, [2] minuty, [1] vteriny, [0] setiny

            try
            {
                //all null nebo delka len 0 -> return DateTime.MinValue;
                if (Cas.All(t => t == 0))
                {
                    return default(DateTime);
                }

                // Cas[7] is not read. Failures return default(DateTime) in the same way as in
                // ProhodModbusToDateTime.
                return new DateTime
                   (
                   2000 + HexToBcd(Cas[6]),  //rok
                   HexToBcd(Cas[5]),   //mesic
                   HexToBcd(Cas[4]),   //den
                   HexToBcd(Cas[3]),   //hodina
                   HexToBcd(Cas[2]),   //minuta
                   HexToBcd(Cas[1]),  //vteriny                                                                                     
                   HexToBcd(Cas[0]) * 10   //setiny
                   );
            }
            catch
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Writes the layout ModbusToDateTime reads, from hundredths in byte 0 up to the year in
        /// byte 6: a minute of 20 is stored as 0x20 in byte 2.
        /// </summary>
        public static Byte[] DateTimeToModbus(DateTime dt)
        {
            //bajt[7] necitelne, [6] roky, [5] mesice, [4] dny,  bajt[3] hodiny, [2] minuty, [1] vteriny, [0] setiny
            Byte[] vysledek = new Byte[8];
            vysledek[7] = 0;                                //necitelne
            vysledek[6] = BcdToHex((Byte)(dt.Year - 2000));  //roky
            vysledek[5] = BcdToHex((Byte)(dt.Month));        //mesice
            vysledek[4] = BcdToHex((Byte)dt.Day);          //dny
            vysledek[3] = BcdToHex((Byte)dt.Hour);           //hodiny
            vysledek[2] = BcdToHex((Byte)dt.Minute);         //minuty
            vysledek[1] = BcdToHex((Byte)dt.Second);         //vteriny
            vysledek[0] = BcdToHex((Byte)(dt.Millisecond / 10));    //setiny
            return vysledek;
        }

        /// <summary>
        /// Reads six BCD bytes with no hundredths. The all-zero check runs before the try, so a
        /// null array throws ArgumentNullException here instead of returning default; other
        /// failures return default(DateTime).
        /// </summary>
        public static DateTime ModbusKratkyToDateTime(Byte[] Cas)
        {
            //bajt[5] roky, [4] mesice, [3] dny,  bajt[2] hodiny, [1] minuty, [0] vteriny

            //all null nebo delka len 0 -> return DateTime.MinValue;
            if (Cas.All(t => t == 0))
            {
                return default(DateTime);
            }

            try
            {
                return new DateTime
                   (
                   2000 + HexToBcd(Cas[5]),  //rok
                   HexToBcd(Cas[4]),   //mesic
                   HexToBcd(Cas[3]),   //den
                   HexToBcd(Cas[2]),   //hodina
                   HexToBcd(Cas[1]),   //minuta
                   HexToBcd(Cas[0])   //vteriny                                                                                     
                   );
            }
            catch
            {
                return default(DateTime);
            }
        }

        /// <summary>
        /// Returns 8 bytes even though only bytes 0 to 5 are written; bytes 6 and 7 stay zero.
        /// </summary>
        public static Byte[] DateTimeToModbusKratky(DateTime dt)
        {
            //bajt[5] roky, [4] mesice, [3] dny,  [2] hodiny, [1] minuty, [0] vteriny
            Byte[] vysledek = new Byte[8];
            vysledek[5] = BcdToHex((Byte)(dt.Year - 2000));  //roky
            vysledek[4] = BcdToHex((Byte)(dt.Month));        //mesice
            vysledek[3] = BcdToHex((Byte)dt.Day);          //dny
            vysledek[2] = BcdToHex((Byte)dt.Hour);           //hodiny
            vysledek[1] = BcdToHex((Byte)dt.Minute);         //minuty
            vysledek[0] = BcdToHex((Byte)dt.Second);         //vteriny
            return vysledek;
        }
        #endregion
        #region IP a Port
        public static Byte[] ParseIP(String value)
        {
            //xxx:xxx:xxx:xxx:yyyyy
            Byte[] result = new Byte[4];
            try
            {
                Buffer.BlockCopy(IPAddress.Parse(value.Split(new char[] { ':' })[0]).GetAddressBytes(), 0, result, 0, result.Length);
            }
            catch
            { }

            return result;
        }

        public static UInt16 ParsePort(String value)
        {
            UInt16 result = 0;
            try
            {
                String[] p = value.Split(new char[] { ':' });
                if (p.Length > 1)
                {
                    result = UInt16.Parse(p[1]);
                }
            }
            catch
            {

            }
            return result;
        }
        #endregion
    }
}
