/*
 * Wraps a blocking IPv4 TCP Socket and keeps its send timeout, receive timeout and NoDelay setting
 * in fields, so they can be applied again whenever the underlying socket is replaced. ResetSocket
 * and the Socket setter install a socket and push the stored values onto it. The timeout and
 * NoDelay setters update the field and the current socket together. Connected probes the link with
 * a zero-byte non-blocking send, and Send and Receive return the socket to blocking mode before
 * rethrowing a failure.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Win.Communication
{
    [Serializable]
    public class TcpSocket : ISocket
    {
        private Socket socket;
        /// <summary>
        /// Timeout that GetDefaultSocket applies before the stored values override it.
        /// </summary>
        private const int defaultTimeout = 3000;
        /// <summary>
        /// Winsock code for an operation that would block; the Connected probe counts it as still
        /// connected.
        /// </summary>
        private const int WSAEWOULDBLOCK = 10035;
        /// <summary>
        /// These stored values start at 3000 and survive socket replacement.
        /// </summary>
        private int sendTimeout = 3000;
        private int receiveTimeout = 3000;
        private bool noDelay = false;

        public TcpSocket()
        {
            ResetSocket();
        }

        private void SetSocketValues(Socket socketToSet, int readTimeout, int writeTimeout)
        {
            if (socketToSet == null)
            {
                // The replacement socket is only local to this method; the Socket setter replaces a
                // null itself.
                socketToSet = GetDefaultSocket();
            }
            // Socket timeouts apply only to blocking calls, so blocking mode is set first.
            socketToSet.Blocking = true;
            socketToSet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, writeTimeout);
            socketToSet.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, readTimeout);
            // The stored noDelay value is applied as the Tcp-level NoDelay option, as the NoDelay
            // setter does.
            socketToSet.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, (this.noDelay ? 1 : 0));
        }

        public Socket Socket
        {
            get { return socket; }
            set
            {
                // A null value is replaced by a new default socket. The stored timeouts and
                // NoDelay are then applied to whichever socket ends up in use.
                socket = value ?? GetDefaultSocket();
                SetSocketValues(socket, receiveTimeout, sendTimeout);
            }
        }

        public bool Connected
        {
            get
            {
                // A socket not marked as connected returns false without a probe. Otherwise a
                // zero-byte non-blocking send either succeeds or fails with WSAEWOULDBLOCK, and
                // both count as connected; any other socket error means disconnected. Blocking
                // mode is restored in every case.
                if (!(socket.Connected))
                {
                    return false;
                }

                bool connected;
                try
                {
                    socket.Blocking = false;
                    socket.Send(new byte[1], 0, SocketFlags.None);
                    connected = true;
                }
                catch (SocketException ex)
                {
                    connected = ex.NativeErrorCode.Equals(WSAEWOULDBLOCK);
                }
                finally
                {
                    socket.Blocking = true;
                }
                return connected;
            }
        }

        public int SendTimeout
        {
            get
            {
                return this.sendTimeout;
            }
            set
            {
                // Stores the value and applies it to the current socket at once; ResetSocket
                // applies it again to any later socket.
                sendTimeout = value;
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, this.sendTimeout);
            }
        }

        public int ReceiveTimeout
        {
            get
            {
                return this.receiveTimeout;
            }
            set
            {
                receiveTimeout = value;
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, this.receiveTimeout);
            }
        }

        public int Available => socket.Available;

        public bool NoDelay
        {
            get
            {
                return noDelay;
            }
            set
            {
                this.noDelay = value;
                socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, (this.noDelay) ? 1 : 0);
            }
        }

        public EndPoint LocalEndPoint => socket.LocalEndPoint;

        public EndPoint RemoteEndPoint => socket.RemoteEndPoint;

        public void Connect(EndPoint endPoint)
        {
            // Rejects a null end point before the socket is touched.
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

        public int Send(byte[] buffer)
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
                // A failure leaves the socket in blocking mode before the exception is rethrown.
                socket.Blocking = true;
                throw;
            }
        }

        public int Receive(byte[] buffer)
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

        public void ResetSocket()
        {
            // A fresh socket is created and the stored sendTimeout and receiveTimeout values are
            // applied to it.
            socket = GetDefaultSocket();
            SetSocketValues(socket, receiveTimeout, sendTimeout);
        }

        private Socket GetDefaultSocket()
        {
            // Creates an IPv4 TCP stream socket and applies the 3000 default timeouts and the
            // current NoDelay value.
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            SetSocketValues(socket, defaultTimeout, defaultTimeout);
            return socket;
        }

        public void Listen(int backlog)
        {
            socket.Listen(backlog);
        }

        public ISocket Accept()
        {
            var acceptSocket = socket.Accept();
            // The accepted socket gets the new TcpSocket's own defaults of 3000 and NoDelay off,
            // not this listener's settings. The new object's constructor first creates a default
            // socket, which the setter then replaces.
            return new TcpSocket { Socket = acceptSocket };
        }

        public void Bind(EndPoint localEndPoint)
        {
            this.socket.Bind(localEndPoint);
        }

        public void Dispose()
        {
            // Errors raised while disposing are swallowed, so Dispose does not throw.
            try
            {
                this.socket.Dispose();
            }
            catch
            {
            }
        }
    }
}
