/*
 * Reports summary facts about the tree held in TreeStructure. Integer properties either count the
 * children of the root node Nodes[0] or count the items returned by ListOfAll(null) that pass a
 * filter, which almost always requires POZICE == LocationType.Vypocet and BAHAST == BaHAST.Main.
 * Boolean properties check whether any direct child of the root has a data.NAZEV containing a
 * given substring. Every property recomputes its result on each read, and none stores state.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System;
    using System.Linq;

    public partial class PARAM
    {
        public partial class TreeStructure
        {
            public int PocetTypuZarizeni
            {
                get
                {
                    return Nodes[0].Nodes.Count;
                }
            }
            /// <summary>
            /// Adds up the child counts of each root child: two children with 3 and 4 children give
            /// 7.
            /// </summary>
            public int PocetTypuVelicinGlobal
            {
                get
                {
                    return Nodes[0].Nodes.Sum(p => p.Nodes.Count);
                }
            }

            /// <summary>
            /// Counts items whose ZAKLADNIVELICINYCF is 1 or 2.
            /// </summary>
            public int PocetZakladnichVelicin
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && (p.ZAKLADNIVELICINYCF == 1 || p.ZAKLADNIVELICINYCF == 2));
                }
            }

            /// <summary>
            /// An item counts if MERENAVELICINA is any value from 11 to 18, whatever its name.
            /// Otherwise it counts only if NAZEVANGLN contains "Energie" (case-sensitive), CAIF is
            /// 8 and MERENAVELICINA is not 19. For example, an item with MERENAVELICINA 19 named
            /// "Energie X" with CAIF 8 is left out. Because of short-circuiting, the name is read
            /// only when MERENAVELICINA is outside 11 to 18.
            /// </summary>
            public int PocetZakladnichEnergii
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && 
                        (p.MERENAVELICINA == 11 || 
                            p.MERENAVELICINA == 12 || 
                            p.MERENAVELICINA == 13 || 
                            p.MERENAVELICINA == 14 || 
                            p.MERENAVELICINA == 15 || 
                            p.MERENAVELICINA == 16 || 
                            p.MERENAVELICINA == 17 || 
                            p.MERENAVELICINA == 18 ||
                            (p.NAZEVANGLN.Contains("Energie") && p.CAIF == 8 && p.MERENAVELICINA != 19)
                        ) 
                    );
                }
            }

            /// <summary>
            /// Both branches require ZAKLADNIVELICINYCF == 2. The first counts CAIF 7 on its own.
            /// The second counts CAIF 17 only when the upper-cased name contains ALARM but not
            /// DETAIL, so "Alarm Sum" counts and "Alarm Detail" does not.
            /// </summary>
            public int PocetTypuJenSumAlarmu
            {
                get
                {
                    return this.ListOfAll(null).Count(p => 
                      (p.POZICE == LocationType.Vypocet && p.ZAKLADNIVELICINYCF == 2 && p.BAHAST == BaHAST.Main && p.CAIF == 7) ||
                      (p.POZICE == LocationType.Vypocet && p.ZAKLADNIVELICINYCF == 2 && p.CAIF == 17 && p.BAHAST == BaHAST.Main && p.NAZEVANGLN.ToUpper().Contains("ALARM") && p.NAZEVANGLN.ToUpper().Contains("DETAIL") == false));
                }
            }

            public int PocetTypuJenChybZarizeni
            {
                get
                {
                    return this.ListOfAll(null).Count(p=> p.POZICE == LocationType.Vypocet && p.ZAKLADNIVELICINYCF == 2 && p.BAHAST == BaHAST.Main && p.CAIF == 3);
                }
            }

            /// <summary>
            /// The name test ignores case: it must contain CALL together with COUNT or NUMBER, so
            /// "Call number" counts but "Call" alone does not.
            /// </summary>
            public int PocetTypuJenSumVolani
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && p.CAIF == 4 && p.NAZEVANGLN.ToUpper().Contains("CALL") && (p.NAZEVANGLN.ToUpper().Contains("COUNT") || p.NAZEVANGLN.ToUpper().Contains("NUMBER")));
                }
            }

            public int PocetTypuJenOken
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && p.CAIF == 2);
                }
            }

            /// <summary>
            /// The upper-cased FLOW test already matches "Flow", "Flow Counter" and "Flow number",
            /// and the QM test already matches "QMN". Only "Flom" and "MomP" add matches, and those
            /// two tests are case-sensitive. Every match also needs ZAKLADNIVELICINYCF == 1 and
            /// VELICINACF == 3.
            /// </summary>
            public int PocetPrutokuUNI
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && (p.NAZEVANGLN.Contains("Flow") || p.NAZEVANGLN.ToUpper().Contains("FLOW") || p.NAZEVANGLN.Contains("Flow Counter") || p.NAZEVANGLN.Contains("Flow number") || p.NAZEVANGLN.ToUpper().Contains("QM") || p.NAZEVANGLN.ToUpper().Contains("QV") || p.NAZEVANGLN.Contains("Flom") || p.NAZEVANGLN.Contains("QMN") || p.NAZEVANGLN.Contains("MomP")) && p.ZAKLADNIVELICINYCF == 1 && p.VELICINACF == 3);
                }
            }

            /// <summary>
            /// Here the null check is on NAZEVANGL, a different property from the NAZEVANGLN read
            /// by the other filters. The DETAIL exclusion ignores case.
            /// </summary>
            public int PocetZakladnichCitacuProStatus
            {
                get
                {
                    return this.ListOfAll(null).Count(p => p.POZICE == LocationType.Vypocet && p.BAHAST == BaHAST.Main && (p.CAIF == 16) && p.NAZEVANGL != null && p.NAZEVANGL.ToUpper().Contains("DETAIL") == false);
                }
            }


            /// <summary>
            /// The checks below look only at direct children of the root and match substrings, so
            /// any NAZEV that embeds one of these markers counts. This property is true if at least
            /// one of the five markers appears.
            /// </summary>
            public bool JeHWSystem
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("05C_Auto_Pristroj_HW") || p.data.NAZEV.Contains("06C_Auto_Pristroj_HW_CA2") || p.data.NAZEV.Contains("10C_Auto_Pristroj_HW_NAMUR")||p.data.NAZEV.Contains("16C_Auto_Pristroj_HW_3E")|| p.data.NAZEV.Contains("07C_Auto_Pristroj_HW_COMMON"));
                }
            }

            public bool JeHWOption
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("08C_Auto_Pristroj_HW_OPTION1") || p.data.NAZEV.Contains("09C_Auto_Pristroj_HW_UNI"));
                }
            }
  
            /// <summary>
            /// Matches are substring and case-sensitive, like every other flag check in this class.
            /// </summary>
            public bool JeHWOption2
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("11C_Auto_Pristroj_HW_OPTION2") || p.data.NAZEV.Contains("13C_Auto_Pristroj_HW_GPR") || p.data.NAZEV.Contains("14C_Auto_Pristroj_HW_IMPULSE_BOX"));
                }
            }

            public bool JeEXT1
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("02C_Auto_Pristroj_EXT") || p.data.NAZEV.Contains("01C_Auto_Pristroj_EXT") || p.data.NAZEV.Contains("12C_Auto_Pristroj_HW_NSF_INDEXER"));
                }
            }

            public bool JeEXT2
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("03C_Auto_Pristroj_EXT2") || p.data.NAZEV.Contains("04C_Auto_Pristroj_EXT2_SER"));
                }
            }

            /// <summary>
            /// Has no numeric prefix, so a marker carrying any prefix before
            /// "Auto_Pristroj_EncoderSCR" matches.
            /// </summary>
            public bool JeEncoderSCR
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("Auto_Pristroj_EncoderSCR"));
                }
            }

            public bool JeEncoderNAMUR
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("Auto_Pristroj_EncoderNamur"));
                }
            }

            public bool JeTMR
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("Auto_Pristroj_TMR"));
                }
            }

            public bool JeIndexer
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("Auto_Pristroj_Indexer"));
                }
            }

            public bool JeVypocetSystem
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("00C_Auto_Pristroj_VypocetSys"));
                }
            }

            public bool JeStatistikaSystem
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("96C_Auto_Pristroj_STAT"));
                }
            }

            public bool JePristrojDresserMC2
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("20C_Auto_Pristroj_HW_DresserMC2"));
                }
            }
            /// <summary>
            /// Matches the shortest marker of all: any root child whose NAZEV contains "EncoderHF"
            /// anywhere sets the flag.
            /// </summary>
            public bool JeEncoderHF
            {
                get
                {
                    return Nodes[0].Nodes.Any(p => p.data.NAZEV.Contains("EncoderHF"));
                }
            }
        }

    }

}
