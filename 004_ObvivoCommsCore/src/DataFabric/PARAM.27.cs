/*
 * Adds read-only checks and counts to the tree structure by walking the configured device tree. It
 * either filters nodes through ListOfNodes and ListOfAll or scans the direct children of Nodes[0],
 * matching tags by type and input index. From that it reports whether features are present: module
 * correction flows, devices on the serial ports, fast archives, barometric pressure, internal GSM
 * modems, particular boards and sensors. Every member recomputes on each read and stores nothing.
 * The MuzeBytKorekcni properties combine a per-counter hardware check with the matching JeKorekcni
 * flag.
 */
using KeyManager;
using static Obvivo.Comms.Core.DataFabric.Enums;
using System;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Collects flow-conversion entries under every unit node and takes the object their
            /// flow-data address points to. The result is true when any of those objects is a flow
            /// quantity on input 0. A target that is not VELICINADATA becomes null, and the
            /// null-conditional comparisons then evaluate false for it.
            /// </summary>
            public bool JeKorekcniPrutokModulu1 =>
                ListOfNodes(s => s.Tag.AttribZarizeni.Typ == TYPZARIZENI.JEDNOTKA)
                .SelectMany(c => c.ListOfAll(x => x is PRUTOKPREPDATA).Cast<PRUTOKPREPDATA>())
                .Select(g => g.AdresaDatPrutoku_CitacePrep.TypCisloObjekt as VELICINADATA)
                .Any(j => j?.Typ == TYP.PRUTOK && j?.Vstup == (byte)0);

            /// <summary>
            /// Same scan as the previous property, but matching flow quantities on input 1.
            /// </summary>
            public bool JeKorekcniPrutokModulu2 =>
                ListOfNodes(s => s.Tag.AttribZarizeni.Typ == TYPZARIZENI.JEDNOTKA)
                .SelectMany(c => c.ListOfAll(x => x is PRUTOKPREPDATA).Cast<PRUTOKPREPDATA>())
                .Select(g => g.AdresaDatPrutoku_CitacePrep.TypCisloObjekt as VELICINADATA)
                .Any(j => j?.Typ == TYP.PRUTOK && j?.Vstup == (byte)1);
            /// <summary>
            /// Both port checks require Umi_ELCOR3 and look only at the direct children of
            /// Nodes[0].
            /// </summary>
            public bool JeZarizeniNaCOM1 => SystemData.Umi_ELCOR3 && Nodes[0].Nodes.Any(c => c.Tag.AttribZarizeni.COM1);
            public bool JeZarizeniNaCOM2 => SystemData.Umi_ELCOR3 && Nodes[0].Nodes.Any(c => c.Tag.AttribZarizeni.COM2);
            /// <summary>
            /// Fast archives are looked up by type and number, with 0 for the first archive and 1
            /// for the second.
            /// </summary>
            public bool JeRychlyArchiv1 => FindObjectTypCislo(TYP.RYCHLYARCHIV, 0) != null;
            public bool JeRychlyArchiv2 => FindObjectTypCislo(TYP.RYCHLYARCHIV, 1) != null;
            public bool JeBarometrickyTlak
            {
                get
                {
                    // Returns on the first analog item whose input equals the barometric-pressure
                    // input configured on the device node it was found under. The cast assumes
                    // every item typed ANALOG is an ANALOGDATA.
                    foreach (var tree in ListOfNodes(null))
                    {
                        foreach (var item in tree.ListOfAll(null))
                        {
                            if (item.Typ == TYP.ANALOG && ((ANALOGDATA)item).Vstup == tree.Tag.AttribZarizeni.BarTlak)
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// Cast&lt;MODEMDATA&gt; assumes every COMMUNICATION item is a MODEMDATA, otherwise
            /// enumeration throws InvalidCastException. This gate reads ConstParam.Umi_ELCOR3, not
            /// SystemData.
            /// </summary>
            public bool jeInterniModemGSM_PAR_E3 =>
                     ConstParam.Umi_ELCOR3 && ListOfAll(m => m.Typ == TYP.COMMUNICATION).Cast<MODEMDATA>().Any(m => m.Bit_InterniModem && m.TypModemu.In(TYPMODEMU.GSM, TYPMODEMU.GSM_SMS));
            /// <summary>
            /// Counts ENC2, ENC2PLUS and Modbus boards among the direct children of Nodes[0]. The
            /// SLOT2 property applies the identical filter.
            /// </summary>
            public int PocetDesekAIO_SLOT1 => Nodes[0].Nodes.Count(c => c.Tag is ENC2DATA || c.Tag is ENC2PLUSDATA || c.Tag is MODBUSDATA);
            public int PocetDesekAIO_SLOT2 => Nodes[0].Nodes.Count(c => c.Tag is ENC2DATA || c.Tag is ENC2PLUSDATA || c.Tag is MODBUSDATA);
            public bool JeDeskaSRM => Nodes[0].Nodes.Any(c => c.Tag is SRMDATA);
            public bool JeDeskaPT_4W => Nodes[0].Nodes.Any(c => c.Tag is PT4WDATA);
            /// <summary>
            /// Sensors on bus input 0 or 1 are counted only when Umi_ELCOR3 is set; otherwise the
            /// count is 0.
            /// </summary>
            public int PocetCidelIB0 => SystemData.Umi_ELCOR3 ? Nodes[0].Nodes.Count(c => c.Tag is CIDLODATA && ((CIDLODATA)c.Tag).Vstup == 0) : 0;
            public int PocetCidelIB1 => SystemData.Umi_ELCOR3 ? Nodes[0].Nodes.Count(c => c.Tag is CIDLODATA && ((CIDLODATA)c.Tag).Vstup == 1) : 0;
            public bool MuzeBytKorekcniCitac1
            {
                get
                {
                    // Only the first counter on input 0 that has a flow-data target, a parent of
                    // one of the listed hardware types and the VF input bit decides the result. It
                    // is true only while JeKorekcniCitac1 is false. If no counter matches, the
                    // result is false.
                    foreach (var c in ListOfAll(ok => ok is CITACDATA))
                    {
                        var cit = (CITACDATA)c;

                        if (cit.Vstup != 0) continue;
                        if (cit.AdresaDatPrutoku.TypCisloObjekt != null && cit.Parent.Typ.In(TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.HWNANOELCOR) && cit.Bit_VFVstup)
                        {
                            return JeKorekcniCitac1 == false;
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// Mirrors the previous property for counters on input 1, checked against
            /// JeKorekcniCitac2.
            /// </summary>
            public bool MuzeBytKorekcniCitac2
            {
                get
                {
                    foreach (var c in ListOfAll(ok => ok is CITACDATA))
                    {
                        var cit = (CITACDATA)c;

                        if (cit.Vstup != 1) continue;
                        if (cit.AdresaDatPrutoku.TypCisloObjekt != null && cit.Parent.Typ.In(TYP.HWELCOR2, TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.HWNANOELCOR) && cit.Bit_VFVstup)
                        {
                            return JeKorekcniCitac2 == false;
                        }
                    }
                    return false;
                }
            }
            public bool MuzeBytKorekcniCitacModulu1
            {
                get
                {
                    foreach (var c in ListOfAll(ok => ok is CITACDATA))
                    {
                        var cit = (CITACDATA)c;

                        if (cit.Vstup != 0) continue;
                        // Because && binds tighter than ||, ENCODER_HF parents qualify without the
                        // VF bit, while ENCODER_NAMUR3, EXT1 and TMR parents also need
                        // Bit_VFVstup.
                        if (cit.AdresaDatPrutoku.TypCisloObjekt != null &&
                            (cit.Parent.Typ.In(TYP.ENCODER_HF) ||
                            cit.Parent.Typ.In(TYP.ENCODER_NAMUR3, TYP.EXT1, TYP.TMR) && cit.Bit_VFVstup))
                        {
                            return JeKorekcniCitacModulu1 == false;
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// Same module check for counters on input 1, answered against JeKorekcniCitacModulu2.
            /// </summary>
            public bool MuzeBytKorekcniCitacModulu2
            {
                get
                {
                    foreach (var c in ListOfAll(ok => ok is CITACDATA))
                    {
                        var cit = (CITACDATA)c;

                        if (cit.Vstup != 1) continue;
                        if (cit.AdresaDatPrutoku.TypCisloObjekt != null &&
                           (cit.Parent.Typ.In(TYP.ENCODER_HF) ||
                           cit.Parent.Typ.In(TYP.ENCODER_NAMUR3, TYP.EXT1, TYP.TMR) && cit.Bit_VFVstup))
                        {
                            return JeKorekcniCitacModulu2 == false;
                        }
                    }
                    return false;
                }
            }
        }
    }
}
