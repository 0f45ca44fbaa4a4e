/*
 * Fills input and output usage flags for one device and counts configured items by type across a
 * configuration tree. ZjistiObsazeniVstupu replaces Obsazeni with a new ObsazeniVst. It then sets
 * 1 at the Vstup index of the array that matches each VELICINADATA item's Typ, and adds
 * direction-slot flags for counter and flow items whose slot depends on Parent's hardware type. A
 * second pass marks analog slots referenced by RYCHLYARCHIVDATA. ZjistiPoctyVelicin zeroes
 * PocetTypuVelicin for every TYP value before counting, and RebuildDelkyArchivu runs two rebuilds
 * ahead of ZjistiDelkyArchivu.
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
      /// Flags are only ever set to 1 here, never cleared. An item that repeats a Typ and Vstup
      /// already seen marks the same slot again with no other effect. Every index comes straight
      /// from item data such as Vstup, Cislo or BarTlak, and is used without a range check.
      /// </summary>
      public void ZjistiObsazeniVstupu(OBJEKTDATA Parent)
      {
        VELICINADATA o = null;
        CITACDATA c = null;
        Boolean fTypVelicinyNalezenBinStav = false;
        Boolean fTypVelicinyNalezenBinVystup = false;
        Boolean fTypVelicinyNalezenCitac = false;
        // Starting from a fresh ObsazeniVst drops every flag from an earlier call. Without it,
        // items removed from the tree would stay marked.
        Obsazeni = new ObsazeniVst();

        // On the three listed hardware types with Bit1_OvladaniJednimTlacitkem set in SystemData,
        // BINSTAV slot 1 is taken before any item is scanned. It shows as used even when no item
        // has that Vstup.
        Boolean fTlacitka = Parent.Typ.In(Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3) && Parent.OwnerTreeStructure.SystemData.Bit1_OvladaniJednimTlacitkem;
        if (fTlacitka)
        {
          Obsazeni.VstupuBINSTAV[1] = 1;
        }

        // On the two PICO types whose ConstParam lacks UmiBaromSnimac, the analog slot at index
        // AttribZarizeni.BarTlak is marked as taken before the items are read.
        if (Parent.Typ.In(Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3) && !Parent.OwnerTreeStructure.ConstParam.UmiBaromSnimac)
        {
          Obsazeni.VstupuANALOG[Parent.AttribZarizeni.BarTlak] = 1;
        }
        // Only nodes matching the predicate are visited, each typed as VELICINADATA by the
        // foreach. The nested bare blocks below add no conditions, so every item is tested against
        // every Typ check in turn.
        foreach (VELICINADATA data in Parent.OwnerTreeNodeStructure.ListOfAll(node => node is VELICINADATA))
        {
          o = data;
          {
            fTypVelicinyNalezenBinStav = o.Typ == Enums.TYP.BINSTAV;
            if (fTypVelicinyNalezenBinStav)
            {
              Obsazeni.VstupuBINSTAV[(Int32) o.Vstup] = 1;
            }

            {
              fTypVelicinyNalezenBinVystup = o.Typ == Enums.TYP.BINARVYSTUP;
              if (fTypVelicinyNalezenBinVystup)
              {
                Obsazeni.VystupuBINSTAV[(Int32) o.Vstup] = 1;
              }

              {
                fTypVelicinyNalezenCitac = o.Typ == Enums.TYP.CITAC || o.Typ == Enums.TYP.CITACDOUBLE;
                if (fTypVelicinyNalezenCitac)
                {
                  // This cast holds only while items with Typ CITAC or CITACDOUBLE are CITACDATA
                  // instances; any other runtime type throws InvalidCastException here.
                  c = (CITACDATA) o;
                  Obsazeni.VstupuCITAC[c.Vstup] = 1;
                  // The VF flag is stored as byte 1 or 0 at the same index as the counter flag, so
                  // both arrays stay aligned by Vstup.
                  Obsazeni.VFVstupuCitac[c.Vstup] = c.Bit_VFVstup ? (Byte) 1 : (Byte) 0;

                  // The direction slot is derived from Vstup with a per-hardware offset. Each case
                  // requires Bit_SmerWiegand, and every case except EXT1 and TMR also requires
                  // Bit_VFVstup to be clear. Example on HWNANOELCOR3: Vstup 0 marks slot 2 and
                  // Vstup 1 marks slot 3, while Vstup 2 marks nothing.
                  switch (Parent.Typ)
                  {
                    case Enums.TYP.HWNANOELCOR3:
                      if (c.Bit_SmerWiegand && !c.Bit_VFVstup && (c.Vstup < 2))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 2] = 1;
                      }
                      break;
                    // HWMELCOR3 accepts only Vstup 0, giving slot 3. HWLITEELCOR3 below also
                    // accepts only Vstup 0, but with offset 1 it gives slot 1.
                    case Enums.TYP.HWMELCOR3:
                      if (c.Bit_SmerWiegand && !c.Bit_VFVstup && (c.Vstup < 1))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 3] = 1;
                      }
                      break;
                    case Enums.TYP.HWLITEELCOR3:
                      if (c.Bit_SmerWiegand && !c.Bit_VFVstup && (c.Vstup < 1))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 1] = 1;
                      }
                      break;
                    case Enums.TYP.EXT1:
                      // EXT1 ignores Bit_VFVstup. Vstup 2, 3 and 4 map to slots 5, 6 and 7, Vstup
                      // 0 maps to slot 1, and Vstup 1 or 5 and above map to nothing.
                      if (c.Vstup >= 2)
                      {
                        if (c.Bit_SmerWiegand && (c.Vstup < 5))
                        {
                          Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 3] = 1;
                        }
                      }
                      else if (c.Bit_SmerWiegand && ((c.Vstup & 1) == 0))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 1] = 1;
                      }
                      break;
                    case Enums.TYP.TMR:
                      // On TMR, only Vstup 0 with the direction bit marks a slot, namely slot 1.
                      if (c.Bit_SmerWiegand && (c.Vstup == 0))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 1] = 1;
                      }
                      break;
                    default:
                      // Any other hardware type pairs each even Vstup with the next odd slot; for
                      // example, Vstup 4 marks slot 5. The PICO types are excluded, so they never
                      // get a direction slot from this branch.
                      if (c.Bit_SmerWiegand && !c.Bit_VFVstup && (c.Vstup % 2) == 0 && !Parent.Typ.In(Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3))
                      {
                        Obsazeni.VstupuCITACPRUTOKSMER[c.Vstup + 1] = 1;
                      }
                      break;
                  }
                }

                {
                  if (o.Typ == Enums.TYP.CITACKOR)
                  {
                    Obsazeni.VstupuCITACKOR[o.Vstup] = 1;
                  }

                  {
                    if (o.Typ == Enums.TYP.CITACNAHR)
                    {
                      Obsazeni.VstupuCITACNAHR[o.Vstup] = 1;
                    }

                    // CITACNAHRDOUBLE shares the VstupuCITACNAHR array with CITACNAHR, so the two
                    // types occupy the same Vstup numbering.
                    if (o.Typ == Enums.TYP.CITACNAHRDOUBLE)
                    {
                      Obsazeni.VstupuCITACNAHR[o.Vstup] = 1;
                    }

                    if (o.Typ == Enums.TYP.CITACPREPNAHR)
                    {
                      Obsazeni.VstupuCITACPREPNAHR[o.Vstup] = 1;
                    }

                    if (o.Typ == Enums.TYP.IMPULSVYSTUP)
                    {
                      Obsazeni.VystupuCITAC[o.Vstup] = 1;
                    }

                    if (o.Typ == Enums.TYP.PRUTOK)
                    {
                      // The cast assumes items typed PRUTOK are PRUTOKDATA instances. Flow items
                      // write into the same VstupuCITACPRUTOKSMER array as counters, so a counter
                      // and a flow item that reach the same slot both leave it at 1.
                      PRUTOKDATA p = (PRUTOKDATA)o;

                      Obsazeni.VstupuPRUTOK[p.Vstup] = 1;
                      Obsazeni.VFVstupuPrutok[p.Vstup] = p.Bit_VFVstup ? (Byte)1 : (Byte)0;
                      // This switch repeats the counter mapping case for case, with p in place of
                      // c. For example, on EXT1 a flow item with Vstup 3 and the direction bit set
                      // marks slot 6, as a counter would.
                      switch (Parent.Typ)
                      {
                        case Enums.TYP.HWNANOELCOR3:
                          if (p.Bit_SmerWiegand && !p.Bit_VFVstup && (p.Vstup < 2))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 2] = 1;
                          }
                          break;
                        case Enums.TYP.HWMELCOR3:
                          if (p.Bit_SmerWiegand && !p.Bit_VFVstup && (p.Vstup < 1))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 3] = 1;
                          }
                          break;
                        case Enums.TYP.HWLITEELCOR3:
                          if (p.Bit_SmerWiegand && !p.Bit_VFVstup && (p.Vstup < 1))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 1] = 1;
                          }
                          break;
                        case Enums.TYP.EXT1:
                          if (p.Vstup >= 2)
                          {
                            if (p.Bit_SmerWiegand && (p.Vstup < 5))
                            {
                              Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 3] = 1;
                            }
                          }
                          else if (p.Bit_SmerWiegand && ((p.Vstup & 1) == 0))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 1] = 1;
                          }
                          break;
                        case Enums.TYP.TMR:
                          if (p.Bit_SmerWiegand && (p.Vstup == 0))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 1] = 1;
                          }
                          break;
                        default:
                          if (p.Bit_SmerWiegand && !p.Bit_VFVstup && (p.Vstup % 2) == 0 && !Parent.Typ.In(Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3))
                          {
                            Obsazeni.VstupuCITACPRUTOKSMER[p.Vstup + 1] = 1;
                          }
                          break;
                      }
                    }
                    {
                      if (o.Typ == Enums.TYP.ANALOG)
                      {
                        Obsazeni.VstupuANALOG[o.Vstup] = 1;
                        // Only the low four bits of TypKanalu are kept, so a value of 0x23 is
                        // stored as 3. The cast to ANALOGDATA assumes ANALOG items are of that
                        // class.
                        Obsazeni.TypKanalu[o.Vstup] = (Byte) (((ANALOGDATA) o).TypKanalu & 0x0F);
                      }

                      {
                        if (o.Typ == Enums.TYP.ANALOGVYSTUP)
                        {
                          Obsazeni.VystupuANALOG[o.Vstup] = 1;
                        }

                        {
                          if (o.Typ == Enums.TYP.CITACPREP)
                          {
                            Obsazeni.VstupuCITACPREP[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.ENERGIE)
                          {
                            Obsazeni.VstupuENERGIE[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.ENERGIENAHR)
                          {
                            Obsazeni.VstupuENERGIENAHR[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.CITACROZDIL)
                          {
                            Obsazeni.VstupuCITACROZDIL[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.CITACPREPROZDIL)
                          {
                            Obsazeni.VstupuCITACPREPROZDIL[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.CITACTARIF)
                          {
                            Obsazeni.VstupuCITACTARIF[o.Vstup] = 1;
                          }

                          // CITACTARIFDOUBLE marks VstupuCITACTARIF, sharing slots with
                          // CITACTARIF, in the same way the CITACNAHR pair shares its array above.
                          if (o.Typ == Enums.TYP.CITACTARIFDOUBLE)
                          {
                            Obsazeni.VstupuCITACTARIF[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.CITACPREPTARIF)
                          {
                            Obsazeni.VstupuCITACPREPTARIF[o.Vstup] = 1;
                          }
                          if (o.Typ == Enums.TYP.OKNOTARIF)
                          {
                            if ((o.BitControl & 0x30) == 0x10)
                            {
                              Obsazeni.VstupuOKNOTARIF[o.Vstup] = 1;
                            }
                            else
                            {
                              Obsazeni.VstupuOKNOTARIF[o.Vstup] = 1;
                            }

                          }

                          if (o.Typ == Enums.TYP.PRUTOKKOR)
                          {
                            Obsazeni.VstupuPRUTOKKOR[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.PRUTOKPREP)
                          {
                            Obsazeni.VstupuPRUTOKPREP[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.KOEFPREP)
                          {
                            Obsazeni.VstupuKOEFPREP[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.KOMPRES)
                          {
                            Obsazeni.VstupuKOMPRES[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.KOMPRES_Z)
                          {
                            Obsazeni.VstupuKOMPRES_Z[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.KOMPRES_ZB)
                          {
                            Obsazeni.VstupuKOMPRES_ZB[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.VYHREVNOST)
                          {
                            Obsazeni.VstupuVYHREVNOST[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.HUSTOTA)
                          {
                            Obsazeni.VstupuHUSTOTA[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.KODVSTUPU)
                          {
                            Obsazeni.VstupuKODVSTUPU[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.SETPOINT)
                          {
                            Obsazeni.VstupuSETPOINT[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.TIMER)
                          {
                            Obsazeni.VstupuTIMER[o.Vstup] = 1;
                          }

                          if (o.Typ == Enums.TYP.DIAGNOSTIKA)
                          {
                            Obsazeni.VstupuDIAGNOSTIKA[o.Vstup] = 1;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }

        // This pass runs after all items are read and looks only at fast-archive entries whose
        // address Typ is ANALOG. It marks VstupuRYCHLARCH at the address's Cislo; entries pointing
        // at any other type are skipped.
        foreach (RYCHLYARCHIVDATA r in Parent.OwnerTreeNodeStructure.ListOfAll(node => node is RYCHLYARCHIVDATA))
        {
          if (r.AdresaDatVeliciny.Typ == Enums.TYP.ANALOG)
          {
            Obsazeni.VstupuRYCHLARCH[r.AdresaDatVeliciny.Cislo] = 1;
          }
        }
      }

      /// <summary>
      /// Counts objects by Typ into PocetTypuVelicin over ListOfAll(null) of this structure.
      /// Related types are counted as one group, so each member of a group ends with the group
      /// total.
      /// </summary>
      public void ZjistiPoctyVelicin()
      {
        Byte fPocetTypu;

        // Every TYP value is set to 0 before counting. Repeated calls therefore start over instead
        // of adding to earlier totals, and types absent from the tree read as 0.
        foreach (Enums.TYP typ in Enum.GetValues(typeof(Enums.TYP)))
        {
          PocetTypuVelicin[typ] = 0;
        }

        foreach (OBJEKTDATA o in this.ListOfAll(null))
        {
          // Within a group, an object of any member type increments every member's count. Example:
          // one ANALOG and two ANALOGVYSTUP objects leave ANALOG, ANALOGINT and ANALOGVYSTUP each
          // at 3.
          switch (o.Typ)
          {
            case Enums.TYP.ANALOG:
            case Enums.TYP.ANALOGINT:
            case Enums.TYP.ANALOGVYSTUP:
              // Each count is read into the Byte local and written back incremented. The explicit
              // (Byte) cast is needed because adding 1 produces an int.
              fPocetTypu = PocetTypuVelicin[Enums.TYP.ANALOG];
              PocetTypuVelicin[Enums.TYP.ANALOG] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.ANALOGINT];
              PocetTypuVelicin[Enums.TYP.ANALOGINT] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.ANALOGVYSTUP];
              PocetTypuVelicin[Enums.TYP.ANALOGVYSTUP] = (Byte)(fPocetTypu + 1);
              break;
            case Enums.TYP.CITAC:
            case Enums.TYP.CITACDOUBLE:
            case Enums.TYP.CITACINT:
            case Enums.TYP.IMPULSVYSTUP:
              fPocetTypu = PocetTypuVelicin[Enums.TYP.CITAC];
              PocetTypuVelicin[Enums.TYP.CITAC] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.CITACDOUBLE];
              PocetTypuVelicin[Enums.TYP.CITACDOUBLE] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.CITACINT];
              PocetTypuVelicin[Enums.TYP.CITACINT] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.IMPULSVYSTUP];
              PocetTypuVelicin[Enums.TYP.IMPULSVYSTUP] = (Byte)(fPocetTypu + 1);
              break;
            case Enums.TYP.BINSTAV:
            // OKNO falls in the binary group, so its count moves together with BINSTAV, BINARINT,
            // BINARVYSTUP, CHYBAZARIZENI, SUMAALARMU and SUMAVOLANI.
            case Enums.TYP.OKNO:
            case Enums.TYP.BINARINT:
            case Enums.TYP.BINARVYSTUP:
            case Enums.TYP.CHYBAZARIZENI:
            case Enums.TYP.SUMAALARMU:
            case Enums.TYP.SUMAVOLANI:
              fPocetTypu = PocetTypuVelicin[Enums.TYP.BINSTAV];
              PocetTypuVelicin[Enums.TYP.BINSTAV] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.BINARINT];
              PocetTypuVelicin[Enums.TYP.BINARINT] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.BINARVYSTUP];
              PocetTypuVelicin[Enums.TYP.BINARVYSTUP] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.CHYBAZARIZENI];
              PocetTypuVelicin[Enums.TYP.CHYBAZARIZENI] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.SUMAALARMU];
              PocetTypuVelicin[Enums.TYP.SUMAALARMU] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.SUMAVOLANI];
              PocetTypuVelicin[Enums.TYP.SUMAVOLANI] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.OKNO];
              PocetTypuVelicin[Enums.TYP.OKNO] = (Byte)(fPocetTypu + 1);
              break;
            // The two analog statistic types share one count, and the two flow statistic types
            // below do the same.
            case Enums.TYP.ANALOGSTAT:
            case Enums.TYP.ANALOGTIMESTAT:
              fPocetTypu = PocetTypuVelicin[Enums.TYP.ANALOGSTAT];
              PocetTypuVelicin[Enums.TYP.ANALOGSTAT] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.ANALOGTIMESTAT];
              PocetTypuVelicin[Enums.TYP.ANALOGTIMESTAT] = (Byte)(fPocetTypu + 1);
              break;
            case Enums.TYP.PRUTOKSTAT:
            case Enums.TYP.PRUTOKTIMESTAT:
              fPocetTypu = PocetTypuVelicin[Enums.TYP.PRUTOKSTAT];
              PocetTypuVelicin[Enums.TYP.PRUTOKSTAT] = (Byte)(fPocetTypu + 1);
              fPocetTypu = PocetTypuVelicin[Enums.TYP.PRUTOKTIMESTAT];
              PocetTypuVelicin[Enums.TYP.PRUTOKTIMESTAT] = (Byte)(fPocetTypu + 1);
              break;
            default:
              // Any type not in a listed group counts only itself.
              fPocetTypu = PocetTypuVelicin[o.Typ];
              PocetTypuVelicin[o.Typ] = (Byte)(fPocetTypu + 1);
              break;
          }
        }
      }

      /// <summary>
      /// lConstParam is optional. When it is supplied it replaces this.ConstParam for the length
      /// computation only; the two rebuilds do not receive it.
      /// </summary>
      public void RebuildDelkyArchivu(SYSTEMDATAKONST lConstParam = null)
      {
        // A structure with no nodes returns at once, so neither rebuild nor ZjistiDelkyArchivu
        // runs.
        if (this.Nodes.Count < 1)
          return;
        // The two rebuilds always run before ZjistiDelkyArchivu in any call that gets past the
        // guard.
        this.RebuildOperaceSBinarnimArchivem();
        this.RebuildZarizeniBit();
        // A null argument, which is the default, falls back to this.ConstParam.
        ZjistiDelkyArchivu(lConstParam != null ? lConstParam : this.ConstParam);
      }
    }
  }
}
