/*
 * Exports the configured quantities as CSV lines for an OPC address-space import and exposes
 * computed counts and flags that query the same device tree. ToOPC writes a header row and a fixed
 * Time row, then one row per quantity, grouped by type. The properties recompute on every read
 * from Nodes[0] and its direct children, or from ListOfAll and ListOfNodes. Type checks are joined
 * with short-circuit &&, so each cast to a data class runs only after its type test has passed.
 */
using System.Collections.Generic;
using System.Linq;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric;

public partial class PARAM
{

    public partial class TreeStructure
    {
        public List<string> ToOPC()
        {
            List<string> liststr = new List<string>();
            List<OBJEKTCISLODATA> list;
            List<TYP[]> sestavy;

            // Quantities are sorted by Oznaceni once. The Where below keeps that order, so rows
            // come out sorted within each type group.
            list = ListOfVeliciny().OrderBy(o => o.Oznaceni).ToList();

            // This header row has 29 quoted columns. Every row added after it must supply the same
            // 29 comma-separated fields in the same order.
            liststr.Add("\"Item Location\",\"Name\",\"Simulate\",\"Simulation signal\",\"Manual\",\"Manual value\",\"Use conversion\",\"Conversion\",\"Value Type\",\"Default INT\",\"Default STRING\",\"Buffer Size\",\"Message Prefix\",\"Generate Alarms\",\"Limit Alarm Def.\",\"Digital Alarm Def.\",\"EU Units\",\"Description\",\"Close label\",\"Open label\",\"Default display\",\"Foreground color\",\"Background color\",\"Blink\",\"BMP File\",\"Sound File\",\"HTML File\",\"AVI File\",\"Monitor\"");
            liststr.Add(@"\\Address Space\DatcomRTU\System,Time,No,,No,,No,None (to/from float),STRING,0,,255,,No,,,,Cas vycteni z pristroje,,,,0,0,No,,,,,No");

            // Each array is one output group, and groups are written in the order listed. A
            // quantity whose type is in no group gets no row. No type appears in two groups, so a
            // quantity is written at most once.
            sestavy = new List<TYP[]>
            {
                new TYP[] { TYP.ANALOG, TYP.ANALOGINT, TYP.ANALOGVYSTUP },
                new TYP[] { TYP.ANALOGINTDOUBLE },
                new TYP[] { TYP.ANALOGSTAT },
                new TYP[] { TYP.ANALOGTIMESTAT },

                new TYP[] { TYP.CITAC, TYP.CITACINT, TYP.IMPULSVYSTUP },
                new TYP[] { TYP.CITACDOUBLE },
                new TYP[] { TYP.CITACKOR },
                new TYP[] { TYP.CITACNAHR },
                new TYP[] { TYP.CITACNAHRDOUBLE },
                new TYP[] { TYP.CITACSTAT },
                new TYP[] { TYP.CITACSTATDOUBLE },
                new TYP[] { TYP.TIMER },

                new TYP[] { TYP.CITACPREP },
                new TYP[] { TYP.CITACPREPNAHR },
                new TYP[] { TYP.CITACPREPSTAT },
                new TYP[] { TYP.CITACROZDIL },
                new TYP[] { TYP.CITACPREPROZDIL },

                new TYP[] { TYP.CITACTARIF },
                new TYP[] { TYP.CITACTARIFDOUBLE },
                new TYP[] { TYP.CITACPREPTARIF },
                
                new TYP[] { TYP.ENERGIE },
                new TYP[] { TYP.ENERGIENAHR },
                new TYP[] { TYP.PRUTOK },
                new TYP[] { TYP.PRUTOKSTAT },
                new TYP[] { TYP.PRUTOKTIMESTAT },
                new TYP[] { TYP.PRUTOKKOR },
                new TYP[] { TYP.PRUTOKPREP },
                new TYP[] { TYP.KOEFPREP },
                new TYP[] { TYP.KOMPRES },
                new TYP[] { TYP.KOMPRES_Z },
                new TYP[] { TYP.KOMPRES_ZB },
                new TYP[] { TYP.VYHREVNOST },
                new TYP[] { TYP.HUSTOTA },

                new TYP[] { TYP.OKNOTARIF },

                new TYP[] { TYP.DIAGNOSTIKA },

                new TYP[] { TYP.BINSTAV, TYP.BINARVYSTUP, TYP.BINARINT, TYP.CHYBAZARIZENI, TYP.SUMAALARMU,TYP.SUMAVOLANI, TYP.OKNO },
                new TYP[] { TYP.SETPOINT }
            };



            foreach (TYP[] typy in sestavy)
            {
                // The foreach casts each element to VELICINADATA, so every quantity whose type
                // matches a group must be of that class or the loop throws.
                foreach (VELICINADATA velicina in list.Where(t => t.Typ.In(typy)))
                {
                    // Name is IDVDatabazi and Description is Nazev, placed as the 2nd and 18th
                    // fields. Only the conversion field varies between rows. For example, a
                    // DIAGNOSTIKA quantity gives "None (to/from double)" when
                    // ConstParam.UmiBytCORTEX is set, and every other case gives "None (to/from
                    // float)".
                    string txt = string.Format("\\\\Address Space\\DatcomRTU\\Veliciny,{0},No,,No,,No,None (to/from {1}),STRING,0,,255,,No,,,,{2},,,,0,0,No,,,,,No",
                        velicina.IDVDatabazi,
                        (velicina.Typ == TYP.DIAGNOSTIKA && ConstParam.UmiBytCORTEX) ? "double" : "float",
                        velicina.Nazev);
                    liststr.Add(txt);
                }
            }

            return liststr;
        }

