/*
 * Connects a socket communication interface to a host written as "address:port" and disconnects
 * it, logging each step through an optional logger. Connect(String) validates and remembers the
 * string, returns early when already connected, parses the string into an IPEndPoint through a
 * chain of small helpers and passes that endpoint to the interface. Every failure inside that work
 * is logged and rethrown as a NackException. The parameterless Connect repeats the last string,
 * and Connected and CommunicationInterface read straight from the wrapped interface.
 */
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using System;
using System.Net;
using Obvivo.Comms.Core;
using Obvivo.Comms.Droid.Communication;

namespace Obvivo.Comms.Droid.Channels
{
    public class TcpCommunicationChannel : ICommunicationChannel
    {
        #region Variables
        private readonly ICommunicationInterface socketCommunicationInterface;
        private readonly ILogger logger;
        #endregion
        #region Init
        public TcpCommunicationChannel(SocketCommunicationInterface socketCommunicationInterface, ILogger logger)
        {
            this.socketCommunicationInterface = socketCommunicationInterface;
            this.logger = logger;
        }
        #endregion
        #region Properties

        public ICommunicationInterface CommunicationInterface { get { return socketCommunicationInterface; } }
        public Boolean Connected { get { return socketCommunicationInterface.Connected; } }
        #endregion
        #region Public methods

        /// <summary>
        /// Set by each Connect(String) call that passes the empty check, even one that then fails,
        /// so that Connect() can retry it.
        /// </summary>
        private String lastConnectionNumber;

        /// <summary>
        /// Connects to the "host:port" given to the last Connect(String).
        /// </summary>
        public void Connect()
        {
            // Before any Connect(String) has stored a value this is null, and the call throws
            // ArgumentNullException outside the NackException wrapping.
            Connect(lastConnectionNumber);
        }

        public void Connect(String connectionNumber)
        {
            if (String.IsNullOrEmpty(connectionNumber))
            {
                throw new ArgumentNullException("connectionNumber");
            }
            lastConnectionNumber = connectionNumber;

            try
            {
                // An open connection is kept as it is, even if connectionNumber names a different
                // host.
                if (socketCommunicationInterface.Connected)
                    return;

                IPEndPoint remoteEndPoint = this.CreateIpEndPoint(connectionNumber);
                logger?.WriteLog(string.Format(ResourceString.GetString("SConnectingTo"), remoteEndPoint));
                socketCommunicationInterface.Connect(remoteEndPoint);
                logger?.WriteLog(string.Format(ResourceString.GetString("SConnectedTo"), remoteEndPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog(ResourceString.GetString("SConnectionFailed") + " " + ex.Message);
                // Parse errors and socket errors both end here, and only the message is carried
                // into the NackException.
                throw new NackException(Core.Enums.TYPEERRORCOMMUNICATION.SOCKET_ERROR, ex.Message);
            }
        }

        private IPEndPoint CreateIpEndPoint(String ipAddressString)
        {
            if (String.IsNullOrEmpty(ipAddressString))
            {
                throw new ArgumentNullException("ipAddressString");
            }

            var portSeparatingIndex = this.GetPortSeparatingIndex(ipAddressString);
            var separatingIpAddressString = this.GetSeparatingIpAddressString(ipAddressString, portSeparatingIndex);
            var port = this.GetPortFromIpAddress(ipAddressString, portSeparatingIndex);

            // IPAddress.Parse throws FormatException for text that is not a literal address, so
            // host names are not accepted.
            IPAddress ip = IPAddress.Parse(separatingIpAddressString);

            if (ip == null)
            {
                throw new NullReferenceException("hostAddress");
            }

            return new IPEndPoint(ip, port);
        }

        private Int32 GetPortSeparatingIndex(String ipAddressString)
        {
            return ipAddressString.IndexOf(':');
        }

        private String GetSeparatingIpAddressString(String ipAddressString, Int32 portSeparatingIndex)
        {
            return this.IpAddressStringContainsPort(portSeparatingIndex) ? ipAddressString.Substring(0, portSeparatingIndex) : ipAddressString;
        }

        private Int32 GetPortFromIpAddress(String ipAddressString, Int32 portSeparatingIndex)
        {
            // A port is required: with no colon the index is -1, so the whole string reaches
            // Convert.ToInt32, which throws FormatException for an address.
            return Convert.ToInt32(ipAddressString.Substring(portSeparatingIndex + 1, ipAddressString.Length - portSeparatingIndex - 1));
        }

        private Boolean IpAddressStringContainsPort(Int32 portSeparatingIndex)
        {
            return !(portSeparatingIndex == -1);
        }

        public void Disconnect()
        {
            // Disconnect does nothing when the interface reports no connection.
            if (!Connected)
                return;

            logger?.WriteLog(ResourceString.GetString("SocketDisconnecting."));
            socketCommunicationInterface.Disconnect();
            logger?.WriteLog(ResourceString.GetString("SocketDisconnected."));
        }
        #endregion
    }
}
