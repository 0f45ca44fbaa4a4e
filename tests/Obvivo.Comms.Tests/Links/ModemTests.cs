using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Links
{
    public class ModemTests
    {
        [Fact]
        public void ModemAnswer_GetsOkToAt()
        {
            using var device = new StandIn("--modem");
            var settings = device.Settings();
            string read = "";
            // Sends AT and waits for OK, with 2 as the limit. read collects the raw answer,
            // including its line ending.
            Assert.True(device.Driver(settings).ModemAnswer("AT", "OK", ref read, 2));
            Assert.Contains("OK\r\n", read);
        }
    }
}
