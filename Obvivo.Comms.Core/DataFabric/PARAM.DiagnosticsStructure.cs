/*
 * Holds archive row and column shapes, builds a list of diagnostic entries from a device's
 * constant parameters and a history stream, and reads and writes two fixed binary record layouts.
 * DiagnosticsStructure.Parse walks the diagnostic modes. For each mode it picks a display name,
 * formats the counter from SYSTEMDATAKONST, and attaches five history entries read from the
 * stream, producing DiagnosticsNodeStructure objects with DiagnosticsHistoryNodeStructure
 * children. OPERACESBINARNIMARCHIVEM keeps its byte lengths in step with item counts through
 * property setters and writes those lengths before its masks. The event record classes read and
 * write their fields in one order, the derived class after its base, and copy values into an
 * ArchiveRow by position.
 */
using Obvivo.Comms.Core.DataFabric;
using System.IO;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		
		public partial class ArchiveStructure
		{
			/// <summary>
			/// Describes one archive column: its name and CLR type, its tag, and where its value
			/// sits (an address plus an optional bit). Through the constructor, LastValueCounter
			/// starts null and ColumnNoForDifference defaults to -1.
			/// </summary>
			public class ArchiveColumn
			{
				public string ColumnName;
				public Type DataType;
				public OBJEKTDATA Tag;
				public int AddressOfValue;
				public double? LastValueCounter = null;
				public int BitNumberOfValue;
				public int ColumnNoForDifference;

				public ArchiveColumn(string ColumnName, Type DataType, OBJEKTDATA Tag, int AddressOfValue, int BitNumberOfValue = 0, int ColumnNoForDifference = -1)
				{
					this.ColumnName = ColumnName;
					this.DataType = DataType;
					this.Tag = Tag;
					this.AddressOfValue = AddressOfValue;
					this.BitNumberOfValue = BitNumberOfValue;
					this.ColumnNoForDifference = ColumnNoForDifference;
				}

				public override string ToString()
				{
					// The bit part is appended only for a bit number above zero, so bit 0 and the
					// default print the same.
					return ColumnName + ", Typ=" + DataType.Name + ", Address=" + AddressOfValue + (BitNumberOfValue > 0 ? ", Bit=" + BitNumberOfValue : "");
				}
			}
			public class ArchiveRow
			{
				public List<object> Values = new List<object>();

				/// <summary>
				/// Pre-fills Values with one null per column of the chosen list (SubColumns when
				/// Sub is true). Each index then matches a column position, so callers such as
				/// FillRow can assign by index instead of adding.
				/// </summary>
				public ArchiveRow(ArchiveStructure archiveStructure, bool Sub = false)
				{
					if (!Sub)
					{
						foreach (ArchiveColumn col in archiveStructure.Columns) Values.Add(null);
					}
					else
					{
						foreach (ArchiveColumn col in archiveStructure.SubColumns) Values.Add(null);
					}
				}

				public override string ToString()
				{
					string s = string.Empty;
					// Lists at most the first 15 values, each followed by ", " including the last
					// one; nulls print as "null".
					for (int i = 0; i < Values.Count & i < 15; i++)
					{
						s += (Values[i] ?? "null") + ", ";

					}
					return s;
				}
			}
			}
		/// <summary>
		/// Parse result: the clearing time, its text, and one node per diagnostic mode that passes
		/// the filter in Parse. The constructors that take arguments parse at once; the empty one
		/// leaves Diagnostics empty.
		/// </summary>
		public class DiagnosticsStructure
		{
			public DATETIMEFabric TimeClearing;
			public string TimeClearingString;
			public List<PARAM.DiagnosticsNodeStructure> Diagnostics = new List<DiagnosticsNodeStructure>();

			public DiagnosticsStructure() { }
			public DiagnosticsStructure(ContentDT contentDT) { Parse(contentDT); }
			public DiagnosticsStructure(MemoryStream streamDT, SYSTEMDATAKONST ConstParam) { Parse(streamDT, ConstParam); }

			public override string ToString()
			{
				return "Time=" + TimeClearingString + ", Diagnostics=" + Diagnostics.Count;
			}

			/// <summary>
			/// Fetches the ARCHIVDIAGNOSTIKYTOVARNI stream from the content and hands it, with the
			/// content's constParam, to the stream overload.
			/// </summary>
			public void Parse(ContentDT contentDT)
			{
				MemoryStream streamDT = contentDT.Get(Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI);
				this.Parse(streamDT, contentDT.constParam);
			}

			/// <summary>
			/// Appends to Diagnostics without clearing it first, so calling Parse twice on one
			/// instance doubles the list.
			/// </summary>
			public void Parse(MemoryStream streamDT, SYSTEMDATAKONST ConstParam)
			{
				// A CasNulovani of zero means no clearing time, so the MIN_TIME_VALUE constant and
				// an empty string are stored instead of a formatted date.
				if (ConstParam.Diagnostika.CasNulovani != 0)
				{
					TimeClearing = new DATETIMEFabric(ConstParam.Diagnostika.CasNulovani);
					TimeClearingString = TimeClearing.ToString("");
				}
				else
				{
					TimeClearing = new DATETIMEFabric(Constants.MIN_TIME_VALUE);
					TimeClearingString = "";
				}
				// There are two layouts. Umi_ELCOR3 devices use DIAGNOSTIC_MODE_E3 and fetch each
				// element through DiagPrvek. Other devices use DIAGNOSTIC_MODE, index into
				// Diagnostika.PrvekDiagnostiky and apply a per-mode filter.
				if (ConstParam.Umi_ELCOR3)
				{
					// Covers every enum value from HODNOTA_BATPRISTROJ up to and including 31,
					// including values without a defined name. It adds a node for each; no mode is
					// skipped on this path.
					for (Enums.DIAGNOSTIC_MODE_E3 mode = Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ; mode <= (Enums.DIAGNOSTIC_MODE_E3)31; mode++)
					{
						PRVEKDIAGNOSTIKY prvekDiagnostiky = ConstParam.DiagPrvek((int)mode);
						DiagnosticsNodeStructure node = new DiagnosticsNodeStructure();
						node.Time = new DATETIMEFabric(prvekDiagnostiky.CasVyskytu);
						node.TimeString = node.Time.ToString("");
						node.State = ConstParam.DiagFlag((int)mode);
						switch (mode)
						{
							case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ:
							case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ_ZARIZENI:
								node.Name = ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]) + "; " + ResourceString.GetString(Constants.TxtPoleDiagnosticsE3Pom[mode]);
								// Pocet packs two values: the high 16 bits scaled by 0.001 and the
								// low 16 bits by 0.01. For Pocet = (3600 << 16) | 1250 this gives
								// "3.60; 12.50", with the decimal separator taken from the current
								// culture.
								node.Value = string.Format("{0:0.00}; {1:0.00}", 0.001 * (prvekDiagnostiky.Pocet >> 16), 0.01 * (prvekDiagnostiky.Pocet & 65535));
								break;
							case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_NAPSYST:
								node.Name = ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]) + "; " + ResourceString.GetString(Constants.TxtPoleDiagnosticsE3Pom[mode]);
								// Same split as above, but both halves scale by 0.001: a high half
								// of 12000 and a low half of 3300 give "12.00; 3.30".
								node.Value = string.Format("{0:0.00}; {1:0.00}", 0.001 * (prvekDiagnostiky.Pocet >> 16), 0.001 * (prvekDiagnostiky.Pocet & 65535));
								break;
							case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_SERTXD_FIRST:
							case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_SERRXD_SECOND:
								// The second part of the name is used as stored in
								// TxtPoleDiagnosticsE3Pom; unlike the cases above, it is not
								// passed through ResourceString.
								node.Name = ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]) + " " + Constants.TxtPoleDiagnosticsE3Pom[mode];
								// Shows bits 8–15 and bits 0–7 as two-digit hex, so Pocet 0x1A05
								// gives "1A 05"; higher bits are dropped.
								node.Value = string.Format("{0:X2} {1:X2}", (prvekDiagnostiky.Pocet >> 8) & 255, prvekDiagnostiky.Pocet & 255);
								break;
							default:
								node.Name = ResourceString.GetString(Constants.TxtPoleDiagnosticsE3[mode]);
								node.Value = prvekDiagnostiky.Pocet.ToString();
								break;
						}

						// A zero CasVyskytu blanks the entry after the switch, discarding the
						// formatted value, the time and the DiagFlag state.
						if (prvekDiagnostiky.CasVyskytu == 0)
						{
							node.Value = "";
							node.Time = new DATETIMEFabric(Constants.MIN_TIME_VALUE);
							node.TimeString = "";
							node.State = false;
						}

						// History is read only when the stream has content; otherwise the node
						// keeps an empty DiagnosticsHistory list.
						if (streamDT.Length > 0)
						{
							// A DIAG_HISTORIE is built from the stream on every pass of the mode
							// loop, and its first five HistZaznam entries become history nodes.
							DIAG_HISTORIE diagnosticsHistory = new DIAG_HISTORIE(streamDT, 0);
							for (int h = 0; h < 5; h++)
							{
								DiagnosticsHistoryNodeStructure hNode = new DiagnosticsHistoryNodeStructure();
								// Value holds the raw Pocet even for entries whose time is zero.
								hNode.Value = diagnosticsHistory.HistZaznam[h].Pocet;
								switch (mode)
								{
									case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ:
									case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_BATPRISTROJ_ZARIZENI:
										hNode.ValueString = string.Format("{0:0.00}; {1:0.00}", 0.001 * (diagnosticsHistory.HistZaznam[h].Pocet >> 16), 0.01 * (diagnosticsHistory.HistZaznam[h].Pocet & 65535));
										break;
									case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_NAPSYST:
										hNode.ValueString = string.Format("{0:0.00}; {1:0.00}", 0.001 * (diagnosticsHistory.HistZaznam[h].Pocet >> 16), 0.001 * (diagnosticsHistory.HistZaznam[h].Pocet & 65535));
										break;
									case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_SERTXD_FIRST:
									case Enums.DIAGNOSTIC_MODE_E3.HODNOTA_SERRXD_SECOND:
										// Unlike the current value above, X without a width gives
										// unpadded hex, so 0x1A05 becomes "1A 5".
										hNode.ValueString = string.Format("{0:X} {1:X}", (diagnosticsHistory.HistZaznam[h].Pocet >> 8) & 255, diagnosticsHistory.HistZaznam[h].Pocet & 255);
										break;
									default:
										hNode.ValueString = diagnosticsHistory.HistZaznam[h].Pocet.ToString();
										break;
								}

								hNode.Time = new DATETIMEFabric(diagnosticsHistory.HistZaznam[h].CasVyskytu);
								hNode.TimeString = hNode.Time.ToString("");
								// A zero time blanks only the two strings; Value and Time keep
								// what was set above.
								if (diagnosticsHistory.HistZaznam[h].CasVyskytu == 0)
								{
									hNode.ValueString = "";
									hNode.TimeString = "";
								}
								node.DiagnosticsHistory.Add(hNode);
							}
						}

						Diagnostics.Add(node);
					}
				}
				else
				{
					// Walks DIAGNOSTIC_MODE from INTERNICOM to FIRMWARE inclusive. The mode value
					// also indexes PrvekDiagnostiky, so the enum order has to match that array.
					for (Enums.DIAGNOSTIC_MODE mode = Enums.DIAGNOSTIC_MODE.INTERNICOM; mode <= Enums.DIAGNOSTIC_MODE.FIRMWARE; mode++)
					{
						// A mode is left out when any clause holds (&& binds tighter than ||):
						// RESETARCHIVNAST or CRCTABULEK without its Umi flag, FIRMWARE on
						// picoELCORLite or picoDATCOM, CAS_BACKUP on any other TypSW,
						// POSLCHYBA_MODEM or CAS_BACKUP without UmiBytCORTEX, and ARCHIV_MEMORY
						// with it. So CAS_BACKUP appears only on those two types, and only when
						// UmiBytCORTEX is set.
						if (!(mode == Enums.DIAGNOSTIC_MODE.RESETARCHIVNAST && !ConstParam.UmiDiagResetArchivNast ||
							mode == Enums.DIAGNOSTIC_MODE.CRCTABULEK && !ConstParam.UmiDiagCRCTabulek ||
							mode == Enums.DIAGNOSTIC_MODE.FIRMWARE && (ConstParam.TypSW == TYPSW.TypSW_picoELCORLite || ConstParam.TypSW == TYPSW.TypSW_picoDATCOM) ||
							mode == Enums.DIAGNOSTIC_MODE.CAS_BACKUP && ConstParam.TypSW != TYPSW.TypSW_picoELCORLite && ConstParam.TypSW != TYPSW.TypSW_picoDATCOM ||
							(mode == Enums.DIAGNOSTIC_MODE.POSLCHYBA_MODEM || mode == Enums.DIAGNOSTIC_MODE.CAS_BACKUP) && !ConstParam.UmiBytCORTEX ||
							mode == Enums.DIAGNOSTIC_MODE.ARCHIV_MEMORY && ConstParam.UmiBytCORTEX))
						{
							DiagnosticsNodeStructure node = new DiagnosticsNodeStructure();
							// Most modes take their name from TxtPoleDiagnostics; the cases below
							// swap in fixed resource keys for particular TypSW values or for
							// UmiBytCORTEX devices.
							switch (mode)
							{
								case Enums.DIAGNOSTIC_MODE.CAS_BATERIE:
									switch (ConstParam.TypSW)
									{
										case TYPSW.TypSW_K4:
											node.Name = ResourceString.GetString("SDobaExterniKomunikaceP3");
											break;
										case TYPSW.TypSW_AMR:
											node.Name = ResourceString.GetString("SDobaZapnutiModemu");
											break;
										default:
											node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
											break;
									}
									break;
								case Enums.DIAGNOSTIC_MODE.CAS_KOMUNIKACE:
									if (ConstParam.TypSW == TYPSW.TypSW_K4)
										node.Name = ResourceString.GetString("SDobaExterniKomunikaceP2");
									else
										node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
									break;
								case Enums.DIAGNOSTIC_MODE.CAS_NADPROUD_MODEM:
									switch (ConstParam.TypSW)
									{
										case TYPSW.TypSW_picoTAURUSPlus:
										case TYPSW.TypSW_picoZELIG:
										case TYPSW.TypSW_picoGSM:
										case TYPSW.TypSW_picoGSMDlazdice:
										case TYPSW.TypSW_picoGSMDlazdiceL:
										case TYPSW.TypSW_picoSUNPlus:
										case TYPSW.TypSW_picoJS:
										case TYPSW.TypSW_picoDATCOM:
											node.Name = ResourceString.GetString("SDobaZapnutiModemu");
											break;
										default:
											node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
											break;
									}
									break;
								case Enums.DIAGNOSTIC_MODE.FIRMWARE:
									if (ConstParam.UmiBytCORTEX)
										node.Name = ResourceString.GetString("SCasDisplay");
									else
										node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
									break;
								case Enums.DIAGNOSTIC_MODE.POCET_SERTXD:
									if (ConstParam.UmiBytCORTEX)
										node.Name = ResourceString.GetString("SHodnotaBat");
									else
										node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
									break;
								case Enums.DIAGNOSTIC_MODE.POCET_SERRXD:
									if (ConstParam.UmiBytCORTEX)
										node.Name = ResourceString.GetString("SHodnotaBatModem");
									else
										node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
									break;
								case Enums.DIAGNOSTIC_MODE.ARCHIV_MEMORY:
									node.Name = ResourceString.GetString("SChybaVelkeFlash");
									break;
								default:
									node.Name = ResourceString.GetString(Constants.TxtPoleDiagnostics[mode]);
									break;
							}
							// Value, time and state are filled only when CasVyskytu is nonzero. A
							// zero time gives an empty value, the MIN_TIME_VALUE time and State
							// false.
							if (ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].CasVyskytu != 0)
							{
								node.Time = new DATETIMEFabric(ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].CasVyskytu);
								node.TimeString = node.Time.ToString("");
								node.State = ConstParam.DiagFlag((int)mode);
								switch (mode)
								{
									case Enums.DIAGNOSTIC_MODE.POCET_SERTXD:
									case Enums.DIAGNOSTIC_MODE.POCET_SERRXD:
										// On UmiBytCORTEX devices these two counters hold a packed
										// pair, split as in the E3 case (high 16 bits × 0.001, low
										// 16 bits × 0.01). On other devices the plain number is
										// shown.
										if (ConstParam.UmiBytCORTEX)
											node.Value = string.Format("{0:0.00}; {1:0.00}", 0.001 * (ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet >> 16), 0.01 * (ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet & 65535));
										else
											node.Value = ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet.ToString();
										break;
									case Enums.DIAGNOSTIC_MODE.POSLCHYBA_MODEM:
										// Shows two bytes as unpadded hex, so Pocet 0x0305 gives
										// "3 5".
										node.Value = string.Format("{0:X} {1:X}", (ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet >> 8) & 255, ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet & 255);
										break;
									default:
										node.Value = ConstParam.Diagnostika.PrvekDiagnostiky[(int)mode].Pocet.ToString();
										break;
								}

							}
							else
							{
								node.Value = "";
								node.Time = new DATETIMEFabric(Constants.MIN_TIME_VALUE);
								node.TimeString = "";
								node.State = false;
							}

							if (streamDT.Length > 0)
							{
								DIAG_HISTORIE diagnosticsHistory = new DIAG_HISTORIE(streamDT, 0);
								for (int h = 0; h < 5; h++)
								{
									DiagnosticsHistoryNodeStructure hNode = new DiagnosticsHistoryNodeStructure();
									// Entries with zero time keep Value 0 and a null Time; only
									// their strings are set, to empty.
									if (diagnosticsHistory.HistZaznam[h].CasVyskytu != 0)
									{
										hNode.Value = diagnosticsHistory.HistZaznam[h].Pocet;
										// Uses the same CORTEX pair formatting as the current
										// value, but only for the two serial counters.
										if (Enums.In(mode, Enums.DIAGNOSTIC_MODE.POCET_SERTXD, Enums.DIAGNOSTIC_MODE.POCET_SERRXD) && ConstParam.UmiBytCORTEX)
											hNode.ValueString = string.Format("{0:0.00}; {1:0.00}", 0.001 * (diagnosticsHistory.HistZaznam[h].Pocet >> 16), 0.01 * (diagnosticsHistory.HistZaznam[h].Pocet & 65535));
										else
											hNode.ValueString = diagnosticsHistory.HistZaznam[h].Pocet.ToString();
										hNode.Time = new DATETIMEFabric(diagnosticsHistory.HistZaznam[h].CasVyskytu);
										hNode.TimeString = hNode.Time.ToString("");
									}
									else
									{
										hNode.ValueString = "";
										hNode.TimeString = "";
									}
									node.DiagnosticsHistory.Add(hNode);
								}
							}
							Diagnostics.Add(node);
						}
						else
						{
							// An excluded mode produces no node but still advances the stream by
							// five PRVEKDIAGNOSTIKY lengths, one per history slot that an included
							// mode uses. This advance is not guarded by the stream length check.
							streamDT.Position += 5 * (new PRVEKDIAGNOSTIKY()).Delka;
						}

					}
				}
			}
		}
		/// <summary>
		/// One diagnostic line: display name, formatted value, time and state flag, plus the
		/// history entries. Time is excluded from XML, so serialized output carries only
		/// TimeString.
		/// </summary>
		public class DiagnosticsNodeStructure
		{
			public string Name;
			public string Value;
			[XmlIgnore]
			public DATETIMEFabric Time;
			public string TimeString;
			public bool State;
			public List<PARAM.DiagnosticsHistoryNodeStructure> DiagnosticsHistory = new List<DiagnosticsHistoryNodeStructure>();

			public override string ToString()
			{
				return Name + "=" + Value + ", time=" + TimeString + ", state=" + State;
			}
		}
		/// <summary>
		/// One history slot: Value is the raw Pocet and ValueString its formatted text. As in the
		/// parent node, only TimeString reaches XML.
		/// </summary>
		public class DiagnosticsHistoryNodeStructure
		{
			public uint Value;
			public string ValueString;
			[XmlIgnore]
			public DATETIMEFabric Time;
			public string TimeString;

			public override string ToString()
			{
				return ValueString + ", time=" + TimeString;
			}
		}

		
		/// <summary>
		/// A header plus four bit masks. Setting the Pocet… properties derives the byte lengths
		/// and, for the mask counts, resizes the masks. Deserialize instead takes the lengths
		/// straight from the stream and leaves the Raw counts untouched.
		/// </summary>
		[Serializable]
		public class OPERACESBINARNIMARCHIVEM : EntityFabric
		{
			public ushort DelkaByteBinaruSetpointuVBin;
			public ushort DelkaByteChybVBin;
			public byte DelkaByteKoduVstupu;
			public ushort DelkaByteBinaruSetpointuVDat;
			public ushort DelkaByteChybVDat;
			public byte DelkaJedneMaskyBin;
			public byte DelkaJedneMaskyChyb;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 13;
			[XmlIgnore]
			public int PocetBinaruArchVBinRaw;
			[XmlIgnore]
			public int PocetChybArchVBinRaw;
			[XmlIgnore]
			public int PocetBinaruArchVDatRaw;
			[XmlIgnore]
			public int PocetChybArchVDatRaw;
			[XmlIgnore]
			public int PocetTypuVelicinRaw;
			[XmlIgnore]
			public int PocetKoduVstupuArchRaw;

			public byte[] MaskyArchivuBinDoBin= new byte[0];
			public byte[] MaskyArchivuBinDoDat= new byte[0];
			public byte[] MaskyArchivuChybDoBin= new byte[0];
			public byte[] MaskyArchivuChybDoDat = new byte[0];
			[XmlIgnore]
			public double verzeSW = 1;
			

			public OPERACESBINARNIMARCHIVEM()
			{
				verzeSW = 1;
			}

			public OPERACESBINARNIMARCHIVEM(MemoryStream memStream, double? iVerzeSW = null)
			{
				// verzeSW has to be set before Deserialize runs, because it decides whether the
				// extra byte is read; a null version counts as 1.
				verzeSW = !iVerzeSW.HasValue ? 1 : iVerzeSW.Value;
				Deserialize(memStream);
			}
			
			[XmlIgnore]
			public int PocetBinaruArchVBin
			{
				get { return PocetBinaruArchVBinRaw; }
				set
				{
					PocetBinaruArchVBinRaw = value;
					// One bit per item, rounded up to whole bytes: 10 items need (10+7)/8 = 2
					// bytes.
					DelkaByteBinaruSetpointuVBin = (ushort)((value + 7) / 8);
				}
			}

			[XmlIgnore]
			public int PocetChybArchVBin
			{
				get { return PocetChybArchVBinRaw; }
				set
				{
					PocetChybArchVBinRaw = value;
					// Two bits per item: 10 items take 20 bits, stored in (20+7)/8 = 3 bytes.
					DelkaByteChybVBin = (ushort)((2 * value + 7) / 8);
				}
			}

			[XmlIgnore]
			public int PocetBinaruArchVDat
			{
				get { return PocetBinaruArchVDatRaw; }
				set
				{
					PocetBinaruArchVDatRaw = value;
					DelkaByteBinaruSetpointuVDat = (ushort)((value + 7) / 8);
				}
			}

			[XmlIgnore]
			public int PocetChybArchVDat
			{
				get { return PocetChybArchVDatRaw; }
				set
				{
					PocetChybArchVDatRaw = value;
					DelkaByteChybVDat = (ushort)((2 * value + 7) / 8);
				}
			}

			[XmlIgnore]
			public int PocetKoduVstupuArch
			{
				get { return PocetKoduVstupuArchRaw; }
				set
				{
					PocetKoduVstupuArchRaw = value;
					// Stores the count itself as the byte length, cast to byte, so only counts up
					// to 255 fit.
					DelkaByteKoduVstupu = (byte)value;
				}
			}
			[XmlIgnore]
			public int PocetTypuVelicin
			{
				get { return PocetTypuVelicinRaw; }
				set
				{
					PocetTypuVelicinRaw = value;
					// Converts the count from bits to whole bytes and resizes both Bin masks;
					// Array.Resize keeps the existing bytes and zero-fills any growth.
					DelkaJedneMaskyBin = (byte)((value + 7) / 8);
					Array.Resize(ref MaskyArchivuBinDoBin, DelkaJedneMaskyBin);
					Array.Resize(ref MaskyArchivuBinDoDat, DelkaJedneMaskyBin);
				}
			}
			[XmlIgnore]
			public int PocetTypuZarizeni
			{
				set
				{
					// This property is write-only and keeps no count. It uses two bits per type
					// plus two extra bits: 5 types give (10+2+7)/8 = 2 bytes for each Chyb mask.
					DelkaJedneMaskyChyb = (byte)((2 * value + 2 + 7) / 8);
					Array.Resize(ref MaskyArchivuChybDoBin, DelkaJedneMaskyChyb);
					Array.Resize(ref MaskyArchivuChybDoDat, DelkaJedneMaskyChyb);
				}
			}
			
			public override string ToString()
			{
				return "DelkaByteBinaruSetpointuVBin=" + DelkaByteBinaruSetpointuVBin +
				", DelkaByteChybVBin=" + DelkaByteChybVBin +
				", DelkaByteKoduVstupu=" + DelkaByteKoduVstupu +
				", DelkaByteBinaruSetpointuVDat=" + DelkaByteBinaruSetpointuVDat +
				", DelkaByteChybVDat=" + DelkaByteChybVDat +
				", DelkaJedneMaskyBin=" + DelkaJedneMaskyBin +
				", DelkaJedneMaskyChyb=" + DelkaJedneMaskyChyb;
			}

			/// <summary>
			/// Zeroes all four masks by replacing them with new arrays of the same length; the
			/// header lengths are untouched.
			/// </summary>
			public void Clear()
			{
				MaskyArchivuBinDoBin = new byte[MaskyArchivuBinDoBin.Length]; 
				MaskyArchivuBinDoDat = new byte[MaskyArchivuBinDoDat.Length]; 
				MaskyArchivuChybDoBin = new byte[MaskyArchivuChybDoBin.Length]; 
				MaskyArchivuChybDoDat = new byte[MaskyArchivuChybDoDat.Length];
			}

			/// <summary>
			/// Passes each mask, with its header length, to the base Align overload. Serialize
			/// calls this before writing, so the written masks reflect the result.
			/// </summary>
			public void Align()
			{
				Align(ref MaskyArchivuBinDoBin, DelkaJedneMaskyBin);
				Align(ref MaskyArchivuBinDoDat, DelkaJedneMaskyBin);
				Align(ref MaskyArchivuChybDoBin, DelkaJedneMaskyChyb);
				Align(ref MaskyArchivuChybDoDat, DelkaJedneMaskyChyb);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				// Fields are read in the order Serialize writes them. The verzeSW check has to
				// agree on both sides, or every later field shifts by one byte.
				BinaryReader binRdr = new BinaryReader(memStream);

				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;

				Delka = binRdr.ReadUInt16();
				DelkaByteBinaruSetpointuVBin = binRdr.ReadUInt16();
				DelkaByteChybVBin = binRdr.ReadUInt16();
				if (verzeSW >= 0.24) DelkaByteKoduVstupu = binRdr.ReadByte();
				DelkaByteBinaruSetpointuVDat = binRdr.ReadUInt16();
				DelkaByteChybVDat = binRdr.ReadUInt16();
				DelkaJedneMaskyBin = binRdr.ReadByte();
				DelkaJedneMaskyChyb = binRdr.ReadByte();
				
				// Mask sizes come from the length bytes just read; BinaryReader.ReadBytes returns
				// a shorter array if the stream ends early.
				MaskyArchivuBinDoBin = binRdr.ReadBytes(DelkaJedneMaskyBin);
				MaskyArchivuBinDoDat = binRdr.ReadBytes(DelkaJedneMaskyBin);
				MaskyArchivuChybDoBin = binRdr.ReadBytes(DelkaJedneMaskyChyb);
				MaskyArchivuChybDoDat = binRdr.ReadBytes(DelkaJedneMaskyChyb);

				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWrt = new BinaryWriter(memStream);

				StartPosition = memStream.Position;
				Align();

				binWrt.Write(Delka);
				binWrt.Write(DelkaByteBinaruSetpointuVBin);
				binWrt.Write(DelkaByteChybVBin);
				if (verzeSW >= 0.24) binWrt.Write(DelkaByteKoduVstupu);
				binWrt.Write(DelkaByteBinaruSetpointuVDat);
				binWrt.Write(DelkaByteChybVDat);
				binWrt.Write(DelkaJedneMaskyBin);
				binWrt.Write(DelkaJedneMaskyChyb);
				
				binWrt.Write(MaskyArchivuBinDoBin);
				binWrt.Write(MaskyArchivuBinDoDat);
				binWrt.Write(MaskyArchivuChybDoBin);
				binWrt.Write(MaskyArchivuChybDoDat);
				// ZapisDelku runs only after the masks are written. StartPosition was recorded
				// before the header, so both ends of the record are known when it runs.
				ZapisDelku(memStream, 0);
				return memStream;
			}
			
			/// <summary>
			/// Sets bit number bite in the array, lowest bit first in each byte, so bite 10 sets
			/// bit 2 of array[1]. Bit numbers past the end of the array are ignored without error.
			/// </summary>
			public void SetBite(byte[] array, int bite)
			{
				int i = bite / 8;
				if (i < array.Length)
					array[i] |= (byte)(1 << (bite % 8));
			}
		}
		
		/// <summary>
		/// Fixed event record: a uint, a DATETIMEFabric, the event code, two 32-bit flag words and
		/// a user ID, read and written in that order.
		/// </summary>
		public class dlms_uniEventRecord : EntityFabric
		{
			public uint measArchTime;
			public DATETIMEFabric mspArchTime = new DATETIMEFabric();
			public byte eventCode;
			public uint dailyFlags;
			public uint dailyFlags1;
			public ushort userID;

			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 21;

			public dlms_uniEventRecord() { }
			public dlms_uniEventRecord(MemoryStream memStream) { Deserialize(memStream); }

			public override string ToString()
			{
				return mspArchTime?.ToString() + ", " + eventCode + ", " + userID + ", [" + dailyFlags.ToString("X8") + " " + dailyFlags1.ToString("X8") + "]";
			}

			/// <summary>
			/// Makes sure mspArchTime exists, because Deserialize reads into it in place and
			/// Serialize writes it.
			/// </summary>
			public void Align()
			{
				if (mspArchTime == null)
					mspArchTime = new DATETIMEFabric();
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binRdr = new BinaryReader(memStream);

				Align();
				measArchTime = binRdr.ReadUInt32();
				// The DATETIMEFabric reads its own bytes from the shared stream, and the reader
				// continues from wherever it stops.
				mspArchTime.Deserialize(memStream);
				eventCode = binRdr.ReadByte();
				dailyFlags = binRdr.ReadUInt32();
				dailyFlags1 = binRdr.ReadUInt32();
				userID = binRdr.ReadUInt16();

				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWrt = new BinaryWriter(memStream);

				Align();
				binWrt.Write(measArchTime);
				mspArchTime.Serialize(memStream);
				binWrt.Write(eventCode);
				binWrt.Write(dailyFlags);
				binWrt.Write(dailyFlags1);
				binWrt.Write(userID);

				return memStream;
			}

			/// <summary>
			/// Writes to fixed positions 1 to 6 and leaves index 0 as it was. The row therefore
			/// needs at least seven Values; with fewer, the List indexer throws
			/// ArgumentOutOfRangeException.
			/// </summary>
			public void FillRow(ArchiveStructure.ArchiveRow archiveRow)
			{
				archiveRow.Values[1] = mspArchTime.GetDateTime();
				archiveRow.Values[2] = mspArchTime.isSummerDST;
				archiveRow.Values[3] = eventCode;
				// Builds the resource key from the code, so eventCode 7 looks up "sDLMS_Event_7".
				archiveRow.Values[4] = ResourceString.GetString("sDLMS_Event_" + eventCode);
				// dailyFlags1 becomes the high 32 bits and dailyFlags the low 32 bits: values 1
				// and 2 give 0x0000000100000002.
				archiveRow.Values[5] = ((ulong)dailyFlags1 << 32) + dailyFlags;
				archiveRow.Values[6] = userID;
			}

		}

		public partial class dlms_uniEventMtrRecord : dlms_uniEventRecord
		{
			public double totalizerValue;
			public Enums.value_type typeValue;
			/// <summary>
			/// Raw 8-byte buffers whose meaning depends on typeValue; newValue and oldValue read
			/// them through GetValue.
			/// </summary>
			private byte[] newValueRaw = new byte[8];
			private byte[] oldValueRaw = new byte[8];

			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 46;

			public dlms_uniEventMtrRecord() { }
			public dlms_uniEventMtrRecord(MemoryStream memStream) { Deserialize(memStream); }

			/// <summary>
			/// Reads the leading bytes of the buffer as the given type using BitConverter, which
			/// follows the machine's byte order. For VAL_TYPE_UINT, bytes 0x10 0x27 give 10000 on
			/// little-endian hardware. Bit, string, time and the other listed types return 0.
			/// ULONG64 values above 2^53 can lose precision when held in a double.
			/// </summary>
			public double GetValue(Enums.value_type type, byte[] ValueRaw)
			{
				switch (type)
				{
					case Enums.value_type.VAL_TYPE_BIT:
						return 0;
					case Enums.value_type.VAL_TYPE_BITSET:
					case Enums.value_type.VAL_TYPE_BYTE:
						return ValueRaw[0];
					case Enums.value_type.VAL_TYPE_UINT:
						return BitConverter.ToUInt16(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_INT:
						return BitConverter.ToInt16(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_FLOAT:
					case Enums.value_type.VAL_TYPE_FLOATRANGE:
						return BitConverter.ToSingle(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_ULONG:
						return BitConverter.ToUInt32(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_ULONG64:
						return BitConverter.ToUInt64(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_DOUBLE:
						return BitConverter.ToDouble(ValueRaw, 0);
					case Enums.value_type.VAL_TYPE_STRING3:
					case Enums.value_type.VAL_TYPE_STRING6:
					case Enums.value_type.VAL_TYPE_STRING8:
					case Enums.value_type.VAL_TYPE_STRING9:
					case Enums.value_type.VAL_TYPE_STRING12:
					case Enums.value_type.VAL_TYPE_STRING16:
					case Enums.value_type.VAL_TYPE_STRING32:
					case Enums.value_type.VAL_TYPE_STRING48:
					case Enums.value_type.VAL_TYPE_STRING80:
					case Enums.value_type.VAL_TYPE_STRING40:
					case Enums.value_type.VAL_TYPE_TIME_MSP:
					case Enums.value_type.VAL_TYPE_DATE_MSP:
					case Enums.value_type.VAL_TYPE_DATETIME:
					case Enums.value_type.VAL_TYPE_DATETIMEBCD:
					case Enums.value_type.VAL_TYPE_OKNO:
					case Enums.value_type.VAL_TYPE_LAST_EVENT:
					case Enums.value_type.VAL_TYPE_DEFAULT:
					default:
						return 0;
				}

			}
			public double newValue
			{
				get { return GetValue(typeValue, newValueRaw); }
			}

			public double oldValue
			{
				get { return GetValue(typeValue, oldValueRaw); }
			}

			public override string ToString()
			{
				return mspArchTime?.ToString() + ", " + eventCode + ", " + userID + ", " + totalizerValue.ToString() + ", [" + oldValue + " " + newValue + "]";
			}

			/// <summary>
			/// Hides the base Align with new, so the base Deserialize and Serialize still call the
			/// base version. This one also passes both raw buffers through the base Align overload
			/// with length 8.
			/// </summary>
			public new void Align()
			{
				if (mspArchTime == null)
					mspArchTime = new DATETIMEFabric();
				newValueRaw = Align(newValueRaw, 8);
				oldValueRaw = Align(oldValueRaw, 8);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binRdr = new BinaryReader(memStream);

				Align();
				// The base fields come first in the stream, then the fields specific to this
				// record.
				base.Deserialize(memStream);
				totalizerValue = binRdr.ReadDouble();
				typeValue = (Enums.value_type)binRdr.ReadByte();
				// Reads as many bytes as each buffer holds after Align, so the buffer lengths
				// define this part of the layout.
				newValueRaw = binRdr.ReadBytes(newValueRaw.Length);
				oldValueRaw = binRdr.ReadBytes(oldValueRaw.Length);

				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWrt = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				binWrt.Write(totalizerValue);
				binWrt.Write((byte)typeValue);
				binWrt.Write(newValueRaw);
				binWrt.Write(oldValueRaw);

				return memStream;
			}
		}
	}
}
