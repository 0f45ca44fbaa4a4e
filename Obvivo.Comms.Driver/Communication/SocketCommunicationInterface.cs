/*
 * Presents an ISocket through the ICommunicationInterface contract. Reads and writes go straight
 * to the socket, and a receive of zero bytes is turned into a timeout SocketException. Timeouts
 * and NoDelay live on the socket, while the serial settings (parity, data bits, stop bits and baud
 * rate) are only stored and echoed back. Connect remembers the endpoint so ReConnect can still use
 * it after the socket no longer reports one. Disconnect drains pending input before shutting down
 * and closing.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Communication
{
    public class SocketCommunicationInterface : ICommunicationInterface
    {
        /// <summary>
        /// The native error code placed on the SocketException thrown when a receive returns no
        /// bytes, so callers see that case as a timeout.
        /// </summary>
        protected const int WSAETIMEDOUT = 10060;

        /// <summary>
        /// Protected so that subclasses such as UDPCommunicationInterface can assign it themselves.
        /// </summary>
        protected ISocket socket;

        /// <summary>The address Connect was given, for ReConnect once a closed socket has forgotten it.</summary>
        private EndPoint endPoint;

        /// <summary>
        /// A public field read only by ToString here; nothing in this class sets it.
        /// </summary>
        public string IP;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int maxPacketLength;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Parity par;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int dataBits;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StopBits sBits;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int baudRate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int maxReadBytesInDiscardInBuffer;

        public SocketCommunicationInterface(ISocket socket)
        {
            if (socket == null)
            {
                throw new ArgumentNullException("socket");
            }

            this.socket = socket;
            // Caps how many bytes a single DiscardInBuffer call reads.
            MaxReadBytesInDiscardInBuffer = 1024;
        }

        public override string ToString()
        {
            // On a TcpSocket, Connected probes the link with a zero-byte send, so building this
            // string touches the network.
            return "IP:" + IP + ", " + "Connected: " + socket.Connected.ToString() + " ReadTimeout: " + socket.ReceiveTimeout.ToString() + " " + socket.ToString();
        }

        public CommunicationInterfaceType Type
        {
            get { return CommunicationInterfaceType.TCP_COMMUNICATION_INTERFACE; }
        }

        public virtual bool Connected
        {
            get { return socket.Connected; }
        }

        public int MaxPacketLength
        {
            get { return maxPacketLength; }
            set { maxPacketLength = value; }
        }

        public int ReadTimeout
        {
            get { return socket.ReceiveTimeout; }
            set { socket.ReceiveTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return socket.SendTimeout; }
            set { socket.SendTimeout = value; }
        }

        public bool NoDelay
        {
            get { return socket.NoDelay; }
            set { socket.NoDelay = value; }
        }

        /// <summary>
        /// Stored only: nothing here passes parity, data bits, stop bits or baud rate on to the
        /// socket.
        /// </summary>
        public Parity Parity
        {
            get { return par; }
            set { par = value; }
        }

        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }

        public StopBits StopBits
        {
            get { return sBits; }
            set { sBits = value; }
        }

        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public virtual int BytesToRead
        {
            get { return socket.Available; }
        }

        /// <summary>
        /// Write hands data to the socket at once and nothing is queued here, so 0 is always
        /// reported.
        /// </summary>
        public int BytesToWrite
        {
            get { return 0; }
        }

        public bool CDHoldingAvailable
        {
            get { return false; }
        }

        public bool CDHolding
        {
            get { return false; }
        }

        /// <summary>
        /// False, which matches BlockAnswer and UnblockAnswer doing nothing in this class.
        /// </summary>
        public bool CanBlockAnswer
        {
            get { return false; }
        }

        public int MaxReadBytesInDiscardInBuffer
        {
            get { return maxReadBytesInDiscardInBuffer; }
            set { maxReadBytesInDiscardInBuffer = value; }
        }

        public virtual void Connect(object connectionArgs)
        {
            // Any argument that is not an EndPoint becomes null, and the Connect of both TcpSocket
            // and UdpSocket throws ArgumentNullException for it. The endpoint is stored before
            // connecting, so ReConnect has it even if this connect fails.
            endPoint = connectionArgs as EndPoint;
            socket.Connect(endPoint);
        }

        public virtual void ReConnect()
        {
            // Does nothing while connected. Otherwise it prefers the endpoint the socket still
            // reports and falls back to the one stored by Connect. Both socket classes close the
            // old socket and connect a new one.
            if (!socket.Connected)
            {
                socket.ReConnect(socket.RemoteEndPoint ?? endPoint);
            }
        }

        public virtual void Disconnect()
        {
            // Order matters: pending input is drained first, while the socket can still read. Any
            // error from draining is swallowed so that the shutdown and close still run.
            DiscardBuffers();
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
        }

        private void DiscardBuffers()
        {
            try
            {
                DiscardInBuffer();
            }
            catch { }
        }

        public int ReadByte()
        {
            // Never returns -1 the way Stream.ReadByte does; a zero-byte receive becomes a
            // SocketException instead.
            byte[] buffer = SafetyReadBytes(1);
            return buffer[0];
        }

        public virtual byte[] Read(int offset, int count)
        {
            // Returns a new array of count bytes filled by one Receive; offset has no effect on
            // the result.
            return SafetyReadBytes(count);
        }

        protected virtual byte[] SafetyReadBytes(int length)
        {
            // One Receive fills as much of result as has arrived, and only a return of zero is
            // treated as failure. For example, length 10 with 4 bytes waiting gives 4 data bytes
            // followed by 6 zeros.
            byte[] result = new byte[length];
            if (socket.Receive(result) == 0)
            {
                throw new SocketException(WSAETIMEDOUT);
            }

            return result;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // Copies the offset..count slice into a new array because ISocket.Send takes only a
            // whole array.
            byte[] data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            socket.Send(data);
        }

        public void DiscardInBuffer()
        {
            // Reads one byte at a time while the socket reports data and stops after
            // MaxReadBytesInDiscardInBuffer reads, so steady traffic cannot keep it looping. For
            // example, with the default cap of 1024 and 3000 bytes waiting, 1976 bytes remain
            // afterwards.
            for (int i = 0; socket.Available > 0; i++)
            {
                if (i >= MaxReadBytesInDiscardInBuffer)
                {
                    break;
                }
                ReadByte();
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

        public virtual void Set(object communicationComponent)
        {
            // Any argument that is not a Socket becomes null, and TcpSocket's setter then creates
            // a fresh socket in its place. An assigned socket gets the stored timeout settings
            // reapplied.
            socket.Socket = communicationComponent as Socket;
        }

        public virtual void ResetCommunicationComponent()
        {
            ResetSocket();
        }

        protected void ResetSocket()
        {
            // Gives the ISocket a new, unconnected underlying socket that carries its stored
            // options.
            socket.ResetSocket();
        }

        public virtual void Dispose()
        {
            socket.Dispose();
        }

        public virtual void Bind(object connectionArgs)
        {
            // Any argument that is not an EndPoint reaches the socket's Bind as null.
            EndPoint localEndPoint = connectionArgs as EndPoint;
            socket.Bind(localEndPoint);
        }

        public virtual void Listen(int backLog)
        {
            socket.Listen(backLog);
        }

        public virtual ISocket Accept()
        {
            // Returns the socket class's own accepted ISocket; wrapping it in a communication
            // interface is left to the caller.
            return socket.Accept();
        }

        public void Close()
        {
            // Closes without the drain and shutdown that Disconnect performs.
            socket.Close();
        }
    }
}
