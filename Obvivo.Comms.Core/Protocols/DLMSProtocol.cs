using System;
using System.Linq;
using Gurux.DLMS;
using Gurux.DLMS.Enums;
using Gurux.DLMS.Objects;
using KeyManager;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Protocols
{
    /// <summary>
    /// DLMS/COSEM link over the Gurux.DLMS client (stubs/Gurux.DLMS stands in for it). The client builds whole
    /// frames, so a native request goes out as it stands and an answer is handed back whole to Client.GetData.
    /// PELMELIO II groups carried inside DLMS (IsNative false) have no frame in the repo, so packing them throws.
    /// </summary>
    public class DLMSProtocol : ICommunicationProtocol
    {
        /// <summary>COSEM image transfer (class 18): attributes 2, 3, 5, 6; methods 1 to 4.</summary>
        public static int ImageTransfer_BlockSize = 2, ImageTransfer_BlocksStatus = 3, ImageTransfer_Enabled = 5, ImageTransfer_Status = 6;
        public static int ImageTransfer_Initiate = 1, ImageTransfer_Block = 2, ImageTransfer_Verify = 3, ImageTransfer_Activate = 4;

        byte[] title = new byte[8];
        byte[] cipherKey;

        public DLMSProtocol()
        {
            Client = new GXDLMSSecureClient();
            ImageTransfer = new GXDLMSImageTransfer();
        }

        public GXDLMSSecureClient Client { get; set; }

        public GXDLMSImageTransfer ImageTransfer { get; set; }

        public bool IsNative = true;

        /// <summary>Key level of the association (the device's ID_KEY).</summary>
        public EnumKey Key { get; set; }

        /// <summary>Meter serial number, read at attribute 2.</summary>
        public GXDLMSObject DeviceVyrC { get; } = new GXDLMSObject("0.0.96.1.0.255");

        /// <summary>The invocation counter object, read at attribute 2.</summary>
        public GXDLMSObject InvocationCounter() { return new GXDLMSObject("0.0.43.1.0.255"); }

        /// <summary>The system title given to Sifrovany; eight zero bytes until then (the repo gives none).</summary>
        public byte[] GetTitle() { return title; }

        /// <summary>Ciphered association with this title, block key and key level. The stand-in client does not cipher.</summary>
        public void Sifrovany(byte[] title, byte[] key, EnumKey level)
        {
            this.title = title;
            cipherKey = key;
            Key = level;
        }

        public void Nesifrovany() { cipherKey = null; }

        bool Hdlc { get { return Client.InterfaceType == InterfaceType.HDLC; } }

        public byte PacketGroupIndex { get { return 1; } }
        public byte FooterLength { get { return 0; } }
        /// <summary>HDLC: the frame length in bytes 1-2 (PacketLen.HDLC); WRAPPER: the length in bytes 6-7, big-endian.</summary>
        public int UsefulDataCountIndexInReadData { get { return Hdlc ? 4 : 7; } }
        public byte BeginByte { get { return (byte)(Hdlc ? 0x7E : 0x00); } }
        public byte[] EndBytes { get { return new byte[0]; } }
        public byte ResponseIdentification { get { return 0x86; } }
        public byte ResponseCryptIdentification { get { return 0x87; } }

        /// <summary>A frame whose APDU tag is not a request tag (SNRM, DISC, AARQ, RLRQ, get, set, action) is an answer.</summary>
        public bool IsPacketRead(byte[] data)
        {
            int i = Hdlc ? 3 : 8;
            return i >= data.Length || !new byte[] { 0x93, 0x53, 0x60, 0x62, 0xC0, 0xC1, 0xC3 }.Contains(data[i]);
        }

        public byte[] PackToProtocolPacket(ICommunicationRequest communicationRequest, bool withoutCRC = false)
        {
            if (!IsNative)
                throw new NotSupportedException("No frame for PELMELIO II groups inside DLMS exists in this code.");
            return communicationRequest.Data;
        }

        public byte[] UnpackFromProtocolPacket(byte[] packetData, PacketGroup expectedPacketId, bool withoutCRC = false)
        {
            return packetData;
        }
    }
}
