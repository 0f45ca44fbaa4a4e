/*
 * Decides whether the tree's counters can serve as correction-flow sources and reports how the
 * quantities' IDVDatabazi identifiers are taken. The four MuzeByt properties scan every CITACDATA
 * node and stop at the first counter on input 0 or 1 that matches; that counter yields the
 * negation of the matching JeKorekcni flag. With no match they yield false. The IDVDatabazi
 * properties group quantities by identifier, pick out identifiers used more than once, and find
 * the largest one.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            public bool MuzeBytKorekcniPrutok1
            {
                get
                {
                    foreach (CITACDATA t in ListOfAll(a => a is CITACDATA))
                    {
                        // The first counter whose flow-data address is set, whose parent is one of
                        // the listed device types and whose Bit_VFVstup is set decides the result;
                        // later counters are not checked.
                        if (t.Vstup == 0 && t.AdresaDatPrutoku.TypCisloObjekt != null && Enums.In(t.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) && t.Bit_VFVstup)
                            return !JeKorekcniPrutok1;
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniPrutok2
            {
                get
                {
                    foreach (CITACDATA t in ListOfAll(a => a is CITACDATA))
                    {
                        if (t.Vstup == 1 && t.AdresaDatPrutoku.TypCisloObjekt != null && Enums.In(t.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) && t.Bit_VFVstup)
                            return !JeKorekcniPrutok2;
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniPrutokModulu1
            {
                get
                {
                    foreach (CITACDATA t in ListOfAll(a => a is CITACDATA))
                    {
                        // Because && binds tighter than ||, a counter under an ENCODER_HF parent
                        // qualifies even without Bit_VFVstup, while the other three parent types
                        // need it.
                        if (t.Vstup == 0 && t.AdresaDatPrutoku.TypCisloObjekt != null && (Enums.In(t.Parent.Typ, Enums.TYP.ENCODER_HF) || Enums.In(t.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && t.Bit_VFVstup))
                            return !JeKorekcniPrutokModulu1;
                    }
                    return false;
                }
            }

            public bool MuzeBytKorekcniPrutokModulu2
            {
                get
                {
                    foreach (CITACDATA t in ListOfAll(a => a is CITACDATA))
                    {
                        if (t.Vstup == 1 && t.AdresaDatPrutoku.TypCisloObjekt != null && (Enums.In(t.Parent.Typ, Enums.TYP.ENCODER_HF) || Enums.In(t.Parent.Typ, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) && t.Bit_VFVstup))
                            return !JeKorekcniPrutokModulu2;
                    }
                    return false;
                }
            }

            public Dictionary<ushort, List<OBJEKTCISLODATA>> ObsazeniIDVDatabazi
            {
                get
                {
                    // Identifiers 3, 3 and 7 give {3: [a, b], 7: [c]}.
                    return ListOfVeliciny(a => true).OrderBy(a => a.IDVDatabazi).GroupBy(a => a.IDVDatabazi).ToDictionary(a => a.Key, a => a.ToList());
                }
            }

            public Dictionary<ushort, List<OBJEKTCISLODATA>> DuplicitneIDVDatabazi
            {
                get
                {
                    // For the example above this leaves only {3: [a, b]}.
                    return ObsazeniIDVDatabazi.Where(a => a.Value.Count > 1).ToDictionary(a => a.Key, a => a.Value);
                }
            }

            public ushort NejvetsiIDVDatabazi
            {
                get
                {
                    // With no VELICINADATA nodes, the identifier of a newly constructed
                    // VELICINADATA is returned.
                    return ((VELICINADATA)ListOfAll(a => a is VELICINADATA).OrderBy(a => ((VELICINADATA)a).IDVDatabazi).DefaultIfEmpty(new VELICINADATA()).LastOrDefault()).IDVDatabazi;
                }
            }
        }
    }
}
