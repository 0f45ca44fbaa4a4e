/*
 * Exposes a recorded communication log as a channel, passing connection state and connecting
 * through to a FileCommunicationInterface that reads from a stream.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Win.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class FileCommunicationChannel : ICommunicationChannel
    {
        readonly FileCommunicationInterface fileCommunicationInterface;

        public FileCommunicationChannel(FileCommunicationInterface fileCommunicationInterface, ILogger logger)
        {
            this.fileCommunicationInterface = fileCommunicationInterface;
        }

        public ICommunicationInterface CommunicationInterface
        {
            get { return fileCommunicationInterface; }
        }

        public bool Connected
        {
            get { return fileCommunicationInterface.Connected; }
        }

        /// <summary>
        /// Without a file name the interface parses again the stream it was created with.
        /// </summary>
        public void Connect()
        {
            // An already connected channel is left alone, so the stream is only parsed again after
            // a disconnect.
            if (!Connected)
                fileCommunicationInterface.Connect(null);
        }

        /// <summary>
        /// Connects to the named log file unless already connected; an empty name is rejected
        /// before anything else.
        /// </summary>
        public void Connect(string connectionNumber)
        {
            if (string.IsNullOrEmpty(connectionNumber))
                throw new System.ArgumentNullException("connectionLogFile");

            // Any failure from the interface is replaced by a NackException carrying a resource
            // text, so the original exception is not passed on.
            try
            {
                if (fileCommunicationInterface.Connected)
                    return;

                fileCommunicationInterface.Connect(connectionNumber);
            }
            catch (Exception)
            {
                throw new NackException(Core.Enums.TYPEERRORCOMMUNICATION.EKOM_CHYBAVYROVNAVACI, "\r\n\r\n" + Core.ResourceString.GetString("sViceInfoLog"));
            }
        }

        /// <summary>
        /// Does nothing when not connected, so calling it twice in a row is allowed.
        /// </summary>
        public void Disconnect()
        {
            if (!Connected)
                return;

            fileCommunicationInterface.Disconnect();
        }
    }
}
