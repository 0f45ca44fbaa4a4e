using System.Text;
using System.Xml.Serialization;


namespace Obvivo.Comms.Core.DataFabric
{     
    /// <summary>
    /// Stav
    /// </summary>
    public enum STATES : int
    {
        /// <summary>
        /// NONE is 0, the default, so an operation counts as not started until it is set to
        /// EXECUTE.
        /// </summary>
        NONE = 0,
        EXECUTE = 1,
        END = 2,
    }
    
    /// <summary>
    /// Vysledek jednotlivych poli
    /// </summary>
    public enum RESULTS : int
    {
        /// <summary>
        /// NONE is 0, the default, and is distinct from every real outcome from 1 up.
        /// </summary>
        NONE = 0,
        
        UNFINISHED = 1, // neukoncen
        
        ERROR = 2,// chyba                   
        
        OK = 3, // vse v poradku           

        /// <summary>
        /// FINISHED marks the last packet of a series, while OK marks a single packet that
        /// succeeded. A loop over packets stops on FINISHED and not on OK.
        /// </summary>
        FINISHED = 4, // posledni paket v rade           

        /// <summary>
        /// ve verifikaci je navic navratova hodnota OK_NOCHANGED!
        /// </summary>
        OK_NOCHANGED = 5,
    }

    #region MyRegion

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
    #endregion
    #region message
    #region "zpraky o uspesnosti na promitnuti do prohlizece, voleno dle vstupu v systemu "
    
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
    #endregion
    #endregion

    #region TYP SW ENUM
    /// <summary>
    /// Typ SW
    /// </summary>
    public enum TYPSW : int
    {
        /// <summary>
        /// TypSW_Unknown is -1 and sits outside the chain. The default value 0 is TypSW_DATCOM and
        /// not Unknown, so an unset field reads as DATCOM.
        /// </summary>
        TypSW_Unknown = -1,

        /// <summary>
        /// Every later value is the previous one plus 1, so inserting or removing a line renumbers
        /// everything below it. Here the last value, TypSW_picoELC3s_2, is 42. Add new types only
        /// at the end.
        /// </summary>
        TypSW_DATCOM = 0,
        TypSW_K = TypSW_DATCOM + 1,
        TypSW_ELCOR2 = TypSW_K + 1,
        TypSW_RTU = TypSW_ELCOR2 + 1,
        TypSW_SIO = TypSW_RTU + 1,
        TypSW_K4 = TypSW_SIO + 1,
        TypSW_DATCOM2 = TypSW_K4 + 1,
        TypSW_AMR = TypSW_DATCOM2 + 1,
        /// <summary>
        /// One value stands for both device variants named in the comment.
        /// </summary>
        TypSW_mELCOR2 = TypSW_AMR + 1,// mELCOR2 + mELCOR8
        TypSW_mELCORm = TypSW_mELCOR2 + 1,// mELCORm + mELCORM8
        TypSW_miniEVC = TypSW_mELCORm + 1,
        TypSW_nanoELCOR = TypSW_miniEVC + 1,
        TypSW_picoELCOR = TypSW_nanoELCOR + 1,
        TypSW_mELCORdbl = TypSW_picoELCOR + 1,
        TypSW_picoELCORLite = TypSW_mELCORdbl + 1,
        TypSW_HF = TypSW_picoELCORLite + 1,
        TypSW_miniDATCOM = TypSW_HF + 1,
        TypSW_Indexer0 = TypSW_miniDATCOM + 1,
        TypSW_Indexer1 = TypSW_Indexer0 + 1,
        TypSW_ELCOR3 = TypSW_Indexer1 + 1,
        TypSW_ELC3_1 = TypSW_ELCOR3 + 1,
        TypSW_ELCOR3segm = TypSW_ELC3_1 + 1,
        TypSW_picoDATCOM = TypSW_ELCOR3segm + 1,
        TypSW_EncoderSCR3 = TypSW_picoDATCOM + 1,
        TypSW_EncoderNAMUR3 = TypSW_EncoderSCR3 + 1,
        
        /// <summary>
        /// The chain goes on across the blank line, so TypSW_SRM is 25, directly after
        /// TypSW_EncoderNAMUR3 at 24.
        /// </summary>
        TypSW_SRM = TypSW_EncoderNAMUR3 + 1,
        TypSW_EXT1 = TypSW_SRM + 1,
        TypSW_AI = TypSW_EXT1 + 1,
        TypSW_AO = TypSW_AI + 1,
        TypSW_AI4 = TypSW_AO + 1,
        TypSW_TMR = TypSW_AI4 + 1,
        TypSW_E_LITE = TypSW_TMR + 1,
        TypSW_E_LITEs = TypSW_E_LITE + 1,
        TypSW_E_LT_1 = TypSW_E_LITEs + 1,
        TypSW_ELC3_2 = TypSW_E_LT_1 + 1,
        TypSW_ELC3_2s = TypSW_ELC3_2 + 1,
        TypSW_ELC3_2_1 = TypSW_ELC3_2s + 1,

