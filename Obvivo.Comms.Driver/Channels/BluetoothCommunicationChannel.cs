/*
 * Wraps a communication interface as a channel that keeps its own Connected flag instead of asking
 * the interface, unlike the serial and file channels. Connect sets 8 data bits, one stop bit and
 * no parity before opening. It passes an OptoName only when the interface is a Bluetooth LE one.
 * Disconnect clears the flag, and Dispose hands disposal to the interface.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Driver.Communication;

namespace Obvivo.Comms.Driver.Channels
{
    public class BluetoothCommunicationChannel : ICommunicationChannel
    {
        private readonly ICommunicationInterface communicationInterface;
        private readonly ILogger logger;

        public BluetoothCommunicationChannel(ICommunicationInterface communicationInterface, ILogger driverLogger)
        {
            this.communicationInterface = communicationInterface;
            logger = driverLogger;
        }

        /// <summary>
        /// Becomes true only after the interface's Connect returns without throwing, and false
        /// after Disconnect; it is never read back from the interface.
        /// </summary>
        public bool Connected { get; private set; }

        public ICommunicationInterface CommunicationInterface
        {
            get { return communicationInterface; }
        }

        public void Connect()
        {
            communicationInterface.DataBits = 8;
            communicationInterface.StopBits = StopBits.One;
            communicationInterface.Parity = Parity.None;

            var bleInterface = communicationInterface as BluetoothLECommunicationInterface;
            // A non-BLE interface, or a BLE one whose OptoName is empty, is opened with null; any
            // other OptoName, null included, is passed through unchanged.
            if (bleInterface == null || bleInterface.OptoName == string.Empty)
            {
                communicationInterface.Connect(null);
            }
            else
            {
                communicationInterface.Connect(bleInterface.OptoName);
            }

            Connected = true;
            logger?.WriteLog(CacheState.al(954388231));
        }

        public void Disconnect()
        {
            communicationInterface.Disconnect();
            Connected = false;
            logger?.WriteLog(CacheState.al(954388283));
        }

        public void Dispose()
        {
            ((IDisposable)communicationInterface).Dispose();
        }
    }
}
