/*
 * Adds query properties and lookup functions to the tree, all reading Nodes and filtering on each
 * node's Tag: its Typ, its attribute flags and, for device tags, its Bit_PORT. The properties are
 * deferred LINQ queries or FirstOrDefault calls, so every access re-runs against the current
 * Nodes. GetIDVDatabaziByElcorIndex builds on GetCitacByIDV, and GetCitacePouzitePro maps archive
 * entries back to nodes by IDVDatabazi.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region Properties

            public IEnumerable<TreeNodeStructure> MimozarizeniTreeNodes => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR));

            public IEnumerable<PARAM.OBJEKTDATA> Objekty => Nodes.Select(e => e.Tag).Where(e => e.Typ == Enums.TYP.PRUTOKKOR);

            /// <summary>
            /// Returns the first communicating, non-hardware device on COM1, or null; the cast to
            /// ZARIZENIDATA runs only after both flag checks pass.
            /// </summary>
            public TreeNodeStructure TreeNodeCom1 => Nodes.Where(e => e.Tag.Attrib.KomunikujiciZarizeni && !e.Tag.Attrib.HardwarePristroje && ((PARAM.ZARIZENIDATA)e.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM1).FirstOrDefault();

            public TreeNodeStructure TreeNodeCom2 => Nodes.Where(e => e.Tag.Attrib.KomunikujiciZarizeni && !e.Tag.Attrib.HardwarePristroje && ((PARAM.ZARIZENIDATA)e.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM2).FirstOrDefault();

            public IEnumerable<OBJEKTDATA> Modemy => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.MODEM)).Select(e => e.Tag);

            public IEnumerable<TreeNodeStructure> ELCORech1TreeNodes => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.AI_ELCOR3, Enums.TYP.AO_ELCOR3) && (e.Tag as PARAM.ZARIZENIDATA).Bit_PORT == Enums.ZARIZENIPORT.COM1);

            public IEnumerable<TreeNodeStructure> ELCORech2TreeNodes => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.AI_ELCOR3, Enums.TYP.AO_ELCOR3) && (e.Tag as PARAM.ZARIZENIDATA).Bit_PORT == Enums.ZARIZENIPORT.COM2);

            public IEnumerable<TreeNodeStructure> ElgasProSRMTreeNodes => Nodes.Where(e => e.Tag.Typ == Enums.TYP.SRM);

            public IEnumerable<TreeNodeStructure> PocitadlaTreeNodes => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.TEPLOTA_4W));

            /// <summary>
            /// Selects by port IB0, and the Com2 variant by IB1, not by COM1 or COM2.
            /// </summary>
            public IEnumerable<TreeNodeStructure> ElgasTreeNodesCom1 => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W, Enums.TYP.KOMBICIDLOELGAS) && ((PARAM.ZARIZENIDATA)e.Tag).Bit_PORT == Enums.ZARIZENIPORT.IB0);

            public IEnumerable<TreeNodeStructure> ElgasTreeNodesCom2 => Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W, Enums.TYP.KOMBICIDLOELGAS) && ((PARAM.ZARIZENIDATA)e.Tag).Bit_PORT == Enums.ZARIZENIPORT.IB1);
            #endregion

            #region Functions
            public OBJEKTDATA GetCitacByIDV(ushort citac)
            {
                // Searches only CITAC and CITACDOUBLE nodes; the first with IDVDatabazi equal to
                // citac wins, else null.
                return Nodes.Where(e => Enums.In(e.Tag.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)).Select(e => e.Tag).FirstOrDefault(e => (e as PARAM.VELICINADATA).IDVDatabazi == citac);
            }

            public ushort GetIDVDatabaziByElcorIndex(OBJEKTCISLODATA i)
            {
                // Finds a counter with the same IDVDatabazi as i, so the result is that value when
                // one exists, e.g. 5 stays 5, and 0 otherwise.
                var d = GetCitacByIDV((i as PARAM.VELICINADATA).IDVDatabazi);
                return d is PARAM.VELICINADATA ? (d as PARAM.VELICINADATA).IDVDatabazi : (ushort)0;
            }

		public Dictionary<ushort, List<OBJEKTCISLODATA>> GetCitacePouzitePro(int i)
            {
                // Takes the first RYCHLYARCHIV node's archive structure for i, keeping only
                // VELICINADATA entries.
                var l = (Nodes.Where(e => e.Tag.Typ == Enums.TYP.RYCHLYARCHIV).FirstOrDefault().Tag as PARAM.RYCHLYARCHIVDATA).GetStrukturuArchivu(i).Where(e => e is PARAM.VELICINADATA);

                Dictionary<ushort, List<OBJEKTCISLODATA>> d = new Dictionary<ushort, List<OBJEKTCISLODATA>>();

                foreach(var c in l.GroupBy(e => e._IDV))
                {
                    // Keeps a group only when the first node whose IDVDatabazi matches its _IDV
                    // key passes OBJEKTDATA.IsCitac.
                    if(OBJEKTDATA.IsCitac(Nodes.Where(e => e.Tag is PARAM.VELICINADATA).Where(e => (ushort)(e.Tag as PARAM.VELICINADATA).IDVDatabazi == (ushort)(c.Key)).FirstOrDefault().Tag))
                    {
                        var dd = c.ToList();
                        // If the key, cast to ushort, is already taken, the group goes under key
                        // times 1000 instead, so key 3 becomes 3000.
                        if (d.ContainsKey((ushort)c.Key))
                            d.Add((ushort)(c.Key * 1000), dd);
                        else
                            d.Add((ushort)c.Key, dd);
                    }
                }
                    return d;
            }
            #endregion
        }
    }
}
