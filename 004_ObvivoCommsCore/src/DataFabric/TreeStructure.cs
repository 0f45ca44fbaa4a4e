/*
 * Computes views over the tree's quantities, normalizes the configuration and renumbers objects.
 * The views cover which database ID each exported quantity uses, which IDs clash and which ID
 * comes next. The configuration is normalized against the capability flags and software version in
 * a SYSTEMDATAKONST record. Renumbering works on object numbers per base type and on clashing
 * database IDs. The properties build their result afresh on every read from the lists returned by
 * ListOfVeliciny, ListOfAll and ListOfZarizeni, so a change made by one method is seen by the next
 * read. Renumbering then relies on the follow-up rebuilds in PrecislujCislo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// True only when the system data marks the pressure sensor as absolute and the
            /// barometric pressure address resolves to an existing object.
            /// </summary>
            public bool JeBarometrickyTlak
            {
                get
                {
                    // The lookup runs even when the bit is false; it reads SystemData, which must
                    // not be null here.
                    OBJEKTCISLODATA BarRef = FindByAddress(SystemData.BarometrickyTlakPAV_AbsAdr);
                    return SystemData.Bit1_PavCidloJeAbsolutni && BarRef != null;
                }
            }

            /// <summary>
            /// Maps each database ID to the quantities that use it, in ListOfVeliciny order; a new
            /// dictionary is built on every read.
            /// </summary>
            public Dictionary<ushort, List<OBJEKTCISLODATA>> ObsazeniIDVDatabazi
            {
                get
                {
                    Dictionary<ushort, List<OBJEKTCISLODATA>> slObsazeni = new Dictionary<ushort, List<OBJEKTCISLODATA>>();
                    foreach (OBJEKTCISLODATA ocd in ListOfVeliciny())
                    {
                        VELICINADATA vd = ocd as VELICINADATA;
                        // Only exported VELICINADATA entries count, so an ID held only by a
                        // non-exported quantity is treated as free by the callers below.
                        if (vd != null && ocd.Bit_ExportDtGen)
                        {
                            ushort iID = vd.IDVDatabazi;
                            // ID 0 is never entered, so it can neither be reported as a duplicate
                            // nor count as occupied.
                            if (iID > 0)
                            {
                                List<OBJEKTCISLODATA> l;
                                if (slObsazeni.TryGetValue(iID, out l))
                                    l.Add(vd);
                                else
                                    slObsazeni.Add(iID, new List<OBJEKTCISLODATA>() { vd });
                            }
                        }
                    }

                    return slObsazeni;
                }
            }

            /// <summary>
            /// Keeps only the IDs held by two or more quantities; each list keeps the order from
            /// ObsazeniIDVDatabazi, so its first entry is the one PrecislujIDVDatabazi leaves
            /// unchanged.
            /// </summary>
            public Dictionary<ushort, List<OBJEKTCISLODATA>> DuplicitneIDVDatabazi
            {
                get
                {
                    return ObsazeniIDVDatabazi.Where(k => k.Value.Count() > 1).ToDictionary(k => k.Key, v => v.Value);
                }
            }

            /// <summary>
            /// Walks the keys in the dictionary's enumeration order and returns one above the last
            /// key of the consecutive run that starts at 1. Keys 1, 3 give 2, and a single key 5
            /// gives 1. Reaching a key of 2 also stops the walk and returns the current max + 1.
            /// </summary>
            public ushort NejvetsiIDVDatabazi
            {
                get
                {
                    // An empty map yields 0.
                    if (ObsazeniIDVDatabazi.Count() == 0) return 0;

                    UInt16 max = UInt16.MinValue;
                    // If a full pass finds no break, the loop starts again with max at the last
                    // key, so the first key then fails the check. For example, keys 1 alone give 2
                    // on the second pass. At 65535 the ushort cast wraps the result to 0.
                    do
                    {
                        foreach (KeyValuePair<ushort, List<OBJEKTCISLODATA>> kvp in ObsazeniIDVDatabazi)
                        {
                            // dvojky mohou byt problem, takze se budou zobrazovat zcela rucne, na druhou stranu jsou nahorne v seznamu :)
                            if (kvp.Key != max + 1 || kvp.Key == 2)
                                return (ushort)(max + 1);

                            max = kvp.Key;
                        }
                        // hrozi to jen u globalnich konstant - specialni pripad - tohle je problem
                        if (max == UInt16.MaxValue)
                            return (ushort)(max + 1);

                        // v jinem pripade se to nikdy nemelo stat

                    }
                    while (true);
                }
            }



            /// <summary>
            /// Looked up on every access. SingleOrDefault gives null when no SYSTEMDATA exists and
            /// throws when there is more than one, and the code below dereferences it without a
            /// check.
            /// </summary>
            public SYSTEMDATA SystemData
            {
                get 
                {
                    return ListOfZarizeni<SYSTEMDATA>().SingleOrDefault();
                }
            }

            /// <summary>
            /// Makes the tree agree with the capabilities in lConstParam in place, one fixed-order
            /// pass per object group.
            /// </summary>
            public void RebuildNormalize(SYSTEMDATAKONST lConstParam)
            {
                foreach (OBJEKTCISLODATA ocd in ListOfVeliciny())
                {
                    // Calorific value and density units always follow the system defaults.
                    if (ocd.Typ == Enums.TYP.VYHREVNOST)
                        ((VYHREVNOSTDATA)ocd).Jednotky = SystemData.SpalneTeploDefaultJednotka;

                    if (ocd.Typ == Enums.TYP.HUSTOTA)
                        ((HUSTOTADATA)ocd).Jednotky = SystemData.HutnotaDefaultJednotka;

                    // The UNI flow flag is cleared for software below 2.03 or for CORTEX-capable
                    // targets.
                    if (ocd.Typ == Enums.TYP.PRUTOKPREP)
                    {
                        if ((lConstParam.iVerzeSW < 2.03) || lConstParam.UmiBytCORTEX )
                        {
                            ((PRUTOKPREPDATA)ocd).Bit_PrutokUNI = false; 
                        }
                    }

                    // Each mode is on exactly when its data address points at an object.
                    if (ocd.Typ == Enums.TYP.KOEFPREP)
                    {
                        ((KOEFPREPDATA)ocd).ModZiskaniKompres = ((KOEFPREPDATA)ocd).AdresaDatKompresibility_Z.TypCisloObjekt != null;
                        ((KOEFPREPDATA)ocd).ModVypoctuTeploty = ((KOEFPREPDATA)ocd).AdresaDatTeploty.TypCisloObjekt != null;
                        ((KOEFPREPDATA)ocd).ModVypoctuTlaku = ((KOEFPREPDATA)ocd).AdresaDatTlaku.TypCisloObjekt != null;
                    }

                    // Without a modem, both modem control bit addresses are cleared.
                    if (ocd.Typ == Enums.TYP.MODEM && ((MODEMDATA)ocd).TypModemu == Enums.TYPMODEMU.ZADNY)
                    {
                        ((MODEMDATA)ocd).AdresaVstBituOvlModemu.Update(null);
                        ((MODEMDATA)ocd).AdresaVystBituOvlModemu.Update(null);
                    }


                    // For statistic types, an instantaneous value that the target cannot provide
                    // is also hidden, and its address is reset to 0.
                    if (new Enums.TYP[] { Enums.TYP.ANALOGTIMESTAT, Enums.TYP.PRUTOKTIMESTAT, Enums.TYP.CITACSTAT, Enums.TYP.CITACSTATDOUBLE, Enums.TYP.CITACPREPSTAT }.Contains(ocd.Typ))
                    {
                        if (lConstParam.UmiOkamHodnotuCitacStat)
                            ((VELICINADATA)ocd).Bit_MaOkamHodnotu = true;
                        else
                        {
                            ((VELICINADATA)ocd).Bit_MaOkamHodnotu = false;
                            ((VELICINADATA)ocd).Bit_Zobrazovat = false;
                            ((VELICINADATA)ocd).AdrOkam = 0;
                        }
                    }

                    // The two version and CORTEX conditions exclude each other, so at most one map
                    // conversion runs per object.
                    if (ocd.Typ == Enums.TYP.MODBUSMAPA)
                    {
                        if (lConstParam.iVerzeSW < 1.15 && !lConstParam.UmiBytCORTEX && ((MODBUSMAPADATA)ocd).Bit_TypMapa != 0)
                        {
                            ((MODBUSMAPADATA)ocd).StarouModbusMapuNaMocStarou();
                        }
                        if (lConstParam.iVerzeSW >= 1.15 && lConstParam.UmiBytCORTEX && ((MODBUSMAPADATA)ocd).Bit_TypMapa == Enums.TypMapa.STARAMAPA)
                        {
                            ((MODBUSMAPADATA)ocd).MocStarouModbusMapuNaStarou();
                        }
                    }
                }

                // Only counters whose text serial number is null or empty are touched.
                foreach (CITACDATA citac in ListOfAll<CITACDATA>())
                {
                    if (String.IsNullOrEmpty(citac.VyrobniCisloPlynomeru))
                    {
                        if (lConstParam.Umi_VcPlynomeruText)
                        {
                            // A numeric serial of 0 is not copied, so the text stays empty.
                            if(citac.VyrobniCisloLong!=0 )
                                citac.VyrobniCisloPlynomeru = citac.VyrobniCisloLong.ToString();
                        }
                        else
                        {
                            // This runs only when the text serial is null or empty, so the
                            // numeric serial becomes 0.
                            citac.VyrobniCisloLong = String.IsNullOrEmpty(citac.VyrobniCisloPlynomeru) ? 0u : Convert.ToUInt32(citac.VyrobniCisloPlynomeru);
                            // The first byte of the raw text buffer is zeroed.
                            citac.VyrobniCisloPlynomeruTextRaw[0] = 0;
                        }
                    }
                }
                // jednottlive veliciny
                foreach (MODEMSYSTEMDATA ms in ListOfVeliciny<MODEMSYSTEMDATA>())
                {
                    // Each modem system object is serialized after the steps above.
                    ms.Serialize();
                }

                // These loops work on each device's own subtree rather than on the whole tree.
                foreach (ZARIZENIDATA zd in ListOfZarizeni<ZARIZENIDATA>())
                {
                    foreach (CITACDATA citac in zd.OwnerTreeNodeStructure.ListOfAll<CITACDATA>())
                    {
                        //TYP ENKODERU VST INDEXER/ INDEXER_FORWARD NEUMOZNIT ANI NA OBJEKTU V KONFIGURACYCH PRO PAKISTAN

                        if ((citac.TypEncoderu == Enums.TYPENKODERU.INDEXER || citac.TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD) &&
                           PARAM.JePristrojPakistan(lConstParam))
                        {
                            citac.TypEncoderu = Enums.TYPENKODERU.INDEXER;
                        }

                        // The VF input flag is cleared on every counter and flow under every
                        // device, whatever the configuration.
                        citac.Bit_VFVstup = false;
                    }

                    foreach (PRUTOKDATA prutok in zd.OwnerTreeNodeStructure.ListOfAll<PRUTOKDATA>())
                    {
                        //TYP ENKODERU VST INDEXER/ INDEXER_FORWARD NEUMOZNIT ANI NA OBJEKTU V KONFIGURACYCH PRO PAKISTAN
                        if ((prutok.TypEncoderu == Enums.TYPENKODERU.INDEXER || prutok.TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD) &&
                           PARAM.JePristrojPakistan(lConstParam))
                        {
                            prutok.TypEncoderu = Enums.TYPENKODERU.INDEXER;
                        }


                        prutok.Bit_VFVstup = false;
                    }
                }

                // Diagnostic enables are recomputed from each object's current state.
                foreach (DIAGNOSTIKADATA dd in ListOfAll<DIAGNOSTIKADATA>())
                    dd.SetEnables();

                // Setpoints that cannot carry a Qmax/Qmin status bit lose their archive-status
                // flag.
                foreach (SETPOINTDATA d in ListOfAll<SETPOINTDATA>())
                {
                    if (!d.MuzeBytStatusBitQmaxQmin())
                        d.Bit_ArchivStatus = false;
                }


                // The counter filter is reset to 0 except for HWMELCOR3 children in the Pakistan
                // OEM setup.
                foreach (CITACDATA citac in ListOfAll<CITACDATA>()) // ISSUE 70438 - PAKISTANA ZRUSI REFERENCNI POLOHU
                {
                    if (!(lConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP && citac.Parent.Typ == Enums.TYP.HWMELCOR3))
                        citac.Filtr = 0;
                }

                // Barometric reference use in corrections is allowed only when the tree has an
                // absolute barometric pressure and the target supports it.
                if (!JeBarometrickyTlak || !lConstParam.UmiPouzitBarRefProC )
                {
                    foreach (KOEFPREPDATA kp in ListOfAll<KOEFPREPDATA>())
                        kp.ModPouzitiBarRef = false;
                }

                // For the listed system types with no modem, the system-level modem control
                // addresses are cleared as well.
                if (new Enums.TYP[] { Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMAMR3, Enums.TYP.SYSTEMELCOR2, Enums.TYP.SYSTEMDATCOM2, Enums.TYP.SYSTEMMAXELCOR2, Enums.TYP.SYSTEMNANOELCOR, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMMELCOR2,
                Enums.TYP.SYSTEMPICODATCOM, Enums.TYP.SYSTEMDATCOMRTU, Enums.TYP.SYSTEMLITEELCOR3, Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3, Enums.TYP.SYSTEMMELCOR3 }.Contains(SystemData.Typ)
                    && SystemData.TypModemu == Enums.TYPMODEMU.ZADNY)
                {
                    SystemData.AdresaVstBituOvlModemu.Update(null);
                    SystemData.AdresaVystBituOvlModemu.Update(null);
                }


                // The new scheme flag survives only for the Generic region.
                if (SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic)
                {
                    SystemData.Bit1_NoveSchemaVs = false;
                }
                
                if (lConstParam.Umi_ELCOR3)
                {
                    SystemData.Bit1_ArchivKomunikace = false;
                }

                
                // This clears the internal modem flag first; the PICO types below then force it
                // back on, so this order must be kept.
                if (SystemData.Typ != Enums.TYP.SYSTEMDATCOMK4 && SystemData.TypModemu == Enums.TYPMODEMU.ZADNY)
                {
                    SystemData.Bit0_InterniModem = false;
                }
                

                if (SystemData.Typ == Enums.TYP.SYSTEMPICOELCOR || SystemData.Typ == Enums.TYP.SYSTEMPICODATCOM)
                {
                    SystemData.Bit0_InterniModem = true;
                }
                

                    // musi zustat na konci (odkazuje na konstanty mod byty [iSystemDataRevize])

                if (SystemData.SystemData_Bity_Revize < (UInt16)Enums.SYSTEMDATA_Revize.eZakladZapojenPro_2_2__2_3_SW_DOD_PWM_V3)
                {
                    if (SystemData.Nahr_1_0_32_2_0_70)
                        SystemData[(UInt16)Enums.SYSTEMDATA_Revize.eZakladZapojenPro_2_2_SW_DOD_PWM_GSM_AFC_DAC] = true;
                    else
                        if (SystemData.Nahr_1_0_32_2_2a_70)
                            SystemData[(UInt16)Enums.SYSTEMDATA_Revize.eZakladZapojenPro_2_2__2_3_SW_DOD_PWM_V3] = true;
                }

                // This OEM always gets a fixed URL, overwriting any stored value.
                if (lConstParam.oem == Enums.OEM_Version.KIT_SATAKU)
                {
                    SystemData.URL = ".customer.example";
                }

            }

            /// <summary>
            /// Runs only for segment displays or the ELCOR3 software types. Each NAMUR_LITEDATA
            /// counter with zero whole digits is passed to PrepisDoOdvozeneVeliciny with true.
            /// </summary>
            public void RebuildOdvozeneVeliciny(SYSTEMDATAKONST lConstParam)
            {
                if (lConstParam.JeDisplaySegmentovy || Enums.In(lConstParam.TypSW, TYPSW.TypSW_ELCOR3, TYPSW.TypSW_ELC3_1))
                {
                    foreach (CITACDATA citac in ListOfAll<NAMUR_LITEDATA>())
                    {
                        if (citac.PocetCelychMist == 0)
                            PrepisDoOdvozeneVeliciny(citac, true);
                    }
                }
            }

            /// <summary>
            /// Gives every quantity of the same base type a gapless number from 0, keeping the
            /// current order, and passes each old number to ProhodZavislost so that dependencies
            /// follow.
            /// </summary>
            public void PrecislujVse(Enums.TYP TypVeliciny)
            {
                var zakladniTyp = PARAM.PrevedNaZakladniTypZnacky(TypVeliciny, true, false);
                // OrderBy is stable, so equal numbers keep their ListOfVeliciny order. Numbers 0,
                // 1, 1 become 0, 1, 2, and the third entry is reported with old number 1.
                List<OBJEKTCISLODATA> lSortDat = ListOfVeliciny(l => PARAM.PrevedNaZakladniTypZnacky(l.Typ, true, false) == zakladniTyp).OrderBy(l => l.Cislo).ToList();

                bool bNalezenaSchodaLibovolny = false, bNalezenaSchodaKnihovni = false;

                for (byte i = 0; i < lSortDat.Count; i++)
                {
                    if (lSortDat[i].Cislo != i)
                    {
                        byte StaryIndex = lSortDat[i].Cislo;
                        lSortDat[i].Cislo = i;
                        // The two flags are shared by every call in this pass and are not read
                        // afterwards.
                        ProhodZavislost(lSortDat[i], StaryIndex, ref bNalezenaSchodaLibovolny, ref bNalezenaSchodaKnihovni);
                    }
                }
            }

            /// <summary>
            /// ZADNY means "ask ZjistiObsazeniCisel which type needs renumbering". A type passed in
            /// explicitly is renumbered once even if that check would not report it.
            /// </summary>
            public bool PrecislujCislo(Enums.TYP TypVeliciny = Enums.TYP.ZADNY )
            {
                int nejvyssePovolene = 100;
                if( TypVeliciny==Enums.TYP.ZADNY )
                    TypVeliciny = ZjistiObsazeniCisel();
            
                // The post-decrement allows at most 100 passes; each pass re-checks the occupancy.
                while (TypVeliciny != Enums.TYP.ZADNY && nejvyssePovolene-->0 )
                {
                    PrecislujVse(TypVeliciny);
                    TypVeliciny = ZjistiObsazeniCisel();
                }

                // These rebuilds run even when the pass limit was reached.
                RebuildDelkyArchivu();
                RebuildParoveCitace();
                ZjistiPoctyVelicin();

                // True only when no type still needs renumbering.
                return TypVeliciny == Enums.TYP.ZADNY;
            }

            /// <summary>
            /// Works on a snapshot of the duplicates taken when the loop starts.
            /// </summary>
            public void PrecislujIDVDatabazi(bool append)
            {
                foreach (KeyValuePair<ushort, List<OBJEKTCISLODATA>> kvp in DuplicitneIDVDatabazi)
                {
                    for (int i = 1; i < kvp.Value.Count; i++)
                    {
                        VELICINADATA vd = (VELICINADATA)kvp.Value[i];
                        // In append mode the largest used ID is recomputed on each pass, so
                        // every duplicate after the first gets its own new value one above it.
                        if (append)
                            vd.IDVDatabazi = (ushort)(NejvetsiIDVDatabazi + 1);
                        else
                            for (ushort j = 1; j < ushort.MaxValue; j++)
                                if (!ObsazeniIDVDatabazi.ContainsKey(j))
                                {
                                    // Without append, the lowest ID from 1 that is absent from a
                                    // freshly built occupancy map is chosen, so earlier
                                    // reassignments count as taken. If none is free below 65535,
                                    // the ID stays unchanged.
                                    vd.IDVDatabazi = j;
                                    break;
                                }
                    }
                }
            }

            #region Skyte Vazby

            /// <summary>
            /// Sets hidden links for quantities under the listed parent types and for CITACDOUBLE.
            /// NastavSkrytouVazbuVeliciny is called once per data-address element of the
            /// link-matrix entry that TypNaPrvekMaticeVazbyVelicin picks.
            /// </summary>
            public void RebuildSkryteVazbyParametru()
            {
                foreach (OBJEKTCISLODATA ocd in ListOfVeliciny())
                {
                    if (Enums.In(ocd.Parent.Typ, Enums.TYP.VYPOCTY, Enums.TYP.STATISTIKA, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) || ocd.Typ == Enums.TYP.CITACDOUBLE)
                        for (int i = 0; i < Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(ocd)].PrvekAdresyDat.Length; i++)
                            NastavSkrytouVazbuVeliciny(ocd, i);
                }
            }

            #endregion
        }
    }
}
