/*
 * Frames requests and unframes responses for the GazModem protocol. A frame is 0x68, a two-byte
 * length, destination and source addresses, 0xFF, a request id, the group, the port, the data, a
 * CRC and 0x16. With two-byte addresses the group sits at index 9 and data starts at index 11,
 * which the index properties and StripBeginAndEndFrame rely on. Unpacking checks the group, then
 * the CRC, then strips the frame.
 */
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;
using Obvivo.Comms.Core.DataFabric;
using System;

namespace Obvivo.Comms.Core.Protocols
{
    internal class GazModem : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[] { 0xFF, 0xFF};
        public const byte RequestId = 0x84;
        public const byte ResponseId = 0x86;
        public const byte DefaultPort = 0x00;
        public const byte FullPasswordLength = 10;
        public static readonly byte[] EmptyPassword = new byte[FullPasswordLength];

        public byte PacketGroupIndex { get { return 9; } }
        public byte FooterLength { get { return 3; } }
        public int UsefulDataCountIndexInReadData { get { return 2; } }
        public byte BeginByte { get { return 0x68; } }
        public byte[] EndBytes { get { return new byte[0]; } }
        public byte ResponseIdentification { get { return ResponseId; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }
        /// <summary>
        /// False only for a frame of at least 10 bytes whose id byte at index 8 is a request id,
        /// 0x84 or 0x85.
        /// </summary>
        public bool IsPacketRead(byte[] data) { return PacketGroupIndex >= data.Length || (data[PacketGroupIndex - 1] != 0x84 && data[PacketGroupIndex - 1] != 0x85); }

        public byte[] PackToProtocolPacket(ICommunicationRequest request)
        {
            return PackToProtocolPacket(request, false);
        }
        public byte[] PackToProtocolPacket(ICommunicationRequest request, bool isConfigRequest)
        {
            // Only PelmelioIIRequestBase requests are accepted; any other type fails the cast.
            var gazModemRequest = (PelmelioIIRequestBase)request;

            var packet = new List<byte>();
            packet.Add(0x68);  // Header
            // Equals the data length plus 8, so 6 data bytes give 14; a value above 65535 makes
            // Convert throw.
            UInt16 DLC = Convert.ToUInt16(14 + gazModemRequest.Data.Length - 6);
            packet.AddRange(BitConverter.GetBytes(DLC));

            packet.AddRange(gazModemRequest.DestinationAddress);
            packet.AddRange(gazModemRequest.SourceAddress);
            packet.Add((byte)255);
            // Encrypted requests use id 0x85 instead of 0x84.
            if (gazModemRequest.Kryptuj == true)
                packet.Add(0x85);
            else
                packet.Add(RequestId);
            packet.Add((byte)gazModemRequest.Group);
            packet.Add(gazModemRequest.DestinationPort);

            packet.AddRange(gazModemRequest.Data);


            IDeviceCrcVerifier crcVerifier = new GazModemProtocolCrcVerifer();
            // The CRC covers everything from the 0x68 header through the data.
            var crcBytes = crcVerifier.CreateCrc(packet.ToArray());
            packet.AddRange(crcBytes);


            packet.Add(0x16);

            return packet.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] data, PacketGroup expectedPacketGroup)
        {
            return UnpackFromProtocolPacket(data, expectedPacketGroup, false);
        }

        public byte[] UnpackFromProtocolPacket(byte[] data, PacketGroup expectedPacketGroup, bool isConfigResponse)
        {
            // A wrong group is rejected before the CRC is checked.
            if (data[PacketGroupIndex] != (byte)expectedPacketGroup)
                throw new Exception(ResourceString.GetString("str437"));
            IDeviceCrcVerifier crcVerifier = new GazModemProtocolCrcVerifer();
            crcVerifier.CheckCrc(data.ToArray());

            return StripBeginAndEndFrame(data);
        }

        private byte[] StripBeginAndEndFrame(byte[] data)
        {
            // Drops the 11 header bytes and the 3 trailing bytes, the same 3 as FooterLength, so a
            // 20-byte frame yields 6 data bytes.
            var unpacked = new byte[data.Length - 11 - 3];
            // Count: from 11th byte (index 11)
            //     |     To unpacked.Length bytes (or to end byte counter - 3)
            //     |         |      
            Array.Copy(data.ToArray(), 11, unpacked, 0, unpacked.Length);
            return unpacked;
        }
    }
}
