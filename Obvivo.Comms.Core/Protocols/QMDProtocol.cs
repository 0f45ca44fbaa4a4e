/*
 * Implements ICommunicationProtocol for a layout whose group byte is the first byte of a frame,
 * with 0x55 as its begin byte and no footer or checksum. IsPacketRead and UnpackFromProtocolPacket
 * both read index 0 directly rather than one byte before the group position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;

namespace Obvivo.Comms.Core.Protocols
{
    class QMDProtocol : ICommunicationProtocol
    {
        public const byte DefaultPort = 0x00;
        public static readonly byte[] DefaultAddress = new byte[2];
        public byte PacketGroupIndex
        {
            get { return 0x00; }
        }
        public byte FooterLength
        {
            get { return 0x00; }
        }
        public int UsefulDataCountIndexInReadData
        {
            get { return 0x00; }
        }
        public byte BeginByte
        {
            get { return 0x55; }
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
        public bool IsPacketRead(byte[] data)
        {
            // An empty buffer skips the check and counts as read; otherwise a first byte of 0x84
            // or 0x85 marks a request echo.
            if (PacketGroupIndex < data.Length)
            {
                if (data[PacketGroupIndex] == (byte)0x84 || data[PacketGroupIndex] == (byte)0x85)
                {
                    return false;
                }
            }
            return true;
        }
        public byte[] PackToProtocolPacket(ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            // The cast throws InvalidCastException for any request not derived from
            // PelmelioIIRequestBase.
            var request = (PelmelioIIRequestBase)communicationRequest;
            var packetContent = new List<Byte>();
            return packetContent.ToArray();
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            // An empty reply throws IndexOutOfRangeException, and a first byte other than the
            // expected group throws with the packet-id error message.
            if (packetData[PacketGroupIndex] != (byte)expectedPacketId)
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));

            return ExtractRawDataFromProtocolPacket(packetData);
        }

        private byte[] ExtractRawDataFromProtocolPacket(byte[] data)
        {
            return null;
        }
    }
}
