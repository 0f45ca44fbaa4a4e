/*
 * Builds the module parameter objects from the device tree. For each device that ListOfZarizeni
 * returns with a non-null ModulInfo, RebuildModule clears the module's channels and applies
 * settings chosen by the device type. It then walks the device's quantity nodes and writes bits,
 * channel records and encoder settings chosen by the pair of quantity type and device type. Most
 * flags are OR-ed into bytes at the quantity's hardware input number (VstupHW), so results build
 * up over all quantities of one device, and the order of quantities can decide which value a
 * shared field keeps. For several device types ZjistiObsazeniVstupu is called before the quantity
 * loop, which later reads Obsazeni.VstupuCITAC and VstupuCITACKOR. A final step for ENCODER_NAMUR3
 * can raise the measuring period and write it back into the tree.
 */
using System;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
	/// <summary>
	/// Hierarchicka informace o parametrizaci zarizeni ve forme, vhodne pro snadne ovladani v GUI
	/// </summary>
	public partial class PARAM
	{
		/// <summary>
		/// Prestavi breviar parametrizace z hierarchicke formy do dat pro prenos do pristroje
		/// </summary>
		public partial class TreeStructure
		{
			//****************************************************************************************
			/// <summary>
			/// Prestavba hierarchicke stromove datove struktury breviare do fyzicke podoby na flash pameti pristroje
			/// </summary>
			public void RebuildModule()
			{
				// Devices are processed one at a time, in the order ListOfZarizeni yields them.
				// All writes in one pass go to that device's ModulInfo, except the tree updates at
				// the end for ENCODER_NAMUR3.
				foreach (ZARIZENIDATA Zarizeni in this.ListOfZarizeni())
				{
					EntityModul Modul = Zarizeni.ModulInfo;
					// VlastnostiZarizeni supplies the input counts and the ImpVystupOd offset that
					// bound several of the bit and slot writes below.
					VLASTNOSTIZARIZENI VlastnostiZarizeni = Zarizeni.AttribZarizeni;
					// True only when the device is both instrument hardware and communicating.
					// Later branches then treat such a device like a DIO8 when setting DIKonfig,
					// Direction and the other PARAMZarizeni bytes.
					bool BitKomunikujiciHardware = Zarizeni.Attrib.HardwarePristroje && Zarizeni.Attrib.KomunikujiciZarizeni;

					// A device without a module object is skipped entirely, so neither the type
					// switch nor the quantity loop runs for it.
					if (Modul == null)
						continue;

					// Channels are cleared before any per-type or per-quantity write. Many later
					// writes OR bits into existing bytes, so they build on whatever state the
					// module holds after this call.
					Modul.ClearKanaly();

					// Per-device settings that do not depend on the quantities. Each cast assumes
					// the module object matches the device type; a mismatch throws
					// InvalidCastException.
					switch (Zarizeni.Typ)
					{
						// DIO8 only gets a fixed PeriodaProbouzeni of 0xFF here; its per-input
						// bytes are filled by the quantity loop.
						case Enums.TYP.DIO8:
							((PARAMZarizeni)Modul).PeriodaProbouzeni = 0xFF;
							break;

						// For these types the low four bits of DIKonfig are preset first; a
						// BINSTAV quantity on input 0 to 3 later clears its own bit again. The
						// wake-up period comes from the system-wide minimum in SystemData, the
						// measuring period from this device's own minimum.
						case Enums.TYP.HWELCOR2:
						case Enums.TYP.HWDATCOM2:
						case Enums.TYP.HWDATCOMAMR2:
						case Enums.TYP.HWMELCOR2:
						case Enums.TYP.HWOPTIONMELCOR2:
						case Enums.TYP.HWDATCOMAMR3:
						case Enums.TYP.HWMAXELCOR2:
						case Enums.TYP.HWNANOELCOR:
						case Enums.TYP.HWOPTION2:
						case Enums.TYP.ENCODER_NAMUR:
							((PARAMZarizeni)Modul).DIKonfig |= 0x0f;
							((PARAMZarizeni)Modul).PeriodaProbouzeniSekund = SystemData.NejmensiPeriodaSekund;
							((PARAMZarizeni)Modul).PeriodaMereniSekund = Zarizeni.NejmensiPeriodaSekund;
							// Only HWDATCOMAMR3 with ConstParam.SitoveNapajeniAMR3 set gets bit 0
							// of PracovniRezim, and its module must be a PARAMDATCOMAMR2 for the
							// cast.
							if (Zarizeni.Typ == Enums.TYP.HWDATCOMAMR3 && ConstParam.SitoveNapajeniAMR3)
							{
								((PARAMDATCOMAMR2)Modul).PracovniRezim |= 1;
							}
							break;

						// ENCODER_SCR takes its measuring period from the device's own minimum. It
						// does not call ZjistiObsazeniVstupu, and the quantity loop never reads
						// Obsazeni for this type.
						case Enums.TYP.ENCODER_SCR:
							((PARAMSCR)Modul).PeriodaMereniSCRSekund = Zarizeni.NejmensiPeriodaSekund;
							break;

						// ZjistiObsazeniVstupu runs before the quantity loop, which for this type
						// reads Obsazeni.VstupuCITAC and VstupuCITACKOR. The measuring period is
						// the value before any raise at the end of this method.
						case Enums.TYP.ENCODER_NAMUR3:
							ZjistiObsazeniVstupu(Zarizeni);
							((PARAMSCRNAMUR3)Modul).PeriodaMereniSCR = Zarizeni.NejmensiPeriodaSekund;
							((PARAMSCRNAMUR3)Modul).DobaSyncronizaceSCR = 1;
							break;

						// DobaSyncronizaceSCRSekund follows the asynchronous-message bit: 30 when
						// it is set, 5 otherwise.
						case Enums.TYP.ENCODER_SCR3:
							ZjistiObsazeniVstupu(Zarizeni);
							((PARAMSCRNAMUR3)Modul).PeriodaMereniSCR = Zarizeni.NejmensiPeriodaSekund;
							((PARAMSCRNAMUR3)Modul).SCR_Asynchr_MSG = Zarizeni.Bit_Asynchr_MSG;
							((PARAMSCRNAMUR3)Modul).SCR_KorekceVm = Zarizeni.Bit_KorekceVm;
							((PARAMSCRNAMUR3)Modul).DobaSyncronizaceSCRSekund = Zarizeni.Bit_Asynchr_MSG ? (ushort)30 : (ushort)5;
							break;

						// These types only need ZjistiObsazeniVstupu before the quantity loop;
						// their module fields are set per quantity below.
						case Enums.TYP.INDEXER:
						case Enums.TYP.EXT1:
						case Enums.TYP.AI_ELCOR3:
						case Enums.TYP.AO_ELCOR3:
						case Enums.TYP.SRM:
						case Enums.TYP.TMR:
							ZjistiObsazeniVstupu(Zarizeni);
							break;

						// AI7A and AI7 get no device-level settings; their channels are set in the
						// ANALOG case of the quantity loop.
						case Enums.TYP.AI7A:
							break;

						case Enums.TYP.AI7:
							break;

					}

					// Walks every VELICINADATA node that ListOfAll returns from the device's
					// OwnerTreeNodeStructure. Each quantity is dispatched on its own type and then
					// on the device type, and its VstupHW selects the bit or array slot written.
					foreach (VELICINADATA Velicina in Zarizeni.OwnerTreeNodeStructure.ListOfAll(t => t is VELICINADATA).Cast<VELICINADATA>())
					{
						switch (Velicina.Typ)
						{
							// The blocks in this case are independent if-statements, so a device
							// type that matches several of them gets every matching write.
							case Enums.TYP.ANALOG:
								// For AI7 and AI7A the ParamAI slot at VstupHW gets the low four
								// bits of TypKanalu (0x23 gives 3), a gain of 1 and an offset of
								// 0, and it is flagged in JeMeren.
								if (Enums.In(Zarizeni.Typ, Enums.TYP.AI7, Enums.TYP.AI7A))
								{
									((PARAMAI7)Modul).ParamAI[(int)Velicina.VstupHW].TypKanalu = (ushort)(((ANALOGDATA)Velicina).TypKanalu & 0x0f);
									((PARAMAI7)Modul).ParamAI[(int)Velicina.VstupHW].KorekceZesileni = 1;
									((PARAMAI7)Modul).ParamAI[(int)Velicina.VstupHW].KorekceOfset = 0;
									((PARAMAI7)Modul).JeMeren[(int)Velicina.VstupHW] = true;
								}

								// Inputs 0 and 1 use every other bit of AnalogKonfig: input 0 sets
								// 1<<0 = 0x01 and input 1 sets 1<<2 = 0x04. Other inputs are
								// ignored by this block.
								if (Enums.In(Zarizeni.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2))
								{
									if (Velicina.VstupHW == 0 || Velicina.VstupHW == 1)
									{
										((PARAMZarizeni)Modul).AnalogKonfig |= (byte)(1 << (Velicina.VstupHW * 2));
									}
								}

								// For the two OPTION types, inputs 2 and 3 map to bit VstupHW+1:
								// input 2 sets 0x08 and input 3 sets 0x10.
								if (Enums.In(Zarizeni.Typ, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2))
								{
									if (Velicina.VstupHW == 2 || Velicina.VstupHW == 3)
									{
										((PARAMZarizeni)Modul).AnalogKonfig |= (byte)(1 << (Velicina.VstupHW + 1));
									}
								}

								// Input 5 on these three types sets bit 5 (0x20) of AnalogKonfig.
								if (Enums.In(Zarizeni.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR) && Velicina.VstupHW == 5)
								{
									((PARAMZarizeni)Modul).AnalogKonfig |= (byte)(1 << Velicina.VstupHW);
								}

								//------------------------- analogove vstupy nadstavbove EXT desky 
								if (Enums.In(Zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
								{
									((PARAM_EXT1)Modul).Kanal_AI[(int)Velicina.VstupHW].TypVstupu = 1;
								}
								break;


							// For analog outputs on DIO8 or communicating hardware, the Direction
							// bit needs Bit_VystupPovolen2, while the ProudVystup bit is set for
							// every such output.
							case Enums.TYP.ANALOGVYSTUP:
								if (Zarizeni.Typ == Enums.TYP.DIO8 || BitKomunikujiciHardware)
								{
									if (((ANALOGDATA)Velicina).Bit_VystupPovolen2)
									{
										((PARAMZarizeni)Modul).Direction |= (byte)(1 << Velicina.VstupHW);
									}

									((PARAMZarizeni)Modul).ProudVystup |= (byte)(1 << Velicina.VstupHW);
								}

								//------------------------- analogove vystupy nadstavbove EXT desky 
								if (Enums.In(Zarizeni.Typ, Enums.TYP.AO_ELCOR3, Enums.TYP.SRM))
								{
									((PARAM_EXT1)Modul).Kanal_AO[(int)Velicina.VstupHW].TypVystupu = 1;
									// On AO_ELCOR3 and SRM the output channel is typed 1.
									// KlidovyStav becomes 1 only when Bit_DefaultJeFFFF is set;
									// otherwise it keeps its earlier value.
									if (((ANALOGDATA)Velicina).Bit_DefaultJeFFFF)
									{
										((PARAM_EXT1)Modul).Kanal_AO[(int)Velicina.VstupHW].KlidovyStav = 1;
									}

								}
								break;

							// Subtracting the input bit from 0xff gives a mask that clears just
							// that bit. For input 3 the mask is 0xF7, which undoes the preset from
							// the type switch for that input.
							case Enums.TYP.BINSTAV:
								if (Zarizeni.Typ == Enums.TYP.DIO8 || BitKomunikujiciHardware)
								{
									((PARAMZarizeni)Modul).DIKonfig &= (byte)(0xff - (1 << Velicina.VstupHW));
									if (((BINARDATA)Velicina).Bit_Aktivni)
									{
										((PARAMZarizeni)Modul).BI_AktivniUroven |= (byte)(1 << Velicina.VstupHW);
									}

									// The Namur bit is set only for VF binary inputs 0 to 3.
									if (((BINARDATA)Velicina).Bit_VFVstup && Velicina.VstupHW < 4)
									{
										((PARAMZarizeni)Modul).DIImpKonfig_Namur |= (byte)(1 << Velicina.VstupHW);
									}
								}

								// This case only ever sets SCR_Aktivni to true and never clears
								// it, so one active binary state on input 0 is enough to turn it
								// on.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3 && Velicina.VstupHW == 0)
								{
									((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER;
									if (((BINARDATA)Velicina).Bit_Aktivni)
									{
										((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
									}
								}

								// On TMR, input 0 drives the first SCR encoder fields and input 1
								// the second set (TypEncoderuSCR2, SCR_Aktivni2). Other inputs
								// write nothing here.
								if (Zarizeni.Typ == Enums.TYP.TMR)
								{
									if (Velicina.VstupHW == 0)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
										if (((BINARDATA)Velicina).Bit_Aktivni)
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}
									}

									if (Velicina.VstupHW == 1)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 = Enums.TYPENKODERU.GWF_SCR;
										if (((BINARDATA)Velicina).Bit_Aktivni)
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni2 = true;
										}
									}
								}

								//------------------------- binarni vstupy nadstavbove EXT desky 
								if (Enums.In(Zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
								{
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 1;
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Bit_Aktivni |= ((BINARDATA)Velicina).Bit_Aktivni;
								}
								break;

							// Binary outputs set the Direction bit only when enabled. On SRM the
							// DO channel gets type 1 and its active flag is OR-ed, so it stays
							// true once any quantity sets it.
							case Enums.TYP.BINARVYSTUP:
								if (Zarizeni.Typ == Enums.TYP.DIO8 || BitKomunikujiciHardware)
								{
									if (((BINARDATA)Velicina).Bit_VystupPovolen)
										((PARAMZarizeni)Modul).Direction |= (byte)(1 << Velicina.VstupHW);
								}

								//------------------------- binarni vystupy nadstavbove EXT desky 
								if (Zarizeni.Typ == Enums.TYP.SRM)
								{
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].TypVystupu = 1;
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].Bit_Aktivni |= ((BINARDATA)Velicina).Bit_Aktivni;
								}
								break;

							// CITAC and CITACDOUBLE share one path. The blocks below are
							// independent and each is guarded by device type.
							case Enums.TYP.CITAC:
							case Enums.TYP.CITACDOUBLE:
								// For DIO8, ENCODER_NAMUR and communicating hardware, the input
								// bit goes into DIKonfig, and the PARAMZarizeni per-input arrays
								// are indexed by VstupHW.
								if (Enums.In(Zarizeni.Typ, Enums.TYP.DIO8, Enums.TYP.ENCODER_NAMUR) || BitKomunikujiciHardware)
								{
									((PARAMZarizeni)Modul).DIKonfig |= (byte)(1 << Velicina.VstupHW);

									// A non-VF direction input on an even number below
									// PocetImpVstup also claims the next bit. For input 2,
									// IMP_INF_Smer gets 0x04, and DIKonfig gets 0x04 from above
									// plus 2<<2 = 0x08.
									if (!((CITACDATA)Velicina).Bit_VFVstup && Velicina.VstupHW % 2 == 0 && Velicina.VstupHW < VlastnostiZarizeni.PocetImpVstup && ((CITACDATA)Velicina).Bit_SmerWiegand)
									{
										((PARAMZarizeni)Modul).IMP_INF_Smer |= (byte)(1 << Velicina.VstupHW);
										((PARAMZarizeni)Modul).DIKonfig |= (byte)(2 << Velicina.VstupHW);
									}

									// VF inputs store the integer part of DigitZakladni as
									// KonstantaVF and 1e9 times Digit/floor(Digit) as PretoceniVF.
									// Digit 2.5 gives 2 and 1250000000; Digit 10 gives 10 and
									// 1000000000. Non-VF inputs get 1000000000, the same value a
									// whole-number constant gives.
									if (((CITACDATA)Velicina).Bit_VFVstup)
									{
										// The Wiegand and Namur VF bits depend on the direction
										// bit and are limited by the device's PocetVstupuWiegandVF
										// and PocetVstupuNamurVF counts.
										if (((CITACDATA)Velicina).Bit_SmerWiegand && Velicina.VstupHW < VlastnostiZarizeni.PocetVstupuWiegandVF)
											((PARAMZarizeni)Modul).SFImpVstup |= (byte)(1 << Velicina.VstupHW);

										if (!((CITACDATA)Velicina).Bit_SmerWiegand && Velicina.VstupHW < VlastnostiZarizeni.PocetVstupuNamurVF)
											((PARAMZarizeni)Modul).DIImpKonfig_Namur |= (byte)(1 << Velicina.VstupHW);

										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].KonstantaVF = (ushort)Math.Floor(((CITACDATA)Velicina).DigitZakladni);
										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].PretoceniVF = (uint)(1.0e9 * ((CITACDATA)Velicina).DigitZakladni / Math.Floor(((CITACDATA)Velicina).DigitZakladni));
									}
									else
										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].PretoceniVF = 1000000000;

									((PARAMZarizeni)Modul).TypEncoderu = ((CITACDATA)Velicina).TypEncoderu;
									// TypEncoderu is one module field, so the last counter
									// processed decides it. The Encoder bit and encoder period are
									// set only for enum values ordered above NENI.
									if (((CITACDATA)Velicina).TypEncoderu > Enums.TYPENKODERU.NENI)
									{
										((PARAMZarizeni)Modul).Encoder |= (byte)(1 << Velicina.VstupHW);
										((PARAMZarizeni)Modul).PeriodaMereniEncoderuSekund = ((CITACDATA)Velicina).PeriodaMereniSekund;
									}
								}

								// NastaveniLPF is MaxPrutok*DigitZakladni/3600 plus 0.5,
								// truncated. MaxPrutok 1000 and Digit 9 give 2.5, stored as 3;
								// MaxPrutok 650 and Digit 10 give about 1.81, stored as 2.
								// BezKorekce is 1 when the device's Bit_Nepocitat is true.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_HF)
								{
									((PARAM_HF)Modul).NastaveniLPF = (ushort)(((CITACDATA)Velicina).MaxPrutok * ((CITACDATA)Velicina).DigitZakladni / 3600.0 + 0.5);
									((PARAM_HF)Modul).KonstantaVstupnihoCitace = ((CITACDATA)Velicina).DigitZakladni;
									((PARAM_HF)Modul).PretoceniVstupnihoCitace = ((CITACDATA)Velicina).Pretoceni;
									((PARAM_HF)Modul).BezKorekce = (ushort)(Zarizeni.Bit_Nepocitat == true ? 1 : 0);
								}

								if (Zarizeni.Typ == Enums.TYP.INDEXER)
								{
									// With Umi_ELCOR3, a tree value of 6 becomes 1e6 before it is
									// written below.
									double Pretoceni = ((CITACDATA)Velicina).Pretoceni;
									if (ConstParam.Umi_ELCOR3) // HF_ELCOR umi jinou velikost celociselneho Precisu, takze prevedu ziskanou radu Pretoceni na prepocet do flash pameti na Precis (= 10^HFPreTN)
									{
										Pretoceni = Math.Pow(10.0, Pretoceni);
									}

									// Input 0 fills the first set of SCR fields, and every other
									// input number fills the second set. For input 0,
									// Indexer_RozlisujeSmer is true with the direction bit or with
									// INDEXER_FORWARD, and Indexer_JenKladne is true only with
									// INDEXER_FORWARD.
									if (Velicina.VstupHW == 0)
									{
										// With UmiCitaceDouble the constant and the rollover are
										// stored separately. Otherwise the constant is folded into
										// the rollover and KonstantaVF is 1.0, so Pretoceni 1e6
										// with Digit 0.1 gives PretoceniVF 100000.
										if (ConstParam.UmiCitaceDouble)
										{
											((PARAMSCRNAMUR3)Modul).KonstantaVF = ((CITACDATA)Velicina).DigitZakladni;
											((PARAMSCRNAMUR3)Modul).PretoceniVF = Pretoceni;
										}
										else
										{
											((PARAMSCRNAMUR3)Modul).KonstantaVF = 1.0;
											((PARAMSCRNAMUR3)Modul).PretoceniVF = Pretoceni * ((CITACDATA)Velicina).DigitZakladni;
										}

										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
										((PARAMSCRNAMUR3)Modul).Indexer_RozlisujeSmer = (((CITACDATA)Velicina).Bit_SmerWiegand || ((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
										((PARAMSCRNAMUR3)Modul).Indexer_JenKladne = (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
										((PARAMSCRNAMUR3)Modul).Indexer_ZaloznyRezim = (ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP);
									}
									else
									{
										// The second input uses the same constant and rollover
										// rule. Its direction flag uses only Bit_SmerWiegand and
										// Indexer_JenKladne2 is false, while backup mode follows
										// the OEM setting as for input 0.
										if (ConstParam.UmiCitaceDouble)
										{
											((PARAMSCRNAMUR3)Modul).KonstantaVF2 = ((CITACDATA)Velicina).DigitZakladni;
											((PARAMSCRNAMUR3)Modul).PretoceniVF2 = Pretoceni;
										}
										else
										{
											((PARAMSCRNAMUR3)Modul).KonstantaVF2 = 1.0;
											((PARAMSCRNAMUR3)Modul).PretoceniVF2 = Pretoceni * ((CITACDATA)Velicina).DigitZakladni;
										}

										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 = Enums.TYPENKODERU.GWF_SCR;
										((PARAMSCRNAMUR3)Modul).Indexer_RozlisujeSmer2 = ((CITACDATA)Velicina).Bit_SmerWiegand;
										((PARAMSCRNAMUR3)Modul).Indexer_JenKladne2 = false;
										((PARAMSCRNAMUR3)Modul).Indexer_ZaloznyRezim2 = (ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP);
									}
								}

								// The encoder type is set in steps that later steps can override:
								// INDEXER, then INDEXER_FORWARD on newer firmware, then HF_DESKA
								// or GWF_SCR when the counter has an encoder or a VF input.
								// INDEXER or INDEXER_FORWARD therefore survives only for a non-VF
								// counter without an encoder. PretoceniVF is 10 to the power of
								// the tree value, so 3 gives 1000.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3)
								{
									((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER;
									((PARAMSCRNAMUR3)Modul).KonstantaVF = ((CITACDATA)Velicina).DigitZakladni;
									((PARAMSCRNAMUR3)Modul).PretoceniVF = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);
									((PARAMSCRNAMUR3)Modul).DesetinySCR = ((CITACDATA)Velicina).Desetiny;
									// On firmware 1.12 or later, an input without an encoder gets
									// INDEXER_FORWARD; older firmware keeps INDEXER.
									if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && ((PARAMSCRNAMUR3)Modul).iVerzeSW >= 1.12)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.INDEXER_FORWARD;
									}

									// This block and the next have complementary conditions, so
									// exactly one of them runs. SCR_Aktivni turns on when either
									// ExistujeParovy helper returns true, and SCR_Binar_Vc turns
									// off when ExistujeParovyCitacKorCitacPrutok returns false.
									if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && !((CITACDATA)Velicina).Bit_VFVstup)
									{
										if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}

										if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
									}

									if (((CITACDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((CITACDATA)Velicina).Bit_VFVstup)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = ((CITACDATA)Velicina).Bit_VFVstup ? Enums.TYPENKODERU.HF_DESKA : Enums.TYPENKODERU.GWF_SCR;
										// For a GWF_SCR encoder, SCR_Aktivni and SCR_Binar_Vc are
										// left as they are.
										if (((CITACDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.GWF_SCR)
										{
											if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											{
												((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
											}

											if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
												((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
										}
									}
								}

								// ENCODER_SCR uses GWF_SCR when the counter has an encoder or a VF
								// input, and NENI otherwise.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_SCR)
								{
									((PARAMSCR)Modul).TypEncoderuSCR = Enums.TYPENKODERU.NENI;
									if (((CITACDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((CITACDATA)Velicina).Bit_VFVstup)
									{
										((PARAMSCR)Modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
									}
								}

								if (Zarizeni.Typ == Enums.TYP.ENCODER_SCR3)
								{
									((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.NENI;
									((PARAMSCRNAMUR3)Modul).DesetinySCR = ((CITACDATA)Velicina).Desetiny;
									if (((CITACDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((CITACDATA)Velicina).Bit_VFVstup)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
									}

									// This runs after the assignment above, so only a counter that
									// left the type at NENI gets HF_DESKA, and only when iVerzeSW
									// is 1.31 or later.
									if ((((PARAMSCRNAMUR3)Modul).TypEncoderuSCR == Enums.TYPENKODERU.NENI) && ((PARAMSCRNAMUR3)Modul).iVerzeSW >= 1.31)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.HF_DESKA;
									}
								}

								if (Zarizeni.Typ == Enums.TYP.TMR)
								{
									// The type is NAMUR_FORWARD_BINAR with the direction bit and
									// HF_DESKA without it. A VF input then adds 2 to the enum's
									// underlying value, which selects whichever member has that
									// number.
									if (Velicina.VstupHW == 0)
									{
										((PARAMSCRNAMUR3)Modul).KonstantaVF = ((CITACDATA)Velicina).DigitZakladni;
										((PARAMSCRNAMUR3)Modul).PretoceniVF = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = ((CITACDATA)Velicina).Bit_SmerWiegand ? Enums.TYPENKODERU.NAMUR_FORWARD_BINAR : Enums.TYPENKODERU.HF_DESKA;
										if (((CITACDATA)Velicina).Bit_VFVstup)
											((PARAMSCRNAMUR3)Modul).TypEncoderuSCR += 2;

										// For the first input, SCR_Aktivni turns on when either
										// paired-quantity helper returns true, and SCR_Binar_Vc
										// turns off without a paired corrected counter.
										if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}

										if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
									}

									// Input 1 repeats the same steps on the second set of fields;
									// inputs above 1 write nothing in this TMR block.
									if (Velicina.VstupHW == 1)
									{
										((PARAMSCRNAMUR3)Modul).KonstantaVF2 = ((CITACDATA)Velicina).DigitZakladni;
										((PARAMSCRNAMUR3)Modul).PretoceniVF2 = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 = ((CITACDATA)Velicina).Bit_SmerWiegand ? Enums.TYPENKODERU.NAMUR_FORWARD_BINAR : Enums.TYPENKODERU.HF_DESKA;
										if (((CITACDATA)Velicina).Bit_VFVstup)
											((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 += 2;

										if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni2 = true;
										}

										if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc2 = false;
									}
								}

								//------------------------- citacove vstupy nadstavbove EXT desky 
								if (Enums.In(Zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
								{
									// EXT1 writes Digit and Pretoceni (10 to the power of the tree
									// value) first. The guarded block below writes the same values
									// again for the inputs it handles, and it is the only place
									// that writes them for AI_ELCOR3 and SRM.
									if (Zarizeni.Typ == Enums.TYP.EXT1)
									{
										((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Digit = ((CITACDATA)Velicina).DigitZakladni;
										((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Pretoceni = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);

										// From firmware 1.23, an input without an encoder gets
										// type 7. The block below can overwrite it again for
										// inputs outside the simple binary case.
										if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && ((PARAM_EXT1)Modul).iVerzeSW >= 1.23)
										{
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 7;
										}

										// This is the simple binary case on EXT1: a non-VF counter
										// without an encoder on input 0 or 1. The next condition
										// is its exact complement for EXT1 and is always true for
										// AI_ELCOR3 and SRM.
										if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && !((CITACDATA)Velicina).Bit_VFVstup && Velicina.VstupHW < 2)
										{
											if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											{
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Qc = true;
											}

											if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vc = false;
										}
									}

									if (Zarizeni.Typ != Enums.TYP.EXT1 || ((CITACDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((CITACDATA)Velicina).Bit_VFVstup || Velicina.VstupHW >= 2)
									{
										// Without an encoder, the DI type comes from the VF and
										// direction bits: neither gives 2, direction only gives 3,
										// VF only gives 4, and both give 5. For inputs that reach
										// this point, this replaces the type 7 set above.
										if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI)
										{
											if (!((CITACDATA)Velicina).Bit_VFVstup && !((CITACDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 2;
											if (!((CITACDATA)Velicina).Bit_VFVstup && ((CITACDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 3;
											if (((CITACDATA)Velicina).Bit_VFVstup && !((CITACDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 4;
											if (((CITACDATA)Velicina).Bit_VFVstup && ((CITACDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 5;
										}

										// A GWF_SCR encoder makes the channel type 6 with
										// Vlastnosti 2 and stores its measuring period in
										// PeriodaMereniDI.
										if (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
										{
											((PARAM_EXT1)Modul).PeriodaMereniDI[(int)Velicina.VstupHW] = ((CITACDATA)Velicina).PeriodaMereniSekund;
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 6;
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Vlastnosti = 2;

											// && binds tighter than ||, so this tests whether the
											// partner input (1 for 0, 0 for 1) already has the 2
											// bit in Vlastnosti. If both inputs are type 6, the
											// one processed second gets Vlastnosti 4 and the first
											// keeps 2, so quantity order decides which one gets 4.
											if (Velicina.VstupHW == 0 && (((PARAM_EXT1)Modul).Kanal_DI[1].Vlastnosti & 2) > 0 || Velicina.VstupHW == 1 && (((PARAM_EXT1)Modul).Kanal_DI[0].Vlastnosti & 2) > 0)
											{
												if (((PARAM_EXT1)Modul).Kanal_DI[0].TypVstupu == 6 && ((PARAM_EXT1)Modul).Kanal_DI[1].TypVstupu == 6)
												{
													((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Vlastnosti = 4;
												}
											}
										}
										else
										{
											// Non-GWF inputs get Binar_Qc with a paired quantity.
											// Binar_Vc is cleared only on EXT1 inputs 0 and 1
											// without a paired corrected counter.
											if (ExistujeParovyPrutokKorCitacPrutok((CITACDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina))
											{
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Qc = true;
											}

											if (!ExistujeParovyCitacKorCitacPrutok((CITACDATA)Velicina) && Zarizeni.Typ == Enums.TYP.EXT1 && Velicina.VstupHW < 2)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vc = false;
										}

										((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Digit = ((CITACDATA)Velicina).DigitZakladni;
										((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Pretoceni = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);
									}
								}

								// EXT2 counters store the constant and rollover and OR 1 into
								// TypVstupu. Their direction flags follow the same rule as input 0
								// of INDEXER, and backup mode follows the OEM setting.
								if (Zarizeni.Typ == Enums.TYP.EXT2)
								{
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Digit = ((CITACDATA)Velicina).DigitZakladni;
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Pretoceni = Math.Pow(10, ((CITACDATA)Velicina).Pretoceni);
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu |= 1;
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].RozlisujeSmer = (((CITACDATA)Velicina).Bit_SmerWiegand || ((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].JenKladne = (((CITACDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].ZaloznyRezim = (ConstParam.oem == Enums.OEM_Version.PAKISTAN_SETUP);
								}

								break;

							// Impulse outputs use the DOImpTime slot at VstupHW minus ImpVystupOd,
							// so ImpVystupOd 4 and output 5 use slot 1.
							case Enums.TYP.IMPULSVYSTUP:
								if (Zarizeni.Typ == Enums.TYP.DIO8 || Enums.In(Zarizeni.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWOPTION2, Enums.TYP.HWDATCOM2, Enums.TYP.HWDATCOMAMR2, Enums.TYP.HWDATCOMAMR3) || BitKomunikujiciHardware)
								{

									// The Direction bit needs Bit_VystupPovolen, while the
									// DOKonfig bit is set for every impulse output on these
									// devices.
									if (((IMPVYSTUPDATA)Velicina).Bit_VystupPovolen)
										((PARAMZarizeni)Modul).Direction |= (byte)(1 << Velicina.VstupHW);

									((PARAMZarizeni)Modul).DOKonfig |= (byte)(1 << Velicina.VstupHW);

									// A normal pulse stores the on and off times directly. A short
									// pulse stores an on time of 1 and puts the on time times
									// 16.384, truncated, into DO_imp_stime, so CasSepnuti 10 gives
									// 163. DO_imp_stime is a single field, so the last short-pulse
									// output processed sets it. The PARAMMAXIELCOR casts require
									// that module type.
									if (!((IMPVYSTUPDATA)Velicina).Bit_KratkyPuls)
									{
										((PARAMZarizeni)Modul).DOImpTime[Velicina.VstupHW - VlastnostiZarizeni.ImpVystupOd].Pulz = ((IMPVYSTUPDATA)Velicina).CasSepnuti;
										((PARAMZarizeni)Modul).DOImpTime[Velicina.VstupHW - VlastnostiZarizeni.ImpVystupOd].Podleva = ((IMPVYSTUPDATA)Velicina).CasRozepnuti;
									}
									else
									{
										((PARAMZarizeni)Modul).DOImpTime[Velicina.VstupHW - VlastnostiZarizeni.ImpVystupOd].Pulz = 1;
										((PARAMZarizeni)Modul).DOImpTime[Velicina.VstupHW - VlastnostiZarizeni.ImpVystupOd].Podleva = ((IMPVYSTUPDATA)Velicina).CasRozepnuti;

										((PARAMMAXIELCOR)Modul).DO_imp_stime = (ushort)(16.384 * ((IMPVYSTUPDATA)Velicina).CasSepnuti);
										((PARAMMAXIELCOR)Modul).DO_imp_type |= (byte)(1 << Velicina.VstupHW);
									}


									// The active-level bit goes into DO_imp_alevel, also through
									// the PARAMMAXIELCOR cast.
									if (((IMPVYSTUPDATA)Velicina).Bit_AktivniUroven)
									{
										((PARAMMAXIELCOR)Modul).DO_imp_alevel |= (byte)(1 << Velicina.VstupHW);
									}
								}

								//------------------------- vystupy nadstavbove EXT desky 
								if (Zarizeni.Typ == Enums.TYP.SRM)
								{
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].TypVystupu = 2;
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].SirkaNeaktivnihoPulsu = ((IMPVYSTUPDATA)Velicina).CasRozepnuti;
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].SirkaAktivnihoPulsu = ((IMPVYSTUPDATA)Velicina).CasSepnuti;
									((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].MericiPerioda = ((IMPVYSTUPDATA)Velicina).PeriodaMereniSekund;
									// On SRM this case only ever sets the active and short-pulse
									// flags, never clears them.
									if (((IMPVYSTUPDATA)Velicina).Bit_AktivniUroven)
									{
										((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].Bit_Aktivni = true;
									}
									if (((IMPVYSTUPDATA)Velicina).Bit_KratkyPuls)
									{
										((PARAM_EXT1)Modul).Kanal_DO[(int)Velicina.VstupHW].Bit_KratkyPuls = true;
									}
								}
								break;

							// Flow quantities mirror the counter case for PARAMZarizeni devices.
							// For SCR, TMR and EXT devices they also read Obsazeni.VstupuCITAC,
							// and a zero count on the input clears the matching Vm flag.
							case Enums.TYP.PRUTOK:
								if (Zarizeni.Typ == Enums.TYP.DIO8 || Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR || BitKomunikujiciHardware)
								{
									((PARAMZarizeni)Modul).DIKonfig |= (byte)(1 << Velicina.VstupHW);
									if (!((PRUTOKDATA)Velicina).Bit_VFVstup && Velicina.VstupHW % 2 == 0 && Velicina.VstupHW < VlastnostiZarizeni.PocetImpVstup && ((PRUTOKDATA)Velicina).Bit_SmerWiegand)
									{
										((PARAMZarizeni)Modul).IMP_INF_Smer |= (byte)(1 << Velicina.VstupHW);
										((PARAMZarizeni)Modul).DIKonfig |= (byte)(2 << Velicina.VstupHW);
									}

									// The constant split is the same as for counters: Digit 2.5
									// gives KonstantaVF 2 and PretoceniVF 1250000000.
									if (((PRUTOKDATA)Velicina).Bit_VFVstup)
									{
										if (((PRUTOKDATA)Velicina).Bit_SmerWiegand && Velicina.VstupHW < VlastnostiZarizeni.PocetVstupuWiegandVF)
											((PARAMZarizeni)Modul).SFImpVstup |= (byte)(1 << Velicina.VstupHW);

										if (!((PRUTOKDATA)Velicina).Bit_SmerWiegand && Velicina.VstupHW < VlastnostiZarizeni.PocetVstupuNamurVF)
											((PARAMZarizeni)Modul).DIImpKonfig_Namur |= (byte)(1 << Velicina.VstupHW);

										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].KonstantaVF = (ushort)Math.Floor(((PRUTOKDATA)Velicina).DigitZakladni);
										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].PretoceniVF = (uint)(1.0e9 * (((PRUTOKDATA)Velicina).DigitZakladni / Math.Floor(((PRUTOKDATA)Velicina).DigitZakladni)));
									}
									else
										((PARAMZarizeni)Modul).KonstantaVFPretoceni[(int)Velicina.VstupHW].PretoceniVF = 1000000000;

									((PARAMZarizeni)Modul).TypEncoderu = ((PRUTOKDATA)Velicina).TypEncoderu;
									// Unlike the counter case, any encoder type other than NENI
									// sets the Encoder bit, and no encoder period is written.
									if (((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI)
										((PARAMZarizeni)Modul).Encoder |= (byte)(1 << Velicina.VstupHW);
								}

								if (Zarizeni.Typ == Enums.TYP.INDEXER)
								{
									// When Obsazeni.VstupuCITAC is zero for the input, SCR_Vm
									// (input 0) or SCR_Vm2 (input 1) is cleared.
									if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
									{
										if (Velicina.VstupHW == 0) ((PARAMSCRNAMUR3)Modul).SCR_Vm = false;
										if (Velicina.VstupHW == 1) ((PARAMSCRNAMUR3)Modul).SCR_Vm2 = false;
									}
									// GWF_SCR is OR-ed into whatever encoder type the field
									// already holds, for example a type set by a counter on the
									// same input.
									if (Velicina.VstupHW == 0)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR |= Enums.TYPENKODERU.GWF_SCR;
										((PARAMSCRNAMUR3)Modul).Indexer_RozlisujeSmer = (((PRUTOKDATA)Velicina).Bit_SmerWiegand || ((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
										((PARAMSCRNAMUR3)Modul).Indexer_JenKladne = (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
									}
									else
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 |= Enums.TYPENKODERU.GWF_SCR;
										((PARAMSCRNAMUR3)Modul).Indexer_RozlisujeSmer2 = ((PRUTOKDATA)Velicina).Bit_SmerWiegand;
										((PARAMSCRNAMUR3)Modul).Indexer_JenKladne2 = false;
									}
								}

								// The two conditions are complementary, so SCR_Vm is cleared
								// whenever VstupuCITAC is zero for the input. Only an encoder or
								// VF flow also switches the type to GWF_SCR.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_SCR3)
								{
									if (((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((PRUTOKDATA)Velicina).Bit_VFVstup)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = Enums.TYPENKODERU.GWF_SCR;
										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAMSCRNAMUR3)Modul).SCR_Vm = false;
									}

									if (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && !((PRUTOKDATA)Velicina).Bit_VFVstup && Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
										((PARAMSCRNAMUR3)Modul).SCR_Vm = false;
								}

								// As for counters, the two blocks below are complementary. In
								// both, a paired quantity turns SCR_Aktivni on and a zero
								// VstupuCITAC clears SCR_Vm. SCR_Binar_Vc is cleared without a
								// paired corrected counter, except that a GWF_SCR flow leaves it
								// unchanged.
								if (Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3)
								{
									if (((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((PRUTOKDATA)Velicina).Bit_VFVstup)
									{
										((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = ((PRUTOKDATA)Velicina).Bit_VFVstup ? Enums.TYPENKODERU.HF_DESKA : Enums.TYPENKODERU.GWF_SCR;

										if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}

										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAMSCRNAMUR3)Modul).SCR_Vm = false;
										if (!ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina) && ((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.GWF_SCR)
										{
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
										}
									}

									if (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && !((PRUTOKDATA)Velicina).Bit_VFVstup)
									{
										if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}

										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAMSCRNAMUR3)Modul).SCR_Vm = false;

										if (!ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
									}
								}

								//------------------------- prutokove vstupy nadstavbove EXT desky 
								if (Enums.In(Zarizeni.Typ, Enums.TYP.EXT1, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM))
								{
									// This is the same split as for counters. For EXT1 it covers
									// everything except a non-VF flow without an encoder on input
									// 0 or 1, which the block after it handles, and AI_ELCOR3 and
									// SRM always enter.
									if (Zarizeni.Typ != Enums.TYP.EXT1 || ((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.NENI || ((PRUTOKDATA)Velicina).Bit_VFVstup || Velicina.VstupHW >= 2)
									{
										if (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI)
										{
											if (!((PRUTOKDATA)Velicina).Bit_VFVstup && !((PRUTOKDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 2;
											if (!((PRUTOKDATA)Velicina).Bit_VFVstup && ((PRUTOKDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 3;
											if (((PRUTOKDATA)Velicina).Bit_VFVstup && !((PRUTOKDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 4;
											if (((PRUTOKDATA)Velicina).Bit_VFVstup && ((PRUTOKDATA)Velicina).Bit_SmerWiegand)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 5;
										}

										if (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
										{
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu = 6;
											((PARAM_EXT1)Modul).PeriodaMereniDI[(int)Velicina.VstupHW] = ((PRUTOKDATA)Velicina).PeriodaMereniSekund;
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Vlastnosti = 2;

											if ((Velicina.VstupHW == 0 && (((PARAM_EXT1)Modul).Kanal_DI[1].Vlastnosti & 2) > 0) || (Velicina.VstupHW == 1 && (((PARAM_EXT1)Modul).Kanal_DI[0].Vlastnosti & 2) > 0))
											{
												if (((PARAM_EXT1)Modul).Kanal_DI[0].TypVstupu == 6 && ((PARAM_EXT1)Modul).Kanal_DI[1].TypVstupu == 6)
												{
													((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Vlastnosti = 4;
												}
											}

											// With no counter on the input, bit 15 (32768) is
											// OR-ed into Vlastnosti after it was set to 2 or 4.
											if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Vlastnosti |= 32768;
										}
										else
										{
											if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
											{
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Qc = true;
											}

											// Binar_Vm is cleared when the input has no counter,
											// and Binar_Vc is cleared only on EXT1 without a
											// paired corrected counter.
											if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vm = false;
											if (!ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina) && Zarizeni.Typ == Enums.TYP.EXT1)
												((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vc = false;
										}
									}

									// In the simple binary flow case on EXT1 no TypVstupu is
									// written; only the Qc, Vm and Vc flags change.
									if (Zarizeni.Typ == Enums.TYP.EXT1 && ((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.NENI && !((PRUTOKDATA)Velicina).Bit_VFVstup && Velicina.VstupHW < 2)
									{
										if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
										{
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Qc = true;
										}

										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vm = false;

										if (!ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
											((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vc = false;

									}
								}

								// EXT2 flows set only the type bit and the direction flags; the
								// constant and rollover are written only by the counter case.
								if (Zarizeni.Typ == Enums.TYP.EXT2)
								{
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].TypVstupu |= 1;
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].RozlisujeSmer = (((PRUTOKDATA)Velicina).Bit_SmerWiegand || ((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].JenKladne = (((PRUTOKDATA)Velicina).TypEncoderu == Enums.TYPENKODERU.INDEXER_FORWARD);
								}

								// On TMR a flow sets the encoder type only when
								// Obsazeni.VstupuCITAC is zero for the input; otherwise the
								// counter case's choice stays. The VF step of adding 2 matches the
								// counter case.
								if (Zarizeni.Typ == Enums.TYP.TMR)
								{
									if (Velicina.VstupHW == 0)
									{
										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
										{
											((PARAMSCRNAMUR3)Modul).TypEncoderuSCR = ((PRUTOKDATA)Velicina).Bit_SmerWiegand ? Enums.TYPENKODERU.NAMUR_FORWARD_BINAR : Enums.TYPENKODERU.HF_DESKA;
											if (((PRUTOKDATA)Velicina).Bit_VFVstup)
												((PARAMSCRNAMUR3)Modul).TypEncoderuSCR += 2;
										}

										if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
										}

										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAMSCRNAMUR3)Modul).SCR_Vm = false;
										// SCR_Binar_Vc is cleared only for a non-GWF_SCR flow
										// without a paired corrected counter.
										if (((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.GWF_SCR && !ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
									}

									// Input 1 repeats the input 0 steps on TypEncoderuSCR2,
									// SCR_Aktivni2, SCR_Vm2 and SCR_Binar_Vc2.
									if (Velicina.VstupHW == 1)
									{
										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
										{
											((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 = ((PRUTOKDATA)Velicina).Bit_SmerWiegand ? Enums.TYPENKODERU.NAMUR_FORWARD_BINAR : Enums.TYPENKODERU.HF_DESKA;
											if (((PRUTOKDATA)Velicina).Bit_VFVstup)
												((PARAMSCRNAMUR3)Modul).TypEncoderuSCR2 += 2;
										}

										if (ExistujeParovyPrutokKorCitacPrutok((PRUTOKDATA)Velicina) || ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
										{
											((PARAMSCRNAMUR3)Modul).SCR_Aktivni2 = true;
										}

										if (Obsazeni.VstupuCITAC[Velicina.VstupHW] == 0)
											((PARAMSCRNAMUR3)Modul).SCR_Vm2 = false;
										if (((PRUTOKDATA)Velicina).TypEncoderu != Enums.TYPENKODERU.GWF_SCR && !ExistujeParovyCitacKorCitacPrutok((PRUTOKDATA)Velicina))
											((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc2 = false;
									}
								}
								break;

							// Corrected counters and flows turn SCR_Aktivni on for ENCODER_NAMUR3
							// and TMR whatever their input number. A PRUTOKKOR on an input whose
							// VstupuCITACKOR count is zero also clears SCR_Binar_Vc. On EXT1
							// inputs 0 and 1, the same rule applies to Binar_Qc and Binar_Vc.
							case Enums.TYP.CITACKOR:
							case Enums.TYP.PRUTOKKOR:
								if (Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3 || Zarizeni.Typ == Enums.TYP.TMR)
								{
									((PARAMSCRNAMUR3)Modul).SCR_Aktivni = true;
									if (Obsazeni.VstupuCITACKOR[Velicina.VstupHW] == 0 && Velicina.Typ == Enums.TYP.PRUTOKKOR)
										((PARAMSCRNAMUR3)Modul).SCR_Binar_Vc = false;
								}

								//------------------------- korekcni citacove vstupy nadstavbove EXT desky 
								if (Zarizeni.Typ == Enums.TYP.EXT1 && Velicina.VstupHW < 2)
								{
									((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Qc = true;
									if (Obsazeni.VstupuCITACKOR[Velicina.VstupHW] == 0 && Velicina.Typ == Enums.TYP.PRUTOKKOR)
										((PARAM_EXT1)Modul).Kanal_DI[(int)Velicina.VstupHW].Binar_Vc = false;
								}

								break;

							// CITACPREP quantities write nothing to the module.
							case Enums.TYP.CITACPREP:
								break;
						}
					}
					// This block runs after the module fields have been filled, so
					// PeriodaMereniSCR, written above from the old NejmensiPeriodaSekund in this
					// pass, is written again here. The tree values (the device minimum
					// and the CITACDOUBLE and PRUTOK periods) are raised here, to at least 60 s,
					// when the first RAM byte of the module is 64. The condition also needs
					// RamModulu to be non-null and non-empty before it reads index 0.
					if (Zarizeni.Typ == Enums.TYP.ENCODER_NAMUR3 && Zarizeni.RamModulu != null && Zarizeni.RamModulu.Length != 0 && Zarizeni.RamModulu[0] == 64 && Zarizeni.NejmensiPeriodaSekund < 60)
					{
						// Because the tree value itself changes, a later RebuildModule starts from
						// 60 in the type switch and no longer enters this block.
						Zarizeni.NejmensiPeriodaSekund = 60;
						((PARAMSCRNAMUR3)Modul).PeriodaMereniSCR = Zarizeni.NejmensiPeriodaSekund;
						// Only CITACDOUBLE and PRUTOK periods are updated; CITAC quantities keep
						// theirs.
						foreach (VELICINADATA Velicina in Zarizeni.OwnerTreeNodeStructure.ListOfAll(t => t is VELICINADATA).Cast<VELICINADATA>())
						{
							if (Velicina.Typ == Enums.TYP.CITACDOUBLE) ((CITACDATA)Velicina).PeriodaMereniSekund = Zarizeni.NejmensiPeriodaSekund;
							if (Velicina.Typ == Enums.TYP.PRUTOK) ((PRUTOKDATA)Velicina).PeriodaMereniSekund = Zarizeni.NejmensiPeriodaSekund;
						}
					}
				}
			}
		}
	}
}
