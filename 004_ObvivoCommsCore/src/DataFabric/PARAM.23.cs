/*
 * Builds a list of text rows describing the tree's quantities: two fixed header rows first, then
 * one row from ToLines for each matching item in each pass of a fixed sequence of type-filtered
 * loops. The items are fetched once from ListOfVeliciny and sorted by Oznaceni, ignoring case, and
 * several types are visited by more than one pass. A running counter, pos, goes into each row. It
 * advances only for items whose Bit_Archivovat is set, by a step that depends on the loop, so a
 * row's value depends on every archived item in all earlier loops and on the loop order itself.
 * The final pass leaves pos alone and numbers items with two separate counters instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Tree Structure
        /// </summary>
        public partial class TreeStructure
        {
            /// <summary>
            /// Process the conversion.
            /// </summary>
            public List<string> ToSCADA()
            {
                // Running position shared by every loop below. Each row receives the value before
                // its own advance, so the first archived item in the whole export gets 0. For
                // example, two archived ANALOGDATA items in the first loop get 0 and 2, and the
                // next loop starts at 4.
                int pos = 0;
                // Counts items with Bit_ArchivDatovy in the final VELICINADATA pass only; no other
                // loop reads or changes it.
                int cntBitDat = 0;
                // Counts items with Bit_Archivovat in the final VELICINADATA pass only. It is kept
                // apart from pos, so it restarts at 0 whatever pos has reached.
                int cntBitArch = 0;
                var result = new List<string>();
                // ToList takes one snapshot, so the many Where passes below all filter the same
                // sorted items instead of calling ListOfVeliciny again. OrderBy is a stable sort,
                // so labels that differ only in case keep their source order. This order decides
                // which item gets which pos within every loop.
                var list = ListOfVeliciny(null).OrderBy(x => x.Oznaceni, StringComparer.OrdinalIgnoreCase).ToList();
                // First header row, passed with the flag true. Like every data row, it supplies
                // sixteen values after the flag, so the columns line up by position.
                result.Add(ToLines(true,
                    "Bit_Archivovat",
                    "Oznaceni",
                    "Nazev",
                    "IDVDatabazi",
                    "Digit",
                    "Offset",
                    "MaxVal",
                    "Jednotky",
                    "MinMericiRozsah",
                    "MaxMericiRozsah",
                    "AdrOkam",
                    "OkamikDecimal",
                    "OkamikBit",
                    "C101",
                    "FX",
                    "UlozitHistorii"));
                // Second header row holding type names. It is also passed with true and has the
                // same sixteen-value width as the rows below.
                result.Add(ToLines(true,
                    "Label",
                    "AIx",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "T_Analog",
                    "S_Analog",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "T_BinReal",
                    "B_Real"));

                // First of two passes over ANALOGDATA. The is filter also admits instances of any
                // type derived from ANALOGDATA, and the typed foreach variable casts each admitted
                // item.
                foreach (PARAM.ANALOGDATA q in list.Where(q => q is PARAM.ANALOGDATA))
                {
                    // MaxVal is computed in double as Offset + Digit × 65535 and then narrowed to
                    // float. For example, Digit 0.1 and Offset -10 give 6553.5 - 10 = 6543.5. The
                    // thirteenth value is pos as it stands before this item's advance.
                    result.Add(ToLines(q.Bit_Archivovat,
                        q.Oznaceni,
                        q.Nazev,
                        q.IDVDatabazi,
                        q.Digit,
                        q.Offset,
                        (float)(q.Offset + (q.Digit * 65535d)),
                        "A_Int",
                        "V_Back",
                        q.Jednotky,
                        q.MinMericiRozsah,
                        q.MaxMericiRozsah,
                        q.AdrOkam,
                        pos,
                        string.Empty,
                        "T_Analog",
                        "CX_Analog"));
                    // Archived analog items reserve 2 here. Items that are not archived still get
                    // a row, but they share the current pos with the next item and reserve
                    // nothing.
                    if (q.Bit_Archivovat) pos = pos + 2;
                }

                // Second pass over the same ANALOGDATA items, continuing from where the first pass
                // left pos. This row leaves IDVDatabazi, Digit, Offset, MaxVal and both range
                // limits empty. For example, three archived items take 0, 2 and 4 in the first
                // pass, then 6, 14 and 22 here, leaving pos at 30.
                foreach (PARAM.ANALOGDATA q in list.Where(q => q is PARAM.ANALOGDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                        q.Oznaceni,
                        q.Nazev,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        "T_Analog",
                        "V_Back",
                        q.Jednotky,
                        string.Empty,
                        string.Empty,
                        q.AdrOkam,
                        pos,
                        string.Empty,
                        "T_Analog",
                        "T_Int"));
                    // Each archived item reserves 8 in this pass, against 2 in the first pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // First of four passes over ANALOGTIMESTATDATA; the others are at the two loops
                // after this one's partner and near the end of the method. This pass keeps Offset
                // and the float MaxVal formula, leaves the range columns empty, and ends with
                // AT_Int.
                foreach (PARAM.ANALOGTIMESTATDATA q in list.Where(q => q is PARAM.ANALOGTIMESTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    q.Offset,
                    (float)(q.Offset + (q.Digit * 65535d)),
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 2 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 2;
                }

                // Second ANALOGTIMESTATDATA pass. The row values match the previous pass except
                // for the final type string, RT_Int, and the pos the items receive.
                foreach (PARAM.ANALOGTIMESTATDATA q in list.Where(q => q is PARAM.ANALOGTIMESTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    q.Offset,
                    (float)(q.Offset + (q.Digit * 65535d)),
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "RT_Int"));
                    // Archived items reserve 6 here. For example, an item at 10 in this pass moves
                    // pos to 16.
                    if (q.Bit_Archivovat) pos = pos + 6;
                }

                // Counter rows leave Offset empty. MaxVal is Digit × 999999999.0 with no float
                // cast, so it stays double. For example, Digit 0.01 gives 9999999.99.
                foreach (PARAM.CITACPRETOCENIDATA q in list.Where(q => q is PARAM.CITACPRETOCENIDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // MaxVal here is Digit × (Pretoceni - 1), so the upper value is one step below the
                // rollover count. For example, Digit 1 and Pretoceni 100000 give 99999.
                foreach (PARAM.CITACDATA q in list.Where(q => q is PARAM.CITACDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    (q.Digit * (q.Pretoceni - 1)),
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // Uses the same Pretoceni-based MaxVal and the same step of 8 as the CITACDATA
                // loop, but it comes after that loop, so its positions follow all archived
                // CITACDATA items.
                foreach (PARAM.CITACKORDATA q in list.Where(q => q is PARAM.CITACKORDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    (q.Digit * (q.Pretoceni - 1)),
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // First of two CITACNAHRDATA passes. This one uses the 999999999 MaxVal formula;
                // the next one uses the Pretoceni formula.
                foreach (PARAM.CITACNAHRDATA q in list.Where(q => q is PARAM.CITACNAHRDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 4 in this first pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Second CITACNAHRDATA pass, identical except that MaxVal is Digit × (Pretoceni -
                // 1) and the step is larger.
                foreach (PARAM.CITACNAHRDATA q in list.Where(q => q is PARAM.CITACNAHRDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    (q.Digit * (q.Pretoceni - 1)),
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this second pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // First of three CITACSTATDATA passes. Both Offset and MaxVal are left empty in
                // all three. The third pass comes only after the TIMERDATA and CITACPREP loops, so
                // its positions follow theirs.
                foreach (PARAM.CITACSTATDATA q in list.Where(q => q is PARAM.CITACSTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 5 here, the only odd step besides the 9 used in the
                    // later CITACSTATDATA passes.
                    if (q.Bit_Archivovat) pos = pos + 5;
                }

                // Second CITACSTATDATA pass, with the same row contents as the first.
                foreach (PARAM.CITACSTATDATA q in list.Where(q => q is PARAM.CITACSTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 9 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 9;
                }

                // Timer rows carry only the identifier, name, database ID and AdrOkam. Digit,
                // units and the limits are empty.
                foreach (PARAM.TIMERDATA q in list.Where(q => q is PARAM.TIMERDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived timers reserve 4.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Uses the 999999999 MaxVal formula; archived items reserve 8.
                foreach (PARAM.CITACPREPDATA q in list.Where(q => q is PARAM.CITACPREPDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // Same row layout and step as the CITACPREPDATA loop, placed directly after it.
                foreach (PARAM.CITACPREPNAHRDATA q in list.Where(q => q is PARAM.CITACPREPNAHRDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // Third CITACSTATDATA pass, with the same row as the earlier two. Its positions
                // start wherever the CITACPREP loops left pos.
                foreach (PARAM.CITACSTATDATA q in list.Where(q => q is PARAM.CITACSTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 9 here as well, so one archived CITACSTATDATA item
                    // consumes 5 + 9 + 9 = 23 in total.
                    if (q.Bit_Archivovat) pos = pos + 9;
                }

                // First of two CITACROZDILDATA passes. These rows end with T_Analog instead of
                // A_Int.
                foreach (PARAM.CITACROZDILDATA q in list.Where(q => q is PARAM.CITACROZDILDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "T_Analog"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Second CITACROZDILDATA pass, identical in content to the first. Only the pos
                // values differ.
                foreach (PARAM.CITACROZDILDATA q in list.Where(q => q is PARAM.CITACROZDILDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "T_Analog"));
                    // Archived items reserve 4 here too, so one archived item consumes 8 across
                    // both passes.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // First of three CITACTARIFDATA passes with identical row contents. Only the pos
                // each item receives and the step after it differ.
                foreach (PARAM.CITACTARIFDATA q in list.Where(q => q is PARAM.CITACTARIFDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 4 in this first pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Second CITACTARIFDATA pass.
                foreach (PARAM.CITACTARIFDATA q in list.Where(q => q is PARAM.CITACTARIFDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // Third CITACTARIFDATA pass. For one archived item the three passes consume 4 + 8
                // + 8 = 20.
                foreach (PARAM.CITACTARIFDATA q in list.Where(q => q is PARAM.CITACTARIFDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    q.Digit * 999999999.0,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // First of two ENERGIEDATA passes. Units are kept, but Digit, Offset and MaxVal
                // are left empty.
                foreach (PARAM.ENERGIEDATA q in list.Where(q => q is PARAM.ENERGIEDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // Second ENERGIEDATA pass, identical in content to the first.
                foreach (PARAM.ENERGIEDATA q in list.Where(q => q is PARAM.ENERGIEDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "A_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "A_Int"));
                    // Archived items reserve 8 here too, so one archived item consumes 16.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // From here on, the seventh and last values switch to AT_Int. Rows keep Digit and
                // units but leave Offset and MaxVal empty.
                foreach (PARAM.PRUTOKDATA q in list.Where(q => q is PARAM.PRUTOKDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Third ANALOGTIMESTATDATA pass. Unlike the first two passes, it leaves Offset and
                // MaxVal empty and uses AT_Int in both type columns.
                foreach (PARAM.ANALOGTIMESTATDATA q in list.Where(q => q is PARAM.ANALOGTIMESTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Fourth and last ANALOGTIMESTATDATA pass, with the same row as the third. Across
                // all four passes one archived item consumes 2 + 6 + 4 + 8 = 20.
                foreach (PARAM.ANALOGTIMESTATDATA q in list.Where(q => q is PARAM.ANALOGTIMESTATDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 8 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 8;
                }

                // First of two identical PRUTOKPREPDATA passes.
                foreach (PARAM.PRUTOKPREPDATA q in list.Where(q => q is PARAM.PRUTOKPREPDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Second PRUTOKPREPDATA pass.
                foreach (PARAM.PRUTOKPREPDATA q in list.Where(q => q is PARAM.PRUTOKPREPDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    q.Digit,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    q.Jednotky,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 here too, so one archived item consumes 8 across
                    // both passes.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Rows keep only the identifier, name, database ID and AdrOkam. Digit and units
                // are empty.
                foreach (PARAM.KOEFPREPDATA q in list.Where(q => q is PARAM.KOEFPREPDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // First of three identical KOMPRESDATA passes.
                foreach (PARAM.KOMPRESDATA q in list.Where(q => q is PARAM.KOMPRESDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Second KOMPRESDATA pass.
                foreach (PARAM.KOMPRESDATA q in list.Where(q => q is PARAM.KOMPRESDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Third KOMPRESDATA pass. One archived item reserves 4 in each, 12 in total, and
                // appears as three rows with different pos values.
                foreach (PARAM.KOMPRESDATA q in list.Where(q => q is PARAM.KOMPRESDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // Same reduced layout as KOMPRESDATA, with a single pass.
                foreach (PARAM.VYHREVNOSTDATA q in list.Where(q => q is PARAM.VYHREVNOSTDATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_Back",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "AT_Int"));
                    // Archived items reserve 4 in this pass.
                    if (q.Bit_Archivovat) pos = pos + 4;
                }

                // First VELICINADATA pass. It uses V_16Bit and B16_Analog in place of V_Back and
                // AT_Int.
                foreach (PARAM.VELICINADATA q in list.Where(q => q is PARAM.VELICINADATA))
                {
                    result.Add(ToLines(q.Bit_Archivovat,
                    q.Oznaceni,
                    q.Nazev,
                    q.IDVDatabazi,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    "AT_Int",
                    "V_16Bit",
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    q.AdrOkam,
                    pos,
                    string.Empty,
                    "T_Analog",
                    "B16_Analog"));
                    // Archived items reserve 2. This is the last advance before the diagnostics,
                    // and it sets the base that the final loop multiplies by 8.
                    if (q.Bit_Archivovat) pos = pos + 2;
                }

                // The row layout and step depend on ConstParam.UmiBytCORTEX, which is read again
                // for each item.
                foreach (PARAM.DIAGNOSTIKADATA q in list.Where(q => q is PARAM.DIAGNOSTIKADATA))
                {
                    // When set, rows use S_Analog and V_Back and archived items reserve 8.
                    if (ConstParam.UmiBytCORTEX)
                    {
                        // Row for the flag-set case.
                        result.Add(ToLines(q.Bit_Archivovat,
                            q.Oznaceni,
                            q.Nazev,
                            q.IDVDatabazi,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            "T_Analog",
                            "S_Analog",
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            q.AdrOkam,
                            pos,
                            string.Empty,
                            "T_Analog",
                            "V_Back"));
                        // Archived items reserve 8 in this case.
                        if (q.Bit_Archivovat) pos = pos + 8;
                    }
                    else
                    {
                        // When the flag is clear, every type column is T_Analog.
                        result.Add(ToLines(q.Bit_Archivovat,
                            q.Oznaceni,
                            q.Nazev,
                            q.IDVDatabazi,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            "T_Analog",
                            "T_Analog",
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            q.AdrOkam,
                            pos,
                            string.Empty,
                            "T_Analog",
                            "T_Analog"));
                        // Archived items reserve 4 in this case.
                        if (q.Bit_Archivovat) pos = pos + 4;
                    }
                }

                // Second VELICINADATA pass, which never changes pos. Every item here shares the
                // pos left after the diagnostics and is numbered by the two counters instead. A
                // row is flagged archived if either of its two archive bits is set.
                foreach (PARAM.VELICINADATA q in list.Where(q => q is PARAM.VELICINADATA))
                {
                    // The address is AdrOkamBinaruStatusu × 8 + AdrOkam. For example, 10 and 3
                    // give 83.
                    result.Add(ToLines(q.Bit_Archivovat || q.Bit_ArchivDatovy,
                        q.Oznaceni,
                        q.Nazev,
                        q.IDVDatabazi,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        "T_16Bit",
                        "V_Back",
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        SystemData.AdrOkamBinaruStatusu * 8 + q.AdrOkam,
                        q.Bit_ArchivDatovy ? (pos * 8 + cntBitDat).ToString() : string.Empty,
                        q.Bit_Archivovat ? cntBitArch.ToString() : string.Empty,
                        "T_Analog",
                        "T_16Bit"));
                    // Both counters advance only after the row is added, so numbering starts at 0.
                    // An item with both flags advances both counters.
                    if (q.Bit_ArchivDatovy) cntBitDat++;
                    if (q.Bit_Archivovat) cntBitArch++;
                }

                // Even with no items, the list holds the two header rows.
                return result;
            }
        }
    }
}
