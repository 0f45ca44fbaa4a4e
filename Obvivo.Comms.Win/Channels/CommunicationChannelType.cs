/*
 * Lists the transports CommunicationChannelFactory can build a channel for.
 */
namespace Obvivo.Comms.Win.Channels
{
    public enum CommunicationChannelType
    {
        Rs232,
        Tcp,
        LogFile
    }
}
