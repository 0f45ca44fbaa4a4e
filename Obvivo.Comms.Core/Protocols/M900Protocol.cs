/*
 * Builds and unwraps frames for a serial layout that starts with 0x02 and ends with an 0x03 marker
 * plus an optional checksum. PackToProtocolPacket writes a 7-byte header (begin byte, 0x65, a
 * two-byte length, flag, group, port), then the request data, then 0x03, then the
 * M900ProtocolCrcVerifer checksum unless withoutCRC is set. UnpackFromProtocolPacket goes the
 * other way: it matches the group byte at index 5, checks the checksum, and then
 * ExtractRawDataFromProtocolPacket slices out the bytes between the 7-byte header and the 5-byte
 * footer. The class holds no mutable state, so calls can be made in any order.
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
    class M900Protocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[2];
        public const byte DefaultPort = 0x00;
        /// <summary>
        /// Position of the group byte in both request and reply frames; IsPacketRead looks one byte
        /// earlier, at the flag.
        /// </summary>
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
            get { return 0x02; }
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
        /// Number of trailing bytes that ExtractRawDataFromProtocolPacket drops after a reply's
        /// payload.
        /// </summary>
        private const byte ResponseFooterLength = 5;
        public override string ToString()
        {
            return "{DeviceID=" + "0x" + ResponseIdentification.ToString("X2") + ",StartByte=" + 0x84.ToString("X2") + ",StartByte=" + 0x86.ToString("X2") +  ",DefaultPort=" + BitConverter.ToUInt16(DefaultAddress, 0).ToString() + ",DefaultPort=" + DefaultPort + ",PacketGroupIndex=" + PacketGroupIndex.ToString("X2") + "}";
        }
        /// <summary>
        /// Index 4 holds the encryption flag byte, 0x84 or 0x85, in outgoing frames; seeing one
        /// there means the buffer is a request echo, not a reply. Buffers too short to reach index
        /// 5 count as read.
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
            // A direct cast, so any request not derived from PelmelioIIRequestBase throws
            // InvalidCastException before anything is built.
            var request = (PelmelioIIRequestBase)communicationRequest;
            // Counts the flag, group and port bytes plus the data. It leaves out the begin byte,
            // 0x65, the length field itself, the end marker and the checksum, so 4 data bytes give
            // 7.
            var dataLength = (UInt16)(3 + request.Data.Length);
            var packetContent = new List<Byte>();
            packetContent.Add(BeginByte);
            packetContent.Add(0x65);
            // BitConverter writes the length in host byte order, low byte first on little-endian
            // machines, so 7 becomes 07 00.
            packetContent.AddRange(BitConverter.GetBytes(dataLength));
            // The flag is 0x85 when request.Kryptuj is set and 0x84 otherwise; IsPacketRead relies
            // on one of these two values sitting at index 4.
            packetContent.Add(request.Kryptuj ? (byte)0x85 : (byte)0x84);
			packetContent.Add((byte)request.Group);
            packetContent.Add(request.DestinationPort);
            packetContent.AddRange(request.Data);
            packetContent.Add((byte)0x03);
            // With withoutCRC the frame ends at the 0x03 byte. Otherwise the checksum is computed
            // over every byte from the begin byte through 0x03 and then appended.
            if (!withoutCRC)
            {
                var crc = new M900ProtocolCrcVerifer();
                var crcData = crc.CreateCrc(packetContent.ToArray());
                packetContent.AddRange(crcData);
            }

            return packetContent.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // The group check runs before the checksum, so a reply for another group is rejected
            // without any checksum work; a buffer of 5 bytes or fewer throws
            // IndexOutOfRangeException here.
            if (packetData[PacketGroupIndex] != (byte)expectedPacketId)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));

            if (!withoutCRC)
            {
                var crc = new M900ProtocolCrcVerifer();
                crc.CheckCrc(packetData.ToArray());
            }

            return ExtractRawDataFromProtocolPacket(packetData);
        }

        private byte[] ExtractRawDataFromProtocolPacket(byte[] data)
        {
            // The payload is whatever lies between the 7 header bytes and the 5 footer bytes, so a
            // 20-byte reply yields 8 bytes copied from index 7. A reply shorter than 12 bytes
            // gives a negative size, and the array allocation then throws OverflowException.
            var usedDataLength = data.Length - 7 - ResponseFooterLength;
            var usefullData = new byte[usedDataLength];

            Array.Copy(data.ToArray(), 7, usefullData, 0, usefullData.Length);


            return usefullData;
        }
    }
}
