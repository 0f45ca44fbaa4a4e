/*
 * Repairs a parameter tree in place. OpravParametry clears the error and warning lists, calls
 * Rebuild(null), then calls OpravMerneJednotky. That method checks every counter, recalculated
 * counter and energy quantity so that its unit text and its unit type agree, and logs one warning
 * for each mismatch. DefaultPeriodaMereni picks a starting measurement period from the level of
 * the owning node and passes it through PeriodMeasureAlign to SetPeriodyMereniDataSekund.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    // Strom tvoří Entity
    public partial class TreeStructure
    {
      /// <summary>
      /// Výjimky
      /// </summary>
      public TreeErrorList ListChyb = new TreeErrorList();
      /// <summary>
      /// Hlášení
      /// </summary>
      public TreeErrorList ListWarning = new TreeErrorList();

      /// <summary>
      /// Systemova data stromu
      /// </summary>
      public SYSTEMDATA SystemData
      {
        get { return m_systemData; }
      }

      /// <summary>
      /// Opravit merne jednotky vsech velicin
      /// </summary>
      public void OpravMerneJednotky()
      {
        CITACDATA c;
        Enums.UNIT idj;
        string tj;
        bool ok;
        // A quantity matches only if the type looked up from its text equals TypJednotky and the
        // text looked up from that type equals Jednotky. On a mismatch the type is taken from the
        // text, so Jednotky itself is never changed.
        foreach (var k in ListOfVeliciny(k => k is CITACDATA))
        {
          c = (CITACDATA)k;
          idj = ResourceString.GetIdJednotky(c.Jednotky);
          tj = ResourceString.GetJednotky(c.TypJednotky);
          ok = (idj == c.TypJednotky) && (tj == c.Jednotky);
          if (!ok)
          {
            // The warning is built before TypJednotky is overwritten, so the message shows the old
            // text and type.
            ListWarning.Add(string.Format(ResourceString.GetString(Resources.Enums.WarningRepairParamerterFixed),
              c.Oznaceni + ". TEXT:" + c.Jednotky + "; TYP:" + c.TypJednotky.ToString() + " ->")
              , c);
            c.TypJednotky = idj;
            continue;
          }
        }

        // Opravit typove jednotky pro prepocitavane citace
        foreach (CITACPREPDATA k in ListOfVeliciny(k => k is CITACPREPDATA))
        {
          idj = ResourceString.GetIdJednotky(k.Jednotky);
          tj = ResourceString.GetJednotky(k.TypJednotky);
          ok = (idj == k.TypJednotky) && (tj == k.Jednotky);
          if (!ok)
          {
            ListWarning.Add(string.Format(ResourceString.GetString(Resources.Enums.WarningRepairParamerterFixed),
              k.Oznaceni + ". TEXT:" + k.Jednotky + "; TYP:" + k.TypJednotky.ToString() + " ->")
              , k);

            k.TypJednotky = idj;
          }
        }

        // Opravit typove jednotky pro energie
        foreach (ENERGIEDATA k in ListOfVeliciny(k => k is ENERGIEDATA))
        {
          idj = ResourceString.GetIdJednotky(k.Jednotky);
          tj = ResourceString.GetJednotky(k.TypJednotky);
          ok = (idj == k.TypJednotky) && (tj == k.Jednotky);
          if (!ok)
          {
            ListWarning.Add(string.Format(ResourceString.GetString(Resources.Enums.WarningRepairParamerterFixed),
              k.Oznaceni + ". TEXT:" + k.Jednotky + "; TYP:" + k.TypJednotky.ToString() + " ->")
              , k);

            k.TypJednotky = idj;
          }
        }
      }

      /// <summary>
      /// Opravi parametry pokud to jde
      /// Smaze chybniky a varovani
      /// </summary>
      public void OpravParametry()
      {
        // Both lists are emptied first, so after this call they hold only what this repair run
        // reports.
        ListChyb.Clear();
        ListWarning.Clear();
        Rebuild(null);
        OpravMerneJednotky();
      }

      /// <summary>
      /// Implicitni nastaveni periody podle uzlu
      /// </summary>
      /// <param name="velicina"></param>
      public void DefaultPeriodaMereni(OBJEKTDATA velicina)
      {
        UInt16 p;
        // Root and inner nodes take the smallest period from the system data, or the last entry of
        // Constants.PeriodaCas when there is no system data. Any other level leaves the period
        // unchanged.
        switch (velicina.OwnerTreeNodeStructure.Level)
        {
          case (UInt16)Enums.NODETYPEOFTREE.ROOTNODE:
            SetPeriodyMereniDataSekund(velicina, PeriodMeasureAlign(velicina, SystemData != null ? SystemData.NejmensiPeriodaSekund : Constants.PeriodaCas.Last()));
            break;
          case (UInt16)Enums.NODETYPEOFTREE.NODENODE:
            SetPeriodyMereniDataSekund(velicina, PeriodMeasureAlign(velicina, SystemData != null ? SystemData.NejmensiPeriodaSekund : Constants.PeriodaCas.Last()));
            break;
          case (UInt16)Enums.NODETYPEOFTREE.LEAFNODE:
            p = Constants.PeriodaCas.Last();
            if (SystemData != null)
            {
              p = SystemData.NejmensiPeriodaSekund;
            }
            // A leaf with a parent uses the parent's period instead, but a VYPOCTY or STATISTIKA
            // parent gives a base of 1. For example, a parent measured every 60 seconds gives p =
            // 60 before alignment.
            if (velicina.Parent != null)
            {
              p = 1;
              if (!velicina.Parent.Typ.In(Enums.TYP.VYPOCTY, Enums.TYP.STATISTIKA))
              {
                p = DejPeriodyMereniDataSekund(velicina.Parent);
              }
            }
            SetPeriodyMereniDataSekund(velicina, PeriodMeasureAlign(velicina, p));
            break;
          default:
            break;
        }
      }
    }
  }
}
