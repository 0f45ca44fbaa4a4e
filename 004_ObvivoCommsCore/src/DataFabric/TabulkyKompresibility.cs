using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Razeni tabulek odpovidajici strukture ve FLASH. Memoryreport zobrazujici tabulku na presnen a konkretni adrese.
    /// </summary>
    [Serializable]
    public class TabulkyKompresibility : EntityFabric
    {
        public ParamKompresibilita ParamTab;
        public KompresibilitaVypocet Table1;
        public KompresibilitaVypocet Table2;
        public PasswordsFabric ehesloConfig;
        public CryptKeysFabric ekeyCrypt;

        public Dictionary<eTABULKY, UInt32> AdresyTabulek = new Dictionary<eTABULKY, UInt32>();

        /// <summary>
        /// Table lengths in bytes, sent next to each address by GetAddressAndLength. A zero entry
        /// means that table's address goes out with length 0.
        /// </summary>
        public Dictionary<eTABULKY, UInt16> LengthTabulek = new Dictionary<eTABULKY, UInt16>() {
        { eTABULKY.eParamTab, 261 },
        { eTABULKY.ekompTable1, 613},
        { eTABULKY.ekompTable2, 613},
        { eTABULKY.eheslo, 16},
        { eTABULKY.ehesloConfig,302},
        { eTABULKY.ekeyCrypt,114},
        { eTABULKY.eSpont, 0},
        { eTABULKY.eTABLE_FRAME, 0},
        { eTABULKY.eFCALL_PHONE_EN, 0},
        { eTABULKY.eFCALL_PHONE, 0},
        { eTABULKY.ectrPADL,0},
        { eTABULKY.eCTR_Access, 0},
        { eTABULKY.ehard_fault_handler_c, 0 },
    };//ВНИМАНИЕ ПРИ ДОБАВЛЕНИИ ТАБЛИЦ УЧИТЫВАТЬ ДЛИНЫ ТАБЛИЦ ДЛЯ ВСЕХ ввариантов ОС!!

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UInt16 __Delka = 0;
        /// <summary>
        /// Nastavit nebo získá délku tabulky v bajtech.
        /// </summary>
        [XmlIgnore]
        public override UInt16 Delka { get { return __Delka; } internal set { __Delka = value; } }

        /// <summary>
        /// Prazdny konstruktor kvuli serializaci.
        /// </summary>
        public TabulkyKompresibility() : base() { }

        /// <summary>
        /// Prevezme proud dat a naplni tuto tridu daty.
        /// </summary>
        /// <param name="memStream">Data pro deserialiyaci. Mohou zacinat kdekoliv ve streamu.</param>
        public TabulkyKompresibility(MemoryStream memStream)
          : base(memStream, 0)
        { }
        /// <summary>
        /// Vytiskne obsah instance tridy.
        /// </summary>
        /// <returns>Obsah instance.</returns>
        public override string ToString()
        {
            string Ads = String.Empty;
            foreach (var item in AdresyTabulek)
            {
                // X8 prints each address as 8 hex digits, zero padded.
                Ads = Ads + item.Key.ToString() + "=" + item.Value.ToString("X8") + ", ";
            }
            string output = "TABLE: [ " + Ads + "], \n Hesla: [" + ehesloConfig?.ToString() + "], \n Config: [" + ParamTab?.ToString() + "]";
            return output;
        }
        /// <summary>
        /// Zrovna u nektepych tabulek senejsou na seznamu, je nutne je tam dat, aby se nulovali.
        /// </summary>
        public void Align()
        {
            // Rebuilds the dictionary in eTABULKY order. Entries already present keep their values,
            // tables without an address get zero, and words past the named tables stay at the end.
            if (AdresyTabulek == null)
                AdresyTabulek = new Dictionary<eTABULKY, UInt32>();
            var aligned = new Dictionary<eTABULKY, UInt32>();
            foreach (eTABULKY t in Enum.GetValues(typeof(eTABULKY)))
            {
                UInt32 adresa;
                aligned[t] = AdresyTabulek.TryGetValue(t, out adresa) ? adresa : 0;
            }
            foreach (var item in AdresyTabulek)
                if (!aligned.ContainsKey(item.Key)) aligned[item.Key] = item.Value;
            AdresyTabulek = aligned;
        }
        /// <summary>
        /// Prevezme proud dat a naplni tuto tridu daty.
        /// </summary>
        /// <param name="memStream">Datovy proud.</param>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader r = new BinaryReader(memStream);
            eTABULKY tab = eTABULKY.eParamTab;
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            AdresyTabulek = new Dictionary<eTABULKY, uint>();

            // Each 4-byte little-endian word is one table address, keyed by position: the first
            // word is eParamTab, the next ekompTable1, and so on. A trailing fragment under 4
            // bytes is left unread. More than 13 words would step past the last named eTABULKY
            // value.
            while (memStream.Position + 4 <= memStream.Length)
            {
                // The dictionary is recreated above, so a key can never be added twice here.
                AdresyTabulek.Add(tab++, r.ReadUInt32());
            }

            // With all 13 entries this gives 13 * 4 = 52 bytes.
            Delka = (ushort)(memStream.Position - StartPosition); //Tahle se neuklada. Je to jen obraz v SW

            return memStream.Position;
        }
        /// <summary>
        /// Zapise obsah teto tridy do predaneho datoveho proudu.
        /// </summary>
        /// <param name="memStream">Vystupni datovy proud.</param>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter w = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();
            // Only the values are written, with no keys. Position in the output is the only thing
            // that identifies a table, so entries must follow eTABULKY order or the device reads
            // addresses into the wrong slots.
            foreach (var i in AdresyTabulek)
                w.Write(i.Value);


            // The length is the number of addresses written times 4. An empty dictionary gives 0.
            Delka = (ushort)(memStream.Position - StartPosition);
            return memStream;
        }
        /// <summary>
        /// Vrati binarni podobu adresy a delky tabulky.
        /// </summary>
        /// <param name="tab">Id tabulky.</param>
        /// <returns>Pole bajtu s daty.</returns>
        public byte[] GetAddressAndLength(eTABULKY tab)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter((Stream)m);
            // A table missing from either dictionary gives an empty array rather than an
            // exception.
            if ((AdresyTabulek.ContainsKey(tab)) &&
                (LengthTabulek.ContainsKey(tab)))
            {
                // When both keys exist the record is 6 bytes: a 4-byte address, then a 2-byte
                // length. For example, eParamTab gives its address followed by 261.
                w.Write(AdresyTabulek[tab]);
                w.Write(LengthTabulek[tab]);
            }
            return m.ToArray();
        }
        /// <summary>
        /// Deserializuje tabulku z proudu bajtu a prida ji na spravne misto.
        /// </summary>
        /// <param name="tab">Id tabulky.</param>
        /// <param name="memStream">Proud z kteryho mame brat.</param>
        /// <returns></returns>
        public long DeserializeTab(eTABULKY tab, MemoryStream memStream)
        {
            switch (tab)
            {
                case eTABULKY.eParamTab:
                    ParamTab = new ParamKompresibilita(memStream);
                    break;
                case eTABULKY.ekompTable1:
                    Table1 = new KompresibilitaVypocet(memStream);
                    break;
                case eTABULKY.ekompTable2:
                    Table2 = new KompresibilitaVypocet(memStream);
                    break;
                case eTABULKY.ehesloConfig://novy typ hesel
                    ehesloConfig = new PasswordsFabric();
                    ehesloConfig.DeserializeRaw(memStream);
                    break;
                // Both eheslo and ehesloConfig fill the same ehesloConfig field, so whichever is
                // read last replaces the other.
                case eTABULKY.eheslo://DEPRECATED
                    ehesloConfig = new PasswordsFabric();
                    ehesloConfig.DeserializeOld(memStream);
                    break;
                case eTABULKY.ekeyCrypt:
                    ekeyCrypt = new CryptKeysFabric();
                    ekeyCrypt.DeserializeDT(memStream);
                    break;
            }
            // For identifiers without a case, nothing is read and the returned position is the
            // same as on entry.
            return memStream.Position;
        }
        /// <summary>
        /// Serializuje tabulku a zapise ji do proudu bajtu na ji prislusne misto.
        /// </summary>
        /// <param name="tab">Id tabulky.</param>
        /// <param name="memStream">Proud bajtu kam budeme psat.</param>
        /// <returns></returns>
        public MemoryStream Serialize(eTABULKY tab, MemoryStream memStream)
        {
            // A table whose field is null, or an identifier without a case, writes nothing and
            // leaves the stream unchanged.
            switch (tab)
            {
                case eTABULKY.eParamTab:
                    ParamTab?.Serialize(memStream);
                    break;
                case eTABULKY.ekompTable1:
                    Table1?.Serialize(memStream);
                    break;
                case eTABULKY.ekompTable2:
                    Table2?.Serialize(memStream);
                    break;
                case eTABULKY.ehesloConfig:
                    ehesloConfig?.SerializeRaw(memStream);
                    break;
                case eTABULKY.eheslo:
                    ehesloConfig?.SerializeOld(memStream);
                    break;
                case eTABULKY.ekeyCrypt:
                    ekeyCrypt?.Serialize(memStream);
                    break;
            }
            return memStream;
        }

        /// <summary>
        /// Identifikatory tabulek v poradi, v jakem jsou ulozeny jejich adresy.
        /// </summary>
        public enum eTABULKY : int
        {
            eParamTab = 0,
            ekompTable1 = 1,
            ekompTable2 = 2,
            eheslo = 3,
            ehesloConfig = 4,
            ekeyCrypt = 5,
            eSpont = 6,
            eTABLE_FRAME = 7,
            eFCALL_PHONE_EN = 8,
            eFCALL_PHONE = 9,
            ectrPADL = 10,
            eCTR_Access = 11,
            ehard_fault_handler_c = 12,
        }
    }
}
