using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core
{
    /// <summary>
    /// Holds the protocol and device codes as nested enums, plus two extension helpers. Each enum's
    /// numeric values are sent to or read from devices, so a member must never be renumbered or
    /// reordered.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// True when value equals any of the listed items, compared with object.Equals so a null
        /// value matches a null item. An empty list always gives false. Example: 3.In(1, 2, 3) is
        /// true.
        /// </summary>
        public static bool In<T>(this T value, params T[] input)
        {
            // object.Equals is used instead of == because == cannot be applied to an unconstrained
            // T.
            return input.Any(c => object.Equals(c, value));
        }
        /// <summary>
        /// Copies up to length elements starting at offset. It never throws on a range past the
        /// end: { 1, 2, 3 }.SubArray(2, 5) gives { 3 }, and an offset beyond the end gives an empty
        /// array. A negative offset or length behaves like zero, and a null array throws.
        /// </summary>
        public static T[] SubArray<T>(this T[] array, int offset, int length)
        {
            return array.Skip(offset).Take(length).ToArray();
        }


        /// <summary>
        /// Archive codes. They are not contiguous: 224, 251 to 253 and 255 lie outside the 0 to 15
        /// run, so no code may assume a dense range or size an array from the member count.
        /// </summary>
        public enum ARCHIVETYPE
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
            ARCHIVUNIEVENT = 14,
            ARCHIVUNIEVENTMTR = 15,
            ARCHIVINVESTIGATIVNY = 251,
            ARCHIVDIAGNOSTIKYTOVARNI = 252,
            ARCHIVCTR = 253,
            ARCHIVCTRSMS = 224,
            OKAMZITEHODNOTY = 255,
            denni = ARCHIVDENNI, mesicni = ARCHIVMESICNI
        }

        //Battery type
        public enum BATT_TYPE
        {
            ZADNY = 0,
            SAFT = 1,
            EVE = 2,
            EVE_UDP = 3,
            Vitz = 4,
            // NONE and NOTSET are added here; NOTSET's value is a project-local choice
            NONE = ZADNY, NOTSET = 0xFF
        }

        /// <summary>
        /// RS232 and IDOM share the value 3. Converting 3 back to a name returns only one of them,
        /// so compare numeric values instead of ToString results.
        /// </summary>
        public enum BitControl_Modem
        {
            Zadny = 0,
            Modem1 = 1,
            Modem2 = 2,
            RS232 = 3,
            IDOM = 3
        }

        public enum DATCOM_ID
        {
            IDArchivTeplota = 0x01,
            IDArchivTlak1 = 0x02,
            IDArchivTlak2 = 0x03,
            IDArchivPocitadlo1 = 0x04,
            IDArchivPocitadlo2 = 0x05,
            IDArchivPrutok1 = 0x06,
            IDArchivPrutok2 = 0x07,
            IDArchivBinar = 0x08,
            IDArchivRychlyTlak1 = 0x09,
            IDArchivRychlyTlak2 = 0x0A,
            IDArchivStatusovy = 0x0B,
            IDArchivRozdil1Norm = 0x0C,
            IDArchivRozdil2Norm = 0x0D
        }

        //diagnostic mode type
        public enum DIAGNOSTIC_MODE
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
            ARCHIV_MEMORY = 19,
            CAS_DISPLAY = CAS_DISPLEJ
        }

        /// <summary>
        /// Values run 0 to 31 in declaration order. Inserting a member shifts every later code.
        /// </summary>
        public enum DIAGNOSTIC_MODE_E3
        {
            HODNOTA_BATPRISTROJ = 0,
            HODNOTA_BATINTMODEM,
            HODNOTA_NAPSYST,
            CAS_BATPRISTROJ,
            POCET_VYPADEKEXT,
            POCET_VYMENABATEVC,
            CAS_BATINTMODEM,
            POCET_MODEMVYPADEKEXT,
            POCET_VYMENABATMODEM,
            CAS_BATZAL,
            POCET_OPUSTENIBACKUP,
            POCET_RSTPRISTROJE,
            POCET_RSTUZIVATEL,
            CAS_DISPSVITI,
            CAS_NADPROUD,
            POCET_INTBUS,
            CAS_KOMUNPRISTROJ,
            POCET_GPRSPRIPOJENI,
            POCET_GPRSCHYBAPRIP,
            POCET_TCPPRENESENODAT,
            CAS_INTMODEM,
            POCET_INTMODEM,
            POSLCHYBA_MODEM1,
            POSLCHYBA_MODEM2,
            POCET_KLAVRUSENI,
            POCET_KLAVSTISK,
            POCET_CRCPOCITADEL,
            POCET_RESETARCHIV,
            POCET_CHYBAFLASH,
            POCET_CRCTABULEK,
            POCET_RESETARCHIVNAST,
            POCET_ULOZENI_PAR,
            // the members below and their values (32 on, HODNOTA_CONT3 = 33 as the last of 34 slots) are a project-local choice
            HODNOTA_VIRTUALBAT, HODNOTA_CONT3, HODNOTA_IODETEKT, HODNOTA_NAPNABWIEGAND, HODNOTA_BATPRISTROJ_ZARIZENI,
            HODNOTA_SERTXD_FIRST, HODNOTA_SERRXD_SECOND, MEAN_SPEED, ACCUMULATED_ACT_FLOW, ACCUMULATED_FORW_FLOW
        }

        //Diagnostic mode error
        public enum DIAGNOSTIC_STATUS
        {
            Status = 0,
            Alarm,
            Call
        }

        //Diagnostic code
        public enum DIAG_STATE
        {
            St_CRCPROG = 0, //firmware CRC fault
            St_CRCLOAD = 1, //loader CRC fault
            St_CRCPARAM = 2, //parameters CRC error
            St_MEMORYERROR = 3, //memory error outside RAM, error quotas damage
            St_RAM = 3, //RAM error outside RAM test
            St_FLASH2 = 4, //memory flash error in external flash second time, memory image is damaged
            St_CLOC_SYNC = 4,
            St_SETUPFULL = 5, //full archives set error - only compression point setting was saved exceeding 32-byte buffer capacity
            St_CIDLO = 6, //cipher key error
            St_CIDLOKOMUNIK = 7, //cipher key was required but not delivered by the control device
            St_CIDLOERR = 8, //No key is stored in 3 wrongly set attempts
            St_BATLOW = 9, //Low battery voltage
            St_TABLE = 10, //compressibility tables is damaged, a backup restores data by default
            St_CIDLOWARN = 11, //deactivation of parameters coding - 3 wrongly set attempts causing pass temporary switching only
            St_BATMODEMLOW = 12, //Low voltage internal modem battery
            St_BATCOUNT = 12, //Low voltage internal modem battery
            St_BATEEPROM = 13, //A metrological parameters memory backup was not succeed
            St_BATCOMMUNICATION = 13, //Metrological parameters CRC fault
            St_OVERCURANY = 14,
            St_OVERCUR = 14, //Short-circuit detection regardless of power supply source
            St_BATMODEMKAPAC = 15, //Low capacity of internal modem battery exceeding 10%
            St_OVERCURCON = 15, //Exceeding over setting power supply
            St_POWERERR = 16, //Power failure exceeding specific power supply limits
            St_COMPRES = 17, //error in compression point - a setting was not succeed, or it has been damaged
            St_BATMODEMCOMMUN = 18, //Internal modem communication error
            St_CRCBAT = 18, //An CRC error during long time battery (10 min) backup run
            St_BaterieOdpojena = 19, //Disconnected battery from metrological part of counter
            St_STOPMOD = 19,
            St_ENCODERERR = 20, //slot 2 MD error
            St_OVERCURDEV = 20, //Doesnt support detecting on this device
            St_SETUPCROWDED = 21, //compression point settings will raise test status of saving less than 32B
            St_CRCMETROLOG = 22, //An CRC error during long time battery (10 min) backup run
            St_CRCTABLE = 23, //compList.o.c file CRC fault, backup was restored
            St_TAMPER1 = 24, //dismantle detection 1
            St_TAMPER2 = 25, //dismantle detection 2
            St_FRAM = 26, //Memory FRAM error
            St_FLASH = 27, //Memory SPI Flash error
            St_COMMSTATUS = 28, //Communication Status
            St_USER_COVER = 29,
            St_NOT_CONFIGURED = 30, //Procesor was't configured
            St_MAINTENANCE = 31, //Maintenance

            St_Pressure1MinLimit = 32,
            St_Pressure1MaxLimit = 33,
            St_Pressure1Min = 34,
            St_Pressure1Max = 35,
            St_Pressure1Failure = 36,
            St_Temperature1MinLimit = 37,
            St_Temperature1MaxLimit = 38,
            St_Temperature1Min = 39,
            St_Temperature1Max = 40,
            St_Temperature1Failure = 41,
            St_Flow1Min = 42,
            St_Flow1Max = 43,
            St_StandardFlow1Min = 44,
            St_StandardFlow1Max = 45,
            /// <summary>
            /// From 46 upward, pairs of names share a value. ToString on such a value yields only
            /// one of them, so look values up numerically.
            /// </summary>
            St_ChybaBarSnimace = 46,    // fault of barometric(atmospheric) transducer
            St_Conversion1Min = 46,
            St_ChybaRozdiluObjemu = 47, // a difference of volumes(Ve-Vm)/Vm >= nastavitelná mez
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


        //error code in component Standart_Aplication_Layer_PDU

        public enum DLMS_ErrorCode
        {
            K_SUCCESS = 0x00,                   // No Error occurred.
            HARDWARE_FAULT = 0x01,              // The requested service is not executed due to a fault in the equipment.
            TEMPORARY_FAILURE = 0x02,           // The requested service is not executed due to some temporary failure
            READ_WRITE_DENIED = 0x03,           // The requested service is not executed due to an inadequate access mode (the read/write or unconfirmed write service is not activated for the object or attribute concerned).
            OBJECT_UNDEFINED = 0x04,            // The requested service or method is not executed due to the fact that the object, class or instance concerned cannot be addressed.
            OBJECT_CLASS_INCONSISTENT = 0x09,   // The requested service or method is not executed due to the fact that the inconsistency of the object's class or class identifications.
            OBJECT_UNAVAILABLE = 0x0B,          // The requested service is not executed due to the fact that the required object is unavailable at the moment.
            TYPE_UNMATCHED = 0x0C,              // Service execution is abandoned because of the data type(s) inconsistency
            SCOPE_OF_ACCESS_VIOLATED = 0x0D,    // The service is not executed because the requested amount of data does not include the whole element (or the whole OCTET STRING when OCTET STRING access feature is used).
            DATA_BLOCK_UNAVAILABLE = 0x0E,      // The requested DataBlock is not available anymore, because it has been cleared.
            LONG_GET_ABORTED = 0x0F,            // A service is aborted due to a service parameter inconsistency.
            NO_LONG_GET_IN_PROGRESS = 0x10,     // A service is aborted because there is not an ongoing service which could be continued.
            LONG_SET_ABORTED = 0x11,            // A service is aborted due to a service parameter inconsistency.
            NO_LONG_SET_IN_PROGRESS = 0x12,     // A service is aborted because there is not an ongoing service which could be continued.
            DATA_BLOCK_NUMBER_INVALID = 0x13,   // The requested DataBlock is not available anymore, because it has been cleared.

            /*Error codes for Get_Block service*/
            GBT_SUCCESS = 0x14,                 // SUCCESS codes are explicit Data Block number accept positive confirm.
            /// <summary>
            /// Codes 0x14 and 0x15 lie above the standard data-access range and are specific to
            /// block transfer and decoding in this code base.
            /// </summary>
            ASN_OVERFLOW = 0x15,                // Fail to decode pdu message due to ASN.1 overflow.

            /// <summary>
            /// 0xFA is the catch-all for any reason not listed above.
            /// </summary>
            OTHER_REASON = 0xFA
        }

        public enum DLMS_KEY
        {
            FACTORY,
            GUARANTOR,
            INSTALLER,
            MANAGEMENT  //management keys
        }
        /// <summary>
        /// Vypnute, Vsechno and ArchAttrib are fixed at 0, 1 and 2 and exchanged as numbers.
        /// </summary>
        public enum DSFG_Rezim
        {
            Vypnute=0,Vsechno=1,ArchAttrib=2
        }
        public enum DSFG_TypPodpisu
        {
            RIPEMD160=0,SHA256=1
        }
        public enum DT_Type
        {
            All = 0,
            Time = 1,
            ConstParam = 2,
            Param = 3,
            Archive = 4,
            Status = 5,
            ActualValues = 6,
            Modem = 7,
            IdentifSW = 8,
            CompressPoint = 9,
            Keyboard = 10,
            Modul = 11,
            RamModul = 12,
            Password = 13,
            VyrobniInfo = 14,
            VyrobniInfoPartner = 15,
            PasswordKey = 16,
            IniFile = 17,
        }
        public enum EDTFormatKoef
        {
            Format3x3 = 0,
            Format4x2 = 1,
            Format4x4_17 = 2,
            Format4x4 = 3,
            FormatMEAS = 4,
            Format4x0 = 5,
            Format4x2Tepl = 6,
            Format4x4_17P = 7,
            Format4x4_17T = 8,
            Format2x5_Pt1000 = 9
        }
        public enum EDTRezimPoZap
        {
            Neaktivni = 0,
            Mereni = 1
        }
        public enum EDTSnimac
        {
            Zadny = 0, TlakAbs = 1, TlakRel = 2, TlakDifAbs = 3, TlakDifRel = 4, KombiTlakTepl = 5, Teplota = 16, TeplotaPt1000 = 17
        }


        /// <summary>
        /// Bit flags in a 16-bit status word. Several may be set at once, so test with a mask
        /// instead of equality. Bit 0x0400 and bits 0x0010 to 0x0100 have no name.
        /// </summary>
        public enum EDTStatus
        {
            ChEeprom = 0x8000, ChSenzoru = 0x4000, MimoRozah = 0x2000, ChCasovani = 0x1000, MimoRozsahK2 = 0x0200,
            Preteceni = 0x0800, KontMereni = 0x0008, MerStart = 0x0004, Zaznam = 0x0002, MerProbiha = 0x0001

        }

        /// <summary>
        /// X = 0 and N = 0xFF sit at the two ends of the byte range, around the ranges 1 to 3.
        /// </summary>
        public enum EDTTeplotaOkoli
        {
            X = 0, T25_70 = 1, T40_70 = 2, T40_85 = 3, N = 0xFF
        }
        /// <summary>
        /// X = 0 and N = 0xFF bracket the classes 1 to 4, matching the layout of EDTTeplotaOkoli.
        /// </summary>
        public enum EDTTrida
        {
            X = 0, A_plus = 1, A = 2, B = 3, C = 4, N = 0xFF
        }
        public enum FA_BILL 
        {
            GENERIC = 0,  
            VENDOR,
            CONTRACT,
            TRANSFER,
            DISTRIBUTOR,
            PERIODIC,
            NEWSCHEDULE,
            FORCEDEOB,
            PERCHANGE,
            BATALARM
        }
        public enum FORMATDST
        {
            DMY = 0,
            MDY,
            YMD,
        }
        public enum HodDenSpotreba
        {
            ZADNA = 0,
            MINIMUM = 1,
            MAXIMUM = 2,
            HODINOVA = 3,
            DENNI = 4,
        }

        /// <summary>
        /// Numbering starts at 1, not 0, so 0 is not a valid group and the later members follow
        /// from 0x02 in order.
        /// </summary>
        public enum ID_Group
        {
            ID_RAM = 0x01,
            ID_EepromTlakTeplotaPico,
            ID_EepromTlak,
            ID_EepromTeplota,
            ID_FlashBaromTlak,
            ID_FlashEncoderGWF,
            ID_FlashKorekcniCitac1,
            ID_FlashKorekcniCitac2,
            ID_AnalogFlashProud1,
            ID_AnalogFlashProud2,
            ID_AnalogFlashProud3,
            ID_AnalogFlashProud4,
            ID_VerzeFW_Klavesnice,
            ID_KonfiguraceModulu,
            ID_RAM_IB0,
            ID_RAM_IB1,
            ID_RAM_SLOT1,
            ID_RAM_SLOT2,
            ID_FlashTeplotaPico // added; its value (0x13) is a project-local choice
        }

        //Identifikacion which modem use for remote communication
        public enum KANALMODEM
        {
            None,
            Modem1,
            Modem2
        }

        /// <summary>
        /// OK through SQRT take 0 to 9. The next block restarts at 0x5F, so RAM is 0x5F and
        /// COMPRESSIBILITY is 0x63.
        /// </summary>
        public enum KOMP_Error_def
        {
            KOMP_ERROR_OK = 0,
            KOMP_ERROR_PROHIBIT,
            KOMP_ERROR_INVALID_VIRGS,
            KOMP_ERROR_CONFLICT_VALUE,
            KOMP_ERROR_ROOT_BOUNDED,
            KOMP_ERROR_CONVERGENCE,
            KOMP_ERROR_LIMITS,
            KOMP_ERROR_MAX_ITERATION,
            KOMP_ERROR_TB_OUT_RANGE,
            KOMP_ERROR_SQRT,
            KOMP_ERROR_RAM = 0x5F,
            KOMP_ERROR_AGA8_92_OVERFULL,
            KOMP_ERROR_PRESS_TEMP,
            KOMP_ERROR_COMPUTE,
            KOMP_ERROR_COMPRESSIBILITY,
        }

        //komunix chanel type
        public enum KOMUNIKACNIKANAL
        {
            None,
            SMS,
            GPRS,
            GSM,
            Ping,
            UDP
        }
        /// <summary>
        /// No explicit values, so each entry's number is its position. Inserting or reordering
        /// changes the number of every later entry.
        /// </summary>
        public enum MENU
        {
            Separator,
            System,
            Pristroj,
            Zarizeni,
            Pridat,
            Odstranit,
            MerenaVelicina,
            VystupniVelicina,
            InterniVelicina,
            PocitanaVelicina,
            StatistickaVelicina,
            Parametrizace,
            Analog,
            BinarStavovy,
            Citac,
            Prutok,
            Tlak,
            Teplota,
            BarTlak,
            IntTeplota,
            NapetiBaterie,
            KapacitaBaterie,
            NapetiNapajeci,
            Current4_20,
            GSMPower,
            NapetiBaterieModemu,
            KapacitaBaterieModemu,
            NapetiAkumulatoru,
            KapacitaAkumulatoru,
            NapetiNabijece,
            ExterniNapajeni,
            VybityAkumulator,
            Baterie,
            NapajeniModemuVstup,
            ExtNapajeniModemuVstup,
            Zatez,
            Nabijeni,
            OtevreniVika,
            KontaktNaruseni,
            Spinac1,
            Spinac2,
            IRhlavice,
            KodVstupuKeyboard,
            KodVstupuIButton,
            AnalogVystupni,
            BinarVystupni,
            ImpulsVystupni,
            NapajeniModemuVystup,
            DigitalOutputForCL1,
            AnalogInterni,
            AnalogInterniDouble,
            BinarInterni,
            CitacInterni,
            Timer,
            CitacPrep,
            CitacPrepNahr,
            CitacNahr,
            CitacKor,
            Energie,
            EnergieNahr,
            CitacRozdil,
            CitacPrepRozdil,
            CitacTarif,
            CitacPrepTarif,
            PrutokKor,
            PrutokPrep,
            PrutokPrepUNI,
            KoefPrep,
            Kompres,
            KompresZ,
            KompresZb,
            Vyhrevnost,
            Hustota,
            ChybaZarizeni,
            SumaAlarmu,
            SumaVolani,
            Diagnostika,
            Setpoint,
            KontrolaVstupu,
            Rovnice,
            Okno,
            OknoTarif,
            AnalogStat,
            CitacStat,
            CitacPrepStat,
            PrutokStat,
            RychlyArchiv,
            MapaModbus,
            QuickButtonMapa,
            VolaniMapa,
            FTPklient,
            HTTPklient,
            CyvazaKlient,
            DSFGKlient,
            DLMSServer,
            SMSCTR,
            SMSTXT,
            SynchrCasu,
            Modem,
            Separ = Separator
        };


        public enum MODBUSZARIZENISLOT
        {
            IB0,
            IB1,
            SLOT1,
            SLOT2
        }

        //modbus special request with sub_code
        public enum MODBUS_CODE
        {
            RESET = 0,
            WRITEEEPROM,
            READEEPROM,
            STOPMEASURE,
            SINGLEMEASURE,
            UNLOCKUSER = 0x10,
            UNLOCKSERVICE,
            UNLOCKFACTORY,
            CHANGEUSERPASSWORD = 0x18,
            CHANGESERVICEPASSWORD = 0x19,
            CLEARDATA = 0x24,
            CLEARDAY = 0x25,
            CLEARMONTH = 0x26,
            CLEAREXTREM = 0x27,
            CLEARBINAR = 0x28,
            INITSTATUS = 0x29,
            STARTTEST = 0x2A,
            CHANGEENCODER = 0x2E,
            FTPKLIENT = 0x31,
            CLRARCHBLOCK = 0x3A,
            CHANGEENCODER2 = 0x39
        }

        //MODBUS Error code
        public enum MODBUS_ERROR
        {
            /* ERROR CODE FROM MODBUS PROTOCOL */
            Ileg = 0x00,        /*Tuna sluzba nedefinovana*/
            IlegFunc = 0x01,    /*Spatny kod funkce*/
            IlegDataAdr = 0x02, /*Spatna adresa*/
            IlegDataVal = 0x03, /*Spatna hodnota*/
            IlegSlaveFail = 0x04,/*Zarizeni nereaguje - HW kanal*/
            IlegDevBusy = 0x06
        }

        //function code
        public enum MODBUS_FUNCT
        {
            READ_COIL = 0x01,
            READ_INPUT,
            READ_HOLD_REG,
            READ_INPUT_REG,
            FORCE_COIL,
            FORCE_MULTI_COILS = 0x0F,
            WRITE_REGISTER,
            SERVER_ID,
            READ_FILE_REC = 0x14,
            NEW_ADDRESS = 0x48,
            TUNEL = 0x53
        }


        //type of readning or writting
        public enum MODBUS_RW
        {
            None,
            READ,
            WRITE,
            READWRITE
        }

        public enum MODEM_ERROR
        {
            /// <summary>
            /// Values count from 0 in listed order, so ERROR_RESPONSE is 20.
            /// </summary>
            OK = 0, NO_RESPONSE, PIN_REQUIRED, PIN_ERROR, PUK_REQUIRED, SIM_NOT_INSERTED,
            NETWORK_SEARCH, NOT_REGISTERED, REGISTRATION_DENIED, REGISTRATION_UNKNOWN, LOW_CSQ,
            INIT_COMMAND_ERROR, NO_CARRIER, GPRS_LCP_ERROR, GPRS_PAP_ERROR, GPRS_CHAP_ERROR,
            GPRS_IPCP_ERROR, GPRS_TCP_CONNECTION_ERROR, GPRS_TCP_CLIENT_CONNECTION_ERROR, SMS_SEND_ERROR,
            ERROR_RESPONSE
        }


        //password level
        public enum MOD_PASSWORD
        {
            MOD_ZADNY,
            MOD_HESLO_CTENI,
            MOD_HESLO_ZAPIS,
            MOD_HESLO_ZAPIS_KODOVAT
        }

        //Attempt to erase archive
        public enum NULOVANI
        {
            OK = 0,
            STRUKTURA,
            DELKA
        }

        //OEM Version of program
        public enum OEM_Version
        {
            PELMELIO = 0,
            CYDELIO,
            EVRENO,
            CPL,
            RMG,
            MIDAFEN,
            PAKISTAN_READER,
            PAKISTAN_SETUP,
            NORMEVEX,
            FMG,
            BRILELIO,
            MECI,
            PELMELIO_BEZ_CZ,
            PRIRELIO,
            CYVAZA,
            WELRAREN,
            GALRIVAN,
            SELVITOR,
            DRESSER,
            // names the DataFabric OEM lists give these values
            MIRINO = RMG,
            METREG = PRIRELIO,
            BRAVATEC = CPL, ZALVITIA = FMG, RALTENIX = MECI
        }
        /// <summary>
        /// Holds one entry for every OEM_Version member from 0 to 16. A new OEM_Version member
        /// needs an entry here too, or the indexer throws KeyNotFoundException for it.
        /// </summary>
        public static Dictionary<OEM_Version, bool> OEMKombinaceProgramPristroj = new Dictionary<OEM_Version, bool>() { 
            {OEM_Version.PELMELIO, false},
            {OEM_Version.CYDELIO, false},
            {OEM_Version.EVRENO, false},
            {OEM_Version.BRAVATEC, false},
            {OEM_Version.MIRINO, true},
            {OEM_Version.MIDAFEN, false},
            {OEM_Version.PAKISTAN_READER, true},
            {OEM_Version.PAKISTAN_SETUP, true},
            {OEM_Version.NORMEVEX, false},
            {OEM_Version.ZALVITIA, true},
            {OEM_Version.BRILELIO, false},
            {OEM_Version.RALTENIX, false},
            {OEM_Version.PELMELIO_BEZ_CZ, false},
            {OEM_Version.PRIRELIO, false},
            {OEM_Version.CYVAZA, true},
            {OEM_Version.WELRAREN, false},
            {OEM_Version.GALRIVAN, true}
        };

        //how window will be report
        public enum OKNO_AKCE
        {
            VOLANI,
            ON_OFF
        }

        //how often the window check its values
        public enum OKNO_PERIOD
        {
            Hourly,
            Daily,
            Weekly,
            Monthly,
            UserDefinedDay,
            UserDefinedMonth
        }


        public enum PARITY
        {
            None = 0,
            Even = 1,
            Odd = 2,
            Mark = 3,
            Space = 4
        }

        public enum PREPINAC
        {
            OCHRANAZADNA,     //enable metrological
            OCHRANACASTECNA,  //enable metrological and switch ON / OFF, switch on / off sensor test
            OCHRANAUPLNA      //enable metrological, switching test and systematic error
        }

        public enum PREPOCETPODLENORMY
        {
            PREPOCETKONST,
            PREPOCETAGANX19,
            PREPOCETSGERG,
            PREPOCETAGANX19MOD,
            PREPOCETAGA8G1,
            PREPOCETAGA8G2,
            PREPOCETAGA8_92DC,
            PREPOCETGOSTNX19MOD,
            PREPOCET_GOST_30319_2,
            PREPOCET_GOST_30319_3,
            PREPOCET_SGERGmodH2,
            NONE = 0xFF // added; its value is a project-local choice
        }

        //used communitacion protocols
        public enum PROTOCOLS
        {
            PELMELIO,
            QMD,
            RDS,
            MODBUS,
            DMBRADIO,
            DMB,
            DETEKOVAT,
            TRANSPARENTNI,
            SNAM,
            DLMS,
            DLMS_IR,
            M900,
            CTR,
            MODBUS_IGD,
            MODBUS_TCP,
            GAZ_MODEM,
            DSFG,
            CTR_EN,
            ELGAS = PELMELIO, // the name DataFabric's PROTOCOLS gives the value 0
            NONE = 0xFF // added; its value is a project-local choice
        }



        //Modbus ID of input variable
        public enum PRVEKMAPY_MOD
        {
            ACTUAL = 0,
            ARCH_DATA,
            ARCH_BIN,
            ARCH_DAILY,
            ARCH_MONTHLY,
            ARCH_BINSTATUS,
            ARCH_STATUS
        }

        public enum REGIONDST
        {
            DST_NEAKCEPTOVAT = 0,
            DST_EVROPA,
            DST_US
        }

        public enum REGIONPOUZITI
        {
            CMI = 0,
            NMI,
            CMI_MID,
            VNIMS,
            Generic,
            SMU,
            CMI_MID_PTB,
            PTB,
            MID_IT,
            // added; their values are a project-local choice
            NONE = 0xFF, STANDARD = 0xFE
        }

        //used for FW downloading
        public enum REMOTE_DOWNLOAD
        {
            IMAGE_CMD_WRITEBLOCK = 1,
            IMAGE_CMD_VERIFY,
            IMAGE_CMD_ACTIVATE,
            IMAGE_CMD_READSTATUS
        }

        //in which mode is device
        public enum Rezim
        {
            NEKONFIG,
            NORMAL,
            UDRZBA
        }

        //archive interval
        public enum Rozdil
        {
            DATOVY,
            MESICNI,
            DENNI,
            NEZNAMY
        }

        //type of invalid setting table
        public enum SETUPARCHIVE
        {
            NONNE,
            NAST_NEMETROLOGICKE,
            NAST_METROLOGICKE_VYCET,
            NAST_TOVARNI,
            NAST_NEOPRAVNENA_ZMENA,
            NAST_CASU,
            NAST_HESLO_CTENI,
            NAST_HESLO_ZAPIS,
            NAST_CITAC,
            NAST_CITACPREP,
            NAST_NUL_ARCHIVU,
            NAST_DOWNLOADCPU,
            NAST_DOWNLOADMSP,
            NAST_CASU_EXT_PROT,
            NAST_SETPOINTU_EXT_PROT,
            NAST_HESLO_KLAVESNICE,
            NAST_NEMETROLOG_VYCET,
            NAST_NOVE_NEMETROLOGICKE,
            NAST_NOVE_METROLOGICKE_VYCET,
            NAST_NOVE_TOVARNI,
            NAST_NOVE_NEOPRAVNENA_ZMENA,
            NAST_NOVE_CASU,
            NAST_NOVE_HESLO_CTENI,
            NAST_NOVE_HESLO_ZAPIS,
            NAST_NOVE_CITAC,
            NAST_NOVE_CITACPREP,
            NAST_NOVE_NUL_ARCHIVU,
            NAST_NOVE_DOWNLOADCPU,
            NAST_NOVE_DOWNLOADMSP,
            NAST_NOVE_CASU_EXT_PROT,
            NAST_NOVE_SETPOINTU_EXT_PROT,
            NAST_NOVE_HESLO_KLAVESNICE,
            NAST_NOVE_NEMETROLOG_VYCET,
            NAST_INIT_REMOTE_DOWNLOADCPU,
            NAST_VERIFI_FW_OK,
            NAST_VERIFI_FW_ERROR,
            NAST_ACTIVACE_FW_OK,
            NAST_ACTIVACE_FW_ERROR,
            NAST_ACTIVACE_TARIF_ARCH,
            NAST_NEUSPESNE_NASTAVENI_CASU,
            NAST_DUVOD_ZAZNAMU_FAKT_ARCH,
            NAST_KRYPTOVACI_KLICE,
            NAST_VYMENA_ENKODERU_ZACATEK,
            NAST_VYMENA_ENKODERU_KONEC,
            NAST_ZAPIS_KOREKCE_PLYNOMERU,
            NAST_ZAPIS_KOREKCE_TLAKU,
            NAST_ZAPIS_KOREKCE_TEPLOTY,


            NAST_AKTIVACE_DEFAULT,
            NAST_PLOMBA_AKTIV_DEAKTIV,
            NAST_ZMENA_REZIMU,
            NAST_ZMENA_HESEL,
            NAST_RESET_ARCHIVU_NASTAVENI,
            NAST_VYMENA_BATERIE,
            NAST_KRYPTOVACI_KLICE_OBJEMY,
            NAST_OBNOVA_ARCHIVU,
            NAST_PRIPOJENI_BATERIE,
            NAST_DOWNLOAD_HF,
            NAST_ZAPIS_KOREKCE_HF,
            NAST_NOVE_CASU_TIME_SERVER,
            NAST_DOWNLOAD_INDEXER,
            NAST_DOWNLOAD_SCR3,
            NAST_DOWNLOAD_NAMUR3,
            NAST_DOWNLOAD_KLAVESNICE,
            NAST_DOWNLOAD_EXT1,
            NAST_ZAPIS_KOREKCE_NAMUR3,
            NAST_ZAPIS_KOREKCE_EXT1,
            NAST_DOWNLOAD_AI,
            NAST_DOWNLOAD_AO,
            NAST_DOWNLOAD_SRM,
            NAST_VYMENA_ENKODERU2_ZACATEK,
            NAST_VYMENA_ENKODERU2_KONEC,
            NAST_DOWNLOAD_TMR,
            NAST_ZAPIS_KOREKCE_TMR,
            NAST_VYMENA_BATERIE_MODEMU,
            NAST_DSFG_GENEROVANI_KLICU,
            NAST_DSFG_RESET_KLICU,
            NAST_DSFG_RESET_PRISTUP_DAT,            
            NAST_HLAVICE_PRILOZENA,       
            NAST_DLMS_INICIALIZACE,       
            NAST_DOWNLOAD_EXT2,
            NAST_KRYPTOVACI_KLIC_INFO_OBJEMY,
            NAST_UDALOST_OBJEMY,
            NAST_NOVE_CASU_OBJEMY,
            NAST_NOVE_CASU_EXT_PROT_OBJEMY,
            NAST_NOVE_CASU_TIME_SERVER_OBJEMY,
            NAST_INIT_REMOTE_DOWNLOADCPU_OBJEMY,
            NAST_ACTIVACE_FW_ERROR_OBJEMY,
            NAST_NOVE_DOWNLOADCPU_OBJEMY,
        }

        /// <summary>
        /// Single-bit masks for signal lines, meant to be combined with bitwise OR.
        /// </summary>
        public enum SIGNAL_55
        {
            no_signal = 0,
            PWR_IB = 1,
            DREN_IB = 2,
            ZAP_RS = 4,
            UART = 8,
            PROG1 = 0x10,
            PROG2 = 0x20,
            PROG_RST = 0x40,
            PROG_TCK = 0x80,
            DISP_LED = 256,
            modem_ON = 0x200,
            SLEEP_MODE_DTR_OFF = 0x400
        }


        /// <summary>
        /// Not all single bits: DO1_DO2_ZAP_MOD (10240) is ZAP_DISP (2048) OR DISP_LED (8192), and
        /// LEUARTO_TXD_ZAP_LORA and GOPIO_ZAP share 32768. Test bits with a mask.
        /// </summary>
        public enum SIGNAL_55_PICO
        {
            no_signal = 0,
            DISP_LED = 8192,
            ZAP_DISP = 2048,
            BACKLIT = 256,
            VCC_GSM = 512,
            DO1_DO2_ZAP_MOD = 10240,
            LEUARTO_TXD_ZAP_LORA = 32768,
            ON_OFF_LOGOUT_SLEEP_TXD = 16384,
            GOPIO_ZAP = 32768
        }

        /// <summary>
        /// Single-bit masks 1 to 0x100 that may be combined.
        /// </summary>
        public enum SIGNAL_PICO 
        {
            no_signal = 0,
            MTRL = 1,
            SERV = 2,
            VIKO = 4,
            SABOTAZ = 8,
            LOGOUT = 16,  //canle 6
            RXD = 0x20,  //canle 5
            S4 = 64, //kanal 7
            S3 = 128, //kanal 8
            RXD_LoRa = 0x100
        }

        public enum STATUS_REMOTE_DOWNLOAD
        {
            IMAGE_NOT_INITIALIZED = 0,
            IMAGE_INIT = 1,
            IMAGE_VERIFY_INIT = 2,
            IMAGE_VERIFY_SUCCESS = 3,
            IMAGE_VERIFY_FAILED = 4,
            IMAGE_ACTIVATE_INIT = 5,
            IMAGE_ACTIVATE_SUCCESS = 6,
            IMAGE_ACTIVATE_FAILED = 7,
            IMAGE_SUCCESS = 8,
            IMAGE_FAILURE = 9
        }

        /// <summary>
        /// Bit masks up to 65536, which is bit 16, so the combined state needs more than 16 bits.
        /// </summary>
        public enum STAV_ELCOR3
        {
            no_signal = 0,
            MTRL = 1,
            SERV = 2,
            VIKO = 4,    //kanal 4 - VIKO LCD display occlusion
            MKRYT = 8,   //kanal 5 - Dismantle detection
            LOGOUT = 16,  //canle 6
            RXD = 32,  //canle 5
            IB_INT = 64, //kanal 7
            INT_CPU = 128, //kanal 8
            EXT_PWR_M = 256, //kanal 10
            GPIO1 = 512,
            GPIO2 = 1024,
            GPIO3 = 2048,
            GPIO4 = 4096,
            GPIO5 = 8192,
            GPIO6 = 16384,
            INT_KLAV = 32768, //kanal 6 
            VCC_BACK = 65536, //kanal 12

        }

        //stop bits
        public enum STOP_BITS
        {
            None = 0,
            One = 1,
            Two = 2,
            OnePointFive = 3
        }

        public enum Spotreba
        {
            MAX, MIN, MINBEZNUL
        }

        /* GROUP OF COMMUNICATION */
        public enum TYP
        {
            ZADNY =0,
            SYSTEMDATCOMRTU,
            HWDATCOMRTU,
            SYSTEMELCOR2,
            HWELCOR2,
            SYSTEMDATCOM2,
            HWDATCOM2,
            DATCOM,
            ELCOR94,
            ELCOR2,
            DATCOM2,
            DATCOMRTU,
            SYSTEMSIO,
            HWSIO,
            SIO,
            SYSTEMDATCOMAMR2,
            HWDATCOMAMR2,
            DATCOMAMR2,
            uELCOR,
            SIP01,
            KONSTDATCOMRTU,
            KONSTELCOR2,
            KONSTDATCOM2,
            KONSTDATCOMK4,
            KONSTSIO,
            KONSTDATCOMAMR2,
            DIFTLAKELGAS,
            AI7A,
            STATISTIKA,
            VYPOCTY,       
            ANALOG,
            BINSTAV,
            CITAC,
            CITACPREP,
            PRUTOK,
            PRUTOKPREP,
            KOEFPREP,
            TLAKELGAS,   
            TEPLOTAELGAS,
            AI7,
            DIO8,
            AO2,
            UPS,
            CTECKAVSTUPU,
            DISPLAY,
            CITACNAHR,
            CITACPREPNAHR,
            KOMPRES,
            OKNO,
            CITACKOR,
            ANALOGVYSTUP,
            BINARVYSTUP,
            IMPULSVYSTUP,
            CITACDOUBLE,
            CITACNAHRDOUBLE,
            BINARINT,
            ANALOGINT,    
            CITACINT,
            ANALOGINTDOUBLE,
            DIAGNOSTIKA,
            ROVNICE,                //ELCOR Commands
            CHYBAZARIZENI,
            SUMAALARMU,
            KONTROLAVSTUPU,
            KODVSTUPU,
            TIMER,
            SUMAVOLANI,
            OKNOTARIF,
            CITACTARIF,
            CITACPREPTARIF,
            SETPOINT,
            RYCHLYARCHIV,
            CITACROZDIL,
            CITACPREPROZDIL,
            KOMPRES_Z,
            KOMPRES_ZB,
            VYHREVNOST,
            ENERGIE,
            ENERGIENAHR,
            CITACTARIFDOUBLE,
            ANALOGSTAT,
            CITACSTAT,
            CITACPREPSTAT,
            PRUTOKSTAT,
            ANALOGTIMESTAT,
            PRUTOKTIMESTAT,
            CITACSTATDOUBLE,
            PRUTOKKOR,
            FTPKLIENT,
            VOLANIMAPA,
            MODBUSMAPA,
            PRISTROJMODBUS,
            DRESSERMC2,
            ENCODER_SCR,
            PRISTROJOBECNY,
            QUICKBUTTONMAPA,
            ENCODER_HF,
            INDEXER,
            ENCODER_NAMUR3,
            ENCODER_SCR3,
            SYSTEMDATCOMK4,        //Datcom 2 protokol s prtova?m n-tic? 4 byty
            HWDATCOMK4,            //Datcom 2 protokol s prtova?m n-tic? 4 byty
            DATCOMK4,              //Datcom 2 protokol s prtova?m n-tic? 4 byty
            SYSTEMMELCOR2,
            HWMELCOR2,
            MELCOR2,
            KONSTMELCOR2,
            HWOPTIONMELCOR2,
            SYSTEMDATCOMAMR3,       //Datcom 2 protokol s prtova?m n-tic?, 9 byt.
            HWDATCOMAMR3,           //Datcom 2 protokol s prtova?m n-tic?, 9 byt.
            DATCOMAMR3,             //Datcom 2 protokol s prtova?m n-tic?, 9 byt.
            KONSTDATCOMAMR3,
            SYSTEMMAXELCOR2,
            HWMAXELCOR2,
            MAXELCOR2,
            KONSTMAXELCOR2,
            PRISTROJELGAS2,
            SYSTEMNANOELCOR,
            HWNANOELCOR,
            KONSTNANOELCOR,
            SYSTEMPICOELCOR,
            HWPICOELCOR,
            KONSTPICOELCOR,
            HWOPTION2,
            HTTPKLIENT,
            SMSCTRMAPA, 
            SMSTXTMAPA,
            SYNCHRCASU,
            SYSTEMNANOELCOR3,
            HWNANOELCOR3,
            KONSTNANOELCOR3,
            SYSTEMMELCOR3,
            HWMELCOR3,
            KONSTMELCOR3,
            SYSTEMLITEELCOR3,
            HWLITEELCOR3,
            KONSTLITEELCOR3,
            SYSTEMPICOELCOR3,
            HWPICOELCOR3,
            KONSTPICOELCOR3,
            EXT1,
            MODEM,
            SYSTEMPICODATCOM,
            HWPICODATCOM,
            KONSTPICODATCOM,
            ENCODER_NAMUR,
            CYVAZAKLIENT,
            AI_ELCOR3,
            AO_ELCOR3,
            SRM,
            TEPLOTA_4W,
            MODBUSMAPA_E3,
            TMR,
            DSFGKLIENT,
            KOMBICIDLOELGAS,
            EXT2,
            DLMSSERVER,
            HUSTOTA,
            SYSTEMULTRAPICOELCOR3,
            HWULTRAPICOELCOR3,
            KONSTULTRAPICOELCOR3,
            // the members below (161 on) and their values are a project-local choice
            KOMUNIKACE, COUNTCALCHALL, COUNTCALCHALLPREP, ENERGIEVSTUP, VIRTUALINT, CITACKORPREP, CITONTIMESCHEDULEACT, ARCHIVORLOGHEADERSTR,
            PRUTOKMOL, PRUTOKMOLPREP, CITACROZDILDOUBLE, OH2, ELREL_KONST, TER_KONST, INTERVALZAZNAMU, INTERVALMERENI, PALIVO, SYSTEMPARAM,
            ZERO, MINUTA, HODINA, DEN, MESIC, ROK, CITACINTLGAS, CITACINTELGAS, MVOLGAS, MVOELGAS, TLAKLGAS, TEPLOTALGAS, PRUTOKLGAS,
            PRUTOKELGAS, KOMPRESLGAS, KOMPRESELGAS, HUSTOTALGAS, HUSTOTAELGAS, HRIDLOUP, RTCDATCOM, TLAKDATCOM2, TLAKPREP, VSTUPDATCOM2,
            VSTUPPREP, NEZNAMY,
            /// <summary>
            /// HODNOTYCITACU and NEDEFINOVANY are both 0xFF and cannot be told apart after a cast.
            /// </summary>
            HODNOTYCITACU = 0xFF,
            NEDEFINOVANY = 0xFF,
            // "no type": ZjistiObsazeniCisel gives ZADNY where callers test NONE / NOT_ASSIGNED
            NONE = ZADNY, NOT_ASSIGNED = ZADNY, NenixTyp = ZADNY, UNDEFINED = NEDEFINOVANY
        }

        public enum TYPAUTHENTIC
        {
            None, PAP, CHAP
        }

        public enum TYPDIAGNOSTIKY
        {
            CONSTPARAM = 0,
            ACTUALVALUE,
            ARCHIVESTATUS64,
            ARCHIVESTATUS24,
            ARCHIVESTATUS64INVOICE,
            ARCHIVESTATUS24INVOICE,

        }

        //DLMS diagnostic profil
        public enum TYPDLMSDIAG
        {
            PELMELIO=0,
            MODBUS_UNI13,
            MODBUS_UNI14
        }

        //Communication error list
        public enum TYPEERRORCOMMUNICATION
        {
            NONE = 00, TEXT_INFORMATION = 01,BREAK = 02, TIMEOUTERROR=03, UNKNOWN_PROTOCOL=04, REFUSED_EXECUTE = 05, RECEIVED_YET_NO_EXECUTED=06, RECEIVED_REFUSED_TRANSMITTER=07, RECEIVED_REFUSED_FLASH=08, ERROR_TRANSMITTER=09,
            PASSWORD=10, PASSWORD_CPU_SWITCH=11, ERROR_ARCHIVE_SETUP=12, ERROR_SWITCH=13, ERROR_CRC_PARAMETERS=14, ERROR_CRC_UELCOR=15, MODBUS_PROBLEM=16, 
            BUFFER_BLOCKED=17, ERROR_VERIFY=18, ERROR_ACTIVATE=19, ERROR_SETUP_DATA=20, ERROR_SETUP_TIME=21, ERROR_COUNT_TABLE_COMPRESIBILTY=22, ERROR_DECRYPT=23, ERROR_AES_KEY=24, 
            ERROR_ENCRYPT_DOWNLOAD=25, ACTIVATE_STARTED=26, ERROR_AES_KEY_ERR=27, PARAMETERS_FOR_OTHER_DEVICE=28,DEVICE_TOO_OLD=29, DEVICE_TOO_NEW=30, VALUE_OVER_RANGE=31, 
            ERROR_CHECK_PARAMETERS=32, ERROR_SHORT_BUFFER_FOR_PACKET=33, ERROR_PRESSURE_TRANSMITTER=34, ERROR_PRESSURE_TEMPERATURE_TRANSMITTER=35, ERROR_PARAM_INIT=36, 
            HAVE_NOT_ACCSESS_AUTHORITY=37, BAD_FILE_FORMAT=38, NONAME_LOADER=39, FW_IS_NOT_FOR_THIS_DEVICE=40, FW_IS_NEWER_THEN_SW_PC=41, DOWNLOAD_FW_DENIED=42, 
            LOAD_FW_HW_IS_NEWER=43,LOAD_FW_HW_IS_OLDER=44, LOAD_FW_SW_IS_NEWER=45, LOAD_FW_SW_IS_OLDER=46, MODULE_WITH_ADDR_DOESNT_RESPONSE=47, MODULE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE=48, DEVICE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE=49, HAVE_NOT_ACCSESS_AUTHORITY_CHANGE_NUMBER_METROLOGICAL_MEASURANDS=50,
            RESET_ARCHIVES_TOO=51, ERROR_ENCODER_CONTINUE=52, ERROR_ANALOG_TRANSMITER_DOESNT_RESPONSE=53, ERROR_BAR_PRESS_TRANSMITER_DOESNT_RESPONSE =54, ERROR_READING_PAR_ANALOG_INPUT=55, ERROR_READING_CORRECTED_COUTER=56, ERROR_QMIN_LOW=57, 
            DEVICE_HAS_ANOTHER_SN=58, SUBSYSTEM_DOESNT_SUPPORT=59, METROLOGICAL_TRANSMITER_CHANGED=60, DIF_PRESS_DOESNT_SUPPORT=61, ANALOG_PRESS_TRANSMITER_CHANGED=62, ANALOG_TEMP_TRANSMITER_CHANGED=63, DEVICE_DOESNT_SUPPORT=64, 
            ERROR_ENCODER=65, ERROR_FILE_ENCODER=66, ERROR_OVER_MAX_CORRECTION=67, ISNT_MAIN_COUNTER=68, ERROR_SN_GASMETER=69, ERROR_SHORT_VARIABLE_OUTPUT_PULS=70, ERROR_DATE_TIME_IN_RECORD=71,
            ERROR_OPEN_PORT=72, WRITING_ERROR=73, ERROR_FILE_DT_DATA=74, ERROR_FILE_DT_MISSED_MD5=75, METROLOGICAL_TRANSMITER_CHANGED_NOT_ACCEPTED=76, ERROR_FILE_AES_KEY=77, DOWNLOAD_THROUGH_TCP=78, INCOMPATIBLE_APPLIC_METROLOG_FW=79,
            NEW_LOADER_OLD_FW=80, UNIFLOW_IN_PARAMETERS=81, DOWNLOADING_OLDER_FW=82, ENTER_TIME_ACTIVATION=83, VERIFY_STARTED=84, DOWNLOAD_INTERRUPTED=85, INPUT_IS_NOT_FREE=86, MEASURE_PERIOD_EXCHANGED=87,
            MEASURE_PERIOD_EXCHANGED_BACK=88, MEASURE_PERIOD_EXCHANGED_BACK2=89, ERROR_OVER_MAX_ROWS=90, DEVICE_DOESNT_SUPPORT_HF=91, NEZNAMY_OBJEKT_STARY_SW_NA_PC=92, ERROR_DIGIT_GASMETER=93, EXCEPTION=94, REWRITE_THE_SAME_PARAMETERS=95,
            PARAMETERS_ARE_DIFFERENT = 96, NOT_FOUND_TRANSMITTER=97, REALY_ADJUST_ANALOG=98, ENTER_ADJUSTED_VALUE=99, INVALID_VALUE=100, SECOND_VALUE_IS_NEAR=101, APPROXIMATION_ERROR=102, COMMAND_NOT_EXECUTED=103,
            REALLY_EXCHANGE_ENCODER=104, EXCHANGE_ENCODER=105, ENTER_PASSWORD=106, ERROR_KEYBOARD_DOESNT_RESPONSE=107, DOWNLOAD_FW_NOSIGNED=108, DOWNLOAD_FW_NOSIGNED_SWITCH=109, CHYBAKONTROLYPARAMETRU=110, ERROR_CONFIG_MODULES=111,
            NOT_FOUND_PASSW_KEY=112, NOT_SPECIFIED_SOURCE_KEY_PASSW=113, PARAMETERS_DIFFERENTLY_FROM_CONST=114, RENUMBER_CONSECUTIVE_NUMBERS=115, RENUMBER_IDV_NUMBERS=116, ENTER_PASSWORD_PGP=117, CHYBANASTAVITCASJINDY=118,
            BAD_IR_PROTOKOL=119, ERROR_ENCODER_SUPERCAPACITOR=120, ANALOG_I2C_TEMP_TRANSMITER_CHANGED=121, ERROR_COMMAND_NO_SUPPORT=122,RESET_PASSWORD_MAIN_SOFTWARE=123, 
            DOWNLOAD_INFO_STARTED=124, DOWNLOAD_INFO_ENDED=125, ERROR_PACKET_ID=126, INCOMPATIBLE_METROLOG_LOADER_FW=127, DOWNLOAD_FW_ALREADY_EXIST=128, ROVNICE_PRAZDNA=129,
            ROVNICE_AND_NA_KONCI=130, ROVNICE_CHYBI_VELICINA=131, ROVNICE_CHYBI_INDEX=132, ROVNICE_CHYBI_LEVA_ZAVORKA=133, ROVNICE_CHYBI_OPERAND=134, ROVNICE_CHYBI_PRAVA_ZAVORKA=135, ROVNICE_CHYBI_UKONCENI_ZAVOREK=136,
            ROVNICE_CHYBNY_OPERATOR=137, ROVNICE_CHYBNY_ZNAK=138, ROVNICE_DESETINY_INDEX=139, ROVNICE_DLOUHA_ROVNICE=140, ROVNICE_LONG_OPERACE=141, ROVNICE_MENSI_NA_KONCI=142, ROVNICE_NEGACE_NA_KONCI=143, 
            ROVNICE_NEKOMPAKTIBILNI_TYPY=144, ROVNICE_NE_PRIRAZOVAT=145, ROVNICE_OBSAHUJE_2DESETINY=146, ROVNICE_OR_NA_KONCI=147, ROVNICE_SLOZITA=148, ROVNICE_SPATNE_HEX=149, 
            ROVNICE_VETSI_NA_KONCI=150, HESLO_PREKROCEN_POCET_ATAKU=151,
            // added for the channel projects; 152 to 155 are a project-local choice
            SOCKET_ERROR = 152, EKOM_CHYBASOKETU = SOCKET_ERROR, ERRORCONNECTION = SOCKET_ERROR, ERRORLISTEN = 153, EKOM_CHYBAPOSLOUCHANI = ERRORLISTEN,
            ERRORFILE = 154, EKOM_CHYBAVYROVNAVACI = ERRORFILE, CANTREAD = 155, konec_souboru = CANTREAD, RC_OK = NONE, UNKNOWN = 999
        }

        //Message type to user
        public enum TYPEMESSAGE
        {
            OK = 0, //received information from device is OK 
            ERROR, //information was wrongly identified
            ERROR_YES_NO,
            START,//info of starting of communication with device 
            SEND,//info that command was just sent in device
            RECEIVE,//info that command from device was received
            BREAK,//info that communication was broken
            END,//info of ending of communication with device
            END_VANILLA,//info of ending of communication with device, alebo posunary chybu od vyssej urovne
            INFORMATION_YES_NO,//have you sure to continue
            INFORMATION,
            RECEIVED_CONST_PARAM,
            DATA_RECEIVED, //notification about data received
            INFORMATION_GET_VALUE,//request for value
            SAVE_INFO_TO_DATABASE,
            // Exception, CommError and CommException are added; their values are a project-local choice
            Error = ERROR, Exception = 15, CommError = 16, CommException = 17
        }

        /// <summary>
        /// The implicit members continue from INDEXER = 3, so INDEXER_FORWARD is 4, the same value
        /// as INACTIVE, and _5 to _7 follow as 5 to 7.
        /// </summary>
        public enum TYPENKODERU
        {
            NENI = 0,
            GWF_SCR,
            HF_DESKA,
            INDEXER,
            INDEXER_FORWARD,
            INACTIVE = 4,
            _5 ,
            _6,
            _7,
            NAMUR_FORWARD_BINAR, // added; its value (8) is a project-local choice
            NA_A // added; its value (9) is a project-local choice
        }

        //Modbus type
        public enum TYPMODBUS
        {
            UINT = 0,
            ULONG,
            FLOAT,
            DOUBLE,
            BYTE,
            BIT,
            DATE1,
            STRING6,
            STRING8,
            STRING12,
            STRING16,
            DATE2,
            BCD4,
            INT,
            DATE3,
            RESTFLOAT,
            ULONGFLOATREV,
            FLOATREV,
            UINTREV,
            ULONGREV,
            STRING9,
            STRING32,  //for motherboard version... different link with internal part of device
            STRING3,
            DATE4,   //Type of date with mm - in bourek beta
            ULONGFLOAT,
            DBLLONG9,
            STRING48,   //STRING with 48 bytes for UTAG PAD model
            ULONGULONG,  //64bits, reversed order
            DATE5,
            DATE6,
            FLOATSWAP,  //Special change in last two bytes 
            FLOATSWAPREV,  //Special change in last two bytes and revese form Modbus
            FIX,   //converte to fix
            FIXLONG,  //converte to fix long
            STRING80,  
            DATE7,
            DATE8,
            DATE9,    //Elcor version from 9.5.0
            LASTEVENT,  //stucture of LAST_EVENT with larger string on 16 bytes
            STRING16R,  //string with reverse order
            ULONG64,
            TIMEWINDOW,  // time of start and end of window
            STRING10T,  //STRING with Temperature value - "Temp 17.45 C"
            NONE = 255
        }
        /// <summary>
        /// Length of each Modbus type in registers. A Modbus register is 16 bits, so FLOAT takes 2
        /// registers (4 bytes) and DOUBLE takes 4 (8 bytes). Strings use two characters per
        /// register: STRING16 takes 8 registers, and STRING9 takes 5 registers (10 bytes, one byte
        /// more than the 9 characters). Every TYPMODBUS member, NONE included, has an entry here. A
        /// new member needs one too, or indexing with it throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<TYPMODBUS, byte> DelkaTypuModbus = new Dictionary<TYPMODBUS, byte>() { 
            {TYPMODBUS.NONE, 0},
            {TYPMODBUS.UINT, 1},
            {TYPMODBUS.ULONG, 2},
            {TYPMODBUS.FLOAT, 2},
            {TYPMODBUS.DOUBLE, 4},
            {TYPMODBUS.BYTE, 1},
            {TYPMODBUS.BIT, 1},
            {TYPMODBUS.DATE1, 3},
            {TYPMODBUS.STRING6, 3},
            {TYPMODBUS.STRING8, 4},
            {TYPMODBUS.STRING12, 6},
            {TYPMODBUS.STRING16, 8},
            {TYPMODBUS.DATE2, 3},
            {TYPMODBUS.BCD4, 2},
            {TYPMODBUS.INT, 1},
            {TYPMODBUS.DATE3, 2},
            {TYPMODBUS.RESTFLOAT, 2},
            {TYPMODBUS.ULONGFLOATREV, 4},
            {TYPMODBUS.FLOATREV, 2},
            {TYPMODBUS.UINTREV, 1},
            {TYPMODBUS.ULONGREV, 2},
            {TYPMODBUS.STRING9, 5},
            {TYPMODBUS.STRING32, 16},
            {TYPMODBUS.STRING3, 2},
            {TYPMODBUS.DATE4, 6},
            {TYPMODBUS.ULONGFLOAT, 4},
            {TYPMODBUS.DBLLONG9, 2},
            {TYPMODBUS.STRING48, 24},
            {TYPMODBUS.ULONGULONG, 4},
            {TYPMODBUS.DATE5, 3},
            {TYPMODBUS.DATE6, 7},
            {TYPMODBUS.FLOATSWAP, 2},
            {TYPMODBUS.FLOATSWAPREV, 2},
            {TYPMODBUS.FIX, 2},
            {TYPMODBUS.FIXLONG, 4},
            {TYPMODBUS.STRING80, 40},
            {TYPMODBUS.DATE7, 2},
            {TYPMODBUS.DATE8, 2},
            {TYPMODBUS.DATE9, 4},
            {TYPMODBUS.LASTEVENT, 4},
            {TYPMODBUS.STRING16R, 8},
            {TYPMODBUS.ULONG64, 4},
            {TYPMODBUS.TIMEWINDOW, 41}
        };

        //Type of modem
        public enum TYPMODEMU
        {
            ZADNY = 0, TEL, GPRS_SMS, GSM, GSM_SMS, GPRS, NBIOT,
            CISCOANDPRUTOK // added; its value (7, last, so TxtPoleTypModemu stays indexed by value) is a project-local choice
        }

        //type of window
        public enum TYPOKNA
        {
            NIC = 0, POSILANIHTTP, SERVISNI, SMSTXTPOSILANI, VOLANI, LORA, SMSVYBIRANI, POSILANICYVAZA, SMSPOSILANI, POSILANIDLMS, POSILANIIDOM, WAKEUPCTR=12, POSILANIFTP=14
        }

        /// <summary>
        /// NEOBSAZENO = 15 leaves 8 to 14 unused, so the value range fits in 4 bits.
        /// </summary>
        public enum TYPOPER : int
        {
            VYSLEDEK = 0,
            HODNOTA,
            POINTER,
            SYSTEMPARAM,
            DELTAPOINTER,
            POINTERPARAM,
            IMPPOINTER,
            DELTAIMPPOINTER,
            // the FUNC_ members are added; their values (free 4-bit codes) are a project-local choice
            FUNC_LOGB = 8, FUNC_NATLOG, FUNC_CONVDATETIMETOUNIX, FUNC_CONVUNIXTODATETIME, FUNC_CONVDATETIMETOSECONDS, FUNC_CONVSECONDSTODATETIME,
            NEOBSAZENO = 15
        }

        //operator for ELCOR commnad 
        public enum TYPOPERATOR
        {
            NIC = 0,
            PLUS,
            MINUS,
            NASOBENI,
            DELENI,
            MODULO,
            VETSI,
            MENSI,
            VETSIROVNO,
            MENSIROVNO,
            ROVNO,
            NEROVNO,
            LOGNEGACE,
            LOGAND,
            LOGOR,
            BITAND,
            BITOR,
            BITXOR,
            BOTNEGACE,
            SHIFTRIGHT,
            SHIFTLEFT,
            FLOATTOLONG,
            LONGTOFLOAT,
            TODOUBLE,
            MATHLOG10,
            MATHPOW,
            MATHLN,
            DEWPOINT
          
        }

        /// <summary>
        /// Higher numbers bind tighter: FUNCT at 14 binds most tightly and LOR at 2 least, so a
        /// parser reduces an operator when its value is greater than or equal to the next one's.
        /// </summary>
        public enum TYPPRIORITA
        {
            FUNCT = 14,
            UNARNI = 13,
            PSOUCIN = 12,
            SOUCIN = 11,
            SOUCET = 10,
            MENSI = 9,
            ROVNO = 8,
            SHIFT = 7,
            BAND = 6,
            BOR = 5,
            BXOR = 4,
            LAND = 3,
            LOR = 2
        }

        public enum TYPVAL
        {
            BIT = 0,
            FLOAT,
            LONG,
            DOUBLE
        }

        // Special types of modbus type for elcor, used for change of the result
        public enum TYP_MODBUSMAPY
        {
            MOCSTARA=0,STARA,NOVA

        }

        //type of modbus used device Modicon - Elcor, Mec - all Pelmelio Devices
        public enum TYP_MODBUS_PRISTROJ
        {
            MODICON,
            MECY
        }
        //type of input switch
        public enum TYP_PREPINAC
        {
            Metrologicky = 0,
            Servisny = 1,
            OBA = 2
        }
        //Type of change, automatic(by device), manual(by user) 
        public enum TYP_Prevodu
        {
            KONST,HW
        }

        //tyá of data in datacom
        public enum TypDat
        {
            VELICINYTYPCISLO = 0,
            VELICINYVIZADR,
            PARAMVELICINYTYPCISLO,
            PARAMVELICINYVIZADR,
            SYSTEMVELICINA,
            PARAMSYSTEMU,
            TIMEVELICINYTYPCISLO,
            TIMEVELICINYVIZADR,
            TIMEZAZNAMU,
            KONSTANTA,
            CTROBJEKT,
            LASTEVENT
        }

        /// <summary>
        /// STARAMAPA = 0 and the new map types start at 8, so NOVAMAPASPANELSKO is 12 and
        /// ROZSIRENAMAPA is 15.
        /// </summary>
        public enum TypMapa
        {
            STARAMAPA = 0,
            NOVAMAPADEFAULT = 8, NOVAMAPAENRON, NOVAMAPANATURGAS, NOVAMAPAITCFRANCE, NOVAMAPASPANELSKO, ROZSIRENAMAPA = 15


        }

        /// <summary>
        /// The high nibble groups units by kind, for example 0x0_ for pressure, 0x2_ for
        /// temperature and 0x3_ for volume. unknown and LastOne share 0xFF.
        /// </summary>
        public enum UNIT
        {
            Default = 0,
            Pa = 0x02,
            kPa = 0x03,
            MPa = 0x04,
            PSI = 0x05,
            torr = 0x06,
            barr = 0x07,
            at = 0x08,
            kgfcm2 = 0x09,
            atm = 0x0a,
            mbar = 0x0b,
            PSIA = 0x0c,
            PSIG = 0x0d,
            C = 0x20,
            F = 0x21,
            Kelvin = 0x22,
            R = 0x23,
            m3 = 0x30,
            ft3 = 0x31,
            CF = 0x32,
            CCF = 0x33,
            MCF = 0x34,
            MMCF = 0x35,
            nm3 = 0x40,
            nft3 = 0x41,
            m3h = 0x50,
            ft3h = 0x51,
            CFH = 0x52,
            CCFH = 0x53,
            MCFH = 0x54,
            MMCFH = 0x55,
            nm3h = 0x60,
            nft3h = 0x61,
            yard3h = 0x62,
            galh = 0x63,
            yard3 = 0x64,
            gal = 0x65,
            V = 0x70,
            mV = 0x71,
            A = 0x80,
            mA = 0x81,
            MJm3 = 0x90,
            kWhm3 = 0x91,
            Btuft3 = 0x92,
            kcalm3 = 0x93,
            Mcalm3 = 0x94,
            Gcalm3 = 0x95,
            BtuCF = 0x96,
            Jm3 = 0x97,
            percent = 0xA0,
            m = 0xA1,
            ft = 0xA2,
            MJ = 0xB0,
            kWh = 0xB1,
            Btu = 0xB2,
            kcal = 0xB3,
            Mcal = 0xB4,
            Gcal = 0xB5,
            CBtu = 0xB6,
            MBtu = 0xB7,
            MMBtu = 0xB8,
            J = 0xB9,
            kgm3 = 0xC0,
            lbsft3 = 0xC1,
            unknown = 0xff,
            LastOne = 0xff,
            // added: K and MJk bound the temperature units (callers test [Pa, K) and [K, MJk));
            // the values of BARGAGE and MWe are a project-local choice
            K = C, MJk = m3, CELSIUS = C, NIC = Default, BARGAGE = 0x0E, MWe = 0xBA
        }

        public enum UNIT_TYPE
        {
            pressure = 0,
            temperature = 1,
            altitude = 2,
            volume = 3,
            flow = 4,
            heating = 5,
            energy = 6,
            density = 7
        }

        /// <summary>
        /// The underlying type is a signed int so that NEZNAMY can be -1.
        /// </summary>
        public enum UROVEN_BEZPECNOSTI:int
        {
            NEZNAMY=-1 , UMI_BYT_ZABEZPECENY = 0, JE_ZABEZPECENY =1
        }

        public enum VOLANINA
        {
            NENAVAZANO,
            MAPA1,
            MAPA2,
            MODEM1,
            MODEM2,
            NADLMSProfil1,
            NADLMSProfil2,
            NADLMSProfil3,
            NADLMSProfil4,
            NADLMSProfil5
        }

        /* hardware specific commands */
        public enum VYROBNI_PRIKAZ
        {
            NastaveniSignalu=0x55,
            Vyjimka=0x56,
            Tunel_modem=0xC5,
            UspiDPS=0x57,
            TestDispSignalu=0x5a,
            TestPameti=0x5b,
            InitDSFG=0x58,
            Piezo_1s=0xa0,
            Objem = 0xA1,
            Baterie_modemu=0xa2,
            Kombin_prevodnik=0xa3,
            Proud_baterie=0xa4,
            StartTestModu=0xa5,
            Start_kom_LoRa=0xa6,
            Stav_kom_LoRa=0xa7,
            KousniToshibu = 0xAA,
            CtiKlav_TestMod_Zap = 0xAB,
            CtiKlav_TestMod_Vyp = 0xAC,
            KapacKlavesnice_Vyp = 0xAD,
            RTC_2s_per_start = 0xBA,
            RTC_10s_per_start = 0xBB,
            RTC_ulozeni_kalibrace = 0xBC,
            RTC_stop = 0xBD,
            GPRS_start = 0xBE,
            CalibIntTemp = 0xBF,
            UNLOCK_serial = 0xC0,
            Napeti_baterie = 0xC2,
            Reset_Merice_Napeti=0xC3,
            Aktivace_Tunel_HIE_Modem=0xC5
        }

        /// <summary>
        /// Names share values: COM2, I2C0 and SLOT2 are all 3, IB0 and SLOT0 are 0, and COM1 and
        /// SLOT1 are 2. Value 6 has no name.
        /// </summary>
        public enum ZARIZENIPORT
        {
            //Porty IB0, IB1 pro E3 a PICO, SLOT0 pro Elcor3
            IB0 = 0,
            IB1 = 1,
            COM1=2,
            COM2=3,
            I2C0=3, //Adresa I2C0 pro PICO ELCOR
            I2C1=4,
            NoBus=5,
            I2C2=7, 

            //Porty slot1, slot2 pro E3 a PICO, 
            SLOT0 = 0,
            SLOT1 = 2,
            SLOT2 = 3,

           
        }

        /// <summary>
        /// Same slot numbering as ZARIZENIPORT (SLOT1 = 2, SLOT2 = 3), with SERIAL at 1.
        /// </summary>
        public enum ZARIZENISLOT
        {
            SLOT0=0,
            SERIAL=1,
            SLOT1=2,
            SLOT2=3
        }

        public enum ZNACKY
        {
            ZNACKA, 
            ZNACKA_PORADI, 
            ZNACKA_PORADI_KONCOVKA, 
            ZNACKA_PORADI_KONCOVKA_VSTUP 
        }

        //types of values
        public enum value_type
        {
            VAL_TYPE_BIT = 0,

            VAL_TYPE_BITSET=2, //Desetinné c?slo s nastavitelnou presností

            VAL_TYPE_BYTE = 0x03,
            VAL_TYPE_UINT = 0x04,       //Typicky teplota, presne
            VAL_TYPE_INT = 0x05,        //Typicky digita->len
            VAL_TYPE_FLOAT = 0x40,      //Typicky hustota, neprasne
            VAL_TYPE_FLOATRANGE = 0x41, //Typicky hustota, neprasne
            VAL_TYPE_ULONG = 0x80,      //Typicky Elcor - citace, jejich prepocty a Elcor60 data
            VAL_TYPE_ULONG64 = 0x81,    //Typicky Elcor - citace, jejich prepocty

            VAL_TYPE_DOUBLE = 0xC0, //Typicky cidlo pro hodnoty s vysokym rozlisenim, citace pro vse_modbus DATCOM protokol

            VAL_TYPE_STRING3 = 0xD0,
            VAL_TYPE_STRING6 = 0xD1,
            VAL_TYPE_STRING8 = 0xD2,
            VAL_TYPE_STRING9 = 0xD3,

            VAL_TYPE_STRING12 = 0xD4,
            VAL_TYPE_STRING16 = 0xD5,
            VAL_TYPE_STRING32 = 0xD6,
            VAL_TYPE_STRING48 = 0xD7,

            VAL_TYPE_STRING80 = 0xD8,
            VAL_TYPE_STRING40 = 0xD9,

            VAL_TYPE_TIME_MSP = 0xE0,
            VAL_TYPE_DATE_MSP = 0xE1,
            VAL_TYPE_DATETIME = 0xE2,        //Elcor komunika?n? form?t
            VAL_TYPE_DATETIMEBCD = 0xE3,
            VAL_TYPE_BIN = 0xE4,
            VAL_TYPE_HEX_BIN = 0xE5,
            VAL_TYPE_STRING = 0xE6,
            VAL_TYPE_BDC_HEX_STRING = 0xE7,
            VAL_TYPE_DATETIMES = 0xE8,
            VAL_TYPE_DATETIMEP = 0xE9,
            VAL_TYPE_ID_PT = 0xEA,   //type od id14 for integration
            VAL_TYPE_ADRRESS = 0xEB,
            VAL_TYPE_CHAR = 0xEC,
            VAL_TYPE_DATETIME_HM = 0xED,
            VAL_TYPE_DATETIME_DHM = 0xEE,
            VAL_TYPE_UNSIGNED_BIN = 0xEF,
            VAL_TYPE_OKNO = 0xF0,
            VAL_TYPE_LAST_EVENT=0xF1,
            VAL_TYPE_DEFAULT = 0xFF        //Nutno ovj?it v?tvemi.
        };

        // Archive field lengths in bytes: the numbers the 004 ArchiveStructure and Param.32 (record lengths) write for the same fields;
        // _STATUS ones are the extreme-archive sizes (max, min + times); ANALOGINT is the 8-byte double that ANALOGDOUBLEDATA reads
        public enum ARCHIVEDATALENGTH
        {
            LEN_OKNOTARIF = 1, LEN_ANALOG = 2, LEN_CITAC = 4, LEN_TYPCITACFAULT = 4, LEN_PRUTOK = 4, LEN_PRUTOKSTAT = 4, LEN_TIMER = 4,
            LEN_PLYNELCOR2 = 4, LEN_CITACSTAT = 5, LEN_ANALOGTIMESTAT = 6, LEN_DOUBLE = 8, LEN_ANALOGINT = 8, LEN_PRUTOKTIMESTAT = 8,
            LEN_CITACSTATDOUBLE = 9, LEN_METROLOG = 10, LEN_ANALOG_STATUS = 16, LEN_PRUTOK_STATUS = 20, LEN_ANALOGINT_STATUS = 28
        }

        // Reset codes of command 63: the literals of the 006 ElgasIIDriver rendition (bits of the StatusParam INITARCHIV flags)
        public enum RESET : uint
        {
            ARCHIV_RYCHLY_1 = 1, ARCHIV_STATUSU = 2, ARCHIV_DATOVY = 4, ARCHIV_BINARNI = 16, ARCHIV_DENNI = 256, ARCHIV_MESICNI = 512,
            ARCHIV_EXTREMU = 1024, ARCHIV_NASTAVENI = 2048, ARCHIV_STATISTIK = 4096, TEST_PRISTROJE = 8192, RESET_SUM_STATUS = 16384,
            ARCHIV_RYCHLY_2 = 32768, ARCHIV_FAKTURACNI = 65536, ARCHIV_SLOZENIPLYNU = 131072, ARCHIV_DIAGNOSTIK = 262144,
            ARCHIV_KOMUNIKACE = 524288, ARCHIV_VYJIMEK = 1048576, ARCHIV_UNIEVENT = 2097152
        }

        // Device language: the index order of Constants.TxtPoleJazykaPristroje and its code page / culture tables
        public enum JAZYK
        {
            CZ = 0, DE = 2, HU = 4, RO = 5, BG = 6, RU = 7, KIN_UK = 8, FR = 9, IT = 10, ES = 11, NL = 13, KIN_TU = 14
        }

        // Modbus map element mode (PRVEKMAPY.Bit_Mod) of a map archive; in the listed order, so the two without a slot
        // fall on the actual-value modes 0 and 5; PELMELIO_OCMD_SIM (8) is past the 3-bit mode
        public enum ARCHIV
        {
            MesicniArchivDen, MesicniArchivTlak, MesicniArchivTeplota, MesicniArchivPretlak, MesicniArchivKompreszib, UDALOSTI,
            StavoveInformace, LogbookInformace, PELMELIO_OCMD_SIM
        }

        // The values of POLEKOMUNIKACE, DATACHYBA and ODPOVEDSTAVUWRITE are a project-local choice (ERRORKOMPRESS lies past the
        // 22 SKontrolaParametru texts that the status value indexes)
        public enum POLEKOMUNIKACE { STATUSPARAM = 0 }
        public enum DATACHYBA { ERRORKOMPRESS = 22 }
        public enum ODPOVEDSTAVUWRITE { CHYBATYP = 1 }

        // Software variant compared with the dongle's HaspInfo.VariantaSW; the value is a project-local choice (1, the lowest above None)
        public enum VariantaSW { Varianta_Mrizkova = 1 }

        /// <summary>
        /// Resource keys of the driver progress texts: each key is its own name.
        /// </summary>
        public static class RESOURCESTRING
        {
            public const string IDS_READ_ZD_CONST = nameof(IDS_READ_ZD_CONST), IDS_READ_PARAM = nameof(IDS_READ_PARAM),
                IDS_WRITE_DATA = nameof(IDS_WRITE_DATA), IDS_SYNCHRONIZACE_CASU = nameof(IDS_SYNCHRONIZACE_CASU),
                IDS_READ_EEPROM = nameof(IDS_READ_EEPROM), IDS_WAIT_FOR_READ_COMMAND = nameof(IDS_WAIT_FOR_READ_COMMAND),
                IDS_ERASE_EEPROM_WAIT_FOR_READ_COMMAND = nameof(IDS_ERASE_EEPROM_WAIT_FOR_READ_COMMAND),
                IDS_WRITE_EEPROM_PROGRAM_WAIT_FOR_READ_COMMAND = nameof(IDS_WRITE_EEPROM_PROGRAM_WAIT_FOR_READ_COMMAND);
        }
    }
}
