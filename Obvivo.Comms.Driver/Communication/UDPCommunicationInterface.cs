/*
 * Reuses all of SocketCommunicationInterface's behaviour and differs only in reporting the UDP
 * interface type through its Type property.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Communication
{
    public class UDPCommunicationInterface : SocketCommunicationInterface
    {
        public UDPCommunicationInterface(ISocket socket)
            : base(socket)
        {
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            this.socket = socket;
            MaxReadBytesInDiscardInBuffer = 1024;
        }

        public new CommunicationInterfaceType Type
        {
            get { return CommunicationInterfaceType.UDP_COMMUNICATION_INTERFACE; }
        }
    }
}
