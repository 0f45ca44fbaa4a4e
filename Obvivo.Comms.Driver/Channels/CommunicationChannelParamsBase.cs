/*
 * Holds the settings common to the parameter classes here: the channel type, plus read and write
 * timeouts that both default to 5000 and that the factory copies onto each interface.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class CommunicationChannelParamsBase
    {
        public CommunicationChannelParamsBase()
        {
            ReadTimeout = 5000;
            WriteTimeout = 5000;
        }

        public CommunicationInterfaceType ChannelType { get; set; }

        public int ReadTimeout { get; set; }

        public int WriteTimeout { get; set; }

        public override string ToString()
        {
            // WriteTimeout is left out of this text.
            return CacheState.al(954388365) + ChannelType.ToString() + CacheState.al(954388382) + ReadTimeout.ToString();
        }
    }
}
