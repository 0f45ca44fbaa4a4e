/*
 * Maintains a parameter tree of devices and their quantities. ToOPC flattens the quantities into
 * an ordered text list of database IDs, each with a group tag. Rebuild runs a fixed chain of
 * passes that recompute derived flags and numbering across the tree. Several passes treat
 * Nodes[0].Nodes as the device level and walk each device's descendants with ListOfAll. The
 * quick-archive pass first clears the fast-archive flags and then sets them again from the enabled
 * archive records, so the flags follow the current archive setup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Xml.Linq;
using System.Data;
using KeyManager;

namespace Obvivo.Comms.Core.DataFabric
{
    using Enums;

    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Constants used by Rebuild when it is called without an argument; ToOPC reads
            /// UmiBytCORTEX from it, and ZjistiDelkyArchivu always receives this field.
            /// </summary>
            public SYSTEMDATAKONST ConstParam;
            /// <summary>
            /// Collects errors; RebuildRovnice adds one entry, with the failing equation attached,
            /// when an expression cannot be rewritten.
            /// </summary>
            public TreeErrorList ListChyb;

            /// <summary>
            /// Root of the tree; the rebuild passes read Nodes[0].Nodes as the list of devices, so
            /// a device's index in that list is its order number.
            /// </summary>
            public List<TreeNodeStructure> Nodes;

            /// <summary>
            /// Returns a blank line, then the fixed header entry, then one "ID,group" line per
            /// quantity. DIAGNOSTIKA quantities get MD_DM when ConstParam.UmiBytCORTEX is set, and
            /// every other quantity gets MD_VELIC.
            /// </summary>
            public List<string> ToOPC()
            {
                List<string> vystup = new List<string>();
                // Sorting by OPCName once here sets the order of quantities within each type group
                // below.
                List<OBJEKTCISLODATA> lcd = ListOfVeliciny().OrderBy(x => x.OPCName()).ToList();
                vystup.Add("");
                vystup.Add("00,PC_PC");

                // Each array is one output group, and groups are written in this order, so all
                // analog quantities come before all counters regardless of name. Quantities whose
                // type is in no group are left out of the result.
                List<TYP[]> seznam = new List<TYP[]>();
                seznam.Add(new TYP[] { TYP.ANALOG, TYP.ANALOGINT, TYP.ANALOGVYSTUP });
                seznam.Add(new TYP[] { TYP.ANALOGINTDOUBLE });
                seznam.Add(new TYP[] { TYP.ANALOGSTAT });
                seznam.Add(new TYP[] { TYP.ANALOGTIMESTAT });
                seznam.Add(new TYP[] { TYP.CITAC, TYP.CITACINT, TYP.IMPULSVYSTUP });
                seznam.Add(new TYP[] { TYP.CITACDOUBLE });
                seznam.Add(new TYP[] { TYP.CITACKOR });
                seznam.Add(new TYP[] { TYP.CITACNAHR });
                seznam.Add(new TYP[] { TYP.CITACNAHRDOUBLE });
                seznam.Add(new TYP[] { TYP.CITACSTAT });
                seznam.Add(new TYP[] { TYP.CITACSTATDOUBLE });
                seznam.Add(new TYP[] { TYP.TIMER });
                seznam.Add(new TYP[] { TYP.CITACPREP });
                seznam.Add(new TYP[] { TYP.CITACPREPNAHR });
                seznam.Add(new TYP[] { TYP.CITACPREPSTAT });
                seznam.Add(new TYP[] { TYP.CITACROZDIL });
                seznam.Add(new TYP[] { TYP.CITACPREPROZDIL });
                seznam.Add(new TYP[] { TYP.CITACTARIF });
                seznam.Add(new TYP[] { TYP.CITACTARIFDOUBLE });
                seznam.Add(new TYP[] { TYP.CITACPREPTARIF });
                seznam.Add(new TYP[] { TYP.ENERGIE });
                seznam.Add(new TYP[] { TYP.ENERGIENAHR });
                seznam.Add(new TYP[] { TYP.PRUTOK });
                seznam.Add(new TYP[] { TYP.PRUTOKSTAT });
                seznam.Add(new TYP[] { TYP.PRUTOKTIMESTAT });
                seznam.Add(new TYP[] { TYP.PRUTOKKOR });
                seznam.Add(new TYP[] { TYP.PRUTOKPREP });
                seznam.Add(new TYP[] { TYP.KOEFPREP }); 
                seznam.Add(new TYP[] { TYP.KOMPRES });
                seznam.Add(new TYP[] { TYP.KOMPRES_Z });
                seznam.Add(new TYP[] { TYP.KOMPRES_ZB });
                seznam.Add(new TYP[] { TYP.VYHREVNOST });
                seznam.Add(new TYP[] { TYP.HUSTOTA });

                seznam.Add(new TYP[] { TYP.OKNOTARIF });
                seznam.Add(new TYP[] { TYP.DIAGNOSTIKA });
                seznam.Add(new TYP[] { TYP.BINSTAV, TYP.BINARVYSTUP, TYP.BINARINT, TYP.CHYBAZARIZENI, TYP.SUMAALARMU, TYP.SUMAVOLANI, TYP.OKNO});
                seznam.Add(new TYP[] { TYP.SETPOINT });

                foreach (TYP[] list in seznam)
                {
                    // lcd holds OBJEKTCISLODATA, so this foreach casts each matching item to
                    // VELICINADATA.
                    foreach (VELICINADATA lvd in lcd.Where(x => x.Typ.In(list)))
                        vystup.Add(string.Format("{0},{1}", lvd.IDVDatabazi, (lvd.Typ == TYP.DIAGNOSTIKA && ConstParam.UmiBytCORTEX) ? "MD_DM" : "MD_VELIC", lvd.Nazev));
                }
                return vystup;
            }

            /// <summary>
            /// Rebuildy struktury objektového stromku aby všechny vzájemné odkazy šly bezpečně najít.
            /// </summary>
            public void Rebuild(SYSTEMDATAKONST lConstParam = null)
            {
                // An explicit argument overrides the stored constants for the passes that take
                // them; RebuildDelkyArchivu uses the same choice, while ZjistiDelkyArchivu is
                // always given ConstParam.
                SYSTEMDATAKONST SDK1 = lConstParam ?? ConstParam;
                RebuildNormalize(SDK1);

                RebuildOdvozeneVeliciny(SDK1);
                RebuildSkryteVazbyParametru();

                RebuildParoveCitace();
                RebuildZarizeniBit();
                // RebuildRovnice stops at the first equation it cannot rewrite and returns false;
                // that result is not used here, and the remaining passes still run.
                RebuildRovnice();
                RebuildQuickArchive();
                RebuildOperaceSBinarnimArchivem();
                RebuildZpetneOdkazy();
                RebuildPoradiZobrazeni();
                RebuildAdrOkam();
                RebuildParents();
                RebuildZakladniVelicina();
                RebuildNejmensiPeriodaSystemData();
                RebuildPoradiZarizeni();
                ZjistiPoctyVelicin();

                RebuildDelkyArchivu(lConstParam ?? ConstParam);
                ZjistiDelkyArchivu(ConstParam);
            }

            public void RebuildQuickArchive()
            {
                // First pass: clear the fast-archive flags on gas pressure and temperature devices
                // and on analog and binary quantities, so flags from archives that were removed or
                // changed do not survive.
                foreach (TreeNodeStructure SystemData in Nodes[0].Nodes)
                {
                    // A device node without a Tag falls back to default(TYP).
                    TYP devType = (SystemData.Tag != null ? SystemData.Tag.Typ : (TYP?)null) ?? default(TYP);
                    if (devType == TYP.TLAKELGAS || devType == TYP.TEPLOTAELGAS || devType == TYP.DIFTLAKELGAS || devType == TYP.TEPLOTA_4W)
                    {
                        ((ZARIZENIDATA)SystemData.Tag).Bit_Rychly1Archiv = false;
                        ((ZARIZENIDATA)SystemData.Tag).Bit_Rychly2Archiv = false;
                    }
                    foreach (OBJEKTDATA lvd in SystemData.ListOfAll())
                    {
                        TYP typ = (lvd != null ? lvd.Typ : (TYP?)null) ?? default(TYP);
                        switch (typ)
                        {
                            case TYP.ANALOG:
                                ((ANALOGDATA)lvd).Bit_ArchivRychly1 = false;
                                ((ANALOGDATA)lvd).Bit_ArchivRychly2 = false;
                                break;

                            case TYP.BINSTAV:
                            case TYP.BINARINT:
                            case TYP.BINARVYSTUP:
                            case TYP.CHYBAZARIZENI:
                            case TYP.SUMAALARMU:
                            case TYP.SUMAVOLANI:
                                ((VELICINABINDATA)lvd).Bit_ArchivRychly1 = false;
                                ((VELICINABINDATA)lvd).Bit_ArchivRychly2 = false;
                                break;
                        }
                    }
                }

                // Second pass: set the flags again from each enabled quick archive. Cislo 0 maps
                // to the first fast archive and 1 to the second; any other number sets nothing.
                foreach (RYCHLYARCHIVDATA rad in ListOfAll(x => x.Bit_Archivovat))
                {
                    if (rad.Bit_Archivovat)
                        foreach (OBJEKTDATA lvd in ListOfVeliciny())
                        {
                            // A binary quantity is marked when the archive uses binary triggering
                            // and its binary-condition address points at that quantity.
                            if (PARAM.PrevedNaZakladniTypZnacky(lvd.Typ, false, false) == TYP.BINSTAV && rad.Bit_Binar && (EntityFabric)rad.AdresaDatBinPodminky.TypCisloObjekt == (EntityFabric)lvd)
                            {
                                if (rad.Cislo == 0) ((BINARDATA)lvd).Bit_ArchivRychly1 = true;
                                if (rad.Cislo == 1) ((BINARDATA)lvd).Bit_ArchivRychly2 = true;
                            }
                            // An analog quantity is marked when the archive has any trigger
                            // (minimum, maximum, gradient or binary) and its value address points
                            // at that quantity.
                            if (PARAM.PrevedNaZakladniTypZnacky(lvd.Typ, false, false) == TYP.ANALOG && (rad.Bit_Minimum || rad.Bit_Maximum || rad.Bit_Gradient || rad.Bit_Binar) && (EntityFabric)rad.AdresaDatVeliciny.TypCisloObjekt == (EntityFabric)lvd)
                            {
                                if (rad.Cislo == 0) ((ANALOGDATA)lvd).Bit_ArchivRychly1 = true;
                                if (rad.Cislo == 1) ((ANALOGDATA)lvd).Bit_ArchivRychly2 = true;
                                if (lvd.Parent.Typ.In(TYP.TLAKELGAS, TYP.DIFTLAKELGAS, TYP.TEPLOTAELGAS, TYP.TEPLOTA_4W))     // Tlak a diferencni tlak v rychlem archivu 4W plynu
                                {
                                    ((TLAKELGASDATA)(EntityFabric)lvd.Parent).PocetVzorkuRychArch = rad.PocetVzorkuRychArch;
                                    // The parent device also takes the archive's sample count;
                                    // when two archives match, the one processed last decides the
                                    // count.
                                    if (rad.Cislo == 0) ((TLAKELGASDATA)(EntityFabric)lvd.Parent).Bit_Rychly1Archiv = true;
                                    if (rad.Cislo == 1) ((TLAKELGASDATA)(EntityFabric)lvd.Parent).Bit_Rychly2Archiv = true;
                                }
                            }
                        }
                }
            }

            public void RebuildZakladniVelicina()
            {
                foreach (TreeNodeStructure SystemData in Nodes?[0].Nodes)
                {
                    TYP devType = (SystemData.Tag != null ? SystemData.Tag.Typ : (TYP?)null) ?? default(TYP);
                    // Only the listed encoder, corrector, gas-sensor and I/O device types get
                    // Bit_ZakladniVelicina recomputed from MaZakladniVelicinu; every other device
                    // keeps its current value.
                    switch (devType)
                    {
                        case TYP.ENCODER_SCR:
                        case TYP.ENCODER_SCR3:
                        case TYP.ENCODER_NAMUR:
                        case TYP.ENCODER_NAMUR3:
                        case TYP.ENCODER_HF:
                        case TYP.INDEXER:
                        case TYP.HWELCOR2:
                        case TYP.HWMELCOR2:
                        case TYP.HWMAXELCOR2:
                        case TYP.HWNANOELCOR:
                        case TYP.HWNANOELCOR3:
                        case TYP.HWMELCOR3:
                        case TYP.HWLITEELCOR3:
                        case TYP.HWPICOELCOR:
                        case TYP.HWPICOELCOR3:
                        case TYP.HWOPTION2:
                        case TYP.HWOPTIONMELCOR2:
                        case TYP.EXT1:
                        case TYP.EXT2:
                        case TYP.HWULTRAPICOELCOR3:
                        case TYP.HWPICODATCOM:
                        case TYP.TLAKELGAS:
                        case TYP.DIFTLAKELGAS:
                        case TYP.TEPLOTAELGAS:
                        case TYP.AI_ELCOR3:
                        case TYP.AO_ELCOR3:
                        case TYP.SRM:
                        case TYP.TEPLOTA_4W:
                        case TYP.TMR:
                            ((ZARIZENIDATA)SystemData.Tag).Bit_ZakladniVelicina = SystemData.MaZakladniVelicinu();
                            break;
                    }
                }
            }

            public void RebuildPoradiZarizeni()
            {
                // Each quantity that needs a device order gets its device's zero-based index; for
                // example, quantities under the third device get 2.
                for (ushort x = 0; x < Nodes[0].Nodes.Count; x++)
                    foreach (VELICINADATA PrutokZarizeni in Nodes[0].Nodes[x].ListOfAll(y => y.Bit_MaPoradiZarizeni))
                        PrutokZarizeni.PoradiZarizeni = x;

                // UNI flows are numbered 0, 1, 2 and onward in ListOfAll order; the byte counter
                // limits the range to 0–255.
                byte p = 0;
                foreach (PRUTOKPREPDATA prp in ListOfAll(x => x.Bit_PrutokUNI))
                    if (prp.Bit_PrutokUNI)
                        prp.PoradiPrutokUNI = p++;

                // Windows flagged Bit_OknoProZazeni get consecutive input numbers from 0 in the
                // same way.
                byte o = 0;
                foreach (OKNODATA prp in ListOfAll(x => x.Bit_OknoProZazeni))
                    prp.Vstup = o++;
            }

            /// <summary>
            /// Rebuild rovnic a digitů čítačů
            /// </summary>
            /// <returns>Vrati false, pokud se nepodarilo upravit vyjadreni nektere rovnice (chyba je v ListChyb)</returns>   
            public bool RebuildRovnice()
            {
                // Equation and constant quantities have their expressions rewritten. The first
                // exception adds an error to ListChyb and returns false, so later equations and
                // the digit pass below are skipped.
                foreach (ROVNICEDATA rdata in ListOfVeliciny(x => x.Typ.In(TYP.ROVNICE, TYP.KONST)).Cast<ROVNICEDATA>())
                {
                    try
                    {
                        rdata.UpravVyjadreniVyrazu();
                    }
                    catch
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("PARAM.TreeStructure-Rebuild-ListChyb"), rdata.Oznaceni), rdata);
                        return false;
                    }

                }

               
                foreach (OBJEKTCISLODATA Vel in ListOfVeliciny())
                {
                    switch (Vel.Typ)
                    {
                        case TYP.CITAC:
                        case TYP.CITACINT:
                        case TYP.CITACDOUBLE:
                            // Counter digits are computed unless the parent is ENCODER_SCR,
                            // ENCODER_SCR3 or ENCODER_HF. Under ENCODER_NAMUR3 or EXT1 they are
                            // computed only when the counter's encoder type is not GWF_SCR. For
                            // example, a CITAC under EXT1 with GWF_SCR is skipped, while one with
                            // another encoder type is computed.
                            if (Vel.Parent.Typ != TYP.ENCODER_SCR && Vel.Parent.Typ != TYP.ENCODER_SCR3 && Vel.Parent.Typ != TYP.ENCODER_HF && (Vel.Parent.Typ != TYP.ENCODER_NAMUR3 && Vel.Parent.Typ != TYP.EXT1 || ((CITACDATA)Vel).TypEncoderu != TYPENKODERU.GWF_SCR)) PARAM.VypoctiCitacDigit(Vel);
                            break;
                        case TYP.CITACPREP:
                        case TYP.CITACPREPNAHR:
                        case TYP.IMPULSVYSTUP:
                            // Converted counters and pulse outputs are skipped under all five
                            // encoder-type parents, with no exception for the encoder type.
                            if (Vel.Parent.Typ != TYP.ENCODER_SCR && Vel.Parent.Typ != TYP.ENCODER_SCR3 && Vel.Parent.Typ != TYP.ENCODER_HF && Vel.Parent.Typ != TYP.ENCODER_NAMUR3 && Vel.Parent.Typ != TYP.EXT1) PARAM.VypoctiCitacDigit(Vel);
                            break;
                        case TYP.PRUTOK:
                            // Inside this case Vel.Typ is always PRUTOK, so the rule reduces to
                            // the one used for CITAC.
                            if (Vel.Parent.Typ != TYP.ENCODER_SCR && Vel.Parent.Typ != TYP.ENCODER_SCR3 && Vel.Parent.Typ != TYP.ENCODER_HF && (Vel.Parent.Typ != TYP.ENCODER_NAMUR3 && Vel.Parent.Typ != TYP.EXT1 || Vel.Typ != TYP.PRUTOK || ((PRUTOKDATA)Vel).TypEncoderu != TYPENKODERU.GWF_SCR)) PARAM.VypoctiCitacDigit(Vel);
                            break;
                        case TYP.PRUTOKKOR:
                        case TYP.PRUTOKPREP:
                            // Corrected and converted flows follow the same strict rule as
                            // converted counters.
                            if (Vel.Parent.Typ != TYP.ENCODER_SCR && Vel.Parent.Typ != TYP.ENCODER_SCR3 && Vel.Parent.Typ != TYP.ENCODER_HF && Vel.Parent.Typ != TYP.ENCODER_NAMUR3 && Vel.Parent.Typ != TYP.EXT1) PARAM.VypoctiCitacDigit(Vel);
                            break;
                    }
                }

                // Reaching this line means every equation was rewritten without an exception.
                return true;
            }
        }
    }
}
