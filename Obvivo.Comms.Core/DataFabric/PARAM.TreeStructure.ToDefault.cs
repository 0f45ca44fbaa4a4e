/*
 * Assigns fixed starting values to one parameter object of the tree. The values depend on the
 * object's Typ, on the Typ of its Parent and on the Vstup byte passed in. System and device
 * objects first get their own ToDefault. An object that has a Parent and either of two Attrib
 * flags then has its name fields cleared, may get a new IDVDatabazi from the tree's
 * NejvetsiIDVDatabazi, and goes through the tree's three numbering calls before a large switch on
 * Typ writes the type-specific fields. Analog and binary types use nested switches on the parent
 * Typ and on Vstup as channel tables, and every call ends with DefaultPeriodaMereni.
 */
#nullable disable
namespace Obvivo.Comms.Core.DataFabric;

public partial class PARAM
{
    public partial class TreeStructure
    {
        /// <summary>
        /// Works by changing velicina in place and returns nothing. Vstup has three roles: it is
        /// cast to Enums.ZARIZENIPORT for a ZARIZENIDATA object, it is copied into the object's own
        /// Vstup for most types, and it selects a row in the per-parent channel tables for analog
        /// and binary types. Any field that no branch touches keeps the value it already had, so
        /// the result depends on the object's earlier state as well as on the arguments.
        /// </summary>
        public void ToDefault(PARAM.OBJEKTDATA velicina, byte Vstup)
        {
            // The SYSTEMDATA and ZARIZENIDATA hooks run before the Parent test. An object with no
            // Parent still gets its own ToDefault, if it is one of these kinds, and
            // DefaultPeriodaMereni, but nothing else. The two tests are separate ifs, so an object
            // of both kinds would get both calls, the system one first.
            if (velicina is PARAM.SYSTEMDATA)
                ((PARAM.SYSTEMDATA) velicina).ToDefault();
            // Vstup is handed on as an Enums.ZARIZENIPORT. A C# cast from byte to an enum accepts
            // every byte without throwing, including values that have no named member.
            if (velicina is PARAM.ZARIZENIDATA)
                ((PARAM.ZARIZENIDATA) velicina).ToDefault((Enums.ZARIZENIPORT) Vstup);
            // Everything below needs a Parent. If velicina itself is null, both is-tests above are
            // false and this member access throws NullReferenceException. Because Parent is
            // non-null from here on, every velicina.Parent?.Typ inside this block yields a value
            // rather than null.
            if (velicina.Parent != null)
            {
                // Only objects whose Attrib reports MajiArchivniNeboOkamzitouHodnotu or
                // VelicinyBezHodnoty are renumbered and get type defaults. Any other object goes
                // straight to DefaultPeriodaMereni. The clearing of Nazev and Oznaceni casts to
                // OBJEKTCISLODATA, so an object with either flag that is not of that class throws
                // InvalidCastException here.
                if (velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu || velicina.Attrib.VelicinyBezHodnoty)
                {
                    ((PARAM.OBJEKTCISLODATA) velicina).Nazev = "";
                    ((PARAM.OBJEKTCISLODATA) velicina).Oznaceni = "";
                    // Only a VELICINADATA object gets a fresh IDVDatabazi, one above the tree's
                    // NejvetsiIDVDatabazi. The sum is computed as int and then cast to ushort. A
                    // largest ID of 41 gives 42. A largest ID of 65535 gives 65536, which an
                    // unchecked cast wraps to 0 and a checked context rejects with
                    // OverflowException.
                    if (velicina is PARAM.VELICINADATA)
                        ((PARAM.VELICINADATA) velicina).IDVDatabazi = (ushort) (this.NejvetsiIDVDatabazi + 1);
                    // The three numbering calls run in this fixed order for every object that
                    // passes the Attrib test. ZjistiObsazeniCisel takes no argument and acts on
                    // the tree itself. It runs before the two calls that receive this object.
                    this.ZjistiObsazeniCisel();
                    // OdmazExistujuceCislo receives the object through an OBJEKTCISLODATA cast,
                    // the same cast used for Nazev and Oznaceni above. It runs after
                    // ZjistiObsazeniCisel and before ObsadPrvniVolnePoradoveCislo.
                    this.OdmazExistujuceCislo((PARAM.OBJEKTCISLODATA) velicina);
                    // ObsadPrvniVolnePoradoveCislo takes the object as plain OBJEKTDATA, without a
                    // cast. It is the last numbering step before any type-specific field is
                    // written.
                    this.ObsadPrvniVolnePoradoveCislo(velicina);
                    // Each case casts velicina to the class that its Typ implies. An explicit
                    // reference cast throws InvalidCastException when the object is not of that
                    // class, so the pairing of Typ and class must hold in every case, including
                    // cases that cast the same object to several classes. A Typ with no case here
                    // leaves the type fields unchanged, though the name and numbering steps above
                    // have already run.
                    switch (velicina.Typ)
                    {
                        // The analog input starts from a generic base: Vstup copied in, Digit 1,
                        // Offset 0, range 0 to 65535 (ushort.MaxValue as float), Desetiny 0 and
                        // Bit_Zobrazovat set. Bit_TlakABS becomes true only when the parent Typ is
                        // TLAKELGAS and false otherwise. TypJednotky and Jednotky are not touched
                        // by the base. A parent or Vstup with no table row below therefore keeps
                        // the old unit text next to the generic range.
                        case Enums.TYP.ANALOG:
                            ((PARAM.ANALOGDATA) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                            ((PARAM.ANALOGDATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            // typ is declared inside this switch section, but all sections of a
                            // switch share one scope. The later sections for ANALOGVYSTUP,
                            // BINSTAV, the counters and PRUTOK reassign this same variable before
                            // reading it.
                            Enums.TYP? typ = velicina.Parent?.Typ;
                            // GetValueOrDefault turns a null typ into the enum's zero value. Since
                            // Parent is non-null inside this block, typ always holds a value here.
                            // The HasValue tests in the AI7, AO2 and UPS cases therefore pass
                            // whenever their case is reached.
                            switch (typ.GetValueOrDefault())
                            {
                                // AI7 and AI7A share one table. It is keyed by the object's own
                                // AI7_TypKanalu, which this method reads but never sets, and not
                                // by Vstup.
                                case Enums.TYP.AI7:
                                case Enums.TYP.AI7A:
                                    if (typ.HasValue)
                                    {
                                        // Channel kinds 1 to 7 each set Digit, Offset, the range,
                                        // Desetiny and TypJednotky. Any other AI7_TypKanalu keeps
                                        // the generic base and the old TypJednotky. In every kind,
                                        // including unmatched ones, Jednotky is then looked up
                                        // from TypJednotky through ResourceString.GetJednotky.
                                        // Desetiny is then replaced with
                                        // MinPocetDesetiny((byte)0). The Desetiny written in each
                                        // branch therefore survives only as far as that method's
                                        // result allows.
                                        switch (((PARAM.ANALOGDATA) velicina).AI7_TypKanalu)
                                        {
                                            // Kind 1 gives a 0 to 10 V range with Offset -1. Kind
                                            // 5 uses almost the same Digit but with Offset -6 and
                                            // a range of -5 to 5 V, so the two differ mainly in
                                            // offset and range.
                                            case 1:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 0.0001831082f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -1f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 10f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Kind 2 is the only AI7 kind in mA, with a range of 0
                                            // to 25 and Offset -1.
                                            case 2:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 0.0004119936f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -1f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 25f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                                break;
                                            // Kinds 3 and 4 fall through to one shared branch.
                                            // Both get a °C range of -50 to 100 and Offset -70. A
                                            // change here affects both kinds.
                                            case 3:
                                            case 4:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 0.002899214f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -70f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -50f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                                break;
                                            case 5:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 0.00018310826f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -6f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -5f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 5f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Kind 6 reuses the Offset -6 and lower bound -5 of
                                            // kind 5 but widens the top of the range to 50 V, with
                                            // its own Digit.
                                            case 6:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 0.0010070954f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -6f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -5f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 50f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Kind 7 has the narrowest range, -0.06 to 0.06 V,
                                            // with six decimals and Offset -0.07. These are the
                                            // values that MinPocetDesetiny then works from.
                                            case 7:
                                                ((PARAM.ANALOGDATA) velicina).Digit = 2.136263E-06f;
                                                ((PARAM.ANALOGDATA) velicina).Offset = -0.07f;
                                                ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -0.06f;
                                                ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 0.06f;
                                                ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 6;
                                                ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                        }
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = ((PARAM.ANALOGDATA) velicina).MinPocetDesetiny((byte) 0);
                                        break;
                                    }
                                    // This break is reached only if typ has no value, which cannot
                                    // happen inside the Parent check. In that case the object
                                    // would keep the generic base.
                                    break;
                                // Both pressure sensor types get the same kPa scale, 80 to 520
                                // with Offset 30 and two decimals. Bit_TlakABS was set in the base
                                // only for TLAKELGAS, so DIFTLAKELGAS gets this scale with
                                // Bit_TlakABS false.
                                case Enums.TYP.TLAKELGAS:
                                case Enums.TYP.DIFTLAKELGAS:
                                    ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                    ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                    ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                    ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 80f;
                                    ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 520f;
                                    ((PARAM.ANALOGDATA) velicina).Digit = 0.008239872f;
                                    ((PARAM.ANALOGDATA) velicina).Offset = 30f;
                                    break;
                                // Both temperature sensor types share a °C scale of -25 to 60 with
                                // Offset -35 and two decimals, whatever the Vstup.
                                case Enums.TYP.TEPLOTAELGAS:
                                case Enums.TYP.TEPLOTA_4W:
                                    ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                    ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                    ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                    ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -25f;
                                    ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 60f;
                                    ((PARAM.ANALOGDATA) velicina).Digit = 0.001602197f;
                                    ((PARAM.ANALOGDATA) velicina).Offset = -35f;
                                    break;
                                // On KOMBICIDLOELGAS, Vstup 0 gets the same kPa scale as the
                                // pressure sensors and also forces Bit_TlakABS true. Vstup 1 gets
                                // a °C scale of -25 to 55. Any other Vstup keeps the generic base.
                                case Enums.TYP.KOMBICIDLOELGAS:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = true;
                                    }
                                    // This test is a separate if rather than an else. Vstup was
                                    // copied from the argument at the top of the section, so it
                                    // cannot match both values, and the break makes no difference
                                    // to the result.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 55f;
                                        break;
                                    }
                                    break;
                                // HWELCOR2 and HWDATCOM2 share a four-row table. Row 0 is °C from
                                // -40 to 80 with no decimals, row 1 is 0 to 10 V, and rows 2 and 3
                                // are identical percent channels. Vstup 4 and above keeps the
                                // generic base.
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.03125f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.01f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 10f;
                                    }
                                    // The percent rows set Bit_ArchivOH to true. Nowhere in this
                                    // method is it set to false, so an object that already had the
                                    // flag keeps it on every other row.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // Five parent types share this table. Rows 0 to 6 apply to all
                                // five, while rows 7 and 8 add a second Enums.In test that leaves
                                // out HWMELCOR2. Vstup 9 and above keeps the generic base for
                                // every type in the group.
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                case Enums.TYP.HWNANOELCOR:
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    // Row 0 is the same absolute-pressure kPa scale as on
                                    // KOMBICIDLOELGAS, 80 to 520 with Offset 30, and it raises
                                    // Bit_TlakABS.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = true;
                                    }
                                    // Row 1 is °C from -25 to 60 with Offset -50, matching
                                    // KOMBICIDLOELCGAS row 1 except for the upper bound of 60
                                    // instead of 55.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 60f;
                                    }
                                    // Row 2 is a second °C channel with a wider range of -40 to
                                    // 85, Offset -128 and no decimals.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.125f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 85f;
                                    }
                                    // Row 3 is a 0 to 4.5 V channel with two decimals.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00488f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 4.5f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    // Row 5 is a kPa channel from 5 to 115 with Offset 1. Unlike
                                    // the kPa row of the ELCOR3 group below, which uses the same
                                    // Digit, it does not set Bit_TlakABS.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 5)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0018158236f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 1f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 5f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 115f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    // Row 7 needs the parent to be one of four listed types. With
                                    // a HWMELCOR2 parent, Vstup 7 fails this test and Vstup 8
                                    // fails the next, so both keep the generic 0 to 65535 base.
                                    // With a HWNANOELCOR parent, Vstup 7 becomes a 0 to 10 V
                                    // channel.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 7 && Enums.In<Enums.TYP>(velicina.Parent.Typ, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 10f;
                                    }
                                    // Row 8 has the same parent filter as row 7 and gives a
                                    // percent channel that raises Bit_ArchivOH.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 8 && Enums.In<Enums.TYP>(velicina.Parent.Typ, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // HWOPTIONMELCOR2 rows 0 and 1 match the pressure and temperature
                                // rows of the group above, but both also raise
                                // Bit_VelicinaMetrolog. Row 0 additionally raises Bit_TlakABS.
                                case Enums.TYP.HWOPTIONMELCOR2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_VelicinaMetrolog = true;
                                        ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 60f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_VelicinaMetrolog = true;
                                    }
                                    // The range test admits Vstup 2 and 3 only, and both get the 4
                                    // to 20 mA scale with three decimals. For example, Vstup 4
                                    // fails the upper bound and keeps the generic base.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 2 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // On HWOPTION2, every Vstup from 0 to 3 gets the 4 to 20 mA scale
                                // shared with the HWOPTIONMELCOR2 current rows. Vstup 4 and above
                                // keeps the generic base.
                                case Enums.TYP.HWOPTION2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // DIO8 has a single analog row. Vstup 0 gets a °C range of -40 to
                                // 80 with Offset -277.75 and no decimals. Every other Vstup keeps
                                // the generic base.
                                case Enums.TYP.DIO8:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 80f;
                                        break;
                                    }
                                    break;
                                // HWDATCOMAMR2 row 0 is the same °C row as on DIO8, row 1 is 0 to
                                // 10 V, and rows 2 and 3 are percent channels that raise
                                // Bit_ArchivOH.
                                case Enums.TYP.HWDATCOMAMR2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // HWDATCOMAMR3 shares rows 0 and 3 with HWDATCOMAMR2 but has its
                                // own rows 1 and 2. Row 1 is a 0 to 18 V channel with a different
                                // Digit, and row 2 is a percent channel with Digit 1 and no
                                // decimals.
                                case Enums.TYP.HWDATCOMAMR3:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0005488134f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 18f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 1f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // HWDATCOMK4 has one analog row, Vstup 0, which is a percent
                                // channel that raises Bit_ArchivOH.
                                case Enums.TYP.HWDATCOMK4:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // The five ELCOR3 parent types share rows 0 to 6. Row 7 applies
                                // only to HWLITEELCOR3, through the extra parent test further
                                // down. Vstup 8 and above keeps the generic base.
                                case Enums.TYP.HWNANOELCOR3:
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    // Row 0 of this group is the -40 to 85 °C channel that is row
                                    // 2 of the older five-type group, so the same kind of channel
                                    // sits at a different Vstup.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.125f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 85f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00488f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 4.5f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    // Row 3 is the 5 to 115 kPa channel. Here it also raises
                                    // Bit_TlakABS, which the same scale at row 5 of the older
                                    // group does not do.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0018158236f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 1f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 5f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 115f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    // Row 5 is the 0 to 10 V channel that rows 7 of the older
                                    // group and 1 of HWDATCOMAMR2 also use.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 5)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    // Row 7 gives a -25 to 60 °C channel only when the parent is
                                    // HWLITEELCOR3. On the other four ELCOR3 types, Vstup 7 keeps
                                    // the generic base.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 7)
                                    {
                                        Enums.TYP? typ1 = velicina.Parent?.Typ;
                                        Enums.TYP typ2 = Enums.TYP.HWLITEELCOR3;
                                        // This expression is a spelled-out form of typ1 == typ2 on
                                        // a nullable enum. It is true only when typ1 has a value
                                        // and that value is HWLITEELCOR3.
                                        if ((typ1.GetValueOrDefault() == typ2 ? (typ1.HasValue ? 1 : 0) : 0) != 0)
                                        {
                                            ((PARAM.ANALOGDATA) velicina).Digit = 0.0022888533f;
                                            ((PARAM.ANALOGDATA) velicina).Offset = -50f;
                                            ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                            ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                            ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                            ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -25f;
                                            ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 60f;
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                // AI_ELCOR3 uses the same 4 to 20 mA row as HWOPTION2 for Vstup 0
                                // to 3.
                                case Enums.TYP.AI_ELCOR3:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // EXT1 admits only Vstup 0 and 1 to the mA row. Vstup 2 and above
                                // keeps the generic base.
                                case Enums.TYP.EXT1:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup < (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // EXT2 tests Vstup <= 1, which for a byte admits the same two
                                // values as EXT1's < 2. It uses its own Digit, the one that the
                                // analog outputs below also use.
                                case Enums.TYP.EXT2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup <= (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // On SRM, rows 0 and 2 are identical 0 to 50 V channels. Row 1 is
                                // a percent channel with Digit 1 and no decimals that raises
                                // Bit_ArchivOH. Row 3 is °C from -100 to 96.6 with Offset -100.
                                case Enums.TYP.SRM:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.012210012f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 50f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 1f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.012210012f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 50f;
                                    }
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.003f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = -100f;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = -100f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 96.6f;
                                        break;
                                    }
                                    break;
                            }
                            // Ends the analog input section. Every path through the parent switch
                            // lands here, with or without a matching row.
                            break;
                        // The analog output gets the same generic base as the analog input, except
                        // that Desetiny is not reset. An unmatched output therefore keeps its
                        // earlier decimal count along with the old units.
                        case Enums.TYP.ANALOGVYSTUP:
                            ((PARAM.ANALOGDATA) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            // Reassigns the typ declared in the ANALOG section. Both sections read
                            // the parent Typ the same way.
                            typ = velicina.Parent?.Typ;
                            switch (typ.GetValueOrDefault())
                            {
                                // On an AO2 parent, every Vstup gets the 4 to 20 mA output scale.
                                // The HasValue test passes for the reason given at the ANALOG
                                // switch.
                                case Enums.TYP.AO2:
                                    if (typ.HasValue)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    // On the HWELCOR2 pair, only outputs 4 to 7 get the 4 to 20 mA
                                    // scale. Vstup 0 to 3 keeps the generic base, like 8 and
                                    // above. The same window applies to HWMELCOR2, DIO8 and
                                    // HWDATCOMK4 below.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR:
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    // The three older NANO and PICO parents accept only outputs 4
                                    // and 5. For example, Vstup 6 fails the upper bound that the
                                    // other older groups would accept.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.DIO8:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWDATCOMK4:
                                    if (((PARAM.ANALOGDATA) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR3:
                                case Enums.TYP.AO_ELCOR3:
                                case Enums.TYP.SRM:
                                    // HWNANOELCOR3, AO_ELCOR3 and SRM give the mA scale to outputs
                                    // 0 to 2 inclusive.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup <= (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                    // HWMELCOR3 and HWLITEELCOR3 give the mA scale to outputs 0 to
                                    // 4 inclusive, which is five channels.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup <= (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    // The PICO ELCOR3 parents have a single output row, Vstup 0.
                                    if (((PARAM.ANALOGDATA) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                            }
                            break;
                        // ANALOGINT gets only the generic analog base, including Desetiny 0, and
                        // no parent table. Its units stay as they were.
                        case Enums.TYP.ANALOGINT:
                            ((PARAM.ANALOGDATA) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            break;
                        // These two types only take over Vstup. Every other field is left as the
                        // object already had it.
                        case Enums.TYP.BINARINT:
                        case Enums.TYP.ANALOGINTDOUBLE:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            break;
                        // The binary input copies Vstup and shows itself, then may raise
                        // Bit_Aktivni by parent type and Vstup. Only the UPS row writes false.
                        // Every other unmatched combination keeps whatever Bit_Aktivni the object
                        // already had.
                        case Enums.TYP.BINSTAV:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            typ = velicina.Parent?.Typ;
                            switch (typ.GetValueOrDefault())
                            {
                                case Enums.TYP.UPS:
                                    // On a UPS parent, Vstup 0 raises Bit_Aktivni and Vstup 1
                                    // lowers it. Other inputs keep their earlier value.
                                    if (typ.HasValue)
                                    {
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 0)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 1)
                                        {
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = false;
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    // On the HWELCOR2 pair, only binary input 8 is raised.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 8)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                    // HWMAXELCOR2 raises inputs 4, 5 and 6, while HWMELCOR2 raises
                                    // only input 4. For example, Vstup 5 on a HWMELCOR2 parent
                                    // skips the inner block and fails the test for 4, so
                                    // Bit_Aktivni is left as it was.
                                    if (velicina.Parent?.Typ == Enums.TYP.HWMAXELCOR2)
                                    {
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 5)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 6)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    }
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR:
                                    // The older NANO parent raises only binary input 3.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    // The older PICO parents raise only binary input 4.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWDATCOMAMR2:
                                case Enums.TYP.HWDATCOMAMR3:
                                    // Both AMR parents raise inputs 6, 7 and 8. HWDATCOMAMR3 also
                                    // raises 9, 10 and 11.
                                    if (velicina.Parent?.Typ == Enums.TYP.HWDATCOMAMR3)
                                    {
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 9)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 10)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) velicina).Vstup == (byte) 11)
                                            ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    }
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 6)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 7)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 8)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR3:
                                    // HWNANOELCOR3 raises only binary input 3, the same row as its
                                    // older counterpart.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                    // HWMELCOR3 and HWLITEELCOR3 raise binary inputs 4, 5 and 6.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 4)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 5)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    // The PICO ELCOR3 parents raise binary inputs 2 and 3.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 2)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.SRM:
                                    // SRM raises inputs 2, 3 and 4. The tests are independent ifs
                                    // on a single value, so their order does not matter.
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 4)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 2)
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                // This row is the only one in the binary table that writes
                                // Bit_VFVstup in both directions: true for Vstup 0 and 1, false
                                // for any other input. For example, Vstup 2 on EXT1 clears the
                                // flag even if it was set before.
                                case Enums.TYP.ENCODER_NAMUR3:
                                case Enums.TYP.EXT1:
                                    if (((PARAM.BINARDATA) velicina).Vstup < (byte) 2)
                                    {
                                        ((PARAM.BINARDATA) velicina).Bit_VFVstup = true;
                                        break;
                                    }
                                    ((PARAM.BINARDATA) velicina).Bit_VFVstup = false;
                                    break;
                            }
                            break;
                        // The binary output copies Vstup and shows itself. Only output 2 on a UPS
                        // parent raises Bit_Aktivni, and other outputs keep their earlier value.
                        case Enums.TYP.BINARVYSTUP:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            if (velicina.Parent?.Typ == Enums.TYP.UPS && ((PARAM.BINARDATA) velicina).Vstup == (byte) 2)
                            {
                                ((PARAM.BINARDATA) velicina).Bit_Aktivni = true;
                                break;
                            }
                            break;
                        // These three types always end with Bit_Zobrazovat and Bit_Aktivni both
                        // true, whatever their parent or Vstup.
                        case Enums.TYP.CHYBAZARIZENI:
                        case Enums.TYP.SUMAALARMU:
                        case Enums.TYP.SUMAVOLANI:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADATA) velicina).Bit_Aktivni = true;
                            break;
                        // The window object resets PocetRadkuOken to 0 after taking Vstup.
                        case Enums.TYP.OKNO:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.OKNODATA) velicina).PocetRadkuOken = (byte) 0;
                            break;
                        case Enums.TYP.OKNOTARIF:
                            // The two type tests are independent ifs. Each kind of tariff window
                            // takes Vstup before calling its own ToDefault, so that method sees
                            // the new Vstup. Only the OKNOTARIFDATA branch sets Bit_Zobrazovat.
                            if (velicina is PARAM.OKNOTARIFNOVYDATA)
                            {
                                ((PARAM.OKNOTARIFNOVYDATA) velicina).Vstup = Vstup;
                                ((PARAM.OKNOTARIFNOVYDATA) velicina).ToDefault();
                            }
                            if (velicina is PARAM.OKNOTARIFDATA)
                            {
                                ((PARAM.OKNOTARIFDATA) velicina).Bit_Zobrazovat = true;
                                ((PARAM.OKNOTARIFDATA) velicina).Vstup = Vstup;
                                ((PARAM.OKNOTARIFDATA) velicina).ToDefault();
                                break;
                            }
                            break;
                        // Pulse counters. Without ELCOR3 their rollover value is 1000000000, as
                        // for the other counter types below; on ELCOR3 Pretoceni holds a digit
                        // count instead, 11.
                        case Enums.TYP.CITAC:
                        // Both counter types share one setup. When SystemData is null, the ?.
                        // gives null, null == true is false, and Pretoceni becomes 1000000000, the
                        // same as when the flag is false.
                        case Enums.TYP.CITACDOUBLE:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACDATA) velicina).Pretoceni = SystemData?.Umi_ELCOR3 == true ? 11U : 1000000000U;
                            // Parent is non-null here, so this test passes and the switch always
                            // runs. Parent types without a case leave the encoder fields
                            // unchanged.
                            typ = velicina.Parent?.Typ;
                            if (typ.HasValue)
                            {
                                switch (typ.GetValueOrDefault())
                                {
                                    // Both SCR encoder parents set TypEncoderu to GWF_SCR and
                                    // touch nothing else.
                                    case Enums.TYP.ENCODER_SCR:
                                    case Enums.TYP.ENCODER_SCR3:
                                        ((PARAM.CITACDATA) velicina).TypEncoderu = Enums.TYPENKODERU.GWF_SCR;
                                        break;
                                    // An ENCODER_NAMUR3 parent raises Bit_VFVstup for every Vstup.
                                    case Enums.TYP.ENCODER_NAMUR3:
                                        ((PARAM.CITACDATA) velicina).Bit_VFVstup = true;
                                        break;
                                    // On EXT1, Bit_VFVstup is raised only for counters 0 and 1.
                                    // For higher inputs it is not cleared, unlike the EXT1 binary
                                    // input row.
                                    case Enums.TYP.EXT1:
                                        if (((PARAM.CITACDATA) velicina).Vstup < (byte) 2)
                                        {
                                            ((PARAM.CITACDATA) velicina).Bit_VFVstup = true;
                                            break;
                                        }
                                        break;
                                    // The HF encoder parent sets TypEncoderu to HF_DESKA and the
                                    // counter's MaxPrutok to 3600.
                                    case Enums.TYP.ENCODER_HF:
                                        ((PARAM.CITACDATA) velicina).TypEncoderu = Enums.TYPENKODERU.HF_DESKA;
                                        ((PARAM.CITACDATA) velicina).MaxPrutok = 3600f;
                                        break;
                                    // INDEXER and EXT2 parents set TypEncoderu to INDEXER, raise
                                    // Bit_SmerWiegand and clear Bit_VFVstup.
                                    case Enums.TYP.INDEXER:
                                    case Enums.TYP.EXT2:
                                        ((PARAM.CITACDATA) velicina).TypEncoderu = Enums.TYPENKODERU.INDEXER;
                                        ((PARAM.CITACDATA) velicina).Bit_SmerWiegand = true;
                                        ((PARAM.CITACDATA) velicina).Bit_VFVstup = false;
                                        break;
                                    // The PICO ELCOR3 parents only raise Bit_SmerWiegand and leave
                                    // TypEncoderu as it was.
                                    case Enums.TYP.HWPICOELCOR3:
                                    case Enums.TYP.HWULTRAPICOELCOR3:
                                        ((PARAM.CITACDATA) velicina).Bit_SmerWiegand = true;
                                        break;
                                }
                            }
                            // Both PARAM helpers run for every CITAC and CITACDOUBLE, after all
                            // the counter fields above are written, and each receives true as its
                            // second argument.
                            PARAM.ExistujeParovyCitacSmerPrutok((PARAM.VELICINADATA) velicina, true);
                            PARAM.ExistujeParovyCitacKorCitacPrutok((PARAM.VELICINADATA) velicina, true);
                            typ = velicina.Parent?.Typ;
                            // The test is the spelled-out form of typ == TMR. With a TMR parent,
                            // ExistujeParovyCitacSmerCitac runs and the break skips the
                            // HWLITEELCOR3 test. With any parent other than TMR and HWLITEELCOR3,
                            // this third helper is not called.
                            if (typ.GetValueOrDefault() == Enums.TYP.TMR && typ.HasValue)
                            {
                                PARAM.ExistujeParovyCitacSmerCitac((PARAM.CITACDATA) velicina, true);
                                break;
                            }
                            typ = velicina.Parent?.Typ;
                            // HWLITEELCOR3 is the only other parent that gets the
                            // ExistujeParovyCitacSmerCitac call, with the same true argument as
                            // for TMR.
                            if (typ.GetValueOrDefault() == Enums.TYP.HWLITEELCOR3 && typ.HasValue)
                            {
                                PARAM.ExistujeParovyCitacSmerCitac((PARAM.CITACDATA) velicina, true);
                                break;
                            }
                            break;
                        // The CITACKOR object sets Pretoceni to 1000000000 without the ELCOR3 test
                        // used for CITAC. It then calls Update on its two address fields after the
                        // scaling values are written.
                        case Enums.TYP.CITACKOR:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACKORDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACKORDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACKORDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACKORDATA) velicina).Pretoceni = 1000000000U;
                            ((PARAM.CITACKORDATA) velicina).AdresaDatCitace.Update();
                            ((PARAM.CITACKORDATA) velicina).AdresaDatPrutoku.Update();
                            break;
                        // The same object is cast to four classes here: VELICINADATA,
                        // VELICINADIGITDOUBLEDATA, CITACDIGITYDATA and CITACPRETOCENIDATA. Any
                        // CITACNAHR or CITACNAHRDOUBLE object must be of all of them, or the first
                        // failing cast throws InvalidCastException.
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADIGITDOUBLEDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACDIGITYDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACDIGITYDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) velicina).Pretoceni = 1000000000U;
                            // PrepisDoOdvozeneVeliciny runs after Digit, DigitZakladni,
                            // DigitZobrazeni and Pretoceni are set, with false as its second
                            // argument. The statistics and fast archive sections below also call
                            // it last.
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        // The pulse output uses the counter scaling defaults and sets both
                        // CasSepnuti and CasRozepnuti to 1.
                        case Enums.TYP.IMPULSVYSTUP:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.IMPVYSTUPDATA) velicina).Digit = 1.0;
                            ((PARAM.IMPVYSTUPDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.IMPVYSTUPDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.IMPVYSTUPDATA) velicina).Pretoceni = 1000000000U;
                            ((PARAM.IMPVYSTUPDATA) velicina).CasSepnuti = (byte) 1;
                            ((PARAM.IMPVYSTUPDATA) velicina).CasRozepnuti = (byte) 1;
                            break;
                        // CITACINT gets the counter scaling and Pretoceni but no Bit_Zobrazovat,
                        // so its display flag keeps whatever value it had.
                        case Enums.TYP.CITACINT:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.CITACPRETOCENIDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) velicina).Pretoceni = 1000000000U;
                            break;
                        // Vstup is kept only when the parent's Attrib reports JePodsystem or
                        // JePristroj, and otherwise becomes byte.MaxValue, 255. For example,
                        // passing Vstup 3 with a parent that has neither flag stores 255. The same
                        // rule is repeated in the computed and statistics sections below, and it
                        // reads Parent.Attrib without a null check.
                        case Enums.TYP.CITACPREP:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACPREPDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACPREPDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPREPDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPREPDATA) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.CITACPREPDATA) velicina).AdresaDatCitace.Update();
                            ((PARAM.CITACPREPDATA) velicina).AdresaDatCitacNahr.Update();
                            break;
                        // CITACPREPNAHR refreshes only AdresaDatCitace, while CITACPREP above
                        // refreshes three address fields.
                        case Enums.TYP.CITACPREPNAHR:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACPREPNAHRDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) velicina).AdresaDatCitace.Update();
                            break;
                        // The energy types use the parent-dependent Vstup rule, Digit 1 and a
                        // fixed MJ unit. Jednotky is looked up directly from Enums.UNIT.MJ rather
                        // than from the field just set. Three address fields are then refreshed
                        // with Update.
                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ENERGIEDATA) velicina).Digit = 1.0;
                            ((PARAM.ENERGIEDATA) velicina).TypJednotky = Enums.UNIT.MJ;
                            ((PARAM.ENERGIEDATA) velicina).Jednotky = ResourceString.GetJednotky(Enums.UNIT.MJ);
                            ((PARAM.ENERGIEDATA) velicina).AdresaDatCitace.Update();
                            ((PARAM.ENERGIEDATA) velicina).AdresaDatSpalneTeplo.Update();
                            ((PARAM.ENERGIEDATA) velicina).AdresaDatPrepoctu.Update();
                            break;
                        // Both difference counters get Digit 1 and refresh AdresaDatCitace through
                        // the CITACROZDILDATA cast.
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.CITACPREPROZDIL:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACROZDILDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACROZDILDATA) velicina).AdresaDatCitace.Update();
                            break;
                        // The three tariff counter types call Update on OknoTarif before
                        // AdresaDatCitace, after Digit is set.
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACTARIFDOUBLE:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACTARIFDATA) velicina).Digit = 1.0;
                            ((PARAM.CITACTARIFDATA) velicina).OknoTarif.Update();
                            ((PARAM.CITACTARIFDATA) velicina).AdresaDatCitace.Update();
                            break;
                        // PRUTOK uses float scaling values, 1f, where the counters above use
                        // double 1.0, through the VELICINADIGITYFLOATDATA cast.
                        case Enums.TYP.PRUTOK:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADIGITYFLOATDATA) velicina).Digit = 1f;
                            ((PARAM.VELICINADIGITYFLOATDATA) velicina).DigitZakladni = 1f;
                            ((PARAM.VELICINADIGITYFLOATDATA) velicina).DigitZobrazeni = 1f;
                            typ = velicina.Parent?.Typ;
                            // Parent is non-null here, so the switch runs. Its cases mirror the
                            // counter section, but there is no ENCODER_NAMUR3 row, and TMR sets
                            // Bit_SmerWiegand here instead of triggering a pairing call.
                            if (typ.HasValue)
                            {
                                switch (typ.GetValueOrDefault())
                                {
                                    case Enums.TYP.ENCODER_SCR:
                                    case Enums.TYP.ENCODER_SCR3:
                                        ((PARAM.PRUTOKDATA) velicina).TypEncoderu = Enums.TYPENKODERU.GWF_SCR;
                                        break;
                                    case Enums.TYP.ENCODER_HF:
                                        ((PARAM.PRUTOKDATA) velicina).TypEncoderu = Enums.TYPENKODERU.HF_DESKA;
                                        break;
                                    case Enums.TYP.INDEXER:
                                    case Enums.TYP.EXT2:
                                        ((PARAM.PRUTOKDATA) velicina).TypEncoderu = Enums.TYPENKODERU.INDEXER;
                                        ((PARAM.PRUTOKDATA) velicina).Bit_SmerWiegand = true;
                                        ((PARAM.PRUTOKDATA) velicina).Bit_VFVstup = false;
                                        break;
                                    case Enums.TYP.HWPICOELCOR3:
                                    case Enums.TYP.HWULTRAPICOELCOR3:
                                        ((PARAM.PRUTOKDATA) velicina).Bit_SmerWiegand = true;
                                        break;
                                    case Enums.TYP.EXT1:
                                        // As for counters, only flow inputs 0 and 1 on EXT1 raise
                                        // Bit_VFVstup, and higher inputs leave it unchanged.
                                        if (((PARAM.PRUTOKDATA) velicina).Vstup < (byte) 2)
                                        {
                                            ((PARAM.PRUTOKDATA) velicina).Bit_VFVstup = true;
                                            break;
                                        }
                                        break;
                                    case Enums.TYP.TMR:
                                        ((PARAM.PRUTOKDATA) velicina).Bit_SmerWiegand = true;
                                        break;
                                }
                            }
                            break;
                        // PRUTOKKOR and PRUTOKPREP have identical bodies. Both cast to
                        // PRUTOKPREPDATA and refresh AdresaDatPrepoctu and
                        // AdresaDatPrutoku_CitacePrep.
                        case Enums.TYP.PRUTOKKOR:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.PRUTOKPREPDATA) velicina).Digit = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).DigitZakladni = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).DigitZobrazeni = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.PRUTOKPREPDATA) velicina).AdresaDatPrutoku_CitacePrep.Update();
                            break;
                        case Enums.TYP.PRUTOKPREP:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.PRUTOKPREPDATA) velicina).Digit = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).DigitZakladni = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).DigitZobrazeni = 1f;
                            ((PARAM.PRUTOKPREPDATA) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.PRUTOKPREPDATA) velicina).AdresaDatPrutoku_CitacePrep.Update();
                            break;
                        // KOEFPREP sets Desetiny to 4 and refreshes the two address fields for
                        // every parent.
                        case Enums.TYP.KOEFPREP:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.KOEFPREPDATA) velicina).Desetiny = (byte) 4;
                            ((PARAM.KOEFPREPDATA) velicina).AdresaDatTlaku.Update();
                            ((PARAM.KOEFPREPDATA) velicina).AdresaDatTeploty.Update();
                            // With a PRISTROJMODBUS parent, the section ends early and
                            // NahradniTlak, NahradniTeplota and NahradniKompresibilita keep their
                            // earlier values. Any other parent gets 100, 20 and 1.
                            if (velicina.Parent?.Typ == Enums.TYP.PRISTROJMODBUS)
                                break;
                            ((PARAM.KOEFPREPDATA) velicina).NahradniTlak = 100f;
                            ((PARAM.KOEFPREPDATA) velicina).NahradniTeplota = 20f;
                            ((PARAM.KOEFPREPDATA) velicina).NahradniKompresibilita = 1f;
                            break;
                        // All three KOMPRES types get Desetiny 4. Bit_Zobrazovat is computed from
                        // Typ, so KOMPRES and KOMPRES_Z show themselves and KOMPRES_ZB does not.
                        case Enums.TYP.KOMPRES:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = velicina.Typ != Enums.TYP.KOMPRES_ZB;
                            ((PARAM.KOMPRESDATA) velicina).Desetiny = (byte) 4;
                            ((PARAM.KOMPRESDATA) velicina).AdresaDatPrepoctu.Update();
                            break;
                        // VYHREVNOST applies the parent-dependent Vstup rule, shows itself and
                        // uses two decimals.
                        case Enums.TYP.VYHREVNOST:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VYHREVNOSTDATA) velicina).Desetiny = (byte) 2;
                            break;
                        // HUSTOTA does not assign Vstup at all, so the Vstup argument has no
                        // effect on it and the object keeps its earlier Vstup.
                        case Enums.TYP.HUSTOTA:
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.HUSTOTADATA) velicina).Desetiny = (byte) 2;
                            break;
                        // SETPOINT only applies the parent-dependent Vstup rule and sets
                        // Bit_Zobrazovat.
                        case Enums.TYP.SETPOINT:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            break;
                        // ROVNICE empties MatVyraz, sets PocetOperaci to 0 and raises
                        // Bit_NovyFormat. Vstup is not assigned.
                        case Enums.TYP.ROVNICE:
                            ((PARAM.ROVNICEDATA) velicina).MatVyraz = "";
                            ((PARAM.ROVNICEDATA) velicina).PocetOperaci = (byte) 0;
                            ((PARAM.ROVNICEDATA) velicina).Bit_NovyFormat = true;
                            break;
                        // PocetBytuKodu and PocetKodu are set before Align is called, and
                        // SeznamKodu[0] is written only after it. The write needs SeznamKodu to
                        // hold at least one element once Align has run.
                        case Enums.TYP.KODVSTUPU:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.KODVSTUPUDATA) velicina).PocetBytuKodu = (byte) 5;
                            ((PARAM.KODVSTUPUDATA) velicina).PocetKodu = (byte) 1;
                            ((PARAM.KODVSTUPUDATA) velicina).Align();
                            ((PARAM.KODVSTUPUDATA) velicina).SeznamKodu[0] = (byte) 1;
                            break;
                        // TIMER applies the parent-dependent Vstup rule and writes 128 to
                        // TimerControl. It does not set Bit_Zobrazovat.
                        case Enums.TYP.TIMER:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.TIMERDATA) velicina).TimerControl = (byte) 128;
                            break;
                        // DIAGNOSTIKA sets both status masks to uint.MaxValue, all 32 bits set,
                        // and both alarm and both volat masks to 0. It also raises Bit_Zobrazovat,
                        // Bit_Aktivni and Bit_ArchivObeDiagnostiky.
                        case Enums.TYP.DIAGNOSTIKA:
                            ((PARAM.VELICINADATA) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADATA) velicina).Bit_Aktivni = true;
                            ((PARAM.DIAGNOSTIKADATA) velicina).Bit_ArchivObeDiagnostiky = true;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaStatusu0 = uint.MaxValue;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaStatusu1 = uint.MaxValue;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaAlarm0 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaAlarm1 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaVolat0 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) velicina).MaskaVolat1 = 0U;
                            break;
                        // All four analog and flow statistics types are treated as
                        // ANALOGTIMESTATDATA and start with HodDenSpotreba MINIMUM. The counter
                        // statistics below start with HODINOVA instead.
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.ANALOGTIMESTATDATA) velicina).HodDenSpotreba = Enums.HodDenSpotreba.MINIMUM;
                            ((PARAM.ANALOGTIMESTATDATA) velicina).AdresaDatVeliciny.Update();
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        // The three counter statistics types share one body. AdresaDatVeliciny is
                        // refreshed before PrepisDoOdvozeneVeliciny runs.
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            ((PARAM.VELICINADATA) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.CITACSTATDATA) velicina).HodDenSpotreba = Enums.HodDenSpotreba.HODINOVA;
                            ((PARAM.CITACSTATDATA) velicina).AdresaDatVeliciny.Update();
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        // The fast archive raises Bit_Archivovat, refreshes both address fields,
                        // and resets PocetVzorkuRychArch to 0 before PrepisDoOdvozeneVeliciny.
                        case Enums.TYP.RYCHLYARCHIV:
                            ((PARAM.RYCHLYARCHIVDATA) velicina).Bit_Archivovat = true;
                            ((PARAM.RYCHLYARCHIVDATA) velicina).AdresaDatVeliciny.Update();
                            ((PARAM.RYCHLYARCHIVDATA) velicina).AdresaDatBinPodminky.Update();
                            ((PARAM.RYCHLYARCHIVDATA) velicina).PocetVzorkuRychArch = (byte) 0;
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        // The FTP client starts on port 21, the well-known FTP control port.
                        case Enums.TYP.FTPKLIENT:
                            ((PARAM.FTPKLIENTDATA) velicina).IPPort = (ushort) 21;
                            break;
                        // The HTTP client starts on port 8080. The CYVAZAKLIENT case below uses
                        // the same number.
                        case Enums.TYP.HTTPKLIENT:
                            ((PARAM.HTTPKLIENTDATA) velicina).IPPort = (ushort) 8080;
                            break;
                        case Enums.TYP.CYVAZAKLIENT:
                            ((PARAM.CYVAZAKLIENTDATA) velicina).IPPort = (ushort) 8080;
                            break;
                        // The DSFG client defaults set signature type RIPEMD160, mode Vypnute, two
                        // fixed codewords, four instE_addresses characters, four ZentraleID
                        // strings of sixteen digits, a busIdentification of twelve zeros, two
                        // archive group names, a CRC_seed and a GPRS_maxPaketSize of 1000. The
                        // arrays must hold at least four, four and two elements.
                        case Enums.TYP.DSFGKLIENT:
                            ((PARAM.DSFGKLIENTDATA) velicina).Bit_TypPodpisu = Enums.DSFG_TypPodpisu.RIPEMD160;
                            ((PARAM.DSFGKLIENTDATA) velicina).Bit_Rezim = Enums.DSFG_Rezim.Vypnute;
                            ((PARAM.DSFGKLIENTDATA) velicina).Codeword1 = "1234";
                            ((PARAM.DSFGKLIENTDATA) velicina).Codeword2 = "5678";
                            ((PARAM.DSFGKLIENTDATA) velicina).instE_addresses[0] = 'X';
                            ((PARAM.DSFGKLIENTDATA) velicina).instE_addresses[1] = 'W';
                            ((PARAM.DSFGKLIENTDATA) velicina).instE_addresses[2] = 'Y';
                            ((PARAM.DSFGKLIENTDATA) velicina).instE_addresses[3] = '_';
                            ((PARAM.DSFGKLIENTDATA) velicina).ZentraleID[0] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) velicina).ZentraleID[1] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) velicina).ZentraleID[2] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) velicina).ZentraleID[3] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) velicina).busIdentification = "000000000000";
                            ((PARAM.DSFGKLIENTDATA) velicina).archGroupNames[0] = "AG1";
                            ((PARAM.DSFGKLIENTDATA) velicina).archGroupNames[1] = "AG2";
                            ((PARAM.DSFGKLIENTDATA) velicina).CRC_seed = (ushort) 18193;
                            ((PARAM.DSFGKLIENTDATA) velicina).GPRS_maxPaketSize = (ushort) 1000;
                            break;
                        // The DLMS server gets orphanedThreshold 65535, cleared control bits and
                        // an association lock setup. It then fills four pushSetupData entries,
                        // each with startDelay 7200, no retries and repetitionDelay 0. Only the
                        // first byte of each pushListAllMask is written, with the values 64, 0, 68
                        // and 128.
                        case Enums.TYP.DLMSSERVER:
                            ((PARAM.DLMSSERVERDATA) velicina).orphanedThreshold = (ushort) 65535;
                            ((PARAM.DLMSSERVERDATA) velicina).BitControlDLMS = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).nonDLMS_deviation = false;
                            ((PARAM.DLMSSERVERDATA) velicina).IM_assocLockSetup.permission = (byte) 183;
                            ((PARAM.DLMSSERVERDATA) velicina).IM_assocLockSetup.scheduled_time = new DATETIMEFabric(1U);
                            ((PARAM.DLMSSERVERDATA) velicina).IM_assocLockSetup.preset_duration_s = 0U;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[0].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[0].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[0].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[0].pushListAllMask[0] = (byte) 64;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[1].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[1].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[1].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[1].pushListAllMask[0] = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[2].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[2].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[2].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[2].pushListAllMask[0] = (byte) 68;
                            // For the third push entry, the mask byte 68 is replaced with 72 when
                            // the Typ returned by GetSYSTEMDATAKONST is one of three ELCOR3
                            // constant types. The frame counter thresholds are then set to
                            // uint.MaxValue and 0.
                            if (Enums.In<Enums.TYP>(velicina.GetSYSTEMDATAKONST().Typ, Enums.TYP.KONSTLITEELCOR3, Enums.TYP.KONSTMELCOR3, Enums.TYP.KONSTNANOELCOR3))
                            {
                                ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[2].pushListAllMask[0] = (byte) 72;
                            }
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[3].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[3].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[3].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) velicina).pushSetupData[3].pushListAllMask[0] = (byte) 128;
                            ((PARAM.DLMSSERVERDATA) velicina).frameCounterThresholds.high_threshold = uint.MaxValue;
                            ((PARAM.DLMSSERVERDATA) velicina).frameCounterThresholds.low_threshold = (byte) 0;
                            break;
                        // The time synchronisation client starts with both address strings empty.
                        case Enums.TYP.SYNCHRCASU:
                            ((PARAM.SYNCHRCASUDATA) velicina).IPAdresa1 = "";
                            ((PARAM.SYNCHRCASUDATA) velicina).IPAdresa2 = "";
                            break;
                        // The call map starts with PocetPrvkuMapy 0.
                        case Enums.TYP.VOLANIMAPA:
                            ((PARAM.VOLANIMAPADATA) velicina).PocetPrvkuMapy = (byte) 0;
                            break;
                        // The modem refreshes its two control bit addresses and then loads
                        // Hayes-style AT command strings. ATH hangs up, +++ escapes to command
                        // mode, and AT+CGDCONT defines PDP context 1 as IP with access point name
                        // internet. The C# literal "AT\\Q0" stores a single backslash. PIN and
                        // Heslo are emptied, and Bit_VypinatModem and Bit_InterniModem are raised.
                        case Enums.TYP.MODEM:
                            ((PARAM.MODEMDATA) velicina).AdresaVstBituOvlModemu.Update();
                            ((PARAM.MODEMDATA) velicina).AdresaVystBituOvlModemu.Update();
                            ((PARAM.MODEMDATA) velicina).ModemInicializace = "AT\\Q0";
                            ((PARAM.MODEMDATA) velicina).ModemVytoceni = "ATD*99***1#";
                            ((PARAM.MODEMDATA) velicina).ModemZaveseni = "ATH";
                            ((PARAM.MODEMDATA) velicina).ModemPrikazovyRezim = "+++";
                            ((PARAM.MODEMDATA) velicina).SpecialInicializace = "AT+CGDCONT=1,\"IP\",\"internet\"";
                            ((PARAM.MODEMDATA) velicina).PIN = "";
                            ((PARAM.MODEMDATA) velicina).Heslo = "";
                            ((PARAM.MODEMDATA) velicina).Bit_VypinatModem = true;
                            ((PARAM.MODEMDATA) velicina).Bit_InterniModem = true;
                            break;
                    }
                }
            }
            // DefaultPeriodaMereni runs on every call, whether or not the object had a Parent or
            // passed the Attrib test. It runs after all the type fields above are written.
            this.DefaultPeriodaMereni(velicina);
        }
    }
}
