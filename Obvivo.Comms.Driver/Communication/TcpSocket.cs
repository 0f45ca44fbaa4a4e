/*
 * Implements ISocket over a blocking IPv4 TCP socket. The send and receive timeouts and the
 * NoDelay flag are kept in fields, and ApplyOptions reapplies them whenever a socket is created or
 * assigned. As a result, ResetSocket, ReConnect and the Socket setter all produce a socket
 * configured the same way. Connected confirms Socket.Connected with a zero-byte send probe. Accept
 * wraps each accepted connection in a new TcpSocket.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Driver.Communication
{
    [Serializable]
    public class TcpSocket : ISocket
    {
        private Socket socket;
        /// <summary>
        /// Milliseconds. These fields outlive any one socket and are what ApplyOptions copies onto
        /// each new socket.
        /// </summary>
        private int sendTimeout = 3000;
        private int receiveTimeout = 3000;
        private bool noDelay = false;

        public TcpSocket()
        {
            ResetSocket();
        }

        public override string ToString()
        {
            return (RemoteEndPoint == null ? "RemoteEndPoint: null" : "RemoteEndPoint: " + RemoteEndPoint.ToString()) + ", " +
                   (LocalEndPoint == null ? string.Empty : "LocalEndPoint: " + LocalEndPoint.ToString()) + " " +
                   "SendTimeout: " + sendTimeout.ToString() + "; ReceiveTimeout: " + receiveTimeout.ToString() + ", ";
        }

        /// <summary>
        /// The parameters shadow the fields of the same name, and both callers pass those fields.
        /// Blocking is forced on because Connected and the error paths below switch it back and
        /// forth.
        /// </summary>
        private void ApplyOptions(Socket s, int receiveTimeout, int sendTimeout)
        {
            if (s == null)
            {
                // Only the local parameter is replaced; the Socket setter replaces a null itself.
                s = GetNewSocket();
            }

            s.Blocking = true;
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, sendTimeout);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
            s.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, NoDelay ? 1 : 0);
        }

        public Socket Socket
        {
            get { return socket; }
            set
            {
                // A null assignment yields a fresh unconnected socket, so socket is non-null after
                // every set. Accept uses this setter to configure the accepted socket.
                socket = value ?? GetNewSocket();
                ApplyOptions(socket, receiveTimeout, sendTimeout);
            }
        }

        public bool Connected
        {
            get
            {
                // Socket.Connected reflects only the state as of the last I/O, so a true value is
                // confirmed by the probe below.
                if (!socket.Connected)
                {
                    return false;
                }

                try
                {
                    try
                    {
                        // The probe runs non-blocking, and the finally block restores blocking
                        // mode on every path, including the returns inside the try.
                        socket.Blocking = false;
                        socket.Send(new byte[1], 0, SocketFlags.None);

                        return true;
                    }
                    catch (SocketException e)
                    {
                        // Native code 10035 still counts as connected, and any other socket error
                        // reports false. Exceptions that are not a SocketException propagate after
                        // blocking is restored.
                        return e.NativeErrorCode.Equals(10035);
                    }
                }
                finally
                {
                    socket.Blocking = true;
                }
            }
        }

        public int SendTimeout
        {
            get { return sendTimeout; }
            set
            {
                sendTimeout = value;
                // Applied to the current socket at once and also remembered, so later replacement
                // sockets get the same value.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, sendTimeout);
            }
        }

        public int ReceiveTimeout
        {
            get { return receiveTimeout; }
            set
            {
                receiveTimeout = value;
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
            }
        }

        public int Available
        {
            get { return socket.Available; }
        }

        public bool NoDelay
        {
            get { return noDelay; }
            set
            {
                noDelay = value;
                socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, noDelay ? 1 : 0);
            }
        }

        public EndPoint LocalEndPoint
        {
            get
            {
                // Returns null instead of throwing, for example once the socket is closed or
                // disposed; ToString depends on this.
                try
                {
                    return socket.LocalEndPoint;
                }
                catch
                {
                    return null;
                }
            }
        }

        public EndPoint RemoteEndPoint
        {
            get
            {
                try
                {
                    return socket.RemoteEndPoint;
                }
                catch
                {
                    return null;
                }
            }
        }

        public void Connect(EndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }

            socket.Connect(endPoint);
        }

        public void ReConnect(EndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }

            // The old socket is discarded rather than reused. The new one carries the stored
            // options, but an earlier Bind is not carried over.
            if (socket != null)
            {
                // A new socket replaces the old one, which is closed (Disconnect threw on the
                // unconnected or closed socket a reconnect is for).
                socket.Close();
            }

            socket = GetNewSocket();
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
                // Blocking is set back to true on any failure before the original exception is
                // rethrown.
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
                // Returns as soon as any data arrives, so the count can be below buffer.Length. It
                // returns 0 when the peer has closed, and SocketCommunicationInterface turns that
                // into a timeout exception.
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
            socket = GetNewSocket();
        }

        private Socket GetNewSocket()
        {
            // Always IPv4 TCP, so endpoints given to Connect and Bind must be IPv4.
            Socket result = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ApplyOptions(result, receiveTimeout, sendTimeout);

            return result;
        }

        public void Listen(int backlog)
        {
            socket.Listen(backlog);
        }

        public ISocket Accept()
        {
            // Blocks until a client connects. The new TcpSocket's constructor makes its own
            // socket, which the Socket setter then replaces with the accepted one. The accepted
            // socket therefore gets this class's default timeouts and NoDelay, not this listener's
            // values.
            Socket acceptedTcpSocket = socket.Accept();

            return new TcpSocket()
            {
                Socket = acceptedTcpSocket
            };
        }

        public void Bind(EndPoint localEndPoint)
        {
            socket.Bind(localEndPoint);
        }

        public void Dispose()
        {
            // Any exception from disposing is swallowed, so this method never throws.
            try
            {
                socket.Dispose();
            }
            catch { }
        }

    }
}
