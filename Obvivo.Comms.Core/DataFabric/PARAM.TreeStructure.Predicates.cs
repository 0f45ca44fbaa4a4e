/*
 * Read-only predicates and counts over the parameter tree, each recomputed on every access by
 * scanning nodes and their objects, with no cached state. Flow predicates look under encoder, EXT1
 * and TMR nodes; device, board and sensor counts look only at direct children of Nodes[0], matched
 * by type and port; counter predicates scan every counter object and return at the first
 * qualifying one. The last three properties group VELICINADATA objects by IDVDatabazi to expose
 * which IDs are occupied, which are shared and the highest one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{  
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// True when any PRUTOKKOR object under an ENCODER_HF, ENCODER_NAMUR3, EXT1 or TMR node
            /// points through AdresaDatPrutoku_CitacePrep to a PRUTOK quantity on input 0;
            /// JeKorekcniPrutokModulu2 is the same test for input 1.
            /// </summary>
            public bool JeKorekcniPrutokModulu1
            {
                get
                {
                    foreach (TreeNodeStructure Node in ListOfNodes(t => Enums.In(t.Tag.Typ, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR)))
                    {
                        // The typed loop variable casts each object that passes the PRUTOKKOR
                        // filter, so every such object must be a PRUTOKPREPDATA.
                        foreach (PRUTOKPREPDATA Prutok in Node.ListOfAll(t => t.Typ == Enums.TYP.PRUTOKKOR))
                        {
                            // The `as` cast leaves V null for any other target type, and the
                            // null-conditional comparison below is then false, so such entries are
                            // skipped rather than throwing.
                            VELICINADATA V = Prutok.AdresaDatPrutoku_CitacePrep.TypCisloObjekt as VELICINADATA;
                            if (V?.Typ == Enums.TYP.PRUTOK)
                            {
                                if (V?.Vstup == 0)
                                    return true;
                            }
                        }
                    }
                    return false;
                }
            }

            public bool JeKorekcniPrutokModulu2
            {
                get
                {
                    foreach (TreeNodeStructure Node in ListOfNodes(t => Enums.In(t.Tag.Typ, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR)))
                    {
                        foreach (PRUTOKPREPDATA Prutok in Node.ListOfAll(t => t.Typ == Enums.TYP.PRUTOKKOR))
                        {
                            VELICINADATA V = Prutok.AdresaDatPrutoku_CitacePrep.TypCisloObjekt as VELICINADATA;
                            if (V?.Typ == Enums.TYP.PRUTOK)
                            {
                                if (V?.Vstup == 1)
                                    return true;
                            }
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// False outright when SystemData.Umi_ELCOR3 is off; otherwise looks for a direct child
            /// of Nodes[0] that is KomunikujiciZarizeni, not HardwarePristroje, and assigned to
            /// COM1.
            /// </summary>
            public bool JeZarizeniNaCOM1
            {
                get
                {
                    if (!SystemData.Umi_ELCOR3)
                        return false;
                    // Because && short-circuits, the cast to ZARIZENIDATA runs only on nodes that
                    // already passed both attribute checks.
                    return Nodes[0].Nodes.Any(t => t.Tag.Attrib.KomunikujiciZarizeni && !t.Tag.Attrib.HardwarePristroje && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM1);
                }
            }

            public bool JeZarizeniNaCOM2
            {
                get
                {
                    if (!SystemData.Umi_ELCOR3)
                        return false;
                    return Nodes[0].Nodes.Any(t => t.Tag.Attrib.KomunikujiciZarizeni && !t.Tag.Attrib.HardwarePristroje && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM2);
                }
            }

            /// <summary>
            /// Input 0 and 1 select the first and second RYCHLYARCHIV object; a non-null
            /// FindObjectTypCislo result means it exists.
            /// </summary>
            public bool JeRychlyArchiv1
            {
                get
                {
                    return FindObjectTypCislo(Enums.TYP.RYCHLYARCHIV, 0) != null;
                }
            }

            public bool JeRychlyArchiv2
            {
                get
                {
                    return FindObjectTypCislo(Enums.TYP.RYCHLYARCHIV, 1) != null;
                }
            }

            /// <summary>
            /// Scans every node and every object in it, returning true as soon as an ANALOG
            /// object's Vstup equals that same node's AttribZarizeni.BarTlak, so an input index is
            /// matched only against its own device's setting.
            /// </summary>
            public bool JeBarometrickyTlak
            {
                get
                {
                    foreach (var node in ListOfNodes())
                    {
                        foreach (var objekt in node.ListOfAll())
                        {
                            if (objekt.Typ == Enums.TYP.ANALOG && ((PARAM.ANALOGDATA)objekt).Vstup == node.Tag.AttribZarizeni.BarTlak)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Gated by ConstParam.Umi_ELCOR3, not SystemData like the COM and sensor checks; true
            /// when any MODEM object has Bit_InterniModem set and type GSM or GSM_SMS.
            /// </summary>
            public bool jeInterniModemGSM_PAR_E3
            {
                get
                {
                    if (ConstParam.Umi_ELCOR3)
                    {
                        foreach (MODEMDATA modem in ListOfAll(t => Enums.In(t.Typ, Enums.TYP.MODEM)))
                        {
                            if (modem.Bit_InterniModem && Enums.In(modem.TypModemu, Enums.TYPMODEMU.GSM, Enums.TYPMODEMU.GSM_SMS))
                                return true;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Counts AI_ELCOR3 and AO_ELCOR3 boards among the direct children of Nodes[0] by port,
            /// with COM1 counted for slot 1 and COM2 for slot 2; for example two AI boards on COM1
            /// and one AO on COM2 give 2 here and 1 for PocetDesekAIO_SLOT2. Unlike the sensor
            /// counts there is no Umi_ELCOR3 gate.
            /// </summary>
            public int PocetDesekAIO_SLOT1
            {
                get
                {
                    return Nodes[0].Nodes.Count(t => Enums.In(t.Tag.Typ, Enums.TYP.AI_ELCOR3, Enums.TYP.AO_ELCOR3) && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM1);
                }
            }

            public int PocetDesekAIO_SLOT2
            {
                get
                {
                    return Nodes[0].Nodes.Count(t => Enums.In(t.Tag.Typ, Enums.TYP.AI_ELCOR3, Enums.TYP.AO_ELCOR3) && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM2);
                }
            }

            /// <summary>
            /// Like JeDeskaPT_4W below, only direct children of Nodes[0] are checked, so a matching
            /// type deeper in the tree is not found.
            /// </summary>
            public bool JeDeskaSRM
            {
                get
                {
                    return Nodes[0].Nodes.Any(t => t.Tag.Typ == Enums.TYP.SRM);
                }
            }

            public bool JeDeskaPT_4W
            {
                get
                {
                    return Nodes[0].Nodes.Any(t => t.Tag.Typ == Enums.TYP.TEPLOTA_4W);
                }
            }

            /// <summary>
            /// Returns 0 without Umi_ELCOR3; otherwise counts pressure, temperature, TEPLOTA_4W and
            /// combined sensors on port IB0, and PocetCidelIB1 does the same for IB1. A TEPLOTA_4W
            /// board is counted here as well as making JeDeskaPT_4W true.
            /// </summary>
            public int PocetCidelIB0
            {
                get
                {
                    if (!SystemData.Umi_ELCOR3)
                        return 0;
                    return Nodes[0].Nodes.Count(t => Enums.In(t.Tag.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W,
                                                              Enums.TYP.KOMBICIDLOELGAS) && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.IB0);
                }
            }

            public int PocetCidelIB1
            {
                get
                {
                    if (!SystemData.Umi_ELCOR3)
                        return 0;
                    return Nodes[0].Nodes.Count(t => Enums.In(t.Tag.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W,
                                                              Enums.TYP.KOMBICIDLOELGAS) && ((ZARIZENIDATA)t.Tag).Bit_PORT == Enums.ZARIZENIPORT.IB1);
                }
            }

            /// <summary>
            /// Looks for a CITAC or CITACDOUBLE on input 0 with a flow address set, a parent of
            /// type HWELCOR2, HWMELCOR2, HWMAXELCOR2 or HWNANOELCOR, and Bit_VFVstup; the answer is
            /// then the negation of JeKorekcniCitac1, and false when no counter qualifies.
            /// </summary>
            public bool MuzeBytKorekcniCitac1
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t =>
                                                          Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 0 && Citac.AdresaDatPrutoku.TypCisloObjekt != null &&
                          Enums.In(Citac.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) &&
                          Citac.Bit_VFVstup)
                        {
                            // Returns at the first qualifying counter, so later counters are never
                            // examined; the result depends only on JeKorekcniCitac1 once one
                            // exists.
                            return !JeKorekcniCitac1;
                        }
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniCitac2
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t =>
                                                          Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 1 && Citac.AdresaDatPrutoku.TypCisloObjekt != null &&
                            Enums.In(Citac.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) &&
                            Citac.Bit_VFVstup)
                        {
                            return !JeKorekcniCitac2;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Same scan for module counters: an ENCODER_HF parent qualifies whatever Bit_VFVstup
            /// is, while ENCODER_NAMUR3, EXT1 and TMR parents also need Bit_VFVstup.
            /// </summary>
            public bool MuzeBytKorekcniCitacModulu1
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 0 && Citac.AdresaDatPrutoku.TypCisloObjekt != null)
                        {
                            if (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_HF) ||
                                (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && Citac.Bit_VFVstup))
                            {
                                return !JeKorekcniCitacModulu1;
                            }
                        }
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniCitacModulu2
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 1 && Citac.AdresaDatPrutoku.TypCisloObjekt != null)
                        {
                            if (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_HF) ||
                                (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && Citac.Bit_VFVstup))
                            {

                                return !JeKorekcniCitacModulu2;

                            }
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Uses exactly the same counter test as MuzeBytKorekcniCitac1 but negates
            /// JeKorekcniPrutok1, so the two answers differ only through those flags.
            /// </summary>
            public bool MuzeBytKorekcniPrutok1
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t =>
                                                          Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 0 && Citac.AdresaDatPrutoku.TypCisloObjekt != null &&
                            Enums.In(Citac.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) &&
                            Citac.Bit_VFVstup)
                        {                        
                            return !JeKorekcniPrutok1;
                        }
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniPrutok2
            {
                get
                {
                   
                   
                    foreach (CITACDATA Citac in ListOfAll(t =>
                                                          Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                      
                        if (Citac.Vstup == 1 && Citac.AdresaDatPrutoku.TypCisloObjekt != null &&
                           Enums.In(Citac.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) &&
                            Citac.Bit_VFVstup)
                        {
                            return !JeKorekcniPrutok2;
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Same module-counter test as MuzeBytKorekcniCitacModulu1, negating
            /// JeKorekcniPrutokModulu1 instead.
            /// </summary>
            public bool MuzeBytKorekcniPrutokModulu1
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 0 && Citac.AdresaDatPrutoku.TypCisloObjekt != null)
                        {
                            if (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_HF) ||
                                (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && Citac.Bit_VFVstup))
                            {
                                return !JeKorekcniPrutokModulu1;
                            }
                        }
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniPrutokModulu2
            {
                get
                {
                    foreach (CITACDATA Citac in ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                    {
                        if (Citac.Vstup == 1 && Citac.AdresaDatPrutoku.TypCisloObjekt != null)
                        {
                            if (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_HF) ||
                                (Enums.In(Citac.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && Citac.Bit_VFVstup))
                            {

                                return !JeKorekcniPrutokModulu2;

                            }
                        }
                    }
                    return false;
                }
            }

            /// <summary>
            /// Maps each IDVDatabazi to all quantities using it; sorting first means groups are
            /// formed in ascending ID order, for example IDs 5, 3, 5 on objects a, b, c give {3:
            /// [b], 5: [a, c]}.
            /// </summary>
            public Dictionary<UInt16, List<OBJEKTCISLODATA>> ObsazeniIDVDatabazi
            {
                get
                {
                    return ListOfVeliciny(t => t is VELICINADATA).OrderBy(t =>
                                                                ((VELICINADATA)t).IDVDatabazi).GroupBy(t => ((VELICINADATA)t).IDVDatabazi).ToDictionary(g => g.Key, g => g.ToList());
                }
            }

            /// <summary>
            /// Rebuilds the full map on each call and keeps only IDs used more than once, so the
            /// example above yields {5: [a, c]}; with no collisions the result is an empty
            /// dictionary.
            /// </summary>
            public Dictionary<UInt16, List<OBJEKTCISLODATA>> DuplicitneIDVDatabazi
            {
                get
                {
                    return ObsazeniIDVDatabazi.Where(t => t.Value.Count > 1).ToDictionary(t => t.Key, t => t.Value);
                }
            }

            public UInt16 NejvetsiIDVDatabazi
            {
                get
                {
                    // Takes the last element of an ascending sort, which is the largest ID. This
                    // scan uses ListOfAll, not the ListOfVeliciny source of the map above, and an
                    // empty tree returns the IDVDatabazi of a freshly constructed VELICINADATA.
                    return ((VELICINADATA)ListOfAll(t => t is VELICINADATA).OrderBy(t => ((VELICINADATA)t).IDVDatabazi).DefaultIfEmpty(new VELICINADATA()).LastOrDefault()).IDVDatabazi;
                }
            }

        }
    }

}
