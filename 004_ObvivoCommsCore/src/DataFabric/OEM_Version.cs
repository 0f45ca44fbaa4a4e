/*
 * Defines seventeen named integer codes numbered 1 to 17 with no member at zero, so a
 * default-initialised value matches none of them.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public enum OEM_Version
    {
        ELGAS = 1,
        PROMET = 2,
        VEMMTEC = 3,
        CPL = 4,
        RMG = 5,
        ELSTER = 6,
        PAKISTAN_READER = 7, PAKISTAN_SETUP = 8,
        METRIX = 9,
        FMG = 10,
        TECNOSYSTEM = 11,
        MECI = 12,
        ELGAS_BEZ_CZ = 13,
        METREG = 14,
        CYVAZA = 15,
        ESCOM = 16,
        ITRON = 17
    }

}
