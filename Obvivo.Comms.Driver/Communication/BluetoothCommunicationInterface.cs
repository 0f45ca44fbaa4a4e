/*
 * Implements the communication interface for the Bluetooth type. Every setting is a plain
 * auto-property that the class stores and returns. None of the I/O calls reaches a device:
 * Connect, Disconnect, Write and the discard and answer-blocking calls return at once, ReadByte
 * gives -1 and Read gives null.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Communication
{
    public class BluetoothCommunicationInterface : ICommunicationInterface
    {
        /// <summary>
        /// Both timeouts start at 3000. Parity, data bits, stop bits, baud rate and the byte counts
        /// keep their type defaults until a caller assigns them.
        /// </summary>
        public BluetoothCommunicationInterface()
        {
            ReadTimeout = 3000;
            WriteTimeout = 3000;
        }

        public CommunicationInterfaceType Type => CommunicationInterfaceType.Bluetooth;

        /// <summary>
        /// Nothing in this class assigns Connected, so its value, and with it ReConnect's test, is
        /// whatever a caller last set.
        /// </summary>
        public bool Connected { get; set; }

        public int ReadTimeout { get; set; }

        public int WriteTimeout { get; set; }

        public Parity Parity { get; set; }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public int BaudRate { get; set; }

        public int BytesToRead { get; set; }

        public int BytesToWrite { get; set; }

        /// <summary>
        /// All three capability flags are fixed at false. Callers therefore see no carrier-detect
        /// state and no answer blocking here.
        /// </summary>
        public bool CDHoldingAvailable => false;

        public bool CDHolding => false;

        public bool CanBlockAnswer => false;

        public void Connect(object connectionArgs)
        {
        }

        public void ReConnect()
        {
            if (!Connected) Connect(null);
        }

        public void Disconnect()
        {
        }

        public int ReadByte()
        {
            return -1;
        }

        public byte[] Read(int offset, int count)
        {
            return null;
        }

        public void Write(byte[] buffer, int offset, int count)
        {
        }

        public void DiscardInBuffer()
        {
        }

        public void DiscardOutBuffer()
        {
        }

        public void BlockAnswer()
        {
        }

        public void UnblockAnswer()
        {
        }

        public void Set(object communicationComponent)
        {
        }

        public void ResetCommunicationComponent()
        {
        }

        public void Dispose()
        {
        }

        public void Close()
        {
        }

        public void Bind(object connectionArgs)
        {
        }

        public void FinishReading()
        {
        }
    }
}
