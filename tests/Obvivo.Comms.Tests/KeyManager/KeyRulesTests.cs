/*
 * Checks the key-store format rules in KeyManager: how the DLL version picks a CSV layout, how
 * each layout decodes a line, how hex is parsed, and how key levels map onto storage slots. Every
 * check works on in-memory strings or objects, with no files involved.
 */
using System;
using System.Linq;
using KeyManager;
using Xunit;

namespace Obvivo.Comms.Tests
{
    public class KeyRulesTests
    {
        /// <summary>
        /// For example, Values(3, "\"AB\"") gives "AB" in quotes three times, separated by commas,
        /// which stands in for a run of CSV fields.
        /// </summary>
        static string Values(int count, string value) => string.Join(",", Enumerable.Repeat(value, count));

        /// <summary>
        /// The cases sit on the layout boundaries. .36 is the last version of layout 0, .54 the
        /// last of layout 1, and .55 the first of layout 2.
        /// </summary>
        [Theory]
        [InlineData("1.0.0.36", 0)]
        [InlineData("1.0.0.54", 1)]
        [InlineData("1.0.0.55", 2)]
        public void CsvLayoutFollowsTheDllVersion(string version, byte layout)
        {
            Assert.Equal(layout, ClassCSV.GetVersion(version));
        }

        [Fact]
        public void OldCsvLayoutsRead()
        {
            // There are eight quoted hex keys. Each "0102" decodes to the bytes 1, 2, which the
            // last assertion checks on key_main.
            var keys = Values(8, "\"0102\"");
            var set = new KeyAndPassword();
            // Up to .36: no device serial; up to .54: the device serial comes last.
            ClassCSV.DecodeCSVLine("5,1.0.0.36,2010-01-02 03:04:05Z," + keys + "," + Values(51, "\"AB\"") + ";", ref set);
            Assert.Equal((5UL, 0UL, "2010-01-02 03:04:05Z", "AB"), (set.VyrC, set.DeviceVyrC, set.StoreTime, set.password_main));
            // The same set is passed by ref again, so every field the first decode filled must be
            // overwritten. The trailing 42 is parsed as DeviceVyrC.
            ClassCSV.DecodeCSVLine("6,1.0.0.54,2011-01-02 03:04:05Z," + keys + "," + Values(51, "\"CD\"") + ",42;", ref set);
            Assert.Equal((6UL, 42UL, "2011-01-02 03:04:05Z", "CD"), (set.VyrC, set.DeviceVyrC, set.StoreTime, set.password_main));
            Assert.Equal(new byte[] { 1, 2 }, set.key_main.Take(2));
        }

        [Fact]
        public void HexDecodeDropsAnOddLastDigit()
        {
            // "0A1F3" has five digits. Both decoders give 0A and 1F and discard the unpaired
            // trailing 3.
            Assert.Equal(new byte[] { 0x0A, 0x1F }, new ClassSQL("").HexDecode("0A1F3"));
            Assert.Equal(new byte[] { 0x0A, 0x1F }, ClassCSV.HexDecode2D(new[] { "0A1F3" })[0]);
        }

        [Fact]
        public void LevelMapping()
        {
            // Level n owns key n (keys[n - 1]) and, from 3 to 7, passwords[(n - 3) * 10 ..]; higher levels are emptied.
            var set = KeyStorageTests.Set(1);
            set.RemoveHigherLevel((EnumKey)5);
            Assert.True(set.IsEmptyLevel(EnumKey.PELMELIO));
            Assert.True(set.IsEmptyLevel((EnumKey)4));
            Assert.False(set.IsEmptyLevel((EnumKey)5));
            Assert.Equal(Enumerable.Repeat((byte)6, 16), set.keys[4]);
            // NONE, NO_KEY and NN_ELGAS fall outside 0..VSESIS, so any range check on that span
            // treats them as no storage level.
            Assert.All(new[] { EnumKey.NONE, EnumKey.NO_KEY, EnumKey.NN_ELGAS }, k => Assert.False(k >= 0 && k <= EnumKey.VSESIS));
        }
    }
}
