#nullable disable
namespace Obvivo.Comms.Core.DataFabric;

public partial class PARAM
{
    public partial class TreeStructure
    {
        /// <summary>
        /// Resets one item of the configuration tree to its defaults. System and device data are
        /// always reset. A parented item that carries a value also gets a fresh database ID,
        /// sequence number and type-specific defaults, chosen by item type, parent hardware type
        /// and input number Vstup. The measuring period is reset for every item, whatever branch
        /// was taken.
        /// </summary>
        public void ToDefault(PARAM.OBJEKTDATA velicina, byte Vstup)
        {
            // The type checks run before the parent check, so system data is reset even when the
            // item has no parent.
            if ((object) velicina is PARAM.SYSTEMDATA)
                ((PARAM.SYSTEMDATA) (object) velicina).ToDefault();
            // For device items Vstup is taken as a port number, not as an input index. A byte that
            // has no matching ZARIZENIPORT member is still cast through unchanged.
            if ((object) velicina is PARAM.ZARIZENIDATA)
                ((PARAM.ZARIZENIDATA) (object) velicina).ToDefault((Enums.ZARIZENIPORT) Vstup);
            // An item without a parent skips all of the number and database-ID allocation and the
            // per-type defaults. Only the measuring period below still runs.
            if ((EntityFabric) velicina.Parent != (EntityFabric) null)
            {
                // The casts to OBJEKTCISLODATA inside this block rely on these two attribute flags
                // appearing only on items of that type. Any other type reaching here throws
                // InvalidCastException.
                if (velicina.Attrib.MajiArchivniNeboOkamzitouHodnotu || velicina.Attrib.VelicinyBezHodnoty)
                {
                    ((PARAM.OBJEKTCISLODATA) (object) velicina).Nazev = "";
                    ((PARAM.OBJEKTCISLODATA) (object) velicina).Oznaceni = "";
                    if ((object) velicina is PARAM.VELICINADATA)
                        ((PARAM.VELICINADATA) (object) velicina).IDVDatabazi = (ushort) (this.NejvetsiIDVDatabazi + 1);
                    // The occupancy of numbers must be recomputed first. Otherwise the next two
                    // calls would work from a stale picture of which numbers are free.
                    this.ZjistiObsazeniCisel();
                    // The item's own old number is released before allocation. Without this step
                    // it would count as occupied, and the item could not get back the lowest free
                    // slot.
                    this.OdmazExistujuceCislo((PARAM.OBJEKTCISLODATA) (object) velicina);
                    // Runs last, so the first free number is taken after the occupancy refresh and
                    // after the item's own number was released.
                    this.ObsadPrvniVolnePoradoveCislo(velicina);
                    // Every branch below casts to the concrete data class that matches Typ. An
                    // item whose Typ and runtime class disagree throws here.
                    switch (velicina.Typ)
                    {
                        // Generic analog defaults come first: unit scale, zero offset and the full
                        // 0..65535 range. The parent-specific cases below overwrite them only for
                        // the input numbers they recognise. Any other input keeps these values.
                        case Enums.TYP.ANALOG:
                            ((PARAM.ANALOGDATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) (object) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            // This is the nullable parent type. GetValueOrDefault below maps a
                            // missing type to the enum's default member, so cases that test
                            // HasValue cannot be entered that way.
                            Enums.TYP? typ = velicina.Parent?.Typ;
                            switch (typ.GetValueOrDefault())
                            {
                                // The AI7 defaults depend on the channel type already stored in
                                // AI7_TypKanalu, which this method does not set. A channel type
                                // outside 1..7 keeps the generic defaults, except for the unit
                                // text and decimals refresh that follows the switch.
                                case Enums.TYP.AI7:
                                case Enums.TYP.AI7A:
                                    // Guards against a missing parent type falling into this case
                                    // through the default enum value.
                                    if (typ.HasValue)
                                    {
                                        switch (((PARAM.ANALOGDATA) (object) velicina).AI7_TypKanalu)
                                        {
                                            // Range 0..10 V. The decimals set here are replaced
                                            // after the switch.
                                            case 1:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0001831082f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -1f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 10f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Range 0..25 mA. The decimals set here are replaced
                                            // after the switch.
                                            case 2:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004119936f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -1f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 25f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                                break;
                                            // Channel types 3 and 4 share the same defaults: range
                                            // -50..100 °C.
                                            case 3:
                                            case 4:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.002899214f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -70f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -50f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                                break;
                                            // Range -5..5 V.
                                            case 5:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00018310826f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -6f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -5f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 5f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Range -5..50 V.
                                            case 6:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0010070954f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -6f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -5f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 50f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                            // Range -0.06..0.06 V. Six decimals are set here, but
                                            // the value after the switch is what remains.
                                            case 7:
                                                ((PARAM.ANALOGDATA) (object) velicina).Digit = 2.136263E-06f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Offset = -0.07f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -0.06f;
                                                ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 0.06f;
                                                ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 6;
                                                ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                                break;
                                        }
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = ((PARAM.ANALOGDATA) (object) velicina).MinPocetDesetiny((byte) 0);
                                        // The unit text is refreshed from TypJednotky even when no
                                        // channel case matched. Desetiny is then always recomputed
                                        // by MinPocetDesetiny, so the per-case decimals above do
                                        // not persist.
                                        break;
                                    }
                                    break;
                                // Both the pressure and differential-pressure parents get the same
                                // 80..520 kPa defaults. Only the TLAKELGAS parent was marked
                                // absolute by the generic step above.
                                case Enums.TYP.TLAKELGAS:
                                case Enums.TYP.DIFTLAKELGAS:
                                    ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                    ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                    ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                    ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 80f;
                                    ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 520f;
                                    ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.008239872f;
                                    ((PARAM.ANALOGDATA) (object) velicina).Offset = 30f;
                                    break;
                                // Both temperature parent types share a range of -25..60 °C.
                                case Enums.TYP.TEPLOTAELGAS:
                                case Enums.TYP.TEPLOTA_4W:
                                    ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                    ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                    ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                    ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -25f;
                                    ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 60f;
                                    ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.001602197f;
                                    ((PARAM.ANALOGDATA) (object) velicina).Offset = -35f;
                                    break;
                                // On this parent, input 0 is pressure (80..520 kPa, absolute) and
                                // input 1 is temperature (-25..55 °C). Other inputs keep the
                                // generic defaults.
                                case Enums.TYP.KOMBICIDLOELGAS:
                                    // Vstup was just copied from the parameter, so the parameter
                                    // alone selects the branch.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = true;
                                    }
                                    // The temperature maximum here is 55 °C, while the similar
                                    // temperature inputs of other parents use 60 °C.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 55f;
                                        break;
                                    }
                                    break;
                                // On these parents: input 0 is temperature -40..80 °C, input 1 is
                                // 0..10 V, and inputs 2 and 3 are 0..100 % archived with the
                                // operating-hours flag. Any input above 3 keeps the generic
                                // defaults.
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.03125f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.01f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // These five parents share inputs 0 to 6. Inputs 7 and 8 are
                                // recognised on all of them except HWMELCOR2.
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                case Enums.TYP.HWNANOELCOR:
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    // Input 0 is absolute pressure, 80..520 kPa.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = true;
                                    }
                                    // Input 1 is temperature, -25..60 °C.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 60f;
                                    }
                                    // Input 2 is temperature, -40..85 °C, with no decimals.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.125f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 85f;
                                    }
                                    // Input 3 is voltage, 0..4.5 V.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00488f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 4.5f;
                                    }
                                    // Inputs 4, 6 and 8 (the last where allowed) are 0..100 % and
                                    // set Bit_ArchivOH.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    // Input 5 is pressure, 5..115 kPa, and unlike input 0 it is
                                    // not marked absolute.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 5)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0018158236f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 1f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 5f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 115f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    // This repeats the parent check inside the shared case.
                                    // Without it, HWMELCOR2 would also receive defaults for inputs
                                    // 7 and 8.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 7 && Enums.In<Enums.TYP>(velicina.Parent.Typ, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 8 && Enums.In<Enums.TYP>(velicina.Parent.Typ, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM))
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // Here inputs 0 and 1 are also flagged metrological. Inputs 2 and
                                // 3 are 4..20 mA current inputs.
                                case Enums.TYP.HWOPTIONMELCOR2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.008239872f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 30f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 80f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 520f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_VelicinaMetrolog = true;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0022888533f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -50f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -25f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 60f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_VelicinaMetrolog = true;
                                    }
                                    // This covers exactly inputs 2 and 3, the upper bound being
                                    // exclusive.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 2 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // Inputs 0 to 3 are 4..20 mA. Higher inputs keep the generic
                                // defaults.
                                case Enums.TYP.HWOPTION2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // Only input 0 gets defaults on this parent: temperature -40..80
                                // °C.
                                case Enums.TYP.DIO8:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 80f;
                                        break;
                                    }
                                    break;
                                // Input 0 is temperature, input 1 is 0..10 V, and inputs 2 and 3
                                // are percentages archived with operating hours.
                                case Enums.TYP.HWDATCOMAMR2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // This differs from the AMR2 case. Input 1 is 0..18 V, and input 2
                                // uses a unit digit with no decimals.
                                case Enums.TYP.HWDATCOMAMR3:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.012895f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -277.75f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 80f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0005488134f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 18f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 1f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // Only input 0 is defined here: 0..100 % with operating hours
                                // archived.
                                case Enums.TYP.HWDATCOMK4:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                        break;
                                    }
                                    break;
                                // These five parents share inputs 0 to 6. Input 7 applies only to
                                // the LITE variant.
                                case Enums.TYP.HWNANOELCOR3:
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.125f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -128f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -40f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 85f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00488f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 4.5f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    // Input 3 on these parents is pressure, 5..115 kPa, and this
                                    // one is marked absolute.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0018158236f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 1f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.kPa;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 5f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 115f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 5)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.015616f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 10f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0015259022f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 1;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    // Input 7 matches only when the parent is HWLITEELCOR3. On the
                                    // other four parents in this case it keeps the generic
                                    // defaults.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 7)
                                    {
                                        Enums.TYP? typ1 = velicina.Parent?.Typ;
                                        Enums.TYP typ2 = Enums.TYP.HWLITEELCOR3;
                                        // Nullable equality written out in full: true only when a
                                        // parent type exists and equals HWLITEELCOR3.
                                        if ((typ1.GetValueOrDefault() == typ2 ? (typ1.HasValue ? 1 : 0) : 0) != 0)
                                        {
                                            ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0022888533f;
                                            ((PARAM.ANALOGDATA) (object) velicina).Offset = -50f;
                                            ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                            ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                            ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                            ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -25f;
                                            ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 60f;
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                // Inputs 0 to 3 are 4..20 mA.
                                case Enums.TYP.AI_ELCOR3:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // Only inputs 0 and 1 are 4..20 mA on this parent.
                                case Enums.TYP.EXT1:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.00038147555f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // This covers inputs 0 and 1, the same as EXT1, but with a
                                // different digit.
                                case Enums.TYP.EXT2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup <= (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        break;
                                    }
                                    break;
                                // Inputs 0 and 2 are 0..50 V, input 1 is 0..100 % with a unit
                                // digit, and input 3 is temperature -100..96.6 °C.
                                case Enums.TYP.SRM:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.012210012f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 50f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 1)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 1f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.percent;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Bit_ArchivOH = true;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.012210012f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.V;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 2;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 50f;
                                    }
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.003f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = -100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.C;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 0;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = -100f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 96.6f;
                                        break;
                                    }
                                    break;
                            }
                            break;
                        // Analog outputs start from the same generic defaults as analog inputs.
                        // Only the output ranges listed per parent switch to 4..20 mA.
                        case Enums.TYP.ANALOGVYSTUP:
                            ((PARAM.ANALOGDATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) (object) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            typ = velicina.Parent?.Typ;
                            switch (typ.GetValueOrDefault())
                            {
                                // The HasValue guard keeps a missing parent type out of this case.
                                case Enums.TYP.AO2:
                                    if (typ.HasValue)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    // On these parents the outputs are inputs 4 to 7, upper bound
                                    // exclusive.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR:
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    // These parents have only two outputs, inputs 4 and 5.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 6)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.DIO8:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWDATCOMK4:
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup >= (byte) 4 && ((PARAM.ANALOGDATA) (object) velicina).Vstup < (byte) 8)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR3:
                                case Enums.TYP.AO_ELCOR3:
                                case Enums.TYP.SRM:
                                    // These parents number their outputs from 0. Inputs 0, 1 and 2
                                    // are included.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup <= (byte) 2)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                    // Inputs 0 to 4 inclusive.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup <= (byte) 4)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    // Only output 0 exists here.
                                    if (((PARAM.ANALOGDATA) (object) velicina).Vstup == (byte) 0)
                                    {
                                        ((PARAM.ANALOGDATA) (object) velicina).Digit = 0.0004882887f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 4f;
                                        ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = 20f;
                                        ((PARAM.ANALOGDATA) (object) velicina).Desetiny = (byte) 3;
                                        ((PARAM.ANALOGDATA) (object) velicina).TypJednotky = Enums.UNIT.mA;
                                        ((PARAM.ANALOGDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(((PARAM.ANALOGDATA) (object) velicina).TypJednotky);
                                        break;
                                    }
                                    break;
                            }
                            break;
                        // Internal analog values get only the generic defaults, with no dependence
                        // on the parent.
                        case Enums.TYP.ANALOGINT:
                            ((PARAM.ANALOGDATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.ANALOGDATA) (object) velicina).Digit = 1f;
                            ((PARAM.ANALOGDATA) (object) velicina).Offset = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MinMericiRozsah = 0.0f;
                            ((PARAM.ANALOGDATA) (object) velicina).MaxMericiRozsah = (float) ushort.MaxValue;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ANALOGDATA) (object) velicina).Bit_TlakABS = velicina.Parent?.Typ == Enums.TYP.TLAKELGAS;
                            break;
                        // Only the input number is set. Every other property keeps its prior
                        // value.
                        case Enums.TYP.BINARINT:
                        case Enums.TYP.ANALOGINTDOUBLE:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            break;
                        // Binary states: Bit_Aktivni is set only for the input numbers listed per
                        // parent. For other inputs it keeps whatever value it had, except on UPS
                        // input 1, which is cleared explicitly.
                        case Enums.TYP.BINSTAV:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            typ = velicina.Parent?.Typ;
                            switch (typ.GetValueOrDefault())
                            {
                                case Enums.TYP.UPS:
                                    // The HasValue guard keeps a missing parent type out of the
                                    // UPS case.
                                    if (typ.HasValue)
                                    {
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 0)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 1)
                                        {
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = false;
                                            break;
                                        }
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWELCOR2:
                                case Enums.TYP.HWDATCOM2:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 8)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR2:
                                case Enums.TYP.HWMAXELCOR2:
                                    // This case is shared, but inputs 5 and 6 become active only
                                    // on the MAX variant. Input 4 is active on both.
                                    if (velicina.Parent?.Typ == Enums.TYP.HWMAXELCOR2)
                                    {
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 5)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 6)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    }
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR:
                                case Enums.TYP.HWPICODATCOM:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 4)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWDATCOMAMR2:
                                case Enums.TYP.HWDATCOMAMR3:
                                    // Inputs 9 to 11 become active only on AMR3. Inputs 6 to 8 are
                                    // active on both AMR variants.
                                    if (velicina.Parent?.Typ == Enums.TYP.HWDATCOMAMR3)
                                    {
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 9)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 10)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 11)
                                            ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    }
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 6)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 7)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 8)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWNANOELCOR3:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWMELCOR3:
                                case Enums.TYP.HWLITEELCOR3:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 4)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 5)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 6)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.HWPICOELCOR3:
                                case Enums.TYP.HWULTRAPICOELCOR3:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 2)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                case Enums.TYP.SRM:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 4)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 2)
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 3)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                        break;
                                    }
                                    break;
                                // Both branches assign Bit_VFVstup. Inputs 0 and 1 get true and
                                // every other input gets false, so the result never depends on the
                                // previous value.
                                case Enums.TYP.ENCODER_NAMUR3:
                                case Enums.TYP.EXT1:
                                    if (((PARAM.BINARDATA) (object) velicina).Vstup < (byte) 2)
                                    {
                                        ((PARAM.BINARDATA) (object) velicina).Bit_VFVstup = true;
                                        break;
                                    }
                                    ((PARAM.BINARDATA) (object) velicina).Bit_VFVstup = false;
                                    break;
                            }
                            break;
                        case Enums.TYP.BINARVYSTUP:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            // Only UPS input 2 becomes active. Every other output keeps its prior
                            // Bit_Aktivni.
                            if (velicina.Parent?.Typ == Enums.TYP.UPS && ((PARAM.BINARDATA) (object) velicina).Vstup == (byte) 2)
                            {
                                ((PARAM.BINARDATA) (object) velicina).Bit_Aktivni = true;
                                break;
                            }
                            break;
                        // Summary and error items are always shown and active.
                        case Enums.TYP.CHYBAZARIZENI:
                        case Enums.TYP.SUMAALARMU:
                        case Enums.TYP.SUMAVOLANI:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Aktivni = true;
                            break;
                        case Enums.TYP.OKNO:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.OKNODATA) (object) velicina).PocetRadkuOken = (byte) 0;
                            break;
                        case Enums.TYP.OKNOTARIF:
                            // The two type checks are independent. An object that passes both is
                            // set up by both blocks, in this order.
                            if ((object) velicina is PARAM.OKNOTARIFNOVYDATA)
                            {
                                ((PARAM.OKNOTARIFNOVYDATA) (object) velicina).Vstup = Vstup;
                                ((PARAM.OKNOTARIFNOVYDATA) (object) velicina).ToDefault();
                            }
                            if ((object) velicina is PARAM.OKNOTARIFDATA)
                            {
                                ((PARAM.OKNOTARIFDATA) (object) velicina).Bit_Zobrazovat = true;
                                ((PARAM.OKNOTARIFDATA) (object) velicina).Vstup = Vstup;
                                ((PARAM.OKNOTARIFDATA) (object) velicina).ToDefault();
                                break;
                            }
                            break;
                        // Pulse counters. Without ELCOR3 their rollover value is 1000000000, as
                        // for the other counter types below; on ELCOR3 Pretoceni holds a digit
                        // count instead, 11.
                        case Enums.TYP.CITAC:
                        case Enums.TYP.CITACDOUBLE:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACDATA) (object) velicina).Pretoceni = SystemData?.Umi_ELCOR3 == true ? 11U : 1000000000U;
                            typ = velicina.Parent?.Typ;
                            // Without a parent type, no encoder-specific setting is applied, but
                            // the pairing calls below still run.
                            if (typ.HasValue)
                            {
                                switch (typ.GetValueOrDefault())
                                {
                                    case Enums.TYP.ENCODER_SCR:
                                    case Enums.TYP.ENCODER_SCR3:
                                        ((PARAM.CITACDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.GWF_SCR;
                                        break;
                                    // On this parent every input is a VF input. On EXT1 only
                                    // inputs 0 and 1 are.
                                    case Enums.TYP.ENCODER_NAMUR3:
                                        ((PARAM.CITACDATA) (object) velicina).Bit_VFVstup = true;
                                        break;
                                    case Enums.TYP.EXT1:
                                        if (((PARAM.CITACDATA) (object) velicina).Vstup < (byte) 2)
                                        {
                                            ((PARAM.CITACDATA) (object) velicina).Bit_VFVstup = true;
                                            break;
                                        }
                                        break;
                                    case Enums.TYP.ENCODER_HF:
                                        ((PARAM.CITACDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.HF_DESKA;
                                        ((PARAM.CITACDATA) (object) velicina).MaxPrutok = 3600f;
                                        break;
                                    // Indexer-type parents clear VF mode and set the Wiegand
                                    // direction bit together.
                                    case Enums.TYP.INDEXER:
                                    case Enums.TYP.EXT2:
                                        ((PARAM.CITACDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.INDEXER;
                                        ((PARAM.CITACDATA) (object) velicina).Bit_SmerWiegand = true;
                                        ((PARAM.CITACDATA) (object) velicina).Bit_VFVstup = false;
                                        break;
                                    case Enums.TYP.HWPICOELCOR3:
                                    case Enums.TYP.HWULTRAPICOELCOR3:
                                        ((PARAM.CITACDATA) (object) velicina).Bit_SmerWiegand = true;
                                        break;
                                }
                            }
                            // These run after the encoder settings so that paired direction and
                            // flow items match the reset counter. The true argument is passed on
                            // every reset.
                            PARAM.ExistujeParovyCitacSmerPrutok((PARAM.VELICINADATA) (object) velicina, true);
                            PARAM.ExistujeParovyCitacKorCitacPrutok((PARAM.VELICINADATA) (object) velicina, true);
                            typ = velicina.Parent?.Typ;
                            // Only TMR and HWLITEELCOR3 parents also pair a direction counter. The
                            // break skips the second check once the first one matches.
                            if (typ.GetValueOrDefault() == Enums.TYP.TMR && typ.HasValue)
                            {
                                PARAM.ExistujeParovyCitacSmerCitac((PARAM.CITACDATA) (object) velicina, true);
                                break;
                            }
                            typ = velicina.Parent?.Typ;
                            if (typ.GetValueOrDefault() == Enums.TYP.HWLITEELCOR3 && typ.HasValue)
                            {
                                PARAM.ExistujeParovyCitacSmerCitac((PARAM.CITACDATA) (object) velicina, true);
                                break;
                            }
                            break;
                        case Enums.TYP.CITACKOR:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACKORDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACKORDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACKORDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACKORDATA) (object) velicina).Pretoceni = 1000000000U;
                            ((PARAM.CITACKORDATA) (object) velicina).AdresaDatCitace.Update();
                            ((PARAM.CITACKORDATA) (object) velicina).AdresaDatPrutoku.Update();
                            break;
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADIGITDOUBLEDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACDIGITYDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACDIGITYDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) (object) velicina).Pretoceni = 1000000000U;
                            // Runs after the digits and rollover are set, so the derived item
                            // receives the reset values.
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        case Enums.TYP.IMPULSVYSTUP:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).Pretoceni = 1000000000U;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).CasSepnuti = (byte) 1;
                            ((PARAM.IMPVYSTUPDATA) (object) velicina).CasRozepnuti = (byte) 1;
                            break;
                        case Enums.TYP.CITACINT:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.CITACPRETOCENIDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPRETOCENIDATA) (object) velicina).Pretoceni = 1000000000U;
                            break;
                        case Enums.TYP.CITACPREP:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACPREPDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACPREPDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPREPDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPREPDATA) (object) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.CITACPREPDATA) (object) velicina).AdresaDatCitace.Update();
                            ((PARAM.CITACPREPDATA) (object) velicina).AdresaDatCitacNahr.Update();
                            break;
                        case Enums.TYP.CITACPREPNAHR:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACPREPNAHRDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) (object) velicina).DigitZakladni = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) (object) velicina).DigitZobrazeni = 1.0;
                            ((PARAM.CITACPREPNAHRDATA) (object) velicina).AdresaDatCitace.Update();
                            break;
                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.ENERGIEDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.ENERGIEDATA) (object) velicina).TypJednotky = Enums.UNIT.MJ;
                            ((PARAM.ENERGIEDATA) (object) velicina).Jednotky = ResourceString.GetJednotky(Enums.UNIT.MJ);
                            ((PARAM.ENERGIEDATA) (object) velicina).AdresaDatCitace.Update();
                            ((PARAM.ENERGIEDATA) (object) velicina).AdresaDatSpalneTeplo.Update();
                            ((PARAM.ENERGIEDATA) (object) velicina).AdresaDatPrepoctu.Update();
                            break;
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.CITACPREPROZDIL:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACROZDILDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACROZDILDATA) (object) velicina).AdresaDatCitace.Update();
                            break;
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACTARIFDOUBLE:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.CITACTARIFDATA) (object) velicina).Digit = 1.0;
                            ((PARAM.CITACTARIFDATA) (object) velicina).OknoTarif.Update();
                            ((PARAM.CITACTARIFDATA) (object) velicina).AdresaDatCitace.Update();
                            break;
                        case Enums.TYP.PRUTOK:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADIGITYFLOATDATA) (object) velicina).Digit = 1f;
                            ((PARAM.VELICINADIGITYFLOATDATA) (object) velicina).DigitZakladni = 1f;
                            ((PARAM.VELICINADIGITYFLOATDATA) (object) velicina).DigitZobrazeni = 1f;
                            typ = velicina.Parent?.Typ;
                            if (typ.HasValue)
                            {
                                switch (typ.GetValueOrDefault())
                                {
                                    case Enums.TYP.ENCODER_SCR:
                                    case Enums.TYP.ENCODER_SCR3:
                                        ((PARAM.PRUTOKDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.GWF_SCR;
                                        break;
                                    // Unlike the counter case, ENCODER_HF sets no maximum flow for
                                    // flow items.
                                    case Enums.TYP.ENCODER_HF:
                                        ((PARAM.PRUTOKDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.HF_DESKA;
                                        break;
                                    case Enums.TYP.INDEXER:
                                    case Enums.TYP.EXT2:
                                        ((PARAM.PRUTOKDATA) (object) velicina).TypEncoderu = Enums.TYPENKODERU.INDEXER;
                                        ((PARAM.PRUTOKDATA) (object) velicina).Bit_SmerWiegand = true;
                                        ((PARAM.PRUTOKDATA) (object) velicina).Bit_VFVstup = false;
                                        break;
                                    case Enums.TYP.HWPICOELCOR3:
                                    case Enums.TYP.HWULTRAPICOELCOR3:
                                        ((PARAM.PRUTOKDATA) (object) velicina).Bit_SmerWiegand = true;
                                        break;
                                    case Enums.TYP.EXT1:
                                        if (((PARAM.PRUTOKDATA) (object) velicina).Vstup < (byte) 2)
                                        {
                                            ((PARAM.PRUTOKDATA) (object) velicina).Bit_VFVstup = true;
                                            break;
                                        }
                                        break;
                                    case Enums.TYP.TMR:
                                        ((PARAM.PRUTOKDATA) (object) velicina).Bit_SmerWiegand = true;
                                        break;
                                }
                            }
                            break;
                        case Enums.TYP.PRUTOKKOR:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).Digit = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).DigitZakladni = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).DigitZobrazeni = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).AdresaDatPrutoku_CitacePrep.Update();
                            break;
                        case Enums.TYP.PRUTOKPREP:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).Digit = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).DigitZakladni = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).DigitZobrazeni = 1f;
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).AdresaDatPrepoctu.Update();
                            ((PARAM.PRUTOKPREPDATA) (object) velicina).AdresaDatPrutoku_CitacePrep.Update();
                            break;
                        case Enums.TYP.KOEFPREP:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.KOEFPREPDATA) (object) velicina).Desetiny = (byte) 4;
                            ((PARAM.KOEFPREPDATA) (object) velicina).AdresaDatTlaku.Update();
                            ((PARAM.KOEFPREPDATA) (object) velicina).AdresaDatTeploty.Update();
                            // Modbus instrument parents skip the substitute pressure, temperature
                            // and compressibility defaults and keep their current values.
                            if (velicina.Parent?.Typ == Enums.TYP.PRISTROJMODBUS)
                                break;
                            ((PARAM.KOEFPREPDATA) (object) velicina).NahradniTlak = 100f;
                            ((PARAM.KOEFPREPDATA) (object) velicina).NahradniTeplota = 20f;
                            ((PARAM.KOEFPREPDATA) (object) velicina).NahradniKompresibilita = 1f;
                            break;
                        case Enums.TYP.KOMPRES:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = velicina.Typ != Enums.TYP.KOMPRES_ZB;
                            ((PARAM.KOMPRESDATA) (object) velicina).Desetiny = (byte) 4;
                            ((PARAM.KOMPRESDATA) (object) velicina).AdresaDatPrepoctu.Update();
                            break;
                        case Enums.TYP.VYHREVNOST:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VYHREVNOSTDATA) (object) velicina).Desetiny = (byte) 2;
                            break;
                        // The input number is not touched for density items.
                        case Enums.TYP.HUSTOTA:
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.HUSTOTADATA) (object) velicina).Desetiny = (byte) 2;
                            break;
                        case Enums.TYP.SETPOINT:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            break;
                        case Enums.TYP.ROVNICE:
                            ((PARAM.ROVNICEDATA) (object) velicina).MatVyraz = "";
                            ((PARAM.ROVNICEDATA) (object) velicina).PocetOperaci = (byte) 0;
                            ((PARAM.ROVNICEDATA) (object) velicina).Bit_NovyFormat = true;
                            break;
                        case Enums.TYP.KODVSTUPU:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.KODVSTUPUDATA) (object) velicina).PocetBytuKodu = (byte) 5;
                            ((PARAM.KODVSTUPUDATA) (object) velicina).PocetKodu = (byte) 1;
                            ((PARAM.KODVSTUPUDATA) (object) velicina).Align();
                            ((PARAM.KODVSTUPUDATA) (object) velicina).SeznamKodu[0] = (byte) 1;
                            break;
                        case Enums.TYP.TIMER:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.TIMERDATA) (object) velicina).TimerControl = (byte) 128;
                            break;
                        case Enums.TYP.DIAGNOSTIKA:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = Vstup;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Zobrazovat = true;
                            ((PARAM.VELICINADATA) (object) velicina).Bit_Aktivni = true;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).Bit_ArchivObeDiagnostiky = true;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaStatusu0 = uint.MaxValue;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaStatusu1 = uint.MaxValue;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaAlarm0 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaAlarm1 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaVolat0 = 0U;
                            ((PARAM.DIAGNOSTIKADATA) (object) velicina).MaskaVolat1 = 0U;
                            break;
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.ANALOGTIMESTATDATA) (object) velicina).HodDenSpotreba = Enums.HodDenSpotreba.MINIMUM;
                            ((PARAM.ANALOGTIMESTATDATA) (object) velicina).AdresaDatVeliciny.Update();
                            // Runs after the consumption mode and data address are set, so the
                            // derived item receives them.
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            ((PARAM.VELICINADATA) (object) velicina).Vstup = velicina.Parent.Attrib.JePodsystem || velicina.Parent.Attrib.JePristroj ? Vstup : byte.MaxValue;
                            ((PARAM.CITACSTATDATA) (object) velicina).HodDenSpotreba = Enums.HodDenSpotreba.HODINOVA;
                            ((PARAM.CITACSTATDATA) (object) velicina).AdresaDatVeliciny.Update();
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        case Enums.TYP.RYCHLYARCHIV:
                            ((PARAM.RYCHLYARCHIVDATA) (object) velicina).Bit_Archivovat = true;
                            ((PARAM.RYCHLYARCHIVDATA) (object) velicina).AdresaDatVeliciny.Update();
                            ((PARAM.RYCHLYARCHIVDATA) (object) velicina).AdresaDatBinPodminky.Update();
                            ((PARAM.RYCHLYARCHIVDATA) (object) velicina).PocetVzorkuRychArch = (byte) 0;
                            this.PrepisDoOdvozeneVeliciny(velicina, false);
                            break;
                        case Enums.TYP.FTPKLIENT:
                            ((PARAM.FTPKLIENTDATA) (object) velicina).IPPort = (ushort) 21;
                            break;
                        case Enums.TYP.HTTPKLIENT:
                            ((PARAM.HTTPKLIENTDATA) (object) velicina).IPPort = (ushort) 8080;
                            break;
                        case Enums.TYP.CYVAZAKLIENT:
                            ((PARAM.CYVAZAKLIENTDATA) (object) velicina).IPPort = (ushort) 8080;
                            break;
                        case Enums.TYP.DSFGKLIENT:
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).Bit_TypPodpisu = Enums.DSFG_TypPodpisu.RIPEMD160;
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).Bit_Rezim = Enums.DSFG_Rezim.Vypnute;
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).Codeword1 = "1234";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).Codeword2 = "5678";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).instE_addresses[0] = 'X';
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).instE_addresses[1] = 'W';
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).instE_addresses[2] = 'Y';
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).instE_addresses[3] = '_';
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).ZentraleID[0] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).ZentraleID[1] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).ZentraleID[2] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).ZentraleID[3] = "1111111111111111";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).busIdentification = "000000000000";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).archGroupNames[0] = "AG1";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).archGroupNames[1] = "AG2";
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).CRC_seed = (ushort) 18193;
                            ((PARAM.DSFGKLIENTDATA) (object) velicina).GPRS_maxPaketSize = (ushort) 1000;
                            break;
                        case Enums.TYP.DLMSSERVER:
                            ((PARAM.DLMSSERVERDATA) (object) velicina).orphanedThreshold = (ushort) 65535;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).BitControlDLMS = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).nonDLMS_deviation = false;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).IM_assocLockSetup.permission = (byte) 183;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).IM_assocLockSetup.scheduled_time = new DATETIMEFabric(1U);
                            ((PARAM.DLMSSERVERDATA) (object) velicina).IM_assocLockSetup.preset_duration_s = 0U;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[0].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[0].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[0].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[0].pushListAllMask[0] = (byte) 64;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[1].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[1].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[1].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[1].pushListAllMask[0] = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[2].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[2].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[2].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[2].pushListAllMask[0] = (byte) 68;
                            // The third push mask depends on the constant type of the system that
                            // owns this item, not on the immediate parent. It overrides the value
                            // just set above.
                            if (Enums.In<Enums.TYP>(velicina.GetSYSTEMDATAKONST().Typ, Enums.TYP.KONSTLITEELCOR3, Enums.TYP.KONSTMELCOR3, Enums.TYP.KONSTNANOELCOR3))
                            {
                                ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[2].pushListAllMask[0] = (byte) 72;
                            }
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[3].repetitionDelay = 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[3].startDelay = 7200;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[3].numberOfRetries = (byte) 0;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).pushSetupData[3].pushListAllMask[0] = (byte) 128;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).frameCounterThresholds.high_threshold = uint.MaxValue;
                            ((PARAM.DLMSSERVERDATA) (object) velicina).frameCounterThresholds.low_threshold = (byte) 0;
                            break;
                        case Enums.TYP.SYNCHRCASU:
                            ((PARAM.SYNCHRCASUDATA) (object) velicina).IPAdresa1 = "";
                            ((PARAM.SYNCHRCASUDATA) (object) velicina).IPAdresa2 = "";
                            break;
                        case Enums.TYP.VOLANIMAPA:
                            ((PARAM.VOLANIMAPADATA) (object) velicina).PocetPrvkuMapy = (byte) 0;
                            break;
                        case Enums.TYP.MODEM:
                            ((PARAM.MODEMDATA) (object) velicina).AdresaVstBituOvlModemu.Update();
                            ((PARAM.MODEMDATA) (object) velicina).AdresaVystBituOvlModemu.Update();
                            ((PARAM.MODEMDATA) (object) velicina).ModemInicializace = "AT\\Q0";
                            ((PARAM.MODEMDATA) (object) velicina).ModemVytoceni = "ATD*99***1#";
                            ((PARAM.MODEMDATA) (object) velicina).ModemZaveseni = "ATH";
                            ((PARAM.MODEMDATA) (object) velicina).ModemPrikazovyRezim = "+++";
                            ((PARAM.MODEMDATA) (object) velicina).SpecialInicializace = "AT+CGDCONT=1,\"IP\",\"internet\"";
                            ((PARAM.MODEMDATA) (object) velicina).PIN = "";
                            ((PARAM.MODEMDATA) (object) velicina).Heslo = "";
                            ((PARAM.MODEMDATA) (object) velicina).Bit_VypinatModem = true;
                            ((PARAM.MODEMDATA) (object) velicina).Bit_InterniModem = true;
                            break;
                    }
                }
            }
            // This runs for every item, including one without a parent and one whose type matched
            // no case.
            this.DefaultPeriodaMereni(velicina);
        }
    }
}
