/*
 * Wraps the same flag, group, port and data body in a Modbus TCP header made of a two-byte
 * transaction number from PacketId, two zero bytes and a big-endian byte count, followed by the
 * unit byte, 0x53 and an inner length. No checksum is written or checked, whatever withoutCRC
 * says. PacketId is the class's only mutable state: each PackToProtocolPacket call stamps its
 * current value into the frame and then increments it, so frames built by one instance carry
 * consecutive numbers. Unpacking matches the group byte at index 11 and returns everything from
 * index 13 onward.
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
    class Modbus_TCP_Protocol : ICommunicationProtocol
    {
        /// <summary>
        /// PacketId starts at 4 and, being a ushort, wraps to 0 after 0xFFFF.
        /// </summary>
        public ushort PacketId = 0x0004; public static readonly byte[] Zeroes = new byte[2]; public static readonly byte[] DefaultAddress = new byte[] { 248, 0 };
        public const byte DefaultPort = 0x00;
        public byte PacketGroupIndex
        {
            get { return 0x0B; }
        }
        public byte FooterLength
        {
            get { return 0x00; }
        }
        public int UsefulDataCountIndexInReadData
        {
            get { return 0x09; }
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
        public override string ToString()
        {
            return "{DeviceID=" + "0x" + ResponseIdentification.ToString("X2") + ",StartByte=" + 0x84.ToString("X2") + ",StartByte=" + 0x86.ToString("X2") + ",DefaultPort=" + BitConverter.ToUInt16(DefaultAddress, 0).ToString() + ",DefaultPort=" + DefaultPort + ",PacketGroupIndex=" + PacketGroupIndex.ToString("X2") + "}";
        }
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
            // The header's byte count covers everything after its own length field: the unit byte,
            // 0x53, the two-byte inner length, the flag, group and port, and the data. 4 data
            // bytes therefore give 11.
            var dataLength = (UInt16)(7 + request.Data.Length);
            // The inner length follows the serial layouts: the flag, group and port plus the data.
            var payloadLen = (ushort)(3 + request.Data.Length);
            var packetContent = new List<Byte>();
            // The transaction number is written high byte first, as is the byte count below; the
            // inner length further on uses BitConverter's host order instead.
            packetContent.Add((byte)(this.PacketId >> 0x08)); packetContent.Add((byte)this.PacketId);
            packetContent.Add(Zeroes[1]); packetContent.Add(Zeroes[0]);
            packetContent.Add((byte)(dataLength >> 0x08));
            packetContent.Add((byte)dataLength);

            packetContent.Add(request.DestinationAddress[0]);
            packetContent.Add(0x53);

            packetContent.AddRange(BitConverter.GetBytes(payloadLen));
            packetContent.Add(request.Kryptuj ? (byte)0x85 : (byte)0x84);
            packetContent.Add((byte)request.Group);
            packetContent.Add(request.DestinationPort);
            packetContent.AddRange(request.Data);

            // The increment happens after the frame is built, so this frame carries the value from
            // before the increment.
            this.PacketId++;
            return packetContent.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // A reply of 11 bytes or fewer throws IndexOutOfRangeException here.
            if (packetData[PacketGroupIndex] != (byte)expectedPacketId)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));

            return ExtractRawDataFromProtocolPacket(packetData);
        }

        private byte[] ExtractRawDataFromProtocolPacket(byte[] data)
        {
            // The payload starts at index 13, after the six header bytes, the unit byte, 0x53, the
            // inner length, the flag, the group and the port. A 20-byte reply yields 7 bytes, and
            // one shorter than 13 bytes makes the allocation throw OverflowException.
            var usedDataLength = data.Length - UsefulDataCountIndexInReadData - 4;
            var usefullData = new byte[usedDataLength];

            Array.Copy(data.ToArray(), UsefulDataCountIndexInReadData+4, usefullData, 0, usefullData.Length);


            return usefullData;
        }
    }
}
