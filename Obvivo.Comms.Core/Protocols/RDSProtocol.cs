#region

using System;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Security;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Communication;

#endregion

namespace Obvivo.Comms.Core.Protocols
{
    partial class RDSProtocol : ICommunicationProtocol
    {

        #region .. Konstanty ..

        public const byte DefaultPort = 0;

        public static readonly byte[] DefaultAddress = new byte[] { 0, 0 };


        #endregion .. Konstanty ..

        #region .. ICommunicationProtocol ..

        public byte PacketGroupIndex
        {
            get { return 0; }
        }

        public byte FooterLength
        {
            get { return 0; }
        }

        public int UsefulDataCountIndexInReadData
        {
            get { return 0; }
        }

        public byte BeginByte
        {
            get { return 0x44; }
        }

        public byte[] EndBytes
        {
            get { return new byte[0]; }
        }

        public byte ResponseIdentification
        {
            get { return 0x86; }
        }

        public byte ResponseCryptIdentification
        {
            get { return 0x87; }
        }

        public bool IsPacketRead(byte[] data)
        {
            return !(PacketGroupIndex < data.Length && (data[PacketGroupIndex] == 0x84 || data[PacketGroupIndex] == 0x85));
        }


        #endregion .. ICommunicationProtocol ..

        /// <summary>
        /// Převede pole bytů na pole pro protokol RDS
        /// </summary>
        /// <param name="communicationRequest">pole bytů prevedene na protokol</param>
        /// <returns> Data pripravena pro protokol</returns>
        public byte[] PackToProtocolPacket(Communication.ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            var pelmelioRequest = (PelmelioIIRequestBase)communicationRequest;

            System.Collections.Generic.List<byte> dataBuffer = new System.Collections.Generic.List<byte>();

            return dataBuffer.ToArray();
        }

        /// <summary>
        /// Rozbali data, ktera prisla z protokolu
        /// </summary>
        /// <param name="packetData">data z protokolu</param>
        /// <param name="expectedPacketId">Skupina dat</param>
        /// <returns>Rozbalena data</returns>
        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            if (packetData[this.PacketGroupIndex] != (byte)expectedPacketId)
            {
                throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID));
            }

            return UnpackPacketData(packetData);
        }

        /// <summary>
        /// The repo holds no RDS frame layout (packing builds nothing), so the payload cannot be cut out.
        /// </summary>
        private byte[] UnpackPacketData(byte[] packetData)
        {
            throw new NotSupportedException("The RDS frame is not defined in this code.");
        }


    }
}
