/*
 * Computes per-archive record lengths and record counts from the archived quantities in the tree
 * and writes them into SystemData. It then turns those values into a total page count for archive
 * memory. ZjistiDelkaArchivniStranky and ArchivNonExist read what ZjistiDelkyArchivu stores, so
 * their results reflect its last call. The remaining methods maintain ObsazeniCisel, a per-type
 * table of use counts for ordinal numbers in which some types share one numbering.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric
{
  ///@ingroup FabricRam 
  /*@{*/
  public partial class PARAM
  {
   public partial class TreeStructure
   {
    /// <summary>
    /// Visits every quantity whose BitMask_ArchivDat is non-zero. For each archive bit the quantity
    /// has set, it adds a fixed per-type share to one of five running sums. Types not listed add
    /// nothing. The sums are stored only for the system types in the final switch; with a null
    /// SystemData or another system type, nothing is written.
    /// </summary>
    public void ZjistiDelkyArchivu(SYSTEMDATAKONST localConstParam)
    {
     VELICINADATA cVelicinaData = default;
     Enums.TYP cTypOld = default, cTypNew = default;
     int dltDataStd = 0, dltDenStd = 0, dltMesStd = 0, dltExstd = 0, dltFaktura = 0;

     // Filter passed to ListOfAll; any object reaching it that is not a VELICINADATA makes the
     // cast throw.
     bool Check_data(OBJEKTDATA x)
     {
      var rtn = ((VELICINADATA)x).BitMask_ArchivDat != 0;
      return rtn;
     }

     foreach (VELICINADATA q in ListOfAll(Check_data))
     {
      cVelicinaData = q;
      cTypNew = cVelicinaData.Typ;
      cTypOld = cTypNew;

      switch (cTypOld)
      {
       case Enums.TYP.ANALOG:
       case Enums.TYP.ANALOGVYSTUP:
       case Enums.TYP.ANALOGINT:
        // Each bit is tested on its own, so an analog with all four bits set adds 2 to the data,
        // daily and monthly sums and 16 to the extreme sum.
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 2;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 2;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 2;
        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 16;
        break;


       case Enums.TYP.ANALOGINTDOUBLE:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 16 + 8 + 4;
        break;

       case Enums.TYP.CITAC:
       case Enums.TYP.PRUTOK:
       case Enums.TYP.PRUTOKPREP:
       case Enums.TYP.CITACNAHR:
       case Enums.TYP.IMPULSVYSTUP:
       case Enums.TYP.CITACINT:
       case Enums.TYP.CITACTARIF:
       case Enums.TYP.CITACROZDIL:
       case Enums.TYP.CITACPREPROZDIL:
       case Enums.TYP.PRUTOKKOR:
        // Only CITACROZDIL and CITACPREPROZDIL grow to 8 per archive, and only when
        // UmiCitaceDouble or the quantity's Bit_NovyCitacRozdil is set. For example, a CITACROZDIL
        // with UmiCitaceDouble adds 8 to the daily sum, while a plain CITAC adds 4.
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + (cVelicinaData.Typ.In(Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL) && (localConstParam.UmiCitaceDouble || cVelicinaData.Bit_NovyCitacRozdil) ? 4 : 0);
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4 + (cVelicinaData.Typ.In(Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL) && (localConstParam.UmiCitaceDouble || cVelicinaData.Bit_NovyCitacRozdil) ? 4 : 0);
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4 + (cVelicinaData.Typ.In(Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL) && (localConstParam.UmiCitaceDouble || cVelicinaData.Bit_NovyCitacRozdil) ? 4 : 0);

        // A second switch on the same type adds the extreme or billing share, which differs within
        // the counter group. CITACROZDIL and CITACPREPROZDIL match no case here and add nothing
        // further.
        switch (cVelicinaData.Typ)
        {
         case Enums.TYP.PRUTOK:
         case Enums.TYP.PRUTOKPREP:
         case Enums.TYP.PRUTOKKOR:
          if (cVelicinaData.Bit_ArchivExtrem)
           dltExstd += 20;// maxhod
          break;

         case Enums.TYP.CITAC:
         case Enums.TYP.CITACNAHR:
          if (cVelicinaData.Bit_ArchivFakturacni)
           dltFaktura += 4;
          break;

         case Enums.TYP.IMPULSVYSTUP:
         case Enums.TYP.CITACINT:
         case Enums.TYP.CITACTARIF:
          if (cVelicinaData.Bit_ArchivFakturacni)
           dltFaktura += 4;
          break;
        }

        break;

       case Enums.TYP.CITACPREP:
       case Enums.TYP.CITACPREPNAHR:
       case Enums.TYP.CITACKOR:
       case Enums.TYP.CITACDOUBLE: 
       case Enums.TYP.CITACNAHRDOUBLE: 
       case Enums.TYP.CITACPREPTARIF:
       case Enums.TYP.CITACTARIFDOUBLE:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivFakturacni)
         dltFaktura += 4 + 4;
        break;

       // OKNOTARIF adds 1 to each periodic sum but 2 to the billing sum.
       case Enums.TYP.OKNOTARIF:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 1;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 1;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 1;
        if (cVelicinaData.Bit_ArchivFakturacni)
         dltFaktura += 2;
        break;

       case Enums.TYP.KOEFPREP:
       case Enums.TYP.KOMPRES:
       case Enums.TYP.KOMPRES_Z:
       case Enums.TYP.KOMPRES_ZB:
       case Enums.TYP.VYHREVNOST:
       case Enums.TYP.HUSTOTA:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4;
        // Only KOEFPREP, KOMPRES and KOMPRES_Z have an extreme share; KOMPRES_ZB, VYHREVNOST and
        // HUSTOTA add nothing there even with Bit_ArchivExtrem set.
        switch (cVelicinaData.Typ)
        {
         case Enums.TYP.KOEFPREP:
         case Enums.TYP.KOMPRES:
         case Enums.TYP.KOMPRES_Z:
          if (cVelicinaData.Bit_ArchivExtrem)
           dltExstd += 20;// maxhod
          break;
        }

        break;

       case Enums.TYP.ENERGIE:
       case Enums.TYP.ENERGIENAHR:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivFakturacni)
         dltFaktura += 4 + 4;
        break;

       // TIMER contributes only to the data and daily sums.
       case Enums.TYP.TIMER:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4;
        break;

       // The share depends on the device constant Umi_ELCOR3: 8 when set, 3 otherwise.
       case Enums.TYP.DIAGNOSTIKA:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += localConstParam.Umi_ELCOR3 ? 8 : 3;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += localConstParam.Umi_ELCOR3 ? 8 : 3;
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += localConstParam.Umi_ELCOR3 ? 8 : 3;
        if (cVelicinaData.Bit_ArchivFakturacni)
        {
         dltFaktura += localConstParam.Umi_ELCOR3 ? 8 : 3;
         // With Bit_ArchivObeDiagnostiky the billing share is counted twice: 16 instead of 8 on
         // ELCOR3, 6 instead of 3 otherwise. The cast requires a DIAGNOSTIKADATA.
         if (((DIAGNOSTIKADATA)cVelicinaData).Bit_ArchivObeDiagnostiky)
          dltFaktura += localConstParam.Umi_ELCOR3 ? 8 : 3;
        }
        break;

       // Umi_CelySTAT widens each periodic share from 2 to 6.
       case Enums.TYP.ANALOGSTAT:
       case Enums.TYP.ANALOGTIMESTAT:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 2 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 16;// kazda polozka MinMax 2 Byte
        break;


       case Enums.TYP.CITACSTAT:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 5;
        if (cVelicinaData.Bit_ArchivMesicni)
        {
         dltMesStd += 5;
         // An hourly HodDenSpotreba adds one to the monthly share only, giving 6 here and 10 for
         // the doubled types below.
         if (((CITACSTATDATA)cVelicinaData).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
          dltMesStd++;
        }

        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 20;// maxhod
        break;

       case Enums.TYP.CITACPREPSTAT:
       case Enums.TYP.CITACSTATDOUBLE:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + 4;
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 5 + 4;
        if (cVelicinaData.Bit_ArchivMesicni)
        {
         dltMesStd += 5 + 4;
         if (((CITACSTATDATA)cVelicinaData).HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
          dltMesStd++;
        }

        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 20 + 8;// maxhod
        break;

       // The billing and extreme shares are fixed here, whereas the periodic shares grow from 4 to
       // 8 under Umi_CelySTAT.
       case Enums.TYP.PRUTOKSTAT:
       case Enums.TYP.PRUTOKTIMESTAT:
        if (cVelicinaData.Bit_ArchivDatovy)
         dltDataStd += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivDenni)
         dltDenStd += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivMesicni)
         dltMesStd += 4 + (localConstParam.Umi_CelySTAT ? 4 : 0);
        if (cVelicinaData.Bit_ArchivFakturacni)
         dltFaktura += 4 + 4;
        if (cVelicinaData.Bit_ArchivExtrem)
         dltExstd += 16 + 4;
        break;

       default:
        break;

      }
     }

     // A null SystemData yields a null type, so the sums computed above are dropped without being
     // stored.
     Enums.TYP? sType = SystemData?.Typ;
     if (sType.HasValue)
     {
      Enums.TYP x = sType.Value;

      switch (x)
      {
       case Enums.TYP.SYSTEMDATCOMRTU:
       case Enums.TYP.SYSTEMELCOR2:
       case Enums.TYP.SYSTEMDATCOM2:
       case Enums.TYP.SYSTEMSIO:
       case Enums.TYP.SYSTEMDATCOMAMR2:
       case Enums.TYP.SYSTEMMELCOR2:
       case Enums.TYP.SYSTEMDATCOMAMR3:
       case Enums.TYP.SYSTEMMAXELCOR2:
       case Enums.TYP.SYSTEMNANOELCOR:
       case Enums.TYP.SYSTEMPICOELCOR:
       case Enums.TYP.SYSTEMNANOELCOR3:
       case Enums.TYP.SYSTEMMELCOR3:
       case Enums.TYP.SYSTEMLITEELCOR3:
       case Enums.TYP.SYSTEMPICOELCOR3:
       case Enums.TYP.SYSTEMPICODATCOM:
       case Enums.TYP.SYSTEMULTRAPICOELCOR3:
        // The data archive length also adds the setpoint and error byte counts configured for it
        // in OperaceSBinarnimArchivem; the other lengths are the raw sums.
        SystemData.DelkaZaznamuArchivuDat = (ushort)(dltDataStd + StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVDat + StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVDat);
        SystemData.DelkaZaznamuArchivuDen = (ushort)dltDenStd;
        SystemData.DelkaZaznamuArchivuMesic = (ushort)dltMesStd;
        SystemData.DelkaZaznamuArchivuFakturacni = (ushort)dltFaktura;
        SystemData.DelkaZaznamuArchivuExtrem = (ushort)dltExstd;
        // The status length is 8 plus 10 per base counter (plus base energies on ELCOR3) when
        // iVerzeSW is at least 2 or UmiBytCORTEX is set. A further 2 is added when
        // Umi_NovyArchNastSlozeniPlynu is positive. For example, 3 counters, not ELCOR3, version
        // 2, with the flag set gives 8 + 30 + 2 = 40.
        SystemData.DelkaZaznamuArchivuStatusu = (ushort)((ConstParam.iVerzeSW >= 2 || ConstParam.UmiBytCORTEX ? 8 + 10 * (PocetZakladnichCitacuProStatus + (ConstParam.Umi_ELCOR3 ? PocetZakladnichEnergii : 0)) : 0) + (ConstParam.Umi_NovyArchNastSlozeniPlynu > 0 ? 2 : 0));
        // On ELCOR3 the daily count is 327680 divided by the daily length plus 10, plus 2 with
        // CRC, using integer division. For example, a length of 20 with CRC gives 327680 / 32 =
        // 10240. The divisor is at least 10, so an empty daily sum cannot divide by zero.
        // Otherwise the count is fixed at 400.
        if (SystemData.Umi_ELCOR3)
         SystemData.PocetZaznamuArchivuDen = (ushort)(327680 / (dltDenStd + 10 + (ConstParam.UmiArchivyCRC ? 2 : 0)));
        else
         SystemData.PocetZaznamuArchivuDen = 400;
        SystemData.PocetZaznamuArchivuMesic = 25;
        SystemData.PocetZaznamuArchivuFakturacni = 15;
        SystemData.PocetZaznamuArchivuBinar = 2000;
        SystemData.PocetZakladnichVelicin = (byte)PocetZakladnichVelicin;
        break;
       // SYSTEMDATCOMK4 gets zero for every record length, so ArchivNonExist reports each
       // length-based archive as absent. Its record counts take the same fixed values as the
       // branch above.
       case Enums.TYP.SYSTEMDATCOMK4:
        SystemData.DelkaZaznamuArchivuDat = 0;
        SystemData.DelkaZaznamuArchivuDen = 0;
        SystemData.DelkaZaznamuArchivuMesic = 0;
        SystemData.DelkaZaznamuArchivuFakturacni = 0;
        SystemData.DelkaZaznamuArchivuExtrem = 0;
        SystemData.DelkaZaznamuArchivuStatusu = 0;
        SystemData.PocetZaznamuArchivuDen = 400;
        SystemData.PocetZaznamuArchivuMesic = 25;
        SystemData.PocetZaznamuArchivuFakturacni = 15;
        SystemData.PocetZaznamuArchivuBinar = 2000;
        SystemData.PocetZakladnichVelicin = (byte)PocetZakladnichVelicin;
        break;
      }
     }
    }

    /// <summary>
    /// Returns the total archive page count as a double by adding the pages each archive's records
    /// occupy. It uses the record lengths and daily count stored in SystemData by
    /// ZjistiDelkyArchivu. Formula-sized archives add one extra page when lConstParam.Umi_ELCOR3 is
    /// set, and an empty archive adds 2 pages on ELCOR3 and none otherwise.
    /// </summary>
    public double ZjistiDelkaArchivniStranky(SYSTEMDATAKONST lConstParam)
    {
     double pocetZaznamu;
     int rtn = 256;

     // Counts objects whose Const equals the AKTIVNIZARIZENI value; each one later reserves its
     // own block of pages.
     bool Const_Velicina(OBJEKTDATA x)
     {  
      var vysledek = x.Const == (byte)Enums.BIT.AKTIVNIZARIZENI;
      return vysledek;
     }

     int pocetVelicin = ListOfAll(Const_Velicina).Count;
     // Page size defaults to 256 and is read from Constants.DelkaStrankyArchivu, indexed by loader
     // type, once the loader type is known.
     if (lConstParam.TypLOADER != TypLoadru.TypLoadru_Unknown) rtn = Constants.DelkaStrankyArchivu[(int)lConstParam.TypLOADER];

     OPERACESBINARNIMARCHIVEM obov = StrktParametru.OperaceSBinarnimArchivem;

     var f = 0.0;
     // The binary archive is sized when its setpoint, error and input-code lengths sum above zero.
     // It then holds 2000 records, each of that sum plus 10, plus 2 with CRC.
     if (obov.DelkaByteBinaruSetpointuVBin + obov.DelkaByteChybVBin + obov.DelkaByteKoduVstupu > 0)
     {
      pocetZaznamu = 2000;
      pocetZaznamu *= obov.DelkaByteBinaruSetpointuVBin + obov.DelkaByteChybVBin + obov.DelkaByteKoduVstupu + 10 + (lConstParam.UmiArchivyCRC ? 2 : 0);
      // Adding rtn - 1 before Floor rounds up to whole pages. For example, 2000 records of 14 on a
      // 256 page give (28000 + 255) / 256 = 110.37, floored to 110, which is 109.375 rounded up.
      f += Math.Floor((pocetZaznamu + (rtn - 1)) / rtn) + (lConstParam.Umi_ELCOR3 ? 1 : 0);
     }
     else
      f += 2 * (lConstParam.Umi_ELCOR3 ? 1 : 0);


     if (SystemData.DelkaZaznamuArchivuDen > 0)
     {
      // With SystemData.Umi_ELCOR3 the daily archive counts as a flat 6 pages, whatever its record
      // count.
      if (SystemData.Umi_ELCOR3)
       f += 6;
      else
      {
       // Uses the stored daily record count, which is 400 outside ELCOR3. For example, a daily
       // length of 20 without CRC gives 400 × 30 = 12000 bytes, or 47 pages of 256.
       pocetZaznamu = SystemData.PocetZaznamuArchivuDen * (SystemData.DelkaZaznamuArchivuDen + 10 + (lConstParam.UmiArchivyCRC ? 2 : 0));
       f += Math.Floor((pocetZaznamu + (rtn - 1)) / rtn) + (lConstParam.Umi_ELCOR3 ? 1 : 0);
      }
     }
     else
      f += 2 * (lConstParam.Umi_ELCOR3 ? 1 : 0);

     // The billing and monthly archives use 15 and 25 records, the same counts ZjistiDelkyArchivu
     // stores, and are sized the same way as above.
     if (SystemData.DelkaZaznamuArchivuFakturacni > 0)
     {
      pocetZaznamu = 15 * (SystemData.DelkaZaznamuArchivuFakturacni + 10 + (lConstParam.UmiArchivyCRC ? 2 : 0));
      f += Math.Floor((pocetZaznamu + (rtn - 1)) / rtn) + (lConstParam.Umi_ELCOR3 ? 1 : 0);
     }
     else
      f += 2 * (lConstParam.Umi_ELCOR3 ? 1 : 0);

     if (SystemData.DelkaZaznamuArchivuMesic > 0)
     {
      pocetZaznamu = 25 * (SystemData.DelkaZaznamuArchivuMesic + 10 + (lConstParam.UmiArchivyCRC ? 2 : 0));
      f += Math.Floor((pocetZaznamu + (rtn - 1)) / rtn) + (lConstParam.Umi_ELCOR3 ? 1 : 0);
     }
     else
      f += 2 * (lConstParam.Umi_ELCOR3 ? 1 : 0);

     // Each counted object adds ceil(6500 / page) pages (26 pages of 256), plus one on ELCOR3;
     // with no such objects, nothing is added.
     for (int i1 = 0; i1 < pocetVelicin; i1++)
     {
      pocetZaznamu = 6500;
      f += Math.Floor((pocetZaznamu + (rtn - 1)) / rtn) + (lConstParam.Umi_ELCOR3 ? 1 : 0);
     }

     return f;
    }

    /// <summary>
    /// Length-based archives compare the SystemData values written by ZjistiDelkyArchivu against
    /// zero. The binary archive checks its configured byte lengths, and the two rapid archives
    /// search the RYCHLYARCHIV objects. Settings, status and any unlisted type are always reported
    /// as existing.
    /// </summary>
    public bool ArchivNonExist(Enums.ARCHIVETYPE Archiv)
    {
     // A record length of zero is taken to mean the archive holds no data; stored lengths exclude
     // the CRC bytes.
     var KonstantaPouzitaUCele = 0;
     switch (Archiv)
     {
      case Enums.ARCHIVETYPE.ARCHIVDATOVY:
       return (SystemData.DelkaZaznamuArchivuDat == KonstantaPouzitaUCele);

      case Enums.ARCHIVETYPE.ARCHIVDENNI:
       return (SystemData.DelkaZaznamuArchivuDen == KonstantaPouzitaUCele);

      case Enums.ARCHIVETYPE.ARCHIVMESICNI:
       return (SystemData.DelkaZaznamuArchivuMesic == KonstantaPouzitaUCele);

      case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
       return (SystemData.DelkaZaznamuArchivuFakturacni == KonstantaPouzitaUCele);

      case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
       return (SystemData.DelkaZaznamuArchivuExtrem == KonstantaPouzitaUCele);

      case Enums.ARCHIVETYPE.ARCHIVBINARNI:
       return (StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin + StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin + StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu == 0);

      case Enums.ARCHIVETYPE.ARCHIVRYCHLY1:
       // The first rapid archive exists only if a RYCHLYARCHIV object with Cislo 0 has
       // Bit_Archivovat set, so an empty tree reports it absent. The second case does the same for
       // Cislo 1.
       foreach (RYCHLYARCHIVDATA m in ListOfAll(x=>x.Typ==Enums.TYP.RYCHLYARCHIV))
        if (m.Cislo == 0 && m.Bit_Archivovat)
         return false;
       return true;

      case Enums.ARCHIVETYPE.ARCHIVRYCHLY2:
       foreach (RYCHLYARCHIVDATA m in ListOfAll(x=>x.Typ==Enums.TYP.RYCHLYARCHIV))
        if (m.Cislo == 1 && m.Bit_Archivovat)
         return false;
       return true;

      case Enums.ARCHIVETYPE.ARCHIVNASTAVENI:
       return false;

      case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
       return false;
      default:
       break;
     }

     return false;
    }

    /// <summary>
    /// Returns the lowest ordinal whose use count for this type is zero, or 0xff when no slot is
    /// free.
    /// </summary>
    public byte PrvniVolneCislo(Enums.TYP Typ)
    {
     for (int i = 0; i < ObsazeniCisel[Typ].Length; i++)
      if (ObsazeniCisel[Typ][i] == 0)
       return (byte)i;
     return 0xff;
    }

    /// <summary>
    /// Gives the object the first free number of its own type, then marks it taken, so successive
    /// calls within one group receive different numbers while free slots remain. The cast throws
    /// for anything that is not an OBJEKTCISLODATA.
    /// </summary>
    public void ObsadPrvniVolnePoradoveCislo(object dataObjekt)
    {
     OBJEKTCISLODATA j = (OBJEKTCISLODATA)dataObjekt;
     j.Cislo = PrvniVolneCislo(j.Typ);
     ObsadPoradoveCislo(j.Typ, j.Cislo);
    }

    /// <summary>
    /// Increments a use count rather than setting a flag, so taking the same number twice leaves it
    /// at 2. Types in a shared group are incremented together; for example, taking ANALOGINT 3 also
    /// makes 3 appear used for ANALOG and ANALOGVYSTUP.
    /// </summary>
    public void ObsadPoradoveCislo(Enums.TYP Typ, byte Cislo)
    {
     switch (Typ)
     {
      case Enums.TYP.ANALOG:
      case Enums.TYP.ANALOGVYSTUP:
      case Enums.TYP.ANALOGINT:
       ObsazeniCisel[Enums.TYP.ANALOG][Cislo]++;
       ObsazeniCisel[Enums.TYP.ANALOGVYSTUP][Cislo]++;
       ObsazeniCisel[Enums.TYP.ANALOGINT][Cislo]++;
       break;

      case Enums.TYP.BINSTAV:
      case Enums.TYP.OKNO:
      case Enums.TYP.BINARVYSTUP:
      case Enums.TYP.BINARINT:
      case Enums.TYP.CHYBAZARIZENI:
      case Enums.TYP.SUMAALARMU:
      case Enums.TYP.SUMAVOLANI:
       // OKNO shares one numbering with the binary, error and alarm types.
       ObsazeniCisel[Enums.TYP.BINSTAV][Cislo]++;
       ObsazeniCisel[Enums.TYP.BINARVYSTUP][Cislo]++;
       ObsazeniCisel[Enums.TYP.BINARINT][Cislo]++;
       ObsazeniCisel[Enums.TYP.CHYBAZARIZENI][Cislo]++;
       ObsazeniCisel[Enums.TYP.SUMAALARMU][Cislo]++;
       ObsazeniCisel[Enums.TYP.SUMAVOLANI][Cislo]++;
       ObsazeniCisel[Enums.TYP.OKNO][Cislo]++;
       break;

      case Enums.TYP.CITAC:
      case Enums.TYP.IMPULSVYSTUP:
      case Enums.TYP.CITACINT:
      case Enums.TYP.CITACDOUBLE:
       // Only these four counter types share numbering; other counter types, such as CITACTARIF,
       // fall to the default branch.
       ObsazeniCisel[Enums.TYP.CITAC][Cislo]++;
       ObsazeniCisel[Enums.TYP.IMPULSVYSTUP][Cislo]++;
       ObsazeniCisel[Enums.TYP.CITACINT][Cislo]++;
       ObsazeniCisel[Enums.TYP.CITACDOUBLE][Cislo]++;
       break;

      case Enums.TYP.ANALOGSTAT:
      case Enums.TYP.ANALOGTIMESTAT:
       ObsazeniCisel[Enums.TYP.ANALOGSTAT][Cislo]++;
       ObsazeniCisel[Enums.TYP.ANALOGTIMESTAT][Cislo]++;
       break;

      case Enums.TYP.PRUTOKSTAT:
      case Enums.TYP.PRUTOKTIMESTAT:
       ObsazeniCisel[Enums.TYP.PRUTOKSTAT][Cislo]++;
       ObsazeniCisel[Enums.TYP.PRUTOKTIMESTAT][Cislo]++;
       break;

      default:
       // Any other type keeps its own independent numbering.
       ObsazeniCisel[Typ][Cislo]++;
       break;
     }
    }
   }
  }

  /*@}*/
}
