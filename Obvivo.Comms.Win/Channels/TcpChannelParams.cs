/*
 * Holds the parameters for a TCP channel, including the socket to use. The parameterless
 * constructor creates a new TcpSocket. The other constructor uses the given socket and throws
 * ArgumentNullException for null.
 */
using System;
using Obvivo.Comms.Win.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class TcpChannelParams : CommunicationChannelParamsBase
    {
        public ISocket Socket { get; }

        public TcpChannelParams()
        {
            this.ChannelType = CommunicationChannelType.Tcp;
			if (Socket == null) Socket = new TcpSocket();
        }

        public TcpChannelParams(ISocket socket)
        {
            this.ChannelType = CommunicationChannelType.Tcp;
            this.Socket = socket;
			if (socket == null) throw new ArgumentNullException("socket");
        }
    }
}
