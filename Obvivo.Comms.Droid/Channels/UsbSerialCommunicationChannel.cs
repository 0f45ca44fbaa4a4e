/*
 * Opens and closes a USB serial port through the interface and driver it is given, logging each
 * change. Connect ignores its argument and opens the interface. It then sets the baud rate, 8 data
 * bits, one stop bit and no parity, and raises DTR and RTS on the driver.
 */
using System;
using Geovap.Ave.Droid.UsbSerialLibrary.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Droid.Communication;

namespace Obvivo.Comms.Droid.Channels
{
    public class UsbSerialCommunicationChannel : ICommunicationChannel
    {
        private readonly ICommunicationInterface communicationInterface;
        private readonly IUsbSerialDriver usbSerialDriver;
        private readonly Int32 baudRate;
        private readonly ILogger logger;

        public UsbSerialCommunicationChannel(UsbSerialCommunicationInterface communicationInterface, IUsbSerialDriver usbSerialDriver, Int32 baudRate, ILogger logger)
        {
            this.communicationInterface = communicationInterface;
            this.usbSerialDriver = usbSerialDriver;
            this.baudRate = baudRate;
            this.logger = logger;
        }

        public ICommunicationInterface CommunicationInterface { get { return communicationInterface; } }
        /// <summary>
        /// Tracked here by Connect and Disconnect alone, not read from the interface.
        /// </summary>
        public Boolean Connected { get; private set; }

        public void Connect()
        {
            Connect(null);
        }

        public void Connect(String connectionNumber)
        {
            communicationInterface.Connect(null);
            // Each of these four setters pushes the full parameter set to the driver, so the
            // driver holds all four values only after the last one.
            communicationInterface.BaudRate = baudRate;
            communicationInterface.DataBits = 8;
            communicationInterface.StopBits = StopBits.One;
            communicationInterface.Parity = Parity.None;
            usbSerialDriver.SetDTR(true);
            usbSerialDriver.SetRTS(true);

            Connected = true;
            logger?.WriteLog("Usb port open.");
        }

        public void Disconnect()
        {  
            communicationInterface.Disconnect();
            Connected = false;
            logger?.WriteLog("Usb port closed.");
        }
    }
}
