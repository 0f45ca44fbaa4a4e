/*
 * Derives device bookkeeping from the tree of configured quantities. ZjistiObsazeniVstupu walks
 * the quantities under one device object and flags, in a fresh ObsazeniVst, which input, output
 * and direction-input slots they occupy. ZjistiPoctyVelicin tallies objects per type, and related
 * types share one total. RebuildDelkyArchivu refreshes the binary-archive operations and the
 * device bits, then ZjistiDelkyArchivu adds up the bytes each quantity takes in the data, daily,
 * monthly, extreme and billing archive records. It writes those lengths, the status record length
 * and the record counts into SystemData.
 */
using System;
using System.Linq;


namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {

            /// <summary>
            /// Rebuilds Obsazeni from scratch for one device object. Each slot a quantity uses is
            /// set to 1 in the matching table, indexed by the quantity's Vstup, and unused slots
            /// keep whatever ObsazeniVst starts with. Parent must have OwnerTreeNodeStructure and
            /// OwnerTreeStructure set, because both are dereferenced without checks.
            /// </summary>
            public void ZjistiObsazeniVstupu(OBJEKTDATA Parent)
            {

                // Replacing the instance drops the marks from any earlier call, so a quantity
                // removed from the tree no longer shows as occupied.
                Obsazeni = new ObsazeniVst();


                // For these three hardware types, the one-button control bit in system data
                // reserves binary input 1 even when no BINSTAV quantity sits on it.
                if (Enums.In(Parent.Typ, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3) && Parent.OwnerTreeStructure.SystemData.Bit1_OvladaniJednimTlacitkem)
                {
                    Obsazeni.VstupuBINSTAV[1] = 1;
                }

                // On the PICO types without a barometric sensor, the analog slot whose index comes
                // from AttribZarizeni.BarTlak is marked as taken before any quantity is counted.
                if (Enums.In(Parent.Typ, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3) && !Parent.OwnerTreeStructure.ConstParam.UmiBaromSnimac)
                {
                    Obsazeni.VstupuANALOG[Parent.AttribZarizeni.BarTlak] = 1;   //zapocita Barom ale BarTlak (Tlak plynu) je az pro disk 4, pro PICO je Tlak plynu ANALOG[5], ale zda se ze by slo pouzit pro jakkoliv Tlak, pro ELCOR46 to vadi :(
                }




                // Only VELICINADATA nodes pass the filter, so the cast in the foreach holds. The
                // type checks below are separate ifs, and each quantity matches at most one of
                // them because Typ has a single value.
                foreach (VELICINADATA velicina in Parent.OwnerTreeNodeStructure.ListOfAll(t => t is VELICINADATA))
                {
                    if (velicina.Typ == Enums.TYP.BINSTAV)
                    {
                        Obsazeni.VstupuBINSTAV[velicina.Vstup] = 1;
                    }

                    if (velicina.Typ == Enums.TYP.BINARVYSTUP)
                    {
                        Obsazeni.VystupuBINSTAV[velicina.Vstup] = 1;
                    }

                    if (velicina.Typ == Enums.TYP.CITAC || velicina.Typ == Enums.TYP.CITACDOUBLE)
                    {
                        // The cast relies on every CITAC or CITACDOUBLE quantity being a
                        // CITACDATA. The VF flag is stored per input as 0 or 1.
                        CITACDATA citac = (CITACDATA)velicina;
                        Obsazeni.VstupuCITAC[citac.Vstup] = 1;
                        Obsazeni.VFVstupuCitac[citac.Vstup] = (byte)(citac.Bit_VFVstup ? 1 : 0);
                        // A counter with the direction bit set also occupies a direction input,
                        // offset from its own input by hardware type. Example on HWNANOELCOR3: a
                        // non-VF counter on input 1 marks direction slot 3, while input 2 marks
                        // nothing because only inputs 0 and 1 qualify.
                        switch (Parent.Typ)
                        {
                            case Enums.TYP.HWNANOELCOR3: 
                                if (citac.Bit_SmerWiegand == true && citac.Bit_VFVstup == false && citac.Vstup < 2)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 2] = 1;
                                }
                                break;
                            // HWMELCOR3 pairs only input 0, which maps to direction slot 3.
                            // HWLITEELCOR3 below maps the same input 0 to slot 1.
                            case Enums.TYP.HWMELCOR3:
                                if (citac.Bit_SmerWiegand == true && citac.Bit_VFVstup == false && citac.Vstup < 1)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 3] = 1;
                                }
                                break;
                            case Enums.TYP.HWLITEELCOR3:
                                if (citac.Bit_SmerWiegand == true && citac.Bit_VFVstup == false && citac.Vstup < 1)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 1] = 1;
                                }
                                break;
                            // EXT1 has two ranges and ignores the VF flag. Inputs 2 to 4 shift by
                            // 3, so input 3 gives slot 6. Below 2, only the even input 0
                            // qualifies, and it gives slot 1.
                            case Enums.TYP.EXT1:
                                if (citac.Vstup >= 2)
                                {
                                    if (citac.Bit_SmerWiegand == true && citac.Vstup < 5)
                                    {
                                        Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 3] = 1;
                                    }
                                } else
                                {
                                    if (citac.Bit_SmerWiegand == true && citac.Vstup % 2 == 0)
                                    {
                                        Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 1] = 1;
                                    }
                                }
                                break;
                            // TMR pairs only input 0 with slot 1, whatever the VF flag.
                            case Enums.TYP.TMR:
                                if (citac.Bit_SmerWiegand == true &&  citac.Vstup == 0)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 1] = 1;
                                }
                                break;
                            // Other hardware pairs each even non-VF input with the next odd one,
                            // so input 4 gives slot 5. The PICO types never get a direction slot
                            // here.
                            default:
                                if (citac.Bit_SmerWiegand == true && citac.Bit_VFVstup == false && citac.Vstup % 2 == 0 && (!Enums.In(Parent.Typ, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3)))
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[citac.Vstup + 1] = 1;
                                }
                                break;
                        }
                    } 

                    // Each remaining type marks only its own table at its Vstup, so two quantities
                    // of one type on the same input leave a single mark.
                    if (velicina.Typ == Enums.TYP.CITACKOR)
                        Obsazeni.VstupuCITACKOR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACNAHR)
                        Obsazeni.VstupuCITACNAHR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACNAHRDOUBLE)
                        Obsazeni.VstupuCITACNAHR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACPREPNAHR)
                        Obsazeni.VstupuCITACPREPNAHR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.IMPULSVYSTUP)
                        Obsazeni.VystupuCITAC[velicina.Vstup] = 1;

                    // Flow quantities follow the same per-hardware direction mapping as counters,
                    // with PRUTOKDATA supplying the VF and direction bits. Both write to
                    // VstupuCITACPRUTOKSMER, so a counter and a flow on the same input mark the
                    // same direction slot.
                    if (velicina.Typ == Enums.TYP.PRUTOK)
                    {
                        PRUTOKDATA prutok = (PRUTOKDATA)velicina;
                        Obsazeni.VstupuPRUTOK[prutok.Vstup] = 1;
                        Obsazeni.VFVstupuPrutok[prutok.Vstup] = (byte)(prutok.Bit_VFVstup ? 1 : 0);
                        switch (Parent.Typ)
                        {                            
                            case Enums.TYP.HWNANOELCOR3:
                                if (prutok.Bit_SmerWiegand == true && prutok.Bit_VFVstup == false && prutok.Vstup < 2)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 2] = 1;
                                }
                                break;
                            case Enums.TYP.HWMELCOR3:
                                if (prutok.Bit_SmerWiegand == true && prutok.Bit_VFVstup == false && prutok.Vstup < 1)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 3] = 1;
                                }
                                break;
                            case Enums.TYP.HWLITEELCOR3:
                                if (prutok.Bit_SmerWiegand == true && prutok.Bit_VFVstup == false && prutok.Vstup < 1)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 1] = 1;
                                }
                                break;
                            case Enums.TYP.EXT1:
                                //je tam podmnozina discu, vypada to ze by na discu mel byt aj Bit_VFVstup == false jako v else
                                if (prutok.Vstup >= 2)
                                {
                                    if (prutok.Bit_SmerWiegand == true && prutok.Vstup < 5)
                                        Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 3] = 1;
                                }
                                else
                                {
                                    if (prutok.Bit_SmerWiegand == true && prutok.Vstup % 2 == 0)
                                        Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 1] = 1;
                                }
                                break;
                            case Enums.TYP.TMR:
                                if (prutok.Bit_SmerWiegand == true && prutok.Vstup == 0)
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 1] = 1;
                                }
                                break;
                            default:
                                if (prutok.Bit_SmerWiegand == true && prutok.Bit_VFVstup == false && prutok.Vstup % 2 == 0 && (!Enums.In(Parent.Typ, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3)))
                                {
                                    Obsazeni.VstupuCITACPRUTOKSMER[prutok.Vstup + 1] = 1;
                                }
                                break;
                        }
                    }

                    if (velicina.Typ == Enums.TYP.ANALOG)
                    {
                        Obsazeni.VstupuANALOG[velicina.Vstup] = 1;
                        // Only the low four bits of the analog channel type are kept, so a value
                        // of 0x23 is stored as 3.
                        Obsazeni.TypKanalu[velicina.Vstup] = (byte)(((ANALOGDATA)velicina).TypKanalu & 0x0F);
                    }

                    if (velicina.Typ == Enums.TYP.ANALOGVYSTUP)
                        Obsazeni.VystupuANALOG[velicina.Vstup] = 1;
                    if (velicina.Typ == Enums.TYP.CITACPREP)
                        Obsazeni.VstupuCITACPREP[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.ENERGIE)
                        Obsazeni.VstupuENERGIE[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.ENERGIENAHR)
                        Obsazeni.VstupuENERGIENAHR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACROZDIL)
                        Obsazeni.VstupuCITACROZDIL[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACPREPROZDIL)
                        Obsazeni.VstupuCITACPREPROZDIL[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACTARIF)
                        Obsazeni.VstupuCITACTARIF[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACTARIFDOUBLE)
                        Obsazeni.VstupuCITACTARIF[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.CITACPREPTARIF)
                        Obsazeni.VstupuCITACPREPTARIF[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.OKNOTARIF)
                    {
                        if ((velicina.BitControl & 0b11_0000) == 0b1_0000)
                            Obsazeni.VstupuOKNOTARIF[velicina.Vstup] = 1;
                        else
                            Obsazeni.VstupuOKNOTARIF[velicina.Vstup] = 1;
                    }

                    if (velicina.Typ == Enums.TYP.PRUTOKKOR)
                        Obsazeni.VstupuPRUTOKKOR[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.PRUTOKPREP)
                        Obsazeni.VstupuPRUTOKPREP[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.KOEFPREP)
                        Obsazeni.VstupuKOEFPREP[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.KOMPRES)
                        Obsazeni.VstupuKOMPRES[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.KOMPRES_Z)
                        Obsazeni.VstupuKOMPRES_Z[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.KOMPRES_ZB)
                        Obsazeni.VstupuKOMPRES_ZB[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.VYHREVNOST)
                        Obsazeni.VstupuVYHREVNOST[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.HUSTOTA)
                        Obsazeni.VstupuHUSTOTA[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.KODVSTUPU)
                        Obsazeni.VstupuKODVSTUPU[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.SETPOINT)
                        Obsazeni.VstupuSETPOINT[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.TIMER)
                        Obsazeni.VstupuTIMER[velicina.Vstup] = 1;

                    if (velicina.Typ == Enums.TYP.DIAGNOSTIKA)
                        Obsazeni.VstupuDIAGNOSTIKA[velicina.Vstup] = 1;
                }

                //podminka protoze nektere pozadavky_ ukazuji na neplatny objekt (pro odpojenou vrstvu apod)
                var temp = Parent.OwnerTreeNodeStructure.ListOfAll(t => t.Typ == Enums.TYP.RYCHLYARCHIV);

                // Each entry selected by Typ is cast to RYCHLYARCHIVDATA in the foreach. Only fast
                // archives whose source quantity is an analog mark a slot, and that slot is
                // indexed by the source's Cislo rather than by a Vstup.
                foreach (RYCHLYARCHIVDATA ryarch in temp)
                {
                    if (ryarch.AdresaDatVeliciny.Typ == Enums.TYP.ANALOG)
                    {
                        Obsazeni.VstupuRYCHLARCH[ryarch.AdresaDatVeliciny.Cislo] = 1;
                    }
                }


            }

            #region kazdym addnutim musim zkontrolovat i lgde se to pouziva 
            /// <summary>
            /// Cte vsechny typy velicin v parametrizaci
            /// </summary>
            public void ZjistiPoctyVelicin()
            {
                // Every TYP value is set to zero first, so each key has a count before the
                // increments below and totals from an earlier call do not carry over.
                foreach (Enums.TYP enumTYP in Enum.GetValues(typeof(Enums.TYP)))
                {
                    PocetTypuVelicin[enumTYP] = 0;
                }

                // ListOfAll() without a filter counts every object in the structure, not only
                // quantities.
                foreach (OBJEKTDATA obdata in ListOfAll())
                {
                    // Types in one group all receive the group total. With two ANALOG objects and
                    // one ANALOGVYSTUP object, ANALOG, ANALOGINT and ANALOGVYSTUP each end at 3.
                    switch (obdata.Typ)
                    {
                        case Enums.TYP.ANALOG:
                        case Enums.TYP.ANALOGVYSTUP:
                        case Enums.TYP.ANALOGINT:
                            PocetTypuVelicin[Enums.TYP.ANALOG]++;
                            PocetTypuVelicin[Enums.TYP.ANALOGINT]++;
                            PocetTypuVelicin[Enums.TYP.ANALOGVYSTUP]++;
                            break;
                        case Enums.TYP.CITAC:
                        case Enums.TYP.IMPULSVYSTUP:
                        case Enums.TYP.CITACDOUBLE:
                        case Enums.TYP.CITACINT:
                            PocetTypuVelicin[Enums.TYP.CITAC]++;
                            PocetTypuVelicin[Enums.TYP.CITACDOUBLE]++;
                            PocetTypuVelicin[Enums.TYP.CITACINT]++;
                            PocetTypuVelicin[Enums.TYP.IMPULSVYSTUP]++;
                            break;
                        case Enums.TYP.BINSTAV:
                        case Enums.TYP.OKNO:
                        case Enums.TYP.BINARVYSTUP:
                        case Enums.TYP.BINARINT:
                        case Enums.TYP.CHYBAZARIZENI:
                        case Enums.TYP.SUMAALARMU:
                        case Enums.TYP.SUMAVOLANI:
                            PocetTypuVelicin[Enums.TYP.BINSTAV]++;
                            PocetTypuVelicin[Enums.TYP.BINARINT]++;
                            PocetTypuVelicin[Enums.TYP.BINARVYSTUP]++;
                            PocetTypuVelicin[Enums.TYP.CHYBAZARIZENI]++;
                            PocetTypuVelicin[Enums.TYP.SUMAALARMU]++;
                            PocetTypuVelicin[Enums.TYP.SUMAVOLANI]++;
                            PocetTypuVelicin[Enums.TYP.OKNO]++;
                            break;
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                            PocetTypuVelicin[Enums.TYP.ANALOGSTAT]++;
                            PocetTypuVelicin[Enums.TYP.ANALOGTIMESTAT]++;
                            break;
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            PocetTypuVelicin[Enums.TYP.PRUTOKSTAT]++;
                            PocetTypuVelicin[Enums.TYP.PRUTOKTIMESTAT]++;
                            break;
                        // Any type outside the groups counts only toward itself.
                        default:
                            PocetTypuVelicin[obdata.Typ]++;
                            break;
                    }
                }
            }
            /// <summary>
            /// staci cist jen 1x nebo kdyz se zmeni parametrizace - predpokladam ze se zmeni jen data a ne adresy z archivu
            /// </summary>
            public void RebuildDelkyArchivu(SYSTEMDATAKONST lConstParam = null)
            {
                // An empty tree leaves all derived data untouched.
                if (Nodes.Count < 1)
                {
                    return;
                }

                // ZjistiDelkyArchivu reads the StrktParametru.OperaceSBinarnimArchivem byte
                // lengths for the data record, so it runs after these two rebuilds.
                RebuildOperaceSBinarnimArchivem();
                RebuildZarizeniBit();
                // A null argument falls back to the structure's own ConstParam. The passed object
                // affects only the per-quantity sizes, because the status length and the CRC check
                // below read ConstParam directly.
                ZjistiDelkyArchivu(lConstParam ?? ConstParam);
            }

            /// <summary>
            /// For each archive, adds up how many bytes one record needs from the archive flags of
            /// every quantity, then stores the totals in SystemData. localConstParam sets the
            /// capability-dependent widths, such as double counters, ELCOR3 diagnostics and full
            /// statistics. It is dereferenced without a null check whenever one of those branches
            /// is reached.
            /// </summary>
            public void ZjistiDelkyArchivu(SYSTEMDATAKONST localConstParam)
            {
                int DelkaArchivDat = 0; // datovy archiv pro predani (1 zaznam je max 254 bytu)
                int DelkaArchivDen = 0; // denni archiv 
                int DelkaArchivMesic = 0; // mesicni archiv 
                int DelkaArchivExtrem = 0; // archiv extremu s casem (tyka se velicin : PRUTOK, CITAC, CITACCAS)
                int DelkaArchivFak = 0;  //vyuziva se jen u TMR, aby zustavalo velikost DID_DB08 = 0x30; 

                // Types with no case in the switch add nothing to any archive, the same as the
                // listed no-op types at the end.
                foreach (VELICINADATA velicina in  ListOfAll(t => t is VELICINADATA))
                {
                    switch (velicina.Typ)
                    {
                        // Analog values take 2 bytes in the data, daily and monthly records and 16
                        // in the extreme archive. They have no billing entry.
                        case Enums.TYP.ANALOG:
                        case Enums.TYP.ANALOGVYSTUP:
                        case Enums.TYP.ANALOGINT:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 2;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 2;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 2;
                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 16;
                            break;
                        case Enums.TYP.ANALOGINTDOUBLE:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 8;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 8;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 8;
                            // A double analog extreme takes 28 bytes: two 8-byte values plus 12
                            // bytes of time stamps.
                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 2 * 8 + 12; //max, min + casy, do datoveho by mel zustat 1xanalog (2Byte)
                            break;

                        case Enums.TYP.CITAC:
                        case Enums.TYP.PRUTOK:
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.IMPULSVYSTUP:
                        case Enums.TYP.CITACINT:
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.CITACPREPROZDIL:
                        case Enums.TYP.PRUTOKKOR:

                            // Counter-like values take 4 bytes. The two difference types take 8
                            // when the device handles double counters or the quantity uses the new
                            // difference format. Example: a CITACROZDIL in the daily archive with
                            // UmiCitaceDouble adds 4 + 4 = 8 to DelkaArchivDen.
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 4 + ((((Enums.In((velicina.Typ), Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) && (localConstParam.UmiCitaceDouble || velicina.Bit_NovyCitacRozdil))) ? 4 : 0);
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 4 + ((((Enums.In((velicina.Typ), Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) && (localConstParam.UmiCitaceDouble || velicina.Bit_NovyCitacRozdil))) ? 4 : 0);
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 4 + ((((Enums.In((velicina.Typ), Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)) && (localConstParam.UmiCitaceDouble || velicina.Bit_NovyCitacRozdil))) ? 4 : 0);


                            // Only the flow types get an extreme entry, of 2 × 4 + 12 = 20 bytes.
                            // CITAC, CITACNAHR, IMPULSVYSTUP, CITACINT and CITACTARIF add 4
                            // billing bytes, while the flow and difference types add none.
                            switch (velicina.Typ)
                            {
                                case Enums.TYP.PRUTOK:
                                case Enums.TYP.PRUTOKPREP:
                                case Enums.TYP.PRUTOKKOR:
                                    if (velicina.Bit_ArchivExtrem)
                                        DelkaArchivExtrem += 2 * 4 + 12;  // max, min + timestamp
                                    break;
                                case Enums.TYP.CITAC:
                                case Enums.TYP.CITACNAHR:
                                    if (velicina.Bit_ArchivFakturacni)
                                        DelkaArchivFak += 4;
                                    break;

                                case Enums.TYP.IMPULSVYSTUP:
                                case Enums.TYP.CITACINT:
                                case Enums.TYP.CITACTARIF:
                                        if (velicina.Bit_ArchivFakturacni)
                                            DelkaArchivFak += 4;
                                    break;

                            }
                            break;


                        // These types are 8 bytes wide in every archive they use, billing
                        // included, and have no extreme entry.
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACDOUBLE:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACTARIFDOUBLE:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 8;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 8;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 8;

                            if (velicina.Bit_ArchivFakturacni)
                                DelkaArchivFak += 8;

                            break;


                        // A tariff window takes one byte in the data, daily and monthly records
                        // but 2 in the billing record.
                        case Enums.TYP.OKNOTARIF:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat++;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen++;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic++;
                            if (velicina.Bit_ArchivFakturacni)
                            {
                                DelkaArchivFak += 2;
                            }
                            break;

                        // These values take 4 bytes. Only KOEFPREP, KOMPRES and KOMPRES_Z get a
                        // 20-byte extreme entry, so VYHREVNOST and HUSTOTA add nothing there even
                        // with the extreme flag set.
                        case Enums.TYP.KOEFPREP:
                        case Enums.TYP.KOMPRES:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                        case Enums.TYP.VYHREVNOST:
                        case Enums.TYP.HUSTOTA:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 4;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 4;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 4;
                            switch (velicina.Typ)
                            {
                                case Enums.TYP.KOEFPREP:
                                case Enums.TYP.KOMPRES:
                                case Enums.TYP.KOMPRES_Z:
                                    if (velicina.Bit_ArchivExtrem)
                                        DelkaArchivExtrem += 12 + (2 * 4);  // max, min + timestamp
                                    break;
                            }
                            break;

                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 8;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 8;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += 8;
                            if (velicina.Bit_ArchivFakturacni)
                                DelkaArchivFak += 8;
                            break;

                        // A timer adds only to the data and daily archives, 4 bytes each. Its
                        // monthly, billing and extreme flags are ignored.
                        case Enums.TYP.TIMER:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += 4;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += 4;
                            break;

                        // Diagnostics take 8 bytes on ELCOR3-capable devices and 3 otherwise. When
                        // both diagnostics are archived, the billing share doubles, for example to
                        // 16 bytes on ELCOR3. The cast below relies on the quantity being a
                        // DIAGNOSTIKADATA.
                        case Enums.TYP.DIAGNOSTIKA:
                            if (velicina.Bit_ArchivDatovy)
                                DelkaArchivDat += localConstParam.Umi_ELCOR3 ? 8 : 3;
                            if (velicina.Bit_ArchivDenni)
                                DelkaArchivDen += localConstParam.Umi_ELCOR3 ? 8 : 3;
                            if (velicina.Bit_ArchivMesicni)
                                DelkaArchivMesic += localConstParam.Umi_ELCOR3 ? 8 : 3;
                            if (velicina.Bit_ArchivFakturacni)
                            {
                                DelkaArchivFak += localConstParam.Umi_ELCOR3 ? 8 : 3;
                                if (((DIAGNOSTIKADATA)velicina).Bit_ArchivObeDiagnostiky)
                                {
                                    DelkaArchivFak += localConstParam.Umi_ELCOR3 ? 8 : 3;        //jelikoze je to ULONG, tak neni HOTOVO DU Archivace DiagStavu OBEJ
                                }
                            }
                            break;

                        // Analog statistics add 2 bytes to each periodic record, or 6 when
                        // Umi_CelySTAT is set, and 16 to the extreme archive.
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:

                            if (velicina.Bit_ArchivDatovy)
                            {
                                DelkaArchivDat += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivDenni)
                            {
                                DelkaArchivDen += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivMesicni)
                            {
                                DelkaArchivMesic += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 16;

                            break;

                        // The daily entry is one byte wider than the data entry, and the monthly
                        // entry gains another byte for hourly consumption. An hourly CITACSTAT
                        // archived everywhere therefore takes 4, 5 and 6 bytes.
                        case Enums.TYP.CITACSTAT:
                            if (velicina.Bit_ArchivDatovy)
                            {
                                DelkaArchivDat += 4;
                            }
                            if (velicina.Bit_ArchivDenni)
                            {
                                DelkaArchivDen += 5;
                            }
                            if (velicina.Bit_ArchivMesicni)
                            {
                                DelkaArchivMesic += 5;
                                // The cast relies on the quantity being a CITACSTATDATA, and the
                                // same cast below applies to CITACSTATDOUBLE too.
                                if (((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
                                {
                                    ++DelkaArchivMesic;
                                }
                            }
                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 20;

                            break;

                        // The 8-byte variants follow the same pattern: 8 in the data record, 9
                        // daily, 9 or 10 monthly, and 28 in the extreme archive.
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            if (velicina.Bit_ArchivDatovy)
                            {
                                DelkaArchivDat += 8;
                            }
                            if (velicina.Bit_ArchivDenni)
                            {
                                DelkaArchivDen += 8 + 1;
                            }
                            if (velicina.Bit_ArchivMesicni)
                            {
                                DelkaArchivMesic += 8 + 1;
                                if (((CITACSTATDATA)velicina).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
                                {
                                    ++DelkaArchivMesic;
                                }
                            }
                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 28;

                            break;


                        // Flow statistics add 4 bytes to each periodic record, or 8 with
                        // Umi_CelySTAT, plus a fixed 8 to billing and 20 to extremes.
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:

                            if (velicina.Bit_ArchivDatovy)
                            {
                                DelkaArchivDat += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivDenni)
                            {
                                DelkaArchivDen += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivMesicni)
                            {
                                DelkaArchivMesic += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
                            }
                            if (velicina.Bit_ArchivFakturacni)
                            {
                                DelkaArchivFak += 8;
                            }

                            if (velicina.Bit_ArchivExtrem)
                                DelkaArchivExtrem += 20;

                            break;


                        //nic se neprida
                        case Enums.TYP.BINSTAV:
                        case Enums.TYP.TLAKELGAS:
                        case Enums.TYP.TEPLOTAELGAS:
                        case Enums.TYP.AI7:
                        case Enums.TYP.DIO8:
                        case Enums.TYP.AO2:
                        case Enums.TYP.UPS:
                        case Enums.TYP.CTECKAVSTUPU:
                        case Enums.TYP.DISPLAY:
                        case Enums.TYP.OKNO:
                        case Enums.TYP.BINARVYSTUP:
                        case Enums.TYP.BINARINT:
                        case Enums.TYP.ROVNICE:
                        case Enums.TYP.CHYBAZARIZENI:
                        case Enums.TYP.SUMAALARMU:
                        case Enums.TYP.KONTROLAVSTUPU:
                        case Enums.TYP.KODVSTUPU:
                        case Enums.TYP.SUMAVOLANI:
                        case Enums.TYP.SETPOINT:
                        case Enums.TYP.RYCHLYARCHIV:
                            break;


                    }
                }
                // A null SystemData gives a null Typ that matches no case, and system types not
                // listed here leave SystemData unchanged. In both cases the computed totals are
                // discarded.
                switch (SystemData?.Typ)
                {
                    case Enums.TYP.SYSTEMDATCOMRTU:
                    case Enums.TYP.SYSTEMELCOR2:
                    case Enums.TYP.SYSTEMDATCOM2:
                    case Enums.TYP.SYSTEMSIO:
                    case Enums.TYP.SYSTEMDATCOMAMR2:
                    case Enums.TYP.SYSTEMMELCOR2:
                    case Enums.TYP.SYSTEMDATCOMAMR3:
                    case Enums.TYP.SYSTEMMAXELCOR2:
                    case Enums.TYP.SYSTEMNANOELCOR:
                    case Enums.TYP.SYSTEMPICOELCOR:
                    case Enums.TYP.SYSTEMNANOELCOR3:
                    case Enums.TYP.SYSTEMMELCOR3:
                    case Enums.TYP.SYSTEMLITEELCOR3:
                    case Enums.TYP.SYSTEMPICOELCOR3:
                    case Enums.TYP.SYSTEMPICODATCOM: //chova se evidentne jako Disk 4
                    case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                        // The data record also carries the bytes taken by binary values, setpoints
                        // and error flags. The cast to ushort keeps only the low 16 bits if a
                        // total exceeds 65535.
                        SystemData.DelkaZaznamuArchivuDat = (ushort)(DelkaArchivDat + StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVDat + StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVDat);
                        SystemData.DelkaZaznamuArchivuDen = (ushort)(DelkaArchivDen);
                        SystemData.DelkaZaznamuArchivuMesic = (ushort)(DelkaArchivMesic);
                        SystemData.DelkaZaznamuArchivuFakturacni = (ushort)(DelkaArchivFak);
                        SystemData.DelkaZaznamuArchivuExtrem = (ushort)DelkaArchivExtrem;
                        // The status record takes 8 bytes plus 10 per basic counter when iVerzeSW
                        // is at least 2 or UmiBytCORTEX is set, with basic energies also counted
                        // on ELCOR3. It gains 2 more when Umi_NovyArchNastSlozeniPlynu is
                        // positive. Example: 2 counters, 1 energy on ELCOR3 and that flag give 8 +
                        // 10 × 3 + 2 = 40.
                        SystemData.DelkaZaznamuArchivuStatusu = (ushort)(((ConstParam.iVerzeSW >= 2 || ConstParam.UmiBytCORTEX) ?
                                8 + 10 * (PocetZakladnichCitacuProStatus + (ConstParam.Umi_ELCOR3 ? PocetZakladnichEnergii : 0)) : 0) +
                                (ConstParam.Umi_NovyArchNastSlozeniPlynu > 0 ? 2 : 0));

                        //pocty zaznamu v archivech  

                        // celkova velikost archivu je 327 680 B (320 KB) (934178 = Sprava FW napsala ze je to 913KB, divny)
                        // pri postupnem cteni dat z archivu (pokyvani na hlavach) potrebujeme cist i 10 byte hlavicku
                        //  pripadne velikost CRC pokud je v archivech umisteno takove CRC

                        if (SystemData.Umi_ELCOR3)
                            SystemData.PocetZaznamuArchivuDen = (ushort)(327680 / (DelkaArchivDen + 10 + (ConstParam.UmiArchivyCRC ? 2 : 0)));

                        else
                        {
                            // Without ELCOR3 the daily archive holds a fixed 400 records. With
                            // ELCOR3, the count above is the archive size divided by the day
                            // record plus its header and optional CRC, using integer division:
                            // 327680 / (54 + 10 + 2) = 4964. That branch tests
                            // SystemData.Umi_ELCOR3 but takes the CRC flag from ConstParam.
                            SystemData.PocetZaznamuArchivuDen = 400;
                        }
                        // The monthly, billing and binary archive counts are fixed, whatever the
                        // record length.
                        SystemData.PocetZaznamuArchivuMesic = 25;
                        SystemData.PocetZaznamuArchivuFakturacni = 15;
                        SystemData.PocetZaznamuArchivuBinar = 2000;

                        // The cast to byte keeps only the low 8 bits of PocetZakladnichVelicin.
                        SystemData.PocetZakladnichVelicin = (byte)(PocetZakladnichVelicin);
                        break;

                    // This system type stores zero for all six record lengths. It still gets the
                    // same fixed record counts as the others, including 400 daily records.
                    case Enums.TYP.SYSTEMDATCOMK4:

                        SystemData.DelkaZaznamuArchivuDat = 0;
                        SystemData.DelkaZaznamuArchivuDen = 0;
                        SystemData.DelkaZaznamuArchivuMesic = 0;
                        SystemData.DelkaZaznamuArchivuFakturacni = 0;
                        SystemData.DelkaZaznamuArchivuExtrem = 0;
                        SystemData.DelkaZaznamuArchivuStatusu = 0;

                        // pocty zaznamu v archivech
                        SystemData.PocetZaznamuArchivuDen = 400;
                        SystemData.PocetZaznamuArchivuMesic = 25;
                        SystemData.PocetZaznamuArchivuFakturacni = 15;
                        SystemData.PocetZaznamuArchivuBinar = 2000;

                        SystemData.PocetZakladnichVelicin = (byte)(PocetZakladnichVelicin);
                        break;

                }




            }

            #endregion
        }


    }
}
