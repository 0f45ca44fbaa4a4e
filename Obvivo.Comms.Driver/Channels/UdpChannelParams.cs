/*
 * UDP channel parameters that mirror the TCP ones but create a UdpSocket by default. When a socket
 * is supplied, IP comes from its underlying socket's local endpoint text. A null socket throws
 * ArgumentNullException.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class UdpChannelParams : CommunicationChannelParamsBase
    {
        public UdpChannelParams()
        {
            ChannelType = CommunicationInterfaceType.Udp;
            IP = CacheState.al(954388104);
            if (Socket == null)
            {
                Socket = new UdpSocket();
            }
        }

        public UdpChannelParams(ISocket newSocket)
        {
            ChannelType = CommunicationInterfaceType.Udp;
            Socket = newSocket;
            // Any null link in the chain, the wrapper, its socket or the endpoint, falls back to
            // the fixed default string. The TCP constructor always uses that default instead; IP
            // remains settable afterwards either way.
            IP = newSocket?.Socket?.LocalEndPoint?.ToString() ?? CacheState.al(954388104);
            if (newSocket == null)
            {
                throw new ArgumentNullException(CacheState.al(954387487));
            }
        }

        public ISocket Socket { get; }

        public string IP { get; set; }

        public override string ToString()
        {
            // This reads the socket's ReceiveTimeout and Connected live. Socket is non-null after
            // any successful construction, so these calls have an object to read from.
            return CacheState.al(954388138) + IP + CacheState.al(954388144) + Socket.Connected.ToString() +
                   CacheState.al(954387492) + Socket.ReceiveTimeout.ToString() + CacheState.al(954387973) + Socket.ToString();
        }
    }
}
