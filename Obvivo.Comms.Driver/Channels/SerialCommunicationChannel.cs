/*
 * Serial channel that defers its state to the interface. Connect skips when the interface is
 * already open; otherwise it opens with a null argument and logs the interface text. Disconnect
 * closes and logs only when connected. Any failure while connecting is logged with its message and
 * rethrown as a NackException of type ERRORCONNECTION.
 */
using System;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Driver.Channels
{
    public class SerialCommunicationChannel : ICommunicationChannel
    {
        /// <summary>
        /// Typed as the general interface, so any ICommunicationInterface can be wrapped; the
        /// factory passes a SerialCommunicationInterface.
        /// </summary>
        private readonly ICommunicationInterface serialInterface;
        private readonly ILogger logger;

        public SerialCommunicationChannel(ICommunicationInterface serialCommunicationInterface, ILogger logger)
        {
            serialInterface = serialCommunicationInterface;
            this.logger = logger;
        }

        public override string ToString()
        {
            // Both parts are read null-conditionally, so a missing interface or logger only leaves
            // a gap in the text.
            return CacheState.al(954387988) + serialInterface?.ToString() + CacheState.al(954388006) + logger?.ToString() + CacheState.al(954388430);
        }

        public ICommunicationInterface CommunicationInterface
        {
            get { return serialInterface; }
        }

        public bool Connected
        {
            get { return serialInterface.Connected; }
        }

        public void Connect()
        {
            try
            {
                if (serialInterface.Connected)
                    return;

                serialInterface.Connect(null);
                logger?.WriteLog(CacheState.al(954388021) + serialInterface.ToString());
            }
            catch (Exception ex)
            {
                // The original exception's message survives only in this log line; the thrown
                // NackException carries a fixed text.
                logger?.WriteLog(CacheState.al(954388050) + ex.Message);
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORCONNECTION,
                    CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        public void Disconnect()
        {
            if (serialInterface.Connected)
            {
                serialInterface.Disconnect();
                logger?.WriteLog(CacheState.al(954388082));
            }
        }
    }
}
