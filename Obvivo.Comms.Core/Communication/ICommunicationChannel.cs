namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// This wraps an ICommunicationInterface and exposes connecting and disconnecting for it.
    /// </summary>
    public interface ICommunicationChannel
    {
        /// <summary>
        /// Communication interface
        /// </summary>
        ICommunicationInterface CommunicationInterface { get; }

        /// <summary>
        /// Connected
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// Connect to communication interface
        /// </summary>
        void Connect();
        /// <summary>
        /// Disconnect from communication interface
        /// </summary>
        void Disconnect();
    }
}
