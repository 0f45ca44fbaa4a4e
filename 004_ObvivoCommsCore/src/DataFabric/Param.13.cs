/*
 * Builds a display name for an object from its type code (Typ). For analog and binary-state
 * objects the name also depends on the parent device's type and on how the object's input number
 * lines up with the parent's attribute slots. DejNazev reads this object's Typ, its Parent's Typ
 * and AttribZarizeni, and fields of the subclass it casts itself to. It then passes a number and
 * one or two resource keys to DejNazevObjekt, which produces the string. Within each case the
 * checks run top to bottom and the first match returns, so their order decides which name wins.
 * Types without a case yield an empty string.
 */
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class OBJEKTCISLODATA:OBJEKTDATA
        {
            #region *********** Ziskani nazvu objektu ***********

            /// <summary>
            /// Returns this object's name from its type and input data alone, without changing any
            /// state, so repeated calls give the same result while the data is unchanged. Each
            /// branch casts this to the subclass its Typ implies. An object whose runtime class
            /// does not match its Typ therefore throws InvalidCastException instead of returning a
            /// name.
            /// </summary>
            public string DejNazev()
            {
                // Some cases share one body, such as CITAC with CITACDOUBLE and ANALOGSTAT with
                // ANALOGTIMESTAT, so paired variants of a type get the same name.
                switch (this.Typ)
                {
                    // Analog names are chosen in tiers. Metrological inputs come first, then
                    // differential-pressure input 0, then the parent's pressure or temperature
                    // device type, then the parent's role slots, and last a generic analog name.
                    case Enums.TYP.ANALOG:
                        // Only metrological analog inputs reach the branches that pass a second
                        // key to tell a main reading from an alternate one. Non-metrological
                        // inputs skip straight to the differential-pressure check below.
                        if (((ANALOGDATA)this).Bit_VelicinaMetrolog)
                        {
                            // When Parent is null, every Parent?.Typ comparison is false, so an
                            // object without a parent never takes these branches. For a TLAKELGAS
                            // parent only Cislo 0 and 2 match here. Cislo 1, for example, falls
                            // through to the role-slot checks and, if none of those match, to the
                            // generic pressure name further down.
                            if ((this.Parent?.Typ == Enums.TYP.TLAKELGAS) && (Cislo == 0))
                                return DejNazevObjekt(24, "Nap47tov", "Nap47tov");
                            if ((this.Parent?.Typ == Enums.TYP.TLAKELGAS) && (Cislo == 2))
                                return DejNazevObjekt(24, "Nap47tov", "Nap49ov");
                            // TEPLOTAELGAS and TEPLOTA_4W parents are handled identically; Cislo 1
                            // and 3 select the two temperature variants.
                            if (((this.Parent?.Typ == Enums.TYP.TEPLOTAELGAS) || (this.Parent?.Typ == Enums.TYP.TEPLOTA_4W)) && (Cislo == 1))
                                return DejNazevObjekt(25, "Nap44t", "Nap44t");
                            if (((this.Parent?.Typ == Enums.TYP.TEPLOTAELGAS) || (this.Parent?.Typ == Enums.TYP.TEPLOTA_4W)) && (Cislo == 3))
                                return DejNazevObjekt(25, "Nap44t", "Nap46y");

                            // For other parents, the input number is compared with the pressure
                            // and temperature slots in AttribZarizeni. A slot equal to Vstup gives
                            // the first variant, and a slot equal to Vstup + 1 gives the second.
                            // With Tlak set to 3, input 3 matches this check, while input 2
                            // matches the Vstup + 1 pressure check two branches later. Because the
                            // null-conditional chain yields null for a missing Parent, the lifted
                            // comparison is false and the branch is skipped.
                            if (this.Parent?.AttribZarizeni.Tlak == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(24, "Nap47tov", "Nap47tov");
                            if (this.Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(25, "Nap44t", "Nap44t");
                            if (this.Parent?.AttribZarizeni.Tlak == ((VELICINADATA)this).Vstup + 1)
                                return DejNazevObjekt(24, "Nap47tov", "Nap49ov");
                            if (this.Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup + 1)
                                return DejNazevObjekt(25, "Nap44t", "Nap46y");
                        }

                        // This check must run before the pressure-parent check below, because that
                        // check also accepts DIFTLAKELGAS. If the order were swapped, differential
                        // input 0 would get the ordinary pressure name.
                        if ((this.Parent?.Typ == Enums.TYP.DIFTLAKELGAS) && (((ANALOGDATA)this).Vstup == 0))
                            return DejNazevObjekt(-1, "Pover1", null);

                        // Reached by non-metrological inputs on pressure or temperature parents,
                        // and by metrological ones that matched no tier above. Both pass null as
                        // the second key, unlike the metrological branches.
                        if ((this.Parent?.Typ == Enums.TYP.TLAKELGAS) || (this.Parent?.Typ == Enums.TYP.DIFTLAKELGAS))
                            return DejNazevObjekt(24, "Nap47tov", null);
                        if ((this.Parent?.Typ == Enums.TYP.TEPLOTAELGAS) || (this.Parent?.Typ == Enums.TYP.TEPLOTA_4W))
                            return DejNazevObjekt(25, "Nap44t", null);

                        // An HWLITEELCOR3 parent carries two temperature slots. Teplota is tested
                        // before Teplota2, so if both slots held the same input number, the first
                        // name would be returned.
                        if (this.Parent?.Typ == Enums.TYP.HWLITEELCOR3)
                        {
                            if (this.Parent?.AttribZarizeni.Teplota == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(25, "Nap44t", "Nap44t");
                            if (this.Parent?.AttribZarizeni.Teplota2 == ((VELICINADATA)this).Vstup)
                                return DejNazevObjekt(25, "Nap44t", "Nap52teplota");
                        }

                        // The remaining role checks compare Vstup with each AttribZarizeni slot in
                        // a fixed order, and the first equal slot wins. These checks pass
                        // string.Empty as the second key rather than null. They run only after the
                        // pressure and temperature tiers, so an input on a pressure or temperature
                        // parent never reaches them.
                        if (this.Parent?.AttribZarizeni.InterniTeplota == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(40, "Nap50ternteploty", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapetiBaterie == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(65, "Napcebaterie", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapajeciNapeti == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(-1, "NapajEnap", string.Empty);
                        if (this.Parent?.AttribZarizeni.KapacitaBaterie == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(64, "Kapcebaterie", string.Empty);
                        if (this.Parent?.AttribZarizeni.BarTlak == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(95, "Tlakbar", string.Empty);
                        if (this.Parent?.AttribZarizeni.GsmSilaSignalu == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(63, "Napcirspojeniomodem", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapetiBaterieModemu == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(96, "Napcebateriemodemu", string.Empty);
                        if (this.Parent?.AttribZarizeni.KapacitaBaterieModemu == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(97, "Kapacitabateriemodemu", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapetiAkumulatoru == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(66, "Napceakumulatoru", string.Empty);
                        if (this.Parent?.AttribZarizeni.KapacitaAkumulatoru == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(67, "Kapacitaakumulatoru", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapetiNabijece == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(68, "Napcenabijece", string.Empty);
                        // Fallback when no tier or role matched. Every analog object without a
                        // Parent ends here, because all of its Parent?. comparisons are false.
                        return DejNazevObjekt(71, "Analoginty", null);

                    // ANALOGINT and ANALOGINTDOUBLE are separate cases with identical calls, so
                    // both produce the same name.
                    case Enums.TYP.ANALOGINT:
                        return DejNazevObjekt(73, "AnalogINT", null);

                    case Enums.TYP.ANALOGINTDOUBLE:
                        return DejNazevObjekt(73, "AnalogINT", null);

                    case Enums.TYP.ANALOGVYSTUP:
                        return DejNazevObjekt(72, "AnalogGEN", null);

                    // Binary states are named by role in the same way as analog inputs. The first
                    // AttribZarizeni slot equal to Vstup wins; otherwise the generic binary-state
                    // name is returned.
                    case Enums.TYP.BINSTAV:
                        if (this.Parent?.AttribZarizeni.ExterniNapajeni == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(41, "Externinapajeni", string.Empty);
                        if (this.Parent?.AttribZarizeni.NapajeniModemu == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(43, "Napajnimodemu", string.Empty);
                        if (this.Parent?.AttribZarizeni.OtevreniVika == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(103, "Otevreni", string.Empty);
                        if (this.Parent?.AttribZarizeni.ExterniNapajeniModemu == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(105, "Externinapajnimodemu", string.Empty);
                        if (this.Parent?.AttribZarizeni.Akumulator == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(42, "Akumulator", string.Empty);
                        // Both switch slots use the same resource key. The appended ";1" or ";2"
                        // suffix is the only thing that separates their names, so callers that
                        // split on ';' can recover the switch number.
                        if (this.Parent?.AttribZarizeni.Spinac1 == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(-1, "BinSt1", null) + ";1";
                        if (this.Parent?.AttribZarizeni.Spinac2 == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(-1, "BinSt1", null) + ";2";
                        if (this.Parent?.AttribZarizeni.ZatezOdpojena == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(70, "Zatezodpojena", string.Empty);
                        if (this.Parent?.AttribZarizeni.Dobijeni == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(69, "Dobijeni", string.Empty);
                        if (this.Parent?.AttribZarizeni.Baterie == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(-1, "Baterie", string.Empty);
                        if (this.Parent?.AttribZarizeni.Naruseni == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(104, "Naruseni", string.Empty);
                        if (this.Parent?.AttribZarizeni.HlavicePrilozena == ((VELICINADATA)this).Vstup)
                            return DejNazevObjekt(-1, "Hlavice", string.Empty);
                        return DejNazevObjekt(74, "Binstavy", null);

                    case Enums.TYP.BINARVYSTUP:
                        // Output 2 of a UPS parent skips DejNazevObjekt and reads a resource
                        // string directly, using this object's culture. Every other binary output,
                        // and any output without a parent, gets the generic output name.
                        if (this.Parent?.Typ == Enums.TYP.UPS && ((BINARDATA)this).Vstup == 2)
                            return ResourceString.GetString("NapajeniModemu", this.GetCultureInfo());
                        return DejNazevObjekt(75, "BinGen", null);

                    case Enums.TYP.BINARINT:
                        return DejNazevObjekt(76, "BinINT", null);

                    case Enums.TYP.CHYBAZARIZENI:
                        return DejNazevObjekt(44, "Chybazarizeni", string.Empty);

                    case Enums.TYP.SUMAALARMU:
                        return DejNazevObjekt(47, "Sumaalarmu", string.Empty);

                    case Enums.TYP.SUMAVOLANI:
                        return DejNazevObjekt(48, "Sumavolani", string.Empty);

                    case Enums.TYP.DIAGNOSTIKA:
                        return DejNazevObjekt(50, "Diagnosticobit", string.Empty);

                    case Enums.TYP.OKNO:
                        return DejNazevObjekt(49, "Oknodorucovani", null);

                    case Enums.TYP.OKNOTARIF:
                        return DejNazevObjekt(57, "Oknotarifu", string.Empty);

                    case Enums.TYP.CITAC:
                    case Enums.TYP.CITACDOUBLE:
                        // Counter cases follow one pattern: the cast subclass's
                        // Bit_VelicinaMetrolog flag chooses between a metrological name and a
                        // plain one.
                        if (((CITACDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(26, "Metrocitac", null);
                        return DejNazevObjekt(78, "Citac", null);

                    case Enums.TYP.IMPULSVYSTUP:
                        return DejNazevObjekt(79, "ImpulsGEN", null);

                    case Enums.TYP.CITACINT:
                        return DejNazevObjekt(80, "CitacINT", null);

                    case Enums.TYP.CITACPREP:
                        if (((CITACPREPDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(27, "Metrocitacprep", null);
                        return DejNazevObjekt(81, "Citacprep", null);

                    case Enums.TYP.CITACKOR:
                        if (((CITACKORDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(29, "Metrococitac", null);
                        return DejNazevObjekt(29, "Citacobjemukoronova", null);

                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACNAHRDOUBLE:
                        if (((CITACNAHRDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(28, "Metrocitac_nahrazeny", null);
                        return DejNazevObjekt(82, "Citacsnahraz", null);

                    case Enums.TYP.CITACPREPNAHR:
                        if (((CITACPREPNAHRDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(32, "Metrocitacprep_nahrazeny", null);
                        return DejNazevObjekt(83, "Citacprepsnahraz", null);

                    case Enums.TYP.CITACROZDIL:
                        if (((CITACROZDILDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(53, "Metrocitac_diference", null);
                        return DejNazevObjekt(55, "Citacsdif", null);

                    case Enums.TYP.CITACPREPROZDIL:
                        // The prepared-difference counter is read through CITACROZDILDATA, the
                        // same class as the plain difference counter, for its metrological flag.
                        if (((CITACROZDILDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(54, "Metrocitacprep_diference", null);
                        return DejNazevObjekt(56, "Citacprepsdif", null);

                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACTARIFDOUBLE:
                        if (((CITACTARIFDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(51, "Metrociznaku", null);
                        return DejNazevObjekt(85, "Metrociznaku", null);

                    case Enums.TYP.CITACPREPTARIF:
                        if (((CITACTARIFDATA)this).Bit_VelicinaMetrolog)
                            return DejNazevObjekt(52, "Metrocitactmpprep", null);
                        return DejNazevObjekt(84, "Citactmpprep2", null);

                    case Enums.TYP.KOEFPREP:
                        return DejNazevObjekt(33, "Koefprep", null);

                    case Enums.TYP.KOMPRES:
                        // Compressibility objects choose by the Bit_SupeKompres flag on
                        // KOMPRESDATA rather than by a metrological flag.
                        if (((KOMPRESDATA)this).Bit_SupeKompres)
                            return DejNazevObjekt(36, "PostSupeKompres", null);
                        return DejNazevObjekt(34, "Kompres", null);

                    case Enums.TYP.KOMPRES_Z:
                        return DejNazevObjekt(58, "KompresZ", null);

                    case Enums.TYP.KOMPRES_ZB:
                        return DejNazevObjekt(59, "KompresZB", null);

                    case Enums.TYP.VYHREVNOST:
                        return DejNazevObjekt(60, "Vyhrevnost", null);

                    case Enums.TYP.ENERGIE:
                        return DejNazevObjekt(30, "VyhrevnostA", null);

                    case Enums.TYP.ENERGIENAHR:
                        return DejNazevObjekt(31, "VyhrevnostASnaz", null);

                    case Enums.TYP.PRUTOK:
                        return DejNazevObjekt(37, "Prtkobjcit", null);

                    case Enums.TYP.PRUTOKKOR:
                        return DejNazevObjekt(39, "Prtkobjcitkor", null);

                    case Enums.TYP.PRUTOKPREP:
                        return DejNazevObjekt(38, "Prtkprepom", null);

                    case Enums.TYP.SETPOINT:
                        return DejNazevObjekt(77, "SetPoint", null);

                    case Enums.TYP.TIMER:
                        return DejNazevObjekt(86, "Timer", null);

                    case Enums.TYP.ROVNICE:
                        return DejNazevObjekt(-1, "Rovnice", null);

                    case Enums.TYP.KODVSTUPU:
                        return DejNazevObjekt(94, "Kodvstupu", null);

                    case Enums.TYP.KONTROLAVSTUPU:
                        // Like the UPS output above, this type reads its resource string directly
                        // with the object's culture instead of going through DejNazevObjekt.
                        return ResourceString.GetString("ADC", this.GetCultureInfo());

                    case Enums.TYP.RYCHLYARCHIV:
                        return DejNazevObjekt(-1, "Rychlyarchiv", null);

                    case Enums.TYP.ANALOGSTAT:
                    case Enums.TYP.ANALOGTIMESTAT:
                        return DejNazevObjekt(87, "AnalogSTAT", null);

                    case Enums.TYP.CITACSTAT:
                    case Enums.TYP.CITACSTATDOUBLE:
                        return DejNazevObjekt(88, "CitacSTAT", null);

                    case Enums.TYP.CITACPREPSTAT:
                        return DejNazevObjekt(89, "CitacprepSTAT", null);

                    case Enums.TYP.PRUTOKSTAT:
                    case Enums.TYP.PRUTOKTIMESTAT:
                        {
                            // A flow statistic is named after the type of the quantity it
                            // references through AdresaDatVeliciny, not after any flag of its own.
                            // Both PRUTOKSTAT and PRUTOKTIMESTAT are read through
                            // ANALOGTIMESTATDATA.
                            switch (((ANALOGTIMESTATDATA)this).AdresaDatVeliciny.Typ)
                            {
                                case Enums.TYP.KOEFPREP: return DejNazevObjekt(93, "FlowPrepSTAT", null);
                                // For a KOMPRES source, the referenced object itself
                                // (TypCisloObjekt cast to KOMPRESDATA) is inspected, and its
                                // Bit_SupeKompres flag chooses between the two statistic names.
                                case Enums.TYP.KOMPRES: return ((KOMPRESDATA)((ANALOGTIMESTATDATA)this).AdresaDatVeliciny.TypCisloObjekt).Bit_SupeKompres ? DejNazevObjekt(92, "SupKmpsSTAT", null) : DejNazevObjekt(91, "CompSTAT", null);
                                // KOMPRES_Z and KOMPRES_ZB sources share the plain
                                // compressibility-statistic name without checking any flag.
                                case Enums.TYP.KOMPRES_Z: return DejNazevObjekt(91, "CompSTAT", null);
                                case Enums.TYP.KOMPRES_ZB: return DejNazevObjekt(91, "CompSTAT", null);
                                // Any other referenced type falls back to the general
                                // flow-statistic name.
                                default: return DejNazevObjekt(90, "FlowSTAT", null);
                            }
                        }

                    case Enums.TYP.HUSTOTA:
                        return DejNazevObjekt(17, "Hustota", null);

                    // The map, client, server and time-synchronisation cases that follow all pass
                    // string.Empty as the second key. MODEM passes null instead.
                    case Enums.TYP.MODBUSMAPA:
                    case Enums.TYP.MODBUSMAPA_E3:
                        return DejNazevObjekt(99, "Modbusmap", string.Empty);

                    case Enums.TYP.QUICKBUTTONMAPA:
                        return DejNazevObjekt(100, "ButtonMap", string.Empty);

                    case Enums.TYP.VOLANIMAPA:
                        return DejNazevObjekt(98, "CallMap", string.Empty);

                    case Enums.TYP.FTPKLIENT:
                        return DejNazevObjekt(-1, "FTPklient", string.Empty);

                    case Enums.TYP.HTTPKLIENT:
                        return DejNazevObjekt(-1, "HTTPklient", string.Empty);

                    case Enums.TYP.DSFGKLIENT:
                        return DejNazevObjekt(-1, "DSfGklient", string.Empty);

                    case Enums.TYP.CYVAZAKLIENT:
                        return DejNazevObjekt(-1, "CyvaZaKlient", string.Empty);

                    case Enums.TYP.DLMSSERVER:
                        return DejNazevObjekt(-1, "DLMSServer", string.Empty);

                    case Enums.TYP.SMSCTRMAPA:
                        return DejNazevObjekt(101, "SMSDiagnosticsMap", string.Empty);

                    case Enums.TYP.SMSTXTMAPA:
                        return DejNazevObjekt(102, "SMSTextMap", string.Empty);

                    case Enums.TYP.SYNCHRCASU:
                        return DejNazevObjekt(-1, "TimeSync", string.Empty);

                    case Enums.TYP.MODEM:
                        return DejNazevObjekt(-1, "Modem", null);

                    // Any Typ without a case returns an empty string instead of throwing, so
                    // callers receive "" for types that have no name.
                    default: return string.Empty;

                }
            }

            #endregion
        }
    }
}
