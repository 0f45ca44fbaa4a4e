/*
 * Builds the menu lists of items that can be added to the data tree and runs the rebuild pass that
 * recomputes derived flags, numbering and archive data across the tree. The three ListAvailable
 * methods work on clones of the templates in Constants.VelicinyAvailable and rename or filter
 * them; ListAvailableVelicina reuses the device list for the Pristroj and Zarizeni menus. Rebuild
 * calls the Rebuild steps in a fixed order, using ConstParam unless another constant set is
 * passed. The tree root is Nodes[0], whose child nodes are devices, with variables below them.
 * RebuildQuickArchive first clears every quick-archive flag and then sets flags again from the
 * active archives.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure;

namespace Obvivo.Comms.Core.DataFabric
{
  // <summary>
  // Struktura dat systemu je ulozena ve stromove strukture.
  // Korenem stromu je pole Nodes (EPARAM), ktere obsahuje stromove
  // struktury TreeNode (NODEPARAM).
  // Stromova struktura NODEPARAM je tvorena podstromem Nodes
  // a hodnotou Tag (OBJEKTDATA)
  // </summary>
  public partial class PARAM
  {
    /// <summary>
    /// Struktura dat je ulozena ve stromove strukture.
    /// Korenem stromu je pole <see cref="Nodes"/>, ktere obsahuje stromove
    /// struktury <see cref="TreeNodeStructure"/>.
    /// Stromova struktura <see cref="TreeNodeStructure"/> je tvorena podstromem Nodes
    /// a hodnotou Tag.
    /// </summary>    
    public partial class TreeStructure
    {
      #region "Methods"

      /// <summary>
      /// Vytvori seznam veliciny vyvolatelne pro systemova data
      /// </summary>
      /// <param name="_oem"></param>
      /// <returns></returns>
      public List<AvailableTyp> ListAvailableSystem(Enums.OEM_Version _oem = Enums.OEM_Version.PELMELIO)
      {
        List<AvailableTyp> seznam = new List<AvailableTyp>();

        // Only templates under the Pristroj menu are used, and each is cloned before its name is
        // changed; separators are added as they are, whatever their Enable value.
        foreach (var vzor in Constants.VelicinyAvailable[Enums.MENU.Pristroj])
        {
          AvailableTyp polozka = (AvailableTyp)vzor.Clone();

          if (polozka.Menu == Enums.MENU.Separ)
          { seznam.Add(polozka); }
          else
          {
            // The template's Nazev is the key into NameByOEM, and the OEM value cast to byte picks
            // the slot, so with the default PELMELIO this lookup and the fallback below read the
            // same slot.
            polozka.Nazev = Constants.NameByOEM[vzor.Nazev][(byte)_oem];
            // An empty name for the chosen OEM falls back to the PELMELIO name.
            if (polozka.Nazev == "")
            {
              polozka.Nazev = Constants.NameByOEM[vzor.Nazev][(byte)Enums.OEM_Version.PELMELIO];
            }

            // Items other than separators are dropped when Enable is false.
            if (polozka.Enable)
            {
              seznam.Add(polozka);
            }
          }
        }
        return seznam;
      }

      /// <summary>
      /// Vytvori seznam zarizeni vyvolatelnych pro systemova data
      /// </summary>
      /// <returns></returns>
      public List<AvailableTyp> ListAvailableZarizeni()
      {
        List<AvailableTyp> seznam = new List<AvailableTyp>();

        foreach (var vzor in Constants.VelicinyAvailable[Enums.MENU.Zarizeni])
        {
          AvailableTyp polozka = (AvailableTyp)vzor.Clone();

          if (polozka.Menu == Enums.MENU.Separ)
          { if (seznam.Count > 0 && seznam.Last().Menu != Enums.MENU.Separ) { seznam.Add(polozka); }; }
          else
          {
            // A je optimalni pojmenovat zarizeni podle jejich pouziti
            if (polozka.Typ == Enums.TYP.TLAKELGAS)
            {
              // For ELCOR3-capable systems the pressure item gets the Tlak125 resource key when
              // the constant type is KONSTLITEELCOR3 and the Tlak96 key otherwise; other systems
              // get the Tlak23 key.
              if (ConstParam.Umi_ELCOR3)
              {
                if (ConstParam.Typ == Enums.TYP.KONSTLITEELCOR3)
                { polozka.Nazev = "sMenuPop_Tlak125"; }
                else { polozka.Nazev = "sMenuPop_Tlak96"; }
              }
              else
              { polozka.Nazev = "sMenuPop_Tlak23"; }
            }
            if (polozka.Typ == Enums.TYP.TEPLOTAELGAS)
            {
              if (ConstParam.Umi_ELCOR3) { polozka.Nazev = "sMenuPop_Teplota101"; }
              else { polozka.Nazev = "sMenuPop_Teplota34"; }
            }

            // Only types for which PristrojMaZarizeni returns true are added, converted through
            // TypAsAvailable; because the separator test looks at the list built so far,
            // separators stay even when the items around them are filtered out.
            if (PristrojMaZarizeni(polozka.Typ))
            { seznam.Add(TypAsAvailable(polozka)); }
          }
        }
        return seznam;
      }

      /// <summary>
      /// Vytvori seznam velicin vyvolatelne pro doplnovane zarizeni
      /// </summary>
      /// <param name="zarizeni"></param>
      /// <param name="skupina"></param>
      /// <returns></returns>
      public List<AvailableTyp> ListAvailableVelicina(OBJEKTDATA zarizeni, Enums.MENU skupina)
      {
        // For the Pristroj and Zarizeni menus the device list is returned, and Enable stays true
        // only when zarizeni is SYSTEMDATA; &= keeps any false already set.
        if (skupina.In(Enums.MENU.Pristroj, Enums.MENU.Zarizeni)) 
        {
          return ListAvailableZarizeni().Select(t => { t.Enable &= zarizeni is SYSTEMDATA; return t; }).ToList();
        }
                               
        List<AvailableTyp> seznam = new List<AvailableTyp>();

        // Runs before the templates are converted, so TypAsAvailable sees whatever state this call
        // refreshes.
        ZjistiPoctyVelicin();

        // vytvori se seznam velicin ktere je k danemu menu povoleno vytvorit
        if (Constants.VelicinyAvailable.ContainsKey(skupina))
        {
          foreach (var vzor in Constants.VelicinyAvailable[skupina])
          {
            seznam.Add(TypAsAvailable(zarizeni, (AvailableTyp)vzor.Clone()));
          }
        }

        // Dani unikou nesmi byt moznost pridani Archivu, alarmu
        if (!(zarizeni is SYSTEMDATA || zarizeni is UPSDATA))
        { seznam.RemoveAll(t => t.Menu != Enums.MENU.Odstranit); }

        return seznam;
      }
      #endregion

      #region "Rebuild"

      /// <summary>
      /// lConstParam replaces ConstParam only for normalization, derived variables and archive
      /// lengths; ZjistiDelkyArchivu always gets ConstParam.
      /// </summary>
      public void Rebuild(SYSTEMDATAKONST lConstParam = null)
      {
        RebuildNormalize(lConstParam ?? ConstParam);
        RebuildOdvozeneVeliciny(lConstParam ?? ConstParam);

        RebuildSkryteVazbyParametru();
        RebuildParoveCitace();
        RebuildZarizeniBit();

        RebuildRovnice();
        RebuildQuickArchive();
        RebuildOperaceSBinarnimArchivem();

        RebuildZpetneOdkazy();
        RebuildPoradiZobrazeni();
        RebuildAdrOkam();

        RebuildParents();
        RebuildZakladniVelicina();

        RebuildNejmensiPeriodaSystemData();
        RebuildPoradiZarizeni();
        // Counts are taken again after device order is assigned, just before the archive lengths
        // are rebuilt from them.
        ZjistiPoctyVelicin();

        RebuildDelkyArchivu(lConstParam ?? ConstParam);
        ZjistiDelkyArchivu(ConstParam);
      }

      /// <summary>
      /// Zajistuje spravnost rychlych archivu
      /// </summary>
      public void RebuildQuickArchive()
      {
        // The first phase clears both quick-archive flags on each ELGAS or 4W device and on every
        // binary and analog variable under each device, so no flag survives from an archive that
        // was removed or switched off.
        foreach (TreeNodeStructure uzel in Nodes[0].Nodes)
        {
          // A node without a Tag gives null here, which matches no case.
          Enums.TYP? typZarizeni = uzel.Tag?.Typ;

          switch (typZarizeni)
          {
            case Enums.TYP.DIFTLAKELGAS:
            case Enums.TYP.TLAKELGAS:
            case Enums.TYP.TEPLOTAELGAS:
            case Enums.TYP.TEPLOTA_4W:
              ((ZARIZENIDATA)uzel.Tag).Bit_Rychly1Archiv = false;
              ((ZARIZENIDATA)uzel.Tag).Bit_Rychly2Archiv = false;
              break;
          }

          var vsechno = uzel.ListOfAll();
          foreach (OBJEKTDATA data in vsechno)
          {
            switch (data?.Typ)
            {
              case Enums.TYP.BINSTAV:
              case Enums.TYP.BINARVYSTUP:
              case Enums.TYP.BINARINT:
              case Enums.TYP.SUMAALARMU:
              case Enums.TYP.SUMAVOLANI:
              case Enums.TYP.CHYBAZARIZENI:
                ((VELICINABINDATA)data).Bit_ArchivRychly1 = false;
                ((VELICINABINDATA)data).Bit_ArchivRychly2 = false;
                break;
              case Enums.TYP.ANALOG:
                ((ANALOGDATA)data).Bit_ArchivRychly1 = false;
                ((ANALOGDATA)data).Bit_ArchivRychly2 = false;
                break;
              default:
                break;
            }
          }
        }

        // The second phase sets flags only from archives whose Bit_Archivovat is set: Cislo 0 sets
        // the first flag and Cislo 1 the second, and any other number sets none.
        var vse = ListOfAll(b => b.Typ == Enums.TYP.RYCHLYARCHIV);
        foreach (RYCHLYARCHIVDATA archiv in vse)
        {
          if (archiv.Bit_Archivovat)
          {
            foreach (OBJEKTDATA velicina in ListOfVeliciny())
            {
              // A binary variable is marked when the archive uses a binary condition whose address
              // object equals that variable.
              if (PrevedNaZakladniTypZnacky(velicina.Typ) == Enums.TYP.BINSTAV &&
                  archiv.Bit_Binar &&
                  archiv.AdresaDatBinPodminky.TypCisloObjekt == velicina)
              {
                if (archiv.Cislo == 0)
                { ((BINARDATA)velicina).Bit_ArchivRychly1 = true; }

                if (archiv.Cislo == 1)
                { ((BINARDATA)velicina).Bit_ArchivRychly2 = true; }
              }

              // An analog variable is marked when the archive records minimum, maximum, gradient
              // or binary data and its data address object equals the variable.
              if (PrevedNaZakladniTypZnacky(velicina.Typ) == Enums.TYP.ANALOG &&
                 (archiv.Bit_Minimum || archiv.Bit_Maximum || archiv.Bit_Gradient || archiv.Bit_Binar) &&
                 archiv.AdresaDatVeliciny.TypCisloObjekt == velicina)
              {
                if (archiv.Cislo == 0)
                { ((ANALOGDATA)velicina).Bit_ArchivRychly1 = true; }


                if (archiv.Cislo == 1)
                { ((ANALOGDATA)velicina).Bit_ArchivRychly2 = true; }

                // For a variable under an ELGAS or 4W device, the device also takes the archive's
                // sample count and the matching flag; when two archives point into the same
                // device, the one handled later sets the sample count.
                if (velicina.Parent.Typ == Enums.TYP.TLAKELGAS ||
                velicina.Parent.Typ == Enums.TYP.DIFTLAKELGAS ||
                velicina.Parent.Typ == Enums.TYP.TEPLOTAELGAS ||
                velicina.Parent.Typ == Enums.TYP.TEPLOTA_4W)
                {
                  ((TLAKELGASDATA)velicina.Parent).PocetVzorkuRychArch = archiv.PocetVzorkuRychArch;
                  if (archiv.Cislo == 0)
                  { ((TLAKELGASDATA)velicina.Parent).Bit_Rychly1Archiv = true; }
                  if (archiv.Cislo == 1)
                  { ((TLAKELGASDATA)velicina.Parent).Bit_Rychly2Archiv = true; }
                }
              }
            }
          }
        }
      }

      public void RebuildZakladniVelicina()
      {
        foreach (TreeNodeStructure uzel in Nodes?[0].Nodes)
        {
          // For each listed device type, Bit_ZakladniVelicina is set from MaZakladniVelicinu on
          // the node; other types are left as they are.
          switch (uzel.Tag.Typ)
          {
            case Enums.TYP.HWELCOR2:
            case Enums.TYP.HWMELCOR2:
            case Enums.TYP.HWOPTION2:
            case Enums.TYP.HWOPTIONMELCOR2:
            case Enums.TYP.HWMAXELCOR2:
            case Enums.TYP.HWNANOELCOR:
            case Enums.TYP.HWPICOELCOR:
            case Enums.TYP.HWMELCOR3:
            case Enums.TYP.HWNANOELCOR3:
            case Enums.TYP.HWPICOELCOR3:
            case Enums.TYP.HWULTRAPICOELCOR3:
            case Enums.TYP.HWLITEELCOR3:
            case Enums.TYP.EXT1:
            case Enums.TYP.EXT2:
            case Enums.TYP.HWPICODATCOM:
            case Enums.TYP.DIFTLAKELGAS:
            case Enums.TYP.TLAKELGAS:
            case Enums.TYP.TEPLOTAELGAS:
            case Enums.TYP.INDEXER:
            case Enums.TYP.ENCODER_SCR:
            case Enums.TYP.ENCODER_SCR3:
            case Enums.TYP.ENCODER_NAMUR:
            case Enums.TYP.ENCODER_NAMUR3:
            case Enums.TYP.ENCODER_HF:
            case Enums.TYP.AI_ELCOR3:
            case Enums.TYP.AO_ELCOR3:
            case Enums.TYP.SRM:
            case Enums.TYP.TEPLOTA_4W:
            case Enums.TYP.TMR:
              {
                ((ZARIZENIDATA)uzel.Tag).Bit_ZakladniVelicina = uzel.MaZakladniVelicinu();
                break;
              }
          } //switch
        }
      }

      /// <summary>
      /// Na zaklade poradi pridelit zarizeni poradi.
      /// Dale pridelit veliciam poradi zarizeni ke kteremu nalezi
      /// </summary>
      public void RebuildPoradiZarizeni()
      {
        // Each variable anywhere under device node q gets q as PoradiZarizeni; for example,
        // variables under the third device get 2.
        for (ushort q = 0; q < Nodes[0].Nodes.Count; q++)
        {
          var uzly = Nodes[0].Nodes[q].ListOfAll(b => b is VELICINADATA);
          foreach (OBJEKTDATA veli in uzly)
          {
            ((VELICINADATA)veli).PoradiZarizeni = q;
          }
        }

        byte q1 = 0;
        // Flows with Bit_PrutokUNI are numbered 0, 1, 2 and so on in the order ListOfAll returns
        // them.
        var uzly1 = this.ListOfAll(b => b is PRUTOKPREPDATA pd && pd.Bit_PrutokUNI);
        foreach (PRUTOKPREPDATA dataP in uzly1)
        {
          dataP.PoradiPrutokUNI = q1++;
        }

        byte q2 = 0;
        // Window objects get consecutive Vstup numbers from 0 in the same tree order.
        var uzly2 = this.ListOfAll(b => b is OKNODATA);
        foreach (OKNODATA dataP in uzly2)
        {
          dataP.Vstup = q2++;
        }
      }

      /// <summary>
      /// Vypocita digitalni cast poctu od zacatku. Nejedna se o formatovani.
      /// Vypocita digitalni cast pulzu a perioda od zacatku
      /// </summary>
      public bool RebuildRovnice()
      {
        // Equations are reworked first; the first one that throws adds an error with its label to
        // ListChyb, and the method returns false without doing the counter digit step.
        var rovn = ListOfVeliciny(b => b.Typ == Enums.TYP.ROVNICE);
        foreach (ROVNICEDATA uprav in rovn)
        {
          try
          {
            uprav.UpravVyjadreniVyrazu();
          }
          catch
          {
            ListChyb.Add(string.Format(ResourceString.GetString("SChyba_UpravStrukturuDatRovnice"), uprav.Oznaceni), uprav);
            return false;
          }
        }

        var uzly = ListOfVeliciny();
        foreach (OBJEKTCISLODATA rovnV in uzly)
        {
          switch (rovnV.Typ)
          {
            case Enums.TYP.CITAC:
            case Enums.TYP.CITACDOUBLE:
            case Enums.TYP.CITACINT:
              {
                // Counters get VypoctiCitacDigit unless the parent is an SCR, SCR3 or HF encoder,
                // or a NAMUR3 encoder or EXT1 whose TypEncoderu is GWF_SCR; for example, a CITAC
                // under EXT1 with any other encoder type is still recomputed.
                if ((rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR3) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_HF) &&
                    (((rovnV.Parent.Typ != Enums.TYP.ENCODER_NAMUR3) && (rovnV.Parent.Typ != Enums.TYP.EXT1)) ||
                     (((CITACDATA)rovnV).TypEncoderu != Enums.TYPENKODERU.GWF_SCR)))
                {
                  VypoctiCitacDigit(rovnV);
                }
                break;
              }
            case Enums.TYP.CITACPREP:
            case Enums.TYP.CITACPREPNAHR:
            case Enums.TYP.IMPULSVYSTUP:
              {
                // Converted counters and pulse outputs skip the step under any of the five parent
                // types, with no exception for encoder type.
                if ((rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR3) &&
                    (rovnV.Parent.Typ != Enums.TYP.EXT1) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_HF) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_NAMUR3))
                { VypoctiCitacDigit(rovnV); }
                break;
              }
            case Enums.TYP.PRUTOK:
              {
                // PRUTOK follows the counter rule; in this case rovnV.Typ is PRUTOK, so under
                // NAMUR3 or EXT1 only TypEncoderu decides.
                if (((rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR3) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_HF)) &&
                    (((rovnV.Parent.Typ != Enums.TYP.ENCODER_NAMUR3) && (rovnV.Parent.Typ != Enums.TYP.EXT1)) ||
                     ((rovnV.Typ != Enums.TYP.PRUTOK) || (((PRUTOKDATA)rovnV).TypEncoderu != Enums.TYPENKODERU.GWF_SCR))))
                {
                  VypoctiCitacDigit(rovnV);
                }
                break;
              }
            case Enums.TYP.PRUTOKPREP:
            case Enums.TYP.PRUTOKKOR:
              {
                // Converted and corrected flows skip the step under any of the five parent types,
                // like converted counters.
                if ((rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_SCR3) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_HF) &&
                    (rovnV.Parent.Typ != Enums.TYP.ENCODER_NAMUR3) &&
                    (rovnV.Parent.Typ != Enums.TYP.EXT1))
                { VypoctiCitacDigit(rovnV); }
                break;
              }
          }
        }
        return true;
      }

      public void RebuildParoveCitace()
      {
        // With no root node the method returns before SystemData is touched.
        if (Nodes.Count == 0) return;
        foreach (TreeNodeStructure uzel in Nodes[0].Nodes)
        {
          // On ELCOR3-capable systems, a communicating device that is not device hardware sets the
          // modem of the COM port it uses to none.
          if (SystemData.Umi_ELCOR3 && uzel.Tag.Attrib.KomunikujiciZarizeni)
          {
            if (!uzel.Tag.Attrib.HardwarePristroje)
            {
              // U zarizeni ve slotech je budic vzdy DC
              if (((ZARIZENIDATA)uzel.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM1) SystemData.Bit_1_Modem = Enums.BitControl_Modem.Zadny;
              if (((ZARIZENIDATA)uzel.Tag).Bit_PORT == Enums.ZARIZENIPORT.COM2) SystemData.Bit_2_Modem = Enums.BitControl_Modem.Zadny;
            }
          }

          var data = uzel.ListOfAll();
          foreach (OBJEKTDATA dataP in data)
          {
            // The switch tests the device's type rather than dataP's, so every variable under an
            // HF encoder is skipped; under other devices only PRUTOK variables are passed on, with
            // true.
            switch (uzel.Tag.Typ)
            {
              case Enums.TYP.ENCODER_HF:
                break;
              default:
                {
                  // Pri HF encoderu pro prepocet teploty na hmotnost plynu
                  // se vyskytuje v databazi prutok se stejnym Coupled citacem.
                  // Do funkce se posila prutok kvuli rozlisovani pregenerovace.
                  // To je ale obsluhovano jinak a proto je nutne tuto funkci preskocit
                  if (dataP.Typ == Enums.TYP.PRUTOK)
                    ExistujeParovyCitacKorCitacPrutok((VELICINADATA)dataP, true);
                  break;
                }
            }
          }
        } // zarizeni

        // Master-port bits are copied from JeZarizeniNaCOM1 and JeZarizeniNaCOM2 only on
        // ELCOR3-capable systems, after all devices have been processed.
        if (SystemData.Umi_ELCOR3)
        {
          SystemData.Bit_1_MasterPort = JeZarizeniNaCOM1;
          SystemData.Bit_2_MasterPort = JeZarizeniNaCOM2;
        }
      }
      #endregion
    }
  }
}
