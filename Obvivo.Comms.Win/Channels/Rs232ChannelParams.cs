/*
 * Holds the parameters for a serial channel: a port name and a baud rate that starts at 9600. This
 * constructor does not set ChannelType.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Win.Channels
{
    public class Rs232ChannelParams : CommunicationChannelParamsBase
    {
        public Rs232ChannelParams()
        {
            this.BaudRate = 9600;
        }
        
        public string PortName { get; set; }
        public int BaudRate { get; set; }
    }
}
