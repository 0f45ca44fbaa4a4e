// Top-level DataFabric enums that Obvivo.Comms.Core.Enums declares again (newer members); moved here from ARCHIVETYPE.cs
// and TypDat.cs so that they no longer hide the Enums ones inside this namespace. This file stays out of the build.
namespace Obvivo.Comms.Core.DataFabric
{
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

        /// <summary>
        /// Past 13 the values are sparse and out of order, so code must not assume a continuous
        /// range.
        /// </summary>
        ARCHIVDIAGNOSTIKYTOVARNI = 252, // eArchivTovarni
        ARCHIVCTR = 253,            // eArchivCTR
        ARCHIVCTRSMS = 224,         // eArchivCTR_SMS
        OKAMZITEHODNOTY = 255,      //  eArhivInstant
    }

    /// <summary>
    /// The members are numbered implicitly from 0 to 31, so inserting or reordering a member shifts
    /// every value after it.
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
        POCET_ULOZENI_PAR
    }

    public enum KANALMODEM
    {
        /// <summary>
        /// The two channel values are separate high bits, 0x40 and 0x80.
        /// </summary>
        None = 0x00,
        KanalModem1 = 0x40,
        KanalModem2 = 0x80
    }

    public enum KOMUNIKACNIKANAL
    {
        KanalNone = 0x00,
        KanalSMS = 0x01,
        KanalGPRS = 0x02,
        KanalGSM = 0x03
    }

    public enum UROVEN_BEZPECNOSTI
    {
        NEZNAMY = -1,
        UMI_BYT_ZABEZPECENY = 0,
        JE_ZABEZPECENY = 1
    }

    public enum PROTOCOLS
    {
        ELGAS = 0,
        QMD = 1,
        RDS = 2,
        MODBUS = 3,
        DMBRADIO = 4,
        DMB = 5,
        DETEKOVAT = 6,
        TRANSPARENTNI = 7,
        SNAM = 8,
        DLMS = 9,
        DLMS_IR = 10,
        RMG_M900 = 11,
        CTR = 12,
        MODBUS_IGD = 13,
        MODBUS_TCP = 14,
        GAZ_MODEM = 15,
        CTR_EN = 16
    }

    /// <summary>
    /// Typ error komunikace
    /// </summary>
    public enum TYPEERRORCOMMUNICATION : int
    {
        /// <summary>
        /// These error kinds have fixed numbers. Gaps or renumbering would change what a stored or
        /// transmitted number means, so add new kinds at the end below UNKNOWN.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// NONE_NOCHANGED is a separate "no error" state that pairs with RESULTS.OK_NOCHANGED. A
        /// check for success must accept both NONE and NONE_NOCHANGED.
        /// </summary>
        NONE_NOCHANGED = 1,
        TEXT_INFORMATION = 2,
        BREAK = 3,
        TIMEOUTERROR = 4,
        UNKNOWN_PROTOCOL = 5,
        REFUSED_EXECUTE = 6,
        RECEIVED_YET_NO_EXECUTED = 7,
        RECEIVED_REFUSED_TRANSMITTER = 8,
        RECEIVED_REFUSED_FLASH = 9,
        ERROR_TRANSMITTER = 10,
        PASSWORD = 11,
        PASSWORD_CPU_SWITCH = 12,
        ERROR_ARCHIVE_SETUP = 13,
        ERROR_SWITCH = 14,
        ERROR_CRC_PARAMETERS = 15,
        ERROR_CRC_UELCOR = 16,
        MODBUS_PROBLEM = 17,
        BUFFER_BLOCKED = 18,
        ERROR_VERIFY = 19,      // Nepodarilo se verifikovat SW
        ERROR_ACTIVATE = 20,    // Nepodarilo se aktivovat SW
        ERROR_SETUP_DATA = 21,  // Chyba pri nastevni datumu

        ERROR_SETUP_TIME = 22,  // Nepodarilo se nastavit cas

        ERROR_COUNT_TABLE_COMPRESIBILTY = 23,
        ERROR_DECRYPT = 24,
        ERROR_AES_KEY = 25,
        ERROR_ENCRYPT_DOWNLOAD= 26,
        ACTIVATE_STARTED = 27,
        ERROR_AES_KEY_ERR = 28,
        PARAMETERS_FOR_OTHER_DEVICE = 29,
        DEVICE_TOO_OLD = 30,
        DEVICE_TOO_NEW = 31,
        VALUE_OVER_RANGE = 32,
        ERROR_CHECK_PARAMETERS = 33,
        ERROR_SHORT_BUFFER_FOR_PACKET = 34,
        ERROR_PRESSURE_TRANSMITTER = 35,            // Chyba prepocetu tlakoveho transmitteru
        ERROR_PRESSURE_TEMPERATURE_TRANSMITTER = 36, // Chyba prepocetu tlakoveho transmitteru a teploty
        ERROR_PARAM_INIT = 37,                     // Chyba inicializacniho scriptu
        HAVE_NOT_ACCSESS_AUTHORITY = 38,           // Nemate prava pro tuto operaci
        BAD_FILE_FORMAT = 39,
        NONAME_LOADER = 40,
        FW_IS_NOT_FOR_THIS_DEVICE = 41,
        FW_IS_NEWER_THEN_SW_PC = 42,
        DOWNLOAD_FW_DENIED = 43,
        LOAD_FW_HW_IS_NEWER = 44,
        LOAD_FW_HW_IS_OLDER = 45,
        LOAD_FW_SW_IS_NEWER = 46,
        LOAD_FW_SW_IS_OLDER = 47,
        MODULE_WITH_ADDR_DOESNT_RESPONSE = 48,
        MODULE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE = 49,
        DEVICE_WITH_ADDR_DOESNT_RESPONSE_CONTINUE = 50,

        /// <summary>
        /// The name is long but fixed, since callers refer to it by name. Renaming it breaks those
        /// references.
        /// </summary>
        HAVE_NOT_ACCSESS_AUTHORITY_CHANGE_NUMBER_METROLOGICAL_MEASURANDS = 51, // Změna veličin --> nemate pristup k nové funkci: >zmena poctu vypocetnich velicin<

        RESET_ARCHIVES_TOO = 52, // Vynulovat i archivy

        ERROR_ENCODER_CONTINUE = 53, // Encoder je poškozen - pokracovat?

        ERROR_ANALOG_TRANSMITER_DOESNT_RESPONSE = 54, // Analogový snímač nereaguje               
        ERROR_BAR_PRESS_TRANSMITER_DOESNT_RESPONSE = 55, // Snímač bar presu nereaguje               
        ERROR_READING_PAR_ANALOG_INPUT = 56, // Nelze načíst parametry                   
        ERROR_READING_CORRECTED_COUTER = 57, // Nelze načíst opraveno                    
        ERROR_QMIN_LOW = 58, // Požaduie se zadani Qmin mensiho nez jak nasevni typ pocitadla                     
        DEVICE_HAS_ANOTHER_SN = 59, // Pristroj je jiny
        SUBSYSTEM_DOESNT_SUPPORT = 60,
        METROLOGICAL_TRANSMITER_CHANGED = 61,
        DIF_PRESS_DOESNT_SUPPORT = 62,
        ANALOG_PRESS_TRANSMITER_CHANGED = 63,
        ANALOG_TEMP_TRANSMITER_CHANGED = 64,
        DEVICE_DOESNT_SUPPORT = 65,
        ERROR_ENCODER = 66,
        ERROR_FILE__ENCODER = 67,
        ERROR_OVER_MAX_CORRECTION = 68,
        ISNT_MAIN_COUNTER = 69,
        ERROR_SN_GASMETER = 70,
        ERROR_SHORT_VARIABLE_OUTPUT_PULS = 71,
        ERROR_DATE_TIME_IN_RECORD = 72, // Cas v zaznamech jsem nalezeno nepřípustné hodnoty! Data nahrána byla, tak prosím zkontrolujte CAS v programu a v archivech.
        ERROR_OPEN_PORT = 73,
        WRITING_ERROR = 74,
        ERROR_FILE_DT_DATA = 75,
        ERROR_FILE_DT_MISSED_MD5 = 76,
        METROLOGICAL_TRANSMITER_CHANGED_NOT_ACCEPTED = 77,
        ERROR_FILE_AES_KEY = 78,
        DOWNLOAD_THROUGH_TCP = 79,
        INCOMPATIBLE_APPLIC_METROLOG_FW = 80,
        NEW_LOADER_OLD_FW = 81,
        UNIFLOW_IN_PARAMETERS = 82,
        DOWNLOADING_OLDER_FW = 83,
        ENTER_TIME_ACTIVATION = 84,
        VERIFY_STARTED = 85,
        DOWNLOAD_INTERRUPTED = 86,
        INPUT_IS_NOT_FREE = 87,
        MEASURE_PERIOD_EXCHANGED = 88,
        MEASURE_PERIOD_EXCHANGED_BACK = 89,
        MEASURE_PERIOD_EXCHANGED_BACK2 = 90,
        ERROR_OVER_MAX_ROWS = 91,
        DEVICE_DOESNT_SUPPORT_HF = 92,
        NEZNAMY_OBJEKT_STARY_SW_NA_PC= 93,
        ERROR_DIGIT_GASMETER = 94,
        EXCEPTION = 95,

        //pri zmene poctu synchro ukazete uzivateli chybu jako informacni message. 
        //Rozdil je v tom, ze jeden typ "chyb" se uklada do logu, druhy ne.

        REWRITE_THE_SAME_PARAMETERS = 96,
        /// <summary>
        /// REWRITE_THE_SAME_PARAMETERS and PARAMETERS_ARE_DIFFERENT come after the note above about
        /// messages that are logged and messages that are not.
        /// </summary>
        PARAMETERS_ARE_DIFFERENT = 97,
        ERROR_EXCEPTION = 98,

        //prepocetnik ACT
        NOT_FOUND_TRANSMITTER = 99,
        REALY_ADJUST_ANALOG=100,
        ENTER_ADJUSTED_VALUE1=101,
        ENTER_ADJUSTED_VALUE2=102,
        ENTER_ADJUSTED_MULTI=103,
        INVALID_VALUE=104,
        SECOND_VALUE_IS_NEAR=105,
        APPROXIMATION_ERROR=106,
        COMMAND_NOT_EXECUTED=107,


        //Exchange of variable/single counter
        REALLY_EXCHANGE_ENCODER=108,
        EXCHANGE_ENCODER=109,
        ENTER_PASSWORD=110,

        // klavesnice
        ERROR_KEYBOARD_DOESNT_RESPONSE=111,

        // dowload neparsovaneho radiceho SW
        DOWNLOAD_FW_NOSIGNED=112,
        DOWNLOAD_FW_NOSIGNED_SWITCH=113,

        // Parametry jsou v pucce chybne
        CHYBAKONTROLYPARAMETRU=114,
        ERROR_CONFIG_MODULES=115,


        NOT_FOUND_PASSW_KEY=116,
        NOT_SPECIFIED_SOURCE_KEY_PASSW=117,
        PARAMETERS_DIFFERENTLY_FROM_CONST=118,

        RENUMBER_CONSECUTIVE_NUMBERS=119,

        ENTER_PASSWORD_PGP = 120,
        
        CHYBANASTAVITCASJINDY = 121,
        BAD_IR_PROTOKOL = 122,
        ERROR_ENCODER_SUPERCAPACITOR = 123, // Vadny tesovaci kodovy zamek
        ANALOG_I2C_TEMP_TRANSMITER_CHANGED = 124, 
        ERROR_COMMAND_NO_SUPPORT = 125, // Tento modul nepodporuje tento příkaz

        RESET_PASSWORD_MAIN_SOFTWARE = 126, // RESET HESLA ON SPECIFIED PARAMETERS

        PARAMETERS_INFO_STATION = 127, // Interni zprava o poctu dat na stanici

        PARAMETERS_INFO_START_OK = 128,
        PARAMETERS_INFO_START_BAD = 129,
        PARAMETERS_INFO_END_OK = 130,
        PARAMETERS_INFO_END_BAD = 131,

        DOWNLOAD_INFO_STARTED = 132,
        DOWNLOAD_INFO_ENDED = 133,

        /// <summary>
        /// UNKNOWN is kept at 999, well apart from the contiguous codes 0 to 133, so new codes can
        /// be added without reaching it.
        /// </summary>
        UNKNOWN = 999,
    }

    /// <summary>
    /// Typ zpravy
    /// </summary>
    public enum TYPEMESSAGE : int
    {
        /// <summary>
        /// 0 - Do prohlizece
        /// </summary>
        OK = 0,

        /// <summary>
        /// 1 - dialogove okno se zpravou yes-no
        /// </summary>
        ERROR_YES_NO = 1,

        /// <summary>
        /// 2 - Do prohlizece
        /// </summary>
        ERROR = 2,

        /// <summary>
        /// 3 - do dialogoveho okna
        /// </summary>
        SEND = 3,

        /// <summary>
        /// 4 - do dialogoveho okna
        /// </summary>
        START = 4,

        /// <summary>
        /// 5 - do dialogoveho okna
        /// </summary>
        RECEIVE = 5,

        /// <summary>
        ///  6 - do dialogoveho okna
        /// </summary>
        RECEIVE_ANY = 6,

        /// <summary>
        /// do dialogoveho okna
        /// </summary>
        BREAK = 7,

        /// <summary>
        /// 8 - do dialogoveho okna
        /// </summary>
        OPEN = 8,

        /// <summary>
        /// 9 - do dialogoveho okna
        /// </summary>
        CONNECTED = 9,

        /// <summary>
        /// 10 - do dialogoveho okna
        /// </summary>
        END = 10,

        /// <summary>
        /// 11 - do dialogoveho okna
        /// </summary>
        DATA_RECEIVED = 11,

        /// <summary>
        /// 12 - do dialogoveho okna
        /// </summary>
        TAPI_DIALED = 12,

        /// <summary>
        /// 13 - do dialogoveho okna
        /// </summary>
        TAPI_NO_TO_DISCONNECT = 13,

        /// <summary>
        /// 14 - Informacni Yes - No
        /// </summary>
        INFORMATION_YES_NO = 14,

        /// <summary>
        /// 15 - Ingormacni box
        /// </summary>
        INFORMATION = 15,

        /// <summary>
        /// 16 - Info z alarmu, host
        /// </summary>
        ALARM_RECEIVED = 16,

        /// <summary>
        /// 17 - ukonceni bez uzavereni okna
        /// </summary>
        END_NO_CLOSE = 17,

        /// <summary>
        /// 18 - Ulozeni "clear" hlasky jen do xml(databaze na serveru)
        /// </summary>
        SAVE_INFO_TO_DATABASE = 18,

        /// <summary>
        /// 19 - Dialog s prijetim dat z prohlizece
        /// </summary>
        INFORMATION_GET_VALUE = 19,

        /// <summary>
        /// 20 - Informace setup je vsechno info
        /// </summary>
        RECEIVED_CONST_PARAM = 20,
    }

}
