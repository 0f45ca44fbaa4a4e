/*
 * Declares two int-backed enums with explicit numeric codes: a public one for password mode and an
 * internal one for the reason a settings-archive record was written. Neither has methods or shared
 * state, and because every member has an explicit number, the integer, not the declaration order,
 * is what a cast to or from int yields.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Mod hesla
    /// </summary>
    public enum MOD_PASSWORD : int
    {
        /// <summary>
        /// Zero is the default of any MOD_PASSWORD field, so an uninitialised value reads as
        /// MOD_ZADNY.
        /// </summary>
        MOD_ZADNY = 0,
        MOD_HESLO_CTENI = 1,
        MOD_HESLO_ZAPIS = 2,
        MOD_HESLO_ZAPIS_KODOVAT = 3,
    }

    /// <summary>
    /// Duvod zaznamu v archivu nastaveni
    /// </summary>
    internal enum SETUPARCHIVE : int
    {
        /// <summary>
        /// NONNE is spelled as it stands; as value 0 it is what default(SETUPARCHIVE) produces.
        /// </summary>
        NONNE = 0,
        NAST_NEMETROLOGICKE = 1,
        NAST_METROLOGICKE_VYCET = 2,
        NAST_TOVARNI = 3,
        NAST_NEOPRAVNENA_ZMENA = 4,
        NAST_CASU = 5,
        NAST_HESLO_CTENI = 6,
        NAST_HESLO_ZAPIS = 7,
        NAST_CITAC = 8,
        NAST_CITACPREP = 9,
        NAST_NUL_ARCHIVU = 10,
        NAST_DOWNLOADCPU = 11,
        NAST_DOWNLOADMSP = 12,
        NAST_CASU_EXT_PROT = 13,
        NAST_SETPOINTU_EXT_PROT = 14,
        NAST_HESLO_KLAVESNICE = 15,
        NAST_NEMETROLOG_VYCET = 16,
        /// <summary>
        /// Members 17 to 32 repeat the names of 1 to 16 with NOVE inserted, each at its counterpart
        /// plus 16; for example NAST_CASU is 5 and NAST_NOVE_CASU is 21.
        /// </summary>
        NAST_NOVE_NEMETROLOGICKE = 17,
        NAST_NOVE_METROLOGICKE_VYCET = 18,
        NAST_NOVE_TOVARNI = 19,
        NAST_NOVE_NEOPRAVNENA_ZMENA = 20,
        NAST_NOVE_CASU = 21,
        NAST_NOVE_HESLO_CTENI = 22,
        NAST_NOVE_HESLO_ZAPIS = 23,
        NAST_NOVE_CITAC = 24,
        NAST_NOVE_CITACPREP = 25,
        NAST_NOVE_NUL_ARCHIVU = 26,
        NAST_NOVE_DOWNLOADCPU = 27,
        NAST_NOVE_DOWNLOADMSP = 28,
        NAST_NOVE_CASU_EXT_PROT = 29,
        NAST_NOVE_SETPOINTU_EXT_PROT = 30,
        NAST_NOVE_HESLO_KLAVESNICE = 31,
        NAST_NOVE_NEMETROLOG_VYCET = 32,
        /// <summary>
        /// From 33 onward the codes no longer follow that plus-16 pairing.
        /// </summary>
        NAST_INIT_REMOTE_DOWNLOADCPU = 33,
        NAST_VERIFI_FW_OK = 34,
        NAST_VERIFI_FW_ERROR = 35,
        NAST_ACTIVACE_FW_OK = 36,
        NAST_ACTIVACE_FW_ERROR = 37,
        NAST_ACTIVACE_TARIF_ARCH = 38,
        NAST_NEUSPESNE_NASTAVENI_CASU = 39,
        NAST_DUVOD_ZAZNAMU_FAKT_ARCH = 40,
        NAST_KRYPTOVACI_KLICE = 41,
        NAST_VYMENA_ENKODERU_ZACATEK = 42,
        NAST_VYMENA_ENKODERU_KONEC = 43,
        NAST_ZAPIS_KOREKCE_PLYNOMERU = 44,
        NAST_ZAPIS_KOREKCE_TLAKU = 45,
        NAST_ZAPIS_KOREKCE_TEPLOTY = 46,
        NAST_AKTIVACE_DEFAULT = 47,
        NAST_PLOMBA_AKTIV_DEAKTIV = 48,
        NAST_ZMENA_REZIMU = 49,
        NAST_ZMENA_HESEL = 50,
        NAST_RESET_ARCHIVU_NASTAVENI = 51,
        NAST_VYMENA_BATERIE = 52,
        NAST_KRYPTOVACI_KLICE_OBJEMY = 53,
        NAST_OBNOVA_ARCHIVU = 54,
        NAST_PRIPOJENI_BATERIE = 55,
        NAST_DOWNLOAD_HF = 56,
        NAST_ZAPIS_KOREKCE_HF = 57,
        NAST_NOVE_CASU_TIME_SERVER = 58,
        NAST_DOWNLOAD_INDEXER = 59,
        NAST_DOWNLOAD_SCR3 = 60,
        NAST_DOWNLOAD_NAMUR3 = 61,
        NAST_DOWNLOAD_KLAVESNICE = 62,
        NAST_DOWNLOAD_EXT1 = 63,
        NAST_ZAPIS_KOREKCE_NAMUR3 = 64,
        NAST_ZAPIS_KOREKCE_EXT1 = 65,
        NAST_DOWNLOAD_AI = 66,
        NAST_DOWNLOAD_AO = 67,
        NAST_DOWNLOAD_SRM = 68,
        NAST_VYMENA_ENKODERU2_ZACATEK = 69,
        NAST_VYMENA_ENKODERU2_KONEC = 70,
        NAST_DOWNLOAD_TMR = 71,
        NAST_ZAPIS_KOREKCE_TMR = 72,
        NAST_VYMENA_BATERIE_MODEMU = 73,
        NAST_DSFG_GENEROVANI_KLICU = 74,
        NAST_DSFG_RESET_KLICU = 75,
        NAST_DSFG_RESET_PRISTUP_DAT = 76,
        /// <summary>
        /// Codes run without gaps from 0 to 77; casting a larger integer to SETUPARCHIVE still
        /// succeeds but matches no named member, so Enum.IsDefined returns false.
        /// </summary>
        NAST_HLAVICE_PRILOZENA = 77,
    }

}
