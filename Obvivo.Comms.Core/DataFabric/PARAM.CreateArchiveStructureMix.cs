using AHoHASP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
    {		
		/// <summary>
		/// Overload that takes the data tag and system tag from the node (Velicina and SystemTag)
		/// and passes them on; typeValue defaults to Absolute.
		/// </summary>
		public static short TypeEditActualValue(ActualNodeStructure actualNode, ActualValueSetup.TYPEVALUE typeValue = ActualValueSetup.TYPEVALUE.Absolute)
		{
			return TypeEditActualValue(actualNode.Velicina, actualNode.SystemTag, typeValue);
		}

        /// <summary>
        /// Maps the tag's Typ to a short code. -1 is kept when dataTag is null (the
        /// null-conditional switch matches no case), when the type is not listed, or when a guarded
        /// case breaks before assigning. -2 comes from a failed permission check and -3 from the
        /// user declining both prompts.
        /// </summary>
        public static short TypeEditActualValue(OBJEKTDATA dataTag, SYSTEMDATA systemTag, ActualValueSetup.TYPEVALUE typeValue)
		{
			short result = -1;
			switch (dataTag?.Typ)
			{
				case Enums.TYP.ANALOGVYSTUP:
				case Enums.TYP.ANALOGINT:
					// Analog types give 0 if any one of these holds: Bit_VelicinaMetrolog is off,
					// the owner tree's PrepinacMetrologicky is set, or the HASP variant is
					// SoftBasic or higher. Otherwise the result is -2.
					if (!((VELICINADATA)dataTag).Bit_VelicinaMetrolog || ((VELICINADATA)dataTag).OwnerTreeStructure.ConstParam.PrepinacMetrologicky || HASP.HaspInfo.VariantaSW >= HaspOption.SoftBasic)
					{
						result = 0;
					}
					else
					{
						result = -2;
					}
					break;
				case Enums.TYP.BINARVYSTUP:
				case Enums.TYP.BINARINT:
					// Binary types give 6 only when Bit_VystupPovolen is set. Otherwise the result
					// is -2.
					if (!((BINARDATA)dataTag).Bit_VystupPovolen)
					{
						result = -2;
					}
					else
					{
						result = 6;
					}
					break;
				case Enums.TYP.CITAC:
					// A GWF_SCR encoder breaks out before the assignment, so the result stays -1.
					// CITACDOUBLE below follows the same rule with 16.
					if (((CITACDATA)dataTag).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
					{
						break;
					}
					result = 3;
					break;
				case Enums.TYP.CITACDOUBLE:
					if (((CITACDATA)dataTag).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
					{
						break;
					}
					result = 16;
					break;
				case Enums.TYP.CITACTARIF:
					result = 11;
					break;
				case Enums.TYP.CITACTARIFDOUBLE:
					result = 18;
					break;
				case Enums.TYP.CITACPREP:
				case Enums.TYP.CITACPREPNAHR:
					// The result stays -1 only when all seven conditions hold. One example is a
					// metrological quantity on a non-metrological device in a region other than
					// NMI, Generic or PTB, with PrepinacMetrologicky off and a HASP variant below
					// SoftBasic. If any single condition fails, the result is 2.
					if (((VELICINADATA)dataTag).Bit_VelicinaMetrolog && !systemTag.Attrib.MetrologickyPristroj && systemTag.RegionPouziti != Enums.REGIONPOUZITI.NMI && systemTag.RegionPouziti != Enums.REGIONPOUZITI.Generic && systemTag.RegionPouziti != Enums.REGIONPOUZITI.PTB && !((VELICINADATA)dataTag).OwnerTreeStructure.ConstParam.PrepinacMetrologicky && HASP.HaspInfo.VariantaSW < HaspOption.SoftBasic)
					{
						break;
					}
					result = 2;
					break;
				case Enums.TYP.CITACPREPTARIF:
					result = 12;
					break;
				case Enums.TYP.IMPULSVYSTUP:
					// Absolute gives 4 without asking. User asks the user through
					// CallOnUserRequest. Any other typeValue gives 1.
					switch (typeValue)
					{
						case ActualValueSetup.TYPEVALUE.Absolute:
							result = 4;
							break;
						case ActualValueSetup.TYPEVALUE.User:
							{
								MyProgressChangedEventArgs args = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.NONE, null, ResourceString.GetString("SChceteNastavitAbsolutniHodnotuDluhuVystupnihoEitaee"));
								// A Yes to the first question gives 4. Otherwise a second question
								// is asked: Yes gives 1, and any other answer gives -3.
								if (CallOnUserRequest(args) == EventReturn.Yes)
								{
									result = 4;
									break;
								}
								args = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.NONE, null, ResourceString.GetString("SChceteZadanouHodnotuPieistKSoueasneHodnotiDluhuVystupnihoEitaee"));
								if (CallOnUserRequest(args) == EventReturn.Yes)
								{
									result = 1;
								}
								else
								{
									result = -3;
								}
								break;
							}
						default:
							result = 1;
							break;
					}
					break;
				// The default label sits in the middle of the switch. C# does not match cases by
				// their position, so the cases below it are still reached for their own types.
				default:
					break;
				case Enums.TYP.CITACINT:
					result = 7;
					break;
				case Enums.TYP.CITACNAHR:
					result = 10;
					break;
				case Enums.TYP.CITACNAHRDOUBLE:
					result = 17;
					break;
				case Enums.TYP.TIMER:
					result = 8;
					break;
				case Enums.TYP.CITACKOR:
					result = 14;
					break;
				case Enums.TYP.ENERGIE:
				case Enums.TYP.ENERGIENAHR:
					result = 15;
					break;
			}
			return result;
		}

		/// <summary>
		/// Each flag is only ever set to true, never cleared, so callers must initialise all three
		/// ref bools. If PoradiZarizeni is outside the child list of the first root node, none of
		/// the flags change.
		/// </summary>
		public static void JeNemerenoChyba(ref bool pNemereno, ref bool pChyba, ref bool pChybaKomunikace, int PoradiZarizeni, MemoryStream actualStream, TreeStructure treeStructure)
		{
			if (PoradiZarizeni >= 0 && PoradiZarizeni < treeStructure.Nodes[0].Nodes.Count)
			{
				switch (treeStructure.Nodes[0].Nodes[PoradiZarizeni].Tag.Typ)
				{
					case Enums.TYP.HWELCOR2:
					case Enums.TYP.HWDATCOM2:
					case Enums.TYP.DATCOM:
					case Enums.TYP.ELCOR94:
					case Enums.TYP.ELCOR2:
					case Enums.TYP.DATCOM2:
					case Enums.TYP.DATCOMRTU:
					case Enums.TYP.SIO:
					case Enums.TYP.HWDATCOMAMR2:
					case Enums.TYP.DATCOMAMR2:
					case Enums.TYP.uELCOR:
					case Enums.TYP.SIP01:
					case Enums.TYP.DIFTLAKELGAS:
					case Enums.TYP.AI7A:
					case Enums.TYP.TLAKELGAS:
					case Enums.TYP.TEPLOTAELGAS:
					case Enums.TYP.AI7:
					case Enums.TYP.DIO8:
					case Enums.TYP.AO2:
					case Enums.TYP.CTECKAVSTUPU:
					case Enums.TYP.PRISTROJMODBUS:
					case Enums.TYP.DRESSERMC2:
					case Enums.TYP.ENCODER_SCR:
					case Enums.TYP.ENCODER_HF:
					case Enums.TYP.INDEXER:
					case Enums.TYP.ENCODER_NAMUR3:
					case Enums.TYP.ENCODER_SCR3:
					case Enums.TYP.HWDATCOMK4:
					case Enums.TYP.DATCOMK4:
					case Enums.TYP.HWMELCOR2:
					case Enums.TYP.MELCOR2:
					case Enums.TYP.HWOPTIONMELCOR2:
					case Enums.TYP.HWDATCOMAMR3:
					case Enums.TYP.DATCOMAMR3:
					case Enums.TYP.HWMAXELCOR2:
					case Enums.TYP.MAXELCOR2:
					case Enums.TYP.PRISTROJELGAS2:
					case Enums.TYP.HWNANOELCOR:
					case Enums.TYP.HWPICOELCOR:
					case Enums.TYP.HWOPTION2:
					case Enums.TYP.EXT1:
					case Enums.TYP.HWPICODATCOM:
					case Enums.TYP.ENCODER_NAMUR:
					case Enums.TYP.AI_ELCOR3:
					case Enums.TYP.AO_ELCOR3:
					case Enums.TYP.SRM:
					case Enums.TYP.TEPLOTA_4W:
					case Enums.TYP.TMR:
					case Enums.TYP.KOMBICIDLOELGAS:
					case Enums.TYP.EXT2:
						// Only the listed device types can set pNemereno, which they do from their
						// Bit_Nemerit. For every other type it is left as passed.
						if (((ZARIZENIDATA)treeStructure.Nodes[0].Nodes[PoradiZarizeni].Tag).Bit_Nemerit)
						{
							pNemereno = true;
						}
						break;
				}
				// Nodes of type VYPOCTY or STATISTIKA skip the status-bit read, so their error
				// flags are left untouched.
				if (treeStructure.Nodes[0].Nodes[PoradiZarizeni].Tag.Typ != Enums.TYP.VYPOCTY && treeStructure.Nodes[0].Nodes[PoradiZarizeni].Tag.Typ != Enums.TYP.STATISTIKA)
				{
					// The status bits start after a DATETIMEFabric-length prefix plus
					// AdrOkamStatusuZarizeniPuvodni. Each device has two bits, placed after two
					// leading bits. For example, PoradiZarizeni 3 gives error bit 8, read from
					// byte statusAddress+1 with mask 1. Its communication bit is 9, in the same
					// byte with mask 2.
					int statusAddress = new DATETIMEFabric().Delka + treeStructure.SystemData.AdrOkamStatusuZarizeniPuvodni;
					actualStream.Position = statusAddress + (2 * PoradiZarizeni + 2) / 8;
					if ((actualStream.ReadByte() & (1 << (2 * PoradiZarizeni + 2) % 8)) > 0)
					{
						pChyba = true;
					}
					actualStream.Position = statusAddress + (2 * PoradiZarizeni + 2 + 1) / 8;
					if ((actualStream.ReadByte() & (1 << (2 * PoradiZarizeni + 2 + 1) % 8)) > 0)
					{
						pChybaKomunikace = true;
					}
				}
			}
		}

		/// <summary>
		/// The investigative type is assembled from three archives built over the whole time range:
		/// status, gas composition and settings. They are built in that order and then merged.
		/// Every other type is built directly.
		/// </summary>
		public static PARAM.ArchiveStructure CreateArchiveStructureFromDT(ContentDT contentDT, Enums.ARCHIVETYPE typArchivu, bool floatDoubleToString = false)
		{
			if (typArchivu == Enums.ARCHIVETYPE.ARCHIVINVESTIGATIVNY)
			{
				List<ArchiveStructure> list = new List<ArchiveStructure>();
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVSTATUSU, DateTime.MinValue, DateTime.MaxValue, floatDoubleToString, true));
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, DateTime.MinValue, DateTime.MaxValue, floatDoubleToString, true));
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVNASTAVENI, DateTime.MinValue, DateTime.MaxValue, floatDoubleToString, true));
				return CreateArchiveStructureMix(contentDT, list, false);
			}
			return CreateArchiveStructureFromDT(contentDT, typArchivu, DateTime.MinValue, DateTime.MaxValue, floatDoubleToString, true);
		}

		/// <summary>
		/// Works like the overload above but limits the archives to FromTime..ToTime, and
		/// floatDoubleToString is fixed at false.
		/// </summary>
		public static PARAM.ArchiveStructure CreateArchiveStructureFromDT(ContentDT contentDT, Enums.ARCHIVETYPE typArchivu, DateTime FromTime, DateTime ToTime)
		{
			if (typArchivu == Enums.ARCHIVETYPE.ARCHIVINVESTIGATIVNY)
			{
				List<ArchiveStructure> list = new List<ArchiveStructure>();
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVSTATUSU, FromTime, ToTime, false, true));
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, FromTime, ToTime, false, true));
				list.Add(CreateArchiveStructureFromDT(contentDT, Enums.ARCHIVETYPE.ARCHIVNASTAVENI, FromTime, ToTime, false, true));
				return CreateArchiveStructureMix(contentDT, list, false);
			}
			return CreateArchiveStructureFromDT(contentDT, typArchivu, FromTime, ToTime, false, true);
		}

		/// <summary>
		/// Renumbers the ID column from 0 in row order; three rows get 0, 1 and 2. It does nothing
		/// when there is no column named "ID".
		/// </summary>
		public static void AutoincrementID(ArchiveStructure archiveStructure)
		{
			int idIndex = archiveStructure.Columns.FindIndex((ArchiveStructure.ArchiveColumn t) => t.ColumnName == "ID");
			int nextId = 0;
			if (idIndex < 0)
			{
				return;
			}
			for (int i = 0; i < archiveStructure.Rows.Count; i++)
			{
				archiveStructure.Rows[i].Values[idIndex] = nextId++;
			}
		}

		/// <summary>
		/// Merges by repeatedly taking the source whose first remaining row has the lowest PID.
		/// That row becomes one main row plus detail subrows and is then removed, until every
		/// source is empty. The input archives are consumed this way. OrderBy is stable, so on
		/// equal PIDs the source earlier in the list wins.
		/// </summary>
		public static PARAM.ArchiveStructure CreateArchiveStructureMix(ContentDT contentDT, List<ArchiveStructure> invest, bool floatDoubleToString)
		{
			TreeStructure treeStructure = contentDT.treeStructure;
			ArchiveStructure archiveStructure = new ArchiveStructure(treeStructure, Enums.ARCHIVETYPE.ARCHIVINVESTIGATIVNY, true);
			// lastStatus and lastComposition hold the previous entry of each kind so that details
			// can show old against new. Their starting values are a zero word and 30 nulls.
			// Because of this, the first entry lists every set bit and every non-empty value as
			// new.
			StatusWord lastStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64, treeStructure.ConstParam);
			ArchiveStructure.ArchiveRow lastComposition = new ArchiveStructure.ArchiveRow(archiveStructure, false);
			// The merged columns follow the settings archive layout and are typed as string or
			// double.
			archiveStructure.GenerateColumns(Enums.ARCHIVETYPE.ARCHIVNASTAVENI, treeStructure, Type.GetType(floatDoubleToString ? "System.String" : "System.Double"), 0u);
			lastStatus.w64 = 0uL;
			lastComposition.Values = Enumerable.ToList(Enumerable.Repeat((object)null, 30));
			while (invest.Any((ArchiveStructure t) => t.Rows.Count != 0))
			{
				// The unboxing cast requires PID to be stored as a ushort. A value of any other
				// boxed type throws InvalidCastException.
				ArchiveStructure source = invest.Where((ArchiveStructure t) => t.Rows.Count > 0).OrderBy((ArchiveStructure t) => (ushort)t.Rows[0].Values[t.FindField("PID")]).First();
				ArchiveStructure.ArchiveRow mixRow = new ArchiveStructure.ArchiveRow(archiveStructure, false);
				ArchiveStructure.ArchiveRow subRow = null;
				List<ArchiveStructure.ArchiveRow> list = new List<ArchiveStructure.ArchiveRow>();
				switch (source.typArchive)
				{
					case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
						{
							// A settings row is reused as the main row as it stands. Subrows whose
							// Values[1] equals its ID are moved out of the source, so later passes
							// cannot pick them up again. Both values must be boxed ints.
							object ID = source.Rows[0].Values[0];
							mixRow = source.Rows[0];
							list = Enumerable.ToList(Enumerable.Where(source.SubRows, (ArchiveStructure.ArchiveRow t) => (int)t.Values[1] == (int)ID));
							source.SubRows.RemoveAll((ArchiveStructure.ArchiveRow t) => (int)t.Values[1] == (int)ID);
							break;
						}
					case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
						{
							StatusWord statusWord = new StatusWord(Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64, treeStructure.ConstParam);
							// Values[4] must hold a boxed ulong. The summary puts the column name
							// first, then the high and low 32-bit halves in 8-digit hex.
							statusWord.w64 = (ulong)source.Rows[0].Values[4];
							mixRow.Values[5] = $"{source.Columns[4].ColumnName} {statusWord.w32_1.ToString("X8")} {statusWord.w32_0.ToString("X8")}";
							// Only fields whose names exist in the merged layout are copied. Any
							// other source column is dropped.
							for (int i = 0; i < source.Columns.Count; i++)
							{
								int columnIndex = archiveStructure.FindField(source.Columns[i].ColumnName);
								if (columnIndex >= 0)
								{
									mixRow.Values[columnIndex] = source.Rows[0].Values[i];
								}
							}
							// The first detail row shows the whole word before and after the
							// change. Each state set in either word then adds a row with "1" or an
							// empty string for the old and new values.
							subRow = new ArchiveStructure.ArchiveRow(archiveStructure, false);
							subRow.Values[3] = source.Columns[4].ColumnName;
							subRow.Values[4] = $"{lastStatus.w32_1.ToString("X8")} {lastStatus.w32_0.ToString("X8")}";
							subRow.Values[5] = $"{statusWord.w32_1.ToString("X8")} {statusWord.w32_0.ToString("X8")}";
							list.Add(subRow);
							for (int j = 0; j < statusWord.states.Count; j++)
							{
								if (lastStatus.states[j].Stav || statusWord.states[j].Stav)
								{
									subRow = new ArchiveStructure.ArchiveRow(archiveStructure, false);
									subRow.Values[3] = statusWord.states[j].NazevLng;
									subRow.Values[4] = (lastStatus.states[j].Stav ? "1" : "");
									subRow.Values[5] = (statusWord.states[j].Stav ? "1" : "");
									list.Add(subRow);
								}
							}
							lastStatus = statusWord;
							break;
						}
					case Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU:
						// The composition summary uses column 6's name and value.
						mixRow.Values[5] = $"{source.Columns[6].ColumnName} {source.Rows[0].Values[6]}";
						for (int k = 0; k < source.Columns.Count; k++)
						{
							int columnIndex = archiveStructure.FindField(source.Columns[k].ColumnName);
							if (columnIndex >= 0)
							{
								mixRow.Values[columnIndex] = source.Rows[0].Values[k];
							}
						}
						// Columns 5 to 29 are compared against the previous composition row, so
						// each source row needs at least 30 values. A detail row is added when
						// either side is non-empty, and the old value is shown only if it differs.
						// For example, "0.5" followed by "0.5" gives an empty old value and a new
						// value of "0.5".
						for (int l = 5; l < 30; l++)
						{
							string oldValue = lastComposition.Values[l]?.ToString() ?? "";
							string newValue = source.Rows[0].Values[l]?.ToString() ?? "";
							if (oldValue != "" || newValue != "")
							{
								subRow = new ArchiveStructure.ArchiveRow(archiveStructure, false);
								subRow.Values[3] = source.Columns[l].ColumnName;
								subRow.Values[4] = ((oldValue != newValue) ? oldValue : "");
								subRow.Values[5] = newValue;
								list.Add(subRow);
							}
						}
						lastComposition = source.Rows[0];
						break;
				}
				// Rows.Count is read before the Add below, so the main row's ID equals its final
				// index.
				mixRow.Values[0] = archiveStructure.Rows.Count;
				int ind = archiveStructure.SubRows.Count;
				// Subrows are numbered in Values[0], continuing from the current SubRows.Count,
				// and Values[1] points to the parent's index. ToList makes the Select run now,
				// while Rows.Count still equals that index. For settings rows this overwrites
				// their original numbers.
				list = Enumerable.ToList(Enumerable.Select(list, delegate (ArchiveStructure.ArchiveRow t)
				{
					List<object> values = t.Values;
					int index = 0;
					int nowInd = ind;
					ind = nowInd + 1;
					values[index] = nowInd;
					t.Values[1] = archiveStructure.Rows.Count;
					return t;
				}));
				archiveStructure.Rows.Add(mixRow);
				archiveStructure.SubRows.AddRange(list);
				// Dropping the consumed row moves that source on to its next PID. The loop ends
				// once all sources are empty.
				source.Rows.RemoveAt(0);
			}
			return archiveStructure;
		}
	}
}
