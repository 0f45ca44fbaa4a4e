/*
 * Builds the parameter tree and runs the consistency checks that report problems to ListChyb
 * (errors) and ListWarning (warnings). Add creates nodes, and SpecialAppend then gives some types
 * fixed child analog inputs. Those inner calls go back through Add, so each child gets the same
 * setup. The check methods each scan the tree for certain node types, work out a limit from the
 * system data and the linked objects, and record one entry per object that breaks it.
 * IsParametersForThisDevice also returns a pass/fail result; the other checks only fill the lists.
 */
using System;
using System.Collections.Generic;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region funkce
            /// <summary>
            /// Adds the fixed children that some node types need right after creation. System types
            /// attach their inputs to ZarizeniHW through Add, and sensor types attach them under
            /// the node just created. Several conditions can match one type, so all matching
            /// branches run.
            /// </summary>
            private void SpecialAppend(Enums.TYP Typ, TreeNodeStructure node)
            {
                if (Typ == Enums.TYP.SYSTEMDATCOMAMR2)
                {
                    // Sets the stored software version on ConstParam for this system type only,
                    // whatever it held before.
                    ConstParam.iVerzeSW = 1.21;
                }

                if (Typ == Enums.TYP.SYSTEMPICOELCOR || Typ == Enums.TYP.SYSTEMNANOELCOR || Typ == Enums.TYP.SYSTEMMELCOR2 || Typ == Enums.TYP.SYSTEMMAXELCOR2)
                {
                    // These calls go through Add with a non-null parent, so they take the
                    // non-system branch and are appended under ZarizeniHW's tree node.
                    Add(Enums.TYP.ANALOG, 0, ZarizeniHW);
                    Add(Enums.TYP.ANALOG, 1, ZarizeniHW);
                }

                if (Typ == Enums.TYP.KOMBICIDLOELGAS)
                {
                    node.Add(Enums.TYP.ANALOG, 0);
                    node.Add(Enums.TYP.ANALOG, 1);
                }

                if (Typ == Enums.TYP.TEPLOTA_4W || Typ == Enums.TYP.DIFTLAKELGAS)
                {
                    node.Add(Enums.TYP.ANALOG, 0);
                }

                if (Typ == Enums.TYP.TLAKELGAS || Typ == Enums.TYP.TEPLOTAELGAS)
                {
                    var result = (ANALOGDATA) node.Add(Enums.TYP.ANALOG, 0);
                }
            }

            /// <summary>
            /// Creates a node of the given type and returns its data object. System types replace
            /// the system data and use the first root node as the target for fixed children. Every
            /// other type gets a new tree node, which is linked under Parent when one is given and
            /// becomes the selected node.
            /// </summary>
            public OBJEKTDATA Add(Enums.TYP Typ, byte Vstup = Byte.MaxValue, OBJEKTDATA Parent = null)
            {
                
                if (Constants.DejVlastnostiTypu(Typ).Systemy)
                {
                    // Vstup is passed on unchanged, so system types get the same Byte.MaxValue
                    // default as other types when the caller omits it.
                    CreateSystemData(Typ, Vstup);

                    SpecialAppend(Typ, Nodes[0]);

                    return SystemData;
                }
                else
                {
                    // The new node is built from the parent's tree node, which is null when there
                    // is no parent.
                    TreeNodeStructure nodeParent = new TreeNodeStructure(Parent?.OwnerTreeNodeStructure);
                    nodeParent.Tag = AddRaw(Typ, Parent);
                    // The data object is linked back to its node before SpecialAppend runs, so
                    // children added there can find their owner through OwnerTreeNodeStructure.
                    nodeParent.Tag.OwnerTreeNodeStructure = nodeParent;
                    nodeParent.Tag.ToDefault(Vstup);
                    if (Parent != null)
                    {
                        // Without a parent the node is created but not inserted under any existing
                        // node here; the caller gets only the returned data object.
                        Parent.OwnerTreeNodeStructure.Nodes.Add(nodeParent);
                    }

                    SpecialAppend(Typ, nodeParent);

                    SelectedNode = nodeParent;
                    return nodeParent.Tag;
                }
            }


            /// <summary>
            /// Checks, in two stages, whether the loaded constant parameters belong to the
            /// connected device and are new enough. Stage one needs the software name to match one
            /// of the names listed for the current system family and the constant-parameter type to
            /// fit. Only when that passes does stage two compare iVerzeSW with the minimum version.
            /// Every failure is also recorded in ListChyb against SystemData.
            /// </summary>
            public Boolean IsParametersForThisDevice(SYSTEMDATAKONST lConstParam)
            {
                Boolean VerzeOK = false;
                // TypKonstOK starts true and is narrowed only for the NANOELCOR3/MELCOR3 family.
                // VerzeOK starts false, so a system type with no case here fails as
                // PARAMETERS_FOR_OTHER_DEVICE.
                Boolean TypKonstOK = true;

                switch (SystemData.Typ)
                {
                    case Enums.TYP.SYSTEMDATCOMRTU:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[3]) && (lConstParam.Typ == Enums.TYP.KONSTDATCOMRTU || lConstParam.Typ == Enums.TYP.SYSTEMDATCOMRTU);
                        break;
                    case Enums.TYP.SYSTEMDATCOM2:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[6]) && (lConstParam.Typ == Enums.TYP.KONSTDATCOM2 || lConstParam.Typ == Enums.TYP.SYSTEMDATCOM2);
                        break;
                    case Enums.TYP.SYSTEMELCOR2:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[2]) && (lConstParam.Typ == Enums.TYP.KONSTELCOR2 || lConstParam.Typ == Enums.TYP.SYSTEMELCOR2);
                        break;
                    // For MELCOR2 and MAXELCOR2, either of the two KONST types is accepted with
                    // any of the five listed names, so the two families cannot be told apart here.
                    case Enums.TYP.SYSTEMMELCOR2:
                    case Enums.TYP.SYSTEMMAXELCOR2:
                        VerzeOK = (
                                    String.Equals(lConstParam.VerzeSWName, Constants.TypySW[8])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[9])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[10])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[13])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[16]))
                            && (lConstParam.Typ == Enums.TYP.KONSTMELCOR2 || lConstParam.Typ == Enums.TYP.KONSTMAXELCOR2);
                        break;
                    case Enums.TYP.SYSTEMNANOELCOR:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[11]) && lConstParam.Typ == Enums.TYP.KONSTNANOELCOR;
                        break;
                    case Enums.TYP.SYSTEMPICOELCOR:
                        VerzeOK = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[12]) || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[14])) && lConstParam.Typ == Enums.TYP.KONSTPICOELCOR;
                        break;
                    case Enums.TYP.SYSTEMPICODATCOM:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[22]) && lConstParam.Typ == Enums.TYP.KONSTPICODATCOM;
                        break;
                    case Enums.TYP.SYSTEMSIO:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[4]) && lConstParam.Typ == Enums.TYP.KONSTSIO;
                        break;
                    case Enums.TYP.SYSTEMDATCOMK4:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[5]) && (lConstParam.Typ == Enums.TYP.KONSTDATCOMK4 || lConstParam.Typ == Enums.TYP.SYSTEMDATCOMK4);
                        break;
                    case Enums.TYP.SYSTEMDATCOMAMR2:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[7]) && lConstParam.Typ == Enums.TYP.KONSTDATCOMAMR2;
                        break;
                    case Enums.TYP.SYSTEMDATCOMAMR3:
                        VerzeOK = String.Equals(lConstParam.VerzeSWName, Constants.TypySW[7]) && lConstParam.Typ == Enums.TYP.KONSTDATCOMAMR3;
                        break;
                    // Here VerzeOK accepts either KONST type. The exact pairing is checked
                    // separately below, so a swapped family is reported as
                    // PARAMETERS_DIFFERENTLY_FROM_CONST rather than as another device.
                    case Enums.TYP.SYSTEMNANOELCOR3:
                    case Enums.TYP.SYSTEMMELCOR3:
                        VerzeOK = ((
                                    String.Equals(lConstParam.VerzeSWName, Constants.TypySW[19])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[20])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[21])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[34])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[35])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[36]))
                            && Enums.In<Enums.TYP>(lConstParam.Typ, new[] { Enums.TYP.KONSTNANOELCOR3, Enums.TYP.KONSTMELCOR3 }));
                            // Example: system SYSTEMNANOELCOR3 with constants of type KONSTMELCOR3
                            // and a listed name gives VerzeOK true and TypKonstOK false.
                            if (SystemData.Typ == Enums.TYP.SYSTEMNANOELCOR3) 
                                                    TypKonstOK = lConstParam.Typ == Enums.TYP.KONSTNANOELCOR3;
                        if (SystemData.Typ == Enums.TYP.SYSTEMMELCOR3)
                            TypKonstOK = lConstParam.Typ == Enums.TYP.KONSTMELCOR3;
                        break;
                    case Enums.TYP.SYSTEMLITEELCOR3:
                        VerzeOK = (
                                    String.Equals(lConstParam.VerzeSWName, Constants.TypySW[31])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[32])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[33])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[39])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[40])
                            )
                            && lConstParam.Typ == Enums.TYP.KONSTLITEELCOR3;
                        break;
                    // This family has no exact type pairing, so TypKonstOK stays true for either
                    // of its two KONST types.
                    case Enums.TYP.SYSTEMPICOELCOR3:
                    case Enums.TYP.SYSTEMULTRAPICOELCOR3:

                        VerzeOK = ((
                                    String.Equals(lConstParam.VerzeSWName, Constants.TypySW[37])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[38])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[41])
                                || String.Equals(lConstParam.VerzeSWName, Constants.TypySW[42])
                                )
                            && Enums.In<Enums.TYP>(lConstParam.Typ, new[] { Enums.TYP.KONSTPICOELCOR3, Enums.TYP.KONSTULTRAPICOELCOR3 }));
                        break;
                }
                // When both flags fail, both errors are recorded, one after the other.
                if (!(VerzeOK && TypKonstOK))
                {
                    if (!VerzeOK)
                    {
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.PARAMETERS_FOR_OTHER_DEVICE, SystemData);
                    }
                    if (!TypKonstOK)
                    {
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.PARAMETERS_DIFFERENTLY_FROM_CONST, SystemData);
                    }
                } 
                else
                {
                    // kontrola verze

                    VerzeOK = false;
                    // Stage two starts from false again. A case that finds no matching rule leaves
                    // it false and reports DEVICE_TOO_OLD.
                    switch (SystemData.Typ)
                    {
                        case Enums.TYP.SYSTEMDATCOMRTU:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[3];
                            break;
                        case Enums.TYP.SYSTEMDATCOM2:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[6];
                            break;
                        case Enums.TYP.SYSTEMELCOR2:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[2];
                            break;
                        case Enums.TYP.SYSTEMMELCOR2:
                        case Enums.TYP.SYSTEMMAXELCOR2:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[8];
                            break;
                        case Enums.TYP.SYSTEMNANOELCOR:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[11];
                            break;
                        // picoELCOR chooses its minimum by TypSW instead of by name. A TypSW that
                        // is neither value leaves VerzeOK false.
                        case Enums.TYP.SYSTEMPICOELCOR:
                            if (lConstParam.TypSW == TYPSW.TypSW_picoELCORLite)
                            {        
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[14];
                            }
                            if (lConstParam.TypSW == TYPSW.TypSW_picoELCOR)
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[12];
                            }
                            break;
                        case Enums.TYP.SYSTEMPICODATCOM:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[22];
                            break;
                        case Enums.TYP.SYSTEMSIO:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[4];
                            break;
                        case Enums.TYP.SYSTEMDATCOMK4:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[5];
                            break;
                        case Enums.TYP.SYSTEMDATCOMAMR2:
                        // AMR2 and AMR3 share one minimum, just as they share one software name in
                        // stage one.
                        case Enums.TYP.SYSTEMDATCOMAMR3:
                            VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[7];
                            break;
                        // For the multi-name families, the minimum is taken from the same index as
                        // the name that matched in stage one. Stage one has already ensured that
                        // one of these names matches.
                        case Enums.TYP.SYSTEMNANOELCOR3:
                        case Enums.TYP.SYSTEMMELCOR3:
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[19]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[19];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[20]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[20];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[21]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[21];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[34]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[34];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[35]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[35];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[36]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[36];
                            }
                            break;
                        case Enums.TYP.SYSTEMLITEELCOR3:
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[31]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[31];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[32]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[32];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[33]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[33];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[39]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[39];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[40]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[40];
                            }
                            break;
                        case Enums.TYP.SYSTEMPICOELCOR3:
                        case Enums.TYP.SYSTEMULTRAPICOELCOR3:

                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[37]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[37];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[38]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[38];
                            }

                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[41]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[41];
                            }
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[42]))
                            {
                                VerzeOK = lConstParam.iVerzeSW >= Constants.MinVerzeSW[42];
                            }
                            break;
                    }

                    if (!VerzeOK)
                    {
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.DEVICE_TOO_OLD, SystemData);
                    }
                }


                // In the mismatch branch this is always false. In the version branch TypKonstOK is
                // true, so the result equals the version check.
                return VerzeOK & TypKonstOK;
            }

            /// <summary>
            /// Checks counter capacities against one flow limit, QMax, that the caller supplies for
            /// all metrological counters. An error is added for each counter that could overflow.
            /// </summary>
            public void KontrolaQMax(float QMin, float QMax)
            {
                // Only counters flagged Bit_VelicinaMetrolog are checked; the rest are skipped.
                foreach (CITACDATA item in ListOfAll(t => t.Typ == Enums.TYP.CITACDOUBLE))
                {
                    if (item.Bit_VelicinaMetrolog)
                    {
                        // With QMax at zero or below, the capacity test below cannot fire, because
                        // 10^Pretoceni is always positive. Only this error is added.
                        if (QMax <= 0)
                        {
                            ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni1"), item.Oznaceni), item);
                        }
                        // Capacity is 10 to the power of Pretoceni. Example: Pretoceni 8 gives
                        // 100,000,000; QMax 10,000 needs 80,000,000 and passes, while QMax 20,000
                        // needs 160,000,000 and fails.
                        if (Math.Pow(10, item.Pretoceni) < (QMax * 8000d))
                        {
                            ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni2"), item.Oznaceni), item);
                        }
                    }
                }

                // Conversion counters are checked against the system-wide volume capacity, through
                // the base counter they point to.
                foreach (CITACPREPDATA item in ListOfAll(t => t.Typ == Enums.TYP.CITACPREP))
                {
                    if (item.Bit_VelicinaMetrolog)
                    {
                        // If the linked object is missing or is not a counter, the entry is
                        // skipped without an error.
                        CITACDATA itemCitac = item.AdresaDatCitace.TypCisloObjekt as CITACDATA;
                        if (itemCitac != null)
                        {


                            // The scale here is fixed at 100, so the limit is QMax × 800,000.
                            // Example: QMax 10 needs a capacity of at least 8,000,000.
                            // PocetCelychMistObjem is that capacity on ELCOR3, otherwise a digit count.
                            double PrepTlak = 100;
                            // Example for a non-ELCOR3 device: 7 digits give 10,000,000, and QMax
                            // 20 needs 16,000,000, so an error is raised against the base counter.
                            if (QMax > 0 && (SystemData.Umi_ELCOR3 ? SystemData.PocetCelychMistObjem : Math.Pow(10, SystemData.PocetCelychMistObjem)) < (QMax * 8000d * PrepTlak))
                            {
                                ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni"), itemCitac.Oznaceni, item.Oznaceni), itemCitac);
                            }
                        }
                    }
                }

            }

            /// <summary>
            /// Checks that each conversion coefficient's spare pressure and spare temperature lie
            /// within the measuring range of the analog input it points to. Results go to
            /// ListWarning only, so they do not count as errors.
            /// </summary>
            public void CheckSpareValues()
            {
                foreach (KOEFPREPDATA item in ListOfAll(t => t.Typ == Enums.TYP.KOEFPREP))
                {
                    ANALOGDATA AnalogOfPressure = item.AdresaDatTlaku.TypCisloObjekt as ANALOGDATA;
                    ANALOGDATA AnalogOfTemperature = item.AdresaDatTeploty.TypCisloObjekt as ANALOGDATA;


                    if (AnalogOfPressure != null)
                    {
                        // The range ends are moved from the input's units by subtracting the unit
                        // offset and dividing by the unit digit. The 1.000001 and 0.999999 factors
                        // widen positive limits a little, so a spare value exactly on a limit
                        // survives rounding. Example: Min 80, offset 0, digit 1 gives a lower
                        // bound of about 79.99992, so a spare value of 80 passes.
                        if ((AnalogOfPressure.MinMericiRozsah - Constants.OffsetJednotek[AnalogOfPressure.TypJednotky]) / (Constants.DigitJednotek[AnalogOfPressure.TypJednotky] * 1.000001)
                            > (item.NahradniTlak - KorekceProRelativniTlak(SystemData, AnalogOfPressure))
                            || (AnalogOfPressure.MaxMericiRozsah - Constants.OffsetJednotek[AnalogOfPressure.TypJednotky]) / (Constants.DigitJednotek[AnalogOfPressure.TypJednotky] * 0.999999)
                                                        < (item.NahradniTlak - KorekceProRelativniTlak(SystemData, AnalogOfPressure)))
                        {
                            ListWarning.Add(String.Format(ResourceString.GetString("SNahradniHodnotaTlakuMimoMeze"), item.Oznaceni), item);
                        }
                    }
                    else
                    {
                        // Without a linked pressure input, a fixed range of 80 to 7000 is used,
                        // with both ends allowed.
                        if ((item.NahradniTlak < 80) || (item.NahradniTlak > 7000))
                        {

                            ListWarning.Add(String.Format(ResourceString.GetString("SNahradniHodnotaTlakuMimoMeze"), item.Oznaceni), item);
                        }
                    }
                    // Temperature has no tolerance factors and no relative-pressure correction. A
                    // missing temperature input produces no warning.
                    if (AnalogOfTemperature != null)
                    {
                        if ((AnalogOfTemperature.MinMericiRozsah - Constants.OffsetJednotek[AnalogOfTemperature.TypJednotky]) / Constants.DigitJednotek[AnalogOfTemperature.TypJednotky] > item.NahradniTeplota
                            || (AnalogOfTemperature.MaxMericiRozsah - Constants.OffsetJednotek[AnalogOfTemperature.TypJednotky]) / Constants.DigitJednotek[AnalogOfTemperature.TypJednotky] < item.NahradniTeplota)
                        {
                            ListWarning.Add(String.Format(ResourceString.GetString("SNahradniHodnotaTeplotyMimoMeze"), item.Oznaceni), item);
                        }
                    }

                }
            }

            /// <summary>
            /// ELCOR3-only version of the counter capacity check. It uses each counter's own
            /// MaxPrutok and, for conversion counters, an effective pressure taken from the linked
            /// conversion coefficient. lConstParam lets a caller check against constants that are
            /// not yet stored; null falls back to ConstParam.
            /// </summary>
            public void CheckCountersRange(SYSTEMDATAKONST lConstParam = null)
            {
                // The whole check is skipped unless the constants support ELCOR3 and the region is
                // neither Generic nor PTB.
                if ((lConstParam != null ? lConstParam : this.ConstParam).Umi_ELCOR3 && 
                    SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && SystemData.RegionPouziti != Enums.REGIONPOUZITI.PTB)
                {
                    foreach (CITACDATA item in ListOfAll(t => t.Typ == Enums.TYP.CITACDOUBLE))
                    {
                        if (item.Bit_VelicinaMetrolog)
                        {
                            // As in KontrolaQMax, a non-positive MaxPrutok gives only this error,
                            // because the capacity test cannot fire.
                            if (item.MaxPrutok <= 0)
                            {
                                ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni1"), item.Oznaceni), item);
                            }
                            if (Math.Pow(10, item.Pretoceni) < (item.MaxPrutok * 8000d))
                            {
                                ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni2"), item.Oznaceni), item);
                            }
                        }
                    }

                    foreach (CITACPREPDATA item in ListOfAll(t => t.Typ == Enums.TYP.CITACPREP))
                    {
                        if (item.Bit_VelicinaMetrolog)
                        {
                            CITACDATA itemCitac = item.AdresaDatCitace.TypCisloObjekt as CITACDATA;
                            KOEFPREPDATA itemPrep = item.AdresaDatPrepoctu.TypCisloObjekt as KOEFPREPDATA;
                            if (itemCitac != null)
                            {
                                // 100 is used unscaled when no conversion coefficient is linked.
                                // Once a coefficient exists, the value is replaced and then scaled
                                // below.
                                float PrepTlak = 100;
                                if (itemPrep != null)
                                {
                                    PrepTlak = (float)(itemPrep.NahradniTlak);
                                    // In pressure-calculation mode, the top of the pressure
                                    // input's measuring range is used instead of the spare
                                    // pressure. It is converted to kPa in place through the ref
                                    // argument.
                                    if (itemPrep.ModVypoctuTlaku)
                                    {
                                        if (itemPrep.AdresaDatTlaku.TypCisloObjekt != null)
                                        {
                                            ANALOGDATA AnalogOfPressure = itemPrep.AdresaDatTlaku.TypCisloObjekt as ANALOGDATA;
                                            PrepTlak = (float)(AnalogOfPressure.MaxMericiRozsah);
                                            Boolean ZmenaJednotek = measUnitUnit(AnalogOfPressure.TypJednotky, Enums.UNIT.kPa, ref PrepTlak);
                                            // When measUnitUnit returns true, the converted value
                                            // is discarded and the spare pressure is used instead.
                                            if (ZmenaJednotek)
                                            {
                                                PrepTlak = itemPrep.NahradniTlak;
                                            }

                                        }
                                    }
                                    // Adding 273.15 turns the reference temperature from Celsius
                                    // to kelvin. Example: pressure 200, reference 20 °C and 100
                                    // gives 200 × 293.15 / 100 / 233.15 ≈ 2.515.
                                    PrepTlak = (float)(PrepTlak * (SystemData.VztaznaTeplota + 273.15) / SystemData.VztaznyTlak / 233.15);
                                }
                                // PocetCelychMistObjem is compared directly, without a power of
                                // ten, because only ELCOR3 devices reach this point. With the
                                // example factor 2.515 and MaxPrutok 100, any capacity below about
                                // 2,012,000 gives an error, recorded against the conversion
                                // counter.
                                if (PrepTlak > 0 && itemCitac.MaxPrutok > 0 && SystemData.PocetCelychMistObjem < (itemCitac.MaxPrutok * 8000d * PrepTlak))
                                {
                                    ListChyb.Add(String.Format(ResourceString.GetString("SVelkyPrutokMalePretoceni"), itemCitac.Oznaceni, item.Oznaceni), item);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Applies only when JePristrojPakistan holds for ConstParam and the input board ID is
            /// 3. Then each HWMELCOR3 or HWNANOELCOR3 device may use only outputs 0 and 1.
            /// </summary>
            public void CheckVyrobni(VyrobniInformaceFabric setupVC)
            {
                if (JePristrojPakistan(ConstParam))
                {
                    if (setupVC.InputBoardID == 3)
                    {
                        foreach (ZARIZENIDATA item in ListOfZarizeni(t => Enums.In<Enums.TYP>(t.Typ, new[] { Enums.TYP.HWMELCOR3, Enums.TYP.HWNANOELCOR3 })))
                        {
                            foreach (VELICINADATA itemV in item.OwnerTreeNodeStructure.ListOfVeliciny())
                            {
                                // Only binary, analog and pulse outputs are limited; any such
                                // output with Vstup of 2 or more gets an error.
                                if (Enums.In<Enums.TYP>(itemV.Typ, new[] { Enums.TYP.BINARVYSTUP, Enums.TYP.ANALOGVYSTUP, Enums.TYP.IMPULSVYSTUP }) && itemV.Vstup > 1)
                                {
                                    ListChyb.Add(string.Format(ResourceString.GetString("sMaxPocetVystupHW"), itemV.Oznaceni), itemV);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Finds devices that share a serial port, protocol and address. It first maps each
            /// device to a check record, then compares every pair of records.
            /// </summary>
            public void KontrolaAdresZarizeni()
            {
                List<KONTROLAADRESACEZARIZENI> XZarizeni = new List<KONTROLAADRESACEZARIZENI>();
                foreach (ZARIZENIDATA item in ListOfAll(t => t is ZARIZENIDATA))
                {
                    KONTROLAADRESACEZARIZENI ObjKontroly = new KONTROLAADRESACEZARIZENI();
                    // Device types not listed here, and ELCOR2-family devices whose protocol has
                    // no case below, are left with the record's initial Typ and are dropped if
                    // that is 0.
                    switch (item.Typ)
                    {
                        case Enums.TYP.HWELCOR2:
                        case Enums.TYP.HWDATCOM2:
                        case Enums.TYP.HWDATCOMAMR2:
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
                        case Enums.TYP.ENCODER_SCR:
                        case Enums.TYP.PRISTROJOBECNY:
                        case Enums.TYP.ENCODER_HF:
                        case Enums.TYP.ENCODER_NAMUR3:
                        case Enums.TYP.ENCODER_SCR3:
                        case Enums.TYP.HWDATCOMK4:
                        case Enums.TYP.HWMELCOR2:
                        case Enums.TYP.HWOPTIONMELCOR2:
                        case Enums.TYP.HWDATCOMAMR3:
                        case Enums.TYP.HWMAXELCOR2:
                        case Enums.TYP.HWNANOELCOR:
                        case Enums.TYP.HWOPTION2:
                        case Enums.TYP.ENCODER_NAMUR:
                        case Enums.TYP.TEPLOTA_4W:
                        case Enums.TYP.TMR:
                        case Enums.TYP.KOMBICIDLOELGAS:
                            ObjKontroly.Zarizeni = item;
                            ObjKontroly.Typ = 1;
                            ObjKontroly.Adresa1 = item.Adresa;
                            ObjKontroly.Adresa2 = 0;
                            ObjKontroly.Protokol = Enums.PROTOCOLS.MODBUS;
                            ObjKontroly.SeriovyPort = item.Bit_PORT;
                            break;
                        case Enums.TYP.ELCOR94:
                            ObjKontroly.Zarizeni = item;
                            ObjKontroly.Typ = 1;
                            ObjKontroly.Adresa1 = item.Adresa;
                            ObjKontroly.Adresa2 = 0;
                            // ELCOR94 keeps DMBRADIO as its protocol, unlike the ELCOR2 family
                            // below, which is moved to DMB.
                            ObjKontroly.Protokol = Enums.PROTOCOLS.DMBRADIO;
                            ObjKontroly.SeriovyPort = item.Bit_PORT;
                            break;
                        case Enums.TYP.DATCOM:
                            ObjKontroly.Zarizeni = item;
                            ObjKontroly.Typ = 3;
                            ObjKontroly.Adresa1 = ((DATCOMDATA)item).Adresa1;
                            ObjKontroly.Adresa2 = ((DATCOMDATA)item).Adresa;
                            ObjKontroly.Protokol = Enums.PROTOCOLS.PELMELIO;
                            ObjKontroly.SeriovyPort = item.Bit_PORT;
                            break;
                        case Enums.TYP.DISPLAY:
                            ObjKontroly.Zarizeni = item;
                            ObjKontroly.Typ = 1;
                            ObjKontroly.Adresa1 = item.Adresa;
                            ObjKontroly.Adresa2 = 0;
                            ObjKontroly.Protokol = Enums.PROTOCOLS.MODBUS;

                            // The display's port is copied only on SYSTEMDATCOMK4 systems;
                            // otherwise the record keeps its initial port value.
                            if (SystemData.Typ == Enums.TYP.SYSTEMDATCOMK4)
                            {
                                ObjKontroly.SeriovyPort = item.Bit_PORT;
                            }
                            break;
                        case Enums.TYP.ELCOR2:
                        case Enums.TYP.DATCOM2:
                        case Enums.TYP.DATCOMRTU:
                        case Enums.TYP.SIO:
                        case Enums.TYP.DATCOMAMR2:
                        case Enums.TYP.DATCOMK4:
                        case Enums.TYP.MELCOR2:
                        case Enums.TYP.DATCOMAMR3:
                        case Enums.TYP.MAXELCOR2:
                        case Enums.TYP.PRISTROJELGAS2:
                            ObjKontroly.Zarizeni = item;
                            // The whole group is read as ELCOR2DATA, so every type listed here
                            // must share that data class for the cast to succeed.
                            ObjKontroly.Adresa1 = ((ELCOR2DATA)item).Adresa1;
                            ObjKontroly.Adresa2 = ((ELCOR2DATA)item).Adresa;
                            ObjKontroly.Protokol = ((ELCOR2DATA)item).Protokol;
                            switch (ObjKontroly.Protokol)
                            {
                                case Enums.PROTOCOLS.PELMELIO:
                                    ObjKontroly.Typ = 3;
                                    break;
                                case Enums.PROTOCOLS.QMD:
                                    ObjKontroly.Typ = 2;
                                    break;
                                case Enums.PROTOCOLS.RDS:
                                    ObjKontroly.Typ = 1;
                                    break;
                                case Enums.PROTOCOLS.MODBUS:
                                    ObjKontroly.Typ = 1;
                                    break;
                                case Enums.PROTOCOLS.DMBRADIO:
                                    ObjKontroly.Typ = 1;
                                    // DMBRADIO is checked as DMB, so a radio device and a wired
                                    // DMB device on the same port with the same address count as a
                                    // clash.
                                    ObjKontroly.Protokol = Enums.PROTOCOLS.DMB;
                                    break;
                                case Enums.PROTOCOLS.DMB:
                                    ObjKontroly.Typ = 3;
                                    break;
                            }

                            ObjKontroly.SeriovyPort = item.Bit_PORT;

                            break;
                    }
                    if (ObjKontroly.Typ != 0)
                    {
                        XZarizeni.Add(ObjKontroly);
                    }
                }

                // Every ordered pair is tested, so both devices in a clashing pair get their own
                // error. Three devices on one address give six entries.
                for (int i = 0; i < XZarizeni.Count; i++)
                {
                    for (int j = 0; j < XZarizeni.Count; j++)
                    {
                        if (i != j && XZarizeni[i].SeriovyPort == XZarizeni[j].SeriovyPort && XZarizeni[i].Protokol == XZarizeni[j].Protokol && XZarizeni[i].Adresa == XZarizeni[j].Adresa)
                        {
                            ListChyb.Add(string.Format(ResourceString.GetString("SAdresyZarizeniJsouDuplicitni"), XZarizeni[i].AdresaStr, XZarizeni[i].Sbernice), XZarizeni[i].Zarizeni);
                        }
                    }
                }
            }
            #endregion
        }
    }
}
