// Stands in for a USB-serial device driver of the Android USB-serial library. There is no USB device
// here: this one moves the bytes over a serial device path (e.g. one end of a socat pseudo-terminal
// pair) through System.IO.Ports. Stop bits and parity come as the library's numbers (1, 2, 3 = one,
// two, one and a half; 0-4 = none, odd, even, mark, space), which System.IO.Ports numbers alike.
using System;
using System.IO.Ports;

namespace Geovap.Ave.Droid.UsbSerialLibrary.Core
{
    public class SerialPortUsbSerialDriver : IUsbSerialDriver
    {
        public readonly SerialPort Port;

        public SerialPortUsbSerialDriver(string portName)
        {
            Port = new SerialPort(portName);
        }

        public void Open()
        {
            Port.Open();
        }

        public void Close()
        {
            Port.Close();
        }

        public int Read(byte[] dest, int timeoutMillis)
        {
            Port.ReadTimeout = timeoutMillis;
            try
            {
                return Port.Read(dest, 0, dest.Length);
            }
            catch (TimeoutException)
            {
                return 0;
            }
        }

        public int Write(byte[] src, int timeoutMillis)
        {
            Port.WriteTimeout = timeoutMillis;
            Port.Write(src, 0, src.Length);
            return src.Length;
        }

        public void SetParameters(int baudRate, int dataBits, int stopBits, int parity)
        {
            Port.BaudRate = baudRate;
            Port.DataBits = dataBits;
            Port.StopBits = (StopBits)stopBits;
            Port.Parity = (Parity)parity;
        }

        public void SetDTR(bool value)
        {
            Port.DtrEnable = value;
        }

        public void SetRTS(bool value)
        {
            Port.RtsEnable = value;
        }
    }
}
