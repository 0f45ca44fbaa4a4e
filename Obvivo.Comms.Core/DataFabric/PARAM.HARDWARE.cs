/*
 * Sizes archive memory in pages, reports which archive types exist, and allocates and checks order
 * numbers and physical input or output terminals for the configured quantities and devices in the
 * tree. ObsazeniCisel keeps, per TYP, a count for each of 256 numbers. ZjistiObsazeniCisel
 * rebuilds it from scratch, and ObsadPoradoveCislo and OdmazExistujuceCislo then adjust it one
 * number at a time, marking every type of a shared number group together. VstupVyhovuje reads the
 * Obsazeni terminal arrays, which SeznamVolnychVstupu refreshes through ZjistiObsazeniVstupu
 * before it tests each terminal. Device limits come from SystemData, ConstParam and
 * Constants.DejVlastnostiZarizeni.
 */
#pragma warning disable CS8618
#pragma warning disable CS0169
#pragma warning disable CS0414
#pragma warning disable CS0108
#pragma warning disable CS0109
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS8073
#pragma warning disable CS8321
using System;
using System.Collections.Generic;
using System.Linq;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {

            /// <summary>
            /// Returns the total page count for all archives. Each archive's byte size is its
            /// record count times (record length + 10, + 2 more when UmiArchivyCRC is set), rounded
            /// up to whole pages of DelkaStr bytes. One page is added per archive when
            /// lConstParam.Umi_ELCOR3 is set. The per-archive results are summed at the end.
            /// </summary>
            public double ZjistiDelkaArchivniStranky(PARAM.SYSTEMDATAKONST lConstParam)
            {
                double DelkaPotr;
                // Holds one page count per archive key so each block can be set or added to
                // independently before the final sum; the keys are all distinct, so Add never
                // meets a duplicate.
                var lArchivniStranka = new Dictionary<string, double>() { };

                // Page size falls back to 256 bytes when the loader type is unknown.
                var DelkaStr = 256;

                string strKlic;

                // One ArchivHuku block is reserved per RYCHLYARCHIV item, so this count drives the
                // loop near the end.
                var PocetRychlyArch = ListOfAll(t => t.Typ == TYP.RYCHLYARCHIV).Count();

                if (lConstParam.TypLOADER != TypLoadru.TypLoadru_Unknown)
                {
                    // The page length is looked up in a table indexed by the loader enum's integer
                    // value.
                    DelkaStr = Constants.DelkaStrankyArchivu[(int)lConstParam.TypLOADER];
                }

                var strhParam = StrktParametru.OperaceSBinarnimArchivem;

                //Rychlé archivy
                lArchivniStranka.Add("RychlyArchiv", 0);
                if ((strhParam.DelkaByteBinaruSetpointuVBin + strhParam.DelkaByteChybVBin + strhParam.DelkaByteKoduVstupu) > 0)
                {
                    // The "RychlyArchiv" entry is sized from the binary-archive byte lengths at a
                    // fixed 2000 records, each carrying the three byte fields plus 10 bytes, plus
                    // 2 CRC bytes when the device stores CRCs.
                    DelkaPotr = 2000 * (strhParam.DelkaByteBinaruSetpointuVBin + strhParam.DelkaByteChybVBin + strhParam.DelkaByteKoduVstupu + 10 + (lConstParam.UmiArchivyCRC == true ? 2 : 0));
                    // Integer-style ceiling division into pages. Example: 2000 * 12 = 24000 bytes
                    // on 256-byte pages gives (24000 + 255) / 256 = 94.7, truncated to 94 whole
                    // pages.
                    DelkaPotr = Math.Floor((DelkaPotr + (DelkaStr - 1)) / DelkaStr);
                    // ELCOR3 devices need one extra page on top of the data pages.
                    if (lConstParam.Umi_ELCOR3 == true)
                    {
                        DelkaPotr += 1;
                    }
                    lArchivniStranka["RychlyArchiv"] = DelkaPotr;
                }
                else
                {
                    // When the binary record is empty, nothing is stored, but an ELCOR3 device
                    // still reserves 2 pages; otherwise 0.
                    lArchivniStranka["RychlyArchiv"] = 0 + 2 * (lConstParam.Umi_ELCOR3 == true ? 1 : 0);
                }

                //Denni archiv
                strKlic = "DenniArchiv";
                lArchivniStranka.Add(strKlic, 0);
                if (SystemData.DelkaZaznamuArchivuDen > 0)
                {
                    // The choice between a fixed 3 + 3 = 6 pages and the computed size depends on
                    // SystemData.Umi_ELCOR3, while the extra page and the empty-case pages below
                    // depend on lConstParam.Umi_ELCOR3.
                    if (SystemData.Umi_ELCOR3)
                        lArchivniStranka[strKlic] += 3 + 3;
                    else
                    {
                        // Example: 100 records of 40 bytes with CRC give 100 * 52 = 5200 bytes; on
                        // 256-byte pages that is (5200 + 255) / 256 = 21.3, floored to 21 pages.
                        DelkaPotr = SystemData.PocetZaznamuArchivuDen * (SystemData.DelkaZaznamuArchivuDen + 10 + (lConstParam.UmiArchivyCRC == true ? 2 : 0));
                        DelkaPotr = Math.Floor((DelkaPotr + (DelkaStr - 1)) / DelkaStr);
                        if (lConstParam.Umi_ELCOR3 == true)
                        {
                            DelkaPotr += 1;
                        }
                        lArchivniStranka[strKlic] += DelkaPotr;
                    }
                }
                else
                {
                    // An absent daily archive reserves 2 pages on ELCOR3 and none otherwise, the
                    // same as the other archive blocks.
                    lArchivniStranka[strKlic] += 0 + 2 * (lConstParam.Umi_ELCOR3 == true ? 1 : 0);
                }

                // Fakturacni
                strKlic = "FakturacniArchiv";
                lArchivniStranka.Add(strKlic, 0);
                if (SystemData.DelkaZaznamuArchivuFakturacni > 0)
                {
                    // The billing archive is sized for a fixed 15 records. Example: a 50-byte
                    // record without CRC gives 15 * 60 = 900 bytes, and (900 + 255) / 256 = 4.5,
                    // floored to 4 pages.
                    DelkaPotr = 15 * (SystemData.DelkaZaznamuArchivuFakturacni + 10 + (lConstParam.UmiArchivyCRC == true ? 2 : 0));
                    DelkaPotr = Math.Floor((DelkaPotr + (DelkaStr - 1)) / DelkaStr);
                    if (lConstParam.Umi_ELCOR3 == true)
                    {
                        DelkaPotr += 1;
                    }
                    lArchivniStranka[strKlic] += DelkaPotr;
                }
                else
                {
                    lArchivniStranka[strKlic] += 0 + 2 * (lConstParam.Umi_ELCOR3 == true ? 1 : 0);
                }

                //Měsíční archiv
                strKlic = "MesicniArchiv";
                lArchivniStranka.Add(strKlic, 0);
                if (SystemData.DelkaZaznamuArchivuMesic > 0)
                {
                    // The monthly archive is sized for a fixed 25 records. Example: a 30-byte
                    // record with CRC gives 25 * 42 = 1050 bytes, and (1050 + 255) / 256 = 5.1,
                    // floored to 5 pages.
                    DelkaPotr = 25 * (SystemData.DelkaZaznamuArchivuMesic + 10 + (lConstParam.UmiArchivyCRC == true ? 2 : 0));
                    DelkaPotr = Math.Floor((DelkaPotr + (DelkaStr - 1)) / DelkaStr);
                    if (lConstParam.Umi_ELCOR3 == true)
                    {
                        DelkaPotr += 1;
                    }
                    lArchivniStranka[strKlic] += DelkaPotr;
                }
                else
                {
                    lArchivniStranka[strKlic] += 0 + 2 * (lConstParam.Umi_ELCOR3 == true ? 1 : 0);
                }

                //Archiv huků

                for (int i = 0; i < PocetRychlyArch; i++)
                {
                    strKlic = "ArchivHuku" + i;
                    lArchivniStranka.Add(strKlic, 0);
                    // Each ArchivHuku block is a fixed 6500 bytes: on 256-byte pages, (6500 + 255)
                    // / 256 = 26.4, floored to 26 pages, or 27 with the ELCOR3 page.
                    DelkaPotr = 6500;
                    DelkaPotr = Math.Floor((DelkaPotr + (DelkaStr - 1)) / DelkaStr);
                    if (lConstParam.Umi_ELCOR3 == true)
                    {
                        DelkaPotr += 1;
                    }

                    lArchivniStranka[strKlic] = DelkaPotr;
                }
                // The result is a whole number of pages held in a double, because every addend
                // went through Math.Floor or is an integer constant.
                return lArchivniStranka.Values.Sum();
            }
            /// <summary>
            /// Obsahuje informaci zda je nebo neni daný typ archivu na zařízení
            /// </summary>
            /// <param name="Archiv">Typ archivu</param>
            /// <returns>True- neexistuje False - existuje</returns>
            public bool ArchivNonExist(Enums.ARCHIVETYPE Archiv)
            {
                // A record length of zero means the record carries no data, so the archive counts
                // as absent; stored lengths exclude the CRC bytes.
                switch (Archiv)
                {
                    case ARCHIVETYPE.ARCHIVDATOVY:
                        return SystemData.DelkaZaznamuArchivuDat == 0;
                    case ARCHIVETYPE.ARCHIVDENNI:
                        return SystemData.DelkaZaznamuArchivuDen == 0;
                    case ARCHIVETYPE.ARCHIVMESICNI:
                        return SystemData.DelkaZaznamuArchivuMesic == 0;
                    case ARCHIVETYPE.ARCHIVFAKTURACNI:
                        return SystemData.DelkaZaznamuArchivuFakturacni == 0;
                    case ARCHIVETYPE.ARCHIVEXTREMU:
                        return SystemData.DelkaZaznamuArchivuExtrem == 0;
                    case ARCHIVETYPE.ARCHIVBINARNI:
                        // The binary archive exists as soon as any of its three byte lengths is
                        // nonzero.
                        return (StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin
                             + StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin
                             + StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu) == 0;
                    case ARCHIVETYPE.ARCHIVRYCHLY1:
                        // Fast archive 1 exists only if some RYCHLYARCHIV item numbered 0 has its
                        // archiving bit set; the first such item ends the search.
                        foreach (RYCHLYARCHIVDATA item in ListOfAll(t => t.Typ == TYP.RYCHLYARCHIV))
                            if (item.Cislo == 0 && item.Bit_Archivovat)
                                return false;
                        return true;
                    case ARCHIVETYPE.ARCHIVRYCHLY2:
                        // Fast archive 2 uses the same test with item number 1.
                        foreach (RYCHLYARCHIVDATA item in ListOfAll(t => t.Typ == TYP.RYCHLYARCHIV))
                            if (item.Cislo == 1 && item.Bit_Archivovat)
                                return false;
                        return true;
                    default:
                        break;
                }
                // Archive types not listed in the switch report false, so they are treated as
                // present.
                return false;
            }

            /// <summary>
            /// první volné čislo daného typu velicin 
            /// </summary>
            /// <param name="Typ"> Požadovaný typ</param>
            /// <returns> první volné čislo daného typu velicin </returns>
            public byte PrvniVolneCislo(Enums.TYP Typ)
            {
                // Scans the occupancy counts of this type from number 0 upward and stops at the
                // first number nobody holds. Because of the group marking in ObsadPoradoveCislo, a
                // number counts as held when any type of the same group uses it.
                for (int i = 0; i < ObsazeniCisel[Typ].Length; i++)
                {
                    if (ObsazeniCisel[Typ][i] == 0)
                    {
                        return (byte)i;
                    }
                }
                // 0xFF is returned when every number of the type is taken.
                return 0xFF;
            }


            public void ObsadPrvniVolnePoradoveCislo(Object dataObjekt)
            {
                // The argument must be an OBJEKTCISLODATA; any other object makes the cast throw
                // InvalidCastException before anything is changed.
                var Velicina = (OBJEKTCISLODATA)dataObjekt;
                // The number is chosen first and then marked occupied, so two calls in a row get
                // different numbers.
                Velicina.Cislo = PrvniVolneCislo(Velicina.Typ);
                ObsadPoradoveCislo(Velicina.Typ, Velicina.Cislo);
            }

            /// <summary>
            /// nastaví sérové číslo, resp. zvysi o 1 pocet obsazeni cisla
            /// </summary>
            /// <param name="Typ">Typ </param>
            /// <param name="Cislo">Cislo</param>
            public void ObsadPoradoveCislo(Enums.TYP Typ, byte Cislo)
            {
                // Related types share one number space: a number taken by one type of a group is
                // counted in every type of that group. Example: ANALOGINT number 3 increments slot
                // 3 of ANALOG, ANALOGVYSTUP and ANALOGINT. Each count is a byte and increases by
                // one per holder, which lets ZjistiObsazeniCisel detect duplicates as counts above
                // 1.
                if (Typ == Enums.TYP.ANALOG || Typ == Enums.TYP.ANALOGVYSTUP || Typ == Enums.TYP.ANALOGINT)
                {
                    ObsazeniCisel[Enums.TYP.ANALOG][Cislo]++;
                    ObsazeniCisel[Enums.TYP.ANALOGVYSTUP][Cislo]++;
                    ObsazeniCisel[Enums.TYP.ANALOGINT][Cislo]++;
                    return;
                }
                else if (Typ == Enums.TYP.BINSTAV || Typ == Enums.TYP.OKNO || Typ == Enums.TYP.BINARVYSTUP || Typ == Enums.TYP.BINARINT ||
                            Typ == Enums.TYP.CHYBAZARIZENI || Typ == Enums.TYP.SUMAALARMU || Typ == Enums.TYP.SUMAVOLANI)
                {
                    ObsazeniCisel[Enums.TYP.BINSTAV][Cislo]++;
                    ObsazeniCisel[Enums.TYP.BINARVYSTUP][Cislo]++;
                    ObsazeniCisel[Enums.TYP.BINARINT][Cislo]++;
                    ObsazeniCisel[Enums.TYP.CHYBAZARIZENI][Cislo]++;
                    ObsazeniCisel[Enums.TYP.SUMAALARMU][Cislo]++;
                    ObsazeniCisel[Enums.TYP.SUMAVOLANI][Cislo]++;
                    ObsazeniCisel[Enums.TYP.OKNO][Cislo]++;
                    return;
                }
                else if (Typ == Enums.TYP.CITAC || Typ == Enums.TYP.IMPULSVYSTUP || Typ == Enums.TYP.CITACDOUBLE || Typ == Enums.TYP.CITACINT)
                {
                    ObsazeniCisel[Enums.TYP.CITAC][Cislo]++;
                    ObsazeniCisel[Enums.TYP.IMPULSVYSTUP][Cislo]++;
                    ObsazeniCisel[Enums.TYP.CITACINT][Cislo]++;
                    ObsazeniCisel[Enums.TYP.CITACDOUBLE][Cislo]++;
                    return;
                }
                else if (Typ == Enums.TYP.ANALOGSTAT || Typ == Enums.TYP.ANALOGTIMESTAT)
                {
                    ObsazeniCisel[Enums.TYP.ANALOGSTAT][Cislo]++;
                    ObsazeniCisel[Enums.TYP.ANALOGTIMESTAT][Cislo]++;
                    return;
                }
                else if (Typ == Enums.TYP.PRUTOKSTAT || Typ == Enums.TYP.PRUTOKTIMESTAT)
                {
                    ObsazeniCisel[Enums.TYP.PRUTOKSTAT][Cislo]++;
                    ObsazeniCisel[Enums.TYP.PRUTOKTIMESTAT][Cislo]++;
                    return;
                }
                // Types outside the listed groups have their own number space.
                ObsazeniCisel[Typ][Cislo]++;

            }

            /// <summary>
            /// snizi o 1 pocet obsazeni cisla
            /// </summary>
            /// <param name="odmazVelicina">Velicina, jejíž číslo se uvolní</param>
            public void OdmazExistujuceCislo(OBJEKTCISLODATA odmazVelicina)
            {
                // The counts are changed only when the object is still found in the tree by ==. A
                // quantity that is not there leaves the counts untouched.
                if (ListOfAll(t => t == odmazVelicina).Count > 0)
                {
                    Enums.TYP Typ = odmazVelicina.Typ;
                    byte Cislo = odmazVelicina.Cislo;

                    if (Typ == Enums.TYP.ANALOG || Typ == Enums.TYP.ANALOGVYSTUP || Typ == Enums.TYP.ANALOGINT)
                    {
                        // The decrements mirror the groups of ObsadPoradoveCislo exactly, so each
                        // increment made there is undone here.
                        ObsazeniCisel[Enums.TYP.ANALOG][Cislo]--;
                        ObsazeniCisel[Enums.TYP.ANALOGVYSTUP][Cislo]--;
                        ObsazeniCisel[Enums.TYP.ANALOGINT][Cislo]--;
                        return;
                    }
                    else if (Typ == Enums.TYP.BINSTAV || Typ == Enums.TYP.OKNO || Typ == Enums.TYP.BINARVYSTUP || Typ == Enums.TYP.BINARINT ||
                                Typ == Enums.TYP.CHYBAZARIZENI || Typ == Enums.TYP.SUMAALARMU || Typ == Enums.TYP.SUMAVOLANI)
                    {
                        ObsazeniCisel[Enums.TYP.BINSTAV][Cislo]--;
                        ObsazeniCisel[Enums.TYP.BINARVYSTUP][Cislo]--;
                        ObsazeniCisel[Enums.TYP.BINARINT][Cislo]--;
                        ObsazeniCisel[Enums.TYP.CHYBAZARIZENI][Cislo]--;
                        ObsazeniCisel[Enums.TYP.SUMAALARMU][Cislo]--;
                        ObsazeniCisel[Enums.TYP.SUMAVOLANI][Cislo]--;
                        ObsazeniCisel[Enums.TYP.OKNO][Cislo]--;
                        return;
                    }
                    else if (Typ == Enums.TYP.CITAC || Typ == Enums.TYP.IMPULSVYSTUP || Typ == Enums.TYP.CITACDOUBLE || Typ == Enums.TYP.CITACINT)
                    {
                        ObsazeniCisel[Enums.TYP.CITAC][Cislo]--;
                        ObsazeniCisel[Enums.TYP.IMPULSVYSTUP][Cislo]--;
                        ObsazeniCisel[Enums.TYP.CITACINT][Cislo]--;
                        ObsazeniCisel[Enums.TYP.CITACDOUBLE][Cislo]--;
                        return;
                    }
                    else if (Typ == Enums.TYP.ANALOGSTAT || Typ == Enums.TYP.ANALOGTIMESTAT)
                    {
                        ObsazeniCisel[Enums.TYP.ANALOGSTAT][Cislo]--;
                        ObsazeniCisel[Enums.TYP.ANALOGTIMESTAT][Cislo]--;
                        return;
                    }
                    else if (Typ == Enums.TYP.PRUTOKSTAT || Typ == Enums.TYP.PRUTOKTIMESTAT)
                    {
                        ObsazeniCisel[Enums.TYP.PRUTOKSTAT][Cislo]--;
                        ObsazeniCisel[Enums.TYP.PRUTOKTIMESTAT][Cislo]--;
                        return;
                    }
                    ObsazeniCisel[Typ][Cislo]--;
                }
            }

            /// <summary>
            /// prohledá veškeré čislování všech velicin a sestaví seznam obsazení čísel  
            /// </summary>
            /// <returns>Pokud je nalezená chyba v číslování, tak vrátí Typ, na kterém je ve velicinách,chyba</returns>
            public Enums.TYP ZjistiObsazeniCisel()
            {
                //vynuluj obsazeni cisel
                foreach (Enums.TYP N in System.Enum.GetValues(typeof(Enums.TYP)))
                {
                    // Every TYP value gets a fresh 256-slot array of zeros, so counts left over
                    // from earlier incremental changes are discarded before the recount.
                    ObsazeniCisel[N] = new byte[256];
                }

                //znováu napln dle aktualniho seznamu velicin     
                foreach (OBJEKTCISLODATA lVelicina in ListOfVeliciny())
                {
                    // Only quantities with an archived or instant value, or those flagged as
                    // having no value, take part in the numbering; all other quantities are
                    // skipped in the recount.
                    if (lVelicina.Attrib.MajiArchivniNeboOkamzitouHodnotu || lVelicina.Attrib.VelicinyBezHodnoty) // v tuhle chvíly nemá smysl řešit pocet jen rychlyArchiv
                    {
                        ObsadPoradoveCislo(lVelicina.Typ, lVelicina.Cislo);
                    }
                }
                //Najdi Chyby
                for (int i = 0; i < 254; i++)
                {
                    foreach (Enums.TYP lTyp in System.Enum.GetValues(typeof(Enums.TYP)))
                    {

                        // Numbers must be unique and contiguous from 0. A free slot followed by a
                        // taken one is a gap, and a count above 1 is a duplicate. Example: analog
                        // numbers 0, 1 and 3 fail at i = 2. Because numbers run up to i + 1 = 254,
                        // slot 254 is checked only for a gap and slot 255 not at all. The first
                        // failing type is returned, in order of number and then enum order.
                        if ((ObsazeniCisel[lTyp][i] == 0 && ObsazeniCisel[lTyp][i + 1] != 0) || ObsazeniCisel[lTyp][i] > 1)
                        {
                            return lTyp;
                        }
                    }
                }

                // ZADNY signals that no numbering error was found.
                return Enums.TYP.ZADNY;
            }

            /// <summary>
            /// Funkce testuje obsazenost daného vstupu pokud je vstup obsažen vrací false
            /// </summary>
            /// <param name="Vstup"> Pozadovany vstup</param>
            /// <param name="Typ">Pozadovaný prvek</param>
            /// <param name="TypZarizeni">Typ Zarizeni</param>
            /// <returns>Pokud je vstup použití pak vrací false, pokud je vstup volný vrací true </returns>
            public bool VstupVyhovuje(byte Vstup, Enums.TYP Typ, Enums.TYP TypZarizeni)
            {
                // A null ConstParam is treated as a device without UltraLite support when looking
                // up device properties.
                var lUmiUltraLite = ConstParam?.UmiUltraLite ?? false;


                // An analog input is refused only when another analog input already uses that
                // terminal.
                if (Typ == Enums.TYP.ANALOG && Obsazeni.VstupuANALOG[Vstup] != 0)
                {
                    return false;
                }

                // A binary input is refused when the terminal is already a binary input. It is
                // also refused when the device flags forbid sharing and the terminal is in use
                // elsewhere: a counter, counter-direction or flow input under NeMuzeBytBinImpVst;
                // a binary or counter output under NeMuzeBytVstVyst; or an analog output when
                // NeMuzeBytVstVyst and NeMuzeBytVstVystAnal are both set.
                if (Typ == Enums.TYP.BINSTAV)
                {
                    if (Obsazeni.VstupuBINSTAV[Vstup] != 0
                            || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0))
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0)))
                            )
                    {
                        return false;
                    }
                }

                // Counters, including double counters, are refused when the terminal is already a
                // counter input. They are also refused for a binary input under
                // NeMuzeBytBinImpVst, for a binary output under both that flag and
                // NeMuzeBytVstVyst, for a counter output under NeMuzeBytVstVyst, and for an analog
                // output when the analog flag is also set.
                if (Typ == Enums.TYP.CITAC || Typ == Enums.TYP.CITACDOUBLE)
                {
                    if (Obsazeni.VstupuCITAC[Vstup] != 0
                            || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVst && Obsazeni.VstupuBINSTAV[Vstup] != 0)
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0)))
                            )

                    {
                        return false;
                    }
                }

                // Flow inputs follow the counter rules, except that the own-type check reads the
                // flow occupancy array.
                if (Typ == Enums.TYP.PRUTOK)
                {
                    if (Obsazeni.VstupuPRUTOK[Vstup] != 0
                            || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVst && Obsazeni.VstupuBINSTAV[Vstup] != 0)
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VystupuCITAC[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0)))
                            )
                    {
                        return false;
                    }
                }

                if (Typ == Enums.TYP.BINARVYSTUP) // kontrola jde obráceně protože testujeme jestli je daný vstup ovlivněn
                {
                    // A binary output is refused when the terminal is already a binary output.
                    // Under NeMuzeBytVstVyst it is also refused for any binary, counter,
                    // counter-direction or flow input. Under NeMuzeBytBinImpVyst it is refused for
                    // a counter output, and for an analog output when the analog flag is also set.
                    if (Obsazeni.VystupuBINSTAV[Vstup] != 0
                            || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VstupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0)
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVyst && Obsazeni.VystupuCITAC[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))))
                             )
                    {
                        return false;
                    }
                }

                if (Typ == Enums.TYP.IMPULSVYSTUP) // u toho neresime povolaneTypy=PaPrutok, protože se u toho neudělá vzájemné určení pokud jsou na sobě nezávislé
                {
                    // A pulse output is refused when the terminal is already a counter output.
                    // Under NeMuzeBytVstVyst it is also refused for any input. Under
                    // NeMuzeBytBinImpVyst it is refused for a binary output, and under
                    // NeMuzeBytVstVystAnal alone for an analog output.
                    if (Obsazeni.VystupuCITAC[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Obsazeni.VstupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0)
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVyst && Obsazeni.VystupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuANALOG[Vstup] != 0))))
                            )
                    {
                        return false;
                    }
                }

                if (Typ == Enums.TYP.ANALOGVYSTUP)// u toho neresime povolaneTypy=PaPrutok, protože se u toho neudělá vzájemné určení pokud jsou na sobě nezávislé
                {
                    // An analog output is refused when the terminal is already an analog output.
                    // When NeMuzeBytVstVystAnal is set together with the input/output or the
                    // binary/pulse output flag, it is also refused for inputs or binary outputs.
                    // With NeMuzeBytVstVystAnal alone, it is refused for a counter output.
                    if (Obsazeni.VystupuANALOG[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VstupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && (Obsazeni.VstupuCITAC[Vstup] != 0 || Obsazeni.VstupuCITACPRUTOKSMER[Vstup] != 0 || Obsazeni.VstupuPRUTOK[Vstup] != 0)
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytBinImpVyst && Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuBINSTAV[Vstup] != 0
                             || (Constants.DejVlastnostiZarizeni(TypZarizeni, lUmiUltraLite).NeMuzeBytVstVystAnal && Obsazeni.VystupuCITAC[Vstup] != 0)))
                            ))
                    {
                        return false;
                    }
                }

                // A fast archive can take a terminal only if no other fast archive already uses
                // it.
                if (Typ == Enums.TYP.RYCHLYARCHIV && Obsazeni.VstupuRYCHLARCH[Vstup] != 0)
                {
                    return false;
                }

                // Types that none of the checks above cover are always accepted.
                return true;
            }

            /// <summary>
            /// Seznam dostupnych typů a čísel nalezených ve daném prvku
            /// </summary>
            /// <param name="Parent">Zařizení na které je Seznam voleb</param>
            /// <param name="Typ">Pozadovaný prvek na daném zařízeni</param>
            /// <returns>List vstupů</returns>
            public List<byte> SeznamVolnychVstupu(OBJEKTDATA Parent, Enums.TYP Typ)
            {
                var LstSeznam = new List<byte>();
                // A temporary quantity with only Typ and Parent set is created just to read the
                // terminal range that this type has on this parent device.
                var pom_velicinaData = new VELICINADATA() { Typ = Typ, Parent = Parent };

                var lod = pom_velicinaData.VstupOd;
                var lDo = pom_velicinaData.VstupDo;

                // Terminal occupancy is refreshed for this parent before any test, because
                // VstupVyhovuje reads the Obsazeni arrays this call fills.
                ZjistiObsazeniVstupu(Parent);
                if (pom_velicinaData.VstupPocet > 0)
                {
                    // Both ends of the range are included. Example: VstupOd 1 and VstupDo 4 test
                    // terminals 1, 2, 3 and 4.
                    for (byte key = lod; key <= lDo; key++)
                    {
                        if (VstupVyhovuje(key, Typ, Parent.Typ))
                        {
                            LstSeznam.Add(key);
                        }
                    }
                }

                return LstSeznam;
            }

            /// <summary>
            /// Seznam všech možných Typů a čísel daného zařízení
            /// </summary>
            /// <param name="Parent">Zařizení na které je Seznam voleb</param>
            /// <param name="Typ">Pozadovaný prvek na daném zařízeni</param>
            /// <returns>List všech možných vstupů</returns>
            public List<byte> SeznamVsechVstupu(OBJEKTDATA Parent, Enums.TYP Typ)
            {
                var pom_velicinaData = new VELICINADATA() { Typ = Typ, Parent = Parent };

                // Lists every terminal in the type's range, whether used or not, and does not
                // refresh occupancy. A VstupPocet of 0 yields an empty list.
                return Enumerable.Range(pom_velicinaData.VstupOd, pom_velicinaData.VstupPocet).Select(t => (byte)t).ToList();
            }

            public bool JeVolnyVstup(OBJEKTDATA Parent, Enums.TYP Typ, byte Vstup)
            {
                // The full free list is rebuilt, with its occupancy refresh, on every call.
                return SeznamVolnychVstupu(Parent, Typ).Contains(Vstup);
            }

            /// <summary>
            /// Žádaná volná adresa čidla, adresa je volna na dané sběrnici
            /// </summary>
            /// <returns>volná adresa čidla na dané sběrnici</returns>
            public byte VolnaAdresaCidla(Enums.ZARIZENIPORT sbernice)
            {
                var LstObsazeneCidla = new List<int>();

                // Addresses are collected only from TLAKELGAS and TEPLOTAELGAS devices on the
                // given bus, so sensors on other ports do not block an address.
                foreach (ZARIZENIDATA lVelicina in ListOfZarizeni(t => t.Typ.In(TYP.TLAKELGAS, TYP.TEPLOTAELGAS)))
                {
                    if (lVelicina.Bit_PORT == sbernice)
                    {
                        LstObsazeneCidla.Add(lVelicina.Adresa);
                    }
                }
                // Returns the lowest address from 1 to 10 not yet used. Example: used addresses 1,
                // 2 and 4 give 3. When all ten are taken, First throws InvalidOperationException.
                return Convert.ToByte(Enumerable.Range(1, 10).Except(LstObsazeneCidla).First());
            }

            #region InternaliMetody
            /// <summary>
            /// Zjistí verzi firmware zařízení
            /// </summary>
            public double Zarizeni_VerFW()
            {
                double MyElCor3SW = 0;

                // Only HWELCOR2DATA devices whose ModulInfo is set are examined.
                foreach (HWELCOR2DATA lZarizeni in ListOfZarizeni(t => t is HWELCOR2DATA && t.ModulInfo != null))
                {
                    switch (lZarizeni.Typ)
                    {
                        case TYP.HWMELCOR2:
                        case TYP.HWMAXELCOR2:
                        case TYP.HWNANOELCOR:
                            // The firmware version is read from PARAMMAXIELCOR for these device
                            // types and from PARAMELCOR2 for HWDATCOM2. A ModulInfo of another
                            // class makes the cast throw.
                            MyElCor3SW = ((PARAMMAXIELCOR)lZarizeni.ModulInfo).iVerzeSW;
                            break;
                        case TYP.HWDATCOM2:
                            MyElCor3SW = ((PARAMELCOR2)lZarizeni.ModulInfo).iVerzeSW;
                            break;
                    }

                }
                // When several devices match, the last one visited sets the version; with none,
                // the result is 0.
                return MyElCor3SW;
            }

            /// <summary>
            /// Testuje jestli je v tomhle desingu ještě volno na daný typ velicin
            /// </summary>
            /// <param name="typ">Požadovaný typ </param>
            /// <returns>Pokud je možné vytvořit typ vrací true jinak false</returns>
            public bool JePocetVelicinMensiNezMax(Enums.TYP typ)
            {
                // These four binary-group types share one number space in ObsadPoradoveCislo, so
                // each is limited by its own separate counter. They read their counters as they
                // stand, without the refresh call made in the default branch.
                switch (typ)
                {
                    case TYP.CHYBAZARIZENI:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenChybZarizeni;
                    case TYP.SUMAALARMU:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenSumAlarmu;
                    case TYP.SUMAVOLANI:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenSumVolani;
                    case TYP.OKNO:
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuJenOken;
                    default:
                        // Recounts the quantities per type before comparing, so the limit check
                        // uses current numbers.
                        ZjistiPoctyVelicin();
                        // The comparison is strict: with a maximum of 8 and 8 existing quantities
                        // it returns false, so one more cannot be created.
                        return SystemData.MaximalniPocetVelicin(typ) > PocetTypuVelicin[typ];
                }
            }
            public List<string> ZdrojHodnoty(OBJEKTDATA selectVelicina)
            {
                var pom_LstString = new List<string>();
                // Only output-like and internal value types are searched for writers; any other
                // type returns an empty list.
                if (selectVelicina.Typ.In(TYP.ANALOGVYSTUP, TYP.ANALOGINT, TYP.ANALOGINTDOUBLE, TYP.BINARINT, TYP.BINARVYSTUP, TYP.CITACINT, TYP.IMPULSVYSTUP))
                {
                    foreach (OBJEKTCISLODATA lVelicina in ListOfVeliciny())
                    {
                        // A quantity writes into the selected target when it is an equation that
                        // is not disabled and targets it with its data address, a timer that
                        // targets it with its output address, or an input check that targets it
                        // with its alarm or state bit. An input check pointing with both bits is
                        // added once.
                        if ((lVelicina.Typ == TYP.ROVNICE && !((ROVNICEDATA)lVelicina).Bit_Nepocitat && (((ROVNICEDATA)lVelicina).AdresaDatVeliciny.TypCisloObjekt == selectVelicina))
                            || (lVelicina.Typ == TYP.TIMER && (((TIMERDATA)lVelicina).AdresaVystupu.TypCisloObjekt == selectVelicina))
                            || (lVelicina.Typ == TYP.KONTROLAVSTUPU && (((KONTROLAVSTUPUDATA)lVelicina).AdresaBituAlarm.TypCisloObjekt == selectVelicina))
                            || (lVelicina.Typ == TYP.KONTROLAVSTUPU && (((KONTROLAVSTUPUDATA)lVelicina).AdresaBituStav.TypCisloObjekt == selectVelicina)))
                        {
                            pom_LstString.Add(lVelicina.DejOznaceni(ZNACKY.ZNACKA_PORADI, false));
                        }
                    }
                    if (SystemData.Umi_ELCOR3 == false)
                    {
                        // Without ELCOR3, the single system-level modem counts as a writer when
                        // its control bit targets this output, a modem type is set and the modem
                        // is not internal; the system name is then added.
                        if (SystemData.AdresaVystBituOvlModemu.TypCisloObjekt == selectVelicina && (int)SystemData.TypModemu > 0 && SystemData.Bit0_InterniModem == false)
                        {
                            pom_LstString.Add(SystemData.Nazev);
                        }
                    }
                    else
                    {
                        // On ELCOR3, each MODEM item is tested with the same rules, and its own
                        // label is added.
                        foreach (MODEMDATA lVelicina in ListOfAll(t => t.Typ == TYP.MODEM))
                        {
                            if ((int)lVelicina.TypModemu > 0 && lVelicina.Bit_InterniModem == false && (lVelicina.AdresaVystBituOvlModemu.TypCisloObjekt == selectVelicina))
                            {
                                pom_LstString.Add(lVelicina.DejOznaceni(ZNACKY.ZNACKA_PORADI, false));
                            }
                        }
                    }
                }
                return pom_LstString;
            }

            #endregion
            /// <summary>
            /// Pokud je na zařízení podpora double counteru, pak převede int counter na double counter
            /// </summary>
            private Enums.TYP CitacToDouble(Enums.TYP avtyp)
            {
                // A null ConstParam counts as no double-counter support, so the type is returned
                // unchanged.
                if (ConstParam?.UmiCitaceDouble ?? false)
                {
                    // Only the four integer counter types have double variants; every other type
                    // falls through unchanged.
                    var pom_lstZaloha = new Dictionary<Enums.TYP, Enums.TYP>() { { TYP.CITAC, TYP.CITACDOUBLE }, { TYP.CITACNAHR, TYP.CITACNAHRDOUBLE }, { TYP.CITACTARIF, TYP.CITACTARIFDOUBLE }, { TYP.CITACSTAT, TYP.CITACSTATDOUBLE } };
                    if (pom_lstZaloha.ContainsKey(avtyp))
                    {
                        return pom_lstZaloha[avtyp];
                    };
                }
                return avtyp;

            }
        }
    }
}
