/*
 * Decides, for one device node and one menu template, whether the template may be offered as the
 * next object to add and which input number it gets, and separately tells whether the current
 * instrument variant has a given device type. TypAsAvailable first reads the free input numbers
 * and the maximum quantity count for the template's type, then sets a default number and a
 * localized name. A switch on the template's menu then sets Enable and, in some cases, a fixed
 * slot number or a changed type. A closing JeVolnyVstup call turns the candidate number into the
 * final one, so the switch only proposes numbers. Both methods read shared state such as
 * SystemData, ConstParam and per-type counters like PocetTypuVelicin, and PristrojMaZarizeni finds
 * the instrument's position in the Pristroj template list and reads a yes/no flag for that
 * position from the SystemyZarizeni table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Fakticky metoda, ktera urci priste jake OBJEKTDATA se muze pridat, jako 'volna sablona'.
            /// podle toho, co uz v systemu je. Pozor - je to trochu komplexni logika ...
            /// </summary>
            private AvailableTyp TypAsAvailable(OBJEKTDATA zarizeni, AvailableTyp avtyp)
            {
                // The list is built for the type the template has on entry. Cases that later
                // change avtyp.Typ (Citac, CitacNahr, CitacTarif, CitacStat, and BinarVystupni on
                // UPS) still test this list, and Citac also extends it with the CITACDOUBLE
                // inputs.
                List<byte> seznamVolnychVstupu = SeznamVolnychVstupu(zarizeni, avtyp.Typ); // ciselniky fyzickych vstupu
                // Read once for the incoming type, like the list above. Most cases compare it with
                // a per-type counter using a strict greater-than, so a maximum of 4 with 4 already
                // recorded disables the entry, while 3 enables it.
                int maximalniPocetVelicinZarizeni = SystemData.MaximalniPocetVelicin(avtyp.Typ); // co to muze celkovy povolit
                /** defaultni nastaveni */
                avtyp.Cislo = seznamVolnychVstupu.Count > 0 ? seznamVolnychVstupu[0] : 0; // tady se pracuje s fyzickym cislem
                // GetString is called with the current Nazev as the key. When it returns null the
                // key text itself stays as the name, so a template with no resource entry still
                // shows its constant text.
                avtyp.Nazev = ResourceString.GetString(avtyp.Nazev) ?? avtyp.Nazev; // direct from constant

                // The generic measured-value case, the free-input cases and all fixed-slot cases
                // from Tlak to IRhlavice start with this flag. None of them is ever enabled on the
                // SYSTEMDATA node or on the five listed types.
                bool isNeSystem =
                    !(zarizeni is SYSTEMDATA) &&
                    !zarizeni.Typ.In(TYP.VYPOCTY, TYP.STATISTIKA, TYP.HWDATCOMRTU, TYP.AO2, TYP.AO_ELCOR3);
                // This flag gates the output cases (VystupniVelicina, AnalogVystupni,
                // BinarVystupni, ImpulsVystupni, NapajeniModemuVystup, DigitalOutputForCL1). It is
                // true for any node whose Attrib.HardwarePristroje is set, whatever its Typ, and
                // for the listed types. AO2 and AO_ELCOR3 fail isNeSystem but pass here, so those
                // nodes can get output entries but none gated by isNeSystem.
                bool isVstupZarizeni = zarizeni.Attrib.HardwarePristroje || zarizeni.Typ.In(TYP.DIO8, TYP.AO2, TYP.ENCODER_HF, TYP.UPS, TYP.AO_ELCOR3, TYP.SRM, TYP.TMR, TYP.EXT2);

                // Menus with no case here leave avtyp.Enable as it arrived. They still pass
                // through the final JeVolnyVstup call below, so their Cislo is re-resolved too.
                switch (avtyp.Menu)
                {
                    case Enums.MENU.Zarizeni:
                    case Enums.MENU.Pridat:
                        // Device templates are enabled only on the SYSTEMDATA node and only while
                        // PocetTypuZarizeni stays below the limit: 16 when SystemData.Umi_ELCOR3
                        // is set, otherwise 25. Example: with Umi_ELCOR3 and 16 devices, 16 > 16
                        // is false and adding is blocked; with 15 it is allowed.
                        avtyp.Enable = (zarizeni is SYSTEMDATA) && ((SystemData.Umi_ELCOR3 ? 16 : 25) > PocetTypuZarizeni);
                        break;

                    /** Mereny údaj (vstupní veličina) */
                    case Enums.MENU.MerenaVelicina:
                        // The generic measured-value entry checks only isNeSystem, with no
                        // free-input or count limit.
                        avtyp.Enable = isNeSystem;
                        break;

                    /** Výstupní veličina */
                    case Enums.MENU.VystupniVelicina:
                        // Likewise, the generic output entry depends only on isVstupZarizeni.
                        avtyp.Enable = isVstupZarizeni;
                        break;

                    /** Vnitřní veličina */
                    case Enums.MENU.InterniVelicina:
                        // InterniVelicina, and Parametrizace below, are offered only on a VYPOCTY
                        // node and have no count limit.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY;
                        break;

                    /** Počítaná veličina */
                    case Enums.MENU.PocitanaVelicina:
                        // Offered on VYPOCTY and on EXT1, ENCODER_HF, ENCODER_NAMUR3 and TMR, the
                        // same five types that CitacKor and PrutokKor start from.
                        avtyp.Enable = zarizeni.Typ.In(TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR);
                        break;

                    /** Statistická veličina */
                    case Enums.MENU.StatistickaVelicina:
                        // Statistics quantities are offered only on the STATISTIKA node, with no
                        // count limit.
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA;
                        break;

                    /** Parametrizace */
                    case Enums.MENU.Parametrizace:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY;
                        break;

                    /** Analog. velicina */
                    case Enums.MENU.Analog:
                        // Besides isNeSystem, analog inputs need a node type outside the five
                        // listed, at least one free input for this type and room under the
                        // maximum. The default Cislo set above, the first free input, is kept as
                        // the candidate.
                        avtyp.Enable = isNeSystem && !zarizeni.Typ.In(
                            TYP.DIO8, TYP.HWELCOR2, TYP.HWDATCOM2, TYP.HWDATCOMAMR2, TYP.HWDATCOMAMR3
                        ) && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Binarni velicina */
                    case Enums.MENU.BinarStavovy:
                        // Same pattern as Analog, but only UPS is excluded. UPS nodes reach
                        // BINSTAV through the BinarVystupni case instead.
                        avtyp.Enable = isNeSystem && zarizeni.Typ != TYP.UPS && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina */
                    case Enums.MENU.Citac:
                        // The inputs free under CITACDOUBLE are appended after those of the
                        // incoming type, so a free input of the original type stays first. Only
                        // when that list was empty does the first CITACDOUBLE input become the
                        // candidate. Example: [] plus [3] gives Cislo 3.
                        seznamVolnychVstupu.AddRange(SeznamVolnychVstupu(zarizeni, TYP.CITACDOUBLE));
                        avtyp.Cislo = seznamVolnychVstupu.Count > 0 ? seznamVolnychVstupu[0] : 0;
                        // From here on, the counter lookup and the final JeVolnyVstup use the type
                        // returned by CitacToDouble, while maximalniPocetVelicinZarizeni was read
                        // for the type passed in.
                        avtyp.Typ = CitacToDouble(avtyp.Typ);
                        avtyp.Enable = isNeSystem && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Prutok - cislo ze systemu */
                    case Enums.MENU.Prutok:
                        // Flow uses the generic free-input and count test and keeps the first free
                        // input as Cislo.
                        avtyp.Enable = isNeSystem && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Tlak */
                    case Enums.MENU.Tlak:
                        // The pressure template uses the device's fixed Tlak slot and falls back
                        // to Tlak2 when Tlak is not in the free list. Example: Tlak 0, Tlak2 1 and
                        // free inputs [1] give Cislo 1. If neither slot is in the list, Cislo
                        // stays Tlak2. Enable comes from JeVolnyVstupDefault, a different check
                        // from the free list used to pick Cislo.
                        avtyp.Cislo = zarizeni.AttribZarizeni.Tlak;  // switch is change .Cislo
                        if (!seznamVolnychVstupu.Contains((byte)avtyp.Cislo))
                            avtyp.Cislo = zarizeni.AttribZarizeni.Tlak2;
                        // isNeSystem applies to both slots: a free Tlak or a free Tlak2 slot
                        // enables the entry only on a device that can carry measured inputs.
                        avtyp.Enable =
                                   isNeSystem && (zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, zarizeni.AttribZarizeni.Tlak)
                                || zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, zarizeni.AttribZarizeni.Tlak2));
                        break;

                    /** Teplota */
                    case Enums.MENU.Teplota:
                        // Same two-slot fallback as for pressure, with Teplota first and Teplota2
                        // second. Here too, Enable comes from JeVolnyVstupDefault, not from the
                        // free list used to pick Cislo.
                        avtyp.Cislo = zarizeni.AttribZarizeni.Teplota; // switch is change .Cislo
                        if (!seznamVolnychVstupu.Contains((byte)avtyp.Cislo))
                            avtyp.Cislo = zarizeni.AttribZarizeni.Teplota2;
                        // As in the pressure case, isNeSystem applies to both the Teplota and
                        // Teplota2 slots.
                        avtyp.Enable =
                                    isNeSystem && (zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, zarizeni.AttribZarizeni.Teplota)
                                || zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, zarizeni.AttribZarizeni.Teplota2));
                        break;

                    /** Barometrický tlak */
                    case Enums.MENU.BarTlak:
                        // The fixed-slot cases between here and IRhlavice, except Current4_20,
                        // follow one pattern: Cislo is set to a fixed slot number from
                        // zarizeni.AttribZarizeni, and the entry is enabled only when
                        // JeVolnyVstupDefault reports that slot free for this type on an
                        // isNeSystem node. Neither the free list nor the count limit is consulted.
                        avtyp.Cislo = zarizeni.AttribZarizeni.BarTlak;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Interní teplota */
                    case Enums.MENU.IntTeplota:
                        // Same fixed-slot pattern; the slot is InterniTeplota.
                        avtyp.Cislo = zarizeni.AttribZarizeni.InterniTeplota;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napětí baterie DATCOM */
                    case Enums.MENU.NapetiBaterie:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapetiBaterie;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Kapacita baterie DATCOM */
                    case Enums.MENU.KapacitaBaterie:
                        avtyp.Cislo = zarizeni.AttribZarizeni.KapacitaBaterie;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napětí napájecího zdroje DATCOM */
                    case Enums.MENU.NapetiNapajeci:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapajeciNapeti;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Proudový vstup 4–20 mA ( + CBM ) */
                    case Enums.MENU.Current4_20:
                        // Because && binds tighter than ||, the bracket is an OR of three device
                        // rules: HWOPTIONMELCOR2 needs input 2 or 3 free; HWOPTION2, AI_ELCOR3 and
                        // EXT2 need any of 0 to 3 free; EXT1 needs 0 or 1 free. Any other type
                        // fails. Example: an EXT1 node whose only free input is 4 is disabled.
                        // Cislo keeps the default first free input.
                        avtyp.Enable =
                            isNeSystem && (
                            zarizeni.Typ == TYP.HWOPTIONMELCOR2 && (seznamVolnychVstupu.Contains(2) || seznamVolnychVstupu.Contains(3)) ||
                            zarizeni.Typ.In(TYP.HWOPTION2, TYP.AI_ELCOR3, TYP.EXT2) &&
                                    (seznamVolnychVstupu.Contains(0) || seznamVolnychVstupu.Contains(1) || seznamVolnychVstupu.Contains(2) || seznamVolnychVstupu.Contains(3)) ||
                                    zarizeni.Typ == TYP.EXT1 && (seznamVolnychVstupu.Contains(0) || seznamVolnychVstupu.Contains(1))
                                ) // v1.4
                            && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** DATOVA velicina od modulu PowerGSM */
                    case Enums.MENU.GSMPower:
                        avtyp.Cislo = zarizeni.AttribZarizeni.GsmSilaSignalu;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napětí baterie modemu */
                    case Enums.MENU.NapetiBaterieModemu:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapetiBaterieModemu;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Kapacita baterie modemu */
                    case Enums.MENU.KapacitaBaterieModemu:
                        avtyp.Cislo = zarizeni.AttribZarizeni.KapacitaBaterieModemu;
                        // Unlike the neighbouring fixed-slot cases, the modem battery capacity
                        // entry is also hidden whenever ConstParam.UmiUltraLite is set.
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo) && !ConstParam.UmiUltraLite;
                        break;

                    /** Napětí akumulátoru PowerGSM */
                    case Enums.MENU.NapetiAkumulatoru:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapetiAkumulatoru;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Kapacita akumulátoru PowerGSM */
                    case Enums.MENU.KapacitaAkumulatoru:
                        avtyp.Cislo = zarizeni.AttribZarizeni.KapacitaAkumulatoru;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napětí nabíječe PowerGSM */
                    case Enums.MENU.NapetiNabijece:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapetiNabijece;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napětí externího napájení */
                    case Enums.MENU.ExterniNapajeni:
                        avtyp.Cislo = zarizeni.AttribZarizeni.ExterniNapajeni;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Vybitý akumulátor */
                    case Enums.MENU.VybityAkumulator:
                        avtyp.Cislo = zarizeni.AttribZarizeni.Akumulator;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Vybitá baterie */
                    case Enums.MENU.Baterie:
                        avtyp.Cislo = zarizeni.AttribZarizeni.Baterie;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Napájení modemu - PowerGSM */
                    case Enums.MENU.NapajeniModemuVstup:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapajeniModemu;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Externí napájení modemu */
                    case Enums.MENU.ExtNapajeniModemuVstup:
                        avtyp.Cislo = zarizeni.AttribZarizeni.ExterniNapajeniModemu;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Odpojení zátěže */
                    case Enums.MENU.Zatez:
                        avtyp.Cislo = zarizeni.AttribZarizeni.ZatezOdpojena;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Probíhající dobíjení */
                    case Enums.MENU.Nabijeni:
                        avtyp.Cislo = zarizeni.AttribZarizeni.Dobijeni;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Otevření víka */
                    case Enums.MENU.OtevreniVika:
                        avtyp.Cislo = zarizeni.AttribZarizeni.OtevreniVika;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Kontakt narušení schránky */
                    case Enums.MENU.KontaktNaruseni:
                        avtyp.Cislo = zarizeni.AttribZarizeni.Naruseni;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Spínač 1 */
                    case Enums.MENU.Spinac1:
                        // Spinac1 and Spinac2 read separate attribute slots, so each is enabled
                        // independently of the other.
                        avtyp.Cislo = zarizeni.AttribZarizeni.Spinac1;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Spínač 2 */
                    case Enums.MENU.Spinac2:
                        avtyp.Cislo = zarizeni.AttribZarizeni.Spinac2;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Přítomnost tlačítka IR hlavice */
                    case Enums.MENU.IRhlavice:
                        avtyp.Cislo = zarizeni.AttribZarizeni.HlavicePrilozena;
                        avtyp.Enable = isNeSystem && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Stisknutí klávesy při zadávání hesla */
                    case Enums.MENU.KodVstupuKeyboard:
                        // Keyboard code inputs are limited to the six listed node types and the
                        // count limit. No free input is required, so the default Cislo, 0 on an
                        // empty list, goes to JeVolnyVstup as is.
                        avtyp.Enable =
                                      isNeSystem
                                   && zarizeni.Typ.In(TYP.DISPLAY, TYP.CTECKAVSTUPU, TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.HWDATCOM2)
                                   && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Kód vstupu Zundi/klíče */
                    case Enums.MENU.KodVstupuIButton:
                        // iButton code inputs use the same rule on a narrower set, DISPLAY and
                        // CTECKAVSTUPU only.
                        avtyp.Enable =
                            isNeSystem
                         && zarizeni.Typ.In(TYP.DISPLAY, TYP.CTECKAVSTUPU)
                         && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Analog. výstup */
                    case Enums.MENU.AnalogVystupni:
                        // All three listed types already satisfy isVstupZarizeni, so for them the
                        // outcome rests on a free input and the count limit.
                        avtyp.Enable =
                            isVstupZarizeni && zarizeni.Typ.In(TYP.AO2, TYP.AO_ELCOR3, TYP.EXT2)
                        && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Binarni výstup */
                    case Enums.MENU.BinarVystupni:
                        // For UPS the type becomes BINSTAV, so UPS modules get BINSTAV through
                        // this menu. The changed Typ also reaches the final JeVolnyVstup, so
                        // Cislo is resolved as a BINSTAV slot.
                        if (zarizeni.Typ == TYP.UPS)
                            avtyp.Typ = TYP.BINSTAV;
                        // The free list and the maximum used here were taken for the incoming
                        // type, while the counter is looked up under the possibly changed type
                        // BINSTAV.
                        avtyp.Enable =
                            isVstupZarizeni
                        && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Impulsní výstup */
                    case Enums.MENU.ImpulsVystupni:
                        avtyp.Enable =
                            isVstupZarizeni
                        && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Napájení modemu - POWER modul */
                    case Enums.MENU.NapajeniModemuVystup:
                        avtyp.Cislo = zarizeni.AttribZarizeni.NapajeniModemuVyst;
                        // The modem supply output takes its fixed slot NapajeniModemuVyst but is
                        // gated by isVstupZarizeni instead of isNeSystem, unlike the fixed input
                        // slots above.
                        avtyp.Enable = isVstupZarizeni && zarizeni.OwnerTreeNodeStructure.JeVolnyVstupDefault(avtyp.Typ, avtyp.Cislo);
                        break;

                    /** Binarni vystup pro CL 1 ... */
                    case Enums.MENU.DigitalOutputForCL1:
                        // Beyond isVstupZarizeni, the node must be in the explicit hardware list.
                        // DIO8 and SRM also appear in isVstupZarizeni's type list; the other
                        // listed types pass that flag only through Attrib.HardwarePristroje.
                        avtyp.Enable = isVstupZarizeni &&
                                            zarizeni.Typ.In(TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2,
                                                        TYP.HWNANOELCOR, TYP.HWPICOELCOR, TYP.HWPICODATCOM,
                                                        TYP.HWOPTIONMELCOR2, TYP.HWOPTION2, TYP.HWDATCOM2, TYP.HWDATCOMK4,
                                                        TYP.DIO8, TYP.HWMELCOR3, TYP.HWLITEELCOR3, TYP.HWNANOELCOR3, TYP.HWPICOELCOR3, TYP.HWULTRAPICOELCOR3, TYP.SRM)
                                       && seznamVolnychVstupu.Count > 0 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Analog. velicina interní */
                    case Enums.MENU.AnalogInterni:
                        // From here through the internal counters and Timer, the entry is offered
                        // only on the VYPOCTY node while the type's counter is below the maximum.
                        // No input number is checked, so Cislo is left to the final JeVolnyVstup.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Analog. velicina interní DOUBLE */
                    case Enums.MENU.AnalogInterniDouble:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Binarni velicina interní */
                    case Enums.MENU.BinarInterni:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina interní */
                    case Enums.MENU.CitacInterni:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Interní Timer */
                    case Enums.MENU.Timer:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina PREP. interní */
                    case Enums.MENU.CitacPrep:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina PREP. NAHR. interní */
                    case Enums.MENU.CitacPrepNahr:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina nahr. interní */
                    case Enums.MENU.CitacNahr:
                        // CitacNahr, CitacTarif and CitacStat convert the type with CitacToDouble
                        // before the limit check. As in the Citac case, the counter consulted is
                        // that of the converted type.
                        avtyp.Typ = CitacToDouble(avtyp.Typ);
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Korekcni citac (objemu nebo hmotnosti u ELCORu) */
                    case Enums.MENU.CitacKor:
                        // By precedence, the node must be one of five types and UmiKorekcniCitac
                        // must be set. Then either a MuzeBytKorekcniCitac flag holds on a VYPOCTY
                        // node of a system without Umi_ELCOR3, or a module flag holds on EXT1 or
                        // on an ENCODER_HF, ENCODER_NAMUR3 or TMR node whose counter for this type
                        // is below 1. The listed small system types are excluded, and the maximum
                        // applies. Example: an ENCODER_HF node that already has one such counter
                        // is refused.
                        avtyp.Enable = zarizeni.Typ.In(TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR)
                                    && ConstParam.UmiKorekcniCitac // Podle duplicitního hlášení k. 001 251.
                            && ((MuzeBytKorekcniCitac1 || MuzeBytKorekcniCitac2) && zarizeni.Typ == TYP.VYPOCTY && !SystemData.Umi_ELCOR3
                                    || (MuzeBytKorekcniCitacModulu1 || MuzeBytKorekcniCitacModulu2)
                                    && (zarizeni.Typ == TYP.EXT1 || zarizeni.Typ.In(TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR) && PocetTypuVelicin[avtyp.Typ] < 1)
                               )
                            && !SystemData.Typ.In(TYP.SYSTEMNANOELCOR, TYP.SYSTEMPICOELCOR,TYP.SYSTEMPICODATCOM,TYP.SYSTEMPICOELCOR3, TYP.SYSTEMULTRAPICOELCOR3, TYP.SYSTEMLITEELCOR3)
                            && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Energie */
                    case Enums.MENU.Energie:
                        // Both energy entries also need ConstParam.UmiEnergie.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && ConstParam.UmiEnergie && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Nahrazovací energie */
                    case Enums.MENU.EnergieNahr:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && ConstParam.UmiEnergie && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina s RozdilovouVelicinou */
                    case Enums.MENU.CitacRozdil:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina prepoctova s RozdilovouVelicinou */
                    case Enums.MENU.CitacPrepRozdil:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina tarifu */
                    case Enums.MENU.CitacTarif:
                        avtyp.Typ = CitacToDouble(avtyp.Typ);
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici velicina prepoctova tarifu */
                    case Enums.MENU.CitacPrepTarif:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Korekční průtok (objemový nebo hmotnostní u ELCORu) */
                    case Enums.MENU.PrutokKor:
                        // Same structure as CitacKor, but without the UmiKorekcniCitac and
                        // Umi_ELCOR3 conditions. The once-only test for encoder and TMR nodes
                        // reads the PRUTOKKOR counter explicitly rather than the counter of
                        // avtyp.Typ.
                        avtyp.Enable = zarizeni.Typ.In(TYP.VYPOCTY, TYP.EXT1, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR)
                              && (
                                  (MuzeBytKorekcniPrutok1 || MuzeBytKorekcniPrutok2) && zarizeni.Typ == TYP.VYPOCTY
                                  || (MuzeBytKorekcniPrutokModulu1 || MuzeBytKorekcniPrutokModulu2)
                                      && (zarizeni.Typ == TYP.EXT1 || zarizeni.Typ.In(TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.TMR) && PocetTypuVelicin[TYP.PRUTOKKOR] < 1)
                                 )
                            && !SystemData.Typ.In(TYP.SYSTEMNANOELCOR, TYP.SYSTEMPICOELCOR, TYP.SYSTEMPICODATCOM,TYP.SYSTEMPICOELCOR3, TYP.SYSTEMULTRAPICOELCOR3, TYP.SYSTEMLITEELCOR3)
                            && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Prepoctovy prutok ELCORu */
                    case Enums.MENU.PrutokPrep:
                    // Both flow variants share one rule: a VYPOCTY node and room under the
                    // maximum.
                    case Enums.MENU.PrutokPrepUNI:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Koeficient 1/K ELCORu */
                    case Enums.MENU.KoefPrep:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Nahradni kompresibilita */
                    case Enums.MENU.Kompres:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Kompresibilita ze ZP */
                    case Enums.MENU.KompresZ:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Kompresibilita z ZB */
                    case Enums.MENU.KompresZb:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Vypocteny vyhrevne cislo vysvetleno v TYPSTRUKTUR */
                    case Enums.MENU.Vyhrevnost:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Hustota */
                    case Enums.MENU.Hustota:
                        // Density additionally needs ConstParam.UmiHustotaAndMath.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ] && ConstParam.UmiHustotaAndMath;
                        break;

                    /** Binarni velicina interní - Chyba zarizeni */
                    case Enums.MENU.ChybaZarizeni:
                        // This case and the next two compare the maximum with dedicated counters
                        // (PocetTypuJenChybZarizeni, PocetTypuJenSumAlarmu, PocetTypuJenSumVolani)
                        // instead of PocetTypuVelicin for the type, so each is limited by its own
                        // count.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuJenChybZarizeni;
                        break;

                    /** Binarni velicina interní - suma alarmu */
                    case Enums.MENU.SumaAlarmu:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuJenSumAlarmu;
                        break;

                    /** Binarni velicina interní - suma volani */
                    case Enums.MENU.SumaVolani:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuJenSumVolani;
                        break;

                    /** Diagnostika */
                    case Enums.MENU.Diagnostika:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Limit */
                    case Enums.MENU.Setpoint:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Kontrola vstupu */
                    case Enums.MENU.KontrolaVstupu:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Rovnice DOUBLE */
                    case Enums.MENU.Rovnice:
                        // Like InterniVelicina and Parametrizace, equations need only a VYPOCTY
                        // node, with no count limit.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY;
                        break;

                    /** Okno */
                    case Enums.MENU.Okno:
                        // Windows use their own counter, PocetTypuJenOken, while OknoTarif below
                        // uses the per-type counter.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuJenOken;
                        break;

                    /** Okno tarif */
                    case Enums.MENU.OknoTarif:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Analog. statistická velicina */
                    case Enums.MENU.AnalogStat:
                        // The statistics cases from here check only for a STATISTIKA node and the
                        // per-type limit; CitacStat converts the type first.
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici statistická velicina */
                    case Enums.MENU.CitacStat:
                        avtyp.Typ = CitacToDouble(avtyp.Typ);
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Citajici statistická velicina PREP. */
                    case Enums.MENU.CitacPrepStat:
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    case Enums.MENU.PrutokStat:
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** statistika rychlyArchiv pouze pro DAT */
                    case Enums.MENU.RychlyArchiv:
                        // The fast archive is offered on STATISTIKA nodes only when the system
                        // type is SYSTEMDATCOM2 or the software type is TypSW_miniDATCOM, and only
                        // while there is room under the maximum.
                        avtyp.Enable = zarizeni.Typ == TYP.STATISTIKA
                        && (SystemData.Typ == TYP.SYSTEMDATCOM2 || ConstParam.TypSW == TYPSW.TypSW_miniDATCOM)
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Modbus master */
                    case Enums.MENU.MapaModbus:
                        // The Modbus map needs room under the same maximum both for its own type
                        // and for MODBUSMAPA.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ]
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[TYP.MODBUSMAPA];
                        break;

                    /** Rychlá tlačítka */
                    case Enums.MENU.QuickButtonMapa:
                        // The map, client and SMS entries from here follow the
                        // VYPOCTY-plus-maximum rule with one ConstParam feature flag each;
                        // DLMSServer has no flag.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiZakaznickeKlavObraz
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Odesílání rozšířené */
                    case Enums.MENU.VolaniMapa:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiOdesilaniRozsirene
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** FTP klient */
                    case Enums.MENU.FTPklient:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiFTPklient
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** HTTP klient */
                    case Enums.MENU.HTTPklient:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiHTTPklient
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Cyvaza klient */
                    case Enums.MENU.CyvazaKlient:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiCyvazaKlient
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** DSfG klient */
                    case Enums.MENU.DSFGKlient:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiProtokolDSfG
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** DLMS server */
                    case Enums.MENU.DLMSServer:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** SMS CTR */
                    case Enums.MENU.SMSCTR:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiSMSCTRaSMSTXT
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** SMS TXT */
                    case Enums.MENU.SMSTXT:
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiSMSCTRaSMSTXT
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Synchronizace casu */
                    case Enums.MENU.SynchrCasu:
                        // Time synchronisation is gated by the same UmiSMSCTRaSMSTXT flag as the
                        // two SMS entries.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY
                        && ConstParam.UmiSMSCTRaSMSTXT
                        && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;

                    /** Nastaveni dial-upu modemu */
                    case Enums.MENU.Modem:
                        // The modem entry depends on SystemData.Attrib.JeSystemElcor3, a property
                        // of the system as a whole rather than of this node.
                        avtyp.Enable = zarizeni.Typ == TYP.VYPOCTY && SystemData.Attrib.JeSystemElcor3 && maximalniPocetVelicinZarizeni > PocetTypuVelicin[avtyp.Typ];
                        break;
                }
                // Every path, including menus without a case, ends here. JeVolnyVstup gets the
                // final type and the candidate number, and its result becomes Cislo, so numbers
                // set in the switch are proposals, not the stored value.
                avtyp.Cislo = zarizeni.OwnerTreeNodeStructure.JeVolnyVstup(avtyp.Typ, avtyp.Cislo);
                // Enable, Typ, Nazev and Cislo set above are all carried in the returned value.
                return avtyp;
            }


            /// <summary>
            /// Maps the current instrument, identified by SystemData.Typ together with
            /// ConstParam.VariantaPristroje, to its position in the Pristroj template list. It then
            /// answers whether SystemyZarizeni marks TypZarizeni as present at that position.
            /// </summary>
            public bool PristrojMaZarizeni(Enums.TYP TypZarizeni)
            {
                // UNDEFINED entries are dropped first, so the index used below is the position
                // among defined entries only, and that position is what selects the element in the
                // SystemyZarizeni rows.
                var availableTypy = Constants.VelicinyAvailable[Enums.MENU.Pristroj]
                    .Where(t => t.Typ != Enums.TYP.UNDEFINED)
                    .ToList();
                // The loop stops at the shorter of the filtered list and the VYPOCTY row of
                // SystemyZarizeni, so entries beyond that row's length are never matched.
                for (int index = 0; index < availableTypy.Count && index < Constants.SystemyZarizeni[Enums.TYP.VYPOCTY].Length; ++index)
                {
                    var typ = availableTypy[index].Typ;
                    // A match needs both the system type and the variant number, and the first
                    // match decides. When SystemData or ConstParam is null, the lifted comparison
                    // with null is false, so nothing matches. Example: if the instrument is the
                    // third defined entry, element 2 of TypZarizeni's row is read, and 1 gives
                    // true while any other byte gives false.
                    if (typ == this.SystemData?.Typ && availableTypy[index].Cislo == (int?)this.ConstParam?.VariantaPristroje)
                        return Constants.SystemyZarizeni[TypZarizeni][index] == (byte)1;
                }
                // No matching entry, including the null cases above, counts as the device type
                // being absent.
                return false;
            }
        }
    }
}
