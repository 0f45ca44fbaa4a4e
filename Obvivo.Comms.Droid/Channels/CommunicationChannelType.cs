/*
 * Lists the channel kinds the factory switches on; each of the three maps to a TCP channel there.
 */
namespace Obvivo.Comms.Droid.Channels
{
    public enum CommunicationChannelType
    {
        Rs232,
        Tcp,
        BT,
    }
}
