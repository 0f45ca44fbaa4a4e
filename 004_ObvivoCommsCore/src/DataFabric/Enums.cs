/*
 * Declares the numeric codes the communication core uses. Nearly all of them are enums nested in
 * the static class Enums, and the same class holds two generic extension methods, In and SubArray.
 * The enums are plain int-backed types. Many carry explicit values with gaps or out-of-order
 * entries, and several give two names to one number, so any code that converts, stores or compares
 * these values works with the numbers rather than the names. Members without an explicit value are
 * numbered by position, counting up from the previous value or from zero. MODBUS_RW and
 * MODDEJCELOUZNACKUPROMENNYCH sit outside the class, directly in the namespace. The two extension
 * methods depend only on LINQ and share no state.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric

{
    /// <summary>
    /// The class is static so it can hold the extension methods In and SubArray. Nested enums are
    /// reached through it, as in Enums.TYP, while the two enums declared after the class are not.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Values run from 0 to 6 with no gaps. Names do not share numbers with KOMUNIKACNIKANAL:
        /// casting TYPMODEMU.GPRS (5) to KOMUNIKACNIKANAL yields 5, which has no name there, and
        /// only GSM is 3 in both.
        /// </summary>
        public enum TYPMODEMU
        {
            ZADNY = 0,
            TEL = 1,
            GPRS_SMS = 2,
            GSM = 3,
            GSM_SMS = 4,
            GPRS = 5,
            NBIOT = 6
        }
        /// <summary>
        /// Values run from 0 to 2. As with every enum here, default(DSFG_Rezim) and a field that is
        /// never set hold 0, which is Vypnute.
        /// </summary>
        public enum DSFG_Rezim
        {
            Vypnute=0,
            Vsechno=1,
            ArchAttrib=2
        }
        /// <summary>
        /// Has 18 members numbered 0x00 to 0x11 with no gaps, so the highest named value is 17.
        /// Casting any larger int to PROTOCOLS is legal C#, but Enum.IsDefined returns false for
        /// it.
        /// </summary>
        public enum PROTOCOLS : int
        {
            PELMELIO = 0x00,
            QMD = 0x01,
            RDS = 0x02,
            MODBUS = 0x03,
            DMBRADIO = 0x04,
            DMB = 0x05,
            DETEKOVAT = 0x06,
            TRANSPARENTNI = 0x07,
            SNAM = 0x08,
            DLMS = 0x09,
            DLMS_IR = 0x0A,
            M900 = 0x0B,
            CTR = 0x0C,
            MODBUS_IGD = 0x0D,
            MODBUS_TCP = 0x0E,
            GAZ_MODEM = 0x0F,
            DSFG = 0x10,
            CTR_EN = 0x11
        }

        /// <summary>
        /// No member has an explicit value, so CMI is 0 and PTB is 7. Inserting or reordering a
        /// member renumbers every member after it, which changes any value already stored or sent
        /// as a number.
        /// </summary>
        public enum REGIONPOUZITI
        {
            CMI,
            NMI,
            CMI_MID,
            VNIMS,
            Generic,
            SMU,
            CMI_MID_PTB,
            PTB
        }

        /// <summary>
        /// Numbered by position: None is 0, PAP is 1 and CHAP is 2.
        /// </summary>
        public enum TYPAUTHENTIC
        {
            None,
            PAP,
            CHAP
        }
        
        /// <summary>
        /// RIPEMD160 is 0 and SHA256 is 1, set by position only, so swapping the two lines swaps
        /// their numbers.
        /// </summary>
        public enum DSFG_TypPodpisu
        {
            RIPEMD160,
            SHA256
        }



        
        /// <summary>
        /// Explicit values run from 0 to 5. The trailing comma after UserDefinedMonth adds no
        /// member.
        /// </summary>
        public enum OKNO_PERIOD : int
        {
            Hourly = 0,
            Daily = 1,
            Weekly = 2,
            Monthly = 3,
            UserDefinedDay = 4,
            UserDefinedMonth = 5,
        }

        /// <summary>
        /// Implicit numbering gives BIT 0, FLOAT 1, LONG 2 and DOUBLE 3.
        /// </summary>
        public enum TYPVAL
        {
            BIT,
            FLOAT,
            LONG, 
            DOUBLE,
        }

        /// <summary>
        /// Values form two runs: 0 to 9, and 0x5F to 0x63 (95 to 99). Numbers 10 to 94 have no
        /// name, so ToString on such a value prints the bare number.
        /// </summary>
        public enum KOMP_Error_def
        {
            KOMP_ERROR_OK = 0,
            KOMP_ERROR_PROHIBIT = 0x01,
            KOMP_ERROR_INVALID_VIRGS = 0x02,
            KOMP_ERROR_CONFLICT_VALUE = 0x03,
            KOMP_ERROR_ROOT_BOUNDED = 0x04,
            KOMP_ERROR_CONVERGENCE = 0x05,
            KOMP_ERROR_LIMITS = 0x06,
            KOMP_ERROR_MAX_ITERATION = 0x07,
            KOMP_ERROR_TB_OUT_RANGE = 0x08,
            KOMP_ERROR_SQRT = 0x09,
            KOMP_ERROR_RAM = 0x5F,
            KOMP_ERROR_AGA8_92_OVERFULL = 0x60,
            KOMP_ERROR_PRESS_TEMP = 0x61,
            KOMP_ERROR_COMPUTE = 0x62,
            KOMP_ERROR_COMPRESSIBILITY = 0x63,
        };
        /// <summary>
        /// Values run from 0 to 9 with no gaps; PREPOCETKONST at 0 is the default value.
        /// </summary>
        public enum PREPOCETPODLENORMY : int
        {
            PREPOCETKONST = 0,
            PREPOCETAGANX19 = 1,
            PREPOCETSGERG = 2,
            PREPOCETAGANX19MOD = 3,
            PREPOCETAGA8G1 = 4,
            PREPOCETAGA8G2 = 5,
            PREPOCETAGA8_92DC = 6,
            PREPOCETGOSTNX19MOD = 7,
            PREPOCET_GOST_30319_2 = 8,
            PREPOCET_GOST_30319_3 = 9
        }

        /// <summary>
        /// Returns true when any element of input equals value under object.Equals. Value types are
        /// boxed and compared by their own Equals, and two nulls count as equal. With no arguments,
        /// input is an empty array and the result is false. For a reference type T, a single null
        /// argument binds to the array itself, and Any then throws ArgumentNullException. Example:
        /// 5.In(1, 3, 5) checks 1, then 3, and stops at 5 returning true.
        /// </summary>
        public static bool In<T>(this T value, params T[] input)
        {

            // object.Equals is used here because the == operator is not available on an
            // unconstrained type parameter T.
            return input.Any(f => object.Equals(f, value));
        }
        /// <summary>
        /// Values 0 to 13 run in order, then 252, 253, 224 and 255 follow out of numeric order. All
        /// of them fit in one byte, and numbers such as 14 to 223 have no name.
        /// </summary>
        public enum ARCHIVETYPE : int
        {
            ARCHIVEXTREMU = 0,
            ARCHIVDATOVY = 1,
            ARCHIVBINARNI = 2,
            ARCHIVDENNI = 3,
            ARCHIVMESICNI = 4,
            ARCHIVNASTAVENI = 5,
            ARCHIVRYCHLY1 = 6,
            ARCHIVRYCHLY2 = 7,
            ARCHIVSTATUSU = 8,
            ARCHIVFAKTURACNI = 9,
            ARCHIVSLOZENIPLYNU = 10,
            ARCHIVDIAGNOSTIKA = 11,
            ARCHIVKOMUNIKACE = 12,
            ARCHIVVYJIMKA = 13,
            ARCHIVDIAGNOSTIKYTOVARNI = 252,
            ARCHIVCTR = 253,
            ARCHIVCTRSMS = 224,
            OKAMZITEHODNOTY = 255
        }
        /// <summary>
        /// OCHRANAZADNA is set to 0 and the others follow by position: OCHRANACASTECNA is 1 and
        /// OCHRANAUPLNA is 2.
        /// </summary>
        public enum PREPINAC
        {
            OCHRANAZADNA = 0,
            OCHRANACASTECNA,
            OCHRANAUPLNA
        }
        /// <summary>
        /// KONST is 0, so it is also the value of a field that is never set; HW is 1.
        /// </summary>
        public enum TYP_Prevodu : int
        {

            KONST=0,
            HW=1
        }

        /// <summary>
        /// Copies length elements starting at offset into a new array through Skip and Take, so
        /// out-of-range arguments never throw. An offset past the end gives an empty array, a
        /// negative offset acts as 0, a negative length gives an empty array, and a length past the
        /// end is cut short. Example: {10, 20, 30, 40}.SubArray(1, 2) returns {20, 30}, and
        /// SubArray(3, 5) returns {40}. A null array throws ArgumentNullException from Skip.
        /// </summary>
        public static T[] SubArray<T>(this T[] array, int offset, int length)
        {
            return array.Skip(offset).Take(length).ToArray();
        }
        /// <summary>
        /// Values run from 0 to 19, with three numbers named twice: 4 (FIRMWARE, CAS_DISPLEJ), 9
        /// (POCET_SERTXD, HODNOTA_BAT) and 10 (POCET_SERRXD, HODNOTA_BATMODEM). Aliased names are
        /// one value, so a switch can use only one name of each pair as a case label. ToString and
        /// Enum.GetName return one of the two names, with no guarantee which.
        /// </summary>
        public enum DIAGNOSTIC_MODE : int
        {
            INTERNICOM = 0,
            RESETPRISTROJE = 1,
            ZAPBATERIE = 2,
            RESETKLAVESNICE = 3,
            FIRMWARE = 4,
            CAS_DISPLEJ = 4,
            CRCPOCITADEL = 5,
            RESETARCHIV = 6,
            GPRSPRIPOJENI = 7,
            GPRSCHYBAPRIP = 8,
            POCET_SERTXD = 9,
            HODNOTA_BAT = 9,
            POCET_SERRXD = 10,
            HODNOTA_BATMODEM = 10,
            CAS_NADPROUD_MODEM = 11,
            CAS_KOMUNIKACE = 12,
            CAS_BATERIE = 13,
            POCET_TCP_DAT = 14,
            RESETARCHIVNAST = 15,
            CRCTABULEK = 16,
            POSLCHYBA_MODEM = 17,
            CAS_BACKUP = 18,
            ARCHIV_MEMORY = 19
        }
        /// <summary>
        /// Has 32 members numbered 0 to 31 with no gaps or aliases. Its numbers do not line up with
        /// DIAGNOSTIC_MODE: 9 is CAS_BATZAL here but POCET_SERTXD or HODNOTA_BAT there.
        /// </summary>
        public enum DIAGNOSTIC_MODE_E3 : int
        {
            HODNOTA_BATPRISTROJ = 0,
            HODNOTA_BATINTMODEM = 1,
            HODNOTA_NAPSYST = 2,
            CAS_BATPRISTROJ = 3,
            POCET_VYPADEKEXT = 4,
            POCET_VYMENABATEVC = 5,
            CAS_BATINTMODEM = 6,
            POCET_MODEMVYPADEKEXT = 7,
            POCET_VYMENABATMODEM = 8,
            CAS_BATZAL   = 9,
            POCET_OPUSTENIBACKUP = 10,
            POCET_RSTPRISTROJE   = 11,
            POCET_RSTUZIVATEL    = 12,
            CAS_DISPSVITI        = 13,
            CAS_NADPROUD         = 14,
            POCET_INTBUS         = 15,
            CAS_KOMUNPRISTROJ    = 16,
            POCET_GPRSPRIPOJENI  = 17,
            POCET_GPRSCHYBAPRIP  = 18,
            POCET_TCPPRENESENODAT = 19,
            CAS_INTMODEM          = 20,
            POCET_INTMODEM        = 21,
            POSLCHYBA_MODEM1      = 22,
            POSLCHYBA_MODEM2      = 23,
            POCET_KLAVRUSENI      = 24,
            POCET_KLAVSTISK       = 25,
            POCET_CRCPOCITADEL    = 26,
            POCET_RESETARCHIV     = 27,
            POCET_CHYBAFLASH      = 28,
            POCET_CRCTABULEK      = 29,
            POCET_RESETARCHIVNAST = 30,
            POCET_ULOZENI_PAR = 31
        }
        /// <summary>
        /// Values span 0 to 63, and many numbers carry two names, such as 3 (St_MEMORYERROR,
        /// St_RAM), 46 (St_ChybaBarSnimace, St_Conversion1Min) and every number from 58 to 63.
        /// Because aliases are one value, a value read back cannot tell which of its names was
        /// meant, and printing it yields only one name.
        /// </summary>
        public enum DIAG_STATE
        {
            St_CRCPROG = 0,
            St_CRCLOAD = 1,
            St_CRCPARAM = 2,
            St_MEMORYERROR = 3,
            St_RAM = 3,
            St_FLASH2 = 4,
            St_CLOC_SYNC = 4,
            St_SETUPFULL = 5,
            St_CIDLO = 6,
            St_CIDLOKOMUNIK = 7,
            St_CIDLOERR = 8,
            St_BATLOW = 9,
            St_TABLE = 10,
            St_CIDLOWARN = 11,
            St_BATMODEMLOW = 12,
            St_BATCOUNT = 12,
            St_BATEEPROM = 13,
            St_BATCOMMUNICATION = 13,
            St_OVERCURANY = 14,
            St_OVERCUR = 14,
            St_BATMODEMKAPAC = 15,
            St_OVERCURCON = 15,
            St_POWERERR = 16,
            St_COMPRES = 17,
            St_BATMODEMCOMMUN = 18,
            St_CRCBAT = 18,
            St_BaterieOdpojena = 19,
            St_STOPMOD = 19,
            St_ENCODERERR = 20,
            St_OVERCURDEV = 20,
            St_SETUPCROWDED = 21,
            St_CRCMETROLOG = 22,
            St_CRCTABLE = 23,
            St_TAMPER1 = 24,
            St_TAMPER2 = 25,
            St_FRAM = 26,
            St_FLASH = 27,
            St_COMMSTATUS = 28,
            St_USER_COVER = 29,
            St_NOT_CONFIGURED = 30,
            St_MAINTENANCE = 31,
            St_Pressure1MinLimit = 32,
            St_Pressure1MaxLimit = 33,
            St_Pressure1Min = 34,
            St_Pressure1Max = 35,
            St_Pressure1Failure = 36,
            St_Temperature1MinLimit = 37,
            St_Temperature1MaxLimit = 38,
            St_Temperature1Min = 39,
            St_Temperature1Max = 40,
            St_Temperature1Failure  = 41,
            St_Flow1Min = 42,
            St_Flow1Max = 43,
            St_StandardFlow1Min = 44,
            St_StandardFlow1Max = 45,
            St_ChybaBarSnimace = 46,
            St_Conversion1Min = 46,
            St_ChybaRozdiluObjemu = 47,
            St_Conversion1Max = 47,
            St_Pressure2MinLimit = 48,
            St_Pressure2MaxLimit = 49,
            St_Pressure2Min = 50,
            St_Pressure2Max = 51,
            St_Pressure2Failure = 52,
            St_Temperature2MinLimit = 53,
            St_Temperature2MaxLimit = 54,
            St_Temperature2Min = 55,
            St_Temperature2Max = 56,
            St_Temperature2Failure = 57,
            St_Flow2Min = 58,
            St_CLOCKSET = 58,
            St_Flow2Max = 59,
            St_VOLUMESET = 59,
            St_METROLOG_COVER = 60,
            St_StandardFlow2Min = 60,
            St_ChybaExtNapModemu = 61,
            St_StandardFlow2Max = 61,
            St_MetrologickyPrepinac = 62,
            St_Conversion2Min = 62,
            St_ServisniPrepinac = 63,
            St_Conversion2Max = 63
        }

        /// <summary>
        /// Status is 0x00, Alarm 0x01 and Call 0x02. The enum has no Flags attribute, so these are
        /// three separate values rather than bits to combine.
        /// </summary>
        public enum DIAGNOSTIC_STATUS 
        {
           Status = 0x00,
           Alarm = 0x01,
           Call = 0x02
        }

        /// <summary>
        /// The only enum here with a negative member, so its signed int base matters.
        /// default(UROVEN_BEZPECNOSTI) is 0, which is UMI_BYT_ZABEZPECENY and not NEZNAMY, so a
        /// field that is never set does not read as NEZNAMY.
        /// </summary>
        public enum UROVEN_BEZPECNOSTI : int {   
            NEZNAMY = -1,
            UMI_BYT_ZABEZPECENY = 0,
            JE_ZABEZPECENY = 1
        }

        /// <summary>
        /// Numbered by position: MAX is 0, MIN is 1 and MINBEZNUL is 2.
        /// </summary>
        public enum Spotreba
        {
            MAX,
            MIN,
            MINBEZNUL
        }

        /// <summary>
        /// Values run from 0 to 154 with no gaps, then HODNOTYCITACU and NEDEFINOVANY both take
        /// 255. Numbers 155 to 254 have no name. Because the two 255 names are one value, comparing
        /// against either one matches both.
        /// </summary>
        public enum TYP : int
        {
            ZADNY           =    0,
            SYSTEMDATCOMRTU =    1,
            HWDATCOMRTU     =    2,
            SYSTEMELCOR2    =    3,
            HWELCOR2        =    4,
            SYSTEMDATCOM2   =    5,
            HWDATCOM2       =    6,
            DATCOM          =    7,
            ELCOR94         =    8,
            ELCOR2          =    9,
            DATCOM2         =   10,
            DATCOMRTU       =   11,
            SYSTEMSIO       =   12,
            HWSIO           =   13,
            SIO             =   14,
            SYSTEMDATCOMAMR2=   15,
            HWDATCOMAMR2    =   16,
            DATCOMAMR2      =   17,
            uELCOR          =   18,
            SIP01           =   19,
            KONSTDATCOMRTU  =   20,
            KONSTELCOR2     =   21,
            KONSTDATCOM2    =   22,
            KONSTDATCOMK4   =   23,
            KONSTSIO        =   24,
            KONSTDATCOMAMR2 =   25,
            DIFTLAKELGAS    =   26,
            AI7A            =   27,
            STATISTIKA      =   28,
            VYPOCTY         =   29,
            ANALOG          =   30,
            BINSTAV         =   31,
            CITAC           =   32,
            CITACPREP       =   33,
            PRUTOK          =   34,
            PRUTOKPREP      =   35,
            KOEFPREP        =   36,
            TLAKELGAS       =   37,
            TEPLOTAELGAS    =   38,
            AI7             =   39,
            DIO8            =   40,
            AO2             =   41,
            UPS             =   42,
            CTECKAVSTUPU    =   43,
            DISPLAY         =   44,
            CITACNAHR       =   45,
            CITACPREPNAHR   =   46,
            KOMPRES         =   47,
            OKNO            =   48,
            CITACKOR        =   49,
            ANALOGVYSTUP    =   50,
            BINARVYSTUP     =   51,
            IMPULSVYSTUP    =   52,
            CITACDOUBLE     =   53,
            CITACNAHRDOUBLE =   54,
            BINARINT        =   55,
            ANALOGINT       =   56,
            CITACINT        =   57,
            ANALOGINTDOUBLE =   58,
            DIAGNOSTIKA     =   59,
            ROVNICE         =   60,
            CHYBAZARIZENI   =   61,
            SUMAALARMU      =   62,
            KONTROLAVSTUPU  =   63,
            KODVSTUPU       =   64,
            TIMER           =   65,
            SUMAVOLANI      =   66,
            OKNOTARIF       =   67,
            CITACTARIF      =   68,
            CITACPREPTARIF  =   69,
            SETPOINT        =   70,
            RYCHLYARCHIV    =   71,
            CITACROZDIL     =   72,
            CITACPREPROZDIL =   73,
            KOMPRES_Z       =   74,
            KOMPRES_ZB      =   75,
            VYHREVNOST      =   76,
            ENERGIE         =   77,
            ENERGIENAHR     =   78,
            CITACTARIFDOUBLE=   79,
            ANALOGSTAT      =   80,
            CITACSTAT       =   81,
            CITACPREPSTAT   =   82,
            PRUTOKSTAT      =   83,
            ANALOGTIMESTAT  =   84,
            PRUTOKTIMESTAT  =   85,
            CITACSTATDOUBLE =   86,
            PRUTOKKOR       =   87,
            FTPKLIENT       =   88,
            VOLANIMAPA      =   89,
            MODBUSMAPA      =   90,
            PRISTROJMODBUS  =   91,
            DRESSERMC2      =   92,
            ENCODER_SCR     =   93,
            PRISTROJOBECNY  =   94,
            QUICKBUTTONMAPA =   95,
            ENCODER_HF      =   96,
            INDEXER         =   97,
            ENCODER_NAMUR3  =   98,
            ENCODER_SCR3    =   99,
            SYSTEMDATCOMK4  =   100,
            HWDATCOMK4      =   101,
            DATCOMK4        =   102,
            SYSTEMMELCOR2   =   103,
            HWMELCOR2       =   104,
            MELCOR2         =   105,
            KONSTMELCOR2    =   106,
            HWOPTIONMELCOR2 =   107,
            SYSTEMDATCOMAMR3=   108,
            HWDATCOMAMR3    =   109,
            DATCOMAMR3      =   110,
            KONSTDATCOMAMR3 =   111,
            SYSTEMMAXELCOR2 =   112,
            HWMAXELCOR2     =   113,
            MAXELCOR2       =   114,
            KONSTMAXELCOR2  =   115,
            PRISTROJELGAS2  =   116,
            SYSTEMNANOELCOR =   117,
            HWNANOELCOR     =   118,
            KONSTNANOELCOR  =   119,
            SYSTEMPICOELCOR =   120,
            HWPICOELCOR     =   121,
            KONSTPICOELCOR  =   122,
            HWOPTION2       =   123,
            HTTPKLIENT      =   124,
            SMSCTRMAPA      =   125,
            SMSTXTMAPA      =   126,
            SYNCHRCASU      =   127,
            SYSTEMNANOELCOR3=   128,
            HWNANOELCOR3    =   129,
            KONSTNANOELCOR3 =   130,
            SYSTEMMELCOR3   =   131,
            HWMELCOR3       =   132,
            KONSTMELCOR3    =   133,
            SYSTEMLITEELCOR3=   134,
            HWLITEELCOR3    =   135,
            KONSTLITEELCOR3 =   136,
            SYSTEMPICOELCOR3=   137,
            HWPICOELCOR3    =   138,
            KONSTPICOELCOR3 =   139,
            EXT1            =   140,
            MODEM           =   141,
            SYSTEMPICODATCOM = 142,
            HWPICODATCOM     = 143,
            KONSTPICODATCOM  = 144,
            ENCODER_NAMUR   =   145,
            CYVAZAKLIENT   =   146,
            AI_ELCOR3       =   147,
            AO_ELCOR3       =   148,
            SRM             =   149,
            TEPLOTA_4W      =   150,
            MODBUSMAPA_E3   =   151,
            TMR             = 152,
            DSFGKLIENT      = 153,
            KOMBICIDLOELGAS = 154,

            HODNOTYCITACU   =   255,
            NEDEFINOVANY    =   255
        };

        /// <summary>
        /// Values are declared in descending order, from UNARNI at 13 down to LOR at 2, so ordering
        /// comparisons follow these numbers and not the declaration order. Neither 0 nor 1 has a
        /// name, so default(TYPPRIORITA) is an unnamed value.
        /// </summary>
        public enum TYPPRIORITA : int
        {
            UNARNI          = 13,
            PSOUCIN         = 12,
            SOUCIN          = 11,
            SOUCET          = 10,
            MENSI           = 9,
            ROVNO           = 8,
            SHIFT           = 7,
            BAND            = 6,
            BOR             = 5,
            BXOR            = 4,
            LAND            = 3,
            LOR             = 2
        };
        /// <summary>
        /// Values run from 0 to 23 with no gaps. Several names repeat TYPPRIORITA names with other
        /// numbers: MENSI is 7 here but 9 there, and ROVNO is 10 here but 8 there. A cast between
        /// the two enums keeps the number, not the name.
        /// </summary>
        public enum TYPOPERATOR: int
        {
            NIC             = 0,
            PLUS            = 1,
            MINUS           = 2,
            NASOBENI        = 3,
            DELENI          = 4,
            MODULO          = 5,
            VETSI           = 6,
            MENSI           = 7,
            VETSIROVNO      = 8,
            MENSIROVNO      = 9,
            ROVNO           = 10,
            NEROVNO         = 11,
            LOGNEGACE       = 12,
            LOGAND          = 13,
            LOGOR           = 14,
            BITAND          = 15,
            BITOR           = 16,
            BITXOR          = 17,
            BOTNEGACE       = 18,
            SHIFTRIGHT      = 19,
            SHIFTLEFT       = 20,
            FLOATTOLONG     = 21,
            LONGTOFLOAT     = 22,
            TODOUBLE        = 23
        };
        /// <summary>
        /// Values run from 0x00 to 0x06. ARCH_DATA, ARCH_BIN, ARCH_DAILY and ARCH_MONTHLY share the
        /// numbers 1 to 4 with ARCHIVETYPE members. ARCH_STATUS (5) and ARCH_FACTUR (6) do not: a
        /// cast to ARCHIVETYPE turns 5 into ARCHIVNASTAVENI, not ARCHIVSTATUSU (8).
        /// </summary>
        public enum PRVEKMAPY_MOD : int
        {
            ACTUAL          = 0x00,
            ARCH_DATA       = 0x01,
            ARCH_BIN        = 0x02,
            ARCH_DAILY      = 0x03,
            ARCH_MONTHLY    = 0x04,
            ARCH_STATUS     = 0x05,
            ARCH_FACTUR     = 0x06
        };
        /// <summary>
        /// MOCSTARA is 0, STARA 1 and NOVA 2.
        /// </summary>
        public enum TYP_MODBUSMAPY : int
        {
            MOCSTARA    = 0,
            STARA       = 1,
            NOVA        = 2
        };
        /// <summary>
        /// Values run from 0 to 7, then NEOBSAZENO at 15. Numbers 8 to 14 have no name, and
        /// Enum.IsDefined returns false for them after a cast.
        /// </summary>
        public enum TYPOPER : int
        {
            VYSLEDEK        = 0,
            HODNOTA         = 1,
            POINTER         = 2,
            SYSTEMPARAM     = 3,
            DELTAPOINTER    = 4,
            POINTERPARAM    = 5,
            IMPPOINTER      = 6,
            DELTAIMPPOINTER = 7,
            NEOBSAZENO      = 15
        };
        /// <summary>
        /// DMY is 0, MDY 1 and YMD 2, so an unset field reads as DMY.
        /// </summary>
        public enum FORMATDST : int
        {
            DMY             = 0,
            MDY             = 1,
            YMD             = 2
        };
        /// <summary>
        /// DST_NEAKCEPTOVAT is 0, so it is the value of any field that is never set.
        /// </summary>
        public enum REGIONDST : int
        {
            DST_NEAKCEPTOVAT = 0,
            DST_EVROPA = 1,
            DST_US = 2
        };
        /// <summary>
        /// Only the first member is explicit. The rest follow by position, from IMAGE_INIT at 1
        /// through IMAGE_FAILURE at 9, so inserting a state shifts every later number.
        /// </summary>
        public enum STATUS_REMOTE_DOWNLOAD : int
        {
            IMAGE_NOT_INITIALIZED = 0,
            IMAGE_INIT,
            IMAGE_VERIFY_INIT,
            IMAGE_VERIFY_SUCCESS,
            IMAGE_VERIFY_FAILED,
            IMAGE_ACTIVATE_INIT,
            IMAGE_ACTIVATE_SUCCESS,
            IMAGE_ACTIVATE_FAILED,
            IMAGE_SUCCESS,
            IMAGE_FAILURE
            
        };
        /// <summary>
        /// Starts at 0x01 with no zero member, so default(REMOTE_DOWNLOAD) is an unnamed 0. Its
        /// values 1 to 4 are separate from the STATUS_REMOTE_DOWNLOAD numbers.
        /// </summary>
        public enum REMOTE_DOWNLOAD : int
        {
            IMAGE_CMD_WRITEBLOCK = 0x01,
            IMAGE_CMD_VERIFY = 0x02,
            IMAGE_CMD_ACTIVATE = 0x03,
            IMAGE_CMD_READSTATUS = 0x04
        };
        /// <summary>
        /// Values run from 0 to 4. MODEM1 is 3 here, while KANALMODEM.Modem1 is 1, so a cast
        /// between the two does not keep the name.
        /// </summary>
        public enum VOLANINA : int
        {
            NENAVAZANO      = 0,
            MAPA1           = 1,
            MAPA2           = 2,
            MODEM1          = 3,
            MODEM2          = 4
        };
        /// <summary>
        /// Has 17 members numbered 0 to 16 with no gaps or aliases.
        /// </summary>
        public enum OEM_Version : int
        {
            PELMELIO               = 0,
            CYDELIO              = 1,
            EVRENO             = 2,
            BRAVATEC                 = 3,
            MIRINO                 = 4,
            MIDAFEN              = 5,
            PAKISTAN_READER     = 6,
            PAKISTAN_SETUP      = 7,
            NORMEVEX              = 8,
            ZALVITIA                 = 9,
            BRILELIO         = 10,
            RALTENIX                = 11,
            PELMELIO_BEZ_CZ        = 12,
            PRIRELIO              = 13,
            CYVAZA             = 14,
            WELRAREN               = 15,
            GALRIVAN               = 16,
        };
        /// <summary>
        /// VOLANI is 0, so it is the default value; ON_OFF is 1.
        /// </summary>
        public enum OKNO_AKCE : int
        {
            VOLANI          = 0,
            ON_OFF          = 1
        };
        /// <summary>
        /// None is 0, SMS 1, GPRS 2 and GSM 3. Only GSM has the same number as in TYPMODEMU.
        /// </summary>
        public enum KOMUNIKACNIKANAL : int
        {                                                     
            None            = 0,
            SMS             = 1,
            GPRS            = 2,
            GSM             = 3
        };
        /// <summary>
        /// Values run from 0 to 5 with no gaps.
        /// </summary>
        public enum TYPDIAGNOSTIKY : int
        {
            CONSTPARAM                  = 0,
            ACTUALVALUE                 = 1,
            ARCHIVESTATUS64             = 2, 
            ARCHIVESTATUS24             = 3,
            ARCHIVESTATUS64INVOICE      = 4,
            ARCHIVESTATUS24INVOICE      = 5
        };
        
        /// <summary>
        /// SERIAL takes 1, between SLOT0 and SLOT1, so the slot names' numbers do not follow their
        /// digits: SLOT1 is 2 and SLOT2 is 3.
        /// </summary>
        public enum ZARIZENISLOT : int
        {
            SLOT0           = 0,
            SERIAL          = 1,
            SLOT1           = 2,
            SLOT2           = 3
        };
        /// <summary>
        /// Same pattern as ZARIZENISLOT: IB0 is 0 and IB1 is 1, then COM1 is 2 and COM2 is 3.
        /// </summary>
        public enum ZARIZENIPORT : int
        {
            IB0     = 0,
            IB1     = 1,
            COM1    = 2,
            COM2    = 3
        };
        /// <summary>
        /// Values run from 0 to 4; ZADNA at 0 is the default.
        /// </summary>
        public enum HodDenSpotreba : int
        {
            ZADNA           = 0,
            MINIMUM         = 1,
            MAXIMUM         = 2,
            HODINOVA        = 3,
            DENNI           = 4
        };
        /// <summary>
        /// Modem1 and Modem2 share the numbers 1 and 2 with BitControl_Modem, so a cast between the
        /// two enums keeps those names.
        /// </summary>
        public enum KANALMODEM : int
        {
            None            = 0,
            Modem1          = 1,
            Modem2          = 2
        }
        /// <summary>
        /// RS232 and IDOM are both 3, so they cannot be told apart once stored. The enum has no
        /// Flags attribute, so 3 is a single named value, even though it also equals Modem1 |
        /// Modem2 numerically.
        /// </summary>
        public enum BitControl_Modem : int
        {
            Zadny           = 0,
            Modem1          = 1,
            Modem2          = 2,
            RS232           = 3,
            IDOM            = 3
        }
        /// <summary>
        /// NONE is 0, so default(VARIANTA_E3) and a field that is never set read as NONE. All other
        /// values lie far above 0.
        /// </summary>
        public enum VARIANTA_E3 : int
        {
            NONE                = 0,
            ELCOR               = 460,
            DATCOM              = 463,
            ELCOR_PLUS          = 461,
            ELCOR_PLUS_INDEXER  = 462,
            DATCOM_PLUS         = 463,
            ELCOR_LITE          = 465,
            DATCOM_LITE         = 466,
            PICO_ELCOR          = 580
        }
        /// <summary>
        /// Values run from NENI at 0 to _5 at 5 with no gaps. The trailing comma adds no member.
        /// </summary>
        public enum TYPENKODERU : int
        {
            NENI            = 0,
            GWF_SCR         = 1,
            HF_DESKA        = 2,
            INDEXER         = 3,
            INDEXER_FORWARD = 4,
            _5 = 5,
        }
        /// <summary>
        /// Values run from 0 to 41 with no gaps, plus NONE at 0xFF (255); numbers 42 to 254 have no
        /// name. FLOAT, DOUBLE and BIT reuse TYPVAL names with other numbers: FLOAT is 2 here but 1
        /// in TYPVAL.
        /// </summary>
        public enum TYPMODBUS : int
        {
            UINT            = 0,
            ULONG           = 1,
            FLOAT           = 2,
            DOUBLE          = 3,
            BYTE            = 4,
            BIT             = 5,
            DATE1           = 6,
            STRING6         = 7,
            STRING8         = 8,
            STRING12        = 9,
            STRING16        = 10,
            DATE2           = 11,
            BCD4            = 12,
            INT             = 13,
            DATE3           = 14,
            RESTFLOAT       = 15,
            ULONGFLOATREV   = 16,
            FLOATREV        = 17,
            UINTREV         = 18,
            ULONGREV        = 19,
            STRING9         = 20,
            STRING32        = 21,
            STRING3         = 22,
            DATE4           = 23,
            ULONGFLOAT      = 24,
            DBLLONG9        = 25,
            STRING48        = 26,
            ULONGULONG      = 27,
            DATE5           = 28,
            DATE6           = 29,
            FLOATSWAP       = 30,
            FLOATSWAPREV    = 31,
            FIX             = 32,
            FIXLONG         = 33,
            STRING80        = 34,
            DATE7           = 35,
            DATE8           = 36,
            DATE9           = 37,
            LASTEVENT       = 38,
            STRING16R       = 39,
            ULONG64         = 40,
            TIMEWINDOW      = 41,
            NONE            = 0xFF
        };
        /// <summary>
        /// Values run from 0 to 11 with no gaps; VELICINYTYPCISLO at 0 is the default.
        /// </summary>
        public enum TypDat : int
        {
            VELICINYTYPCISLO        = 0,
            VELICINYVIZADR          = 1,
            PARAMVELICINYTYPCISLO   = 2,
            PARAMVELICINYVIZADR     = 3,
            SYSTEMVELICINA          = 4,
            PARAMSYSTEMU            = 5,
            TIMEVELICINYTYPCISLO    = 6,
            TIMEVELICINYVIZADR      = 7,
            TIMEZAZNAMU             = 8,
            KONSTANTA               = 9,
            CTROBJEKT               = 10,
            LASTEVENT               = 11

        };
        /// <summary>
        /// Only 0, 8, 9, 10, 12 and 15 are named. After a cast, 1 to 7, 11, 13 and 14 fail
        /// Enum.IsDefined.
        /// </summary>
        public enum TypMapa : int
        {
            STARAMAPA           = 0,
            NOVAMAPADEFAULT     = 8,
            NOVAMAPAENRON       = 9,
            NOVAMAPANATURGAS    = 10,
            NOVAMAPASPANELSKO   = 12,
            ROZSIRENAMAPA       = 15
        }

        /// <summary>
        /// Values run from 0 to 10, then 12 and 14. Numbers 11 and 13 have no name.
        /// </summary>
        public enum TYPOKNA : int
        {
            NIC                  = 0,
            POSILANIHTTP         = 1,
            SERVISNI             = 2,
            SMSTXTPOSILANI       = 3,
            VOLANI               = 4,
            LORA                 = 5,
            SMSVYBIRANI          = 6,
            POSILANICYVAZA      = 7,
            SMSPOSILANI          = 8,
            POSILANIDLMS         = 9,
            POSILANIIDOM         = 10,
            WAKEUPCTR            = 12,
            POSILANIFTP = 14
        };
    }

    /// <summary>
    /// Declared at namespace level, outside Enums, so it is used as MODBUS_RW rather than
    /// Enums.MODBUS_RW. READWRITE (3) equals READ | WRITE numerically, so HasFlag(READ) is true for
    /// both READ and READWRITE.
    /// </summary>
    public enum MODBUS_RW : int
    {
        None = 0,
        READ = 1,
        WRITE = 2,
        READWRITE = 3
    }

    /// <summary>
    /// Also declared at namespace level. Its members are numbered 0 to 3 in declaration order.
    /// </summary>
    public enum MODDEJCELOUZNACKUPROMENNYCH : int
    {
        ZNACKU = 0,
        ZNACKU_PORADI = 1,
        ZNACKU_PORADI_KONCOVKA = 2,
        ZNACKU_PORADI_KONCOVKA_VSTUP = 3
    }
}