        TypSW_picoELC3 = TypSW_ELC3_2_1 + 1,
        TypSW_picoELC3s = TypSW_picoELC3 + 1,
        TypSW_E3L38_g = TypSW_picoELC3s + 1,
        TypSW_E3L38_s = TypSW_E3L38_g + 1,

        TypSW_picoELC3_2 = TypSW_E3L38_s + 1,
        TypSW_picoELC3s_2 = TypSW_picoELC3_2 + 1,
    }


    /// <summary>
    /// Typ nahravaneho souboru pro loader
    /// </summary>
    public enum TypLoadru : int
    {
        /// <summary>
        /// As with TYPSW, Unknown is -1 and 0 is TypLoadru_DATCOM, the default of an unset field.
        /// </summary>
        TypLoadru_Unknown = -1,

        /// <summary>
        /// The chain numbering is separate from TYPSW, and equal names do not have equal numbers.
        /// TypLoadru_HF is 11 while TypSW_HF is 15. Convert between the two enums by name or by an
        /// explicit mapping, never by casting the number.
        /// </summary>
        TypLoadru_DATCOM = 0,
        TypLoadru_K = TypLoadru_DATCOM + 1,
        TypLoadru_ELCOR = TypLoadru_K + 1,
        TypLoadru_ELCOR2 = TypLoadru_ELCOR + 1,
        TypLoadru_DAT_K4 = TypLoadru_ELCOR2 + 1,
        TypLoadru_AMR2 = TypLoadru_DAT_K4 + 1,
        TypLoadru_mELCOR = TypLoadru_AMR2 + 1,
        TypLoadru_mELCOR_Dwnl = TypLoadru_mELCOR + 1,
        TypLoadru_nanoEL = TypLoadru_mELCOR_Dwnl + 1,
        TypLoadru_picoEL = TypLoadru_nanoEL + 1,
        TypLoadru_picoEL2 = TypLoadru_picoEL + 1,
        TypLoadru_HF = TypLoadru_picoEL2 + 1,
        TypLoadru_IndexII = TypLoadru_HF + 1,
        TypLoadru_Elcor3 = TypLoadru_IndexII + 1,
        TypLoadru_ELCOR3lite = TypLoadru_Elcor3 + 1,
        TypLoadru_ELC3_2 = TypLoadru_ELCOR3lite + 1,

        /// <summary>
        /// The chain goes on across the blank lines. TypLoadru_picoEL3 is 16 and the last value,
        /// TypLoadru_picoEL3_2, is 26, so new loader types go at the end.
        /// </summary>
        TypLoadru_picoEL3 = TypLoadru_ELC3_2 + 1,
        TypLoadru_picoDAT = TypLoadru_picoEL3 + 1,
        TypLoadru_Mod_SCR = TypLoadru_picoDAT + 1,
        TypLoadru_Mod_NAM = TypLoadru_Mod_SCR + 1,
       
        TypLoadru_SRM = TypLoadru_Mod_NAM + 1,
        TypLoadru_EXT1 = TypLoadru_SRM + 1,
        TypLoadru_AI = TypLoadru_EXT1 + 1,
        TypLoadru_Mod_AO = TypLoadru_AI + 1,
        TypLoadru_Mod_TMR = TypLoadru_Mod_AO + 1,
        TypLoadru_E3L38 = TypLoadru_Mod_TMR + 1,
        TypLoadru_picoEL3_2 = TypLoadru_E3L38 + 1,
    }
    #endregion

    #region TYP PRISTROJ PRO MODBUS
    /// <summary>
    /// Konfigurace komunikace pro konkretni pristroj pres Modbus.
    /// </summary>
    public enum TYP_PRISTROJ_MODBUS : int
    {
        /// <summary>
        /// DEFAULT is 0, so an unset field uses the default Modbus configuration and no
        /// device-specific one.
        /// </summary>
        DEFAULT = 0,
        MECI_CDV12 = 1,
        UNIFLO_1200 = 2,
    }

    /// <summary>
    /// Typ mapovani pameti
    /// </summary>
    public enum TYP_MODBUS_MAPA : int
    {
        /// <summary>
        /// MODICON is 0 and is the memory map an unset field gets. MECY is the only other map.
        /// </summary>
        MODICON = 0,
        MECY = 1,
    }
    #endregion
}
