#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Obvivo.Comms.Core.DataFabric
{
    partial class PARAM
    {
        /// <summary>
        /// Třída s provozními daty systému, konfiguračními daty systému a objekty
        /// </summary> 
        public partial class TreeStructure
        {
            /// <summary>
            /// Releases the number held by a quantity that is still in the tree. Types that share
            /// one number range are all decremented together, mirroring how the number was
            /// occupied, so the counters of the whole group stay equal.
            /// </summary>
            public void OdmazExistujuceCislo(OBJEKTCISLODATA odmazVelicina)
            {
                Enums.TYP lokalniTyp;

                // A quantity no longer in the tree is skipped, so a second call for the same
                // object cannot decrement the counters again.
                if (ListOfAll(objekt => objekt == odmazVelicina).Count > 0)
                {
                    byte lokalniCislo = odmazVelicina.Cislo; lokalniTyp = odmazVelicina.Typ;

                    switch (lokalniTyp)
                    {
                        case Enums.TYP.ANALOG:
                        case Enums.TYP.ANALOGVYSTUP:
                        case Enums.TYP.ANALOGINT:
                            // The counters are bytes, so decrementing a zero count wraps to 255
                            // instead of stopping at zero.
                            ObsazeniCisel[Enums.TYP.ANALOG][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.ANALOGVYSTUP][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.ANALOGINT][lokalniCislo] -= 1;
                            break;

                        case Enums.TYP.BINSTAV:
                        case Enums.TYP.BINARVYSTUP:
                        case Enums.TYP.BINARINT:
                        case Enums.TYP.CHYBAZARIZENI:
                        case Enums.TYP.SUMAALARMU:
                        case Enums.TYP.SUMAVOLANI:
                        case Enums.TYP.OKNO:
                            ObsazeniCisel[Enums.TYP.BINSTAV][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.BINARVYSTUP][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.BINARINT][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.CHYBAZARIZENI][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.SUMAALARMU][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.SUMAVOLANI][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.OKNO][lokalniCislo] -= 1;
                            break;

                        case Enums.TYP.CITAC:
                        case Enums.TYP.IMPULSVYSTUP:
                        case Enums.TYP.CITACINT:
                        case Enums.TYP.CITACDOUBLE:
                            ObsazeniCisel[Enums.TYP.CITAC][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.IMPULSVYSTUP][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.CITACINT][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.CITACDOUBLE][lokalniCislo] -= 1;
                            break;

                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                            ObsazeniCisel[Enums.TYP.ANALOGSTAT][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.ANALOGTIMESTAT][lokalniCislo] -= 1;
                            break;
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            ObsazeniCisel[Enums.TYP.PRUTOKSTAT][lokalniCislo] -= 1;
                            ObsazeniCisel[Enums.TYP.PRUTOKTIMESTAT][lokalniCislo] -= 1;
                            break;

                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.ANALOGINTDOUBLE:
                        case Enums.TYP.DIAGNOSTIKA:
                        case Enums.TYP.ROVNICE:
                        case Enums.TYP.KONTROLAVSTUPU:
                        case Enums.TYP.KODVSTUPU:
                        case Enums.TYP.TIMER:
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        // Types listed here, and any other type, have a number range of their own,
                        // so only their own counter changes.
                        default:
                            ObsazeniCisel[lokalniTyp][lokalniCislo] -= 1;
                            break;
                    }
                }
            }

            /// <summary>
            /// Rebuilds the number occupancy counts from scratch and returns the first type whose
            /// numbering has a gap or a duplicate, or ZADNY when every type is numbered
            /// consecutively without repeats.
            /// </summary>
            public Enums.TYP ZjistiObsazeniCisel()
            {
                // Every type gets a fresh 256-entry counter array, one entry per possible byte
                // number, so counts left from earlier calls never accumulate.
                foreach (Enums.TYP typ in Enum.GetValues(typeof(Enums.TYP)))
                {
                    ObsazeniCisel[typ] = new byte[256];
                }
                foreach (OBJEKTCISLODATA velicina in ListOfVeliciny())
                {
                    // Only quantities with an archived or instantaneous value, or quantities
                    // flagged as having no value, take part in numbering; the rest never occupy a
                    // number.
                    if (velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu || velicina.Attrib.VelicinyBezHodnoty)
                    {
                        ObsadPoradoveCislo(velicina.Typ, velicina.Cislo);
                    }
                }

                // Scans numbers 0..253 and compares each with the next, so index 254 is read as a
                // neighbour but 255 is never inspected. Returns the first type with a gap followed
                // by a used number, or a number counted more than once.
                for (int cislo = 0; cislo < 254; cislo++)
                {
                    foreach (Enums.TYP typ in Enum.GetValues(typeof(Enums.TYP)))
                    {
                        // && binds tighter than ||, so this reads (free here and used at the next
                        // number) or (used more than once). Example: counts 1,0,1 for numbers 0..2
                        // report a gap at number 1.
                        if (ObsazeniCisel[typ][cislo] == 0 && ObsazeniCisel[typ][cislo + 1] != 0 || ObsazeniCisel[typ][cislo] > 1)
                            return typ;
                    }
                }

                return Enums.TYP.ZADNY;
            }

            /// <summary>
            /// Decides whether a physical input or output index is still usable for the given
            /// quantity type on the given device type. The same terminal counts as taken if any
            /// quantity already uses it, and the device properties say which combinations (binary
            /// with pulse, input with output, analog with digital) the hardware cannot share on one
            /// terminal.
            /// </summary>
            public bool VstupVyhovuje(byte Vstup, Enums.TYP Typ, Enums.TYP TypZarizeni)
            {
                // With no constant parameters loaded, the device is treated as not capable of
                // UltraLite.
                bool UmiUltraLite = ConstParam?.UmiUltraLite ?? false;

                if (Typ == Enums.TYP.ANALOG && Obsazeni.VstupuANALOG[Vstup] != 0)
                {
                    return false;
                }
                else if (Typ == Enums.TYP.BINSTAV && (Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0) || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))
                {
                    return false;
                }
                else if ((Typ == Enums.TYP.CITAC || Typ == Enums.TYP.CITACDOUBLE) && (Obsazeni.VstupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVst && Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))
                {
                    return false;
                }
                else if (Typ == Enums.TYP.PRUTOK && (Obsazeni.VstupuPRUTOK[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVst && Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))
                {
                    return false;
                }
                else if (Typ == Enums.TYP.BINARVYSTUP && (Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0) || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVyst && Obsazeni.VystupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))
                {
                    return false;
                }
                else if (Typ == Enums.TYP.IMPULSVYSTUP && (Obsazeni.VystupuCITAC[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0) || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))
                {
                    return false;
                }
                else if (Typ == Enums.TYP.ANALOGVYSTUP && (Obsazeni.VystupuANALOG[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VstupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0) || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytBinImpVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuBINSTAV[Vstup] != 0 || Constants.DejVlastnostiZarizeni(TypZarizeni, UmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuCITAC[Vstup] != 0))
                {
                    return false;
                }
                else if (Typ == Enums.TYP.RYCHLYARCHIV && Obsazeni.VstupuRYCHLARCH[Vstup] != 0)
                {
                    return false;
                }

                // Types not listed above are never refused here.
                return true;
            }

            /// <summary>
            /// Seznam volných vstupů (výstupů) daného typu k danému objektu
            /// </summary>
            /// <param name="Parent">Objekt, pokud nemá vstup (výstup), pak nemá význam funkce volat</param>
            /// <param name="Typ">Typ vstupu (výstupu)</param>
            public List<byte> SeznamVolnychVstupu(OBJEKTDATA Parent, Enums.TYP Typ)
            {
                VELICINADATA velicina = new VELICINADATA()
                {
                    Typ = Typ,
                    Parent = Parent
                };

                List<byte> volneVstupy = new List<byte>();
                byte VstupOd = velicina.VstupOd;
                byte VstupDo = velicina.VstupDo;

                ZjistiObsazeniVstupu(Parent);
                // When the type has no inputs on this object the list stays empty, and the byte
                // loop never runs with an undefined range.
                if (velicina.VstupPocet > 0)
                {
                    // If VstupDo were 255 the byte counter would wrap to 0 and the loop would
                    // never end.
                    for (byte vstup = VstupOd; vstup <= VstupDo; vstup++)
                    {
                        if (VstupVyhovuje(vstup, Typ, Parent.Typ))
                        {
                            volneVstupy.Add(vstup);
                        }
                    }
                }

                return volneVstupy;
            }

            /// <summary>
            /// Lists every input of the range regardless of occupancy. Example: VstupOd 3 and
            /// VstupPocet 4 give 3, 4, 5, 6.
            /// </summary>
            public List<byte> SeznamVsechVstupu(OBJEKTDATA Parent, Enums.TYP Typ)
            {
                VELICINADATA velicina = new VELICINADATA()
                {
                    Typ = Typ,
                    Parent = Parent
                };

                return Enumerable.Range(velicina.VstupOd, velicina.VstupPocet).Select(cislo => (byte)cislo).ToList();
            }

            /// <summary>
            /// Recomputes the whole free list on every call, including the occupancy pass.
            /// </summary>
            public bool JeVolnyVstup(OBJEKTDATA Parent, Enums.TYP Typ, byte Vstup)
            {
                return SeznamVolnychVstupu(Parent, Typ).Contains(Vstup);
            }

            /// <summary>
            /// Returns the lowest sensor address from 1 to 10 that no device on the given bus uses.
            /// Example: used addresses 1, 2 and 4 give 3. When all ten are taken, First throws
            /// InvalidOperationException.
            /// </summary>
            public byte VolnaAdresaCidla(Enums.ZARIZENIPORT sbernice)
            {
                List<int> sumarizace = new List<int>();

                foreach (ZARIZENIDATA zarizeni in ListOfZarizeni(z => true))
                {
                    if (zarizeni.Bit_PORT == sbernice)
                    {
                        sumarizace.Add(zarizeni.Adresa);
                    }
                }

                return Convert.ToByte(Enumerable.Range(1, 10).Except(sumarizace).First());

            }

            /// <summary>
            /// When several matching devices exist, the version of the last one enumerated wins.
            /// With no matching device the result is 0.
            /// </summary>
            public double Zarizeni_VerFW()
            {
                double VerFW = 0;

                foreach (HWELCOR2DATA zarizeni in ListOfZarizeni(z => z.Typ == Enums.TYP.HWMELCOR2 || z.Typ == Enums.TYP.HWMAXELCOR2 || z.Typ == Enums.TYP.HWDATCOM2 || z.Typ == Enums.TYP.HWNANOELCOR))
                {
                    switch (zarizeni.Typ)
                    {
                        case Enums.TYP.HWMELCOR2:
                        case Enums.TYP.HWMAXELCOR2:
                        case Enums.TYP.HWNANOELCOR:
                            // The module info type differs by device family, so the cast must
                            // match the device type or it throws InvalidCastException.
                            VerFW = ((PARAMMAXIELCOR)zarizeni.ModulInfo).iVerzeSW;
                            break;
                        case Enums.TYP.HWDATCOM2:
                            VerFW = ((PARAMELCOR2)zarizeni.ModulInfo).iVerzeSW;
                            break;
                    }
                }
                return VerFW;
            }

            /// <summary>
            /// True while another quantity of this type may be added. The four listed types are
            /// compared against their own counts; all other types use counts refreshed just before
            /// the comparison.
            /// </summary>
            public bool JePocetVelicinMensiNezMax(Enums.TYP typ)
            {
                switch (typ)
                { 
                    case Enums.TYP.OKNO:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenOken;
                    case Enums.TYP.CHYBAZARIZENI:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenChybZarizeni;
                    case Enums.TYP.SUMAALARMU:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenSumAlarmu;
                    case Enums.TYP.SUMAVOLANI:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenSumVolani;
                    default:
                        ZjistiPoctyVelicin();
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuVelicin[typ];
                }
            }

            /// <summary>
            /// Collects labels of the objects that write into the given output or internal
            /// quantity: equations that are computed, timers, input checks through their alarm or
            /// state bit, and modem control outputs. Quantities of any other type always get an
            /// empty list.
            /// </summary>
            public List<string> ZdrojHodnoty(OBJEKTDATA selectVelicina)
            {
                OBJEKTCISLODATA ocd;
                List<string> Znacky = new List<string>();
                if (Enums.In(selectVelicina.Typ, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE, Enums.TYP.BINARINT, Enums.TYP.BINARVYSTUP, Enums.TYP.CITACINT, Enums.TYP.IMPULSVYSTUP))
                {
                    foreach (OBJEKTCISLODATA velicina in ListOfVeliciny(null))
                    {
                        ocd = velicina;
                        if (ocd.Typ == Enums.TYP.ROVNICE && !((ROVNICEDATA)ocd).Bit_Nepocitat && (EntityFabric)((ROVNICEDATA)ocd).AdresaDatVeliciny.TypCisloObjekt == (EntityFabric)selectVelicina
                            || ocd.Typ == Enums.TYP.TIMER && (EntityFabric)((TIMERDATA)ocd).AdresaVystupu.TypCisloObjekt == (EntityFabric)selectVelicina
                            || ocd.Typ == Enums.TYP.KONTROLAVSTUPU && (EntityFabric)((KONTROLAVSTUPUDATA)ocd).AdresaBituAlarm.TypCisloObjekt == (EntityFabric)selectVelicina || ocd.Typ == Enums.TYP.KONTROLAVSTUPU && (EntityFabric)((KONTROLAVSTUPUDATA)ocd).AdresaBituStav.TypCisloObjekt == (EntityFabric)selectVelicina)
                        {
                            Znacky.Add(ocd.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI));
                        }
                    }
                    // Without ELCOR3 capability there is a single modem configured in system data;
                    // otherwise each modem object is checked on its own.
                    if (!SystemData.Umi_ELCOR3)
                    {
                        // Only an external modem that is actually configured counts as driving the
                        // output bit.
                        if ((EntityFabric)SystemData.AdresaVystBituOvlModemu.TypCisloObjekt == (EntityFabric)selectVelicina && SystemData.TypModemu != Enums.MODEMTYP.ZADNY && !SystemData.Bit0_InterniModem)
                        {
                            Znacky.Add(SystemData.Nazev);
                        }
                    }
                    else
                    {
                        MODEMDATA md;
                        foreach (MODEMDATA modem in ListOfAll(objekt => objekt is MODEMDATA))
                        {
                            md = modem;
                            if (md.TypModemu != Enums.MODEMTYP.ZADNY && !md.Bit_InterniModem && (EntityFabric)md.AdresaVystBituOvlModemu.TypCisloObjekt == (EntityFabric)selectVelicina)
                            {
                                Znacky.Add(md.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI));
                            }
                        }
                    }
                }
                return Znacky;
            }
        }
    }
}
