/*
 * Defines six enumerations of named integer codes; most members have explicit values, and the rest
 * take the previous value plus one.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public enum REGIONDST
    {
        DST_NEAKCEPTOVAT = 0,
        DST_EVROPA = 1,
        DST_US = 2,
    }

    public enum PREPOCETPODLENORMY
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
        PREPOCET_GOST_30319_3 = 9,
    }

    public enum REGIONPOUZITI
    {
        CMI = 0,
        NMI = 1,
        CMI_MID = 2,
        VNIMS = 3,
        Generic = 4,
        SMU = 5,
        CMI_MID_PTB = 6,
        PTB = 7,
    }

    /// <summary>
    /// Only the first member is assigned, so the rest count up from zero: ARCHIVESTATUS64 is 2 and
    /// ARCHIVESTATUS24INVOICE is 5. Inserting or reordering members changes these numbers.
    /// </summary>
    public enum TYPDIAGNOSTIKY
    {
        CONSTPARAM = 0,
        ACTUALVALUE,
        ARCHIVESTATUS64,
        ARCHIVESTATUS24,
        ARCHIVESTATUS64INVOICE,
        ARCHIVESTATUS24INVOICE
    }

    /// <summary>
    /// Values follow declaration order from ZADNYMODEM at 0 to GSMPPPGPRS at 5.
    /// </summary>
    public enum TYPMODEMU
    {
        ZADNYMODEM = 0,
        TELNORM,
        GPRSSMS,
        GSMNORM,
        GSMSMS,
        GSMPPPGPRS,
    }

    /// <summary>
    /// INDEXER gets the value 3 from its position.
    /// </summary>
    public enum TYPENKODERU
    {
        NENIENCODER=0,
        ENCODER_GWF_SCR,
        ENCODER_HF_DESKA,
        INDEXER
    }

}
