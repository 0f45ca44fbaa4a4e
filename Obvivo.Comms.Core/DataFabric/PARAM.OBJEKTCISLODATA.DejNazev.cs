/*
 * Extends two nested classes of PARAM. On OBJEKTCISLODATA, DejNazev picks a display name for an
 * object and DejOznaceni builds its label. The name depends on the object's Typ, the parent's
 * type, which of the parent's device-attribute slots matches the object's input, and metrological
 * or super-compressibility bits. The label comes from a default table or from raw label bytes,
 * followed by an ordinal, a suffix and a bracketed reference that is either the label of a linked
 * object or the input number. OKNODATA describes a window object. It packs settings into control
 * bytes, exposes raw seconds and a day-of-month bit mask as friendlier values, and reads its
 * fields from a binary stream in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
        public partial class OBJEKTCISLODATA : OBJEKTDATA
        {
            /// <summary>
            ///     pro stavu v kolekci
            /// </summary>
            /// <returns></returns>
            public string DejNazev()
            {
                // Each branch hands DejNazevObjekt a TypyNazvu index (or -1), a resource key and
                // sometimes a suffix. Types with no case fall to default and get an empty string.
                switch (Typ)
                {
                    case Enums.TYP.ANALOG:
                        {
                            // The cast requires an ANALOGDATA instance. Metrological channels are
                            // checked first so they get the p1/p2/t1/t2 suffixes; non-metrological
                            // ones skip straight to the parent-type and attribute checks below.
                            if (((ANALOGDATA)this).Bit_VelicinaMetrolog)
                            {
                                // Under a pressure parent, Cislo 0 is named p1 and Cislo 2 is
                                // named p2. Under a temperature parent, Cislo 1 is t1 and Cislo 3
                                // is t2. These checks come before the attribute matching, so they
                                // win when both would apply.
                                if (Parent?.Typ == Enums.TYP.TLAKELGAS && Cislo == 0)
                                    return DejNazevObjekt((int)TypyNazvu.DSTlak, "DSTlak", " p1");
                                if (Parent?.Typ == Enums.TYP.TLAKELGAS && Cislo == 2)
                                    return DejNazevObjekt((int)TypyNazvu.DSTlak, "DSTlak", " p2");
                                if ((Parent?.Typ == Enums.TYP.TEPLOTAELGAS || Parent?.Typ == Enums.TYP.TEPLOTA_4W) && Cislo == 1)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", " t1");
                                if ((Parent?.Typ == Enums.TYP.TEPLOTAELGAS || Parent?.Typ == Enums.TYP.TEPLOTA_4W) && Cislo == 3)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", " t2");
                                // Matching by input: the parent's Tlak or Teplota slot equal to
                                // this Vstup gives the first sensor, and equal to Vstup + 1 gives
                                // the second. Example: Tlak = 4 with Vstup 4 gives p1, and with
                                // Vstup 3 gives p2. When Parent is null the lifted comparison is
                                // false and the check falls through.
                                if (Parent?.AttribZarizeni.Tlak == ((VELICINADATA)this).Vstup)
                                    return DejNazevObjekt((int)TypyNazvu.DSTlak, "DSTlak", " p1");
                                if (Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", " t1");
                                if (Parent?.AttribZarizeni.Tlak == ((VELICINADATA)this).Vstup + 1)
                                    return DejNazevObjekt((int)TypyNazvu.DSTlak, "DSTlak", " p2");
                                if (Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup + 1)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", " t2");
                            }

                            // A DIFTLAKELGAS parent names only input 0 as differential pressure.
                            // Its other inputs reach the plain pressure name on the next check.
                            if (Parent?.Typ == Enums.TYP.DIFTLAKELGAS && ((ANALOGDATA)this).Vstup == 0)
                                return DejNazevObjekt(-1, "DSDifTlak");
                            if (Parent?.Typ == Enums.TYP.TLAKELGAS || Parent?.Typ == Enums.TYP.DIFTLAKELGAS)
                                return DejNazevObjekt((int)TypyNazvu.DSTlak, "DSTlak");
                            if (Parent?.Typ == Enums.TYP.TEPLOTAELGAS || Parent?.Typ == Enums.TYP.TEPLOTA_4W)
                                return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota");
                            // For HWLITEELCOR3 the suffixes are passed as "t1"/"t2" without the
                            // leading space used in the metrological branch above.
                            if (Parent?.Typ == Enums.TYP.HWLITEELCOR3)
                            {
                                if (Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", "t1");
                                if (Parent?.AttribZarizeni.Teplota2 == ((VELICINADATA)this).Vstup)
                                    return DejNazevObjekt((int)TypyNazvu.DSTeplota, "DSTeplota", "t2");
                            }

                            // These attribute checks run in sequence and the first match returns.
                            // If two attribute slots hold the same input number, the earlier one
                            // in this list decides the name.
                            if (Parent?.AttribZarizeni.InterniTeplota == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSInterniTeplota, "DSInterniTeplota", "");
                            if (Parent?.AttribZarizeni.NapetiBaterie == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNapetiBaterie, "DSNapetiBaterie", "");
                            if (Parent?.AttribZarizeni.NapajeciNapeti == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(-1, "DSNapetiNapajeci", "");
                            if (Parent?.AttribZarizeni.KapacitaBaterie == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSKapacitaBaterie, "DSKapacitaBaterie", "");
                            if (Parent?.AttribZarizeni.BarTlak == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSBarometrickyTlak, "DSBarometrickyTlak", "");
                            if (Parent?.AttribZarizeni.GsmSilaSignalu == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSGSMSilaSignalu, "DSGSMSilaSignalu", "");
                            if (Parent?.AttribZarizeni.NapetiBaterieModemu == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNapetiBaterieModemu, "DSNapetiBaterieModemu", "");
                            if (Parent?.AttribZarizeni.KapacitaBaterieModemu == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSKapacitaBaterieModemu, "DSKapacitaBaterieModemu", "");
                            if (Parent?.AttribZarizeni.NapetiAkumulatoru == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNapetiAkumulatoru, "DSNapetiAkumulatoru", "");
                            if (Parent?.AttribZarizeni.KapacitaAkumulatoru == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSKapacitaAkumulatoru, "DSKapacitaAkumulatoru", "");
                            if (Parent?.AttribZarizeni.NapetiNabijece == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNapetiNabijece, "DSNapetiNabijece", "");

                            // An analog input whose parent attributes match none of the slots
                            // above gets the generic analog-input name.
                            return DejNazevObjekt((int)TypyNazvu.DSAnalogVstup, "DSAnalogVstup");
                        }
                    // Both internal analog variants share a single name.
                    case Enums.TYP.ANALOGINT:
                        return DejNazevObjekt((int)TypyNazvu.DSAnalogInterni, "DSAnalogInterni");
                    case Enums.TYP.ANALOGINTDOUBLE:
                        return DejNazevObjekt((int)TypyNazvu.DSAnalogInterni, "DSAnalogInterni");
                    case Enums.TYP.ANALOGVYSTUP:
                        return DejNazevObjekt((int)TypyNazvu.DSAnalogVystup, "DSAnalogVystup");
                    // Binary states are named by the same slot matching as analog inputs, using
                    // the parent's binary-related attributes. The first matching slot wins.
                    case Enums.TYP.BINSTAV:
                        {
                            if (Parent?.AttribZarizeni.ExterniNapajeni == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSExterniNapajeni, "DSExterniNapajeni", "");
                            if (Parent?.AttribZarizeni.NapajeniModemu == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNpajeniModemu, "DSNpajeniModemu", "");
                            if (Parent?.AttribZarizeni.OtevreniVika == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSOtevreneViko, "DSOtevreneViko", "");
                            if (Parent?.AttribZarizeni.ExterniNapajeniModemu == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSExterniNapajeniModemu, "DSExterniNapajeniModemu", "");
                            if (Parent?.AttribZarizeni.Akumulator == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSVybityAkumulator, "DSVybityAkumulator", "");
                            // For the two switch slots, the digit 1 or 2 is appended to whatever
                            // DejNazevObjekt returns.
                            if (Parent?.AttribZarizeni.Spinac1 == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(-1, "DSSpinac") + "1";
                            if (Parent?.AttribZarizeni.Spinac2 == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(-1, "DSSpinac") + "2";
                            if (Parent?.AttribZarizeni.ZatezOdpojena == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSZatez, "DSZatez", "");
                            if (Parent?.AttribZarizeni.Dobijeni == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.DSNabijeni, "DSNabijeni", "");
                            if (Parent?.AttribZarizeni.Baterie == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(-1, "DSBaterie", "");
                            // The tamper slot uses the key "StArch_TAMPER" rather than a
                            // DS-prefixed key.
                            if (Parent?.AttribZarizeni.Naruseni == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt((int)TypyNazvu.TAMPER, "StArch_TAMPER", "");
                            if (Parent?.AttribZarizeni.HlavicePrilozena == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(-1, "SIRHlavice", "");

                            return DejNazevObjekt((int)TypyNazvu.DSBinarVstup, "DSBinarVstup");
                        }
                    case Enums.TYP.BINARVYSTUP:
                        {
                            // On a UPS parent, output 2 is named directly from resources in the
                            // object's culture, bypassing DejNazevObjekt.
                            if (Parent?.Typ == Enums.TYP.UPS && ((BINARDATA)this).Vstup == 2)
                                return ResourceString.GetString("DSNpajeniModemu", GetCultureInfo());
                            return DejNazevObjekt((int)TypyNazvu.DSBinarVystup, "DSBinarVystup");
                        }
                    case Enums.TYP.BINARINT:
                        return DejNazevObjekt((int)TypyNazvu.DSBinarInterni, "DSBinarInterni");
                    case Enums.TYP.CHYBAZARIZENI:
                        return DejNazevObjekt((int)TypyNazvu.DSChybaZarizeni, "DSChybaZarizeni", "");
                    case Enums.TYP.SUMAALARMU:
                        return DejNazevObjekt((int)TypyNazvu.DSSumaAlarmu, "DSSumaAlarmu", "");
                    case Enums.TYP.SUMAVOLANI:
                        return DejNazevObjekt((int)TypyNazvu.DSSumaVolani, "DSSumaVolani", "");
                    case Enums.TYP.DIAGNOSTIKA:
                        return DejNazevObjekt((int)TypyNazvu.DSStatus, "DSStatus", "");
                    case Enums.TYP.OKNO:
                        return DejNazevObjekt((int)TypyNazvu.DSOkno, "DSOkno");
                    case Enums.TYP.OKNOTARIF:
                        return DejNazevObjekt((int)TypyNazvu.DSOknoTarif, "DSOknoTarif", "");
                    // Both counter variants are read through CITACDATA. The metrological bit
                    // selects the operating-volume name instead of the input-counter name.
                    case Enums.TYP.CITAC:
                    case Enums.TYP.CITACDOUBLE:
                        // This pattern repeats for the counter types below: a metrological bit on
                        // the typed data class picks a volume-style name, otherwise a
                        // counter-style name is used.
                        if (((CITACDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSProvozniObjem, "DSProvozniObjem");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacVstupni, "DSCitacVstupni");
                    case Enums.TYP.IMPULSVYSTUP:
                        return DejNazevObjekt((int)TypyNazvu.DSCitacVystupni, "DSCitacVystupni");
                    case Enums.TYP.CITACINT:
                        return DejNazevObjekt((int)TypyNazvu.DSCitacInterni, "DSCitacInterni");
                    case Enums.TYP.CITACPREP:
                        if (((CITACPREPDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSNormovanyObjem, "DSNormovanyObjem");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacNormovany, "DSCitacNormovany");
                    case Enums.TYP.CITACKOR:
                        if (((CITACKORDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSKorObjem, "DSKorObjem");

                        return DejNazevObjekt((int)TypyNazvu.DSKorObjem, "DSCitacKor");
                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACNAHRDOUBLE:
                        if (((CITACNAHRDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSProvozniNahrObjem, "DSProvozniNahrObjem");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacNahradni, "DSCitacNahradni");
                    case Enums.TYP.CITACPREPNAHR:
                        if (((CITACPREPNAHRDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSNormovanyNahrObjem, "DSNormovanyNahrObjem");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacNormovanyNahradni, "DSCitacNormovanyNahradni");
                    case Enums.TYP.CITACROZDIL:
                        if (((CITACROZDILDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSObjemRozdil, "DSObjemRozdil");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacRozdil, "DSCitacRozdil");
                    case Enums.TYP.CITACPREPROZDIL:
                        if (((CITACROZDILDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSObjemPrepRozdil, "DSObjemPrepRozdil");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacPrepRozdil, "DSCitacPrepRozdil");
                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACTARIFDOUBLE:
                        if (((CITACTARIFDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSObjemTarif, "DSObjemTarif");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacTarif, "DSCitacTarif");
                    case Enums.TYP.CITACPREPTARIF:
                        if (((CITACTARIFDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt((int)TypyNazvu.DSObjemPrepTarif, "DSObjemPrepTarif");

                        return DejNazevObjekt((int)TypyNazvu.DSCitacPrepTarif, "DSCitacPrepTarif");
                    case Enums.TYP.KOEFPREP:
                        return DejNazevObjekt((int)TypyNazvu.DSPrepocitavaciCislo, "DSPrepocitavaciCislo");
                    case Enums.TYP.KOMPRES:
                        if (((KOMPRESDATA)this).Bit_SupeKompres)
                            return DejNazevObjekt((int)TypyNazvu.DSStupenSuperKompresibility, "DSStupenSuperKompresibility");

                        return DejNazevObjekt((int)TypyNazvu.DSStupenKompresibility, "DSStupenKompresibility");
                    case Enums.TYP.KOMPRES_Z:
                        return DejNazevObjekt((int)TypyNazvu.DSKompressibilitaZ, "DSKompressibilitaZ");
                    case Enums.TYP.KOMPRES_ZB:
                        return DejNazevObjekt((int)TypyNazvu.DSKompressibilitaZb, "DSKompressibilitaZb");
                    case Enums.TYP.VYHREVNOST:
                        return DejNazevObjekt((int)TypyNazvu.DSVyhrevnost, "DSVyhrevnost");
                    case Enums.TYP.HUSTOTA:
                        return DejNazevObjekt((int)TypyNazvu.SHutnotaE3, "SHutnotaE3");
                    case Enums.TYP.ENERGIE:
                        return DejNazevObjekt((int)TypyNazvu.DSEnergie, "DSEnergie");
                    case Enums.TYP.ENERGIENAHR:
                        return DejNazevObjekt((int)TypyNazvu.DSEnergieNahr, "DSEnergieNahr");
                    case Enums.TYP.PRUTOK:
                        return DejNazevObjekt((int)TypyNazvu.DSPrutok, "DSPrutok");
                    case Enums.TYP.PRUTOKKOR:
                        return DejNazevObjekt((int)TypyNazvu.DSPrutokKor, "DSPrutokKor");
                    case Enums.TYP.PRUTOKPREP:
                        return DejNazevObjekt((int)TypyNazvu.DSPrutokNormovany, "DSPrutokNormovany");
                    case Enums.TYP.SETPOINT:
                        return DejNazevObjekt((int)TypyNazvu.DSSetpoint, "DSSetpoint");
                    case Enums.TYP.TIMER:
                        return DejNazevObjekt((int)TypyNazvu.DSTimer, "DSTimer");
                    case Enums.TYP.ROVNICE:
                        return DejNazevObjekt(-1, "DSRovnice");
                    case Enums.TYP.KODVSTUPU:
                        return DejNazevObjekt((int)TypyNazvu.DSKodyVstupu, "DSKodyVstupu");
                    case Enums.TYP.KONTROLAVSTUPU:
                        // Input control is named straight from the resource table in the object's
                        // culture, with no DejNazevObjekt call.
                        return ResourceString.GetString("DSKontrolaVstupu", GetCultureInfo());
                    case Enums.TYP.RYCHLYARCHIV:
                        return DejNazevObjekt(-1, "DSRychlyArchiv");
                    case Enums.TYP.ANALOGSTAT:
                    case Enums.TYP.ANALOGTIMESTAT:
                        return DejNazevObjekt((int)TypyNazvu.DSAnalogStat, "DSAnalogStat");
                    case Enums.TYP.CITACSTAT:
                    case Enums.TYP.CITACSTATDOUBLE:
                        return DejNazevObjekt((int)TypyNazvu.DSCitacStat, "DSCitacStat");
                    case Enums.TYP.CITACPREPSTAT:
                        return DejNazevObjekt((int)TypyNazvu.DSCitacPrepStat, "DSCitacPrepStat");
                    case Enums.TYP.PRUTOKSTAT:
                    case Enums.TYP.PRUTOKTIMESTAT:
                        // Flow statistics are named after the type of the quantity they reference
                        // through AdresaDatVeliciny, not after their own type.
                        Enums.TYP retTyp = ((ANALOGTIMESTATDATA)this).AdresaDatVeliciny.Typ;
                        switch (retTyp)
                        {

                            case Enums.TYP.KOEFPREP:
                                return DejNazevObjekt((int)TypyNazvu.DSKoefPrepStat, "DSKoefPrepStat");
                            case Enums.TYP.KOMPRES:
                                {
                                    // For a referenced compressibility object, the linked object
                                    // itself is cast to KOMPRESDATA so its super-compressibility
                                    // bit can choose between the two statistic names.
                                    if (((KOMPRESDATA)((ANALOGTIMESTATDATA)this).AdresaDatVeliciny.TypCisloObjekt).Bit_SupeKompres)
                                        return DejNazevObjekt((int)TypyNazvu.DSStupenSuperKomprStat, "DSStupenSuperKomprStat");

                                    return DejNazevObjekt((int)TypyNazvu.DSKompresStat, "DSKompresStat");
                                }
                            case Enums.TYP.KOMPRES_Z:
                            case Enums.TYP.KOMPRES_ZB:
                                return DejNazevObjekt((int)TypyNazvu.DSKompresStat, "DSKompresStat");
                            default:
                                // Any referenced type not listed above gets the generic
                                // flow-statistic name.
                                return DejNazevObjekt((int)TypyNazvu.DSPrutokStat, "DSPrutokStat");
                        }

                    case Enums.TYP.MODBUSMAPA:
                    case Enums.TYP.MODBUSMAPA_E3:
                        return DejNazevObjekt((int)TypyNazvu.DSModbusMapa, "DSModbusMapa", "");
                    case Enums.TYP.QUICKBUTTONMAPA:
                        return DejNazevObjekt((int)TypyNazvu.DSQuickButtonMapa, "DSQuickButtonMapa", "");
                    case Enums.TYP.VOLANIMAPA:
                        return DejNazevObjekt((int)TypyNazvu.DSVolaniMapa, "DSVolaniMapa", "");
                    case Enums.TYP.FTPKLIENT:
                        return DejNazevObjekt(-1, "DSFTPklient", "");
                    case Enums.TYP.HTTPKLIENT:
                        return DejNazevObjekt(-1, "DSHTTPklient", "");
                    case Enums.TYP.CYVAZAKLIENT:
                        return DejNazevObjekt(-1, "DSCyvazaKlient", "");
                    case Enums.TYP.DSFGKLIENT:
                        return DejNazevObjekt(-1, "DSDSFGKlient", "");
                    case Enums.TYP.DLMSSERVER:
                        return DejNazevObjekt(-1, "DSDLMSServer", "");
                    case Enums.TYP.SMSCTRMAPA:
                        return DejNazevObjekt((int)TypyNazvu.DSSMSCTR, "DSSMSCTR", "");
                    case Enums.TYP.SMSTXTMAPA:
                        return DejNazevObjekt((int)TypyNazvu.DSSMSTXT, "DSSMSTXT", "");
                    case Enums.TYP.SYNCHRCASU:
                        return DejNazevObjekt(-1, "DSSYNCHRCASU", "");
                    case Enums.TYP.MODEM:
                        return DejNazevObjekt(-1, "DSMODEM");
                    default:
                        // An empty string is the result for every type this switch does not list.
                        return "";
                }
            }


            /// <summary>
            /// Returns the label in the form chosen by mod. The short modes return early. The full
            /// form can add a bracketed reference, which is either the label of a linked object
            /// (for computation and statistics parents) or the 1-based input number.
            /// ProDefaultOznaceni forces the default label and an unpadded ordinal.
            /// </summary>
            public string DejOznaceni(Enums.ZNACKY mod, bool ProDefaultOznaceni = false)
            {
                // sada selects the column of the default-label tables, so the same type can carry
                // different default labels depending on the system constants.
                var sada = GetSYSTEMDATAKONST().SadaOznaceni;

                // "??" stays as the label when the default path is taken but Typ has no entry in
                // DefaultOznaceni.
                string str = "??";
                string znstr = "";
                string int_str = "";
                string str3 = "";
                // With a custom label (neither flag set), int_str and znstr stay empty, so the
                // short modes return only the decoded text.
                if (OznaceniJeDefault || ProDefaultOznaceni)
                {
                    if (Constants.DefaultOznaceni.ContainsKey(Typ))
                    {
                        // Item1 holds the label and Item2 the trailing suffix, each indexed by
                        // sada.
                        str = Constants.DefaultOznaceni[Typ].Item1[sada];
                        znstr = Constants.DefaultOznaceni[Typ].Item2[sada];
                        // A compressibility object with the super-compressibility bit set replaces
                        // its default label with the super-compressibility mark.
                        if (this is KOMPRESDATA komp && komp.Bit_SupeKompres)
                            str = Constants.ZNACKASUPERKOMPRES[sada];
                    }

                    // Cislo is zero-based and shown 1-based. Cislo 4 gives "5" when
                    // ProDefaultOznaceni is set and "05" otherwise. Cislo 255 gives "??".
                    int_str = (Cislo == 255) ? "??" : ProDefaultOznaceni ? (Cislo + 1).ToString("D") : (Cislo + 1).ToString("D2");
                }
                else
                    str = GetString(OznaceniRaw, GetEncoding());

                // The three short modes return before any reference part is computed. Any other
                // mod continues below.
                if (mod == Enums.ZNACKY.ZNACKA)
                    return str;
                if (mod == Enums.ZNACKY.ZNACKA_PORADI)
                    return str + int_str;
                if (mod == Enums.ZNACKY.ZNACKA_PORADI_KONCOVKA)
                    return str + int_str + znstr;
                // Under a hardware parent or a VYPOCTY/STATISTIKA/DISPLAY parent, the listed
                // internal and service types stop here with no bracketed part.
                if (Parent != null)
                {
                    if (Parent.Attrib.HardwarePristroje ||
                        Enums.In(Parent.Typ,
                            new[] { Enums.TYP.VYPOCTY, Enums.TYP.STATISTIKA, Enums.TYP.DISPLAY })) 
                        if (Enums.In(Typ, new[]
                        {
                            Enums.TYP.KODVSTUPU, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE, Enums.TYP.BINARINT,
                            Enums.TYP.CITACINT, Enums.TYP.DIAGNOSTIKA, Enums.TYP.CHYBAZARIZENI, Enums.TYP.OKNOTARIF,
                            Enums.TYP.SUMAALARMU, Enums.TYP.SUMAVOLANI, Enums.TYP.VYHREVNOST, Enums.TYP.HUSTOTA,
                            Enums.TYP.MODBUSMAPA, Enums.TYP.MODBUSMAPA_E3, Enums.TYP.QUICKBUTTONMAPA,
                            Enums.TYP.VOLANIMAPA, Enums.TYP.FTPKLIENT, Enums.TYP.HTTPKLIENT, Enums.TYP.CYVAZAKLIENT,
                            Enums.TYP.DSFGKLIENT, Enums.TYP.DLMSSERVER, Enums.TYP.SYNCHRCASU, Enums.TYP.SMSCTRMAPA,
                            Enums.TYP.SMSTXTMAPA, Enums.TYP.MODEM
                        }))
                            return str + int_str + znstr;
                }

                // Computation and statistics parents, and the two corrected types under
                // ENCODER_HF, show which object they take data from instead of an input number.
                if (Parent?.Typ == Enums.TYP.VYPOCTY || Parent?.Typ == Enums.TYP.STATISTIKA ||
                    (Parent?.Typ == Enums.TYP.ENCODER_HF && Enums.In(Typ, new[]
                    {
                        Enums.TYP.CITACKOR,
                        Enums.TYP.PRUTOKKOR
                    })))
                {
                    // Each group of types looks up a different named address field. Types not
                    // listed keep the default value.
                    ADRESATYPCISLO adr = default;
                    switch (Typ)
                    {
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.CITACPREPROZDIL:
                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                        case Enums.TYP.CITACTARIFDOUBLE:
                            adr = AdresaDatList().Find(t => t.Meno == "AdresaDatCitace");
                            break;
                        case Enums.TYP.ROVNICE:
                        case Enums.TYP.KONTROLAVSTUPU:
                        case Enums.TYP.SETPOINT:
                        case Enums.TYP.RYCHLYARCHIV:
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            adr = AdresaDatList().Find(t => t.Meno == "AdresaDatVeliciny");
                            break;
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.PRUTOKKOR:
                            adr = AdresaDatList().Find(t => t.Meno == "AdresaDatPrutoku_CitacePrep");
                            break;
                        case Enums.TYP.KOMPRES:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                            adr = AdresaDatList().Find(t => t.Meno == "AdresaDatPrepoctu");
                            break;
                        default:
                            break;
                    }

                    // A non-empty address that does not resolve to an object is shown as " (??)".
                    if (!adr.Empty())
                        str3 = " (??)";

                    // The referenced object is asked for the ZNACKA_PORADI_KONCOVKA form, which
                    // returns early, so the nesting never goes more than one level deep.
                    if (adr.TypCisloObjekt != null)
                        str3 = " (" + adr.TypCisloObjekt.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI_KONCOVKA, false) + ")";
                }
                else if (((VELICINADATA)this).Vstup != 255)
                    str3 = " (" + (((VELICINADATA)this).Vstup + 1).ToString("D2") + ")";

                // Example: label "X", Cislo 2 and an empty suffix, under a plain parent with Vstup
                // 4, gives "X03 (05)".
                return str + int_str + znstr + str3;
            }
        }

        #region OKNODATA

        [Serializable]
        public partial class OKNODATA : VELICINABINDATA
        {
            /// <summary>
            /// The raw fields are hidden from XML. The serialized form uses VyberDneVMesici and the
            /// CasON/CasOFF properties, and Deserialize fills both the raw and the expanded values.
            /// </summary>
            [XmlIgnore] public uint VyberDneVMesiciRaw;
            [XmlIgnore] public ushort CasONRaw;
            [XmlIgnore] public ushort CasOFFRaw;

            public byte mod;
            public List<RADKYOKEN> RadkyOken;
            public byte[] VyberDneVMesici;

            [XmlIgnore] public override ushort Delka { get; internal set; } = 88;
            public OKNODATA()
            {
            }

            public OKNODATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            ///     Počet židnek oken.
            /// </summary>
            [XmlIgnore]
            public byte PocetRadkuOken
            {
                // The count is returned as a byte. The setter below only accepts byte values.
                get => (byte)RadkyOken?.Count;
                // Resizing keeps the existing rows. Growing appends new RADKYOKEN rows that point
                // back to this window, and shrinking cuts from the end. Example: 3 rows set to 5
                // adds two rows, and set to 1 removes rows at indexes 1 and 2.
                set
                {
                    if (RadkyOken == null)
                        RadkyOken = new List<RADKYOKEN>();

                    if (value > RadkyOken.Count)
                        while (value - RadkyOken.Count > 0)
                            RadkyOken.Add(new RADKYOKEN(this));
                    if (value < RadkyOken.Count)
                        RadkyOken.RemoveRange(value, RadkyOken.Count - value);
                }
            }

            public Enums.VOLANINA VolaniMapa
            {
                // VolaniMapa is packed into the AkcePriZmene byte through GetBit/SetBit with the
                // argument 120. The setter stores the returned byte back.
                get => (Enums.VOLANINA)GetBit(AkcePriZmene, 120);
                set => AkcePriZmene = (byte)SetBit(AkcePriZmene, 120, (byte)value);
            }

            public Enums.TYPOKNA TypOkna
            {
                // TypOkna and Bit_LogActive share the BitControl byte, each through its own
                // argument to the bit helpers. Writing one goes through SetBit/SetBool on the
                // current byte.
                get => (Enums.TYPOKNA)GetBit(BitControl, 60);
                set => BitControl = (byte)SetBit(BitControl, 60, (byte)value);
            }


            public bool Bit_LogActive
            {
                get => GetBool(BitControl, 64);
                set => BitControl = SetBool(BitControl, 64, value);
            }


            [XmlIgnore]
            public string VolaniMapaStr
            {
                get
                {
                    // The array order must follow the VOLANINA values 0 to 4, because the enum
                    // value is used directly as the index. A value outside that range throws
                    // IndexOutOfRangeException.
                    var arr = new[]
                    {
                        ResourceString.GetString(Constants.TxtPoleTypModemu[0]),
                        ResourceString.GetString("DSVolaniMapa") + " 1",
                        ResourceString.GetString("DSVolaniMapa") + " 2",
                        ResourceString.GetString("SModem") + " 1",
                        ResourceString.GetString("SModem") + " 2"
                    };

                    return arr[(byte)VolaniMapa];
                }
            }

            [XmlIgnore]
            public string TypOknaStr
            {
                // Both directions go through the same text table, so the displayed text and the
                // stored TypOkna index stay in step.
                get => ResourceString.GetStringPole(Constants.TxtPoleTypOkna, (byte)TypOkna);
                set => TypOkna = (Enums.TYPOKNA)ResourceString.GetIdArray(value, Constants.TxtPoleTypOkna);
            }

            public TimeSpan CasON
            {
                // Times are stored as whole seconds in a ushort. Setting drops the fraction (90.7
                // s becomes 90), and only 0 to 65535 seconds fit.
                get => TimeSpan.FromSeconds(CasONRaw);
                set => CasONRaw = (ushort)value.TotalSeconds;
            }

            public TimeSpan CasOFF
            {
                get => TimeSpan.FromSeconds(CasOFFRaw);
                set => CasOFFRaw = (ushort)value.TotalSeconds;
            }


            /// <summary>
            /// After the base relinks this window, each row is pointed back at this window so
            /// row-to-window links follow a moved or copied object.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (var i = 0; i < RadkyOken?.Count; i++) RadkyOken[i]?.RebuildParent(this);
            }

            /// <summary>
            /// The reading order is fixed: alignment, base fields, row count, each row, label
            /// bytes, day mask, on time, off time, then mod. Reordering these would misread every
            /// following field.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed, so the caller's stream stays open and keeps its
                // position for the next object.
                var binr = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                // Setting the count resizes RadkyOken first, so every index read in the loop
                // exists before that row deserializes itself.
                PocetRadkuOken = binr.ReadByte();
                for (var i = 0; i < PocetRadkuOken; i++) RadkyOken[i].Deserialize(memStream);

                // The read length comes from the current OznaceniRaw array, so that array must
                // already be allocated at the right size before Deserialize runs.
                OznaceniRaw = binr.ReadBytes(OznaceniRaw.Length);
                VyberDneVMesiciRaw = binr.ReadUInt32();
                CasONRaw = binr.ReadUInt16();
                CasOFFRaw = binr.ReadUInt16();
                mod = binr.ReadByte();
                // Bit i of the 32-bit mask becomes element i of a 32-entry 0/1 array. Example:
                // mask 0x00000005 gives [1,0,1,0,...].
                VyberDneVMesici = Enumerable.Range(0, 32).Select(i => (byte)(VyberDneVMesiciRaw >> i & 1)).ToArray();
                return memStream.Position;
            }
        }
        #endregion

    }
}
