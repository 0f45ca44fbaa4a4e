/*
 * Checks the device modules and quantities of this parameter tree against firmware versions,
 * module frame bytes and module configuration. Each problem is added to ListWarning or to ListChyb
 * together with the node it concerns. The checks are independent passes, and most of them
 * enumerate the non-HW devices again. Only the first pass reads the supplied old tree, for its
 * system data and software version. The rest read this tree's own data.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Collects only warnings and errors and returns nothing, so callers read ListWarning
            /// and ListChyb afterwards; oldTreeStructure must be non-null because its SystemData
            /// and ConstParam are read for every module with a long enough frame.
            /// </summary>
            public void CheckParametersModule(TreeStructure oldTreeStructure)
            {
                ZARIZENIDATA actModul = null;

                // Compares each module's third frame byte with the old tree's software version,
                // provided the old tree reports Umi_ELCOR3.
                foreach (ZARIZENIDATA modul in ListOfZarizeni(modul => !Enums.In<Enums.TYP>(modul.Typ, Enums.TYP.HW)))
                {
                    actModul = modul;
                    // The warning fires when byte 3 meets version 1.14 or newer, or byte 1 meets
                    // 1.12 or older; for example byte 3 with 1.13 passes silently, while byte 3
                    // with 1.14 warns.
                    if (actModul.RamModulu != null &&
                        actModul.RamModulu.Length > 2 &&
                        oldTreeStructure.SystemData.Umi_ELCOR3 &&
                        (actModul.RamModulu[2] == 3 && oldTreeStructure.ConstParam.iVerzeSW >= 1.14 ||
                        actModul.RamModulu[2] == 1 && oldTreeStructure.ConstParam.iVerzeSW <= 1.12))
                    {
                        ListWarning.Add(ResourceString.GetString("@movedBitModulNewElcor31.10"), actModul);
                    }
                }
                foreach (ZARIZENIDATA modul in ListOfZarizeni(modul => !Enums.In<Enums.TYP>(modul.Typ, Enums.TYP.HW)))
                {
                    if (modul.ModulInfo != null)
                    {
                        // With an asynchronous-message bit and firmware below 1.20 the module gets
                        // two warnings, the version-specific one and the general one; at 1.20 or
                        // above only the general one is added.
                        if (modul.Bit_Asynchr_MSG)
                        {
                            if (((PARAMSCRNAMUR3)modul.ModulInfo).iVerzeSW < 1.20)
                                ListWarning.Add(ResourceString.GetString("@bitAsynchDetected120"), modul);
                            ListWarning.Add(ResourceString.GetString("@bitAsynchDetected"), modul);
                        }

                        // Casts ModulInfo to PARAMSCRNAMUR3 to read its firmware version, so this
                        // check relies on ModulInfo holding that type.
                        if (modul.Bit_KorekceVm && ((PARAMSCRNAMUR3)modul.ModulInfo).iVerzeSW < 1.30)
                        {
                            ListWarning.Add(ResourceString.GetString("@correctionVmDetected"), modul);
                        }
                    }
                }

                foreach (ZARIZENIDATA modul in ListOfZarizeni(modul => !Enums.In<Enums.TYP>(modul.Typ, Enums.TYP.HW)))
                {
                    // Walks every quantity below the module's own tree node, so quantities are
                    // judged against the frame of the module that owns them.
                    foreach (VELICINADATA vel in modul.OwnerTreeNodeStructure.ListOfAll(ob => ob is VELICINADATA))
                    {
                        // A double counter or flow quantity with the VF input bit set is an error
                        // on a module whose first frame byte is 64.
                        if (Enums.In<Enums.TYP>(vel.Typ, Enums.TYP.CITACDOUBLE, Enums.TYP.PRUTOK) &&
                            vel.Bit_VFVstup &&
                            modul.RamModulu != null && modul.RamModulu.Length > 0 && modul.RamModulu[0] == 64)
                        {
                            ListChyb.Add(ResourceString.GetString("@inputIsOLCanNotVfCan"), vel);
                        }
                        // A double counter without the VF bit, using the four-pulse encoder on
                        // module firmware below 1.12, is an error reported with a message prefix
                        // and the module name in upper case.
                        if (Enums.In<Enums.TYP>(vel.Typ, Enums.TYP.CITACDOUBLE) &&
                            !vel.Bit_VFVstup &&
                            ((CITACDATA)vel).TypEncoderu == PARAM.JEDNOTKY.ENC4pulse &&
                            modul.ModulInfo != null && ((PARAMSCRNAMUR3)modul.ModulInfo).iVerzeSW < 1.12)
                        {
                            ListChyb.Add(String.Format(Constants.VOMESSAGE + ResourceString.GetString("@tooOldSw") + " " + ResourceString.GetString("@modulVO").ToUpper()), vel);
                        }
                    }
                }

                foreach (ZARIZENIDATA eCitac in ListOfZarizeni(modul => !Enums.In<Enums.TYP>(modul.Typ, Enums.TYP.HW)))
                {
                    if (eCitac.RamModulu != null && eCitac.RamModulu.Length > 0 && eCitac.RamModulu[0] == 71)
                    {
                        foreach (VELICINADATA vel in eCitac.OwnerTreeNodeStructure.ListOfAll(ob => ob is VELICINADATA))
                        {
                            // Because && binds tighter than ||, an ANALOG quantity is reported on
                            // these modules whatever its input, while double counters and binary
                            // states are reported only from input 2 upward.
                            if (Enums.In<Enums.TYP>(vel.Typ, Enums.TYP.CITACDOUBLE, Enums.TYP.BINSTAV) &&
                                vel.Vstup >= 2 || vel.Typ == Enums.TYP.ANALOG)
                            {
                                ListChyb.Add(ResourceString.GetString("@badEcitacInput"), vel);
                            }
                        }
                    }
                }

                foreach (ZARIZENIDATA pass in ListOfZarizeni(modul => !Enums.In<Enums.TYP>(modul.Typ, Enums.TYP.HW)))
                {
                    if (pass.RamModulu != null && pass.RamModulu.Length > 0 && pass.RamModulu[0] == 67)
                    {
                        foreach (ANALOGDATA analDesky in pass.OwnerTreeNodeStructure.ListOfAll(ob => ob is ANALOGDATA))
                        {
                            // Inputs 0 and 1 pass; any analog input numbered 2 or higher is an
                            // error, and the message is formatted with the module's Bit_PORT
                            // value.
                            if (analDesky.Typ == Enums.TYP.ANALOG && !(analDesky.Vstup < 2))
                            {
                                ListChyb.Add(String.Format(ResourceString.GetString("@badPassAnalogInput"), pass.Bit_PORT), analDesky);
                            }
                        }
                    }
                }
                if (jeInterniModemGSM_PAR_E3)
                {
                    // Passing null as the filter enumerates every device, and the type list below
                    // then narrows it to the listed HW device types.
                    foreach (ZARIZENIDATA zarel in ListOfZarizeni(null))
                    {
                        if (Enums.In(zarel.Typ, Enums.TYP.HWMELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3))
                        {
                            foreach (PARAM.T_moduleInfo modul in zarel.KonfiguraceModulu.Moduly)
                            {
                                // TrimEnd() with no arguments removes only white space from
                                // customersMod, and the three pairs of module ID and text are
                                // matched exactly.
                                if (modul.modul.moduleID == 0x9000 && modul.modul.customersMod.TrimEnd() == "RS485" ||
                                    modul.modul.moduleID == 0x9009 && modul.modul.customersMod.TrimEnd() == "RS485" ||
                                    modul.modul.moduleID == 0x9009 && modul.modul.customersMod.TrimEnd() == "RS485-NB-Iot")
                                {
                                    ListWarning.Add(ResourceString.GetString("E3canNotByPK003andPKSNB-IOT"), zarel);
                                    // Leaves the module loop after the first match, so each device
                                    // gets at most one such warning.
                                    break;
                                }
                            }
                        }
                    }
                }
                // Here customersMod is trimmed of trailing NUL characters instead, and any module
                // named GSM triggers the warning unless the system speed is 57600.
                if (ZarizeniHW.Umi_ELCOR3 && SystemData.Rychlost_0Baud != 57600 && ZarizeniHW.KonfiguraceModulu.Moduly.Any(m => m.modul.customersMod.TrimEnd('\0') == "GSM"))
                {
                    ListWarning.Add(ResourceString.GetString("@MOONcanNotByGSM"), ZarizeniHW);
                }
                foreach (ZARIZENIDATA modul in ListOfZarizeni(ob1 => (ob1 as ZARIZENIDATA).RamModulu != null && (ob1 as ZARIZENIDATA).RamModulu.Length > 0 && (ob1 as ZARIZENIDATA).RamModulu[0] == PARAM.JEDNOTKY.kModulPicocom))
                {
                    foreach (CITACDATA citac in modul.OwnerTreeNodeStructure.ListOfAll(ob1 => ob1 is CITACDATA))
                    {
                        if (PARAM.ExistujeParovyCitacKorCitacPrutok(citac, false) || PARAM.ExistujeParovyPrutokKorCitacPrutok(citac))
                        {
                            // Input 0 uses the first correction-counter flash record and any other
                            // input the second; a missing record skips the check.
                            FLASHKOREKCEPLYNOMERU flash = citac.Vstup == 0 ? modul.FlashKorekcniCitac1 : modul.FlashKorekcniCitac2;
                            if (flash != null)
                            {
                                // Warns when the flash record's meter serial number differs from
                                // the counter's, or when its table-valid marker is not 165.
                                if (flash.VyrobniCisloPlynomeruText != citac.VyrobniCisloPlynomeru || flash.TabulkaPlatna != 165)
                                {
                                    ListWarning.Add(String.Format(ResourceString.GetString("@WrongFlashPulseInput"), citac.Oznaceni), citac);
                                }
                            }
                        }
                    }
                }
                foreach (ZARIZENIDATA kolektor in ListOfAll(ob1 => ob1 is ZARIZENIDATA && (ob1 as ZARIZENIDATA).TypK == Enums.TypKomunikace.ElcorMbus))
                {
                    if (kolektor.FlashTeplotaLiteELCOR3 != null)
                    {
                        // Any one failing flag triggers the warning, and the message shows all
                        // three flags, each given as the OK or not-OK resource text.
                        if (!kolektor.FlashTeplotaLiteELCOR3.CRC_OK || !kolektor.FlashTeplotaLiteELCOR3.SignFactory_OK || !kolektor.FlashTeplotaLiteELCOR3.SignService_OK)
                        {
                            this.ListWarning.Add(String.Format(ResourceString.GetString("@FlashTeplotaLiteNotOK"),
                                ResourceString.GetString(kolektor.FlashTeplotaLiteELCOR3.CRC_OK ? "@UvecOK" : "@UvecNEOK"),
                                ResourceString.GetString(kolektor.FlashTeplotaLiteELCOR3.SignFactory_OK ? "@UvecOK" : "@UvecNEOK"),
                                ResourceString.GetString(kolektor.FlashTeplotaLiteELCOR3.SignService_OK ? "@UvecOK" : "@UvecNEOK")), kolektor);
                        }
                    }
                }
            }
        }
    }
}
