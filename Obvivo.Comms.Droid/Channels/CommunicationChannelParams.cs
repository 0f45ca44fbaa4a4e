/*
 * Holds the settings the channel factory reads: both timeouts start at 5000 milliseconds, and
 * TcpChannelParams presets ChannelType to Tcp so callers need not set it.
 */
namespace Obvivo.Comms.Droid.Channels
{
    public class CommunicationChannelParamsBase
    {
        public CommunicationChannelParamsBase()
        {
            ReadTimeout = 5000;
            WriteTimeout = 5000;
        }

        public CommunicationChannelType ChannelType { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
    }

    public class TcpChannelParams : CommunicationChannelParamsBase
    {
        public TcpChannelParams()
        {
            ChannelType = CommunicationChannelType.Tcp;
        }
    }


}
