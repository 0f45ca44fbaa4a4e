/*
 * Reconciles the measuring ranges of analog inputs with the limits held in each device's module or
 * converter data, asking the user before each change. The parameterless RebuildModulePakistan runs
 * only when JePristrojPakistan accepts ConstParam, then passes every device from ListOfZarizeni to
 * the per-device overload. That overload chooses the limits and the analog input by device type
 * and calls TestRozsahu. Out-of-limit values the user declines to correct are recorded in
 * ListChyb.
 */
using System.Resources;
using System.Text;
using KeyManager;
using Obvivo.Comms.Core.DataFabric;
using Enums;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class TreeStructure
		{
			public SYSTEMDATAKONST ConstParam;
			/// <summary>
			/// Holds a message and the affected analog input for each out-of-limit value the user
			/// declined to correct.
			/// </summary>
			public TreeErrorList ListChyb;

			public void TestRozsahu(float minRozsah, float maxRozsah, ANALOGDATA analog, bool testTlak)
			{
				if (analog == null) return;
				// Both limits go by reference through measUnitUnit with the pressure or
				// temperature kind and the input's TypJednotky, so every comparison below uses the
				// values it leaves in them.
				measUnitUnit(testTlak ? UNIT.TLAK : UNIT.TEPLOTA, analog.TypJednotky, ref minRozsah);
				measUnitUnit(testTlak ? UNIT.TLAK : UNIT.TEPLOTA, analog.TypJednotky, ref maxRozsah);
				// A minimum outside [minRozsah, maxRozsah) is set to minRozsah on Yes, or recorded
				// on refusal. With limits 0..10, a minimum of -1 or 10 triggers this.
				if (analog.MinMericiRozsah < minRozsah || analog.MinMericiRozsah >= maxRozsah)
					if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE, null, string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK), analog.Oznaceni))) == EventReturn.Yes)
						analog.MinMericiRozsah = minRozsah;
					else
						ListChyb.Add(string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK), analog.Oznaceni), analog);

				// A minimum above the lower limit is offered the same correction, but declining
				// records nothing. With limits 0..10, a minimum of 2 prompts only here, while a
				// declined 10 is asked about again here.
				if (analog.MinMericiRozsah > minRozsah)
					if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE, null, string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK), analog.Oznaceni))) == EventReturn.Yes)
						analog.MinMericiRozsah = minRozsah;

				// A maximum outside (minRozsah, maxRozsah] is set to maxRozsah on Yes, or recorded
				// on refusal.
				if (analog.MaxMericiRozsah <= minRozsah || analog.MaxMericiRozsah > maxRozsah)
					if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE, null, string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK_GLOB), analog.Oznaceni))) == EventReturn.Yes)
						analog.MaxMericiRozsah = maxRozsah;
					else
						ListChyb.Add(string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK_GLOB), analog.Oznaceni), analog);

				// A maximum below the upper limit, such as 8 with limits 0..10, is offered the
				// change without a record. So after all Yes answers the input's range equals the
				// limits.
				if (analog.MaxMericiRozsah < maxRozsah)
					if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.NONE, null, string.Format(ResourceString.GetString(Dictionaries.STRINGS.TXT_OPRAV_MAX_TLAK_GLOB), analog.Oznaceni))) == EventReturn.Yes)
						analog.MaxMericiRozsah = maxRozsah;
			}

			/// <summary>
			/// Aktualizace rozsahu u AD prevodniku
			/// </summary>
			public void RebuildModulePakistan(ZARIZENIDATA zarizeni)
			{
				// A FindObjectVstup result that is not ANALOGDATA becomes null through the as
				// cast, and TestRozsahu then does nothing. Unlisted types fall to default and are
				// left unchanged.
				switch (zarizeni.Typ)
				{
					case TYP.TLAK:
					// The TLAKELGAS and TLAK types are both checked with pressure units.
					case TYP.TLAKELGAS:
						if (zarizeni.ModulInfo != null)
							TestRozsahu(((PARAMTLAKTEPLOTA)zarizeni.ModulInfo).DolniMezMer, ((PARAMTLAKTEPLOTA)zarizeni.ModulInfo).HorniMezMer, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, true);
						break;
					case TYP.HWELCOR:
					case TYP.HWOPTIONELCOR:
					case TYP.HWELCOR2:
					case TYP.HWOPTIONELCOR2:
					case TYP.HWMELCOR2:
					case TYP.HWOPTIONMELCOR2:
					case TYP.HWMINIELCOR:
					case TYP.HWMAXELCOR2:
					case TYP.HWNANOELCOR:
						// The pressure limits are tested against analog input 0 and the temperature
						// limits against the device's temperature input.
						if (zarizeni.AnalogEepromTlak != null)
							TestRozsahu(zarizeni.AnalogEepromTlak.TlakDolniMer, zarizeni.AnalogEepromTlak.TlakHorniMer, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, true);
						if (zarizeni.AnalogFlashTeplota != null)
							TestRozsahu(zarizeni.AnalogFlashTeplota.MinMericiRozsah, zarizeni.AnalogFlashTeplota.MaxMericiRozsah, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, (byte)zarizeni.AttribZarizeni.Teplota) as ANALOGDATA, false);
						break;
					case TYP.TEPLOTA_4W:
						if (zarizeni.ModulInfo != null)
						{
							// The module's two channels are checked against analog inputs 0 and 1,
							// both in temperature units.
							TestRozsahu(((PARAMTEPLOTA_4W)zarizeni.ModulInfo).DolniMezMer1, ((PARAMTEPLOTA_4W)zarizeni.ModulInfo).HorniMezMer1, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 0) as ANALOGDATA, false);
							TestRozsahu(((PARAMTEPLOTA_4W)zarizeni.ModulInfo).DolniMezMer2, ((PARAMTEPLOTA_4W)zarizeni.ModulInfo).HorniMezMer2, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, 1) as ANALOGDATA, false);
						}
						break;
					case TYP.HWLITEELCOR3:
						// The temperature input index comes from AttribZarizeni.Teplota, as for
						// the HW types above.
						if (zarizeni.FlashTeplotaLiteELCOR3 != null)
							TestRozsahu(zarizeni.FlashTeplotaLiteELCOR3.MinMericiRozsah, zarizeni.FlashTeplotaLiteELCOR3.MaxMericiRozsah, zarizeni.OwnerTreeNodeStructure.FindObjectVstup(TYP.ANALOG, (byte)zarizeni.AttribZarizeni.Teplota) as ANALOGDATA, false);
						break;

					default:
						break;
				}
			}

			/// <summary>
			/// Aktualizace rozsahu AD prevodniku
			/// </summary>
			public void RebuildModulePakistan()
			{
				ZARIZENIDATA actualZarizeni = null;
				if (JePristrojPakistan(ConstParam))
				{
					foreach (ZARIZENIDATA zarizeni in this.ListOfZarizeni(null))
					{
						actualZarizeni = zarizeni;
						RebuildModulePakistan(actualZarizeni);
					}
				}
			}
		}
	}
}
