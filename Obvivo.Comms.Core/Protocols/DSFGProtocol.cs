/*
 * Frames outgoing requests and unframes replies in one of two wire formats, chosen by the mutable
 * IsNative flag. Native frames wrap login text in 0x02 and 0x03. Tunnelled frames carry a PELMELIO
 * II style packet behind an ASCII prefix. PackToProtocolPacket sets IsNative from the frame it
 * builds, and RetrieveElgasProtocolReservedBytes sets it from each reply, so PacketGroupIndex and
 * IsPacketRead follow whichever ran last. UnpackFromProtocolPacket depends on that order: it
 * strips the framing first, then reads IsNative, and hands tunnelled payloads to
 * PelmelioIIProtocol.GetPacketData.
 */
namespace Obvivo.Comms.Core.Protocols
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Communication;
    using Drivers.PelmelioII;
    using Security;
    using System;

    /// <summary>
    /// Represents DSFG communication protocol
    /// </summary>
    class DSFGProtocol : ICommunicationProtocol
    {
        public static readonly byte[] DefaultAddress = new byte[2];
        public const byte DefaultPort = 0;                               //00
        /// <summary>
        /// Written by both packing and unpacking, so it reflects the last frame built or received.
        /// </summary>
        public bool IsNative = true;
        /// <summary>
        /// A request payload whose ASCII text equals one of these exactly is sent as a native
        /// frame; any other payload is tunnelled.
        /// </summary>
        public static string [] Login = new [] { "INIT", "CONN01", "CONN" };

        /// <summary>
        /// Offset of the request marker checked by IsPacketRead: 1 in native frames, 7 in tunnelled
        /// ones.
        /// </summary>
        public byte PacketGroupIndex { get { return (byte)(IsNative ? 1 : 7); } }
        public byte FooterLength { get { return 0; } }
        public int UsefulDataCountIndexInReadData { get { return 9; } }
        public byte BeginByte { get { return 0x02; } }
        public byte[] EndBytes { get { return new byte[0]; } }        
        public byte EndByte { get { return 0x03; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        public override string ToString()
        {
            return "{Response:" + ResponseIdentification.ToString("x2") + "{ResponseCrypt:" + 0x84.ToString("x2") + "{IsCryptResponse:" +
                0x86.ToString("x2") + "{Address:" + BitConverter.ToUInt16(DefaultAddress, 0) + "{PortStart:" +
                0x00.ToString() + "{PacketId:" + PacketGroupIndex.ToString("x2") + "}";
        }

        /// <summary>
        /// A reply counts as read unless the byte at PacketGroupIndex is request marker 0x84 or
        /// 0x85; a frame too short to reach that offset also counts as read.
        /// </summary>
        public bool IsPacketRead(byte[] data)
        {
            return (PacketGroupIndex < data.Length) ?
                    (data[PacketGroupIndex] != 0x84 && data[PacketGroupIndex] != 0x85) : true;
        }

        public byte[] PackToProtocolPacket(Communication.ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var request = (PelmelioIIRequestBase)communicationRequest;
            ushort length = (ushort)(15 + request.Data.Length);
            var packet = new List<byte>();

            // For example, data "CONN01" gives 02 'C' 'O' 'N' 'N' '0' '1' 03, with no length,
            // addresses or CRC.
            if (Login.Contains(Encoding.ASCII.GetString(request.Data)))
            {
                IsNative = true;
                packet.Add(BeginByte);
                packet.AddRange(request.Data);
                packet.Add(EndByte);                
            }
            else
            {
                IsNative = false;
                // Tunnelled layout is 0x02, five prefix bytes, 0xFE, marker at offset 7, group at
                // 8, then length, addresses, ports, data, optional CRC and 0x03, with no byte
                // escaping.
                packet.Add(BeginByte);
                packet.AddRange(Encoding.ASCII.GetBytes("IDZDL"));
                packet.Add(0xFE);

                packet.Add((byte)(request.Kryptuj ? 0x85 : 0x84));
                packet.Add((byte)request.Group);
                packet.AddRange(BitConverter.GetBytes(length));
                packet.AddRange(request.DestinationAddress);
                packet.Add(request.DestinationPort);
                packet.AddRange(request.SourceAddress);
                packet.Add(request.SourcePort);
                packet.AddRange(request.Data);
                if(!withoutCRC)
                {
                    var crc = new PelmelioIIProtocolCrcVerifier();
                    var crcBytes = crc.CreateCrc(packet.ToArray(), 5, packet.Count);
                    packet.AddRange(crcBytes);
                }

                packet.Add(EndByte);
            }            
            return packet.ToArray();            
            
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // The native branch drops one byte from each end, so at least two are needed.
            if (packetData.Length < 2)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }
            // Must run before IsNative is read, because it sets the flag from this reply.
            var data = RetrieveElgasProtocolReservedBytes(packetData);
            if (!IsNative)
            {
                if (data.Length <= (int)PacketGroupIndex)
                {
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
                }
                // Passes marker 0x86 or 0x87 at offset 2, or 0x84 there with 0x87 at offset 7;
                // anything else waits two seconds and throws a timeout.
                if (!(data[2] == 0x84 && data[(int)PacketGroupIndex] == 0x87))
                {
                    if (!Enums.In(data[2], 0x86, 0x87))
                    {
                        System.Threading.Thread.Sleep(2000);
                        throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR));
                    }
                }
                // Reads the unstripped bytes, where offset 7 equals offset 3 of the stripped
                // frame, the inner group byte.
                if (packetData[(int)PacketGroupIndex] != (int)expectedPacketId)
                {
                    throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
                }
                if (!withoutCRC)
                {
                    var elCrc = new PelmelioIIProtocolCrcVerifier();
                    elCrc.CheckCrc(data.ToArray());
                }
                PelmelioIIProtocol elgasII = new PelmelioIIProtocol();
                data = elgasII.GetPacketData(data.ToList(), withoutCRC);
            }
            return data;
        }

        private byte[] RetrieveElgasProtocolReservedBytes(byte[] packetData)
        {
            byte[] result = new byte[0];
            // Bytes 1 to 4 are compared with "IDZD" (a reply carries 4 prefix bytes before FE), so a
            // packet shorter than 5 bytes takes the native branch.
            if ("IDZD" == System.Text.Encoding.ASCII.GetString(packetData.Skip(1).Take(4).ToArray<byte>()))
            {
                // Copying from offset 4 drops the begin byte and the prefix before 0xFE; the first
                // copied byte is then overwritten with 0x02, so the result starts 02 FE and keeps
                // its trailing byte.
                int length = packetData.Length - 4;
                result = new byte[length];
                Array.Copy(packetData, 4, result, 0, result.Length);
                result[0] = this.BeginByte;
                this.IsNative = false;
            }
            else
            {
                // Native reply: the first and last bytes are dropped.
                int length = (packetData.Length - 1) - 1;
                result = new byte[length];
                Array.Copy(packetData, 1, result, 0, result.Length);
                this.IsNative = true;
            }
            return result;
        }
    }
}
