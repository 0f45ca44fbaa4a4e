/*
 * Builds and unwraps frames in a binary layout with no begin byte. The first destination address
 * byte, 0x53, a two-byte length, the flag, the group and the port make a 7-byte header, followed
 * by the data and, unless withoutCRC is set, a ModbusProtocolCrcVerifer checksum. Replies take the
 * same path in reverse: UnpackFromProtocolPacket matches the group byte at index 5, checks the
 * checksum unless told not to, then extracts the payload after the header. There is no 0x03 end
 * marker, and when byte 1 of a reply is 0x53 the payload size comes from the frame's own length
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;

namespace Obvivo.Comms.Core.Protocols
{
    class ModbusProtocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[] { 248, 0 };
        public const byte DefaultPort = 0x00;
        public byte PacketGroupIndex
        {
            get { return 0x05; }
        }
        public byte FooterLength
        {
            get { return ResponseFooterLength; }
        }
        public int UsefulDataCountIndexInReadData
        {
            get { return 0x03; }
        }
        public const Byte FullPasswordLength = 10;
        public static readonly byte[] EmptyPassword = new byte[FullPasswordLength];

        public byte BeginByte
        {
            get { return 0x00; }
        }
        public byte[] EndBytes
        {
            get { return new byte[0]; }
        }
        public byte ResponseIdentification
        {
            get { return (byte)0x86; }
        }
        public byte ResponseCryptIdentification
        {
            get { return (byte)0x87; }
        }
        /// <summary>
        /// Number of trailing bytes dropped after the payload when the size is worked out from the
        /// buffer length rather than the length field.
        /// </summary>
        private const byte ResponseFooterLength = 2;
        public override string ToString()
        {
            return "{DeviceID=" + "0x" + ResponseIdentification.ToString("X2") + ",StartByte=" + 0x84.ToString("X2") + ",StartByte=" + 0x86.ToString("X2") +  ",DefaultPort=" + BitConverter.ToUInt16(DefaultAddress, 0).ToString() + ",DefaultPort=" + DefaultPort + ",PacketGroupIndex=" + PacketGroupIndex.ToString("X2") + "}";
        }
        /// <summary>
        /// Index 4 is where outgoing frames carry 0x84 or 0x85; a match there marks a request echo
        /// rather than a reply.
        /// </summary>
        public bool IsPacketRead(byte[] data)
        {
            if (PacketGroupIndex < data.Length)
            {
                if (data[PacketGroupIndex - 1] == (byte)0x84 || data[PacketGroupIndex - 1] == (byte)0x85)
                {
                    return false;
                }
            }
            return true;
        }

        public byte[] PackToProtocolPacket(ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var request = (PelmelioIIRequestBase)communicationRequest;
            // Counts the flag, group and port plus the data; ExtractRawDataFromProtocolPacket
            // reverses this by subtracting 3.
            var dataLength = (UInt16)(3 + request.Data.Length);
            var packetContent = new List<Byte>();
            // Only the first address byte is sent, and it sits where a begin byte would, so
            // BeginByte never appears in this frame.
            packetContent.Add(request.DestinationAddress[0]);
            packetContent.Add(0x53);
            packetContent.AddRange(BitConverter.GetBytes(dataLength));
            packetContent.Add(request.Kryptuj ? (byte)0x85 : (byte)0x84);
			packetContent.Add((byte)request.Group);
            packetContent.Add(request.DestinationPort);
            packetContent.AddRange(request.Data);
            // When added, the checksum covers every byte from the address byte through the last
            // data byte.
            if (!withoutCRC)
            {
                var crc = new ModbusProtocolCrcVerifer();
                var crcData = crc.CreateCrc(packetContent.ToArray());
                packetContent.AddRange(crcData);
            }
            return packetContent.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // A reply of 5 bytes or fewer throws IndexOutOfRangeException before any checksum
            // work.
            if (packetData[PacketGroupIndex] != (byte)expectedPacketId)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));

            if (!withoutCRC)
            {
                var crc = new ModbusProtocolCrcVerifer();
                crc.CheckCrc(packetData.ToArray());
            }
            return ExtractRawDataFromProtocolPacket(packetData);
        }

        private byte[] ExtractRawDataFromProtocolPacket(byte[] data)
        {
            // The default size is everything between the 7-byte header and the 2-byte footer.
            var usedDataLength = data.Length - 7 - ResponseFooterLength;
            // When byte 1 is 0x53, the length field at indices 2 and 3 is used instead and
            // trailing bytes are ignored; a field of 9 gives 6 payload bytes. BitConverter reads
            // it in host order, the same order PackToProtocolPacket wrote it in.
            if (data[1] == 0x53)
            {
                usedDataLength = (BitConverter.ToUInt16(data, 2) - 3);
            }
            // Rejects a negative size (a length field below 3) or one that would run past the
            // buffer, reusing the packet-id error message; a 15-byte reply allows at most 8
            // payload bytes.
            if (usedDataLength < 0 || usedDataLength > data.Length - 7)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            var usefullData = new byte[usedDataLength];

            Array.Copy(data.ToArray(), 7, usefullData, 0, usefullData.Length);


            return usefullData;
        }
    }
}
