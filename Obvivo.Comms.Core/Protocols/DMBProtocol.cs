using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Protocols
{
    /// <summary>
    /// DMB: nothing in the repo defines a DMB frame (layout, checksum, begin or end byte), so none is made up here.
    /// The class gives DeviceDriverFactory its default address; packing and unpacking throw NotSupportedException.
    /// </summary>
    public class DMBProtocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[2];
        public const byte DefaultPort = 0;

        public byte PacketGroupIndex { get { return 0; } }
        public byte FooterLength { get { return 0; } }
        public int UsefulDataCountIndexInReadData { get { return -1; } }
        public byte BeginByte { get { return 0; } }
        public byte[] EndBytes { get { return new byte[0]; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        public bool IsPacketRead(byte[] data) { throw new NotSupportedException(Unsupported); }

        public byte[] PackToProtocolPacket(ICommunicationRequest communicationRequest, bool withoutCRC = false) { throw new NotSupportedException(Unsupported); }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false) { throw new NotSupportedException(Unsupported); }

        const string Unsupported = "The DMB frame is not defined in this code.";
    }
}
