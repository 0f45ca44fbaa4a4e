/*
 * Reads the device clock through a driver over two Droid channels, each talking to a StandIn
 * device. The TCP channel comes from CommunicationChannelFactory and connects to the StandIn's
 * local port. The USB-serial channel runs a SerialPortUsbSerialDriver on one end of a PtyPair, and
 * the StandIn serves the other end. The serial test also checks the line settings that Connect
 * applied to the port.
 */
using System.IO.Ports;
using Geovap.Ave.Droid.UsbSerialLibrary.Core;
using Obvivo.Comms.Droid.Channels;
using Obvivo.Comms.Droid.Communication;
using Obvivo.Comms.Tests.Device;
using Xunit;
using static Obvivo.Comms.Tests.Channels.DriverChannelTests;

namespace Obvivo.Comms.Tests.Channels
{
    /// <summary>002: the Droid factory's TCP channel and the USB-serial channel, under a driver reading the device clock.</summary>
    public class DroidChannelTests
    {
        [Fact]
        public void Tcp_ReadsTheDeviceClock()
        {
            using var device = new StandIn();
            // The cast fails, and with it the test, if the factory does not build a
            // TcpCommunicationChannel from TCP parameters.
            var channel = (TcpCommunicationChannel)new CommunicationChannelFactory().Create(new TcpChannelParams { ReadTimeout = 2000 }, null);
            channel.Connect("127.0.0.1:" + device.Port);
            AssertClock(device.DriverOver(channel).Read_Time());
        }

        [SerialFact]
        public void UsbSerial_AppliesTheLineAndReadsTheDeviceClock()
        {
            using var pty = new PtyPair();
            using var device = new StandIn("--serial", pty.B);
            var usb = new SerialPortUsbSerialDriver(pty.A);
            // The same SerialPortUsbSerialDriver is given to both the interface and the channel,
            // so the port that Connect configures is the one asserted below.
            var channel = new UsbSerialCommunicationChannel(new UsbSerialCommunicationInterface(usb) { ReadTimeout = 2000 }, usb, 19200, null);
            channel.Connect();
            // Connect must set the 19200 baud passed to the channel, 8 data bits, one stop bit and
            // no parity, and raise DTR and RTS. The pty only has modem lines under the ptymodem
            // shim, which SerialFact requires.
            Assert.Equal((19200, 8, StopBits.One, Parity.None, true, true),
                (usb.Port.BaudRate, usb.Port.DataBits, usb.Port.StopBits, usb.Port.Parity, usb.Port.DtrEnable, usb.Port.RtsEnable));
            AssertClock(device.DriverOver(channel).Read_Time());
        }
    }
}
