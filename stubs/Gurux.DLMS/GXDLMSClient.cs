// Stand-in for the client classes of the Gurux.DLMS library (GXDLMSClient, GXDLMSSecureClient and their
// helpers): only the members Obvivo.Comms.Core calls. It is NOT a DLMS/COSEM implementation: no HDLC
// addressing or FCS, no ciphering, no block transfer. Request builders return simple frames of its own,
// and GetData reads a device stand-in's answers in the same form:
//   WRAPPER: 00 01 | src u16 | dst u16 | n u16 | apdu (n bytes)   (u16 big-endian; client 0x0010, server 0x0001)
//   HDLC:    7E | A0 + (n >> 8) | n & FF | apdu | 7E                (n = apdu length + 2)
// apdu (the first byte is the DLMS APDU tag):
//   requests:  93 SNRM, 53 DISC, 60 AARQ <user id>, 62 RLRQ, C0 get <ln 6> <attr>, C1 set <ln 6> <attr> <value>,
//              C3 action <ln 6> <method> <value>
//   answers:   73 UA, 61 AARE <result>, 63 RLRE, C4 get <result> [<value>], C5 set <result>,
//              C7 action <result> [<value>], 0F data notification (handed to the notify reply)
//   value:     tag + data: 00 null, 02 structure <count> <values>, 03 bool, 04 bit string <bit count> <bytes>,
//              06 uint32, 09 octet string <len> <bytes>, 0F int8, 11 uint8, 12 uint16, 16 enum;
//              lengths/counts below 0x80 take one byte, else 82 + u16 (81 + u8 is read too).
using System;
using System.Collections.Generic;
using System.Linq;
using Gurux.DLMS.Enums;
using Gurux.DLMS.Objects;

namespace Gurux.DLMS
{
    public class GXDLMSClient
    {
        public GXDLMSClient()
        {
            InterfaceType = InterfaceType.HDLC;
            ServiceClass = ServiceClass.Confirmed;
            HdlcSettings = new GXHdlcSettings();
        }

        public InterfaceType InterfaceType { get; set; }

        public ServiceClass ServiceClass { get; set; }

        public int UserId { get; set; }

        public GXHdlcSettings HdlcSettings { get; private set; }

        /// <summary>Over WRAPPER there is no SNRM: null, which the caller sends as nothing.</summary>
        public byte[] SNRMRequest() { return InterfaceType == InterfaceType.HDLC ? Frame(0x93) : null; }

        public void ParseUAResponse(GXByteBuffer data)
        {
            if (InterfaceType == InterfaceType.HDLC) Expect(data, 0x73, false);
        }

        public byte[][] AARQRequest() { return new[] { Frame(0x60, (byte)UserId) }; }

        public void ParseAAREResponse(GXByteBuffer data) { Expect(data, 0x61, true); }

        /// <summary>Action 1 of the current association object (0.0.40.0.0.255), with no parameter.</summary>
        public byte[][] GetApplicationAssociationRequest() { return Method(new GXDLMSObject("0.0.40.0.0.255"), 1, null, DataType.None); }

        public void ParseApplicationAssociationResponse(GXByteBuffer data) { Expect(data, 0xC7, true); }

        public byte[][] Read(GXDLMSObject item, int attributeIndex) { return Request(0xC0, item, attributeIndex); }

        public byte[][] Write(GXDLMSObject item, int attributeIndex) { return Request(0xC1, item, attributeIndex, item.GetValue(attributeIndex)); }

        /// <summary>The value is encoded from its own type; <paramref name="type"/> is not needed for that.</summary>
        public byte[][] Method(GXDLMSObject item, int methodIndex, object data, DataType type) { return Request(0xC3, item, methodIndex, data); }

        public void UpdateValue(GXDLMSObject target, int attributeIndex, object value) { target.SetValue(attributeIndex, value); }

        /// <summary>Reads one answer frame: a data notification goes to <paramref name="notify"/>, anything else to <paramref name="reply"/>.</summary>
        public void GetData(byte[] data, GXReplyData reply, GXReplyData notify)
        {
            bool hdlc = InterfaceType == InterfaceType.HDLC;
            int start = hdlc ? 3 : 8;
            if (data == null || data.Length <= start + (hdlc ? 1 : 0))
                throw new Exception("DLMS frame too short.");
            byte[] apdu = data.Skip(start).Take(data.Length - start - (hdlc ? 1 : 0)).ToArray();
            GXReplyData target = apdu[0] == 0x0F ? notify : reply;
            target.Data = new GXByteBuffer(apdu);
            if (apdu.Length > 1 && (apdu[0] == 0xC4 || apdu[0] == 0xC5 || apdu[0] == 0xC7))
            {
                target.Error = apdu[1];
                target.ErrorMessage = apdu[1] == 0 ? null : "DLMS error " + apdu[1] + ".";
                int pos = 2;
                if (apdu[1] == 0 && apdu.Length > 2) target.Value = Decode(apdu, ref pos);
            }
        }

        /// <summary>The stand-in never reports more data (no block transfer), so this is not reached.</summary>
        public byte[] ReceiverReady(GXReplyData reply) { throw new NotSupportedException("The Gurux.DLMS stand-in has no block transfer."); }

        public byte[] DisconnectRequest(bool force) { return InterfaceType == InterfaceType.HDLC ? Frame(0x53) : Frame(0x62); }

