/*
 * Checks configuration read from a device against that device's type and reports problems, and
 * builds the menu lists of selectable items from the shared Constants tables. PristrojMaZarizeni
 * finds the position of the current device variant among the enabled Pristroj entries and looks up
 * a 0/1 flag for a given item type at that position. ListAvailableZarizeni uses that flag to
 * filter items, and ListAvailableVelicina hands off to ListAvailableZarizeni for the Pristroj and
 * Zarizeni groups. IsParametersForThisDevice, KontrolaQMax and CheckSpareValues add entries to the
 * shared ListChyb and ListWarning collections, attaching the object the entry refers to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Returns the 0/1 flag in Constants.SystemyZarizeni[TypZarizeni] at the index of the
            /// first enabled Pristroj entry whose Typ equals SystemData.Typ and whose Cislo equals
            /// ConstParam.VariantaPristroje. Indexes count enabled entries only, so disabling an
            /// entry moves every later index down. If no entry matches within the bound, or
            /// SystemData or ConstParam is null (the lifted comparison with null is false), the
            /// result is false.
            /// </summary>
            public bool PristrojMaZarizeni(Enums.TYP TypZarizeni)
            {
                // The list is rebuilt on every call, and ListAvailableZarizeni calls this method
                // once per item.
                var lList = Constants.VelicinyAvailable[Enums.MENU.Pristroj].Where(al => al.Enable).ToList();

                // The search stops at whichever is shorter: the enabled list or the VYPOCTY row of
                // SystemyZarizeni.
                for (Int32 i = 0; (i < lList.Count) && (i < Constants.SystemyZarizeni[Enums.TYP.VYPOCTY].Length); i++)
                    if ((lList[i].Typ == SystemData?.Typ && lList[i].Cislo == ConstParam?.VariantaPristroje))
                        return Constants.SystemyZarizeni[TypZarizeni][i] == 1;

                return false;
            }

            /// <summary>
            /// Returns clones of every Pristroj entry with Nazev replaced by that entry's column
            /// for _oem in Constants.NameByOEM. The shared template entries are never changed.
            /// Separators are always kept, even when disabled, and other disabled entries are
            /// dropped after renaming.
            /// </summary>
            public List<AvailableTyp> ListAvailableSystem(Enums.OEM_Version _oem = Enums.OEM_Version.PELMELIO)
            {
                AvailableTyp lStruct;
                AvailableTyp lCloneStruct;

                List<AvailableTyp> lSl = new List<AvailableTyp>();

                foreach (var lItem in Constants.VelicinyAvailable[Enums.MENU.Pristroj])
                {
                    lStruct = lItem;
                    // The clone is edited below, so the shared Constants entry keeps its original
                    // Nazev, which is the NameByOEM key.
                    lCloneStruct = (AvailableTyp)lStruct.Clone();

                    if (lCloneStruct.Menu == Enums.MENU.Separator)
                        lSl.Add(lCloneStruct);
                    else
                    {
                        // The template's Nazev is the dictionary key and the OEM enum value is the
                        // column index.
                        lCloneStruct.Nazev = Constants.NameByOEM[lStruct.Nazev][(int)_oem];

                        // An empty name for the chosen OEM falls back to column 0. For example,
                        // when the _oem column holds string.Empty, the column 0 text is shown
                        // instead.
                        if (lCloneStruct.Nazev == string.Empty)
                            lCloneStruct.Nazev = Constants.NameByOEM[lStruct.Nazev][0];

                        if (lCloneStruct.Enable)
                            lSl.Add(lCloneStruct);
                    }
                }

                return lSl;
            }

            /// <summary>
            /// Builds the Zarizeni menu from clones of the template entries, keeping only item
            /// types the current device variant supports according to PristrojMaZarizeni.
            /// Separators are added only after a real item, so the list never starts with a
            /// separator and never has two in a row. A trailing separator can remain when every
            /// item after it is filtered out.
            /// </summary>
            public List<AvailableTyp> ListAvailableZarizeni()
            {
                AvailableTyp lStruct;
                AvailableTyp lCloneStruct;

                List<AvailableTyp> lSl = new List<AvailableTyp>();
                foreach (var lItem in Constants.VelicinyAvailable[Enums.MENU.Zarizeni])
                {
                    lStruct = lItem;
                    lCloneStruct = (AvailableTyp)lStruct.Clone();

                    if (lCloneStruct.Menu == Enums.MENU.Separator)
                    {
                        // Checked against the output list, not the template, so a separator whose
                        // neighbouring items were filtered out is dropped.
                        if ((lSl.Count > 0) && (lSl.Last().Menu != Enums.MENU.Separator))
                            lSl.Add(lCloneStruct);

                        continue;
                    }

                    // The TLAKELGAS label depends on the ConstParam flags: one text for Umi_ELCOR3
                    // with KONSTLITEELCOR3, another for other Umi_ELCOR3 types, and a third
                    // otherwise. ConstParam is dereferenced without a null check here.
                    if (lCloneStruct.Typ == Enums.TYP.TLAKELGAS)
                    {
                        if (ConstParam.Umi_ELCOR3)
                        {
                            if (ConstParam.Typ == Enums.TYP.KONSTLITEELCOR3)
                                lCloneStruct.Nazev = ResourceString.GetString(2040581643);
                            else
                                lCloneStruct.Nazev = ResourceString.GetString(2040542489);
                        }
                        else
                            lCloneStruct.Nazev = ResourceString.GetString(2040582114);
                    }

                    // The TEPLOTAELGAS label is chosen on Umi_ELCOR3 alone.
                    if (lCloneStruct.Typ == Enums.TYP.TEPLOTAELGAS)
                        lCloneStruct.Nazev = ConstParam.Umi_ELCOR3 ? ResourceString.GetString(2040542499) : ResourceString.GetString(2040582100);

                    // Separators were handled earlier, so only real items reach this filter and
                    // the single-argument PripravPolozku.
                    if (PristrojMaZarizeni(lCloneStruct.Typ))
                        lSl.Add(PripravPolozku(lCloneStruct));
                }

                return lSl;
            }

            /// <summary>
            /// For the Pristroj and Zarizeni groups the result is the filtered Zarizeni list passed
            /// through the two-argument PripravPolozku, with its separators kept. For any other
            /// group, every template entry is cloned and prepared with no Enable check. Separators
            /// are removed unless zarizeni is SYSTEMDATA or UPSDATA. A group missing from
            /// VelicinyAvailable gives an empty list.
            /// </summary>
            public List<AvailableTyp> ListAvailableVelicina(OBJEKTDATA zarizeni, Enums.MENU skupina)
            {
                if (Enums.In(skupina, Enums.MENU.Pristroj, Enums.MENU.Zarizeni))
                    return ListAvailableZarizeni().Select(al => PripravPolozku(zarizeni, al)).ToList();

                List<AvailableTyp> lSl = new List<AvailableTyp>();
                // Runs before the entries are prepared and only on this branch; the Pristroj and
                // Zarizeni branch returns without calling it.
                ZjistiPoctyVelicin();

                if (Constants.VelicinyAvailable.ContainsKey(skupina))
                    foreach (var lItem in Constants.VelicinyAvailable[skupina])
                        lSl.Add(PripravPolozku(zarizeni, (AvailableTyp)lItem.Clone()));

                if (!(zarizeni is SYSTEMDATA) && !(zarizeni is UPSDATA))
                    lSl.RemoveAll(al => al.Menu == Enums.MENU.Separator);

                return lSl;
            }

            /// <summary>
            /// Validates parameters read from a device in two stages. Stage one needs the software
            /// name to be one of the names allowed for SystemData.Typ and the constant type to be
            /// an allowed one. Only if that passes does stage two compare iVerzeSW with the minimum
            /// for that software. Each failure adds one ListChyb entry tied to SystemData. A
            /// SystemData.Typ without a case leaves TestParam false, which gives
            /// PARAMETERS_FOR_OTHER_DEVICE.
            /// </summary>
            public bool IsParametersForThisDevice(SYSTEMDATAKONST lConstParam)
            {
                bool TestParam = false;
                // TestAge starts true and is changed only in the NANOELCOR3/MELCOR3 case.
                bool TestAge = true;

                switch (SystemData.Typ)
                {
                    #region Device Config

                    case Enums.TYP.SYSTEMDATCOMRTU:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_DATCOMRTU]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTDATCOMRTU || lConstParam.Typ == Enums.TYP.SYSTEMDATCOMRTU));
                        break;
                    case Enums.TYP.SYSTEMDATCOM2:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_DATCOM2]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTDATCOM2 || lConstParam.Typ == Enums.TYP.SYSTEMDATCOM2));
                        break;
                    case Enums.TYP.SYSTEMELCOR2:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_ELCOR2]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTELCOR2 || lConstParam.Typ == Enums.TYP.SYSTEMELCOR2));
                        break;
                    case Enums.TYP.SYSTEMMELCOR2:
                    // Both system types accept the same five software names and either
                    // KONSTMELCOR2 or KONSTMAXELCOR2.
                    case Enums.TYP.SYSTEMMAXELCOR2:
                        TestParam = ((String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_MELCOR2_AF]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_MELCOR2_18]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCORA1]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_MAXELCOR2]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_MELCOR2_18_1]))
                                        && (lConstParam.Typ == Enums.TYP.KONSTMELCOR2 || lConstParam.Typ == Enums.TYP.KONSTMAXELCOR2));
                        break;
                    case Enums.TYP.SYSTEMSIO:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_SIO]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTSIO));
                        break;
                    case Enums.TYP.SYSTEMDATCOMK4:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_DATCOMK4]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTDATCOMK4 || lConstParam.Typ == Enums.TYP.SYSTEMDATCOMK4));
                        break;
                    case Enums.TYP.SYSTEMDATCOMAMR2:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_DATCOMAMR]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTDATCOMAMR2));
                        break;
                    case Enums.TYP.SYSTEMDATCOMAMR3:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_DATCOMAMR]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTDATCOMAMR3));
                        break;
                    case Enums.TYP.SYSTEMNANOELCOR:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_nanoELCOR]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTNANOELCOR));
                        break;
                    case Enums.TYP.SYSTEMPICOELCOR:
                        TestParam = ((String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCOR]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCORLite])) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTPICOELCOR));
                        break;
                    case Enums.TYP.SYSTEMPICODATCOM:
                        TestParam = (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoDATCOM]) &&
                                        (lConstParam.Typ == Enums.TYP.KONSTPICODATCOM));
                        break;
                    // Either constant type passes TestParam for both system types, but TestAge
                    // then needs the exact pairing. For example, SYSTEMMELCOR3 with
                    // KONSTNANOELCOR3 sets TestParam true and TestAge false, which adds
                    // PARAMETERS_DIFFERENTLY_FROM_CONST only.
                    case Enums.TYP.SYSTEMNANOELCOR3:
                    case Enums.TYP.SYSTEMMELCOR3:
                        TestParam = ((String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_nanoELCOR3]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microELCOR3]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_miniELCOR3]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_nanoELCOR3_DG01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microELCOR3_DG01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_miniELCOR3_DG01]))
                                        && Enums.In(lConstParam.Typ, Enums.TYP.KONSTNANOELCOR3, Enums.TYP.KONSTMELCOR3));
                        if (SystemData.Typ == Enums.TYP.SYSTEMNANOELCOR3)
                            TestAge = (lConstParam.Typ == Enums.TYP.KONSTNANOELCOR3);
                        if (SystemData.Typ == Enums.TYP.SYSTEMMELCOR3)
                            TestAge = (lConstParam.Typ == Enums.TYP.KONSTMELCOR3);
                        break;
                    case Enums.TYP.SYSTEMLITEELCOR3:
                        TestParam = ((String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_SS01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_QM01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_M201]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_SS01_DG01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_QM01_DG01]))
                                        && (lConstParam.Typ == Enums.TYP.KONSTLITEELCOR3));
                        break;
                    case Enums.TYP.SYSTEMPICOELCOR3:
                    case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                        TestParam = ((String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCOR3_SM01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCOR3_SM01_DG01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microEC3_UPGW_SM01]) ||
                                        String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microEC3_UPGW_SM01_DG01]))
                                        && Enums.In(lConstParam.Typ, Enums.TYP.KONSTPICOELCOR3, Enums.TYP.KONSTULTRAPICOELCOR3));
                        break;
                        #endregion
                }
                // When stage one fails, both error kinds can be added in one call and the version
                // stage is skipped, so DEVICE_TOO_OLD is never added alongside them.
                if (!TestParam || !TestAge)
                {
                    if (!TestParam)
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.PARAMETERS_FOR_OTHER_DEVICE, SystemData);
                    if (!TestAge)
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.PARAMETERS_DIFFERENTLY_FROM_CONST, SystemData);
                }
                else
                {
                    // TestParam is reused for the version result. Cases whose conditions all miss
                    // leave it false, which adds DEVICE_TOO_OLD.
                    TestParam = false;
                    switch (SystemData.Typ)
                    {
                        #region Verze SW
                        case Enums.TYP.SYSTEMDATCOMRTU:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_DATCOMRTU]);
                            break;
                        case Enums.TYP.SYSTEMDATCOM2:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_DATCOM2]);
                            break;
                        case Enums.TYP.SYSTEMELCOR2:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_ELCOR2]);
                            break;
                        // Every software name accepted for these types in stage one is compared
                        // with the MELCOR2_AF minimum.
                        case Enums.TYP.SYSTEMMELCOR2:
                        case Enums.TYP.SYSTEMMAXELCOR2:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_MELCOR2_AF]);
                            break;
                        case Enums.TYP.SYSTEMNANOELCOR:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_nanoELCOR]);
                            break;
                        case Enums.TYP.SYSTEMPICOELCOR:
                            // Chosen by the TypSW field, unlike the ELCOR3 cases below, which
                            // compare VerzeSWName. A TypSW that is neither value leaves TestParam
                            // false.
                            if (lConstParam.TypSW == TYPSW.TypSW_picoELCORLite)
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_picoELCORLite]);
                            if (lConstParam.TypSW == TYPSW.TypSW_picoELCOR)
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_picoELCOR]);
                            break;
                        case Enums.TYP.SYSTEMPICODATCOM:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_picoDATCOM]);
                            break;
                        case Enums.TYP.SYSTEMSIO:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_SIO]);
                            break;
                        case Enums.TYP.SYSTEMDATCOMK4:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_DATCOMK4]);
                            break;
                        case Enums.TYP.SYSTEMDATCOMAMR2:
                        case Enums.TYP.SYSTEMDATCOMAMR3:
                            TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_DATCOMAMR]);
                            break;
                        case Enums.TYP.SYSTEMNANOELCOR3:
                        case Enums.TYP.SYSTEMMELCOR3:
                            // Only the minimum for the matched name applies. Stage one has already
                            // confirmed that the name is one of these six.
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_nanoELCOR3]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_nanoELCOR3]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microELCOR3]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_microELCOR3]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_miniELCOR3]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_miniELCOR3]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_nanoELCOR3_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_nanoELCOR3_DG01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microELCOR3_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_microELCOR3_DG01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_miniELCOR3_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_miniELCOR3_DG01]);
                            break;
                        case Enums.TYP.SYSTEMLITEELCOR3:
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_SS01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_litelELCOR3_SS01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_QM01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_litelELCOR3_QM01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_M201]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_litelELCOR3_M201]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_SS01_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_litelELCOR3_SS01_DG01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_litelELCOR3_QM01_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_litelELCOR3_QM01_DG01]);
                            break;
                        case Enums.TYP.SYSTEMPICOELCOR3:
                        case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCOR3_SM01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_picoELCOR3_SM01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_picoELCOR3_SM01_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_picoELCOR3_SM01_DG01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microEC3_UPGW_SM01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_microEC3_UPGW_SM01]);
                            if (String.Equals(lConstParam.VerzeSWName, Constants.TypySW[(int)TYPSW.TypSW_microEC3_UPGW_SM01_DG01]))
                                TestParam = (lConstParam.iVerzeSW >= Constants.MinVerzeSW[(int)TYPSW.TypSW_microEC3_UPGW_SM01_DG01]);
                            break;
                            #endregion
                    }
                    if (!TestParam)
                        ListChyb.Add(Enums.TYPEERRORCOMMUNICATION.DEVICE_TOO_OLD, SystemData);
                }
                // True only when the name, type, pairing and version checks have all passed.
                return (TestParam && TestAge);
            }

            /// <summary>
            /// Checks counter capacity against QMax for metrological counters only. Errors go to
            /// ListChyb and are attached to the source counter. QMin is not read here.
            /// </summary>
            public void KontrolaQMax(float QMin, float QMax)
            {
                foreach (CITACDATA Citac in ListOfAll(al => al is CITACDATA))
                {
                    if (Citac.Bit_VelicinaMetrolog)
                    {
                        // A non-positive QMax is reported for every metrological counter.
                        if (QMax <= 0)
                            ListChyb.Add(String.Format(ResourceString.GetString(2040582093), Citac.Oznaceni), Citac);
                        // The counter's rollover is 10^Pretoceni and must reach QMax*8000. For
                        // example, Pretoceni 8 gives 100000000, which passes for QMax 10000
                        // (80000000) and fails for QMax 20000 (160000000). For QMax <= 0 this test
                        // cannot fail.
                        if (Math.Pow(10.0f, Citac.Pretoceni) < (QMax * 8000d))
                            ListChyb.Add(String.Format(ResourceString.GetString(2040582034), Citac.Oznaceni), Citac);
                    }
                }

                // Conversion objects are checked against the device-wide volume capacity, not
                // their own digits, and only when their source address points to a CITACDATA.
                foreach (CITACPREPDATA rPrepocet in ListOfAll(al => al is CITACPREPDATA))
                {
                    if (rPrepocet.Bit_VelicinaMetrolog)
                    {
                        var Citac = rPrepocet.AdresaDatCitace.TypCisloObjekt as CITACDATA;
                        if (Citac != null)
                        {
                            Double numer = 100;

                            // The check is skipped when QMax <= 0. For QMax = 10, the capacity
                            // must be at least 10 * 8000 * 100 = 8000000. PocetCelychMistObjem is
                            // already a power of ten on ELCOR3, otherwise a digit count.
                            if ((QMax > 0) && ((SystemData.Umi_ELCOR3 ? SystemData.PocetCelychMistObjem : Math.Pow(10.0d, SystemData.PocetCelychMistObjem)) < QMax * 8000d * numer))
                                ListChyb.Add(string.Format(ResourceString.GetString(02040582003), Citac.Oznaceni, rPrepocet.Oznaceni), Citac);
                        }
                    }
                }
            }

            /// <summary>
            /// Checks the substitute pressure and temperature of each KOEFPREPDATA against the
            /// measuring range of the analog input it references. Out-of-range values are added to
            /// ListWarning, not ListChyb, so they do not appear with the errors above.
            /// </summary>
            public void CheckSpareValues()
            {
                foreach (KOEFPREPDATA lKoef in ListOfAll(al => al is KOEFPREPDATA))
                {
                    ANALOGDATA lTlakADC = lKoef.AdresaDatTlaku.TypCisloObjekt as ANALOGDATA;
                    ANALOGDATA lTeplotaADC = lKoef.AdresaDatTeploty.TypCisloObjekt as ANALOGDATA;

                    if (lTlakADC != null)
                    {
                        // Each range limit is converted by subtracting the unit offset and
                        // dividing by the unit digit. The 1.000001 and 0.999999 factors widen
                        // positive limits slightly, so a value exactly on the limit passes. For
                        // example, min 80, offset 0 and digit 1 give 79.99992, so a corrected
                        // pressure of 80 is accepted. KorekceProRelativniTlak is subtracted from
                        // the substitute pressure before both comparisons.
                        if ((((lTlakADC.MinMericiRozsah - Constants.OffsetJednotek[lTlakADC.TypJednotky]) / (Constants.DigitJednotek[lTlakADC.TypJednotky] * 1.000001)) > lKoef.NahradniTlak - KorekceProRelativniTlak(SystemData, lTlakADC)) ||
                            (((lTlakADC.MaxMericiRozsah - Constants.OffsetJednotek[lTlakADC.TypJednotky]) / (Constants.DigitJednotek[lTlakADC.TypJednotky] * 0.999999)) < lKoef.NahradniTlak - KorekceProRelativniTlak(SystemData, lTlakADC)))
                            ListWarning.Add(string.Format(ResourceString.GetString(02040581971), lKoef.Oznaceni), lKoef);

                    }
                    else if ((lKoef.NahradniTlak < 80) || (lKoef.NahradniTlak > 7000))
                        ListWarning.Add(String.Format(ResourceString.GetString(02040581971), lKoef.Oznaceni), lKoef);


                    // The temperature limits are converted the same way but without the widening
                    // factors, and there is no fallback range when no analog input is linked.
                    if (lTeplotaADC != null)
                        if (((lTeplotaADC.MinMericiRozsah - Constants.OffsetJednotek[lTeplotaADC.TypJednotky]) / Constants.DigitJednotek[lTeplotaADC.TypJednotky] > lKoef.NahradniTeplota) ||
                            ((lTeplotaADC.MaxMericiRozsah - Constants.OffsetJednotek[lTeplotaADC.TypJednotky]) / Constants.DigitJednotek[lTeplotaADC.TypJednotky] < lKoef.NahradniTeplota))
                            ListWarning.Add(string.Format(ResourceString.GetString(02040581943), lKoef.Oznaceni), lKoef);
                }
            }
        }
    }
}
