/*
 * Adapts an ISerialPort, created in the constructor as a SerialPortEx, to the communication
 * interface. Timeouts, framing, port name and baud rate pass straight through to the port, and
 * reads and writes go to it directly. Connected mirrors whether the port is open. Answer blocking
 * is done by toggling the RTS line, and carrier-detect state is reported from the port.
 */
using System;
using System.Diagnostics;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Driver.Communication
{
    public class SerialCommunicationInterface : ICommunicationInterface
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mMaxPacketLength;

        private readonly ISerialPort mSerialPort;

        public SerialCommunicationInterface()
        {
            mSerialPort = new SerialPortEx();

            if (mSerialPort == null) throw new ArgumentNullException("mSerialPort");
        }

        public override string ToString()
        {
            return "mPort: " + mSerialPort.PortName + RigthConstants.JUMPLINE + "mBaudRate: " + mSerialPort.BaudRate + RigthConstants.SPACE;
        }

        public CommunicationInterfaceType Type =>CommunicationInterfaceType.Serial;

        /// <summary>
        /// Connected follows the port's IsOpen state, so it changes whenever any of these methods
        /// opens or closes the port.
        /// </summary>
        public bool Connected => mSerialPort.IsOpen;

        public int MaxPacketLength
        {
            get => mMaxPacketLength;
            set => mMaxPacketLength = value;
        }

        public int ReadTimeout
        {
            get => mSerialPort.ReadTimeout;
            set => mSerialPort.ReadTimeout = value;
        }

        public int WriteTimeout
        {
            get => mSerialPort.WriteTimeout;
            set => mSerialPort.WriteTimeout = value;
        }

        public Parity Parity
        {
            get => mSerialPort.Parity;
            set => mSerialPort.Parity = value;
        }

        public int DataBits
        {
            get => mSerialPort.DataBits;
            set => mSerialPort.DataBits = value;
        }

        public StopBits StopBits
        {
            get => mSerialPort.StopBits;
            set => mSerialPort.StopBits = value;
        }

        public string PortName
        {
            get => mSerialPort.PortName;
            set => mSerialPort.PortName = value;
        }

        public int BaudRate
        {
            get => mSerialPort.BaudRate;
            set => mSerialPort.BaudRate = value;
        }

        public int BytesToRead => mSerialPort.BytesToRead;

        public int BytesToWrite => mSerialPort.BytesToWrite;

        /// <summary>
        /// Unlike the file and Bluetooth interfaces, this one reports both carrier-detect state and
        /// answer blocking as available.
        /// </summary>
        public bool CDHoldingAvailable => true;

        public bool CDHolding => mSerialPort.CDHolding;

        public bool CanBlockAnswer => true;

        public void Connect(Object connectionArgs)
        {
            // Opens the port with the settings assigned beforehand. connectionArgs is ignored, so
            // PortName and the framing must be set through the properties first.
            mSerialPort.Open();
        }

        public void ReConnect()
        {
            // Opens the port only when it is closed, so the call does nothing on an open port.
            if (!mSerialPort.IsOpen) mSerialPort.Open();
        }

        public void Disconnect()
        {
            mSerialPort.Close();
        }

        public int ReadByte()
        {
            return mSerialPort.ReadByte();
        }

        /// <summary>This method reads a number of bytes from the port into a buffer</summary>
        public byte[] Read(int offset, int count)
        {
            // For example, offset 2 and count 4 give a 6-byte array whose bytes 2 to 5 receive the
            // data.
            var result = new byte[offset + count];
            // Returns the whole (offset + count)-length array even if fewer bytes arrived; the slots not
            // filled stay 0, and offset shifts where the data is written in the array.
            mSerialPort.Read(result, offset, count);

            return result;
        }

        /// <summary> This methods writes the data contained in the buffer to serial port </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            mSerialPort.Write(buffer, offset, count);
        }

        public void DiscardInBuffer()
        {
            mSerialPort.DiscardInBuffer();
        }

        public void DiscardOutBuffer()
        {
            mSerialPort.DiscardOutBuffer();
        }

        public void BlockAnswer()
        {
            // Blocking clears RTS, and UnblockAnswer sets it again.
            mSerialPort.RtsEnable = false;
        }

        public void UnblockAnswer()
        {
            mSerialPort.RtsEnable = true;
        }

        public void Set(Object communicationComponent)
        {
        }

        public void ResetCommunicationComponent()
        {
        }

        public void Dispose()
        {
            mSerialPort.Dispose();
        }

        public void Close()
        {
            // Close and Disconnect both just call the port's Close.
            mSerialPort.Close();
        }

        public void Bind(Object connectionArgs)
        {
        }

        public virtual void Listen(int backLog)
        {
        }
    }
}
