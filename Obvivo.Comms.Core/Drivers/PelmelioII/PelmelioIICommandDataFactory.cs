/*
 * Builds the per-request command data that pairs a request and packet group with framing settings,
 * using the protocol and device supplied at construction. CreateCommandData chooses a variant by
 * protocol type, taking the tunnel's type when the device has a Tunel. Every variant reads its
 * begin byte, end bytes, length index and footer length from the injected protocol. The
 * protocol-specific variants share most settings and differ only in whether the begin byte is
 * checked before storing, in the DSFG byte-count offset and in the DLMS length encoding.
 */
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Devices;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public class PelmelioIICommandDataFactory
    {
		/// <summary>
		/// Supplies every framing value. In DeviceDriverFactory this is the same instance the
		/// device executor uses.
		/// </summary>
		private readonly ICommunicationProtocol communicationProtocol;
        private readonly PelmelioIIDevice pelmelioIIDevice;

        public PelmelioIICommandDataFactory(ICommunicationProtocol communicationProtocol, PelmelioIIDevice pelmelioIIDevice)
        {
            this.communicationProtocol = communicationProtocol;
            this.pelmelioIIDevice = pelmelioIIDevice;

        }

        public ICommunicationCommandData CreateCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            // With a Tunel set, the switch follows the tunnel's protocol type while framing values
            // still come from communicationProtocol. For example, a device whose Tunel type is
            // MODBUS gets the Modbus settings, filled from whatever protocol was injected.
            Enums.PROTOCOLS communicationProtocolType = pelmelioIIDevice.Tunel == null ? pelmelioIIDevice.ProtocolType : pelmelioIIDevice.Tunel.ProtocolType;
            switch (communicationProtocolType)
            {
                case Obvivo.Comms.Core.Enums.PROTOCOLS.MODBUS:
                    return CreateModBusCommandData(communicationRequest, packetId);

				case Obvivo.Comms.Core.Enums.PROTOCOLS.CTR:
                    return CreateCTRCommandData(communicationRequest, packetId);

                case Obvivo.Comms.Core.Enums.PROTOCOLS.MODBUS_IGD:
                    return CreateModbus_IGD_CommandData(communicationRequest, packetId);

                case Obvivo.Comms.Core.Enums.PROTOCOLS.MODBUS_TCP:
                    return CreateModBusCommandData(communicationRequest, packetId);
				         

                case Obvivo.Comms.Core.Enums.PROTOCOLS.M900:
                    return CreateM900CommandData(communicationRequest, packetId);  

				case Obvivo.Comms.Core.Enums.PROTOCOLS.GAZ_MODEM:
					return CreateGazModemCommandData(communicationRequest, packetId);

				case Obvivo.Comms.Core.Enums.PROTOCOLS.DSFG:
                    return CreateDSFGCommandData(communicationRequest, packetId);

                case Obvivo.Comms.Core.Enums.PROTOCOLS.DLMS:
                    return CreateDlmsCommandData(communicationRequest, packetId);

                // Types without a branch, such as PELMELIO, get only the begin byte, end bytes and
                // packet group, leaving every other property at CommunicationCommandData's own
                // defaults.
                default:
                    return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId);
            }
        }

        /// <summary>
        /// Used for both MODBUS and MODBUS_TCP. Like every protocol-specific variant, it sets the
        /// byte count after the end bytes and the length index to the same
        /// UsefulDataCountIndexInReadData, reads the length little-endian, counts FooterLength end
        /// bytes as not useful and skips the error-packet byte check. This variant starts storing
        /// without first checking the begin byte.
        /// </summary>
        private ICommunicationCommandData CreateModBusCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        /// <summary>
        /// Identical settings to the Modbus variant, kept as a separate method, so a change to
        /// either does not carry over to the other.
        /// </summary>
        private ICommunicationCommandData CreateCTRCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        /// <summary>
        /// Differs from the Modbus variant only in checking the begin byte before storing starts,
        /// as the M900 and GAZ_MODEM variants also do.
        /// </summary>
        private ICommunicationCommandData CreateModbus_IGD_CommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = true,
            };
        }

        /// <summary>
        /// Same settings as the MODBUS_IGD variant.
        /// </summary>
        private ICommunicationCommandData CreateM900CommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = true,
            };
        }

        private ICommunicationCommandData CreateGazModemCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
			return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
			{
				EstablishedReadingEnd = false,
				BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
				UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
				UsefulDataCountType = PacketLen.LittleEndian,
				UnusefulEndBytesCount = communicationProtocol.FooterLength,
				NotCheckErrorPacketByte = true,
				CheckBeginByteBeforeBeginStoring = true,
			};
		}

        /// <summary>
        /// The only variant whose byte count after the end bytes differs from the length index: it
        /// is five less, so a protocol index of 10 gives 5.
        /// </summary>
        private ICommunicationCommandData CreateDSFGCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData-5,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = PacketLen.LittleEndian,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }

        /// <summary>
        /// Requires communicationProtocol to be a DLMSProtocol, because the cast throws
        /// InvalidCastException otherwise. It is the only variant whose length encoding depends on
        /// the connection, read from the client's InterfaceType.
        /// </summary>
        private ICommunicationCommandData CreateDlmsCommandData(ICommunicationRequest communicationRequest, PacketGroup packetId)
        {
            // HDLC maps to PacketLen value 2 (PacketLen.HDLC) and any other interface type to 0
            // (PacketLen.BigEndian).
            var variant = (ushort)(((DLMSProtocol)communicationProtocol).Client.InterfaceType == Gurux.DLMS.Enums.InterfaceType.HDLC ? 2 : 0);
            return new CommunicationCommandData(communicationRequest, communicationProtocol.BeginByte, communicationProtocol.EndBytes, packetId)
            {
                EstablishedReadingEnd = false,
                BytesCountAfterEndBytes = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountIndexInReadData = communicationProtocol.UsefulDataCountIndexInReadData,
                UsefulDataCountType = (PacketLen)variant,
                UnusefulEndBytesCount = communicationProtocol.FooterLength,
                NotCheckErrorPacketByte = true,
                CheckBeginByteBeforeBeginStoring = false,
            };
        }
        


    }

}
