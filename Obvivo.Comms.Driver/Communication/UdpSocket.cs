/*
 * Gives a UDP datagram socket the same ISocket shape as the TCP version, so callers can read it
 * like a byte stream. Each incoming datagram is copied into a 2048-byte local buffer and handed
 * out across as many Receive calls as needed, with iBuffer and sizeBuffer tracking what is left;
 * Send drops any unread remainder. The endPoint field is set by Connect, Bind and ReConnect and
 * overwritten with the sender's address by each ReceiveFrom, and Send always targets it. Connected
 * reports a flag that these calls maintain, not a probe of the network.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Obvivo.Comms.Driver.Communication
{
    [Serializable]
    public class UdpSocket : ISocket
    {
        private Socket socket;
        private EndPoint endPoint;
        /// <summary>
        /// A default of 32000 ms, far above TcpSocket's 3000; it is reapplied to every socket made
        /// by GetNewSocket.
        /// </summary>
        private int sendTimeout = 32000;
        private int receiveTimeout = 32000;
        private bool noDelay = false;
        /// <summary>
        /// Set by Connect, ReConnect, Receive and Accept, and cleared by Shutdown and Close;
        /// nothing checks the network to set it.
        /// </summary>
        private bool IsConnected = false;
        /// <summary>
        /// Holds one datagram. sizeBuffer is its length and iBuffer the next unread position, so
        /// iBuffer &gt;= sizeBuffer means the buffer is empty; both start at 0.
        /// </summary>
        private byte[] lokalBuffer = new byte[2048];
        private int sizeBuffer = 0;
        private int iBuffer = 0;

        public UdpSocket()
        {
            ResetSocket();
        }

        public override string ToString()
        {
            return (RemoteEndPoint == null ? "RemoteEndPoint: null" : "RemoteEndPoint: " + RemoteEndPoint.ToString()) + ", " +
                   (LocalEndPoint == null ? string.Empty : "LocalEndPoint: " + LocalEndPoint.ToString()) + " " +
                   "SendTimeout: " + sendTimeout.ToString() + "; ReceiveTimeout: " + receiveTimeout.ToString() + ", ";
        }

        private void ApplyOptions(Socket s, int receiveTimeout, int sendTimeout)
        {
            if (s == null)
            {
                s = GetNewSocket();
            }

            s.Blocking = true;
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, sendTimeout);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, receiveTimeout);
            // At the UDP level this option number is Windows' UDP_NOCHECKSUM; other systems refuse it.
            if (OperatingSystem.IsWindows()) s.SetSocketOption(SocketOptionLevel.Udp, SocketOptionName.NoDelay, NoDelay ? 1 : 0);
        }

        public Socket Socket
        {
            get { return socket; }
            set
            {
                // Accept assigns a shared socket through this setter, so the options are reapplied
                // to the same Socket the listener uses.
                socket = value;
                ApplyOptions(socket, receiveTimeout, sendTimeout);
            }
        }

        public EndPoint EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public bool Connected
        {
            get { return IsConnected; }
        }

        public int SendTimeout
        {
            get { return sendTimeout; }
            set
            {
                sendTimeout = value;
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
                if (OperatingSystem.IsWindows()) socket.SetSocketOption(SocketOptionLevel.Udp, SocketOptionName.NoDelay, noDelay ? 1 : 0);
            }
        }

        public EndPoint LocalEndPoint
        {
            get
            {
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

        public void ReConnect(EndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException("remoteEP");
            }

            if (socket != null)
            {
                // A new socket replaces the old one, which is closed (Disconnect threw on a closed socket).
                socket.Close();
            }

            // Stored before connecting so that Send targets it. A datagram Connect exchanges no
            // packets, so IsConnected becomes true without any reply.
            this.endPoint = endPoint;
            socket = GetNewSocket();
            socket.Connect(endPoint);
            IsConnected = true;
        }

        public void Connect(EndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }
            this.endPoint = endPoint;
            // On a datagram socket this only records the default peer, which also limits incoming
            // datagrams to that peer.
            socket.Connect(endPoint);
            IsConnected = true;
        }

        public void Shutdown(SocketShutdown how)
        {
            socket.Shutdown(how);
            IsConnected = false;
        }

        public void Close()
        {
            socket.Close();
            IsConnected = false;
        }

        public int Send(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            try
            {
                // Resetting the read position drops any unread bytes of the previous datagram, so
                // the next Receive starts from a new datagram.
                iBuffer = 0;
                sizeBuffer = 0;
                // Each Send goes out as one datagram to endPoint.
                return socket.SendTo(buffer, endPoint);
            }
            catch
            {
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
                // Example: a 5-byte datagram read with a 1-byte buffer. The first call receives it
                // (sizeBuffer 5, iBuffer 0), copies one byte and leaves iBuffer at 1. The next
                // four calls copy the remaining bytes without touching the socket, and the sixth
                // call waits for a new datagram.
                if (iBuffer >= sizeBuffer)
                {
                    iBuffer = 0;
                    // Waits up to ReceiveTimeout for one datagram. ReceiveFrom both reads endPoint
                    // and rewrites it with the sender's address.
                    sizeBuffer = socket.ReceiveFrom(lokalBuffer, ref endPoint);
                    IsConnected = true;
                }
                int length = Math.Min(buffer.Length, sizeBuffer - iBuffer);
                Array.Copy(lokalBuffer, iBuffer, buffer, 0, length);
                iBuffer += length;
                // Reports only the bytes left in the datagram, as a stream socket reports a short
                // read; the rest of buffer stays as it was.
                return (length);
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
            // IPv4 only, like TcpSocket.
            Socket result = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            ApplyOptions(result, receiveTimeout, sendTimeout);
            return result;
        }

        /// <summary>
        /// Datagram sockets have no listen step; Accept below waits for the first datagram instead.
        /// </summary>
        public void Listen(int backlog)
        {

        }

        public ISocket Accept()
        {
            // A receive timeout of 0 means wait indefinitely, so Accept blocks until some datagram
            // arrives. The stored receiveTimeout is put back afterwards.
            socket.ReceiveTimeout = 0;
            sizeBuffer = socket.ReceiveFrom(lokalBuffer, ref endPoint);
            iBuffer = 0;
            IsConnected = true;
            socket.ReceiveTimeout = receiveTimeout;
            // The returned UdpSocket shares this socket object and starts with a copy of the
            // received datagram and its read position, so its first Receive returns that datagram.
            // This listener keeps the same buffer state, so its own next Receive returns that
            // datagram too.
            return new UdpSocket()
            {
                Socket = this.socket,
                endPoint = this.EndPoint,
                lokalBuffer = (byte[])(this.lokalBuffer.Clone()),
                sizeBuffer = this.sizeBuffer,
                iBuffer = this.iBuffer,
                IsConnected = this.IsConnected
            };
        }

        public void Bind(EndPoint localEndPoint)
        {
            // Stores the local address as the endpoint, which gives ReceiveFrom a non-null address
            // of the right family to overwrite. Until a datagram arrives, Send would target this
            // local address.
            endPoint = localEndPoint;
            socket.Bind(localEndPoint);
        }

        public void Dispose()
        {
            // Swallows any exception. The socket may be shared with sockets returned by Accept, so
            // disposing one disposes it for all of them.
            try
            {
                socket.Dispose();
            }
            catch { }
        }
    }
}
