/*
 * Rebuilds the scaling, units, measuring ranges, names and flags of the quantities under one
 * device's tree node after that device's data has been read, choosing exactly one branch from an
 * if/else chain on zarizeni.Typ. A type that matches no condition falls through, and nothing is
 * changed. Analog modules and built-in sensors first compute a checksum over their memory image
 * and compare it and the sensor serial numbers with the stored values, adding a warning to
 * ListWarning on a mismatch. Module branches then return early, while built-in sensors only skip
 * the affected channel. Subsystem devices copy scaling from matching quantities in the child tree,
 * and encoder branches take pulse values from SCR, NAMUR or correction-table blocks. The locals
 * suma and flag are shared across loop iterations of one call, and most rebuilt quantities are
 * passed to PrepisDoOdvozeneVeliciny unless NePrepisovatDoOdvozeneVeliciny is set.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using Obvivo.Comms.Core.DataFabric;


namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class TreeStructure
		{
			/// <summary>
			/// Rebuilds the channels under one attached module after the module's data has been
			/// read. The branch taken depends on zarizeni.Typ. treeStructurePristroje supplies the
			/// device constants, and zarizeniPristroje, when not null, holds the stored copy of the
			/// same module. NastavDesetiny lets decimal places be overwritten, VyrobniInicializace
			/// skips the transmitter-changed checks, and NePrepisovatDoOdvozeneVeliciny stops
			/// values from being pushed to derived quantities.
			/// </summary>
			public void RebuildModulyZarizeni(ZARIZENIDATA zarizeni, ZARIZENIDATA zarizeniPristroje, TreeStructure treeStructurePristroje, bool NastavDesetiny, bool VyrobniInicializace, bool NePrepisovatDoOdvozeneVeliciny)
			{
				// This is the tree node that owns the module. All channels handled below are
				// searched beneath it.
				TreeNodeStructure treeNodeStructure = zarizeni.OwnerTreeNodeStructure;
				// flag is shared across loop iterations, so the combined-sensor check happens only
				// once per call.
				bool flag = false;
				// suma holds the most recently computed checksum. It stays 0 in branches that
				// compute none. In the built-in sensor branch it is recomputed per channel, so
				// each comparison there uses the value computed in the same iteration, or the
				// first one when flag suppresses a recomputation.
				ushort suma = 0;
				if(zarizeni.Typ==Enums.TYP.TEPLOTA_4W)
				{
					// The checksum covers 118 bytes of the module RAM starting at offset 2. The
					// range must match the one the stored SUM was computed over, or every read
					// would be reported as a changed transmitter.
					suma = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2L, 118L);
					// ModulInfo is cast directly, so for this type it must hold a PARAMTEPLOTA_4W
					// or null. Any other class throws InvalidCastException here. A null value is
					// replaced below by a default instance, so the comparisons and scaling that
					// follow run against that instance's default serials and limits instead of
					// failing on a null reference.
					PARAMTEPLOTA_4W ptepl4w = (PARAMTEPLOTA_4W)zarizeni.ModulInfo;
					if(ptepl4w == null)
					{
						ptepl4w = new PARAMTEPLOTA_4W();
					}
					// The stored values come from the freshly read module when the channel is not
					// a base quantity or when the metrological switch is set. Then the check below
					// cannot fail. Otherwise they come from the device's stored copy, so a swapped
					// transmitter shows up as a mismatch. When zarizeniPristroje is null, the
					// values already on zarizeni are kept and compared instead.
					if( (!((TEPLOTA_4WDATA)zarizeni).Bit_ZakladniVelicina) || (treeStructurePristroje.ConstParam.PrepinacMetrologicky) )
					{
						((TEPLOTA_4WDATA)zarizeni).SUM = suma;
						((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT1 = ptepl4w.VyrobniCisloCidla1;
						((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT2 = ptepl4w.VyrobniCisloCidla2;
					}
					else if(zarizeniPristroje != null)
					{
						((TEPLOTA_4WDATA)zarizeni).SUM = ((TEPLOTA_4WDATA)zarizeniPristroje).SUM;
						((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT1 = ((TEPLOTA_4WDATA)zarizeniPristroje).VyrobniCisloPT1;
						((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT2 = ((TEPLOTA_4WDATA)zarizeniPristroje).VyrobniCisloPT2;
					}

					// With VyrobniInicializace set, the comparison is skipped entirely. The
					// checksum and both serials read from the module are then stored
					// unconditionally by the three assignments after this block, so production
					// initialization always accepts the transmitter as it is.
					if(!VyrobniInicializace)
					{
						// This compares the stored checksum and both sensor serials with the ones
						// just read. A mismatch of any one of them means the metrological
						// transmitter changed. In that case the method adds a warning and returns
						// before any channel is rescaled, so the old scaling stays in place.
						if( (((TEPLOTA_4WDATA)zarizeni).SUM != suma) || (((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT1 != ptepl4w.VyrobniCisloCidla1) || (((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT2 != ptepl4w.VyrobniCisloCidla2) )
						{
							ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
							// The return leaves the whole method, not just this branch, so nothing
							// after this point runs for the module.
							return;
						}
					}
					((TEPLOTA_4WDATA)zarizeni).SUM = suma;
					((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT1 = ptepl4w.VyrobniCisloCidla1;
					((TEPLOTA_4WDATA)zarizeni).VyrobniCisloPT2 = ptepl4w.VyrobniCisloCidla2;
					// The predicate keeps only entries whose Typ is ANALOG. The foreach below
					// casts each one to ANALOGDATA, so every entry with that Typ under this node
					// must be of that class, or the loop throws InvalidCastException on the first
					// one that is not.
					var ielist = treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.ANALOG;
					});
					foreach(ANALOGDATA tempANALOG in ielist)
					{
						// The channel unit is forced to °C before the check below. Any user-chosen
						// temperature unit on this module is therefore replaced, and conversion
						// always goes from the module unit to °C.
						tempANALOG.TypJednotky = Enums.UNIT.C;
						// Unit conversion is only possible when both the module unit and the
						// channel unit have a display text. Otherwise the channel takes the
						// module's unit and the raw limits unchanged.
						if(ResourceString.GetJednotky(ptepl4w.Jednotky).Length == 0 || ResourceString.GetJednotky(tempANALOG.TypJednotky).Length == 0)
						{
							// In the fallback the channel adopts the module's own unit, so the
							// limits copied unconverted on the next lines remain consistent with
							// the unit the channel now shows. This replaces the °C forced just
							// before.
							tempANALOG.TypJednotky = ptepl4w.Jednotky;
							tempANALOG.Offset = ptepl4w.DolniMezPrac;
							tempANALOG.Digit = ptepl4w.HorniMezPrac;
							// Digit becomes the value of one raw step over the 16-bit working
							// range. For example, a working range of 0 to 1000 gives 1000 / 65535
							// ≈ 0.015259 per count. Offset is the value at raw 0.
							tempANALOG.Digit = (float)((tempANALOG.Digit - tempANALOG.Offset) / 65535.0);
							// Vstup selects which sensor's measuring range applies. Input 0 reads
							// the first pair of limits, and any other input reads the second pair.
							// For example, input 1 with DolniMezMer2 = -40 and HorniMezMer2 = 120
							// gives a channel range of -40 to 120 in the module unit.
							tempANALOG.MinMericiRozsah = (tempANALOG.Vstup == 0) ? ptepl4w.DolniMezMer1 : ptepl4w.DolniMezMer2;
							tempANALOG.MaxMericiRozsah = (tempANALOG.Vstup == 0) ? ptepl4w.HorniMezMer1 : ptepl4w.HorniMezMer2;
						}
						else
						{
							// Offset and the upper working limit are converted to the channel unit
							// first, and the difference is divided afterwards. Dividing before
							// converting would be wrong for units with an offset, such as °F.
							tempANALOG.Offset = (float)measUnitUnit(ptepl4w.Jednotky, tempANALOG.TypJednotky, ptepl4w.DolniMezPrac);
							// Both working limits pass through measUnitUnit with the same source
							// and target unit before the subtraction on the next line. For
							// converted limits of -40 and 80, Offset becomes -40 and Digit becomes
							// 120 / 65535 ≈ 0.0018311 per count.
							tempANALOG.Digit = (float)measUnitUnit(ptepl4w.Jednotky, tempANALOG.TypJednotky, ptepl4w.HorniMezPrac);
							tempANALOG.Digit = (float)((tempANALOG.Digit - tempANALOG.Offset) / 65535.0);
							// For devices matched by JePristrojPakistan, the measuring range is
							// left as it is and only the scaling is rescaled.
							if(! JePristrojPakistan(treeStructurePristroje.ConstParam))
							{
								// The measuring range uses the same Vstup rule as the fallback
								// branch. Input 0 converts the first pair of limits and every
								// other input converts the second pair, each from the module unit
								// into the channel unit.
								tempANALOG.MinMericiRozsah = (float)measUnitUnit(ptepl4w.Jednotky, tempANALOG.TypJednotky, (tempANALOG.Vstup == 0) ? ptepl4w.DolniMezMer1 : ptepl4w.DolniMezMer2);
								tempANALOG.MaxMericiRozsah = (float)measUnitUnit(ptepl4w.Jednotky, tempANALOG.TypJednotky, (tempANALOG.Vstup == 0) ? ptepl4w.HorniMezMer1 : ptepl4w.HorniMezMer2);
							}
						}
						// The unit text is only refreshed when the unit has one, so an unknown
						// unit keeps its previous text.
						if(ResourceString.GetJednotky(tempANALOG.TypJednotky).Length > 0)
						{
							// TypJednotky is the unit code and Jednotky its display text.
							// Refreshing the text after every reset or conversion above keeps the
							// two in step, so the shown unit always matches the scaling just
							// written.
							tempANALOG.Jednotky = ResourceString.GetJednotky(tempANALOG.TypJednotky);
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							// This pushes the rebuilt channel to quantities derived from it.
							// Skipping it leaves derived values on the old scaling.
							PrepisDoOdvozeneVeliciny(tempANALOG, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.KOMBICIDLOELGAS)
				{
					// This module's checksum covers 252 bytes starting at offset 0, unlike the
					// 2..118 range used for the other analog modules.
					suma = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 0L, 252L);
					// As in the 4-wire branch, ModulInfo must hold a PARAMEDT129 or null for this
					// type. A null value is replaced by a default instance, whose fields then
					// drive both the serial comparison and the scaling of inputs 0 and 1.
					PARAMEDT129 mod = (PARAMEDT129)zarizeni.ModulInfo;
					if(mod == null)
					{
						mod = new PARAMEDT129();
					}
					// Same three-way choice as the 4-wire branch, here for one serial number
					// instead of two. The check reads Bit_ZakladniVelicina directly from zarizeni,
					// while the stored values are read and written through TLAKELGASDATA casts, so
					// zarizeni must be of that class for this type.
					if( (!zarizeni.Bit_ZakladniVelicina) || (treeStructurePristroje.ConstParam.PrepinacMetrologicky) )
					{
						((TLAKELGASDATA)zarizeni).SUM = suma;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;
					}
					else if(zarizeniPristroje != null)
					{
						((TLAKELGASDATA)zarizeni).SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
					}

					if(!VyrobniInicializace)
					{
						// Either a checksum or a serial mismatch triggers the warning and the
						// early return. A replacement module that reports the same serial number
						// is still caught when any byte of the checksummed range differs.
						if( (((TLAKELGASDATA)zarizeni).SUM != suma) || (((TLAKELGASDATA)zarizeni).VyrobniCislo != mod.VyrobniCislo) )
						{
							ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
							return;
						}
					}
					((TLAKELGASDATA)zarizeni).SUM = suma;
					((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;

					// Both inputs of the combined sensor are rebuilt in one pass over the analog
					// channels under this node. A channel whose Vstup is neither 0 nor 1 matches
					// neither block below and keeps its previous scaling, unit and flags.
					var ielist = treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.ANALOG;
					});
					foreach(ANALOGDATA ianalog in ielist)
					{
						// Input 0 takes the module's Tlak* fields and input 1 the Teplota* fields.
						// Each block does the unit correction, the fallback or conversion, the
						// unit text refresh and the push to derived quantities on its own.
						if(ianalog.Vstup == 0)
						{
							// On a combined pressure/temperature sensor, unit codes from 32 upward
							// are not valid for pressure, so input 0 falls back to kPa before the
							// range is converted.
							if( (mod.TypSnimace == Enums.EDTSnimac.KombiTlakTepl) && (((int)ianalog.TypJednotky) >= 32) )
							{ ianalog.TypJednotky = Enums.UNIT.kPa; }
							// Input 0 of this module is always marked as absolute pressure.
							ianalog.Bit_TlakABS = true;
							// The fallback test runs after the kPa reset above. A channel reset to
							// kPa is therefore still converted, unless the module's own pressure
							// unit, TlakJednotky, has no display text.
							if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0 || ResourceString.GetJednotky(mod.TlakJednotky).Length == 0)
							{
								ianalog.TypJednotky = mod.TlakJednotky;
								ianalog.Offset = mod.TlakDolniPrac;
								// Here the span is taken straight from the module fields without a
								// temporary. A 0 to 500 working range gives 500 / 65535 ≈
								// 0.0076295 per count.
								ianalog.Digit = (float)((mod.TlakHorniPrac - mod.TlakDolniPrac) / 65535.0);
								// In the fallback the measuring range is copied without
								// conversion. This is consistent only because TypJednotky was set
								// to the module's unit two lines earlier.
								ianalog.MinMericiRozsah = mod.TlakDolniMer;
								ianalog.MaxMericiRozsah = mod.TlakHorniMer;
							}
							else
							{
								ianalog.Offset = (float)measUnitUnit(mod.TlakJednotky, ianalog.TypJednotky, mod.TlakDolniPrac);
								ianalog.Digit = (float)measUnitUnit(mod.TlakJednotky, ianalog.TypJednotky, mod.TlakHorniPrac);
								ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
								if(!JePristrojPakistan(treeStructurePristroje.ConstParam))
								{
									ianalog.MinMericiRozsah = (float)measUnitUnit(mod.TlakJednotky, ianalog.TypJednotky, mod.TlakDolniMer);
									ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.TlakJednotky, ianalog.TypJednotky, mod.TlakHorniMer);
								}
							}
							if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
							{
								ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(ianalog, true);
							}
						}
						// This is a separate if, not an else-if. A channel is tested against both
						// input numbers, but since Vstup cannot be 0 and 1 at once, at most one of
						// the two blocks runs for it.
						if(ianalog.Vstup == 1)
						{
							// On a combined sensor, input 1 must carry a unit code in 32..47.
							// Anything outside that band is reset to °C.
							if(mod.TypSnimace == Enums.EDTSnimac.KombiTlakTepl)
							{ if( (((int)ianalog.TypJednotky) < 32) || (((int)ianalog.TypJednotky) >= 48) ) { ianalog.TypJednotky = Enums.UNIT.C; } }
							// Temperature scaling follows the pressure pattern, using
							// TeplotaJednotky and the Teplota working and measuring limits. For
							// example, fallback working limits of -40 to 70 give Offset -40 and
							// Digit 110 / 65535 ≈ 0.0016785 per count.
							if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0 || ResourceString.GetJednotky(mod.TeplotaJednotky).Length == 0)
							{
								ianalog.TypJednotky = mod.TeplotaJednotky;
								ianalog.Offset = mod.TeplotaDolniPrac;
								ianalog.Digit = (float)((mod.TeplotaHorniPrac - mod.TeplotaDolniPrac) / 65535.0);
								ianalog.MinMericiRozsah = mod.TeplotaDolniMer;
								ianalog.MaxMericiRozsah = mod.TeplotaHorniMer;
							}
							else
							{
								ianalog.Offset = (float)measUnitUnit(mod.TeplotaJednotky, ianalog.TypJednotky, mod.TeplotaDolniPrac);
								ianalog.Digit = (float)measUnitUnit(mod.TeplotaJednotky, ianalog.TypJednotky, mod.TeplotaHorniPrac);
								ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
								if(!JePristrojPakistan(treeStructurePristroje.ConstParam))
								{
									ianalog.MinMericiRozsah = (float)measUnitUnit(mod.TeplotaJednotky, ianalog.TypJednotky, mod.TeplotaDolniMer);
									ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.TeplotaJednotky, ianalog.TypJednotky, mod.TeplotaHorniMer);
								}
							}
							if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
							{
								ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(ianalog, true);
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.TLAKELGAS || zarizeni.Typ==Enums.TYP.TEPLOTAELGAS)
				{
					// TLAKELGAS and TEPLOTAELGAS share this branch and the PARAMTLAKTEPLOTA
					// layout. The sensor type read from the module, TypSnimace, decides below
					// whether the channel's unit is corrected toward pressure or toward
					// temperature.
					suma = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2L, 118L);
					PARAMTLAKTEPLOTA mod = (PARAMTLAKTEPLOTA)zarizeni.ModulInfo;
					if(mod == null)
					{
						mod = new PARAMTLAKTEPLOTA();
					}
					// Both device types are read and written through TLAKELGASDATA casts below. A
					// TEPLOTAELGAS device object must therefore be assignable to that class, or
					// the casts throw InvalidCastException.
					if( (!zarizeni.Bit_ZakladniVelicina) || (treeStructurePristroje.ConstParam.PrepinacMetrologicky) )
					{
						((TLAKELGASDATA)zarizeni).SUM = suma;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;
					}
					else if(zarizeniPristroje != null)
					{
						((TLAKELGASDATA)zarizeni).SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
					}

					if(!VyrobniInicializace)
					{
						// A mismatch returns before the first child node is touched. The channel
						// then keeps its previous unit, absolute and wide-range flags, and scaling
						// until a later rebuild passes the check.
						if( (((TLAKELGASDATA)zarizeni).SUM != suma) || (((TLAKELGASDATA)zarizeni).VyrobniCislo != mod.VyrobniCislo) )
						{
							ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
							return;
						}
					}
					((TLAKELGASDATA)zarizeni).SUM = suma;
					((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;

					// Only the first child node is handled, and only when it is an analog channel.
					// A single-channel pressure or temperature module exposes one quantity.
					if(treeNodeStructure != null && treeNodeStructure.Nodes.Count > 0 && treeNodeStructure.Nodes[0].Tag.Typ == Enums.TYP.ANALOG)
					{
						// Only Nodes[0].Tag is used. Further children, even analog ones, are not
						// rescaled by this branch.
						ANALOGDATA ianalog = (ANALOGDATA)treeNodeStructure.Nodes[0].Tag;
						// Sensor types 0..2 are treated as pressure types. A unit code of 32 or
						// more on such a sensor is reset to kPa.
						if( (((int)mod.TypSnimace) <= 2) && (((int)ianalog.TypJednotky) >= 32) )
						{ ianalog.TypJednotky = Enums.UNIT.kPa; }
						// A Teplota sensor accepts only unit codes 32..47. For example, a code of
						// 10 on this channel is replaced by °C before the unit text test below, so
						// the conversion then runs from the module unit to °C.
						if(mod.TypSnimace == Enums.EDTSnimac.Teplota)
						{ if( (((int)ianalog.TypJednotky) < 32) || (((int)ianalog.TypJednotky) >= 48) ) { ianalog.TypJednotky = Enums.UNIT.C; } }
						// The absolute flag follows the sensor type. Types other than TlakAbs and
						// TlakRel leave the flag unchanged.
						if(mod.TypSnimace == Enums.EDTSnimac.TlakAbs)
						{ ianalog.Bit_TlakABS = true; }
						if(mod.TypSnimace == Enums.EDTSnimac.TlakRel)
						{ ianalog.Bit_TlakABS = false; }
						// Wide range is set only for accuracy class C with a sensor type below 16.
						// It is cleared for every other combination, so the flag is recalculated
						// on each rebuild.
						if( (mod.TridaPresnosti == Enums.EDTTrida.C) && (((int)mod.TypSnimace) < 16) )
						{
							ianalog.Bit_SirokyRozsah = true;
						}
						else
						{
							ianalog.Bit_SirokyRozsah = false;
						}
						// From here on the module's single Jednotky unit and its working and
						// measuring limits drive the scaling, whichever of pressure or temperature
						// the sensor measures.
						if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0 || ResourceString.GetJednotky(mod.Jednotky).Length == 0)
						{
							ianalog.TypJednotky = mod.Jednotky;
							ianalog.Offset = mod.DolniMezPrac;
							ianalog.Digit = (float)((mod.HorniMezPrac - mod.DolniMezPrac) / 65535.0);
							ianalog.MinMericiRozsah = mod.DolniMezMer;
							ianalog.MaxMericiRozsah = mod.HorniMezMer;
						}
						else
						{
							ianalog.Offset = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezPrac);
							ianalog.Digit = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezPrac);
							ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
							if(!JePristrojPakistan(treeStructurePristroje.ConstParam))
							{
								ianalog.MinMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezMer);
								ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezMer);
							}
						}
						if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
						{
							ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(ianalog, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.DIFTLAKELGAS)
				{
					// A fixed-text warning tied to this device is added on every call before any
					// other work. It does not depend on whether the checksum check that follows
					// passes.
					ListWarning.Add("Subsytem ma pouzity kod ktory nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					// The differential module's checksum covers 202 bytes from offset 2.
					suma = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2L, 202L);
					// The differential module reuses the PARAMTLAKTEPLOTA layout. A single unit
					// and one set of working and measuring limits therefore serve all three inputs
					// handled in the switch below.
					PARAMTLAKTEPLOTA mod = (PARAMTLAKTEPLOTA)zarizeni.ModulInfo;
					if(mod == null)
					{
						mod = new PARAMTLAKTEPLOTA();
					}
					// This branch reads Bit_ZakladniVelicina through a TLAKELGASDATA cast, so
					// zarizeni must be of that class here. Apart from that and the checksum
					// length, the check matches the single-channel branch.
					if( (!((TLAKELGASDATA)zarizeni).Bit_ZakladniVelicina) || (treeStructurePristroje.ConstParam.PrepinacMetrologicky) )
					{
						((TLAKELGASDATA)zarizeni).SUM = suma;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;
					}
					else if(zarizeniPristroje != null)
					{
						((TLAKELGASDATA)zarizeni).SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
						((TLAKELGASDATA)zarizeni).VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
					}

					if(!VyrobniInicializace)
					{
						if( (((TLAKELGASDATA)zarizeni).SUM != suma) || (((TLAKELGASDATA)zarizeni).VyrobniCislo != mod.VyrobniCislo) )
						{
							ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
							return;
						}
					}
					((TLAKELGASDATA)zarizeni).SUM = suma;
					((TLAKELGASDATA)zarizeni).VyrobniCislo = mod.VyrobniCislo;

					var ielist = treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.ANALOG;
					});
					foreach(ANALOGDATA ianalog in ielist)
					{
						// For a differential-pressure sensor, a unit code of 32 or more is reset
						// to kPa for every input, including input 2.
						if( (mod.TypSnimace == Enums.EDTSnimac.TlakDifAbs) && (((int)ianalog.TypJednotky) >= 32) )
						{ ianalog.TypJednotky = Enums.UNIT.kPa; }
						// Inputs 0, 1 and 2 share the unit fallback and the Digit calculation and
						// differ only in how the measuring range is built. A channel with any
						// other Vstup matches no case, but the unit text refresh and the
						// derived-quantity push after the switch still run for it.
						switch(ianalog.Vstup)
						{
							case 0: //rozdilovy tlak
							{
								// Here the module unit is tested first. If either text is empty,
								// the channel adopts mod.Jednotky and takes the unconverted
								// limits. For working limits 0 and 250, Digit becomes 250 / 65535
								// ≈ 0.0038147.
								if(ResourceString.GetJednotky(mod.Jednotky).Length == 0 || ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
								{
									ianalog.TypJednotky = mod.Jednotky;
									ianalog.Offset = mod.DolniMezPrac;
									ianalog.Digit = mod.HorniMezPrac;
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									ianalog.MinMericiRozsah = mod.DolniMezMer;
									ianalog.MaxMericiRozsah = mod.HorniMezMer;
								}
								else
								{
									ianalog.Offset = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezPrac);
									ianalog.Digit = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezPrac);
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									// This branch has no JePristrojPakistan test, so the measuring
									// range is always converted here.
									ianalog.MinMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezMer);
									ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezMer);
								}
								break;
							}
							// Input 1 reads exactly the same module fields as input 0. Both
							// channels therefore get identical Offset, Digit, unit and measuring
							// range.
							case 1: //absolutni tlak
							{
								if(ResourceString.GetJednotky(mod.Jednotky).Length == 0 || ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
								{
									ianalog.TypJednotky = mod.Jednotky;
									ianalog.Offset = mod.DolniMezPrac;
									ianalog.Digit = mod.HorniMezPrac;
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									ianalog.MinMericiRozsah = mod.DolniMezMer;
									ianalog.MaxMericiRozsah = mod.HorniMezMer;
								}
								else
								{
									ianalog.Offset = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezPrac);
									ianalog.Digit = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezPrac);
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									ianalog.MinMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezMer);
									ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezMer);
								}
								break;
							}
							case 2: //teplota
							{
								if(ResourceString.GetJednotky(mod.Jednotky).Length == 0 || ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
								{
									ianalog.TypJednotky = mod.Jednotky;
									ianalog.Offset = mod.DolniMezPrac;
									ianalog.Digit = mod.HorniMezPrac;
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									// The temperature measuring range is built as the difference
									// of the two limits, so it extends into negative values. For
									// limits of -20 and 60 this gives -80 to 80.
									ianalog.MinMericiRozsah = mod.DolniMezMer - mod.HorniMezMer; //rozsah tepl je do zaporneho rozmezi
									ianalog.MaxMericiRozsah = mod.HorniMezMer - mod.DolniMezMer;
								}
								else
								{
									// Each limit is converted before the subtraction, so the range
									// stays symmetric around zero in the channel unit. Converted
									// limits a and b give a range of a − b to b − a.
									ianalog.Offset = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezPrac);
									ianalog.Digit = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezPrac);
									ianalog.Digit = (float)((ianalog.Digit - ianalog.Offset) / 65535.0);
									ianalog.MinMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezMer) - (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezMer); //rozsah tepl je do zaporneho rozmezi
									ianalog.MaxMericiRozsah = (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.HorniMezMer) - (float)measUnitUnit(mod.Jednotky, ianalog.TypJednotky, mod.DolniMezMer);
								}
								break;
							}
						}
						// This refresh and the push below sit outside the switch, so they also run
						// for a channel whose Vstup matched no case.
						if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
						{
							ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(ianalog, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.ELCOR2 || zarizeni.Typ==Enums.TYP.DATCOM2 || zarizeni.Typ==Enums.TYP.DATCOMRTU || zarizeni.Typ==Enums.TYP.SIO || zarizeni.Typ==Enums.TYP.DATCOMAMR2 || zarizeni.Typ==Enums.TYP.DATCOMK4 || zarizeni.Typ==Enums.TYP.MELCOR2 || zarizeni.Typ==Enums.TYP.DATCOMAMR3 || zarizeni.Typ==Enums.TYP.MAXELCOR2 || zarizeni.Typ==Enums.TYP.PRISTROJELGAS2)
				{
					((ELCOR2DATA)zarizeni).AdrOkamBinaruStatusu = treeNodeStructure.ChildTreeStructure.SystemData.AdrOkamBinaruStatusuPuvodni;
					((ELCOR2DATA)zarizeni).AdrOkamStatusuZarizeni = treeNodeStructure.ChildTreeStructure.SystemData.AdrOkamStatusuZarizeniPuvodni;
					((ELCOR2DATA)zarizeni).CRCParametru = treeNodeStructure.ChildTreeStructure.ConstParam.CRCPARAMETRU;
					((ELCOR2DATA)zarizeni).iVerzeSW = treeNodeStructure.ChildTreeStructure.ConstParam.iVerzeSW;
					((ELCOR2DATA)zarizeni).Bit_CitaceZarizeniJsouDouble = treeNodeStructure.ChildTreeStructure.ConstParam.UmiCitaceDouble;

					// Every quantity of this device is paired with the subsystem quantity of the
					// same base type whose number equals this quantity's input. All scaling and
					// addresses are then copied from the subsystem side, so for this group the
					// subsystem is the source of truth.
					foreach(VELICINADATA iveliciny in treeNodeStructure.ListOfVeliciny(delegate(OBJEKTCISLODATA t)
					{
						// Before this loop, the status addresses, parameter CRC, software version
						// and double-counter capability were copied from the child tree's
						// SystemData and ConstParam, so ChildTreeStructure must be set for these
						// device types. The predicate keeps every VELICINADATA, so analog,
						// counter, flow, binary and setpoint quantities all take part in the
						// pairing.
						return t is VELICINADATA;
					}))
					{
						// The subsystem list is fetched again for each local quantity. A local
						// quantity that matches several subsystem entries is updated once per
						// match, and since each match overwrites the same fields, the last match
						// wins.
						foreach(VELICINADATA ivelicinyPodsys in treeNodeStructure.ChildTreeStructure.ListOfVeliciny(delegate(OBJEKTCISLODATA t)
						{
							return t is VELICINADATA;
						}))
						{
							// PrevedNaZakladniTypZnacky maps related types onto one base type, so
							// that, for example, a double and a non-double counter can pair. The
							// pairing is quadratic in the number of quantities.
							if(PrevedNaZakladniTypZnacky(iveliciny.Typ, true, false) == PrevedNaZakladniTypZnacky(ivelicinyPodsys.Typ, true, false) && iveliciny.Vstup == ivelicinyPodsys.Cislo)
							{
								// The switch runs on iveliciny.Typ as it is at this moment. The
								// counter cases below may change Typ while the inner loop is still
								// running, so later comparisons for this same quantity use the new
								// type.
								switch(iveliciny.Typ)
								{
									// Analog quantities take the subsystem's full scaling, range
									// and unit. The subsystem's AdrOkam is stored as AdrOkamPodsys
									// on the local quantity.
									case Enums.TYP.ANALOG:
									case Enums.TYP.ANALOGVYSTUP:
									case Enums.TYP.ANALOGINT:
									{
										// A name is copied only while it is still the default one,
										// so names the user has typed are kept.
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										((ANALOGDATA)iveliciny).Digit = ((ANALOGDATA)ivelicinyPodsys).Digit;
										((ANALOGDATA)iveliciny).Offset = ((ANALOGDATA)ivelicinyPodsys).Offset;
										((ANALOGDATA)iveliciny).MinMericiRozsah = ((ANALOGDATA)ivelicinyPodsys).MinMericiRozsah;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = ((ANALOGDATA)ivelicinyPodsys).MaxMericiRozsah;
										((ANALOGDATA)iveliciny).TypJednotky = ((ANALOGDATA)ivelicinyPodsys).TypJednotky;
										((ANALOGDATA)iveliciny).Jednotky = ((ANALOGDATA)ivelicinyPodsys).Jednotky;
										((ANALOGDATA)iveliciny).AdrOkamPodsys = ((ANALOGDATA)ivelicinyPodsys).AdrOkam;
										break;
									}
									// The double analog type takes only the name, the unit text
									// and the address. Its Digit and Offset are left unchanged.
									case Enums.TYP.ANALOGINTDOUBLE:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										((ANALOGDOUBLEDATA)iveliciny).Jednotky = ((ANALOGDOUBLEDATA)ivelicinyPodsys).Jednotky;
										((ANALOGDOUBLEDATA)iveliciny).AdrOkamPodsys = ((ANALOGDOUBLEDATA)ivelicinyPodsys).AdrOkam;
										break;
									}
									// For binary quantities the subsystem's AdrOkam is treated as
									// a bit index. Dividing by 8 gives the byte and the remainder
									// gives the bit. For example, AdrOkam 21 gives AdrOkamPodsys 2
									// and PoradiBituOkamPodsys 5.
									case Enums.TYP.BINSTAV:
									case Enums.TYP.OKNO:
									case Enums.TYP.BINARVYSTUP:
									case Enums.TYP.BINARINT:
									case Enums.TYP.CHYBAZARIZENI:
									case Enums.TYP.SUMAALARMU:
									case Enums.TYP.SUMAVOLANI:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										((VELICINABINDATA)iveliciny).AdrOkamPodsys = (ushort)(((VELICINABINDATA)ivelicinyPodsys).AdrOkam / 8);
										((VELICINABINDATA)iveliciny).PoradiBituOkamPodsys = (ushort)(((VELICINABINDATA)ivelicinyPodsys).AdrOkam % 8);
										// The texts for states 0 and 1 are copied under the same
										// rule as the name. Each is replaced only while its
										// JeDefault flag is still set.
										if(((VELICINABINDATA)iveliciny).TextProLog0JeDefault)
										{ ((VELICINABINDATA)iveliciny).TextProLog0 = ((VELICINABINDATA)ivelicinyPodsys).TextProLog0; }
										if(((VELICINABINDATA)iveliciny).TextProLog1JeDefault)
										{ ((VELICINABINDATA)iveliciny).TextProLog1 = ((VELICINABINDATA)ivelicinyPodsys).TextProLog1; }
										break;
									}
									// Setpoints are addressed the same byte-and-bit way as binary
									// quantities. For example, AdrOkam 8 gives byte 1, bit 0. They
									// take no state texts.
									case Enums.TYP.SETPOINT:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										((SETPOINTDATA)iveliciny).AdrOkamPodsys = (ushort)(((SETPOINTDATA)ivelicinyPodsys).AdrOkam / 8);
										((SETPOINTDATA)iveliciny).PoradiBituOkamPodsys = (ushort)(((SETPOINTDATA)ivelicinyPodsys).AdrOkam % 8);
										break;
									}
									case Enums.TYP.CITAC:
									case Enums.TYP.CITACPREP:
									case Enums.TYP.CITACNAHR:
									case Enums.TYP.CITACPREPNAHR:
									case Enums.TYP.CITACKOR:
									case Enums.TYP.IMPULSVYSTUP:
									case Enums.TYP.CITACDOUBLE:
									case Enums.TYP.CITACNAHRDOUBLE:
									case Enums.TYP.CITACINT:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										// When the subsystem counter is a frequency (VF) input,
										// the base digit becomes 1. The local counter is always
										// switched to a non-VF, non-Wiegand input, because it
										// reads the subsystem's already-counted value.
										if(((CITACDIGITYDATA)ivelicinyPodsys).Bit_VFVstup)
										{ ((CITACDIGITYDATA)iveliciny).DigitZakladni = 1.0; }
										else
										{ ((CITACDIGITYDATA)iveliciny).DigitZakladni = ((CITACDIGITYDATA)ivelicinyPodsys).DigitZakladni; }
										((CITACDIGITYDATA)iveliciny).Bit_VFVstup = false;
										((CITACDIGITYDATA)iveliciny).Bit_SmerWiegand = false;
										((CITACDIGITYDATA)iveliciny).Digit = ((CITACDIGITYDATA)ivelicinyPodsys).Digit;
										((CITACDIGITYDATA)iveliciny).DigitZobrazeni = ((CITACDIGITYDATA)ivelicinyPodsys).DigitZobrazeni;
										((CITACDIGITYDATA)iveliciny).AdrOkamPodsys = ((CITACDIGITYDATA)ivelicinyPodsys).AdrOkam;
										// Plain counters lose any encoder type, since pulses now
										// arrive through the subsystem.
										if(iveliciny.Typ == Enums.TYP.CITAC || iveliciny.Typ == Enums.TYP.CITACDOUBLE || iveliciny.Typ == Enums.TYP.CITACINT)
										{ ((CITACDATA)iveliciny).TypEncoderu = Enums.TYPENKODERU.NENI; }
										// The counter type is made to follow what the device
										// supports. A single and a double counter are swapped both
										// ways, so repeated rebuilds stay consistent.
										if(treeStructurePristroje.ConstParam.UmiCitaceDouble)
										{
											// The two ifs run in sequence. CITAC becomes
											// CITACDOUBLE and CITACNAHR becomes CITACNAHRDOUBLE,
											// and neither result matches the other test, so each
											// type changes at most once per pass.
											if(iveliciny.Typ == Enums.TYP.CITAC){ iveliciny.Typ = Enums.TYP.CITACDOUBLE; }
											if(iveliciny.Typ == Enums.TYP.CITACNAHR){ iveliciny.Typ = Enums.TYP.CITACNAHRDOUBLE; }
										}
										if(!treeStructurePristroje.ConstParam.UmiCitaceDouble)
										{
											if(iveliciny.Typ == Enums.TYP.CITACDOUBLE){ iveliciny.Typ = Enums.TYP.CITAC; }
											if(iveliciny.Typ == Enums.TYP.CITACNAHRDOUBLE){ iveliciny.Typ = Enums.TYP.CITACNAHR; }
										}
										break;
									}
									case Enums.TYP.CITACTARIF:
									case Enums.TYP.CITACTARIFDOUBLE:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										// Tariff counters keep their DigitZakladni and
										// DigitZobrazeni. Only the name, the subsystem address,
										// Digit and the two input flags are set.
										iveliciny.AdrOkamPodsys = ivelicinyPodsys.AdrOkam;
										iveliciny.Bit_VFVstup = false;
										iveliciny.Bit_SmerWiegand = false;
										((CITACTARIFDATA)iveliciny).Digit = ((CITACTARIFDATA)ivelicinyPodsys).Digit;
										// Tariff counters get the same single/double swap as plain
										// counters.
										if(treeStructurePristroje.ConstParam.UmiCitaceDouble && iveliciny.Typ == Enums.TYP.CITACTARIF)
										{ iveliciny.Typ = Enums.TYP.CITACTARIFDOUBLE; }
										if(!treeStructurePristroje.ConstParam.UmiCitaceDouble && iveliciny.Typ == Enums.TYP.CITACTARIFDOUBLE)
										{ iveliciny.Typ = Enums.TYP.CITACTARIF; }
										break;
									}
									case Enums.TYP.PRUTOK:
									case Enums.TYP.PRUTOKPREP:
									case Enums.TYP.PRUTOKKOR:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										// Only the plain flow takes over the VF flag. Converted
										// and corrected flows keep their own.
										if(iveliciny.Typ == Enums.TYP.PRUTOK)
										{ iveliciny.Bit_VFVstup = ivelicinyPodsys.Bit_VFVstup; }
										// Flows copy Digit, DigitZakladni and DigitZobrazeni from
										// the subsystem, so the displayed flow scales exactly like
										// the subsystem value at AdrOkamPodsys.
										iveliciny.AdrOkamPodsys = ivelicinyPodsys.AdrOkam;
										((VELICINADIGITYFLOATDATA)iveliciny).Digit = ((VELICINADIGITYFLOATDATA)ivelicinyPodsys).Digit;
										((VELICINADIGITYFLOATDATA)iveliciny).DigitZakladni = ((VELICINADIGITYFLOATDATA)ivelicinyPodsys).DigitZakladni;
										((VELICINADIGITYFLOATDATA)iveliciny).DigitZobrazeni = ((VELICINADIGITYFLOATDATA)ivelicinyPodsys).DigitZobrazeni;
										break;
									}
									// These types take only the name and the address. Their
									// scaling and decimals are left as they are.
									case Enums.TYP.KOEFPREP:
									case Enums.TYP.KOMPRES:
									case Enums.TYP.TIMER:
									{
										if(iveliciny.NazevJeDefault){ iveliciny.Nazev = ivelicinyPodsys.Nazev; }
										iveliciny.AdrOkamPodsys = ivelicinyPodsys.AdrOkam;
										break;
									}
								}
								// Derived quantities are refreshed once per matched pair, after
								// the type-specific copy.
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(iveliciny, true);
								}
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.HWMELCOR2 || zarizeni.Typ==Enums.TYP.HWOPTIONMELCOR2 || zarizeni.Typ==Enums.TYP.HWMAXELCOR2 || zarizeni.Typ==Enums.TYP.HWNANOELCOR || zarizeni.Typ==Enums.TYP.HWPICOELCOR || zarizeni.Typ==Enums.TYP.HWNANOELCOR3 || zarizeni.Typ==Enums.TYP.HWMELCOR3 || zarizeni.Typ==Enums.TYP.HWLITEELCOR3 || zarizeni.Typ==Enums.TYP.HWPICOELCOR3 || zarizeni.Typ==Enums.TYP.HWPICODATCOM || zarizeni.Typ==Enums.TYP.ENCODER_NAMUR || zarizeni.Typ==Enums.TYP.HWULTRAPICOELCOR3)
				{
					// This cast gives null for types that are not HWMELCOR2DATA. The code below
					// dereferences mel, so every type listed in the condition must derive from it.
					HWMELCOR2DATA mel = zarizeni as HWMELCOR2DATA;
					// Three loops follow: the analog channels, then flows, then counters. Within
					// the analog loop each channel is tested against every sensor source in turn,
					// so one channel can be changed by several blocks when its input number
					// matches more than one of them.
					foreach(ANALOGDATA ianalog in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.ANALOG;
					}))
					{
						// The ELCOR3 family with combined sensors is handled in the else branches
						// further down. This block covers the older separate pressure EEPROM and
						// temperature flash.
						if(!Enums.In<Enums.TYP>(zarizeni.Typ, new Enums.TYP[]{ Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3 }))
						{
							// Every type except the two PICO types uses the separate pressure
							// EEPROM and temperature flash. The two PICO types go to the
							// combined-sensor branches below, which Umi_a_ma_CidloLite selects.
							// HWNANOELCOR3, HWMELCOR3 and HWLITEELCOR3 are excluded by the outer
							// test and reach only the Lite and barometric blocks.
							if(!Enums.In<Enums.TYP>(zarizeni.Typ, new Enums.TYP[]{ Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM }))
							{
								// Pressure is rebuilt only on input 0, and only when a pressure
								// EEPROM image was read. Otherwise the channel keeps its scaling
								// unless a later block in this iteration changes it.
								if(zarizeni.AnalogEepromTlak != null && ianalog.Vstup == 0)
								{
									// The pressure checksum covers 254 bytes of the pressure
									// EEPROM image from offset 0.
									suma = zarizeni.ComputeSUM(new MemoryStream(mel.AnalogEepromTlak.Data), 0L, 254L);

									// The device's Bit_ZakladniVelicina and the metrological
									// switch choose between the freshly read serial and checksum
									// and the stored copy. When zarizeniPristroje is null, the
									// values already on mel stay and are compared.
									if(!mel.Bit_ZakladniVelicina || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
									{
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlak.VyrobniCislo;
										mel.SUM = suma;
									}
									else if(zarizeniPristroje != null)
									{
										mel.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
										mel.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
									}

									// Unlike the module branches above, a mismatch here only adds
									// a warning and skips this channel. The loop continues, so the
									// other channels are still rebuilt.
									if(!VyrobniInicializace && ((mel.SUM != suma) || (mel.VyrobniCisloTlaku != mel.AnalogEepromTlak.VyrobniCislo)))
									{
										ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), mel.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
									}
									else
									{
										// On a match, or during VyrobniInicializace, the new
										// serial and checksum are stored before scaling, so the
										// next rebuild compares against this sensor.
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlak.VyrobniCislo;
										mel.SUM = suma;

										// EEPROM sensor types 0..2 are pressure types. A channel
										// unit code of 32 or more on them is reset to kPa, as in
										// the single-channel module branch.
										if( (((int)mel.AnalogEepromTlak.TypSnimace) <= 2) && (((int)ianalog.TypJednotky) >= 32) )
										{ ianalog.TypJednotky = Enums.UNIT.kPa; }
										// Sensor type 1 means absolute pressure and type 2 means
										// relative. Any other type keeps the current flag.
										if(mel.AnalogEepromTlak.TypSnimace == 1)//ABS
										{ ianalog.Bit_TlakABS = true; }
										if(mel.AnalogEepromTlak.TypSnimace == 2)//REL
										{ ianalog.Bit_TlakABS = false; }
										// The EEPROM values are in kPa. When the channel unit has
										// no text, the channel is reset to kPa and the raw values
										// are used. Otherwise the values are converted from kPa.
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = Enums.UNIT.kPa;
											ianalog.Offset = mel.AnalogEepromTlak.TlakDolniPrac;
											// This uses float division, unlike the double division
											// in the module branches. For example, 80 to 520 kPa
											// gives 440 / 65535 ≈ 0.0067140 per count.
											ianalog.Digit = (mel.AnalogEepromTlak.TlakHorniPrac - mel.AnalogEepromTlak.TlakDolniPrac) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogEepromTlak.TlakDolniMer;
											ianalog.MaxMericiRozsah = mel.AnalogEepromTlak.TlakHorniMer;
										}
										else
										{
											// Conversion always starts from kPa here, whatever
											// unit the channel had. Offset, Digit and, unless
											// JePristrojPakistan holds, the range therefore follow
											// the channel's chosen pressure unit.
											ianalog.Offset = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlak.TlakDolniPrac);
											ianalog.Digit = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlak.TlakHorniPrac);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											if(! JePristrojPakistan(treeStructurePristroje.ConstParam))
											{
												ianalog.MinMericiRozsah = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlak.TlakDolniMer);
												ianalog.MaxMericiRozsah = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlak.TlakHorniMer);
											}
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
								}
								// Temperature is rebuilt on input 1 when a temperature flash image
								// was read. This block does not depend on the pressure block, so a
								// failed pressure check does not stop it.
								if(zarizeni.AnalogFlashTeplota != null && ianalog.Vstup == 1)
								{
									// The temperature check here uses the channel's own
									// metrological bit, whereas pressure uses the device's
									// base-quantity bit.
									if(!ianalog.Bit_VelicinaMetrolog || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
									{
										mel.VyrobniCisloTeploty = mel.AnalogFlashTeplota.VyrobniCisloTeploty;
									}
									else if(zarizeniPristroje != null)
									{
										mel.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
									}

									// The temperature check compares only the serial number. No
									// checksum is computed over the temperature flash in this
									// path, and SUM is not touched.
									if(!VyrobniInicializace && mel.VyrobniCisloTeploty != mel.AnalogFlashTeplota.VyrobniCisloTeploty)
									{
										ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_TEMP_TRANSMITER_CHANGED), mel.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
									}
									else
									{
										mel.VyrobniCisloTeploty = mel.AnalogFlashTeplota.VyrobniCisloTeploty;
										// A unit code outside 32..47 is not a temperature unit, so
										// it is reset to °C before the conversion from °C.
										if( (((int)ianalog.TypJednotky) < 32) || (((int)ianalog.TypJednotky) >= 48) )
										{ ianalog.TypJednotky = Enums.UNIT.C; }
										// After the band reset, the raw fallback applies only to a
										// code in 32..47 that has no text. It then sets °C and
										// copies the flash limits unconverted.
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = Enums.UNIT.C;
											// For working limits of -30 and 90, Offset becomes -30
											// and Digit becomes 120 / 65535 ≈ 0.0018311 per count.
											ianalog.Offset = mel.AnalogFlashTeplota.MinPracovniRozsah;
											ianalog.Digit = mel.AnalogFlashTeplota.MaxPracovniRozsah;
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogFlashTeplota.MinMericiRozsah;
											ianalog.MaxMericiRozsah = mel.AnalogFlashTeplota.MaxMericiRozsah;
										}
										else
										{
											ianalog.Offset = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogFlashTeplota.MinPracovniRozsah);
											ianalog.Digit = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogFlashTeplota.MaxPracovniRozsah);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											if(! JePristrojPakistan(treeStructurePristroje.ConstParam))
											{
												ianalog.MinMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogFlashTeplota.MinMericiRozsah);
												ianalog.MaxMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogFlashTeplota.MaxMericiRozsah);
											}
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
								}
							}
							else if(!treeStructurePristroje.ConstParam.Umi_a_ma_CidloLite)
							{
								// flag makes the combined pressure/temperature checksum and serial
								// check run once per call, on the first of inputs 0 or 1. Without
								// it, the second input would compare against values just stored
								// and would repeat the warning.
								if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup <= 1 && !flag)
								{
									// The checksum length depends on the sensor firmware: 192
									// bytes below version 3.07, and 222 bytes from 3.07 on.
									suma = zarizeni.ComputeSUM(new MemoryStream(mel.AnalogEepromTlakTeplota.Data), 0L, (long)(192 + ((mel.AnalogEepromTlakTeplota.iVerzeSW >= 3.07) ? 30 : 0)));
									// When the check cannot apply, both serials are taken from the
									// sensor's single VyrobniCislo. Below, only the checksum and
									// the pressure serial are compared. The temperature serial is
									// stored but never compared.
									if(!mel.Bit_ZakladniVelicina || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
									{
										mel.SUM = suma;
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										// One combined sensor has one serial number, which is
										// stored as both the pressure serial and the temperature
										// serial.
										mel.VyrobniCisloTeploty = mel.AnalogEepromTlakTeplota.VyrobniCislo;
									}
									else if(zarizeniPristroje != null)
									{
										mel.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
										mel.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
										mel.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
									}

									// The result of this check does not gate the scaling blocks
									// below. They depend only on Bit_ZakladniVelicina and the
									// metrological switch, so on a mismatch a base quantity keeps
									// its old scaling, while a non-base one is rescaled anyway.
									if(!VyrobniInicializace && (mel.SUM != suma || mel.VyrobniCisloTlaku != mel.AnalogEepromTlakTeplota.VyrobniCislo))
									{
										ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), mel.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
									}
									else
									{
										mel.SUM = suma;
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										mel.VyrobniCisloTeploty = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										// Sensors from firmware 3.07 on are flagged as the new
										// analog sensor type.
										mel.Bit_NoveAnalogoveCidlo = (mel.AnalogEepromTlakTeplota.iVerzeSW >= 3.07);
									}
									flag = true;
								}
								// Scaling from a combined sensor is applied only when the channel
								// is not a base quantity or when the metrological switch is set.
								// Otherwise the calibrated scaling already on the channel is kept.
								if(!mel.Bit_ZakladniVelicina || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
								{
									// Conversion here starts from the sensor's own
									// TlakTypJednotky, not a fixed kPa. There is no
									// JePristrojPakistan test, so the measuring range is always
									// converted.
									if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup == 0)
									{
										// Sensor type 3 is the combined type. With it, a pressure
										// channel whose unit code is 32 or more is reset to kPa.
										if( (mel.AnalogEepromTlakTeplota.TypSnimace == 3) && (((int)ianalog.TypJednotky) >= 32) )
										{ ianalog.TypJednotky = Enums.UNIT.kPa; }
										// Every combined-sensor pressure channel is marked
										// absolute, whatever TypSnimace says.
										ianalog.Bit_TlakABS = true;
										if(ResourceString.GetJednotky(mel.AnalogEepromTlakTeplota.TlakTypJednotky).Length == 0 || ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = mel.AnalogEepromTlakTeplota.TlakTypJednotky;
											ianalog.Offset = mel.AnalogEepromTlakTeplota.TlakDolniPrac;
											ianalog.Digit = (float)mel.AnalogEepromTlakTeplota.TlakHorniPrac;
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogEepromTlakTeplota.TlakDolniMer;
											ianalog.MaxMericiRozsah = mel.AnalogEepromTlakTeplota.TlakHorniMer;
										}
										else
										{
											ianalog.Offset = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TlakTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakDolniPrac);
											ianalog.Digit = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TlakTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakHorniPrac);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TlakTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakDolniMer);
											ianalog.MaxMericiRozsah = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TlakTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakHorniMer);
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
									// Sensor type 3 also forces a temperature channel into the
									// 32..47 band and uses °C otherwise. The conversion then
									// starts from the sensor's TeplotaTypJednotky.
									if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup == 1)
									{
										if( (mel.AnalogEepromTlakTeplota.TypSnimace == 3) && ((((int)ianalog.TypJednotky) < 32) || (((int)ianalog.TypJednotky) >= 48)) )
										{ ianalog.TypJednotky = Enums.UNIT.C; }
										if(ResourceString.GetJednotky(mel.AnalogEepromTlakTeplota.TeplotaTypJednotky).Length == 0 || ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = mel.AnalogEepromTlakTeplota.TeplotaTypJednotky;
											ianalog.Offset = mel.AnalogEepromTlakTeplota.TeplotaDolniPrac;
											ianalog.Digit = (float)mel.AnalogEepromTlakTeplota.TeplotaHorniPrac;
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogEepromTlakTeplota.TeplotaDolniMer;
											ianalog.MaxMericiRozsah = mel.AnalogEepromTlakTeplota.TeplotaHorniMer;
										}
										else
										{
											ianalog.Offset = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TeplotaTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaDolniPrac);
											ianalog.Digit = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TeplotaTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaHorniPrac);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TeplotaTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaDolniMer);
											ianalog.MaxMericiRozsah = (float)measUnitUnit(mel.AnalogEepromTlakTeplota.TeplotaTypJednotky, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaHorniMer);
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
								}
							}
							else
							{
								// The same flag guards this branch, so the check runs once per
								// call. It compares the checksum and the pressure serial only.
								// Unlike the branch above, Bit_NoveAnalogoveCidlo is not set here.
								if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup <= 1 && !flag)
								{
									// The combined sensor of this device variant is checksummed
									// over 318 bytes from offset 0.
									suma = zarizeni.ComputeSUM(new MemoryStream(zarizeni.AnalogEepromTlakTeplota.Data), 0L, 318L);
									if(!mel.Bit_ZakladniVelicina || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
									{
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										mel.VyrobniCisloTeploty = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										mel.SUM = suma;
									}
									else if(zarizeniPristroje != null)
									{
										mel.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
										mel.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
										mel.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
									}

									if(!VyrobniInicializace && (mel.SUM != suma || mel.VyrobniCisloTlaku != mel.AnalogEepromTlakTeplota.VyrobniCislo))
									{
										ListWarning.Add(string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), mel.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
									}
									else
									{
										mel.SUM = suma;
										mel.VyrobniCisloTlaku = mel.AnalogEepromTlakTeplota.VyrobniCislo;
										mel.VyrobniCisloTeploty = mel.AnalogEepromTlakTeplota.VyrobniCislo;
									}
									flag = true;
								}
								if(!mel.Bit_ZakladniVelicina || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
								{
									// Scaling in this variant converts from a fixed kPa, with no
									// unit reset by sensor type first. Input 0 is always marked
									// absolute.
									if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup == 0)
									{
										ianalog.Bit_TlakABS = true;
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = Enums.UNIT.kPa;
											ianalog.Offset = mel.AnalogEepromTlakTeplota.TlakDolniPrac;
											ianalog.Digit = (float)mel.AnalogEepromTlakTeplota.TlakHorniPrac;
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogEepromTlakTeplota.TlakDolniMer;
											ianalog.MaxMericiRozsah = mel.AnalogEepromTlakTeplota.TlakHorniMer;
										}
										else
										{
											ianalog.Offset = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakDolniPrac);
											ianalog.Digit = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakHorniPrac);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakDolniMer);
											ianalog.MaxMericiRozsah = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TlakHorniMer);
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
									// Temperature converts from a fixed °C. A channel whose unit
									// has no text is set to °C and takes the raw limits.
									if(mel.AnalogEepromTlakTeplota != null && ianalog.Vstup == 1)
									{
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
										{
											ianalog.TypJednotky = Enums.UNIT.C;
											ianalog.Offset = mel.AnalogEepromTlakTeplota.TeplotaDolniPrac;
											ianalog.Digit = (float)mel.AnalogEepromTlakTeplota.TeplotaHorniPrac;
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = mel.AnalogEepromTlakTeplota.TeplotaDolniMer;
											ianalog.MaxMericiRozsah = mel.AnalogEepromTlakTeplota.TeplotaHorniMer;
										}
										else
										{
											ianalog.Offset = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaDolniPrac);
											ianalog.Digit = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaHorniPrac);
											ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
											ianalog.MinMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaDolniMer);
											ianalog.MaxMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.AnalogEepromTlakTeplota.TeplotaHorniMer);
										}
										if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
										{
											ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
										}
										if(!NePrepisovatDoOdvozeneVeliciny)
										{
											PrepisDoOdvozeneVeliciny(ianalog, true);
										}
									}
								}
							}
						}
						// The Lite variant has a separate temperature flash whose input number
						// comes from AttribZarizeni.Teplota.
						if(zarizeni.FlashTeplotaLiteELCOR3 != null && zarizeni.Typ == Enums.TYP.HWLITEELCOR3 && ianalog.Vstup == zarizeni.AttribZarizeni.Teplota)
						{
							// The flash image is serialized before its CRC16 is computed, so the
							// CRC matches the current field values. The CRC then serves as the
							// checksum compared with SUM.
							mel.FlashTeplotaLiteELCOR3.Serialize();
							mel.FlashTeplotaLiteELCOR3.CRC16 = mel.FlashTeplotaLiteELCOR3.ComputeCRC16();

							// The Lite temperature flash uses the channel's Bit_VelicinaMetrolog
							// to pick fresh or stored values, like the separate temperature flash
							// above.
							if(!ianalog.Bit_VelicinaMetrolog || treeStructurePristroje.ConstParam.PrepinacMetrologicky)
							{
								// This writes the same SUM field as the pressure check. On devices
								// with both, the value stored last wins.
								mel.SUM = mel.FlashTeplotaLiteELCOR3.CRC16;
								mel.VyrobniCisloTeploty = mel.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty;
							}
							else if(zarizeniPristroje != null)
							{
								mel.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
								mel.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
							}

							if(!VyrobniInicializace && (mel.SUM != mel.FlashTeplotaLiteELCOR3.CRC16 || mel.VyrobniCisloTeploty != mel.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty))
							{
								// This warning is added by its code alone, with no formatted
								// message and no device address, unlike the other
								// transmitter-change warnings in this method.
								ListWarning.Add(Enums.TYPEERRORCOMMUNICATION.ANALOG_I2C_TEMP_TRANSMITER_CHANGED, zarizeni);
							}
							else
							{
								mel.SUM = mel.FlashTeplotaLiteELCOR3.CRC16;
								mel.VyrobniCisloTeploty = mel.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty;
								// The unit is forced into the temperature band before the text
								// check below. Because of that, the raw branch can only run for a
								// code with no text.
								if( (((int)ianalog.TypJednotky) < 32) || (((int)ianalog.TypJednotky) >= 48) )
								{ ianalog.TypJednotky = Enums.UNIT.C; }
								if(ResourceString.GetJednotky(ianalog.TypJednotky).Length == 0)
								{
									// In this raw branch the unit comes from the flash's own
									// Jednotka, not °C.
									ianalog.TypJednotky = mel.FlashTeplotaLiteELCOR3.Jednotka;
									ianalog.Offset = mel.FlashTeplotaLiteELCOR3.MinPracovniRozsah;
									ianalog.Digit = mel.FlashTeplotaLiteELCOR3.MaxPracovniRozsah;
									ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
									ianalog.MinMericiRozsah = mel.FlashTeplotaLiteELCOR3.MinMericiRozsah;
									ianalog.MaxMericiRozsah = mel.FlashTeplotaLiteELCOR3.MaxMericiRozsah;
								}
								else
								{
									ianalog.Offset = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.FlashTeplotaLiteELCOR3.MinPracovniRozsah);
									ianalog.Digit = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.FlashTeplotaLiteELCOR3.MaxPracovniRozsah);
									ianalog.Digit = (ianalog.Digit - ianalog.Offset) / 65535f;
									if(! JePristrojPakistan(treeStructurePristroje.ConstParam))
									{
										ianalog.MinMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.FlashTeplotaLiteELCOR3.MinMericiRozsah);
										ianalog.MaxMericiRozsah = (float)measUnitUnit(Enums.UNIT.C, ianalog.TypJednotky, mel.FlashTeplotaLiteELCOR3.MaxMericiRozsah);
									}
								}
								if(ResourceString.GetJednotky(ianalog.TypJednotky).Length > 0)
								{
									ianalog.Jednotky = ResourceString.GetJednotky(ianalog.TypJednotky);
								}
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(ianalog, true);
								}
							}
						}
						// The barometric input number comes from AttribZarizeni.BarTlak. This
						// block has no checksum or serial check, does not refresh Jednotky and
						// does not call PrepisDoOdvozeneVeliciny.
						if(zarizeni.FlashBaromTlak != null && ianalog.Vstup == zarizeni.AttribZarizeni.BarTlak)
						{
							// Sensor type 0 gets fixed kPa scaling of 0.0018158236 per count from
							// an offset of 1, converted to the channel unit. Other types keep the
							// Digit and Offset already on the channel, which are in its unit.
							if(zarizeni.FlashBaromTlak.TypCidla == 0)
							{
								// Digit and Offset are first set in kPa and then converted in
								// place, so measUnitUnit always receives kPa as the source unit
								// for these two values.
								ianalog.Digit = 0.0018158236f;
								ianalog.Offset = 1f;
								ianalog.Digit = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, ianalog.Digit);
								ianalog.Offset = (float)measUnitUnit(Enums.UNIT.kPa, ianalog.TypJednotky, ianalog.Offset);
							}
							// The barometric measuring range is fixed at 5 to 115 kPa. It is
							// converted with the unit table as value × DigitJednotek +
							// OffsetJednotek.
							ianalog.MinMericiRozsah = (float)(5.0 * Constants.DigitJednotek[ianalog.TypJednotky] + Constants.OffsetJednotek[ianalog.TypJednotky]);
							// For a channel whose unit-table factor is 1 and offset 0, the range
							// is exactly 5 to 115.
							ianalog.MaxMericiRozsah = (float)(115.0 * Constants.DigitJednotek[ianalog.TypJednotky] + Constants.OffsetJednotek[ianalog.TypJednotky]);
						}
					}
					// Flow channels with a GWF_SCR encoder take their pulse value from the first
					// NAMUR block. Other encoder types are skipped.
					foreach(PRUTOKDATA iprutok in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.PRUTOK;
					}))
					{
						if(iprutok.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
						{
							// A missing or empty Namur1 block leaves the flow unchanged.
							if(zarizeni.Namur1 != null && !zarizeni.Namur1.IsEmpty())
							{
								iprutok.DigitZakladni = (float)zarizeni.Namur1.Digit;
								iprutok.DigitZobrazeni = 1f;
								// Flow Digit is the reciprocal of the pulse value. For example, a
								// base digit of 0.01 gives 100.
								iprutok.Digit = 1f / (iprutok.DigitZakladni * iprutok.DigitZobrazeni);
								// Flow unit codes are the matching volume unit code plus 32. For
								// example, a volume unit with id n maps to the flow unit n+32.
								iprutok.Jednotky = ResourceString.GetJednotky(ResourceString.GetIdJednotky(zarizeni.Namur1.Jednotka) + 32);
								// Flow decimals follow NAMUR only when NastavDesetiny is set. The
								// counter loop below copies Desetiny unconditionally.
								if(NastavDesetiny)
								{
									iprutok.Desetiny = zarizeni.Namur1.Desetiny;
								}
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(iprutok, true);
								}
							}
						}
					}
					// The predicate uses is CITACDATA, so counter subclasses are visited too. The
					// first block narrows to CITAC and CITACDOUBLE with GWF_SCR, and the
					// correction-table blocks narrow to CITACDOUBLE on input 0 or 1.
					foreach(CITACDATA icitac in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t is CITACDATA;
					}))
					{
						if(Enums.In<Enums.TYP>(icitac.Typ, new Enums.TYP[]{ Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE }) && icitac.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
						{
							if(zarizeni.Namur1 != null && !zarizeni.Namur1.IsEmpty())
							{
								icitac.DigitZakladni = zarizeni.Namur1.Digit;
								icitac.DigitZobrazeni = 1.0;
								// Counter Digit uses double arithmetic. A Namur1 Digit of 0.01
								// gives 1 / (0.01 × 1) = 100.
								icitac.Digit = 1.0 / (icitac.DigitZakladni * icitac.DigitZobrazeni);
								icitac.Pretoceni = zarizeni.Namur1.Pretoceni;
								icitac.Desetiny = zarizeni.Namur1.Desetiny;
								icitac.Jednotky = zarizeni.Namur1.Jednotka;
								// The gas-meter serial is replaced only when NAMUR supplies a
								// non-empty one, so a serial entered earlier survives an empty
								// field.
								if(!string.IsNullOrEmpty(zarizeni.Namur1.VyrobniCisloPlynomeru))
								{
									icitac.VyrobniCisloPlynomeru = zarizeni.Namur1.VyrobniCisloPlynomeru;
								}
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(icitac, true);
								}
							}
						}
						// Only the first double counter on input 0 takes the gas-meter correction
						// table, and only on devices that can act as a gas meter.
						if(treeStructurePristroje.ConstParam.UmiBytPlynomer && zarizeni.FlashKorekcniCitac1 != null && icitac.Typ == Enums.TYP.CITACDOUBLE && icitac.Vstup == 0)
						{
							// When the table is not marked valid (165), the counter falls back to
							// defaults: 9 whole digits, 0 decimals, m³ and a maximum flow of 1.
							if(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).TabulkaPlatna != 165)
							{
								// VypoctiCitacDigit is called after DigitZakladni is set, so it
								// sees the new base digit. The default path also forces
								// Bit_SmerWiegand on and Bit_VFVstup off.
								icitac.DigitZakladni = 1.0;
								VypoctiCitacDigit(icitac);
								icitac.Bit_VFVstup = false;
								icitac.Bit_SmerWiegand = true;
								icitac.PocetCelychMist = 9;
								icitac.Desetiny = 0;
								icitac.Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
								icitac.MaxPrutok = 1f;
								if(treeStructurePristroje.ConstParam.Umi_ELCOR3)
								{
									// On ELCOR3 devices Pretoceni holds the digit count itself. On
									// other devices it holds the rollover value. For example, 9
									// digits gives 10^9 = 1000000000.
									icitac.Pretoceni = (uint)icitac.PocetCelychMist;
								}
								else
								{
									icitac.Pretoceni = (uint)Math.Pow(10.0, (double)icitac.PocetCelychMist);
								}
							}
							else
							{
								// On a valid table, the gas-meter type, digit count, decimals,
								// unit and both flow limits come from the table. MinPrutok is set
								// only here; the default path leaves it as it was.
								icitac.TypPlynomeru = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).TypPlynomeru;
								icitac.DigitZakladni = 1.0;
								VypoctiCitacDigit(icitac);
								icitac.Bit_VFVstup = false;
								icitac.Bit_SmerWiegand = true;
								icitac.PocetCelychMist = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).PocetCelychMist;
								if(treeStructurePristroje.ConstParam.Umi_ELCOR3)
								{
									// When the table gives no digit count on ELCOR3, the count
									// falls back to 10 with a segment display and to 11 otherwise.
									if(icitac.PocetCelychMist > 0)
									{
										icitac.Pretoceni = (uint)icitac.PocetCelychMist;
									}
									else if(treeStructurePristroje.ConstParam.JeDisplaySegmentovy)
									{
										icitac.Pretoceni = 10u;
									}
									else
									{
										icitac.Pretoceni = 11u;
									}
								}
								else
								{
									// Off ELCOR3, a table that gives 0 digits yields Pretoceni
									// 10^0 = 1.
									icitac.Pretoceni = (uint)Math.Pow(10.0, (double)icitac.PocetCelychMist);
								}
								icitac.Desetiny = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).PocetDesetinnychMist;
								icitac.Jednotky = ResourceString.GetJednotky(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).Jednotka);
								icitac.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).QMax;
								icitac.MinPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).QMin;
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(icitac, true);
							}
							// The whole-digit count of input 0 is also copied to the system data
							// for the converted volume.
							SystemData.PocetCelychMistObjemPrep = icitac.PocetCelychMist;
						}
						// Input 1 mirrors input 0 with FlashKorekcniCitac2, but it does not write
						// SystemData.PocetCelychMistObjemPrep.
						if(treeStructurePristroje.ConstParam.UmiBytPlynomer && zarizeni.FlashKorekcniCitac2 != null && icitac.Typ == Enums.TYP.CITACDOUBLE && icitac.Vstup == 1)
						{
							if(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).TabulkaPlatna != 165)
							{
								icitac.DigitZakladni = 1.0;
								VypoctiCitacDigit(icitac);
								icitac.Bit_VFVstup = false;
								icitac.Bit_SmerWiegand = true;
								icitac.PocetCelychMist = 9;
								if(treeStructurePristroje.ConstParam.Umi_ELCOR3)
								{
									icitac.Pretoceni = (uint)icitac.PocetCelychMist;
								}
								else
								{
									icitac.Pretoceni = (uint)Math.Pow(10.0, (double)icitac.PocetCelychMist);
								}
								icitac.Desetiny = 0;
								icitac.Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
								icitac.MaxPrutok = 1f;
							}
							else
							{
								icitac.TypPlynomeru = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).TypPlynomeru;
								icitac.DigitZakladni = 1.0;
								VypoctiCitacDigit(icitac);
								icitac.Bit_VFVstup = false;
								icitac.Bit_SmerWiegand = true;
								icitac.PocetCelychMist = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).PocetCelychMist;
								if(treeStructurePristroje.ConstParam.Umi_ELCOR3)
								{
									if(icitac.PocetCelychMist > 0)
									{
										icitac.Pretoceni = (uint)icitac.PocetCelychMist;
									}
									else if(treeStructurePristroje.ConstParam.JeDisplaySegmentovy)
									{
										icitac.Pretoceni = 10u;
									}
									else
									{
										icitac.Pretoceni = 11u;
									}
								}
								else
								{
									icitac.Pretoceni = (uint)Math.Pow(10.0, (double)icitac.PocetCelychMist);
								}
								icitac.Desetiny = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).PocetDesetinnychMist;
								icitac.Jednotky = ResourceString.GetJednotky(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).Jednotka);
								icitac.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).QMax;
								icitac.MinPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).QMin;
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(icitac, true);
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.DATCOM)
				{
					// As in the differential branch, a fixed-text warning for this device is added
					// before any quantity is processed.
					ListWarning.Add("Subsytem ma pouzity kod ktory nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					DATCOMPARAM param_DATCOM = null;
					DATCOMPARAMKONST param_KONST = null;

					// Every quantity returned by ListOfVeliciny(null) is dispatched first on Typ
					// and then on Vstup. Types with no case are only passed to
					// PrepisDoOdvozeneVeliciny at the end of the loop body.
					foreach(OBJEKTCISLODATA iveliciny in treeNodeStructure.ListOfVeliciny(null))
					{
						switch (iveliciny.Typ)
						{
							case Enums.TYP.ANALOG:
							{
								switch(((ANALOGDATA)iveliciny).Vstup)
								{
									case 0: //tlak1
									{
										// Bit 0 of PIC byte 0 gates the first pressure input. When
										// the bit is clear, the quantity keeps its values but is
										// still pushed to derived quantities after the switch.
										if((param_DATCOM.PIC[0] & 1) > 0)
										{
											if(iveliciny.NazevJeDefault){ iveliciny.Nazev = param_DATCOM.Tlak1Nazev; }
											((ANALOGDATA)iveliciny).Jednotky = param_DATCOM.Tlak1Jednotka;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											((ANALOGDATA)iveliciny).Digit = (float)(((double)param_DATCOM.Tlak1Digit) / 16.0);
											((ANALOGDATA)iveliciny).Offset = (float)param_DATCOM.Tlak1Offset;
											// Digit is the raw parameter divided by 16, so a
											// Tlak1Digit of 0.8 gives 0.05. Decimals are derived
											// by GetFormatFloat from the raw digit, a span of 4095
											// steps and the offset.
											if(NastavDesetiny)
											{ ((ANALOGDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat((double)param_DATCOM.Tlak1Digit, 4095.0, param_DATCOM.Tlak1Offset, Enums.DATCOM_ID.IDArchivTlak1); }
											//rozsah
											CIDLADATA cidlo = new CIDLADATA(param_KONST.Tlak1TypCidla);
											if(cidlo != null)
											{
												// Sensor types 145..149 derive their measuring range
												// from the sensor end points. The ranges start at
												// 0.05/1.1 and end at 1.05/1.1 of the span, mapped
												// through 4095 raw steps. For end points 0 and 110
												// this gives 5 and 105.
												if((param_KONST.Tlak1TypCidla >= 145) && (param_KONST.Tlak1TypCidla <= 149))
												{
													double dCislo = param_KONST.DolniKrajCidlaTlaku1 + (param_KONST.HorniKrajCidlaTlaku1 - param_KONST.DolniKrajCidlaTlaku1) * 0.05 / 1.1;
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)((double)param_DATCOM.Tlak1Offset + (double)param_DATCOM.Tlak1Digit * (dCislo - param_KONST.DolniKrajCidlaTlaku1) / ((param_KONST.HorniKrajCidlaTlaku1 - param_KONST.DolniKrajCidlaTlaku1) / 4095f));
													dCislo = param_KONST.DolniKrajCidlaTlaku1 + (param_KONST.HorniKrajCidlaTlaku1 - param_KONST.DolniKrajCidlaTlaku1) * 1.05 / 1.1;
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((double)param_DATCOM.Tlak1Offset + (double)param_DATCOM.Tlak1Digit * (dCislo - param_KONST.DolniKrajCidlaTlaku1) / ((param_KONST.HorniKrajCidlaTlaku1 - param_KONST.DolniKrajCidlaTlaku1) / 4095f));
												}
												else
												{
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(cidlo.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(cidlo.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												}
												((ANALOGDATA)iveliciny).Bit_TlakABS = cidlo.Absolutni;
											}
											else
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = ((ANALOGDATA)iveliciny).Offset;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((((ANALOGDATA)iveliciny).Digit * 4096.0) * 16.0 + ((ANALOGDATA)iveliciny).Offset);
											}
										}
										break;
									}
									case 1: //tlak2
									{
										// Bit 0 of PIC byte 1 gates the second pressure input,
										// with the same rules as the first and the Tlak2 fields.
										if((param_DATCOM.PIC[1] & 1) > 0)
										{
											if(((ANALOGDATA)iveliciny).NazevJeDefault){ ((ANALOGDATA)iveliciny).Nazev = param_DATCOM.Tlak2Nazev; }
											((ANALOGDATA)iveliciny).Jednotky = param_DATCOM.Tlak2Jednotka;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											((ANALOGDATA)iveliciny).Digit = (float)(((double)param_DATCOM.Tlak2Digit) / 16.0);
											((ANALOGDATA)iveliciny).Offset = param_DATCOM.Tlak2Offset;
											if(NastavDesetiny)
											{ ((ANALOGDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat((double)param_DATCOM.Tlak2Digit, 4095.0, (double)param_DATCOM.Tlak2Offset, Enums.DATCOM_ID.IDArchivTlak2); }
											//rozsah
											CIDLADATA cidlo = new CIDLADATA(param_KONST.Tlak2TypCidla);
											if(cidlo != null)
											{
												if((param_KONST.Tlak2TypCidla >= 145) && (param_KONST.Tlak2TypCidla <= 149))
												{
													double dCislo = param_KONST.DolniKrajCidlaTlaku2 + (param_KONST.HorniKrajCidlaTlaku2 - param_KONST.DolniKrajCidlaTlaku2) * 0.05 / 1.1;
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)((double)param_DATCOM.Tlak2Offset + (double)param_DATCOM.Tlak2Digit * (dCislo - param_KONST.DolniKrajCidlaTlaku2) / ((param_KONST.HorniKrajCidlaTlaku2 - param_KONST.DolniKrajCidlaTlaku2) / 4095f));
													dCislo = param_KONST.DolniKrajCidlaTlaku2 + (param_KONST.HorniKrajCidlaTlaku2 - param_KONST.DolniKrajCidlaTlaku2) * 1.05 / 1.1;
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((double)param_DATCOM.Tlak2Offset + (double)param_DATCOM.Tlak2Digit * (dCislo - param_KONST.DolniKrajCidlaTlaku2) / ((param_KONST.HorniKrajCidlaTlaku2 - param_KONST.DolniKrajCidlaTlaku2) / 4095f));
												}
												else
												{
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(cidlo.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(cidlo.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												}
												((ANALOGDATA)iveliciny).Bit_TlakABS = cidlo.Absolutni;
											}
											else
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = ((ANALOGDATA)iveliciny).Offset;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((((ANALOGDATA)iveliciny).Digit * 4096.0) * 16.0 + ((ANALOGDATA)iveliciny).Offset);
											}
										}
										break;
									}
									case 2: //teplot
									{
										// Bit 0 of PIC byte 2 gates temperature. Unlike the
										// pressure inputs, Bit_TlakABS is not touched here.
										if((param_DATCOM.PIC[2] & 1) > 0)
										{
											if(((ANALOGDATA)iveliciny).NazevJeDefault){ ((ANALOGDATA)iveliciny).Nazev = param_DATCOM.TeplNazev; }
											((ANALOGDATA)iveliciny).Jednotky = param_DATCOM.TeplJednotka;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											((ANALOGDATA)iveliciny).Digit = (float)(((double)param_DATCOM.TeplDigit) / 16.0);
											((ANALOGDATA)iveliciny).Offset = (float)param_DATCOM.TeplOffset;
											if(NastavDesetiny)
											{ ((ANALOGDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat((double)param_DATCOM.TeplDigit, 4095.0, (double)param_DATCOM.TeplOffset, Enums.DATCOM_ID.IDArchivTeplota); }
											//rozsah
											CIDLADATA cidlo = new CIDLADATA(param_KONST.TeplTypCidla);
											if(cidlo != null)
											{
												if((param_KONST.TeplTypCidla >= 145) && (param_KONST.TeplTypCidla <= 149))
												{
													double dCislo = param_KONST.DolniKrajCidlaTeploty + (param_KONST.HorniKrajCidlaTeploty - param_KONST.DolniKrajCidlaTeploty) * 0.05 / 1.1;
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)((double)param_DATCOM.TeplOffset + (double)param_DATCOM.TeplDigit * (dCislo - param_KONST.DolniKrajCidlaTeploty) / ((param_KONST.HorniKrajCidlaTeploty - param_KONST.DolniKrajCidlaTeploty) / 4095f));
													dCislo = param_KONST.DolniKrajCidlaTeploty + (param_KONST.HorniKrajCidlaTeploty - param_KONST.DolniKrajCidlaTeploty) * 1.05 / 1.1;
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((double)param_DATCOM.TeplOffset + (double)param_DATCOM.TeplDigit * (dCislo - param_KONST.DolniKrajCidlaTeploty) / ((param_KONST.HorniKrajCidlaTeploty - param_KONST.DolniKrajCidlaTeploty) / 4095f));
												}
												else
												{
													((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(cidlo.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
													((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(cidlo.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												}
											}
										}
										break;
									}
									case 3: //teplota na desce
									{
										// The on-board temperature uses fixed scaling: Digit
										// 0.001953125 and Offset -40. Its range runs from -40 up
										// to 0.001953125 × 250 × 256 − 40 = 85.
										if(((ANALOGDATA)iveliciny).NazevJeDefault){ iveliciny.Nazev = ResourceString.GetString("DSTeplota"); }
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.C);
										((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
										((ANALOGDATA)iveliciny).Digit = 0.001953125f;
										((ANALOGDATA)iveliciny).Offset = -40f;
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = (byte)1; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = ((ANALOGDATA)iveliciny).Offset;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((((ANALOGDATA)iveliciny).Digit * 250.0) * 256.0 + ((ANALOGDATA)iveliciny).Offset);
										break;
									}
									case 4: //napeti baterie na desce
									{
										// The on-board voltage has Digit 0.000915527344 and Offset
										// 0, giving a range of 0 to 0.000915527344 × 256 × 16 ≈
										// 3.75.
										if(((ANALOGDATA)iveliciny).NazevJeDefault){ iveliciny.Nazev = ResourceString.GetString("DSNapetiBaterie"); }
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.V);
										((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
										((ANALOGDATA)iveliciny).Digit = 0.000915527344f;
										((ANALOGDATA)iveliciny).Offset = 0f;
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = (byte)2; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = ((ANALOGDATA)iveliciny).Offset;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)((((ANALOGDATA)iveliciny).Digit * 256.0) * 16.0 + ((ANALOGDATA)iveliciny).Offset);
										break;
									}
								}

								break;
							}
							case Enums.TYP.CITAC:
							case Enums.TYP.CITACDOUBLE:
							{
								switch(((CITACDATA)iveliciny).Vstup)
								{
									case 0: //imp1
									{
										// Bit 0 of PIC byte 5 gates the first pulse counter. Bit 2
										// of the same byte gates the first flow, and byte 6 serves
										// the second input in the same way.
										if((param_DATCOM.PIC[5] & 1) > 0)
										{
											if(((CITACDATA)iveliciny).NazevJeDefault){ ((CITACDATA)iveliciny).Nazev = param_DATCOM.Impuls1Nazev; }
											((CITACDATA)iveliciny).Jednotky = param_DATCOM.Impuls1Jednotka;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											// A pulse digit of 0 would make the reciprocal
											// infinite, so 1 is used instead. Otherwise the
											// reciprocal is rounded to 7 places.
											if(param_DATCOM.Impuls1Digit != 0.0)
											{ ((CITACDATA)iveliciny).DigitZakladni = Math.Round((double)(1f / param_DATCOM.Impuls1Digit), 7, MidpointRounding.AwayFromZero); }
											else
											{ ((CITACDATA)iveliciny).DigitZakladni = 1.0; }
											// For an Impuls1Digit of 0.01, DigitZakladni becomes
											// about 1 / 0.01 = 100 after rounding to 7 places.
											// VypoctiCitacDigit then works from that base digit.
											VypoctiCitacDigit(iveliciny);
											// Counters pass 9.99999999E+08 as the span to
											// GetFormatFloat.
											if(NastavDesetiny)
											{ ((CITACDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat(((CITACDATA)iveliciny).Digit, 9.99999999E+08, 0.0, Enums.DATCOM_ID.IDArchivPocitadlo1); }
										}
										break;
									}
									case 1: //imp2
									{
										if((param_DATCOM.PIC[6] & 1) > 0)
										{
											if(((CITACDATA)iveliciny).NazevJeDefault){ ((CITACDATA)iveliciny).Nazev = param_DATCOM.Impuls2Nazev; }
											((CITACDATA)iveliciny).Jednotky = param_DATCOM.Impuls2Jednotka;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											if(param_DATCOM.Impuls2Digit != 0.0)
											{ ((CITACDATA)iveliciny).DigitZakladni = Math.Round((double)(1f / param_DATCOM.Impuls2Digit), 7, MidpointRounding.AwayFromZero); }
											else
											{ ((CITACDATA)iveliciny).DigitZakladni = 1.0; }
											VypoctiCitacDigit(iveliciny);
											if(NastavDesetiny)
											{ ((CITACDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat(((CITACDATA)iveliciny).Digit, 9.99999999E+08, 0.0, Enums.DATCOM_ID.IDArchivPocitadlo2); }
										}
										break;
									}
								}

								break;
							}
							case Enums.TYP.PRUTOK:
							{
								switch(((PRUTOKDATA)iveliciny).Vstup)
								{
									case 0: //imp1_prut
									{
										if((param_DATCOM.PIC[5] & 4) > 0)
										{
											if(((PRUTOKDATA)iveliciny).NazevJeDefault){ ((PRUTOKDATA)iveliciny).Nazev = param_DATCOM.Impuls1NazevPrut; }
											((PRUTOKDATA)iveliciny).Jednotky = param_DATCOM.Impuls1JednotkaPrut;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											// The flow base digit is 0.1 divided by the pulse
											// parameter, or 0.1 when that is 0. For an
											// Impuls1DigitPrut of 0.01, this gives 0.1 / 0.01 =
											// 10.
											if(param_DATCOM.Impuls1DigitPrut != 0.0)
											{ ((PRUTOKDATA)iveliciny).DigitZakladni = (float)Math.Round((double)(0.1f / param_DATCOM.Impuls1DigitPrut), 7, MidpointRounding.AwayFromZero); }
											else
											{ ((PRUTOKDATA)iveliciny).DigitZakladni = 0.1f; }
											VypoctiCitacDigit(iveliciny);
											// Flows pass 43200 as the span to GetFormatFloat.
											if(NastavDesetiny)
											{ ((PRUTOKDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat(((PRUTOKDATA)iveliciny).Digit, 43200.0, 0.0, Enums.DATCOM_ID.IDArchivPrutok1); }
										}
										break;
									}
									case 1: //imp2_prut
									{
										if((param_DATCOM.PIC[6] & 4) > 0)
										{
											if(((PRUTOKDATA)iveliciny).NazevJeDefault){ ((PRUTOKDATA)iveliciny).Nazev = param_DATCOM.Impuls2NazevPrut; }
											((PRUTOKDATA)iveliciny).Jednotky = param_DATCOM.Impuls2JednotkaPrut;
											((ANALOGDATA)iveliciny).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)iveliciny).Jednotky);
											if(param_DATCOM.Impuls1DigitPrut != 0.0)
											{ ((PRUTOKDATA)iveliciny).DigitZakladni = (float)Math.Round((double)(0.1f / param_DATCOM.Impuls2DigitPrut), 7, MidpointRounding.AwayFromZero); }
											else
											{ ((PRUTOKDATA)iveliciny).DigitZakladni = 0.1f; }
											VypoctiCitacDigit(iveliciny);
											if(NastavDesetiny)
											{ ((PRUTOKDATA)iveliciny).Desetiny = PelmelioConvert.GetFormatFloat(((PRUTOKDATA)iveliciny).Digit, 43200.0, 0.0, Enums.DATCOM_ID.IDArchivPrutok2); }
										}
										break;
									}
								}
								
								break;
							}
							case Enums.TYP.BINSTAV:
							{
								// Input 8 is the power-error state and only has its default name
								// set.
								if(((VELICINABINDATA)iveliciny).Vstup == 8) //powererr
								{
									if(((VELICINABINDATA)iveliciny).NazevJeDefault){ ((VELICINABINDATA)iveliciny).Nazev = ResourceString.GetString("StArch_POWERERR"); }
									break;
								}
								// Binary inputs 0..7 map to bits from the most significant bit
								// down: input 0 tests 0x80 and input 7 tests 0x01. Byte 8 enables
								// the input and byte 11 sets it active.
								if( (param_DATCOM.PIC[8] & (0x80 >> ((VELICINABINDATA)iveliciny).Vstup)) > 0)
								{
									if((param_DATCOM.PIC[11] & (0x80 >> ((VELICINABINDATA)iveliciny).Vstup)) > 0)
									{
										((VELICINABINDATA)iveliciny).Bit_Aktivni = true;
									}
									else
									{
										((VELICINABINDATA)iveliciny).Bit_Aktivni = false;
									}
									// Names for inputs 0..7 come from Bin1Nazev through Bin8Nazev,
									// offset by one, and replace only a default name.
									if(((VELICINABINDATA)iveliciny).NazevJeDefault)
									{
										switch(((VELICINABINDATA)iveliciny).Vstup)
										{
											case 0: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin1Nazev; break; }
											case 1: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin2Nazev; break; }
											case 2: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin3Nazev; break; }
											case 3: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin4Nazev; break; }
											case 4: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin5Nazev; break; }
											case 5: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin6Nazev; break; }
											case 6: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin7Nazev; break; }
											case 7: { ((VELICINABINDATA)iveliciny).Nazev = param_DATCOM.Bin8Nazev; break; }
										}
									}
								}
								break;
							}
						}
						// Every quantity of the node reaches this call, including those whose PIC
						// bit was clear.
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(iveliciny, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.ELCOR94)
				{
					// A fixed-text warning for this device type is added before the quantities are
					// processed.
					ListWarning.Add("Pre tento pristroj je pouzity kod ktory nikdy nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					ELCOREEPROM param_ELCOR = null;

					foreach(OBJEKTCISLODATA iveliciny in treeNodeStructure.ListOfVeliciny(null))
					{
						switch(iveliciny.Typ)
						{
							case Enums.TYP.ANALOG:
							{
								switch(((ANALOGDATA)iveliciny).Vstup)
								{
									case 0: //tlak
									{
										((ANALOGDATA)iveliciny).Digit = param_ELCOR.dig_tlak;
										((ANALOGDATA)iveliciny).Offset = 0f;
										// Digits of 0.005 or more are in kPa with 2 decimals.
										// Smaller digits are in bar with 4 decimals.
										if(((ANALOGDATA)iveliciny).Digit >= 0.005)
										{
											((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.kPa;
										}
										else
										{
											((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.barr;
										}
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).Bit_TlakABS = true;

										// Decimals use the same 0.005 threshold as the unit: 2 for
										// kPa and 4 for bar.
										if(NastavDesetiny)
										{
											if(((ANALOGDATA)iveliciny).Digit >= 0.005)
											{ ((ANALOGDATA)iveliciny).Desetiny = 2; }
											else
											{ ((ANALOGDATA)iveliciny).Desetiny = 4; }
										}

										// The pressure range is chosen from the digit scaled by
										// 37748. If that matches no listed value, a second scale
										// of 38959.0001 is tried, and the 90..450 range is the
										// final default.
										switch((int)((double)param_ELCOR.dig_tlak * 37748.0))
										{
											// The product is truncated to int, so a value just
											// below a listed case, such as 499.9, becomes 499 and
											// falls through to the default.
											case 500:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = 90f;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = 450f;
												break;
											}
											case 1000:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = 200f;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = 1000f;
												break;
											}
											case 2000:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = 400f;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = 2000f;
												break;
											}
											case 3500:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = 700f;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = 3500f;
												break;
											}
											case 6000:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = 1400f;
												((ANALOGDATA)iveliciny).MaxMericiRozsah = 7000f;
												break;
											}
											default:
											{
												// In this second table, cases 4000 and 7000 give the
												// same ranges as 3500 and 6000 in the first table.
												switch((int)((double)param_ELCOR.dig_tlak * 38959.0001))
												{
													case 400:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 90f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 450f;
														break;
													}
													case 1000:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 200f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 1000f;
														break;
													}
													case 2000:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 400f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 2000f;
														break;
													}
													case 4000:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 700f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 3500f;
														break;
													}
													case 7000:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 1400f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 7000f;
														break;
													}
													default:
													{
														((ANALOGDATA)iveliciny).MinMericiRozsah = 90f;
														((ANALOGDATA)iveliciny).MaxMericiRozsah = 450f;
														break;
													}
												}
												break;
											}
										}

										break;
									}
									// Every analog input other than 0 is treated as temperature,
									// with a fixed range of -20 to 60 °C and the EEPROM's dig_temp
									// and ofs_temp.
									default: //teplota
									{
										((ANALOGDATA)iveliciny).Digit = param_ELCOR.dig_temp;
										((ANALOGDATA)iveliciny).Offset = param_ELCOR.ofs_temp;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = 60f;
										((ANALOGDATA)iveliciny).MinMericiRozsah = -20f;
										((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.C;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = 2; }
										break;
									}
								}

								break;
							}
							// The counter base digit is imp_in_inv. The foot byte selects ft3 when
							// it is greater than 0 and m3 otherwise.
							case Enums.TYP.CITAC:
							case Enums.TYP.CITACDOUBLE:
							{
								((CITACDATA)iveliciny).DigitZakladni = (double)param_ELCOR.imp_in_inv;
								((CITACDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACDATA)iveliciny).Desetiny = 2; }
								((CITACDATA)iveliciny).TypJednotky = (param_ELCOR.foot > (byte)0) ? Enums.UNIT.ft3 : Enums.UNIT.m3;
								((CITACDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((CITACDATA)iveliciny).TypJednotky);
								break;
							}
							// For the NAHR types, AdresaDatCitace.Update(null) is called first,
							// and only the unit text is set, not TypJednotky.
							case Enums.TYP.CITACNAHR:
							case Enums.TYP.CITACNAHRDOUBLE:
							{
								((CITACNAHRDATA)iveliciny).AdresaDatCitace.Update(null);
								((CITACNAHRDATA)iveliciny).DigitZakladni = (double)param_ELCOR.imp_in_inv;
								((CITACNAHRDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACNAHRDATA)iveliciny).Desetiny = 2; }
								if(param_ELCOR.foot > (byte)0)
								{ ((CITACNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3); }
								else
								{ ((CITACNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3); }
								break;
							}
							// Converted volume uses a base digit of 1 rather than imp_in_inv.
							case Enums.TYP.CITACPREP:
							{
								((CITACPREPDATA)iveliciny).DigitZakladni = 1.0;
								((CITACPREPDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACPREPDATA)iveliciny).Desetiny = 2; }
								((CITACPREPDATA)iveliciny).TypJednotky = (param_ELCOR.foot > (byte)0) ? Enums.UNIT.ft3 : Enums.UNIT.m3;
								((CITACPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((CITACPREPDATA)iveliciny).TypJednotky);
								break;
							}
							case Enums.TYP.CITACPREPNAHR:
							{
								((CITACPREPNAHRDATA)iveliciny).AdresaDatCitace.Update(null);
								((CITACPREPNAHRDATA)iveliciny).DigitZakladni = (double)param_ELCOR.imp_in_inv;
								((CITACPREPNAHRDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACPREPNAHRDATA)iveliciny).Desetiny = 2; }
								if(param_ELCOR.foot > (byte)0)
								{ ((CITACPREPNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3); }
								else
								{ ((CITACPREPNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3); }
								break;
							}
							// Flows use the per-hour units ft3h or m3h, chosen by the same foot
							// byte.
							case Enums.TYP.PRUTOK:
							{
								((PRUTOKDATA)iveliciny).DigitZakladni = (float)param_ELCOR.imp_in_inv;
								((PRUTOKDATA)iveliciny).DigitZobrazeni = 1f;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((PRUTOKDATA)iveliciny).Desetiny = 2; }
								((PRUTOKDATA)iveliciny).TypJednotky = (param_ELCOR.foot > (byte)0) ? Enums.UNIT.ft3h : Enums.UNIT.m3h;
								((PRUTOKDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((PRUTOKDATA)iveliciny).TypJednotky);
								break;
							}
							case Enums.TYP.PRUTOKPREP:
							case Enums.TYP.PRUTOKKOR:
							{
								((PRUTOKPREPDATA)iveliciny).DigitZakladni = (float)param_ELCOR.imp_in_inv;
								((PRUTOKPREPDATA)iveliciny).DigitZobrazeni = 1f;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((PRUTOKPREPDATA)iveliciny).Desetiny = 2; }
								((PRUTOKPREPDATA)iveliciny).TypJednotky = (param_ELCOR.foot > (byte)0) ? Enums.UNIT.ft3h : Enums.UNIT.m3h;
								((PRUTOKPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((PRUTOKPREPDATA)iveliciny).TypJednotky);
								break;
							}
							// KOEFPREP and KOMPRES get only decimals here, and only when
							// NastavDesetiny is set.
							case Enums.TYP.KOEFPREP:
							{
								if(NastavDesetiny)
								{ ((KOEFPREPDATA)iveliciny).Desetiny = 5; }
								break;
							}
							case Enums.TYP.KOMPRES:
							{
								if(NastavDesetiny)
								{ ((KOMPRESDATA)iveliciny).Desetiny = 5; }
								break;
							}
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(iveliciny, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.uELCOR)
				{
					// A fixed-text warning is added before processing, as in the other branches of
					// this kind.
					ListWarning.Add("Subsytem ma pouzity kod ktory nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					// The device's own data object supplies the parameters through a direct cast,
					// so zarizeni must be a uELCORDATA.
					uELCORDATA param_ELCOR = (uELCORDATA)zarizeni;
					foreach(OBJEKTCISLODATA iveliciny in treeNodeStructure.ListOfVeliciny(null))
					{
						switch (iveliciny.Typ)
						{
							case Enums.TYP.ANALOG:
							{
								switch(((ANALOGDATA)iveliciny).Vstup)
								{
									// Pressure copies scaling, unit, decimals and range straight
									// from the device and marks the channel absolute.
									case 0: //tlak
									{
										((ANALOGDATA)iveliciny).Digit = param_ELCOR.TlakDigit;
										((ANALOGDATA)iveliciny).Offset = param_ELCOR.TlakOffset;
										((ANALOGDATA)iveliciny).TypJednotky = param_ELCOR.TlakTypJednotky;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).Bit_TlakABS = true;
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = param_ELCOR.TlakDesetiny; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = param_ELCOR.TlakRozsahOd;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = param_ELCOR.TlakRozsahDo;
										break;
									}
									case 1: //teplota
									{
										((ANALOGDATA)iveliciny).Digit = param_ELCOR.TeplotaDigit;
										((ANALOGDATA)iveliciny).Offset = param_ELCOR.TeplotaOffset;
										((ANALOGDATA)iveliciny).TypJednotky = param_ELCOR.TeplotaTypJednotky;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = param_ELCOR.TeplotaDesetiny; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = param_ELCOR.TeplotaRozsahOd;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = param_ELCOR.TeplotaRozsahDo;
										break;
									}
									// Input 2 has fixed scaling of 0.01 V per count and a range of
									// 0 to 10 V.
									case 2: //akumulator
									{
										if(((ANALOGDATA)iveliciny).NazevJeDefault){ iveliciny.Nazev = ResourceString.GetString("DSNapetiBaterie"); }
										((ANALOGDATA)iveliciny).Digit = 0.01f;
										((ANALOGDATA)iveliciny).Offset = 0f;
										((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.V;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).MinMericiRozsah = 0f;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = 10f;
										break;
									}
									// Input 3 is a percentage with Digit 1 and a range of 0 to
									// 100.
									case 3: //kapacita akumulator
									{
										if(((ANALOGDATA)iveliciny).NazevJeDefault){ iveliciny.Nazev = ResourceString.GetString("DSKapacitaBaterie"); }
										((ANALOGDATA)iveliciny).Digit = 1f;
										((ANALOGDATA)iveliciny).Offset = 0f;
										((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.percent;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).MinMericiRozsah = 0f;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = 100f;
										break;
									}
								}
								
								break;
							}
							// The base digit is the reciprocal of ProvozniObjemDigit, so a value
							// of 0.1 gives 10. With 0, the double division yields infinity rather
							// than throwing.
							case Enums.TYP.CITAC:
							case Enums.TYP.CITACDOUBLE:
							{
								((CITACDATA)iveliciny).DigitZakladni = 1.0 / param_ELCOR.ProvozniObjemDigit;
								((CITACDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACDATA)iveliciny).Desetiny = param_ELCOR.ProvozniObjemDesetiny; }
								((CITACDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							case Enums.TYP.CITACNAHR:
							case Enums.TYP.CITACNAHRDOUBLE:
							{
								((CITACNAHRDATA)iveliciny).AdresaDatCitace.Update(null);
								((CITACNAHRDATA)iveliciny).DigitZakladni = 1.0 / param_ELCOR.ProvozniObjemDigit;
								((CITACNAHRDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACNAHRDATA)iveliciny).Desetiny = param_ELCOR.ProvozniObjemDesetiny; }
								((CITACNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							// Converted volume counters take NormovanyObjemDesetiny for their
							// decimals and the ProvozniObjemTypJednotky text for their unit.
							case Enums.TYP.CITACPREP:
							{
								((CITACPREPDATA)iveliciny).DigitZakladni = 1.0;
								((CITACPREPDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACPREPDATA)iveliciny).Desetiny = param_ELCOR.NormovanyObjemDesetiny; }
								((CITACPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							case Enums.TYP.CITACPREPNAHR:
							{
								((CITACPREPNAHRDATA)iveliciny).AdresaDatCitace.Update(null);
								((CITACPREPNAHRDATA)iveliciny).DigitZakladni = 1.0;
								((CITACPREPNAHRDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACPREPNAHRDATA)iveliciny).Desetiny = param_ELCOR.NormovanyObjemDesetiny; }
								((CITACPREPNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							case Enums.TYP.PRUTOK:
							{
								((PRUTOKDATA)iveliciny).DigitZakladni = 1f;
								((PRUTOKDATA)iveliciny).DigitZobrazeni = 1f;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((PRUTOKDATA)iveliciny).Desetiny = param_ELCOR.PrutokDesetiny; }
								((PRUTOKDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							case Enums.TYP.PRUTOKPREP:
							{
								((PRUTOKPREPDATA)iveliciny).DigitZakladni = 1f;
								((PRUTOKPREPDATA)iveliciny).DigitZobrazeni = 1f;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((PRUTOKPREPDATA)iveliciny).Desetiny = param_ELCOR.NormovanyPrutokDesetiny; }
								((PRUTOKPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(param_ELCOR.ProvozniObjemTypJednotky);
								break;
							}
							case Enums.TYP.KOEFPREP:
							{
								if(NastavDesetiny)
								{ ((KOEFPREPDATA)iveliciny).Desetiny = 5; }
								break;
							}
							case Enums.TYP.KOMPRES:
							{
								if(NastavDesetiny)
								{ ((KOMPRESDATA)iveliciny).Desetiny = 5; }
								break;
							}
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(iveliciny, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.DRESSERMC2)
				{
					// A fixed-text warning is added before the quantities are processed.
					ListWarning.Add("Subsytem ma pouzity kod ktory nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					paramDresserMC2 paramVypocty = null;
					param2DresserMC2 param2Vypocty = null;

					foreach(OBJEKTCISLODATA iveliciny in treeNodeStructure.ListOfVeliciny(null))
					{
						switch (iveliciny.Typ)
						{
							case Enums.TYP.ANALOG:
							{
								switch(((ANALOGDATA)iveliciny).Vstup)
								{
									case 0: //tlak
									{
										// PressureUnits 1 selects bar, 2 selects PSI, and any
										// other value selects kPa.
										switch(paramVypocty.PressureUnits)
										{
											case 1: { ((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.barr; break; }
											case 2: { ((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.PSI; break; }
											default: { ((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.kPa; break; }
										}
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).Digit = (float)((130.0 * param2Vypocty.PressureRange / 65535.0) * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
										((ANALOGDATA)iveliciny).Offset = (float)(0.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
										// Before this switch, Digit was set to 130 × PressureRange
										// / 65535, scaled by DigitJednotek. For PressureRange 12
										// and a factor of 1, that gives 1560 / 65535 ≈ 0.023804.
										// After the switch, Bit_TlakABS is true only for
										// GaugeOrAbsolute 1.
										switch(param2Vypocty.PressureRange)
										{
											case 2:
											{
												// For ranges 2 and 12, a gauge sensor (0) starts its
												// range at 0 and an absolute sensor starts at 90.
												if(param2Vypocty.GaugeOrAbsolute == 0)
												{ ((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(0.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(200.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]); }
												else
												{ ((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(90.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(200.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]); }
												break;
											}
											case 12:
											{
												if(param2Vypocty.GaugeOrAbsolute == 0)
												{ ((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(0.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(1200.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]); }
												else
												{ ((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(90.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(1200.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]); }
												break;
											}
											// Ranges 24, 30 and 70 ignore GaugeOrAbsolute for
											// their limits.
											case 24:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(300.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(2400.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												break;
											}
											case 30:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(300.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(3000.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												break;
											}
											case 70:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(700.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(7000.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												break;
											}
											// An unknown range code gives an empty range of 0 to
											// 0.
											default:
											{
												((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(0.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(0.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
												break;
											}
										}
										((ANALOGDATA)iveliciny).Bit_TlakABS = (param2Vypocty.GaugeOrAbsolute == 1);
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = paramVypocty.PressureUnitsDecimalPlaces; }
										break;
									}
									case 1: //teplota
									{
										// TemperatureUnits 2 selects °F; any other value selects
										// °C. With factor 1 and offset 0, the raw span of 0 to
										// 65535 covers -50 to 0.0018310826 × 65535 − 50 = 70.
										if(paramVypocty.TemperatureUnits == 2)
										{ ((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.F; }
										else
										{ ((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.C; }
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										((ANALOGDATA)iveliciny).Digit = (float)(0.0018310826276035706 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
										((ANALOGDATA)iveliciny).Offset = (float)(-50.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = (byte)2; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = (float)(-40.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);
										((ANALOGDATA)iveliciny).MaxMericiRozsah = (float)(60.0 * Constants.DigitJednotek[((ANALOGDATA)iveliciny).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)iveliciny).TypJednotky]);

										break;
									}
									// The backup battery input has 0.01 V per count, 2 decimals
									// and a range of 0 to 10 V.
									case 2: //batery backup
									{
										((ANALOGDATA)iveliciny).Digit = 0.01f;
										((ANALOGDATA)iveliciny).Offset = 0f;
										((ANALOGDATA)iveliciny).TypJednotky = Enums.UNIT.V;
										((ANALOGDATA)iveliciny).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)iveliciny).TypJednotky);
										if(NastavDesetiny)
										{ ((ANALOGDATA)iveliciny).Desetiny = (byte)2; }
										((ANALOGDATA)iveliciny).MinMericiRozsah = 0f;
										((ANALOGDATA)iveliciny).MaxMericiRozsah = 10f;
										break;
									}
								}

								break;
							}
							case Enums.TYP.CITAC:
							case Enums.TYP.CITACDOUBLE:
							{
								((CITACDATA)iveliciny).DigitZakladni = 1.0;
								((CITACDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACDATA)iveliciny).Desetiny = (byte)0; }
								// MeterVolumeUnits 2 selects ft3 and any other value m3. The same
								// choice repeats for each counter type and as ft3h or m3h for
								// flow.
								if(paramVypocty.MeterVolumeUnits == 2)
								{ ((CITACDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3); }
								else
								{ ((CITACDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3); }
								break;
							}
							case Enums.TYP.CITACNAHR:
							case Enums.TYP.CITACNAHRDOUBLE:
							{
								((CITACNAHRDATA)iveliciny).AdresaDatCitace.Update(null);
								((CITACNAHRDATA)iveliciny).DigitZakladni = 1.0;
								((CITACNAHRDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACNAHRDATA)iveliciny).Desetiny = (byte)0; }
								if(paramVypocty.MeterVolumeUnits == 2)
								{ ((CITACNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3); }
								else
								{ ((CITACNAHRDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3); }
								break;
							}
							// Converted counters get 2 decimals, while raw counters get 0.
							case Enums.TYP.CITACPREP:
							{
								((CITACPREPDATA)iveliciny).DigitZakladni = 1.0;
								((CITACPREPDATA)iveliciny).DigitZobrazeni = 1.0;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((CITACPREPDATA)iveliciny).Desetiny = (byte)2; }
								if(paramVypocty.MeterVolumeUnits == 2)
								{ ((CITACPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3); }
								else
								{ ((CITACPREPDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3); }
								break;
							}
							case Enums.TYP.PRUTOK:
							{
								((PRUTOKDATA)iveliciny).DigitZakladni = 1f;
								((PRUTOKDATA)iveliciny).DigitZobrazeni = 1f;
								VypoctiCitacDigit(iveliciny);
								if(NastavDesetiny)
								{ ((PRUTOKDATA)iveliciny).Desetiny = (byte)1; }
								if(paramVypocty.MeterVolumeUnits == 2)
								{ ((PRUTOKDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3h); }
								else
								{ ((PRUTOKDATA)iveliciny).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3h); }
								break;
							}
							case Enums.TYP.KOEFPREP:
							{
								if(NastavDesetiny)
								{ ((KOEFPREPDATA)iveliciny).Desetiny = 5; }
								break;
							}
							case Enums.TYP.KOMPRES:
							{
								if(NastavDesetiny)
								{ ((KOMPRESDATA)iveliciny).Desetiny = 5; }
								break;
							}
						}
						if(!NePrepisovatDoOdvozeneVeliciny)
						{
							PrepisDoOdvozeneVeliciny(iveliciny, true);
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.SIP01)
				{
					// A fixed-text warning is added before the quantities are processed.
					ListWarning.Add("Subsytem ma pouzity kod ktory nebol testovany. Kontaktuj developer@vendor.example.", zarizeni);

					ELCOREEPROM param_ELCOR = null;

					foreach(OBJEKTCISLODATA iveliciny in treeNodeStructure.ListOfVeliciny(null))
					{
						switch(iveliciny.Typ)
						{
							// Only CITACPREP quantities are touched. This branch makes no
							// PrepisDoOdvozeneVeliciny call.
							case Enums.TYP.CITACPREP:
							{
								// A value of 1 in byte 4 of this EEPROM field sets a
								// converted-volume base digit of 10. Any other value gives 1.
								if(param_ELCOR.vc_teploRaw[4] == (byte)1)
								{
									((CITACPREPDATA)iveliciny).DigitZakladni = 10.0;
								}
								else
								{
									((CITACPREPDATA)iveliciny).DigitZakladni = 1.0;
								}
								((CITACPREPDATA)iveliciny).DigitZobrazeni = 1.0;
								((CITACPREPDATA)iveliciny).Digit = ((CITACPREPDATA)iveliciny).DigitZakladni * ((CITACPREPDATA)iveliciny).DigitZobrazeni;
								// Digit is set directly as DigitZakladni × DigitZobrazeni, giving
								// 10 or 1, instead of through VypoctiCitacDigit.
								if(NastavDesetiny)
								{ ((CITACPREPDATA)iveliciny).Desetiny = (byte)2; }
								break;
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.ENCODER_SCR || zarizeni.Typ==Enums.TYP.ENCODER_SCR3)
				{
					foreach(CITACDATA icitac in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						// Only plain and double counters take the SCR encoder data. Converted and
						// other counters are left unchanged.
						return Enums.In<Enums.TYP>(t.Typ, new Enums.TYP[]{ Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE });
					}))
					{
						// An empty SCR block leaves the counters on their previous scaling.
						if(zarizeni.SCR != null && !zarizeni.SCR.IsEmpty())
						{
							// An SCR Digit of 0.1 gives a counter Digit of 1 / 0.1 = 10.
							icitac.DigitZakladni = zarizeni.SCR.Digit;
							icitac.DigitZobrazeni = 1.0;
							// Counter Digit is the reciprocal of the encoder's pulse value, and it
							// is computed in double precision here.
							icitac.Digit = 1.0 / (icitac.DigitZakladni * icitac.DigitZobrazeni);
							// Pretoceni, decimals and the unit text are copied unconditionally.
							// NastavDesetiny does not gate Desetiny for counters here.
							icitac.Pretoceni = zarizeni.SCR.Pretoceni;
							icitac.Desetiny = zarizeni.SCR.Desetiny;
							icitac.Jednotky = zarizeni.SCR.Jednotka;
							if(!string.IsNullOrEmpty(zarizeni.SCR.VyrobniCisloPlynomeru))
							{
								icitac.VyrobniCisloPlynomeru = zarizeni.SCR.VyrobniCisloPlynomeru;
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(icitac, true);
							}
						}
					}
					// SCR flows have no encoder-type test, unlike the NAMUR flow loops.
					foreach(PRUTOKDATA iprutok in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.PRUTOK;
					}))
					{
						if(zarizeni.SCR != null && !zarizeni.SCR.IsEmpty())
						{
							iprutok.DigitZakladni = (float)zarizeni.SCR.Digit;
							iprutok.DigitZobrazeni = 1f;
							// The flow base digit is stored as float, so the reciprocal is
							// computed in float precision.
							iprutok.Digit = 1f / (iprutok.DigitZakladni * iprutok.DigitZobrazeni);
							iprutok.Jednotky = ResourceString.GetJednotky(ResourceString.GetIdJednotky(zarizeni.SCR.Jednotka) + 32);
							if(NastavDesetiny)
							{
								iprutok.Desetiny = zarizeni.SCR.Desetiny;
							}
							if(!NePrepisovatDoOdvozeneVeliciny)
							{
								PrepisDoOdvozeneVeliciny(iprutok, true);
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.ENCODER_NAMUR3 || zarizeni.Typ==Enums.TYP.EXT1)
				{
					// Counters and then flows are processed, each limited to the GWF_SCR encoder
					// type.
					foreach(CITACDATA icitac in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return Enums.In<Enums.TYP>(t.Typ, new Enums.TYP[]{ Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE });
					}))
					{
						if(icitac.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
						{
							// Input 1 reads the second NAMUR parameter block. Every other input
							// reads the first.
							PARAM_GWF p = ((icitac.Vstup == 1) ? zarizeni.Namur2 : zarizeni.Namur1);
							// An empty block leaves the counter as it was.
							if(!p.IsEmpty())
							{
								icitac.DigitZakladni = p.Digit;
								icitac.DigitZobrazeni = 1.0;
								// A p.Digit of 0.001 gives a counter Digit of 1000.
								icitac.Digit = 1.0 / (icitac.DigitZakladni * icitac.DigitZobrazeni);
								icitac.Pretoceni = p.Pretoceni;
								icitac.Desetiny = p.Desetiny;
								icitac.Jednotky = p.Jednotka;
								if(!string.IsNullOrEmpty(p.VyrobniCisloPlynomeru))
								{
									icitac.VyrobniCisloPlynomeru = p.VyrobniCisloPlynomeru;
								}
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(icitac, true);
								}
							}
						}
					}
					foreach(PRUTOKDATA iprutok in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.PRUTOK;
					}))
					{
						if(iprutok.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
						{
							// Flow input 1 reads Namur2 and every other input reads Namur1, as for
							// counters.
							PARAM_GWF p = ((iprutok.Vstup == 1) ? zarizeni.Namur2 : zarizeni.Namur1);
							if(!p.IsEmpty())
							{
								iprutok.DigitZakladni = (float)p.Digit;
								iprutok.DigitZobrazeni = 1f;
								iprutok.Digit = 1f / (iprutok.DigitZakladni * iprutok.DigitZobrazeni);
								iprutok.Jednotky = ResourceString.GetJednotky(ResourceString.GetIdJednotky(p.Jednotka) + 32);
								if(NastavDesetiny)
								{
									iprutok.Desetiny = p.Desetiny;
								}
								if(!NePrepisovatDoOdvozeneVeliciny)
								{
									PrepisDoOdvozeneVeliciny(iprutok, true);
								}
							}
						}
					}
				}
				else if(zarizeni.Typ==Enums.TYP.ENCODER_HF)
				{
					// Only double counters are visited, and only MaxPrutok changes. This branch
					// sets no unit, digit or decimals and makes no derived-quantity push.
					foreach(CITACDATA icitac in treeNodeStructure.ListOfAll(delegate(OBJEKTDATA t)
					{
						return t.Typ == Enums.TYP.CITACDOUBLE;
					}))
					{
						// Only a table marked valid with 165 updates the maximum flow. Otherwise
						// QMax is left unchanged.
						if(zarizeni.FlashKorekcniCitac1 != null && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).TabulkaPlatna == 165)
						{
							icitac.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).QMax;
						}
					}
				}
			}
		}
	}
}
