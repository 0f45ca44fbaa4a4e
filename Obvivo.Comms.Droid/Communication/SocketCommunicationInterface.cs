/*
 * Adapts an ISocket to the general communication interface that channels use. Timeouts and NoDelay
 * pass straight through to the socket, while serial-line settings are only stored and several
 * members return fixed values or do nothing. Connect remembers its endpoint so that ReConnect can
 * rebuild the socket and reach the same host, and Set replaces the wrapped Socket and forgets that
 * endpoint. Reads return fresh arrays filled by single receive calls. Disconnect drains pending
 * input, capped by MaxReadBytesInDiscardInBuffer, before shutting the socket down.
 */
using Obvivo.Comms.Core;
using System;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Droid.Communication
{
    /// <summary>
    /// Socket rozhraní komunikace.
    /// </summary>
    public class SocketCommunicationInterface : ICommunicationInterface
    {
        /// <summary>
        /// Socket.
        /// </summary>
        protected readonly ISocket socket;
        
        /// <summary>
        /// Error code of the SocketException thrown when a receive yields no bytes.
        /// </summary>
        protected const Int32 WSAETIMEDOUT = 10060;

        /// <summary>
        /// Maximum number of bytes in a packet
        /// </summary>
        public int MaxPacketLength { get; set; }


        public SocketCommunicationInterface(ISocket socket)
        {
            if (socket == null)
                throw new ArgumentNullException("socket");

            this.socket = socket;
            // Caps how many bytes one DiscardInBuffer call reads.
            MaxReadBytesInDiscardInBuffer = 1024;
        }
        public CommunicationInterfaceType Type
        {
            // Reported as Tcp whatever socket is wrapped.
            get { return CommunicationInterfaceType.Tcp; }
        }

        public virtual Boolean Connected
        {
            get
            {
                return socket.Connected;
            }
        }

        public Int32 ReadTimeout
        {
            get
            {
                return socket.ReceiveTimeout;
            }
            set
            {
                socket.ReceiveTimeout = value;
            }
        }

        public Int32 WriteTimeout
        {
            get
            {
                return socket.SendTimeout;
            }
            set
            {
                socket.SendTimeout = value;
            }
        }

        public Boolean NoDelay
        {
            get
            {
                return socket.NoDelay;
            }
            set
            {
                socket.NoDelay = value;
            }

        }

        #region Nevyužité vlastnosti ICommunicationInterface
        public Parity Parity { get; set; }
        public Int32 DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public Int32 BaudRate { get; set; }
        #endregion
        #region Dummy vlastnosti
        public virtual Int32 BytesToRead { get { return socket.Available; } }
        public Int32 BytesToWrite { get { return 0; } }
        public Boolean CDHoldingAvailable { get { return false; } }
        public Boolean CDHolding { get { return false; } }
        public Boolean CanBlockAnswer { get { return false; } }
        #endregion

        public int MaxReadBytesInDiscardInBuffer { get; set; }

        private EndPoint lastEndPoint;
        #region public Interface

        public virtual void Connect(System.Object connectionArgs)
        {
            // Arguments that are not an EndPoint become null here and are passed on as null;
            // TcpSocket then throws ArgumentNullException.
            lastEndPoint = connectionArgs as EndPoint;
            socket.Connect(lastEndPoint);
        }

        public virtual void ReConnect()
        {
            // Reconnects on a fresh socket to the endpoint last passed to Connect, or else to the
            // RemoteEndPoint of the current socket.
            if (!socket.Socket.Connected)
            {
                // The endpoint is read before ResetSocket because the fresh socket has no remote
                // endpoint yet.
                EndPoint endPoint = lastEndPoint ?? socket.Socket.RemoteEndPoint;
                ResetSocket();
                socket.Connect(endPoint);
            }
        }

        public virtual void Disconnect()
        {
            // Errors while draining are swallowed so that Shutdown and Close still run.
            SafetyDiscardInBuffer();
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }

        private void SafetyDiscardInBuffer()
        {
            try
            {
                DiscardInBuffer();
            }
            catch
            {
            }
        }

        public Int32 ReadByte()
        {
            Byte[] readBytes = SafetyReadBytes(1);
            return readBytes[0];
        }

        /// <summary>
        /// offset is ignored; the result is a new array of count bytes.
        /// </summary>
        public virtual Byte[] Read(Int32 offset, Int32 count)
        {
            return SafetyReadBytes(count);
        }

        protected virtual Byte[] SafetyReadBytes(Int32 length)
        {
            Byte[] buffer = new Byte[length];
            if(socket.Receive(buffer) == 0)
            {
                // Nastal timeout
                throw new SocketException(WSAETIMEDOUT);
            }
            return buffer;
        }

        public virtual void Write(Byte[] buffer, Int32 offset, Int32 count)
        {
            // Only count bytes starting at offset are sent.
            Byte[] segment = new Byte[count];
            Buffer.BlockCopy(buffer, offset, segment, 0, count);
            socket.Send(segment);
        }

        public void DiscardInBuffer()
        {
            int bytesReadInThisMethod = 0;
            // Example: with 3000 bytes pending and the default cap of 1024, one call reads 1024
            // bytes one at a time and leaves 1976 for later.
            while (socket.Available > 0)
            {
                if (bytesReadInThisMethod >= MaxReadBytesInDiscardInBuffer)
                    break;
                // Each byte goes through SafetyReadBytes, so a zero-byte receive throws;
                // SafetyDiscardInBuffer absorbs that exception during Disconnect.
                ReadByte();
                bytesReadInThisMethod++;
            }
        }

        public void DiscardOutBuffer()
        {
        }

        public void BlockAnswer()
        {
        }

        public void UnblockAnswer()
        {
        }

        public virtual void Set(System.Object communicationComponent)
        {
            // Clearing the stored endpoint makes ReConnect fall back to the new socket's remote
            // endpoint.
            lastEndPoint = null;
            // Arguments that are not a Socket become null, and with TcpSocket the setter then
            // builds a default socket.
            socket.Socket = communicationComponent as Socket;
        }


        public virtual void ResetCommunicationComponent()
        {
            // Same as ResetSocket: the wrapped ISocket builds a new socket in place.
            ResetSocket();
        }

        protected void ResetSocket()
        {
            this.socket.ResetSocket();
        }
    
        public virtual void Dispose()
        {
            socket.Dispose();
        }

        public void Close()
        {
        }

        public void Bind(object connectionArgs)
        {
        }
        #endregion
    }
}
