/*
 * Channel over a FileCommunicationInterface whose Connected state and ToString both come straight
 * from the interface. Connect returns early when already connected. It turns any failure from the
 * interface into a NackException of type ERRORFILE, dropping the original exception. Disconnect
 * calls the interface only while connected.
 */
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class FileCommunicationChannel : ICommunicationChannel
    {
        private readonly FileCommunicationInterface fileInterface;

        public FileCommunicationChannel(FileCommunicationInterface fileCommunicationInterface, ILogger logger)
        {
            fileInterface = fileCommunicationInterface;
        }

        public override string ToString()
        {
            return fileInterface.ToString();
        }

        public ICommunicationInterface CommunicationInterface
        {
            get { return fileInterface; }
        }

        public bool Connected
        {
            get { return fileInterface.Connected; }
        }

        public void Connect(string connectionNumber)
        {
            try
            {
                if (fileInterface.Connected)
                    return;

                fileInterface.Connect(connectionNumber);
            }
            catch
            {
                throw new NackException(TYPEERRORCOMMUNICATION.ERRORFILE,
                    CacheState.al(954388438) + ResourceString.GetString(CacheState.al(954388451)));
            }
        }

        public void Connect()
        {
            // The parameterless form, required by the channel interface, passes null as the
            // connection number.
            Connect(null);
        }

        public void Disconnect()
        {
            if (Connected)
            {
                fileInterface.Disconnect();
            }
        }
    }
}
