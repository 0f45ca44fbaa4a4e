/*
 * Resets one object of the parameter tree to its default settings. System and device objects first
 * hand off to their own ToDefault. An object that has a parent, and whose Attrib sets
 * MajiArchivniNeboOkamzitouHodnotu or VelicinyBezHodnoty, has its name and label cleared, may get
 * a new database ID, and goes through the tree's number bookkeeping. A switch on the object's own
 * Typ then fills in type-specific defaults; for analog, binary, counter and flow objects a nested
 * switch on the parent's Typ and on the input number Vstup picks the scaling, units and flags.
 * DefaultPeriodaMereni ends every call.
 */
using System;
using Obvivo.Comms.Core.DataFabric;
#nullable disable


namespace Obvivo.Comms.Core.DataFabric
{
  using static Enums;

  public partial class PARAM
  {
    public partial class TreeStructure
    {
      /// <summary>
      /// Vstup is passed to ZARIZENIDATA as a port and copied into the Vstup of most quantity
      /// types, so it decides which per-input branch applies below. No value is returned; every
      /// result is a write into velicina or into tree state reached through TreeStructure members
      /// such as NejvetsiIDVDatabazi and SystemData.
      /// </summary>
      public void ToDefault(OBJEKTDATA velicina, byte Vstup)
      {
        // These two type checks are independent and neither returns early. A SYSTEMDATA or
        // ZARIZENIDATA object therefore still reaches the parent/attribute test below and the
        // final DefaultPeriodaMereni call.
        if (velicina is SYSTEMDATA) ((SYSTEMDATA)velicina).ToDefault();
        // The byte is cast straight to ZARIZENIPORT. C# accepts any byte value in that cast, even
        // one that matches no named enum member.
        if (velicina is ZARIZENIDATA) ((ZARIZENIDATA)velicina).ToDefault((ZARIZENIPORT)Vstup);

        // A null velicina fails both 'is' checks above and then throws NullReferenceException
        // here. The && short-circuits, so Attrib is read only when Parent is set. Objects that
        // fail this test skip all defaults in the block and get only DefaultPeriodaMereni.
        if (velicina.Parent != null && (velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu || velicina.Attrib.VelicinyBezHodnoty))
        {
          ((OBJEKTCISLODATA)velicina).Nazev = String.Empty;
          ((OBJEKTCISLODATA)velicina).Oznaceni = String.Empty;
          // Only VELICINADATA objects get a new ID, one above the tree's current maximum; other
          // OBJEKTCISLODATA keep theirs. The sum is cast explicitly to ushort, so in an unchecked
          // context a result past 65535 keeps only its low 16 bits.
          if (velicina is VELICINADATA) ((VELICINADATA)velicina).IDVDatabazi = (ushort)(NejvetsiIDVDatabazi + 1);
          // These three number calls run after the name, label and ID resets and before the type
          // switch. Any number they assign is therefore already in place when the type-specific
          // defaults are written. Keep them in this sequence, since ZjistiObsazeniCisel is the
          // only one of the three that does not take velicina.
          ZjistiObsazeniCisel();
          OdmazExistujuceCislo((OBJEKTCISLODATA)velicina);
          ObsadPrvniVolnePoradoveCislo(velicina);

          // Each case casts velicina to a concrete data class picked by Typ. If an object's class
          // does not match its Typ, the cast throws InvalidCastException. Parent is known to be
          // non-null inside this block, so the ?. accesses below always see a parent.
          switch (velicina.Typ)
          {
            // Generic analog defaults are written first: unit Digit, zero Offset, range 0..65535
            // and no decimals. The parent switch then overwrites them only for listed parent types
            // and inputs. For any other combination these generic values are what remains.
            // Bit_TlakABS starts true only under a TLAKELGAS parent; some branches below set it
            // true again.
            case TYP.ANALOG:
              ((ANALOGDATA)velicina).Vstup = Vstup;
              ((ANALOGDATA)velicina).Digit = 1;
              ((ANALOGDATA)velicina).Offset = 0;
              ((ANALOGDATA)velicina).MinMericiRozsah = 0;
              ((ANALOGDATA)velicina).MaxMericiRozsah = 65535;
              ((ANALOGDATA)velicina).Desetiny = 0;
              ((ANALOGDATA)velicina).Bit_Zobrazovat = true;

              ((ANALOGDATA)velicina).Bit_TlakABS = velicina.Parent?.Typ == TYP.TLAKELGAS;
              // Parent types not listed here keep the generic analog values. Several groups share
              // one branch, and inside a branch the Vstup tests are separate ifs, so inputs that
              // no test matches also keep the generic values.
              switch(velicina.Parent?.Typ)
              {
                case TYP.AI7A:
                case TYP.AI7:
                  // AI7_TypKanalu is read from the object, not set here, so whatever channel type
                  // it held before this call picks the scaling. After this inner switch, Jednotky
                  // is looked up from TypJednotky and Desetiny is replaced by MinPocetDesetiny().
                  // The Desetiny values set in the cases below are therefore not the final ones. A
                  // channel type outside 1..7 still reaches those two steps with Digit 1, Offset 0
                  // and the earlier TypJednotky.
                  switch (((ANALOGDATA)velicina).AI7_TypKanalu)
                  {
                    // Example: channel type 1 gives Digit 0.0001831082, Offset -1.0, range 0..10
                    // in V, before Desetiny is recomputed after the switch.
                    case 1:
                      ((ANALOGDATA)velicina).Digit = 0.0001831082F;
                      ((ANALOGDATA)velicina).Offset = -1.0F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 10;
                      ((ANALOGDATA)velicina).Desetiny = 3;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                      break;
                    case 2:
                      ((ANALOGDATA)velicina).Digit = 0.0004119936F;
                      ((ANALOGDATA)velicina).Offset = -1.0F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 25;
                      ((ANALOGDATA)velicina).Desetiny = 3;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                      break;
                    // Channel types 3 and 4 fall through to the same temperature setting: Offset
                    // -70 and range -50..100 in °C.
                    case 3:
                    case 4:
                      ((ANALOGDATA)velicina).Digit = 0.002899214F;
                      ((ANALOGDATA)velicina).Offset = -70.0F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = -50;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                      ((ANALOGDATA)velicina).Desetiny = 2;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                      break;
                    case 5:
                      ((ANALOGDATA)velicina).Digit = 0.00018310826F;
                      ((ANALOGDATA)velicina).Offset = -6.0F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = -5;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 5;
                      ((ANALOGDATA)velicina).Desetiny = 2;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                      break;
                    case 6:
                      ((ANALOGDATA)velicina).Digit = 0.0010070954F;
                      ((ANALOGDATA)velicina).Offset = -6.0F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = -5;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 50;
                      ((ANALOGDATA)velicina).Desetiny = 3;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                      break;
                    // This channel type has the narrowest range here, -0.06..0.06 V, with six
                    // decimals requested before MinPocetDesetiny() replaces Desetiny.
                    case 7:
                      ((ANALOGDATA)velicina).Digit = 0.000002136263F;
                      ((ANALOGDATA)velicina).Offset = -0.07F;
                      ((ANALOGDATA)velicina).MinMericiRozsah = -0.06F;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 0.06F;
                      ((ANALOGDATA)velicina).Desetiny = 6;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                      break;
                  }
                  ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  ((ANALOGDATA)velicina).Desetiny = ((ANALOGDATA)velicina).MinPocetDesetiny();
                  break;
                // Both pressure parents get the same kPa scaling and the 80..520 range.
                // Bit_TlakABS, set above, is true only for TLAKELGAS, not for DIFTLAKELGAS.
                case TYP.TLAKELGAS:
                case TYP.DIFTLAKELGAS:
                  ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                  ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  ((ANALOGDATA)velicina).Desetiny = 2;
                  ((ANALOGDATA)velicina).MinMericiRozsah = 80;
                  ((ANALOGDATA)velicina).MaxMericiRozsah = 520;
                  ((ANALOGDATA)velicina).Digit = 0.008239872F;
                  ((ANALOGDATA)velicina).Offset = 30.0F;
                  break;
                // Both temperature parents share one setting: range -25..60 °C with Offset -35.
                case TYP.TEPLOTAELGAS:
                case TYP.TEPLOTA_4W:
                  ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                  ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  ((ANALOGDATA)velicina).Desetiny = 2;
                  ((ANALOGDATA)velicina).MinMericiRozsah = -25;
                  ((ANALOGDATA)velicina).MaxMericiRozsah = 60;
                  ((ANALOGDATA)velicina).Digit = 0.001602197F;
                  ((ANALOGDATA)velicina).Offset = -35.0F;
                  break;
                // The Vstup tested here is the one just copied from the argument. Input 0 becomes
                // an absolute-pressure channel and input 1 a temperature channel; any other input
                // keeps the generic analog defaults.
                case TYP.KOMBICIDLOELGAS:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.008239872F;
                    ((ANALOGDATA)velicina).Offset = 30.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 80;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 520;
                    ((ANALOGDATA)velicina).Bit_TlakABS = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0022888533F;
                    ((ANALOGDATA)velicina).Offset = -50.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -25;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 55;
                  }
                  break;
                // Inputs 0..3 are mapped. Inputs 2 and 3 get identical percent settings and both
                // set Bit_ArchivOH. Input 4 and higher keep Digit 1, Offset 0 and range 0..65535.
                case TYP.HWELCOR2:
                case TYP.HWDATCOM2:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.03125F;
                    ((ANALOGDATA)velicina).Offset = -128.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 80;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.01F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 10;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  break;
                // Inputs 0..6 get the same settings for all five parent types. Inputs 7 and 8 are
                // mapped only for the four types named in the extra In() checks below. Example:
                // under HWMELCOR2, Vstup 7 fails that check and stays at Digit 1, Offset 0, range
                // 0..65535.
                case TYP.HWMELCOR2:
                case TYP.HWMAXELCOR2:
                case TYP.HWNANOELCOR:
                case TYP.HWPICOELCOR:
                case TYP.HWPICODATCOM:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.008239872F;
                    ((ANALOGDATA)velicina).Offset = 30;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 80;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 520;
                    ((ANALOGDATA)velicina).Bit_TlakABS = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0022888533F;
                    ((ANALOGDATA)velicina).Offset = -50;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -25;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 60;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.125F;
                    ((ANALOGDATA)velicina).Offset = -128;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 85;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00488F;
                    ((ANALOGDATA)velicina).Offset = 0;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 4.5F;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 5)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0018158236F;
                    ((ANALOGDATA)velicina).Offset = 1.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 5;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 115;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 6)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  // Enums.In is given the parent type and the four allowed types. HWMELCOR2 is the
                  // one parent that reaches this branch but is left out.
                  if (((ANALOGDATA)velicina).Vstup == 7 && Enums.In<TYP>(velicina.Parent.Typ, TYP.HWMAXELCOR2, TYP.HWNANOELCOR, TYP.HWPICOELCOR, TYP.HWPICODATCOM))
                  {
                    ((ANALOGDATA)velicina).Digit = 0.015616F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 10;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 8 && Enums.In<TYP>(velicina.Parent.Typ, TYP.HWMAXELCOR2, TYP.HWNANOELCOR, TYP.HWPICOELCOR, TYP.HWPICODATCOM))
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  break;
                // Inputs 0 and 1 match the pressure and temperature settings of the group above
                // but also set Bit_VelicinaMetrolog. Inputs 2 and 3 become 4..20 mA channels;
                // input 4 and higher keep the generic values.
                case TYP.HWOPTIONMELCOR2:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.008239872F;
                    ((ANALOGDATA)velicina).Offset = 30;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 80;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 520;
                    ((ANALOGDATA)velicina).Bit_VelicinaMetrolog = true;
                    ((ANALOGDATA)velicina).Bit_TlakABS = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0022888533F;
                    ((ANALOGDATA)velicina).Offset = -50;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -25;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 60;
                    ((ANALOGDATA)velicina).Bit_VelicinaMetrolog = true;
                  }
                  // This is a half-open range, so only Vstup 2 and 3 qualify.
                  if (((ANALOGDATA)velicina).Vstup >= 2 && ((ANALOGDATA)velicina).Vstup < 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00038147555F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  }
                  break;
                // Inputs 0..3 become 4..20 mA channels with Digit 0.00038147555; higher inputs
                // keep the generic values.
                case TYP.HWOPTION2:
                  if (((ANALOGDATA)velicina).Vstup < 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00038147555F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  }
                  break;
                // Only input 0 gets analog-input settings under DIO8. Its analog outputs are
                // handled in the output switch further down.
                case TYP.DIO8:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.012895F;
                    ((ANALOGDATA)velicina).Offset = -277.75F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 80;
                  }
                  break;
                // Input 0 gets the same temperature scaling as DIO8 input 0. Inputs 2 and 3 get
                // identical percent settings with Bit_ArchivOH.
                case TYP.HWDATCOMAMR2:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.012895F;
                    ((ANALOGDATA)velicina).Offset = -277.75F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 80;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.015616F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 10;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  break;
                // This branch matches HWDATCOMAMR2 for input 0 and input 3. Input 1 gets its own V
                // scaling with range 0..18, and input 2 gets percent with Digit 1.0 and no
                // decimals instead of the fine percent scale.
                case TYP.HWDATCOMAMR3:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.012895F;
                    ((ANALOGDATA)velicina).Offset = -277.75F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 80;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0005488134F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 18;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 1.0F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  break;
                // Only input 0 is mapped: a percent channel with Bit_ArchivOH.
                case TYP.HWDATCOMK4:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  break;
                // Inputs 0..6 are shared by all five ELCOR3 parent types. Input 7 is added only
                // for HWLITEELCOR3, in the nested check at the end of this branch.
                case TYP.HWNANOELCOR3:
                case TYP.HWMELCOR3:
                case TYP.HWLITEELCOR3:
                case TYP.HWPICOELCOR3:
                case TYP.HWULTRAPICOELCOR3:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.125F;
                    ((ANALOGDATA)velicina).Offset = -128;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -40;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 85;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00488F;
                    ((ANALOGDATA)velicina).Offset = 0;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 4.5F;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  // In this group, input 3 is the kPa channel that also sets Bit_TlakABS, with
                  // range 5..115.
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0018158236F;
                    ((ANALOGDATA)velicina).Offset = 1.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.kPa;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 5;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 115;
                    ((ANALOGDATA)velicina).Bit_TlakABS = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 5)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.015616F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 10;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 6)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0015259022F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 1;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  // The parent is tested again because this branch is shared; only HWLITEELCOR3
                  // gets a temperature channel on input 7.
                  if (velicina.Parent?.Typ == TYP.HWLITEELCOR3)
                  {
                    if (((ANALOGDATA)velicina).Vstup == 7)
                    {
                      ((ANALOGDATA)velicina).Digit = 0.0022888533F;
                      ((ANALOGDATA)velicina).Offset = -50;
                      ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                      ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                      ((ANALOGDATA)velicina).Desetiny = 2;
                      ((ANALOGDATA)velicina).MinMericiRozsah = -25;
                      ((ANALOGDATA)velicina).MaxMericiRozsah = 60;
                    }
                  }
                  break;
                // Inputs 0..3 become 4..20 mA channels; higher inputs keep the generic values.
                case TYP.AI_ELCOR3:
                  if (((ANALOGDATA)velicina).Vstup < 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00038147555F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  }
                  break;
                // Only inputs 0 and 1 are mapped here, using the same mA scaling as AI_ELCOR3.
                case TYP.EXT1:
                  if (((ANALOGDATA)velicina).Vstup < 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.00038147555F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  }
                  break;
                // EXT2 inputs 0 and 1 are also 4..20 mA, but use Digit 0.0004882887, the value the
                // analog-output branches below use, rather than 0.00038147555.
                case TYP.EXT2:
                  if (((ANALOGDATA)velicina).Vstup <= 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  }
                  break;
                // Inputs 0 and 2 share a 0..50 V setting. Input 1 is percent with Digit 1 and
                // Bit_ArchivOH, and input 3 is a °C channel.
                case TYP.SRM:
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.012210012F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 50;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 1)
                  {
                    ((ANALOGDATA)velicina).Digit = 1.0F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.percent;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 100;
                    ((ANALOGDATA)velicina).Bit_ArchivOH = true;
                  }
                  if (((ANALOGDATA)velicina).Vstup == 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.012210012F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.V;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 2;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 0;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 50;
                  }
                  // Input 3 has Offset -100 and range -100..96.6 °C, shown with no decimals.
                  if (((ANALOGDATA)velicina).Vstup == 3)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.003F;
                    ((ANALOGDATA)velicina).Offset = -100.0F;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.C;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                    ((ANALOGDATA)velicina).Desetiny = 0;
                    ((ANALOGDATA)velicina).MinMericiRozsah = -100;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 96.6F;
                  }
                  break;
              }
              // Leaves the ANALOG case; all analog-input parent branches end here.
              break;
            // Generic defaults are written as for ANALOG, but Desetiny is not reset here, so it
            // keeps its previous value unless a parent branch below sets it to 3. Every mapped
            // output gets the same 4..20 mA setting; the parent branches differ only in which
            // Vstup values qualify.
            case TYP.ANALOGVYSTUP:
              ((ANALOGDATA)velicina).Vstup = Vstup;
              ((ANALOGDATA)velicina).Digit = 1;
              ((ANALOGDATA)velicina).Offset = 0;
              ((ANALOGDATA)velicina).MinMericiRozsah = 0;
              ((ANALOGDATA)velicina).MaxMericiRozsah = 65535;
              ((ANALOGDATA)velicina).Bit_Zobrazovat = true;

              ((ANALOGDATA)velicina).Bit_TlakABS = velicina.Parent?.Typ == TYP.TLAKELGAS;
              switch (velicina.Parent?.Typ)
              {
                // Under AO2 every output is set, whatever its Vstup.
                case TYP.AO2:
                  ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                  ((ANALOGDATA)velicina).Offset = 0.0F;
                  ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                  ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                  ((ANALOGDATA)velicina).Desetiny = 3;
                  ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                  ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  break;
                case TYP.HWELCOR2:
                case TYP.HWDATCOM2:
                  // Only outputs 4..7 are set; Vstup 0..3 and 8 and higher keep the generic
                  // values.
                  if (((ANALOGDATA)velicina).Vstup >= 4 && ((ANALOGDATA)velicina).Vstup < 8)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWMELCOR2:
                case TYP.HWMAXELCOR2:
                  if (((ANALOGDATA)velicina).Vstup >= 4 && ((ANALOGDATA)velicina).Vstup < 8)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWNANOELCOR:
                case TYP.HWPICOELCOR:
                case TYP.HWPICODATCOM:
                  // These three parents set only outputs 4 and 5.
                  if (((ANALOGDATA)velicina).Vstup >= 4 && ((ANALOGDATA)velicina).Vstup < 6)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.DIO8:
                  if (((ANALOGDATA)velicina).Vstup >= 4 && ((ANALOGDATA)velicina).Vstup < 8)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWDATCOMK4:
                  if (((ANALOGDATA)velicina).Vstup >= 4 && ((ANALOGDATA)velicina).Vstup < 8)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWNANOELCOR3:
                case TYP.AO_ELCOR3:
                case TYP.SRM:
                  // Outputs 0..2 inclusive are set for these three parents.
                  if (((ANALOGDATA)velicina).Vstup <= 2)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWMELCOR3:
                case TYP.HWLITEELCOR3:
                  // Outputs 0..4 inclusive are set for these two parents.
                  if (((ANALOGDATA)velicina).Vstup <= 4)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
                case TYP.HWPICOELCOR3:
                case TYP.HWULTRAPICOELCOR3:
                  // Only output 0 is set for the two PICO ELCOR3 parents.
                  if (((ANALOGDATA)velicina).Vstup == 0)
                  {
                    ((ANALOGDATA)velicina).Digit = 0.0004882887F;
                    ((ANALOGDATA)velicina).Offset = 0.0F;
                    ((ANALOGDATA)velicina).MinMericiRozsah = 4;
                    ((ANALOGDATA)velicina).MaxMericiRozsah = 20;
                    ((ANALOGDATA)velicina).Desetiny = 3;
                    ((ANALOGDATA)velicina).TypJednotky = UNIT.mA;
                    ((ANALOGDATA)velicina).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)velicina).TypJednotky);
                  }
                  break;
              }
              break;
            // Gets only the generic analog values, with no parent-specific branch. Desetiny is
            // left as it was.
            case TYP.ANALOGINT:
              ((ANALOGDATA)velicina).Vstup = Vstup;
              ((ANALOGDATA)velicina).Digit = 1;
              ((ANALOGDATA)velicina).Offset = 0.0F;
              ((ANALOGDATA)velicina).MinMericiRozsah = 0;
              ((ANALOGDATA)velicina).MaxMericiRozsah = 65535;

              ((ANALOGDATA)velicina).Bit_Zobrazovat = true;
              ((ANALOGDATA)velicina).Bit_TlakABS = velicina.Parent?.Typ == TYP.TLAKELGAS;

              break;
            // For these types only the input number is stored; no other default is written.
            case TYP.BINARINT:
            case TYP.ANALOGINTDOUBLE:
              ((VELICINADATA)velicina).Vstup = Vstup;
              break;
            // Bit_Aktivni is set only for the inputs listed per parent and is otherwise left with
            // its earlier value. The object must be a BINARDATA for the casts below to succeed.
            case TYP.BINSTAV:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;

              switch (velicina.Parent?.Typ)
              {
                // UPS is the one parent that also clears Bit_Aktivni explicitly, for input 1.
                // Inputs other than 0 and 1 are left unchanged.
                case TYP.UPS:
                  if (((BINARDATA)velicina).Vstup == 0)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 1)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = false;
                  }
                  break;
                case TYP.HWELCOR2:
                case TYP.HWDATCOM2:
                  if (((BINARDATA)velicina).Vstup == 8)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWMELCOR2:
                case TYP.HWMAXELCOR2:
                  // HWMAXELCOR2 adds inputs 5 and 6 to the shared input 4, so under HWMELCOR2 only
                  // input 4 is made active.
                  if (velicina.Parent?.Typ == TYP.HWMAXELCOR2)
                  {
                    if (((BINARDATA)velicina).Vstup == 5)
                    {
                      ((BINARDATA)velicina).Bit_Aktivni = true;
                    }
                    if (((BINARDATA)velicina).Vstup == 6)
                    {
                      ((BINARDATA)velicina).Bit_Aktivni = true;
                    }
                  }
                  if (((BINARDATA)velicina).Vstup == 4)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWNANOELCOR:
                  if (((BINARDATA)velicina).Vstup == 3)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWPICOELCOR:
                case TYP.HWPICODATCOM:
                  if (((BINARDATA)velicina).Vstup == 4)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWDATCOMAMR2:
                case TYP.HWDATCOMAMR3:
                  // HWDATCOMAMR3 adds inputs 9..11 to the inputs 6..8 it shares with HWDATCOMAMR2.
                  if (velicina.Parent?.Typ == TYP.HWDATCOMAMR3)
                  {
                    if (((BINARDATA)velicina).Vstup == 9)
                    {
                      ((BINARDATA)velicina).Bit_Aktivni = true;
                    }
                    if (((BINARDATA)velicina).Vstup == 10)
                    {
                      ((BINARDATA)velicina).Bit_Aktivni = true;
                    }
                    if (((BINARDATA)velicina).Vstup == 11)
                    {
                      ((BINARDATA)velicina).Bit_Aktivni = true;
                    }
                  }
                  if (((BINARDATA)velicina).Vstup == 6)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 7)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 8)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWNANOELCOR3:
                  if (((BINARDATA)velicina).Vstup == 3)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWMELCOR3:
                case TYP.HWLITEELCOR3:
                  if (((BINARDATA)velicina).Vstup == 4)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 5)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 6)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.HWPICOELCOR3:
                case TYP.HWULTRAPICOELCOR3:
                  if (((BINARDATA)velicina).Vstup == 2)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 3)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                case TYP.SRM:
                  if (((BINARDATA)velicina).Vstup == 4)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 2)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  if (((BINARDATA)velicina).Vstup == 3)
                  {
                    ((BINARDATA)velicina).Bit_Aktivni = true;
                  }
                  break;
                // Unlike the counter case further down, Bit_VFVstup is written in both directions
                // here: true for inputs 0 and 1, false for every higher input.
                case TYP.ENCODER_NAMUR3:
                case TYP.EXT1:
                  if (((BINARDATA)velicina).Vstup < 2)
                  {
                    ((BINARDATA)velicina).Bit_VFVstup = true;
                  }
                  else
                  {
                    ((BINARDATA)velicina).Bit_VFVstup = false;
                  }
                  break;
              }
              break;
            // The only parent-specific rule here is that UPS output 2 becomes active.
            case TYP.BINARVYSTUP:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;

              if (velicina.Parent?.Typ == TYP.UPS)
              {
                if (((BINARDATA)velicina).Vstup == 2)
                {
                  ((BINARDATA)velicina).Bit_Aktivni = true;
                }
              }
              break;
            // These summary types are always shown and active, whatever the parent or input.
            case TYP.CHYBAZARIZENI:
            case TYP.SUMAALARMU:
            case TYP.SUMAVOLANI:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((VELICINADATA)velicina).Bit_Aktivni = true;
              break;
            // The window starts with zero rows.
            case TYP.OKNO:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((OKNODATA)velicina).PocetRadkuOken = 0;
              break;
            // The two type tests are separate ifs, so an object that matches both types gets both
            // blocks, and each calls its own ToDefault after Vstup is set.
            case TYP.OKNOTARIF:
              if(velicina is OKNOTARIFNOVYDATA)
              {
                ((OKNOTARIFNOVYDATA)velicina).Vstup = Vstup;
                ((OKNOTARIFNOVYDATA)velicina).ToDefault();
              }
              if (velicina is OKNOTARIFDATA)
              {
                ((OKNOTARIFDATA)velicina).Bit_Zobrazovat = true;
                ((OKNOTARIFDATA)velicina).Vstup = Vstup;
                ((OKNOTARIFDATA)velicina).ToDefault();
              }
              break;
            // Counters start with unit digits and an overflow value of 1000000000 (on ELCOR3 a
            // digit count of 11). The parent only selects the encoder type and the direction/VF
            // flags.
            case TYP.CITAC:
            // SystemData is read through ?., so when SystemData is null the comparison is false
            // and Pretoceni becomes 1000000000, as on the non-ELCOR3 path.
            case TYP.CITACDOUBLE:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACDATA)velicina).Digit = 1;
              ((CITACDATA)velicina).DigitZakladni = 1;
              ((CITACDATA)velicina).DigitZobrazeni = 1;
              ((CITACDATA)velicina).Pretoceni = SystemData?.Umi_ELCOR3 == true ? 11U : 1000000000U;

              // Parent types not listed here leave TypEncoderu and the direction and VF flags as
              // they were.
              switch (velicina.Parent?.Typ)
              {
                case TYP.ENCODER_SCR:
                case TYP.ENCODER_SCR3:
                  ((CITACDATA)velicina).TypEncoderu = TYPENKODERU.GWF_SCR;
                  break;
                case TYP.ENCODER_NAMUR3:
                  ((CITACDATA)velicina).Bit_VFVstup = true;
                  break;
                case TYP.ENCODER_HF:
                  ((CITACDATA)velicina).TypEncoderu = TYPENKODERU.HF_DESKA;
                  ((CITACDATA)velicina).MaxPrutok = 3600;
                  break;
                case TYP.INDEXER:
                  ((CITACDATA)velicina).TypEncoderu = TYPENKODERU.INDEXER;
                  ((CITACDATA)velicina).Bit_SmerWiegand = true;
                  ((CITACDATA)velicina).Bit_VFVstup = false;
                  break;
                case TYP.EXT2:
                  ((CITACDATA)velicina).TypEncoderu = TYPENKODERU.INDEXER;
                  ((CITACDATA)velicina).Bit_SmerWiegand = true;
                  ((CITACDATA)velicina).Bit_VFVstup = false;
                  break;
                case TYP.HWPICOELCOR3:
                case TYP.HWULTRAPICOELCOR3:
                  ((CITACDATA)velicina).Bit_SmerWiegand = true;
                  break;
                // Bit_VFVstup is only ever set to true here, for inputs 0 and 1. Inputs 2 and
                // higher keep their earlier value.
                case TYP.EXT1:
                  if (((CITACDATA)velicina).Vstup < 2)
                  {
                    ((CITACDATA)velicina).Bit_VFVstup = true;
                  }
                  break;
              }
              // The pairing checks run after every counter default above is in place. They receive
              // the object as VELICINADATA.
              ExistujeParovyCitacSmerPrutok((VELICINADATA)velicina);
              ExistujeParovyCitacKorCitacPrutok((VELICINADATA)velicina);
              // Only TMR and HWLITEELCOR3 parents run the third pairing check, which needs the
              // object as CITACDATA.
              if (velicina.Parent?.Typ == TYP.TMR || velicina.Parent?.Typ == TYP.HWLITEELCOR3)
              {
                ExistujeParovyCitacSmerCitac((CITACDATA)velicina);
              }
              break;
            // Unlike CITAC, Pretoceni here is always 1000000000, whatever the ELCOR3 setting. The
            // two address Update() calls run after the digit fields are reset.
            case TYP.CITACKOR:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACKORDATA)velicina).Digit = 1;
              ((CITACKORDATA)velicina).DigitZakladni = 1;
              ((CITACKORDATA)velicina).DigitZobrazeni = 1;
              ((CITACKORDATA)velicina).Pretoceni = 1000000000;
              ((CITACKORDATA)velicina).AdresaDatCitace.Update();
              ((CITACKORDATA)velicina).AdresaDatPrutoku.Update();
              break;
            // A single object is cast to four different data classes here, so it must be an
            // instance of all four.
            case TYP.CITACNAHR:
            case TYP.CITACNAHRDOUBLE:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((VELICINADIGITDOUBLEDATA)velicina).Digit = 1;
              ((CITACDIGITYDATA)velicina).DigitZakladni = 1;
              ((CITACDIGITYDATA)velicina).DigitZobrazeni = 1;
              ((CITACPRETOCENIDATA)velicina).Pretoceni = 1000000000;
              // This runs only after the digits and Pretoceni have been reset, so it sees the new
              // values.
              PrepisDoOdvozeneVeliciny(velicina);
              break;
            // Switch-on and switch-off times both start at 1. The object is not given an encoder
            // or parent-specific setting.
            case TYP.IMPULSVYSTUP:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((IMPVYSTUPDATA)velicina).Digit = 1;
              ((IMPVYSTUPDATA)velicina).DigitZakladni = 1;
              ((IMPVYSTUPDATA)velicina).DigitZobrazeni = 1;
              ((IMPVYSTUPDATA)velicina).Pretoceni = 1000000000;
              ((IMPVYSTUPDATA)velicina).CasSepnuti = 1;
              ((IMPVYSTUPDATA)velicina).CasRozepnuti = 1;
              break;
            // Unlike the other counters, Bit_Zobrazovat is not set here.
            case TYP.CITACINT:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((CITACPRETOCENIDATA)velicina).Digit = 1;
              ((CITACPRETOCENIDATA)velicina).DigitZakladni = 1;
              ((CITACPRETOCENIDATA)velicina).DigitZobrazeni = 1;
              ((CITACPRETOCENIDATA)velicina).Pretoceni = 1000000000;
              break;
            case TYP.CITACPREP:
              // This gate recurs in many cases below. The argument becomes Vstup only when the
              // parent is a subsystem or an instrument; otherwise Vstup is forced to 255. Example:
              // a call with Vstup 3 under a parent that is neither stores 255. Parent is read
              // without ?., which relies on the non-null check at the top of the block.
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACPREPDATA)velicina).Digit = 1;
              ((CITACPREPDATA)velicina).DigitZakladni = 1;
              ((CITACPREPDATA)velicina).DigitZobrazeni = 1;
              ((CITACPREPDATA)velicina).AdresaDatPrepoctu.Update();
              ((CITACPREPDATA)velicina).AdresaDatCitace.Update();
              ((CITACPREPDATA)velicina).AdresaDatCitacNahr.Update();
              break;
            // Same parent gate; only the counter address is refreshed.
            case TYP.CITACPREPNAHR:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACPREPNAHRDATA)velicina).Digit = 1;
              ((CITACPREPNAHRDATA)velicina).DigitZakladni = 1;
              ((CITACPREPNAHRDATA)velicina).DigitZobrazeni = 1;
              ((CITACPREPNAHRDATA)velicina).AdresaDatCitace.Update();
              break;
            // Both energy types use MJ, looked up by the constant rather than from TypJednotky.
            // Three source addresses are refreshed.
            case TYP.ENERGIE:
            case TYP.ENERGIENAHR:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((ENERGIEDATA)velicina).Digit = 1;
              ((ENERGIEDATA)velicina).TypJednotky = UNIT.MJ;
              ((ENERGIEDATA)velicina).Jednotky = ResourceString.GetJednotky(UNIT.MJ);
              ((ENERGIEDATA)velicina).AdresaDatCitace.Update();
              ((ENERGIEDATA)velicina).AdresaDatSpalneTeplo.Update();
              ((ENERGIEDATA)velicina).AdresaDatPrepoctu.Update();
              break;
            // Same parent gate; only Digit and the counter address are reset.
            case TYP.CITACROZDIL:
            case TYP.CITACPREPROZDIL:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACROZDILDATA)velicina).Digit = 1;
              ((CITACROZDILDATA)velicina).AdresaDatCitace.Update();
              break;
            // Besides the counter address, OknoTarif is refreshed as well.
            case TYP.CITACTARIF:
            case TYP.CITACPREPTARIF:
            case TYP.CITACTARIFDOUBLE:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((CITACTARIFDATA)velicina).Digit = 1;
              ((CITACTARIFDATA)velicina).OknoTarif.Update();
              ((CITACTARIFDATA)velicina).AdresaDatCitace.Update();
              break;
            // Flow objects get the same encoder choices as counters but never call the pairing
            // checks. Here TMR sets Bit_SmerWiegand, whereas for counters TMR only triggers the
            // direction pairing check.
            case TYP.PRUTOK:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((VELICINADIGITYFLOATDATA)velicina).Digit = 1;
              ((VELICINADIGITYFLOATDATA)velicina).DigitZakladni = 1;
              ((VELICINADIGITYFLOATDATA)velicina).DigitZobrazeni = 1;
              switch (velicina.Parent?.Typ)
              {
                case TYP.ENCODER_SCR:
                case TYP.ENCODER_SCR3:
                  ((PRUTOKDATA)velicina).TypEncoderu = TYPENKODERU.GWF_SCR;
                  break;
                case TYP.ENCODER_HF:
                  ((PRUTOKDATA)velicina).TypEncoderu = TYPENKODERU.HF_DESKA;
                  break;
                case TYP.INDEXER:
                  ((PRUTOKDATA)velicina).TypEncoderu = TYPENKODERU.INDEXER;
                  ((PRUTOKDATA)velicina).Bit_SmerWiegand = true;
                  ((PRUTOKDATA)velicina).Bit_VFVstup = false;
                  break;
                case TYP.EXT2:
                  ((PRUTOKDATA)velicina).TypEncoderu = TYPENKODERU.INDEXER;
                  ((PRUTOKDATA)velicina).Bit_SmerWiegand = true;
                  ((PRUTOKDATA)velicina).Bit_VFVstup = false;
                  break;
                case TYP.HWPICOELCOR3:
                case TYP.HWULTRAPICOELCOR3:
                  ((PRUTOKDATA)velicina).Bit_SmerWiegand = true;
                  break;
                // As for counters, Bit_VFVstup is only set true for EXT1 inputs 0 and 1 and
                // otherwise left unchanged.
                case TYP.EXT1:
                  if (((PRUTOKDATA)velicina).Vstup < 2)
                  {
                    ((PRUTOKDATA)velicina).Bit_VFVstup = true;
                  }
                  break;
                case TYP.TMR:
                  ((PRUTOKDATA)velicina).Bit_SmerWiegand = true;
                  break;
              }
              break;
            // PRUTOKKOR and PRUTOKPREP run identical steps, both through PRUTOKPREPDATA.
            case TYP.PRUTOKKOR:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((PRUTOKPREPDATA)velicina).Digit = 1;
              ((PRUTOKPREPDATA)velicina).DigitZakladni = 1;
              ((PRUTOKPREPDATA)velicina).DigitZobrazeni = 1;
              ((PRUTOKPREPDATA)velicina).AdresaDatPrepoctu.Update();
              ((PRUTOKPREPDATA)velicina).AdresaDatPrutoku_CitacePrep.Update();
              break;
            case TYP.PRUTOKPREP:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((PRUTOKPREPDATA)velicina).Digit = 1;
              ((PRUTOKPREPDATA)velicina).DigitZakladni = 1;
              ((PRUTOKPREPDATA)velicina).DigitZobrazeni = 1;
              ((PRUTOKPREPDATA)velicina).AdresaDatPrepoctu.Update();
              ((PRUTOKPREPDATA)velicina).AdresaDatPrutoku_CitacePrep.Update();
              break;
            // Four decimals are used, and the pressure and temperature addresses are refreshed
            // before the substitute values are set.
            case TYP.KOEFPREP:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((KOEFPREPDATA)velicina).Desetiny = 4;
              ((KOEFPREPDATA)velicina).AdresaDatTlaku.Update();
              ((KOEFPREPDATA)velicina).AdresaDatTeploty.Update();
              // Under a PRISTROJMODBUS parent the substitute pressure, temperature and
              // compressibility keep their earlier values; every other parent gets 100, 20 and 1.
              if (velicina.Parent?.Typ != TYP.PRISTROJMODBUS)
              {
                ((KOEFPREPDATA)velicina).NahradniTlak = 100.0F;
                ((KOEFPREPDATA)velicina).NahradniTeplota = 20.0F;
                ((KOEFPREPDATA)velicina).NahradniKompresibilita = 1.0F;
              }
              break;
            // The three compressibility types share one setting; only KOMPRES_ZB is hidden,
            // because Bit_Zobrazovat takes the result of the type comparison.
            case TYP.KOMPRES:
            case TYP.KOMPRES_Z:
            case TYP.KOMPRES_ZB:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = velicina.Typ != TYP.KOMPRES_ZB;
              ((KOMPRESDATA)velicina).Desetiny = 4;
              ((KOMPRESDATA)velicina).AdresaDatPrepoctu.Update();
              break;
            case TYP.VYHREVNOST:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((VYHREVNOSTDATA)velicina).Desetiny = 2;
              break;
            // This case writes no Vstup, so density objects keep their earlier input number.
            case TYP.HUSTOTA:
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((HUSTOTADATA)velicina).Desetiny = 2;
              break;
            case TYP.SETPOINT:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              break;
            // The expression is emptied and the operation count set to 0 together, and
            // Bit_NovyFormat is set, so the object holds an empty equation.
            case TYP.ROVNICE:
              ((ROVNICEDATA)velicina).MatVyraz = string.Empty;
              ((ROVNICEDATA)velicina).PocetOperaci = 0;
              ((ROVNICEDATA)velicina).Bit_NovyFormat = true;
              break;
            // The byte and code counts are set before Align() runs, and the first list entry is
            // written only afterwards. Keep this order when changing the default code list.
            case TYP.KODVSTUPU:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((KODVSTUPUDATA)velicina).PocetBytuKodu = 5;
              ((KODVSTUPUDATA)velicina).PocetKodu = 1;
              ((KODVSTUPUDATA)velicina).Align();

              ((KODVSTUPUDATA)velicina).SeznamKodu[0] = 1;
              break;
            // Only the input number and TimerControl are written; Bit_Zobrazovat is left as it
            // was.
            case TYP.TIMER:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((TIMERDATA)velicina).TimerControl = 128;
              break;
            // Both status masks get all 32 bits set, while the alarm and call masks are cleared.
            // Both diagnostics are archived.
            case TYP.DIAGNOSTIKA:
              ((VELICINADATA)velicina).Vstup = Vstup;
              ((VELICINADATA)velicina).Bit_Zobrazovat = true;
              ((VELICINADATA)velicina).Bit_Aktivni = true;
              ((DIAGNOSTIKADATA)velicina).Bit_ArchivObeDiagnostiky = true;
              ((DIAGNOSTIKADATA)velicina).MaskaStatusu0 = 0xFFFFFFFF;
              ((DIAGNOSTIKADATA)velicina).MaskaStatusu1 = 0xFFFFFFFF;
              ((DIAGNOSTIKADATA)velicina).MaskaAlarm0 = 0;
              ((DIAGNOSTIKADATA)velicina).MaskaAlarm1 = 0;
              ((DIAGNOSTIKADATA)velicina).MaskaVolat0 = 0;
              ((DIAGNOSTIKADATA)velicina).MaskaVolat1 = 0;
              break;
            // All four statistic types are cast to ANALOGTIMESTATDATA, so each must derive from
            // it. They start in MINIMUM mode, and the source address is refreshed before the
            // derived quantity is updated.
            case TYP.ANALOGSTAT:
            case TYP.PRUTOKSTAT:
            case TYP.ANALOGTIMESTAT:
            case TYP.PRUTOKTIMESTAT:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((ANALOGTIMESTATDATA)velicina).HodDenSpotreba = Enums.HodDenSpotreba.MINIMUM;
              ((ANALOGTIMESTATDATA)velicina).AdresaDatVeliciny.Update();
              PrepisDoOdvozeneVeliciny(velicina);
              break;
            // Counter statistics start in HODINOVA mode instead of MINIMUM; otherwise the steps
            // match the analog statistics case.
            case TYP.CITACSTAT:
            case TYP.CITACPREPSTAT:
            case TYP.CITACSTATDOUBLE:
              if (velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj)
                ((VELICINADATA)velicina).Vstup = Vstup;
              else
                ((VELICINADATA)velicina).Vstup = 255;

              ((CITACSTATDATA)velicina).HodDenSpotreba = Enums.HodDenSpotreba.HODINOVA;
              ((CITACSTATDATA)velicina).AdresaDatVeliciny.Update();
              PrepisDoOdvozeneVeliciny(velicina);
              break;
            // The fast archive starts enabled with no samples. Both source addresses are refreshed
            // before PrepisDoOdvozeneVeliciny runs.
            case TYP.RYCHLYARCHIV:
              ((RYCHLYARCHIVDATA)velicina).Bit_Archivovat = true;
              ((RYCHLYARCHIVDATA)velicina).AdresaDatVeliciny.Update();
              ((RYCHLYARCHIVDATA)velicina).AdresaDatBinPodminky.Update();
              ((RYCHLYARCHIVDATA)velicina).PocetVzorkuRychArch = 0;
              PrepisDoOdvozeneVeliciny(velicina);
              break;
            // 21 is the standard FTP control port; the HTTP and CYVAZA clients below both default
            // to 8080.
            case TYP.FTPKLIENT:
              ((FTPKLIENTDATA)velicina).IPPort = 21;
              break;
            case TYP.HTTPKLIENT:
              ((HTTPKLIENTDATA)velicina).IPPort = 8080;
              break;
            case TYP.CYVAZAKLIENT:
              ((CYVAZAKLIENTDATA)velicina).IPPort = 8080;
              break;
            // Both time-server addresses are emptied.
            case TYP.SYNCHRCASU:
              ((SYNCHRCASUDATA)velicina).IPAdresa1 = String.Empty;
              ((SYNCHRCASUDATA)velicina).IPAdresa2 = String.Empty;
              break;
            case TYP.VOLANIMAPA:
              ((VOLANIMAPADATA)velicina).PocetPrvkuMapy = 0;
              break;
            // The command strings are stored exactly as written, and PIN and Heslo are emptied.
            // The modem starts internal, with Bit_VypinatModem set.
            case TYP.MODEM:
              ((MODEMDATA)velicina).AdresaVstBituOvlModemu.Update();
              ((MODEMDATA)velicina).AdresaVystBituOvlModemu.Update();
              ((MODEMDATA)velicina).ModemInicializace = "ATE0V0S0=2E0Q1W0";
              ((MODEMDATA)velicina).ModemVytoceni = "AT+MS=3,,0,0,2400,1200";
              ((MODEMDATA)velicina).ModemZaveseni = "ATH0E0Q1";
              ((MODEMDATA)velicina).ModemPrikazovyRezim = "ATE0V0Q1";
              ((MODEMDATA)velicina).SpecialInicializace = "AT+MS=3R0";
              ((MODEMDATA)velicina).PIN = String.Empty;
              ((MODEMDATA)velicina).Heslo = String.Empty;
              ((MODEMDATA)velicina).Bit_VypinatModem = true;
              ((MODEMDATA)velicina).Bit_InterniModem = true;
              break;

            // Signing uses RIPEMD160 and the mode starts as Vypnute. The first four characters of
            // instE_addresses, all four ZentraleID entries and both archive group names are
            // overwritten. The CRC seed and a packet size of 1000 are set as well.
            case TYP.DSFGKLIENT:
              ((DSFGKLIENTDATA)velicina).Bit_TypPodpisu = Enums.DSFG_TypPodpisu.RIPEMD160;
              ((DSFGKLIENTDATA)velicina).Bit_Rezim = Enums.DSFG_Rezim.Vypnute;
              ((DSFGKLIENTDATA)velicina).Codeword1 = "CODEWORD_1_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).Codeword2 = "CODEWORD_2_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).instE_addresses[0] = 'X';
              ((DSFGKLIENTDATA)velicina).instE_addresses[1] = 'W';
              ((DSFGKLIENTDATA)velicina).instE_addresses[2] = 'Y';
              ((DSFGKLIENTDATA)velicina).instE_addresses[3] = '_';
              ((DSFGKLIENTDATA)velicina).ZentraleID[0] = "ZENTRALE_ID_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).ZentraleID[1] = "ZENTRALE_ID_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).ZentraleID[2] = "ZENTRALE_ID_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).ZentraleID[3] = "ZENTRALE_ID_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).busIdentification = "BUS_ID_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).archGroupNames[0] = "ARCHIVE_GROUP_1_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).archGroupNames[1] = "ARCHIVE_GROUP_2_PLACEHOLDER";
              ((DSFGKLIENTDATA)velicina).CRC_seed = 18193;
              ((DSFGKLIENTDATA)velicina).GPRS_maxPaketSize = 1000;
              break;

            // Each of the four push setups gets startDelay 7200 with no repetition delay or
            // retries; only the first byte of each pushListAllMask differs. The frame counter
            // thresholds span the full 32-bit range, from 0 up to 0xFFFFFFFF.
            case TYP.DLMSSERVER:
              ((DLMSSERVERDATA)velicina).orphanedThreshold = 65535;

              ((DLMSSERVERDATA)velicina).BitControlDLMS= 0;
              ((DLMSSERVERDATA)velicina).nonDLMS_deviation = false;

              ((DLMSSERVERDATA)velicina).IM_assocLockSetup.permission = 183;
              ((DLMSSERVERDATA)velicina).IM_assocLockSetup.scheduled_time = new DATETIMEFabric(1);
              ((DLMSSERVERDATA)velicina).IM_assocLockSetup.preset_duration_s = 0;

              ((DLMSSERVERDATA)velicina).pushSetupData[0].repetitionDelay = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[0].startDelay = 7200;
              ((DLMSSERVERDATA)velicina).pushSetupData[0].numberOfRetries = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[0].pushListAllMask[0] = 64;

              ((DLMSSERVERDATA)velicina).pushSetupData[1].repetitionDelay = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[1].startDelay = 7200;
              ((DLMSSERVERDATA)velicina).pushSetupData[1].numberOfRetries = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[1].pushListAllMask[0] = 0;

              ((DLMSSERVERDATA)velicina).pushSetupData[2].repetitionDelay = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[2].startDelay = 7200;
              ((DLMSSERVERDATA)velicina).pushSetupData[2].numberOfRetries = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[2].pushListAllMask[0] = 68;
              // The third push setup's mask is replaced when the constant-system object of
              // velicina is one of the three KONST ELCOR3 types.
              if (Enums.In(velicina.GetSYSTEMDATAKONST().Typ, Enums.TYP.KONSTLITEELCOR3, Enums.TYP.KONSTMELCOR3, Enums.TYP.KONSTNANOELCOR3))
              {
                ((DLMSSERVERDATA)velicina).pushSetupData[2].pushListAllMask[0] = 72;
              }

              ((DLMSSERVERDATA)velicina).pushSetupData[3].repetitionDelay = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[3].startDelay = 7200;
              ((DLMSSERVERDATA)velicina).pushSetupData[3].numberOfRetries = 0;
              ((DLMSSERVERDATA)velicina).pushSetupData[3].pushListAllMask[0] = 128;

              ((DLMSSERVERDATA)velicina).frameCounterThresholds.high_threshold = 0xFFFFFFFF;
              ((DLMSSERVERDATA)velicina).frameCounterThresholds.low_threshold = 0;

              break;

            // These types, and any type not listed, get no type-specific defaults. The name, ID
            // and numbering steps above still applied to them.
            case TYP.KOMBICIDLOELGAS:
            case TYP.EXT2:
            default:
              break;
          }
        } //konec if velicina.Parent

      // This call sits outside the parent block, so every call that does not throw ends here. That
      // includes system and device objects and objects without a parent.
      DefaultPeriodaMereni(velicina);

      }
    }
  }
}
