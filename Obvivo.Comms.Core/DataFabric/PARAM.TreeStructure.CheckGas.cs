/*
 * Validates gas parameters and converter-firmware compatibility, collecting each problem as an
 * entry in ListChyb instead of throwing. CheckGas reads the selected conversion method from
 * SystemData.PrepocetPodleNormy and uses it to choose which composition fields are checked. It
 * looks up their lower and upper limits in Constants arrays indexed by that method's byte value.
 * It then checks reference temperature, reference pressure, barometric pressure and altitude
 * against fixed ranges that apply to every method. CheckFW_MSP walks the counters and pulse
 * outputs found by ListOfAll and flags features the given converter firmware version cannot
 * support. Neither method removes entries, so repeated calls add to what is already there.
 */
using KeyManager;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region kontroly parametru

            /// <summary>
            /// Kontrola paramteru plynu
            /// </summary>
            /// <param name="lConstParam">konstanty systemovych parametru</param>
            public void CheckGas(SYSTEMDATAKONST lConstParam)
            {
                #region Kontroly podle prepoctu
                //kontrola hutnoty musí být v mezich pro prepocet ISO AGA != VHBAGA
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
                {
                    // The limit arrays are indexed by the method enum cast to byte, so each array
                    // needs an entry at every method value in this group or the lookup throws. The
                    // comparisons are strict: a density exactly equal to either limit passes, and
                    // only values outside the closed range are reported.
                    if (SystemData.Hutnota < Constants.MezDolniHutnota[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.Hutnota > Constants.MezHorniHutnota[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // The message format receives the lower limit as {0} and the upper as {1},
                        // shown as stored without unit conversion, unlike the heating-value
                        // message below. Passing SystemData as the second argument attaches the
                        // error to the system-data node.
                        ListChyb.Add(string.Format(ResourceString.GetString("SHutnotaMimoMeze"), Constants.MezDolniHutnota[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniHutnota[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //kontrola CO2 musí být v mezich pro prepoct AGA8,ISO, SGERG,GOST
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3
                        || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
                {
                    // The CO2 group is wider than the density group: it adds AGA8_92DC and
                    // GOST_30319_3, which also get full per-component checks further down. Both
                    // limit arrays must therefore have entries at those indices as well.
                    if (SystemData.CO2 < Constants.MezDolniCO2[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.CO2 > Constants.MezHorniCO2[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // Every branch that fires adds its own entry, so a gas with density and
                        // CO2 both out of range yields two separate errors.
                        ListChyb.Add(string.Format(ResourceString.GetString("SCO2MimoMeze"), Constants.MezDolniCO2[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniCO2[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //kontrola N2 musí být v mezich pro prepoct AGA8 GOST
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G2
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
                {
                    // The shared N2_H2 field is checked against nitrogen limits for this group.
                    // AGA8G1, SGERG and SGERGmodH2 are excluded, and in the SGERG branch below the
                    // same field can be checked against hydrogen limits instead.
                    if (SystemData.N2_H2 < Constants.MezDolniN2_H2[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.N2_H2 > Constants.MezHorniN2_H2[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // Only the N2_H2 field is tested here; the separate H2 field plays no part
                        // for these methods.
                        ListChyb.Add(string.Format(ResourceString.GetString("SN2MimoMeze"), Constants.MezDolniN2_H2[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniN2_H2[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //kontrola H2 musí být v mezich pro prepoct SGERG2,NX19_SGERG-mod
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
                {
                    // The firmware decides which field holds hydrogen. The first case reads N2_H2
                    // when iVerzeSW is above 0 and below 1.12 and the device is not
                    // CORTEX-capable. The second case reads H2 when VerzeSWRaw[19] is 0, iVerzeSW
                    // is 1.12 or more, or the device is CORTEX-capable. For example, version 1.10
                    // without CORTEX tests N2_H2, while 1.12 tests H2. If iVerzeSW is 0 or below,
                    // VerzeSWRaw[19] is nonzero and CORTEX is off, neither case applies and no
                    // hydrogen check runs. VerzeSWRaw needs at least 20 elements.
                    if ((lConstParam.iVerzeSW > 0 && lConstParam.iVerzeSW < 1.12 && !lConstParam.UmiBytCORTEX
                            && (SystemData.N2_H2 < Constants.MezDolniH2[(byte)SystemData.PrepocetPodleNormy] ||
                                SystemData.N2_H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]))
                        || ((lConstParam.VerzeSWRaw[19] == 0 || lConstParam.iVerzeSW >= 1.12 || lConstParam.UmiBytCORTEX)
                            && (SystemData.H2 < Constants.MezDolniH2[(byte)SystemData.PrepocetPodleNormy] ||
                                SystemData.H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy])))
                    {
                        // This uses the same message key and limit arrays as the hydrogen check
                        // for AGA8_92DC and GOST_30319_3, so users see identical wording whichever
                        // field was tested.
                        ListChyb.Add(string.Format(ResourceString.GetString("SH2MimoMeze"), Constants.MezDolniH2[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //kontrola Téhoplty je spalné tepelo nad meze
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8G1
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETSGERG
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
                {
                    // The directly entered heating value is checked only for AGA8G1, SGERG and
                    // SGERGmodH2. The two GOST methods below check a value derived from the
                    // composition instead.
                    if (SystemData.SpalneTeplo < Constants.MezDolniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.SpalneTeplo > Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // Limits are stored in one base unit and converted for display as limit ×
                        // DigitJednotek[unit] + OffsetJednotek[unit], using the default
                        // heating-value unit index. For instance, a lower limit of 20 with factor
                        // 0.5 and offset 0 would be shown as 10. The comparison above still uses
                        // the unconverted limits.
                        ListChyb.Add(string.Format(ResourceString.GetString("SSpalneTeploMimoMeze"), Constants.MezDolniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy] * Constants.DigitJednotek[SystemData.TypSpalneTeploDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypSpalneTeploDefaultJednotka],
                                                   Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy] * Constants.DigitJednotek[SystemData.TypSpalneTeploDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypSpalneTeploDefaultJednotka]), SystemData);
                    }
                }

                //NX19
                double SpalneTeplo;
                // The derived heating value is computed on every call, though only two methods use
                // it. It depends on density, N2_H2 and CO2. The coefficients are float literals,
                // so they carry single-precision rounding even though the result is stored in a
                // double. For example, Hutnota 0.7 with N2_H2 1 and CO2 1 gives 0.7×1.204447 =
                // 0.84311, ×0.51447 = 0.43376, +0.05603 = 0.48979, −0.00657 = 0.48322, −0.01 =
                // 0.47322, and ×92.819 ≈ 43.92.
                SpalneTeplo = 92.819f * (0.51447f * (SystemData.Hutnota * 1.204447f) + 0.05603f
                                - 0.0065689f * SystemData.N2_H2 - 0.01f * SystemData.CO2);
                // Only these two GOST methods compare the derived value. They read the same
                // heating-value limit arrays as the direct check above, at their own indices.
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2)
                {
                    // Because the value is computed rather than entered, a failure means the mix
                    // of density, N2_H2 and CO2 is inconsistent, not that a single field is wrong.
                    if (SpalneTeplo < Constants.MezDolniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy] ||
                        SpalneTeplo > Constants.MezHorniSpalneTeplo[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // string.Format is called with no arguments, so this resource text must
                        // contain no numbered placeholders or Format throws. The message carries
                        // no limits.
                        ListChyb.Add(string.Format(ResourceString.GetString("SMimoMezeKombinaceSlozeniPlynu")), SystemData);
                    }
                }

                //H2
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // From here to the composition sum, each block applies only to AGA8_92DC and
                    // GOST_30319_3. These methods always read the dedicated H2 field, with no
                    // firmware-dependent choice as in the SGERG branch.
                    if (SystemData.H2 < Constants.MezDolniH2[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.H2 > Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy])
                    {
                        // The wording matches the SGERG hydrogen error, but the limits come from
                        // this method's own index in the H2 arrays.
                        ListChyb.Add(string.Format(ResourceString.GetString("SH2MimoMeze"), Constants.MezDolniH2[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniH2[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //H2S
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Each component is checked on its own against its own pair of arrays, so one
                    // composition can produce several errors in a single call.
                    if (SystemData.H2S < Constants.MezDolniH2S[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.H2S > Constants.MezHorniH2S[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SH2SMimoMeze"), Constants.MezDolniH2S[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniH2S[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //He
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // As with every component check, a value equal to a limit passes; only values
                    // strictly outside the range are reported.
                    if (SystemData.He < Constants.MezDolniHe[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.He > Constants.MezHorniHe[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SHeMimoMeze"), Constants.MezDolniHe[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniHe[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //H2O
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Water content is validated like any other component and is also part of the
                    // total checked at the end.
                    if (SystemData.H2O < Constants.MezDolniH2O[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.H2O > Constants.MezHorniH2O[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SH2OMimoMeze"), Constants.MezDolniH2O[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniH2O[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //O2
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The O2 limits are read at the AGA8_92DC and GOST_30319_3 indices only, so
                    // the arrays need meaningful entries there.
                    if (SystemData.O2 < Constants.MezDolniO2[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.O2 > Constants.MezHorniO2[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SO2MimoMeze"), Constants.MezDolniO2[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniO2[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //Ar
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Same pattern as the other components: the enum cast to byte selects the
                    // limits, and the message shows them unconverted.
                    if (SystemData.Ar < Constants.MezDolniAr[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.Ar > Constants.MezHorniAr[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SArMimoMeze"), Constants.MezDolniAr[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniAr[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //CO
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // This CO check reads the CO field and uses CO-specific arrays, distinct from
                    // the CO2 check earlier.
                    if (SystemData.CO < Constants.MezDolniCO[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.CO > Constants.MezHorniCO[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SCOMimoMeze"), Constants.MezDolniCO[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniCO[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C1H4
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The methane check follows the per-component pattern. Its range is
                    // independent of the heavier hydrocarbons checked after it.
                    if (SystemData.C1H4 < Constants.MezDolniC1H4[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.C1H4 > Constants.MezHorniC1H4[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC1H4MimoMeze"), Constants.MezDolniC1H4[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC1H4[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C2H6
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Each hydrocarbon from here on has its own limit arrays and message key.
                    // Adding a component means adding a matching field, both arrays and a resource
                    // string.
                    if (SystemData.C2H6 < Constants.MezDolniC2H6[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.C2H6 > Constants.MezHorniC2H6[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC2H6MimoMeze"), Constants.MezDolniC2H6[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC2H6[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C3H8
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Reported independently: a propane fault does not stop later components from
                    // being checked.
                    if (SystemData.C3H8 < Constants.MezDolniC3H8[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.C3H8 > Constants.MezHorniC3H8[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC3H8MimoMeze"), Constants.MezDolniC3H8[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC3H8[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //iC4H10
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Iso- and normal butane are separate fields with separate limits, so each
                    // isomer is validated on its own.
                    if (SystemData.iC4H10 < Constants.MezDolniiC4H10[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.iC4H10 > Constants.MezHorniiC4H10[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SiC4H10MimoMeze"), Constants.MezDolniiC4H10[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniiC4H10[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //nC4H10
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The normal-butane arrays use the MezDolninC4H10 and MezHorninC4H10 names;
                    // the only difference from the iso arrays is the i or n.
                    if (SystemData.nC4H10 < Constants.MezDolninC4H10[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.nC4H10 > Constants.MezHorninC4H10[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SnC4H10MimoMeze"), Constants.MezDolninC4H10[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorninC4H10[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //iC5H12
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Iso-pentane is validated the same way as iso-butane, with its own arrays.
                    if (SystemData.iC5H12 < Constants.MezDolniiC5H12[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.iC5H12 > Constants.MezHorniiC5H12[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SiC5H12MimoMeze"), Constants.MezDolniiC5H12[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniiC5H12[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //nC5H12
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // Normal pentane uses its own n-prefixed arrays, separate from iso-pentane.
                    if (SystemData.nC5H12 < Constants.MezDolninC5H12[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.nC5H12 > Constants.MezHorninC5H12[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SnC5H12MimoMeze"), Constants.MezDolninC5H12[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorninC5H12[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C6H14
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // C6 and heavier components are each checked individually rather than lumped
                    // together.
                    if (SystemData.C6H14 < Constants.MezDolniC6H14[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.C6H14 > Constants.MezHorniC6H14[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC6H14MimoMeze"), Constants.MezDolniC6H14[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC6H14[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C7H16
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The C7 limits are read at this method's index like every other component.
                    if (SystemData.C7H16 < Constants.MezDolniC7H16[(byte)SystemData.PrepocetPodleNormy] ||
                         SystemData.C7H16 > Constants.MezHorniC7H16[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC7H16MimoMeze"), Constants.MezDolniC7H16[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC7H16[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C8H18
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The C8 check follows the same strict-comparison pattern.
                    if (SystemData.C8H18 < Constants.MezDolniC8H18[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.C8H18 > Constants.MezHorniC8H18[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC8H18MimoMeze"), Constants.MezDolniC8H18[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC8H18[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C9H20
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The C9 check follows the same pattern; its message key matches the field
                    // name.
                    if (SystemData.C9H20 < Constants.MezDolniC9H20[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.C9H20 > Constants.MezHorniC9H20[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC9H20MimoMeze"), Constants.MezDolniC9H20[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC9H20[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //C10H22
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // C10 is the heaviest component checked. It is still included in the sum
                    // below.
                    if (SystemData.C10H22 < Constants.MezDolniC10H22[(byte)SystemData.PrepocetPodleNormy] ||
                        SystemData.C10H22 > Constants.MezHorniC10H22[(byte)SystemData.PrepocetPodleNormy])
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SC10H22MimoMeze"), Constants.MezDolniC10H22[(byte)SystemData.PrepocetPodleNormy],
                                                    Constants.MezHorniC10H22[(byte)SystemData.PrepocetPodleNormy]), SystemData);
                    }
                }

                //SUMA SLOZENE PLYNU
                if (SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC
                    || SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                {
                    // The total must lie within 99.99 to 100.01 inclusive, so 99.995 passes and
                    // 99.98 fails. GasCompositionSum is evaluated twice. This runs after the
                    // individual checks, so a bad component and a bad total are both reported.
                    if (SystemData.GasCompositionSum() < 99.99f || SystemData.GasCompositionSum() > 100.01f)
                    {
                        // The message is added without formatting, so it shows no numbers.
                        ListChyb.Add(ResourceString.GetString("SNeni100Procent"), SystemData);
                    }
                }
                #endregion

                #region Kontroly skryte stavy

                //vztazna teplota
                if (SystemData.VztaznaTeplota < -20d || SystemData.VztaznaTeplota > 60d)
                {
                    // The reference-temperature range of −20 to 60 is fixed in base units and
                    // applies whatever method is chosen. For display it is converted with the
                    // default temperature unit. For instance, a factor of 1.8 and offset of 32
                    // would show the range as −4 to 140.
                    ListChyb.Add(string.Format(ResourceString.GetString("SVztaznaTeplotaMimoMeze"), -20d * Constants.DigitJednotek[SystemData.TypTeplotaDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTeplotaDefaultJednotka],
                                              60d * Constants.DigitJednotek[SystemData.TypTeplotaDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTeplotaDefaultJednotka]), SystemData);
                }

                //vztazny tlak
                if (SystemData.VztaznyTlak < 80d || SystemData.VztaznyTlak > 1000d)
                {
                    // The reference-pressure range of 80 to 1000 is in base units and is converted
                    // for display with the default pressure unit's factor and offset.
                    ListChyb.Add(string.Format(ResourceString.GetString("SVztaznyTlakMimoMeze"), 80d * Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka],
                                              1000d * Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka]), SystemData);
                }

                //bar.tlak
                if (SystemData.BarometrickyTlak < 60d || SystemData.BarometrickyTlak > 120d)
                {
                    // Barometric pressure uses the same pressure unit index as the reference
                    // pressure, so both messages display limits in the same unit.
                    ListChyb.Add(string.Format(ResourceString.GetString("SBarometrickyTlakMimoMeze"), 60d * Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka],
                                              120d * Constants.DigitJednotek[SystemData.TypTlakDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypTlakDefaultJednotka]), SystemData);
                }

                //vztazna vyska
                if (SystemData.Vyska < 0f || SystemData.Vyska > 5000f)
                {
                    // Altitude is compared against float literals but displayed through double
                    // arithmetic. The lower limit 0 × factor + offset shows just the altitude
                    // unit's offset.
                    ListChyb.Add(string.Format(ResourceString.GetString("SVyskaNadMoremMimoMeze"), 0d * Constants.DigitJednotek[SystemData.TypVyskaDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypVyskaDefaultJednotka],
                                              5000d * Constants.DigitJednotek[SystemData.TypVyskaDefaultJednotka] + Constants.OffsetJednotek[SystemData.TypVyskaDefaultJednotka]), SystemData);
                }
                #endregion
            }
            /// <summary>
            /// kontrola verze FW mikrokontroleru menicu stavu pocitadla pro generovani dat
            /// </summary>
            /// <param name="lConstParam">konstanty systemovych parametumu</param>
            /// <param name="FW_MSP">verze FW mikrokontroleru menice</param>
            public void CheckFW_MSP(SYSTEMDATAKONST lConstParam, double FW_MSP)
            {
                //kontroly citacu (pouze citace typu Wiegand a Optocross)
                foreach (CITACDATA item in this.ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
                {
                    // Every item returned must really be a CITACDATA, because foreach casts
                    // explicitly and throws on a mismatch. && binds tighter than ||, so a counter
                    // qualifies when it is not a VF input and has the direction bit set, or when
                    // TypEncoderu is nonzero. For example, a VF-input counter with encoder type 1
                    // still qualifies.
                    if (item.Bit_VFVstup == false && item.Bit_SmerWiegand == true || (byte)item.TypEncoderu != 0)   //Wiegand 2dratový nebo Optocross
                    {
                        // This fails only when the firmware is below 1.1 and the counter's parent
                        // board is HWELCOR2 or HWDATCOM2; 1.05 on HWELCOR2 fails, while 1.1
                        // passes. Parent must be non-null.
                        if (FW_MSP < 1.1 && Enums.In(item.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2))
                        {
                            // One entry is added for each qualifying counter, attached to that
                            // counter so the error points at the right item.
                            ListChyb.Add(ResourceString.GetString("SFWMSPNeumiSmerCitani"), item);
                        }
                    }
                }

                //kontroly impulsnich vystupu (kratky impuls)
                if (lConstParam.UmiBytCORTEX == false)
                {
                    // The whole pulse-output check is skipped for CORTEX-capable devices. Every
                    // item matching IMPULSVYSTUP must be an IMPVYSTUPDATA, or the foreach cast
                    // throws.
                    foreach (IMPVYSTUPDATA item in this.ListOfAll(t => Enums.In(t.Typ, Enums.TYP.IMPULSVYSTUP)))
                    {
                        // Only outputs configured for short pulses are affected; normal outputs
                        // pass regardless of firmware or board.
                        if (item.Bit_KratkyPuls == true)
                        {
                            // The check fails only when the converter firmware is below 1.12 and
                            // the output sits on one of the listed boards. On those boards with
                            // firmware 1.12 or newer a short pulse is accepted.
                            if (FW_MSP < 1.12 && Enums.In(item.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWDATCOMAMR2, Enums.TYP.HWDATCOMAMR3, Enums.TYP.DIO8, Enums.TYP.HWSIO, Enums.TYP.HWDATCOMRTU,
                                                                Enums.TYP.HWOPTION2, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWDATCOMK4))
                            {
                                // This uses the overload taking an error-code enum rather than a
                                // resource string, so the text is resolved elsewhere. The entry is
                                // attached to the output item.
                                ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ERROR_SHORT_VARIABLE_OUTPUT_PULS, item);
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
