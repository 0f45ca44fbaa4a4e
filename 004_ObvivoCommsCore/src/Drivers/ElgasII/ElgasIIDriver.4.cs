/*
 * Decides whether a device's archives must be reset by comparing the archive layout held in two
 * TreeStructure instances. It classifies each difference by archive type as NULOVANI.DELKA or
 * NULOVANI.STRUKTURA. TestNulovaniArchivu checks one archive type at a time: record lengths and
 * counts first, then the labels and referenced quantities of archived objects, then extra checks
 * for the fast, data and binary archives. TestNulovaniArchivuMaska runs those checks in a fixed
 * chain and turns the results into a bit mask. It then builds a message from the bits that still
 * matter and asks the user to confirm, throwing NackException if they refuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Compares treePristroje against treeStructure for one archive type and returns the first
        /// difference found: DELKA, STRUKTURA or OK. Checks run in order: per-type system data in
        /// the switch, then archived objects of all kinds, then fast-archive entries, then the
        /// communicating devices for the data and binary archives, then the E3 Modbus map for the
        /// data archive. Any mismatch returns at once, so a later check never overrides an earlier
        /// one.
        /// </summary>
        public static NULOVANI TestNulovaniArchivu(ARCHIVETYPE Archiv, TreeStructure treeStructure, TreeStructure treePristroje)
        {
            // OBJEKTDATADoAdresaDat is run on both trees before any system data or reference below
            // is read.
            treePristroje.OBJEKTDATADoAdresaDat();
            treeStructure.OBJEKTDATADoAdresaDat();

            switch (Archiv)
            {
                case ARCHIVETYPE.ARCHIVDATOVY:
                    // For the data archive, a different record length counts as DELKA, while a
                    // different archive period in seconds counts only as STRUKTURA.
                    if (treePristroje.SystemData.DelkaZaznamuArchivuDat != treeStructure.SystemData.DelkaZaznamuArchivuDat) return NULOVANI.DELKA;
                    if (treePristroje.SystemData.PeriodaArchivuSekund != treeStructure.SystemData.PeriodaArchivuSekund) return NULOVANI.STRUKTURA;
                    break;
                case ARCHIVETYPE.ARCHIVBINARNI:
                    // Only the sum of the three byte lengths is compared. Layouts of 2+1+1 and
                    // 1+2+1 both give 4 and pass, but a different binary record count still
                    // returns DELKA.
                    if ((treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin
                        + treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin
                        + treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu) !=
                    (treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin
                        + treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin
                        + treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu)
                    ||
                    treePristroje.SystemData.PocetZaznamuArchivuBinar != treeStructure.SystemData.PocetZaznamuArchivuBinar) return NULOVANI.DELKA;
                    break;
                case ARCHIVETYPE.ARCHIVDENNI:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuDen != treeStructure.SystemData.DelkaZaznamuArchivuDen
                    ||
                    treePristroje.SystemData.PocetZaznamuArchivuDen != treeStructure.SystemData.PocetZaznamuArchivuDen)
                        return NULOVANI.DELKA;
                    break;

                case ARCHIVETYPE.ARCHIVMESICNI:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuMesic != treeStructure.SystemData.DelkaZaznamuArchivuMesic
                    ||
                    treePristroje.SystemData.PocetZaznamuArchivuMesic != treeStructure.SystemData.PocetZaznamuArchivuMesic)
                        return NULOVANI.DELKA;
                    break;

                case ARCHIVETYPE.ARCHIVFAKTURACNI:
                    // If either tree reports iVerzeSW greater than 0 and at most 2.02 without
                    // UmiBytCORTEX, the invoicing archive is reported OK at once. Its length and
                    // count checks and every later check are skipped.
                    if ((treePristroje.ConstParam.iVerzeSW > 0 && treePristroje.ConstParam.iVerzeSW <= 2.02 && treePristroje.ConstParam.UmiBytCORTEX == false)
                        || (treeStructure.ConstParam.iVerzeSW > 0 && treeStructure.ConstParam.iVerzeSW <= 2.02 && treeStructure.ConstParam.UmiBytCORTEX == false))
                        return NULOVANI.OK;

                    if (treePristroje.SystemData.DelkaZaznamuArchivuFakturacni != treeStructure.SystemData.DelkaZaznamuArchivuFakturacni
                    ||
                    treePristroje.SystemData.PocetZaznamuArchivuFakturacni != treeStructure.SystemData.PocetZaznamuArchivuFakturacni)
                        return NULOVANI.DELKA;
                    break;

                case ARCHIVETYPE.ARCHIVEXTREMU:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuExtrem != treeStructure.SystemData.DelkaZaznamuArchivuExtrem)
                        return NULOVANI.DELKA;
                    break;

                case ARCHIVETYPE.ARCHIVSTATUSU:
                    // When either tree's SystemData.Delka does not go past the status
                    // record-length address held by treePristroje, a device without Umi_ELCOR3 is
                    // reported OK at once. Otherwise the record lengths are compared below.
                    if (treePristroje.SystemData.Delka <= treePristroje.SystemData.AdresaDelkaZaznamuArchivuStatusu || treeStructure.SystemData.Delka <= treePristroje.SystemData.AdresaDelkaZaznamuArchivuStatusu)
                    {
                        if (treePristroje.ConstParam.Umi_ELCOR3 == false) return NULOVANI.OK;
                    }

                    if (treePristroje.SystemData.DelkaZaznamuArchivuStatusu != treeStructure.SystemData.DelkaZaznamuArchivuStatusu) return NULOVANI.DELKA;
                    break;
            }

            // Both trees are queried with the same predicate, so the two queues hold the same
            // kinds of objects and can be compared pair by pair.
            Queue<OBJEKTCISLODATA> queue1 = treePristroje.QueueZpetneOdkazy(a => a.Typ == TYP.CITACROZDIL || a.Typ == TYP.CITACSTAT || a.Typ == TYP.CITACPREPSTAT || a.Typ == TYP.ANALOGTIMESTAT || a.Typ == TYP.PRUTOKTIMESTAT || a.Typ == TYP.CITACSTATDOUBLE || a.Typ == TYP.VELICINASAM || a.Typ == TYP.CITACSTATSAM || a.Typ == TYP.RYCHLYARCHIV);
            Queue<OBJEKTCISLODATA> queue2 = treeStructure.QueueZpetneOdkazy(a => a.Typ == TYP.CITACROZDIL || a.Typ == TYP.CITACSTAT || a.Typ == TYP.CITACPREPSTAT || a.Typ == TYP.ANALOGTIMESTAT || a.Typ == TYP.PRUTOKTIMESTAT || a.Typ == TYP.CITACSTATDOUBLE || a.Typ == TYP.VELICINASAM || a.Typ == TYP.CITACSTATSAM || a.Typ == TYP.RYCHLYARCHIV);
            // Unequal counts return STRUKTURA here. This check guarantees that the loop below
            // always dequeues from both queues together.
            if (queue1.Count != queue2.Count)
                return NULOVANI.STRUKTURA;

            while (queue1.Count > 0 || queue2.Count > 0)
            {
                // Both label values start empty and both quantity objects start null, so a side
                // without an element compares as empty/null.
                string oznaceni1 = string.Empty, oznaceni2 = string.Empty;
                OBJEKTCISLODATA objVeliciny1 = null, objVeliciny2 = null;


                if (queue1.Count > 0)
                {
                    OBJEKTCISLODATA info1 = queue1.Dequeue();
                    oznaceni1 = info1.Oznaceni;

                    // Referenced quantities are resolved only for the data, daily and monthly
                    // archives. For other types, and for VELICINASAM, CITACSTATSAM and
                    // RYCHLYARCHIV objects, the quantity stays null and only the label is
                    // compared.
                    if (Archiv == ARCHIVETYPE.ARCHIVDATOVY || Archiv == ARCHIVETYPE.ARCHIVDENNI || Archiv == ARCHIVETYPE.ARCHIVMESICNI)
                        switch (info1.Typ)
                        {
                            case TYP.CITACROZDIL:
                                // Typ has already selected the concrete class, so the cast matches
                                // the case. A counter difference points at its counter through
                                // AdresaDatCitace, while the statistics types use
                                // AdresaDatVeliciny.
                                objVeliciny1 = ((CITACROZDILDATA)info1).AdresaDatCitace.TypCisloObjekt;
                                break;
                            case TYP.ANALOGTIMESTAT:
                            case TYP.PRUTOKTIMESTAT:
                                objVeliciny1 = ((ANALOGTIMESTATDATA)info1).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                            case TYP.CITACSTAT:
                            case TYP.CITACPREPSTAT:
                            case TYP.CITACSTATDOUBLE:
                                objVeliciny1 = ((CITACSTATDATA)info1).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                        }

                }

                if (queue2.Count > 0)
                {
                    OBJEKTCISLODATA info2 = queue2.Dequeue();
                    oznaceni2 = info2.Oznaceni;

                    if (Archiv == ARCHIVETYPE.ARCHIVDATOVY || Archiv == ARCHIVETYPE.ARCHIVDENNI || Archiv == ARCHIVETYPE.ARCHIVMESICNI)
                        switch (info2.Typ)
                        {
                            case TYP.CITACROZDIL:
                                objVeliciny2 = ((CITACROZDILDATA)info2).AdresaDatCitace.TypCisloObjekt;
                                break;
                            case TYP.ANALOGTIMESTAT:
                            case TYP.PRUTOKTIMESTAT:
                                objVeliciny2 = ((ANALOGTIMESTATDATA)info2).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                            case TYP.CITACSTAT:
                            case TYP.CITACPREPSTAT:
                            case TYP.CITACSTATDOUBLE:
                                objVeliciny2 = ((CITACSTATDATA)info2).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                        }

                }




                // Pairs are matched by position, so the same objects in a different order also
                // count as STRUKTURA.
                if (oznaceni1 != oznaceni2)
                {
                    return NULOVANI.STRUKTURA;
                }

                // The quantity check runs only when both sides resolved an object. It requires the
                // same Typ and Cislo, so a re-pointed statistic forces a structure reset even when
                // its label is unchanged.
                if (objVeliciny1 != null && objVeliciny2 != null)
                {
                    if (objVeliciny1.Typ != objVeliciny2.Typ || objVeliciny1.Cislo != objVeliciny2.Cislo)
                    {
                        return NULOVANI.STRUKTURA;
                    }
                }
            }


            //resetování rychlých archivů
            if (Archiv == ARCHIVETYPE.ARCHIVRYCHLY1 || Archiv == ARCHIVETYPE.ARCHIVRYCHLY2)
            {
                // The fast archives are checked again using only RYCHLYARCHIV objects, so that
                // their own settings can be compared pair by pair.
                queue1 = treePristroje.QueueZpetneOdkazy(a => a.Typ == TYP.RYCHLYARCHIV);
                queue2 = treeStructure.QueueZpetneOdkazy(a => a.Typ == TYP.RYCHLYARCHIV);

                if (queue1.Count != queue2.Count)
                {
                    return NULOVANI.STRUKTURA;
                }

                while (queue1.Count > 0 || queue2.Count > 0)
                {
                    RYCHLYARCHIVDATA info1 = (RYCHLYARCHIVDATA)queue1.Dequeue();
                    RYCHLYARCHIVDATA info2 = (RYCHLYARCHIVDATA)queue2.Dequeue();

                    // A different label or Bit_Binar changes the record layout and returns DELKA.
                    // This is checked before sample count and Bit_Nepretacet, so DELKA wins when
                    // both differ.
                    if (info1.Oznaceni != info2.Oznaceni || info1.Bit_Binar != info2.Bit_Binar)
                    {
                        return NULOVANI.DELKA;
                    }

                    if (info1.PocetVzorkuRychArch != info2.PocetVzorkuRychArch || info1.Bit_Nepretacet != info2.Bit_Nepretacet)
                    {
                        return NULOVANI.STRUKTURA;
                    }
                }
            }

            if (Archiv == ARCHIVETYPE.ARCHIVDATOVY || Archiv == ARCHIVETYPE.ARCHIVBINARNI)
            {

                // Only communicating devices whose Bit_Archiv flag is set for this archive are
                // collected. The lists are compared index by index, so the same addresses in a
                // different order return STRUKTURA.
                List<ZARIZENIDATA> zarizeni1 = treePristroje.ListOfZarizeni(a => a.Attrib.KomunikujiciZarizeni && a.Bit_Archiv(Archiv));
                List<ZARIZENIDATA> zarizeni2 = treeStructure.ListOfZarizeni(a => a.Attrib.KomunikujiciZarizeni && a.Bit_Archiv(Archiv));

                if (treePristroje.SystemData.Bit_BinarniArchiv != treeStructure.SystemData.Bit_BinarniArchiv || zarizeni1.Count != zarizeni2.Count)
                    return NULOVANI.STRUKTURA;

                for (int i = 0; i < zarizeni1.Count; i++)
                {
                    if (zarizeni1[i].Adresa != zarizeni2[i].Adresa)
                        return NULOVANI.STRUKTURA;
                }

            }

            if (Archiv == ARCHIVETYPE.ARCHIVDATOVY)
            {
                MODBUSMAPADATA e3mapa1 = treePristroje.FindTyp(TYP.MODBUSMAPA_E3) as MODBUSMAPADATA;
                MODBUSMAPADATA e3mapa2 = treeStructure.FindTyp(TYP.MODBUSMAPA_E3) as MODBUSMAPADATA;

                // FindTyp may return null, and ?. then yields null, which never equals
                // NOVAMAPAENRON. A tree without an E3 map is treated as not using that map type.
                // STRUKTURA results only when exactly one tree uses NOVAMAPAENRON.
                if ((e3mapa1?.Bit_TypMapa == TypMapa.NOVAMAPAENRON && e3mapa2?.Bit_TypMapa != TypMapa.NOVAMAPAENRON) || (e3mapa1?.Bit_TypMapa != TypMapa.NOVAMAPAENRON && e3mapa2?.Bit_TypMapa == TypMapa.NOVAMAPAENRON))
                    return NULOVANI.STRUKTURA;
            }

            return NULOVANI.OK;
        }

        /// <summary>
        /// Testuje nulování archivů a vrací hodnotu masky
        /// </summary>
        private uint TestNulovaniArchivuMaska(TreeStructure structure, TreeStructure device)
        {
            uint maska = 0;
            NULOVANI vysledek = NULOVANI.OK;

            if (device.Nodes.Count == 0)
            {
                // An empty device tree sets every bit that the checks below can set:
                // 0x20000+0x10000+0x8000+0x400+0x200+0x100+0x10+0x4+0x2+0x1 = 0x38717.
                maska |= 0x38717u;
            }
            else
            {
                // The structure tree is passed as treePristroje and the device tree as
                // treeStructure.
                vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVMESICNI, device, structure);
                if (vysledek == NULOVANI.DELKA)
                    maska |= 0x18315u;
                else
                    if (vysledek == NULOVANI.STRUKTURA)
                    maska |= 0x200u;

                // vysledek carries each result into the next step. After a DELKA, the remaining
                // chained checks are skipped because their bits are already set. After STRUKTURA
                // or OK, the chain continues.
                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVFAKTURACNI, device, structure);
                    if (vysledek == NULOVANI.DELKA)
                        maska |= 0x18115u;
                    else
                        if (vysledek == NULOVANI.STRUKTURA)
                        maska |= 0x10000u;
                }

                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVDENNI, device, structure);
                    if (vysledek == NULOVANI.DELKA)
                        maska |= 0x8115u;
                    else
                        if (vysledek == NULOVANI.STRUKTURA)
                        maska |= 0x100u;
                }

                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVBINARNI, device, structure);
                    if (vysledek == NULOVANI.DELKA)
                        maska |= 0x8015u;
                    else
                        if (vysledek == NULOVANI.STRUKTURA)
                        maska |= 0x10u;
                }

                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVRYCHLY1, device, structure);
                    if (vysledek == NULOVANI.DELKA)
                        maska |= 0x8005u;
                    else
                        if (vysledek == NULOVANI.STRUKTURA)
                        maska |= 0x1u;
                }


                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVRYCHLY2, device, structure);
                    if (vysledek == NULOVANI.DELKA)
                        maska |= 0x8004u;
                    else
                        if (vysledek == NULOVANI.STRUKTURA)
                        maska |= 0x8000u;
                }

                if (vysledek != NULOVANI.DELKA)
                {
                    vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVDATOVY, device, structure);
                    // Either non-OK result from the data archive sets the same bit, 0x4.
                    if (vysledek != NULOVANI.OK)
                        maska |= 0x4u;
                }

                // The extremes and status checks run outside the DELKA chain, so they run whenever
                // the device tree has nodes.
                vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVEXTREMU, device, structure);
                if (vysledek != NULOVANI.OK)
                    maska |= 0x400u;

                vysledek = TestNulovaniArchivu(ARCHIVETYPE.ARCHIVSTATUSU, device, structure);
                // A status difference sets 0x20002 only for a device with iVerzeSW of at least 2
                // or UmiBytCORTEX, and with one of the listed constant-parameter types or
                // Umi_ELCOR3. Otherwise it is ignored.
                if (vysledek != NULOVANI.OK)
                    if ((device.ConstParam.iVerzeSW >= 2 || device.ConstParam.UmiBytCORTEX) && (device.ConstParam.Typ == TYP.KONSTELCOR2 || device.ConstParam.Typ == TYP.KONSTDATCOM2 || device.ConstParam.Typ == TYP.KONSTMELCOR2 || device.ConstParam.Typ == TYP.KONSTMAXELCOR2 || device.ConstParam.Typ == TYP.KONSTNANOELCOR || device.ConstParam.Typ == TYP.KONSTPICOELCOR || device.ConstParam.Typ == TYP.KONSTPICODATCOM || device.ConstParam.Umi_ELCOR3))
                        maska |= 0x20002u;
            }

            if (maska > 0)
            {
                string vzkazProUzivatele = string.Empty;
                // The copy only decides which lines go into the message. The returned maska keeps
                // every bit, including bits for archives missing from both trees.
                uint maskaKopie = maska;

                // An archive that ArchivNonExist reports missing in both trees has its bit removed
                // from the message copy.
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVDATOVY)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVDATOVY)))
                {
                    maskaKopie &= ~0x4u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVBINARNI)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVBINARNI)))
                {
                    maskaKopie &= ~0x10u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVDENNI)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVDENNI)))
                {
                    maskaKopie &= ~0x100u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVMESICNI)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVMESICNI)))
                {
                    maskaKopie &= ~0x200u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVFAKTURACNI)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVFAKTURACNI)))
                {
                    maskaKopie &= ~0x10000u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVEXTREMU)) && (device.ArchivNonExist(ARCHIVETYPE.ARCHIVEXTREMU)))
                {
                    maskaKopie &= ~0x400u;
                }
                // The fast-archive bits are also removed from the message whenever the structure
                // tree lacks the SystemRychlyArchiv attribute, even if the archives exist.
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVRYCHLY1) && device.ArchivNonExist(ARCHIVETYPE.ARCHIVRYCHLY1)) || !structure.SystemData.Attrib.SystemRychlyArchiv)
                {
                    maskaKopie &= ~0x1u;
                }
                if ((structure.ArchivNonExist(ARCHIVETYPE.ARCHIVRYCHLY2) && device.ArchivNonExist(ARCHIVETYPE.ARCHIVRYCHLY2)) || !structure.SystemData.Attrib.SystemRychlyArchiv)
                {
                    maskaKopie &= ~0x8000u;
                }

                if (maskaKopie > 0)
                {
                    // Each remaining bit appends one localized line, prefixed with a newline, in
                    // this fixed order. That order is independent of the order in which the checks
                    // ran.
                    if ((maskaKopie & 0x4u) == 0x4u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635455);
                    }
                    if ((maskaKopie & 0x10u) == 0x10u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635429);
                    }
                    if ((maskaKopie & 0x100u) == 0x100u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635411);
                    }
                    if ((maskaKopie & 0x200u) == 0x200u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635417);
                    }
                    if ((maskaKopie & 0x10000u) == 0x10000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635864);
                    }
                    if ((maskaKopie & 0x1u) == 0x1u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635878);
                    }
                    if ((maskaKopie & 0x8000u) == 0x8000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635885);
                    }
                    if ((maskaKopie & 0x400u) == 0x400u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635399);
                    }
                    if ((maskaKopie & 0x2u) == 0x2u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635899);
                    }
                    if ((maskaKopie & 0x20000u) == 0x20000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635846);
                    }

                    if ((maskaKopie & 0x800u) == 0x800u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635405);
                    }
                    if ((maskaKopie & 0x40000u) == 0x40000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635852);
                    }
                    if ((maskaKopie & 0x100000u) == 0x100000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635835);
                    }
                    if ((maskaKopie & 0x200000u) == 0x200000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635815);
                    }
                    if ((maskaKopie & 0x80000u) == 0x80000u)
                    {
                        vzkazProUzivatele += "\n" + ResourceString.Get(2040635794);
                    }
                }

                // The prompt is shown whenever maska is nonzero. If every bit was removed from the
                // copy, it is still shown, with an empty detail list formatted into the
                // RESET_ARCHIVES_TOO text.
                EventReturn eventValue = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO,
                    TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO), vzkazProUzivatele)));

                if (eventValue == EventReturn.No)
                {
                    // Refusing aborts the operation with BREAK, and no mask is returned. Any
                    // answer other than No returns the full mask.
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                }
            }
            return maska;
        }
    }
}
