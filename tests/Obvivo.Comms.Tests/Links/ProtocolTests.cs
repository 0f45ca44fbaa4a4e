using System;
using System.IO;
using Obvivo.Comms.Core;
using Obvivo.Comms.Tests.Device;
using Xunit;
using static Obvivo.Comms.Tests.Channels.DriverChannelTests;

namespace Obvivo.Comms.Tests.Links
{
    /// <summary>The clock read through DriverBase with protocolType set, the stand-in framing its answers as that protocol does.</summary>
    public class ProtocolTests
    {
        static DateTime ReadTime(Enums.PROTOCOLS protocol, string framing = null, string record = null, int timeout = 2000)
        {
            using var device = record == null ? new StandIn("--protocol", framing ?? protocol.ToString())
                : new StandIn("--protocol", framing ?? protocol.ToString(), "--record", record);
            var settings = device.Settings();
            settings["protocolType"] = protocol;
            settings["raiseException"] = true;
            settings["timeout"] = timeout;
            return device.Driver(settings).Read_Time();
        }

        [Theory]
        [InlineData(Enums.PROTOCOLS.MODBUS)]
        [InlineData(Enums.PROTOCOLS.MODBUS_IGD)]
        [InlineData(Enums.PROTOCOLS.MODBUS_TCP)]
        [InlineData(Enums.PROTOCOLS.M900)]
        [InlineData(Enums.PROTOCOLS.GAZ_MODEM)]
        [InlineData(Enums.PROTOCOLS.DSFG)]
        public void ReadTime_OverTheProtocolsFraming(Enums.PROTOCOLS protocol)
        {
            AssertClock(ReadTime(protocol));
        }

        /// <summary>
        /// QMD packs nothing, so no request reaches the device. CTR's frame has no length field, while the reading
        /// rules the command-data factory gives CTR wait for one: each answer stays incomplete. Both time out
        /// (4 tries: MaxReadingErrorsCountInLine 3).
        /// </summary>
        [Theory]
        [InlineData(Enums.PROTOCOLS.QMD, "PELMELIO", 0)]
        [InlineData(Enums.PROTOCOLS.CTR, "CTR", 8)]
        public void ReadTime_TimesOut(Enums.PROTOCOLS protocol, string framing, int framesExchanged)
        {
            var record = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Throws<Exception>(() => ReadTime(protocol, framing, record, 300));
            Assert.Equal(framesExchanged, File.Exists(record) ? File.ReadAllLines(record).Length : 0);
            File.Delete(record);
        }

        /// <summary>DLMS associates and reads the meter serial, then needs the key derived from it, which the repo does not hold.</summary>
        [Fact]
        public void ReadTime_Dlms_StopsAtTheKeyDerivation()
        {
            Assert.Throws<NotSupportedException>(() => ReadTime(Enums.PROTOCOLS.DLMS));
        }
    }
}
