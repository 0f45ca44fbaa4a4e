namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Time
    /// </summary>
    public enum TIME_LENGHT : int
    {
        /// <summary>
        /// Verification and activation are both 100, so the two names are aliases of one value.
        /// Enum.ToString or a debugger may show either name, so code must not tell them apart by
        /// name. The unit is seconds, as the names say.
        /// </summary>
        DELKACASUVERIFIKACESEKUNDY = 100,   // po tuto dobu jsou ignorovany RX! protoze muze se "trochu" protacet balik
        DELKACASUAKTIVACESEKUNDY = 100,   // po tuto dobu jsou ignorovany RX! protoze muze se "trochu" protacet balik
        /// <summary>
        /// Unlike the two values above, this value is in milliseconds, so 10200 is 10.2 s.
        /// </summary>
        TIMEOUTOPAKOVANIMILISEKUNDY = 10200
    }
}
