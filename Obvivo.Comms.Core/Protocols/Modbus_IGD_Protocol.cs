/*
 * Handles requests and replies like the plain two-byte-footer layout, but with two extra bytes at
 * the front: a fixed 0xFF begin byte and a second destination address byte. Every header position
 * moves by two, so the flag sits at index 6, the group at index 7 and the payload starts at index
 * 9. Packing adds a ModbusProtocolCrcVerifer checksum unless withoutCRC is set. Unpacking checks
 * the group byte, then the checksum, then slices out the payload. The class keeps no mutable state
 * between calls.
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
    class Modbus_IGD_Protocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[] { 248, 0 };
        public const byte DefaultPort = 0x00;
        public byte PacketGroupIndex
        {
            // Two more than in the layout without the 0xFF and second address byte.
            get { return 0x07; }
        }
        public byte FooterLength
        {
            get { return ResponseFooterLength; }
        }
        public int UsefulDataCountIndexInReadData
        {
            get { return 0x05; }
        }
        public const Byte FullPasswordLength = 10;
        public static readonly byte[] EmptyPassword = new byte[FullPasswordLength];
        public byte BeginByte
        {
            get { return 0xFF; }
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
        private const byte ResponseFooterLength = 2;
        public override string ToString()
        {
            return "{DeviceID=" + "0x" + ResponseIdentification.ToString("X2") + ",StartByte=" + 0x84.ToString("X2") + ",StartByte=" + 0x86.ToString("X2") +  ",DefaultPort=" + BitConverter.ToUInt16(DefaultAddress, 0).ToString() + ",DefaultPort=" + DefaultPort + ",PacketGroupIndex=" + PacketGroupIndex.ToString("X2") + "}";
        }
        /// <summary>
        /// Index 6 carries the 0x84 or 0x85 flag in this layout, so a match there means the buffer
        /// is a request echo.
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
            // Counts only the flag, group, port and data; the 0xFF byte, the address bytes and
            // 0x53 are outside it.
            var dataLength = (UInt16)(3 + request.Data.Length);
            var packetContent = new List<Byte>();
            packetContent.Add(BeginByte);
			// The address is written higher index first, so DestinationAddress {248, 0} goes out
			// as 00 F8.
			packetContent.Add(request.DestinationAddress[1]);
            packetContent.Add(request.DestinationAddress[0]);
            packetContent.Add(0x53);

            packetContent.AddRange(BitConverter.GetBytes(dataLength));
            packetContent.Add(request.Kryptuj ? (byte)0x85 : (byte)0x84);
			packetContent.Add((byte)request.Group);
            packetContent.Add(request.DestinationPort);
            packetContent.AddRange(request.Data);
            // When added, the checksum covers every byte from 0xFF through the last data byte.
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
            // A reply of 7 bytes or fewer throws IndexOutOfRangeException before any checksum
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
            // The size ignores the length field: a 20-byte reply yields 9 bytes copied from index
            // 9, and a reply shorter than 11 bytes makes the allocation throw OverflowException.
            var usedDataLength = data.Length - 9 - ResponseFooterLength;
            var usefullData = new byte[usedDataLength];

            Array.Copy(data.ToArray(), 9, usefullData, 0, usefullData.Length);


            return usefullData;
        }
    }
}
