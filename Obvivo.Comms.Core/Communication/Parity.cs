namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// Nejvice siroce pouzita parita
    /// </summary>
    public enum Parity
    {
        /// <summary>
        /// These are the parity options for serial transports.
        /// </summary>
        None,
        Odd,
        Even,
        Mark,
        Space
    }
}
