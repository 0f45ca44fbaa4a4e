/*
 * Wraps one System.IO.Ports.SerialPort behind the ISerialPort interface and forwards every
 * property, method and event to it. Beyond forwarding, the class adds three things: constructors
 * that set line and framing defaults, a ToString summary, and explicit ISerialPort Parity and
 * StopBits members that convert between the project's enums and the System.IO.Ports ones. The
 * wrapped port is created once and never replaced. Settings made through any member therefore stay
 * in place across Close and Open until Dispose.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Text;


namespace Obvivo.Comms.Driver.Communication
{
    public class SerialPortEx : ISerialPort
    {
        /// <summary>
        /// The single wrapped port. Because it is readonly, every member of this class acts on the
        /// same instance for the wrapper's whole life.
        /// </summary>
        readonly SerialPort Port;

        /// <summary>
        /// Leaves the port name, baud rate and framing at SerialPort's defaults and enables only
        /// DTR and RTS. A caller must configure the rest through the properties before Open if
        /// those defaults don't fit.
        /// </summary>
        public SerialPortEx()
        {
            Port = new SerialPort();
            // Both constructors raise DTR and RTS here, so the control lines are asserted as soon
            // as the port opens unless a caller clears them first.
            Port.DtrEnable = true;
            Port.RtsEnable = true;
        }

        /// <summary>
        /// Names the port and fixes 8 data bits, no parity, one stop bit and no handshake. The baud
        /// rate is still left at the SerialPort default and must be set through BaudRate.
        /// </summary>
        public SerialPortEx(string portName)
        {
            Port = new SerialPort(portName);
            Port.DtrEnable = true;
            Port.RtsEnable = true;

            Port.DataBits = 8;
            Port.Parity = Parity.None;
            Port.StopBits = StopBits.One;
            Port.Handshake = Handshake.None;
        }

        /// <summary>
        /// Builds a tab-separated summary of the name and baud rate only. It ends with a trailing
        /// comma and tab, and leaves out the framing settings.
        /// </summary>
        public override string ToString()
        {
            return "PortName: " + Port.PortName + ",\t BaudRate: " + Port.BaudRate.ToString() + ",\t";
        }

        #region ISerialPort Members

        /// <summary>
        /// SerialPort supplies this stream only while the port is open. Bytes read or written
        /// through it bypass the Encoding and NewLine handling used by the string methods below.
        /// </summary>
        public Stream BaseStream
        {
            get
            {
                return Port.BaseStream;
            }
        }

        public int BaudRate
        {
            get
            {
                return Port.BaudRate;
            }
            set
            {
                Port.BaudRate = value;
            }
        }

        public bool BreakState
        {
            get
            {
                return Port.BreakState;
            }
            set
            {
                Port.BreakState = value;
            }
        }

        public int BytesToRead
        {
            get
            {
                return Port.BytesToRead;
            }
        }

        public int BytesToWrite
        {
            get
            {
                return Port.BytesToWrite;
            }
        }

        public bool CDHolding
        {
            get
            {
                return Port.CDHolding;
            }
        }

        public bool CtsHolding
        {
            get
            {
                return Port.CtsHolding;
            }
        }

        public int DataBits
        {
            get
            {
                return Port.DataBits;
            }
            set
            {
                Port.DataBits = value;
            }
        }

        public bool DiscardNull
        {
            get
            {
                return Port.DiscardNull;
            }
            set
            {
                Port.DiscardNull = value;
            }
        }

        public bool DsrHolding
        {
            get
            {
                return Port.DsrHolding;
            }
        }

        public bool DtrEnable
        {
            get
            {
                return Port.DtrEnable;
            }
            set
            {
                Port.DtrEnable = value;
            }
        }

        /// <summary>
        /// Used by the string and char members: Write(string), WriteLine, ReadLine, ReadExisting,
        /// ReadTo, ReadChar and the char[] Read and Write. The byte[] overloads ignore it.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return Port.Encoding;
            }
            set
            {
                Port.Encoding = value;
            }
        }

        public Handshake Handshake
        {
            get
            {
                return Port.Handshake;
            }
            set
            {
                Port.Handshake = value;
            }
        }

        public bool IsOpen
        {
            get
            {
                return Port.IsOpen;
            }
        }

        /// <summary>
        /// The terminator that ReadLine waits for and that WriteLine appends.
        /// </summary>
        public string NewLine
        {
            get
            {
                return Port.NewLine;
            }
            set
            {
                Port.NewLine = value;
            }
        }

        public Parity Parity
        {
            get
            {
                return Port.Parity;
            }
            set
            {
                Port.Parity = value;
            }
        }

        public byte ParityReplace
        {
            get
            {
                return Port.ParityReplace;
            }
            set
            {
                Port.ParityReplace = value;
            }
        }

        public string PortName
        {
            get
            {
                return Port.PortName;
            }
            set
            {
                Port.PortName = value;
            }
        }

        public int ReadBufferSize
        {
            get
            {
                return Port.ReadBufferSize;
            }
            set
            {
                Port.ReadBufferSize = value;
            }
        }

        /// <summary>
        /// Milliseconds that each blocking read below may wait before SerialPort throws a
        /// TimeoutException.
        /// </summary>
        public int ReadTimeout
        {
            get
            {
                return Port.ReadTimeout;
            }
            set
            {
                Port.ReadTimeout = value;
            }
        }

        /// <summary>
        /// The number of buffered bytes at which the inner port raises DataReceived, which reaches
        /// handlers added through the event below.
        /// </summary>
        public int ReceivedBytesThreshold
        {
            get
            {
                return Port.ReceivedBytesThreshold;
            }
            set
            {
                Port.ReceivedBytesThreshold = value;
            }
        }

        public bool RtsEnable
        {
            get
            {
                return Port.RtsEnable;
            }
            set
            {
                Port.RtsEnable = value;
            }
        }

        public StopBits StopBits
        {
            get
            {
                return Port.StopBits;
            }
            set
            {
                Port.StopBits = value;
            }
        }

        // ISerialPort takes the project's Parity and StopBits, whose members line up with these.
        Core.Communication.Parity ISerialPort.Parity
        {
            // The cast keeps the underlying number, so a value with no matching member is passed
            // on unchecked. SerialPort's own setter is what accepts or rejects it.
            get { return (Core.Communication.Parity)Port.Parity; }
            set { Port.Parity = (Parity)value; }
        }

        Core.Communication.StopBits ISerialPort.StopBits
        {
            // Uses the same conversion as Parity. This member and the public StopBits above read
            // and write the same Port setting, so both views always agree.
            get { return (Core.Communication.StopBits)Port.StopBits; }
            set { Port.StopBits = (StopBits)value; }
        }

        public int WriteBufferSize
        {
            get
            {
                return Port.WriteBufferSize;
            }
            set
            {
                Port.WriteBufferSize = value;
            }
        }

        public int WriteTimeout
        {
            get
            {
                return Port.WriteTimeout;
            }
            set
            {
                Port.WriteTimeout = value;
            }
        }

        public ISite Site
        {
            get
            {
                return Port.Site;
            }
            set
            {
                Port.Site = value;
            }
        }

        /// <summary>
        /// Closes the inner port but keeps it and its settings, so Open can be called again later.
        /// Dispose below is the final release.
        /// </summary>
        public void Close()
        {
            Port.Close();
        }

        public void DiscardInBuffer()
        {
            Port.DiscardInBuffer();
        }

        public void DiscardOutBuffer()
        {
            Port.DiscardOutBuffer();
        }

        /// <summary>
        /// Opens with whatever name, baud rate and framing were set beforehand.
        /// </summary>
        public void Open()
        {
            Port.Open();
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // Returns how many bytes were actually placed at offset, which may be fewer than
            // count.
            return Port.Read(buffer, offset, count);
        }

        public int ReadChar()
        {
            // Returns one character decoded with Encoding, as an int, so one call may consume more
            // than one byte.
            return Port.ReadChar();
        }

        public int Read(char[] buffer, int offset, int count)
        {
            return Port.Read(buffer, offset, count);
        }

        public int ReadByte()
        {
            return Port.ReadByte();
        }

        public string ReadExisting()
        {
            // Returns everything currently buffered, decoded with Encoding, without waiting for
            // more.
            return Port.ReadExisting();
        }

        public string ReadLine()
        {
            return Port.ReadLine();
        }

        public string ReadTo(string value)
        {
            // Blocks until value arrives or ReadTimeout elapses, and returns the text that came
            // before value.
            return Port.ReadTo(value);
        }

        public void Write(string text)
        {
            Port.Write(text);
        }

        public void Write(char[] buffer, int offset, int count)
        {
            Port.Write(buffer, offset, count);
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            Port.Write(buffer, offset, count);
        }

        public void WriteLine(string text)
        {
            Port.WriteLine(text);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Port is readonly and never replaced, so after this the wrapper has no way to get a
            // fresh port.
            Port.Dispose();
        }

        #endregion

        #region SerialPort events

        /// <summary>
        /// The custom add and remove attach handlers directly to the inner port. Handlers therefore
        /// run on the port's own event thread and receive the inner SerialPort as sender, not this
        /// wrapper.
        /// </summary>
        public event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                Port.DataReceived += value;
            }
            remove
            {
                Port.DataReceived -= value;
            }
        }

        public event SerialErrorReceivedEventHandler ErrorReceived
        {
            add
            {
                Port.ErrorReceived += value;
            }
            remove
            {
                Port.ErrorReceived -= value;
            }
        }

        public event SerialPinChangedEventHandler PinChanged
        {
            add
            {
                Port.PinChanged += value;
            }
            remove
            {
                Port.PinChanged -= value;
            }
        }

        /// <summary>
        /// Raised by the inner port when it is disposed through Dispose above.
        /// </summary>
        public event EventHandler Disposed
        {
            add
            {
                Port.Disposed += value;
            }
            remove
            {
                Port.Disposed -= value;
            }
        }


        #endregion
    }

}
