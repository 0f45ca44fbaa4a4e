/*
 * Checks and corrects the unit settings of measured quantities, and picks default measurement
 * periods for objects in the parameter tree. OpravParametry is the entry point: it empties the
 * error and warning lists, calls Rebuild(null), then runs OpravMerneJednotky over the tree.
 * OpravMerneJednotky compares each quantity's unit text with its unit enum through ResourceString
 * lookups in both directions. On any mismatch it records a warning and resets the enum from the
 * text. DefaultPeriodaMereni chooses a period from the object's tree level, SystemData and the
 * parent, then aligns and stores it.
 */
using System.Linq;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region algorithm
            /// <summary>
            /// Three passes run the same check: plain counters except CITACINT, converted counters,
            /// and energy quantities. The unit text Jednotky is treated as the source, so only
            /// TypJednotky is ever changed.
            /// </summary>
            public void OpravMerneJednotky()
            {
                // STANDARDNI VELICIN
                foreach (PARAM.CITACDATA velicina in ListOfVeliciny(
                    t => t is PARAM.CITACDATA && !(t.Typ == Enums.TYP.CITACINT) ))
                {
                    Enums.UNIT typ = ResourceString.GetIdJednotky(velicina.Jednotky);
                    string jedn = ResourceString.GetJednotky(velicina.TypJednotky);

                    // A mismatch can come from either side: the id looked up from the text differs
                    // from the enum, or the enum's own text differs from the stored text. The
                    // warning is formatted before the assignment, so it shows the old enum value.
                    if (typ != velicina.TypJednotky || jedn != velicina.Jednotky)
                    {
                        ListWarning.Add(string.Format(
                            ResourceString.GetString ("SVelicinaMaNepovoleneJednotky"),
                            velicina.Oznaceni + " (" + velicina.Jednotky + "/" + velicina.TypJednotky + ")"), velicina);
                        velicina.TypJednotky = typ;
                    }
                }

                // PREPOCITATELNACH
                foreach (PARAM.CITACPREPDATA velicina in ListOfVeliciny(
                    t => t is PARAM.CITACPREPDATA))
                {
                    Enums.UNIT typ = ResourceString.GetIdJednotky(velicina.Jednotky);
                    string jedn = ResourceString.GetJednotky(velicina.TypJednotky);

                    if (typ != velicina.TypJednotky || jedn != velicina.Jednotky)
                    {
                        ListWarning.Add(string.Format(
                            ResourceString.GetString ( "SVelicinaMaNepovoleneJednotky"),
                            velicina.Oznaceni + " (" + velicina.Jednotky + "/" + velicina.TypJednotky + ")"), velicina);
                        velicina.TypJednotky = typ;
                    }
                }

                // ENERGIE
                foreach (PARAM.ENERGIEDATA velicina in ListOfVeliciny(
                    t => t is PARAM.ENERGIEDATA))
                {
                    Enums.UNIT typ = ResourceString.GetIdJednotky(velicina.Jednotky);
                    string jedn = ResourceString.GetJednotky(velicina.TypJednotky);

                    if (typ != velicina.TypJednotky || jedn != velicina.Jednotky)
                    {
                        ListWarning.Add(string.Format(
                            ResourceString.GetString ( "SVelicinaMaNepovoleneJednotky"),
                            velicina.Oznaceni + " (" + velicina.Jednotky + "/" + velicina.TypJednotky + ")"), velicina);
                        velicina.TypJednotky = typ;
                    }
                }
            }

            public void OpravParametry()
            {
                // Both lists are cleared first so they reflect only this pass; the unit check
                // after Rebuild adds its warnings to the emptied warning list.
                ListChyb.Clear();
                ListWarning.Clear();

                Rebuild(null);

                OpravMerneJednotky();
            }

            public void DefaultPeriodaMereni(PARAM.OBJEKTDATA velicina)
            {
                // Levels other than 0, 1 and 2 match no case, so no period is set for them.
                switch (velicina.OwnerTreeNodeStructure.Level)
                {
                    case 0:
                    // SET PERIODU CTENI U REDUKOVANYCH PARAMETRU
                    case 1:
                        // At levels 0 and 1 the last entry of PeriodaCas is used when there is no
                        // SystemData, as at level 2.
                        SetPeriodyMereniDataSekund(velicina, PeriodMeasureAlign(velicina, SystemData != null ? SystemData.NejmensiPeriodaSekund : Constants.PeriodaCas.Last()));
                        break;

                    // PRO POLOZKU SE TOTOZNOU SPECIFIKACI
                    case 2:
                        ushort period = Constants.PeriodaCas.Last();

                        if (SystemData != null)
                        {
                            period = SystemData.NejmensiPeriodaSekund;
                        }

                        // A child of a VYPOCTY or STATISTIKA parent gets 1 before alignment, and a
                        // child of any other parent takes that parent's period; both override the
                        // system value.
                        if (velicina.Parent != null)
                        {
                            period = 1;

                            if (!velicina.Parent.Typ.In(Enums.TYP.VYPOCTY, Enums.TYP.STATISTIKA))
                            {
                                period = DejPeriodyMereniDataSekund(velicina.Parent);
                            }
                        }

                        SetPeriodyMereniDataSekund(velicina, PeriodMeasureAlign(velicina, period));
                        break;
                }
            }
            #endregion
        }
    }
}
