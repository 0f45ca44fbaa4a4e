/*
 * Two EntityFabric records are defined here. SYNCHRONIZACECASU encodes a synchronization command:
 * a timestamp, a flags byte, then optional blocks for window rows, a phone number, and an IPv4
 * address with port. Each optional block appears only when its flag bit is set, always in that
 * order. TabulkyKompresibility holds a list of 32-bit addresses keyed by eTABULKY position, plus
 * fixed table lengths. It also reads or writes the content of single tables, chosen by the same
 * enum, into typed fields. Both classes call Align before writing so that array sizes and
 * dictionary slots match the wire layout; SYNCHRONIZACECASU also calls it before reading.
 */
using System;
using System.IO;
using System.Net;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public class SYNCHRONIZACECASU : EntityFabric
    {
        public DATETIMEFabric Cas = new DATETIMEFabric();
        /// <summary>
        /// Bits 0x08, 0x10 and 0x20 decide whether the window, phone and IP blocks are read and
        /// written. Changing flags therefore changes the wire layout and the value of LengthReally.
        /// </summary>
        public byte flags = 0x00;               // prepinace akci co se ma provest
        /// <summary>
        /// Must not exceed the 8 slots of RadkyOken: Deserialize throws on a larger count, and
        /// Serialize would index past the array.
        /// </summary>
        public byte PocetRadkuOken = 0;         // pokud jsou prepinace synchronizace okna vypnuty, tak je tento byte vynechan
        /// <summary>
        /// Align keeps exactly 8 entries. Only the first PocetRadkuOken entries are transferred;
        /// the rest keep their previous content.
        /// </summary>
        public RADKYOKEN[] RadkyOken = new RADKYOKEN[8];

        [XmlIgnore]
        public byte[] TelCisloRaw = new byte[32];

        /// <summary>
        /// IPRaw holds the four address octets packed as a uint in BitConverter byte order; see IP
        /// for the conversion.
        /// </summary>
        [XmlIgnore]
        public UInt32 IPRaw;
        public UInt16 Port;
        public ulong IP2;

        /// <summary>
        /// Deserialize and Serialize here leave this at 7. Use LengthReally for the size implied by
        /// the flags.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 7;

        public SYNCHRONIZACECASU()
        {
        }

        #region Vlastntosti (pro view)

        public string TelCislo
        {
            get { return GetString(TelCisloRaw, null); }
            set { StringToArray(value, TelCisloRaw, null); }
        }

        public string IP
        {
            get { return new IPAddress(IPRaw).ToString(); }
            set { IPRaw = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); }
        }

        /// <summary>
        /// Each Bit_ property reads or sets one mask in flags. The masks run from 0x01 to 0x20 with
        /// no overlap.
        /// </summary>
        public bool Bit_NulovatCRYOUT
        {
            get { return GetBool(flags, 0x01); }
            set { flags = SetBool(flags, 0x01, value); }
        }

        public bool Bit_UkoncitSpojeni
        {
            get { return GetBool(flags, 0x02); }
            set { flags = SetBool(flags, 0x02, value); }
        }

        public bool Bit_SynchronizovatCas
        {
            get { return GetBool(flags, 0x04); }
            set { flags = SetBool(flags, 0x04, value); }
        }

        public bool Bit_SynchronizovatOkno
        {
            get { return GetBool(flags, 0x08); }
            set { flags = SetBool(flags, 0x08, value); }
        }

        public bool Bit_NastaveniTelCisla
        {
            get { return GetBool(flags, 0x10); }
            set { flags = SetBool(flags, 0x10, value); }
        }

        public bool Bit_NastaveniIP
        {
            get { return GetBool(flags, 0x20); }
            set { flags = SetBool(flags, 0x20, value); }
        }

        #endregion

        /// <summary>
        /// Expected wire length for the flags set. With 2 window rows, the phone number and IP set,
        /// it is 7 + 1 + 2*RadkyOken[0].Delka + 32 + 6, where the 1 is the row-count byte and the 6
        /// is a 4-byte address plus a 2-byte port. Uses RadkyOken[0], so Align must have run first.
        /// </summary>
        public uint LengthReally()
        {
            uint length = 7;
            // Even with PocetRadkuOken 0, the row-count byte adds 1 when the window flag is set.
            if (Bit_SynchronizovatOkno) length += 1 + (uint)PocetRadkuOken * RadkyOken[0].Delka;
            if (Bit_NastaveniTelCisla) length += (uint)TelCisloRaw.Length;
            if (Bit_NastaveniIP) length += 6;
            return length;
        }

        public override string ToString()
        {
            string s = string.Empty;
            s += Bit_NulovatCRYOUT ? "NulovatCRYOUT " : "";
            s += Bit_UkoncitSpojeni ? "UkoncitSpojeni " : "";
            s += Bit_SynchronizovatCas ? "SynchronizovatCas " : "";
            s += Bit_SynchronizovatOkno ? "SynchronizovatOkno " : "";
            s += Bit_NastaveniTelCisla ? "NastaveniTelCisla " : "";
            s += Bit_NastaveniIP ? "NastaveniIP " : "";
            // The phone and IP parts are printed even when their flags are clear, showing whatever
            // values the fields hold.
            return Cas.ToString("u") + ", flags=0x" + flags.ToString("X2") + " (" + s + "), tel=" + TelCislo + ", IP=" + IP + ":" + Port.ToString();
        }

        /// <summary>
        /// Must run before any RadkyOken entry is used. It pads or trims the array to 8 entries;
        /// Array.Resize also creates a new array when the field is null. It then fills every null
        /// slot with an empty row, and passes TelCisloRaw to the base Align with size 32.
        /// </summary>
        public void Align()
        {
            Align(ref TelCisloRaw, 32);
            if (RadkyOken?.Length != 8) Array.Resize(ref RadkyOken, 8);
            for (int i = 0; i < RadkyOken.Length; i++)
            {
                if (RadkyOken[i] == null) RadkyOken[i] = new RADKYOKEN(null);
            }
        }

        /// <summary>
        /// Reads Cas and flags, then the blocks selected by flags, in the same order Serialize
        /// writes them. BinaryReader throws EndOfStreamException if the stream ends during
        /// ReadByte, ReadUInt32 or ReadUInt16. Returns the position after the record.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader binaryReader = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            // Align runs before the rows are read so that RadkyOken[i] exists for every i below 8.
            Align();
            Cas.Deserialize(memStream);
            flags = binaryReader.ReadByte();
            if (Bit_SynchronizovatOkno)
            {
                PocetRadkuOken = binaryReader.ReadByte();
                if (PocetRadkuOken > RadkyOken.Length)
                    throw new InvalidDataException("Pocet radku oken " + PocetRadkuOken.ToString() + " prekracuje " + RadkyOken.Length.ToString());
                for (int i = 0; i < PocetRadkuOken; i++)
                    RadkyOken[i].Deserialize(memStream);
            }
            // ReadBytes returns fewer bytes at the end of the stream instead of throwing, so a
            // truncated record leaves TelCisloRaw shorter than before.
            if (Bit_NastaveniTelCisla)
                TelCisloRaw = binaryReader.ReadBytes(TelCisloRaw.Length);
            if (Bit_NastaveniIP)
            {
                IPRaw = binaryReader.ReadUInt32();
                Port = binaryReader.ReadUInt16();
            }
            return memStream.Position;
        }

        /// <summary>
        /// Writes in the exact order Deserialize reads, so the two methods must change together.
        /// Unlike Deserialize, it does not record StartPosition or TimeStamp.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter binaryWriter = new BinaryWriter(memStream);
            Align();
            Cas.Serialize(memStream);
            binaryWriter.Write(flags);
            if (Bit_SynchronizovatOkno)
            {
                binaryWriter.Write(PocetRadkuOken);
                for (int i = 0; i < PocetRadkuOken; i++)
                    RadkyOken[i].Serialize(memStream);
            }
            if (Bit_NastaveniTelCisla)
                binaryWriter.Write(TelCisloRaw);
            if (Bit_NastaveniIP)
            {
                binaryWriter.Write(IPRaw);
                binaryWriter.Write(Port);
            }
            return memStream;
        }
    }

    [Serializable]
    public class TabulkyKompresibility : EntityFabric
    {
        /// <summary>
        /// The position of a member is its slot in the address list: Deserialize gives the n-th
        /// 32-bit word to the n-th member, so member order is part of the wire layout.
        /// </summary>
        public enum eTABULKY
        {
            eParamTab,
            ekompTable1,
            ekompTable2,
            eheslo,
            ehesloConfig,
            ekeyCrypt,
            eSpont,
            eTABLE_FRAME,
            eFCALL_PHONE_EN,
            eFCALL_PHONE,
            ectrPADL,
            eCTR_Access,
            ehard_fault_handler_c
        }

        [XmlIgnore]
        public override ushort Delka { get; internal set; }

        public System.Collections.Generic.Dictionary<eTABULKY, uint> AdresyTabulek = new System.Collections.Generic.Dictionary<eTABULKY, uint>();
        /// <summary>
        /// GetAddressAndLength sends these byte lengths next to an address. A table listed with 0
        /// gets a zero length field.
        /// </summary>
        public System.Collections.Generic.Dictionary<eTABULKY, ushort> LengthTabulek = new System.Collections.Generic.Dictionary<eTABULKY, ushort>
        {
            {eTABULKY.eParamTab, 261},
            {eTABULKY.ekompTable1, 613},
            {eTABULKY.ekompTable2, 613},
            {eTABULKY.eheslo, 16},
            {eTABULKY.ehesloConfig, 302},
            {eTABULKY.ekeyCrypt, 114},
            {eTABULKY.eSpont, 0},
            {eTABULKY.eTABLE_FRAME, 0},
            {eTABULKY.eFCALL_PHONE_EN, 0},
            {eTABULKY.eFCALL_PHONE, 0},
            {eTABULKY.ectrPADL, 0},
            {eTABULKY.eCTR_Access, 0},
            {eTABULKY.ehard_fault_handler_c, 0},
        };

        /// <summary>
        /// These table fields stay null until DeserializeTab reads the matching table, and
        /// Serialize(tab, ...) writes nothing for a null one.
        /// </summary>
        public Kompresibilita ParamTab;
        public KompresibilitaVypocet Table1;
        public KompresibilitaVypocet Table2;
        public PasswordsFabric ehesloConfig;
        public CryptKeysFabric ekeyCrypt;

        public TabulkyKompresibility()
        {
        }

        public TabulkyKompresibility(MemoryStream memStream) : base(memStream)
        {
        }

        public override string ToString()
        {
            string s = string.Empty;
            // Addresses print as six hex digits, e.g. eParamTab=0x001000.
            foreach (System.Collections.Generic.KeyValuePair<eTABULKY, uint> t in AdresyTabulek)
                s += t.Key.ToString() + "=0x" + t.Value.ToString("X6") + ", ";
            return "Tabulky=[" + s + "], Hesla=" + ehesloConfig + ", ParamTab=" + ParamTab;
        }

        public void Align()
        {
            if (AdresyTabulek == null) AdresyTabulek = new System.Collections.Generic.Dictionary<eTABULKY, uint>();
            // Serialize writes the addresses by position, so every named table gets a slot in
            // eTABULKY order, zero when it has no address; words past the named tables stay last.
            var aligned = new System.Collections.Generic.Dictionary<eTABULKY, uint>();
            // Example: with only ekompTable1 = 0x2000 set, the result has all 13 members in enum
            // order, eParamTab = 0, ekompTable1 = 0x2000 and the rest 0.
            foreach (eTABULKY tab in Enum.GetValues(typeof(eTABULKY)))
                aligned[tab] = AdresyTabulek.TryGetValue(tab, out uint adresa) ? adresa : 0;
            foreach (System.Collections.Generic.KeyValuePair<eTABULKY, uint> t in AdresyTabulek)
                if (!aligned.ContainsKey(t.Key)) aligned[t.Key] = t.Value;
            AdresyTabulek = aligned;
        }

        /// <summary>
        /// Reads 32-bit words up to the stream's Length, keying them eParamTab, ekompTable1 and so
        /// on in order. A 14th word gets enum value 13, which has no name. Example: 56 bytes give
        /// 14 entries and Delka 56. One to three trailing bytes stay unread, and Delka wraps above
        /// 65535.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader binaryReader = new BinaryReader(memStream);
            eTABULKY tab = eTABULKY.eParamTab;
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            AdresyTabulek = new System.Collections.Generic.Dictionary<eTABULKY, uint>();
            while (memStream.Position + 4 <= memStream.Length)
            {
                AdresyTabulek.Add(tab++, binaryReader.ReadUInt32());
            }
            Delka = (UInt16)(memStream.Position - StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// After Align, writes one 32-bit word per entry. An empty dictionary therefore still
        /// yields 13 zero words, which is 52 bytes, and Delka is set to the byte count written.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter binaryWriter = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();
            foreach (System.Collections.Generic.KeyValuePair<eTABULKY, uint> t in AdresyTabulek)
            {
                binaryWriter.Write(t.Value);
            }
            Delka = (UInt16)(memStream.Position - StartPosition);
            return memStream;
        }

        /// <summary>
        /// Returns 6 bytes, a 32-bit address followed by a 16-bit length, both little-endian, or an
        /// empty array when either dictionary lacks the key. Example: eheslo at 0x1000 gives 00 10
        /// 00 00 10 00.
        /// </summary>
        public byte[] GetAddressAndLength(eTABULKY tab)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            if (AdresyTabulek.ContainsKey(tab) && LengthTabulek.ContainsKey(tab))
            {
                writer.Write(AdresyTabulek[tab]);
                writer.Write(LengthTabulek[tab]);
            }
            return stream.ToArray();
        }

        /// <summary>
        /// Reads one table's content into its field and returns the stream position afterwards; a
        /// table without a case leaves the stream where it was. eheslo and ehesloConfig both fill
        /// the ehesloConfig field, using the old and the raw password format respectively.
        /// </summary>
        public long DeserializeTab(eTABULKY tab, MemoryStream memStream)
        {
            switch (tab)
            {
                case eTABULKY.eParamTab:
                    ParamTab = new Kompresibilita(memStream);
                    break;
                case eTABULKY.ekompTable1:
                    Table1 = new KompresibilitaVypocet(memStream);
                    break;
                case eTABULKY.ekompTable2:
                    Table2 = new KompresibilitaVypocet(memStream);
                    break;
                case eTABULKY.ehesloConfig:
                    ehesloConfig = new PasswordsFabric();
                    ehesloConfig.DeserializeRaw(memStream);
                    break;
                case eTABULKY.eheslo:
                    ehesloConfig = new PasswordsFabric();
                    ehesloConfig.DeserializeOld(memStream);
                    break;
                case eTABULKY.ekeyCrypt:
                    ekeyCrypt = new CryptKeysFabric();
                    ekeyCrypt.DeserializeDT(memStream);
                    break;
            }
            return memStream.Position;
        }

        /// <summary>
        /// Writes one table's content; a table that is null or has no case here writes nothing.
        /// eheslo writes ehesloConfig with SerializeOld, and ehesloConfig writes it with
        /// SerializeRaw.
        /// </summary>
        public MemoryStream Serialize(eTABULKY tab, MemoryStream memStream)
        {
            switch (tab)
            {
                case eTABULKY.eParamTab:
                    if (ParamTab != null) ParamTab.Serialize(memStream);
                    break;
                case eTABULKY.ekompTable1:
                    if (Table1 != null) Table1.Serialize(memStream);
                    break;
                case eTABULKY.ekompTable2:
                    if (Table2 != null) Table2.Serialize(memStream);
                    break;
                case eTABULKY.ehesloConfig:
                    if (ehesloConfig != null) ehesloConfig.SerializeRaw(memStream);
                    break;
                case eTABULKY.eheslo:
                    if (ehesloConfig != null) ehesloConfig.SerializeOld(memStream);
                    break;
                case eTABULKY.ekeyCrypt:
                    if (ekeyCrypt != null) ekeyCrypt.Serialize(memStream);
                    break;
            }
            return memStream;
        }
    }
}