        byte[][] Request(byte tag, GXDLMSObject item, int index, params object[] value)
        {
            var apdu = new List<byte> { tag };
            apdu.AddRange(item.LogicalNameBytes());
            apdu.Add((byte)index);
            foreach (var v in value) Encode(apdu, v);
            return new[] { Frame(apdu.ToArray()) };
        }

        byte[] Frame(params byte[] apdu)
        {
            var f = new List<byte>();
            if (InterfaceType == InterfaceType.HDLC)
            {
                int n = apdu.Length + 2;
                f.AddRange(new byte[] { 0x7E, (byte)(0xA0 | (n >> 8) & 0x07), (byte)n });
                f.AddRange(apdu);
                f.Add(0x7E);
            }
            else
            {
                f.AddRange(new byte[] { 0, 1, 0, 0x10, 0, 1, (byte)(apdu.Length >> 8), (byte)apdu.Length });
                f.AddRange(apdu);
            }
            return f.ToArray();
        }

        static void Expect(GXByteBuffer data, byte tag, bool result)
        {
            byte[] d = data?.Array() ?? new byte[0];
            if (d.Length < (result ? 2 : 1) || d[0] != tag || (result && d[1] != 0))
                throw new Exception("DLMS: unexpected answer " + BitConverter.ToString(d) + ".");
        }

        static void EncodeLength(List<byte> b, int len)
        {
            if (len < 0x80) b.Add((byte)len); else b.AddRange(new byte[] { 0x82, (byte)(len >> 8), (byte)len });
        }

        static int DecodeLength(byte[] d, ref int pos)
        {
            int len = d[pos++];
            if (len == 0x81) len = d[pos++];
            else if (len == 0x82) { len = d[pos] << 8 | d[pos + 1]; pos += 2; }
            return len;
        }

        static void Encode(List<byte> b, object v)
        {
            switch (v)
            {
                case null: b.Add(0x00); break;
                case GXStructure s: b.Add(0x02); EncodeLength(b, s.Count); foreach (var i in s) Encode(b, i); break;
                case bool x: b.Add(0x03); b.Add((byte)(x ? 1 : 0)); break;
                case GXBitString x: b.Add(0x04); EncodeLength(b, x.Value.Length * 8); b.AddRange(x.Value); break;
                case uint x: b.Add(0x06); b.AddRange(BitConverter.GetBytes(x).Reverse()); break;
                case byte[] x: b.Add(0x09); EncodeLength(b, x.Length); b.AddRange(x); break;
                case sbyte x: b.Add(0x0F); b.Add((byte)x); break;
                case byte x: b.Add(0x11); b.Add(x); break;
                case ushort x: b.Add(0x12); b.Add((byte)(x >> 8)); b.Add((byte)x); break;
                default: throw new NotSupportedException("The Gurux.DLMS stand-in cannot encode " + v.GetType().Name + ".");
            }
        }

        static object Decode(byte[] d, ref int pos)
        {
            byte tag = d[pos++];
            switch (tag)
            {
                case 0x00: return null;
                case 0x02:
                    var s = new GXStructure();
                    for (int n = DecodeLength(d, ref pos); n > 0; n--) s.Add(Decode(d, ref pos));
                    return s;
                case 0x03: return d[pos++] != 0;
                case 0x04: int bytes = (DecodeLength(d, ref pos) + 7) / 8; pos += bytes; return new GXBitString { Value = d.Skip(pos - bytes).Take(bytes).ToArray() };
                case 0x06: pos += 4; return (uint)(d[pos - 4] << 24 | d[pos - 3] << 16 | d[pos - 2] << 8 | d[pos - 1]);
                case 0x09: int len = DecodeLength(d, ref pos); pos += len; return d.Skip(pos - len).Take(len).ToArray();
                case 0x0F: return (sbyte)d[pos++];
                case 0x11: case 0x16: return d[pos++];
                case 0x12: pos += 2; return (ushort)(d[pos - 2] << 8 | d[pos - 1]);
                default: throw new NotSupportedException("The Gurux.DLMS stand-in cannot decode tag " + tag + ".");
            }
        }
    }

    public class GXDLMSSecureClient : GXDLMSClient
    {
        /// <summary>Kept only as a setting: the stand-in does not cipher.</summary>
        public GXCiphering Ciphering { get; } = new GXCiphering();
    }

    public class GXCiphering
    {
        public uint InvocationCounter { get; set; }
    }

    public class GXHdlcSettings
    {
        public ushort MaxInfoTX { get; set; } = 128;

        public ushort MaxInfoRX { get; set; } = 128;
    }

    public class GXReplyData
    {
        public GXByteBuffer Data { get; set; } = new GXByteBuffer();

        public short Error { get; set; }

        public string ErrorMessage { get; set; }

        public bool IsMoreData { get; set; }

        public object Value { get; set; }
    }

    public class GXByteBuffer
    {
        readonly byte[] data;

        public GXByteBuffer() : this(new byte[0]) { }

        public GXByteBuffer(byte[] data) { this.data = data; }

        public byte[] Array() { return (byte[])data.Clone(); }
    }

    public class GXBitString
    {
        public byte[] Value { get; set; }
    }

    public class GXStructure : List<object>
    {
    }
}
