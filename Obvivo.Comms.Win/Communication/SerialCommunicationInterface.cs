/*
 * Adapts an ISerialPort to the communication interface by forwarding settings, state and I/O to
 * the port. Timeouts, framing settings and baud rate read and write straight through. Connected
 * mirrors the port's IsOpen, and carrier detect is reported as available. BlockAnswer and
 * UnblockAnswer drive the RTS line low and high. Set, ResetCommunicationComponent, Bind and Listen
 * do nothing.
 */
using System;
using Obvivo.Comms.Core.Communication;

namespace Obvivo.Comms.Win.Communication
{
	public class SerialCommunicationInterface : ICommunicationInterface
	{
		private readonly ISerialPort serialPort;
        
		public SerialCommunicationInterface(ISerialPort serialPort)
		{
			// A null port is rejected at once, so no member needs to check it.
			if(serialPort == null)
			{
				throw new ArgumentNullException("serialPort");
			}
            this.serialPort = serialPort;
		}
        
        public override string ToString()
        {
            return "("+serialPort.PortName +", "+ serialPort.BaudRate.ToString()+")";
        }

        #region C5
        public CommunicationInterfaceType Type
		{
			get { return CommunicationInterfaceType.COM; }
		}
        
		public bool Connected
		{
			get { return serialPort.IsOpen; }
		}

        public int MaxPacketLength { get; set; }

		public int ReadTimeout { get { return serialPort.ReadTimeout; } set { serialPort.ReadTimeout = value; } }
		public int WriteTimeout { get { return serialPort.WriteTimeout; } set { serialPort.WriteTimeout = value; } }

		public Parity Parity { get { return serialPort.Parity; } set { serialPort.Parity = value; } }
		public int DataBits { get { return serialPort.DataBits; } set { serialPort.DataBits = value; } }
		public StopBits StopBits { get { return serialPort.StopBits; } set { serialPort.StopBits = value; } }
		public int BaudRate { get { return serialPort.BaudRate; } set { serialPort.BaudRate = value; } }

		public int BytesToRead { get { return serialPort.BytesToRead; } }
		public int BytesToWrite { get { return serialPort.BytesToWrite; } }

        public bool CDHoldingAvailable { get { return true; } }
        public bool CDHolding { get { return serialPort.CDHolding; } }

        public bool CanBlockAnswer { get { return true; } }

		/// <summary>
		/// Opens the port with whatever settings are currently applied to it.
		/// </summary>
		public void Connect(object connectionArgs) { serialPort.Open(); }
        /// <summary>
        /// Has no effect on a port that is already open.
        /// </summary>
        public void ReConnect() { if (!serialPort.IsOpen) serialPort.Open(); }
        public void Disconnect() { serialPort.Close(); }
        
		public int ReadByte() { return serialPort.ReadByte(); }
		/// <summary>
		/// Returns an array of offset + count bytes, which the port fills from index offset onward,
		/// so the first offset bytes stay zero. For example, offset 2 and count 3 give a five-byte
		/// array with data at indexes 2 to 4.
		/// </summary>
		public byte[] Read(int offset, int count) { byte[] data = new byte[offset + count]; serialPort.Read(data, offset, count); return data; }

		public void Write(byte[] buffer, int offset, int count) {
            serialPort.Write(buffer, offset, count);
        }

		public void DiscardInBuffer() { serialPort.DiscardInBuffer(); }
		public void DiscardOutBuffer() { serialPort.DiscardOutBuffer(); }

		public void BlockAnswer() { serialPort.RtsEnable = false; }
		public void UnblockAnswer() { serialPort.RtsEnable = true; }

		public void Set(object communicationComponent) {}
		public void ResetCommunicationComponent() {}

        /// <summary>
        /// Subscriptions go straight to the port's own event, so handlers receive its pin-change
        /// arguments and must be removed through this event.
        /// </summary>
        public event System.IO.Ports.SerialPinChangedEventHandler PinChanged
		{
            add { serialPort.PinChanged += value; }
            remove { serialPort.PinChanged -= value; }
		}

		/// <summary>
		/// Disposing this interface disposes the wrapped port as well.
		/// </summary>
		public void Dispose() { serialPort.Dispose(); }

        public void Close()
        {
            serialPort.Close();
        }

        public void Bind(object connectionArgs)
        {            
        }

        public virtual void Listen(int backLog)
        {            
        }
        #endregion
    }
}
