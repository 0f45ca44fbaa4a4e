// Stand-in for a metering device (no real device exists here): the state it keeps and the answer to each PelmelioII group.
// Images are built with Core's own data classes (SYSTEMDATAKONST, TreeStructure, StatusParam, DATETIMEFabric, ...) or loaded
// from files; every answer is taken from this state and every write changes it, so the next read shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using E = Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.DeviceStandIn
{
    class Device
    {
        class Record { public uint No; public DateTime Time; public byte[] Bytes; }

        public ushort Address;
        public Device Sub;                                  // a second device behind this one (tunnel, group 8E)
        public Dictionary<byte, byte> Nack = new Dictionary<byte, byte>();
        public bool SecurityBlock = true, Loader;
        public string FullPassword = "", ReadPassword = "";

        TimeSpan clockOffset;
        SYSTEMDATAKONST konst;
        TreeStructure tree;
        byte[] konstImage, paramImage, pendingParams, live, groupPasswords, cryptKeys = new byte[0];
        uint statusWord;
        VyrobniInformaceFabric hwInfo = new VyrobniInformaceFabric(), partnerInfo = new VyrobniInformaceFabric();
        readonly Dictionary<byte, List<Record>> archives = new Dictionary<byte, List<Record>>();
        public readonly SortedDictionary<uint, byte[]> Firmware = new SortedDictionary<uint, byte[]>(), Keyboard = new SortedDictionary<uint, byte[]>();
        byte[] keyboardId = { 0, 2, 1, 0x11, 0x22, 0, 0 };  // 93: ?, minor, major version, CRC (image bytes E004, E005, E002, E003), 2 more

        // Groups whose payload starts with the 10-byte password prefix (PelmelioIIRequestFactory): read-password and
        // write-password modes. 03, 07 and 66 carry it only when the 6C reply held a security block of a type > 0; 0D only with data.
        static readonly byte[] ReadGroups = { 0x60, 0x62, 0x64, 0x67, 0x68, 0x70, 0x7B, 0x7C, 0x7D, 0x7E, 0x82, 0x89, 0x8E, 0x91 };
        static readonly byte[] PlainWriteGroups = { 0x65, 0x69, 0x6B, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x85 };
        static readonly byte[] CodedWriteGroups = { 0x61, 0x63, 0x05, 0x06, 0x08, 0x09, 0x6A, 0x6D, 0x6E, 0x6F, 0x71, 0x79, 0x7A, 0x7F,
                                                    0x84, 0x86, 0x8A, 0x8D, 0x8F, 0x92, 0x93 };

        public DateTime Clock => DateTime.Now + clockOffset;

        public Device(Program.Options o, uint serial, ushort address)
        {
            Address = address;
            konst = o.KonstFile != null ? new SYSTEMDATAKONST(File.ReadAllBytes(o.KonstFile)) : null;
            tree = new TreeStructure(o.SystemType, 0);                // replaced by the --params image when it parses
            if (o.Counter && o.ParamFile == null) tree.Add(E.TYP.CITAC, 0, tree.FindObjectTyp(Obvivo.Comms.Core.Constants.TYPHWPrevody[o.SystemType][1]));   // on input 0 of the HW device
            if (konst != null) tree.ConstParam = konst;
            konst = tree.ConstParam;
            konst.VyrobniCisloPristroje = serial;
            konst.VyrobniCisloDesky = serial + 100000;
            if (o.Firmware != null || o.KonstFile == null) konst.VerzeSW = o.Firmware ?? "mELCOR2".PadRight(12) + "   ver.3.10";
            if (o.Oem != null) konst.oem = o.Oem.Value;
            if (o.Access != null) konst.PristupNaData = o.Access.Value;
            SetParams(o.ParamFile != null ? File.ReadAllBytes(o.ParamFile) : tree.CreateParametersToSave().ToArray());
            if (!IsOkParametersCRCFromDT(new MemoryStream(paramImage)))
                Console.Error.WriteLine("warning: parameter image fails PARAM.IsOkParametersCRCFromDT");
            live = o.ValuesFile != null ? File.ReadAllBytes(o.ValuesFile) : new byte[Math.Max((int)(tree?.SystemData?.DelkaOkamzitychDat ?? 0), 64)];
            groupPasswords = new PasswordsFabric().Serialize().ToArray();
            hwInfo.VyrobniCisloPristroje = partnerInfo.VyrobniCisloPristroje = serial;
            FullPassword = o.Password ?? "";
            ReadPassword = o.ReadPassword ?? "";
            // Archives: hourly data, daily and monthly records up to the clock, one extremes record, one settings record.
            var now = Clock;
            now = now.Date.AddHours(now.Hour);
            var sd = tree?.SystemData;
            int crc = konst.UmiArchivyCRC ? 2 : 0;
            for (int i = 47; i >= 0; i--) AddRecord((byte)E.ARCHIVETYPE.ARCHIVDATOVY, now.AddHours(-i), (sd?.DelkaZaznamuArchivuDat ?? 20) + crc);
            for (int i = 13; i >= 0; i--) AddRecord((byte)E.ARCHIVETYPE.ARCHIVDENNI, now.Date.AddDays(-i), (sd?.DelkaZaznamuArchivuDen ?? 20) + crc);
            for (int i = 2; i >= 0; i--) AddRecord((byte)E.ARCHIVETYPE.ARCHIVMESICNI, new DateTime(now.Year, now.Month, 1).AddMonths(-i), (sd?.DelkaZaznamuArchivuMesic ?? 20) + crc);
            AddRecord((byte)E.ARCHIVETYPE.ARCHIVEXTREMU, now, 22);
            LogSetting(0x61);                                   // the parameter image was written once
        }

        /// <summary>Takes a new parameter image: its stored CRC goes to the constants (CRCPARAMETRU) and the 6C block.</summary>
        void SetParams(byte[] image)
        {
            paramImage = image;
            konst.CRCPARAMETRU = BitConverter.ToUInt16(image, BitConverter.ToUInt16(image, 0) - 2);
            konstImage = konst.Serialize().ToArray();
            try { tree = new TreeStructure(new MemoryStream(image), konst); }
            catch (Exception ex) { Console.Error.WriteLine("parameter image not parsed: " + ex.Message); }
        }

        /// <summary>A record: u32 number, 6-byte BCD time, then the record body (here the live values after their time stamp).</summary>
        void AddRecord(byte type, DateTime time, int bodyLen, byte[] body = null)
        {
            if (!archives.TryGetValue(type, out var list)) archives[type] = list = new List<Record>();
            var ms = new MemoryStream();
            uint no = list.Count == 0 ? 0 : list[list.Count - 1].No + 1;
            time = time.AddTicks(-(time.Ticks % TimeSpan.TicksPerSecond));   // the device keeps whole seconds
            ms.Write(BitConverter.GetBytes(no), 0, 4);
            new DATETIMEFabric(time).Serialize(ms);
            var b = new byte[Math.Max(bodyLen, 0)];
            Buffer.BlockCopy(body ?? live, body == null ? 6 : 0, b, 0, Math.Min(b.Length, (body ?? live).Length - (body == null ? 6 : 0)));
            ms.Write(b, 0, b.Length);
            list.Add(new Record { No = no, Time = time, Bytes = ms.ToArray() });
        }

        /// <summary>
        /// Settings archive (68/7C): u32 number, time, u16 record length, SETUPARCHIVE code (a password write, else a
        /// non-metrological setting), u16 (here the group); one record per write that changes the device.
        /// </summary>
        void LogSetting(byte group)
        {
            var code = group == 0x6E ? E.SETUPARCHIVE.NAST_HESLO_ZAPIS : group == 0x6F ? E.SETUPARCHIVE.NAST_HESLO_CTENI : E.SETUPARCHIVE.NAST_NEMETROLOGICKE;
            AddRecord((byte)E.ARCHIVETYPE.ARCHIVNASTAVENI, Clock, 5, new byte[] { 15, 0, (byte)code, group, 0 });
        }

        List<Record> Archive(byte type) => archives.TryGetValue(type, out var l) ? l : new List<Record>();

        static DateTime? TimeAt(byte[] d, int offset)
        {
            if (d.Length < offset + 6 || d.Skip(offset).Take(6).All(b => b == 0)) return null;
            var t = new DATETIMEFabric(d, offset).GetDateTime();
            return t == DateTime.MinValue ? (DateTime?)null : t;
        }

        int PrefixLength(byte group, byte[] data)
        {
            if (group == 0x66) return data.Length >= 16 ? 10 : 0;
            if (group == 0x03 || group == 0x07) return SecurityBlock && !Loader ? 10 : 0;
            if (group == 0x0D) return data.Length > 0 ? 10 : 0;
            return ReadGroups.Contains(group) || PlainWriteGroups.Contains(group) || CodedWriteGroups.Contains(group) ? 10 : 0;
        }

        /// <summary>A password as the prefix carries it: its first 6 characters, zero padded (ElgasSecurity.SetPasswordToData).</summary>
        static byte[] Password6(string password)
        {
            var p = new byte[6];
            Buffer.BlockCopy(GetAnsiStringFromUnicode(password), 0, p, 0, Math.Min(6, password.Length));
            return p;
        }

        static bool PasswordMatches(byte[] prefix, string password) => prefix.Take(6).SequenceEqual(Password6(password));

        /// <summary>
        /// Answer to one request payload of a group; a 1-byte answer is a device error code (Nack). The write password is
        /// checked (access bit 0) only for groups that carry it plainly; the encoded ones need keys a stand-in must not compute.
        /// </summary>
        public byte[] Answer(byte group, byte[] data)
        {
            lock (this)
            {
                if (Nack.TryGetValue(group, out var code)) return new[] { code };
                int pl = Math.Min(PrefixLength(group, data), data.Length);
                var prefix = data.Take(pl).ToArray();
                var q = data.Skip(pl).ToArray();
                if (pl == 10 && (konst.PristupNaData & 1) != 0 && PlainWriteGroups.Contains(group) && !PasswordMatches(prefix, FullPassword))
                    return new byte[] { 0x01 };
                if (pl == 10 && (konst.PristupNaData & 3) == 3 && ReadGroups.Contains(group) && !PasswordMatches(prefix, ReadPassword) && !PasswordMatches(prefix, FullPassword))
                    return new byte[] { 0x01 };
                return Handle(group, q);
            }
        }

        byte[] Handle(byte group, byte[] q)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            switch (group)
            {
                case 0x6C:                                              // time, then the security block
                    if (Loader)
                        return new DATETIMEFabric(2013, 5, 22, 16, 34, 13).Serialize().ToArray();
                    new DATETIMEFabric(Clock).Serialize(ms);
                    if (SecurityBlock)
                        new INFORMACE_ZABEZPECENY_PRISTROJ
                        {
                            PristupNaData = konst.PristupNaData, CRC = konst.CRCPARAMETRU, UrovenBezpecosti = E.UROVEN_BEZPECNOSTI.UMI_BYT_ZABEZPECENY,
                            Typ = konst.Typ, VyrobniCisloPristroje = konst.VyrobniCisloPristroje, VyrobniCisloDesky = konst.VyrobniCisloDesky,
                            oem = konst.oem, VariantaPristroje = konst.VariantaPristroje
                        }.Serialize(ms);
                    return ms.ToArray();
                case 0x66: return Page(konstImage, q);
                case 0x60: return Page(paramImage, q);
                case 0x61:                                              // u32 offset, u16 length, data; taken once the image is whole
                    {
                        if (q.Length < 6) return new byte[] { 0x10 };
                        uint off = BitConverter.ToUInt32(q, 0);
                        if (off == 0 || pendingParams == null) pendingParams = new byte[0];
                        var buf = pendingParams;
                        if (buf.Length < off + q.Length - 6) Array.Resize(ref buf, (int)off + q.Length - 6);
                        Buffer.BlockCopy(q, 6, buf, (int)off, q.Length - 6);
                        pendingParams = buf;
                        if (buf.Length >= 2 && buf.Length >= BitConverter.ToUInt16(buf, 0))
                        {
                            pendingParams = null;
                            if (!IsOkParametersCRCFromDT(new MemoryStream(buf))) return new byte[] { 0x10 };
                            SetParams(buf);
                            LogSetting(group);
                        }
                        return q.Take(6).ToArray();
                    }
                case 0x62: return new StatusParam(statusWord).Serialize();
                case 0x63:                                              // command mask: archive resets clear the archive
                    {
                        if (q.Length < 4) return new byte[] { 0x10 };
                        var c = new StatusParam(BitConverter.ToUInt32(q, 0));
                        var resets = new (bool, E.ARCHIVETYPE)[] {
                            (c.INITARCHIVDATOVY, E.ARCHIVETYPE.ARCHIVDATOVY), (c.INITARCHIVDENNI, E.ARCHIVETYPE.ARCHIVDENNI),
                            (c.INITARCHIVMESICNI, E.ARCHIVETYPE.ARCHIVMESICNI), (c.INITARCHIVFAKTURACNI, E.ARCHIVETYPE.ARCHIVFAKTURACNI),
                            (c.INITARCHIVRYCHLY1, E.ARCHIVETYPE.ARCHIVRYCHLY1), (c.INITARCHIVRYCHLY2, E.ARCHIVETYPE.ARCHIVRYCHLY2),
                            (c.INITARCHIVBINAR, E.ARCHIVETYPE.ARCHIVBINARNI), (c.INITARCHIVSTATUSU, E.ARCHIVETYPE.ARCHIVSTATUSU),
                            (c.INITARCHIVSLOZENIPLYNU, E.ARCHIVETYPE.ARCHIVSLOZENIPLYNU), (c.INITARCHIVNASTAVENI, E.ARCHIVETYPE.ARCHIVNASTAVENI),
                            (c.INITARCHIVEXTREMU, E.ARCHIVETYPE.ARCHIVEXTREMU), (c.INITARCHIVKOMUNIKACE, E.ARCHIVETYPE.ARCHIVKOMUNIKACE),
                            (c.INITARCHIVVYJIMKA, E.ARCHIVETYPE.ARCHIVVYJIMKA), (c.INITARCHIVUNIEVENT, E.ARCHIVETYPE.ARCHIVUNIEVENT),
                            (c.INITARCHIVDIAGNOSTIKY, E.ARCHIVETYPE.ARCHIVDIAGNOSTIKA) };
                        foreach (var (set, type) in resets)
                            if (set) archives.Remove((byte)type);
                        if (c.NULOVANISTATUSU) statusWord = 0;
                        w.Write((byte)1); w.Write(new StatusParam(statusWord).Serialize());
                        return ms.ToArray();
                    }
                case 0x64:                                              // live values: time stamp at 0, access byte, status words, CRC at the end
                    {
                        new DATETIMEFabric(Clock).Serialize(new MemoryStream(live));
                        if (live.Length < 25) return (byte[])live.Clone();
                        var t = new BinaryWriter(new MemoryStream(live) { Position = live.Length - 19 });
                        t.Write(konst.PristupNaData); t.Write(statusWord); t.Write(statusWord); t.Write(0u); t.Write(0u); t.Write(konst.CRCPARAMETRU);
                        return (byte[])live.Clone();
                    }
                case 0x65:                                              // random, type, number, u16 AdrOkam (after the time stamp), value bytes
                    {
                        if (q.Length < 6) return new byte[] { 0x10 };
                        int adr = 6 + BitConverter.ToUInt16(q, 3);
                        if (adr + q.Length - 5 > live.Length - 19) return new byte[] { 0x10 };
                        Buffer.BlockCopy(q, 5, live, adr, q.Length - 5);
                        return new byte[] { q[0], 1 };
                    }
                case 0x67: case 0x7B: return ArchiveInfo(group == 0x7B, q);
                case 0x68: case 0x7C: return ArchiveByNumber(group == 0x7C, q);
                case 0x91: case 0x7D: return ArchiveByTime(group == 0x7D, q);
                case 0x69:                                              // write time: echo it
                    {
                        var t = TimeAt(q, 0);
                        if (t == null) return new byte[] { 0x10 };
                        clockOffset = t.Value - DateTime.Now;
                        LogSetting(group);
                        return q.Take(6).ToArray();
                    }
                case 0x71:                                              // SYNCHRONIZACECASU: set the clock when its flag asks for it
                    {
                        var s = new SYNCHRONIZACECASU();
                        int off = 0;
                        s.Deserialize(q, ref off);
                        if (s.Bit_SynchronizovatCas) clockOffset = s.Cas.GetDateTime() - DateTime.Now;
                        return new byte[0];
                    }
                case 0x6B:                                              // reset: status cleared, pending writes dropped
                    statusWord = 0; pendingParams = null; Loader = false;
                    return new byte[0];
                case 0x6D:                                              // read password (6 bytes) + u16 id
                    w.Write(Password6(ReadPassword)); w.Write((ushort)0);
                    return ms.ToArray();
                case 0x6E: case 0x6F:                                   // Password_ID: 6 password bytes, u16 id (assumed layout)
                    {
                        var p = Encoding.ASCII.GetString(q.Take(6).ToArray()).TrimEnd('\0');
                        if (group == 0x6E) FullPassword = p; else ReadPassword = p;
                        LogSetting(group);
                        return new byte[0];
                    }
                case 0x73: return groupPasswords;
                case 0x74: groupPasswords = q; LogSetting(group); return new byte[0];
                case 0x76: cryptKeys = q; return new byte[0];
                case 0x70:                                              // long head: item echoed, no items, finished
                    new SCADA_head { Item = q.Length >= 2 ? BitConverter.ToUInt16(q, 0) : (ushort)0, Finish = 1 }.Serialize(ms, false);
                    return ms.ToArray();
                case 0x72:                                              // special command: echo (2 bytes at least)
                    return q.Length >= 2 ? q : new byte[] { q.FirstOrDefault(), 0 };
                case 0x78: return new byte[0];
                case 0x7E:                                              // 2 = last block, the 4-byte query echoed (Nack checks its first 2), one module: port, address, T_moduleInfo_ID
                    if (q.Length < 4) return new byte[] { 0x10 };
                    w.Write((byte)2); w.Write(q, 0, 4); w.Write((byte)E.ZARIZENIPORT.I2C1); w.Write((byte)160);
                    new T_moduleInfo_ID { moduleID = 0xFF04, moduleName = "MODEM", serialNo = 4711 }.Serialize(ms);
                    return ms.ToArray();
                case 0x92: return hwInfo.Serialize().ToArray();
                case 0x7F: return partnerInfo.Serialize().ToArray();
                case 0x6A: case 0x8F:
                    {
                        int off = 0;
                        (group == 0x6A ? hwInfo : partnerInfo).Deserialize(q, ref off);
                        return new byte[0];
                    }
                case 0x87: return ModemInfo();
                case 0x90: case 0x8D: return new byte[0];             // security session, calibration mode: taken
                case 0x04:                                              // IdentifikaceSW without its length word; the loader gives its name and CRC only
                    {
                        var id = new IdentifikaceSW { nameApp = konst.VerzeSW, nameLoader = "mELCOR".PadRight(12) + "   ver.1.20", toAppRaw = 9999, toMtrlRaw = 9999 }.Serialize().ToArray();
                        return Loader ? id.Skip(28).Take(28).ToArray() : id.Skip(2).ToArray();
                    }
                case 0x0D:                                              // start download: loader from now on; a5 5a = not a loader
                    if (q.Length == 0 && !Loader) return new byte[] { 0xA5, 0x5A };
                    Loader = true; Firmware.Clear();
                    return new byte[0];
                case 0x01:                                              // u32 address, data
                    if (!Loader || q.Length < 4) return new byte[] { 0x80 };
                    Firmware[BitConverter.ToUInt32(q, 0)] = q.Skip(4).ToArray();
                    return q.Take(4).ToArray();
                case 0x02:
                    Console.WriteLine("firmware received: {0} blocks, {1} bytes", Firmware.Count, Firmware.Values.Sum(b => b.Length));
                    Loader = false;
                    if (Firmware.Count > 0)                             // the image's name (ImageFW header) becomes the firmware in the constants
                    {
                        uint a0 = Firmware.Keys.First();
                        var img = new byte[Math.Max(Firmware.Max(kv => kv.Key - a0 + kv.Value.Length), 512)];
                        foreach (var kv in Firmware) kv.Value.CopyTo(img, kv.Key - a0);
                        konst.VerzeSW = new ImageFW(new MemoryStream(img), 0, Obvivo.Comms.Core.TypLoadru.TypLoadru_mELCOR).nameFW;
                        konstImage = konst.Serialize().ToArray();
                    }
                    return new byte[0];
                case 0x93: return (byte[])keyboardId.Clone();
                case 0x84:                                              // keyboard loader: 01 tunnel, 02 80 .. commands, 02 80 12 84 00 u16 address u16 length data, 03 restart; 90 = done
                    if (q.Length == 1 && q[0] == 1) Keyboard.Clear();
                    if (q.Length >= 9 && q[0] == 2 && q[2] == 0x12) Keyboard[BitConverter.ToUInt16(q, 5)] = q.Skip(9).ToArray();
                    if (q.Length == 1 && q[0] == 3 && Keyboard.Count > 0)  // the image runs: its version and CRC are what 93 reads
                    {
                        byte At(uint a) => Keyboard.Where(kv => a >= kv.Key && a < kv.Key + kv.Value.Length).Select(kv => kv.Value[a - kv.Key]).FirstOrDefault();
                        keyboardId = new byte[] { 0, At(0xE004), At(0xE005), At(0xE002), At(0xE003), 0, 0 };
                        Console.WriteLine("keyboard firmware received: {0} blocks, {1} bytes", Keyboard.Count, Keyboard.Values.Sum(b => b.Length));
                    }
                    return new byte[] { 0x90 };
                case 0x75:                                              // remote download: cmd, u32 address, data
                    {
                        if (q.Length < 1) return new byte[] { 0x10 };
                        var cmd = (E.REMOTE_DOWNLOAD)q[0];
                        if (cmd == E.REMOTE_DOWNLOAD.IMAGE_CMD_WRITEBLOCK && q.Length >= 5)
                        {
                            Firmware[BitConverter.ToUInt32(q, 1)] = q.Skip(5).ToArray();
                            return new byte[] { (byte)E.STATUS_REMOTE_DOWNLOAD.IMAGE_SUCCESS, q[0] }.Concat(q.Skip(1).Take(4)).ToArray();
                        }
                        var st = cmd == E.REMOTE_DOWNLOAD.IMAGE_CMD_VERIFY ? E.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_SUCCESS
                            : cmd == E.REMOTE_DOWNLOAD.IMAGE_CMD_ACTIVATE ? E.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_SUCCESS : E.STATUS_REMOTE_DOWNLOAD.IMAGE_SUCCESS;
                        if (cmd == E.REMOTE_DOWNLOAD.IMAGE_CMD_ACTIVATE)
                            Console.WriteLine("firmware activated: {0} blocks", Firmware.Count);
                        return new byte[] { (byte)st, q[0] };
                    }
                case 0x8E: return Tunnel(q);
                case 0x86:                                              // point compressibility (KompresibilitaJednobodova): norma, t [°C], p [barg], gas
                    if (q.Length < 9) return new byte[] { 0x10 };       // -> error 0, C, K; this device knows only the ideal-gas limit:
                    w.Write((byte)0);                                   // K = Z/Zb = 1, C = p/pb * Tb/T at pb = 1.01325 bar, Tb = 273.15 K
                    w.Write((float)((BitConverter.ToSingle(q, 5) + 1.01325) / 1.01325 * 273.15 / (BitConverter.ToSingle(q, 1) + 273.15)));
                    w.Write(1f);
                    return ms.ToArray();
                default: return new byte[] { 0x10 };
            }
        }

        /// <summary>Paged read (66, 60): echo the u32 offset / u16 length query, then exactly the next chunk.</summary>
        static byte[] Page(byte[] image, byte[] q)
        {
            if (q.Length < 6) return new byte[] { 0x10 };
            uint off = BitConverter.ToUInt32(q, 0);
            int len = (int)Math.Min(BitConverter.ToUInt16(q, 4), Math.Max(0, image.Length - (long)off));
            return q.Take(6).Concat(image.Skip((int)off).Take(len)).ToArray();
        }

        /// <summary>67 / 7B: type, from, to -> type, total count, last number, first number in range, count in range.</summary>
        byte[] ArchiveInfo(bool wide, byte[] q)
        {
            if (q.Length < 1) return new byte[] { 0x10 };
            var list = Archive(q[0]);
            DateTime from = TimeAt(q, 1) ?? DateTime.MinValue, to = TimeAt(q, 7) ?? DateTime.MaxValue;
            var hit = list.Where(r => r.Time >= from && r.Time <= to).ToList();
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(q[0]);
            uint[] v = { (uint)list.Count, list.Count > 0 ? list[list.Count - 1].No : 0, hit.Count > 0 ? hit[0].No : 0, (uint)hit.Count };
            foreach (var x in v)
                if (wide) w.Write(x); else w.Write((ushort)x);
            return ms.ToArray();
        }

        /// <summary>68 / 7C: type, first number, u16 count -> prefix (type + the first number echoed) and the records.</summary>
        byte[] ArchiveByNumber(bool wide, byte[] q)
        {
            if (q.Length < (wide ? 7 : 5)) return new byte[] { 0x10 };
            uint first = wide ? BitConverter.ToUInt32(q, 1) : BitConverter.ToUInt16(q, 1);
            int count = BitConverter.ToUInt16(q, wide ? 5 : 3);
            bool widePrefix = wide || q[0] == (byte)E.ARCHIVETYPE.ARCHIVVYJIMKA || q[0] == (byte)E.ARCHIVETYPE.ARCHIVKOMUNIKACE;
            return Records(q[0], widePrefix, Archive(q[0]).Where(r => r.No >= first).Take(count), first);
        }

        /// <summary>91 / 7D: type, u16 count, last time read -> prefix and the records after that time.</summary>
        byte[] ArchiveByTime(bool wide, byte[] q)
        {
            if (q.Length < 3) return new byte[] { 0x10 };
            DateTime after = TimeAt(q, 3) ?? DateTime.MinValue;
            return Records(q[0], wide, Archive(q[0]).Where(r => r.Time > after).Take(BitConverter.ToUInt16(q, 1)));
        }

        static byte[] Records(byte type, bool widePrefix, IEnumerable<Record> records, uint? first = null)
        {
            var list = records.ToList();
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(type);
            uint v = first ?? (uint)list.Count;
            if (widePrefix) w.Write(v); else w.Write((ushort)v);
            foreach (var r in list) w.Write(r.Bytes);
            return ms.ToArray();
        }

        /// <summary>87 (and the call-in): the device's REGISTRACEGPRSDATA, Constants.GUIDRouterPelmelio at offset 3.</summary>
        public byte[] ModemInfo()
        {
            return new REGISTRACEGPRSDATA
            {
                GUIDRouterPELMELIO = Obvivo.Comms.Core.Constants.GUIDRouterPelmelio,
                VyrobniCisloPristroje = konst.VyrobniCisloPristroje
            }.Serialize().ToArray();
        }

        /// <summary>8E: [0, 2 or 3 header bytes] + inner request frame without CRC -> [3 bytes if a header came] + inner reply frame.</summary>
        byte[] Tunnel(byte[] q)
        {
            int i = new[] { 0, 2, 3 }.FirstOrDefault(k => q.Length >= k + 12 && q[k] == 0x02 && q[k + 1] == 0xFE, -1);
            if (i < 0 || Sub == null) return new byte[0];
            var inner = Frame.Parse(q.Skip(i).ToArray(), true);
            if (inner == null || BitConverter.ToUInt16(inner.Dst, 0) != Sub.Address) return new byte[0];
            var reply = inner.Reply(0x86, Sub.Answer(inner.Group, inner.Payload)).Pack(true);
            return (i > 0 ? q.Take(3).Concat(reply) : reply).ToArray();
        }
    }
}
