/*
 * Implements the communication interface for the OPU15 type, with the same shape as the plain
 * Bluetooth class. Settings live in auto-properties, ReadByte gives -1, Read gives null, and the
 * remaining I/O calls return without action. It adds an OptoName property, seeded in the
 * constructor from a fixed name. Dispose and Close both route through Disconnect, so all three end
 * in the same place.
 */
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Communication
{
    public class BluetoothLECommunicationInterface : ICommunicationInterface
    {
        private readonly string OPU15_OPTONAME = "OPU15";

        private readonly int mReadChunkTime = 20000;
        private readonly int mSendSize = 244;

        public BluetoothLECommunicationInterface()
        {
            // OptoName starts as the fixed OPU15 name but stays settable, so callers may replace
            // it after construction. Both timeouts start at 3000.
            OptoName = OPU15_OPTONAME;
            ReadTimeout = 3000;
            WriteTimeout = 3000;
        }

        public CommunicationInterfaceType Type => CommunicationInterfaceType.OPU15;

        public bool Connected { get; set; }

        public string OptoName { get; set; }

        public int ReadTimeout { get; set; }

        public int WriteTimeout { get; set; }

        public Parity Parity { get; set; }

        public int DataBits { get; set; }

        public StopBits StopBits { get; set; }

        public int BaudRate { get; set; }

        public int BytesToRead { get; set; }

        public int BytesToWrite { get; set; }

        public bool CDHoldingAvailable => false;

        public bool CDHolding => false;

        public bool CanBlockAnswer => false;

        public void Connect(object connectionArgs)
        {
        }

        public void ReConnect()
        {
            // Calls Connect with null arguments only while Connected is false. Since this class
            // never sets Connected, the test depends entirely on what callers assigned.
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
            // Dispose and Close do no work of their own. Any behavior added to Disconnect will
            // also run on disposal and on close.
            Disconnect();
        }

        public void Close()
        {
            Disconnect();
        }

        public void Bind(object connectionArgs)
        {
        }

        public void FinishReading()
        {
        }
    }
}