        /// <summary>
        /// Nodes[0] serves as the root, so this and every flag reading Nodes[0].Nodes require the
        /// tree to have at least one node.
        /// </summary>
        public int PocetTypuZarizeni => Nodes[0].Nodes.Count;
        /// <summary>
        /// Adds ListOfAll().Count for each top-level child. For example, children holding 3 and 5
        /// items give 8.
        /// </summary>
        public int PocetTypuVelicinGlobal => Nodes[0].Nodes.Sum(t => t.ListOfAll().Count);
        /// <summary>
        /// Counts only the listed types that have Bit_VelicinaMetrolog set. The cast to
        /// VELICINADATA is reached only after the type test succeeds.
        /// </summary>
        public int PocetZakladnichVelicin => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.ANALOG, TYP.CITAC, TYP.CITACNAHR, TYP.CITACDOUBLE, TYP.CITACKOR, TYP.CITACPREP, TYP.CITACNAHRDOUBLE, TYP.CITACPREPNAHR, TYP.ENERGIE, TYP.ENERGIENAHR, TYP.KOEFPREP, TYP.KOMPRES, TYP.KOMPRES_Z, TYP.KOMPRES_ZB }) && ((VELICINADATA)t).Bit_VelicinaMetrolog);
        public int PocetZakladnichEnergii => ListOfAll().Count(t => t.Typ == TYP.ENERGIE && ((VELICINADATA)t).Bit_VelicinaMetrolog);
        public int PocetTypuJenSumAlarmu => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.SUMAALARMU }));
        public int PocetTypuJenChybZarizeni => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.CHYBAZARIZENI }));
        public int PocetTypuJenSumVolani => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.SUMAVOLANI }));
        public int PocetTypuJenOken => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.OKNO }));
        /// <summary>
        /// The cast to PRUTOKPREPDATA is safe only because the Typ check before it has already
        /// passed.
        /// </summary>
        public int PocetPrutokuUNI => ListOfAll().Count(t => t.Typ == TYP.PRUTOKPREP && ((PRUTOKPREPDATA)t).Bit_PrutokUNI);
        public int PocetZakladnichCitacuProStatus => ListOfAll().Count(t => t.Typ.In(new TYP[] { TYP.CITAC, TYP.CITACPREP, TYP.CITACDOUBLE }) && ((VELICINADATA)t).Bit_VelicinaMetrolog);

        public bool JeHWSystem => Nodes[0].Nodes.Any(t => t.Tag.Attrib.HardwarePristroje);
        public bool JeHWOption => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.HWOPTIONMELCOR2);
        public bool JeHWOption2 => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.HWOPTION2);
        public bool JeEXT1 => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.EXT1);
        public bool JeEXT2 => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.EXT2);
        public bool JeEncoderSCR => Nodes[0].Nodes.Any(t => t.Tag.Typ.In(new TYP[] { TYP.ENCODER_SCR, TYP.ENCODER_SCR3 }));
        public bool JeEncoderNAMUR => Nodes[0].Nodes.Any(t => t.Tag.Typ.In(new TYP[] { TYP.ENCODER_NAMUR, TYP.ENCODER_NAMUR3 }));
        /// <summary>
        /// True when a top-level node is ENCODER_NAMUR or TMR, so a NAMUR encoder alone also makes
        /// this true.
        /// </summary>
        public bool JeTMR => Nodes[0].Nodes.Any(t => t.Tag.Typ.In(new TYP[] { TYP.ENCODER_NAMUR, TYP.TMR }));
        public bool JeIndexer => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.INDEXER);
        public bool JeVypocetSystem => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.VYPOCTY);
        public bool JeStatistikaSystem => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.STATISTIKA);
        public bool JePristrojDresserMC2 => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.DRESSERMC2);

        public bool JeEncoderHF => Nodes[0].Nodes.Any(t => t.Tag.Typ == TYP.ENCODER_HF);
        /// <summary>
        /// Looks only at nodes whose parent is one of the listed hardware or encoder types. It is
        /// true when a CITACDATA or PRUTOKDATA there uses a GWF_SCR encoder on input 0. The
        /// is-checks run before the final VELICINADATA cast.
        /// </summary>
        public bool JeEncoderGWF => ListOfNodes(t => t.Parent != null && t.Parent.Tag.Typ.In(new TYP[] { TYP.HWMELCOR2, TYP.HWMAXELCOR2, TYP.ENCODER_NAMUR, TYP.ENCODER_NAMUR3, TYP.EXT1 })).Any(t => ((t.Tag is CITACDATA && ((CITACDATA)t.Tag).TypEncoderu == TYPENKODERU.GWF_SCR) || (t.Tag is PRUTOKDATA && ((PRUTOKDATA)t.Tag).TypEncoderu == TYPENKODERU.GWF_SCR)) && ((VELICINADATA)t.Tag).Vstup == 0);


        /// <summary>
        /// Parent?.Tag.Typ yields null for a root node, so the comparison is false and only direct
        /// children of a VYPOCTY node are tested. The next three flags use the same filter.
        /// </summary>
        public bool JePocitanaEnergie => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.ENERGIE, TYP.ENERGIENAHR }));
        public bool JePocitanaVyhrevnost => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.VYHREVNOST }));
        public bool JePocitanaHustota => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.HUSTOTA }));
        /// <summary>
        /// Needs a KOEFPREP child with ModVypoctuKompres set, not just any KOEFPREP child.
        /// </summary>
        public bool JsouPocitaneKoefPrep => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.KOEFPREP }) && ((KOEFPREPDATA)t.Tag).ModVypoctuKompres);

        /// <summary>
        /// Follows AdresaDatCitace to the referenced counter, which must be CITAC or CITACDOUBLE,
        /// and reads that counter's Vstup. JeKorekcniCitac2 is identical except it matches input 1.
        /// </summary>
        public bool JeKorekcniCitac1 => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACKOR }) && ((CITACKORDATA)t.Tag).AdresaDatCitace.Typ.In(new TYP[] { TYP.CITAC, TYP.CITACDOUBLE }) && ((VELICINADATA)((CITACKORDATA)t.Tag).AdresaDatCitace.TypCisloObjekt).Vstup == 0);
        public bool JeKorekcniCitac2 => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACKOR }) && ((CITACKORDATA)t.Tag).AdresaDatCitace.Typ.In(new TYP[] { TYP.CITAC, TYP.CITACDOUBLE }) && ((VELICINADATA)((CITACKORDATA)t.Tag).AdresaDatCitace.TypCisloObjekt).Vstup == 1);

        public bool JeCitacPlynomeru1
        {
            get
            {
                // Without ConstParam.UmiBytPlynomer the flag is false and the tree is not scanned.
                if (ConstParam.UmiBytPlynomer)
                {
                    // Matches a CITACDOUBLE on input 0 whose parent has the HardwarePristroje
                    // attribute. JeCitacPlynomeru2 differs only in checking input 1.
                    return ListOfNodes(t => t.Parent != null && t.Parent.Tag.Attrib.HardwarePristroje).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACDOUBLE }) && ((VELICINADATA)t.Tag).Vstup == 0);
                }

                return false;
            }
        }

        public bool JeCitacPlynomeru2
        {
            get
            {
                if (ConstParam.UmiBytPlynomer)
                {
                    return ListOfNodes(t => t.Parent != null && t.Parent.Tag.Attrib.HardwarePristroje).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACDOUBLE }) && ((VELICINADATA)t.Tag).Vstup == 1);
                }

                return false;
            }
        }


        /// <summary>
        /// Uses the same counter-reference test as JeKorekcniCitac1, but under ENCODER_HF,
        /// ENCODER_NAMUR3, EXT1 or TMR parents instead of VYPOCTY.
        /// </summary>
        public bool JeKorekcniCitacModulu1 => ListOfNodes(t => t.Parent != null && t.Parent.Tag.Typ.In(new TYP[] { TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.EXT1, TYP.TMR })).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACKOR }) && ((CITACKORDATA)t.Tag).AdresaDatCitace.Typ.In(new TYP[] { TYP.CITAC, TYP.CITACDOUBLE }) && ((VELICINADATA)((CITACKORDATA)t.Tag).AdresaDatCitace.TypCisloObjekt).Vstup == 0);
        public bool JeKorekcniCitacModulu2 => ListOfNodes(t => t.Parent != null && t.Parent.Tag.Typ.In(new TYP[] { TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.EXT1, TYP.TMR })).Any(t => t.Tag.Typ.In(new TYP[] { TYP.CITACKOR }) && ((CITACKORDATA)t.Tag).AdresaDatCitace.Typ.In(new TYP[] { TYP.CITAC, TYP.CITACDOUBLE }) && ((VELICINADATA)((CITACKORDATA)t.Tag).AdresaDatCitace.TypCisloObjekt).Vstup == 1);

        /// <summary>
        /// A PRUTOKKOR node's Tag is read as PRUTOKPREPDATA. Its AdresaDatPrutoku_CitacePrep must
        /// point to a PRUTOK, whose Vstup picks input 0 here and input 1 in JeKorekcniPrutok2.
        /// </summary>
        public bool JeKorekcniPrutok1 => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.PRUTOKKOR }) && ((PRUTOKPREPDATA)t.Tag).AdresaDatPrutoku_CitacePrep.Typ.In(new TYP[] { TYP.PRUTOK }) && ((VELICINADATA)((PRUTOKPREPDATA)t.Tag).AdresaDatPrutoku_CitacePrep.TypCisloObjekt).Vstup == 0);
        public bool JeKorekcniPrutok2 => ListOfNodes(t => t.Parent?.Tag.Typ == TYP.VYPOCTY).Any(t => t.Tag.Typ.In(new TYP[] { TYP.PRUTOKKOR }) && ((PRUTOKPREPDATA)t.Tag).AdresaDatPrutoku_CitacePrep.Typ.In(new TYP[] { TYP.PRUTOK }) && ((VELICINADATA)((PRUTOKPREPDATA)t.Tag).AdresaDatPrutoku_CitacePrep.TypCisloObjekt).Vstup == 1);
    }
}
