/*
 * Wraps a System.Net.Sockets.Socket behind ISocket and keeps its timeouts and NoDelay flag in
 * fields so they outlive socket replacement. Every socket it creates is an IPv4 TCP stream socket
 * that is made blocking and given the cached send and receive timeouts and NoDelay flag, whether
 * it comes from the constructor, from ResetSocket or from a null assigned to Socket. Property
 * setters update both the cache and the live socket. Send and Receive restore blocking mode before
 * they rethrow a failure.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Droid.Communication
{
    [Serializable]
    public class TcpSocket : ISocket
    {
        private Socket socket;
        /// <summary>
        /// Both timeouts start at 3000 ms until a setter changes them.
        /// </summary>
        private const Int32 defaultTimeout = 3000; //Timeout in miliseconds
        private const Int32 WSAEWOULDBLOCK = 10035;
        private int sendTimeout = defaultTimeout;
        private int receiveTimeout = defaultTimeout;
        private bool noDelay = false;

        #region Inits
        public TcpSocket()
        {
            // The constructor leaves a configured socket in place, so the properties never see a
            // null socket.
            ResetSocket();
        }

        /// <summary>
        /// A null socket is replaced by a default one only locally; the Socket setter replaces a
        /// null itself.
        /// </summary>
        private void SetSocketValues(Socket socketToSet, Int32 readTimeout, Int32 writeTimeout)
        {
            if (socketToSet == null)
            {
                socketToSet = GetDefaultSocket();
            }

            socketToSet.Blocking = true;
            // Callers pass receiveTimeout as readTimeout and sendTimeout as writeTimeout, so each
            // cached value lands on its matching option.
            socketToSet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, writeTimeout);
            socketToSet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, readTimeout);
            socketToSet.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, noDelay ? 1 : 0);
        }
        #endregion
        #region Properties
        public Socket Socket
        {
            get { return this.socket; }
            set
            {
                // A null yields a default socket that is then configured a second time with the
                // same values; a non-null socket, such as one from Accept, takes the cached
                // settings.
                socket = value ?? GetDefaultSocket();
                SetSocketValues(socket, receiveTimeout, sendTimeout);
            }
        }

        public Boolean Connected { get { return socket.Connected; } }

        public Int32 SendTimeout
        {
            get { return sendTimeout; }
            set
            {
                sendTimeout = value;
                // Applied to the live socket at once and kept for any socket made later.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, sendTimeout);
            }
        }

        public Int32 ReceiveTimeout
        {
            get { return receiveTimeout; }
            set
            {
                receiveTimeout = value;
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
            }
        }

        public Int32 Available { get { return socket.Available; } }

        public Boolean NoDelay
        {
            get { return noDelay; }
            set
            {
                noDelay = value;
                socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, noDelay ? 1 : 0);

            }
        }

        public EndPoint LocalEndPoint { get { return socket.LocalEndPoint; } }
        public EndPoint RemoteEndPoint { get { return socket.RemoteEndPoint; } }
        #endregion
        #region Public Methods

        public void Connect(EndPoint endPoint)
        {
            // A null endpoint is rejected before it reaches the socket.
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }

            socket.Connect(endPoint);
        }

        public void Shutdown(SocketShutdown how)
        {
            socket.Shutdown(how);
        }

        public void Close()
        {
            socket.Close();
        }

        public Int32 Send(Byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            try
            {
                return socket.Send(buffer);
            }
            catch
            {
                // Blocking is set back to true so the next call on this socket blocks again; the
                // original exception is rethrown unchanged.
                socket.Blocking = true;
                throw;
            }
        }

        public Int32 Receive(Byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            try
            {
                return socket.Receive(buffer);
            }
            catch
            {
                socket.Blocking = true;
                throw;
            }
        }
        #endregion
        #region Non-public Methods

        public void ResetSocket()
        {
            // The old socket is dropped without being closed or disposed; the new one starts with
            // the cached timeouts.
            socket = GetDefaultSocket();
        }

        private Socket GetDefaultSocket()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            SetSocketValues(socket, receiveTimeout, sendTimeout);
            return socket;
        }
        #endregion


        public void Listen(int backlog)
        {
            socket.Listen(backlog);
        }

        public ISocket Accept()
        {
            Socket socket = this.socket.Accept();
            // The new TcpSocket first builds its own default socket, then this setter swaps in the
            // accepted one with the new instance's 3000 ms timeouts and NoDelay off; this
            // listener's settings are not copied.
            return new TcpSocket() { Socket = socket };
        }

        public void Bind(EndPoint localEndPoint)
        {
            socket.Bind(localEndPoint);
        }

        public void Dispose()
        {
            try
            {
                // Any exception from Dispose is swallowed.
                socket.Dispose();
            }
            catch
            {
            }
        }
    }
}
