/*
 * Checks configured tree items against the controller firmware version FW_MSP and each item's
 * parent hardware type, and adds one error entry to ListChyb for each item whose setting that
 * firmware or hardware cannot serve. CITACDATA items are always checked, while IMPVYSTUPDATA short
 * pulses are checked only when the constant parameters report UmiBytCORTEX as false.
 */
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Must be assigned before CheckFW_MSP finds an offending item, since errors are added
            /// straight to it.
            /// </summary>
            public PARAM.TreeErrorList ListChyb;

            public void CheckFW_MSP(SYSTEMDATAKONST lConstParam, double FW_MSP)
            {
                CITACDATA ONL = null;
                bool ToAdd = false;
                foreach (CITACDATA lAm in ListOfAll(o => o is CITACDATA))
                {
                    ONL = lAm;
                    // For example, FW_MSP 1.05 with an encoder other than NNNNN under HWELCOR2 is
                    // flagged, while FW_MSP 1.1 never is.
                    ToAdd = FW_MSP < 1.1 && ((!ONL.Bit_VFVstup && ONL.Bit_SmerWiegand) || ONL.TypEncoderu != Enums.TYPENKODER.NNNNN) && Enums.In(ONL.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2);
                    if (ToAdd) ListChyb.Add(ResourceString.GetString("AdrValueOutIsNotUsedByYourHardwareEdit") /*A Value OUT address is not used by your hardware*/, ONL);
                }
                if (lConstParam.UmiBytCORTEX == false)
                {
                    bool AddReducedPulse;
                    foreach (IMPVYSTUPDATA lIMPVYSTUPDATA in ListOfAll(o => o is IMPVYSTUPDATA))
                    {
                        // A short pulse is flagged only on firmware below 1.12 on one of the
                        // listed hardware types.
                        AddReducedPulse = lIMPVYSTUPDATA.Bit_KratkyPuls && (
                                            FW_MSP < 1.12
                                            && Enums.In(lIMPVYSTUPDATA.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWDATCOMAMR2, Enums.TYP.HWDATCOMAMR3, Enums.TYP.DIO8, Enums.TYP.HWSIO, Enums.TYP.HWDATCOMRTU, Enums.TYP.HWOPTION2, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.HWDATCOMK4)
                                            );
                        // Unlike the reader check above, this error is added by enum code rather
                        // than by resource text.
                        if (AddReducedPulse) ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.ERROR_SHORT_VARIABLE_OUTPUT_PULS, lIMPVYSTUPDATA);
                    }
                }
            }
        }
    }
}
