/*
 * Fills in one menu entry (AvailableTyp) for a tree object: the number it would be added under
 * (Cislo), its display name (Nazev), sometimes a changed Typ, and whether it can be picked
 * (Enable). It first gathers per-call facts: the free input numbers for the entry's type, the
 * per-type limit from SystemData, and two object-level flags, Merena and Vystupni. A switch on
 * polozka.Menu then builds Enable from the object's TYP, ConstParam feature flags and counters
 * held on TreeStructure (PocetTypuVelicin, PocetTypuZarizeni, the MuzeBytKorekci* flags). Those
 * counters are read as they stand, so they must be up to date before this is called. A final
 * JeVolnyVstup call settles Cislo against the entry's final type.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    using static Enums;

    public partial class PARAM
    {
        public partial class TreeStructure
        {
            private AvailableTyp UrciDostupnyTyp(PARAM.OBJEKTDATA objekt, AvailableTyp polozka)
            {
                // Dostupne holds the free input numbers for the type passed in. Most hardware
                // cases need at least one entry here before they enable, and its first element is
                // the default number.
                List<byte> Dostupne = SeznamVolnychVstupu(objekt, polozka.Typ);
                // The limit is looked up once, for the type as passed in. Cases that later change
                // polozka.Typ (Citac, CitacNahr, CitacTarif, CitacStat and BinarVystupni on UPS)
                // compare this same limit against the count of the new type.
                int MaximalniPocetVelicin = SystemData.MaximalniPocetVelicin(polozka.Typ);
                // Example: Dostupne = [3, 5] gives Cislo 3. An empty list gives 0 whether or not 0
                // is free, and the JeVolnyVstup call after the switch settles the number.
                polozka.Cislo = ((Dostupne.Count > 0) ? Dostupne[0] : (byte)0);
                // Nazev is first treated as a resource key. When the lookup returns null, the key
                // itself stays as the name.
                polozka.Nazev = ResourceString.GetString(polozka.Nazev) ?? polozka.Nazev;
                // Merena is false for any SYSTEMDATA object and for the five listed types,
                // whatever their attributes. It is the common gate for the input-style menus
                // below.
                bool Merena = (objekt is SYSTEMDATA) == false && !objekt.Typ.In(TYP.VYPOCTY, TYP.STATISTIKA, TYP.HWDATCOMRTU, TYP.AO2, TYP.AO_ELCOR3);
                // Vystupni does not look at SYSTEMDATA. Either the hardware attribute or
                // membership in the listed types makes it true, and it gates the output menus.
                bool Vystupni = objekt.Attrib.HardwarePristroje || objekt.Typ.In(TYP.DIO8, TYP.AO2, TYP.ENCODER_HF, TYP.UPS, TYP.AO_ELCOR3, TYP.SRM, TYP.TMR, TYP.EXT2);
                // A menu not listed below (the default branch) and Odstranit leave Enable exactly
                // as the caller set it. Only Cislo and Nazev are still updated for them.
                switch (polozka.Menu)
                {
                    case MENU.Zarizeni:
                    case MENU.Pridat:
                        // Only a SYSTEMDATA object can enable these. Example: with Umi_ELCOR3 the
                        // cap is 16, so PocetTypuZarizeni 15 enables and 16 disables. Without it
                        // the cap is 25.
                        polozka.Enable = objekt is SYSTEMDATA && (SystemData.Umi_ELCOR3 ? 16 : 25) > PocetTypuZarizeni;
                        break;
                    case MENU.Odstranit:
                        break;
                    case MENU.MerenaVelicina:
                        polozka.Enable = Merena;
                        break;
                    case MENU.VystupniVelicina:
                        polozka.Enable = Vystupni;
                        break;
                    case MENU.InterniVelicina:
                        // No limit or free-input check applies here, only the object type.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY;
                        break;
                    case MENU.PocitanaVelicina:
                        polozka.Enable = objekt.Typ.In(
                            TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR
                            );
                        break;
                    case MENU.StatistickaVelicina:
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA;
                        break;
                    case MENU.Parametrizace:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY;
                        break;
                    case MENU.Analog:
                        // Example: Merena true, type not excluded, Dostupne = [2], limit 8 and
                        // count 7 gives true. A count of 8, or an empty Dostupne, gives false.
                        polozka.Enable = Merena && !objekt.Typ.In(TYP.DIO8, TYP.HWELCOR2, TYP.HWDATCOM2, TYP.HWDATCOMAMR2, TYP.HWDATCOMAMR3)
                                                          && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.BinarStavovy:
                        // Same test as Analog, except that only UPS objects are excluded.
                        polozka.Enable = Merena && objekt.Typ != TYP.UPS &&
                                                          Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Citac:
                        // Free numbers of CITACDOUBLE are appended to those of the entry's own
                        // type, so the default number may now come from the CITACDOUBLE list when
                        // the own list is empty. Cislo is then recomputed from the merged list,
                        // and the count check uses the type after CitacToDouble.
                        Dostupne.AddRange(SeznamVolnychVstupu(objekt, TYP.CITACDOUBLE));
                        polozka.Cislo = ((Dostupne.Count > 0) ? Dostupne[0] : (byte)0);
                        polozka.Typ = CitacToDouble(polozka.Typ);
                        polozka.Enable = Merena && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Prutok:
                        polozka.Enable = Merena && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Tlak:
                        // The default comes from the device attributes, not from Dostupne.
                        // Example: Dostupne = [4], Tlak = 4 gives Cislo 4; with Tlak = 1 it falls
                        // back to Tlak2, which is not checked against Dostupne.
                        polozka.Cislo = objekt.AttribZarizeni.Tlak;
                        if (!Dostupne.Contains((byte)polozka.Cislo))
                        {
                            polozka.Cislo = objekt.AttribZarizeni.Tlak2;
                        }
                        // Enable tests both attribute numbers independently of which one was
                        // chosen for Cislo. Either one being free is enough, and no count limit
                        // applies.
                        polozka.Enable = Merena && ((objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, objekt.AttribZarizeni.Tlak)) || (objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, objekt.AttribZarizeni.Tlak2)));
                        break;
                    case MENU.Teplota:
                        polozka.Cislo = objekt.AttribZarizeni.Teplota;
                        // Same fallback as Tlak: Teplota when it is in Dostupne, otherwise
                        // Teplota2.
                        if (!Dostupne.Contains((byte)polozka.Cislo))
                        {
                            polozka.Cislo = objekt.AttribZarizeni.Teplota2;
                        }
                        polozka.Enable = Merena && ((objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, objekt.AttribZarizeni.Teplota)) || (objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, objekt.AttribZarizeni.Teplota2)));
                        break;
                    case MENU.BarTlak:
                        // From here the single-input cases follow one pattern: Cislo is a fixed
                        // number from AttribZarizeni, and Enable needs Merena plus that exact
                        // number being free by JeVolnyVstupDefault. Dostupne and the count limit
                        // are not consulted.
                        polozka.Cislo = objekt.AttribZarizeni.BarTlak;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.IntTeplota:
                        polozka.Cislo = objekt.AttribZarizeni.InterniTeplota;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.NapetiBaterie:
                        polozka.Cislo = objekt.AttribZarizeni.NapetiBaterie;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.KapacitaBaterie:
                        polozka.Cislo = objekt.AttribZarizeni.KapacitaBaterie;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.NapetiNapajeci:
                        polozka.Cislo = objekt.AttribZarizeni.NapajeciNapeti;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Current4_20:
                        // Only five object types can enable this, each with its own accepted input
                        // numbers. Example: EXT1 with Dostupne = [2, 3] gives false, because only
                        // 0 or 1 count for it, while HWOPTION2 with the same list gives true.
                        // Cislo is not set here and stays the first free number.
                        polozka.Enable = Merena &&
                        (
                            (objekt.Typ == TYP.HWOPTIONMELCOR2 && (Dostupne.Contains(2) || Dostupne.Contains(3)))
                            || (objekt.Typ == TYP.HWOPTION2 && (Dostupne.Contains(0) || Dostupne.Contains(1) || Dostupne.Contains(2) || Dostupne.Contains(3)))
                            || (objekt.Typ == TYP.AI_ELCOR3 && (Dostupne.Contains(0) || Dostupne.Contains(1) || Dostupne.Contains(2) || Dostupne.Contains(3)))
                            || (objekt.Typ == TYP.EXT2 && (Dostupne.Contains(0) || Dostupne.Contains(1) || Dostupne.Contains(2) || Dostupne.Contains(3)))
                            || (objekt.Typ == TYP.EXT1 && (Dostupne.Contains(0) || Dostupne.Contains(1)))
                        ) && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.GSMPower:
                        polozka.Cislo = objekt.AttribZarizeni.GsmSilaSignalu;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.NapetiBaterieModemu:
                        polozka.Cislo = objekt.AttribZarizeni.NapetiBaterieModemu;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.KapacitaBaterieModemu:
                        polozka.Cislo = objekt.AttribZarizeni.KapacitaBaterieModemu;
                        // Unlike the other fixed-input cases, this one is also disabled when
                        // ConstParam.UmiUltraLite is set.
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo) && ConstParam.UmiUltraLite == false;
                        break;
                    case MENU.NapetiAkumulatoru:
                        polozka.Cislo = objekt.AttribZarizeni.NapetiAkumulatoru;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.KapacitaAkumulatoru:
                        polozka.Cislo = objekt.AttribZarizeni.KapacitaAkumulatoru;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.NapetiNabijece:
                        polozka.Cislo = objekt.AttribZarizeni.NapetiNabijece;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.ExterniNapajeni:
                        polozka.Cislo = objekt.AttribZarizeni.ExterniNapajeni;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.VybityAkumulator:
                        polozka.Cislo = objekt.AttribZarizeni.Akumulator;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Baterie:
                        polozka.Cislo = objekt.AttribZarizeni.Baterie;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.NapajeniModemuVstup:
                        polozka.Cislo = objekt.AttribZarizeni.NapajeniModemu;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.ExtNapajeniModemuVstup:
                        polozka.Cislo = objekt.AttribZarizeni.ExterniNapajeniModemu;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Zatez:
                        polozka.Cislo = objekt.AttribZarizeni.ZatezOdpojena;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Nabijeni:
                        polozka.Cislo = objekt.AttribZarizeni.Dobijeni;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.OtevreniVika:
                        polozka.Cislo = objekt.AttribZarizeni.OtevreniVika;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.KontaktNaruseni:
                        polozka.Cislo = objekt.AttribZarizeni.Naruseni;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Spinac1:
                        polozka.Cislo = objekt.AttribZarizeni.Spinac1;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.Spinac2:
                        polozka.Cislo = objekt.AttribZarizeni.Spinac2;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.IRhlavice:
                        polozka.Cislo = objekt.AttribZarizeni.HlavicePrilozena;
                        polozka.Enable = Merena && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.KodVstupuKeyboard:
                        // The keyboard variant accepts six object types, while the iButton variant
                        // below accepts only DISPLAY and CTECKAVSTUPU.
                        polozka.Enable = Merena
                        && objekt.Typ.In(TYP.DISPLAY, TYP.CTECKAVSTUPU, TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.HWDATCOM2)
                        && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.KodVstupuIButton:
                        polozka.Enable = Merena
                        && objekt.Typ.In(TYP.DISPLAY, TYP.CTECKAVSTUPU)
                        && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.AnalogVystupni:
                        // Output counterpart of Analog: gated by Vystupni instead of Merena, and
                        // restricted to AO2, AO_ELCOR3 and EXT2.
                        polozka.Enable = Vystupni
                        && objekt.Typ.In(TYP.AO2, TYP.AO_ELCOR3, TYP.EXT2)
                        && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.BinarVystupni:
                        // On a UPS the entry is retyped to BINSTAV, so UPS modules get BINSTAV
                        // through this menu. Only the limit check and the final JeVolnyVstup
                        // call see the new type.
                        if (objekt.Typ == TYP.UPS)
                        {
                            polozka.Typ = TYP.BINSTAV;
                        }
                        polozka.Enable = Vystupni
                        && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.ImpulsVystupni:
                        // Any Vystupni object qualifies, given a free number and room under the
                        // limit.
                        polozka.Enable = Vystupni
                        && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.NapajeniModemuVystup:
                        polozka.Cislo = objekt.AttribZarizeni.NapajeniModemuVyst;
                        // Fixed-number pattern again, but gated by Vystupni rather than Merena.
                        polozka.Enable = Vystupni && objekt.OwnerTreeNodeStructure.JeVolnyVstupDefault(polozka.Typ, polozka.Cislo);
                        break;
                    case MENU.DigitalOutputForCL1:
                        // Besides Vystupni, the object type must be one of the listed hardware
                        // types, there must be a free number, and the count must be under the
                        // limit.
                        polozka.Enable = Vystupni
                        && objekt.Typ.In(TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.HWNANOELCOR, TYP.HWPICOELCOR, TYP.HWPICODATCOM, TYP.HWOPTIONMELCOR2,
                        TYP.HWOPTION2, TYP.HWDATCOM2, TYP.HWDATCOMK4, TYP.DIO8, TYP.HWMELCOR3, TYP.HWLITEELCOR3, TYP.HWNANOELCOR3, TYP.HWPICOELCOR3, TYP.HWULTRAPICOELCOR3, TYP.SRM)
                        && Dostupne.Count > 0 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.AnalogInterni:
                        // The internal entries from here on are tied to VYPOCTY objects and the
                        // count limit only. They do not check Dostupne.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.AnalogInterniDouble:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.BinarInterni:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacInterni:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Timer:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacPrep:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacPrepNahr:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacNahr:
                        // The type is converted before the count lookup, so the limit is compared
                        // with the CitacToDouble type's count.
                        polozka.Typ = CitacToDouble(polozka.Typ);
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacKor:
                        // && binds tighter than ||, so there are two branches. For VYPOCTY:
                        // MuzeBytKorekcniCitac1 or 2, and no Umi_ELCOR3. For modules:
                        // MuzeBytKorekcniCitacModulu1 or 2, with EXT1 always allowed and
                        // ENCODER_HF, ENCODER_NAMUR3 or TMR allowed only while no entry of this
                        // type exists. Example: a TMR with one existing entry has count 1 and is
                        // disabled.
                        polozka.Enable = objekt.Typ.In(
                            TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR)
                        && ConstParam.UmiKorekcniCitac
                        && ((MuzeBytKorekcniCitac1 || MuzeBytKorekcniCitac2) && (objekt.Typ == TYP.VYPOCTY) && (!SystemData.Umi_ELCOR3) ||
                            (MuzeBytKorekcniCitacModulu1 || MuzeBytKorekcniCitacModulu2) && (objekt.Typ == TYP.EXT1 || objekt.Typ.In(TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR) && PocetTypuVelicin[polozka.Typ] < 1))
                        && !SystemData.Typ.In(
                            TYP.SYSTEMNANOELCOR, TYP.SYSTEMPICOELCOR, TYP.SYSTEMPICODATCOM, TYP.SYSTEMPICOELCOR3, TYP.SYSTEMULTRAPICOELCOR3, TYP.SYSTEMLITEELCOR3)
                        && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Energie:
                        // Energie and EnergieNahr additionally need ConstParam.UmiEnergie.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiEnergie && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.EnergieNahr:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiEnergie && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacRozdil:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacPrepRozdil:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacTarif:
                        polozka.Typ = CitacToDouble(polozka.Typ);
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacPrepTarif:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.PrutokKor:
                        // Same shape as CitacKor, with three differences: no feature flag is
                        // needed, the VYPOCTY branch ignores Umi_ELCOR3, and the "none yet" test
                        // reads the PRUTOKKOR count explicitly rather than polozka.Typ.
                        polozka.Enable = objekt.Typ.In(
                            TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR)
                        && ((MuzeBytKorekcniPrutok1 || MuzeBytKorekcniPrutok2) && (objekt.Typ == TYP.VYPOCTY) ||
                            (MuzeBytKorekcniPrutokModulu1 || MuzeBytKorekcniPrutokModulu2) && (objekt.Typ == TYP.EXT1 || objekt.Typ.In(TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR) && PocetTypuVelicin[TYP.PRUTOKKOR] < 1))
                        && !SystemData.Typ.In(
                            TYP.SYSTEMNANOELCOR, TYP.SYSTEMPICOELCOR, TYP.SYSTEMPICODATCOM, TYP.SYSTEMPICOELCOR3, TYP.SYSTEMULTRAPICOELCOR3, TYP.SYSTEMLITEELCOR3)
                        && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.PrutokPrep:
                    case MENU.PrutokPrepUNI:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.KoefPrep:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Kompres:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.KompresZ:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.KompresZb:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Vyhrevnost:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Hustota:
                        // Hustota is the only computation entry that also needs
                        // ConstParam.UmiHustotaAndMath.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ] && ConstParam.UmiHustotaAndMath;
                        break;
                    case MENU.ChybaZarizeni:
                        // ChybaZarizeni, SumaAlarmu, SumaVolani and Okno compare the limit against
                        // dedicated counters instead of PocetTypuVelicin.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuJenChybZarizeni;
                        break;
                    case MENU.SumaAlarmu:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuJenSumAlarmu;
                        break;
                    case MENU.SumaVolani:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuJenSumVolani;
                        break;
                    case MENU.Diagnostika:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Setpoint:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.KontrolaVstupu:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Rovnice:
                        // Rovnice has no limit at all; a VYPOCTY object is enough.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY;
                        break;
                    case MENU.Okno:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuJenOken;
                        break;
                    case MENU.OknoTarif:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.AnalogStat:
                        // Statistics entries require a STATISTIKA object and room under the limit.
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacStat:
                        // As with Citac, the counter type is converted before the count lookup.
                        polozka.Typ = CitacToDouble(polozka.Typ);
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CitacPrepStat:
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.PrutokStat:
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.RychlyArchiv:
                        // Besides STATISTIKA, the system must be SYSTEMDATCOM2 or the software
                        // type miniDATCOM.
                        polozka.Enable = objekt.Typ == TYP.STATISTIKA && (SystemData.Typ == TYP.SYSTEMDATCOM2 || ConstParam.TypSW == TYPSW.TypSW_miniDATCOM) && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.MapaModbus:
                        // Both the entry's own count and the MODBUSMAPA count must be under the
                        // same limit.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ] && MaximalniPocetVelicin > PocetTypuVelicin[TYP.MODBUSMAPA];
                        break;
                    case MENU.QuickButtonMapa:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiZakaznickeKlavObraz && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.VolaniMapa:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiOdesilaniRozsirene && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.FTPklient:
                        // Each client or server entry here is gated by its own ConstParam flag,
                        // except DLMSServer, which needs none.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiFTPklient && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.HTTPklient:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiHTTPklient && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.CyvazaKlient:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiCyvazaKlient && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.DSFGKlient:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiProtokolDSfG && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.DLMSServer:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.SMSCTR:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiSMSCTRaSMSTXT && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.SMSTXT:
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiSMSCTRaSMSTXT && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.SynchrCasu:
                        // SynchrCasu is gated by the same flag as SMSCTR and SMSTXT.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && ConstParam.UmiSMSCTRaSMSTXT && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    case MENU.Modem:
                        // Modem depends on the system being ELCOR3 by its attribute, not on a
                        // ConstParam flag.
                        polozka.Enable = objekt.Typ == TYP.VYPOCTY && SystemData.Attrib.JeSystemElcor3 && MaximalniPocetVelicin > PocetTypuVelicin[polozka.Typ];
                        break;
                    default:
                        break;
                }
                // Runs for every menu, including disabled entries and those left untouched by the
                // switch. It takes the type as it stands after any CitacToDouble or BINSTAV change, so
                // the proposed number is always settled against the final type, not the one passed
                // in.
                polozka.Cislo = objekt.OwnerTreeNodeStructure.JeVolnyVstup(polozka.Typ, polozka.Cislo);
                // The returned entry carries the updated Cislo, Nazev and Enable, and the changed
                // Typ where a case converted it.
                return polozka;
            }
        }
    }
}
