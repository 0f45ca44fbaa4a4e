// Stand-in for a metering device (no real device exists here): a console program that listens on 127.0.0.1 and answers
// the PelmelioII frames the driver sends, over TCP, UDP (one frame per datagram) or a serial device, from a Device's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using E = Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.DeviceStandIn
{
    class Program
    {
        public class Options
        {
            public int Port, Udp;
            public string SerialPath, Call, Record, KonstFile, ParamFile, ValuesFile, Password, ReadPassword, Firmware;
            public E.TYP SystemType = E.TYP.SYSTEMMELCOR2;
            public E.OEM_Version? Oem;
            public byte? Access;
            public uint Serial = 12345678;
            public ushort? Sub;
            public byte[] Key;
            public E.PROTOCOLS Protocol = E.PROTOCOLS.PELMELIO;
            public int KeyId;
            public bool Modem, NoSecurityBlock, Loader, Counter;
            public Dictionary<byte, byte> Nack = new Dictionary<byte, byte>();
            public HashSet<byte> BadCrc = new HashSet<byte>(), WrongGroup = new HashSet<byte>(), Silent = new HashSet<byte>(), WrongPage = new HashSet<byte>();
        }

        const string Usage =
@"Obvivo.Comms.DeviceStandIn --port <tcp port> [options]      (stands in for a metering device; Ctrl+C ends it)
  --udp <port>            also answer on UDP, one frame per datagram
  --serial <device>       also answer on a serial device (e.g. one end of a socat pty pair)
  --call <host:port>      call in: connect there, send an 87 frame with the modem info, then answer on that link
  --modem                 answer ""OK\r\n"" to ""AT...\r"" text
  --type <TYP>            system type of the parameter image built with TreeStructure (default SYSTEMMELCOR2)
  --counter               the built parameter image holds a counter (CITAC 0, on input 0 of the HW device) besides the modem
  --konst <file>          constant-parameter image (66) instead of the one built
  --params <file>         parameter image (60) instead of the one built
  --values <file>         live-values image (64) instead of a zero image of DelkaOkamzitychDat bytes
  --serial-number <n>     device serial number (default 12345678; the board number is n + 100000)
  --firmware <text>       firmware text in the constants: a 12-character TypSW name, ""   ver."", the version
                          (default ""mELCOR2        ver.3.10""; an empty name makes the driver take default constants)
  --oem <OEM_Version>     OEM in the constants (must equal the driver's progOEM)
  --access <byte>         access byte PristupNaData (bit 0: write password needed, bits 0+1: read password too)
  --password <p>          full (write) password, --read-password <p> the reading password
  --key <32 hex digits>   AES key: 0x85 requests are decrypted and answered with 0x87 frames; --key-id <n> (default 0)
  --no-security-block     6C answers the time only (security level unknown)
  --loader                start in loader mode (6C answers 2013-05-22 16:34:13)
  --sub <address>         hold a second device at this address behind this one (tunnel, group 8E)
  --nack <GG[=CC]>        answer group GG (hex) with the 1-byte device error code CC (hex, default 01)
  --bad-crc <GG>, --wrong-group <GG>, --silent <GG>   answer group GG with a wrong CRC / another group / not at all
  --wrong-page <GG>       answer the paged group GG (60, 66) echoing another offset than the one asked
  --protocol <PROTOCOLS>  frame the link as MODBUS, MODBUS_IGD, MODBUS_TCP, M900, GAZ_MODEM, DSFG, CTR or DLMS (default PELMELIO)
  --record <file>         write every frame (request and answer) as bare hex, one per line (a replay file)";

        static Options options;
        static Device device;
        static Wire wire;
        static readonly object recordLock = new object();

        static int Main(string[] args)
        {
            try { options = Parse(args); }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + Environment.NewLine + Usage);
                return 2;
            }
            device = new Device(options, options.Serial, 0)
            {
                SecurityBlock = !options.NoSecurityBlock, Loader = options.Loader, Nack = options.Nack,
            };
            if (options.Protocol != E.PROTOCOLS.PELMELIO) wire = new Wire(options.Protocol, options.Serial);
            if (options.Sub != null)
                device.Sub = new Device(options, options.Serial + 1, options.Sub.Value) { SecurityBlock = !options.NoSecurityBlock };
            if (options.Port > 0)
            {
                var listener = new TcpListener(IPAddress.Loopback, options.Port);
                listener.Start();
                Task.Run(() => { while (true) { var c = listener.AcceptTcpClient(); Task.Run(() => Serve(c.GetStream(), c)); } });
            }
            if (options.Udp > 0)
            {
                var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, options.Udp));
                Task.Run(() =>
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var reply = Process(udp.Receive(ref from));
                        if (reply != null) udp.Send(reply, reply.Length, from);
                    }
                });
            }
            if (options.SerialPath != null)
            {
                var port = new SerialPort(options.SerialPath, 9600);
                port.Open();
                Task.Run(() => Serve(port.BaseStream, port));
            }
            if (options.Call != null)
            {
                var hp = options.Call.Split(':');
                var c = new TcpClient(hp[0], int.Parse(hp[1]));
                var frame = new Frame { Dir = 0x86, Group = 0x87, Payload = device.ModemInfo() }.Pack();
                Log(frame);
                c.GetStream().Write(frame, 0, frame.Length);
                Task.Run(() => Serve(c.GetStream(), c));
            }
            Console.WriteLine("device stand-in ready: tcp {0}, udp {1}, serial {2}; serial number {3}", options.Port, options.Udp, options.SerialPath ?? "-", options.Serial);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }

        static Options Parse(string[] a)
        {
            var o = new Options();
            for (int i = 0; i < a.Length; i++)
            {
                string Next() => i + 1 < a.Length ? a[++i] : throw new ArgumentException("missing value after " + a[i]);
                byte Hex(string s) => byte.Parse(s, NumberStyles.HexNumber);
                switch (a[i])
                {
                    case "--port": o.Port = int.Parse(Next()); break;
                    case "--udp": o.Udp = int.Parse(Next()); break;
                    case "--serial": o.SerialPath = Next(); break;
                    case "--call": o.Call = Next(); break;
                    case "--record": o.Record = Next(); break;
                    case "--modem": o.Modem = true; break;
                    case "--protocol":
                        o.Protocol = Enum.Parse<E.PROTOCOLS>(Next(), true);
                        if (!Wire.Framings.Contains(o.Protocol)) throw new ArgumentException("no framing for protocol " + o.Protocol);
                        break;
                    case "--type": o.SystemType = Enum.Parse<E.TYP>(Next(), true); break;
                    case "--counter": o.Counter = true; break;
                    case "--konst": o.KonstFile = Next(); break;
                    case "--params": o.ParamFile = Next(); break;
                    case "--values": o.ValuesFile = Next(); break;
                    case "--serial-number": o.Serial = uint.Parse(Next()); break;
                    case "--firmware": o.Firmware = Next(); break;
                    case "--oem": o.Oem = Enum.Parse<E.OEM_Version>(Next(), true); break;
                    case "--access": o.Access = byte.Parse(Next()); break;
                    case "--password": o.Password = Next(); break;
                    case "--read-password": o.ReadPassword = Next(); break;
                    case "--key": o.Key = Convert.FromHexString(Next()); break;
                    case "--key-id": o.KeyId = int.Parse(Next()); break;
                    case "--no-security-block": o.NoSecurityBlock = true; break;
                    case "--loader": o.Loader = true; break;
                    case "--sub": o.Sub = ushort.Parse(Next()); break;
                    case "--nack":
                        var n = Next().Split('=');
                        o.Nack[Hex(n[0])] = n.Length > 1 ? Hex(n[1]) : (byte)1;
                        break;
                    case "--bad-crc": o.BadCrc.Add(Hex(Next())); break;
                    case "--wrong-group": o.WrongGroup.Add(Hex(Next())); break;
                    case "--silent": o.Silent.Add(Hex(Next())); break;
                    case "--wrong-page": o.WrongPage.Add(Hex(Next())); break;
                    default: throw new ArgumentException("unknown argument " + a[i]);
                }
            }
            if (o.Port <= 0 && o.Udp <= 0 && o.SerialPath == null && o.Call == null)
                throw new ArgumentException("give --port, --udp, --serial or --call");
            return o;
        }

        /// <summary>Answers frames on one link until it closes; text lines before a frame get the modem answer.</summary>
        static void Serve(Stream s, IDisposable link)
        {
            using (link)
                try
                {
                    var text = new List<byte>();
                    byte[] raw;
                    while ((raw = wire != null ? wire.Read(s) : Frame.Read(s, text)) != null)
                    {
                        if (raw.Length == 0)
                        {
                            if (options.Modem && Encoding.ASCII.GetString(text.ToArray()).Trim().StartsWith("AT"))
                                s.Write(Encoding.ASCII.GetBytes("OK\r\n"));
                            text.Clear();
                            continue;
                        }
                        text.Clear();
                        var reply = Process(raw);
                        if (reply != null) s.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
        }

        /// <summary>One request frame to its answer frame (null: no answer). A frame with a wrong CRC is not answered.</summary>
        static byte[] Process(byte[] raw)
        {
            Log(raw);
            var f = wire != null ? wire.Parse(raw) : Frame.Parse(raw);
            if (f == null && wire != null) return wire.Other(raw);
            if (f == null || (f.Dir != 0x84 && f.Dir != 0x85) || options.Silent.Contains(f.Group))
                return null;
            bool crypt = f.Dir == 0x85, cbc = device.SecurityBlock && !device.Loader;
            var data = crypt ? Frame.Unwrap(f.Payload, options.Key, cbc) : f.Payload;
            byte[] answer;
            try { answer = data == null ? new byte[] { 0x20 } : device.Answer(f.Group, data); }
            catch (Exception ex)
            {
                Console.Error.WriteLine("group {0:X2}: {1}", f.Group, ex.Message);
                answer = new byte[] { 0x10 };
            }
            if (options.WrongPage.Contains(f.Group) && answer.Length > 6) answer[0] ^= 0x01;
            bool encrypt = crypt && options.Key != null && f.Group != 0x6C;
            var reply = f.Reply(encrypt ? (byte)0x87 : (byte)0x86, encrypt ? Frame.Wrap(answer, options.KeyId, options.Key, cbc) : answer);
            if (options.WrongGroup.Contains(f.Group)) reply.Group ^= 0x01;
            var packed = wire != null ? wire.Pack(raw, f, reply.Payload) : reply.Pack();
            if (options.BadCrc.Contains(f.Group))
            {
                var d = Frame.Unescape(packed);
                d[d.Length - 2] ^= 0x5A;                                // the third CRC byte
                packed = Frame.Escape(d.Take(d.Length - 1));
            }
            Log(packed);
            return packed;
        }

        static void Log(byte[] frame)
        {
            if (options.Record == null) return;
            lock (recordLock)
                File.AppendAllText(options.Record, Convert.ToHexString(frame) + Environment.NewLine);
        }
    }
}
