/*
 * Builds and parses PELMELIO II frames, whose 12-byte header starts 02 FE followed by a marker and
 * the group byte. Outgoing frames get a PelmelioIIProtocolCrcVerifier CRC, are escaped so that
 * 0x0D, 0x1B and 0x8D never appear raw, and end with one 0x0D. With withoutCRC the frame stays
 * unescaped and unterminated. Incoming frames are unescaped and checked for a response marker, the
 * expected group and the CRC. GetPacketData then cuts them to their payload, and DSFGProtocol also
 * calls it for tunnelled replies.
 */
namespace Obvivo.Comms.Core.Protocols
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Communication;
    using Drivers.PelmelioII;
    using Security;

    /// <summary>
    /// Represents the PELMELIO II (formerly ELGAS II) communication protocol
    /// </summary>
    public class PelmelioIIProtocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[2];
        public const byte DefaultPort = 0;                               //00
        public const byte FullPasswordLength = 10;
        public static readonly byte[] EmptyPassword = new byte[FullPasswordLength];      //Is 0's by default

        #region ElgasIIProtocol specific
        private Dictionary<byte, byte[]> _RESERVED_BYTES_REPLACEMENT;
        /// <summary>
        /// Each reserved value is sent as 0x03 followed by the value itself.
        /// </summary>
        private readonly byte[] MASK_TWO_BYTES = { 0x03, 0x0D };
        private readonly byte[] END_TWO_BYTES = { 0x03, 0x1B };
        private readonly byte[] XOR_TWO_BYTES = { 0x03, 0x8D };
        #endregion

        /// <summary>
        /// The group byte; the marker sits just before it, at offset 2.
        /// </summary>
        public byte PacketGroupIndex { get { return 3; } }
        public byte FooterLength { get { return 4; } }
        public int UsefulDataCountIndexInReadData { get { return -1; } }
        public byte BeginByte { get { return 0x02; } }
        public byte[] EndBytes { get { return new byte[] { 0x0d }; } }
        protected byte RequestIdentification { get { return 0x84; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        /// <summary>
        /// Header size with two-byte addresses: 02, FE, marker, group, length (2), destination (2),
        /// destination port, source (2), source port.
        /// </summary>
        protected byte BeginBytesLength { get { return 12; } }

        public override string ToString()
        {
            return "{Response:" + ResponseIdentification.ToString("x2") + "{ResponseCrypt:" + 0x84.ToString("x2") + "{IsCryptResponse:" +
                0x86.ToString("x2") + "{Address:" + BitConverter.ToUInt16(DefaultAddress, 0) + "{PortStart:" +
                0x00.ToString() + "{PacketId:" + PacketGroupIndex.ToString("x2") + "}";
        }

        /// <summary>
        /// Offset 2 holds the marker even in an escaped frame, because 0x02 and 0xFE are not
        /// reserved; 0x84 or 0x85 marks an outgoing request, and frames of two bytes or fewer count
        /// as read.
        /// </summary>
        public bool IsPacketRead(byte[] data)
        {
            return (2 < data.Length) ?
                    (data[2] != 0x84 && data[2] != 0x85) : true;
        }
        public byte[] PackToProtocolPacket(Communication.ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var request = (PelmelioIIRequestBase)communicationRequest;
            // For example, 5 data bytes give a length field of 20.
            ushort length = (ushort)(15 + request.Data.Length);
            var packet = new List<byte>();

            packet.Add(BeginByte);
            packet.Add(0xFE);
            // 0x84 for plain requests, 0x85 when Kryptuj is set.
            packet.Add((byte)(RequestIdentification + (request.Kryptuj ? 1 : 0)));
            packet.Add((byte)request.Group);
            packet.AddRange(BitConverter.GetBytes(length));
            packet.AddRange(request.DestinationAddress);
            packet.Add(request.DestinationPort);
            packet.AddRange(request.SourceAddress);
            packet.Add(request.SourcePort);
            packet.AddRange(request.Data);
            if (!withoutCRC)
            {
                var crc = new PelmelioIIProtocolCrcVerifier();
                var crcBytes = crc.CreateCrc(packet.ToArray());
                packet.AddRange(crcBytes);
                // Escaping follows the CRC, so the CRC bytes are escaped too, and precedes the end
                // byte, so the terminating 0x0D is the only raw 0x0D in the frame.
                packet = RetrieveElgasIIProtocolReservedBytes(packet);
                packet.AddRange(this.EndBytes);
            }
            return packet.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // Escaped pairs are undone first, so the offsets checked below match the frame as it
            // was packed; a frame without CRC (the tunnel's inner frame) was packed unescaped.
            var data = withoutCRC ? packetData.ToList() : ReturnElgasIIProtocolReservedBytes(packetData);

            if (data.Count <= (int)PacketGroupIndex)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            // Passes marker 0x86 or 0x87 at offset 2, or 0x84 there with 0x87 in the group
            // position; anything else waits two seconds and throws a timeout.
            if (!(data[(int)PacketGroupIndex] == 0x87 && data[2] == 0x84))
            {
                if (!Enums.In(data[(int)PacketGroupIndex - 1], 0x86, 0x87))
                {
                    System.Threading.Thread.Sleep(2000);
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR));
                }
            }
            // Checked after the marker test, so a non-response frame reports a timeout, not a
            // group mismatch.
            if (data[(int)PacketGroupIndex] != (int)expectedPacketId)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            if (!withoutCRC)
            {
                var crc = new PelmelioIIProtocolCrcVerifier();
                // Runs on unescaped bytes, the form the CRC was created from when packing.
                crc.CheckCrc(data.ToArray());
            }
            return GetPacketData(data, withoutCRC);
        }

        #region ElgasIIProtocol specific

        internal byte[] GetPacketData(List<byte> data, bool withoutCRC = false)
        {
            // For example, 22 unescaped bytes with CRC give 22 - 12 - 4 = 6 payload bytes; with
            // CRC, fewer than 16 bytes throw.
            var dataLength = data.Count - this.BeginBytesLength - (!withoutCRC ? 4 : 0);
            if (dataLength < 0)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            byte[] result = new byte[dataLength];
            Array.Copy(data.ToArray(), BeginBytesLength, result, 0, result.Length);
            return result;
        }

        /// <summary>
        /// Output grows by one byte per reserved value; for example, 41 0D 42 becomes 41 03 0D 42,
        /// and a raw 0x03 is copied unchanged.
        /// </summary>
        internal List<byte> RetrieveElgasIIProtocolReservedBytes(IList<byte> data)
        {
            List<byte> preparedData = new List<byte>();

            foreach (byte currentValue in data)
            {
                if (currentValue.Equals(0x0D))
                {
                    preparedData.Add(MASK_TWO_BYTES[0]);
                    preparedData.Add(MASK_TWO_BYTES[1]);
                    continue;
                }

                if (currentValue.Equals(0x1B))
                {
                    preparedData.Add(END_TWO_BYTES[0]);
                    preparedData.Add(END_TWO_BYTES[1]);
                    continue;
                }

                if (currentValue.Equals(0x8D))
                {
                    preparedData.Add(XOR_TWO_BYTES[0]);
                    preparedData.Add(XOR_TWO_BYTES[1]);
                    continue;
                }
                preparedData.Add(currentValue);
            }

            return preparedData;
        }

        /// <summary>
        /// Each recognised 0x03 pair becomes one byte and the loop skips the pair's second byte;
        /// for example, 41 03 1B 42 becomes 41 1B 42.
        /// </summary>
        internal List<byte> ReturnElgasIIProtocolReservedBytes(byte[] data)
        {
            List<byte> preparedData = new List<byte>();

            for (var index = 0; index < data.Length; ++index)
            {
                // The bounds check stops a trailing 0x03 from reading past the end of the array;
                // 0x03 before the final end byte 0x0D is the last CRC byte, not an escape.
                if (index + 2 < data.Length && data[index].Equals(MASK_TWO_BYTES[0]) && data[index + 1].Equals(MASK_TWO_BYTES[1]))
                {
                    preparedData.Add(0x0D);
                    index++; // substract additional byte which represent 0x0D
                    continue;
                }

                if (index + 1 < data.Length && data[index].Equals(END_TWO_BYTES[0]) && data[index + 1].Equals(END_TWO_BYTES[1]))
                {
                    preparedData.Add(0x1B);
                    index++; // substract additional byte which represent 0x1B
                    continue;
                }

                if (index + 1 < data.Length && data[index].Equals(XOR_TWO_BYTES[0]) && data[index + 1].Equals(XOR_TWO_BYTES[1]))
                {
                    preparedData.Add(0x8D);
                    index++; // substract additional byte which represent 0x8D
                    continue;
                }

                preparedData.Add(data[index]);
            }

            return preparedData;
        }

        #endregion
    }
}
