/*
 * Reads and writes a USB serial device through an IUsbSerialDriver and tracks the open state
 * itself. Line settings live in fields, and changing any one of them sends all four to the driver.
 * Reads go through a byte queue: the driver is polled in 1024-byte chunks until enough bytes are
 * queued, then the requested count is dequeued. Any surplus stays for the next Read or until
 * DiscardInBuffer clears it. Writes copy the requested slice and throw unless the driver reports
 * every byte written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Geovap.Ave.Droid.UsbSerialLibrary.Core;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Droid.Communication
{
    public class UsbSerialCommunicationInterface : ICommunicationInterface
    {
        private readonly IUsbSerialDriver usbSerialDriver;

        /// <summary>
        /// Sets 5000 ms timeouts but no driver; members that call the driver need the other
        /// constructor.
        /// </summary>
        public UsbSerialCommunicationInterface()
        {
            ReadTimeout = 5000;
            WriteTimeout = 5000;
        }
        public UsbSerialCommunicationInterface(IUsbSerialDriver usbSerialDriver) : this()
        {
            this.usbSerialDriver = usbSerialDriver;
        }


        public CommunicationInterfaceType Type { get { return CommunicationInterfaceType.Usb; } }
        /// <summary>
        /// Set by Connect and Disconnect, not read from the driver.
        /// </summary>
        public bool Connected { get; private set; }
        public Int32 ReadTimeout { get; set; }
        public Int32 WriteTimeout { get; set; }
        public Int32 MaxPacketLength { get; set; }
        /// <summary>
        /// Holds bytes fetched from the driver but not yet returned; BytesToRead reports its count.
        /// </summary>
        private readonly Queue<Byte> readBytesCache = new Queue<Byte>();

        #region properties configurated with port

        private Parity parity = Parity.None;
        private Int32 dataBits = 8;
        private StopBits stopBits = StopBits.One;
        /// <summary>
        /// These defaults reach the driver only once a setter runs.
        /// </summary>
        private Int32 baudRate = 500;

        public Parity Parity
        {
            get { return parity; }
            set
            {
                parity = value;
                SetUsbSerialDriverParams();
            }
        }

        public Int32 DataBits
        {
            get { return dataBits; }
            set
            {
                dataBits = value;
                SetUsbSerialDriverParams();
            }
        }

        public StopBits StopBits
        {
            get { return stopBits; }
            set
            {
                stopBits = value;
                SetUsbSerialDriverParams();
            }
        }

        public Int32 BaudRate
        {
            get { return baudRate; }
            set
            {
                baudRate = value;
                SetUsbSerialDriverParams();
            }
        }

        private void SetUsbSerialDriverParams()
        {
            // The enums are passed by their underlying integer values.
            usbSerialDriver.SetParameters(baudRate, dataBits, (int)stopBits, (int)parity);
        }
        #endregion

        public Int32 BytesToRead { get { return readBytesCache.Count; } }
        public Int32 BytesToWrite { get { return 0; } }
        public Boolean CDHoldingAvailable { get { return false; } }
        public Boolean CDHolding { get { return false; } }
        public Boolean CanBlockAnswer { get { return false; } }

        public void Connect(Object connectionArgs)
        {
            usbSerialDriver.Open();
            Connected = true;
        }

        public void ReConnect()
        {
            if (!Connected)
                Connect(null);
        }

        public void Disconnect()
        {
            usbSerialDriver.Close();
            Connected = false;
        }

        public Int32 ReadByte()
        {
            return -1;
        }

        public Byte[] Read(Int32 offset, Int32 count)
        {
            // offset is ignored, and a zero count is rejected.
            if (count == 0)
                throw new ArgumentException(ResourceString.GetString("SUsbCountBytes"));

            ReadFromUsbIfNeccessary(count);
            return ReadFromCache(count);
        }

        private void ReadFromUsbIfNeccessary(Int32 count)
        {
            // Example: asking for 10 bytes with 3 queued sleeps 50 ms and reads; if the driver
            // returns 4, the queue holds 7 and the loop runs again, and it ends once 10 or more
            // bytes are queued.
            while (count > readBytesCache.Count)
            {
                Thread.Sleep(50);
                var readBuffer = new Byte[1024];
                Int32 readCount = usbSerialDriver.Read(readBuffer, ReadTimeout);

                // A read that returns nothing within ReadTimeout aborts with IOException; bytes
                // already queued stay for a later Read.
                if (readCount == 0)
                    throw new IOException(ResourceString.GetString("STimeoutResponse"));

                for (Int32 index = 0; index < readCount; index++)
                {
                    readBytesCache.Enqueue(readBuffer[index]);
                }
            }
        }

        private Byte[] ReadFromCache(Int32 count)
        {
            var readBuffer = new Byte[count];
            for (Int32 index = 0; index < count; index++)
            {
                // Dequeues in arrival order; the loop before this guarantees that count bytes are
                // queued.
                readBuffer[index] = readBytesCache.Dequeue();
            }
            return readBuffer;
        }

        /// <summary>
        /// Úmyslně prázdná metoda, pro možnost ukončení čtení usb zařízení za běhu, čištění čteních bufferů apod.
        /// </summary>
        public void FinishReading()
        {
        }

        public void Write(Byte[] buffer, Int32 offset, Int32 count)
        {
            // Only count bytes starting at offset are sent; a partial write throws.
            Byte[] segment = new Byte[count];
            Buffer.BlockCopy(buffer, offset, segment, 0, count);
            Int32 writedLength = usbSerialDriver.Write(segment, WriteTimeout);

            // Example: asking to write 20 bytes when the driver reports 16 throws, with both
            // numbers in the message.
            if (writedLength != segment.Length)
                throw new IOException(string.Format(ResourceString.GetString("SWriteUsbError"), segment.Length, writedLength));
        }

        public void DiscardInBuffer()
        {
            // Only the local queue is cleared; nothing is asked of the driver.
            readBytesCache.Clear();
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

        public void Set(Object communicationComponent)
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
    }
}
