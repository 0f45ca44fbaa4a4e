/*
 * Tests for the channels the driver builds from its settings. Most tests start a StandIn device,
 * take its Settings(), change typeChannel and the keys that channel reads, and check the clock
 * that Read_Time returns. Others drive UdpSocket against raw loopback sockets, or call
 * DriverBase.Create directly with settings that lack a key or name an unknown channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Driver;
using Obvivo.Comms.Driver.Communication;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Channels
{
    /// <summary>005: the channels DriverBase.Create(settings) builds from typeChannel.</summary>
    public class DriverChannelTests
    {
        /// <summary>
        /// Duration makes the gap positive, so a clock 3 s behind or 3 s ahead both pass; anything
        /// beyond 5 s fails.
        /// </summary>
        internal static void AssertClock(DateTime time) => Assert.InRange((time - DateTime.Now).Duration().TotalSeconds, 0, 5);

        [Theory]
        [InlineData("tcpip")]
        [InlineData("UdpIp")]
        public void ReadTime_OverTheNetChannels(string typeChannel)
        {
            // The device is told to listen on this port with --udp; only UdpIp points ip at it,
            // while tcpip keeps the address Settings() returns.
            int udp = StandIn.FreePort();
            using var device = new StandIn("--udp", udp.ToString());
            var settings = device.Settings();
            settings["typeChannel"] = typeChannel;
            if (typeChannel == "UdpIp") settings["ip"] = "127.0.0.1:" + udp;
            AssertClock(device.Driver(settings).Read_Time());
        }

        /// <summary>A UDP read longer than the rest of the datagram gets that rest only: no bytes of an earlier datagram, none past its buffer.</summary>
        [Theory]
        [InlineData(8)]
        [InlineData(4096)]
        public void UdpRead_GivesOnlyTheCurrentDatagram(int length)
        {
            // Port 0 lets the system pick a free loopback port, and the two datagrams are sent to
            // whatever local endpoint udp got on Connect.
            using var peer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            peer.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            using var udp = new UdpSocket();
            udp.Connect(peer.LocalEndPoint);
            peer.SendTo("ABCDEFGH"u8.ToArray(), udp.LocalEndPoint);
            peer.SendTo("XYZ"u8.ToArray(), udp.LocalEndPoint);
            // An 8-byte buffer takes exactly the first datagram, so the next Receive must start at
            // "XYZ".
            Assert.Equal(8, udp.Receive(new byte[8]));
            var buffer = new byte[length];
            Assert.Equal(3, udp.Receive(buffer));
            // Only 3 bytes are written, so with 8 the buffer is "XYZ" plus 5 zeros and with 4096
            // it is "XYZ" plus 4093 zeros.
            Assert.Equal("XYZ" + new string('\0', length - 3), Encoding.ASCII.GetString(buffer));
        }

        [Fact]
        public void UdpSend_AfterReConnect_GoesToTheNewPeer()
        {
            using var first = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            using var second = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            first.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            second.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            // With a 2-second limit, Receive throws instead of hanging if the send still goes to
            // the first peer.
            second.ReceiveTimeout = 2000;
            using var udp = new UdpSocket();
            udp.Connect(first.LocalEndPoint);
            udp.ReConnect(second.LocalEndPoint);
            udp.Send("AB"u8.ToArray());
            Assert.Equal(2, second.Receive(new byte[8]));
        }

        [SerialFact]
        public void ReadTime_OverSerial()
        {
            // The device opens end B and the driver end A, so they talk across the pair at 9600
            // baud.
            using var pty = new PtyPair();
            using var device = new StandIn("--serial", pty.B);
            var settings = device.Settings();
            settings["typeChannel"] = CommunicationInterfaceType.Serial;
            settings["com"] = pty.A;
            settings["baud"] = 9600;
            AssertClock(device.Driver(settings).Read_Time());
        }

        /// <summary>A log recorded by the stand-in, replayed from a file ("ICP") or from lines (FileSmart).</summary>
        [Theory]
        [InlineData("ICP")]
        [InlineData("FileSmart")]
        public void ReplayedLog_GivesTheRecordedClock(string typeChannel)
        {
            // The device records its exchange into this temporary file; the finally block deletes
            // it even when an assertion fails.
            string log = Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--record", log);
                var settings = device.Settings();
                var live = device.Driver(settings).Read_Time();
                AssertClock(live);
                settings["typeChannel"] = typeChannel;
                settings["fileName"] = log;
                // Both the file name and its lines are set, so ICP and FileSmart each find what
                // they read.
                settings["dataLogPositions"] = File.ReadAllLines(log);
                // The replayed clock must equal the live read exactly, not just lie within five
                // seconds of now.
                Assert.Equal(live, device.Driver(settings).Read_Time());
            }
            finally { File.Delete(log); }
        }

        [Theory]
        [InlineData("Stream", typeof(Exception))]                   // a name DriverBase has no case for
        [InlineData("IcpConData", typeof(NotSupportedException))]   // DriverBase's case, no factory case
        public void UnknownChannel_IsRefused(string typeChannel, Type error)
        {
            var settings = new Dictionary<string, object> { ["typeChannel"] = typeChannel, ["timeout"] = 1000 };
            // The exception message must name the refused channel.
            var ex = Assert.Throws(error, () => new DriverBase().Create(settings));
            Assert.Contains(typeChannel, ex.Message);
        }

        [Theory]
        [InlineData("ip", typeof(NackException))]                  // no address: the connect fails
        [InlineData("timeout", typeof(NullReferenceException))]    // unboxed as int
        public void MissingSetting_IsRefused(string key, Type error)
        {
            // Each case removes one key from an otherwise complete TcpIp setting, so the error
            // comes from that key alone.
            var settings = new Dictionary<string, object> { ["typeChannel"] = "TcpIp", ["ip"] = "127.0.0.1:1", ["timeout"] = 1000 };
            settings.Remove(key);
            Assert.Throws(error, () => new DriverBase().Create(settings));
        }
    }
}
