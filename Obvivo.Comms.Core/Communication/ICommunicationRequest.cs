using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// ErrorPacketByte and ErrorPacketLength let a reply be recognized as an error packet.
    /// </summary>
    public interface ICommunicationRequest
    {
        /// <summary>
        /// Error packet byte
        /// </summary>
        byte ErrorPacketByte { get; }
        /// <summary>
        /// Error packet lenght
        /// </summary>
        byte ErrorPacketLength { get; }

        byte[] Data { get; set; }

        /// <summary>
        /// This gives a separate request object, for example so a request can be repeated.
        /// </summary>
        ICommunicationRequest Clone();
    }
}
