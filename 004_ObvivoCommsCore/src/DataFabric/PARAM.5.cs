/*
 * Works out and stores the measurement period, in seconds, of objects in the parameter tree.
 * PeriodMeasureNodeChange sorts an object by its Typ into types whose period can be set and types
 * whose period cannot. For a settable type, the requested value goes through PeriodMeasureAlign
 * twice, first with the parent's limits and then with the object's own. The result is written only
 * when it differs from the stored period. PeriodMeasureAlign only computes a value and stores
 * nothing. Its limits come from the object type, the parent type, the input number, the metrology
 * flag on child nodes, the encoder type and the software variant in HaspInfo.
 */
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Returns true for any type in the first case group, whether or not the stored value
        /// changed. Returns false for the fixed-period group, for unlisted types, and when the
        /// confirmation for ELGAS sensors refuses. periodaSekund is passed by value, so aligning it
        /// never reaches the caller.
        /// </summary>
        public static bool PeriodMeasureNodeChange(PARAM.OBJEKTDATA velicina, ushort periodaSekund)
        {
            switch (velicina.Typ)
            {
                case Enums.TYP.SYSTEMDATCOMRTU:
                case Enums.TYP.HWDATCOMRTU:
                case Enums.TYP.SYSTEMELCOR2:
                case Enums.TYP.HWELCOR2:
                case Enums.TYP.SYSTEMDATCOM2:
                case Enums.TYP.HWDATCOM2:
                case Enums.TYP.DATCOM:
                case Enums.TYP.ELCOR94:
                case Enums.TYP.ELCOR2:
                case Enums.TYP.DATCOM2:
                case Enums.TYP.DATCOMRTU:
                case Enums.TYP.SYSTEMSIO:
                case Enums.TYP.HWSIO:
                case Enums.TYP.SIO:
                case Enums.TYP.SYSTEMDATCOMAMR2:
                case Enums.TYP.HWDATCOMAMR2:
                case Enums.TYP.DATCOMAMR2:
                case Enums.TYP.uELCOR:
                case Enums.TYP.SIP01:
                case Enums.TYP.DIFTLAKELGAS:
                case Enums.TYP.AI7A:
                case Enums.TYP.STATISTIKA:
                case Enums.TYP.VYPOCTY:
                case Enums.TYP.ANALOG:
                case Enums.TYP.CITAC:
                case Enums.TYP.PRUTOK:
                case Enums.TYP.TLAKELGAS:
                case Enums.TYP.TEPLOTAELGAS:
                case Enums.TYP.AI7:
                case Enums.TYP.DIO8:
                case Enums.TYP.AO2:
                case Enums.TYP.CTECKAVSTUPU:
                case Enums.TYP.ANALOGVYSTUP:
                case Enums.TYP.IMPULSVYSTUP:
                case Enums.TYP.CITACDOUBLE:
                case Enums.TYP.ANALOGINT:
                case Enums.TYP.CITACINT:
                case Enums.TYP.ANALOGINTDOUBLE:
                case Enums.TYP.PRISTROJMODBUS:
                case Enums.TYP.DRESSERMC2:
                case Enums.TYP.ENCODER_SCR:
                case Enums.TYP.ENCODER_HF:
                case Enums.TYP.INDEXER:
                case Enums.TYP.ENCODER_NAMUR3:
                case Enums.TYP.ENCODER_SCR3:
                case Enums.TYP.SYSTEMDATCOMK4:
                case Enums.TYP.HWDATCOMK4:
                case Enums.TYP.DATCOMK4:
                case Enums.TYP.SYSTEMMELCOR2:
                case Enums.TYP.HWMELCOR2:
                case Enums.TYP.MELCOR2:
                case Enums.TYP.HWOPTIONMELCOR2:
                case Enums.TYP.SYSTEMDATCOMAMR3:
                case Enums.TYP.HWDATCOMAMR3:
                case Enums.TYP.DATCOMAMR3:
                case Enums.TYP.SYSTEMMAXELCOR2:
                case Enums.TYP.HWMAXELCOR2:
                case Enums.TYP.MAXELCOR2:
                case Enums.TYP.PRISTROJELGAS2:
                case Enums.TYP.SYSTEMNANOELCOR:
                case Enums.TYP.HWNANOELCOR:
                case Enums.TYP.SYSTEMPICOELCOR:
                case Enums.TYP.HWPICOELCOR:
                case Enums.TYP.HWOPTION2:
                case Enums.TYP.SYSTEMNANOELCOR3:
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.SYSTEMPICOELCOR3:
                case Enums.TYP.HWPICOELCOR3:
                case Enums.TYP.EXT1:
                case Enums.TYP.SYSTEMPICODATCOM:
                case Enums.TYP.HWPICODATCOM:
                case Enums.TYP.ENCODER_NAMUR:
                case Enums.TYP.AI_ELCOR3:
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.SRM:
                case Enums.TYP.TEPLOTA_4W:
                case Enums.TYP.TMR:
                case Enums.TYP.KOMBICIDLOELGAS:
                case Enums.TYP.EXT2:
                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                case Enums.TYP.HWULTRAPICOELCOR3:
                    // The parent's limits are applied first and the object's own limits last, so
                    // where they conflict the object's rule wins. Example: 60 requested for an
                    // ANALOG on input 1 under HWMELCOR3. The parent cap gives 30, then the analog
                    // rule forces 120, and 120 is stored. A null parent, or a STATISTIKA or
                    // VYPOCTY parent, is skipped here, because those parents would swap in their
                    // own fixed period.
                    if ((velicina.Parent is PARAM.OBJEKTDATA && !(velicina.Parent.Typ == Enums.TYP.STATISTIKA || velicina.Parent.Typ == Enums.TYP.VYPOCTY)))
                        periodaSekund = PeriodMeasureAlign(velicina.Parent, periodaSekund);
                    periodaSekund = PeriodMeasureAlign(velicina, periodaSekund);

                    // If the aligned value equals the stored one, nothing is written or passed on,
                    // and the method still reports true.
                    if (DejPeriodyMereniDataSekund(velicina) != periodaSekund)
                    {
                        // For the four ELGAS sensor types, FArUpravPerioduMereni gets the tree
                        // nodes of the object and of its parent. A false result drops the change
                        // before anything is stored. These types therefore need a non-null Parent,
                        // since its OwnerTreeNodeStructure is read.
                        if ((velicina.Typ == Enums.TYP.TLAKELGAS || velicina.Typ == Enums.TYP.TEPLOTAELGAS || velicina.Typ == Enums.TYP.TEPLOTA_4W || velicina.Typ == Enums.TYP.KOMBICIDLOELGAS)
                            && !(PARAM.FArUpravPerioduMereni(null, velicina.OwnerTreeNodeStructure, velicina.Parent.OwnerTreeNodeStructure)))
                            return false;
                        // Stored only after every check has passed, so a refused change leaves the
                        // old period untouched.
                        SetPeriodyMereniDataSekund(velicina, periodaSekund);
                        // After a counter's period changes, the new value is also handed to
                        // propisPerioduDoPrutoku with the counter as its argument.
                        if (velicina is PARAM.CITACDATA)
                            propisPerioduDoPrutoku(velicina as PARAM.CITACDATA);
                    }
                    return true;

                // These types have no settable measurement period. They return false without any
                // alignment or storing.
                case Enums.TYP.KONSTDATCOMRTU:
                case Enums.TYP.KONSTELCOR2:
                case Enums.TYP.KONSTDATCOM2:
                case Enums.TYP.KONSTDATCOMK4:
                case Enums.TYP.KONSTSIO:
                case Enums.TYP.KONSTDATCOMAMR2:
                case Enums.TYP.BINSTAV:
                case Enums.TYP.CITACPREP:
                case Enums.TYP.PRUTOKPREP:
                case Enums.TYP.KOEFPREP:
                case Enums.TYP.UPS:
                case Enums.TYP.DISPLAY:
                case Enums.TYP.CITACNAHR:
                case Enums.TYP.CITACPREPNAHR:
                case Enums.TYP.KOMPRES:
                case Enums.TYP.OKNO:
                case Enums.TYP.CITACKOR:
                case Enums.TYP.BINARVYSTUP:
                case Enums.TYP.CITACNAHRDOUBLE:
                case Enums.TYP.BINARINT:
                case Enums.TYP.DIAGNOSTIKA:
                case Enums.TYP.ROVNICE:
                case Enums.TYP.CHYBAZARIZENI:
                case Enums.TYP.SUMAALARMU:
                case Enums.TYP.KONTROLAVSTUPU:
                case Enums.TYP.KODVSTUPU:
                case Enums.TYP.TIMER:
                case Enums.TYP.SUMAVOLANI:
                case Enums.TYP.OKNOTARIF:
                case Enums.TYP.CITACTARIF:
                case Enums.TYP.CITACPREPTARIF:
                case Enums.TYP.SETPOINT:
                case Enums.TYP.RYCHLYARCHIV:
                case Enums.TYP.CITACROZDIL:
                case Enums.TYP.CITACPREPROZDIL:
                case Enums.TYP.KOMPRES_Z:
                case Enums.TYP.KOMPRES_ZB:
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
                case Enums.TYP.PRUTOKKOR:
                case Enums.TYP.FTPKLIENT:
                case Enums.TYP.VOLANIMAPA:
                case Enums.TYP.MODBUSMAPA:
                case Enums.TYP.PRISTROJOBECNY:
                case Enums.TYP.QUICKBUTTONMAPA:
                case Enums.TYP.KONSTMELCOR2:
                case Enums.TYP.KONSTDATCOMAMR3:
                case Enums.TYP.KONSTMAXELCOR2:
                case Enums.TYP.KONSTNANOELCOR:
                case Enums.TYP.KONSTPICOELCOR:
                case Enums.TYP.HTTPKLIENT:
                case Enums.TYP.SMSCTRMAPA:
                case Enums.TYP.SMSTXTMAPA:
                case Enums.TYP.SYNCHRCASU:
                case Enums.TYP.KONSTNANOELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                case Enums.TYP.KONSTPICOELCOR3:
                case Enums.TYP.MODEM:
                case Enums.TYP.KONSTPICODATCOM:
                case Enums.TYP.CYVAZAKLIENT:
                case Enums.TYP.MODBUSMAPA_E3:
                case Enums.TYP.DSFGKLIENT:
                case Enums.TYP.DLMSSERVER:
                case Enums.TYP.HUSTOTA:
                    return false;
            }
            // Types in neither list also give false, which callers cannot tell apart from a
            // refused change.
            return false;
        }

        /// <summary>
        /// Returns the requested period adjusted to the limits of this object's type, and stores
        /// nothing. Types not handled below get the input back unchanged. PeriodMeasureNodeChange
        /// calls it for the parent and then for the object, so a value may pass through two of
        /// these cases in turn.
        /// </summary>
        public static ushort PeriodMeasureAlign(PARAM.OBJEKTDATA velicina, ushort periodaSekund)
        {
            switch (velicina.Typ)
            {
                // Clamped to the range 10 to 30 seconds. Examples: 5 becomes 10, 45 becomes 30,
                // and 20 stays 20.
                case Enums.TYP.SYSTEMPICOELCOR3:
                case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                    if (periodaSekund > 30)
                        periodaSekund = 30;
                    if (periodaSekund < 10)
                        periodaSekund = 10;
                    break;

                // Only an upper cap of 30 applies here, so small values such as 1 pass through
                // unchanged.
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.SRM:
                    if (periodaSekund > 30)
                        periodaSekund = 30;
                    break;

                // The cap of 30 always applies. The floor of 10 applies only when the HASP
                // software variant, read as an int, is below 4. Example: a request of 5 stays 5 on
                // variant 4 or higher, but becomes 10 on variant 3.
                case Enums.TYP.HWPICOELCOR3:
                case Enums.TYP.HWULTRAPICOELCOR3:
                    if (periodaSekund > 30)
                        periodaSekund = 30;
                    if (periodaSekund < 10 && (int)VallaVio.HASP.HaspInfo.VariantaSW < 4)
                        periodaSekund = 10;
                    break;

                // The limits depend on the ANALOGDATA in the Tag of the first two child nodes, and
                // the Nodes.Count checks guard the index. The cap of 30 applies when the first
                // child is metrological. The floor of 10 applies when either of the first two is.
                // Example: if only the second child is metrological, 45 stays 45 but 5 becomes 10.
                case Enums.TYP.KOMBICIDLOELGAS:
                    if (periodaSekund > 30 && velicina.OwnerTreeNodeStructure.Nodes.Count > 0 && (velicina.OwnerTreeNodeStructure.Nodes[0].Tag as PARAM.ANALOGDATA).Bit_VelicinaMetrolog)
                        periodaSekund = 30;
                    if (periodaSekund < 10 && ((velicina.OwnerTreeNodeStructure.Nodes.Count > 0 && (velicina.OwnerTreeNodeStructure.Nodes[0].Tag as PARAM.ANALOGDATA).Bit_VelicinaMetrolog) || (velicina.OwnerTreeNodeStructure.Nodes.Count > 1 && (velicina.OwnerTreeNodeStructure.Nodes[1].Tag as PARAM.ANALOGDATA).Bit_VelicinaMetrolog)))
                        periodaSekund = 10;
                    break;

                // With asynchronous messages enabled the floor is 30, otherwise it is 10. Neither
                // branch has an upper cap, so 300 stays 300 in both.
                case Enums.TYP.ENCODER_SCR3:
                    if ((velicina as ZARIZENIDATA).Bit_Asynchr_MSG)
                    {
                        if (periodaSekund < 30)
                            periodaSekund = 30;
                    }
                    else if (periodaSekund < 10)
                        periodaSekund = 10;
                    break;

                // For the listed hardware parents and input numbers, the period is forced to 120
                // whatever was requested, so both 10 and 600 become 120. The inputs are 0 to 2
                // under the ELCOR2, DATCOM2, AMR and ELCOR3 hardware parents, and 5 or 6 under
                // HWNANOELCOR3, HWMELCOR3 and HWLITEELCOR3. They are 2 to 4 under HWMELCOR2,
                // HWMAXELCOR2 and HWNANOELCOR, and 4 under HWPICOELCOR and HWPICODATCOM. They are
                // 7 or 8 under HWMAXELCOR2, HWNANOELCOR, HWPICOELCOR and HWPICODATCOM. With no
                // parent, the request is left as it is.
                case Enums.TYP.ANALOG:
                    if (velicina.Parent != null && (((velicina.Parent.Typ == Enums.TYP.HWELCOR2 || velicina.Parent.Typ == Enums.TYP.HWDATCOM2 || velicina.Parent.Typ == Enums.TYP.DATCOMAMR2 || velicina.Parent.Typ == Enums.TYP.DATCOMAMR3 || velicina.Parent.Typ == Enums.TYP.HWNANOELCOR3 || velicina.Parent.Typ == Enums.TYP.HWMELCOR3 || velicina.Parent.Typ == Enums.TYP.HWLITEELCOR3 || velicina.Parent.Typ == Enums.TYP.HWPICOELCOR3 || velicina.Parent.Typ == Enums.TYP.HWULTRAPICOELCOR3) && (velicina as ANALOGDATA).Vstup <= 2) || ((velicina.Parent.Typ == Enums.TYP.HWNANOELCOR3 || velicina.Parent.Typ == Enums.TYP.HWMELCOR3 || velicina.Parent.Typ == Enums.TYP.HWLITEELCOR3) && ((velicina as ANALOGDATA).Vstup == 5 || (velicina as ANALOGDATA).Vstup == 6)) || ((velicina.Parent.Typ == Enums.TYP.HWMELCOR2 || velicina.Parent.Typ == Enums.TYP.HWMAXELCOR2 || velicina.Parent.Typ == Enums.TYP.HWNANOELCOR) && ((velicina as ANALOGDATA).Vstup >= 2 && (velicina as ANALOGDATA).Vstup <= 4)) || ((velicina.Parent.Typ == Enums.TYP.HWPICOELCOR || velicina.Parent.Typ == Enums.TYP.HWPICODATCOM) && (velicina as ANALOGDATA).Vstup == 4) || ((velicina.Parent.Typ == Enums.TYP.HWMAXELCOR2 || velicina.Parent.Typ == Enums.TYP.HWNANOELCOR || velicina.Parent.Typ == Enums.TYP.HWPICOELCOR || velicina.Parent.Typ == Enums.TYP.HWPICODATCOM) && (velicina as ANALOGDATA).Vstup >= 7 && (velicina as ANALOGDATA).Vstup <= 8)))
                    {
                        periodaSekund = 120;
                    }
                    if ((velicina.Typ == Enums.TYP.TLAKELGAS || velicina.Typ == Enums.TYP.TEPLOTAELGAS) && (velicina as ANALOGDATA).Bit_VelicinaMetrolog && periodaSekund > 30)
                        periodaSekund = 30;
                    break;
                // Replaced by the last entry of Constants.PeriodaCas, whatever the request. That
                // sequence must be non-empty, because Last throws on an empty one.
                case PARAM.Enums.TYP.STATISTIKA:
                case PARAM.Enums.TYP.VYPOCTY:
                    periodaSekund = Constants.PeriodaCas.Last();
                    break;
                // The cap of 30 applies only when the first child node's ANALOGDATA is
                // metrological. There is no lower bound, so 1 stays 1.
                case PARAM.Enums.TYP.TLAKELGAS:
                case PARAM.Enums.TYP.TEPLOTAELGAS:
                    if (periodaSekund > 30 && velicina.OwnerTreeNodeStructure.Nodes.Count > 0 && (velicina.OwnerTreeNodeStructure.Nodes[0].Tag as PARAM.ANALOGDATA).Bit_VelicinaMetrolog)
                        periodaSekund = 30;
                    break;
                // A counter under ENCODER_SCR3, or under EXT1 with a GWF_SCR encoder, gets a floor
                // of 10. Under ENCODER_NAMUR3 with a GWF_SCR encoder the floor is 60, so 5 becomes
                // 60. The null-conditional Parent means a counter without a parent is left
                // unchanged.
                case PARAM.Enums.TYP.CITAC:
                case PARAM.Enums.TYP.CITACDOUBLE:
                case PARAM.Enums.TYP.CITACINT:
                    if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_SCR3 || (velicina.Parent?.Typ == Enums.TYP.EXT1 && (velicina as PARAM.CITACDATA).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                    {
                        if (periodaSekund < 10)
                            periodaSekund = 10;
                    }
                    if (((velicina.Parent?.Typ == Enums.TYP.ENCODER_NAMUR3 && (velicina as PARAM.CITACDATA).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                    {
                        if (periodaSekund < 60)
                            periodaSekund = 60;
                    }
                    break;
                // Flow objects follow the same encoder floors as counters, reading TypEncoderu
                // from PRUTOKDATA instead. Example: 30 under ENCODER_NAMUR3 with a GWF_SCR encoder
                // becomes 60.
                case PARAM.Enums.TYP.PRUTOK:
                    if ((velicina.Parent?.Typ == Enums.TYP.ENCODER_SCR3 || (velicina.Parent?.Typ == Enums.TYP.EXT1 && (velicina as PARAM.PRUTOKDATA).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                    {
                        if (periodaSekund < 10)
                            periodaSekund = 10;
                    }
                    if (((velicina.Parent?.Typ == Enums.TYP.ENCODER_NAMUR3 && (velicina as PARAM.PRUTOKDATA).TypEncoderu == Enums.TYPENKODERU.GWF_SCR)))
                    {
                        if (periodaSekund < 60)
                            periodaSekund = 60;
                    }
                    break;

            }

            // This is the adjusted local copy, and the caller decides whether to store it.
            return periodaSekund;
        }
    }
}
