/*
 * Wraps a serial communication interface as a channel and logs opening and closing of the port.
 * Connect returns at once when the interface is already connected. Otherwise it opens the
 * interface and logs the interface's description. Any failure while opening is logged with its
 * message and replaced by a NackException carrying the open-port error code. Disconnect closes and
 * logs only when the interface reports a connection, so repeated calls have no further effect. The
 * logger may be null, and then every log call is skipped.
 */
using System;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Win.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class Rs232CommunicationChannel : ICommunicationChannel
    {
        private readonly ICommunicationInterface serialCommunicationInterface;
        private readonly ILogger logger;

        public Rs232CommunicationChannel(SerialCommunicationInterface serialCommunicationInterface, ILogger logger)
        {
            this.serialCommunicationInterface = serialCommunicationInterface;
            this.logger = logger;
        }

        #region C5
        public ICommunicationInterface CommunicationInterface { get { return this.serialCommunicationInterface; } }

        public bool Connected { get { return this.serialCommunicationInterface.Connected; } }

        public void Connect()
        {
            Connect(null);
        }

        public void Connect(String connectionNumber)
        {
            try
            {
                if (this.serialCommunicationInterface.Connected) return;
                this.serialCommunicationInterface.Connect(null);
                if(logger != null) logger.WriteLog($"Serial port opened. {this.serialCommunicationInterface.ToString()}");
            }
            catch (Exception ex)
            {                
                if (logger != null) logger.WriteLog("Open serial port failed. " + ex.Message);
                // The original exception is not attached; only its message reaches the log.
                throw new NackException(TYPEERRORCOMMUNICATION.ERROR_OPEN_PORT, "\r\n\r\n" + ResourceString.GetString("sViceInfoLog"));              
            }
        }

        public void Disconnect()
        {
            if (this.serialCommunicationInterface.Connected)
            {
                this.serialCommunicationInterface.Disconnect();
                if (logger != null) logger.WriteLog("Serial port closed.");
            }
        }
        #endregion
    }
}
