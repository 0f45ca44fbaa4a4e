/*
 * Lists the stop-bit settings a serial ICommunicationInterface can carry.
 */
namespace Obvivo.Comms.Core.Communication
{
    public enum StopBits
    {
        None,
        One,
        Two,
        OnePointFive
    }
}
