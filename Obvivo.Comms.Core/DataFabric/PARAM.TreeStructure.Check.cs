/*
 * Validates a parameter tree against the capabilities in a SYSTEMDATAKONST and against the
 * settings in SystemData. Every finding is added to ListChyb or ListWarning as a resource-string
 * message, paired with the object it concerns, SystemData, or null. Check first works out which
 * constants to use and calls ZjistiPoctyVelicin. It then runs a long series of independent checks,
 * each scanning the tree through ListOfAll, ListOfVeliciny or ListOfZarizeni with a predicate. No
 * check stops the others, so one object can collect several messages. A few checks read
 * this.ConstParam directly rather than the resolved argument, and the per-input checks depend on
 * the shared Obsazeni state.
 */
using AHoHASP;
using KeyManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    public partial class TreeStructure
    {
      public void Check(PARAM.SYSTEMDATAKONST lConstParam = default(PARAM.SYSTEMDATAKONST))
      {
        // A default argument is null, and in that case the tree's own ConstParam is used. The
        // comparison goes through EntityFabric casts, so whatever equality that type defines
        // decides the null test. Every check below that reads lConstParam sees the resolved value.
        // The checks that read this.ConstParam directly ignore an argument passed in by the
        // caller.
        lConstParam = (EntityFabric) lConstParam == (EntityFabric) null ? this.ConstParam : lConstParam;
        // Must run before anything below reads PocetTypuZarizeni, PocetTypuVelicin, the
        // PocetTypuJen... counters or PocetCidelIB0. Moving it later would make those checks
        // compare against whatever values the counters held before this call.
        this.ZjistiPoctyVelicin();
        // Both sides are widened to long so that the comparison does not depend on their declared
        // integer types. Example: a maximum of 8 with 9 device types in the tree adds one ListChyb
        // entry, with the maximum formatted into the message.
        if ((long) this.SystemData.MaximalniPocetZarizeni < (long) this.PocetTypuZarizeni)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemMuzeMitZarizeni"), this.SystemData.MaximalniPocetZarizeni), this.SystemData);
        // Walks every value of Enums.TYP. lnPocetPozadavku is the number of objects of that type
        // that count against the per-type limit checked below.
        foreach (Enums.TYP lnTyp1 in Enum.GetValues(typeof (Enums.TYP)))
        {
          int lnPocetPozadavku = 0;
          // Most listed types take their count straight from PocetTypuVelicin. Four types use
          // dedicated PocetTypuJen... counters instead. Any type not named here counts as zero, so
          // it can never exceed a limit.
          switch (lnTyp1)
          {
            case Enums.TYP.ANALOG:
            case Enums.TYP.BINSTAV:
            case Enums.TYP.CITAC:
            case Enums.TYP.CITACPREP:
            case Enums.TYP.PRUTOK:
            case Enums.TYP.PRUTOKPREP:
            case Enums.TYP.KOEFPREP:
            case Enums.TYP.CITACNAHR:
            case Enums.TYP.CITACPREPNAHR:
            case Enums.TYP.KOMPRES:
            case Enums.TYP.CITACDOUBLE:
            case Enums.TYP.CITACNAHRDOUBLE:
            case Enums.TYP.DIAGNOSTIKA:
            case Enums.TYP.ROVNICE:
            case Enums.TYP.KODVSTUPU:
            case Enums.TYP.TIMER:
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
            case Enums.TYP.QUICKBUTTONMAPA:
            case Enums.TYP.HTTPKLIENT:
            case Enums.TYP.SMSCTRMAPA:
            case Enums.TYP.SMSTXTMAPA:
            case Enums.TYP.SYNCHRCASU:
            case Enums.TYP.MODEM:
            case Enums.TYP.CYVAZAKLIENT:
            case Enums.TYP.MODBUSMAPA_E3:
            case Enums.TYP.DSFGKLIENT:
            case Enums.TYP.DLMSSERVER:
            case Enums.TYP.HUSTOTA:
              // The indexer is only read for the types listed in this case group. Types that fall
              // to the default branch never touch PocetTypuVelicin.
              lnPocetPozadavku = this.PocetTypuVelicin[lnTyp1];
              break;
            case Enums.TYP.SUMAALARMU:
              lnPocetPozadavku = this.PocetTypuJenSumAlarmu;
              break;
            case Enums.TYP.SUMAVOLANI:
              lnPocetPozadavku = this.PocetTypuJenSumVolani;
              break;
            case Enums.TYP.OKNO:
              lnPocetPozadavku = this.PocetTypuJenOken;
              break;
            case Enums.TYP.CHYBAZARIZENI:
              lnPocetPozadavku = this.PocetTypuJenChybZarizeni;
              break;
            default:
              lnPocetPozadavku = 0;
              break;
          }
          // Only types that are keys of Constants.TypJakoModbusVelicina are limited, and a maximum
          // of 0 disables the check. Example: a maximum of 16 with 17 objects adds a message
          // naming the type through its resource key and showing the limit 16. A maximum of 0 with
          // 17 objects adds nothing.
          if (Constants.TypJakoModbusVelicina.ContainsKey(lnTyp1) && this.SystemData.MaximalniPocetVelicin(lnTyp1) > 0 && this.SystemData.MaximalniPocetVelicin(lnTyp1) < lnPocetPozadavku)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemMuzeMitVelicinTypu"), ResourceString.GetString(Constants.TypJakoModbusVelicina[lnTyp1]), this.SystemData.MaximalniPocetVelicin(lnTyp1)), this.SystemData);
        }
        // ZjistiObsazeniCisel reports a type whose sequence numbers are out of order, or
        // NOT_ASSIGNED when it finds none. When a type is reported, an object obtained from AddRaw
        // for that type supplies the label shown in the warning.
        Enums.TYP lnTypPor = this.ZjistiObsazeniCisel();
        if (lnTypPor != Enums.TYP.NOT_ASSIGNED)
          this.ListWarning.Add(string.Format(ResourceString.GetString("SPoradovaCislaNejsouVzestupna"), ((PARAM.OBJEKTCISLODATA) this.AddRaw(lnTypPor, null)).DejOznaceni(Enums.ZNACKY.ZNACKA, false)), Enums.TYPEERRORCOMMUNICATION.RENUMBER_CONSECUTIVE_NUMBERS);
        // DuplicitneIDVDatabazi maps each ushort ID that is used more than once to the objects
        // that share it.
        if (this.DuplicitneIDVDatabazi.Count > 0)
        {
          string duplicityIdInfo = string.Empty;
          // Builds one line per duplicated ID. Example: ID 12 shared by objects labelled A1 and A2
          // produces "ID=12 (A1-name1, A2-name2)" followed by a newline. All the lines are
          // appended to a single warning.
          foreach (KeyValuePair<ushort, List<PARAM.OBJEKTCISLODATA>> keyValuePair in this.DuplicitneIDVDatabazi)
            duplicityIdInfo = duplicityIdInfo + "ID=" + keyValuePair.Key.ToString() + " (" + string.Join(", ", keyValuePair.Value.Select<PARAM.OBJEKTCISLODATA, string>(t => t.Oznaceni + "-" + t.Nazev)) + ")" + Environment.NewLine;
          this.ListWarning.Add(string.Format(ResourceString.GetString("SAdresyVeVizualizaciNejsouJednoznacna")) + " " + duplicityIdInfo, Enums.TYPEERRORCOMMUNICATION.RENUMBER_IDV_NUMBERS);
        }
        // These four helper checks run in this fixed order. Only CheckGas and CheckCountersRange
        // receive the resolved constants.
        this.KontrolaAdresZarizeni();
        this.KontrolaVazbaNaVstupniVelicinu();
        this.CheckGas(lConstParam);
        this.CheckCountersRange(lConstParam);
        // The range blocks that follow apply only when SystemData.Attrib.MetrologickyPristroj is
        // set. Each block is keyed to one conversion norm. A quantity qualifies when its type is
        // one of the four analog kinds, Bit_VelicinaMetrolog is set, and its unit lies in an enum
        // interval, which relies on the declared order of Enums.UNIT.
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
          {
            // MaxMericiRozsah is divided by Constants.DigitJednotek for the quantity's unit before
            // the comparison. Example: a ratio of exactly 12000 passes, because the limit is
            // 12000.1, while 12000.2 is reported.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.TypJednotky >= Enums.UNIT.Pa && analogdata.TypJednotky < Enums.UNIT.K && (analogdata.Bit_VelicinaMetrolog && analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 12000.1))
            {
              // The same finding goes to ListWarning for the Generic and PTB regions and to
              // ListChyb for every other region. The same split repeats in the following range
              // blocks.
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.Generic, Enums.REGIONPOUZITI.PTB))
                this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
              else
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
            }
          }
        }
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
          {
            // Here both an upper and a lower bound apply. Example: a ratio of 99.8 fails the lower
            // bound of 99.9, and 7600 fails the upper bound of 7500.1.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.TypJednotky >= Enums.UNIT.Pa && analogdata.TypJednotky < Enums.UNIT.K && (analogdata.Bit_VelicinaMetrolog && (analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 7500.1 || analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] < 99.9)))
            {
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.Generic, Enums.REGIONPOUZITI.PTB))
                this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
              else
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
            }
          }
        }
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
          {
            // Same shape as the previous block, with a wider upper bound of 30000.1 and the same
            // lower bound of 99.9.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.TypJednotky >= Enums.UNIT.Pa && analogdata.TypJednotky < Enums.UNIT.K && (analogdata.Bit_VelicinaMetrolog && (analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 30000.1 || analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] < 99.9)))
            {
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.Generic, Enums.REGIONPOUZITI.PTB))
                this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
              else
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
            }
          }
        }
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETGOSTNX19MOD)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
          {
            // This block repeats the norm condition of the first range block but targets the unit
            // interval from K up to, but not including, MJk. Negative ratios are allowed down to
            // -23.16.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.TypJednotky >= Enums.UNIT.K && analogdata.TypJednotky < Enums.UNIT.MJk && (analogdata.Bit_VelicinaMetrolog && (analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 66.86 || analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] < -23.16)))
            {
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.Generic, Enums.REGIONPOUZITI.PTB))
                this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
              else
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
            }
          }
        }
        if (this.SystemData.Attrib.MetrologickyPristroj && Enums.In<Enums.PREPOCETPODLENORMY>(this.SystemData.PrepocetPodleNormy, Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2, Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3))
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
          {
            // One temperature-style block serves both GOST 30319 variants through Enums.In. Its
            // upper bound, 77.01, is higher than the 66.86 of the preceding block.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.TypJednotky >= Enums.UNIT.K && analogdata.TypJednotky < Enums.UNIT.MJk && (analogdata.Bit_VelicinaMetrolog && (analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 77.01 || analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] < -23.16)))
            {
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.Generic, Enums.REGIONPOUZITI.PTB))
                this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
              else
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
            }
          }
        }
        // The checks below compare lConstParam.iVerzeSW, cast to double, with fixed version
        // thresholds. A set UmiBytCORTEX always exempts the object. Example: version 1.13 without
        // CORTEX and with Bit_Nepocitat set adds a message for each such equation.
        foreach (PARAM.ROVNICEDATA rovnicedata in this.ListOfAll(t => t.Typ == Enums.TYP.ROVNICE))
        {
          if (rovnicedata.Bit_Nepocitat && (double) lConstParam.iVerzeSW < 1.14 && !lConstParam.UmiBytCORTEX)
            this.ListChyb.Add(ResourceString.GetString("SStaryFWProBlokovaniRovnice"), rovnicedata);
        }
        foreach (PARAM.VELICINADATA velicinadata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.BINARVYSTUP, Enums.TYP.IMPULSVYSTUP)))
        {
          // Outputs whose Bit_VystupPovolen is cleared need version 1.14 or later. Analog outputs
          // are tested separately on Bit_VystupPovolen2.
          if (!velicinadata.Bit_VystupPovolen && (double) lConstParam.iVerzeSW < 1.14 && !lConstParam.UmiBytCORTEX)
            this.ListChyb.Add(ResourceString.GetString("SStaryFWProBlokovaniVystupu"), velicinadata);
        }
        foreach (PARAM.ANALOGDATA analogdata in this.ListOfAll(t => t.Typ == Enums.TYP.ANALOGVYSTUP))
        {
          if (!analogdata.Bit_VystupPovolen2 && (double) lConstParam.iVerzeSW < 1.14 && !lConstParam.UmiBytCORTEX)
            this.ListChyb.Add(ResourceString.GetString("SStaryFWProBlokovaniVystupu"), analogdata);
        }
        foreach (PARAM.MODBUSMAPADATA modbusmapadata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.MODBUSMAPA, Enums.TYP.MODBUSMAPA_E3)))
        {
          // A map is reported only when three things hold: it is not STARAMAPA, at least one of
          // its archive entries has PocetZaznamu above zero, and the version is below 1.15.
          if (modbusmapadata.Bit_TypMapa != Enums.TypMapa.STARAMAPA && modbusmapadata.InformaceArchiv.Any<PARAM.INFORMACEARCHIV>(t => t.PocetZaznamu > 0) && (double) lConstParam.iVerzeSW < 1.15 && !lConstParam.UmiBytCORTEX)
            this.ListChyb.Add(ResourceString.GetString("SStaryFWProNovouMapuModbus"), modbusmapadata);
        }
        // The capability blocks that follow share one pattern. When a capability flag is false,
        // every object of the types that need it is reported with its label. A tree that contains
        // none of those objects produces nothing.
        if ((double) lConstParam.iVerzeSW < 2.0 && !lConstParam.UmiBytCORTEX)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.DIAGNOSTIKA))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiTarifDiferCitacVyhrevnostZbZ)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL, Enums.TYP.CITACTARIF, Enums.TYP.CITACPREPTARIF, Enums.TYP.OKNOTARIF, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB, Enums.TYP.VYHREVNOST)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiEnergie)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiKorekcniCitac)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.CITACKOR))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiKorigovanyPrutok)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.PRUTOKKOR))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiZakaznickeKlavObraz)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.QUICKBUTTONMAPA))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiTarifNovy)
        {
          foreach (PARAM.VELICINADATA velicinadata in this.ListOfAll(t => t is PARAM.OKNOTARIFNOVYDATA))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SNesouhlasiOknoTarif_FW"), velicinadata.Oznaceni), velicinadata);
        }
        if (!lConstParam.UmiViceCitacuDif)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL)))
          {
            // PocetTypuVelicin is indexed by each object's own type. Example: five CITACROZDIL
            // objects put every one of the five over the limit of 4, so five messages are added.
            if (this.PocetTypuVelicin[objektcislodata2.Typ] > 4)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemMuzeMitCitacRozdil"), 4), objektcislodata2);
          }
        }
        if (!lConstParam.UmiDelsiUzivatelskeJmenoHeslo)
        {
          // For the window checks, each window type that needs a capability is reported with extra
          // text appended after two line breaks, naming the timing type.
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.WAKEUPCTR)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaWakeUp"), oknodata);
          }
        }
        if (!lConstParam.UmiFTPklient)
        {
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.POSILANIFTP)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaPosilaniFTP"), oknodata);
          }
          // Without the FTP capability, FTP-sending windows and FTPKLIENT objects are reported.
          // The two scans are independent, so both kinds can appear together.
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.FTPKLIENT))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiHTTPklient)
        {
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.POSILANIHTTP)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaPosilaniHTTP"), oknodata);
          }
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.HTTPKLIENT))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiSMSCTRaSMSTXT)
        {
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.SMSTXTPOSILANI)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaPosilaniSMSTXT"), oknodata);
          }
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.SMSCTRMAPA, Enums.TYP.SMSTXTMAPA, Enums.TYP.SYNCHRCASU)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiLoRa)
        {
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.LORA)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaPosilaniLoRa"), oknodata);
          }
        }
        if (!lConstParam.UmiCyvazaKlient)
        {
          foreach (PARAM.OKNODATA oknodata in this.ListOfAll(t => t.Typ == Enums.TYP.OKNO))
          {
            if (oknodata.TypOkna == Enums.TYPOKNA.POSILANICYVAZA)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), oknodata.Oznaceni) + "\r\n\r\n" + ResourceString.GetString("STypCasovaniOkna") + " " + ResourceString.GetString("STypOknaPosilaniCyvaza"), oknodata);
          }
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.CYVAZAKLIENT))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiProtokolDSfG)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.DSFGKLIENT))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        // This check runs whatever the capabilities are. If any of the four protocol slots selects
        // DSFG but the tree has no DSFGKLIENT object, one ListChyb entry with a null object is
        // added.
        if (!this.Contains(t => t.Typ == Enums.TYP.DSFGKLIENT) && (this.SystemData.Protokol_IRHlavice == Enums.PROTOCOLS.DSFG || this.SystemData.Protokol_0 == Enums.PROTOCOLS.DSFG || (this.SystemData.Protokol_1 == Enums.PROTOCOLS.DSFG || this.SystemData.Protokol_2 == Enums.PROTOCOLS.DSFG)))
          this.ListChyb.Add(ResourceString.GetString("SNeniDSFGklient"), null);
        if (!lConstParam.UmiUpravyUS_JednoTlacitko)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfAll(t => t.Typ == Enums.TYP.ANALOG))
          {
            // Only ANALOG objects using the PSIA or PSIG unit need the UmiUpravyUS_JednoTlacitko
            // capability.
            if (analogdata.TypJednotky == Enums.UNIT.PSIA || analogdata.TypJednotky == Enums.UNIT.PSIG)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), analogdata.Oznaceni), analogdata);
          }
        }
        if (!lConstParam.Umi_ELCOR3)
        {
          // MODEMSYSTEMDATA objects are excluded, so only the other modem objects need Umi_ELCOR3.
          foreach (PARAM.MODEMDATA modemdata in this.ListOfAll(t => t.Typ == Enums.TYP.MODEM && !(t is PARAM.MODEMSYSTEMDATA)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), modemdata.Oznaceni), modemdata);
        }
        if (!lConstParam.UmiOdesilaniRozsirene)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.VOLANIMAPA))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProNoveVelicinyItalie"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (!lConstParam.UmiBaromSnimac)
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfAll(t => t.Typ == Enums.TYP.ANALOG))
          {
            // Compares the input number with 5 for analog objects whose parent is one of the
            // listed hardware types.
            if ((int) analogdata.Vstup == 5 && Enums.In<Enums.TYP>(analogdata.Parent.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStaryFWProBarometrickyTlakMSP")), analogdata);
          }
        }
        // For the two pico software types, the tamper input number comes from
        // Constants.DejVlastnostiZarizeni for the hardware type and UmiUltraLite. Every BINSTAV
        // object in the whole tree is compared with that input, and the scan repeats for each
        // matching device found.
        if (lConstParam.TypSW == TYPSW.TypSW_picoELC3 || lConstParam.TypSW == TYPSW.TypSW_picoELC3s)
        {
          foreach (PARAM.ZARIZENIDATA zarizenidata in this.ListOfZarizeni(t => t.Typ == Enums.TYP.HWPICOELCOR3))
          {
            foreach (PARAM.BINARDATA binardata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.BINSTAV)))
            {
              if ((int) binardata.Vstup == (int) Constants.DejVlastnostiZarizeni(Enums.TYP.HWPICOELCOR3, lConstParam.UmiUltraLite).Naruseni)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiTamper")), binardata);
            }
          }
          foreach (PARAM.ZARIZENIDATA zarizenidata in this.ListOfZarizeni(t => t.Typ == Enums.TYP.HWULTRAPICOELCOR3))
          {
            foreach (PARAM.BINARDATA binardata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.BINSTAV)))
            {
              if ((int) binardata.Vstup == (int) Constants.DejVlastnostiZarizeni(Enums.TYP.HWULTRAPICOELCOR3, lConstParam.UmiUltraLite).Naruseni)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiTamper")), binardata);
            }
          }
        }
        // Applies only to SYSTEMELCOR2 systems in the SMU region, which need version 2.22 or
        // later.
        if (this.SystemData.Typ == Enums.TYP.SYSTEMELCOR2 && this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.SMU && (double) lConstParam.iVerzeSW < 2.22)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiSchvaleniSMU")), this.SystemData);
        // Exactly one counter family is rejected. When UmiCitaceDouble is set, the
        // single-precision counter types are reported. Otherwise the DOUBLE types are reported. A
        // tree mixing both families is therefore always reported in one direction or the other.
        if (lConstParam.UmiCitaceDouble)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACNAHR, Enums.TYP.CITACTARIF, Enums.TYP.CITACSTAT)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("S_ERR_PARAMETERS_FOR_OTHER_DEVICE")), objektcislodata2);
        }
        else
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITACDOUBLE, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACTARIFDOUBLE, Enums.TYP.CITACSTATDOUBLE)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("S_ERR_PARAMETERS_FOR_OTHER_DEVICE")), objektcislodata2);
        }
        // Without UmiCitaceDouble, every ENCODER_HF device is reported as well.
        if (!lConstParam.UmiCitaceDouble)
        {
          foreach (PARAM.OBJEKTDATA zariZeni in this.ListOfZarizeni(t => t.Typ == Enums.TYP.ENCODER_HF))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SPristrojNeumiModulHF")), zariZeni);
        }
        if (!lConstParam.UmiCitatJenImpulsyZpet && lConstParam.Umi_ELCOR3)
        {
          // Only counters within each listed device's own node are examined. A counter is reported
          // when it has Bit_SmerWiegand set and PARAM.ExistujeParovyCitacSmerCitac finds a paired
          // counter for it.
          foreach (PARAM.ZARIZENIDATA zariZeni in this.ListOfZarizeni(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWMELCOR3)))
          {
            foreach (PARAM.CITACDATA citacdata in zariZeni.OwnerTreeNodeStructure.ListOfAll(t => t.Typ == Enums.TYP.CITACDOUBLE))
            {
              if (citacdata.Bit_SmerWiegand && PARAM.ExistujeParovyCitacSmerCitac(citacdata, false))
                this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiCitacNaVstupuKdeJeSmer")), citacdata);
            }
          }
        }
        // The first tariff counter sets the shared reference, and any later one whose
        // AdresaDatCitace object differs by != is reported. Example: sources X, X, Y reports only
        // the third counter. CITACTARIF and CITACTARIFDOUBLE share one reference.
        PARAM.OBJEKTCISLODATA zarizeniAvstup = null;
        foreach (PARAM.CITACTARIFDATA citactarifdata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITACTARIF, Enums.TYP.CITACTARIFDOUBLE)))
        {
          if (zarizeniAvstup == null)
            zarizeniAvstup = citactarifdata.AdresaDatCitace.TypCisloObjekt;
          else if (zarizeniAvstup != citactarifdata.AdresaDatCitace.TypCisloObjekt)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatneVazbyCitacuTarif")), citactarifdata);
        }
        // CITACPREPTARIF counters keep a separate reference, so they may point to a different
        // source than the plain tariff counters.
        PARAM.OBJEKTCISLODATA zarizeniAvstup1 = null;
        foreach (PARAM.CITACTARIFDATA citactarifdata in this.ListOfAll(t => t.Typ == Enums.TYP.CITACPREPTARIF))
        {
          if (zarizeniAvstup1 == null)
            zarizeniAvstup1 = citactarifdata.AdresaDatCitace.TypCisloObjekt;
          else if (zarizeniAvstup1 != citactarifdata.AdresaDatCitace.TypCisloObjekt)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatneVazbyCitacuTarif")), citactarifdata);
        }
        if (!lConstParam.UmiMinMaxCitacStat)
        {
          // Without UmiMinMaxCitacStat, any statistical counter with Spotreba above zero is
          // reported.
          foreach (PARAM.CITACSTATDATA citacstatdata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITACSTAT, Enums.TYP.CITACSTATDOUBLE, Enums.TYP.CITACPREPSTAT)))
          {
            if (citacstatdata.Spotreba > 0)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SCitacStatNepodporujeMinimum")), citacstatdata);
          }
        }
        if (!lConstParam.UmiOpakovatVolani && this.SystemData.TimeoutOpakovaniAlarmu > 0)
          this.ListChyb.Add(ResourceString.GetString("SStaryFWProOpakovaniVolani"), this.SystemData);
        foreach (PARAM.MODEMDATA modemdata in this.ListOfAll(t => t.Typ == Enums.TYP.MODEM))
        {
          // An internal modem is reported when Bit_1_Modem or Bit_2_Modem selects the slot
          // matching its Cislo: Cislo 0 with Modem1, or Cislo 1 with Modem2. Bit_0_Modem is not
          // consulted here.
          if (modemdata.Bit_InterniModem && (modemdata.Cislo == (sbyte) 0 && this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem1 || (int) modemdata.Cislo == 1 && this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem2 || (modemdata.Cislo == (sbyte) 0 && this.SystemData.Bit_2_Modem == Enums.BitControl_Modem.Modem1 || (int) modemdata.Cislo == 1 && this.SystemData.Bit_2_Modem == Enums.BitControl_Modem.Modem2)))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SInterniModemNmuzeBytNaCOM1_2")), modemdata);
        }
        // Depends on the HASP licence variant as well as the settings. A variant below
        // Varianta_Mrizkova with the CTR protocol allows only an archive period of 3600.
        if (HASP.HaspInfo.VariantaSW < Enums.VariantaSW.Varianta_Mrizkova && this.SystemData.Protokol == Enums.PROTOCOLS.CTR && this.SystemData.PeriodaArchivuSekund != 3600)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatnaPeriodaArchivu_CTR")), this.SystemData);
        // The two setpoint blocks are complementary. Without the capability, any criterion is
        // reported. With it, the running count of criteria is compared with 1, and each setpoint
        // visited while the count is above one is reported.
        if (!lConstParam.UmiKriteriumSetpointu)
        {
          foreach (PARAM.SETPOINTDATA setpointdata in this.ListOfAll(t => t.Typ == Enums.TYP.SETPOINT))
          {
            if (setpointdata.Kriterium > 0)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiSetpointKriterium")), setpointdata);
          }
        }
        if (lConstParam.UmiKriteriumSetpointu)
        {
          int setpointsWithCriterion = 0;
          foreach (PARAM.SETPOINTDATA setpointdata in this.ListOfAll(t => t.Typ == Enums.TYP.SETPOINT))
          {
            if (setpointdata.Kriterium > 0)
              ++setpointsWithCriterion;
            if (setpointsWithCriterion > 1)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SSetpointSKriteriemJenJeden")), setpointdata);
          }
        }
        if (!lConstParam.UmiHustotaAndMath)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => t.Typ == Enums.TYP.HUSTOTA))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiHustota"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        // The exemption needs both conditions at once: PARAM.JePristrojPakistan must hold and the
        // type must be KONSTMELCOR3. Any other device reports more than two IB0 sensors as one
        // entry with a null object.
        if ((!PARAM.JePristrojPakistan(lConstParam) || lConstParam.Typ != Enums.TYP.KONSTMELCOR3) && this.PocetCidelIB0 > 2)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SPrekrocenMaxPocetCidelIB0")), null);
        // Scrolling the display is only accepted on ELCOR3 constants whose display value has bit
        // 128 set. Example: display 0x81 passes, while 0x01 or any non-ELCOR3 device is reported.
        if (this.SystemData.Bit_RolovatDisplay && (!lConstParam.Umi_ELCOR3 || lConstParam.Umi_ELCOR3 && (lConstParam.display & 128) != 128))
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiRolovatDisplej")), null);
        // Without UmiKontroluDelkyTabulekPodminek, PodminkyProHutnotu must not exceed 9 and
        // PodminkyProSpalneTeplo must not exceed 7.
        if (!lConstParam.UmiKontroluDelkyTabulekPodminek && (this.SystemData.PodminkyProHutnotu > (byte) 9 || (int) this.SystemData.PodminkyProSpalneTeplo > 7))
          this.ListChyb.Add(string.Format(ResourceString.GetString("SFWNeumiTytoPodminky")), this.SystemData);
        bool gazModemUnused = true;
        // Whether a protocol is in use depends on the device family. Non-ELCOR3 constants consult
        // only SystemData.Protokol, while ELCOR3 constants consult the IR slot and slots 0 to 2.
        // The DSFG and DLMS blocks below use the same rule.
        if (!lConstParam.Umi_ELCOR3 && this.SystemData.Protokol == Enums.PROTOCOLS.GAZ_MODEM || lConstParam.Umi_ELCOR3 && (this.SystemData.Protokol_IRHlavice == Enums.PROTOCOLS.GAZ_MODEM || this.SystemData.Protokol_0 == Enums.PROTOCOLS.GAZ_MODEM || (this.SystemData.Protokol_1 == Enums.PROTOCOLS.GAZ_MODEM || this.SystemData.Protokol_2 == Enums.PROTOCOLS.GAZ_MODEM)))
          gazModemUnused = false;
        if (!lConstParam.UmiProtokolGazModem && !gazModemUnused)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiProtokolGazModem")), this.SystemData);
        bool dsfgUnused = true;
        if (!lConstParam.Umi_ELCOR3 && this.SystemData.Protokol == Enums.PROTOCOLS.DSFG || lConstParam.Umi_ELCOR3 && (this.SystemData.Protokol_IRHlavice == Enums.PROTOCOLS.DSFG || this.SystemData.Protokol_0 == Enums.PROTOCOLS.DSFG || (this.SystemData.Protokol_1 == Enums.PROTOCOLS.DSFG || this.SystemData.Protokol_2 == Enums.PROTOCOLS.DSFG)))
          dsfgUnused = false;
        if (!lConstParam.UmiProtokolDSfG && !dsfgUnused)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiProtokolDSFG")), this.SystemData);
        bool dlmsUnused = true;
        if (!lConstParam.Umi_ELCOR3 && this.SystemData.Protokol == Enums.PROTOCOLS.DLMS || lConstParam.Umi_ELCOR3 && (this.SystemData.Protokol_IRHlavice == Enums.PROTOCOLS.DLMS || this.SystemData.Protokol_0 == Enums.PROTOCOLS.DLMS || (this.SystemData.Protokol_1 == Enums.PROTOCOLS.DLMS || this.SystemData.Protokol_2 == Enums.PROTOCOLS.DLMS)))
          dlmsUnused = false;
        if (!lConstParam.UmiProtokolDLMS && !dlmsUnused)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiProtokolDLMS")), this.SystemData);
        // Applies only on ELCOR3 constants without UmiDlmsFakturacniArchiv.
        // PricinaPrepnutiFakturace values above 4 are rejected.
        if (!lConstParam.UmiDlmsFakturacniArchiv && lConstParam.Umi_ELCOR3 && (byte) this.SystemData.PricinaPrepnutiFakturace > (byte) 4)
          this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiDlmsFakturacniArchiv")), this.SystemData);
        if (!lConstParam.UmiDlmsFakturacniArchiv)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.PRUTOKTIMESTAT, Enums.TYP.OKNOTARIF)))
          {
            // The cast to VELICINADATA assumes every PRUTOKTIMESTAT and OKNOTARIF object derives
            // from it.
            if (((PARAM.VELICINADATA) objektcislodata2).Bit_ArchivFakturacni)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiTarifPrutokstatFaktArch"), objektcislodata2.Oznaceni), objektcislodata2);
          }
        }
        // For PARAM.JePristrojPakistan constants, the IR head protocol must be NONE.
        if (PARAM.JePristrojPakistan(lConstParam) && this.SystemData.Protokol_IRHlavice != Enums.PROTOCOLS.NONE)
          this.ListChyb.Add(string.Format(ResourceString.GetString("sSpatnyProtokol_IR")), this.SystemData);
        if (this.SystemData.Umi_ELCOR3)
        {
          // Quadratic scan: each quantity with Bit_VelicinaMetrolog is paired with every
          // VELICINADATA in the tree. A pair matches when the first object's source address for
          // its type, such as counter, conversion, temperature or pressure data, resolves to the
          // second object. The cast taken depends on the first object's type.
          foreach (PARAM.VELICINADATA velicinadata1 in this.ListOfVeliciny(t => t is PARAM.VELICINADATA))
          {
            if (velicinadata1.Bit_VelicinaMetrolog)
            {
              foreach (PARAM.VELICINADATA velicinadata2 in this.ListOfAll(t => t is PARAM.VELICINADATA))
              {
                if (velicinadata1.Typ == Enums.TYP.CITACPREP && (((PARAM.CITACPREPDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || ((PARAM.CITACPREPDATA) velicinadata1).AdresaDatPrepoctu.TypCisloObjekt == velicinadata2) || velicinadata1.Typ == Enums.TYP.CITACNAHR && ((PARAM.CITACNAHRDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || (velicinadata1.Typ == Enums.TYP.CITACPREPNAHR && ((PARAM.CITACPREPNAHRDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || velicinadata1.Typ == Enums.TYP.CITACKOR && ((PARAM.CITACKORDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || Enums.In<Enums.TYP>(velicinadata1.Typ, Enums.TYP.CITACTARIF, Enums.TYP.CITACPREPTARIF) && ((PARAM.CITACTARIFDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || velicinadata1.Typ == Enums.TYP.ENERGIE && ((PARAM.ENERGIEDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || velicinadata1.Typ == Enums.TYP.ENERGIENAHR && ((PARAM.ENERGIEDATA) velicinadata1).AdresaDatCitace.TypCisloObjekt == velicinadata2 || velicinadata1.Typ == Enums.TYP.KOEFPREP && (((PARAM.KOEFPREPDATA) velicinadata1).AdresaDatTeploty.TypCisloObjekt == velicinadata2 || ((PARAM.KOEFPREPDATA) velicinadata1).AdresaDatTlaku.TypCisloObjekt == velicinadata2) || (Enums.In<Enums.TYP>(velicinadata1.Typ, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB) && ((PARAM.KOMPRESDATA) velicinadata1).AdresaDatPrepoctu.TypCisloObjekt == velicinadata2)))
                {
                  // One message is added per link. Example: a CITACPREP whose counter and
                  // conversion sources both lack the flag gets two entries naming itself and each
                  // source.
                  if (!velicinadata2.Bit_VelicinaMetrolog)
                    this.ListChyb.Add(string.Format(ResourceString.GetString("SMetrologVelicinaMaVazbuNaNemetrologVelicinu"), velicinadata1.Oznaceni, velicinadata2.Oznaceni), velicinadata1);
                }
              }
            }
          }
        }
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(null))
        {
          // For the listed hardware, ZjistiObsazeniVstupu is called for the device right before
          // the shared Obsazeni arrays are read. The call must come first so that the arrays
          // describe this device.
          if (Enums.In<Enums.TYP>(zarizenidata1.Typ, Enums.TYP.DIO8, Enums.TYP.HWELCOR2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3))
          {
            this.ZjistiObsazeniVstupu(zarizenidata1);
            // Indices run from 0 to 254, because byte.MaxValue is 255 and the test is strict. An
            // input used by both a counter and a flow is reported when their VF flags differ. Each
            // conflicting input adds its own message, so one device can be reported several times.
            for (int index = 0; index < (int) byte.MaxValue; ++index)
            {
              if ((long) this.Obsazeni.VstupuCITAC[index] > 0L && (long) this.Obsazeni.VstupuPRUTOK[index] > 0L && (long) this.Obsazeni.VFVstupuCitac[index] != (long) this.Obsazeni.VFVstupuPrutok[index])
              {
                if (zarizenidata1.Typ == Enums.TYP.DIO8)
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SModulDIOAdrDMaChybniNastavenModVfPulsu"), zarizenidata1.Adresa), zarizenidata1);
                else
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SHardwareELCORDATCOMAdrMaChybneNastModVfPulsu"), zarizenidata1.Adresa), zarizenidata1);
              }
            }
          }
        }
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(t => t.Typ == Enums.TYP.EXT1))
        {
          foreach (PARAM.CITACDATA citacdata in zarizenidata1.OwnerTreeNodeStructure.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
          {
            // Within each EXT1 device, a counter on input 0 with Bit_SmerWiegand is reported once
            // for every counter on input 1 whose encoder is GWF_SCR.
            if ((int) citacdata.Vstup == 0 && citacdata.Bit_SmerWiegand)
            {
              foreach (PARAM.CITACDATA citacdata1 in zarizenidata1.OwnerTreeNodeStructure.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
              {
                if ((int) citacdata1.Vstup == 1 && citacdata1.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                  this.ListChyb.Add(ResourceString.GetString("SEXT1nemuzeMitSmerEnkoder"), citacdata);
              }
            }
          }
        }
        foreach (PARAM.VELICINADATA velicinadata in this.ListOfVeliciny(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE, Enums.TYP.PRUTOK)))
        {
          // Reads this.ConstParam, not lConstParam. A direction-counting, non-VF quantity is
          // reported on non-CORTEX devices in three cases. The first is a version below 2.0. The
          // second is a metrological non-flow counter on HWELCOR2 outside NMI. The third is one on
          // HWMELCOR2 or HWMAXELCOR2 outside the five listed regions.
          if (velicinadata.Bit_SmerWiegand && !velicinadata.Bit_VFVstup && !this.ConstParam.UmiBytCORTEX && ((double) this.ConstParam.iVerzeSW < 2.0 || velicinadata.Parent.Typ == Enums.TYP.HWELCOR2 && velicinadata.Typ != Enums.TYP.PRUTOK && velicinadata.Bit_VelicinaMetrolog && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.NMI || Enums.In<Enums.TYP>(velicinadata.Parent.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2) && velicinadata.Typ != Enums.TYP.PRUTOK && velicinadata.Bit_VelicinaMetrolog && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.CMI_MID && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.PTB && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.CMI_MID_PTB && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.MID_IT))
            this.ListChyb.Add(ResourceString.GetString("SFWNeumiSmerCitani"), velicinadata);
        }
        if (!lConstParam.UmiBytPlynomer)
        {
          foreach (PARAM.VELICINADATA velicinadata in this.ListOfVeliciny(t => t is PARAM.VELICINADATA))
          {
            if (!this.SystemData.Umi_ELCOR3)
            {
              // On non-ELCOR3 systems, the base digit of VF counters must lie between 1.0 and
              // 65535.0 inclusive. The bounds are passed into the message as text.
              if (Enums.In<Enums.TYP>(velicinadata.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE) && velicinadata.Bit_VFVstup && (((PARAM.CITACDATA) velicinadata).DigitZakladni > 65535.0 || ((PARAM.CITACDATA) velicinadata).DigitZakladni < 1.0))
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkyDigitVFPulsu"), velicinadata.Oznaceni, "1.0", "65535.0"), velicinadata);
            }
            // HF_DESKA encoders are checked in every system family, against the wider range 0.001
            // to 999999.999.
            if (Enums.In<Enums.TYP>(velicinadata.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE) && ((PARAM.CITACDATA) velicinadata).TypEncoderu == Enums.TYPENKODERU.HF_DESKA && (((PARAM.CITACDATA) velicinadata).DigitZakladni > 999999.999 || ((PARAM.CITACDATA) velicinadata).DigitZakladni < 0.001))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkyDigitVFPulsu"), velicinadata.Oznaceni, "0.001", "999999.999"), velicinadata);
            if (!this.SystemData.Umi_ELCOR3 && velicinadata.Typ == Enums.TYP.PRUTOK && velicinadata.Bit_VFVstup && (((PARAM.PRUTOKDATA) velicinadata).DigitZakladni > 65535.0 || ((PARAM.PRUTOKDATA) velicinadata).DigitZakladni < 1.0))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkyDigitVFPulsu"), velicinadata.Oznaceni, "1.0", "65535.0"), velicinadata);
            // The power-of-ten rules apply only to non-VF counters that neither use the GWF_SCR
            // encoder nor sit under one of the five listed parent types.
            if (Enums.In<Enums.TYP>(velicinadata.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE) && !velicinadata.Bit_VFVstup && (((PARAM.CITACDATA) velicinadata).TypEncoderu != Enums.TYPENKODERU.GWF_SCR && velicinadata.Parent.Typ != Enums.TYP.ENCODER_HF && velicinadata.Parent.Typ != Enums.TYP.INDEXER && velicinadata.Parent.Typ != Enums.TYP.ENCODER_NAMUR3 && velicinadata.Parent.Typ != Enums.TYP.EXT1 && velicinadata.Parent.Typ != Enums.TYP.TMR))
            {
              // d is the decimal exponent of the base digit. Example: 100 gives 2 and 0.5 gives
              // about -0.301. A digit of 0 gives negative infinity, and a negative digit gives
              // NaN.
              double d = Math.Log10(((PARAM.CITACDATA) velicinadata).DigitZakladni);
              if (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.MID_IT) || !this.SystemData.Umi_ELCOR3)
              {
                if (!this.ConstParam.UmiUpravyUS_JednoTlacitko)
                {
                  if (this.SystemData.Typ != Enums.TYP.SYSTEMNANOELCOR)
                  {
                    // Ceiling differing from Floor means d is not a whole number, so the digit is
                    // not an exact power of ten. Example: 0.5 yields ceiling 0 and floor -1 and is
                    // reported. NaN is always reported, and negative infinity fails the range
                    // test. Nano systems allow exponents from -1 to 3 instead of -3 to 3.
                    if ((Math.Ceiling(d) != Math.Floor(d) || d < -3.0 || d > 3.0))
                      this.ListChyb.Add(string.Format(ResourceString.GetString("SZakladniDigitNeniCeleCislo"), velicinadata.Oznaceni), velicinadata);
                  }
                  else if ((Math.Ceiling(d) != Math.Floor(d) || d < -1.0 || d > 3.0))
                    this.ListChyb.Add(string.Format(ResourceString.GetString("SZakladniDigitNeniCeleCisloNano"), velicinadata.Oznaceni), velicinadata);
                }
              }
              // This test runs whatever the outcome of the region branch above. Zero always
              // passes. Otherwise PocetCelychMist must be between 5 and PretoceniPocitane minus
              // Ceiling(d), or between -11 and -5. Example: with PretoceniPocitane 9 and a digit
              // of 0.01, the limit is 11, so 12 or 3 is reported and 8 or -7 passes.
              if ((((PARAM.CITACDATA) velicinadata).PocetCelychMist > ((PARAM.CITACDATA) velicinadata).PretoceniPocitane - Math.Ceiling(d) || ((PARAM.CITACDATA) velicinadata).PocetCelychMist < 5 && ((PARAM.CITACDATA) velicinadata).PocetCelychMist > (short) 0 || ((PARAM.CITACDATA) velicinadata).PocetCelychMist < (short) 0 && ((PARAM.CITACDATA) velicinadata).PocetCelychMist > (short) -5 || ((PARAM.CITACDATA) velicinadata).PocetCelychMist < (short) -11) && ((PARAM.CITACDATA) velicinadata).PocetCelychMist != (short) 0)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SNedovolenyPocetCelychMistProv"), velicinadata.Oznaceni), velicinadata);
            }
          }
        }
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(null))
        {
          // Devices with Bit_ZakladniVelicina set must not have a NejmensiPeriodaSekund above 30.
          // For the module types, the message is prefixed with the owning node's Text and
          // formatted with the device Adresa.
          if (Enums.In<Enums.TYP>(zarizenidata1.Typ, Enums.TYP.HWOPTIONMELCOR2, Enums.TYP.DIFTLAKELGAS, Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W, Enums.TYP.KOMBICIDLOELGAS) && zarizenidata1.Bit_ZakladniVelicina && zarizenidata1.NejmensiPeriodaSekund > 30)
            this.ListChyb.Add(zarizenidata1.OwnerTreeNodeStructure.Text + " - " + string.Format(ResourceString.GetString("SModulMaVelkouPerioduMereni"), zarizenidata1.Adresa), zarizenidata1);
          if (Enums.In<Enums.TYP>(zarizenidata1.Typ, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3) && zarizenidata1.Bit_ZakladniVelicina && zarizenidata1.NejmensiPeriodaSekund > 30)
            this.ListChyb.Add(ResourceString.GetString("SHardwareMaVelkouPerioduMereni"), zarizenidata1);
          // For the listed types, the period limit of 30 is checked on each metrological counter
          // and analog quantity in the device's own node, rather than on the device.
          if (Enums.In<Enums.TYP>(zarizenidata1.Typ, Enums.TYP.ENCODER_HF, Enums.TYP.AI_ELCOR3, Enums.TYP.SRM, Enums.TYP.ENCODER_SCR, Enums.TYP.ENCODER_NAMUR, Enums.TYP.ENCODER_SCR3, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3) && zarizenidata1.Bit_ZakladniVelicina)
          {
            foreach (PARAM.VELICINADATA velicinadata in zarizenidata1.OwnerTreeNodeStructure.ListOfVeliciny(null))
            {
              if (Enums.In<Enums.TYP>(velicinadata.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE) && velicinadata.Bit_VelicinaMetrolog && ((PARAM.CITACDATA) velicinadata).PeriodaMereniSekund > 30)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaVelkouPerioduMereni"), velicinadata.Oznaceni), velicinadata);
              if (velicinadata.Typ == Enums.TYP.ANALOG && velicinadata.Bit_VelicinaMetrolog && ((PARAM.ANALOGDATA) velicinadata).PeriodaMereniSekund > 30)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaVelkouPerioduMereni"), velicinadata.Oznaceni), velicinadata);
            }
          }
        }
        // Outside the Generic region, PocetCelychMistObjemPrep may be 0 or at least 8. Example: 7
        // is reported.
        if (!lConstParam.UmiBytPlynomer && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && this.SystemData.PocetCelychMistObjemPrep < (byte) 8 && this.SystemData.PocetCelychMistObjemPrep != (byte) 0)
          this.ListChyb.Add(ResourceString.GetString("SNekompatPocetCelychMistPrepNorma"), this.SystemData);
        // The two-dimensional table Constants.MoznostiFWPripojitZarizeni is indexed by device row
        // (0 for MELCOR2/MAXELCOR2, 1 for DRESSERMC2) and by the TypSW value as column. The check
        // is skipped when the software type is unknown or the version is not positive.
        if (lConstParam.TypSW != TYPSW.TypSW_Unknown && (double) lConstParam.iVerzeSW > 0.0)
        {
          foreach (PARAM.OBJEKTDATA zariZeni in this.ListOfAll(null))
          {
            if (Enums.In<Enums.TYP>(zariZeni.Typ, Enums.TYP.MELCOR2, Enums.TYP.MAXELCOR2) && lConstParam.iVerzeSW < Constants.MoznostiFWPripojitZarizeni[0, (int) lConstParam.TypSW])
              this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemNeumiZarizeni"), ((PARAM.ZARIZENIDATA) zariZeni).Nazev), zariZeni);
            if (Enums.In<Enums.TYP>(zariZeni.Typ, Enums.TYP.DRESSERMC2) && lConstParam.iVerzeSW < Constants.MoznostiFWPripojitZarizeni[1, (int) lConstParam.TypSW])
              this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemNeumiZarizeni"), ((PARAM.ZARIZENIDATA) zariZeni).Nazev), zariZeni);
          }
        }
        foreach (PARAM.BINARDATA binardata in this.ListOfAll(t => t.Typ == Enums.TYP.BINSTAV))
        {
          // Applies only to versions above 0 and below 1.2. BINSTAV objects on HWDATCOMAMR2
          // hardware may not use VstupHW 7 or 8.
          if ((double) lConstParam.iVerzeSW > 0.0 && (double) lConstParam.iVerzeSW < 1.2 && binardata.Parent.Typ == Enums.TYP.HWDATCOMAMR2 && ((int) binardata.VstupHW == 7 || (int) binardata.VstupHW == 8))
            this.ListChyb.Add(ResourceString.GetString("SAMR2NemaSpinace"), binardata);
        }
        // The consumption checks apply below the Varianta_Mrizkova licence variant, and only to
        // constants with UmiBytPlynomer or of type KONSTPICODATCOM. Archive periods shorter than
        // 300 are reported.
        if (HASP.HaspInfo.VariantaSW < Enums.VariantaSW.Varianta_Mrizkova && (lConstParam.UmiBytPlynomer || lConstParam.Typ == Enums.TYP.KONSTPICODATCOM))
        {
          if (this.SystemData.PeriodaArchivuSekund < 300)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaRychlaPeriodaArchivu")), this.SystemData);
          // picoELCORLite and picoDATCOM get a limit of 30, other devices a limit of 10, and the
          // message shows the limit that applies. Example: a period of 20 is reported as 30 on
          // picoDATCOM and passes elsewhere. A period of 5 is reported on either with its own
          // limit.
          if ((lConstParam.TypSW == TYPSW.TypSW_picoELCORLite || lConstParam.Typ == Enums.TYP.KONSTPICODATCOM) && this.SystemData.NejmensiPeriodaSekund < 30 || this.SystemData.NejmensiPeriodaSekund < 10)
          {
            if (lConstParam.TypSW == TYPSW.TypSW_picoELCORLite || lConstParam.Typ == Enums.TYP.KONSTPICODATCOM)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaRychlaPeriodaMereni"), 30), this.SystemData);
            else
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaRychlaPeriodaMereni"), 10), this.SystemData);
          }
          if (!this.SystemData.Umi_ELCOR3)
          {
            foreach (PARAM.VELICINADATA velicinadata in this.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.BINARVYSTUP, Enums.TYP.IMPULSVYSTUP)))
            {
              // On non-ELCOR3 systems, every binary output is reported unconditionally, labelled
              // by DejOznaceni with ZNACKA_PORADI.
              if (velicinadata.Typ == Enums.TYP.BINARVYSTUP)
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaBinarniVystup"), ((PARAM.BINARDATA) velicinadata).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false)), velicinadata);
              if (velicinadata.Typ == Enums.TYP.IMPULSVYSTUP)
              {
                PARAM.IMPVYSTUPDATA impvystupdata = (PARAM.IMPVYSTUPDATA) velicinadata;
                if (impvystupdata.Bit_AktivniUroven)
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaAktivniUrovenLog1"), impvystupdata.Oznaceni), impvystupdata);
                // The on-time rules differ by device. Other devices report long pulses and short
                // pulses above 100. KONSTPICODATCOM allows a long pulse only with CasSepnuti 1,
                // and short pulses up to 100. The off-time minimum of 10 applies only to devices
                // other than KONSTPICODATCOM.
                if (lConstParam.Typ != Enums.TYP.KONSTPICODATCOM && (!impvystupdata.Bit_KratkyPuls || impvystupdata.Bit_KratkyPuls && (int) impvystupdata.CasSepnuti > 100))
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaDlouhyCasSepnuti"), impvystupdata.Oznaceni), impvystupdata);
                if (lConstParam.Typ == Enums.TYP.KONSTPICODATCOM && (!impvystupdata.Bit_KratkyPuls && (int) impvystupdata.CasSepnuti != 1 || impvystupdata.Bit_KratkyPuls && (int) impvystupdata.CasSepnuti > 100))
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaDlouhyCasSepnuti"), impvystupdata.Oznaceni), impvystupdata);
                if (lConstParam.Typ != Enums.TYP.KONSTPICODATCOM && (int) impvystupdata.CasRozepnuti < 10)
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SVelkaSpotrebaKratkyCasRozepnuti"), impvystupdata.Oznaceni), impvystupdata);
              }
            }
          }
        }
        if (this.SystemData.Umi_ELCOR3)
        {
          // On ELCOR3 systems, Bit_0_Modem and Bit_1_Modem may not select the same modem. Each
          // selected modem needs a MODEM object numbered one less than the number shown in the
          // message.
          if (this.SystemData.Bit_0_Modem == Enums.BitControl_Modem.Modem1 && this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem1 || this.SystemData.Bit_0_Modem == Enums.BitControl_Modem.Modem2 && this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem2)
            this.ListChyb.Add(ResourceString.GetString("SModemJeNaDvouPortech"), this.SystemData);
          if (this.SystemData.Bit_0_Modem == Enums.BitControl_Modem.Modem1 || this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem1)
          {
            if (this.FindObjectTypCislo(Enums.TYP.MODEM, (byte) 0) == null)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SNeexistujeParametrizacniObjektModemu"), 1), this.SystemData);
          }
          if (this.SystemData.Bit_0_Modem == Enums.BitControl_Modem.Modem2 || this.SystemData.Bit_1_Modem == Enums.BitControl_Modem.Modem2)
          {
            if (this.FindObjectTypCislo(Enums.TYP.MODEM, (byte) 1) == null)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SNeexistujeParametrizacniObjektModemu"), 2), this.SystemData);
          }
        }
        // Applies to non-CORTEX versions between 0 and 1.2, and not to SYSTEMDATCOMK4. Such a
        // system may not use the SNAM protocol.
        if ((double) lConstParam.iVerzeSW > 0.0 && (double) lConstParam.iVerzeSW < 1.2 && !lConstParam.UmiBytCORTEX && this.SystemData.Typ != Enums.TYP.SYSTEMDATCOMK4 && this.SystemData.Protokol == Enums.PROTOCOLS.SNAM)
          this.ListChyb.Add(ResourceString.GetString("SPristrojNepodporujeSNAM"), this.SystemData);
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(null))
        {
          // Minimum periods: DATCOM devices need at least 30 and DRESSERMC2 at least 10, passed
          // into the message as text. For uELCOR and PRISTROJMODBUS devices, the system-wide
          // NejmensiPeriodaSekund is tested against 10.
          if (zarizenidata1.Typ == Enums.TYP.DATCOM && zarizenidata1.NejmensiPeriodaSekund < 30)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SDatcomMaMalouPerioduMereni"), zarizenidata1.Nazev, "30"), zarizenidata1);
          if (zarizenidata1.Typ == Enums.TYP.DRESSERMC2 && zarizenidata1.NejmensiPeriodaSekund < 10)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SDatcomMaMalouPerioduMereni"), zarizenidata1.Nazev, "10"), zarizenidata1);
          if (Enums.In<Enums.TYP>(zarizenidata1.Typ, Enums.TYP.uELCOR, Enums.TYP.PRISTROJMODBUS) && this.SystemData.NejmensiPeriodaSekund < 10)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSystemMaMalouPerioduMereni"), zarizenidata1.Nazev), zarizenidata1);
        }
        foreach (PARAM.KOEFPREPDATA koefprepdata in this.ListOfAll(b => b.Typ == Enums.TYP.KOEFPREP))
        {
          // A KOEFPREP with ModVypoctuKompres set is reported when no conversion norm is selected.
          // Conversely, KOEFPREP objects that JsouPocitaneKoefPrep reports as not computed are
          // reported when a norm is selected.
          if (koefprepdata.ModVypoctuKompres && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.NONE)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SKompresibilitaNeniPocitana"), koefprepdata.Oznaceni), koefprepdata);
        }
        if (!this.JsouPocitaneKoefPrep && this.PocetTypuVelicin[Enums.TYP.KOEFPREP] > 0 && this.SystemData.PrepocetPodleNormy != Enums.PREPOCETPODLENORMY.NONE)
          this.ListChyb.Add(ResourceString.GetString("SKeficientPrepoctuNeniPocitany"), this.SystemData);
        foreach (PARAM.KODVSTUPUDATA kodvstupudata in this.ListOfAll(t => t.Typ == Enums.TYP.KODVSTUPU))
        {
          // SeznamKodu is flat, with PocetBytuKodu bytes per code, so code i starts at
          // PocetBytuKodu*i. Only each code's first byte is tallied. Example: two-byte codes 05 01
          // and 05 09 both start with 5, so slot 5 reaches 2.
          byte[] firstByteCounts = new byte[256];
          for (int index = 0; index < (int) kodvstupudata.PocetKodu; ++index)
            ++firstByteCounts[(int) kodvstupudata.SeznamKodu[kodvstupudata.PocetBytuKodu * index]];
          for (int index1 = 0; index1 < firstByteCounts.Length; ++index1)
          {
            // One message is added per first-byte value that repeats. Two different repeated first
            // bytes give two entries for the same object. The byte tallies wrap past 255 because
            // arithmetic is unchecked by default.
            if ((int) firstByteCounts[index1] > 1)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SKodyVstupuMajiStejnaCisla"), kodvstupudata.Oznaceni), kodvstupudata);
          }
        }
        // SystemData.JeMoznaKombinaceRegionNorma decides whether the region and the norm may be
        // combined.
        if (!this.SystemData.JeMoznaKombinaceRegionNorma())
          this.ListChyb.Add(ResourceString.GetString("SNormaNeniVRegionu"), this.SystemData);
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGANX19MOD && Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.MID_IT))
        {
          foreach (PARAM.ANALOGDATA analogdata in this.ListOfAll(t => t is PARAM.ANALOGDATA))
          {
            // For AGANX19MOD in the three CMI/MID regions, a pressure-interval analog with a ratio
            // above 520.1 always goes to ListChyb, with no Generic/PTB downgrade to a warning.
            if (Enums.In<Enums.TYP>(analogdata.Typ, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE) && analogdata.Bit_VelicinaMetrolog && (analogdata.TypJednotky >= Enums.UNIT.Pa && analogdata.TypJednotky < Enums.UNIT.K) && analogdata.MaxMericiRozsah / Constants.DigitJednotek[analogdata.TypJednotky] > 520.1)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovolenyRozsah"), analogdata.Oznaceni), analogdata);
          }
        }
        if (!this.SystemData.Umi_ELCOR3)
        {
          // Non-ELCOR3 systems compare against fixed lists. Pressure must be within 0.0001 of one
          // listed value, and temperature within a tolerance of about a millionth of the listed
          // value (1E-06 for 0). Failing either list adds one entry.
          if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy != Enums.PREPOCETPODLENORMY.NONE && (Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.VNIMS, Enums.REGIONPOUZITI.MID_IT) && (Math.Abs(this.SystemData.VztaznyTlak - 100.0) > 0.0001 && Math.Abs(this.SystemData.VztaznyTlak - 101.325) > 0.0001 && Math.Abs(this.SystemData.VztaznyTlak - 101.592) > 0.0001 && (Math.Abs(this.SystemData.VztaznyTlak - 99.994665) > 0.0001 && Math.Abs(this.SystemData.VztaznyTlak - 101.325353) > 0.0001) && Math.Abs(this.SystemData.VztaznyTlak - 101.559775) > 0.0001 || Math.Abs(this.SystemData.VztaznaTeplota - 0.0) > 1E-06 && Math.Abs(this.SystemData.VztaznaTeplota - 15.0) > 1.5E-05 && Math.Abs(this.SystemData.VztaznaTeplota - 15.5555555) > 1.5E-05 && (Math.Abs(this.SystemData.VztaznaTeplota - 20.0) > 2E-05 && Math.Abs(this.SystemData.VztaznaTeplota - 25.0) > 2.5E-05 && Math.Abs(this.SystemData.VztaznaTeplota - 27.0) > 2.7E-05))))
            this.ListChyb.Add(ResourceString.GetString("SSpatnyVycetVztaznychHodnot"), this.SystemData);
        }
        else if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.PrepocetPodleNormy != Enums.PREPOCETPODLENORMY.NONE && Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.VNIMS, Enums.REGIONPOUZITI.MID_IT))
        {
          bool pressureAllowed = false;
          bool temperatureAllowed = false;
          double[] allowedPressures;
          double[] allowedTemperatures;
          double[] temperatureTolerances;
          // ELCOR3 systems take their allowed lists from Constants. The two GOST norms use their
          // own tables. Otherwise the pico system types get a separate pressure table, while
          // temperature shares the CMI tables.
          if (this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_2 || this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
          {
            allowedPressures = Constants.POVOLENE_PB_E3_GOST;
            allowedTemperatures = Constants.POVOLENE_TB_E3_GOST;
            temperatureTolerances = Constants.TOLERANCE_TB_E3_GOST;
          }
          else
          {
            allowedPressures = Enums.In<Enums.TYP>(this.SystemData.Typ, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3) ? Constants.POVOLENE_PB_E3_PICO_CMI : Constants.POVOLENE_PB_E3_CMI;
            allowedTemperatures = Constants.POVOLENE_TB_E3_CMI;
            temperatureTolerances = Constants.TOLERANCE_TB_E3_CMI;
          }
          for (int index = 0; index < allowedPressures.Length; ++index)
          {
            // Pressure uses the single tolerance TOLERANCE_PB_E3. Temperature uses
            // temperatureTolerances at the same index, so that array must be at least as long as
            // allowedTemperatures.
            if (Math.Abs(this.SystemData.VztaznyTlak - allowedPressures[index]) < Constants.TOLERANCE_PB_E3)
              pressureAllowed = true;
          }
          for (int index = 0; index < allowedTemperatures.Length; ++index)
          {
            if (Math.Abs(this.SystemData.VztaznaTeplota - allowedTemperatures[index]) < temperatureTolerances[index])
              temperatureAllowed = true;
          }
          if (!pressureAllowed)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatnyVycetVztaznychHodnotTlakuE3"), string.Join(", ", allowedPressures.Select<double, string>(p => string.Format("{0:F4}", p)))), this.SystemData);
          if (!temperatureAllowed)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatnyVycetVztaznychHodnotTeplotyE3"), string.Join(", ", allowedTemperatures.Select<double, string>(t => string.Format("{0:F2}", t)))), this.SystemData);
        }
        if (this.SystemData.Attrib.MetrologickyPristroj && this.SystemData.Umi_ELCOR3)
        {
          if (this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC || this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3 || this.JePocitanaVyhrevnost)
          {
            // PodminkyProSpalneTeplo indexes Constants.PrepocetSpalnehoTeplaP2 and T2. Both the
            // reference pressure and the reference temperature must be within 0.01 of the indexed
            // entries, except in the Generic and PTB regions.
            if (this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.PTB && (Math.Abs(this.SystemData.VztaznyTlak - Constants.PrepocetSpalnehoTeplaP2[(int) this.SystemData.PodminkyProSpalneTeplo]) > 0.01 || Math.Abs(this.SystemData.VztaznaTeplota - Constants.PrepocetSpalnehoTeplaT2[(int) this.SystemData.PodminkyProSpalneTeplo]) > 0.01))
              this.ListChyb.Add(ResourceString.GetString("SNesouhlasiVztaznePodminkySpalnehoTepla"), this.SystemData);
          }
        }
        if (this.SystemData.Attrib.MetrologickyPristroj)
        {
          foreach (PARAM.OBJEKTDATA objektdata in this.ListOfAll(null))
          {
            // Non-ELCOR3 metrological analog quantities in the listed regions may use only the
            // eight units named here.
            if (!this.SystemData.Umi_ELCOR3 && (this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.NONE || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.CMI_MID || (this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.CMI_MID_PTB || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.VNIMS) || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.MID_IT) && ((objektdata.Typ == Enums.TYP.ANALOG || objektdata.Typ == Enums.TYP.ANALOGVYSTUP || (objektdata.Typ == Enums.TYP.ANALOGINT || objektdata.Typ == Enums.TYP.ANALOGINTDOUBLE)) && (((PARAM.ANALOGDATA) objektdata).Bit_VelicinaMetrolog && ((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.Pa && (((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.kPa && ((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.MPa) && (((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.PSI && ((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.barr && ((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.C) && (((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.F && ((PARAM.ANALOGDATA) objektdata).TypJednotky != Enums.UNIT.Kelvin))))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovoleneJednotky"), ((PARAM.ANALOGDATA) objektdata).Oznaceni), objektdata);
            // Reads this.ConstParam. Counter units are compared as text with the m3 unit rendered
            // in three cultures: identifier 9, the object's GetCultureInfo, and the current
            // thread's culture. Matching any one of them passes.
            if (!this.ConstParam.UmiBytPlynomer && (this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.NONE || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.CMI_MID || (this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.CMI_MID_PTB || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.VNIMS) || this.SystemData.RegionPouziti == Enums.REGIONPOUZITI.MID_IT) && (objektdata.Typ == Enums.TYP.CITAC || objektdata.Typ == Enums.TYP.CITACDOUBLE || (objektdata.Typ == Enums.TYP.CITACKOR || objektdata.Typ == Enums.TYP.CITACPREP) || (objektdata.Typ == Enums.TYP.CITACNAHR || objektdata.Typ == Enums.TYP.CITACNAHRDOUBLE || objektdata.Typ == Enums.TYP.CITACPREPNAHR)) && (((PARAM.VELICINADIGITDOUBLEDATA) objektdata).Bit_VelicinaMetrolog && ((PARAM.VELICINADIGITDOUBLEDATA) objektdata).Jednotky != ResourceString.GetJednotky(Enums.UNIT.m3, new CultureInfo(9)) && (((PARAM.VELICINADIGITDOUBLEDATA) objektdata).Jednotky != ResourceString.GetJednotky(Enums.UNIT.m3, objektdata.GetCultureInfo()) && ((PARAM.VELICINADIGITDOUBLEDATA) objektdata).Jednotky != ResourceString.GetJednotky(Enums.UNIT.m3, Thread.CurrentThread.CurrentCulture))))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovoleneJednotky"), ((PARAM.VELICINADATA) objektdata).Oznaceni), objektdata);
            // Energy quantities and the default unit of SpalneTeplo are checked on ELCOR3 systems
            // in the CMI/MID regions. Only MJ or kWh, and MJm3 or kWhm3, are accepted, and
            // violations go to ListWarning.
            if (this.SystemData.Umi_ELCOR3 && Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.MID_IT) && (Enums.In<Enums.TYP>(objektdata.Typ, Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR) && ((PARAM.ENERGIEDATA) objektdata).Bit_VelicinaMetrolog && (((PARAM.ENERGIEDATA) objektdata).TypJednotky != Enums.UNIT.MJ && ((PARAM.ENERGIEDATA) objektdata).TypJednotky != Enums.UNIT.kWh)))
              this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovoleneJednotky"), ((PARAM.ENERGIEDATA) objektdata).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false)), objektdata);
          }
          if (this.SystemData.Umi_ELCOR3 && Enums.In<Enums.REGIONPOUZITI>(this.SystemData.RegionPouziti, Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.MID_IT) && !Enums.In<Enums.UNIT>(this.SystemData.TypSpalneTeploDefaultJednotka, Enums.UNIT.MJm3, Enums.UNIT.kWhm3))
            this.ListWarning.Add(ResourceString.GetString("SSpalneTeploMaNepovoleneJednotky"), this.SystemData);
        }
        foreach (PARAM.KOEFPREPDATA koefprepdata in this.ListOfAll(b => b.Typ == Enums.TYP.KOEFPREP))
        {
          // The four accepted combinations are exactly those with ModVypoctuTeploty set, so in
          // effect a metrological KOEFPREP is reported when ModVypoctuTeploty is false. Generic
          // and PTB regions and non-metrological devices are exempt.
          if (koefprepdata.Bit_VelicinaMetrolog && this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && (this.SystemData.RegionPouziti != Enums.REGIONPOUZITI.PTB && this.SystemData.Attrib.MetrologickyPristroj) && !(koefprepdata.ModVypoctuKompres & koefprepdata.ModVypoctuTlaku & koefprepdata.ModVypoctuTeploty) && !(!koefprepdata.ModVypoctuKompres & koefprepdata.ModVypoctuTlaku & koefprepdata.ModVypoctuTeploty) && !(!koefprepdata.ModVypoctuKompres & !koefprepdata.ModVypoctuTlaku & koefprepdata.ModVypoctuTeploty) && !(koefprepdata.ModVypoctuKompres & !koefprepdata.ModVypoctuTlaku & koefprepdata.ModVypoctuTeploty))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SKompresibilitaNeniSchvalena"), koefprepdata.Oznaceni), koefprepdata);
        }
        // Reads this.ConstParam. The limit is 100 on CORTEX, except 50 for KONSTPICODATCOM, and 70
        // on other devices.
        int shortPulseLimit = this.ConstParam.UmiBytCORTEX ? (this.ConstParam.Typ != Enums.TYP.KONSTPICODATCOM ? 100 : 50) : 70;
        foreach (PARAM.IMPVYSTUPDATA impvystupdata in this.ListOfVeliciny(t => t.Typ == Enums.TYP.IMPULSVYSTUP))
        {
          // A short pulse's CasSepnuti must be from 8 to twice the limit. The message shows the
          // undoubled limit. Example: with limit 70, values 8 to 140 pass and 141 is reported.
          if (impvystupdata.Bit_KratkyPuls && ((int) impvystupdata.CasSepnuti < 8 || (int) impvystupdata.CasSepnuti > shortPulseLimit * 2))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SRozsahKratkehoPulsu"), impvystupdata.Oznaceni, shortPulseLimit), impvystupdata);
          // A long pulse is reported below 1 on most devices. On KONSTPICODATCOM it must equal
          // exactly 1. The messages format fixed range texts 0.1 - 25.5 and 0.1 - 0.1.
          if (this.ConstParam.Typ != Enums.TYP.KONSTPICODATCOM && !impvystupdata.Bit_KratkyPuls && (int) impvystupdata.CasSepnuti < 1)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SRozsahDlouhehoPulsu"), impvystupdata.Oznaceni, string.Format("{0} - {1}", 0.1, 25.5)), impvystupdata);
          if (this.ConstParam.Typ == Enums.TYP.KONSTPICODATCOM && !impvystupdata.Bit_KratkyPuls && (int) impvystupdata.CasSepnuti != 1)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SRozsahDlouhehoPulsu"), impvystupdata.Oznaceni, string.Format("{0} - {1}", 0.1, 0.1)), impvystupdata);
        }
        if (!lConstParam.UmiBytCORTEX)
        {
          // On non-CORTEX devices, all short-pulse outputs must share one CasSepnuti. The first
          // output sets the value, and the first mismatch is reported. The break limits the check
          // to at most one entry. Example: 20, 20, 30 reports the third output.
          int sharedShortPulse = -1;
          foreach (PARAM.IMPVYSTUPDATA impvystupdata in this.ListOfVeliciny(t => t.Typ == Enums.TYP.IMPULSVYSTUP))
          {
            if (impvystupdata.Bit_KratkyPuls)
            {
              if (sharedShortPulse == -1)
                sharedShortPulse = (int) impvystupdata.CasSepnuti;
              else if ((int) impvystupdata.CasSepnuti != sharedShortPulse)
              {
                this.ListChyb.Add(ResourceString.GetString("SJednaHodnotaKratkychPulsu"), impvystupdata);
                break;
              }
            }
          }
        }
        // The sorted list holds the trimmed database names of every quantity with an archived or
        // instantaneous value. It is the lookup table for the duplicate test below.
        List<string> list = this.ListOfVeliciny(t => t.Attrib.MajiArchivniNeboOkamzitouHodnotu).Select<PARAM.OBJEKTCISLODATA, string>(t => PARAM.DejNazevVDatabazi(t).Trim()).OrderBy<string, string>(t => t).ToList<string>();
        foreach (PARAM.OBJEKTCISLODATA objektcislodata1 in this.ListOfVeliciny(null))
        {
          if (objektcislodata1.Attrib.MajiArchivniNeboOkamzitouHodnotu)
          {
            // Quantities flagged VelicinyBezHodnoty skip the empty-name and length tests, except
            // for equations. The length limit of 25 is applied to the untrimmed name.
            if (PARAM.DejNazevVDatabazi(objektcislodata1).Trim().Length == 0 && (!objektcislodata1.Attrib.VelicinyBezHodnoty || objektcislodata1.Typ == Enums.TYP.ROVNICE))
              this.ListChyb.Add(ResourceString.GetString("SPrazdnyNazevVeliciny"), objektcislodata1);
            if (PARAM.DejNazevVDatabazi(objektcislodata1).Length > 25 && (!objektcislodata1.Attrib.VelicinyBezHodnoty || objektcislodata1.Typ == Enums.TYP.ROVNICE))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SDlouhyNazevVeliciny"), PARAM.DejNazevVDatabazi(objektcislodata1)), objektcislodata1);
            // Every object whose name occurs more than once in the list is reported. Two objects
            // sharing a name therefore produce two entries.
            if (list.Count<string>(t => t == PARAM.DejNazevVDatabazi(objektcislodata1)) > 1)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SStejneNazvyVelicin"), PARAM.DejNazevVDatabazi(objektcislodata1)), objektcislodata1);
          }
        }
        foreach (PARAM.VELICINABINDATA velicinabindata in this.ListOfVeliciny(t => t is PARAM.VELICINABINDATA))
        {
          // Both state texts of a binary quantity must contain something other than whitespace.
          if (velicinabindata.TextProLog0.Trim().Length == 0 || velicinabindata.TextProLog1.Trim().Length == 0)
            this.ListChyb.Add(ResourceString.GetString("SPrazdnyNazevVeliciny"), velicinabindata);
        }
        // The starting previous object with label "?" lets the first iteration compare against
        // something without a null test. Sorting by trimmed label places equal labels next to each
        // other. Example: A, B, B reports the second B, naming both objects.
        PARAM.OBJEKTCISLODATA objektcislodata3 = new PARAM.OBJEKTCISLODATA() { Oznaceni = "?" };
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null).OrderBy<PARAM.OBJEKTCISLODATA, string>(t => t.Oznaceni.Trim()))
        {
          if (string.IsNullOrEmpty(objektcislodata2.Oznaceni.Trim()))
            this.ListChyb.Add(ResourceString.GetString("SPrazdneOznaceniVeliciny"), objektcislodata2);
          if (objektcislodata2.Oznaceni.Trim() == objektcislodata3.Oznaceni.Trim())
            this.ListChyb.Add(string.Format(ResourceString.GetString("SStejneOznaceniVelicin"), objektcislodata2.Nazev, objektcislodata3.Nazev, objektcislodata2.Oznaceni), objektcislodata2);
          objektcislodata3 = objektcislodata2;
        }
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
        {
          // Reads this.ConstParam. For non-CORTEX versions between 0 and 4.0, any quantity whose
          // label is not the default is reported.
          if ((objektcislodata2.Attrib.MajiArchivniNeboOkamzitouHodnotu || objektcislodata2.Attrib.VelicinyBezHodnoty) && ((double) this.ConstParam.iVerzeSW > 0.0 && (double) this.ConstParam.iVerzeSW < 4.0) && (!this.ConstParam.UmiBytCORTEX && !objektcislodata2.OznaceniJeDefault))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SNeumiOznaceniVelicin"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        // Versions up to and including 2.02 without CORTEX cannot use the billing archive. Only
        // the first quantity using it is reported, because of the break.
        if ((double) lConstParam.iVerzeSW > 0.0 && (double) lConstParam.iVerzeSW <= 2.02 && !lConstParam.UmiBytCORTEX)
        {
          foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
          {
            if (objektcislodata2.Attrib.VelicinaProFakturacniArchiv && ((PARAM.VELICINADATA) objektcislodata2).Bit_ArchivFakturacni)
            {
              this.ListChyb.Add(ResourceString.GetString("SNeumiFakturacniArchiv"), objektcislodata2);
              break;
            }
          }
        }
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
        {
          // A statistical quantity is reported only when none of its data, daily or monthly
          // archive flags is set. The switch picks which archive names are appended to the
          // message.
          if (Enums.In<Enums.TYP>(objektcislodata2.Typ, Enums.TYP.ANALOGTIMESTAT, Enums.TYP.PRUTOKTIMESTAT, Enums.TYP.CITACSTAT, Enums.TYP.CITACSTATDOUBLE, Enums.TYP.CITACPREPSTAT, Enums.TYP.ANALOGTIMESTAT, Enums.TYP.PRUTOKTIMESTAT) && !((PARAM.VELICINADATA) objektcislodata2).Bit_ArchivDatovy && (!((PARAM.VELICINADATA) objektcislodata2).Bit_ArchivDenni && !((PARAM.VELICINADATA) objektcislodata2).Bit_ArchivMesicni))
          {
            switch (objektcislodata2.Typ)
            {
              case Enums.TYP.ANALOGTIMESTAT:
              case Enums.TYP.PRUTOKTIMESTAT:
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinyStatSeNearchivuji"), objektcislodata2.Oznaceni) + " (" + ResourceString.GetString("ARCHIVDENNI") + ", " + ResourceString.GetString("ARCHIVDATOVY") + ")", objektcislodata2);
                break;
              case Enums.TYP.CITACSTATDOUBLE:
              case Enums.TYP.CITACPREPSTAT:
                this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinyStatSeNearchivuji"), objektcislodata2.Oznaceni) + " (" + ResourceString.GetString("ARCHIVDENNI") + ", " + ResourceString.GetString("ARCHIVMESICNI") + ")", objektcislodata2);
                break;
            }
          }
        }
        foreach (PARAM.DSFGKLIENTDATA dsfgklientdata in this.ListOfAll(t => t.Typ == Enums.TYP.DSFGKLIENT))
        {
          // GPRS_maxPaketSize must be between 256 and 1460 inclusive.
          if (dsfgklientdata.GPRS_maxPaketSize < (ushort) 256 || dsfgklientdata.GPRS_maxPaketSize > (ushort) 1460)
            this.ListChyb.Add(ResourceString.GetString("SDSFGklientChybaMaxPaket"), dsfgklientdata);
          // Compares each of the four addresses with those after it. The break stops after the
          // first match for each index1. Example: "AAAB" reports the pairs 0=1 and 1=2, while pair
          // 0=2 is skipped by the break.
          for (int index1 = 0; index1 < 3; ++index1)
          {
            int index2 = index1 + 1;
            for (; index2 < 4; ++index2)
            {
              if ((int) dsfgklientdata.instE_addresses[index1] == (int) dsfgklientdata.instE_addresses[index2])
              {
                this.ListChyb.Add(ResourceString.GetString("SDSFGklientChybaAdres") + ", adr[" + index1.ToString() + "]=adr[" + index2.ToString() + "]", dsfgklientdata);
                break;
              }
            }
          }
          // Each ZentraleID entry containing a character outside printable ASCII 32 to 126 adds
          // its own message with "(password)" appended. An empty entry passes, because All is true
          // for an empty sequence.
          foreach (string str in dsfgklientdata.ZentraleID)
          {
            if (!str.All<char>(t =>
            {
              if ((int) t >= 32)
                return (int) t <= 126;
              else
                return false;
            }))
              this.ListChyb.Add(ResourceString.GetString("SDSFGklientChybaZnaku") + "(password)", dsfgklientdata);
          }
          // The same printable-ASCII test is applied to busIdentification, to the addresses, and
          // to the first two archGroupNames. Any failure among them adds a single shared message.
          if (!dsfgklientdata.busIdentification.All<char>(t =>
          {
            if ((int) t >= 32)
              return (int) t <= 126;
            else
              return false;
          }) || !dsfgklientdata.instE_addresses.All<char>(t =>
          {
            if ((int) t >= 32)
              return (int) t <= 126;
            else
              return false;
          }) || (!dsfgklientdata.archGroupNames[0].All<char>(t =>
          {
            if ((int) t >= 32)
              return (int) t <= 126;
            else
              return false;
          }) || !dsfgklientdata.archGroupNames[1].All<char>(t =>
          {
            if ((int) t >= 32)
              return (int) t <= 126;
            else
              return false;
          })))
            this.ListChyb.Add(ResourceString.GetString("SDSFGklientChybaZnaku"), dsfgklientdata);
        }
        // The check is skipped for an unknown loader or a zero Pamet. Otherwise the memory must
        // hold the data-archive page length plus 2 pages on ELCOR3 (1 otherwise), each of
        // DelkaStrankyArchivu bytes for the loader. Example: a length of 10 on ELCOR3 with a page
        // of 256 needs 3072.
        if (lConstParam.TypLOADER != TypLoadru.TypLoadru_Unknown && lConstParam.Pamet > 0U && lConstParam.Pamet < (this.ZjistiDelkaArchivniStranky(lConstParam) + (lConstParam.Umi_ELCOR3 ? 2 : 1)) * Constants.DelkaStrankyArchivu[(int) lConstParam.TypLOADER])
          this.ListChyb.Add(ResourceString.GetString("SZadnaPametProDatovyArchiv"), null);
        // Applies to RMG constants with at least one DSFG client. Modem passwords are limited to
        // 16 characters and user names to 38. The message shows the string and the modem number as
        // Cislo plus 1.
        if (lConstParam.oem == Enums.OEM_Version.RMG && this.PocetTypuVelicin[Enums.TYP.DSFGKLIENT] > 0)
        {
          foreach (PARAM.MODEMDATA modemdata in this.ListOfAll(t => t.Typ == Enums.TYP.MODEM))
          {
            if (modemdata.Heslo.Length > 16)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SDlouhyStringModemu"), modemdata.Heslo, ((int) modemdata.Cislo + 1)), modemdata);
            if (modemdata.UzivatelskeJmeno.Length > 38)
              this.ListChyb.Add(string.Format(ResourceString.GetString("SDlouhyStringModemu"), modemdata.UzivatelskeJmeno, ((int) modemdata.Cislo + 1)), modemdata);
          }
        }
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(t => t.Typ == Enums.TYP.EXT1))
        {
          foreach (PARAM.CITACDATA citacdata in zarizenidata1.OwnerTreeNodeStructure.ListOfAll(t => t.Typ == Enums.TYP.CITACDOUBLE))
          {
            // At most one warning per EXT1 device, for the first double counter in its node that
            // has Bit_VFVstup set.
            if (citacdata.Bit_VFVstup)
            {
              this.ListWarning.Add(string.Format(ResourceString.GetString("sPozorVybijeniBaterie")), citacdata);
              break;
            }
          }
        }
        foreach (PARAM.MODEMDATA modemdata in this.ListOfAll(t => t.Typ == Enums.TYP.MODEM))
        {
          // Every modem with a configured type that does not have Bit_VypinatModem set gets a
          // warning.
          if (!modemdata.Bit_VypinatModem && modemdata.TypModemu != Enums.TYPMODEMU.ZADNY)
            this.ListWarning.Add(string.Format(ResourceString.GetString("sPozorVypinaniModem"), modemdata.Oznaceni), modemdata);
        }
        if (this.SystemData.Umi_ELCOR3 && this.SystemData.Bit1_OvladaniJednimTlacitkem)
        {
          if (this.ConstParam.UmiUpravyUS_JednoTlacitko)
          {
            if (this.ConstParam.oem != Enums.OEM_Version.GALRIVAN && this.ConstParam.oem != Enums.OEM_Version.DRESSER)
            {
              // When the one-button capability exists and the OEM is neither GALRIVAN nor DRESSER,
              // QUICKBUTTONMAPA number 0 must have an element with Bit_Stranka 0. A missing map or
              // an empty map (All is true on empty) adds a warning, with the null map as the
              // object when it is missing.
              PARAM.QUICKBUTTONMAPADATA quickbuttonmapadata = (PARAM.QUICKBUTTONMAPADATA) this.FindObjectTypCislo(Enums.TYP.QUICKBUTTONMAPA, (byte) 0);
              if (quickbuttonmapadata == null || quickbuttonmapadata.MapaHodnot.All<PARAM.QUICKBUTTONPRVEKMAPY>(mapa => mapa.Bit_Stranka != (byte) 0))
                this.ListWarning.Add(ResourceString.GetString("SChybaOvladaniJednimTlacitkem"), quickbuttonmapadata);
            }
          }
          else
            this.ListWarning.Add(ResourceString.GetString("SNeumiOvladaniJednimTlacitkem"), null);
        }
        foreach (PARAM.ANALOGDATA analogdata in this.ListOfVeliciny(t => t is PARAM.ANALOGDATA))
        {
          // Units must match the parent sensor type. TLAKELGAS quantities must use a unit below K.
          // TEPLOTAELGAS and TEPLOTA_4W quantities must use a unit from K up to, but not
          // including, MJk. These tests rely on the order of Enums.UNIT.
          if (analogdata.Parent.Typ == Enums.TYP.TLAKELGAS && analogdata.TypJednotky >= Enums.UNIT.K)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatneJednotkyVeliciny"), analogdata.Oznaceni), analogdata);
          if (Enums.In<Enums.TYP>(analogdata.Parent.Typ, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W) && (analogdata.TypJednotky < Enums.UNIT.K || analogdata.TypJednotky >= Enums.UNIT.MJk))
            this.ListChyb.Add(string.Format(ResourceString.GetString("SSpatneJednotkyVeliciny"), analogdata.Oznaceni), analogdata);
        }
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
        {
          // ZdrojHodnoty returns every source feeding the quantity. More than one source is
          // reported, with all of them joined in the message.
          List<string> valueSources = this.ZdrojHodnoty(objektcislodata2);
          if (valueSources.Count > 1)
            this.ListChyb.Add(ResourceString.GetString("SMeasurand") + " " + objektcislodata2.Oznaceni + ":\r\n     " + ResourceString.GetString("SMnohoZdrojuHodnoty") + "   " + string.Join(", ", (IEnumerable<string>) valueSources), objektcislodata2);
        }
        foreach (PARAM.ZARIZENIDATA zarizenidata1 in this.ListOfZarizeni(t => t.Typ == Enums.TYP.ENCODER_SCR3))
        {
          // For SCR3 devices with Bit_KorekceVm set, any CITACPREP whose counter source is one of
          // the device's counters is reported. Any PRUTOKPREP whose source is one of the device's
          // flows is reported as well.
          if (zarizenidata1.Bit_KorekceVm)
          {
            foreach (PARAM.CITACDATA citacdata in zarizenidata1.OwnerTreeNodeStructure.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
            {
              foreach (PARAM.CITACPREPDATA citacprepdata in this.ListOfAll(t => t.Typ == Enums.TYP.CITACPREP))
              {
                if (citacprepdata.AdresaDatCitace.TypCisloObjekt == citacdata)
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SSCRNeumiZdroj_KorekceVm"), citacprepdata.Oznaceni), citacprepdata);
              }
            }
            foreach (PARAM.PRUTOKDATA prutokdata in zarizenidata1.OwnerTreeNodeStructure.ListOfAll(t => Enums.In<Enums.TYP>(t.Typ, Enums.TYP.PRUTOK)))
            {
              foreach (PARAM.PRUTOKPREPDATA prutokprepdata in this.ListOfAll(t => t.Typ == Enums.TYP.PRUTOKPREP))
              {
                if (prutokprepdata.AdresaDatPrutoku_CitacePrep.TypCisloObjekt == prutokdata)
                  this.ListChyb.Add(string.Format(ResourceString.GetString("SSCRNeumiZdroj_KorekceVm"), prutokprepdata.Oznaceni), prutokprepdata);
              }
            }
          }
        }
        foreach (PARAM.ROVNICEDATA rovnicedata in this.ListOfAll(t => t.Typ == Enums.TYP.ROVNICE))
        {
          // UpravVyjadreniVyrazu is called for every equation here. Only the first entry of its
          // error list is shown, indented on a new line.
          PARAM.TreeErrorList treeErrorList = rovnicedata.UpravVyjadreniVyrazu();
          if (treeErrorList.Count > 0)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SChybaRovnice"), rovnicedata.Oznaceni) + string.Format("\r\n    {0}", treeErrorList[0]), rovnicedata);
          if (!lConstParam.UmiHustotaAndMath)
          {
            // Without UmiHustotaAndMath, each unsupported function type found in an equation adds
            // one entry, however often it appears. Example: two log calls and one pow call give
            // two entries.
            if (rovnicedata.VyjadreniVyrazu.Any<PARAM.MATOPERACE>(t => t.TypOperace == Enums.TYPOPERATOR.MATHLOG10))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SRovniceNeznamaFunkce"), "log()", rovnicedata.Oznaceni), rovnicedata);
            if (rovnicedata.VyjadreniVyrazu.Any<PARAM.MATOPERACE>(t => t.TypOperace == Enums.TYPOPERATOR.MATHLN))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SRovniceNeznamaFunkce"), "ln()", rovnicedata.Oznaceni), rovnicedata);
            if (rovnicedata.VyjadreniVyrazu.Any<PARAM.MATOPERACE>(t => t.TypOperace == Enums.TYPOPERATOR.MATHPOW))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SRovniceNeznamaFunkce"), "pow()", rovnicedata.Oznaceni), rovnicedata);
            if (rovnicedata.VyjadreniVyrazu.Any<PARAM.MATOPERACE>(t => t.TypOperace == Enums.TYPOPERATOR.DEWPOINT))
              this.ListChyb.Add(string.Format(ResourceString.GetString("SRovniceNeznamaFunkce"), "dew()", rovnicedata.Oznaceni), rovnicedata);
          }
        }
        if (!this.ConstParam.UmiUltraLite)
        {
          // Without UmiUltraLite, the battery-powered modem capability is itself reported. With
          // UmiUltraLite and that capability, an ANALOG object on input 6 of the ZarizeniHW node
          // is reported.
          if (this.ConstParam.Umi_Modem_Napajen_z_Bat_Pristroje)
            this.ListChyb.Add(ResourceString.GetString("SFWNepodporujeModemBatPristroje"), this.SystemData);
        }
        else if (this.ConstParam.Umi_Modem_Napajen_z_Bat_Pristroje)
        {
          PARAM.ANALOGDATA analog6 = (PARAM.ANALOGDATA) this.ZarizeniHW.OwnerTreeNodeStructure.FindObjectVstup(Enums.TYP.ANALOG, (byte) 6);
          if (analog6 != null)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SNemeriKapacituBatModemu"), analog6.Oznaceni), analog6);
        }
        foreach (PARAM.OKNODATA oknodata in this.ListOfVeliciny(t => t is PARAM.OKNODATA))
        {
          // Windows whose Vstup holds 255, the byte maximum, each get a warning.
          if (oknodata.Vstup == (byte) 255)
            this.ListWarning.Add(string.Format(ResourceString.GetString("sVyzadujeZapis"), oknodata.Oznaceni), oknodata);
        }
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
        {
          // Assignments run in order, and a later matching type overrides an earlier one. CITACINT
          // counters keep Default unless a later type test matches. Any object ending with MWe
          // goes to ListChyb.
          Enums.UNIT unit = Enums.UNIT.Default;
          if (objektcislodata2 is PARAM.CITACDATA && objektcislodata2.Typ != Enums.TYP.CITACINT)
            unit = ((PARAM.CITACDATA) objektcislodata2).TypJednotky;
          if (objektcislodata2 is PARAM.CITACPREPDATA)
            unit = ((PARAM.CITACPREPDATA) objektcislodata2).TypJednotky;
          if (objektcislodata2 is PARAM.ENERGIEDATA)
            unit = ((PARAM.ENERGIEDATA) objektcislodata2).TypJednotky;
          if (unit == Enums.UNIT.MWe)
            this.ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovoleneJednotky"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        foreach (PARAM.OBJEKTCISLODATA objektcislodata2 in this.ListOfVeliciny(null))
        {
          // Enum.IsDefined is false for numeric unit values that have no named member in
          // Enums.UNIT. Such values, on any of the six data kinds tested, produce a warning rather
          // than a ListChyb entry.
          if (objektcislodata2 is PARAM.ANALOGDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.ANALOGDATA) objektcislodata2).TypJednotky) || objektcislodata2 is PARAM.CITACDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.CITACDATA) objektcislodata2).TypJednotky) || objektcislodata2 is PARAM.CITACPREPDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.CITACPREPDATA) objektcislodata2).TypJednotky) || (objektcislodata2 is PARAM.ENERGIEDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.ENERGIEDATA) objektcislodata2).TypJednotky) || objektcislodata2 is PARAM.PRUTOKDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.PRUTOKDATA) objektcislodata2).TypJednotky) || objektcislodata2 is PARAM.PRUTOKPREPDATA && !Enum.IsDefined(typeof (Enums.UNIT), ((PARAM.PRUTOKPREPDATA) objektcislodata2).TypJednotky)))
            this.ListWarning.Add(string.Format(ResourceString.GetString("SVelicinaMaNepovoleneJednotky"), objektcislodata2.Oznaceni), objektcislodata2);
        }
        if (this.SystemData.PrepocetPodleNormy == Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC)
        {
          foreach (PARAM.ROVNICEDATA rovnicedata in this.ListOfAll(t => t.Typ == Enums.TYP.ROVNICE))
          {
            foreach (PARAM.MATOPERACE matoperace in rovnicedata.VyjadreniVyrazu)
            {
              // Only under PREPOCETAGA8_92DC. An equation with either operand being a POINTERPARAM
              // with value 313 gets one warning ending "(dens)". The break ends the scan of that
              // equation's operations, and the scan moves on to the next equation.
              if (matoperace.TypOperandu1.Oper == Enums.TYPOPER.POINTERPARAM && matoperace.Operand1.Hodnota == 313U || matoperace.TypOperandu2.Oper == Enums.TYPOPER.POINTERPARAM && matoperace.Operand2.Hodnota == 313U)
              {
                this.ListWarning.Add(string.Format(ResourceString.GetString("SChybaRovnice"), rovnicedata.Oznaceni) + " (dens)", rovnicedata);
                break;
              }
            }
          }
        }
      }
    }
  }
}
