/*
 * Parameters for the File and FileRecord channels: a file name that the factory reads fully into
 * memory, and the protocol handed to the file interface. Both constructors set ChannelType to
 * File, so FileRecord must be assigned afterwards.
 */
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Driver.Channels
{
    public class FileChannelParams : CommunicationChannelParamsBase
    {
        public string Filename;

        public ICommunicationProtocol Protocol;

        public FileChannelParams()
        {
            ChannelType = CommunicationInterfaceType.File;
        }

        public FileChannelParams(ICommunicationProtocol newProtocol, string logfile)
        {
            ChannelType = CommunicationInterfaceType.File;
            Protocol = newProtocol;
            Filename = logfile;
        }

        public override string ToString()
        {
            // Protocol is read null-conditionally, so a missing protocol only leaves that part of
            // the text empty.
            return CacheState.al(954388397) + Filename + CacheState.al(954388409) + Protocol?.ToString() + CacheState.al(954388430);
        }
    }
}
