using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;

namespace Obvivo.Comms.Core.Protocols
{
    /// <summary>
    /// CTR frame as CTR_PROTOCOL_FRAME lays it out: address u16, profile, function, structure, channel, 128 data
    /// bytes, CPA u32, CRC u16 (little-endian, 140 bytes), between a begin and an end byte. The CRC
    /// (CTR_ProtocolCrcVerifer) covers the 138 bytes after the begin byte. As in the other protocols here, the
    /// function byte carries 0x84/0x85 (answers 0x86/0x87), the structure byte the group and the channel the port.
    /// The payload is padded with zeros to 128 bytes; an answer gives all 128 back. The frame has no length field.
    /// The repo names no begin or end byte: 0x0A and 0x0D are a choice.
    /// </summary>
    public class CTR_Protocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[2];
        public const byte DefaultPort = 0;
        const int FrameLength = 142;

        public byte PacketGroupIndex { get { return 5; } }
        public byte FooterLength { get { return 0; } }
        public int UsefulDataCountIndexInReadData { get { return -1; } }
        public byte BeginByte { get { return 0x0A; } }
        public byte[] EndBytes { get { return new byte[] { 0x0D }; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        public bool IsPacketRead(byte[] data)
        {
            return PacketGroupIndex > data.Length || (data[PacketGroupIndex - 1] != 0x84 && data[PacketGroupIndex - 1] != 0x85);
        }

        public byte[] PackToProtocolPacket(ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var request = (PelmelioIIRequestBase)communicationRequest;
            var frame = new PARAM.CTR_PROTOCOL_FRAME(new byte[FrameLength - 2], 0)
            {
                AddressField = BitConverter.ToUInt16(request.DestinationAddress, 0),
                FunctionCode = (byte)(request.Kryptuj ? 0x85 : 0x84),
                StructureCode = (byte)request.Group,
                Chanel = request.DestinationPort
            };
            Array.Copy(request.Data, frame.Data, request.Data.Length);
            var stream = new MemoryStream();
            stream.WriteByte(BeginByte);
            var packet = frame.Serialize(stream).ToArray();
            if (!withoutCRC)
                new CTR_ProtocolCrcVerifer().CreateCrc(packet.Take(packet.Length - 2).ToArray()).CopyTo(packet, packet.Length - 2);
            return packet.Concat(EndBytes).ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            if (packetData.Length < FrameLength || packetData[PacketGroupIndex] != (byte)expectedPacketId)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            if (!withoutCRC)
                new CTR_ProtocolCrcVerifer().CheckCrc(packetData.Take(FrameLength).ToArray());
            return new PARAM.CTR_PROTOCOL_FRAME(packetData, 1).Data;
        }
    }
}
