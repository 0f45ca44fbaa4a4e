/*
 * Recomputes derived flags and settings in a PARAM.TreeStructure tree of tags instead of trusting
 * their stored values, and renumbers tags whose numbers or IDVDatabazi values collide.
 * RebuildZarizeniBit walks each child of the first root node. It first clears some bits on
 * communicating tags, then raises Bit_JsouVMSP, Bit_JsouVToshibe and Bit_JeVystup on that child's
 * tag from the Typ and Vstup of every VELICINADATA below it. RebuildNormalize aligns tag settings
 * and SystemData with the flags and iVerzeSW of a SYSTEMDATAKONST. PrecislujCislo drives
 * PrecislujVse until ZjistiObsazeniCisel reports no colliding base type, then reruns dependent
 * rebuilds, while PrecislujIDVDatabazi separately reassigns duplicated IDVDatabazi values; all of
 * them change the shared tree and SystemData in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Obvivo.Comms.Core.Enums;
using TYP = Obvivo.Comms.Core.Enums.TYP;


namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        public partial class TreeStructure
        {
            /// <summary>
            /// Only Bit_Nemerit, Bit_Alarm, Bit_Volat, the two archive bits and JeVystup are ever
            /// cleared here, and only on communicating tags that pass the checks below.
            /// Bit_JsouVMSP, Bit_JsouVToshibe and Bit_JeVystup are only ever set to true, so a bit
            /// that was already true before the call stays true even if no VELICINADATA asks for it
            /// now.
            /// </summary>
            public void RebuildZarizeniBit()
            {
                // Only direct children of Nodes[0] are treated as top-level tags, so Nodes must
                // hold at least one entry; deeper tags are reached through ListOfAll further down.
                foreach (var tagNodeL in Nodes[0].Nodes)
                {
                    // The reset block runs only for tags whose Attrib marks them
                    // KomunikujiciZarizeni, and it casts them to ZARIZENIDATA, so such tags must
                    // be of that class. The VELICINADATA scan after this block runs for every
                    // child, whether communicating or not.
                    if (tagNodeL.Tag.Attrib.KomunikujiciZarizeni)
                    {
                        // Tags with Umi_ELCOR3 get their alarm, call and archive bits cleared so
                        // they start from false. HWLITEELCOR3 keeps whatever Bit_Nemerit value it
                        // had.
                        if (((ZARIZENIDATA)tagNodeL.Tag).Umi_ELCOR3)
                        {
                            if (tagNodeL.Tag.Typ != TYP.HWLITEELCOR3)
                            {
                                ((ZARIZENIDATA)tagNodeL.Tag).Bit_Nemerit = false;
                            }
                            ((ZARIZENIDATA)tagNodeL.Tag).Bit_Alarm = false;
                            ((ZARIZENIDATA)tagNodeL.Tag).Bit_Volat = false;
                            ((ZARIZENIDATA)tagNodeL.Tag).Bit_DatovyArchiv = false;
                            ((ZARIZENIDATA)tagNodeL.Tag).Bit_BinarniArchiv = false;
                        }

                        // The is-check guards the cast below: JeVystup is zeroed only on
                        // HWELCOR2DATA tags, and never on AO2, ENCODER_HF or AI_ELCOR3.
                        if ((tagNodeL.Tag.Typ != TYP.AO2) && (tagNodeL.Tag.Typ != TYP.ENCODER_HF) && (tagNodeL.Tag.Typ != TYP.AI_ELCOR3) && (tagNodeL.Tag is HWELCOR2DATA))
                        {
                            // At least one of the three output counts in AttribZarizeni must be
                            // above 0. A tag whose three counts are all 0 keeps its JeVystup
                            // value.
                            if ((tagNodeL.Tag.AttribZarizeni.PocetAnalVystup > 0) || (tagNodeL.Tag.AttribZarizeni.PocetBinVystup > 0) || (tagNodeL.Tag.AttribZarizeni.PocetImpVystup > 0))
                            {
                                ((HWELCOR2DATA)tagNodeL.Tag).JeVystup = 0;
                            }
                        }
                    }
                    // Nastaveni povolene pripninani zdroje
                    var
                        veliciny = tagNodeL.ListOfAll((t) => t is VELICINADATA);
                    // Every VELICINADATA anywhere under the child is examined. Each one can only
                    // raise bits on the top-level tag, so the result depends on whether any tag
                    // qualifies, not on the order of the scan.
                    foreach (var y in veliciny)
                    {
                        // The list was filtered with "is VELICINADATA", so this cast cannot fail.
                        VELICINADATA velicina = (VELICINADATA)y;

                        // The outer switch groups VELICINADATA types. Within each group, the
                        // top-level tag's Typ and the VELICINADATA's Vstup decide which bit is
                        // raised. Types that are not listed, and the empty cases near the end,
                        // raise nothing.
                        switch (velicina.Typ)
                        {
                            case TYP.ANALOG:
                            case TYP.ANALOGVYSTUP:
                            case TYP.ANALOGINT:
                            case TYP.ANALOGINTDOUBLE:
                                {
                                    // The inner switch handles only ANALOG and ANALOGVYSTUP.
                                    // ANALOGINT and ANALOGINTDOUBLE skip it and reach only the
                                    // HWOPTIONMELCOR2/HWOPTION2 check that follows it.
                                    switch (velicina.Typ)
                                    {
                                        case TYP.ANALOG:
                                            {
                                                // On HWELCOR2 and HWDATCOM2, Vstup 0 raises the MSP
                                                // bit and Vstup 1 to 3 raise the Toshiba bit; any
                                                // other Vstup leaves both untouched. These casts
                                                // require the top-level tag to be an HWELCOR2DATA.
                                                if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)))
                                                {
                                                    if ((velicina.Vstup == 0))
                                                    // MSP - Q3, Q4, Tlak, Teplota
                                                    {
                                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                    }
                                                }
                                                if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)))
                                                {
                                                    if (velicina.Vstup == 1 || velicina.Vstup == 2 || velicina.Vstup == 3)
                                                    // Toshiba - Q3 Vnitrni pocitani, Q4 Vnitrni pocitani, Q3 Toshiba
                                                    {
                                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                    }
                                                }
                                                // HWMELCOR2, HWMAXELCOR2 and HWNANOELCOR are cast to
                                                // HWMELCOR2DATA here, so their tags must be of that
                                                // class. Vstup 0, 1 or 5 raises the MSP bit; for
                                                // example, Vstup 5 qualifies through the equality
                                                // test even though it is not below 2.
                                                if (((tagNodeL.Tag.Typ == TYP.HWMELCOR2) || ((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) || ((tagNodeL.Tag.Typ == TYP.HWNANOELCOR)))))
                                                {
                                                    if ((velicina.Vstup < 2) || (velicina.Vstup == 5))
                                                    // MSP - Q3 v MSP, Q4 v MSP, Tlak, Teplota, Barometricky tlak
                                                    {
                                                        ((HWMELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                    }
                                                }
                                                // The Toshiba mapping differs by type. HWMELCOR2
                                                // accepts Vstup 2, 3, 4 and 6, while HWMAXELCOR2 and
                                                // HWNANOELCOR also accept 7 and 8. An ANALOG with
                                                // Vstup 7 therefore raises the Toshiba bit on an
                                                // HWMAXELCOR2 but nothing on an HWMELCOR2.
                                                if (tagNodeL.Tag.Typ == TYP.HWMELCOR2)
                                                {
                                                    if ((velicina.Vstup == 2) || (velicina.Vstup == 3) || (velicina.Vstup == 4) || (velicina.Vstup == 6))
                                                    // Toshiba - Q3 Vnitrni pocitani, Q4 Vnitrni pocitani, Q3 Toshiba, Q4 Toshiba, Q3 Toshiba, Q4 Toshiba
                                                    {
                                                        ((HWMELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                    }
                                                }
                                                if ((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR))
                                                {
                                                    if ((velicina.Vstup == 2) || (velicina.Vstup == 3) || (velicina.Vstup == 4) || (velicina.Vstup == 6) || (velicina.Vstup == 7) || (velicina.Vstup == 8))
                                                    // Toshiba - Q3 Vnitrni pocitani, Q4 Vnitrni pocitani, Q3 Toshiba, Q4 Toshiba, Q3 Toshiba obracena, Q4 Toshiba obracena
                                                    {
                                                        ((HWMELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                    }
                                                }
                                                // HWDATCOMAMR2 and HWDATCOMAMR3 split Vstup
                                                // differently. AMR2 maps 0 to MSP and 1 to 3 to
                                                // Toshiba, while AMR3 maps 0 to 2 to MSP and only 3
                                                // to Toshiba. Vstup 2 thus raises the Toshiba bit on
                                                // AMR2 but the MSP bit on AMR3.
                                                if ((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) && (velicina.Vstup == 0))
                                                // MSP - Q3, Q4, Tlak, Teplota
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                }
                                                if ((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) && (1 <= velicina.Vstup)
                                                    && (velicina.Vstup <= 3))
                                                // Q3 Toshiba
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                }
                                                if ((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3) && (0 <= velicina.Vstup)
                                                    && (velicina.Vstup <= 2))
                                                // MSP - Q3, Q4, Tlak, Teplota
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                }
                                                if ((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3) && (velicina.Vstup == 3))
                                                // Q3 Toshiba
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                }
                                                // On HWOPTIONMELCOR2 and HWOPTION2, any Vstup below
                                                // 4 raises the MSP bit. These types get no Toshiba
                                                // bit from an ANALOG.
                                                if ((tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2))
                                                {
                                                    if (velicina.Vstup < 4)
                                                    // MSP - Q3 v MSP, Q4 v MSP, Tlak, Teplota, Barometricky tlak
                                                    {
                                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                    }
                                                }
                                                break;
                                            }
                                        // An ANALOGVYSTUP always sets Bit_JeVystup on a listed
                                        // type, and the type decides what else is raised. The
                                        // first list also gets MSP, HWDATCOMK4 also gets Toshiba,
                                        // and the ELCOR3 types, AO_ELCOR3 and SRM get only
                                        // Bit_JeVystup. Types in none of the lists are left
                                        // unchanged.
                                        case TYP.ANALOGVYSTUP:
                                            {
                                                // DIO8 is cast to HWELCOR2DATA like the others, so
                                                // its tag must be of that class or derive from it.
                                                if (((tagNodeL.Tag.Typ == TYP.DIO8) || (tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMAXELCOR2)
                                                    || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICODATCOM)
                                                    || (tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)
                                                    || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3)))
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                                }
                                                if ((tagNodeL.Tag.Typ == TYP.HWDATCOMK4))
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                                }
                                                if (((tagNodeL.Tag.Typ == TYP.HWMELCOR3) || (tagNodeL.Tag.Typ == TYP.HWLITEELCOR3) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR3)
                                                        || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR3) || (tagNodeL.Tag.Typ == TYP.HWULTRAPICOELCOR3) || (tagNodeL.Tag.Typ == TYP.AO_ELCOR3)
                                                    || (tagNodeL.Tag.Typ == TYP.SRM)))
                                                {
                                                    ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                                }
                                                break;
                                            }
                                    }
                                    // This check runs for all four analog types after the inner
                                    // switch. HWOPTIONMELCOR2 and HWOPTION2 are therefore given
                                    // Bit_JeVystup even by an ANALOG or ANALOGINT; for example, an
                                    // ANALOGINT under HWOPTION2 sets Bit_JeVystup and nothing
                                    // else.
                                    if ((tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                    }
                                    break;
                                }
                            // The BINSTAV group shares one mapping. The checks are independent
                            // ifs, so a single VELICINADATA can raise both the MSP and the Toshiba
                            // bit.
                            case TYP.BINSTAV:
                            case TYP.OKNO:
                            case TYP.BINARVYSTUP:
                            case TYP.BINARINT:
                            case TYP.CHYBAZARIZENI:
                            case TYP.SUMAALARMU:
                            case TYP.SUMAVOLANI:
                                {
                                    // On HWELCOR2 and HWDATCOM2, Vstup 0 to 7 raise the MSP bit
                                    // and Vstup 8 raises the Toshiba bit; Vstup 9 and above raise
                                    // neither.
                                    if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)))
                                    {
                                        if (velicina.Vstup < 8)
                                        // MSP - Q3, Q4, Tlak, Teplota, Barometricky tlak, Objemovy tok, Max prutok, Max prutok 24h
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                        }
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || ((tagNodeL.Tag.Typ == TYP.HWDATCOM2))))
                                    {
                                        if ((velicina.Vstup == 8))
                                        // Toshiba - Q3 c. vnitrni
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                        }
                                    }
                                    // For this family the MSP range is Vstup 0 to 3, and Vstup 0
                                    // also raises Toshiba on HWMELCOR2 and HWMAXELCOR2.
                                    // HWMAXELCOR2 with Vstup 2 gets both bits: MSP from the range
                                    // here and Toshiba from the test further down. HWNANOELCOR
                                    // gets only MSP.
                                    if (((tagNodeL.Tag.Typ == TYP.HWMELCOR2) || ((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2)
                                                                || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR))))
                                    {
                                        if (velicina.Vstup < 4)
                                        // MSP - Q3, Q4, Tlak, Teplota, Objemovy tok, Max prutok, Max prutok 24h
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                        }
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMAXELCOR2)))
                                    {
                                        if ((velicina.Vstup == 0))
                                        // Toshiba - Q3 cislo vnitrni
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                        }
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) && (velicina.Vstup == 1)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) && (velicina.Vstup == 2)))
                                    // Toshiba - Q3 c. vnitrni
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                    }
                                    // These types are flagged regardless of Vstup.
                                    // HWOPTIONMELCOR2, HWOPTION2, HWDATCOMAMR2 and HWDATCOMAMR3
                                    // get the MSP bit, and HWDATCOMK4 gets the Toshiba bit.
                                    if (((tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWDATCOMK4)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                    }
                                    if ((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    // In this group, only BINARVYSTUP sets Bit_JeVystup. The list
                                    // includes the ELCOR3 types, SRM and HWDATCOMK4, and every tag
                                    // in it is cast to HWELCOR2DATA.
                                    if (velicina.Typ == TYP.BINARVYSTUP)
                                    {
                                        if (((tagNodeL.Tag.Typ == TYP.DIO8) || (tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMAXELCOR2)
                                            || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICODATCOM) || (tagNodeL.Tag.Typ == TYP.SRM)
                                            || (tagNodeL.Tag.Typ == TYP.HWMELCOR3) || (tagNodeL.Tag.Typ == TYP.HWLITEELCOR3) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR3) || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR3)
                                            || (tagNodeL.Tag.Typ == TYP.HWULTRAPICOELCOR3) || (tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)
                                            || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3) || (tagNodeL.Tag.Typ == TYP.HWDATCOMK4)))
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                        }
                                    }
                                    break;
                                }
                            // For CITAC, PRUTOK and IMPULSVYSTUP, Vstup below 8 raises MSP only on
                            // the four types in the nested check. The option, K4, AMR and
                            // HWNANOELCOR types are flagged regardless of Vstup. For example, an
                            // HWMELCOR2 with Vstup 9 gets nothing, but an HWNANOELCOR with Vstup 9
                            // still gets the MSP bit.
                            case TYP.CITAC:
                            case TYP.PRUTOK:
                            case TYP.IMPULSVYSTUP:
                                {
                                    if (velicina.Vstup < 8)
                                    // Q3, Q4, Tlak, Teplota, Barometricky tlak, Objemovy tok, Max prutok, Max prutok 24h
                                    {
                                        if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || ((tagNodeL.Tag.Typ == TYP.HWMELCOR2)
                                                                || ((tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)))))
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                        }
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    if (tagNodeL.Tag.Typ == TYP.HWDATCOMK4)
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                    }
                                    if ((((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR))
                                        || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    // Only IMPULSVYSTUP sets Bit_JeVystup here, using the same
                                    // list of types as the BINARVYSTUP case.
                                    if (velicina.Typ == TYP.IMPULSVYSTUP)
                                    {
                                        if (((tagNodeL.Tag.Typ == TYP.DIO8) || (tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMAXELCOR2)
                                            || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR) || (tagNodeL.Tag.Typ == TYP.HWPICODATCOM) || (tagNodeL.Tag.Typ == TYP.SRM)
                                            || (tagNodeL.Tag.Typ == TYP.HWMELCOR3) || (tagNodeL.Tag.Typ == TYP.HWLITEELCOR3) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR3) || (tagNodeL.Tag.Typ == TYP.HWPICOELCOR3)
                                            || (tagNodeL.Tag.Typ == TYP.HWULTRAPICOELCOR3) || (tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)
                                            || (tagNodeL.Tag.Typ == TYP.HWDATCOMK4) || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3)))
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JeVystup = true;
                                        }
                                    }
                                    break;
                                }
                            // CITACDOUBLE follows the CITAC mapping except that it never sets
                            // Bit_JeVystup. Vstup is read through a cast to CITACDATA, so the tag
                            // must be of that class.
                            case TYP.CITACDOUBLE:
                                {
                                    if (((tagNodeL.Tag.Typ == TYP.HWELCOR2) || (tagNodeL.Tag.Typ == TYP.HWMELCOR2)
                                                                || (tagNodeL.Tag.Typ == TYP.HWMAXELCOR2) || (tagNodeL.Tag.Typ == TYP.HWDATCOM2)))
                                    {
                                        if (((CITACDATA)velicina).Vstup < 8)
                                        // MSP - Q3, Q4, Tlak, Teplota
                                        {
                                            ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                        }
                                    }
                                    if (((tagNodeL.Tag.Typ == TYP.HWOPTIONMELCOR2) || (tagNodeL.Tag.Typ == TYP.HWOPTION2)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    // As in the CITAC group, HWDATCOMK4 gets the Toshiba bit, and
                                    // HWDATCOMAMR2, HWDATCOMAMR3 and HWNANOELCOR get the MSP bit,
                                    // whatever Vstup is.
                                    if (tagNodeL.Tag.Typ == TYP.HWDATCOMK4)
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVToshibe = true;
                                    }
                                    if ((((tagNodeL.Tag.Typ == TYP.HWDATCOMAMR2) || (tagNodeL.Tag.Typ == TYP.HWNANOELCOR))
                                        || (tagNodeL.Tag.Typ == TYP.HWDATCOMAMR3)))
                                    {
                                        ((HWELCOR2DATA)tagNodeL.Tag).Bit_JsouVMSP = true;
                                    }
                                    break;
                                }
                            // These types are named but raise no bit on the top-level tag. Their
                            // only processing is the name handling after the switch.
                            case TYP.CITACPREP:
                                {
                                    break;
                                }
                            case TYP.CITACKOR:
                                {
                                    break;
                                }
                            case TYP.CITACNAHRDOUBLE:
                                {
                                    break;
                                }
                            case TYP.CITACINT:
                                {
                                    break;
                                }
                            case TYP.DIAGNOSTIKA:
                                {
                                    break;
                                }
                            case TYP.ROVNICE:
                                {
                                    break;
                                }
                            case TYP.KONTROLAVSTUPU:
                                {
                                    break;
                                }
                            case TYP.KODVSTUPU:
                                {
                                    break;
                                }
                            case TYP.TIMER:
                                {
                                    break;
                                }
                        }
                        // Jmeno veliciny
                        if (!(velicina.Attrib.VelicinyBezHodnoty) || (velicina.Typ == TYP.ROVNICE))
                        {
                            // Nazev is trimmed of surrounding whitespace only when the name is not
                            // a default name and the tag is either not marked VelicinyBezHodnoty
                            // or is a ROVNICE. Default names are left exactly as they are; for
                            // example, "  Tlak " becomes "Tlak".
                            if (!(velicina.NazevJeDefault))
                            {
                                velicina.Nazev = velicina.Nazev.Trim();
                                // ostranime mezery
                            }
                        }
                    }
                }
                // This runs once, after all children have been processed. PodminkyProSpalneTeplo
                // is reset to 0 unless PrepocetPodleNormy is AGA8_92DC or GOST_30319_3, or
                // JePocitanaEnergie or JePocitanaVyhrevnost is true; any one of those keeps the
                // stored value.
                if ((SystemData.PrepocetPodleNormy != PREPOCETPODLENORMY.PREPOCETAGA8_92DC)
                    && (SystemData.PrepocetPodleNormy != PREPOCETPODLENORMY.PREPOCET_GOST_30319_3) && !JePocitanaEnergie && !JePocitanaVyhrevnost)
                {
                    SystemData.PodminkyProSpalneTeplo = 0;
                }
            }


            /// <summary>
            /// Brings tag settings and SystemData in line with lConstParam. It makes one pass over
            /// every OBJEKTCISLODATA from ListOfVeliciny, then targeted passes over CITAC,
            /// MODEMSYSTEMDATA, INDEXER, DIAGNOSTIKA, SETPOINT, CITACDOUBLE and KOEFPREP tags, and
            /// finally SystemData. Version thresholds compare iVerzeSW as a number, so 2.02 is
            /// below 2.03.
            /// </summary>
            public void RebuildNormalize(SYSTEMDATAKONST lConstParam)
            {
                // Each branch casts the tag to the class that matches its Typ, so a mismatch would
                // throw InvalidCastException. Jednotky of VYHREVNOST and HUSTOTA always follow the
                // SystemData defaults, overriding any per-tag choice.
                foreach (OBJEKTCISLODATA cislovano in ListOfVeliciny())
                {
                    if (cislovano.Typ == TYP.VYHREVNOST)
                    {
                        ((VYHREVNOSTDATA)cislovano).Jednotky = SystemData.SpalneTeploDefaultJednotka;
                    }
                    if (cislovano.Typ == TYP.HUSTOTA)
                    {
                        ((HUSTOTADATA)cislovano).Jednotky = SystemData.HutnotaDefaultJednotka;
                    }
                    // For example, iVerzeSW 2.02 on a tag source without UmiBytCORTEX clears
                    // Bit_PrutokUNI. Version 2.03, or any UmiBytCORTEX case, leaves the bit as
                    // stored.
                    if ((cislovano.Typ == TYP.PRUTOKPREP) && ((lConstParam.iVerzeSW < 2.03)
                        && !lConstParam.UmiBytCORTEX))
                    // Firmware 2.03 pokud je cara, pak nehlasi Prutok UNI, staré musíme natáhnout
                    {
                        ((PRUTOKPREPDATA)cislovano).Bit_PrutokUNI = false;
                    }
                    // Each mode flag becomes true exactly when the matching address points at an
                    // object, that is, when its TypCisloObjekt is not null. This keeps the three
                    // modes in step with the addresses.
                    if (cislovano.Typ == TYP.KOEFPREP)
                    {
                        ((KOEFPREPDATA)cislovano).ModZiskaniKompres = !(((KOEFPREPDATA)cislovano).AdresaDatKompresibility_Z.TypCisloObjekt == null);
                        ((KOEFPREPDATA)cislovano).ModVypoctuTeploty = !(((KOEFPREPDATA)cislovano).AdresaDatTeploty.TypCisloObjekt == null);
                        ((KOEFPREPDATA)cislovano).ModVypoctuTlaku = !(((KOEFPREPDATA)cislovano).AdresaDatTlaku.TypCisloObjekt == null);
                    }
                    // For CISCOANDPRUTOK modems, both control bit addresses are refreshed through
                    // Update, and other modem types keep them untouched. SystemData gets the same
                    // refresh further down.
                    if ((cislovano.Typ == TYP.MODEM) && (((MODEMDATA)cislovano).TypModemu == Enums.TYPMODEMU.CISCOANDPRUTOK))
                    {
                        ((MODEMDATA)cislovano).AdresaVstBituOvlModemu.Update();
                        ((MODEMDATA)cislovano).AdresaVystBituOvlModemu.Update();
                    }
                    // These STAT types keep an instantaneous value only when
                    // UmiOkamHodnotuCitacStat is set. Otherwise the value is hidden and AdrOkam is
                    // reset to 0.
                    if (Enums.In(cislovano.Typ, TYP.ANALOGTIMESTAT, TYP.PRUTOKTIMESTAT, TYP.CITACSTAT, TYP.CITACSTATDOUBLE,
                        TYP.CITACPREPSTAT))
                    {
                        if (lConstParam.UmiOkamHodnotuCitacStat)
                        {
                            ((VELICINADATA)cislovano).Bit_MaOkamHodnotu = true;
                        }
                        else
                        {
                            ((VELICINADATA)cislovano).Bit_MaOkamHodnotu = false;
                            ((VELICINADATA)cislovano).Bit_Zobrazovat = false;
                            ((VELICINADATA)cislovano).AdrOkam = 0;
                        }
                    }
                    // The two conversions are mutually exclusive. Below 1.15 without CORTEX, a map
                    // that is not STARAMAPA goes through StarouModbusMapuNaMocStarou; from 1.15
                    // with CORTEX, a STARAMAPA map goes through MocStarouModbusMapuNaStarou. Other
                    // combinations change nothing, for example 1.20 without CORTEX.
                    if (cislovano.Typ == TYP.MODBUSMAPA)
                    {
                        if ((lConstParam.iVerzeSW < 1.15) && !lConstParam.UmiBytCORTEX && ((MODBUSMAPADATA)cislovano).Bit_TypMapa != Enums.TypMapa.STARAMAPA)
                        {
                            ((MODBUSMAPADATA)cislovano).StarouModbusMapuNaMocStarou();
                        }
                        if ((lConstParam.iVerzeSW >= 1.15) && lConstParam.UmiBytCORTEX && ((MODBUSMAPADATA)cislovano).Bit_TypMapa == Enums.TypMapa.STARAMAPA)
                        {
                            ((MODBUSMAPADATA)cislovano).MocStarouModbusMapuNaStarou();
                        }
                    }
                }
                // Only CITAC tags whose VyrobniCisloPlynomeru is null or empty are touched. With
                // Umi_VcPlynomeruText, the text is filled from VyrobniCisloLong when that value is
                // positive: 12345 becomes "12345", while 0 leaves the text empty.
                foreach (CITACDATA citac in ListOfAll((t) => t.Typ == TYP.CITAC))
                {
                    if (string.IsNullOrEmpty(citac.VyrobniCisloPlynomeru) == true)
                    {
                        if (lConstParam.Umi_VcPlynomeruText)
                        {
                            if (citac.VyrobniCisloLong > 0)
                            {
                                citac.VyrobniCisloPlynomeru = citac.VyrobniCisloLong.ToString();
                            }
                        }
                        else
                        {
                            // This branch is reached only when the text is empty, so
                            // VyrobniCisloLong ends up 0 and the first byte of
                            // VyrobniCisloPlynomeruTextRaw is zeroed.
                            citac.VyrobniCisloLong = string.IsNullOrEmpty(citac.VyrobniCisloPlynomeru) ? 0u : Convert.ToUInt32(citac.VyrobniCisloPlynomeru);
                            citac.VyrobniCisloPlynomeruTextRaw[0] = 0;
                        }
                    }

                }
                // Each MODEMSYSTEMDATA serializes its own state; the loop passes it nothing.
                foreach (MODEMSYSTEMDATA modemSysList in ListOfVeliciny((t) => t is MODEMSYSTEMDATA))
                {
                    modemSysList.Serialize();
                }
                // For every INDEXER tag, the CITAC, CITACDOUBLE and PRUTOK tags in its
                // OwnerTreeNodeStructure are normalized, and Bit_VFVstup is cleared on every one
                // of them.
                foreach (ZARIZENIDATA tagIndexer in ListOfZarizeni((t) => t.Typ == TYP.INDEXER))
                {
                    foreach (CITACDATA citac in tagIndexer.OwnerTreeNodeStructure.ListOfAll((t) => Enums.In(t.Typ, TYP.CITAC, TYP.CITACDOUBLE)))
                    {
                        // INDEXER_FORWARD survives only when JePristrojPakistan(lConstParam) is
                        // true. Otherwise it is replaced by INDEXER, and a non-indexer TypEncoderu
                        // is replaced by INDEXER in every case.
                        if (!((citac.TypEncoderu == TYPENKODERU.INDEXER) || (citac.TypEncoderu == TYPENKODERU.INDEXER_FORWARD))
                            || !PARAM.JePristrojPakistan(lConstParam))
                        {
                            citac.TypEncoderu = TYPENKODERU.INDEXER;
                        }
                        citac.Bit_VFVstup = false;
                    }
                    foreach (PRUTOKDATA prutok in tagIndexer.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.PRUTOK))
                    {
                        if (!((prutok.TypEncoderu == TYPENKODERU.INDEXER) || (prutok.TypEncoderu == TYPENKODERU.INDEXER_FORWARD))
                            || !PARAM.JePristrojPakistan(lConstParam))
                        {
                            prutok.TypEncoderu = TYPENKODERU.INDEXER;
                        }
                        prutok.Bit_VFVstup = false;
                    }
                }
                // Each DIAGNOSTIKA tag recomputes its own enable settings.
                foreach (DIAGNOSTIKADATA diagnostikaTag in ListOfAll((t) => t.Typ == TYP.DIAGNOSTIKA))
                {
                    diagnostikaTag.SetEnables();
                }
                // A SETPOINT for which MuzeBytStatusBitQmaxQmin returns false has Bit_ArchivStatus
                // cleared. The other SETPOINT tags keep their stored value.
                foreach (SETPOINTDATA setpointTag in ListOfAll((t) => t.Typ == TYP.SETPOINT))
                {
                    if (!(setpointTag.MuzeBytStatusBitQmaxQmin()))
                    {
                        setpointTag.Bit_ArchivStatus = false;
                    }
                }
                // Filtr is zeroed on every CITACDOUBLE unless the OEM is PAKISTAN_SETUP and the
                // parent is an HWMELCOR3 at the same time. Parent must not be null.
                foreach (CITACDATA citac in ListOfAll((t) => t.Typ == TYP.CITACDOUBLE))
                {
                    //Nuastovani filtru pro pakistanske double kanaly
                    if ((lConstParam.oem != Enums.OEM_Version.PAKISTAN_SETUP) || (citac.Parent.Typ != TYP.HWMELCOR3))
                    {
                        citac.Filtr = 0;
                    }
                }
                // ModPouzitiBarRef is cleared on all KOEFPREP tags when JeBarometrickyTlak is
                // false or UmiPouzitBarRefProC is missing. It is never set to true here.
                if (!(JeBarometrickyTlak) || !(lConstParam.UmiPouzitBarRefProC))
                {
                    foreach (KOEFPREPDATA tagKoef in ListOfAll((t) => t.Typ == TYP.KOEFPREP))
                    {
                        tagKoef.ModPouzitiBarRef = false;
                    }
                }
                // For the listed system types with a CISCOANDPRUTOK modem, SystemData's control
                // bit addresses are refreshed the same way as the per-MODEM ones above.
                if (Enums.In(SystemData.Typ, TYP.SYSTEMDATCOMAMR2, TYP.SYSTEMDATCOMAMR3, TYP.SYSTEMELCOR2, TYP.SYSTEMDATCOM2,
                        TYP.SYSTEMMAXELCOR2, TYP.SYSTEMNANOELCOR, TYP.SYSTEMPICOELCOR, TYP.SYSTEMMELCOR2, TYP.SYSTEMPICODATCOM,
                        TYP.SYSTEMDATCOMRTU, TYP.SYSTEMLITEELCOR3, TYP.SYSTEMNANOELCOR3, TYP.SYSTEMPICOELCOR3, TYP.SYSTEMULTRAPICOELCOR3, TYP.SYSTEMMELCOR3)
                    && (SystemData.TypModemu == Enums.TYPMODEMU.CISCOANDPRUTOK))
                {
                    SystemData.AdresaVstBituOvlModemu.Update();
                    SystemData.AdresaVystBituOvlModemu.Update();
                }
                // Any region other than Generic always ends with Bit1_NoveSchemaVs false; Generic
                // keeps its stored value.
                if (SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic)
                {
                    SystemData.Bit1_NoveSchemaVs = false;
                }

                if (lConstParam.Umi_ELCOR3)
                {
                    SystemData.Bit1_ArchivKomunikace = false;
                }

                // These two steps must stay in this order. SYSTEMPICOELCOR and SYSTEMPICODATCOM
                // end with Bit0_InterniModem true even when the first step has just cleared it for
                // a CISCOANDPRUTOK modem. SYSTEMDATCOMK4 is never cleared.
                if (SystemData.Typ != TYP.SYSTEMDATCOMK4 && SystemData.TypModemu == Enums.TYPMODEMU.CISCOANDPRUTOK)
                {
                    SystemData.Bit0_InterniModem = false;
                }
                if (SystemData.Typ == TYP.SYSTEMPICOELCOR || SystemData.Typ == TYP.SYSTEMPICODATCOM)
                {
                    SystemData.Bit0_InterniModem = true;
                }
            }

            /// <summary>
            /// Acts only when the display is segmented or TypSW is ELCOR3 or ELC3_1. In that case,
            /// every CITAC and CITACDOUBLE whose PocetCelychMist is 0 is passed to
            /// PrepisDoOdvozeneVeliciny with true; tags with a nonzero PocetCelychMist are left
            /// alone.
            /// </summary>
            public void RebuildOdvozeneVeliciny(SYSTEMDATAKONST lConstParam)
            {
                if (lConstParam.JeDisplaySegmentovy || Enums.In(lConstParam.TypSW, TYPSW.TypSW_ELCOR3, TYPSW.TypSW_ELC3_1))
                {
                    foreach (CITACDATA citac in ListOfAll((t) => Enums.In(t.Typ, TYP.CITAC, TYP.CITACDOUBLE)))

                    {
                        if (citac.PocetCelychMist == 0)
                            PrepisDoOdvozeneVeliciny(citac, true);
                    }
                }
            }

            /// <summary>
            /// Renumbers every tag that shares TypVeliciny's base type, as resolved by
            /// PrevedNaZakladniTypZnacky, to 0 through n-1 in the order of their current Cislo.
            /// Only tags whose number changes are passed to ProhodZavislost, along with their old
            /// number. For example, 0, 2, 5 become 0, 1, 2, so the calls report 2→1 and 5→2.
            /// </summary>
            public void PrecislujVse(TYP TypVeliciny)
            {
                TYP zakladnyTyp = PrevedNaZakladniTypZnacky(TypVeliciny, true, false);
                // OrderBy is stable, so tags with equal numbers keep their list order. For
                // example, 0, 0, 1 become 0, 1, 2: the second 0 moves to 1 and the 1 moves to 2.
                List<OBJEKTCISLODATA> velicinyLista = ListOfVeliciny((t) => PrevedNaZakladniTypZnacky(t.Typ, true, false) == zakladnyTyp).OrderBy((t) => t.Cislo).ToList();
                bool obnovitCHT = false;
                bool obnovitCHP = false;
                // The index is a byte so that it can be assigned to Cislo directly.
                for (byte i = 0; i < velicinyLista.Count; i++)
                {
                    if (velicinyLista[i].Cislo != i)
                    {
                        byte cisloOld = velicinyLista[i].Cislo;
                        velicinyLista[i].Cislo = i;
                        ProhodZavislost(velicinyLista[i], cisloOld, ref obnovitCHT, ref obnovitCHP);
                    }
                }
            }

            /// <summary>
            /// Runs PrecislujVse for each base type that ZjistiObsazeniCisel reports, until it
            /// reports ZADNY; with the default argument, the first type also comes from
            /// ZjistiObsazeniCisel. Returns true when no collision remains and false when the cap
            /// stopped the loop.
            /// </summary>
            public bool PrecislujCislo(TYP TypVeliciny = TYP.ZADNY)
            {
                // Caps the work at 100 calls of PrecislujVse. The test sees 100, 99 … 1 and breaks
                // when it sees 0, so a collision that keeps being reported cannot loop forever.
                int bezpecnyCyklus = 100;
                if (TypVeliciny == TYP.ZADNY)
                {
                    TypVeliciny = ZjistiObsazeniCisel();
                }
                while (TypVeliciny != TYP.ZADNY)
                {
                    if (bezpecnyCyklus-- <= 0)
                        break;
                    PrecislujVse(TypVeliciny);
                    TypVeliciny = ZjistiObsazeniCisel();
                }
                // RebuildDelkyArchivu, RebuildParoveCitace and ZjistiPoctyVelicin run even when
                // the cap was hit, on whatever numbering was reached by then.
                RebuildDelkyArchivu();
                RebuildParoveCitace();
                ZjistiPoctyVelicin();

                return (TypVeliciny == TYP.ZADNY);
            }

            /// <summary>
            /// In each group of DuplicitneIDVDatabazi, the tag at index 0 keeps its ID and every
            /// later tag gets a new one. With append, the new ID is NejvetsiIDVDatabazi + 1 cast to
            /// ushort. Otherwise it is the lowest ID from 1 to 65534 that is not present in
            /// ObsazeniIDVDatabazi.
            /// </summary>
            public void PrecislujIDVDatabazi(bool append)
            {
                foreach (var duplVelicina in DuplicitneIDVDatabazi)
                {
                    for (var i = 1; i < duplVelicina.Value.Count; i++)
                    {
                        var velicina = (VELICINADATA)duplVelicina.Value[i];

                        if (append)
                        {
                            velicina.IDVDatabazi = (ushort)(NejvetsiIDVDatabazi + 1);
                        }
                        else
                        {
                            // ObsazeniIDVDatabazi is read again for each duplicate. If every ID
                            // from 1 to 65534 is present, the loop ends without assigning and the
                            // tag keeps its ID; 0 is never chosen.
                            var obsazeneIDVSeznam = ObsazeniIDVDatabazi;
                            for (ushort j = 1; j < ushort.MaxValue; j++)
                            {
                                if (!obsazeneIDVSeznam.ContainsKey(j))
                                {
                                    velicina.IDVDatabazi = j;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }


}
