/*
 * Converts six-byte BCD-style time stamps, ordered second, minute, hour, day, month and two-digit
 * year, to DateTime or DATETIMEFabric values, and writes DateTime values back in that order. The
 * hour byte's top two bits are flags, and readers mask them off with 0x3f.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.Drivers.ElgasII.ReadData
{
    public class DataTypeConverter
    {
        #region datetime functions

        /// <summary>
        /// Each byte's two hex digits are parsed as decimal, so bytes 30 15 08 24 12 23 (hex) give
        /// 2023-12-24 08:15:30; a digit above 9 throws FormatException.
        /// </summary>
        public DateTime GetDateTimeFromBCD(byte[] data)
        {
            int sek = Byte.Parse(data[0].ToString("x2"));
            int min = Byte.Parse(data[1].ToString("x2"));
            int hod = Byte.Parse((data[2] & 0x3f).ToString("x2"));
            int den = Byte.Parse(data[3].ToString("x2"));
            int mes = Byte.Parse(data[4].ToString("x2"));
            int rok = Byte.Parse(data[5].ToString("x2"));

            return new DateTime(2000 + rok, mes, den, hod, min, sek);
        }

        public void TimeToBCDToBuff(byte[] Buff, uint Offset, DateTime Time, byte FlagDST)
        {
            Buff[Offset + 0] = EntityFabric.BcdToHex((byte)Time.Second);
            Buff[Offset + 1] = EntityFabric.BcdToHex((byte)Time.Minute);

            // Bit 7 of FlagDST is copied into bit 7 of the hour byte.
            if ((FlagDST & 128) == 128)
                Buff[Offset + 2] = (byte)(EntityFabric.BcdToHex((byte)(Time.Hour)) | 128);
            else
                Buff[Offset + 2] = EntityFabric.BcdToHex((byte)(Time.Hour));

            Buff[Offset + 3] = EntityFabric.BcdToHex((byte)Time.Day);
            Buff[Offset + 4] = EntityFabric.BcdToHex((byte)Time.Month);
            Buff[Offset + 5] = EntityFabric.BcdToHex((byte)(Time.Year % 100));
        }

        internal byte ConvertDateTime(ref DATETIMEFabric t, byte[] Buff, uint Offset)
        {
            t.Second = EntityFabric.HexToBcd(Buff[Offset + 0]);
            t.Minute = EntityFabric.HexToBcd(Buff[Offset + 1]);
            t.Hour = EntityFabric.HexToBcd((byte)(Buff[Offset + 2] & 0x3f));
            t.Day = EntityFabric.HexToBcd(Buff[Offset + 3]);
            t.Month = EntityFabric.HexToBcd(Buff[Offset + 4]);
            t.Year = EntityFabric.HexToBcd(Buff[Offset + 5]);
            t.Year %= 100;
            // Returns the hour byte's two flag bits, 0x00 to 0xC0.
            return (byte)(Buff[Offset + 2] & 0xc0);
        }

        #endregion datetime functions
    }

}
