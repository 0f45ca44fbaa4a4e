/*
 * Drives a socket-backed channel for both client and server use: Connect parses a host:port string
 * and opens a connection, while Bind, Listen and Accept set up a listening socket in that order.
 * Each of these operations is skipped when the wrapped interface already reports a connection, and
 * failures are logged with their message and rethrown as NackException with an error code and
 * resource text. The address from the last Connect(string) is kept so the parameterless Connect
 * can reconnect to it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Win.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class TcpCommunicationChannel : ICommunicationChannel
    {
        private readonly SocketCommunicationInterface socketCommunicationInterface;
        private readonly ILogger logger;

        public TcpCommunicationChannel(SocketCommunicationInterface socketCommunicationInterface, ILogger logger)
        {
            this.socketCommunicationInterface = socketCommunicationInterface;
            this.logger = logger;
        }

        public ICommunicationInterface CommunicationInterface
        {
            get { return socketCommunicationInterface; }
        }

        public bool Connected
        {
            get { return socketCommunicationInterface.Connected; }
        }

        /// <summary>
        /// Set on every Connect(string) call before the attempt, so it can also hold an address
        /// whose connection failed; it stays null until the first such call.
        /// </summary>
        private string lastConnectionNumber;

        /// <summary>
        /// Connects to the "host:port" given to the last Connect(string).
        /// </summary>
        public void Connect()
        {
            // If Connect(string) was never called this passes null and throws
            // ArgumentNullException.
            Connect(lastConnectionNumber);
        }

        public void Connect(string connectionNumber)
        {
            if (string.IsNullOrEmpty(connectionNumber))
                throw new ArgumentNullException("connectionNumber");
            // Stored before the connected check, so a later parameterless Connect uses this
            // address even when this call returns early.
            lastConnectionNumber = connectionNumber;

            try
            {
                if (socketCommunicationInterface.Connected)
                    return;

                var endPoint = CreateIpEndPoint(connectionNumber);
                logger?.WriteLog("Connecting to " + endPoint);
                socketCommunicationInterface.Connect(endPoint);
                logger?.WriteLog("Connected to " + endPoint);
            }
            catch (Exception ex)
            {
                // Parsing errors from CreateIpEndPoint land here too, so a malformed address is
                // reported as a socket error.
                logger?.WriteLog("Connection failed. " + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.EKOM_CHYBASOKETU, "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        /// <summary>
        /// Parses the host:port string the same way Connect does and binds the socket locally to
        /// it; unlike Connect it does not record the address.
        /// </summary>
        public void Bind(string connectionNumber)
        {
            if (string.IsNullOrEmpty(connectionNumber))
            {
                throw new ArgumentNullException("connectionNumber");
            }
            try
            {
                if (socketCommunicationInterface.Connected)
                    return;
                var endPoint = CreateIpEndPoint(connectionNumber);
                logger?.WriteLog(String.Format("Binding to {0}", endPoint));
                socketCommunicationInterface.Bind(endPoint);
                logger?.WriteLog(String.Format("Binded to {0}", endPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog("Binding failed. " + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.EKOM_CHYBASOKETU, "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        /// <summary>
        /// Same as Bind(string) but takes an already parsed endpoint, so no address parsing
        /// happens.
        /// </summary>
        public void Bind(IPEndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException("endPoint");
            }

            try
            {
                if (socketCommunicationInterface.Connected)
                    return;

                logger?.WriteLog(String.Format("Binding to {0}", endPoint));
                socketCommunicationInterface.Bind(endPoint);
                logger?.WriteLog(String.Format("Binded to {0}", endPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog("Binding failed. " + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.EKOM_CHYBASOKETU, "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        /// <summary>
        /// A system socket needs a bound endpoint before it can listen, so this follows Bind; the
        /// backlog goes unchanged to the interface and is what the log line reports.
        /// </summary>
        public void Listen(int backLog)
        {
            try
            {
                if (socketCommunicationInterface.Connected)
                    return;

                socketCommunicationInterface.Listen(backLog);
                logger?.WriteLog(String.Format("Listenig to {0}", backLog));
            }
            catch (Exception ex)
            {
                logger?.WriteLog("Listenig failed. " + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.EKOM_CHYBAPOSLOUCHANI, Core.ResourceString.GetString("sChybaPoslouchani") + "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        /// <summary>
        /// Returns the accepted client wrapped as ISocket, or null both when this channel is
        /// already connected and when the wait ended because the socket was closed, so callers must
        /// handle null.
        /// </summary>
        public ISocket Accept()
        {
            try
            {
                if (socketCommunicationInterface.Connected)
                    return null;

                return socketCommunicationInterface.Accept();
            }
            catch (Exception ex)
            {
                // Only this one native code is treated as a normal end of waiting; any other error
                // is logged and rethrown.
                if (ex is SocketException && ((SocketException)ex).NativeErrorCode == 10004)
                    // NativeErrorCode == 10004 - should be this is blocking socket call intrerupted by other thread what calls `Socket.Close()` - this exception is called when socked is closed
                    return null;

                logger?.WriteLog("Listenig failed. " + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.EKOM_CHYBAPOSLOUCHANI, Core.ResourceString.GetString("sChybaPoslouchani") + "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        private IPEndPoint CreateIpEndPoint(string ipAddressString)
        {
            if (string.IsNullOrEmpty(ipAddressString))
            {
                throw new ArgumentNullException("ipAddressString");
            }

            int portSeparatingIndex = GetPortSeparatingIndex(ipAddressString);
            var separatingIpAddressString = GetSeparatingIpAddressString(ipAddressString, portSeparatingIndex);
            var port = GetPortFromIpAddress(ipAddressString, portSeparatingIndex);

            var ipAddress = IPAddress.Parse(separatingIpAddressString);

            if (ipAddress == null)
            {
                throw new NullReferenceException("hostAddress");
            }

            return new IPEndPoint(ipAddress, port);
        }
        
        private int GetPortSeparatingIndex(string ipAddressString)
        {
            return ipAddressString.IndexOf(':');
        }

        /// <summary>
        /// Without a colon the whole string is taken as the address.
        /// </summary>
        private string GetSeparatingIpAddressString(string ipAddressString, int portSeparatingIndex)
        {
            return IpAddressStringContainsPort(portSeparatingIndex)
                ? ipAddressString.Substring(0, portSeparatingIndex)
                : ipAddressString;
        }

        /// <summary>
        /// Takes everything after the separator and converts it with Convert.ToInt32, which throws
        /// on non-numeric text.
        /// </summary>
        private int GetPortFromIpAddress(string ipAddressString, int portSeparatingIndex)
        {
            return Convert.ToInt32(ipAddressString.Substring(portSeparatingIndex + 1, ipAddressString.Length - portSeparatingIndex - 1));
        }

        private bool IpAddressStringContainsPort(int portSeparatingIndex)
        {
            return portSeparatingIndex != -1;
        }

        /// <summary>
        /// Logs before and after the call, so a hang inside the interface's Disconnect shows up as
        /// a first message with no second one.
        /// </summary>
        public void Disconnect()
        {
            if (!Connected)
                return;

            logger?.WriteLog("Socket disconnecting.");
            socketCommunicationInterface.Disconnect();
            logger?.WriteLog("Socket disconnected.");
        }
    }
}
