/*
 * Rebuilds the quantities under one device node of the parameter tree: their scaling (Digit,
 * Offset), units, measuring ranges, default names and decimals. The source depends on the device
 * type and can be a parameter block, an EEPROM or flash image of an attached sensor, encoder
 * parameters, or the matching quantities of a connected instrument's tree. RebuildModulyZarizeni
 * switches on the device type and, inside each case, walks the node's quantities and rewrites them
 * in place. NastavDesetiny decides in most paths whether decimals are written, and
 * PrepisDoOdvozeneVeliciny passes each rewritten quantity on unless NePrepisovatDoOdvozeneVeliciny
 * is set. For sensor modules and analog sensor images, a checksum and serial number are compared
 * with the values held for the device. Outside factory initialization, a mismatch adds a
 * transmitter-changed warning to ListWarning and the new values are not applied.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using KeyManager;
using Encryption = Obvivo.Comms.Core.Models.Encryption;
using static Obvivo.Comms.Core.Constants;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Works on one device, zarizeni, whose OwnerTreeNodeStructure holds the quantities
            /// that are changed. zarizeniPristroje is read only to restore stored SUM and serial
            /// numbers, for a basic quantity while the instrument's metrology switch is off; when
            /// it is null, the values already on zarizeni stay. treeStructurePristroje supplies the
            /// ConstParam capability flags and is dereferenced by every case that reads them. The
            /// three flags control whether decimals are written, whether the transmitter-change
            /// checks are skipped, and whether results are pushed on to derived quantities. The
            /// method returns nothing; all results are written into the objects.
            /// </summary>
            public void RebuildModulyZarizeni(ZARIZENIDATA zarizeni, ZARIZENIDATA zarizeniPristroje, TreeStructure treeStructurePristroje, bool NastavDesetiny, bool VyrobniInicializace, bool NePrepisovatDoOdvozeneVeliciny)
            {
                // Holds the checksum of the latest sensor image. The module and HW cases recompute
                // it and compare it with the SUM stored on the device to detect a changed
                // transmitter. Because it is declared once for the whole call, a value computed
                // for one quantity in the HW loop is still present on later iterations that do not
                // recompute it.
                ushort SUM = 0;
                // Makes the combined pressure-temperature image in the HW case checked only once
                // per call. The check runs on the first analog quantity with Vstup 0 or 1, not
                // once for each of them, and later quantities skip it once this flag is true.
                bool objKC03 = false;
                // The device's own node in the parameter tree. Every case reads the quantities
                // from it, and the instrument-copy case also reaches the instrument's tree through
                // its ChildTreeStructure.
                TreeNodeStructure treeNodeZarizeni = zarizeni.OwnerTreeNodeStructure;
                // Assigned only in the HW case, where the device is viewed as HWMELCOR2DATA so its
                // sensor images and stored serial numbers can be read and written.
                HWMELCOR2DATA Phw;
                // Each case handles one family of device types and ends with break, so exactly one
                // family's rules apply. Within a case, quantities are processed in the order the
                // tree lists them. A device type with no case here leaves its quantities
                // unchanged.
                switch (zarizeni.Typ)
                {
                    // Rebuilds from the DATCOM parameter block. Each analog, counter, flow and
                    // binary quantity is set from the channel selected by its Vstup, and only when
                    // that channel's enable bit in PIC is set. PIC[0] to PIC[2] gate the two
                    // pressure channels and the temperature channel. PIC[5] and PIC[6] gate the
                    // two impulse inputs, with mask 1 for a counter and mask 4 for a flow. PIC[8]
                    // and PIC[11] carry per-input masks for the binary inputs.
                    case TYP.DATCOM:
                        {
                            // Records a fixed warning against this device before any quantity is
                            // touched. The text comes from Z.S and is not formatted with device
                            // data. The uELCOR, DRESSERMC2, SIP01 and DIFTLAKELGAS cases add the
                            // same key, and ELCOR94 adds a different one.
                            ListWarning.Add(Z.S(2040581578), zarizeni);
                            DATCOMPARAM paramDatcom = null;
                            DATCOMPARAMKONST paramDatcomKonst = null;
                            // Visits every quantity of the device node, including ones whose type
                            // or Vstup matches no branch. Those keep their values but still reach
                            // PrepisDoOdvozeneVeliciny at the bottom of the loop.
                            foreach (OBJEKTCISLODATA objekt in treeNodeZarizeni.ListOfVeliciny())
                            {
                                // Dispatch is on the quantity type first and the input number
                                // second, so the same Vstup stands for a different channel in an
                                // analog, a counter and a flow quantity.
                                switch (objekt.Typ)
                                {
                                    case TYP.ANALOG:
                                        // Vstup 0 to 2 map to configurable channels and 3 and 4 to
                                        // channels with fixed scaling. Any other Vstup leaves the
                                        // analog quantity as it was.
                                        switch (((ANALOGDATA)objekt).Vstup)
                                        {
                                            // First pressure channel. The name is replaced only
                                            // while NazevJeDefault reports it has not been
                                            // changed. Units, unit type, digit and offset are
                                            // always overwritten from the block once the channel
                                            // is enabled.
                                            case 0:
                                                {
                                                    // Analogová veličina - Pro Tlak
                                                    if ((paramDatcom.PIC[0] & 1) == 0)
                                                    {
                                                        // A cleared enable bit leaves this quantity
                                                        // untouched. This break leaves only the Vstup
                                                        // switch; the outer break follows, and the quantity
                                                        // is still propagated further down.
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        objekt.Nazev = paramDatcom.Tlak1Nazev;
                                                    }
                                                    ((ANALOGDATA)objekt).Jednotky = paramDatcom.Tlak1Jednotka;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);
                                                    ((ANALOGDATA)objekt).Digit = (float)(paramDatcom.Tlak1Digit / 16d);
                                                    ((ANALOGDATA)objekt).Offset = paramDatcom.Tlak1Offset;

                                                    // The Digit set just above is Tlak1Digit / 16; for
                                                    // example, 48 becomes 3. For the decimals,
                                                    // GetFormatFloat gets the undivided Tlak1Digit
                                                    // together with 4095, the same full-scale count the
                                                    // range formula for types 145 to 149 uses.
                                                    if (NastavDesetiny)
                                                    {
                                                        ((ANALOGDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(paramDatcom.Tlak1Digit, 4095, paramDatcom.Tlak1Offset, Enums.DATCOM_ID.IDArchivTlak1);
                                                    }

                                                    // Builds a sensor description from the sensor type
                                                    // number. Its catalogue range and absolute-pressure
                                                    // flag feed the measuring range and Bit_TlakABS
                                                    // below.
                                                    CIDLADATA cidlaTlak = new CIDLADATA(paramDatcomKonst.Tlak1TypCidla);
                                                    if (cidlaTlak != null)
                                                    {
                                                        // Outside types 145 to 149, the sensor's catalogue
                                                        // range is converted into the quantity's unit as
                                                        // value × DigitJednotek[unit] +
                                                        // OffsetJednotek[unit]. The table index is the
                                                        // TypJednotky resolved a few lines up from the unit
                                                        // text, so that assignment must stay ahead of this
                                                        // one.
                                                        if (paramDatcomKonst.Tlak1TypCidla < 145 || paramDatcomKonst.Tlak1TypCidla > 149)
                                                        {
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(cidlaTlak.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(cidlaTlak.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        }
                                                        else
                                                        {
                                                            // For sensor types 145 to 149, the limits sit at
                                                            // 5/110 and 105/110 of the sensor span, expressed on
                                                            // a 4095-count scale. The span cancels out, so the
                                                            // lower limit is 4095 × 0.05 / 1.1 ≈ 186.1 counts
                                                            // and the upper one 4095 × 1.05 / 1.1 ≈ 3908.9
                                                            // counts. Each is multiplied by Tlak1Digit and added
                                                            // to Tlak1Offset; with Tlak1Digit 2 and offset 0
                                                            // that gives about 372.3 and 7817.7.
                                                            double DolniKrajCidlaTlaku = paramDatcomKonst.DolniKrajCidlaTlaku1 + (paramDatcomKonst.HorniKrajCidlaTlaku1 - paramDatcomKonst.DolniKrajCidlaTlaku1) * 0.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(paramDatcom.Tlak1Offset + paramDatcom.Tlak1Digit * (DolniKrajCidlaTlaku - paramDatcomKonst.DolniKrajCidlaTlaku1) / ((paramDatcomKonst.HorniKrajCidlaTlaku1 - paramDatcomKonst.DolniKrajCidlaTlaku1) / 4095f));
                                                            // The same local is reused for the upper point, so
                                                            // MinMericiRozsah must be computed from the lower
                                                            // value before this reassignment.
                                                            DolniKrajCidlaTlaku = paramDatcomKonst.DolniKrajCidlaTlaku1 + (paramDatcomKonst.HorniKrajCidlaTlaku1 - paramDatcomKonst.DolniKrajCidlaTlaku1) * 1.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(paramDatcom.Tlak1Offset + paramDatcom.Tlak1Digit * (DolniKrajCidlaTlaku - paramDatcomKonst.DolniKrajCidlaTlaku1) / ((paramDatcomKonst.HorniKrajCidlaTlaku1 - paramDatcomKonst.DolniKrajCidlaTlaku1) / 4095f));
                                                        }
                                                        ((ANALOGDATA)objekt).Bit_TlakABS = cidlaTlak.Absolutni;
                                                    }
                                                    else
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = ((ANALOGDATA)objekt).Offset;
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(((ANALOGDATA)objekt).Digit * 4096 * 16 + ((ANALOGDATA)objekt).Offset);
                                                    }
                                                    // Ends only the Vstup switch. Control then reaches
                                                    // the outer break and the propagation step.
                                                    break;
                                                }
                                            // Second pressure channel. It follows the first
                                            // channel line for line but reads the Tlak2 fields,
                                            // enable byte PIC[1] and the sensor-end pair
                                            // DolniKrajCidlaTlaku2 / HorniKrajCidlaTlaku2.
                                            case 1:
                                                {
                                                    // Analogová veličina - Pro Tlak2
                                                    if ((paramDatcom.PIC[1] & 1) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        objekt.Nazev = paramDatcom.Tlak2Nazev;
                                                    }
                                                    ((ANALOGDATA)objekt).Jednotky = paramDatcom.Tlak2Jednotka;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);
                                                    ((ANALOGDATA)objekt).Digit = (float)(paramDatcom.Tlak2Digit / 16d);
                                                    ((ANALOGDATA)objekt).Offset = paramDatcom.Tlak2Offset;
                                                    // Decimals come from the undivided Tlak2Digit and
                                                    // its own archive id, exactly as for the first
                                                    // channel.
                                                    if (NastavDesetiny)
                                                    {
                                                        ((ANALOGDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(paramDatcom.Tlak2Digit, 4095, paramDatcom.Tlak2Offset, Enums.DATCOM_ID.IDArchivTlak2);
                                                    }

                                                    // Uses the second channel's own sensor type, so the
                                                    // two pressure inputs can use different sensor
                                                    // models and ranges.
                                                    CIDLADATA cidlaTlak = new CIDLADATA(paramDatcomKonst.Tlak2TypCidla);
                                                    if (cidlaTlak != null)
                                                    {
                                                        if (paramDatcomKonst.Tlak2TypCidla < 145 || paramDatcomKonst.Tlak2TypCidla > 149)
                                                        {
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(cidlaTlak.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(cidlaTlak.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        }
                                                        else
                                                        {
                                                            // Same 5/110 and 105/110 placement as channel 0,
                                                            // about 186.1 and 3908.9 counts, here scaled by
                                                            // Tlak2Digit and shifted by Tlak2Offset.
                                                            double DolniKrajCidlaTlaku = paramDatcomKonst.DolniKrajCidlaTlaku2 + (paramDatcomKonst.HorniKrajCidlaTlaku2 - paramDatcomKonst.DolniKrajCidlaTlaku2) * 0.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(paramDatcom.Tlak2Offset + paramDatcom.Tlak2Digit * (DolniKrajCidlaTlaku - paramDatcomKonst.DolniKrajCidlaTlaku2) / ((paramDatcomKonst.HorniKrajCidlaTlaku2 - paramDatcomKonst.DolniKrajCidlaTlaku2) / 4095f));
                                                            DolniKrajCidlaTlaku = paramDatcomKonst.DolniKrajCidlaTlaku2 + (paramDatcomKonst.HorniKrajCidlaTlaku2 - paramDatcomKonst.DolniKrajCidlaTlaku2) * 1.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(paramDatcom.Tlak2Offset + paramDatcom.Tlak2Digit * (DolniKrajCidlaTlaku - paramDatcomKonst.DolniKrajCidlaTlaku2) / ((paramDatcomKonst.HorniKrajCidlaTlaku2 - paramDatcomKonst.DolniKrajCidlaTlaku2) / 4095f));
                                                        }
                                                        ((ANALOGDATA)objekt).Bit_TlakABS = cidlaTlak.Absolutni;
                                                    }
                                                    else
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = ((ANALOGDATA)objekt).Offset;
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(((ANALOGDATA)objekt).Digit * 4096 * 16 + ((ANALOGDATA)objekt).Offset);
                                                    }
                                                    break;
                                                }
                                            // Temperature channel, gated by PIC[2]. Unlike the two
                                            // pressure channels, it never writes Bit_TlakABS, and
                                            // for types 145 to 149 it uses the temperature
                                            // sensor-end pair.
                                            case 2:
                                                {
                                                    // Analogová veličina - Pro Teplotu
                                                    if ((paramDatcom.PIC[2] & 1) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        objekt.Nazev = paramDatcom.TeplNazev;
                                                    }
                                                    ((ANALOGDATA)objekt).Jednotky = paramDatcom.TeplJednotka;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);
                                                    ((ANALOGDATA)objekt).Digit = (float)(paramDatcom.TeplDigit / 16d);
                                                    ((ANALOGDATA)objekt).Offset = paramDatcom.TeplOffset;
                                                    if (NastavDesetiny)
                                                    {
                                                        ((ANALOGDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(paramDatcom.TeplDigit, 4095, paramDatcom.TeplOffset, Enums.DATCOM_ID.IDArchivTeplota);
                                                    }

                                                    // The local keeps the pressure branches' name, but
                                                    // the type number here is TeplTypCidla.
                                                    CIDLADATA cidlaTlak = new CIDLADATA(paramDatcomKonst.TeplTypCidla);
                                                    if (cidlaTlak != null)
                                                    {
                                                        if (paramDatcomKonst.TeplTypCidla < 145 || paramDatcomKonst.TeplTypCidla > 149)
                                                        {
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(cidlaTlak.MerenyRozsahOd * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(cidlaTlak.MerenyRozsahDo * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        }
                                                        else
                                                        {
                                                            // Same placement at 5/110 and 105/110 of the span as
                                                            // for pressure, giving about 186.1 and 3908.9 counts
                                                            // multiplied by TeplDigit and shifted by TeplOffset.
                                                            double DolniKrajCidlaTeploty = paramDatcomKonst.DolniKrajCidlaTeploty + (paramDatcomKonst.HorniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) * 0.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(paramDatcom.TeplOffset + paramDatcom.TeplDigit * (DolniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) / ((paramDatcomKonst.HorniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) / 4095f));
                                                            DolniKrajCidlaTeploty = paramDatcomKonst.DolniKrajCidlaTeploty + (paramDatcomKonst.HorniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) * 1.05 / 1.1;
                                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(paramDatcom.TeplOffset + paramDatcom.TeplDigit * (DolniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) / ((paramDatcomKonst.HorniKrajCidlaTeploty - paramDatcomKonst.DolniKrajCidlaTeploty) / 4095f));
                                                        }
                                                    }
                                                    break;
                                                }
                                            // Internal channel with fixed scaling and no enable
                                            // bit, so it is rewritten on every call. 0.001953125
                                            // is 1/512 per count starting from −40. The upper
                                            // range uses 250 × 256 = 64000 counts: 64000 / 512 −
                                            // 40 = 125 − 40 = 85. The range is therefore −40 to
                                            // 85, in the unit resolved from C.
                                            case 3:
                                                {
                                                    // Analogová veličina - Pro Interni teplotu
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        objekt.Nazev = ResourceString.GetString(Z.S(2040592223));
                                                    }
                                                    ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.C);
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);
                                                    ((ANALOGDATA)objekt).Digit = 0.001953125f;
                                                    ((ANALOGDATA)objekt).Offset = -40;

                                                    // Decimals are fixed at 1 here rather than derived
                                                    // by GetFormatFloat, because the scaling itself is
                                                    // fixed.
                                                    if (NastavDesetiny)
                                                    {
                                                        ((ANALOGDATA)objekt).Desetiny = 1;
                                                    }
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = ((ANALOGDATA)objekt).Offset;
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(((ANALOGDATA)objekt).Digit * 250 * 256 + ((ANALOGDATA)objekt).Offset);
                                                    break;
                                                }
                                            // Battery channel with fixed scaling in volts.
                                            // 0.00091552734 per count over 256 × 16 = 4096 counts
                                            // gives 0.00091552734 × 4096 ≈ 3.75, so the range is 0
                                            // to about 3.75 V. Decimals are fixed at 2.
                                            case 4:
                                                {
                                                    // Analogová veličina - Pro Baterii
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        objekt.Nazev = ResourceString.GetString(Z.S(2040592129));
                                                    }
                                                    ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.V);
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);
                                                    ((ANALOGDATA)objekt).Digit = 0.00091552734f;
                                                    ((ANALOGDATA)objekt).Offset = 0;

                                                    if (NastavDesetiny)
                                                    {
                                                        ((ANALOGDATA)objekt).Desetiny = 2;
                                                    }
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = ((ANALOGDATA)objekt).Offset;
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(((ANALOGDATA)objekt).Digit * 256 * 16 + ((ANALOGDATA)objekt).Offset);
                                                    break;
                                                }
                                        }

                                        break;
                                    // Single and double-width counters share these rules; Vstup
                                    // picks Impuls1 or Impuls2 from the block.
                                    case TYP.CITAC:
                                    case TYP.CITACDOUBLE:
                                        // Only inputs 0 and 1 exist here; other Vstup values leave
                                        // the counter unchanged.
                                        switch (((CITACDATA)objekt).Vstup)
                                        {
                                            // First impulse input used as a counter, enabled by
                                            // mask 1 in PIC[5]. The same byte carries the flow
                                            // enable (mask 4) tested further down, so one physical
                                            // input can feed both a counter and a flow quantity.
                                            case 0:
                                                {
                                                    // Čítač - Pro Impuls1
                                                    if ((paramDatcom.PIC[5] & 1) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        ((CITACDATA)objekt).Nazev = paramDatcom.Impuls1Nazev;
                                                    }
                                                    ((CITACDATA)objekt).Jednotky = paramDatcom.Impuls1Jednotka;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);

                                                    // DigitZakladni is the quotient 1 / Impuls1Digit,
                                                    // rounded to 7 decimals with midpoints away from
                                                    // zero. A zero Impuls1Digit is replaced by a base
                                                    // factor of 1, so no division by zero takes place.
                                                    if (paramDatcom.Impuls1Digit != 0)
                                                    {
                                                        ((CITACDATA)objekt).DigitZakladni = Math.Round((1 / paramDatcom.Impuls1Digit), 7, MidpointRounding.AwayFromZero);
                                                    }
                                                    else
                                                    {
                                                        ((CITACDATA)objekt).DigitZakladni = 1;
                                                    }
                                                    // Called only after DigitZakladni is assigned, so
                                                    // whatever it derives sees the new base factor.
                                                    // DigitZobrazeni is not set in this branch and keeps
                                                    // its previous value.
                                                    VypoctiCitacDigit(objekt);

                                                    // Decimals are derived from the Digit left by
                                                    // VypoctiCitacDigit, with 999999999 as the count
                                                    // limit given to GetFormatFloat. That is why the
                                                    // call above must come first.
                                                    if (NastavDesetiny)
                                                    {
                                                        ((CITACDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(((CITACDATA)objekt).Digit, 999999999, 0, Enums.DATCOM_ID.IDArchivPocitadlo1);
                                                    }
                                                    break;
                                                }
                                            // Second impulse input as a counter, enabled by mask 1
                                            // in PIC[6]. Otherwise identical to input 0, with its
                                            // own archive id for decimals.
                                            case 1:
                                                {
                                                    // Čítač - Pro Impuls2
                                                    if ((paramDatcom.PIC[6] & 1) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        ((CITACDATA)objekt).Nazev = paramDatcom.Impuls2Nazev;
                                                    }
                                                    ((CITACDATA)objekt).Jednotky = paramDatcom.Impuls2Jednotka;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);

                                                    if (paramDatcom.Impuls2Digit != 0)
                                                    {
                                                        ((CITACDATA)objekt).DigitZakladni = Math.Round((1 / paramDatcom.Impuls2Digit), 7, MidpointRounding.AwayFromZero);
                                                    }
                                                    else
                                                    {
                                                        ((CITACDATA)objekt).DigitZakladni = 1;
                                                    }
                                                    VypoctiCitacDigit(objekt);

                                                    if (NastavDesetiny)
                                                    {
                                                        ((CITACDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(((CITACDATA)objekt).Digit, 999999999, 0, Enums.DATCOM_ID.IDArchivPocitadlo2);
                                                    }
                                                    break;
                                                }
                                        }
                                        break;
                                    // Flow quantities use mask 4 of the same PIC bytes as the
                                    // counters: PIC[5] for input 0 and PIC[6] for input 1.
                                    case TYP.PRUTOK:
                                        switch (((PRUTOKDATA)objekt).Vstup)
                                        {
                                            case 0:
                                                {
                                                    // Průtok - Pro Impuls1Prutok
                                                    if ((paramDatcom.PIC[5] & 4) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        ((PRUTOKDATA)objekt).Nazev = paramDatcom.Impuls1NazevPrut;
                                                    }
                                                    ((PRUTOKDATA)objekt).Jednotky = paramDatcom.Impuls1JednotkaPrut;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);

                                                    // The base factor is 0.1 divided by the flow digit,
                                                    // rounded to 7 decimals and narrowed to float. A
                                                    // digit of 2, for example, gives 0.05. A zero digit
                                                    // falls back to 0.1, the value a digit of 1 would
                                                    // produce.
                                                    if (paramDatcom.Impuls1DigitPrut != 0)
                                                    {
                                                        ((PRUTOKDATA)objekt).DigitZakladni = (float)Math.Round((0.1f / paramDatcom.Impuls1DigitPrut), 7, MidpointRounding.AwayFromZero);
                                                    }
                                                    else
                                                    {
                                                        ((PRUTOKDATA)objekt).DigitZakladni = 0.1f;
                                                    }
                                                    VypoctiCitacDigit(objekt);

                                                    // GetFormatFloat gets the count limit 43200 for
                                                    // flows, instead of the counters' 999999999.
                                                    if (NastavDesetiny)
                                                    {
                                                        ((PRUTOKDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(((PRUTOKDATA)objekt).Digit, 43200, 0, Enums.DATCOM_ID.IDArchivPrutok1);
                                                    }
                                                    break;
                                                }
                                            // Second flow input, gated by mask 4 of PIC[6], with
                                            // the same reciprocal rule and fallback as the first.
                                            case 1:
                                                {
                                                    // Průtok - Pro Impuls2Prutok
                                                    if ((paramDatcom.PIC[6] & 4) == 0)
                                                    {
                                                        break;
                                                    }
                                                    if (objekt.NazevJeDefault)
                                                    {
                                                        ((PRUTOKDATA)objekt).Nazev = paramDatcom.Impuls2NazevPrut;
                                                    }
                                                    ((PRUTOKDATA)objekt).Jednotky = paramDatcom.Impuls2JednotkaPrut;
                                                    ((ANALOGDATA)objekt).TypJednotky = ResourceString.GetIdJednotky(((ANALOGDATA)objekt).Jednotky);

                                                    if (paramDatcom.Impuls2DigitPrut != 0)
                                                    {
                                                        ((PRUTOKDATA)objekt).DigitZakladni = (float)Math.Round((0.1f / paramDatcom.Impuls2DigitPrut), 7, MidpointRounding.AwayFromZero);
                                                    }
                                                    else
                                                    {
                                                        ((PRUTOKDATA)objekt).DigitZakladni = 0.1f;
                                                    }
                                                    VypoctiCitacDigit(objekt);

                                                    if (NastavDesetiny)
                                                    {
                                                        ((PRUTOKDATA)objekt).Desetiny = PelmelioConvert.GetFormatFloat(((PRUTOKDATA)objekt).Digit, 43200, 0, Enums.DATCOM_ID.IDArchivPrutok2);
                                                    }
                                                    break;
                                                }
                                        }
                                        break;
                                    // Binary inputs 0 to 7 are driven by the DATCOM masks. Input 8
                                    // has no mask bit and only receives a default name.
                                    case TYP.BINSTAV:
                                        // 128 >> 8 is 0, so input 8 could never pass the mask test
                                        // below. It is handled here, and the break leaves the type
                                        // switch; propagation still follows.
                                        if (((VELICINABINDATA)objekt).Vstup == 8)
                                        {
                                            if (objekt.NazevJeDefault)
                                            {
                                                objekt.Nazev = ResourceString.GetString(Z.S(2040583672));
                                            }
                                            break;
                                        }
                                        // Shift binds tighter than &, so this tests PIC[8] & (128
                                        // >> Vstup). Input 0 tests 0x80, input 2 tests 0x20 and
                                        // input 7 tests 0x01. A cleared bit leaves the quantity
                                        // untouched, name included.
                                        if ((paramDatcom.PIC[8] & 128 >> ((VELICINABINDATA)objekt).Vstup) > 0)
                                        {
                                            // The same bit position in PIC[11] decides
                                            // Bit_Aktivni: a set bit gives true and a cleared one
                                            // false. It is rewritten on every call for enabled
                                            // inputs.
                                            if ((paramDatcom.PIC[11] & 128 >> ((VELICINABINDATA)objekt).Vstup) > 0)
                                            {
                                                ((VELICINABINDATA)objekt).Bit_Aktivni = true;
                                            }
                                            else
                                            {
                                                ((VELICINABINDATA)objekt).Bit_Aktivni = false;
                                            }

                                            // While the name is still the default, it is picked by
                                            // input number from Bin1Nazev to Bin8Nazev. Inputs 0
                                            // to 7 are all covered, since input 8 left earlier.
                                            if (objekt.NazevJeDefault)
                                            {
                                                switch (((VELICINABINDATA)objekt).Vstup)
                                                {
                                                    case 0:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin1Nazev;
                                                        break;
                                                    case 1:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin2Nazev;
                                                        break;
                                                    case 2:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin3Nazev;
                                                        break;
                                                    case 3:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin4Nazev;
                                                        break;
                                                    case 4:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin5Nazev;
                                                        break;
                                                    case 5:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin6Nazev;
                                                        break;
                                                    case 6:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin7Nazev;
                                                        break;
                                                    case 7:
                                                        ((VELICINABINDATA)objekt).Nazev = paramDatcom.Bin8Nazev;
                                                        break;
                                                }
                                            }
                                        }
                                        break;
                                    // Converted counters get nothing from the DATCOM block, but
                                    // they are still propagated below.
                                    case TYP.CITACPREP: break;
                                }
                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    // Runs for every quantity in the loop, including ones that a
                                    // disabled channel, an unknown Vstup or an unhandled type left
                                    // unchanged.
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                            break;
                        }
                    // Rebuilds from the ELCOR EEPROM image. Pressure and temperature scaling come
                    // from its digit fields, and every counter and flow type takes imp_in_inv as
                    // its base factor except CITACPREP, which uses 1. A positive foot field
                    // switches volume units from m3 to ft3, and flow units from m3h to ft3h.
                    case TYP.ELCOR94:
                        {
                            // Adds a fixed warning with a different resource key from the other
                            // parameter-based cases.
                            ListWarning.Add(Z.S(2040581499), zarizeni);
                            ELCOREEPROM eeprom94 = null;
                            foreach (OBJEKTCISLODATA qq in treeNodeZarizeni.ListOfVeliciny())
                            {
                                switch (qq.Typ)
                                {
                                    case TYP.ANALOG:
                                        // Input 0 is pressure. Every other analog input goes to
                                        // the else branch and is treated as temperature.
                                        if (((ANALOGDATA)qq).Vstup == 0)
                                        {
                                            ((ANALOGDATA)qq).Digit = eeprom94.dig_tlak;
                                            ((ANALOGDATA)qq).Offset = 0;
                                            // The size of the digit chooses the unit: 0.005 or
                                            // more gives kPa with 2 decimals, and less gives barr
                                            // with 4. The same threshold is tested again for
                                            // decimals, so the two tests must change together. The
                                            // pressure is always marked absolute.
                                            if (((ANALOGDATA)qq).Digit >= 0.005)
                                            {
                                                ((ANALOGDATA)qq).TypJednotky = Enums.UNIT.kPa;
                                            }
                                            else
                                            {
                                                ((ANALOGDATA)qq).TypJednotky = Enums.UNIT.barr;
                                            }

                                            ((ANALOGDATA)qq).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)qq).TypJednotky);
                                            ((ANALOGDATA)qq).Bit_TlakABS = true;

                                            if (NastavDesetiny)
                                            {
                                                if (((ANALOGDATA)qq).Digit >= 0.005)
                                                {
                                                    ((ANALOGDATA)qq).Desetiny = 2;
                                                }
                                                else
                                                {
                                                    ((ANALOGDATA)qq).Desetiny = 4;
                                                }
                                            }
                                            // Looks up the measuring range from the pressure digit
                                            // times 37748, truncated toward zero by the int cast.
                                            // The product therefore has to truncate to exactly
                                            // 500, 1000, 2000, 3500 or 6000. For example, a digit
                                            // of 0.01325 gives 500.16, which truncates to 500 and
                                            // selects 90 to 450. The limits are literals and are
                                            // written as they stand, whichever unit was chosen
                                            // above.
                                            switch ((int)(eeprom94.dig_tlak * 37748d))
                                            {
                                                case 500:
                                                    ((ANALOGDATA)qq).MinMericiRozsah = 90;
                                                    ((ANALOGDATA)qq).MaxMericiRozsah = 450;
                                                    break;
                                                case 1000:
                                                    ((ANALOGDATA)qq).MinMericiRozsah = 200;
                                                    ((ANALOGDATA)qq).MaxMericiRozsah = 1000;
                                                    break;
                                                case 2000:
                                                    ((ANALOGDATA)qq).MinMericiRozsah = 400;
                                                    ((ANALOGDATA)qq).MaxMericiRozsah = 2000;
                                                    break;
                                                case 3500:
                                                    ((ANALOGDATA)qq).MinMericiRozsah = 700;
                                                    ((ANALOGDATA)qq).MaxMericiRozsah = 3500;
                                                    break;
                                                case 6000:
                                                    ((ANALOGDATA)qq).MinMericiRozsah = 1400;
                                                    ((ANALOGDATA)qq).MaxMericiRozsah = 7000;
                                                    break;
                                                default:
                                                    // When the first factor matches no entry, the digit
                                                    // is tried with the factor 38959.0001 against a
                                                    // second list: 400, 1000, 2000, 4000 and 7000. No
                                                    // match there falls back to 90 to 450, so a range is
                                                    // always written.
                                                    switch ((int)(eeprom94.dig_tlak * 38959.0001d))
                                                    {
                                                        case 400:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 90;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 450;
                                                            break;
                                                        case 1000:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 200;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 1000;
                                                            break;
                                                        case 2000:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 400;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 2000;
                                                            break;
                                                        case 4000:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 700;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 3500;
                                                            break;
                                                        case 7000:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 1400;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 7000;
                                                            break;
                                                        default:
                                                            ((ANALOGDATA)qq).MinMericiRozsah = 90;
                                                            ((ANALOGDATA)qq).MaxMericiRozsah = 450;
                                                            break;
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            ((ANALOGDATA)qq).Digit = eeprom94.dig_temp;
                                            ((ANALOGDATA)qq).Offset = eeprom94.ofs_temp;
                                            ((ANALOGDATA)qq).MaxMericiRozsah = 60;
                                            ((ANALOGDATA)qq).MinMericiRozsah = -20;
                                            ((ANALOGDATA)qq).TypJednotky = Enums.UNIT.C;
                                            ((ANALOGDATA)qq).Jednotky = ResourceString.GetJednotky(Enums.UNIT.C);

                                            // The temperature branch takes only digit and offset
                                            // from the EEPROM. Its range is a fixed −20 to 60 in
                                            // C, and its decimals are fixed at 2.
                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)qq).Desetiny = 2;
                                            }
                                        }
                                        break;
                                    // Counters get imp_in_inv as base factor and 1 as display
                                    // factor before VypoctiCitacDigit runs. TypJednotky is chosen
                                    // from foot, and Jednotky is then resolved from it, so the two
                                    // stay consistent.
                                    case TYP.CITAC:
                                    case TYP.CITACDOUBLE:
                                        ((CITACDATA)qq).DigitZakladni = eeprom94.imp_in_inv;
                                        ((CITACDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((CITACDATA)qq).Desetiny = 2;
                                        }
                                        ((CITACDATA)qq).TypJednotky = eeprom94.foot > 0 ? Enums.UNIT.ft3 : Enums.UNIT.m3;
                                        ((CITACDATA)qq).Jednotky = ResourceString.GetJednotky(((CITACDATA)qq).TypJednotky);
                                        break;
                                    // Substitute counters first refresh AdresaDatCitace and then
                                    // get the same factors as plain counters. Here only the
                                    // Jednotky text is set; TypJednotky keeps its previous value.
                                    case TYP.CITACNAHR:
                                    case TYP.CITACNAHRDOUBLE:
                                        ((CITACNAHRDATA)qq).AdresaDatCitace.Update();
                                        ((CITACNAHRDATA)qq).DigitZakladni = eeprom94.imp_in_inv;
                                        ((CITACNAHRDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((CITACNAHRDATA)qq).Desetiny = 2;
                                        }
                                        if (eeprom94.foot > 0)
                                        {
                                            ((CITACNAHRDATA)qq).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3);
                                        }
                                        else
                                        {
                                            ((CITACNAHRDATA)qq).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                        }
                                        break;
                                    // Converted counters use a base factor of 1 instead of
                                    // imp_in_inv, and their unit follows foot like the plain
                                    // counters.
                                    case TYP.CITACPREP:
                                        ((CITACPREPDATA)qq).DigitZakladni = 1;
                                        ((CITACPREPDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((CITACPREPDATA)qq).Desetiny = 2;
                                        }
                                        ((CITACPREPDATA)qq).TypJednotky = eeprom94.foot > 0 ? Enums.UNIT.ft3 : Enums.UNIT.m3;
                                        ((CITACPREPDATA)qq).Jednotky = ResourceString.GetJednotky(((CITACPREPDATA)qq).TypJednotky);
                                        break;
                                    // Converted substitute counters do take imp_in_inv, unlike
                                    // CITACPREP above. Like the other substitute type, they
                                    // refresh AdresaDatCitace first and get only the unit text.
                                    case TYP.CITACPREPNAHR:
                                        ((CITACPREPNAHRDATA)qq).AdresaDatCitace.Update();
                                        ((CITACPREPNAHRDATA)qq).DigitZakladni = eeprom94.imp_in_inv;
                                        ((CITACPREPNAHRDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((CITACPREPNAHRDATA)qq).Desetiny = 2;
                                        }
                                        if (eeprom94.foot > 0)
                                        {
                                            ((CITACPREPNAHRDATA)qq).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3);
                                        }
                                        else
                                        {
                                            ((CITACPREPNAHRDATA)qq).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                        }
                                        break;
                                    // Flows take imp_in_inv narrowed to float. Their unit pair is
                                    // m3h / ft3h instead of the volume units.
                                    case TYP.PRUTOK:
                                        ((PRUTOKDATA)qq).DigitZakladni = (float)eeprom94.imp_in_inv;
                                        ((PRUTOKDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((PRUTOKDATA)qq).Desetiny = 2;
                                        }
                                        ((PRUTOKDATA)qq).TypJednotky = eeprom94.foot > 0 ? Enums.UNIT.ft3h : Enums.UNIT.m3h;
                                        ((PRUTOKDATA)qq).Jednotky = ResourceString.GetJednotky(((PRUTOKDATA)qq).TypJednotky);
                                        break;
                                    // PRUTOKPREP and PRUTOKKOR are both handled through the
                                    // PRUTOKPREPDATA cast, so a PRUTOKKOR quantity must be an
                                    // instance of that type or the cast throws.
                                    case TYP.PRUTOKPREP:
                                    case TYP.PRUTOKKOR:
                                        ((PRUTOKPREPDATA)qq).DigitZakladni = (float)eeprom94.imp_in_inv;
                                        ((PRUTOKPREPDATA)qq).DigitZobrazeni = 1;
                                        VypoctiCitacDigit(qq);
                                        if (NastavDesetiny)
                                        {
                                            ((PRUTOKPREPDATA)qq).Desetiny = 2;
                                        }
                                        ((PRUTOKPREPDATA)qq).TypJednotky = eeprom94.foot > 0 ? Enums.UNIT.ft3h : Enums.UNIT.m3h;
                                        ((PRUTOKPREPDATA)qq).Jednotky = ResourceString.GetJednotky(((PRUTOKPREPDATA)qq).TypJednotky);
                                        break;
                                    // Coefficient and compressibility quantities get only their
                                    // decimals, fixed at 5, and only when NastavDesetiny is set.
                                    case TYP.KOEFPREP:
                                        if (NastavDesetiny)
                                        {
                                            ((KOEFPREPDATA)qq).Desetiny = 5;
                                        }
                                        break;
                                    case TYP.KOMPRES:
                                        if (NastavDesetiny)
                                        {
                                            ((KOMPRESDATA)qq).Desetiny = 5;
                                        }
                                        break;
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    // As in the DATCOM case, every quantity reaches propagation,
                                    // whether or not a branch changed it.
                                    PrepisDoOdvozeneVeliciny(qq);
                                }
                            }
                            break;
                        }
                    // Devices of these types mirror an instrument whose own tree hangs under
                    // ChildTreeStructure. Device-level status addresses, the parameter CRC, the
                    // software version and the double-counter capability are copied from that
                    // tree. Each device quantity is then matched against the instrument's
                    // quantities and copies their scaling and addresses. The block reads
                    // ChildTreeStructure without a null test, so the node must have one.
                    case TYP.ELCOR2:
                    case TYP.DATCOM2:
                    case TYP.DATCOMRTU:
                    case TYP.SIO:
                    case TYP.DATCOMAMR2:
                    case TYP.DATCOMK4:
                    case TYP.MELCOR2:
                    case TYP.DATCOMAMR3:
                    case TYP.MAXELCOR2:
                    case TYP.PRISTROJELGAS2:
                        ((ELCOR2DATA)zarizeni).AdrOkamBinaruStatusu = treeNodeZarizeni.ChildTreeStructure.SystemData.AdrOkamBinaruStatusuPuvodni;
                        ((ELCOR2DATA)zarizeni).AdrOkamStatusuZarizeni = treeNodeZarizeni.ChildTreeStructure.SystemData.AdrOkamStatusuZarizeniPuvodni;
                        ((ELCOR2DATA)zarizeni).CRCParametru = treeNodeZarizeni.ChildTreeStructure.ConstParam.CRCPARAMETRU;
                        ((ELCOR2DATA)zarizeni).iVerzeSW = treeNodeZarizeni.ChildTreeStructure.ConstParam.iVerzeSW;
                        ((ELCOR2DATA)zarizeni).Bit_CitaceZarizeniJsouDouble = treeNodeZarizeni.ChildTreeStructure.ConstParam.UmiCitaceDouble;
                        // foreach casts each listed element to VELICINADATA, so every element must
                        // be one. The nested loop compares each device quantity with every
                        // instrument quantity, so the work grows with the product of the two
                        // counts.
                        foreach (VELICINADATA velicina in treeNodeZarizeni.ListOfVeliciny<OBJEKTCISLODATA>(eObj => eObj.Objekt))
                        {
                            foreach (VELICINADATA velicinaPristroje in treeNodeZarizeni.ChildTreeStructure.ListOfVeliciny<OBJEKTCISLODATA>(eObj => eObj.Objekt))
                            {
                                // A pair matches when both types reduce to the same base type and
                                // the device quantity's Vstup equals the instrument quantity's
                                // Cislo. The search does not stop at the first hit. If several
                                // instrument quantities match, each is applied in turn, the last
                                // one wins, and the quantity is propagated once per match.
                                if (PrevedNaZakladniTypZnacky(velicina.Typ, true, false) != PrevedNaZakladniTypZnacky(velicinaPristroje.Typ, true, false) || velicina.Vstup != velicinaPristroje.Cislo)
                                {
                                    continue;
                                }

                                // The device quantity's own type selects what is copied. The
                                // counter branches may change that type, and later iterations of
                                // the inner loop read the changed value.
                                switch (velicina.Typ)
                                {
                                    // Analog quantities copy digit, offset, measuring range and
                                    // both unit fields. The instrument's AdrOkam becomes the
                                    // device quantity's AdrOkamPodsys.
                                    case TYP.ANALOG:
                                    case TYP.ANALOGVYSTUP:
                                    case TYP.ANALOGINT:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        ((ANALOGDATA)velicina).Digit = ((ANALOGDATA)velicinaPristroje).Digit;
                                        ((ANALOGDATA)velicina).Offset = ((ANALOGDATA)velicinaPristroje).Offset;
                                        ((ANALOGDATA)velicina).MinMericiRozsah = ((ANALOGDATA)velicinaPristroje).MinMericiRozsah;
                                        ((ANALOGDATA)velicina).MaxMericiRozsah = ((ANALOGDATA)velicinaPristroje).MaxMericiRozsah;
                                        ((ANALOGDATA)velicina).TypJednotky = ((ANALOGDATA)velicinaPristroje).TypJednotky;
                                        ((ANALOGDATA)velicina).Jednotky = ((ANALOGDATA)velicinaPristroje).Jednotky;
                                        ((ANALOGDATA)velicina).AdrOkamPodsys = ((ANALOGDATA)velicinaPristroje).AdrOkam;
                                        break;
                                    // Double analog quantities copy only name, unit text and
                                    // address; digit, offset and range keep their previous values.
                                    case TYP.ANALOGINTDOUBLE:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        ((ANALOGDOUBLEDATA)velicina).Jednotky = ((ANALOGDOUBLEDATA)velicinaPristroje).Jednotky;
                                        ((ANALOGDOUBLEDATA)velicina).AdrOkamPodsys = ((ANALOGDOUBLEDATA)velicinaPristroje).AdrOkam;
                                        break;
                                    // For binary-like quantities, the instrument's AdrOkam is
                                    // split into a byte address and a bit position. AdrOkam 19,
                                    // for example, gives AdrOkamPodsys 2 and PoradiBituOkamPodsys
                                    // 3.
                                    case TYP.BINSTAV:
                                    case TYP.OKNO:
                                    case TYP.BINARVYSTUP:
                                    case TYP.BINARINT:
                                    case TYP.CHYBAZARIZENI:
                                    case TYP.SUMAALARMU:
                                    case TYP.SUMAVOLANI:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        ((VELICINABINDATA)velicina).AdrOkamPodsys = (ushort)(((VELICINABINDATA)velicinaPristroje).AdrOkam / 8);
                                        ((VELICINABINDATA)velicina).PoradiBituOkamPodsys = (ushort)(((VELICINABINDATA)velicinaPristroje).AdrOkam % 8);
                                        // The log texts for states 0 and 1 are copied only while
                                        // each is still default, the same rule the name follows.
                                        if (((VELICINABINDATA)velicina).TextProLog0JeDefault)
                                        {
                                            ((VELICINABINDATA)velicina).TextProLog0 = ((VELICINABINDATA)velicinaPristroje).TextProLog0;
                                        }
                                        if (((VELICINABINDATA)velicina).TextProLog1JeDefault)
                                        {
                                            ((VELICINABINDATA)velicina).TextProLog1 = ((VELICINABINDATA)velicinaPristroje).TextProLog1;
                                        }
                                        break;
                                    // Setpoints use the same byte and bit split of AdrOkam as the
                                    // binary quantities, without log texts.
                                    case TYP.SETPOINT:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        ((SETPOINTDATA)velicina).AdrOkamPodsys = (ushort)(((SETPOINTDATA)velicinaPristroje).AdrOkam / 8);
                                        ((SETPOINTDATA)velicina).PoradiBituOkamPodsys = (ushort)(((SETPOINTDATA)velicinaPristroje).AdrOkam % 8);
                                        break;
                                    // Counter types copy digits and address. An instrument counter
                                    // with a VF input gives a base factor of 1 instead of its own.
                                    // On the device side, the VF and Wiegand flags are always
                                    // cleared, whatever the instrument has.
                                    case TYP.CITAC:
                                    case TYP.CITACPREP:
                                    case TYP.CITACNAHR:
                                    case TYP.CITACPREPNAHR:
                                    case TYP.CITACKOR:
                                    case TYP.IMPULSVYSTUP:
                                    case TYP.CITACDOUBLE:
                                    case TYP.CITACNAHRDOUBLE:
                                    case TYP.CITACINT:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        if (((CITACDIGITYDATA)velicinaPristroje).Bit_VFVstup)
                                        {
                                            ((CITACDIGITYDATA)velicina).DigitZakladni = 1;
                                        }
                                        else
                                        {
                                            ((CITACDIGITYDATA)velicina).DigitZakladni = ((CITACDIGITYDATA)velicinaPristroje).DigitZakladni;
                                        }
                                        ((CITACDIGITYDATA)velicina).Bit_VFVstup = false;
                                        ((CITACDIGITYDATA)velicina).Bit_SmerWiegand = false;
                                        ((CITACDIGITYDATA)velicina).Digit = ((CITACDIGITYDATA)velicinaPristroje).Digit;
                                        ((CITACDIGITYDATA)velicina).DigitZobrazeni = ((CITACDIGITYDATA)velicinaPristroje).DigitZobrazeni;
                                        ((CITACDIGITYDATA)velicina).AdrOkamPodsys = ((CITACDIGITYDATA)velicinaPristroje).AdrOkam;
                                        // Only the plain counter types have their encoder type
                                        // reset to NENI; the other types in this group keep
                                        // theirs.
                                        if (velicina.Typ == TYP.CITAC || velicina.Typ == TYP.CITACDOUBLE || velicina.Typ == TYP.CITACINT)
                                        {
                                            ((CITACDATA)velicina).TypEncoderu = Enums.TYPENKODERU.NENI;
                                        }
                                        // These two tests match the counter width to the
                                        // instrument. When it supports double counters, CITAC and
                                        // CITACNAHR become their double types; when it does not,
                                        // the double types become single. Only these four types
                                        // change. The flag is read from treeStructurePristroje,
                                        // whereas Bit_CitaceZarizeniJsouDouble above came from the
                                        // child tree.
                                        if (treeStructurePristroje.ConstParam.UmiCitaceDouble)
                                        {
                                            if (velicina.Typ == TYP.CITAC)
                                            {
                                                velicina.Typ = TYP.CITACDOUBLE;
                                            }
                                            if (velicina.Typ == TYP.CITACNAHR)
                                            {
                                                velicina.Typ = TYP.CITACNAHRDOUBLE;
                                            }
                                        }
                                        if (!treeStructurePristroje.ConstParam.UmiCitaceDouble)
                                        {
                                            if (velicina.Typ == TYP.CITACDOUBLE)
                                            {
                                                velicina.Typ = TYP.CITAC;
                                            }
                                            if (velicina.Typ == TYP.CITACNAHRDOUBLE)
                                            {
                                                velicina.Typ = TYP.CITACNAHR;
                                            }
                                        }
                                        break;
                                    // Tariff counters copy only name, digit and address and clear
                                    // the VF and Wiegand flags. Their width follows the same
                                    // instrument flag, switching between CITACTARIF and
                                    // CITACTARIFDOUBLE.
                                    case TYP.CITACTARIF:
                                    case TYP.CITACTARIFDOUBLE:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        velicina.AdrOkamPodsys = velicinaPristroje.AdrOkam;
                                        velicina.Bit_VFVstup = false;
                                        velicina.Bit_SmerWiegand = false;
                                        ((CITACTARIFDATA)velicina).Digit = ((CITACTARIFDATA)velicinaPristroje).Digit;
                                        if (treeStructurePristroje.ConstParam.UmiCitaceDouble)
                                        {
                                            if (velicina.Typ == TYP.CITACTARIF)
                                            {
                                                velicina.Typ = TYP.CITACTARIFDOUBLE;
                                            }
                                        }
                                        if (!treeStructurePristroje.ConstParam.UmiCitaceDouble)
                                        {
                                            if (velicina.Typ == TYP.CITACTARIFDOUBLE)
                                            {
                                                velicina.Typ = TYP.CITACTARIF;
                                            }
                                        }
                                        break;
                                    // The VF input flag is copied only for plain PRUTOK; converted
                                    // and corrected flows keep their own. All three copy digit,
                                    // base factor and display factor directly, without calling
                                    // VypoctiCitacDigit.
                                    case TYP.PRUTOK:
                                    case TYP.PRUTOKPREP:
                                    case TYP.PRUTOKKOR:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        if (velicina.Typ == TYP.PRUTOK)
                                        {
                                            velicina.Bit_VFVstup = velicinaPristroje.Bit_VFVstup;
                                        }
                                        velicina.AdrOkamPodsys = velicinaPristroje.AdrOkam;
                                        ((VELICINADIGITYFLOATDATA)velicina).Digit = ((VELICINADIGITYFLOATDATA)velicinaPristroje).Digit;
                                        ((VELICINADIGITYFLOATDATA)velicina).DigitZakladni = ((VELICINADIGITYFLOATDATA)velicinaPristroje).DigitZakladni;
                                        ((VELICINADIGITYFLOATDATA)velicina).DigitZobrazeni = ((VELICINADIGITYFLOATDATA)velicinaPristroje).DigitZobrazeni;
                                        break;
                                    // Only name and address are copied for coefficient,
                                    // compressibility and timer quantities.
                                    case TYP.KOEFPREP:
                                    case TYP.KOMPRES:
                                    case TYP.TIMER:
                                        if (velicina.NazevJeDefault)
                                        {
                                            velicina.Nazev = velicinaPristroje.Nazev;
                                        }
                                        velicina.AdrOkamPodsys = velicinaPristroje.AdrOkam;
                                        break;
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    // Sits inside the inner loop, so a quantity is propagated once
                                    // for every instrument quantity it matched, and not at all if
                                    // none matched.
                                    PrepisDoOdvozeneVeliciny(velicina);
                                }
                            }
                        }
                        break;
                    // Scaling comes from the device object itself, cast to uELCORDATA, so zarizeni
                    // must be an instance of that type or the cast throws. Inputs 0 and 1 use its
                    // pressure and temperature fields, and 2 and 3 get fixed scaling. Every volume
                    // and flow quantity takes its unit from ProvozniObjemTypJednotky.
                    case TYP.uELCOR:
                        {
                            ListWarning.Add(Z.S(2040581578), zarizeni);
                            uELCORDATA param = (uELCORDATA)zarizeni;

                            foreach (OBJEKTCISLODATA objekt in treeNodeZarizeni.ListOfVeliciny())
                            {
                                switch (objekt.Typ)
                                {
                                    case TYP.ANALOG:
                                        // Input 0 takes digit, offset, unit, decimals and range
                                        // from the Tlak fields, and only this input is marked
                                        // absolute.
                                        if (((ANALOGDATA)objekt).Vstup == 0)
                                        {
                                            // Prepsani s adresa 0
                                            ((ANALOGDATA)objekt).Digit = param.TlakDigit;
                                            ((ANALOGDATA)objekt).Offset = param.TlakOffset;

                                            ((ANALOGDATA)objekt).TypJednotky = param.TlakTypJednotky;
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);
                                            ((ANALOGDATA)objekt).Bit_TlakABS = true;

                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)objekt).Desetiny = param.TlakDesetiny;
                                            }

                                            ((ANALOGDATA)objekt).MinMericiRozsah = param.TlakRozsahOd;
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = param.TlakRozsahDo;
                                        }
                                        else if (((ANALOGDATA)objekt).Vstup == 1)
                                        {
                                            // Prepsani s adresa 1
                                            ((ANALOGDATA)objekt).Digit = param.TeplotaDigit;
                                            ((ANALOGDATA)objekt).Offset = param.TeplotaOffset;

                                            ((ANALOGDATA)objekt).TypJednotky = param.TeplotaTypJednotky;
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);

                                            // Input 1 takes the same set of values from the
                                            // Teplota fields and leaves Bit_TlakABS as it was.
                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)objekt).Desetiny = param.TeplotaDesetiny;
                                            }

                                            ((ANALOGDATA)objekt).MinMericiRozsah = param.TeplotaRozsahOd;
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = param.TeplotaRozsahDo;
                                        }
                                        else if (((ANALOGDATA)objekt).Vstup == 2)
                                        {
                                            // Prepsani s adresa 2
                                            if (objekt.NazevJeDefault)
                                            {
                                                // Input 2 has fixed scaling of 0.01 V per count over
                                                // 0 to 10 V. Input 3 below has a digit of 1 in
                                                // percent over 0 to 100. Neither sets decimals, so
                                                // NastavDesetiny has no effect on them.
                                                objekt.Nazev = ResourceString.GetString(Z.S(2040592129));
                                            }

                                            ((ANALOGDATA)objekt).Digit = 0.01f;
                                            ((ANALOGDATA)objekt).Offset = 0;

                                            ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.V;
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);

                                            ((ANALOGDATA)objekt).MinMericiRozsah = 0;
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = 10;
                                        }
                                        else if (((ANALOGDATA)objekt).Vstup == 3)
                                        {
                                            // Prepsani s adresa 3
                                            if (objekt.NazevJeDefault)
                                            {
                                                objekt.Nazev = ResourceString.GetString(Z.S(2040590546));
                                            }

                                            ((ANALOGDATA)objekt).Digit = 1;
                                            ((ANALOGDATA)objekt).Offset = 0;

                                            ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.percent;
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);

                                            ((ANALOGDATA)objekt).MinMericiRozsah = 0;
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = 100;
                                        }
                                        break;
                                    // DigitZakladni is 1 divided by ProvozniObjemDigit in double
                                    // arithmetic; for example, 100 gives 0.01. Because the
                                    // division is done in double, a zero ProvozniObjemDigit gives
                                    // positive infinity rather than an exception.
                                    case TYP.CITAC:
                                    case TYP.CITACDOUBLE:
                                        {
                                            ((CITACDATA)objekt).DigitZakladni = (1d / param.ProvozniObjemDigit);
                                            ((CITACDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACDATA)objekt).Desetiny = param.ProvozniObjemDesetiny;
                                            }
                                            ((CITACDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                            break;
                                        }
                                    // Substitute counters refresh AdresaDatCitace first, then take
                                    // the same factors, decimals and unit as plain counters.
                                    case TYP.CITACNAHR:
                                    case TYP.CITACNAHRDOUBLE:
                                        {
                                            ((CITACNAHRDATA)objekt).AdresaDatCitace.Update();
                                            ((CITACNAHRDATA)objekt).DigitZakladni = (1d / param.ProvozniObjemDigit);
                                            ((CITACNAHRDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACNAHRDATA)objekt).Desetiny = param.ProvozniObjemDesetiny;
                                            }
                                            ((CITACNAHRDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                        }
                                        break;
                                    // Converted counters and both flow types use fixed factors of
                                    // 1. Their decimals come from NormovanyObjemDesetiny,
                                    // PrutokDesetiny or NormovanyPrutokDesetiny, but their unit
                                    // still comes from ProvozniObjemTypJednotky.
                                    case TYP.CITACPREP:
                                        {
                                            ((CITACPREPDATA)objekt).DigitZakladni = 1;
                                            ((CITACPREPDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACPREPDATA)objekt).Desetiny = param.NormovanyObjemDesetiny;
                                            }
                                            ((CITACPREPDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                            break;
                                        }
                                    case TYP.CITACPREPNAHR:
                                        {
                                            ((CITACPREPNAHRDATA)objekt).AdresaDatCitace.Update();
                                            ((CITACPREPNAHRDATA)objekt).DigitZakladni = 1;
                                            ((CITACPREPNAHRDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACPREPNAHRDATA)objekt).Desetiny = param.NormovanyObjemDesetiny;
                                            }
                                            ((CITACPREPNAHRDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                            break;
                                        }
                                    case TYP.PRUTOK:
                                        {
                                            ((PRUTOKDATA)objekt).DigitZakladni = 1;
                                            ((PRUTOKDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((PRUTOKDATA)objekt).Desetiny = param.PrutokDesetiny;
                                            }
                                            ((PRUTOKDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                            break;
                                        }
                                    case TYP.PRUTOKPREP:
                                        {
                                            ((PRUTOKPREPDATA)objekt).DigitZakladni = 1;
                                            ((PRUTOKPREPDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((PRUTOKPREPDATA)objekt).Desetiny = param.NormovanyPrutokDesetiny;
                                            }
                                            ((PRUTOKPREPDATA)objekt).Jednotky = ResourceString.GetJednotky(param.ProvozniObjemTypJednotky);
                                            break;
                                        }
                                    // Coefficient and compressibility quantities get only 5
                                    // decimals, as in the ELCOR94 case.
                                    case TYP.KOEFPREP:
                                        {
                                            if (NastavDesetiny)
                                            {
                                                ((KOEFPREPDATA)objekt).Desetiny = 5;
                                            }
                                            break;
                                        }
                                    case TYP.KOMPRES:
                                        {
                                            if (NastavDesetiny)
                                            {
                                                ((KOMPRESDATA)objekt).Desetiny = 5;
                                            }
                                            break;
                                        }
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                            break;
                        }
                    // Rebuilds from two parameter records: param gives the unit choices and
                    // decimals, and param2 the pressure range code and the gauge or absolute flag.
                    // Fixed values are written in a base unit and converted for the chosen unit as
                    // value × DigitJednotek + OffsetJednotek.
                    case TYP.DRESSERMC2:
                        {
                            ListWarning.Add(Z.S(2040581578), zarizeni);
                            paramDresserMC2 param = null;
                            param2DresserMC2 param2 = null;

                            foreach (OBJEKTCISLODATA objekt in treeNodeZarizeni.ListOfVeliciny())
                            {
                                switch (objekt.Typ)
                                {
                                    case TYP.ANALOG:
                                        if (((ANALOGDATA)objekt).Vstup == 0)
                                        {
                                            // PressureUnits 1 selects barr, 2 selects PSI and
                                            // anything else kPa. The unit is chosen before the
                                            // digit, because the conversion factor is looked up by
                                            // it.
                                            switch (param.PressureUnits)
                                            {
                                                case 1:
                                                    ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.barr;
                                                    break;
                                                case 2:
                                                    ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.PSI;
                                                    break;
                                                default:
                                                    ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.kPa;
                                                    break;
                                            }
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);
                                            ((ANALOGDATA)objekt).Digit = (float)(130d * param2.PressureRange / 65535d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                            ((ANALOGDATA)objekt).Offset = (float)(0d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);

                                            // The digit above spreads 130 × PressureRange over
                                            // 65535 counts. With PressureRange 12 that is 1560 /
                                            // 65535 ≈ 0.0238 per count before unit conversion. The
                                            // offset is just OffsetJednotek of the unit, since the
                                            // base offset is 0. The range code then selects fixed
                                            // limits: codes 2 and 12 depend on gauge mode, 24, 30
                                            // and 70 do not, and any other code writes 0 to 0.
                                            switch (param2.PressureRange)
                                            {
                                                case 2:
                                                    // GaugeOrAbsolute 0 starts the range at 0 and any
                                                    // other value starts it at 90. Bit_TlakABS below is
                                                    // set only for exactly 1, so a value such as 2 gets
                                                    // the 90 start without the absolute flag.
                                                    if (param2.GaugeOrAbsolute == 0)
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = (float)(0d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(200d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    }
                                                    else
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = (float)(90d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(200d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    }
                                                    break;
                                                case 12:
                                                    if (param2.GaugeOrAbsolute == 0)
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = (float)(0d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(1200d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    }
                                                    else
                                                    {
                                                        ((ANALOGDATA)objekt).MinMericiRozsah = (float)(90d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                        ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(1200d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    }
                                                    break;
                                                case 24:
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = (float)(300d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(2400d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    break;
                                                case 30:
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = (float)(300d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(3000d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    break;
                                                case 70:
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = (float)(700d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(7000d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    break;
                                                default:
                                                    ((ANALOGDATA)objekt).MinMericiRozsah = (float)(0d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(0d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                                    break;
                                            }
                                            ((ANALOGDATA)objekt).Bit_TlakABS = param2.GaugeOrAbsolute == 1;
                                            // Pressure decimals come from
                                            // PressureUnitsDecimalPlaces, independent of which
                                            // range code matched.
                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)objekt).Desetiny = param.PressureUnitsDecimalPlaces;
                                            }
                                        }
                                        // Three separate ifs are used rather than else-if, but
                                        // each tests a different Vstup, so a quantity matches at
                                        // most one of them.
                                        if (((ANALOGDATA)objekt).Vstup == 1)
                                        {
                                            // TemperatureUnits 2 selects F and anything else C.
                                            // The digit constant equals 120 / 65535, and with an
                                            // offset of −50 the full 0 to 65535 counts span −50 to
                                            // 70 in the base unit before conversion. The measuring
                                            // range written is −40 to 60, converted the same way.
                                            switch (param.TemperatureUnits)
                                            {
                                                case 2:
                                                    ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.F;
                                                    break;
                                                default:
                                                    ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.C;
                                                    break;
                                            }
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);
                                            ((ANALOGDATA)objekt).Digit = (float)(0.0018310826276035706 * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                            ((ANALOGDATA)objekt).Offset = (float)(-50d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);

                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)objekt).Desetiny = 2;
                                            }
                                            ((ANALOGDATA)objekt).MinMericiRozsah = (float)(-40d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = (float)(60d * Constants.DigitJednotek[((ANALOGDATA)objekt).TypJednotky] + Constants.OffsetJednotek[((ANALOGDATA)objekt).TypJednotky]);
                                        }
                                        // Input 2 gets the fixed 0.01 V per count over 0 to 10 V,
                                        // as in the uELCOR case, but here with 2 decimals.
                                        if (((ANALOGDATA)objekt).Vstup == 2)
                                        {
                                            // Prepsani s adresa 2
                                            ((ANALOGDATA)objekt).Digit = 0.01f;
                                            ((ANALOGDATA)objekt).Offset = 0;

                                            ((ANALOGDATA)objekt).TypJednotky = Enums.UNIT.V;
                                            ((ANALOGDATA)objekt).Jednotky = ResourceString.GetJednotky(((ANALOGDATA)objekt).TypJednotky);

                                            if (NastavDesetiny)
                                            {
                                                ((ANALOGDATA)objekt).Desetiny = 2;
                                            }
                                            ((ANALOGDATA)objekt).MinMericiRozsah = 0;
                                            ((ANALOGDATA)objekt).MaxMericiRozsah = 10;
                                        }
                                        break;
                                    // Every counter and flow type here uses 1 for both factors;
                                    // only decimals and unit differ. MeterVolumeUnits 2 selects
                                    // ft3, or ft3h for flow, and anything else m3 or m3h.
                                    case TYP.CITAC:
                                    case TYP.CITACDOUBLE:
                                        {
                                            ((CITACDATA)objekt).DigitZakladni = 1;
                                            ((CITACDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACDATA)objekt).Desetiny = 0;
                                            }
                                            switch (param.MeterVolumeUnits)
                                            {
                                                case 2:
                                                    ((CITACDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3);
                                                    break;
                                                default:
                                                    ((CITACDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                                    break;
                                            }
                                            break;
                                        }
                                    // Substitute counters refresh AdresaDatCitace first, then
                                    // follow the plain counter rules with 0 decimals.
                                    case TYP.CITACNAHR:
                                    case TYP.CITACNAHRDOUBLE:
                                        {
                                            ((CITACNAHRDATA)objekt).AdresaDatCitace.Update();
                                            ((CITACNAHRDATA)objekt).DigitZakladni = 1;
                                            ((CITACNAHRDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACNAHRDATA)objekt).Desetiny = 0;
                                            }
                                            switch (param.MeterVolumeUnits)
                                            {
                                                case 2:
                                                    ((CITACNAHRDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3);
                                                    break;
                                                default:
                                                    ((CITACNAHRDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                                    break;
                                            }
                                            break;
                                        }
                                    // Converted counters get 2 decimals, against 0 for plain
                                    // counters.
                                    case TYP.CITACPREP:
                                        {
                                            ((CITACPREPDATA)objekt).DigitZakladni = 1;
                                            ((CITACPREPDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((CITACPREPDATA)objekt).Desetiny = 2;
                                            }
                                            switch (param.MeterVolumeUnits)
                                            {
                                                case 2:
                                                    ((CITACPREPDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3);
                                                    break;
                                                default:
                                                    ((CITACPREPDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                                    break;
                                            }
                                        }
                                        break;
                                    // Flows get 1 decimal, and their units switch between m3h and
                                    // ft3h on the same MeterVolumeUnits value.
                                    case TYP.PRUTOK:
                                        {
                                            ((PRUTOKDATA)objekt).DigitZakladni = 1;
                                            ((PRUTOKDATA)objekt).DigitZobrazeni = 1;
                                            VypoctiCitacDigit(objekt);
                                            if (NastavDesetiny)
                                            {
                                                ((PRUTOKDATA)objekt).Desetiny = 1;
                                            }
                                            switch (param.MeterVolumeUnits)
                                            {
                                                case 2:
                                                    ((PRUTOKDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.ft3h);
                                                    break;
                                                default:
                                                    ((PRUTOKDATA)objekt).Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3h);
                                                    break;
                                            }
                                            break;
                                        }
                                    case TYP.KOEFPREP:
                                        {
                                            if (NastavDesetiny)
                                            {
                                                ((KOEFPREPDATA)objekt).Desetiny = 5;
                                            }
                                            break;
                                        }
                                    case TYP.KOMPRES:
                                        {
                                            if (NastavDesetiny)
                                            {
                                                ((KOMPRESDATA)objekt).Desetiny = 5;
                                            }
                                            break;
                                        }
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    // Runs for every quantity of the node, including analog inputs
                                    // other than 0 to 2 that no branch touched.
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }

                            break;
                        }
                    // Only converted counters are touched. Element 4 of vc_teploRaw picks the base
                    // factor: 1 selects 10 and any other value 1. Digit is computed inline as the
                    // product of the two factors instead of through VypoctiCitacDigit. This case
                    // never calls PrepisDoOdvozeneVeliciny, so NePrepisovatDoOdvozeneVeliciny has
                    // no effect for it.
                    case TYP.SIP01:
                        {
                            ListWarning.Add(Z.S(2040581578), zarizeni);
                            ELCOREEPROM eeprom = null;

                            foreach (OBJEKTCISLODATA objekt in treeNodeZarizeni.ListOfVeliciny())
                            {
                                switch (objekt.Typ)
                                {
                                    case TYP.CITACPREP:
                                        {
                                            if (eeprom.vc_teploRaw[4] == 1)
                                            {
                                                ((CITACPREPDATA)objekt).DigitZakladni = 10;
                                            }
                                            else
                                            {
                                                ((CITACPREPDATA)objekt).DigitZakladni = 1;
                                            }

                                            ((CITACPREPDATA)objekt).DigitZobrazeni = 1;
                                            ((CITACPREPDATA)objekt).Digit = ((CITACPREPDATA)objekt).DigitZakladni * ((CITACPREPDATA)objekt).DigitZobrazeni;
                                            if (NastavDesetiny)
                                            {
                                                ((CITACPREPDATA)objekt).Desetiny = 2;
                                            }
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    // Counters and flows of an SCR encoder take their digit, unit and decimals
                    // from zarizeni.SCR. When SCR is null or IsEmpty reports true, nothing is
                    // changed and nothing is propagated.
                    case TYP.ENCODER_SCR:
                    case TYP.ENCODER_SCR3:
                        // Unlike the parameter-based cases, this walks ListOfAll with a selector
                        // and collects every CITACDATA of the node, whatever its Vstup.
                        foreach (CITACDATA objekt in treeNodeZarizeni.ListOfAll<CITACDATA>(eObj => eObj.Objekt))
                        {
                            if (zarizeni.SCR != null && zarizeni.SCR.IsEmpty() == false)
                            {
                                objekt.DigitZakladni = zarizeni.SCR.Digit;
                                objekt.DigitZobrazeni = 1;
                                // Digit is the inverse of the base factor times the display factor
                                // of 1; for example, an SCR digit of 100 gives a Digit of 0.01.
                                objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                objekt.Pretoceni = zarizeni.SCR.Pretoceni;
                                // Counters take decimals, rollover and unit text from SCR
                                // unconditionally, without looking at NastavDesetiny; the flow
                                // loop below does honour that flag.
                                objekt.Desetiny = zarizeni.SCR.Desetiny;
                                objekt.Jednotky = zarizeni.SCR.Jednotka;
                                // An empty serial number on the encoder keeps the one already
                                // stored on the counter.
                                if (!string.IsNullOrEmpty(zarizeni.SCR.VyrobniCisloPlynomeru))
                                {
                                    objekt.VyrobniCisloPlynomeru = zarizeni.SCR.VyrobniCisloPlynomeru;
                                }
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                        }
                        // Flows get the same inverse digit, with the base factor narrowed to
                        // float.
                        foreach (PRUTOKDATA objekt in treeNodeZarizeni.ListOfAll<PRUTOKDATA>(eObj => eObj.Objekt))
                        {
                            if (zarizeni.SCR != null && zarizeni.SCR.IsEmpty() == false)
                            {
                                objekt.DigitZakladni = (float)zarizeni.SCR.Digit;
                                objekt.DigitZobrazeni = 1;
                                objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                // The flow unit is the Enums.UNIT value 32 above the id that
                                // GetIdJednotky returns for the SCR volume unit text.
                                objekt.Jednotky = ResourceString.GetJednotky((Enums.UNIT)(((byte)ResourceString.GetIdJednotky(zarizeni.SCR.Jednotka)) + 32));
                                if (NastavDesetiny)
                                {
                                    objekt.Desetiny = zarizeni.SCR.Desetiny;
                                }
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                        }
                        break;
                    // Only counters and flows whose encoder type is GWF_SCR are updated. Input 1
                    // reads Namur2 and every other input reads Namur1. The rest follows the SCR
                    // case: the same inverse digit, the unit shift by 32 for flows, and decimals
                    // tied to NastavDesetiny only for flows.
                    case TYP.ENCODER_NAMUR3:
                    case TYP.EXT1:
                        foreach (CITACDATA objekt in treeNodeZarizeni.ListOfAll<CITACDATA>(eObj => eObj.Objekt))
                        {
                            if (objekt.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                            {
                                PARAM_GWF pp = objekt.Vstup == 1 ? zarizeni.Namur2 : zarizeni.Namur1;
                                // An empty parameter block changes nothing on this counter and
                                // skips its propagation.
                                if (!pp.IsEmpty())
                                {
                                    objekt.DigitZakladni = pp.Digit;
                                    objekt.DigitZobrazeni = 1;
                                    objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                    objekt.Pretoceni = pp.Pretoceni;
                                    objekt.Desetiny = pp.Desetiny;
                                    objekt.Jednotky = pp.Jednotka;
                                    if (!string.IsNullOrEmpty(pp.VyrobniCisloPlynomeru))
                                    {
                                        objekt.VyrobniCisloPlynomeru = pp.VyrobniCisloPlynomeru;
                                    }
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                        }
                        foreach (PRUTOKDATA objekt in treeNodeZarizeni.ListOfAll<PRUTOKDATA>(eObj => eObj.Objekt))
                        {
                            if (objekt.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                            {
                                PARAM_GWF pp = objekt.Vstup == 1 ? zarizeni.Namur2 : zarizeni.Namur1;
                                // Same rule for flows: an empty block leaves the flow untouched.
                                if (!pp.IsEmpty())
                                {
                                    objekt.DigitZakladni = (float)pp.Digit;
                                    objekt.DigitZobrazeni = 1;
                                    objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                    objekt.Jednotky = ResourceString.GetJednotky((Enums.UNIT)(((byte)ResourceString.GetIdJednotky(pp.Jednotka)) + 32));
                                    if (NastavDesetiny)
                                    {
                                        objekt.Desetiny = pp.Desetiny;
                                    }
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                        }
                        break;
                    // Only the maximum flow is set, from QMax of the first correction table, and
                    // only when its TabulkaPlatna equals 165, the same value tested for the
                    // correction tables in the HW case. No other counter field changes, and
                    // nothing is propagated.
                    case TYP.ENCODER_HF:
                        foreach (CITACDATA objekt in treeNodeZarizeni.ListOfAll<CITACDATA>(eObj => eObj.Objekt))
                        {
                            if (zarizeni.FlashKorekcniCitac1 != null && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).TabulkaPlatna == 165)
                            {
                                objekt.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).QMax;
                            }
                        }
                        break;
                    // Temperature module with two sensors. The steps are: checksum the module RAM,
                    // pick the reference SUM and serial numbers, and compare them. Only when they
                    // agree are the values stored and every analog quantity of the node rescaled.
                    // A mismatch outside factory initialization adds a warning and leaves the
                    // whole case, so no quantity is rescaled or propagated.
                    case TYP.TEPLOTA_4W:
                        {
                            // ComputeSUM reads a fresh MemoryStream over RamModulu with the
                            // arguments 2 and 118 for this module type; the other module cases
                            // pass different numbers.
                            SUM = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2, 118);

                            // A missing ModulInfo is replaced by a default-constructed parameter
                            // object, so the comparison and scaling then run against its default
                            // values instead of failing on null.
                            PARAMTEPLOTA_4W tp_ = (PARAMTEPLOTA_4W)zarizeni.ModulInfo ?? new PARAMTEPLOTA_4W();

                            TEPLOTA_4WDATA tepZarizeni = ((TEPLOTA_4WDATA)zarizeni);

                            // nastavi 
                            if (!(tepZarizeni.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                            {
                                // The test reads: unless this is a basic quantity while the
                                // instrument's metrology switch is off. If the quantity is not
                                // basic, or the switch is on, the fresh SUM and serial numbers are
                                // stored, and the check below compares against them. A basic
                                // quantity with the switch off is the reload case: values come
                                // from zarizeniPristroje, or stay as they are if it is null, and
                                // the check compares those with the fresh ones.
                                tepZarizeni.SUM = SUM;
                                tepZarizeni.VyrobniCisloPT1 = tp_.VyrobniCisloCidla1;
                                tepZarizeni.VyrobniCisloPT2 = tp_.VyrobniCisloCidla2;
                            }
                            else
                            {
                                if (zarizeniPristroje != null)
                                {
                                    tepZarizeni.SUM = ((TEPLOTA_4WDATA)zarizeniPristroje).SUM;
                                    tepZarizeni.VyrobniCisloPT1 = ((TEPLOTA_4WDATA)zarizeniPristroje).VyrobniCisloPT1;
                                    tepZarizeni.VyrobniCisloPT2 = ((TEPLOTA_4WDATA)zarizeniPristroje).VyrobniCisloPT2;
                                }
                            }

                            // pokud se jedna o vyrobni inicializaci tak nema cenu kontrolovat stejnou pretavbu
                            if (!VyrobniInicializace && (tepZarizeni.SUM != SUM || tepZarizeni.VyrobniCisloPT1 != tp_.VyrobniCisloCidla1 || tepZarizeni.VyrobniCisloPT2 != tp_.VyrobniCisloCidla2))
                            {
                                // The warning text is formatted with the device address. This
                                // break leaves the whole type switch, not a loop, so the method
                                // returns with the quantities unchanged.
                                ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
                                break;
                            }

                            // Reached when the check passed or was skipped for factory
                            // initialization; in both cases the fresh values replace the stored
                            // ones.
                            tepZarizeni.SUM = SUM;
                            tepZarizeni.VyrobniCisloPT1 = tp_.VyrobniCisloCidla1;
                            tepZarizeni.VyrobniCisloPT2 = tp_.VyrobniCisloCidla2;

                            // The Analog selector collects the node's analog quantities. Vstup 0
                            // takes sensor 1's measuring limits and any other Vstup takes sensor
                            // 2's, while the working range that gives digit and offset is shared.
                            foreach (ANALOGDATA objekt in treeNodeZarizeni.ListOfAll<ANALOGDATA>(eObj => eObj.Analog))
                            {
                                // The unit is forced to C before the tests. The second test below
                                // therefore checks the text for C, and the raw branch is taken
                                // only when C or the module's own unit has no text.
                                objekt.TypJednotky = Enums.UNIT.C;

                                if (ResourceString.GetJednotky(tp_.Jednotky).Length == 0 || ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                {
                                    // Without usable unit text, the module's values are taken as
                                    // they are, including its unit. The offset is the lower
                                    // working limit and the digit is the working span over 65535
                                    // counts. For example, −40 to 80 gives offset −40 and digit
                                    // 120 / 65535 ≈ 0.00183, so count 65535 maps back to 80.
                                    objekt.TypJednotky = tp_.Jednotky;
                                    objekt.Offset = tp_.DolniMezPrac;
                                    objekt.Digit = tp_.HorniMezPrac;
                                    // Digit briefly holds the upper limit so the span can be
                                    // formed from the two properties; the order of these two lines
                                    // matters.
                                    objekt.Digit = (objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                    objekt.MinMericiRozsah = objekt.Vstup == 0 ? tp_.DolniMezMer1 : tp_.DolniMezMer2;
                                    objekt.MaxMericiRozsah = objekt.Vstup == 0 ? tp_.HorniMezMer1 : tp_.HorniMezMer2;
                                }
                                else
                                {
                                    // With both units known, the limits are converted from the
                                    // module unit to the quantity unit with measUnitUnit before
                                    // the span is formed, so the digit is expressed in the
                                    // quantity's unit.
                                    objekt.Offset = measUnitUnit(tp_.Jednotky, objekt.TypJednotky, tp_.DolniMezPrac);
                                    objekt.Digit = measUnitUnit(tp_.Jednotky, objekt.TypJednotky, tp_.HorniMezPrac);
                                    objekt.Digit = (objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                    // When JePristrojPakistan is true for the instrument's
                                    // constant parameters, the measuring range keeps its previous
                                    // values; only digit and offset change.
                                    if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                    {
                                        objekt.MinMericiRozsah = measUnitUnit(tp_.Jednotky, objekt.TypJednotky, objekt.Vstup == 0 ? tp_.DolniMezMer1 : tp_.DolniMezMer2);
                                        objekt.MaxMericiRozsah = measUnitUnit(tp_.Jednotky, objekt.TypJednotky, objekt.Vstup == 0 ? tp_.HorniMezMer1 : tp_.HorniMezMer2);
                                    }
                                }

                                // The unit text is refreshed only when the final unit has one;
                                // otherwise the previous Jednotky text stays.
                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                {
                                    objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    // Every analog quantity of the node is propagated, whichever
                                    // sensor's limits it took.
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                            break;
                        }
                    // Combined pressure and temperature module described by PARAMEDT129. It
                    // follows the temperature module's checksum-and-serial sequence, with the
                    // arguments 0 and 252 and a single serial number. Analog quantities with Vstup
                    // 0 are rebuilt as pressure and those with Vstup 1 as temperature. Others are
                    // neither changed nor propagated.
                    case TYP.KOMBICIDLOELGAS:
                        {
                            SUM = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 0, 252);

                            PARAMEDT129 pp = (PARAMEDT129)zarizeni.ModulInfo ?? new PARAMEDT129();

                            TLAKELGASDATA tlakZarizeni = ((TLAKELGASDATA)zarizeni);

                            // nastavi 
                            if (!(zarizeni.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                            {
                                // The same stored-or-reload choice as the temperature module, here
                                // keyed on zarizeni.Bit_ZakladniVelicina. tlakZarizeni is the same
                                // object viewed through its derived type.
                                tlakZarizeni.SUM = SUM;
                                tlakZarizeni.VyrobniCislo = pp.VyrobniCislo;
                            }
                            else
                            {
                                if (zarizeniPristroje != null)
                                {
                                    tlakZarizeni.SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
                                    tlakZarizeni.VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
                                }
                            }

                            // pokud se jedna o vyrobni inicializaci tak nema cenu kontrolovat stejnou pretavbu
                            if (!VyrobniInicializace && (tlakZarizeni.SUM != SUM || tlakZarizeni.VyrobniCislo != pp.VyrobniCislo))
                            {
                                // A mismatch outside factory initialization warns with the device
                                // address and leaves the whole switch, so neither input is
                                // rescaled.
                                ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
                                break;
                            }

                            tlakZarizeni.SUM = SUM;
                            tlakZarizeni.VyrobniCislo = pp.VyrobniCislo;

                            // The TlakTeplotaKC selector picks the analog quantities belonging to
                            // this combined sensor.
                            foreach (ANALOGDATA objekt in treeNodeZarizeni.ListOfAll<ANALOGDATA>(eObj => eObj.TlakTeplotaKC))
                            {
                                if (objekt.Vstup == 0)
                                {
                                    // For the combined sensor type, a pressure quantity whose unit
                                    // id is 32 or higher is reset to kPa; ids below 32 are kept.
                                    // The absolute flag is then set whatever the sensor type.
                                    if (pp.TypSnimace == Enums.EDTSnimac.KombiTlakTepl && (int)objekt.TypJednotky >= 32)
                                    {
                                        objekt.TypJednotky = Enums.UNIT.kPa;
                                    }
                                    objekt.Bit_TlakABS = true;

                                    // The raw branch is taken when either the quantity's or the
                                    // module's pressure unit has no text. It then copies the
                                    // module unit and limits unconverted.
                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0 || ResourceString.GetJednotky(pp.TlakJednotky).Length == 0)
                                    {
                                        objekt.TypJednotky = pp.TlakJednotky;
                                        objekt.Offset = pp.TlakDolniPrac;
                                        // The working span is divided by 65535 in double and
                                        // narrowed to float, with the lower working limit as
                                        // offset.
                                        objekt.Digit = (float)((pp.TlakHorniPrac - pp.TlakDolniPrac) / 65535d);
                                        objekt.MinMericiRozsah = pp.TlakDolniMer;
                                        objekt.MaxMericiRozsah = pp.TlakHorniMer;
                                    }
                                    else
                                    {
                                        objekt.Offset = measUnitUnit(pp.TlakJednotky, objekt.TypJednotky, pp.TlakDolniPrac);
                                        objekt.Digit = measUnitUnit(pp.TlakJednotky, objekt.TypJednotky, pp.TlakHorniPrac);
                                        objekt.Digit = (float)((objekt.Digit - objekt.Offset) / 65535d);
                                        // With JePristrojPakistan true, the measuring range stays
                                        // as it was, just as for the temperature module.
                                        if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                        {
                                            objekt.MinMericiRozsah = measUnitUnit(pp.TlakJednotky, objekt.TypJednotky, pp.TlakDolniMer);
                                            objekt.MaxMericiRozsah = measUnitUnit(pp.TlakJednotky, objekt.TypJednotky, pp.TlakHorniMer);
                                        }
                                    }

                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                    {
                                        objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                    }

                                    // Prepsani i do odvozenych veliciny
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }

                                if (objekt.Vstup == 1)
                                {
                                    // A temperature quantity whose unit id lies outside 32 to 47
                                    // is reset to C for the combined sensor type; ids inside that
                                    // band are kept.
                                    if (pp.TypSnimace == Enums.EDTSnimac.KombiTlakTepl && ((int)objekt.TypJednotky < 32 || (int)objekt.TypJednotky >= 48))
                                    {
                                        objekt.TypJednotky = Enums.UNIT.C;
                                    }

                                    // Same raw-or-converted choice as for pressure, using the
                                    // Teplota limits and TeplotaJednotky.
                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0 || ResourceString.GetJednotky(pp.TeplotaJednotky).Length == 0)
                                    {
                                        objekt.TypJednotky = pp.TeplotaJednotky;
                                        objekt.Offset = pp.TeplotaDolniPrac;
                                        objekt.Digit = (float)((pp.TeplotaHorniPrac - pp.TeplotaDolniPrac) / 65535d);
                                        objekt.MinMericiRozsah = pp.TeplotaDolniMer;
                                        objekt.MaxMericiRozsah = pp.TeplotaHorniMer;
                                    }
                                    else
                                    {
                                        objekt.Offset = measUnitUnit(pp.TeplotaJednotky, objekt.TypJednotky, pp.TeplotaDolniPrac);
                                        objekt.Digit = measUnitUnit(pp.TeplotaJednotky, objekt.TypJednotky, pp.TeplotaHorniPrac);
                                        objekt.Digit = (float)((objekt.Digit - objekt.Offset) / 65535d);
                                        if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                        {
                                            objekt.MinMericiRozsah = measUnitUnit(pp.TeplotaJednotky, objekt.TypJednotky, pp.TeplotaDolniMer);
                                            objekt.MaxMericiRozsah = measUnitUnit(pp.TeplotaJednotky, objekt.TypJednotky, pp.TeplotaHorniMer);
                                        }
                                    }

                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                    {
                                        objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                    }

                                    // Prepsani i do odvozenych veliciny
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                            break;
                        }
                    // Single pressure or temperature module. It runs the same checksum sequence
                    // with the arguments 2 and 118. Then only the first child node of the device
                    // is rebuilt, and only if its tag is an analog quantity.
                    case TYP.TLAKELGAS:
                    case TYP.TEPLOTAELGAS:
                        {
                            SUM = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2, 118);

                            // Tlak
                            PARAMTLAKTEPLOTA tp_ = (PARAMTLAKTEPLOTA)zarizeni.ModulInfo ?? new PARAMTLAKTEPLOTA();

                            TLAKELGASDATA tlakZarizeni = ((TLAKELGASDATA)zarizeni);

                            // nastavi 
                            if (!(zarizeni.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                            {
                                tlakZarizeni.SUM = SUM;
                                tlakZarizeni.VyrobniCislo = tp_.VyrobniCislo;
                            }
                            else
                            {
                                if (zarizeniPristroje != null)
                                {
                                    tlakZarizeni.SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
                                    tlakZarizeni.VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
                                }
                            }

                            // pokud se jedna o vyrobni inicializaci tak nema cenu kontrolovat stejnou pretavbu
                            if (!VyrobniInicializace && (tlakZarizeni.SUM != SUM || tlakZarizeni.VyrobniCislo != tp_.VyrobniCislo))
                            {
                                ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
                                break;
                            }

                            tlakZarizeni.SUM = SUM;
                            tlakZarizeni.VyrobniCislo = tp_.VyrobniCislo;

                            // The node must exist and have at least one child whose tag is ANALOG.
                            // Otherwise nothing is rescaled or propagated, although the fresh SUM
                            // and serial number were already stored above.
                            if (treeNodeZarizeni != null && treeNodeZarizeni.Nodes.Count > 0 && treeNodeZarizeni.Nodes[0].Tag.Typ == TYP.ANALOG)
                            {
                                ANALOGDATA ao = (ANALOGDATA)treeNodeZarizeni.Nodes[0].Tag;

                                // A sensor type of 2 or less, compared as int, moves a unit id of
                                // 32 or higher to kPa. The Teplota type below moves an id outside
                                // 32 to 47 to C.
                                if ((int)tp_.TypSnimace <= 2 && (int)ao.TypJednotky >= 32)
                                {
                                    ao.TypJednotky = Enums.UNIT.kPa;
                                }

                                if (tp_.TypSnimace == Enums.EDTSnimac.Teplota && ((int)ao.TypJednotky < 32 || (int)ao.TypJednotky >= 48))
                                {
                                    ao.TypJednotky = Enums.UNIT.C;
                                }

                                // TlakAbs sets the absolute flag and TlakRel clears it; any other
                                // sensor type leaves it as it was.
                                if (tp_.TypSnimace == Enums.EDTSnimac.TlakAbs)
                                {
                                    ao.Bit_TlakABS = true;
                                }

                                if (tp_.TypSnimace == Enums.EDTSnimac.TlakRel)
                                {
                                    ao.Bit_TlakABS = false;
                                }

                                // Bit_SirokyRozsah is set only for accuracy class C together with
                                // a sensor type below 16 as int, and cleared otherwise, so it is
                                // rewritten on every call.
                                if (tp_.TridaPresnosti == Enums.EDTTrida.C && (int)tp_.TypSnimace < 16)
                                {
                                    ao.Bit_SirokyRozsah = true;
                                }
                                else
                                {
                                    ao.Bit_SirokyRozsah = false;
                                }

                                // The raw branch copies the module unit, working span over 65535
                                // counts, and measuring limits unconverted.
                                if (ResourceString.GetJednotky(ao.TypJednotky).Length == 0 || ResourceString.GetJednotky(tp_.Jednotky).Length == 0)
                                {
                                    ao.TypJednotky = tp_.Jednotky;
                                    ao.Offset = tp_.DolniMezPrac;
                                    ao.Digit = (float)((tp_.HorniMezPrac - tp_.DolniMezPrac) / 65535d);
                                    ao.MinMericiRozsah = tp_.DolniMezMer;
                                    ao.MaxMericiRozsah = tp_.HorniMezMer;
                                }
                                else
                                {
                                    ao.Offset = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezPrac);
                                    ao.Digit = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezPrac);
                                    ao.Digit = (float)((ao.Digit - ao.Offset) / 65535d);
                                    // With JePristrojPakistan true, only digit and offset are
                                    // converted; the measuring range keeps its values.
                                    if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                    {
                                        ao.MinMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezMer);
                                        ao.MaxMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezMer);
                                    }
                                }

                                if (ResourceString.GetJednotky(ao.TypJednotky).Length > 0)
                                {
                                    ao.Jednotky = ResourceString.GetJednotky(ao.TypJednotky);
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(ao);
                                }
                            }

                            break;
                        }
                    // Differential pressure module: a fixed warning, then the checksum sequence
                    // with the arguments 2 and 202. Every analog quantity of the node is
                    // processed. Vstup 0 and 1 get the module's limits, and Vstup 2 gets a range
                    // symmetric about zero. Other inputs get only the unit text refresh and
                    // propagation.
                    case TYP.DIFTLAKELGAS:
                        {
                            ListWarning.Add(Z.S(2040581578), zarizeni);

                            SUM = zarizeni.ComputeSUM(new MemoryStream(zarizeni.RamModulu), 2, 202);

                            // Tlak
                            PARAMTLAKTEPLOTA tp_ = (PARAMTLAKTEPLOTA)zarizeni.ModulInfo ?? new PARAMTLAKTEPLOTA();

                            TLAKELGASDATA tlakZarizeni = ((TLAKELGASDATA)zarizeni);

                            // nastavi 
                            if (!(tlakZarizeni.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                            {
                                tlakZarizeni.SUM = SUM;
                                tlakZarizeni.VyrobniCislo = tp_.VyrobniCislo;
                            }
                            else
                            {
                                if (zarizeniPristroje != null)
                                {
                                    tlakZarizeni.SUM = ((TLAKELGASDATA)zarizeniPristroje).SUM;
                                    tlakZarizeni.VyrobniCislo = ((TLAKELGASDATA)zarizeniPristroje).VyrobniCislo;
                                }
                            }

                            // pokud se jedna o vyrobni inicializaci tak nema cenu kontrolovat stejnou pretavbu
                            if (!VyrobniInicializace && (tlakZarizeni.SUM != SUM || tlakZarizeni.VyrobniCislo != tp_.VyrobniCislo))
                            {
                                ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED), zarizeni.Adresa), Enums.TYPEERRORCOMMUNICATION.METROLOGICAL_TRANSMITER_CHANGED, zarizeni);
                                break;
                            }

                            tlakZarizeni.SUM = SUM;
                            tlakZarizeni.VyrobniCislo = tp_.VyrobniCislo;

                            foreach (ANALOGDATA ao in treeNodeZarizeni.ListOfAll<ANALOGDATA>(eObj => eObj.Analog))
                            {
                                // For the TlakDifAbs sensor type, every analog input with a unit
                                // id of 32 or higher is moved to kPa, input 2 included.
                                if (tp_.TypSnimace == Enums.EDTSnimac.TlakDifAbs && (int)ao.TypJednotky >= 32)
                                {
                                    ao.TypJednotky = Enums.UNIT.kPa;
                                }

                                switch (ao.Vstup)
                                {
                                    case 0:
                                    case 1:
                                        // This case has no JePristrojPakistan test, so converted
                                        // measuring ranges are always written.
                                        if (ResourceString.GetJednotky(tp_.Jednotky).Length == 0 || ResourceString.GetJednotky(ao.TypJednotky).Length == 0)
                                        {
                                            ao.TypJednotky = tp_.Jednotky;
                                            ao.Offset = tp_.DolniMezPrac;
                                            ao.Digit = tp_.HorniMezPrac;
                                            ao.Digit = (ao.Digit - ao.Offset) / (float)0xFFFF;
                                            ao.MinMericiRozsah = tp_.DolniMezMer;
                                            ao.MaxMericiRozsah = tp_.HorniMezMer;
                                        }
                                        else
                                        {
                                            ao.Offset = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezPrac);
                                            ao.Digit = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezPrac);
                                            ao.Digit = (ao.Digit - ao.Offset) / (float)0xFFFF;
                                            ao.MinMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezMer);
                                            ao.MaxMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezMer);
                                        }
                                        break;
                                    // Input 2 gets a range mirrored about zero from the measuring
                                    // limits. 0 to 100 gives −100 to 100, and 20 to 100 gives −80
                                    // to 80. Digit and offset match those of inputs 0 and 1.
                                    case 2:
                                        if (ResourceString.GetJednotky(tp_.Jednotky).Length == 0 || ResourceString.GetJednotky(ao.TypJednotky).Length == 0)
                                        {
                                            ao.TypJednotky = tp_.Jednotky;
                                            ao.Offset = tp_.DolniMezPrac;
                                            ao.Digit = tp_.HorniMezPrac;
                                            ao.Digit = (ao.Digit - ao.Offset) / (float)0xFFFF;
                                            ao.MinMericiRozsah = tp_.DolniMezMer - tp_.HorniMezMer;
                                            ao.MaxMericiRozsah = tp_.HorniMezMer - tp_.DolniMezMer;
                                        }
                                        else
                                        {
                                            ao.Offset = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezPrac);
                                            ao.Digit = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezPrac);
                                            ao.Digit = (ao.Digit - ao.Offset) / (float)0xFFFF;
                                            // In the converted branch, each limit is converted on
                                            // its own before subtracting.
                                            ao.MinMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezMer) - measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezMer);
                                            ao.MaxMericiRozsah = measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.HorniMezMer) - measUnitUnit(tp_.Jednotky, ao.TypJednotky, tp_.DolniMezMer);
                                        }
                                        break;
                                }

                                if (ResourceString.GetJednotky(ao.TypJednotky).Length > 0)
                                {
                                    ao.Jednotky = ResourceString.GetJednotky(ao.TypJednotky);
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(ao);
                                }
                            }
                            break;
                        }
                    // Devices with built-in electronics. Types other than HWNANOELCOR3, HWMELCOR3,
                    // HWLITEELCOR3, HWPICOELCOR and HWPICODATCOM read a separate pressure EEPROM
                    // for Vstup 0 and a temperature flash for Vstup 1. The three ELCOR3 types
                    // listed read one combined pressure-temperature image. After that, the LITE
                    // ELCOR3 temperature flash and the barometric sensor apply to the inputs
                    // AttribZarizeni names. GWF_SCR flows and counters and the gas-meter
                    // correction tables follow.
                    case TYP.HWNANOELCOR:
                    case TYP.HWPICOELCOR:
                    case TYP.HWNANOELCOR3:
                    case TYP.HWPICOELCOR3:
                    case TYP.HWLITEELCOR3:
                    case TYP.HWMELCOR3:
                    case TYP.HWOPTIONMELCOR2:
                    case TYP.HWMAXELCOR2:
                    case TYP.HWPICODATCOM:
                    case TYP.HWULTRAPICOELCOR3:
                    case TYP.HWMELCOR2:
                    case TYP.ENCODER_NAMUR:
                        // Phw is dereferenced for each analog quantity of the node, so a device of
                        // these types is expected to be an HWMELCOR2DATA.
                        Phw = zarizeni as HWMELCOR2DATA;
                        foreach (ANALOGDATA objekt in treeNodeZarizeni.ListOfAll<ANALOGDATA>(eObj => eObj.Analog))
                        {
                            // The three ELCOR3 types take the else branch with the combined image.
                            // HWPICOELCOR and HWPICODATCOM skip both sensor paths and get only the
                            // LITE temperature and barometric steps below. HWPICOELCOR3 and
                            // HWULTRAPICOELCOR3 are not in either list and take the separate-image
                            // path.
                            if (!zarizeni.Typ.In(TYP.HWNANOELCOR3, TYP.HWMELCOR3, TYP.HWLITEELCOR3))
                            {
                                if (!zarizeni.Typ.In(TYP.HWPICOELCOR, TYP.HWPICODATCOM))
                                {
                                    // The pressure image's checksum is taken with the arguments 0
                                    // and 254. The stored-or-reload logic matches the modules, but
                                    // here a mismatch only adds a warning and skips this quantity;
                                    // the loop goes on with the next one.
                                    if (Phw.AnalogEepromTlak != null && objekt.Vstup == 0)
                                    {
                                        SUM = zarizeni.ComputeSUM(new MemoryStream(Phw.AnalogEepromTlak.Data), 0, 254);

                                        //Pokud není zaroven nastaveny prepinac na metrologii
                                        if (!(Phw.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                        {
                                            // Stores the fresh serial number and checksum; the
                                            // comparison below then checks against these values.
                                            Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlak.VyrobniCislo;
                                            Phw.SUM = SUM;
                                        }
                                        else
                                        {
                                            // reload
                                            if (zarizeniPristroje != null)
                                            {
                                                Phw.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
                                                Phw.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
                                            }
                                        }
                                        // In factory initialization the comparison is skipped and
                                        // the else branch always runs.
                                        if (!VyrobniInicializace && (Phw.SUM != SUM || Phw.VyrobniCisloTlaku != Phw.AnalogEepromTlak.VyrobniCislo))
                                        {
                                            ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), Phw.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
                                        }
                                        else
                                        {
                                            Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlak.VyrobniCislo;
                                            Phw.SUM = SUM;

                                            // Sensor types of 2 or less move a unit id of 32 or
                                            // higher to kPa. Type 1 sets the absolute flag, type 2
                                            // clears it, and other types leave it.
                                            if (Phw.AnalogEepromTlak.TypSnimace <= 2 && (int)objekt.TypJednotky >= 32)
                                            {
                                                objekt.TypJednotky = Enums.UNIT.kPa;
                                            }

                                            if (Phw.AnalogEepromTlak.TypSnimace == 1)
                                            {
                                                objekt.Bit_TlakABS = true;
                                            }

                                            if (Phw.AnalogEepromTlak.TypSnimace == 2)
                                            {
                                                objekt.Bit_TlakABS = false;
                                            }

                                            // The pressure image is in kPa. When the quantity's
                                            // unit has no text, the quantity is reset to kPa with
                                            // raw limits; otherwise the limits are converted from
                                            // kPa.
                                            if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                            {
                                                objekt.TypJednotky = Enums.UNIT.kPa;
                                                objekt.Offset = Phw.AnalogEepromTlak.TlakDolniPrac;
                                                objekt.Digit = (Phw.AnalogEepromTlak.TlakHorniPrac - Phw.AnalogEepromTlak.TlakDolniPrac) / 65535f;
                                                objekt.MinMericiRozsah = Phw.AnalogEepromTlak.TlakDolniMer;
                                                objekt.MaxMericiRozsah = Phw.AnalogEepromTlak.TlakHorniMer;
                                            }
                                            else
                                            {
                                                objekt.Offset = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlak.TlakDolniPrac);
                                                objekt.Digit = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlak.TlakHorniPrac);
                                                objekt.Digit = (float)(objekt.Digit - objekt.Offset) / 65535f;
                                                // With JePristrojPakistan true, the measuring range
                                                // stays as it was.
                                                if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                                {
                                                    objekt.MinMericiRozsah = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlak.TlakDolniMer);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlak.TlakHorniMer);
                                                }
                                            }

                                            if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                            {
                                                objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                            }

                                            // Prepsani i do odvozenych veliciny
                                            if (!NePrepisovatDoOdvozeneVeliciny)
                                            {
                                                PrepisDoOdvozeneVeliciny(objekt);
                                            }
                                        }
                                    }

                                    // The temperature flash for Vstup 1 has no checksum, only a
                                    // serial number. The reload test here reads the quantity's
                                    // Bit_VelicinaMetrolog, not the device's Bit_ZakladniVelicina.
                                    if (Phw.AnalogFlashTeplota != null && objekt.Vstup == 1)
                                    {
                                        if (!(objekt.Bit_VelicinaMetrolog && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                        {
                                            Phw.VyrobniCisloTeploty = Phw.AnalogFlashTeplota.VyrobniCisloTeploty;
                                        }
                                        else
                                        {
                                            // reload
                                            if (zarizeniPristroje != null)
                                            {
                                                Phw.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
                                            }
                                        }
                                        if (!VyrobniInicializace && Phw.VyrobniCisloTeploty != Phw.AnalogFlashTeplota.VyrobniCisloTeploty)
                                        {
                                            ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_TEMP_TRANSMITER_CHANGED), Phw.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
                                        }
                                        else
                                        {
                                            Phw.VyrobniCisloTeploty = Phw.AnalogFlashTeplota.VyrobniCisloTeploty;
                                            // Unit ids outside 32 to 47 are reset to C, so the
                                            // empty-text fallback below is reached only if C
                                            // itself has no text. The flash limits are taken as C.
                                            if ((int)objekt.TypJednotky < 32 || (int)objekt.TypJednotky >= 48)
                                            {
                                                objekt.TypJednotky = Enums.UNIT.C;
                                            }
                                            if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                            {
                                                objekt.TypJednotky = Enums.UNIT.C;
                                                objekt.Offset = Phw.AnalogFlashTeplota.MinPracovniRozsah;
                                                objekt.Digit = Phw.AnalogFlashTeplota.MaxPracovniRozsah;
                                                objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                objekt.MinMericiRozsah = Phw.AnalogFlashTeplota.MinMericiRozsah;
                                                objekt.MaxMericiRozsah = Phw.AnalogFlashTeplota.MaxMericiRozsah;
                                            }
                                            else
                                            {
                                                objekt.Offset = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogFlashTeplota.MinPracovniRozsah);
                                                objekt.Digit = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogFlashTeplota.MaxPracovniRozsah);
                                                objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                                {
                                                    objekt.MinMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogFlashTeplota.MinMericiRozsah);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogFlashTeplota.MaxMericiRozsah);
                                                }
                                            }

                                            if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                            {
                                                objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                            }

                                            // Prepsani i do odvozenych veliciny
                                            if (!NePrepisovatDoOdvozeneVeliciny)
                                            {
                                                PrepisDoOdvozeneVeliciny(objekt);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without Umi_a_ma_CidloLite, the combined image is
                                    // checksummed with the arguments 0 and 192, plus 30 when the
                                    // image's software version is 3.07 or later, giving 222. With
                                    // Umi_a_ma_CidloLite the arguments are 0 and 318, and the base
                                    // units are fixed at kPa and C.
                                    if (!treeStructurePristroje.ConstParam.Umi_a_ma_CidloLite)
                                    {
                                        // !(Vstup > 1) admits inputs 0 and 1 only. The first such
                                        // quantity triggers the single check, guarded by objKC03.
                                        if (Phw.AnalogEepromTlakTeplota != null && !(objekt.Vstup > 1))
                                        {
                                            if (!objKC03)
                                            {
                                                SUM = zarizeni.ComputeSUM(new MemoryStream(Phw.AnalogEepromTlakTeplota.Data), 0, 192 + (Phw.AnalogEepromTlakTeplota.iVerzeSW >= 3.07 ? 30 : 0));
                                                if (!(Phw.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                                {
                                                    Phw.SUM = SUM;
                                                    // Both serial numbers are set from the image's
                                                    // single VyrobniCislo.
                                                    Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                    Phw.VyrobniCisloTeploty = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                }
                                                else
                                                {
                                                    // reload
                                                    if (zarizeniPristroje != null)
                                                    {
                                                        // Reload case: SUM and both serials come from the
                                                        // instrument's copy of the device when it is
                                                        // present.
                                                        Phw.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
                                                        Phw.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
                                                        Phw.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
                                                    }
                                                }

                                                // Only the checksum and the pressure serial are
                                                // compared, because the temperature serial always
                                                // equals it.
                                                if (!VyrobniInicializace && (Phw.SUM != SUM || Phw.VyrobniCisloTlaku != Phw.AnalogEepromTlakTeplota.VyrobniCislo))
                                                {
                                                    ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), Phw.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
                                                }
                                                else
                                                {
                                                    Phw.SUM = SUM;
                                                    Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                    Phw.VyrobniCisloTeploty = Phw.AnalogEepromTlakTeplota.VyrobniCislo;

                                                    // Records whether the image is version 3.07 or
                                                    // later, the same test that widened the checksum
                                                    // length. It is updated only when the check passes.
                                                    Phw.Bit_NoveAnalogoveCidlo = Phw.AnalogEepromTlakTeplota.iVerzeSW >= 3.07;
                                                }

                                                // Set whether or not the check passed, so later
                                                // quantities neither repeat nor retry it.
                                                objKC03 = true;
                                            }
                                        }
                                        // This block is gated by the same reload condition again,
                                        // not by the check result. Outside the reload case the
                                        // check compares freshly stored values, and in the reload
                                        // case this block is skipped entirely, so those quantities
                                        // keep their scaling.
                                        if (!(Phw.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                        {
                                            if (Phw.AnalogEepromTlakTeplota != null && objekt.Vstup == 0)
                                            {
                                                // Sensor type 3 moves a pressure unit id of 32 or
                                                // higher to kPa, and the absolute flag is then set
                                                // for every combined sensor.
                                                if (Phw.AnalogEepromTlakTeplota.TypSnimace == 3 && (int)objekt.TypJednotky >= 32)
                                                {
                                                    objekt.TypJednotky = Enums.UNIT.kPa;
                                                }

                                                objekt.Bit_TlakABS = true;

                                                // The raw branch copies the image's own pressure
                                                // unit. The converted branch has no
                                                // JePristrojPakistan test, so the measuring range is
                                                // always written.
                                                if (ResourceString.GetJednotky(Phw.AnalogEepromTlakTeplota.TlakTypJednotky).Length == 0 || ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                                {
                                                    objekt.TypJednotky = Phw.AnalogEepromTlakTeplota.TlakTypJednotky;
                                                    objekt.Offset = Phw.AnalogEepromTlakTeplota.TlakDolniPrac;
                                                    objekt.Digit = (float)(Phw.AnalogEepromTlakTeplota.TlakHorniPrac - Phw.AnalogEepromTlakTeplota.TlakDolniPrac) / 65535f;
                                                    objekt.MinMericiRozsah = Phw.AnalogEepromTlakTeplota.TlakDolniMer;
                                                    objekt.MaxMericiRozsah = Phw.AnalogEepromTlakTeplota.TlakHorniMer;
                                                }
                                                else
                                                {
                                                    objekt.Offset = measUnitUnit(Phw.AnalogEepromTlakTeplota.TlakTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakDolniPrac);
                                                    objekt.Digit = measUnitUnit(Phw.AnalogEepromTlakTeplota.TlakTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakHorniPrac);
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / 65535f;
                                                    objekt.MinMericiRozsah = measUnitUnit(Phw.AnalogEepromTlakTeplota.TlakTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakDolniMer);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Phw.AnalogEepromTlakTeplota.TlakTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakHorniMer);
                                                }

                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                                {
                                                    objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                                }

                                                // Prepsani i do odvozenych veliciny
                                                if (!NePrepisovatDoOdvozeneVeliciny)
                                                {
                                                    PrepisDoOdvozeneVeliciny(objekt);
                                                }
                                            }

                                            if (Phw.AnalogEepromTlakTeplota != null && objekt.Vstup == 1)
                                            {
                                                // Sensor type 3 moves a temperature unit id outside
                                                // 32 to 47 to C before the same raw-or-converted
                                                // choice.
                                                if (Phw.AnalogEepromTlakTeplota.TypSnimace == 3 && ((int)objekt.TypJednotky < 32 || (int)objekt.TypJednotky >= 48))
                                                {
                                                    objekt.TypJednotky = Enums.UNIT.C;
                                                }

                                                if (ResourceString.GetJednotky(Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky).Length == 0 || ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                                {
                                                    objekt.TypJednotky = Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky;
                                                    objekt.Offset = Phw.AnalogEepromTlakTeplota.TeplotaDolniPrac;
                                                    // Digit briefly holds the upper working limit before
                                                    // the span is formed, so these two lines must stay
                                                    // in this order.
                                                    objekt.Digit = Phw.AnalogEepromTlakTeplota.TeplotaHorniPrac;
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / 65535f;
                                                    objekt.MinMericiRozsah = Phw.AnalogEepromTlakTeplota.TeplotaDolniMer;
                                                    objekt.MaxMericiRozsah = Phw.AnalogEepromTlakTeplota.TeplotaHorniMer;
                                                }
                                                else
                                                {
                                                    objekt.Offset = measUnitUnit(Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaDolniPrac);
                                                    objekt.Digit = measUnitUnit(Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaHorniPrac);
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / 65535f;
                                                    objekt.MinMericiRozsah = measUnitUnit(Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaDolniMer);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Phw.AnalogEepromTlakTeplota.TeplotaTypJednotky, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaHorniMer);
                                                }

                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                                {
                                                    objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                                }

                                                // Prepsani i do odvozenych veliciny
                                                if (!NePrepisovatDoOdvozeneVeliciny)
                                                {
                                                    PrepisDoOdvozeneVeliciny(objekt);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The sensor described by Umi_a_ma_CidloLite uses the same
                                        // once-only check, with the longer checksum length of 318.
                                        // Bit_NoveAnalogoveCidlo is not updated on this path.
                                        if (Phw.AnalogEepromTlakTeplota != null && !(objekt.Vstup > 1))
                                        {
                                            if (!objKC03)
                                            {
                                                SUM = zarizeni.ComputeSUM(new MemoryStream(zarizeni.AnalogEepromTlakTeplota.Data), 0, 318);
                                                if (!(Phw.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                                {
                                                    Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                    Phw.VyrobniCisloTeploty = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                    Phw.SUM = SUM;
                                                }
                                                else
                                                {
                                                    // reload
                                                    if (zarizeniPristroje != null)
                                                    {
                                                        Phw.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
                                                        Phw.VyrobniCisloTlaku = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTlaku;
                                                        Phw.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
                                                    }
                                                }

                                                // As above, only SUM and the pressure serial are
                                                // compared, and a mismatch leaves the values from
                                                // the reload.
                                                if (!VyrobniInicializace && (Phw.SUM != SUM || Phw.VyrobniCisloTlaku != Phw.AnalogEepromTlakTeplota.VyrobniCislo))
                                                {
                                                    ListWarning.Add(String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED), Phw.Adresa), Enums.TYPEERRORCOMMUNICATION.ANALOG_PRESS_TRANSMITER_CHANGED, zarizeni);
                                                }
                                                else
                                                {
                                                    Phw.SUM = SUM;
                                                    Phw.VyrobniCisloTlaku = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                    Phw.VyrobniCisloTeploty = Phw.AnalogEepromTlakTeplota.VyrobniCislo;
                                                }

                                                objKC03 = true;
                                            }
                                        }
                                        // Same gating as the other combined path, so a quantity in
                                        // the reload case is not rescaled here.
                                        if (!(Phw.Bit_ZakladniVelicina && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                        {
                                            if (Phw.AnalogEepromTlakTeplota != null && objekt.Vstup == 0)
                                            {
                                                // Every combined pressure input is marked absolute.
                                                // Its unit is only replaced when its text is empty,
                                                // in which case kPa is used.
                                                objekt.Bit_TlakABS = true;

                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                                {
                                                    objekt.TypJednotky = Enums.UNIT.kPa;
                                                    objekt.Offset = Phw.AnalogEepromTlakTeplota.TlakDolniPrac;
                                                    objekt.Digit = Phw.AnalogEepromTlakTeplota.TlakHorniPrac;
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                    objekt.MinMericiRozsah = Phw.AnalogEepromTlakTeplota.TlakDolniMer;
                                                    objekt.MaxMericiRozsah = Phw.AnalogEepromTlakTeplota.TlakHorniMer;
                                                }
                                                else
                                                {
                                                    objekt.Offset = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakDolniPrac);
                                                    objekt.Digit = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakHorniPrac);
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                    objekt.MinMericiRozsah = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakDolniMer);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TlakHorniMer);
                                                }

                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                                {
                                                    objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                                }

                                                // Prepsani i do odvozenych veliciny
                                                if (!NePrepisovatDoOdvozeneVeliciny)
                                                {
                                                    PrepisDoOdvozeneVeliciny(objekt);
                                                }
                                            }

                                            // Temperature from the same image, in C. Without unit
                                            // text the quantity is reset to C with raw limits;
                                            // otherwise the limits are converted from C.
                                            if (Phw.AnalogEepromTlakTeplota != null && objekt.Vstup == 1)
                                            {
                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                                {
                                                    objekt.TypJednotky = Enums.UNIT.C;
                                                    objekt.Offset = Phw.AnalogEepromTlakTeplota.TeplotaDolniPrac;
                                                    objekt.Digit = Phw.AnalogEepromTlakTeplota.TeplotaHorniPrac;
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                    objekt.MinMericiRozsah = Phw.AnalogEepromTlakTeplota.TeplotaDolniMer;
                                                    objekt.MaxMericiRozsah = Phw.AnalogEepromTlakTeplota.TeplotaHorniMer;
                                                }
                                                else
                                                {
                                                    objekt.Offset = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaDolniPrac);
                                                    objekt.Digit = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaHorniPrac);
                                                    objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                                    objekt.MinMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaDolniMer);
                                                    objekt.MaxMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.AnalogEepromTlakTeplota.TeplotaHorniMer);
                                                }

                                                if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                                {
                                                    objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                                }

                                                // Prepsani i do odvozenych veliciny
                                                if (!NePrepisovatDoOdvozeneVeliciny)
                                                {
                                                    PrepisDoOdvozeneVeliciny(objekt);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Applies to the input AttribZarizeni.Teplota names, only for
                            // HWLITEELCOR3 with a temperature flash present. The flash object is
                            // serialized and its CRC16 recomputed before use, and that CRC16
                            // serves as the checksum. Phw.SUM is the same property the
                            // combined-image check writes, so for this type it ends up holding
                            // whichever block wrote it last in the loop.
                            if (Phw.FlashTeplotaLiteELCOR3 != null && zarizeni.Typ == Enums.TYP.HWLITEELCOR3 && objekt.Vstup == zarizeni.AttribZarizeni.Teplota)
                            {
                                Phw.FlashTeplotaLiteELCOR3.Serialize();
                                Phw.FlashTeplotaLiteELCOR3.CRC16 = Phw.FlashTeplotaLiteELCOR3.ComputeCRC16();
                                // The reload test reads the quantity's Bit_VelicinaMetrolog, as
                                // for the separate temperature flash.
                                if (!(objekt.Bit_VelicinaMetrolog && !treeStructurePristroje.ConstParam.PrepinacMetrologicky))
                                {
                                    Phw.SUM = Phw.FlashTeplotaLiteELCOR3.CRC16;
                                    Phw.VyrobniCisloTeploty = Phw.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty;
                                }
                                else
                                {
                                    // reload
                                    if (zarizeniPristroje != null)
                                    {
                                        Phw.SUM = ((HWMELCOR2DATA)zarizeniPristroje).SUM;
                                        Phw.VyrobniCisloTeploty = ((HWMELCOR2DATA)zarizeniPristroje).VyrobniCisloTeploty;
                                    }
                                }
                                // The warning here passes only the error kind and the device, with
                                // no formatted address text.
                                if (!VyrobniInicializace && (Phw.SUM != Phw.FlashTeplotaLiteELCOR3.CRC16 || Phw.VyrobniCisloTeploty != Phw.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty))
                                {
                                    ListWarning.Add(Enums.TYPEERRORCOMMUNICATION.ANALOG_I2C_TEMP_TRANSMITER_CHANGED, zarizeni);
                                }
                                else
                                {
                                    Phw.SUM = Phw.FlashTeplotaLiteELCOR3.CRC16;
                                    Phw.VyrobniCisloTeploty = Phw.FlashTeplotaLiteELCOR3.VyrobniCisloTeploty;

                                    // Unit ids outside 32 to 47 become C before the unit-text
                                    // test.
                                    if ((int)objekt.TypJednotky < 32 || (int)objekt.TypJednotky >= 48)
                                    {
                                        objekt.TypJednotky = Enums.UNIT.C;
                                    }

                                    // Without unit text the flash's own Jednotka is used with raw
                                    // limits. The converted branch treats the flash values as C.
                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length == 0)
                                    {
                                        objekt.TypJednotky = Phw.FlashTeplotaLiteELCOR3.Jednotka;
                                        objekt.Offset = Phw.FlashTeplotaLiteELCOR3.MinPracovniRozsah;
                                        objekt.Digit = Phw.FlashTeplotaLiteELCOR3.MaxPracovniRozsah;
                                        objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                        objekt.MinMericiRozsah = Phw.FlashTeplotaLiteELCOR3.MinMericiRozsah;
                                        objekt.MaxMericiRozsah = Phw.FlashTeplotaLiteELCOR3.MaxMericiRozsah;
                                    }
                                    else
                                    {
                                        objekt.Offset = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.FlashTeplotaLiteELCOR3.MinPracovniRozsah);
                                        objekt.Digit = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.FlashTeplotaLiteELCOR3.MaxPracovniRozsah);
                                        objekt.Digit = (float)(objekt.Digit - objekt.Offset) / (float)0xFFFF;
                                        if (!JePristrojPakistan(treeStructurePristroje.ConstParam))
                                        {
                                            objekt.MinMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.FlashTeplotaLiteELCOR3.MinMericiRozsah);
                                            objekt.MaxMericiRozsah = measUnitUnit(Enums.UNIT.C, objekt.TypJednotky, Phw.FlashTeplotaLiteELCOR3.MaxMericiRozsah);
                                        }
                                    }

                                    if (ResourceString.GetJednotky(objekt.TypJednotky).Length > 0)
                                    {
                                        objekt.Jednotky = ResourceString.GetJednotky(objekt.TypJednotky);
                                    }

                                    // Prepsani i do odvozenych veliciny
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                            if (Phw.FlashBaromTlak != null && objekt.Vstup == zarizeni.AttribZarizeni.BarTlak)
                            {
                                // Sensor type 0 gets fixed scaling of 0.0018158236 kPa per count
                                // from 1 kPa. For example, 65535 counts then give about 120 kPa.
                                // Other types keep the Digit and Offset already on the quantity,
                                // which are in its unit.
                                if (Phw.FlashBaromTlak.TypCidla == 0)
                                {
                                    objekt.Digit = 0.0018158236f;
                                    objekt.Offset = 1f;

                                    // Both kPa literals are converted into the quantity's current
                                    // unit; TypJednotky itself is not changed here.
                                    objekt.Digit = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, objekt.Digit);
                                    objekt.Offset = measUnitUnit(Enums.UNIT.kPa, objekt.TypJednotky, objekt.Offset);
                                }

                                // For every sensor type the measuring range becomes 5 to 115 in
                                // the base unit, converted by DigitJednotek and OffsetJednotek of
                                // the quantity's unit.
                                objekt.MinMericiRozsah = (float)(5d * Constants.DigitJednotek[objekt.TypJednotky] + Constants.OffsetJednotek[objekt.TypJednotky]);
                                objekt.MaxMericiRozsah = (float)(115d * Constants.DigitJednotek[objekt.TypJednotky] + Constants.OffsetJednotek[objekt.TypJednotky]);
                            }
                        }

                        // Here every GWF_SCR flow reads Namur1, whatever its Vstup. The
                        // null-conditional test treats a missing Namur1 like an empty one: null ==
                        // false is false, so the block is skipped.
                        foreach (PRUTOKDATA objekt in treeNodeZarizeni.ListOfAll<PRUTOKDATA>(eObj => eObj.Objekt))
                        {
                            if (objekt.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                            {
                                if (zarizeni.Namur1?.IsEmpty() == false)
                                {
                                    objekt.DigitZakladni = (float)zarizeni.Namur1.Digit;
                                    objekt.DigitZobrazeni = 1;
                                    objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                    // As in the encoder cases, the flow unit is the Enums.UNIT
                                    // value 32 above the id of Namur1's volume unit text.
                                    objekt.Jednotky = ResourceString.GetJednotky((Enums.UNIT)(((byte)ResourceString.GetIdJednotky(zarizeni.Namur1.Jednotka)) + 32));
                                    if (NastavDesetiny)
                                    {
                                        objekt.Desetiny = zarizeni.Namur1.Desetiny;
                                    }
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                        }
                        // Only CITAC and CITACDOUBLE counters with a GWF_SCR encoder take Namur1,
                        // with decimals and rollover set regardless of NastavDesetiny. The
                        // correction-table blocks below run later for the same counter. They can
                        // override digit, decimals, units and rollover of the double counter on
                        // input 0 or 1.
                        foreach (CITACDATA objekt in treeNodeZarizeni.ListOfAll<CITACDATA>(eObj => eObj.Objekt))
                        {
                            if (objekt.Typ.In(TYP.CITAC, TYP.CITACDOUBLE) && objekt.TypEncoderu == Enums.TYPENKODERU.GWF_SCR)
                            {
                                if (zarizeni.Namur1?.IsEmpty() == false)
                                {
                                    objekt.DigitZakladni = zarizeni.Namur1.Digit;
                                    objekt.DigitZobrazeni = 1;
                                    objekt.Digit = 1 / (objekt.DigitZakladni * objekt.DigitZobrazeni);
                                    objekt.Pretoceni = zarizeni.Namur1.Pretoceni;
                                    objekt.Desetiny = zarizeni.Namur1.Desetiny;
                                    objekt.Jednotky = zarizeni.Namur1.Jednotka;
                                    if (!string.IsNullOrEmpty(zarizeni.Namur1.VyrobniCisloPlynomeru))
                                    {
                                        objekt.VyrobniCisloPlynomeru = zarizeni.Namur1.VyrobniCisloPlynomeru;
                                    }
                                    if (!NePrepisovatDoOdvozeneVeliciny)
                                    {
                                        PrepisDoOdvozeneVeliciny(objekt);
                                    }
                                }
                            }
                            // First correction table, for the double counter on input 0, when the
                            // instrument can act as a gas meter. A TabulkaPlatna other than 165
                            // writes defaults, and 165 takes the table's values.
                            if (treeStructurePristroje.ConstParam.UmiBytPlynomer && zarizeni.FlashKorekcniCitac1 != null && objekt.Typ == TYP.CITACDOUBLE && objekt.Vstup == 0)
                            {
                                if (((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).TabulkaPlatna != 165)
                                {
                                    // The defaults are base factor 1, Wiegand direction on and VF
                                    // off, 9 whole digits, no decimals, m3 and a maximum flow of
                                    // 1.
                                    objekt.DigitZakladni = 1;
                                    VypoctiCitacDigit(objekt);
                                    objekt.Bit_VFVstup = false;
                                    objekt.Bit_SmerWiegand = true;

                                    objekt.PocetCelychMist = 9;
                                    objekt.Desetiny = 0;
                                    objekt.Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                    objekt.MaxPrutok = (float)1;
                                    // On ELCOR3 instruments, Pretoceni holds the digit count
                                    // itself (9). Elsewhere it holds 10 to that power, 1000000000,
                                    // which still fits in uint.
                                    if (treeStructurePristroje.ConstParam.Umi_ELCOR3)
                                    {
                                        objekt.Pretoceni = (uint)objekt.PocetCelychMist;
                                    }
                                    else
                                    {
                                        objekt.Pretoceni = (uint)Math.Pow(10, objekt.PocetCelychMist);
                                    }
                                }
                                else
                                {
                                    // With a valid table, gas meter type, digit counts, unit and
                                    // both flow limits come from it.
                                    objekt.TypPlynomeru = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).TypPlynomeru;
                                    objekt.DigitZakladni = 1;
                                    VypoctiCitacDigit(objekt);
                                    objekt.Bit_VFVstup = false;
                                    objekt.Bit_SmerWiegand = true;
                                    objekt.PocetCelychMist = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).PocetCelychMist;

                                    // On ELCOR3 a positive digit count is stored directly. 0 falls
                                    // back to 10 for a segment display and 11 otherwise.
                                    if (treeStructurePristroje.ConstParam.Umi_ELCOR3)
                                    {
                                        if (objekt.PocetCelychMist > 0)
                                        {
                                            objekt.Pretoceni = (uint)objekt.PocetCelychMist;
                                        }
                                        else
                                        {
                                            if (treeStructurePristroje.ConstParam.JeDisplaySegmentovy)
                                            {
                                                objekt.Pretoceni = 10;
                                            }
                                            else
                                            {
                                                objekt.Pretoceni = 11;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Off ELCOR3 the rollover is 10 to the digit count through
                                        // Math.Pow. Counts above 9 exceed the uint range, and an
                                        // unchecked cast of such a double gives an unspecified
                                        // result.
                                        objekt.Pretoceni = (uint)Math.Pow(10, objekt.PocetCelychMist);
                                    }
                                    objekt.Desetiny = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).PocetDesetinnychMist;
                                    objekt.Jednotky = ResourceString.GetJednotky(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).Jednotka);
                                    objekt.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).QMax;
                                    objekt.MinPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac1).QMin;
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }

                                // SystemData.PocetCelychMistObjemPrep follows the digit count of
                                // counter input 0 only, set after propagation. The second table
                                // below does not touch it.
                                SystemData.PocetCelychMistObjemPrep = objekt.PocetCelychMist;
                            }
                            // Second correction table, for input 1 with FlashKorekcniCitac2, under
                            // the same rules. In its default branch Pretoceni is set before
                            // decimals and units, which does not change the result.
                            if (treeStructurePristroje.ConstParam.UmiBytPlynomer && zarizeni.FlashKorekcniCitac2 != null && objekt.Typ == TYP.CITACDOUBLE && objekt.Vstup == 1)
                            {
                                if (((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).TabulkaPlatna != 165)
                                {
                                    objekt.DigitZakladni = 1;
                                    VypoctiCitacDigit(objekt);
                                    objekt.Bit_VFVstup = false;
                                    objekt.Bit_SmerWiegand = true;

                                    objekt.PocetCelychMist = 9;
                                    if (treeStructurePristroje.ConstParam.Umi_ELCOR3)
                                    {
                                        objekt.Pretoceni = (uint)objekt.PocetCelychMist;
                                    }
                                    else
                                    {
                                        objekt.Pretoceni = (uint)Math.Pow(10, objekt.PocetCelychMist);
                                    }
                                    objekt.Desetiny = 0;
                                    objekt.Jednotky = ResourceString.GetJednotky(Enums.UNIT.m3);
                                    objekt.MaxPrutok = (float)1;
                                }
                                else
                                {
                                    // Table values for input 1, taken exactly as for input 0 but
                                    // from the second table.
                                    objekt.TypPlynomeru = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).TypPlynomeru;
                                    objekt.DigitZakladni = 1;
                                    VypoctiCitacDigit(objekt);
                                    objekt.Bit_VFVstup = false;
                                    objekt.Bit_SmerWiegand = true;
                                    objekt.PocetCelychMist = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).PocetCelychMist;
                                    if (treeStructurePristroje.ConstParam.Umi_ELCOR3)
                                    {
                                        if (objekt.PocetCelychMist > 0)
                                        {
                                            objekt.Pretoceni = (uint)objekt.PocetCelychMist;
                                        }
                                        else
                                        {
                                            if (treeStructurePristroje.ConstParam.JeDisplaySegmentovy)
                                            {
                                                objekt.Pretoceni = 10;
                                            }
                                            else
                                            {
                                                objekt.Pretoceni = 11;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        objekt.Pretoceni = (uint)Math.Pow(10, objekt.PocetCelychMist);
                                    }
                                    objekt.Desetiny = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).PocetDesetinnychMist;
                                    objekt.Jednotky = ResourceString.GetJednotky(((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).Jednotka);
                                    objekt.MaxPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).QMax;
                                    objekt.MinPrutok = ((FLASHKOREKCEPLYNOMERU_2)zarizeni.FlashKorekcniCitac2).QMin;
                                }

                                // Prepsani i do odvozenych veliciny
                                if (!NePrepisovatDoOdvozeneVeliciny)
                                {
                                    PrepisDoOdvozeneVeliciny(objekt);
                                }
                            }
                        }
                        // Ends the HW case after the analog, flow and counter passes; the method
                        // then returns.
                        break;
                }
            }
        }
    }
}
