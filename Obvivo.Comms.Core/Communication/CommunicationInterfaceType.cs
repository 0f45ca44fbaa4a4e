namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// This is the transport kind reported by ICommunicationInterface.Type.
    /// The Win, Droid and Driver projects spell some kinds differently; those names are aliases of one value,
    /// so IsSerial (Serial, Bluetooth, BluetoothLE) and IsNet (TCP, UDP) hold for every spelling.
    /// </summary>
    public enum CommunicationInterfaceType
    {
        Serial,
        TCP,
        UDP,
        Bluetooth,
        BluetoothLE,
        LogFile,
        Stream,
        FileRecord,
        IcpConData,
        COM = Serial, Usb = Serial,
        Tcp = TCP, TcpIp = TCP, TCPIP = TCP, TCP_COMMUNICATION_INTERFACE = TCP,
        Udp = UDP, UdpIp = UDP, UDP_COMMUNICATION_INTERFACE = UDP,
        OPU15 = BluetoothLE,
        File = LogFile, BinaryFileRead = LogFile,
        FileSmart = FileRecord
    }
}
