using System.IO;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Driver;
using Obvivo.Comms.Tests.Device;
using Obvivo.Comms.Win.Channels;
using Xunit;

namespace Obvivo.Comms.Tests.Links
{
    /// <summary>
    /// The constants read (6C, then the 66 pages) recorded from the stand-in (--record), then replayed without it.
    /// The clock alone is replayed in Channels/ (DriverChannelTests, WinChannelTests).
    /// </summary>
    public class ReplayTests
    {
        [Theory]
        [InlineData("ICP")]
        [InlineData("FileSmart")]
        public void ReadConstParameters_FromDriverBaseFileChannels(string typeChannel)
        {
            var file = Path.GetTempFileName();
            using var device = new StandIn("--record", file, "--serial-number", "777");
            device.Driver().Read_Const_Parameters();
            var settings = device.Settings();
            settings["typeChannel"] = typeChannel;
            settings["fileName"] = file;
            // The replay channels get both the file name and its lines as positions, taken after
            // the recording is complete.
            settings["dataLogPositions"] = File.ReadAllLines(file);
            Assert.Equal(777u, device.Driver(settings).Read_Const_Parameters().VyrobniCisloPristroje);
            File.Delete(file);
        }

        [Fact]
        public void ReadConstParameters_FromTheWinLogFileChannel()
        {
            var file = Path.GetTempFileName();
            using var device = new StandIn("--record", file, "--serial-number", "777");
            device.Driver().Read_Const_Parameters();
            // The communication protocol is built from the PelmelioII device settings. The Win
            // file channel can then decode the recorded frames.
            var protocol = new DeviceDriverFactory().CreateCommunicationProtocol(new DriverBase().CreatePelmelioIIDevice(device.Settings()));
            var channel = new CommunicationChannelFactory().Create(new FileChannelParams(protocol, file), null);
            Assert.Equal(777u, device.DriverOver(channel).Read_Const_Parameters().VyrobniCisloPristroje);
            File.Delete(file);
        }
    }
}
