/*
 * Builds frames through the same factories the driver uses and checks each protocol's packing,
 * unpacking, direction detection and CRC checks. Build pairs a protocol chosen from the device's
 * ProtocolType with a ReadTime6C request over a fixed payload. The tests pack that request, unpack
 * it back, and corrupt bytes to provoke errors. The PELMELIO II tests compare against a frame put
 * together by hand with Escape, and one sends a frame over a loopback TCP socket to check that the
 * reader stops at the right terminator. DSFG, Modbus time and DLMS cases cover the other framings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Security;
using Obvivo.Comms.Driver.Channels;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    /// <summary>Frames as the driver makes them: the protocol from DeviceDriverFactory, the request from PelmelioIIRequestFactory.</summary>
    public class ProtocolTests
    {
        // 0x03 before a reserved byte, the three reserved bytes, a begin byte and an answer code
        static readonly byte[] Payload = { 0x03, 0x0D, 0x1B, 0x8D, 0x02, 0x86 };

        /// <summary>
        /// With address 0x1B0D and port 2, the header carries the escapable bytes 0x0D and 0x1B, as
        /// the payload does. When data is null the shared Payload is used.
        /// </summary>
        static (ICommunicationProtocol, PelmelioIIRequestBase) Build(Enums.PROTOCOLS type, byte[] data = null)
        {
            var device = new PelmelioIIDevice { ProtocolType = type, Address = 0x1B0D, Port = 2 };
            var protocol = new DeviceDriverFactory().CreateCommunicationProtocol(device);
            return (protocol, new PelmelioIIRequestFactory(device, null).CreatePelmelioIIProtocol(data ?? Payload, PacketGroup.ReadTime6C));
        }

        [Theory]
        [InlineData(Enums.PROTOCOLS.MODBUS, true)]
        [InlineData(Enums.PROTOCOLS.MODBUS_IGD, true)]
        [InlineData(Enums.PROTOCOLS.MODBUS_TCP, false)]
        [InlineData(Enums.PROTOCOLS.M900, true)]
        [InlineData(Enums.PROTOCOLS.GAZ_MODEM, true)]
        [InlineData(Enums.PROTOCOLS.CTR, true)]
        public void Frame_RoundTrips_AndCrcCatchesACorruptByte(Enums.PROTOCOLS type, bool crc)
        {
            var (protocol, request) = Build(type);
            var frame = protocol.PackToProtocolPacket(request);
            // A clone is unpacked so that frame stays exactly as packed for the later
            // packet-group, direction and CRC checks.
            var back = protocol.UnpackFromProtocolPacket((byte[])frame.Clone(), PacketGroup.ReadTime6C);
            Assert.Equal(Payload, back.Take(Payload.Length));
            Assert.All(back.Skip(Payload.Length), b => Assert.Equal(0, b));   // CTR pads its data to 128 bytes
            // Unpacking with a packet group other than the one the frame was packed with must
            // throw, so the group is checked on unpack.
            Assert.Throws<Exception>(() => protocol.UnpackFromProtocolPacket(frame, PacketGroup.ReadTime6C + 1));
            Assert.False(protocol.IsPacketRead(frame));                          // the log's direction: 84 is written, 86 read
            var answer = (byte[])frame.Clone();
            // The byte just before PacketGroupIndex is the direction byte. Setting it to 0x86
            // turns the outgoing request into the shape of a device answer.
            answer[protocol.PacketGroupIndex - 1] = 0x86;
            Assert.True(protocol.IsPacketRead(answer));
            // MODBUS_TCP is the only case passed with crc false, so no corruption check is made
            // for it.
            if (crc)
            {
                // Flipping bit 6 of the sixth byte from the end must make the unpack throw for
                // every protocol tested here.
                frame[frame.Length - 6] ^= 0x40;
                Assert.Throws<Exception>(() => protocol.UnpackFromProtocolPacket(frame, PacketGroup.ReadTime6C));
            }
        }

        /// <summary>
        /// Rebuilds the wire form by hand: each 0x0D, 0x1B or 0x8D gets a 0x03 before it, and one
        /// unescaped 0x0D closes the frame. For example, 02 0D becomes 02 03 0D 0D.
        /// </summary>
        static List<byte> Escape(IEnumerable<byte> d)
        {
            var e = new List<byte>();
            foreach (var b in d)
            {
                if (b == 0x0D || b == 0x1B || b == 0x8D) e.Add(0x03);
                e.Add(b);
            }
            e.Add(0x0D);
            return e;
        }

        [Fact]
        public void PelmelioII_EscapesAfterTheCrc_AndUnpacksTheAnswer()
        {
            var (protocol, request) = Build(Enums.PROTOCOLS.PELMELIO);
            var bare = protocol.PackToProtocolPacket(request, true);               // the tunnel's inner frame: no CRC, no escaping
            // The header is twelve bytes: 0x02, 0xFE, the request code 0x84, the group 0x6C, then
            // the address 0x1B0D low byte first at indices 6 and 7, and port 2 at index 8. The
            // payload follows unchanged.
            Assert.Equal(new byte[] { 0x02, 0xFE, 0x84, 0x6C, 21, 0, 0x0D, 0x1B, 2, 0, 0, 0 }, bare.Take(12));
            Assert.Equal(Payload, bare.Skip(12));
            var crc = new PelmelioIIProtocolCrcVerifier();
            // The CRC is appended to the bare frame before escaping, so CRC bytes equal to 0x0D,
            // 0x1B or 0x8D are escaped too.
            Assert.Equal(Escape(bare.Concat(crc.CreateCrc(bare))), protocol.PackToProtocolPacket(request));
            Assert.False(protocol.IsPacketRead(bare));

            var answer = (byte[])bare.Clone();
            // Index 2 is the direction byte in the bare frame, so 0x86 marks it as an answer.
            answer[2] = 0x86;
            Assert.Equal(Payload, protocol.UnpackFromProtocolPacket(answer, PacketGroup.ReadTime6C, true));
            var wire = Escape(answer.Concat(crc.CreateCrc(answer))).ToArray();
            Assert.Equal(Payload, protocol.UnpackFromProtocolPacket(wire, PacketGroup.ReadTime6C));
            Assert.True(protocol.IsPacketRead(wire));
            // The escapes before 0x0D and 0x1B in the header push the payload start to index 14.
            // Its first byte 0x03 becomes 0x43, and the CRC check must reject the frame.
            wire[14] ^= 0x40;
            Assert.Throws<Exception>(() => protocol.UnpackFromProtocolPacket(wire, PacketGroup.ReadTime6C));
        }

        /// <summary>The reader ends a PELMELIO II frame at its first unescaped 0D, read over a TCP channel as the driver reads it:
        /// an escaped 0D inside (03 0D), a last CRC byte 0D (03 0D 0D) or 03 (03 0D). The payload's second byte is searched for the CRC.</summary>
        [Theory]
        [InlineData(null)]
        [InlineData((byte)0x0D)]
        [InlineData((byte)0x03)]
        public void Reader_TakesAPelmelioFrameWhole(byte? lastCrcByte)
        {
            ICommunicationProtocol protocol = null;
            PelmelioIIRequestBase request = null;
            // Tries payloads 0D b for b = 0, 1, 2 and so on, until the third CRC byte of the bare
            // frame is the wanted one. That is 0x0D or 0x03 for those cases, and anything but
            // those two for the null case.
            for (int b = 0; request == null; b++)
            {
                var (p, r) = Build(Enums.PROTOCOLS.PELMELIO, new byte[] { 0x0D, (byte)b });
                // CreateCrc gives the CRC bytes; index 2 is the last one, which on the wire sits
                // just before the closing 0x0D.
                byte c3 = new PelmelioIIProtocolCrcVerifier().CreateCrc(p.PackToProtocolPacket(r, true))[2];
                if (lastCrcByte == null ? c3 != 0x03 && c3 != 0x0D : c3 == lastCrcByte) (protocol, request) = (p, r);
            }
            var frame = protocol.PackToProtocolPacket(request);
            // Port 0 lets the system choose a free loopback port, which the channel then reads
            // back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var channel = new CommunicationChannelFactory().Create(new TcpChannelParams { IP = listener.LocalEndpoint.ToString(), ReadTimeout = 1000, WriteTimeout = 1000 }, null);
            channel.Connect();
            using (var device = listener.AcceptSocket())
            {
                // The whole frame is sent before reading starts, so the reader must find the end
                // from the unescaped 0x0D rather than from a pause in the stream.
                device.Send(frame);
                var executor = new CommunicationCommandExecutor(channel, null);
                var commandData = new PelmelioIICommandDataFactory(protocol, new PelmelioIIDevice()).CreateCommandData(request, PacketGroup.ReadTime6C);
                // The read goes through the command data and read controller the driver uses. The
                // frame must come back byte for byte, neither cut at an escaped 0x0D nor extended
                // past its end.
                Assert.Equal(frame, executor.Read(new ReadDataControllerFactory().Create(commandData, executor)));
            }
            channel.Disconnect();
            listener.Stop();
        }

        [Fact]
        public void Dsfg_LoginGoesOutAsBareText()
        {
            var (protocol, request) = Build(Enums.PROTOCOLS.DSFG, Encoding.ASCII.GetBytes("CONN01"));
            var frame = protocol.PackToProtocolPacket(request);
            // For DSFG the request bytes go out as plain text between STX (0x02) and ETX (0x03),
            // and unpacking strips those two bytes again.
            Assert.Equal("\u0002CONN01\u0003", Encoding.ASCII.GetString(frame));
            Assert.Equal("CONN01", Encoding.ASCII.GetString(protocol.UnpackFromProtocolPacket(frame, PacketGroup.None)));
        }
        /// <summary>The Modbus time holds hundredths of a second in BCD: 670 ms goes out as 0x67.</summary>
        [Fact]
        public void ModbusTime_PacksHundredths()
        {
            // 670 ms is 67 hundredths of a second, which in BCD is the byte 0x67. The two
            // converters put it at index 0 and index 1 respectively.
            var time = new DateTime(2024, 5, 6, 7, 8, 9, 670);
            Assert.Equal(0x67, PelmelioConvert.DateTimeToModbus(time)[0]);
            Assert.Equal(0x67, PelmelioConvert.ProhodDateTimeToModbus(time)[1]);
        }
        /// <summary>DLMS: the (stand-in) Gurux client builds whole frames; they go out and come back unchanged, the APDU tag tells the direction.</summary>
        [Theory]
        [InlineData(Gurux.DLMS.Enums.InterfaceType.HDLC, new byte[] { 0x7E, 0xA0, 0x03, 0x73, 0x7E })]
        [InlineData(Gurux.DLMS.Enums.InterfaceType.WRAPPER, new byte[] { 0, 1, 0, 1, 0, 0x10, 0, 2, 0x61, 0 })]
        public void Dlms_PassesClientFramesThrough(Gurux.DLMS.Enums.InterfaceType link, byte[] answer)
        {
            var device = new PelmelioIIDevice { ProtocolType = Enums.PROTOCOLS.DLMS };
            // The cast confirms that the factory returns a DLMSProtocol for DLMS devices, which
            // exposes the Client used below.
            var protocol = (DLMSProtocol)new DeviceDriverFactory().CreateCommunicationProtocol(device);
            protocol.Client.InterfaceType = link;
            // The first frame of the association request must pass through packing unchanged and
            // read as outgoing.
            var aarq = protocol.Client.AARQRequest()[0];
            Assert.Equal(aarq, protocol.PackToProtocolPacket(new PelmelioIIRequestBase(aarq)));
            Assert.False(protocol.IsPacketRead(aarq));
            // Each answer is an incoming frame for its link type. It must be recognised as read
            // and unpack to itself.
            Assert.True(protocol.IsPacketRead(answer));
            Assert.Equal(answer, protocol.UnpackFromProtocolPacket(answer, PacketGroup.None));
        }
    }
}
