// Stand-in for a metering device (no real device exists here): the other framings the driver's protocols pack
// (--protocol; 004 Protocols/*Protocol.cs), as the device side sees them. Each reads one request off the link, takes
// direction, group, port and payload out of it, and frames the answer the way that protocol unpacks it. The CRCs are
// Core's own verifier classes (internal there), reached by name. DSFG login text is echoed; DLMS answers the Gurux.DLMS
// stand-in's frames (association, get) and holds no PELMELIO II groups.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.Security;
using E = Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.DeviceStandIn
{
    class Wire
    {
        public static readonly E.PROTOCOLS[] Framings = { E.PROTOCOLS.PELMELIO, E.PROTOCOLS.MODBUS, E.PROTOCOLS.MODBUS_IGD, E.PROTOCOLS.MODBUS_TCP,
            E.PROTOCOLS.M900, E.PROTOCOLS.GAZ_MODEM, E.PROTOCOLS.DSFG, E.PROTOCOLS.CTR, E.PROTOCOLS.DLMS };
        readonly E.PROTOCOLS p;
        readonly uint serial;

        public Wire(E.PROTOCOLS protocol, uint serial) { p = protocol; this.serial = serial; }

        static byte[] Crc(string verifier, byte[] data) => ((IDeviceCrcVerifier)Activator.CreateInstance(
            typeof(IDeviceCrcVerifier).Assembly.GetType("Obvivo.Comms.Core.Security." + verifier), true)).CreateCrc(data);

        static byte[] Take(Stream s, int n)
        {
            var b = new byte[Math.Max(n, 0)];
            for (int i = 0, r; i < b.Length; i += r)
                if ((r = s.Read(b, i, b.Length - i)) <= 0) return null;
            return b;
        }

        static byte[] Join(params byte[][] parts) => parts.Any(x => x == null) ? null : parts.SelectMany(x => x).ToArray();

        static byte[] Le(int v) => BitConverter.GetBytes((ushort)v);

        /// <summary>Skips to the begin byte, then reads n header bytes after it.</summary>
        static byte[] Begin(Stream s, byte begin, int n)
        {
            int b;
            while ((b = s.ReadByte()) >= 0 && b != begin) { }
            return b < 0 ? null : Join(new[] { begin }, Take(s, n));
        }

        /// <summary>One request as raw bytes; null at the end of the stream.</summary>
        public byte[] Read(Stream s)
        {
            byte[] h;
            switch (p)
            {
                case E.PROTOCOLS.MODBUS: return (h = Take(s, 4)) == null ? null : Join(h, Take(s, BitConverter.ToUInt16(h, 2) + 2));
                case E.PROTOCOLS.MODBUS_IGD: return (h = Begin(s, 0xFF, 5)) == null ? null : Join(h, Take(s, BitConverter.ToUInt16(h, 4) + 2));
                case E.PROTOCOLS.MODBUS_TCP: return (h = Take(s, 6)) == null ? null : Join(h, Take(s, h[4] << 8 | h[5]));
                case E.PROTOCOLS.M900: return (h = Begin(s, 0x02, 3)) == null ? null : Join(h, Take(s, BitConverter.ToUInt16(h, 2) + 5));
                case E.PROTOCOLS.GAZ_MODEM: return (h = Begin(s, 0x68, 2)) == null ? null : Join(h, Take(s, BitConverter.ToUInt16(h, 1) + 3));
                case E.PROTOCOLS.CTR: return Begin(s, 0x0A, 141);
                case E.PROTOCOLS.DLMS: return (h = Take(s, 8)) == null ? null : Join(h, Take(s, h[6] << 8 | h[7]));
                case E.PROTOCOLS.DSFG:                          // 02 "IDZDL" + a PELMELIO II frame ending in 03, or login text up to 03
                    if ((h = Begin(s, 0x02, 5)) == null) return null;
                    if (Encoding.ASCII.GetString(h, 1, 5) == "IDZDL")
                        return (h = Join(h, Take(s, 5))) == null ? null : Join(h, Take(s, BitConverter.ToUInt16(h, 9) - 5));
                    for (int b; Array.IndexOf(h, (byte)0x03) < 0 && (b = s.ReadByte()) >= 0;) h = Join(h, new[] { (byte)b });
                    return Array.IndexOf(h, (byte)0x03) < 0 ? null : h.Take(Array.IndexOf(h, (byte)0x03) + 1).ToArray();
                default: return null;
            }
        }

        /// <summary>The request as a frame (null: not a PELMELIO II group: login text, DLMS); the CRC is not checked.</summary>
        public Frame Parse(byte[] r)
        {
            Frame F(int dir, int end) => new Frame { Dir = r[dir], Group = r[dir + 1], DstPort = r[dir + 2], Payload = r.Skip(dir + 3).Take(end - dir - 3).ToArray() };
            switch (p)
            {
                case E.PROTOCOLS.MODBUS: return F(4, r.Length - 2);
                case E.PROTOCOLS.MODBUS_IGD: return F(6, r.Length - 2);
                case E.PROTOCOLS.MODBUS_TCP: return F(10, r.Length);
                case E.PROTOCOLS.M900: return F(4, r.Length - 5);
                case E.PROTOCOLS.GAZ_MODEM: return F(8, r.Length - 3);
                case E.PROTOCOLS.CTR: return F(4, 135);
                case E.PROTOCOLS.DSFG: return r.Length > 17 && r[6] == 0xFE ? Frame.Parse(new byte[] { 0x02 }.Concat(r.Skip(6).Take(r.Length - 10)).ToArray(), true) : null;
                default: return null;
            }
        }

        /// <summary>The answer to request <paramref name="r"/> carrying <paramref name="payload"/> in a 0x86 reply.</summary>
        public byte[] Pack(byte[] r, Frame f, byte[] payload)
        {
            byte[] body = Join(new byte[] { 0x86, f.Group, f.DstPort }, payload), a;
            switch (p)
            {
                case E.PROTOCOLS.MODBUS: a = Join(r.Take(2).ToArray(), Le(3 + payload.Length), body); return Join(a, Crc("ModbusProtocolCrcVerifer", a));
                case E.PROTOCOLS.MODBUS_IGD: a = Join(r.Take(4).ToArray(), Le(3 + payload.Length), body); return Join(a, Crc("ModbusProtocolCrcVerifer", a));
                case E.PROTOCOLS.MODBUS_TCP:
                    return Join(r.Take(4).ToArray(), new[] { (byte)((7 + payload.Length) >> 8), (byte)(7 + payload.Length) }, r.Skip(6).Take(2).ToArray(), Le(3 + payload.Length), body);
                case E.PROTOCOLS.M900: a = Join(new byte[] { 0x02, 0x65 }, Le(3 + payload.Length), body, new byte[] { 0x03 }); return Join(a, Crc("M900ProtocolCrcVerifer", a));
                case E.PROTOCOLS.GAZ_MODEM:
                    a = Join(new byte[] { 0x68 }, Le(8 + payload.Length), r.Skip(5).Take(2).ToArray(), r.Skip(3).Take(2).ToArray(), new byte[] { 0xFF }, body);
                    return Join(a, Crc("GazModemProtocolCrcVerifer", a), new byte[] { 0x16 });
                case E.PROTOCOLS.CTR:
                    a = Join(r.Take(4).ToArray(), body.Take(3).ToArray(), payload.Concat(new byte[128]).Take(128).ToArray(), new byte[4]);
                    return Join(a, Crc("CTR_ProtocolCrcVerifer", a), new byte[] { 0x0D });
                default:                                        // DSFG: 02 "IDZD" then the PELMELIO II reply frame, unescaped, ending in 03
                    a = Join(Encoding.ASCII.GetBytes("\u0002IDZD"), f.Reply(0x86, payload).Pack(true).Skip(1).ToArray());
                    return Join(a, new PelmelioIIProtocolCrcVerifier().CreateCrc(a, 5, a.Length), new byte[] { 0x03 });
            }
        }

        /// <summary>Requests that carry no PELMELIO II group: DSFG login text (echoed) and DLMS (association, get the serial).</summary>
        public byte[] Other(byte[] r)
        {
            if (p != E.PROTOCOLS.DLMS) return r;
            byte[] apdu;
            switch (r.Length > 8 ? r[8] : 0)
            {
                case 0x60: apdu = new byte[] { 0x61, 0 }; break;
                case 0x62: apdu = new byte[] { 0x63 }; break;
                case 0xC0: apdu = Join(new byte[] { 0xC4, 0, 0x06 }, BitConverter.GetBytes(serial).Reverse().ToArray()); break;
                default: return null;
            }
            return Join(new byte[] { 0, 1, 0, 1, 0, 0x10, 0, (byte)apdu.Length }, apdu);
        }
    }
}
