/*
 * Wraps a SocketCommunicationInterface as a channel with two sides: Connect dials out to the
 * address stored in the interface's IP property, while Bind, Listen and Accept set up the
 * receiving side from an address that is passed in. Endpoint text is turned into an IPEndPoint by
 * ParseEndPoint and its small helpers. Failures inside the try blocks are written to the optional
 * logger and rethrown as NackException with a connection or listen error type, so the original
 * exception text survives only in the log.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    /// <summary>
    /// Channel for TCP and, through the factory, UDP socket interfaces.
    /// </summary>
    public class TcpCommunicationChannel : ICommunicationChannel
    {
        /// <summary>
        /// Used for every call and never null-checked here; ToString alone tolerates null, so a
        /// null interface fails at the first Connected read.
        /// </summary>
        private readonly SocketCommunicationInterface socketInterface;
        /// <summary>
        /// May be null; every write goes through the null-conditional operator, so logging is
        /// optional and never throws for a missing logger.
        /// </summary>
        private readonly ILogger logger;

        public TcpCommunicationChannel(SocketCommunicationInterface socketCommunicationInterface, ILogger logger)
        {
            socketInterface = socketCommunicationInterface;
            this.logger = logger;
        }

        public override string ToString()
        {
            // A null interface or logger adds empty text to the result instead of throwing.
            return CacheState.al(954388165) + socketInterface?.ToString() + CacheState.al(954388182) + logger?.ToString() + CacheState.al(954388430);
        }

        public ICommunicationInterface CommunicationInterface
        {
            get { return socketInterface; }
        }

        public bool Connected
        {
            get { return socketInterface.Connected; }
        }

        public void Connect()
        {
            try
            {
                // An already connected socket makes Connect, Bind, Listen and Accept return at
                // once.
                if (socketInterface.Connected)
                    return;

                // IP holds "host:port"; the host must be a numeric address, since IPAddress.Parse
                // does not resolve names.
                IPEndPoint endPoint = ParseEndPoint(socketInterface.IP);
                logger?.WriteLog(string.Format(ResourceString.GetString(CacheState.al(954388196)), endPoint));
                // A log line is written both before and after this call, so a first line with no
                // second one shows the socket connect itself failed.
                socketInterface.Connect(endPoint);
                logger?.WriteLog(string.Format(ResourceString.GetString(CacheState.al(954388216)), endPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog(ResourceString.GetString(CacheState.al(954387725)) + CacheState.al(954387749) + ex.Message);
                // Parse, connect and socket errors all surface as the same connection-error
                // NackException.
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORCONNECTION,
                    CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        /// <summary>
        /// Same flow as Connect, but the endpoint text comes from the argument instead of the
        /// interface's IP property.
        /// </summary>
        public void Bind(string connectionNumber)
        {
            // Null and empty are both rejected before the try, so they throw ArgumentNullException
            // instead of NackException.
            if (string.IsNullOrEmpty(connectionNumber))
            {
                throw new ArgumentNullException(CacheState.al(954387757));
            }

            try
            {
                if (socketInterface.Connected)
                    return;

                IPEndPoint endPoint = ParseEndPoint(connectionNumber);
                logger?.WriteLog(string.Format(CacheState.al(954387770), endPoint));
                socketInterface.Bind(endPoint);
                logger?.WriteLog(string.Format(CacheState.al(954387789), endPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog(CacheState.al(954387809) + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORCONNECTION,
                    CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        /// <summary>
        /// Skips parsing; like the string overload, a null argument throws ArgumentNullException
        /// before the try, so it is never wrapped.
        /// </summary>
        public void Bind(IPEndPoint endPoint)
        {
            if (endPoint == null)
            {
                throw new ArgumentNullException(CacheState.al(954387834));
            }

            try
            {
                if (socketInterface.Connected)
                    return;

                logger?.WriteLog(string.Format(CacheState.al(954387770), endPoint));
                socketInterface.Bind(endPoint);
                logger?.WriteLog(string.Format(CacheState.al(954387789), endPoint));
            }
            catch (Exception ex)
            {
                logger?.WriteLog(CacheState.al(954387809) + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORCONNECTION,
                    CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        /// <summary>
        /// backLog is passed through unchecked; whatever the interface throws for it becomes an
        /// ERRORLISTEN NackException.
        /// </summary>
        public void Listen(int backLog)
        {
            try
            {
                if (socketInterface.Connected)
                    return;

                socketInterface.Listen(backLog);
                logger?.WriteLog(string.Format(CacheState.al(954387847), backLog));
            }
            catch (Exception ex)
            {
                logger?.WriteLog(CacheState.al(954387865) + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORLISTEN,
                    ResourceString.GetString(CacheState.al(954387889)) + CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        /// <summary>
        /// Returns null when already connected or when the wait is interrupted; otherwise the
        /// accepted socket.
        /// </summary>
        public ISocket Accept()
        {
            try
            {
                if (socketInterface.Connected)
                    return null;

                return socketInterface.Accept();
            }
            catch (Exception ex)
            {
                // Only a SocketException is inspected; any other exception type goes straight to
                // logging and rethrow.
                var socketException = ex as SocketException;
                // Native error 10004 is an interrupted blocking call, so an Accept cut short by
                // closing the listener returns null instead of failing.
                if (socketException != null && socketException.NativeErrorCode == 10004)
                    return null;

                // Every other failure, including socket errors with codes other than 10004, is
                // logged and rethrown as ERRORLISTEN.
                logger?.WriteLog(CacheState.al(954387865) + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORLISTEN,
                    ResourceString.GetString(CacheState.al(954387889)) + CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        /// <summary>
        /// Splits "host:port" at the first colon, so IPv6 text addresses cannot be given here.
        /// </summary>
        private IPEndPoint ParseEndPoint(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentNullException(CacheState.al(954387913));
            }

            int separatorIndex = GetSeparatorIndex(address);
            // For text of 15 characters with the colon at index 9, the host is the first 9
            // characters and the port the last 5.
            string host = GetHost(address, separatorIndex);
            int port = GetPort(address, separatorIndex);
            // IPAddress.Parse throws FormatException on text that is not an address; Connect and
            // Bind catch it and rethrow it as a connection-error NackException.
            IPAddress ipAddress = IPAddress.Parse(host);
            if (ipAddress == null)
            {
                throw new NullReferenceException(CacheState.al(954387926));
            }

            // The IPEndPoint constructor throws ArgumentOutOfRangeException for a port outside 0
            // to 65535, and the callers' catch blocks wrap it the same way.
            return new IPEndPoint(ipAddress, port);
        }

        private int GetSeparatorIndex(string address)
        {
            // Finds the first colon only; -1 means there is none.
            return address.IndexOf(':');
        }

        private string GetHost(string address, int separatorIndex)
        {
            // With no colon the whole string is taken as the host, but GetPort then reads the same
            // whole string as the port and fails.
            return HasSeparator(separatorIndex) ? address.Substring(0, separatorIndex) : address;
        }

        private int GetPort(string address, int separatorIndex)
        {
            // With no separator the index is -1 and the whole string is parsed as the port, so an
            // address without a port throws FormatException.
            return Convert.ToInt32(address.Substring(separatorIndex + 1, address.Length - separatorIndex - 1));
        }

        private bool HasSeparator(int separatorIndex)
        {
            return separatorIndex != -1;
        }

        /// <summary>
        /// Acts only while connected, so calling it twice or before any connect does nothing and
        /// writes no log.
        /// </summary>
        public void Disconnect()
        {
            if (Connected)
            {
                logger?.WriteLog(ResourceString.GetString(CacheState.al(954387940)));
                // Not wrapped in a try, so an exception from the interface reaches the caller as
                // it is, after only the first log line has been written.
                socketInterface.Disconnect();
                logger?.WriteLog(ResourceString.GetString(CacheState.al(954387457)));
            }
        }
    }
}
