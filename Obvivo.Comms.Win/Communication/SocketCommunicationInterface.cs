/*
 * Adapts an ISocket to the communication interface for TCP connections. Timeouts and NoDelay pass
 * through to the socket, while parity, data bits, stop bits and baud rate are plain stored values
 * that the socket never sees. Connect remembers its end point so that ReConnect can rebuild the
 * socket and connect again. Set swaps in another socket and forgets that end point. A receive that
 * returns no data becomes a SocketException, and DiscardInBuffer drains pending input up to a byte
 * limit.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Win.Communication
{
	public class SocketCommunicationInterface : ICommunicationInterface
	{
        protected readonly ISocket socket;

		/// <summary>
		/// Error code given to the SocketException raised when a receive returns no data.
		/// </summary>
		protected const int WSAETIMEDOUT = 10060;

		public SocketCommunicationInterface(ISocket socket)
		{
			if(socket == null)
			{
				throw new System.ArgumentNullException("socket");
			}
            this.socket = socket;
            // Draining stops after 1024 bytes unless this is changed.
            MaxReadBytesInDiscardInBuffer = 1024;
		}
        #region C5
        public CommunicationInterfaceType Type { get {return CommunicationInterfaceType.TCPIP;} }

        public virtual bool Connected { get { return socket.Connected; } }

        public int MaxPacketLength { get; set; }

        public int ReadTimeout { get { return socket.ReceiveTimeout; } set { socket.ReceiveTimeout = value; } }
        public int WriteTimeout { get { return socket.SendTimeout; } set { socket.SendTimeout = value; } }
        public bool NoDelay { get { return socket.NoDelay; } set { socket.NoDelay = value; } }

        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public int BaudRate { get; set; }

        public virtual int BytesToRead { get { return socket.Available; } }
        public int BytesToWrite { get { return 0; } }

        public bool CDHoldingAvailable { get { return false; } }
        public bool CDHolding { get { return false; } }

        public bool CanBlockAnswer { get { return false; } }

        public int MaxReadBytesInDiscardInBuffer { get; set; }

        /// <summary>
        /// Set by Connect and cleared by Set. When it is null, ReConnect falls back to the current
        /// socket's remote end point.
        /// </summary>
        private EndPoint lastEndPoint;

        /// <summary>
        /// An argument that is not an EndPoint becomes null, which TcpSocket.Connect rejects with
        /// ArgumentNullException.
        /// </summary>
        public virtual void Connect(object connectionArgs) { lastEndPoint = connectionArgs as EndPoint; socket.Connect(lastEndPoint); }
        /// <summary>
        /// Reconnects on a fresh socket to the end point last passed to Connect, or else to the
        /// remote end point of the current socket.
        /// </summary>
        public virtual void ReConnect() { if (!(socket.Socket.Connected)) { EndPoint endPoint = lastEndPoint ?? socket.Socket.RemoteEndPoint; ResetSocket(); socket.Connect(endPoint); } }
        public virtual void Disconnect()
        {
            // Pending input is drained first, with errors ignored, while the socket can still
            // receive. Both directions are then shut down and the socket is closed.
            SafetyDiscardInBuffer();
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }

        void SafetyDiscardInBuffer()
        {
            try
            {
                this.DiscardInBuffer();
            }
            catch { }
        }
        
        /// <summary>
        /// Goes through SafetyReadBytes, so a peer that has closed the connection raises the
        /// timeout SocketException.
        /// </summary>
        public int ReadByte() { byte[] data = SafetyReadBytes(1); return data[0]; }
        public virtual byte[] Read(int offset, int count) { return SafetyReadBytes(count); }

        protected virtual byte[] SafetyReadBytes(int length)
        {
            // Makes a single Receive call into a new buffer of length bytes. A return of 0, which
            // a socket gives once the peer has closed, is raised as SocketException with
            // WSAETIMEDOUT.
            byte[] data = new byte[length];
            if (socket.Receive(data) == 0)
            {
                throw new SocketException(WSAETIMEDOUT);
            }
            return data;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // Sends count bytes of the buffer starting at offset.
            byte[] part = new byte[count];
            Array.Copy(buffer, offset, part, 0, count);
            socket.Send(part);
        }

        public void DiscardInBuffer()
        {
            // Reads and drops one byte at a time while data is available, stopping after
            // MaxReadBytesInDiscardInBuffer bytes. Example: with 1500 bytes waiting and the
            // default limit of 1024, 1024 are read and 476 remain. A failing read throws here,
            // which is why Disconnect wraps this call.
            for (int discarded = 0; socket.Available > 0; ++discarded)
            {                
                if (discarded >= MaxReadBytesInDiscardInBuffer)
                {  
                    return;
                }
                this.ReadByte();
            }
        }

        public void DiscardOutBuffer() { }

        public void BlockAnswer() { }
        public void UnblockAnswer() { }

        /// <summary>
        /// An argument that is not a Socket becomes null, which the TcpSocket setter replaces with
        /// a new default socket. Clearing lastEndPoint makes ReConnect use the new socket's remote
        /// end point.
        /// </summary>
        public virtual void Set(object communicationComponent) { lastEndPoint = null; socket.Socket = communicationComponent as Socket; }
        public virtual void ResetCommunicationComponent() { ResetSocket(); }

        protected void ResetSocket() { socket.ResetSocket(); }
        #endregion

        #region IDisposable Members

        public virtual void Dispose() { socket.Dispose(); }

        #endregion

        #region IListenerCommunicationInterface Members
        public virtual void Bind(object connectionArgs)
        {
            socket.Bind(connectionArgs as EndPoint);
        }

        public virtual void Listen(int backLog)
        {
            socket.Listen(backLog);
        }

        public virtual ISocket Accept()
        {
            // Blocks until a client connects and returns it as a separate ISocket, while this
            // interface's socket keeps listening.
            return socket.Accept();
        }

        public void Close()
        {
            socket.Close();
        }
        #endregion
    }
}
