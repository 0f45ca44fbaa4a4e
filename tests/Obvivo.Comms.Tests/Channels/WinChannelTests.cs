/*
 * Checks the Win CommunicationChannelFactory's TCP, log-file and RS-232 channels by reading the
 * device clock through a driver over each one, against a StandIn device. The log-file test first
 * reads the clock live while the StandIn records the exchange to a temporary file. It then builds
 * the PelmelioII protocol from the StandIn's settings and replays the file through a file channel,
 * expecting the same time. The RS-232 test runs only under SerialFact, on a PtyPair whose other
 * end the StandIn serves.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Driver;
using Obvivo.Comms.Tests.Device;
using Obvivo.Comms.Win.Channels;
using Xunit;
using static Obvivo.Comms.Tests.Channels.DriverChannelTests;

namespace Obvivo.Comms.Tests.Channels
{
    /// <summary>001: the Win factory's channels under a driver from DeviceDriverFactory.Create(device, channel, logger).</summary>
    public class WinChannelTests
    {
        [Fact]
        public void Tcp_ReadsTheDeviceClock()
        {
            using var device = new StandIn();
            var channel = (TcpCommunicationChannel)new CommunicationChannelFactory().Create(new TcpChannelParams { ReadTimeout = 2000 }, null);
            channel.Connect("127.0.0.1:" + device.Port);
            AssertClock(device.DriverOver(channel).Read_Time());
        }

        [Fact]
        public void LogFile_ReplaysTheRecordedClock()
        {
            string log = Path.GetTempFileName();
            // The log is deleted in finally, so a failing assertion still leaves no temporary file
            // behind.
            try
            {
                using var device = new StandIn("--record", log);
                var live = device.Driver().Read_Time();
                AssertClock(live);
                var protocol = new DeviceDriverFactory().CreateCommunicationProtocol(new DriverBase().CreatePelmelioIIDevice(device.Settings()));
                var channel = new CommunicationChannelFactory().Create(new FileChannelParams(protocol, log), null);
                // Comparing with the live value, rather than just checking for a plausible clock,
                // shows that the file channel returned the recorded reply.
                Assert.Equal(live, device.DriverOver(channel).Read_Time());
            }
            finally { File.Delete(log); }
        }

        [SerialFact]
        public void Rs232_ReadsTheDeviceClock()
        {
            using var pty = new PtyPair();
            using var device = new StandIn("--serial", pty.B);
            var channel = new CommunicationChannelFactory().Create(new Rs232ChannelParams { PortName = pty.A, ReadTimeout = 2000 }, null);
            channel.Connect();
            AssertClock(device.DriverOver(channel).Read_Time());
        }
    }
}
