/*
 * Builds and parses GazModem frames: a 0x68 start byte, a two-byte length, addresses, a request
 * marker, group and port, the payload, a CRC from GazModemProtocolCrcVerifer and a 0x16 end byte.
 * Packing adds the CRC and unpacking checks it regardless of withoutCRC. Replies are checked for
 * size, group byte and CRC before the payload between the 11-byte header and the 3-byte footer is
 * returned.
 */
namespace Obvivo.Comms.Core.Protocols
{
    using System.Collections.Generic;
    using System.Linq;
    using Communication;
    using Drivers.PelmelioII;
    using Security;
    using System;

    /// <summary>
    /// Represents proprietary ELGAS GazModem communication protocol
    /// </summary>
    class GazModemProtocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[] { 0xFF, 0xFF };    //FF FF
        public const byte DefaultPort = 0;                               //00
        public const byte FullPasswordLength = 10;
        public static readonly byte[] EmptyPassword = new byte[FullPasswordLength];      //Bajty zerowe domyslnie
        /// <summary>
        /// With two-byte addresses the group sits at offset 9: 68, length (2), destination (2),
        /// source (2), FF, marker, group.
        /// </summary>
        public byte PacketGroupIndex { get { return 9; } }
        public byte FooterLength { get { return 3; } }
        public int UsefulDataCountIndexInReadData { get { return 2; } }
        public byte BeginByte { get { return 0x68; } }
        public byte[] EndBytes { get { return new byte[0]; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        public bool IsPacketRead(byte[] data)
        {
            // Byte 0x84 or 0x85 at offset 8 marks an outgoing request; a packet too short to reach
            // offset 9 counts as read.
            return (PacketGroupIndex < data.Length) ?
                    (data[PacketGroupIndex - 1] != 0x84 && data[PacketGroupIndex - 1] != 0x85) : true;
        }
        public byte[] PackToProtocolPacket(Communication.ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var request = (PelmelioIIRequestBase)communicationRequest;
            // Equals 8 plus the payload size; for example, 4 data bytes give 12.
            ushort length = (ushort)(14 + request.Data.Length - 6);
            var packet = new List<byte>();
            //Dodawanie poczatku pakietu
            packet.Add(0x68);
            //Dodawanie dÂ³ugoœci bloku L
            packet.AddRange(BitConverter.GetBytes(length));
            //ELGAS II GazModem structure
            packet.AddRange(request.DestinationAddress);
            packet.AddRange(request.SourceAddress);
            packet.Add(0xFF);
            packet.Add((byte)(request.Kryptuj ? 0x85 : 0x84));
            packet.Add((byte)request.Group);
            packet.Add(request.DestinationPort);
            packet.AddRange(request.Data);
            // The CRC covers every byte added so far, the start byte included.
            var crc = new GazModemProtocolCrcVerifer();
            var crcBytes = crc.CreateCrc(packet.ToArray());
            packet.AddRange(crcBytes);
            packet.Add(0x16);
            return packet.ToArray();
        }
        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // An 11-byte header plus a 3-byte footer is the smallest reply, one with no payload.
            if (packetData.Length < 11 + 3)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            if (packetData[(int)PacketGroupIndex] != (int)expectedPacketId)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            var crc = new GazModemProtocolCrcVerifer();
            crc.CheckCrc(packetData.ToArray());
            return GetPacketData(packetData);
        }
        private byte[] GetPacketData(byte[] packetData)
        {
            // For example, a 20-byte reply yields 20 - 11 - 3 = 6 payload bytes.
            int length = (packetData.Length - 11) - 3;
            byte[] array = new byte[length];
            Array.Copy(packetData.ToArray<byte>(), 11, array, 0, array.Length);
            return array;
        }
    }
}
