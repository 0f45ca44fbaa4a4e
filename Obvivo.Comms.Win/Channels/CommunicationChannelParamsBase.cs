/*
 * Holds the settings that all channel parameter classes share: the channel type, and read and
 * write timeouts that both start at 5000.
 */
namespace Obvivo.Comms.Win.Channels
{
    public class CommunicationChannelParamsBase
    {
        public CommunicationChannelParamsBase()
        {
            this.ReadTimeout = 5000;
            this.WriteTimeout = 5000;
        }
        
        public CommunicationChannelType ChannelType { get; set; }
        
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
    }
}
