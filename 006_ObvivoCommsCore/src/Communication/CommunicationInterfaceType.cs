namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// This is the transport kind reported by ICommunicationInterface.Type.
    /// </summary>
    public enum CommunicationInterfaceType
    {
        Serial,
        TCP,
        UDP,
        Bluetooth,
        BluetoothLE,
        LogFile,
        Stream
    }
}
