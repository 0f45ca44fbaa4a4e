using System;

namespace Obvivo.Comms.Core.Communication
{
    /// <summary>
    /// Covers serial, network, Bluetooth, log-file and stream transports. The serial settings
    /// (Parity, DataBits, StopBits, BaudRate) apply only where the transport has them.
    /// </summary>
    public interface ICommunicationInterface : IDisposable
    {
        /// <summary>
        /// Type of communication interface
        /// </summary>
        CommunicationInterfaceType Type { get; }
        /// <summary>
        /// Connected
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// Read timeout in milisec
        /// </summary>
        int ReadTimeout { get; set; }
        /// <summary>
        /// Write timeout in milisec
        /// </summary>
        int WriteTimeout { get; set; }
        /// <summary>
        /// Parity used in serial communication
        /// </summary>
        Parity Parity { get; set; }
        /// <summary>
        /// Data bits used in serial communication
        /// </summary>
        int DataBits { get; set; }
        /// <summary>
        /// Stop bits used in serial communication
        /// </summary>
        StopBits StopBits { get; set; }
        /// <summary>
        /// Baud rate in com
        /// </summary>
        int BaudRate { get; set; }
        /// <summary>
        /// Count of bytes to read
        /// </summary>
        int BytesToRead { get; }
        /// <summary>
        /// Count of bytes in write buffer
        /// </summary>
        int BytesToWrite { get; }
        /// <summary>
        /// Jeli CD holding dostupne
        /// </summary>
        bool CDHoldingAvailable { get; }
        /// <summary>
        /// Status DCD pinu
        /// </summary>
        bool CDHolding { get; }
        /// <summary>
        /// Jeli dostupne blokovani odpovedi
        /// </summary>
        bool CanBlockAnswer { get; }

        /// <summary>
        /// Connect to communication port
        /// </summary>
        void Connect(object connectionArs);
        /// <summary>
        /// Reconnect
        /// </summary>
        void ReConnect();
        /// <summary>
        /// Disconnect
        /// </summary>
        void Disconnect();
        /// <summary>
        /// Read one byte
        /// </summary>
        int ReadByte();
        /// <summary>
        /// Read data from input buffer
        /// </summary>
        byte[] Read(int offset, int count);
        /// <summary>
        /// Write data to communication interface
        /// </summary>
        void Write(byte[] buffer, int offset, int count);
        /// <summary>
        /// Discard input buffer
        /// </summary>
        void DiscardInBuffer();
        /// <summary>
        /// Discard output buffer
        /// </summary>
        void DiscardOutBuffer();
        /// <summary>
        /// Block answer of communication interface
        /// </summary>
        void BlockAnswer();
        /// <summary>
        /// Unblock answer of communication interface
        /// </summary>
        void UnblockAnswer();
        /// <summary>
        /// Sets communication component
        /// </summary>
        void Set(object communicationComponent);
        /// <summary>
        /// Reset communication inteface
        /// </summary>
        void ResetCommunicationComponent();

        /// <summary>
        /// Close is separate from Disconnect and Dispose.
        /// </summary>
        void Close();

        /// <summary>
        /// This takes the same kind of connection arguments as Connect.
        /// </summary>
        void Bind(object connectionArgs);
    }
}
