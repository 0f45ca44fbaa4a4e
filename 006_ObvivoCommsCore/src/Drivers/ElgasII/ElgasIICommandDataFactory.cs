using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Devices;
using Gurux.DLMS.Enums;

namespace Obvivo.Comms.Core.Drivers.ElgasII
{
    // Produces the CommunicationCommandData specific
    // to ElgasII with tunnels.
    public class ElgasIICommandDataFactory
    {
        // The communication protocol
        // specific for the current device
        private readonly ICommunicationProtocol communicationProtocol;
        /// <summary>
        /// The device's tunnel setting, read on every call, picks the framing.
        /// </summary>
        private readonly ElgasIIDevice elgasIIDevice;

        public ElgasIICommandDataFactory(ICommunicationProtocol communicationProtocol, ElgasIIDevice elgasIIDevice)
        {
            this.communicationProtocol = communicationProtocol;
            this.elgasIIDevice = elgasIIDevice;
        }

        // Creates the Command Data specific for the current device protocol.
        public ICommunicationCommandData CreateCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            // Find out what the device's active protocol is at the moment.
            var devProtocolType = elgasIIDevice.Tunel?.ProtocolType ?? elgasIIDevice.ProtocolType;

            // MODBUS and MODBUS_TCP share one framing. Any protocol not listed here, including no
            // tunnel, gets plain begin and end byte framing.
            switch (devProtocolType)
            {
                // modbus elgas tunnel
                case Enums.PROTOCOLS.MODBUS:
                    return CreateModbusTunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.CTR:
                    return CreateCTR_TunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.MODBUS_IGD:
                    return CreateModbus_IGD_TunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.MODBUS_TCP:
                    return CreateModbusTunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.M900:
                    return CreateM900TunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.GAZ_MODEM:
                    return CreateGazModemTunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.DSFG:
                    return CreateDSFGTunnelCommandData(communicationRequest, packetId);
                case Enums.PROTOCOLS.DLMS:
                    return CreateDLMSTunnelCommandData(communicationRequest, packetId);
                // ecl protocol
                default:
                    return new CommunicationCommandData(communicationRequest,
                        communicationProtocol.BeginByte,
                        communicationProtocol.EndBytes,
                        packetId);
            }
        }

        /// <summary>
        /// The length field is read little-endian at the protocol's useful-data index. The footer
        /// bytes are dropped, and NACK packets come back as data instead of raising an error.
        /// </summary>
        private ICommunicationCommandData CreateModbusTunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        /// <summary>
        /// This uses the same settings as the Modbus framing, with the begin byte not checked
        /// before storing starts.
        /// </summary>
        private ICommunicationCommandData CreateCTR_TunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        /// <summary>
        /// Unlike the plain Modbus framing, the begin byte must be seen before bytes are stored.
        /// </summary>
        private ICommunicationCommandData CreateModbus_IGD_TunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                 communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = true,
            };
        }

        /// <summary>
        /// The begin byte must be seen before bytes are stored. Otherwise this matches the Modbus
        /// framing.
        /// </summary>
        private ICommunicationCommandData CreateM900TunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = true,
            };
        }

        /// <summary>
        /// The begin byte must be seen before bytes are stored. Otherwise this matches the Modbus
        /// framing.
        /// </summary>
        private ICommunicationCommandData CreateGazModemTunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = true,
            };
        }

        private ICommunicationCommandData CreateDSFGTunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData - 5,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        private ICommunicationCommandData CreateDLMSTunnelCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            // Over HDLC the length field is read big-endian; over other DLMS interfaces it is read
            // little-endian. The cast assumes the protocol object is a DLMSProtocol.
            PacketLen packetLen = ((DLMSProtocol)communicationProtocol).Client.InterfaceType == InterfaceType.HDLC ? PacketLen.BigEndian : PacketLen.LittleEndian;

            return new CommunicationCommandData(communicationRequest,
                communicationProtocol.BeginByte,
                communicationProtocol.EndBytes,
                packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = packetLen,

                // Additional properties that can be set
                // setting this to true will cause:
                // in reading - not throwing an exception when NACK is received in a request command.
                NotCheckErrorPacketByte = true,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }
    }
}
