using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms
{
    /// <summary>
    /// Serial port as the 001 and 005 serial interfaces use it; SerialPortEx implements it over
    /// System.IO.Ports, with Parity and StopBits as the project enums.
    /// </summary>
    public interface ISerialPort : IDisposable
    {
        string PortName { get; set; }
        int BaudRate { get; set; }
        int DataBits { get; set; }
        Parity Parity { get; set; }
        StopBits StopBits { get; set; }
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        bool IsOpen { get; }
        bool RtsEnable { get; set; }
        int BytesToRead { get; }
        int BytesToWrite { get; }
        bool CDHolding { get; }
        void Open();
        void Close();
        int Read(byte[] buffer, int offset, int count);
        int ReadByte();
        void Write(byte[] buffer, int offset, int count);
        void DiscardInBuffer();
        void DiscardOutBuffer();
        event System.IO.Ports.SerialPinChangedEventHandler PinChanged;
    }
}
