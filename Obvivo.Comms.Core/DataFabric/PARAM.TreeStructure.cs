/*
 * Checks the minimum and maximum measuring range of device analog inputs against the limits in
 * each device's module parameters, and offers to overwrite values that don't fit. The
 * parameterless RebuildModulePakistan runs only when JePristrojPakistan(ConstParam) holds. It
 * walks the devices from ListOfZarizeni and hands each one to the per-device overload, which picks
 * the limits and input index by device type and calls TestRozsahu. TestRozsahu asks the user
 * through CallOnUserRequest and records declined out-of-range values in ListChyb.
 */
using static Obvivo.Comms.Core.Enums;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region Unifikace

            /// <summary>
            /// Sets the input's range to the sensor limits when the user answers Yes. For limits
            /// 0..10, a minimum of -1 fails the first test. If confirmed it becomes 0; if declined
            /// it is logged, and the second test (-1 &gt; 0) stays silent. A minimum of 2 passes
            /// the first test but is offered again by the second, and declining that is not logged.
            /// A minimum of 12 fails both tests, so the user is asked twice. The maximum is handled
            /// the same way against 10.
            /// </summary>
            public void TestRozsahu(float minRozsah, float maxRozsah, ANALOGDATA analog, bool testTlak)
            {
                // An input that is missing, or that the caller's as-cast turned into null because
                // it is not ANALOGDATA, is skipped without a message.
                if (analog == null)
                    return;

                // The limits are tagged as bar gauge for pressure and Celsius otherwise, and
                // passed with the input's unit type to measUnitUnit. As value parameters, only
                // this method's copies change, not the caller's module limits.
                measUnitUnit(testTlak ? UNIT.BARGAGE : UNIT.CELSIUS,
                                        analog.TypJednotky, ref minRozsah);
                measUnitUnit(testTlak ? UNIT.BARGAGE : UNIT.CELSIUS,
                                        analog.TypJednotky, ref maxRozsah);

                if (analog.MinMericiRozsah < minRozsah || analog.MinMericiRozsah >= maxRozsah)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE,
                        null, string.Format(ResourceString.GetString("SMinMericiRozsahNeodpovidaCidlu"), analog.Oznaceni)))
                                                                                == EventReturn.Yes)
                    {
                        analog.MinMericiRozsah = minRozsah;
                    }
                    else
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SMinMericiRozsahNeodpovidaCidlu"), analog.Oznaceni), analog);
                    }
                }

                if (analog.MinMericiRozsah > minRozsah)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE,
                        null, string.Format(ResourceString.GetString("SMinMericiRozsahNeodpovidaCidlu"), analog.Oznaceni))) == EventReturn.Yes)
                    {
                        analog.MinMericiRozsah = minRozsah;
                    }
                }

                // Mirrors the minimum test with the bounds swapped: a maximum equal to minRozsah
                // is out of range, one equal to maxRozsah is accepted.
                if (analog.MaxMericiRozsah <= minRozsah || analog.MaxMericiRozsah > maxRozsah)
                {
                    if (CallOnUserRequest(
                        new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE,
                        null, string.Format(ResourceString.GetString("SMaxMericiRozsahNeodpovidaCidlu"), analog.Oznaceni))) == EventReturn.Yes)
                    {
                        analog.MaxMericiRozsah = maxRozsah;
                    }
                    else
                    {
                        ListChyb.Add(string.Format(ResourceString.GetString("SMaxMericiRozsahNeodpovidaCidlu"), analog.Oznaceni), analog);
                    }
                }
                if (analog.MaxMericiRozsah < maxRozsah)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE,
                        null, string.Format(ResourceString.GetString("SMaxMericiRozsahNeodpovidaCidlu"), analog.Oznaceni))) == EventReturn.Yes)
                    {
                        analog.MaxMericiRozsah = maxRozsah;
                    }
                }
            }

            /// <summary>
            /// Metoda jako fialový initfunction, testující a opravující při konfliktu strukturu modulu do verze, kterou podporuje firmware - pakistán.
            /// </summary>
            public void RebuildModulePakistan(ZARIZENIDATA zarizeni)
            {
                // Only the listed types are checked; any other type reaches default and its inputs
                // are left unchanged.
                switch (zarizeni.Typ)
                {
                    case TYP.TLAKELGAS:
                    case TYP.TEPLOTAELGAS:
                        // ModulInfo is cast directly, so a ModulInfo of another class throws
                        // InvalidCastException rather than being skipped; testTlak is true only
                        // for TLAKELGAS.
                        if (zarizeni.ModulInfo != null)
                            TestRozsahu(((PARAMTLAKTEPLOTA)zarizeni.ModulInfo).DolniMezMer, ((PARAMTLAKTEPLOTA)zarizeni.ModulInfo).HorniMezMer,
                            zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, zarizeni.Typ == TYP.TLAKELGAS);
                        break;
                    case TYP.TEPLOTA_4W:
                        if (zarizeni.ModulInfo != null)
                        {
                            // Each temperature channel is tested against its own limits, channel 1
                            // on analog input 0 and channel 2 on input 1.
                            TestRozsahu(((PARAMTEPLOTA_4W)zarizeni.ModulInfo).DolniMezMer1, ((PARAMTEPLOTA_4W)zarizeni.ModulInfo).HorniMezMer1,
                            zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, false);
                            TestRozsahu(((PARAMTEPLOTA_4W)zarizeni.ModulInfo).DolniMezMer2, ((PARAMTEPLOTA_4W)zarizeni.ModulInfo).HorniMezMer2,
                            zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 1) as ANALOGDATA, false);
                        }
                        break;
                    case TYP.HWMELCOR2:
                    case TYP.HWOPTIONMELCOR2:
                    case TYP.HWMAXELCOR2:
                    case TYP.HWNANOELCOR:
                        // Pressure limits from AnalogEepromTlak are tested against analog input 0.
                        // The pressure and temperature checks each have their own null test, so
                        // either can run without the other.
                        if (zarizeni.AnalogEepromTlak != null)
                        {
                            TestRozsahu(zarizeni.AnalogEepromTlak.TlakDolniMer, zarizeni.AnalogEepromTlak.TlakHorniMer,
                            zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, true);
                        }
                        // The temperature limits are tested against analog input 1, where these
                        // devices have their temperature input.
                        if (zarizeni.AnalogFlashTeplota != null)
                        {
                            TestRozsahu(zarizeni.AnalogFlashTeplota.MinMericiRozsah, zarizeni.AnalogFlashTeplota.MaxMericiRozsah,
                            zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 1) as ANALOGDATA, false);
                        }
                        break;
                    case TYP.HWLITEELCOR3:
                        if (zarizeni.FlashTeplotaLiteELCOR3 != null)
                        {
                            // The input index comes from AttribZarizeni.Teplota cast to byte
                            // rather than a fixed index.
                            TestRozsahu(zarizeni.FlashTeplotaLiteELCOR3.MinMericiRozsah,
                                        zarizeni.FlashTeplotaLiteELCOR3.MaxMericiRozsah,
                                        zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, (byte)zarizeni.AttribZarizeni.Teplota) as ANALOGDATA,
                                        false);
                        }
                        break;


                    default: break;
                }
            }

            /// <summary>
            /// Metoda fialového initfunction pro Pakistán, která opravuje a testuje Paramový strom
            /// </summary>
            public void RebuildModulePakistan()
            {
                // No device is checked or changed unless this test passes.
                if (JePristrojPakistan(ConstParam))
                {
                    foreach (ZARIZENIDATA zarizeni in ListOfZarizeni(null))
                    {
                        RebuildModulePakistan(zarizeni);
                    }
                }
            }
            #endregion
        }
    }
}
