/*
 * Gives the name indexes fixed integer values, so a caller passes a named member instead of a bare
 * number. Every member sets its value explicitly, so adding or reordering members leaves the
 * others unchanged.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Name indexes that PARAM.OBJEKTCISLODATA.DejNazev.cs hands to DejNazevObjekt. The values are the literals that the 004 copy of the same
        /// method (004 Param.13.cs, kept out of the build) passes for the same cases.
        /// </summary>
        public enum TypyNazvu
        {
            /// <summary>
            /// The values are not contiguous: nothing is named for 18 to 23, for 35, for 45 and 46,
            /// or for 61 and 62. Casting one of those numbers to TypyNazvu gives an unnamed value,
            /// which ToString shows as the plain number.
            /// </summary>
            SHutnotaE3 = 17, DSTlak = 24, DSTeplota = 25, DSProvozniObjem = 26, DSNormovanyObjem = 27, DSProvozniNahrObjem = 28,
            DSKorObjem = 29, DSEnergie = 30, DSEnergieNahr = 31, DSNormovanyNahrObjem = 32, DSPrepocitavaciCislo = 33,
            DSStupenKompresibility = 34, DSStupenSuperKompresibility = 36, DSPrutok = 37, DSPrutokNormovany = 38, DSPrutokKor = 39,
            DSInterniTeplota = 40, DSExterniNapajeni = 41, DSVybityAkumulator = 42, DSNpajeniModemu = 43, DSChybaZarizeni = 44,
            DSSumaAlarmu = 47, DSSumaVolani = 48, DSOkno = 49, DSStatus = 50, DSObjemTarif = 51, DSObjemPrepTarif = 52,
            DSObjemRozdil = 53, DSObjemPrepRozdil = 54, DSCitacRozdil = 55, DSCitacPrepRozdil = 56, DSOknoTarif = 57,
            DSKompressibilitaZ = 58, DSKompressibilitaZb = 59, DSVyhrevnost = 60, DSGSMSilaSignalu = 63, DSKapacitaBaterie = 64,
            DSNapetiBaterie = 65, DSNapetiAkumulatoru = 66, DSKapacitaAkumulatoru = 67, DSNapetiNabijece = 68, DSNabijeni = 69,
            DSZatez = 70, DSAnalogVstup = 71, DSAnalogVystup = 72, DSAnalogInterni = 73, DSBinarVstup = 74, DSBinarVystup = 75,
            DSBinarInterni = 76, DSSetpoint = 77, DSCitacVstupni = 78, DSCitacVystupni = 79, DSCitacInterni = 80,
            DSCitacNormovany = 81, DSCitacNahradni = 82, DSCitacNormovanyNahradni = 83, DSCitacPrepTarif = 84, DSCitacTarif = 85,
            DSTimer = 86, DSAnalogStat = 87, DSCitacStat = 88, DSCitacPrepStat = 89, DSPrutokStat = 90, DSKompresStat = 91,
            DSStupenSuperKomprStat = 92, DSKoefPrepStat = 93, DSKodyVstupu = 94, DSBarometrickyTlak = 95,
            DSNapetiBaterieModemu = 96, DSKapacitaBaterieModemu = 97, DSVolaniMapa = 98, DSModbusMapa = 99,
            /// <summary>
            /// TAMPER drops the DS prefix used by its neighbours but continues the same run of
            /// values. The lowest value in the enum is 17 and the highest is 105.
            /// </summary>
            DSQuickButtonMapa = 100, DSSMSCTR = 101, DSSMSTXT = 102, DSOtevreneViko = 103, TAMPER = 104, DSExterniNapajeniModemu = 105
        }
    }
}
