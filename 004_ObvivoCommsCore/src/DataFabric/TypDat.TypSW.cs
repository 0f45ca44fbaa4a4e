// Stays out of the build: the 004 copy of TYPSW and TypLoadru (moved from TypDat.cs); the root
// 006 DeviceTypes.cs copy (same values, plus TypSW_EXT2 / TypLoadru_EXT2) is built.
namespace Obvivo.Comms.Core.DataFabric
{
    #region TYP SW ENUM
    /// <summary>
    /// Typ SW
    /// </summary>
    public enum TYPSW : int
    {
        /// <summary>
        /// Unknown sits at -1, outside the chain of values that starts at DATCOM = 0, so no real
        /// firmware type can collide with it.
        /// </summary>
        TypSW_Unknown = -1,

        /// <summary>
        /// Every later member is its predecessor plus one, so inserting or removing a member
        /// anywhere shifts the number of every member after it; new types belong at the end.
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
        /// The trailing comment lists the two devices that share this single value, 8.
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
        /// The chain runs on unbroken across this gap: EncoderNAMUR3 is 24, so SRM is 25.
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

        /// <summary>
        /// picoELC3 follows ELC3_2_1 (36) and is 37.
        /// </summary>
        TypSW_picoELC3 = TypSW_ELC3_2_1 + 1,
        TypSW_picoELC3s = TypSW_picoELC3 + 1,
        TypSW_E3L38_g = TypSW_picoELC3s + 1,
        TypSW_E3L38_s = TypSW_E3L38_g + 1,

        TypSW_picoELC3_2 = TypSW_E3L38_s + 1,
        /// <summary>
        /// picoELC3s_2 is the last member, at 42, so the enum has 43 values from 0 plus Unknown.
        /// </summary>
        TypSW_picoELC3s_2 = TypSW_picoELC3_2 + 1,
    }


    /// <summary>
    /// Typ nahravaneho souboru pro loader
    /// </summary>
    public enum TypLoadru : int
    {
        /// <summary>
        /// Like TYPSW, this type keeps -1 for an unknown loader and chains the rest from 0.
        /// </summary>
        TypLoadru_Unknown = -1,

        TypLoadru_DATCOM = 0,
        TypLoadru_K = TypLoadru_DATCOM + 1,
        /// <summary>
        /// The numbering differs from TYPSW because of this extra ELCOR member: ELCOR2 is 3 here
        /// but 2 in TYPSW. A value of one enum cannot be cast to the other.
        /// </summary>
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
        /// <summary>
        /// picoEL3_2 is the last member, at 26.
        /// </summary>
        TypLoadru_picoEL3_2 = TypLoadru_E3L38 + 1,
    }
    #endregion
}
