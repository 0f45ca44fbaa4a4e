/*
 * Builds a PelmelioII driver for one device and channel by wiring a protocol, two command
 * executors, a request factory and a command data factory together. Create calls
 * CreateCommunicationProtocol first, which picks the protocol from the device's ProtocolType and
 * fills in a missing Address and Port on the device. That one protocol instance and device then go
 * to both the DeviceCommandExecutor and the PelmelioIICommandDataFactory, and one user-request
 * handler is shared by the request factory, the executor and the driver.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Core.Protocols;
using static Obvivo.Comms.Core.DataFabric.PARAM;


namespace Obvivo.Comms.Core.Drivers
{
	public class DeviceDriverFactory
    {
        /// <summary>
        /// Overload for callers with no user prompt: it passes a handler that ignores sender and
        /// arguments and returns EventReturn.StillYes for every request, then defers to the
        /// four-argument Create.
        /// </summary>
        public IDeviceDriver Create(PelmelioIIDevice pelmelioIIDevice, ICommunicationChannel communicationChannel, ILogger logger)
        {
            return Create(pelmelioIIDevice, communicationChannel, logger, new UserRequest((sender, args) => {return EventReturn.StillYes;}));
        }

        public IDeviceDriver Create(PelmelioIIDevice pelmelioIIDevice, ICommunicationChannel communicationChannel, ILogger logger, UserRequest onUserRequest)
        {
            // Runs before the device is passed on, so the executor and factories already see the
            // defaulted Address and Port; an unsupported ProtocolType throws NotSupportedException
            // here, before anything else is built.
            var communicationProtocol = CreateCommunicationProtocol(pelmelioIIDevice);
            // The channel-level executor wraps only the channel and logger; the device executor
            // layers the protocol, a new ReadDataControllerFactory and the device on top of it.
            ICommunicationCommandExecutor communicationCommandExecutor = new CommunicationCommandExecutor(communicationChannel, logger);
            IDeviceCommandExecutor deviceCommandExecutor = new DeviceCommandExecutor(communicationCommandExecutor, communicationProtocol, new ReadDataControllerFactory(), logger, pelmelioIIDevice);
            PelmelioIIRequestFactory pelmelioIIRequestFactory = new PelmelioIIRequestFactory(pelmelioIIDevice, onUserRequest);
            var deviceDriver = new PelmelioIIDriver(deviceCommandExecutor, pelmelioIIRequestFactory, new PelmelioIICommandDataFactory(communicationProtocol, pelmelioIIDevice));
            deviceCommandExecutor.OnUserRequest += onUserRequest;
            deviceDriver.OnUserRequest += onUserRequest;
            return deviceDriver;
        }

        /// <summary>
        /// For each supported type, a null Address becomes the first two bytes of that protocol's
        /// DefaultAddress read as a UInt16 in the machine's byte order, and a null Port becomes 0;
        /// values already set are kept. Apart from DLMS, each supported type returns a new protocol
        /// instance on every call.
        /// </summary>
        public Obvivo.Comms.Core.Protocols.ICommunicationProtocol CreateCommunicationProtocol(PelmelioIIDevice pelmelioIIDevice)
        {
            Obvivo.Comms.Core.Protocols.ICommunicationProtocol result = null;
            switch (pelmelioIIDevice.ProtocolType)
            {
                case Enums.PROTOCOLS.PELMELIO:
                    // BitConverter.ToUInt16 reads bytes 0 and 1, so DefaultAddress must hold at
                    // least two bytes or this throws ArgumentException.
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.PelmelioIIProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.PelmelioIIProtocol(); break;
                case Enums.PROTOCOLS.MODBUS:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.ModbusProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.ModbusProtocol(); break;
                case Enums.PROTOCOLS.CTR:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.CTR_Protocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.CTR_Protocol(); break;
                case Enums.PROTOCOLS.MODBUS_IGD:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.Modbus_IGD_Protocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.Modbus_IGD_Protocol(); break;
                case Enums.PROTOCOLS.MODBUS_TCP:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.Modbus_TCP_Protocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.Modbus_TCP_Protocol(); break;
                case Enums.PROTOCOLS.M900:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.M900Protocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.M900Protocol(); break;
				case Enums.PROTOCOLS.GAZ_MODEM:
					if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.GazModemProtocol.DefaultAddress, 0);
					if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
					result = new Obvivo.Comms.Core.Protocols.GazModemProtocol(); break;
				// DSFG takes its default address from PelmelioIIProtocol, not from DSFGProtocol.
				case Enums.PROTOCOLS.DSFG:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.PelmelioIIProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.DSFGProtocol();
                    break;
                // DLMS also falls back to the PelmelioIIProtocol default address.
                case Enums.PROTOCOLS.DLMS:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.PelmelioIIProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    // The DLMS protocol is created only when the device has none, so every later
                    // call for that device returns the same object, along with any state it has
                    // built up.
                    if (pelmelioIIDevice.DLMS == null)
                        pelmelioIIDevice.DLMS = new Obvivo.Comms.Core.Protocols.DLMSProtocol();
                    result = pelmelioIIDevice.DLMS;
                    break;
                case Enums.PROTOCOLS.DMB:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.DMBProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.DMBProtocol();
                    break;
                case Enums.PROTOCOLS.QMD:
                    if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.QMDProtocol.DefaultAddress, 0);
                    if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
                    result = new Obvivo.Comms.Core.Protocols.QMDProtocol();
                    break;
				case Enums.PROTOCOLS.RDS:
					if (pelmelioIIDevice.Address == null) pelmelioIIDevice.Address = BitConverter.ToUInt16(Obvivo.Comms.Core.Protocols.RDSProtocol.DefaultAddress, 0);
					if (pelmelioIIDevice.Port == null) pelmelioIIDevice.Port = 0;
					result = new Obvivo.Comms.Core.Protocols.RDSProtocol();
					break;
				// These five types have no protocol here and fall through to default, which throws
				// NotSupportedException with a message from ResourceString.GetString; any other
				// unhandled value throws the same way.
				case Enums.PROTOCOLS.DMBRADIO:
                case Enums.PROTOCOLS.DETEKOVAT:
                case Enums.PROTOCOLS.TRANSPARENTNI:
                case Enums.PROTOCOLS.SNAM:
                case Enums.PROTOCOLS.DLMS_IR:

                default:
                    throw new NotSupportedException(ResourceString.GetString(@"Unable to create a protocol for device. Maybe the protocol is not supported."));
            }
            // result is always assigned by the time this is reached, because every case that does
            // not throw sets it before break.
            return result;
        }	}
}
