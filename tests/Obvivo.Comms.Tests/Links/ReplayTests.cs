using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Driver;
using Obvivo.Comms.Tests.Device;
using Obvivo.Comms.Win.Channels;
using Xunit;

namespace Obvivo.Comms.Tests.Links
{
    /// <summary>The clock and constants read from the stand-in and recorded (--record), then replayed without it.</summary>
    public class ReplayTests
    {
        static DateTime Record(StandIn device)
        {
            var live = device.Driver();
            var time = live.Read_Time();
            live.Read_Const_Parameters();
            return time;
        }

        static void AssertReplays(IDeviceDriver replay, DateTime time)
        {
            Assert.Equal(time, replay.Read_Time());
            Assert.Equal(777u, replay.Read_Const_Parameters().VyrobniCisloPristroje);
        }

        [Theory]
        [InlineData("ICP")]
        [InlineData(CommunicationInterfaceType.FileSmart)]
        public void DriverBaseFileChannels_ReplayTimeAndConstants(object typeChannel)
        {
            var file = Path.GetTempFileName();
            using var device = new StandIn("--record", file, "--serial-number", "777");
            var time = Record(device);
            var settings = device.Settings();
            settings["typeChannel"] = typeChannel;
            settings["fileName"] = file;
            settings["dataLogPositions"] = File.ReadAllLines(file);
            AssertReplays(device.Driver(settings), time);
            File.Delete(file);
        }

        [Fact]
        public void WinLogFileChannel_ReplaysTimeAndConstants()
        {
            var file = Path.GetTempFileName();
            using var device = new StandIn("--record", file, "--serial-number", "777");
            var time = Record(device);
            var pelmelioIIDevice = new DriverBase().CreatePelmelioIIDevice(device.Settings());
            var channel = new CommunicationChannelFactory().Create(
                new FileChannelParams(new DeviceDriverFactory().CreateCommunicationProtocol(pelmelioIIDevice), file), null);
            var replay = new DeviceDriverFactory().Create(pelmelioIIDevice, channel, null, (s, e) => Obvivo.Comms.Core.DataFabric.PARAM.EventReturn.StillYes);
            AssertReplays(replay, time);
            File.Delete(file);
        }
    }
}
