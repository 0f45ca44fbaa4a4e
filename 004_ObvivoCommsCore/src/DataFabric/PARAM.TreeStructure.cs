/*
 * Two passes rebuild derived state from the device tree, reading the direct children of the first
 * root node as devices and their descendants as quantities. RebuildParoveCitace clears modem
 * settings on COM1 and COM2 for some devices and re-checks the paired counter of each flow
 * quantity. It then refreshes the static master-port flags on SystemData. RebuildZarizeniBit first
 * clears per-device flags, then sets Bit_JsouVMSP, Bit_JsouVToshibe and Bit_JeVystup from each
 * quantity's type and Vstup index, and trims names. Both methods write shared static fields on
 * SystemData.
 */
using System;
namespace Obvivo.Comms.Core.DataFabric;

public partial class PARAM
{
	public partial class TreeStructure
	{
		/// <summary>
		/// Re-runs the paired-counter check for flow quantities and, when SystemData.Umi_ELCOR3 is
		/// set, resets the modem and master-port settings on SystemData.
		/// </summary>
		public void RebuildParoveCitace()
		{
			// With no root node there is nothing to walk, and the Nodes[0] lookup below would
			// fail.
			if (Nodes.Count == 0)
			{
				return;
			}
			// Only the direct children of the first root are visited here; the deeper items of
			// each device are reached through ListOfAll.
			foreach (TreeNodeStructure node in Nodes[0].Nodes)
			{
				// Applies only to communicating devices without HardwarePristroje; their Tag is
				// read through a cast to ZARIZENIDATA.
				if (SystemData.Umi_ELCOR3 && node.Tag.Attrib.KomunikujiciZarizeni && !node.Tag.Attrib.HardwarePristroje)
				{
					// The COM1 and COM2 checks are separate, so a device on COM1 sets Bit_1_Modem
					// to Zadny and one on COM2 sets Bit_2_Modem to Zadny.
					if (((ZARIZENIDATA)(object)node.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM1)
					{
						SystemData.Bit_1_Modem = Enums.BitControl_Modem.Zadny;
					}
					if (((ZARIZENIDATA)(object)node.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM2)
					{
						SystemData.Bit_2_Modem = Enums.BitControl_Modem.Zadny;
					}
				}
				foreach (OBJEKTDATA item in node.ListOfAll(null))
				{
					// Flow items below an ENCODER_HF device are skipped; every other PRUTOK item
					// is passed, with true, to the paired-counter check.
					if (node.Tag.Typ != Enums.TYP.ENCODER_HF && item.Typ == Enums.TYP.PRUTOK)
					{
						ExistujeParovyCitacKorCitacPrutok((VELICINADATA)(object)item, true);
					}
				}
			}
			// Runs after the loop, so the master-port flags are read from JeZarizeniNaCOM1 and
			// JeZarizeniNaCOM2 once every modem reset is done.
			if (SystemData.Umi_ELCOR3)
			{
				SystemData.Bit_1_MasterPort = JeZarizeniNaCOM1;
				SystemData.Bit_2_MasterPort = JeZarizeniNaCOM2;
			}
		}

		/// <summary>
		/// Clears per-device flags, then sets each device's hardware flags from the type and Vstup
		/// of its quantities. The flags below are only ever set to true, so one matching quantity
		/// is enough to leave a flag on for the whole device.
		/// </summary>
		public void RebuildZarizeniBit()
		{
			foreach (TreeNodeStructure node in Nodes[0].Nodes)
			{
				if (node.Tag.Attrib.KomunikujiciZarizeni)
				{
					// For devices with Umi_ELCOR3, the alarm, call and archive bits are cleared;
					// Bit_Nemerit is also cleared except on HWLITEELCOR3.
					if (((ZARIZENIDATA)(object)node.Tag).Umi_ELCOR3)
					{
						if (node.Tag.Typ != Enums.TYP.HWLITEELCOR3)
						{
							((ZARIZENIDATA)(object)node.Tag).Bit_Nemerit = false;
						}
						((ZARIZENIDATA)(object)node.Tag).Bit_Alarm = false;
						((ZARIZENIDATA)(object)node.Tag).Bit_Volat = false;
						((ZARIZENIDATA)(object)node.Tag).Bit_DatovyArchiv = false;
						((ZARIZENIDATA)(object)node.Tag).Bit_BinarniArchiv = false;
					}
					// Zeroes JeVystup on HWELCOR2DATA devices that declare at least one analog,
					// binary or impulse output, except AO2, ENCODER_HF and AI_ELCOR3. The type
					// test comes before AttribZarizeni is read.
					if (node.Tag.Typ != Enums.TYP.AO2 && node.Tag.Typ != Enums.TYP.ENCODER_HF && node.Tag.Typ != Enums.TYP.AI_ELCOR3 && (object)node.Tag is HWELCOR2DATA && (node.Tag.AttribZarizeni.PocetAnalVystup > 0 || node.Tag.AttribZarizeni.PocetBinVystup > 0 || node.Tag.AttribZarizeni.PocetImpVystup > 0))
					{
						HWELCOR2DATA hw = (HWELCOR2DATA)(object)node.Tag;
						hw.JeVystup = 0;
					}
				}
				// The predicate keeps only VELICINADATA objects, so the loop variable's type
				// matches every item.
				foreach (VELICINADATA item in node.ListOfAll((OBJEKTDATA o) => (object)o is VELICINADATA))
				{
					switch (item.Typ)
					{
					case Enums.TYP.ANALOG:
					case Enums.TYP.ANALOGVYSTUP:
					case Enums.TYP.ANALOGINT:
					case Enums.TYP.ANALOGINTDOUBLE:
						// The inner switch only handles ANALOG and ANALOGVYSTUP, so ANALOGINT and
						// ANALOGINTDOUBLE reach only the HWOPTION check after it.
						switch (item.Typ)
						{
						case Enums.TYP.ANALOG:
							// Vstup selects the flag by device type. For HWMELCOR2, Vstup 1 or 5
							// gives Bit_JsouVMSP, 2 gives Bit_JsouVToshibe, and 7 gives neither.
							// For HWMAXELCOR2, 7 and 8 also give Bit_JsouVToshibe.
							if ((node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2) && item.Vstup == 0)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							if ((node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2) && (item.Vstup == 1 || item.Vstup == 2 || item.Vstup == 3))
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							// This block and the next two cast to HWMELCOR2DATA, unlike the
							// HWELCOR2DATA casts used elsewhere.
							if ((node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR) && (item.Vstup < 2 || item.Vstup == 5))
							{
								((HWMELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							if (node.Tag.Typ == Enums.TYP.HWMELCOR2 && (item.Vstup == 2 || item.Vstup == 3 || item.Vstup == 4 || item.Vstup == 6))
							{
								((HWMELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							if ((node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR) && (item.Vstup == 2 || item.Vstup == 3 || item.Vstup == 4 || item.Vstup == 6 || item.Vstup == 7 || item.Vstup == 8))
							{
								((HWMELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 && item.Vstup == 0)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							// HWDATCOMAMR2 maps Vstup 0 to Bit_JsouVMSP and 1 to 3 to
							// Bit_JsouVToshibe, while HWDATCOMAMR3 maps 0 to 2 to Bit_JsouVMSP and
							// 3 to Bit_JsouVToshibe.
							if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 && item.Vstup >= 1 && item.Vstup <= 3)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR3 && item.Vstup >= 0 && item.Vstup <= 2)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR3 && item.Vstup == 3)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							if ((node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2) && item.Vstup < 4)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							break;
						case Enums.TYP.ANALOGVYSTUP:
							if (node.Tag.Typ == Enums.TYP.DIO8 || node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR || node.Tag.Typ == Enums.TYP.HWPICOELCOR || node.Tag.Typ == Enums.TYP.HWPICODATCOM || node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2 || node.Tag.Typ == Enums.TYP.HWDATCOM2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
							}
							// HWDATCOMK4 is the one type whose analog output sets Bit_JsouVToshibe
							// rather than Bit_JsouVMSP.
							if (node.Tag.Typ == Enums.TYP.HWDATCOMK4)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
								((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
							}
							// The ELCOR3 hardware types, AO_ELCOR3 and SRM, get only the output
							// bit from an analog output, with neither location flag.
							if (node.Tag.Typ == Enums.TYP.HWMELCOR3 || node.Tag.Typ == Enums.TYP.HWLITEELCOR3 || node.Tag.Typ == Enums.TYP.HWNANOELCOR3 || node.Tag.Typ == Enums.TYP.HWPICOELCOR3 || node.Tag.Typ == Enums.TYP.HWULTRAPICOELCOR3 || node.Tag.Typ == Enums.TYP.AO_ELCOR3 || node.Tag.Typ == Enums.TYP.SRM)
							{
								((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
							}
							break;
						}
						// HWOPTIONMELCOR2 and HWOPTION2 get Bit_JeVystup from any item in the
						// analog family, inputs included.
						if (node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
						}
						break;
					case Enums.TYP.BINSTAV:
					case Enums.TYP.OKNO:
					case Enums.TYP.BINARVYSTUP:
					case Enums.TYP.BINARINT:
					case Enums.TYP.CHYBAZARIZENI:
					case Enums.TYP.SUMAALARMU:
					case Enums.TYP.SUMAVOLANI:
						// Binary family: for HWELCOR2 and HWDATCOM2, Vstup 0 to 7 gives
						// Bit_JsouVMSP, 8 gives Bit_JsouVToshibe, and 9 or more gives neither.
						if ((node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2) && item.Vstup < 8)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if ((node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2) && item.Vstup == 8)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						// The tests overlap. For HWMAXELCOR2, Vstup 0 sets both flags (here and in
						// the next test), 1 sets only Bit_JsouVMSP, and 2 sets both again.
						if ((node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR) && item.Vstup < 4)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if ((node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2) && item.Vstup == 0)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWMAXELCOR2 && item.Vstup == 1)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWMAXELCOR2 && item.Vstup == 2)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMK4)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						// Within the binary family, only BINARVYSTUP items mark the device as
						// having an output.
						if (item.Typ == Enums.TYP.BINARVYSTUP && (node.Tag.Typ == Enums.TYP.DIO8 || node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR || node.Tag.Typ == Enums.TYP.HWPICOELCOR || node.Tag.Typ == Enums.TYP.HWPICODATCOM || node.Tag.Typ == Enums.TYP.SRM || node.Tag.Typ == Enums.TYP.HWMELCOR3 || node.Tag.Typ == Enums.TYP.HWLITEELCOR3 || node.Tag.Typ == Enums.TYP.HWNANOELCOR3 || node.Tag.Typ == Enums.TYP.HWPICOELCOR3 || node.Tag.Typ == Enums.TYP.HWULTRAPICOELCOR3 || node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2 || node.Tag.Typ == Enums.TYP.HWDATCOM2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3 || node.Tag.Typ == Enums.TYP.HWDATCOMK4))
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
						}
						break;
					case Enums.TYP.CITAC:
					case Enums.TYP.PRUTOK:
					case Enums.TYP.IMPULSVYSTUP:
						// Counter family: on HWELCOR2, HWMELCOR2, HWMAXELCOR2 and HWDATCOM2 only
						// Vstup below 8 counts, while the option, AMR and HWNANOELCOR types get
						// Bit_JsouVMSP for any Vstup.
						if (item.Vstup < 8 && (node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2))
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMK4)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3 || node.Tag.Typ == Enums.TYP.HWNANOELCOR)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						// Only IMPULSVYSTUP items mark an output; plain counters and flows do not.
						if (item.Typ == Enums.TYP.IMPULSVYSTUP && (node.Tag.Typ == Enums.TYP.DIO8 || node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWNANOELCOR || node.Tag.Typ == Enums.TYP.HWPICOELCOR || node.Tag.Typ == Enums.TYP.HWPICODATCOM || node.Tag.Typ == Enums.TYP.SRM || node.Tag.Typ == Enums.TYP.HWMELCOR3 || node.Tag.Typ == Enums.TYP.HWLITEELCOR3 || node.Tag.Typ == Enums.TYP.HWNANOELCOR3 || node.Tag.Typ == Enums.TYP.HWPICOELCOR3 || node.Tag.Typ == Enums.TYP.HWULTRAPICOELCOR3 || node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2 || node.Tag.Typ == Enums.TYP.HWDATCOM2 || node.Tag.Typ == Enums.TYP.HWDATCOMK4 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3))
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JeVystup = true;
						}
						break;
					case Enums.TYP.CITACDOUBLE:
						// Vstup is read through a cast to CITACDATA here; the other checks mirror
						// the CITAC case without any output bit.
						if ((node.Tag.Typ == Enums.TYP.HWELCOR2 || node.Tag.Typ == Enums.TYP.HWMELCOR2 || node.Tag.Typ == Enums.TYP.HWMAXELCOR2 || node.Tag.Typ == Enums.TYP.HWDATCOM2) && ((CITACDATA)(object)item).Vstup < 8)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWOPTIONMELCOR2 || node.Tag.Typ == Enums.TYP.HWOPTION2)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMK4)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVToshibe = true;
						}
						if (node.Tag.Typ == Enums.TYP.HWDATCOMAMR2 || node.Tag.Typ == Enums.TYP.HWDATCOMAMR3 || node.Tag.Typ == Enums.TYP.HWNANOELCOR)
						{
							((HWELCOR2DATA)(object)node.Tag).Bit_JsouVMSP = true;
						}
						break;
					}
					// Names are trimmed for items that carry a value, and for ROVNICE items,
					// unless the name is still the default.
					if (!item.Attrib.VelicinyBezHodnoty || item.Typ == Enums.TYP.ROVNICE)
					{
						if (!item.NazevJeDefault)
						{
							item.Nazev = item.Nazev.Trim();
						}
					}
				}
			}
			// Skips the reset under the AGA8-92DC or GOST 30319.3 conversion, or when energy or
			// calorific value is computed; in every other case PodminkyProSpalneTeplo drops to 0.
			if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3 || JePocitanaEnergie || JePocitanaVyhrevnost)
			{
				return;
			}
			SystemData.PodminkyProSpalneTeplo = 0;
		}
	}
}
