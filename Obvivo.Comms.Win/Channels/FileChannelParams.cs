/*
 * Holds the parameters for a channel of type LogFile, made of a log file name and a protocol. The
 * parameterless constructor leaves both fields null, so they must be set afterwards.
 */
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Win.Channels
{
    public class FileChannelParams : CommunicationChannelParamsBase
    {
        public string Filename;
        public ICommunicationProtocol Protocol;

        public FileChannelParams()
        {
            this.ChannelType = CommunicationChannelType.LogFile;
        }

        public FileChannelParams(ICommunicationProtocol newProtocol, string logfile)
        {
            this.ChannelType = CommunicationChannelType.LogFile;
            this.Protocol = newProtocol;
            this.Filename = logfile;
        }
    }
}
