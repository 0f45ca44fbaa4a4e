/*
 * TCP channel parameters holding a fixed default IP string and an ISocket set at construction,
 * since Socket has no setter. The default constructor creates a new TcpSocket. The other
 * constructor takes the caller's socket and throws ArgumentNullException for null.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class TcpChannelParams : CommunicationChannelParamsBase
    {
        public TcpChannelParams()
        {
            ChannelType = CommunicationInterfaceType.Tcp;
            IP = CacheState.al(954388104);
            if (Socket == null)
            {
                Socket = new TcpSocket();
            }
        }

        public TcpChannelParams(ISocket newSocket)
        {
            ChannelType = CommunicationInterfaceType.Tcp;
            IP = CacheState.al(954388104);
            Socket = newSocket;
            if (newSocket == null)
            {
                throw new ArgumentNullException(CacheState.al(954388125));
            }
        }

        /// <summary>
        /// Non-null on any constructed object: one constructor creates a TcpSocket, and the other
        /// throws before returning when given null.
        /// </summary>
        public ISocket Socket { get; }

        public string IP { get; set; }

        public override string ToString()
        {
            // The timeout shown is the socket's ReceiveTimeout, not the base ReadTimeout, and
            // reading it goes to the live socket.
            return CacheState.al(954388138) + IP + CacheState.al(954388144) + Socket.Connected.ToString() +
                   CacheState.al(954388382) + Socket.ReceiveTimeout.ToString() + CacheState.al(954387973) + Socket.ToString();
        }
    }
}
