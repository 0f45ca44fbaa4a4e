// Stand-in for a metering device (no real device exists here): the PelmelioII frame as the device side sees it.
// Layout, CRC and escaping follow Obvivo.Comms.Core Protocols/PelmelioIIProtocol.cs and
// Security/PelmelioIIProtocolCrcVerifier.cs; the AES wrap of 0x85/0x87 payloads follows Security/PelmelioEncryption.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Obvivo.Comms.Core.Security;

namespace Obvivo.Comms.DeviceStandIn
{
    /// <summary>One unescaped frame: 02 FE dir group len(2) dst(2) dstPort src(2) srcPort payload [crc(3)] 0D.</summary>
    class Frame
    {
        public byte Dir, Group, DstPort, SrcPort;
        public byte[] Dst = new byte[2], Src = new byte[2], Payload = new byte[0];

        static readonly byte[] Reserved = { 0x0D, 0x1B, 0x8D };

        /// <summary>Builds the frame; without CRC it is neither escaped nor ended (the tunnel's inner frame).</summary>
        public byte[] Pack(bool withoutCrc = false)
        {
            var p = new List<byte> { 0x02, 0xFE, Dir, Group };
            p.AddRange(BitConverter.GetBytes((ushort)(15 + Payload.Length)));
            p.AddRange(Dst); p.Add(DstPort); p.AddRange(Src); p.Add(SrcPort); p.AddRange(Payload);
            if (withoutCrc)
                return p.ToArray();
            p.AddRange(new PelmelioIIProtocolCrcVerifier().CreateCrc(p.ToArray()));
            return Escape(p);
        }

        /// <summary>Escapes 0D, 1B, 8D as 03 xx and adds the end byte 0D.</summary>
        public static byte[] Escape(IEnumerable<byte> unescaped)
        {
            var e = new List<byte>();
            foreach (var b in unescaped)
            {
                if (Reserved.Contains(b)) e.Add(0x03);
                e.Add(b);
            }
            e.Add(0x0D);
            return e.ToArray();
        }

        public static byte[] Unescape(byte[] raw)
        {
            var d = new List<byte>();
            for (int i = 0; i < raw.Length; i++)
            {
                if (raw[i] == 0x03 && i + 2 < raw.Length && Reserved.Contains(raw[i + 1])) i++;   // 03 before the end byte: the last CRC byte
                d.Add(raw[i]);
            }
            return d.ToArray();
        }

        /// <summary>Parses a raw frame (from 02 to the end 0D); null when it is short or its CRC is wrong.</summary>
        public static Frame Parse(byte[] raw, bool withoutCrc = false)
        {
            var d = withoutCrc ? raw : Unescape(raw);
            if (d.Length < (withoutCrc ? 12 : 16) || d[0] != 0x02 || d[1] != 0xFE)
                return null;
            int end = d.Length - (withoutCrc ? 0 : 4);
            if (!withoutCrc)
            {
                var crc = new PelmelioIIProtocolCrcVerifier().CreateCrc(d, 1, end);
                if (crc[0] != d[end] || crc[1] != d[end + 1] || crc[2] != d[end + 2])
                    return null;
            }
            return new Frame
            {
                Dir = d[2], Group = d[3], Dst = new[] { d[6], d[7] }, DstPort = d[8], Src = new[] { d[9], d[10] }, SrcPort = d[11],
                Payload = d.Skip(12).Take(end - 12).ToArray()
            };
        }

        /// <summary>Answer to this request: source and destination swapped.</summary>
        public Frame Reply(byte dir, byte[] payload)
        {
            return new Frame { Dir = dir, Group = Group, Dst = Src, DstPort = SrcPort, Src = Dst, SrcPort = DstPort, Payload = payload };
        }

        /// <summary>Reads one frame from a stream: skips to 02, stops at the first 0D not preceded by 03. Null at end of stream.</summary>
        public static byte[] Read(Stream s, List<byte> pending = null)
        {
            var buf = new List<byte>();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (buf.Count == 0 && b != 0x02)
                {
                    pending?.Add((byte)b);
                    if (pending != null && b == '\r') return new byte[0];
                    continue;
                }
                buf.Add((byte)b);
                if (b == 0x0D && (buf[buf.Count - 2] != 0x03 || EndsAt(buf)))
                    return buf.ToArray();
            }
            return null;
        }

        /// <summary>
        /// 03 0D is an escaped 0D unless the length field (15 + payload, unescaped) puts the end byte here and the 03
        /// completes a right CRC (a last CRC byte 0D is escaped too, and then its 03 0D is not the end).
        /// </summary>
        static bool EndsAt(List<byte> buf)
        {
            var d = Unescape(buf.Take(buf.Count - 1).ToArray());
            return d.Length >= 15 && d.Length == BitConverter.ToUInt16(d, 4)
                && new PelmelioIIProtocolCrcVerifier().CreateCrc(d, 1, d.Length - 3).SequenceEqual(d.Skip(d.Length - 3));
        }

        // ---- AES wrap (PelmelioEncryption.Kryptuj / DekryptujData) ----

        /// <summary>u16 len, key id, payload, random fill, Modbus CRC16; bytes from 3 on AES-encrypted when the id is 0..7.</summary>
        public static byte[] Wrap(byte[] payload, int keyId, byte[] key, bool cbc)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((ushort)payload.Length); w.Write((byte)keyId); w.Write(payload);
            var rnd = new Random();
            for (int i = payload.Length; i < (payload.Length + 2 + 15) / 16 * 16 - 2; i++)
                w.Write((byte)rnd.Next(0xFF));
            w.Write(Crc16(ms.ToArray(), (int)ms.Length));
            var d = ms.ToArray();
            if (keyId >= 0 && keyId <= 7)
            {
                var enc = Cipher(key, cbc).CreateEncryptor().TransformFinalBlock(d, 3, d.Length - 3);
                Buffer.BlockCopy(enc, 0, d, 3, enc.Length);
            }
            return d;
        }

        /// <summary>Undoes Wrap; null when the CRC does not match.</summary>
        public static byte[] Unwrap(byte[] data, byte[] key, bool cbc)
        {
            if (data.Length < 5) return null;
            var d = (byte[])data.Clone();
            if (d[2] <= 7)
            {
                if (key == null || (d.Length - 3) % 16 != 0) return null;
                var dec = Cipher(key, cbc).CreateDecryptor().TransformFinalBlock(d, 3, d.Length - 3);
                Buffer.BlockCopy(dec, 0, d, 3, dec.Length);
            }
            var crc = Crc16(d, d.Length - 2);
            int len = BitConverter.ToUInt16(d, 0);
            if (crc != BitConverter.ToUInt16(d, d.Length - 2) || len > d.Length - 5) return null;
            return d.Skip(3).Take(len).ToArray();
        }

        static Aes Cipher(byte[] key, bool cbc)
        {
            var aes = Aes.Create();
            aes.Mode = cbc ? CipherMode.CBC : CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            if (cbc) aes.IV = key;
            return aes;
        }

        /// <summary>Modbus CRC16 (0xA001, start 0xFFFF), as ModbusProtocolCrcVerifer.CreateCrcEncrypt (internal to Core).</summary>
        static ushort Crc16(byte[] d, int len)
        {
            ushort c = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                c ^= d[i];
                for (int j = 0; j < 8; j++)
                    c = (ushort)((c & 1) != 0 ? (c >> 1) ^ 0xA001 : c >> 1);
            }
            return c;
        }
    }
}
