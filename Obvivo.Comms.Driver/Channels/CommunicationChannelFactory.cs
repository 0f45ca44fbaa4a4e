/*
 * Builds a channel from a parameter object by switching on its ChannelType. Each case casts the
 * parameters to the matching subclass, configures a new interface from them and wraps it in a
 * channel that receives the logger. The cast follows ChannelType, not the runtime type, so a
 * parameter object whose class and ChannelType disagree fails with InvalidCastException. Any type
 * without a case throws NotSupportedException, with the type name appended to a resource message.
 */
using System;
using System.IO;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class CommunicationChannelFactory
    {
        public ICommunicationChannel Create(CommunicationChannelParamsBase channelParams, ILogger logger)
        {
            ICommunicationChannel channel;

            switch (channelParams.ChannelType)
            {
                case CommunicationInterfaceType.Serial:
                    // Serial is the only case that copies a port name and baud rate; like the
                    // socket cases, it also copies both timeouts.
                    var serialParams = (SerialChannelParams)channelParams;
                    var serialInterface = new SerialCommunicationInterface
                    {
                        PortName = serialParams.PortName,
                        BaudRate = serialParams.BaudRate,
                        ReadTimeout = serialParams.ReadTimeout,
                        WriteTimeout = serialParams.WriteTimeout
                    };
                    channel = new SerialCommunicationChannel(serialInterface, logger);
                    break;

                case CommunicationInterfaceType.Bluetooth:
                    // Plain Bluetooth reads only the base timeouts, so it needs no cast, and any
                    // parameter object can carry this type.
                    var bluetoothInterface = new BluetoothCommunicationInterface
                    {
                        ReadTimeout = channelParams.ReadTimeout,
                        WriteTimeout = channelParams.WriteTimeout
                    };
                    channel = new BluetoothCommunicationChannel(bluetoothInterface, logger);
                    break;

                case CommunicationInterfaceType.BluetoothLE:
                    var bluetoothParams = (BluetoothChannelParams)channelParams;
                    var bleInterface = new BluetoothLECommunicationInterface
                    {
                        OptoName = bluetoothParams.OptoName,
                        ReadTimeout = bluetoothParams.ReadTimeout,
                        WriteTimeout = bluetoothParams.WriteTimeout
                    };
                    channel = new BluetoothCommunicationChannel(bleInterface, logger);
                    break;

                case CommunicationInterfaceType.Tcp:
                    var tcpParams = (TcpChannelParams)channelParams;
                    // The interface uses whatever socket the parameters hold: either one the
                    // caller supplied or the one the parameters' default constructor created.
                    ISocket tcpSocket = tcpParams.Socket;
                    var tcpInterface = new SocketCommunicationInterface(tcpSocket)
                    {
                        IP = tcpParams.IP,
                        ReadTimeout = tcpParams.ReadTimeout,
                        WriteTimeout = tcpParams.WriteTimeout
                    };
                    channel = new TcpCommunicationChannel(tcpInterface, logger);
                    break;

                case CommunicationInterfaceType.Udp:
                    var udpParams = (UdpChannelParams)channelParams;
                    ISocket udpSocket = udpParams.Socket;
                    // The UDP interface is wrapped in the same channel class as TCP, so both share
                    // that channel's connect and disconnect handling.
                    var udpInterface = new UDPCommunicationInterface(udpSocket)
                    {
                        IP = udpParams.IP,
                        ReadTimeout = udpParams.ReadTimeout,
                        WriteTimeout = udpParams.WriteTimeout
                    };
                    channel = new TcpCommunicationChannel(udpInterface, logger);
                    break;

                case CommunicationInterfaceType.File:
                    var fileParams = (FileChannelParams)channelParams;
                    // The whole file is read into memory here, at creation. A missing or
                    // unreadable file therefore throws from File.ReadAllBytes before any Connect,
                    // and later reads come from the MemoryStream, not the disk.
                    Stream fileStream = new MemoryStream(File.ReadAllBytes(fileParams.Filename));
                    var fileInterface = new FileCommunicationInterface(fileParams.Protocol, fileStream);
                    channel = new FileCommunicationChannel(fileInterface, logger);
                    break;

                case CommunicationInterfaceType.FileRecord:
                    var recordParams = (FileChannelParams)channelParams;
                    // FileRecord builds the interface from the protocol alone, with no stream;
                    // Filename is not read in this case.
                    var recordInterface = new FileCommunicationInterface(recordParams.Protocol);
                    channel = new FileCommunicationChannel(recordInterface, logger);
                    break;

                default:
                    throw new NotSupportedException(ResourceString.GetString(CacheState.al(954388330)) + channelParams.ChannelType.ToString());
            }

            return channel;
        }
    }
}
