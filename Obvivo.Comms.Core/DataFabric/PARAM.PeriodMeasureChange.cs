/*
 * Builds the list of quantities that one binding slot of a data object may be linked to and either
 * loads it into a combo or applies the combo's chosen index back to that slot; it also changes a
 * measuring period on an object and on objects beneath it. Both combo modes rebuild the list in
 * the same order, so the fill call must come before the change call and the tree must stay
 * unchanged between them for an index to point at the same quantity. A changed binding is pushed
 * on through PrepisDoOdvozeneVeliciny, and FArUpravPerioduMereni can veto both a fast-archive
 * binding and a sensor period change. PeriodMeasureChange applies PeriodMeasureNodeChange to the
 * given object first, then to two levels of objects below it, and finally rebuilds the system's
 * smallest period.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.XPath;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        /// <summary>
        /// Runs in two modes. With ZmenaVazby false it fills ComboVazby and selects the entry
        /// matching the current binding of slot PoradiVazby. With ZmenaVazby true it rebuilds the
        /// same list and acts on ComboVazby.SelectedIndex. It acts only for whole-system objects;
        /// for any other object it returns without touching the combo or the data.
        /// </summary>
        public static void NaplnNastavComboVazby(ListStructure ComboVazby, int PoradiVazby, OBJEKTDATA dataObjekt, bool ZmenaVazby = false)
        {

            // Stays -1 when no entry matches, so the filled combo then shows no selection.
            int Selected = -1;
            ListStructure ItemsVazby = new ListStructure();
            // The binding matrix row for this object's type; its PrvekAdresyDat array holds one
            // element per binding slot, each with allowed types and a combo kind.
            PRVEKVAZBYVELICIN PoleVazeb = Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(dataObjekt, Enums.TYP.ZADNY)];  // hlavni pole s mozne polozky pro vazbu 
            // Level 0 counts as the whole system, as does level 2 when the parent is neither a
            // subsystem nor a device. For example, a level 1 object, or a level 2 object under a
            // device, makes the method do nothing.
            bool jecely = dataObjekt.OwnerTreeNodeStructure.Level == 0 || ((dataObjekt.OwnerTreeNodeStructure.Level == 2) && (dataObjekt.Parent.Attrib.JePodsystem == false) && (dataObjekt.Parent.Attrib.JePristroj == false)); // jedna-li se o cely system 
            // The address entry for this slot, found by matching its Meno to the slot's AdresaDat
            // name; its TypCisloObjekt is the currently bound quantity.
            ADRESATYPCISLO data = dataObjekt.AdresaDatList().Where(t => t.Meno == PoleVazeb.PrvekAdresyDat[PoradiVazby].AdresaDat).FirstOrDefault();  // nalezena hodnota ktera se nastavuje
            TreeStructure OwnerTreeStructure = dataObjekt.OwnerTreeStructure;
            if (jecely)
            {
                // -------------------------------------
                ItemsVazby.Items.Clear();

                // Fixed leading entries come first and carry no object. They shift every
                // quantity's index: with kind 1, index 0 means none and the first matching
                // quantity sits at index 1. The index checks further down rely on this offset.
                switch (PoleVazeb.PrvekAdresyDat[PoradiVazby].TypVyctuComba)
                {
                    case 1:
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("SModemZadny"), null));
                        break;
                    case 2:
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("sModemVypinani_Index0"), null));
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("sModemVypinani_Index1"), null));
                        break;
                    case 3:
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("STypyPrepKonst"), null));
                        break;
                    case 4:
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("SModemZadny"), null));
                        ItemsVazby.Items.Add(new ListNodeStructure(ResourceString.GetString("SRolovaniDispl"), null));
                        break;

                }

                // projdi vsechny veliciny pokud je jeji typ v poli jako povolenz v matici vazeb, pak dej do seznamu pro spisovani do comba 
                switch (PoleVazeb.Typ)
                {
                    // Counter binding: the candidates are counters that meet the slot's allowed
                    // types and sit on input 0 or 1.
                    case Enums.TYP.CITACKOR:
                        foreach (VELICINADATA vel in OwnerTreeStructure.ListOfVeliciny(t => t is VELICINADATA))
                        {
                            // Vstup below 2 limits candidates to the first two inputs of their
                            // parent.
                            if (Enums.In(vel.Typ, PoleVazeb.PrvekAdresyDat[PoradiVazby].PovoleneTypy) && vel.Vstup  < 2)
                            {
                                // A calculation object may bind to counters under the listed
                                // devices and modules. An object under ENCODER_NAMUR3, EXT1, TMR
                                // or ENCODER_HF may bind only to counters under a parent of the
                                // same type.
                                if (dataObjekt.Parent.Typ == Enums.TYP.VYPOCTY && Enums.In(vel.Parent.Typ, new Enums.TYP[] {  // kontrola na moznost vazby vypoctu na citac v zavislosti na nadrazeni citace
                                                           Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR,
                                                           Enums.TYP.EXT1, Enums.TYP.EXT2, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.TMR, Enums.TYP.INDEXER, Enums.TYP.ENCODER_SCR3,
                                                           Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM }) ||
                                    (dataObjekt.Parent.Typ == Enums.TYP.ENCODER_NAMUR3 && vel.Parent.Typ == Enums.TYP.ENCODER_NAMUR3) || (dataObjekt.Parent.Typ == Enums.TYP.EXT1 && vel.Parent.Typ == Enums.TYP.EXT1)
                                    || (dataObjekt.Parent.Typ == Enums.TYP.TMR && vel.Parent.Typ == Enums.TYP.TMR) || (dataObjekt.Parent.Typ == Enums.TYP.ENCODER_HF && vel.Parent.Typ == Enums.TYP.ENCODER_HF))
                                {


                                    // Double-input counters on these modules are offered directly,
                                    // with no flow partner check.
                                    if (vel.Typ == Enums.TYP.CITACDOUBLE && (Enums.In(vel.Parent.Typ, new Enums.TYP[] {Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3,
                                                                             Enums.TYP.ENCODER_NAMUR3, Enums.TYP.INDEXER, Enums.TYP.ENCODER_SCR3, Enums.TYP.EXT1, Enums.TYP.EXT2, Enums.TYP.TMR })))
                                    {
                                        // encoder 2Wire muze jenom na vstup 0   
                                        if ((vel.Parent.Typ != Enums.TYP.HWLITEELCOR3) || (vel.Vstup == 0))
                                        {
                                            // In change mode, Count - 1 is the index this entry
                                            // has in the filled combo, so comparing it with
                                            // SelectedIndex finds the entry the user picked.
                                            ItemsVazby.Items.Add(new ListNodeStructure(vel.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), vel));
                                            if (ZmenaVazby == false)
                                            {
                                                // Reference comparison against the bound object
                                                // picks the entry to preselect.
                                                if (data.TypCisloObjekt == vel) Selected = ItemsVazby.Items.Count - 1;
                                            }
                                            else
                                            {
                                                // Updates only when the picked entry differs from
                                                // the current binding, so re-confirming the same
                                                // choice causes no rewrite.
                                                if (ComboVazby.SelectedIndex == ItemsVazby.Items.Count - 1 && data.TypCisloObjekt != vel)
                                                {
                                                    data.Update(vel);
                                                    // Propagates the new binding into the derived
                                                    // quantity of dataObjekt.
                                                    OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // kontrola na vazbu moznou jenom pro prutok nebo  citac + double vstup
                                        foreach (VELICINADATA vel2 in vel.Parent.OwnerTreeNodeStructure.ListOfVeliciny(t => t is VELICINADATA))
                                        {
                                            // A counter qualifies only if a sibling under the same
                                            // parent has the first allowed type of the next slot
                                            // (PoradiVazby + 1, which must exist) and the same
                                            // input number, and the counter has no encoder. The
                                            // counter and its partner on one input form a pair.
                                            if (vel2.Typ == PoleVazeb.PrvekAdresyDat[PoradiVazby + 1].PovoleneTypy[0] && Enums.In(vel.Typ, new Enums.TYP[] { Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE}) && vel.Vstup == vel2.Vstup &&
                                                ((CITACDATA)vel).TypEncoderu == Enums.TYPENKODERU.NENI)

                                            {
                                                // TMR muze jenom na vstup 0  
                                                if ((vel.Parent.Typ != Enums.TYP.TMR) || (vel2.Vstup == 0))
                                                {
                                                    // Same index matching as in the double-input branch
                                                    // above.
                                                    ItemsVazby.Items.Add(new ListNodeStructure(vel.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), vel));
                                                    if (ZmenaVazby == false)
                                                    {
                                                        if (data.TypCisloObjekt == vel) Selected = ItemsVazby.Items.Count - 1;
                                                    }
                                                    else
                                                    {
                                                        if (ComboVazby.SelectedIndex == ItemsVazby.Items.Count - 1 && (data.TypCisloObjekt != vel))
                                                        {
                                                            data.Update(vel);
                                                            OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                        // Fill mode ends here for counters; no leading-entry selection is done for
                        // this kind.
                        break;
                    // Flow binding uses the same parent rule as counters, with a shorter device
                    // list for calculation objects.
                    case Enums.TYP.PRUTOKKOR:
                        // Only flow objects are enumerated, so the casts in this branch hold by
                        // construction.
                        foreach (PRUTOKDATA vel in OwnerTreeStructure.ListOfVeliciny(t => t is PRUTOKDATA))
                        {
                            // Same allowed-type and first-two-inputs limits as for counters.
                            if (Enums.In(vel.Typ, PoleVazeb.PrvekAdresyDat[PoradiVazby].PovoleneTypy) && vel.Vstup < 2)
                            {
                                // A calculation object may bind to flow under the listed devices.
                                // Module-level objects need a parent of the same module type as
                                // the flow's parent.
                                if (dataObjekt.Parent.Typ == Enums.TYP.VYPOCTY && Enums.In(vel.Parent.Typ, new Enums.TYP[] {  // kontrola na moznost vazby vypoctu na prutok v zavislosti na nadrazeni prutoku
                                                           Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR,
                                                           Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM }) ||
                                    (dataObjekt.Parent.Typ == Enums.TYP.ENCODER_NAMUR3 && vel.Parent.Typ == Enums.TYP.ENCODER_NAMUR3) || (dataObjekt.Parent.Typ == Enums.TYP.EXT1 && vel.Parent.Typ == Enums.TYP.EXT1)
                                    || (dataObjekt.Parent.Typ == Enums.TYP.TMR && vel.Parent.Typ == Enums.TYP.TMR) || (dataObjekt.Parent.Typ == Enums.TYP.ENCODER_HF && vel.Parent.Typ == Enums.TYP.ENCODER_HF))
                                {
                                    // Only plain flow without an encoder is offered.
                                    if (vel.Typ == Enums.TYP.PRUTOK && vel.TypEncoderu == Enums.TYPENKODERU.NENI)
                                    {
                                        // TMR muze jenom na vstup 0  
                                        if ((vel.Parent.Typ != Enums.TYP.TMR) || (vel.Vstup == 0))
                                        {
                                            // Index matching works as in the counter branch, so
                                            // the leading-entry offset applies here too.
                                            ItemsVazby.Items.Add(new ListNodeStructure(vel.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), vel));
                                            if (ZmenaVazby == false)
                                            {
                                                if (data.TypCisloObjekt == vel) Selected = ItemsVazby.Items.Count - 1;
                                            }
                                            else
                                            {
                                                if (ComboVazby.SelectedIndex == ItemsVazby.Items.Count - 1 && (data.TypCisloObjekt != vel))
                                                {
                                                    data.Update(vel);
                                                    OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Fast archive binding: slot 0 takes only a gas pressure quantity on input 0
                    // or 1, and later slots take any allowed type.
                    case Enums.TYP.RYCHLYARCHIV:
                        foreach (VELICINADATA vel in OwnerTreeStructure.ListOfVeliciny(t => t is VELICINADATA))
                        {
                            // The allowed-type test applies to every slot.
                            if (Enums.In(vel.Typ, PoleVazeb.PrvekAdresyDat[PoradiVazby].PovoleneTypy))
                            {
                                // For example, PoradiVazby 0 with a TLAKELGAS parent and Vstup 1
                                // passes, while PoradiVazby 2 passes on type alone.
                                if ((PoradiVazby == 0 && vel.Parent.Typ == Enums.TYP.TLAKELGAS && vel.Vstup < 2) || PoradiVazby > 0)
                                {
                                    // The entry's position must match the filled combo, so the
                                    // filter order above must stay fixed.
                                    ItemsVazby.Items.Add(new ListNodeStructure(vel.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), vel));
                                    if (ZmenaVazby == false)
                                    {
                                        if (data.TypCisloObjekt == vel) Selected = ItemsVazby.Items.Count - 1;
                                    }
                                    else
                                    {
                                        if (ComboVazby.SelectedIndex == ItemsVazby.Items.Count - 1 && (data.TypCisloObjekt != vel))
                                        {
                                            // Refreshes input occupancy for the parent's node
                                            // before the check below reads it.
                                            OwnerTreeStructure.ZjistiObsazeniVstupu(dataObjekt.Parent.OwnerTreeNodeStructure.Tag);
                                            // When the chosen quantity's input is not free for
                                            // this object and parent type, the binding is left
                                            // unchanged and the user gets an INPUT_IS_NOT_FREE
                                            // error.
                                            if (!OwnerTreeStructure.VstupVyhovuje(vel.Cislo, dataObjekt.Typ, dataObjekt.Parent.Typ))
                                            {
                                                CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.INPUT_IS_NOT_FREE));
                                            }
                                            else
                                            {
                                                // Keeps the previous binding so a vetoed period
                                                // adjustment can be undone.
                                                OBJEKTCISLODATA povodni = data.TypCisloObjekt;
                                                // The new binding must be in place before
                                                // FArUpravPerioduMereni runs, because that call
                                                // evaluates the node with it.
                                                data.Update(vel);
                                                // Adjusts measuring periods for the archive node
                                                // against the system node; a false result means the
                                                // new binding cannot be kept.
                                                if (FArUpravPerioduMereni(dataObjekt.OwnerTreeNodeStructure, null, OwnerTreeStructure.SystemData.OwnerTreeNodeStructure))
                                                {
                                                    // Propagates only after the period adjustment has
                                                    // succeeded.
                                                    OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                                }
                                                else
                                                {
                                                    // Restores the earlier binding, leaving the data as
                                                    // it was before the change.
                                                    data.Update(povodni);
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // All other bindings list every quantity of the tree that has an allowed type,
                    // ordered by trimmed label so the order is the same in both modes.
                    default:
                        // seradit veliciny podle oznaceni !!!
                        foreach (OBJEKTCISLODATA vel in OwnerTreeStructure.ListOfVeliciny().OrderBy(t => t.Oznaceni.Trim()))
                        {
                            // JeCitacVystupHF excludes counters that it identifies, so they are
                            // never offered here.
                            if (Enums.In(vel.Typ, PoleVazeb.PrvekAdresyDat[PoradiVazby].PovoleneTypy) && !JeCitacVystupHF(vel))   // ty co neni encoder
                            {
                                // Each accepted quantity is appended after any leading entries.
                                ItemsVazby.Items.Add(new ListNodeStructure(vel.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), vel));
                                if (ZmenaVazby == false)
                                {
                                    if (data.TypCisloObjekt == vel) Selected = ItemsVazby.Items.Count - 1;
                                }
                                else
                                {
                                    // Binds the picked quantity if it differs from the current
                                    // one.
                                    if (ComboVazby.SelectedIndex == ItemsVazby.Items.Count - 1 && (data.TypCisloObjekt != vel))
                                    {
                                        data.Update(vel);
                                        OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                    }
                                    else if (Enums.In(OwnerTreeStructure.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3}))
                                    {
                                        // On PICOELCOR3 and ULTRAPICOELCOR3 systems the derived
                                        // quantity is rewritten even when the binding itself does
                                        // not change.
                                        OwnerTreeStructure.PrepisDoOdvozeneVeliciny(dataObjekt, false);
                                    }
                                }


                            }
                        }
                        // Kinds 1 and 3 reserve index 0 for no binding.
                        if (PoleVazeb.PrvekAdresyDat[PoradiVazby].TypVyctuComba == 1 || PoleVazeb.PrvekAdresyDat[PoradiVazby].TypVyctuComba == 3)
                        {
                            if (ZmenaVazby == false)
                            {
                                // An unbound entry, with type ZADNY, selects the leading entry.
                                if (data.Typ == Enums.TYP.ZADNY) Selected = 0;
                            }
                            else
                            {
                                // Choosing index 0 clears a binding that is set; an already empty
                                // entry is left alone.
                                if (ComboVazby.SelectedIndex == 0 && data.Typ != Enums.TYP.ZADNY) data.Clear();
                            }
                        }

                        // Kind 2 has no quantity behind its first two entries; they choose whether
                        // the modem is switched off, stored in a bit on the object.
                        if (PoleVazeb.PrvekAdresyDat[PoradiVazby].TypVyctuComba == 2)
                        {
                            if (ZmenaVazby == false)
                            {
                                // A modem object keeps the flag in Bit_VypinatModem; index 1 means
                                // true.
                                if (dataObjekt is MODEMDATA)
                                {
                                    if (((MODEMDATA)dataObjekt).Bit_VypinatModem == false) Selected = 0;
                                    else Selected = 1;
                                }
                                // A system object keeps the same flag in Bit0_VypinatModem.
                                if (dataObjekt is SYSTEMDATA)
                                {
                                    if (((SYSTEMDATA)dataObjekt).Bit0_VypinatModem == false) Selected = 0;
                                    else Selected = 1;
                                }

                            }
                            else
                            {
                                // Indices 0 and 1 clear the address entry and set the bit. A
                                // SelectedIndex of -1 also passes this test and falls to the
                                // branches that set the bit to true.
                                if (ComboVazby.SelectedIndex <= 1)
                                {
                                    data.Clear();
                                    if (dataObjekt is MODEMDATA)
                                    {
                                        // Index 0 sets the bit to false; any other index that
                                        // passed the test sets it to true.
                                        if (ComboVazby.SelectedIndex == 0) ((MODEMDATA)dataObjekt).Bit_VypinatModem = false;
                                        else ((MODEMDATA)dataObjekt).Bit_VypinatModem = true;
                                    }
                                    if (dataObjekt is SYSTEMDATA)
                                    {
                                        // Same mapping for the system object's bit.
                                        if (ComboVazby.SelectedIndex == 0) ((SYSTEMDATA)dataObjekt).Bit0_VypinatModem = false;
                                        else ((SYSTEMDATA)dataObjekt).Bit0_VypinatModem = true;
                                    }

                                }
                            }
                        }

                        // Kind 4 uses index 0 for none and index 1 for the counter-value entry.
                        if (PoleVazeb.PrvekAdresyDat[PoradiVazby].TypVyctuComba == 4)
                        {
                            if (ZmenaVazby == false)
                            {
                                // Fill mode maps type ZADNY to index 0 and HODNOTYCITACU to index
                                // 1; with any other type, a matching quantity entry or -1 decides.
                                if (data.Typ == Enums.TYP.ZADNY) Selected = 0;
                                if (data.Typ == Enums.TYP.HODNOTYCITACU) Selected = 1;
                            }
                            else
                            {
                                // Clearing the entry leaves no binding.
                                if (ComboVazby.SelectedIndex == 0) data.Clear();  // nic - nejde zmenit hodnotu a rolovat
                                // The maximum uint address marks the entry as locked, as the
                                // comment on this line states.
                                if (ComboVazby.SelectedIndex == 1) data.Adresa = uint.MaxValue; // zamknout, nejde zmenit hodnotu - pozustalhodnoty citace jdou menit
                            }
                        }
                        break;
                }

                // Only fill mode writes to the combo; change mode leaves its items and selection
                // as the user set them.
                if (ZmenaVazby == false && ComboVazby != null)
                {
                    // The combo receives the complete rebuilt list, leading entries included.
                    ComboVazby.Items = ItemsVazby.Items;
                    // For example, kind 1 with the bound quantity as the third candidate gives
                    // Selected 3.
                    ComboVazby.SelectedIndex = Selected;
                }
            }
        }

   
        /// <summary>
        /// Changes the measuring period starting at velicina and stops at once if velicina refuses.
        /// Otherwise it applies the same request to each object that ListOfAll returns for
        /// velicina's node and to each object below those.
        /// </summary>
        public static void PeriodMeasureChange(OBJEKTDATA velicina, ushort periodaSekund)
        {
            // A false result, from an unsupported type or a vetoed sensor change, leaves every
            // object below unchanged.
            if (!PeriodMeasureNodeChange(velicina, periodaSekund)) return;

            // The results of these calls are ignored, so one refusing object does not stop its
            // siblings.
            foreach (OBJEKTDATA pou in velicina.OwnerTreeNodeStructure.ListOfAll())
            {
                PeriodMeasureNodeChange(pou, periodaSekund);
                // Reaches a second level below velicina; deeper levels are handled only if
                // ListOfAll returns them.
                foreach (OBJEKTDATA cislo in pou.OwnerTreeNodeStructure.ListOfAll())
                {
                    PeriodMeasureNodeChange(cislo, periodaSekund);
                }
            }
            // Runs once after all changes so the system's smallest period reflects the new values.
            velicina.OwnerTreeStructure.RebuildNejmensiPeriodaSystemData();
        }

        /// <summary>
        /// Returns true when velicina's type supports a measuring period and the aligned period was
        /// stored or was already equal. Returns false for other types or when FArUpravPerioduMereni
        /// refuses a sensor change.
        /// </summary>
        public static bool PeriodMeasureNodeChange(OBJEKTDATA velicina, ushort periodaSekund)
        {
            // Types listed in the case labels below take part; any other type falls to default and
            // returns false.
            switch (velicina.Typ)  // hodi se do prehledneho switch
            {
                // All these labels share one body, so a new type that has a measuring period must
                // be added here to take part.
                case Enums.TYP.SYSTEMDATCOMRTU: case Enums.TYP.HWDATCOMRTU: case Enums.TYP.SYSTEMELCOR2:  case Enums.TYP.HWELCOR2:  case Enums.TYP.SYSTEMDATCOM2:  
                case Enums.TYP.HWDATCOM2:case Enums.TYP.DATCOM: case Enums.TYP.ELCOR94: case Enums.TYP.ELCOR2: case Enums.TYP.DATCOM2: case Enums.TYP.DATCOMRTU:  case Enums.TYP.SYSTEMSIO: 
                case Enums.TYP.HWSIO:   case Enums.TYP.SIO:  case Enums.TYP.SYSTEMDATCOMAMR2:   case Enums.TYP.HWDATCOMAMR2:   case Enums.TYP.DATCOMAMR2:  case Enums.TYP.uELCOR:  
                case Enums.TYP.SIP01:  case Enums.TYP.DIFTLAKELGAS:  case Enums.TYP.AI7A: case Enums.TYP.STATISTIKA: case Enums.TYP.VYPOCTY: case Enums.TYP.ANALOG: case Enums.TYP.CITAC:  
                case Enums.TYP.PRUTOK: case Enums.TYP.TLAKELGAS: case Enums.TYP.TEPLOTAELGAS: case Enums.TYP.AI7:  case Enums.TYP.DIO8:  case Enums.TYP.AO2: case Enums.TYP.CTECKAVSTUPU:  
                case Enums.TYP.ANALOGVYSTUP: case Enums.TYP.IMPULSVYSTUP: case Enums.TYP.CITACDOUBLE: case Enums.TYP.ANALOGINT: case Enums.TYP.CITACINT: case Enums.TYP.ANALOGINTDOUBLE:
                case Enums.TYP.PRISTROJMODBUS: case Enums.TYP.DRESSERMC2: case Enums.TYP.ENCODER_SCR: case Enums.TYP.ENCODER_HF:
                case Enums.TYP.INDEXER: case Enums.TYP.ENCODER_NAMUR3: case Enums.TYP.ENCODER_SCR3: case Enums.TYP.SYSTEMDATCOMK4:  case Enums.TYP.HWDATCOMK4: case Enums.TYP.DATCOMK4: 
                case Enums.TYP.SYSTEMMELCOR2:  case Enums.TYP.HWMELCOR2:  case Enums.TYP.MELCOR2:  case Enums.TYP.HWOPTIONMELCOR2: case Enums.TYP.SYSTEMDATCOMAMR3: 
                case Enums.TYP.HWDATCOMAMR3:   case Enums.TYP.DATCOMAMR3:  case Enums.TYP.SYSTEMMAXELCOR2:  case Enums.TYP.HWMAXELCOR2:   case Enums.TYP.MAXELCOR2:  
                case Enums.TYP.PRISTROJELGAS2:  case Enums.TYP.SYSTEMNANOELCOR:   case Enums.TYP.HWNANOELCOR:  case Enums.TYP.SYSTEMPICOELCOR:   case Enums.TYP.HWPICOELCOR: 
                case Enums.TYP.HWOPTION2: case Enums.TYP.SYSTEMNANOELCOR3: case Enums.TYP.HWNANOELCOR3: case Enums.TYP.SYSTEMMELCOR3: case Enums.TYP.HWMELCOR3: case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.HWLITEELCOR3: case Enums.TYP.SYSTEMPICOELCOR3: case Enums.TYP.HWPICOELCOR3: case Enums.TYP.EXT1: case Enums.TYP.SYSTEMPICODATCOM: case Enums.TYP.HWPICODATCOM: 
                case Enums.TYP.ENCODER_NAMUR: case Enums.TYP.AI_ELCOR3: case Enums.TYP.AO_ELCOR3: case Enums.TYP.SRM: case Enums.TYP.TEPLOTA_4W: case Enums.TYP.TMR:  case Enums.TYP.KOMBICIDLOELGAS:
                case Enums.TYP.EXT2: case Enums.TYP.SYSTEMULTRAPICOELCOR3: case Enums.TYP.HWULTRAPICOELCOR3:
                    //pokus se zadanou hodnotou + zarovnani na vyssi nejblizsi hodnotu

                    if (velicina.Parent != null && !Enums.In(velicina.Parent.Typ, new Enums.TYP[] { Enums.TYP.STATISTIKA, Enums.TYP.VYPOCTY }))
                        periodaSekund = PeriodMeasureAlign(velicina.Parent, periodaSekund);

                    // The period is aligned to the parent first, unless the parent is missing or
                    // is a statistics or calculation object. It is then aligned to the object's
                    // own type, so the stored value satisfies both.
                    periodaSekund = PeriodMeasureAlign(velicina, periodaSekund);

                    // Nothing is written when the aligned value equals the current period, and the
                    // result is still true.
                    if (DejPeriodyMereniDataSekund(velicina) != periodaSekund)
                    {
                        // Pressure, temperature and combined gas sensors need the archive check
                        // before their period may change.
                        if (velicina.Typ == Enums.TYP.TLAKELGAS || velicina.Typ == Enums.TYP.TEPLOTAELGAS ||
                            velicina.Typ == Enums.TYP.TEPLOTA_4W || velicina.Typ == Enums.TYP.KOMBICIDLOELGAS)
                        {
                            // A false result here returns false, so the period is not stored and
                            // PeriodMeasureChange stops when this is the top object.
                            if (!FArUpravPerioduMereni(null, velicina.OwnerTreeNodeStructure, velicina.Parent.OwnerTreeNodeStructure))
                            {
                                return false;
                            }
                        }
                        // Stores the aligned period, which may differ from the requested value.
                        SetPeriodyMereniDataSekund(velicina, periodaSekund);
                        // A counter's derived flow must have the same period as the counter, so
                        // the new value is copied into it.
                        if (velicina is CITACDATA) propisPerioduDoPrutoku((CITACDATA)velicina);  // periodu mereni u odvozeneho prutoku se musi rovnat periode mereni u citace kapacitniho
                    }
                    // True is returned whether or not the period was changed.
                    return true;
                default:
                    break;
            }
            // Reached only for types without a measuring period.
            return false;


        }
    }
}
