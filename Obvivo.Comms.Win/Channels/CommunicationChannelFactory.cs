/*
 * Builds a communication channel from a parameters object, choosing the transport by its
 * ChannelType: a serial port, an existing TCP socket, or a recorded log file replayed from memory.
 * Each branch wraps the transport in a communication interface and then in a channel that also
 * receives the logger.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Win.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class CommunicationChannelFactory
    {
        public ICommunicationChannel Create(CommunicationChannelParamsBase channelParams, ILogger logger)
        {
            switch (channelParams.ChannelType)
            {
                case CommunicationChannelType.Rs232:
                    // The cast relies on ChannelType matching the runtime type of the parameters;
                    // a mismatch throws InvalidCastException here.
                    var rs232Params = (Rs232ChannelParams)channelParams;
                    ISerialPort serialPort = new Driver.Communication.SerialPortEx(rs232Params.PortName);
                    serialPort.BaudRate = rs232Params.BaudRate;

                    var serialCommunicationInterface = new SerialCommunicationInterface(serialPort)
                    {
                        ReadTimeout = rs232Params.ReadTimeout,
                        WriteTimeout = rs232Params.WriteTimeout
                    };

                    return new Rs232CommunicationChannel(serialCommunicationInterface, logger);

                case CommunicationChannelType.Tcp:
                    var tcpParams = (TcpChannelParams)channelParams;
                    // The socket comes ready-made from the parameters, so this branch wraps it
                    // rather than creating one.
                    var socket = tcpParams.Socket;

                    var socketCommunicationInterface = new SocketCommunicationInterface(socket)
                    {
                        ReadTimeout = tcpParams.ReadTimeout,
                        WriteTimeout = tcpParams.WriteTimeout
                    };
                    return new TcpCommunicationChannel(socketCommunicationInterface, logger);

                case CommunicationChannelType.LogFile:
                    var fileParams = (FileChannelParams)channelParams;
                    // The whole file is read into memory at once, and the interface then reads
                    // from this MemoryStream rather than from disk.
                    Stream stream = new MemoryStream(File.ReadAllBytes(fileParams.Filename));
                    var fileCommunicationInterface = new FileCommunicationInterface(fileParams.Protocol, stream);
                    return new FileCommunicationChannel(fileCommunicationInterface, logger);

                default:
                    throw new NotSupportedException("Unsupported channel type - " + channelParams.ChannelType);
            }
        }
    }
}
