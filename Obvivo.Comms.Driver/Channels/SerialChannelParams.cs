/*
 * Serial channel parameters: a port name and a baud rate, defaulting to a fixed port string and
 * 9600 baud.
 */
namespace Obvivo.Comms.Driver.Channels
{
    public class SerialChannelParams : CommunicationChannelParamsBase
    {
        /// <summary>
        /// ChannelType is not assigned here, so it keeps whatever value the caller gives it.
        /// </summary>
        public SerialChannelParams()
        {
            PortName = CacheState.al(954388464);
            BaudRate = 9600;
        }

        public string PortName { get; set; }

        public int BaudRate { get; set; }

        public override string ToString()
        {
            return CacheState.al(954388477) + PortName + CacheState.al(954387973) + BaudRate.ToString() + CacheState.al(954387980);
        }
    }
}
