/*
 * Validates a device parameter tree and collects problems into ListWarning and ListChyb.
 * CheckParametersModule walks devices by type and reports module-frame, firmware-version, modem,
 * correction-table and sensor mismatches. Zkontroluj clears both lists, runs Rebuild and Check,
 * and asks the user through CallOnUserRequest before renumbering out-of-order numbers or duplicate
 * IDs. It then checks paired counters, equations and the total parameter length, and succeeds only
 * when ListChyb ends up empty. ToLines turns a set of values into one quoted, comma-separated
 * line.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Only adds entries and never clears ListChyb or ListWarning, so the caller decides
            /// when the lists start empty. The indexer check reads SystemData and ConstParam from
            /// oldTreeStructure, while every later check reads this tree.
            /// </summary>
            public void CheckParametersModule(TreeStructure oldTreeStructure)
            {
                // Byte 2 of the indexer's frame is matched against the firmware version. For
                // example, byte 3 with version 1.14 warns, byte 1 with version 1.12 warns, and
                // byte 1 with version 1.13 does not.
                foreach (ZARIZENIDATA velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.INDEXER))
                {
                    // The length test guards the index 2 read; a null RamModulu makes the lifted
                    // comparison false and skips the device.
                    if (velicinaTypy.RamModulu?.Length > 2)
                    {
                        if (oldTreeStructure.SystemData.Umi_ELCOR3)
                        {
                            if (((velicinaTypy.RamModulu[2] == 3) && (oldTreeStructure.ConstParam.iVerzeSW >= 1.14)) ||
                                ((velicinaTypy.RamModulu[2] == 1) && (oldTreeStructure.ConstParam.iVerzeSW <= 1.12)))
                            {
                                ListWarning.Add(ResourceString.GetString("SNekompatibilniVerzeSW_FWIndexeru"), velicinaTypy);
                            }
                        }
                    }
                }

                {
                    // ModulInfo is cast to PARAMSCRNAMUR3 without a type check, so only the null
                    // case is skipped.
                    foreach (ZARIZENIDATA velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.ENCODER_SCR3))
                    {
                        if (velicinaTypy.ModulInfo != null)
                        {
                            // With asynchronous messages on, the consumption warning is always
                            // added; firmware below 1.2 adds a second warning first. For example,
                            // version 1.1 yields two warnings.
                            if (velicinaTypy.Bit_Asynchr_MSG)
                            {
                                if (((PARAMSCRNAMUR3)(velicinaTypy.ModulInfo)).iVerzeSW < 1.2)
                                {
                                    ListWarning.Add(ResourceString.GetString("SVerzeSCR_NeumiAsynchr"), velicinaTypy);
                                }
                                ListWarning.Add(ResourceString.GetString("SVetsiSpotrebaAsynchrSCR"), velicinaTypy);
                            }
                            // Magnitude correction needs firmware 1.3 or newer; version 1.25 with
                            // the bit set warns.
                            if (velicinaTypy.Bit_KorekceVm && ((PARAMSCRNAMUR3)(velicinaTypy.ModulInfo)).iVerzeSW < 1.3)
                            {
                                ListWarning.Add(ResourceString.GetString("SNeumiSCR_KorekceVm"), velicinaTypy);
                            }
                        }
                    }
                    foreach (ZARIZENIDATA velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.ENCODER_NAMUR3))
                    {
                        // Scans every quantity under the encoder's owning node, not just the
                        // encoder's own entries.
                        foreach (VELICINADATA velicina in velicinaTypy.OwnerTreeNodeStructure.ListOfAll(t => t is VELICINADATA))
                        {
                            // Frame byte 0 equal to 64 marks a module whose counter or flow
                            // quantities must not use the HF input.
                            if (velicina.Typ.In(Enums.TYP.CITACDOUBLE, Enums.TYP.PRUTOK) && velicina.Bit_VFVstup && (velicinaTypy.RamModulu?.Length > 0 && velicinaTypy.RamModulu[0] == 64))
                            {
                                ListChyb.Add(ResourceString.GetString("SEnkoderNamurNeumiVF"), velicina);
                            }

                            // ModulInfo is null-checked before the cast here, so an encoder
                            // without module info never raises this error.
                            if (velicina.Typ.In(Enums.TYP.CITACDOUBLE) && !velicina.Bit_VFVstup && ((CITACDATA)(velicina)).TypEncoderu == Enums.TYPENKODERU.NA_A
                                    && velicinaTypy.ModulInfo != null && ((PARAMSCRNAMUR3)(velicinaTypy.ModulInfo)).iVerzeSW < 1.12)
                            {
                                // The message starts with two line breaks, and the second resource
                                // text is upper-cased.
                                ListChyb.Add(string.Format($"\n\n{ResourceString.GetString("sKontrolaNamurNeaktivni")}: {ResourceString.GetString("SNeaktivni").ToUpper()}"), velicina);
                            }
                        }
                    }
                }
                foreach (ZARIZENIDATA velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.EXT1))
                {
                    if (velicinaTypy.RamModulu?.Length > 0 && velicinaTypy.RamModulu[0] == 71)
                    {
                        foreach (VELICINADATA velicina in velicinaTypy.OwnerTreeNodeStructure.ListOfAll(t => t is VELICINADATA))
                        {
                            // && binds tighter than ||, so an ANALOG quantity always errors, while
                            // a counter or binary state errors only from input 2 up. For example,
                            // BINSTAV on input 1 passes and ANALOG on input 0 errors.
                            if (velicina.Typ.In(Enums.TYP.CITACDOUBLE, Enums.TYP.BINSTAV) && velicina.Vstup >= 2 || velicina.Typ == Enums.TYP.ANALOG)
                            {
                                ListChyb.Add(ResourceString.GetString("SJeEXT1_HF"), velicina);
                            }
                        }
                    }
                }
                foreach (var velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.AI_ELCOR3))
                {
                    // For a module whose frame byte 0 is 67, inputs 0 and 1 pass and input 2 or
                    // higher errors, with the device's port filled into the message.
                    if (velicinaTypy.RamModulu?.Length > 0 && velicinaTypy.RamModulu[0] == 67)
                    {
                        foreach (ANALOGDATA analogDATA in velicinaTypy.OwnerTreeNodeStructure.ListOfAll(t => t is ANALOGDATA))
                        {
                            if (analogDATA.Typ == Enums.TYP.ANALOG && analogDATA.Vstup >= 2)
                            {
                                ListChyb.Add(String.Format(ResourceString.GetString("SModulAI_UmiJen2Vstupy"), velicinaTypy.Bit_PORT), analogDATA);
                            }
                        }
                    }
                }
                //kontrola modemu PAR_E3 s GSM modulem
                if (jeInterniModemGSM_PAR_E3)
                {
                    // Called with a null filter; each returned device is then filtered by hardware
                    // type below.
                    foreach (var zarizeni in ListOfZarizeni(null))
                    {
                        if (zarizeni.Typ.In(Enums.TYP.HWMELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3))
                        {
                            foreach (var modul in zarizeni.KonfiguraceModulu.Moduly)
                            {
                                // TrimEnd(null) strips trailing whitespace, so a padded customer
                                // module name still matches.
                                if ((modul.modul.moduleID == 36864 &&
                                        modul.modul.customersMod.TrimEnd(null) == "Mod 40") ||
                                    (modul.modul.moduleID == 36873 &&
                                        (modul.modul.customersMod.TrimEnd(null) == "Mod 41A" ||
                                         modul.modul.customersMod.TrimEnd(null) == "Mod 41P"))
                                   )
                                {
                                    ListWarning.Add(ResourceString.GetString("SModemNeumiGSM"), zarizeni);
                                    // Stops at the first matching module, so each device gets at
                                    // most one modem warning.
                                    break;
                                }
                            }
                        }
                    }
                }

                // Warns when this tree's own hardware holds module 36866 or 36870 and the port
                // speed is anything but 57600 baud.
                if (ZarizeniHW.Umi_ELCOR3 && SystemData.Rychlost_0Baud != 57600)
                    if (ZarizeniHW.KonfiguraceModulu.Moduly.Any(t => (t.modul.moduleID == 36866) ||
                        (t.modul.moduleID == 36870)))
                        ListWarning.Add(ResourceString.GetString("sSpatnaRychlostModem"), ZarizeniHW);


                //kontrola VC a tabulky
                foreach (ZARIZENIDATA velicinaTypy in ListOfZarizeni(t => t.Typ == Enums.TYP.EXT1))
                {
                    // Items are selected by type and then cast to CITACDATA, so every CITACDOUBLE
                    // node must be a CITACDATA.
                    foreach (CITACDATA velicinaCitac in velicinaTypy.OwnerTreeNodeStructure.ListOfAll(t => t.Typ == Enums.TYP.CITACDOUBLE))
                    {
                        if (ExistujeParovyCitacKorCitacPrutok(velicinaCitac) || ExistujeParovyPrutokKorCitacPrutok(velicinaCitac))
                        {
                            // Input 0 uses the first correction table, and any other input value
                            // uses the second.
                            FLASHKOREKCEPLYNOMERU_1 korekce = (FLASHKOREKCEPLYNOMERU_1)((velicinaCitac.Vstup == 0)
                                                              ? velicinaTypy.FlashKorekcniCitac1
                                                              : velicinaTypy.FlashKorekcniCitac2);

                            // A missing table is skipped. Otherwise the table must name the same
                            // gas meter serial and have TabulkaPlatna equal to 165.
                            if (korekce != null && ((korekce.VyrobniCisloPlynomeruText != velicinaCitac.VyrobniCisloPlynomeru) ||
                                (korekce.TabulkaPlatna != 165)))
                            {
                                ListWarning.Add(string.Format(ResourceString.GetString("SNesouhlasiVcPlynKorTabulky"),
                                    velicinaCitac.Oznaceni), velicinaCitac);
                            }

                        }
                    }
                }

                
                //kontrola stavu RTC čipu
                foreach (ZARIZENIDATA velicinaTypy in ListOfAll(t => t.Typ == Enums.TYP.HWLITEELCOR3))
                {
                    if (velicinaTypy.FlashTeplotaLiteELCOR3 != null)
                    {
                        // The warning shows each of the three flags separately. For example, a
                        // good CRC, a bad factory signature and a good service signature give the
                        // texts for SOK, SChyba and SOK in that order.
                        if (!velicinaTypy.FlashTeplotaLiteELCOR3.CRC_OK || !velicinaTypy.FlashTeplotaLiteELCOR3.SignFactory_OK || !velicinaTypy.FlashTeplotaLiteELCOR3.SignService_OK )
                        {
                            
                            ListWarning.Add(String.Format(ResourceString.GetString("SChybaCidlaI2C"),
                                                   ResourceString.GetString(velicinaTypy.FlashTeplotaLiteELCOR3.CRC_OK ? "SOK" : "SChyba"),
                                                   ResourceString.GetString(velicinaTypy.FlashTeplotaLiteELCOR3.SignFactory_OK ? "SOK" : "SChyba"),
                                                   ResourceString.GetString(velicinaTypy.FlashTeplotaLiteELCOR3.SignService_OK ? "SOK" : "SChyba")
                                                   ), velicinaTypy);
                            
                        }
                    }
                }

            }

            /// <summary>
            /// Provede kontroly idv, konečných čísel atd
            /// </summary>
            public bool Zkontroluj(SYSTEMDATAKONST lConstParam = null)
            {
                // Any exception adds a generic error, so the method then returns false.
                try
                {
                    // Both lists are emptied first, so the result reflects only this run; Rebuild
                    // and Check must run before the numbering tests below.
                    ListChyb.Clear();
                    ListWarning.Clear();
                    Rebuild(lConstParam);
                    Check(lConstParam);
                    
                    // NONE means numbering is in order; any other value is the type whose numbers
                    // are not ascending.
                    Enums.TYP typ = ZjistiObsazeniCisel();
                    if (typ != Enums.TYP.NONE)
                    {
                        // An earlier warning of this kind is dropped so the issue is not reported
                        // both as a warning and through the question or error below.
                        ListWarning.Chyby.RemoveAll(item => item.Error == Enums.TYPEERRORCOMMUNICATION.RENUMBER_CONSECUTIVE_NUMBERS);
                        // The type's label comes from the object AddRaw returns. If the user
                        // answers Yes, an error is added only when renumbering fails; any other
                        // answer adds the not-ascending error.
                        if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.RENUMBER_CONSECUTIVE_NUMBERS, null, string.Format(ResourceString.GetString("SPoradovaCislaNejsouVzestupnaPrecislovat"), ((OBJEKTCISLODATA)AddRaw(typ, null)).DejOznaceni(Enums.ZNACKY.ZNACKA)) + "..")) == EventReturn.Yes)
                        {
                            if (!PrecislujCislo(typ))
                                ListChyb.Add(ResourceString.GetString("SNpodariloSePrecislovat"), Enums.TYPEERRORCOMMUNICATION.RENUMBER_CONSECUTIVE_NUMBERS);
                        }
                        else
                            ListChyb.Add(string.Format(ResourceString.GetString("SPoradovaCislaNejsouVzestupna"), ((OBJEKTCISLODATA)AddRaw(typ, null)).DejOznaceni(Enums.ZNACKY.ZNACKA)), Enums.TYPEERRORCOMMUNICATION.RENUMBER_CONSECUTIVE_NUMBERS);
                    }

                    if (DuplicitneIDVDatabazi.Count > 0)
                    {
                        // Builds one line per duplicated ID. For example, key 5 with items A-x and
                        // B-y gives "ID=5 (A-x, B-y)" and a newline.
                        string vypisTMR4 = string.Empty;
                        foreach (var item in DuplicitneIDVDatabazi)
                        {
                            vypisTMR4 += "ID=" + item.Key;
                            vypisTMR4 += " (" + string.Join(", ", item.Value.Select(t => t.Oznaceni + "-" + t.Nazev)) + ")";
                            vypisTMR4 += Environment.NewLine;
                        }
                        
                        ListWarning.Chyby.RemoveAll(item => item.Error == Enums.TYPEERRORCOMMUNICATION.RENUMBER_IDV_NUMBERS);
                        // Yes renumbers and adds no error; any other answer adds an error that
                        // lists the duplicates.
                        if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.RENUMBER_IDV_NUMBERS, null, string.Format(ResourceString.GetString("SAdresyVeVizualizaciNejsouJednoznacnaPrecislovat"), vypisTMR4))) == EventReturn.Yes)
                        {
                            PrecislujIDVDatabazi(true);
                        }
                        else
                            ListChyb.Add(string.Format(ResourceString.GetString("SAdresyVeVizualizaciNejsouJednoznacna")) + " " + vypisTMR4, Enums.TYPEERRORCOMMUNICATION.RENUMBER_IDV_NUMBERS);
                    }

                    if (ConstParam.Umi_ELCOR3)
                    {
                        // Assumes the tree has a root node, with modules as its direct children.
                        foreach (TreeNodeStructure modul in Nodes[0].Nodes)
                        {
                            if (modul.Tag.Typ == Enums.TYP.HWNANOELCOR3 || modul.Tag.Typ == Enums.TYP.HWMELCOR3 || modul.Tag.Typ == Enums.TYP.HWLITEELCOR3)
                            {
                                foreach (TreeNodeStructure node in modul.ListOfNodes())
                                {
                                    if ((node.Tag.Typ == Enums.TYP.CITACDOUBLE && !ExistujeParovyCitacSmerCitac(node.Tag as PARAM.CITACDATA)) ||
                                        (node.Tag.Typ == Enums.TYP.PRUTOK && !ExistujeParovyCitacSmerReverzniPrutok(node.Tag as PARAM.PRUTOKDATA)))
                                    {
                                        // A counter or flow lacking its paired direction counter
                                        // is an error only on input 2 for Nano and input 3 for
                                        // Micro and Lite; other inputs pass.
                                        if (((VELICINADATA)node.Tag).Vstup == ((modul.Tag.Typ == Enums.TYP.HWNANOELCOR3) ? 2 : 3)) //ELCOR Nano & Micro & Lite
                                            ListChyb.Add(string.Format(ResourceString.GetString("SNeumiCitacBezHlavnihoCitaceSeSmerem"), ((VELICINADATA)node.Tag).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI)), node.Tag);
                                    }
                                }
                            }
                        }
                    }
                    if (ConstParam.Umi_ELCOR3)
                    {
                        foreach (TreeNodeStructure modul in Nodes[0].Nodes)
                        {
                            // TMR modules apply the same pairing rule, but only input 1 is
                            // rejected.
                            if (modul.Tag.Typ == Enums.TYP.TMR)
                            {
                                foreach (TreeNodeStructure node in modul.ListOfNodes())
                                {
                                    if ((node.Tag.Typ == Enums.TYP.CITACDOUBLE && !ExistujeParovyCitacSmerCitac(node.Tag as PARAM.CITACDATA)) ||
                                        (node.Tag.Typ == Enums.TYP.PRUTOK && !ExistujeParovyCitacSmerReverzniPrutok(node.Tag as PARAM.PRUTOKDATA)))
                                    {
                                        if (((VELICINADATA)node.Tag).Vstup == 1)
                                            ListChyb.Add(string.Format(ResourceString.GetString("SNeumiCitacBezHlavnihoCitaceSeSmerem"), ((VELICINADATA)node.Tag).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI)), node.Tag);
                                    }
                                }
                            }
                        }
                    }

                    foreach (ROVNICEDATA rovnice in ListOfAll(t => t.Typ == Enums.TYP.ROVNICE))
                    {
                        // The new format is set only when "{" appears at any position before
                        // a "}". A leading "{" at index 0 also counts. The flag is never
                        // cleared here, so an expression that was already marked keeps the mark.
                        if (rovnice.MatVyraz.IndexOf("{") >= 0 && rovnice.MatVyraz.IndexOf("}") > 0 && rovnice.MatVyraz.IndexOf("{") < rovnice.MatVyraz.IndexOf("}"))
                        {
                            rovnice.Bit_NovyFormat = true;
                        }
                        // Only the first error from the expression rework is reported, indented on
                        // a new line under the equation label.
                        TreeErrorList listChyb = rovnice.UpravVyjadreniVyrazu();
                        if (listChyb.Chyby.Count > 0)
                        {
                            ListChyb.Add(string.Format(ResourceString.GetString("SChybaRovnice"), rovnice.Oznaceni) + string.Format("\r\n    {0}", listChyb[0]), rovnice);
                        }
                    }

                    //Test celkove velikosti parametru
                    CreateParametersToSave(false);
                    // CreateParametersToSave(false) rebuilds the structure first so the header
                    // length is current. A passed lConstParam overrides ConstParam. The limit is
                    // 8192 without ELCOR3 support and 12288 in all cases. For example, 10000
                    // passes with ELCOR3 and fails without it, and 13000 always fails.
                    if ((this.StrktParametru.Hlavicka.DelkaParametru > 8192 && !(lConstParam ?? ConstParam).Umi_ELCOR3) || this.StrktParametru.Hlavicka.DelkaParametru > 12288)
                    {
                        ListChyb.Add(ResourceString.GetString("SDlouheParametry"), null);
                    }
                }
                catch
                {
                    ListChyb.Add(ResourceString.GetString("sMistakeCheckParameters"), null);
                }

                // Warnings never affect the result; only errors do.
                return ListChyb.Count == 0;
            }

            /// <summary>
            /// When archivovat is false, items must hold at least 14 entries. The array is changed
            /// in place, so a caller passing an array sees the blanked and formatted values.
            /// </summary>
            public string ToLines(bool archivovat, params object[] items)
            {
                if (!archivovat)
                {
                    items[12] = "";
                    items[13] = "";
                }
                for (int i = 0; i < items.Length; i++)
                {
                    // Doubles keep at most four decimals with a culture-independent point. For
                    // example, 3.14159 becomes "3.1416" and 2.0 becomes "2".
                    if (items[i] is double)
                        items[i] = ((double)items[i]).ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
                    if (items[i] is System.Single)
                        items[i] = ((float)items[i]).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                // Each item is wrapped in double quotes before joining with commas; a null item
                // formats as empty and yields "".
                return string.Join(",", items.Select(t => String.Format(@"""{0}""", t)));
            }
        }
    }
}
