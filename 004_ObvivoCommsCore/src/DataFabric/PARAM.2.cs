/*
 * Merges several archives into one mixed investigative archive, one main row and its detail
 * sub-rows at a time. Each loop pass picks the non-empty input archive with the lowest typArchive
 * value, so each archive is drained fully before the next type. It converts that archive's first
 * row by type, then removes the row from its source. The inputs are consumed as the merge runs.
 * Status and gas-composition rows are compared with the last row of the same type, and the
 * differences are written as sub-rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
        public static PARAM.ArchiveStructure CreateArchiveStructureMix (ContentDT contentDT, List<PARAM.ArchiveStructure> invest, bool floatDoubleToString)
        {
            int index1;
            ArchiveStructure.ArchiveRow archiveRow3;
            TreeStructure structure = contentDT.treeStructure;
            ArchiveStructure archiveStructureMix = new ArchiveStructure(structure, Enums.ARCHIVETYPE.ARCHIVINVESTIGATIVNY, true);
            PARAM.StatusWord statusWord = new PARAM.StatusWord(Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64, structure.ConstParam);
            ArchiveStructure.ArchiveRow iidArchiveRow = new ArchiveStructure.ArchiveRow(archiveStructureMix, false);
            // Columns follow the settings-archive layout, and the value type is string or double
            // depending on floatDoubleToString.
            archiveStructureMix.GenerateColumns(Enums.ARCHIVETYPE.ARCHIVNASTAVENI, structure, Type.GetType(floatDoubleToString ? "System.String" : "System.Double"), 0u);
            // Starting from an all-zero status word means the first status row lists every bit set
            // in it as newly set.
            statusWord.w64 = 0UL;
            // A row of 30 nulls stands in for the previous gas composition, so the first
            // composition row shows every non-empty value in columns 5 to 29.
            iidArchiveRow.Values = ((IEnumerable<object>) Enumerable.Repeat<object>((object) null, 30)).ToList<object>();
            while (Enumerable.Any<PARAM.ArchiveStructure>((IEnumerable<PARAM.ArchiveStructure>) invest, (Func<PARAM.ArchiveStructure, bool>) (r => r != null && r.Rows.Count > 0)))
            {
                // OrderBy is stable, so archives with equal typArchive are taken in list order.
                PARAM.ArchiveStructure first = Enumerable.First<PARAM.ArchiveStructure>(Enumerable.OrderBy<PARAM.ArchiveStructure, ushort>(Enumerable.Where<PARAM.ArchiveStructure>((IEnumerable<PARAM.ArchiveStructure>) invest, (Func<PARAM.ArchiveStructure, bool>) (iid => iid != null && iid.Rows.Count > 0)), (Func<PARAM.ArchiveStructure, ushort>) (iid => (ushort) iid.typArchive)));
                archiveRow3 = new ArchiveStructure.ArchiveRow(archiveStructureMix, false);
                ArchiveStructure.ArchiveRow subRow = null;
                List<ArchiveStructure.ArchiveRow> iidStatusTMP = new List<ArchiveStructure.ArchiveRow>();
                switch (first.typArchive)
                {
                    case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
                        // Settings sub-rows are linked to their main row by matching Values[1] to
                        // the row's key in Values[0]. Removing them here keeps later settings rows
                        // from picking them up again.
                        object rowKey = first.Rows[0].Values[0];
                        archiveRow3 = first.Rows[0];
                        iidStatusTMP = Enumerable.ToList<ArchiveStructure.ArchiveRow>(Enumerable.Where<ArchiveStructure.ArchiveRow>((IEnumerable<ArchiveStructure.ArchiveRow>) first.SubRows, (Func<ArchiveStructure.ArchiveRow, bool>) (r => object.Equals(r.Values[1], rowKey))));
                        first.SubRows.RemoveAll((Predicate<ArchiveStructure.ArchiveRow>) (r => object.Equals(r.Values[1], rowKey)));
                        break;
                    case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                        PARAM.StatusWord iidStatusw = new PARAM.StatusWord(Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64, structure.ConstParam);
                        // The status value in column 4 must be a boxed ulong, or this cast throws.
                        iidStatusw.w64 = (ulong) first.Rows[0].Values[4];

                        archiveRow3.Values[5] = (object) (first.Columns[4].ColumnName + " " + iidStatusw.w32_1.ToString() + " " + iidStatusw.w32_0.ToString());
                        for (int iidIndex = 0; iidIndex < first.Columns.Count; ++iidIndex)
                        {
                            int index2 = archiveStructureMix.FindField(first.Columns[iidIndex].ColumnName);
                            if (index2 >= 0)
                                archiveRow3.Values[index2] = first.Rows[0].Values[iidIndex];
                        }
                        subRow = new ArchiveStructure.ArchiveRow(archiveStructureMix, false);
                        subRow.Values[3] = (object) first.Columns[4].ColumnName;
                        subRow.Values[4] = (object) (statusWord.w32_1.ToString() + " " + statusWord.w32_0.ToString());
                        subRow.Values[5] = (object) (iidStatusw.w32_1.ToString() + " " + iidStatusw.w32_0.ToString());
                        iidStatusTMP.Add(subRow);
                        // A sub-row is emitted for every state bit set in either the previous or
                        // the current word. X marks which of the two words has it.
                        for (Int32 m = 0; m < iidStatusw.states.Count; m++)
                            if (statusWord.states[m].Stav || iidStatusw.states[m].Stav)
                            {
                                subRow = new ArchiveStructure.ArchiveRow(archiveStructureMix, false);
                                subRow.Values[3] = (object)iidStatusw.states[m].NazevLng;
                                subRow.Values[4] = (object)(statusWord.states[m].Stav ? "X" : string.Empty);
                                subRow.Values[5] = (object)(iidStatusw.states[m].Stav ? "X" : string.Empty);
                                iidStatusTMP.Add(subRow);
                            }
                        // The current word becomes the baseline for the next status row.
                        statusWord = iidStatusw;
                        break;
					case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
						archiveRow3.Values[5] = (object)
							(first.Columns[6].ColumnName + " " +
							first.Rows[0].Values[6]?.ToString());

                        for (int iidIndex = 0; iidIndex < first.Columns.Count; ++iidIndex)
                        {
                            int index2 = archiveStructureMix.FindField (first.Columns[iidIndex].ColumnName);
                            if (index2 >= 0)
                                archiveRow3.Values[index2] = first.Rows[0].Values[iidIndex];
                        }
                        for (index1 = 5; index1 < 30; ++index1)
                        {
                            string str1 = iidArchiveRow.Values[index1]?.ToString() ?? string.Empty;
                            string str2 = first.Rows[0].Values[index1]?.ToString() ?? string.Empty;
                            // A value that is empty in both rows is skipped. Column 4 shows the
                            // previous value only when it changed. For example, previous "0.5" and
                            // current "0.7" give "0.5" and "0.7", while an unchanged "0.5" gives
                            // an empty cell and "0.5".
                            if (str1 != string.Empty || str2 != string.Empty)
                            {
                                subRow = new ArchiveStructure.ArchiveRow(archiveStructureMix, false);
                                subRow.Values[3] = (object) first.Columns[index1].ColumnName;
                                subRow.Values[4] = (object) (str1 != str2 ? str1 : string.Empty);
                                subRow.Values[5] = (object) str2;
                                iidStatusTMP.Add(subRow);
                            }
                        }
                        // The current row becomes the baseline for the next composition row.
                        iidArchiveRow = first.Rows[0];
                        break;
                }

                // Rows.Count is read before the Add below, so it equals the new row's index; with
                // 3 rows already added this is 3. For settings rows this overwrites Values[0] on
                // the source row object itself.
                archiveRow3.Values[0] = (object) archiveStructureMix.Rows.Count;
                int subRowsCount = archiveStructureMix.SubRows.Count;

				// Sub-rows are numbered on from the existing SubRows count and point to the parent
				// row index in Values[1]. ToList forces this side-effecting Select to run.
				iidStatusTMP = iidStatusTMP.Select(r =>
				{
					r.Values[0] = subRowsCount++;
					r.Values[1] = archiveStructureMix.Rows.Count;
					return r;
				}).ToList();
                archiveStructureMix.Rows.Add(archiveRow3);
                archiveStructureMix.SubRows.AddRange((IEnumerable<ArchiveStructure.ArchiveRow>) iidStatusTMP);
                // Types with no case still add an empty main row and drop their source row, so the
                // loop always ends.
                first.Rows.RemoveAt(0);
            }
            return archiveStructureMix;
        }
    }
}
