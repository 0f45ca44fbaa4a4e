using System.Net;
using Obvivo.Comms.Driver;
using Obvivo.Comms.Driver.Channels;
using Obvivo.Comms.Driver.Communication;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Links
{
    public class CallInTests
    {
        /// <summary>ReadDeviceCryOut cuts the frame at its first 0D byte: this needs Constants.GUIDRouterPelmelio without one.</summary>
        [Fact]
        public void AcceptedCallIn_ReadDeviceCryOut_GivesTheDevicesRegistration()
        {
            var listener = new TcpCommunicationChannel(new SocketCommunicationInterface(new TcpSocket()), null);
            int port = StandIn.FreePort();
            listener.Bind("127.0.0.1:" + port);
            listener.Listen(1);
            using var device = new StandIn("--call", "127.0.0.1:" + port, "--serial-number", "4321");
            var socket = listener.Accept();
            // The driver reuses the connection the device opened rather than dialing out itself.
            var driver = new DriverBase().Create(device.Settings(), new TcpChannelParams(socket));
            var registration = driver.ReadDeviceCryOut();
            Assert.Equal(4321u, registration.VyrobniCisloPristroje);
        }
    }
}
