/*
 * Turns a raw byte snapshot of current values into a list of display nodes, using a TreeStructure
 * as the layout. CreateActualStructureFromStream first parses the header into ACTUAL_INFORMATION.
 * It then picks the displayable quantities in back-reference or display order. For each quantity
 * it works out a status from the devices it depends on, then seeks into the stream to read and
 * format the value through ViewRound. The BinaryReader and direct ReadByte calls share one stream
 * position, so every read is preceded by a seek. GetActualNodeStructure searches a finished node
 * list, and the externs expose Win32 MessageBox and the
 * PeekMessage/TranslateMessage/DispatchMessage message-pump calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// Formats a value for display, taking the number of decimals from the quantity's metadata.
		/// Doubles and floats are rounded and then printed with a fixed-point "F" format. Uints
		/// print as plain integers, ulongs print as two hex halves, and anything else uses
		/// ToString. Number formatting follows the current culture, so the decimal separator can
		/// vary.
		/// </summary>
		public static string ViewRound(object value, VELICINADATA velicina)
		{
			// Default of 6 decimals, used when velicina matches neither decimal-bearing type
			// below.
			byte zaokr = 6;
			if (velicina is VELICINAJEDNDESETINYDATA)
			{
				// The (double) cast unboxes, so for this type value must arrive as a boxed double;
				// a boxed float or integer would throw InvalidCastException. The trimmed result
				// replaces value before the type tests below.
				value = ((VELICINAJEDNDESETINYDATA)velicina).UrezatCitac((double)value);
				zaokr = ((VELICINAJEDNDESETINYDATA)velicina).Desetiny;
			}
			// Runs after the check above, so if velicina matched both types, this Desetiny is the
			// one used.
			if (velicina is VELICINADESETINYDATA)
			{
				zaokr = ((VELICINADESETINYDATA)velicina).Desetiny;
			}

			if (value is float)
			{
				// Example: value 3.14159f with zaokr 2 rounds to 3.14 and prints as "F2", giving
				// "3.14".
				return Math.Round((float)value, zaokr).ToString("F" + zaokr.ToString());
			}
			else if (value is double)
			{
				return Math.Round((double)value, zaokr).ToString("F" + zaokr.ToString());
			}
			else if (value is uint)
			{
				return ((uint)value).ToString();
			}
			else if (value is ulong)
			{
				// Splits the 64-bit value into high and low 32-bit words, each as 8 hex digits.
				// Example: 0x0000000100000002 gives "00000001 00000002".
				return String.Format("{0:X8} {1:X8}", (ulong)value / 0x100000000UL, (ulong)value & 0xFFFFFFFFUL);
			}
			else
			{
				// A null value reaches this branch and throws NullReferenceException.
				return value.ToString();
			}
		}

		/// <summary>
		/// Returns an empty ActualStructure when treeStructure is null or the stream is empty.
		/// Otherwise it builds one node per displayable quantity with Value, ValueString, Status
		/// and, for some types, State or TimeStamp. ShortMark chooses between the quantity's own
		/// Oznaceni and its owner tree node's Mark as the label.
		/// </summary>
		public static ActualStructure CreateActualStructureFromStream(MemoryStream actualStream, TreeStructure treeStructure, bool ShortMark)
		{
			// br wraps actualStream, so setting actualStream.Position decides where each
			// GetValueFull(br) and br.ReadUInt32 call reads.
			BinaryReader br = new BinaryReader(actualStream);
			if (treeStructure == null || actualStream.Length == 0)
			{
				return new ActualStructure();
			}

			ActualStructure actualStructure = new ActualStructure();

			// The header must be parsed first: later offsets add actualInformation.Cas.Delka, and
			// status checks read actualInformation.OkamzityStatus.
			actualStructure.ActualInformation = new ACTUAL_INFORMATION(actualStream, (int)treeStructure.SystemData.AdrOkamStatusuZarizeniPuvodni, treeStructure.ConstParam);
			actualStructure.ActualInformation.DeserializeChybySystemZarizeni(treeStructure);

			// Clears the list so it holds only the nodes added by the loop below.
			actualStructure.Nodes.Clear();

			#region Vytvoření slovníku velicinNodes z hodnot do stránky PŘÍMÎ HODNOTY
			// j is normally i. With Umi_ELCOR3 it comes from the display-order table, so nodes are
			// added in that order. Example: if PolePoradiZobrazeni[0].Poradi is 5, the first node
			// comes from Odkazy[5].
			for (int i = 0; i < treeStructure.StrktParametru.ZpetneOdkazy.Odkazy.Length; i++)
			{
				int j = i;
				if (treeStructure.ConstParam.Umi_ELCOR3)
					j = treeStructure.StrktParametru.PoradiZobrazeni.PolePoradiZobrazeni[i].Poradi;

				// Scans every quantity for each back-reference entry and matches on Typ and Cislo.
				// A quantity is added only if it has an instant value and Bit_Zobrazovat is set.
				// Each matching pair adds a node, so duplicate entries give duplicate nodes.
				foreach (OBJEKTCISLODATA item in treeStructure.ListOfVeliciny())
				{
					if (item.Attrib.MajiOkamzitouHodnotu && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Typ == item.Typ && treeStructure.StrktParametru.ZpetneOdkazy.Odkazy[j].Cislo == item.Cislo)
						if (((VELICINADATA)item).Bit_Zobrazovat)
							actualStructure.Nodes.Add(new ActualNodeStructure()
							{
								Mark = ShortMark ? item.Oznaceni : item.OwnerTreeNodeStructure.Mark,
								Velicina = (VELICINADATA)item,
								SystemTag = treeStructure.SystemData
							});
				}
			}
			#endregion

			ACTUAL_INFORMATION actualInformation = actualStructure.ActualInformation;

			#region Zaplnění poznámky a stavu vychystaných velicin
			// Second pass over the nodes just built: it works out the status first, then reads and
			// formats the value.
			foreach (ActualNodeStructure item in actualStructure.Nodes)
			{
				// Device indices to test for faults: the node's own device plus up to three
				// devices of its data sources. Each starts at -1, and only the cases below that
				// have a source assign it.
				int rChybaMereni = -1;
				int pZarizeni = -1;
				int pPrepoctu = -1;
				int pMezilehly = -1;

				bool nemereno = false;
				bool chybaCteni = false;
				bool chybaMereni = false;

				// Types not listed here leave all four indices at -1 before the JeNemerenoChyba
				// calls.
				switch (item.Velicina.Typ)
				{
					case Enums.TYP.ANALOG:
					case Enums.TYP.BINSTAV:
					case Enums.TYP.CITAC:
					case Enums.TYP.PRUTOK:
					case Enums.TYP.OKNO:
					case Enums.TYP.ANALOGVYSTUP:
					case Enums.TYP.BINARVYSTUP:
					case Enums.TYP.IMPULSVYSTUP:
					case Enums.TYP.CITACDOUBLE:
					case Enums.TYP.BINARINT:
					case Enums.TYP.ANALOGINT:
					case Enums.TYP.CITACINT:
					case Enums.TYP.CHYBAZARIZENI:
					case Enums.TYP.SUMAALARMU:
					case Enums.TYP.SUMAVOLANI:
					case Enums.TYP.OKNOTARIF:
					case Enums.TYP.CITACTARIF:
					case Enums.TYP.CITACPREPTARIF:
					case Enums.TYP.CITACROZDIL:
					case Enums.TYP.CITACPREPROZDIL:
					case Enums.TYP.VYHREVNOST:
					case Enums.TYP.ENERGIE:
					case Enums.TYP.ENERGIENAHR:
					case Enums.TYP.CITACTARIFDOUBLE:
					case Enums.TYP.ANALOGSTAT:
					case Enums.TYP.CITACSTAT:
					case Enums.TYP.CITACPREPSTAT:
					case Enums.TYP.PRUTOKSTAT:
					case Enums.TYP.ANALOGTIMESTAT:
					case Enums.TYP.PRUTOKTIMESTAT:
					case Enums.TYP.CITACSTATDOUBLE:
					case Enums.TYP.HUSTOTA:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						break;
					case Enums.TYP.CITACNAHR:
					case Enums.TYP.CITACNAHRDOUBLE:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						pZarizeni = ((CITACNAHRDATA)item.Velicina).AdresaDatCitace.PoradiZarizeni;
						break;
					case Enums.TYP.CITACKOR:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						pZarizeni = ((CITACKORDATA)item.Velicina).AdresaDatCitace.PoradiZarizeni;
						break;
					case Enums.TYP.CITACPREP:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						pZarizeni = ((CITACPREPDATA)item.Velicina).AdresaDatCitace.PoradiZarizeni;
						pPrepoctu = ((CITACPREPDATA)item.Velicina).AdresaDatPrepoctu.PoradiZarizeni;
						break;
					case Enums.TYP.CITACPREPNAHR:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						// The counter's device is taken only when the source is a CITACPREPDATA;
						// otherwise only the node's own device is checked.
						if (((CITACPREPNAHRDATA)item.Velicina).AdresaDatCitace.TypCisloObjekt is CITACPREPDATA)
							pZarizeni = ((CITACPREPDATA)((CITACPREPNAHRDATA)item.Velicina).AdresaDatCitace.TypCisloObjekt).AdresaDatCitace.PoradiZarizeni;
						break;
					case Enums.TYP.PRUTOKPREP:
					case Enums.TYP.PRUTOKKOR:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						pZarizeni = ((PRUTOKPREPDATA)item.Velicina).AdresaDatPrutoku_CitacePrep.PoradiZarizeni;
						pPrepoctu = ((PRUTOKPREPDATA)item.Velicina).AdresaDatPrepoctu.PoradiZarizeni;
						break;
					case Enums.TYP.KOEFPREP:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						pZarizeni = ((KOEFPREPDATA)item.Velicina).AdresaDatTeploty.PoradiZarizeni;
						pPrepoctu = ((KOEFPREPDATA)item.Velicina).AdresaDatTlaku.PoradiZarizeni;
						break;
					case Enums.TYP.KOMPRES:
					case Enums.TYP.KOMPRES_Z:
					case Enums.TYP.KOMPRES_ZB:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						// Takes three devices from the KOEFPREPDATA source: its own, its
						// temperature source and its pressure source. Any other source leaves only
						// rChybaMereni set.
						if (((KOMPRESDATA)item.Velicina).AdresaDatPrepoctu.TypCisloObjekt is KOEFPREPDATA)
						{
							pZarizeni = ((KOEFPREPDATA)((KOMPRESDATA)item.Velicina).AdresaDatPrepoctu.TypCisloObjekt).PoradiZarizeni;
							pPrepoctu = ((KOEFPREPDATA)((KOMPRESDATA)item.Velicina).AdresaDatPrepoctu.TypCisloObjekt).AdresaDatTeploty.PoradiZarizeni;
							pMezilehly = ((KOEFPREPDATA)((KOMPRESDATA)item.Velicina).AdresaDatPrepoctu.TypCisloObjekt).AdresaDatTlaku.PoradiZarizeni;
						}
						break;
					case Enums.TYP.SETPOINT:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						{
							OBJEKTCISLODATA tmpTypCisloObjektNast = ((SETPOINTDATA)item.Velicina).AdresaDatVeliciny.TypCisloObjekt;
							// The null-conditional makes the switch value null when no source
							// object is set, so no case matches and only rChybaMereni is used.
							switch (tmpTypCisloObjektNast?.Typ)
							{
								case Enums.TYP.ANALOG:
								case Enums.TYP.PRUTOK:
								case Enums.TYP.ANALOGVYSTUP:
								case Enums.TYP.ANALOGINT:
									pZarizeni = ((VELICINADATA)tmpTypCisloObjektNast).PoradiZarizeni;
									break;
								case Enums.TYP.PRUTOKPREP:
								case Enums.TYP.PRUTOKKOR:
									pZarizeni = ((PRUTOKPREPDATA)tmpTypCisloObjektNast).PoradiZarizeni;
									pPrepoctu = ((PRUTOKPREPDATA)tmpTypCisloObjektNast).AdresaDatPrutoku_CitacePrep.PoradiZarizeni;
									pMezilehly = ((PRUTOKPREPDATA)tmpTypCisloObjektNast).AdresaDatPrepoctu.PoradiZarizeni;
									break;
								case Enums.TYP.KOEFPREP:
									pZarizeni = ((KOEFPREPDATA)tmpTypCisloObjektNast).PoradiZarizeni;
									pPrepoctu = ((KOEFPREPDATA)tmpTypCisloObjektNast).AdresaDatTeploty.PoradiZarizeni;
									pMezilehly = ((KOEFPREPDATA)tmpTypCisloObjektNast).AdresaDatTlaku.PoradiZarizeni;
									break;
								case Enums.TYP.TIMER:
									pZarizeni = ((TIMERDATA)tmpTypCisloObjektNast).PoradiZarizeni;
									OBJEKTCISLODATA tmpStav1 = ((TIMERDATA)tmpTypCisloObjektNast).AdresaBituCitani.TypCisloObjekt;
									OBJEKTCISLODATA tmpStav2 = ((TIMERDATA)tmpTypCisloObjektNast).AdresaBituNastaveni.TypCisloObjekt;
									if (tmpStav1 is VELICINADATA)
										pPrepoctu = ((VELICINADATA)tmpStav1).PoradiZarizeni;
									if (tmpStav2 is VELICINADATA)
										pMezilehly = ((VELICINADATA)tmpStav2).PoradiZarizeni;
									break;
							}
						}
						break;
					// TIMER checks the devices of its counting bit and setting bit, each only when
					// that source is a VELICINADATA.
					case Enums.TYP.TIMER:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						OBJEKTCISLODATA tmpStav1T = ((TIMERDATA)item.Velicina).AdresaBituCitani.TypCisloObjekt;
						OBJEKTCISLODATA tmpStav2T = ((TIMERDATA)item.Velicina).AdresaBituNastaveni.TypCisloObjekt;
						if (tmpStav1T is VELICINADATA)
							pZarizeni = ((VELICINADATA)tmpStav1T).PoradiZarizeni;
						if (tmpStav2T is VELICINADATA)
							pPrepoctu = ((VELICINADATA)tmpStav2T).PoradiZarizeni;
						break;

					case Enums.TYP.DIAGNOSTIKA:
						rChybaMereni = item.Velicina.PoradiZarizeni;
						OBJEKTCISLODATA tmpStavD1 = ((DIAGNOSTIKADATA)item.Velicina).AdresaDatVelicinyBin1.TypCisloObjekt;
						OBJEKTCISLODATA tmpStavD2 = ((DIAGNOSTIKADATA)item.Velicina).AdresaDatVelicinyBin2.TypCisloObjekt;
						if (tmpStavD1 is VELICINADATA)
							pZarizeni = ((VELICINADATA)tmpStavD1).PoradiZarizeni;
						if (tmpStavD2 is VELICINADATA)
							pPrepoctu = ((VELICINADATA)tmpStavD2).PoradiZarizeni;
						break;
				}

				// The same three flags go by ref to all four calls, so the results for the node's
				// own device and its sources are combined into one status.
				JeNemerenoChyba(ref nemereno, ref chybaMereni, ref chybaCteni, rChybaMereni, actualStream, treeStructure);
				JeNemerenoChyba(ref nemereno, ref chybaMereni, ref chybaCteni, pZarizeni, actualStream, treeStructure);
				JeNemerenoChyba(ref nemereno, ref chybaMereni, ref chybaCteni, pPrepoctu, actualStream, treeStructure);
				JeNemerenoChyba(ref nemereno, ref chybaMereni, ref chybaCteni, pMezilehly, actualStream, treeStructure);
				// Fixed precedence: not measured, then communication error, then measurement
				// error, then a disabled output. Type-specific code below may still overwrite
				// Status.
				if (nemereno)
				{
					item.Status = ResourceString.GetString("SNemereno"); // Nemereno
				}
				else if (chybaCteni)
				{
					item.Status = ResourceString.GetString("SChybaKomunikace"); // Chyba komunikace
				}
				else if (chybaMereni)
				{
					item.Status = ResourceString.GetString("SChyba"); // Chyba
				}
				else if ((item.Velicina.Typ == Enums.TYP.ANALOGVYSTUP && !item.Velicina.Bit_PovolitVystup) ||
							(item.Velicina.Typ == Enums.TYP.BINARVYSTUP && !item.Velicina.Bit_VystupPovolen) ||
							(item.Velicina.Typ == Enums.TYP.IMPULSVYSTUP && !item.Velicina.Bit_VystupPovolen))
				{
					item.Status = ResourceString.GetString("SZakazan"); // Zakázáno
				}
				else
				{
					item.Status = "";
				}

				// Default read position: the value area begins after the time block. Example:
				// Delka 6 and AdrOkam 20 give position 26.
				actualStream.Position = actualInformation.Cas.Delka + item.Velicina.AdrOkam;
				switch (item.Velicina.Typ)
				{
					case Enums.TYP.BINSTAV:
					case Enums.TYP.OKNO:
					case Enums.TYP.BINARVYSTUP:
					case Enums.TYP.BINARINT:
					case Enums.TYP.CHYBAZARIZENI:
					case Enums.TYP.SUMAALARMU:
					case Enums.TYP.SUMAVOLANI:

						// Binary values are packed eight per byte starting 6 bytes after
						// AdrOkamBinaruStatusuPuvodni. AdrOkam/8 selects the byte and AdrOkam%8
						// the bit. Example: base 100 and AdrOkam 13 read byte 107 with mask 0x20.
						actualStream.Position = treeStructure.SystemData.AdrOkamBinaruStatusuPuvodni + 6 + item.Velicina.AdrOkam / 8;
						if ((actualStream.ReadByte() & (1 << (item.Velicina.AdrOkam % 8))) != 0)
						{
							item.Value = true;
							item.ValueString = "1";
							item.State = ((VELICINABINDATA)item.Velicina).TextProLog1;
						}
						else
						{
							item.Value = false;
							item.ValueString = "0";
							item.State = ((VELICINABINDATA)item.Velicina).TextProLog0;
						}
						break;
					// Same bit layout as the binary types above, but State comes from the
					// SAktivni/SPasivni resource strings instead of the quantity's log texts.
					case Enums.TYP.SETPOINT:
						actualStream.Position = treeStructure.SystemData.AdrOkamBinaruStatusuPuvodni + 6 + item.Velicina.AdrOkam / 8;
						if ((actualStream.ReadByte() & (1 << (item.Velicina.AdrOkam % 8))) != 0)
						{
							item.Value = true;
							item.ValueString = "1";
							item.State = ResourceString.GetString("SAktivni");
						}
						else
						{
							item.Value = false;
							item.ValueString = "0";
							item.State = ResourceString.GetString("SPasivni");
						}

						break;
					case Enums.TYP.ANALOG:
					case Enums.TYP.ANALOGVYSTUP:
					case Enums.TYP.ANALOGINT:
						// BATERIE1, BATERIE2
						{
							// Natažení hodnot analogu
							item.Value = item.Velicina.GetValueFull(br);
							// rChybaMereni was set from PoradiZarizeni in the first switch for
							// these three types. The next line uses it as an index into the first
							// level of tree nodes to find the device attributes.
							item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);

							VLASTNOSTIZARIZENI zarizeni = treeStructure.Nodes[0].Nodes[rChybaMereni].Tag.AttribZarizeni;
							StatusWord stav = actualInformation.OkamzityStatus;

							// Only ANALOG gets the battery and sensor checks; ANALOGVYSTUP and
							// ANALOGINT keep the status from the first pass. Later matches
							// overwrite earlier ones. Example: St_BATMODEMLOW and
							// St_BATMODEMCOMMUN both set on the modem voltage input give SWarning,
							// then SChyba, and SChyba stays.
							if (item.Velicina.Typ == Enums.TYP.ANALOG)
							{
								if (stav.Stav("St_BATMODEMLOW") && zarizeni.NapetiBaterieModemu == item.Velicina.Vstup)
									item.Status = ResourceString.GetString("SWarning");
								if (stav.Stav("St_BATMODEMKAPAC") && zarizeni.KapacitaBaterieModemu == item.Velicina.Vstup)
									item.Status = ResourceString.GetString("SWarning");
								if (stav.Stav("St_BATMODEMCOMMUN") && (zarizeni.NapetiBaterieModemu == item.Velicina.Vstup || zarizeni.KapacitaBaterieModemu == item.Velicina.Vstup))
									item.Status = ResourceString.GetString("SChyba");
								if (stav.Stav("St_BATEEPROM") && (zarizeni.NapetiBaterie == item.Velicina.Vstup || zarizeni.KapacitaBaterie == item.Velicina.Vstup))
									item.Status = ResourceString.GetString("SChyba");
								if (stav.Stav("St_BATLOW") && zarizeni.NapetiBaterie == item.Velicina.Vstup)
									item.Status = ResourceString.GetString("SChyba");
								if (stav.Stav("St_BATCOUNT") && zarizeni.KapacitaBaterie == item.Velicina.Vstup)
									item.Status = ResourceString.GetString("SWarning");
								if (stav.Stav("St_CRCBAT") && (zarizeni.NapetiBaterie == item.Velicina.Vstup || zarizeni.KapacitaBaterie == item.Velicina.Vstup))
									item.Status = ResourceString.GetString("St_CRCBAT");
								if (stav.Stav("St_BATCOMMUNICATION") && (zarizeni.NapetiBaterie == item.Velicina.Vstup || zarizeni.KapacitaBaterie == item.Velicina.Vstup))
									item.Status = ResourceString.GetString("SChybaKomunikace");
								if (stav.Stav("St_ChybaBarSnimace") && zarizeni.BarTlak == item.Velicina.Vstup)
									item.Status = ResourceString.GetString("SChyba");

								// Threshold bits apply only to metrological quantities on CORTEX
								// or iVerzeSW 2 and up. Cislo 0 to 3 map to pressure 1,
								// temperature 1, pressure 2 and temperature 2. For one Cislo the
								// Failure test comes last, so it wins over the thresholds.
								if (treeStructure.ConstParam.UmiBytCORTEX || treeStructure.ConstParam.iVerzeSW >= 2)
									if (item.Velicina.Bit_VelicinaMetrolog)
									{
										if (stav.Stav("St_Temperature2Max") && (item.Velicina.Cislo == 3))
											item.Status = ResourceString.GetString("SMaxThreshold");
										if (stav.Stav("St_Temperature2Min") && (item.Velicina.Cislo == 3))
											item.Status = ResourceString.GetString("SMinThreshold");
										if (stav.Stav("St_Temperature2MaxLimit") && (item.Velicina.Cislo == 3))
											item.Status = ResourceString.GetString("SMaxLimit");
										if (stav.Stav("St_Temperature2MinLimit") && (item.Velicina.Cislo == 3))
											item.Status = ResourceString.GetString("SMinLimit");
										if (stav.Stav("St_Temperature2Failure") && (item.Velicina.Cislo == 3))
											item.Status = ResourceString.GetString("SFailure");

										if (stav.Stav("St_Pressure2Max") && (item.Velicina.Cislo == 2))
											item.Status = ResourceString.GetString("SMaxThreshold");
										if (stav.Stav("St_Pressure2Min") && (item.Velicina.Cislo == 2))
											item.Status = ResourceString.GetString("SMinThreshold");
										if (stav.Stav("St_Pressure2MaxLimit") && (item.Velicina.Cislo == 2))
											item.Status = ResourceString.GetString("SMaxLimit");
										if (stav.Stav("St_Pressure2MinLimit") && (item.Velicina.Cislo == 2))
											item.Status = ResourceString.GetString("SMinLimit");
										if (stav.Stav("St_Pressure2Failure") && (item.Velicina.Cislo == 2))
											item.Status = ResourceString.GetString("SFailure");
										if (stav.Stav("St_Temperature1Max") && (item.Velicina.Cislo == 1))
											item.Status = ResourceString.GetString("SMaxThreshold");
										if (stav.Stav("St_Temperature1Min") && (item.Velicina.Cislo == 1))
											item.Status = ResourceString.GetString("SMinThreshold");
										if (stav.Stav("St_Temperature1MaxLimit") && (item.Velicina.Cislo == 1))
											item.Status = ResourceString.GetString("SMaxLimit");
										if (stav.Stav("St_Temperature1MinLimit") && (item.Velicina.Cislo == 1))
											item.Status = ResourceString.GetString("SMinLimit");
										if (stav.Stav("St_Temperature1Failure") && (item.Velicina.Cislo == 1))
											item.Status = ResourceString.GetString("SFailure");
										if (stav.Stav("St_Pressure1Max") && (item.Velicina.Cislo == 0))
											item.Status = ResourceString.GetString("SMaxThreshold");
										if (stav.Stav("St_Pressure1Min") && (item.Velicina.Cislo == 0))
											item.Status = ResourceString.GetString("SMinThreshold");
										if (stav.Stav("St_Pressure1MaxLimit") && (item.Velicina.Cislo == 0))
											item.Status = ResourceString.GetString("SMaxLimit");
										if (stav.Stav("St_Pressure1MinLimit") && (item.Velicina.Cislo == 0))
											item.Status = ResourceString.GetString("SMinLimit");
										if (stav.Stav("St_Pressure1Failure") && (item.Velicina.Cislo == 0))
											item.Status = ResourceString.GetString("SFailure");
									}
							}
						}
						break;

					// Read and format only; Status stays as set by the first pass.
					case Enums.TYP.KOMPRES:
					case Enums.TYP.IMPULSVYSTUP:
					case Enums.TYP.ANALOGINTDOUBLE:
					case Enums.TYP.CITACROZDIL:
					case Enums.TYP.CITACPREPROZDIL:
					case Enums.TYP.KOMPRES_Z:
					case Enums.TYP.KOMPRES_ZB:
					case Enums.TYP.VYHREVNOST:
					case Enums.TYP.HUSTOTA:
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						break;

					case Enums.TYP.CITAC:
					case Enums.TYP.CITACPREP:
					case Enums.TYP.CITACNAHR:
					case Enums.TYP.CITACPREPNAHR:
					case Enums.TYP.CITACKOR:
					case Enums.TYP.CITACDOUBLE:
					case Enums.TYP.CITACNAHRDOUBLE:
					case Enums.TYP.CITACINT:
					case Enums.TYP.CITACTARIF:
					case Enums.TYP.CITACPREPTARIF:
					case Enums.TYP.ENERGIE:
					case Enums.TYP.ENERGIENAHR:
					case Enums.TYP.CITACTARIFDOUBLE:
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);

						// pro CitacDATA a CitacDoubleDATA
						
						if ((treeStructure.ConstParam.iVerzeSW >= 4 || treeStructure.ConstParam.UmiBytCORTEX) && ((item.Velicina.Typ == Enums.TYP.CITAC || item.Velicina.Typ == Enums.TYP.CITACDOUBLE) && ((CITACDATA)item.Velicina).TypEncoderu != 0))
						{
							// Encoder errors count only for CITAC or CITACDOUBLE with a nonzero
							// TypEncoderu on iVerzeSW 4 and up or CORTEX. Find can return null,
							// hence the check. The status shows the bit's NazevLng text.
							INFORMACEBITUSTATUSU stSt = actualInformation.OkamzityStatus.Find("St_ENCODERERR");
							if (stSt != null && stSt.Stav)
							{
								item.Status = stSt.NazevLng;
							}
						}

						if ((treeStructure.ConstParam.iVerzeSW >= 2 || treeStructure.ConstParam.UmiBytCORTEX) && ((item.Velicina.Typ == Enums.TYP.CITAC || item.Velicina.Typ == Enums.TYP.CITACDOUBLE) && item.Velicina.Bit_VelicinaMetrolog))
						{
							// Checked after the encoder test, so when both bits are set the tamper
							// text replaces the encoder text. Cislo 1 pairs with St_TAMPER2 and
							// Cislo 0 with St_TAMPER1.
							INFORMACEBITUSTATUSU stSt = actualInformation.OkamzityStatus.Find("St_TAMPER2");
							if (stSt != null && stSt.Stav && (item.Velicina.Cislo == 1))
							{
								item.Status = stSt.NazevLng;
							}
							stSt = actualInformation.OkamzityStatus.Find("St_TAMPER1");
							if (stSt != null && stSt.Stav && (item.Velicina.Cislo == 0))
							{
								item.Status = stSt.NazevLng;
							}
						}
						break;

					case Enums.TYP.ANALOGTIMESTAT:
					case Enums.TYP.PRUTOKTIMESTAT:
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						// The timestamp follows the value as a UInt32 count of seconds since
						// 2000-01-01. TimeSpan ticks are 100 ns, hence the factor 10,000,000, and
						// casting to long first keeps the product from overflowing. Example: 86400
						// gives 2000-01-02 00:00:00.
						item.TimeStamp = new DATETIMEFabric(new DateTime(2000, 1, 1) + new TimeSpan((long)br.ReadUInt32() * 10000000L));
						item.TimeStampString = item.TimeStamp.ToString("");
						break;
					case Enums.TYP.CITACSTAT:
					case Enums.TYP.CITACPREPSTAT:
					case Enums.TYP.CITACSTATDOUBLE:
						// Here the timestamp is read before the value, so StatDateTime has to
						// consume its bytes from br first. It uses the header time and the monthly
						// or daily archive type. A null result shows "----" and stores
						// DateTime.MinValue.
						DateTime? casOld = ((CITACSTATDATA)item.Velicina).StatDateTime(br, actualInformation.Cas.GetDateTime(), ((CITACSTATDATA)item.Velicina).Bit_ArchivMesicni ? Enums.ARCHIVETYPE.mesicni : Enums.ARCHIVETYPE.denni);
						item.TimeStamp = new DATETIMEFabric(casOld ?? DateTime.MinValue);
						item.TimeStampString = casOld == null ? "----" : item.TimeStamp.ToString("");
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						break;

					case Enums.TYP.PRUTOK:
					case Enums.TYP.PRUTOKPREP:
					case Enums.TYP.PRUTOKKOR:
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						// PRUTOK and PRUTOKPREP get the flow thresholds from iVerzeSW 2 on, while
						// PRUTOKKOR gets them only on CORTEX. The second-flow bits are tested only
						// with Umi_ELCOR3.
						if ((new Enums.TYP[] { Enums.TYP.PRUTOK, Enums.TYP.PRUTOKPREP }.Contains(item.Velicina.Typ) && treeStructure.ConstParam.iVerzeSW >= 2) || treeStructure.ConstParam.UmiBytCORTEX)
						{
							if (treeStructure.ConstParam.Umi_ELCOR3)
							{
								if (actualInformation.OkamzityStatus.Stav("St_Flow2Max") && (item.Velicina.Cislo == 1))
									item.Status = ResourceString.GetString("SMaxThreshold");
								if (actualInformation.OkamzityStatus.Stav("St_Flow2Min") && (item.Velicina.Cislo == 1))
									item.Status = ResourceString.GetString("SMinThreshold");
							}
							if (actualInformation.OkamzityStatus.Stav("St_Flow1Max") && (item.Velicina.Cislo == 0))
								item.Status = ResourceString.GetString("SMaxThreshold");
							if (actualInformation.OkamzityStatus.Stav("St_Flow1Min") && (item.Velicina.Cislo == 0))
								item.Status = ResourceString.GetString("SMinThreshold");
						}
						break;

					case Enums.TYP.KOEFPREP:
						item.Value = item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						// Either status bit marks every KOEFPREP node as an error, whatever its
						// Cislo.
						if (actualInformation.OkamzityStatus.Stav("St_TABLE") || actualInformation.OkamzityStatus.Stav("St_COMPRES"))
						{
							item.Status = ResourceString.GetString("SChyba");
						}
							break;

					case Enums.TYP.TIMER:
						// The conversion to uint sends the value down ViewRound's uint branch, so
						// it prints as a plain integer.
						item.Value = Convert.ToUInt32(item.Velicina.GetValueFull(br));
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						break;

					case Enums.TYP.DIAGNOSTIKA:
						// Overwrites the status from the first pass: SOK by default, SWarning if
						// any warnings, and SChyba if any errors, which wins because it is checked
						// last.
						item.Value = ((DIAGNOSTIKADATA)item.Velicina).GetValueRaw(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);

						// Načtení a zobrazení stavu diagnostického bloku
						item.Status = ResourceString.GetString("SOK");
						
						if (actualInformation.OkamzityStatus.warnings.Count > 0)
							item.Status = ResourceString.GetString("SWarning");
						
						if (actualInformation.OkamzityStatus.errors.Count > 0)
							item.Status = ResourceString.GetString("SChyba");
						break;

					case Enums.TYP.OKNOTARIF:
						// A byte matches none of ViewRound's numeric branches, so it prints
						// through ToString.
						item.Value = (byte)item.Velicina.GetValueFull(br);
						item.ValueString = PARAM.ViewRound(item.Value, item.Velicina);
						break;

					// These types read nothing, so Value and ValueString keep whatever
					// ActualNodeStructure starts with. ANALOGSTAT and PRUTOKSTAT still received a
					// status in the first pass.
					case Enums.TYP.TLAKELGAS:
						break;
					case Enums.TYP.TEPLOTAELGAS:
						break;
					case Enums.TYP.AI7:
						break;
					case Enums.TYP.DIO8:
						break;
					case Enums.TYP.AO2:
						break;
					case Enums.TYP.UPS:
						break;
					case Enums.TYP.CTECKAVSTUPU:
						break;
					case Enums.TYP.DISPLAY:
						break;
					case Enums.TYP.ROVNICE:
						break;
					case Enums.TYP.KONTROLAVSTUPU:
						break;
					case Enums.TYP.KODVSTUPU:
						break;
					case Enums.TYP.RYCHLYARCHIV:
						break;
					case Enums.TYP.ANALOGSTAT:
						break;
					case Enums.TYP.PRUTOKSTAT:
						break;
				}
			}
			#endregion

			return actualStructure;
        }

		/// <summary>
		/// Win32 MessageBox; uType carries the standard button and icon flags.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
		public static extern int MsgBox(IntPtr hWnd, String lpText, String lpCaption, UInt32 uType);

		/// <summary>
		/// PeekMessage, TranslateMessage and DispatchMessage make up the usual Win32 pump: fetch a
		/// message, turn key messages into character messages, then send it to the window
		/// procedure. PARAM.NativeMessage has to match the Win32 MSG layout because it is passed by
		/// ref.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "PeekMessage")]
		public static extern bool PeekMessage(ref PARAM.NativeMessage lpMsg, IntPtr handle, UInt32 mMsgFilterInMain, UInt32 mMsgFilterMax, UInt32 mRemoveMsg);

		[DllImport("user32.dll", EntryPoint = "TranslateMessage")]
		public static extern void TranslateMessage(ref PARAM.NativeMessage lpMsg);

		[DllImport("user32.dll", EntryPoint = "DispatchMessage")]
		public static extern void DispatchMessage(ref PARAM.NativeMessage lpMsg);

		/// <summary>
		/// Linear search that returns the first node matching typ and cislo whose quantity has an
		/// instant value, or null if none does. The foreach casts each element, so an element that
		/// is not an ActualNodeStructure throws InvalidCastException.
		/// </summary>
		public static ActualNodeStructure GetActualNodeStructure(IList treeNodesStructure, Enums.TYP typ, byte cislo)
		{
			foreach (ActualNodeStructure item in treeNodesStructure)
			{
				if (item.Velicina.Typ == typ && item.Velicina.Cislo == cislo)
					if (item.Velicina.Attrib.MajiOkamzitouHodnotu)
						return item;
			}
			return null;
		}
	}
}
