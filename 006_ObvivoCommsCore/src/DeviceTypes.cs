namespace Obvivo.Comms.Core
{
    /// <summary>
    /// Members have explicit numeric values, with -1 meaning unknown, so they can be mapped from
    /// stored or received integers. Existing numbers must not change.
    /// </summary>
    public enum TYPSW
    {
        TypSW_Unknown = -1,
        TypSW_DATCOM = 0,
        TypSW_K = 1,
        TypSW_ELCOR2 = 2,
        TypSW_RTU = 3,
        TypSW_SIO = 4,
        TypSW_K4 = 5,
        TypSW_DATCOM2 = 6,
        TypSW_AMR = 7,
        TypSW_mELCOR2 = 8,
        TypSW_mELCORm = 9,
        TypSW_miniEVC = 10,
        TypSW_nanoELCOR = 11,
        TypSW_picoELCOR = 12,
        TypSW_mELCORdbl = 13,
        TypSW_picoELCORLite = 14,
        TypSW_HF = 15,
        TypSW_miniDATCOM = 16,
        TypSW_Indexer0 = 17,
        TypSW_Indexer1 = 18,
        TypSW_ELCOR3 = 19,
        TypSW_ELC3_1 = 20,
        TypSW_ELCOR3segm = 21,
        TypSW_picoDATCOM = 22,
        TypSW_EncoderSCR3 = 23,
        TypSW_EncoderNAMUR3 = 24,
        TypSW_SRM = 25,
        TypSW_EXT1 = 26,
        TypSW_AI = 27,
        TypSW_AO = 28,
        TypSW_AI4 = 29,
        TypSW_TMR = 30,
        TypSW_E_LITE = 31,
        TypSW_E_LITEs = 32,
        TypSW_E_LT_1 = 33,
        TypSW_ELC3_2 = 34,
        TypSW_ELC3_2s = 35,
        TypSW_ELC3_2_1 = 36,
        TypSW_picoELC3 = 37,
        TypSW_picoELC3s = 38,
        TypSW_E3L38_g = 39,
        TypSW_E3L38_s = 40,
        TypSW_picoELC3_2 = 41,
        TypSW_picoELC3s_2 = 42,
        TypSW_EXT2 = 43,
    }

    /// <summary>
    /// This is numbered independently from TYPSW, so the same number names different devices in the
    /// two enums.
    /// </summary>
    public enum TypLoadru
    {
        TypLoadru_Unknown = -1,
        TypLoadru_DATCOM = 0,
        TypLoadru_K = 1,
        TypLoadru_ELCOR = 2,
        TypLoadru_ELCOR2 = 3,
        TypLoadru_DAT_K4 = 4,
        TypLoadru_AMR2 = 5,
        TypLoadru_mELCOR = 6,
        TypLoadru_mELCOR_Dwnl = 7,
        TypLoadru_nanoEL = 8,
        TypLoadru_picoEL = 9,
        TypLoadru_picoEL2 = 10,
        TypLoadru_HF = 11,
        TypLoadru_IndexII = 12,
        TypLoadru_Elcor3 = 13,
        TypLoadru_ELCOR3lite = 14,
        TypLoadru_ELC3_2 = 15,
        TypLoadru_picoEL3 = 16,
        TypLoadru_picoDAT = 17,
        TypLoadru_Mod_SCR = 18,
        TypLoadru_Mod_NAM = 19,
        TypLoadru_SRM = 20,
        TypLoadru_EXT1 = 21,
        TypLoadru_AI = 22,
        TypLoadru_Mod_AO = 23,
        TypLoadru_Mod_TMR = 24,
        TypLoadru_E3L38 = 25,
        TypLoadru_picoEL3_2 = 26,
        TypLoadru_EXT2 = 27,
    }
}
