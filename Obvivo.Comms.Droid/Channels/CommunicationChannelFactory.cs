/*
 * Turns channel parameters into a ready communication channel. The Rs232, Tcp and BT types all
 * take the same path: a new TcpSocket is wrapped in a SocketCommunicationInterface that gets the
 * parameters' read and write timeouts, and the result goes to a TcpCommunicationChannel along with
 * the logger. Any other type throws NotSupportedException.
 */
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using System;
using Obvivo.Comms.Droid.Communication;

namespace Obvivo.Comms.Droid.Channels
{
    public class CommunicationChannelFactory
    {
        public ICommunicationChannel Create(CommunicationChannelParamsBase channelParams, ILogger logger)
        {
            switch (channelParams.ChannelType)
            {
                case CommunicationChannelType.Rs232:
                case CommunicationChannelType.Tcp:
                case CommunicationChannelType.BT:
                    // Requires a TcpChannelParams instance; a plain base instance throws
                    // InvalidCastException here.
                    var tcpParams = (TcpChannelParams)channelParams;
                    var tcpSocket = new TcpSocket();
                    var tcpSocketCommunicationInterface = new SocketCommunicationInterface(tcpSocket) {
                        ReadTimeout = tcpParams.ReadTimeout,
                        WriteTimeout = tcpParams.WriteTimeout
                    };

                    return new TcpCommunicationChannel(tcpSocketCommunicationInterface, logger);
        

                default:
                    throw new NotSupportedException(ResourceString.GetString("SNepodporovanyKomunikacniKanal") + channelParams.ChannelType);
           }
        }
    }
}
