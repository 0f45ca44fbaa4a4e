/*
 * Decodes a device status word, plus an optional three-byte parameter reference, from raw bytes
 * into named boolean flags, and can encode them back. Every constructor runs Deserialize, which
 * stores the input, reads a 16- or 32-bit Status, reads Typ, Cislo and Hodnota from bytes 4 to 6
 * when present, and then sets each flag from one bit mask. Serialize goes the other way: it
 * rebuilds Status from the flags and writes a 4- or 7-byte array into StatusRaw. All setters are
 * private, so a caller can change state only by passing bytes to Deserialize. ToString and
 * StringList turn the flags into text using Translations.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// One instance holds the last decoded or encoded form. Status, the flag properties, the three
    /// parameter bytes and StatusRaw are shared state that Deserialize and Serialize overwrite on
    /// every call.
    /// </summary>
    public class StatusParam
    {
        /// <summary>
        /// After Deserialize this is the exact array passed in, by reference and not copied. After
        /// Serialize it is a new array of 4 or 7 bytes.
        /// </summary>
        public byte[] StatusRaw = { };

        /// <summary>
        /// Seven zero bytes make Status 0, every flag false and Typ, Cislo and Hodnota 0, which is
        /// the same state a freshly built 7-byte message of zeros would give.
        /// </summary>
        public StatusParam()
        {
            Deserialize(new byte[7]);
        }
        /// <summary>
        /// Skip plus ToArray copies the bytes from offset to the end, so StatusRaw does not share
        /// the caller's buffer. An offset past the end yields an empty array, and Deserialize then
        /// throws.
        /// </summary>
        public StatusParam(byte[] buildData, int offset = 0)
        {
            Deserialize(buildData.Skip(offset).ToArray());
        }
        /// <summary>
        /// BitConverter.GetBytes gives exactly 4 bytes, so only Status and the flags are set here.
        /// Typ, Cislo and Hodnota keep their default of zero.
        /// </summary>
        public StatusParam(uint command)
        {
            Deserialize(BitConverter.GetBytes(command));
        }
        /// <summary>
        /// The four flag labels are joined directly, with no separator, before the type, index and
        /// value fields. StringList adds the list of init-archive labels at the end.
        /// </summary>
        public override string ToString()
        {
            var text = (PROBIHAAKCE ? Translations.PROBIHAAKCE : string.Empty) +
                                    (PRISTUPODEPREN ? Translations.PRISTUPODEPREN : string.Empty) +
                                    (ZAPISDOFLASH ? Translations.ZAPISDOFLASH : string.Empty) +
                                    (TESTPRISTROJE ? Translations.TESTPRISTROJE : string.Empty) +
                                    Translations.Typ + ": " + Typ +
                                    ", " + Translations.Index + ": " + Cislo +
                                    ", " + Translations.Hodnota + ": " + Hodnota +
                                    ", " + Translations.Parametry + ": " + StringList();

            return text;
        }
        /// <summary>
        /// The input length decides how much is decoded. Fewer than 2 bytes throws. With 2 or 3
        /// bytes, 16 bits are read. With 4 or more bytes, 32 bits are read. The parameter bytes are
        /// read only from inputs of 7 or more bytes.
        /// </summary>
        public void Deserialize(byte[] buildData)
        {
            // Status is cleared first so that a throw on short input leaves Status at 0 rather
            // than at the previous value.
            Status = 0;
            // StatusRaw is assigned before the length check, so even a rejected 0- or 1-byte array
            // ends up stored here.
            StatusRaw = buildData;
            if (buildData.Length < 2) throw new Exception();
            // The signed 16-bit read is cast to ushort before it widens to uint, so no sign
            // extension happens. For example, bytes FF FF read as -1, become 65535 and then stay
            // 65535 in Status, not 4294967295.
            if (buildData.Length < 4)
                Status = (ushort)BitConverter.ToInt16(buildData, 0);
            else
                Status = BitConverter.ToUInt32(buildData, 0);

            // Byte 4 is cast to Enums.TYP with no range check, so any byte value is kept as is.
            // Attrib falls back when the value has no entry.
            if (buildData.Length >= 7)
            {
                Typ = (Enums.TYP)buildData[4];
                Cislo = buildData[5];
                Hodnota = buildData[6];
            }

            // Each flag is one mask test on Status. The masks used cover the values 1 through
            // 2097152, so higher bits stay in Status but have no flag. Example: Status 0x88 gives
            // ZAPISDOFLASH (8) and PROBIHAAKCE (128).
            ZMENYMERENYCHVELICIN = (Status & 2u) != 0;
            PROBIHAAKCE = (Status & 128u) != 0;
            TESTPRISTROJE = (Status & 8192u) != 0;
            ZAPISDOFLASH = (Status & 8u) != 0;
            PRISTUPODEPREN = (Status & 32u) != 0;
            INITTABULEKKOMPRES = (Status & 64u) != 0;
            NULOVANISTATUSU = (Status & 16384u) != 0;
            INITARCHIVDATOVY = (Status & 4u) != 0;
            INITARCHIVDENNI = (Status & 256u) != 0;
            INITARCHIVMESICNI = (Status & 512u) != 0;
            INITARCHIVFAKTURACNI = (Status & 65536u) != 0;
            INITARCHIVRYCHLY1 = (Status & 1u) != 0;
            INITARCHIVRYCHLY2 = (Status & 32768u) != 0;
            INITARCHIVBINAR = (Status & 16u) != 0;
            INITARCHIVSTATUSU = (Status & 2u) != 0;
            INITARCHIVSLOZENIPLYNU = (Status & 131072u) != 0;
            INITARCHIVNASTAVENI = (Status & 2048u) != 0;
            INITARCHIVEXTREMU = (Status & 1024u) != 0;
            INITARCHIVSTATISTIK = (Status & 4096u) != 0;
            INITARCHIVKOMUNIKACE = (Status & 524288u) != 0;
            INITARCHIVVYJIMKA = (Status & 1048576u) != 0;
            INITARCHIVUNIEVENT = (Status & 2097152u) != 0;
            INITARCHIVDIAGNOSTIKY = (Status & 262144u) != 0;

        }

        /// <summary>
        /// Status is recomputed only from the flag properties. Any bits of the decoded Status that
        /// no flag maps to are therefore not written back, and after Serialize Status holds only
        /// mapped bits.
        /// </summary>
        public byte[] Serialize()
        {
            // Each line ORs one mask back in, using the same mask Deserialize read for that flag,
            // so decoding a word and then encoding it gives back all of its mapped bits.
            Status = 0;
            Status |= ZMENYMERENYCHVELICIN ? 2u : 0;
            Status |= PROBIHAAKCE ? 128u : 0;
            Status |= TESTPRISTROJE ? 8192u : 0;
            Status |= ZAPISDOFLASH ? 8u : 0;
            Status |= PRISTUPODEPREN ? 32u : 0;
            Status |= INITTABULEKKOMPRES ? 64u : 0;
            Status |= NULOVANISTATUSU ? 16384u : 0;
            Status |= INITARCHIVDATOVY ? 4u : 0;
            Status |= INITARCHIVDENNI ? 256u : 0;
            Status |= INITARCHIVMESICNI ? 512u : 0;
            Status |= INITARCHIVFAKTURACNI ? 65536u : 0;
            Status |= INITARCHIVRYCHLY1 ? 1u : 0;
            Status |= INITARCHIVRYCHLY2 ? 32768u : 0;
            Status |= INITARCHIVBINAR ? 16u : 0;
            Status |= INITARCHIVSTATUSU ? 2u : 0;
            Status |= INITARCHIVSLOZENIPLYNU ? 131072u : 0;
            Status |= INITARCHIVNASTAVENI ? 2048u : 0;
            Status |= INITARCHIVEXTREMU ? 1024u : 0;
            Status |= INITARCHIVSTATISTIK ? 4096u : 0;
            Status |= INITARCHIVKOMUNIKACE ? 524288u : 0;
            Status |= INITARCHIVVYJIMKA ? 1048576u : 0;
            Status |= INITARCHIVUNIEVENT ? 2097152u : 0;
            Status |= INITARCHIVDIAGNOSTIKY ? 262144u : 0;

            // BitConverter uses the machine's byte order. Deserialize reads with the same class,
            // so the two are consistent with each other on one platform.
            StatusRaw = BitConverter.GetBytes(Status);

            // The three parameter bytes are appended only when at least one of them is non-zero.
            // All zeros give a 4-byte result, even if the input had 7 bytes.
            if (Typ != 0 || Cislo != 0 || Hodnota != 0)
            {
                // Array.Resize allocates a new 7-byte array, copies the 4 status bytes into it and
                // leaves bytes 4 to 6 at zero until they are written just below.
                Array.Resize(ref StatusRaw, 7);
                StatusRaw[4] = (byte)Typ;
                StatusRaw[5] = Cislo;
                StatusRaw[6] = Hodnota;
            }

            return StatusRaw;
        }

        /// <summary>
        /// The labels are appended in the order tested here, which is not bit order, and with no
        /// separator between them. The result is an empty string when none of these 15 flags is
        /// set.
        /// </summary>
        public string StringList()
        {
            var retVal = string.Empty;

            if (INITARCHIVDATOVY)
                retVal += Translations.INITARCHIVDATOVY;

            if (INITARCHIVBINAR)
                retVal += Translations.INITARCHIVBINAR;

            if (INITARCHIVDENNI)
                retVal += Translations.INITARCHIVDENNI;

            if (INITARCHIVMESICNI)
                retVal += Translations.INITARCHIVMESICNI;

            if (INITARCHIVEXTREMU)
                retVal += Translations.INITARCHIVEXTREMU;

            if (INITARCHIVNASTAVENI)
                retVal += Translations.INITARCHIVNASTAVENI;

            if (INITARCHIVSTATUSU)
                retVal += Translations.INITARCHIVSTATUSU;

            if (INITARCHIVRYCHLY1)
                retVal += Translations.INITARCHIVRYCHLY1;

            if (INITARCHIVRYCHLY2)
                retVal += Translations.INITARCHIVRYCHLY2;

            if (INITARCHIVFAKTURACNI)
                retVal += Translations.INITARCHIVFAKTURACNI;

            if (INITARCHIVSLOZENIPLYNU)
                retVal += Translations.INITARCHIVSLOZENIPLYNU;

            if (INITARCHIVDIAGNOSTIKY)
                retVal += Translations.INITARCHIVDIAGNOSTIKY;

            if (INITARCHIVVYJIMKA)
                retVal += Translations.INITARCHIVVYJIMKA;

            if (INITARCHIVUNIEVENT)
                retVal += Translations.INITARCHIVUNIEVENT;

            if (INITARCHIVKOMUNIKACE)
                retVal += Translations.INITARCHIVKOMUNIKACE;

            return retVal;
        }

        /// <summary>
        /// Reports a parameter problem only when Status is non-zero, no action is in progress, and
        /// a parameter reference is present. Example: Status 1 with Cislo 3 gives true, while
        /// Status 129 with Cislo 3 gives false because PROBIHAAKCE is set.
        /// </summary>
        public bool CHYBAKONTROLYPARAMETRU
        {
            get
            {
                // Status 0 returns false at once, so parameter bytes alone, with no status bits,
                // never count.
                if (PROBIHAAKCE || Status == 0) return false;
                return (Typ != 0 || Cislo != 0 || Hodnota != 0);
            }
        }

        public VLASTNOSTITYPU Attrib
        {
            get
            {
                // Typ can hold a value that the Constants.VlastnostiTypu dictionary has no key
                // for, because Deserialize casts the byte without checking it. Such values get the
                // entry stored under Enums.TYP.ZADNY. If that entry is missing, the indexer
                // throws.
                return Constants.VlastnostiTypu.ContainsKey(this.Typ) ? Constants.VlastnostiTypu[this.Typ] : Constants.VlastnostiTypu[Enums.TYP.ZADNY];
            }
        }

        
        #region FLAGS
        /// <summary>
        /// The attribute hides the backing field in the debugger, so only the public property
        /// appears. The same pattern repeats for every field below.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UInt32 _status;
        /// <summary>
        /// The raw status word. It is set by Deserialize from 2 to 4 input bytes, and by Serialize
        /// from the flags.
        /// </summary>
        public UInt32 Status
        {
            get
            {
                return this._status;
            }
            private set
            {
                this._status = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _zmenyMerenychVelicin;
        /// <summary>
        /// This flag is read from the mask value 2.
        /// </summary>
        public bool ZMENYMERENYCHVELICIN
        {
            get
            {
                return this._zmenyMerenychVelicin;
            }
            private set
            {
                this._zmenyMerenychVelicin = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _probihaAkce;
        /// <summary>
        /// This flag is read from the mask value 128. When it is set, ToString lists its label
        /// first, and CHYBAKONTROLYPARAMETRU returns false.
        /// </summary>
        public bool PROBIHAAKCE
        {
            get
            {
                return this._probihaAkce;
            }
            private set
            {
                this._probihaAkce = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _testPristroje;
        public bool TESTPRISTROJE
        {
            get
            {
                return this._testPristroje;
            }
            private set
            {
                this._testPristroje = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _zapisDoFlash;
        public bool ZAPISDOFLASH
        {
            get
            {
                return this._zapisDoFlash;
            }
            private set
            {
                this._zapisDoFlash = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _pristupOdepren;
        /// <summary>
        /// This flag is read from the mask value 32, and it is one of the four flags whose labels
        /// ToString adds before the type field.
        /// </summary>
        public bool PRISTUPODEPREN
        {
            get
            {
                return this._pristupOdepren;
            }
            private set
            {
                this._pristupOdepren = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initTabulekKomPres;
        /// <summary>
        /// This flag is read from the mask value 64. StringList does not include it, so it only
        /// shows through Status.
        /// </summary>
        public bool INITTABULEKKOMPRES
        {
            get
            {
                return this._initTabulekKomPres;
            }
            private set
            {
                this._initTabulekKomPres = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _nulovaniStatusu;
        /// <summary>
        /// This flag is read from the mask value 16384. Neither ToString nor StringList adds a
        /// label for it.
        /// </summary>
        public bool NULOVANISTATUSU
        {
            get
            {
                return this._nulovaniStatusu;
            }
            private set
            {
                this._nulovaniStatusu = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivDatovy;
        /// <summary>
        /// This flag is read from the mask value 4, and it is the first label StringList appends.
        /// </summary>
        public bool INITARCHIVDATOVY
        {
            get
            {
                return this._initArchivDatovy;
            }
            private set
            {
                this._initArchivDatovy = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivDenni;
        public bool INITARCHIVDENNI
        {
            get
            {
                return this._initArchivDenni;
            }
            private set
            {
                this._initArchivDenni = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivMesicni;
        public bool INITARCHIVMESICNI
        {
            get
            {
                return this._initArchivMesicni;
            }
            private set
            {
                this._initArchivMesicni = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivFakturacni;
        public bool INITARCHIVFAKTURACNI
        {
            get
            {
                return this._initArchivFakturacni;
            }
            private set
            {
                this._initArchivFakturacni = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivRychly1;
        public bool INITARCHIVRYCHLY1
        {
            get
            {
                return this._initArchivRychly1;
            }
            private set
            {
                this._initArchivRychly1 = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivRychly2;
        public bool INITARCHIVRYCHLY2
        {
            get
            {
                return this._initArchivRychly2;
            }
            private set
            {
                this._initArchivRychly2 = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivBinar;
        public bool INITARCHIVBINAR
        {
            get
            {
                return this._initArchivBinar;
            }
            private set
            {
                this._initArchivBinar = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivStatusu;
        public bool INITARCHIVSTATUSU
        {
            get
            {
                return this._initArchivStatusu;
            }
            private set
            {
                this._initArchivStatusu = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivSlozeniPlynu;
        public bool INITARCHIVSLOZENIPLYNU
        {
            get
            {
                return this._initArchivSlozeniPlynu;
            }
            private set
            {
                this._initArchivSlozeniPlynu = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivNastaveni;
        public bool INITARCHIVNASTAVENI
        {
            get
            {
                return this._initArchivNastaveni;
            }
            private set
            {
                this._initArchivNastaveni = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivExtremu;
        public bool INITARCHIVEXTREMU
        {
            get
            {
                return this._initArchivExtremu;
            }
            private set
            {
                this._initArchivExtremu = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivStatistik;
        /// <summary>
        /// This flag is read from the mask value 4096. StringList does not include it.
        /// </summary>
        public bool INITARCHIVSTATISTIK
        {
            get
            {
                return this._initArchivStatistik;
            }
            private set
            {
                this._initArchivStatistik = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivKomunikace;
        public bool INITARCHIVKOMUNIKACE
        {
            get
            {
                return this._initArchivKomunikace;
            }
            private set
            {
                this._initArchivKomunikace = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivVyjimka;
        public bool INITARCHIVVYJIMKA
        {
            get
            {
                return this._initArchivVyjimka;
            }
            private set
            {
                this._initArchivVyjimka = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivUniEvent;
        public bool INITARCHIVUNIEVENT
        {
            get
            {
                return this._initArchivUniEvent;
            }
            private set
            {
                this._initArchivUniEvent = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _initArchivDiagnostiky;
        public bool INITARCHIVDIAGNOSTIKY
        {
            get
            {
                return this._initArchivDiagnostiky;
            }
            private set
            {
                this._initArchivDiagnostiky = value;
            }
        }
        #endregion
        #region PARAMS

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Enums.TYP _typ;
        /// <summary>
        /// Comes from byte 4 of a message of 7 or more bytes. It is also the key that Attrib uses
        /// to look up type properties.
        /// </summary>
        public Enums.TYP Typ
        {
            get
            {
                return this._typ;
            }
            private set
            {
                this._typ = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte _cislo;
        /// <summary>
        /// Comes from byte 5. ToString shows it under the Index label.
        /// </summary>
        public byte Cislo
        {
            get
            {
                return this._cislo;
            }
            private set
            {
                this._cislo = value;
            }
        }
        #endregion

        #region HODNOTA

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte _hodnota;
        /// <summary>
        /// Comes from byte 6. Serialize writes it back only when it, Typ or Cislo is non-zero.
        /// </summary>
        public byte Hodnota
        {
            get
            {
                return this._hodnota;
            }
            private set
            {
                this._hodnota = value;
            }
        }
        #endregion
    }
}
