// Stands in for Geovap.Ave.Droid.UsbSerialLibrary.Core.IUsbSerialDriver (the Android USB-serial
// library), with only the members Obvivo.Comms.Droid calls. Read and Write return the byte count;
// Read gives 0 when nothing came within the timeout (milliseconds).
namespace Geovap.Ave.Droid.UsbSerialLibrary.Core
{
    public interface IUsbSerialDriver
    {
        void Open();
        void Close();
        int Read(byte[] dest, int timeoutMillis);
        int Write(byte[] src, int timeoutMillis);
        void SetParameters(int baudRate, int dataBits, int stopBits, int parity);
        void SetDTR(bool value);
        void SetRTS(bool value);
    }
}
