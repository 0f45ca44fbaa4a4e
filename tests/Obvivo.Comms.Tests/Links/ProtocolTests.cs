using System;
using Obvivo.Comms.Core;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Links
{
    /// <summary>The clock read through DriverBase with protocolType set, the stand-in framing its answers as that protocol does.</summary>
    public class ProtocolTests
    {
        static DateTime ReadTime(Enums.PROTOCOLS protocol)
        {
            using var device = new StandIn("--protocol", protocol.ToString());
            var settings = device.Settings();
            settings["protocolType"] = protocol;
            settings["raiseException"] = true;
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
            Assert.InRange((ReadTime(protocol) - DateTime.Now).Duration().TotalSeconds, 0, 5);
        }
    }
}
