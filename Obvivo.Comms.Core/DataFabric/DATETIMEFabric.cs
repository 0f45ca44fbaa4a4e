/*
 * Holds a calendar date and time as separate fields plus two DST flags. It converts them to and
 * from a six-byte layout, an eight-byte layout with leading milliseconds, DateTime values and
 * second counts. GetDateTime is the hub: the Add helpers, ToString and UnixTime go through it, and
 * SetDateTime writes results back, deriving the DST flags from the DateTime kind. Ordering uses
 * TotalsSeconds, a packed number rather than an elapsed time, so comparisons also work on fields
 * that GetDateTime would reject.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class DATETIMEFabric : EntityFabric
    {
        public ushort MiliSecond;
        public byte Second;
        public byte Minute;
        public byte Hour;
        public byte Day;
        public byte Month;
        public ushort Year;
        /// <summary>
        /// Set when the value is not UTC; GetKind turns either flag into a Local DateTime.
        /// </summary>
        public bool isActiveDST;
        /// <summary>
        /// GetDateTimeUtc and TotalsSeconds both take one hour off when this is set.
        /// </summary>
        public bool isSummerDST;
        /// <summary>
        /// Six bytes for the Serialize/Deserialize layout; the Modul methods change it to 8.
        /// </summary>
        private ushort _delka = 6;

        public DATETIMEFabric()
        {
        }

        public DATETIMEFabric(MemoryStream memStream) : base(memStream)
        {
        }

        public DATETIMEFabric(byte[] Buffer, int Offset) : base(Buffer, Offset)
        {
        }

        public DATETIMEFabric(DateTime dt)
        {
            SetDateTime(dt);
        }

        public DATETIMEFabric(uint unixTimeStamp)
        {
            SetPelmelioUnixTime(unixTimeStamp);
        }

        public DATETIMEFabric(int year, int month, int day, int hour, int minute, int second)
        {
            SetDateTime(new DateTime(year, month, day, hour, minute, second));
        }

        [XmlIgnore]
        public override ushort Delka
        {
            get { return _delka; }
            internal set { _delka = value; }
        }

        [XmlIgnore]
        public bool IsNormalized { get; internal set; }

        public string ToString(string format = "")
        {
            var dt = GetDateTime();
            // IsDaylightSavingTime is false for a UTC kind, so the suffix appears only when a DST
            // flag made the value Local and the local zone is in summer time.
            return dt.ToString(format) + (dt.IsDaylightSavingTime() ? " in DST" : string.Empty);
        }

        public override string ToString()
        {
            return ToString(string.Empty);
        }

        public override long Deserialize(MemoryStream memStream)
        {
            var br = new BinaryReader(memStream);
            TimeStamp = DateTime.Now;
            Second = HexToBcd(br.ReadByte());
            Minute = HexToBcd(br.ReadByte());
            // The hour byte is kept raw because bits 0x40 and 0x80 carry the DST flags; they are
            // read below and masked off with 0x3F before conversion.
            Hour = br.ReadByte();
            Day = HexToBcd(br.ReadByte());
            Month = HexToBcd(br.ReadByte());
            // Only one year byte travels, and the century is fixed by adding 2000.
            Year = (ushort) (HexToBcd(br.ReadByte()) + 2000);
            isActiveDST = (Hour & 0x40) != 0;
            isSummerDST = (Hour & 0x80) != 0;
            Hour &= 0x3F;
            Hour = HexToBcd(Hour);
            return memStream.Position;
        }

        public long DeserializeModul(MemoryStream memStream)
        {
            var br = new BinaryReader(memStream);
            TimeStamp = DateTime.Now;
            // This layout starts with a two-byte little-endian millisecond count and has no DST
            // bits in the hour.
            MiliSecond = br.ReadUInt16();
            Second = HexToBcd(br.ReadByte());
            Minute = HexToBcd(br.ReadByte());
            Hour = HexToBcd(br.ReadByte());
            Day = HexToBcd(br.ReadByte());
            Month = HexToBcd(br.ReadByte());
            Year = (ushort) (HexToBcd(br.ReadByte()) + 2000);
            Delka = 8;
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            var bw = new BinaryWriter(memStream);
            TimeStamp = DateTime.Now;
            bw.Write(BcdToHex(Second));
            bw.Write(BcdToHex(Minute));
            // The flags are added back into the hour byte, mirroring the masking in Deserialize.
            bw.Write((byte) (BcdToHex(Hour) + (isActiveDST ? 0x40 : 0) + (isSummerDST ? 0x80 : 0)));
            bw.Write(BcdToHex(Day));
            bw.Write(BcdToHex(Month));
            // Only Year % 100 is written and Deserialize adds 2000 back, so years outside the
            // 2000s do not round-trip.
            bw.Write(BcdToHex(Year % 100));
            return memStream;
        }

        public MemoryStream SerializeModul(MemoryStream memStream)
        {
            var bw = new BinaryWriter(memStream);
            TimeStamp = DateTime.Now;
            bw.Write(MiliSecond);
            bw.Write(BcdToHex(Second));
            bw.Write(BcdToHex(Minute));
            bw.Write(BcdToHex(Hour));
            bw.Write(BcdToHex(Day));
            bw.Write(BcdToHex(Month));
            bw.Write(BcdToHex(Year % 100));
            Delka = 8;
            return memStream;
        }

        public MemoryStream SerializeOnlyRange(MemoryStream memStream, DateTime CasOd, DateTime CasDo)
        {
            var domin = new DATETIMEFabric(CasOd);
            var domax = new DATETIMEFabric(CasDo);
            // Both bounds are exclusive; a value outside them is replaced by six zero bytes, the
            // same width Serialize writes, so the fields that follow keep their offsets.
            if (domin < this && this < domax) return Serialize(memStream);
            memStream.Write(new byte[6], 0, 6);
            return memStream;
        }

        public bool IsEmpty()
        {
            // Year 2000 counts as empty because Deserialize turns a zero year byte into 2000; the
            // hour is masked so DST bits alone do not make the value non-empty.
            var isempty = Second == 0 && Minute == 0 && (Hour & 0x3F) == 0 && Day == 0 && Month == 0 &&
                          (Year == 0 || Year == 2000);
            return isempty;
        }

        static public bool operator <(DATETIMEFabric t1, DATETIMEFabric t2)
        {
            // A null operand throws, because the property is read directly.
            return t1.TotalsMiliSeconds < t2.TotalsMiliSeconds;
        }

        static public bool operator >(DATETIMEFabric t1, DATETIMEFabric t2)
        {
            return t1.TotalsMiliSeconds > t2.TotalsMiliSeconds;
        }

        static public bool operator <(DATETIMEFabric t1, DateTime t2)
        {
            // The DateTime goes through the constructor, so its milliseconds are dropped and its
            // DST flags come from its Kind.
            return t1.TotalsMiliSeconds < new DATETIMEFabric(t2).TotalsMiliSeconds;
        }

        static public bool operator >(DATETIMEFabric t1, DateTime t2)
        {
            return t1.TotalsMiliSeconds > new DATETIMEFabric(t2).TotalsMiliSeconds;
        }

        public DATETIMEFabric AddSeconds(double value)
        {
            var dt = (DATETIMEFabric) Clone();
            // SetDateTime recomputes the DST flags from the DateTime kind, so the original flags
            // are copied back afterwards.
            dt.SetDateTime(GetDateTime().AddSeconds(value));
            dt.isActiveDST = isActiveDST;
            dt.isSummerDST = isSummerDST;
            return dt;
        }

        public DATETIMEFabric AddMinutes(double value)
        {
            return AddSeconds(value * 60);
        }

        public DATETIMEFabric AddHours(double value)
        {
            return AddSeconds(value * 60 * 60);
        }

        public DATETIMEFabric AddDays(double value)
        {
            return AddSeconds(value * 24 * 60 * 60);
        }

        public DATETIMEFabric AddMonths(int value)
        {
            var dt = (DATETIMEFabric) Clone();
            dt.SetDateTime(GetDateTime().AddMonths(value));
            dt.isActiveDST = isActiveDST;
            dt.isSummerDST = isSummerDST;
            return dt;
        }

        public DATETIMEFabric AddYears(int value)
        {
            var dt = (DATETIMEFabric) Clone();
            // The year is changed without checking the day, so 29 February moved to a non-leap
            // year makes GetDateTime return DateTime.MinValue.
            dt.Year = (ushort) (Year + value);
            return dt;
        }

        public DATETIMEFabric Normalize()
        {
            var dt = (DATETIMEFabric) Clone();
            // The clamping below edits this instance rather than the clone; in February day 30 or
            // 31 becomes 29, or 28 when Year % 4 is not zero.
            Year %= 10000;
            if (Month > 12) Month = 12;
            if (Day > 31) Day = 31;
            if (Hour > 23) Hour = 23;
            if (Minute > 59) Minute = 59;
            if (Second > 59) Second = 59;
            if (Month < 1) Month = 1;
            if (Day < 1) Day = 1;
            if (Month == 2)
            {
                if (Day > 29) Day = 29;
                if (Year%4 != 0 && (Day > 28)) Day = 28;
            }
            // The summer flag is cleared when the active flag is off.
            if (!isActiveDST) isSummerDST = false;
            IsNormalized = this != dt;
            return this;
        }

        public DateTimeKind GetKind()
        {
            return isSummerDST || isActiveDST ? DateTimeKind.Local : DateTimeKind.Utc;
        }

        public DateTime GetDateTime()
        {
            DateTime dt;
            // Out-of-range fields give DateTime.MinValue instead of an exception; the catch does
            // the same for combinations such as 30 February that pass these checks.
            if (Year == 0 || Month == 0 || Day == 0 || Month > 12 || Day > 31 || Hour > 23 ||
                Minute > 59 || Second > 59) dt = DateTime.MinValue;
            else
                try
                {
                    dt = new DateTime(Year, Month, Day, Hour, Minute, Second, GetKind());
                }
                catch
                {
                    dt = DateTime.MinValue;
                }

            return dt;
        }

        public DateTime GetDateTimeUtc()
        {
            // Summer time is undone by subtracting one hour, and the Kind stays what GetKind
            // chose.
            var dt = !isSummerDST ? GetDateTime() : GetDateTime().AddHours(-1);
            return dt;
        }

        public void SetDateTime(DateTime time)
        {
            Year = (ushort) time.Year;
            Month = (byte) time.Month;
            Day = (byte) time.Day;
            Hour = (byte) time.Hour;
            Minute = (byte) time.Minute;
            Second = (byte) time.Second;
            // Local and Unspecified kinds both set isActiveDST; MiliSecond is left unchanged.
            isActiveDST = time.Kind != DateTimeKind.Utc;
            // The summer flag also needs the active flag, so a UTC input leaves both flags false.
            isSummerDST = time.IsDaylightSavingTime() & isActiveDST;
        }

        public byte GetFlagDST()
        {
            var flag = (byte) ((isActiveDST ? 0x40 : 0) + (isSummerDST ? 0x80 : 0));
            return flag;
        }

        public void SetFlagDST(byte FlagDST)
        {
            isActiveDST = (FlagDST & 0x40) != 0;
            isSummerDST = (FlagDST & 0x80) != 0;
        }

        public ulong TotalsSeconds
        {
            get
            {
                ulong calc = 0;
                calc = (ulong) Year;
                // The fields are packed in mixed radix with 31 days per month, which keeps the
                // order of valid dates; 2000-01-01 00:00:00 gives 2000, 24001, 744032, 17856768,
                // 1071406080 and finally 64284364800.
                calc = 12*calc + Month;
                calc = 31*calc + Day;
                calc = 24*calc + Hour;
                calc = 60*calc + Minute;
                calc = 60*calc + Second;
                // A summer value is shifted back one hour so that it orders like its standard-time
                // equivalent.
                if (isSummerDST) calc -= 3600;
                return calc;
            }
        }

        public ulong TotalsMiliSeconds
        {
            get
            {
                // Within this class only DeserializeModul sets MiliSecond, so other instances
                // compare at whole seconds.
                var calc = 1000*TotalsSeconds + MiliSecond;
                return calc;
            }
        }

        /// <summary>
        /// Seconds from 1970-01-01 of GetDateTimeUtc(), its fields read as UTC (the inverse of
        /// SetPelmelioUnixTime plus the 2000 shift). Without VcetneSekund the seconds are dropped.
        /// </summary>
        public uint UnixTime(bool VcetneSekund = false)
        {
            var dt = GetDateTimeUtc();
            // Subtracting the seconds truncates to the whole minute, e.g. 12:34:56 becomes
            // 12:34:00.
            if (!VcetneSekund) dt = dt.AddSeconds(-dt.Second);
            // DateTime subtraction ignores Kind, so the fields are read as UTC whatever GetKind
            // returned.
            return (uint)(dt - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        public uint PelmelioUnixTime(bool VcetneSekund = false)
        {
            // The unsigned subtraction wraps for times before the offset instead of going
            // negative.
            var calc = UnixTime(VcetneSekund) - 946684800u;
            return calc;
        }

        public void SetPelmelioUnixTime(uint unixTimeStamp)
        {
            // The seconds are added to a UTC base and the result stays UTC, so SetDateTime leaves
            // both DST flags false.
            var dt = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTimeStamp).ToUniversalTime();
            SetDateTime(dt);
        }

        public static DATETIMEFabric Now
        {
            // DateTime.Now has Local kind, so this value gets isActiveDST.
            get { return new DATETIMEFabric(DateTime.Now); }
        }

        public static DATETIMEFabric MinValue
        {
            // MinValue and MaxValue have Unspecified kind, which SetDateTime also treats as
            // non-UTC.
            get { return new DATETIMEFabric(DateTime.MinValue); }
        }

        public static DATETIMEFabric MaxValue
        {
            get { return new DATETIMEFabric(DateTime.MaxValue); }
        }
    }
}
