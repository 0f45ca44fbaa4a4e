/*
 * Prepares an AvailableTyp entry for display by resolving its name and deciding whether it can be
 * selected under the current configuration. The name is first resolved through ResourceString. For
 * branded device types, that resolved name is then used as the key into an OEM name table, picking
 * the entry for the configured brand. A switch on Typ then sets Enable from the Je* presence
 * flags, the AIO board and sensor counts, and SystemData.Typ and Umi_ELCOR3. Any type without a
 * case throws, and the updated value is returned.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric;

/// <summary>
/// Parameters model describing configuration options and available hardware modules.
/// </summary>
public partial class PARAM
{
    /// <summary>
    /// Tree structure of available parameters and hardware modules.
    /// Exposes properties for feature flags (JeHW*, JeEXT*, JeEncoder*, etc.)
    /// and device counts (PocetDesekAIO_SLOT*, PocetCidelIB*).
    /// </summary>
    public partial class TreeStructure
    {
        /// <summary>
        /// Enriches an AvailableTyp with UI name (via ResourceString) and enable logic based on system configuration.
        /// </summary>
        private AvailableTyp TypAsAvailable(AvailableTyp avtyp)
        {
            // When GetString returns null, the original text is kept as the name, so an unresolved
            // key still shows something.
            avtyp.Nazev = ResourceString.GetString(avtyp.Nazev) ?? avtyp.Nazev;
            // Only these types take a brand-specific name. DATCOMAMR3 is enabled as a device below
            // but is not in this list, so it keeps its resource name.
            if (avtyp.Typ.In(Enums.TYP.UPS, Enums.TYP.PRISTROJELGAS2, Enums.TYP.DATCOMRTU, Enums.TYP.ELCOR2, Enums.TYP.MELCOR2, Enums.TYP.MAXELCOR2, Enums.TYP.DATCOM2, Enums.TYP.DATCOMK4, Enums.TYP.DATCOMAMR2, Enums.TYP.ELCOR94, Enums.TYP.DATCOM, Enums.TYP.uELCOR, Enums.TYP.SIP01, Enums.TYP.DRESSERMC2))
            {
                // A null ConstParam or a null oem both fall back to 0 before the cast.
                Enums.OEM_Version vers = (Enums.OEM_Version)((int?)ConstParam?.oem ?? 0);
                // Values outside the OEM_Version enum are replaced with PELMELIO so the table
                // lookup always uses a defined brand.
                if (!Enum.IsDefined(typeof(Enums.OEM_Version), vers))
                    vers = Enums.OEM_Version.PELMELIO; // Default to pelmelio if unsupported

                // The key is the name produced above, so the table keys must match the text
                // ResourceString returns. The brand's numeric value picks the entry within that
                // key's row.
                avtyp.Nazev = Constants.NameByOEM[avtyp.Nazev][(byte)(int)vers];

                // The prefix is added after the OEM lookup, giving "<DSPristroj text> <brand
                // name>".
                if (avtyp.Typ == Enums.TYP.PRISTROJELGAS2)
                    avtyp.Nazev = $"{ResourceString.GetString("DSPristroj")} {avtyp.Nazev}"; // Device - with nativeString prefix
            }

            // Every case assigns Enable, so its incoming value never survives for a handled type.
            switch (avtyp.Typ)
            {
                case Enums.TYP.DATCOM:
                case Enums.TYP.ELCOR94:
                case Enums.TYP.ELCOR2:
                case Enums.TYP.DATCOM2:
                case Enums.TYP.DATCOMRTU:
                case Enums.TYP.DATCOMAMR2:
                case Enums.TYP.uELCOR:
                case Enums.TYP.SIP01:
                case Enums.TYP.DATCOMK4:
                case Enums.TYP.MELCOR2:
                case Enums.TYP.DATCOMAMR3:
                case Enums.TYP.MAXELCOR2:
                case Enums.TYP.PRISTROJELGAS2:
                    // Device
                    avtyp.Enable = true;
                    break;
                case Enums.TYP.PRISTROJMODBUS:
                    // Quantity Converter
                    avtyp.Enable = true;
                    break;
                case Enums.TYP.PRISTROJOBECNY:
                    // General device
                    avtyp.Enable = SystemData.Typ.In(Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMAMR3) || SystemData.Umi_ELCOR3;
                    break;
                case Enums.TYP.EXT1:
                    // EXT1, EXT2, ENCODER_SCR3, ENCODER_NAMUR3 and TMR share one exclusivity test.
                    // Each is offered only while none of NAMUR, SCR, indexer, EXT1, EXT2 or TMR is
                    // already present.
                    avtyp.Enable = !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && !JeTMR && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.EXT2:
                    avtyp.Enable = !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && !JeTMR && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.DRESSERMC2:
                    avtyp.Enable = !JePristrojDresserMC2; // Dresser MC2
                    break;
                case Enums.TYP.ENCODER_SCR:
                    // Scrutation encoder
                    avtyp.Enable = !JeEncoderSCR && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2);
                    break;
                case Enums.TYP.ENCODER_SCR3:
                    // LITE ELCOR3 systems are excluded even though Umi_ELCOR3 may be true for
                    // them.
                    avtyp.Enable = !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && !JeTMR && SystemData.Umi_ELCOR3 && !SystemData.Typ.In(Enums.TYP.SYSTEMLITEELCOR3);
                    break;
                case Enums.TYP.ENCODER_NAMUR:
                    avtyp.Enable = !JeEncoderNAMUR && SystemData.Typ.In(Enums.TYP.SYSTEMPICODATCOM);
                    break;
                case Enums.TYP.ENCODER_NAMUR3:
                    avtyp.Enable = !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && !JeTMR && SystemData.Umi_ELCOR3 && !SystemData.Typ.In(Enums.TYP.SYSTEMLITEELCOR3);
                    break;
                case Enums.TYP.INDEXER:
                    // && binds tighter than ||, so there are two alternatives. One is
                    // MELCOR2/MAXELCOR2 with no indexer. The other is MELCOR3 with none of the six
                    // exclusive modules present.
                    avtyp.Enable = !JeIndexer && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2) ||
                        !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && !JeTMR && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.AI_ELCOR3:
                case Enums.TYP.AO_ELCOR3:
                    // AIO ELCOR3
                    avtyp.Enable = ((!JeZarizeniNaCOM1 && PocetDesekAIO_SLOT1 <= 0 ? 0 : 1) +
                        (!JeZarizeniNaCOM2 && PocetDesekAIO_SLOT2 <= 0 ? 0 : 1)) < 2 && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.SRM:
                    avtyp.Enable = !JeDeskaSRM && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.TEPLOTA_4W:
                    // PT_4W
                    avtyp.Enable = !JeDeskaPT_4W && SystemData.Typ == Enums.TYP.SYSTEMNANOELCOR3 && PocetCidelIB0 + PocetCidelIB1 < 3 || SystemData.Typ == Enums.TYP.SYSTEMMELCOR3 && PocetCidelIB0 + PocetCidelIB1 < 9 || !SystemData.Umi_ELCOR3;
                    break;
                case Enums.TYP.TMR:
                    avtyp.Enable = !JeTMR && !JeEncoderNAMUR && !JeEncoderSCR && !JeIndexer && !JeEXT1 && !JeEXT2 && SystemData.Typ.In(Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.SYSTEMMELCOR3);
                    break;
                case Enums.TYP.TLAKELGAS:
                case Enums.TYP.TEPLOTAELGAS:
                    // PT - PT_R
                    avtyp.Enable = ((SystemData.Typ.In(Enums.TYP.SYSTEMNANOELCOR3)) && (PocetCidelIB0 + PocetCidelIB1 < 2)) ||
                        ((SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR3)) && (PocetCidelIB0 + PocetCidelIB1 < 8)) ||
                        ((SystemData.Typ.In(Enums.TYP.SYSTEMLITEELCOR3)) && (PocetCidelIB0 < 1)) ||
                        (!SystemData.Umi_ELCOR3);
                    // After the shared limit, temperature is forced off on LITE, so only pressure
                    // can use the LITE allowance of one sensor on IB0.
                    if (avtyp.Typ == Enums.TYP.TEPLOTAELGAS)
                        if (SystemData.Typ.In(Enums.TYP.SYSTEMLITEELCOR3))
                            avtyp.Enable = false;
                    break;
                case Enums.TYP.KOMBICIDLOELGAS:
                    // PT_R
                    avtyp.Enable = PocetCidelIB0 < 1 && SystemData.Typ.In(Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3);
                    break;
                case Enums.TYP.DIFTLAKELGAS:
                    // PT_DIFF
                    avtyp.Enable = SystemData.Attrib.SystemMaInterniSbernici && !SystemData.Umi_ELCOR3;
                    break;
                case Enums.TYP.ENCODER_HF:
                    // HF encoder
                    avtyp.Enable = !JeEncoderHF && ConstParam.UmiCitaceDouble && ConstParam.UmiCitaceDouble && SystemData.Typ.In(Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2);
                    break;
                case Enums.TYP.AI7A:
                case Enums.TYP.AI7:
                case Enums.TYP.DIO8:
                case Enums.TYP.AO2:
                    avtyp.Enable = true;
                    break;
                case Enums.TYP.UPS:
                case Enums.TYP.DISPLAY:
                    avtyp.Enable = SystemData.Typ == Enums.TYP.SYSTEMDATCOMRTU;
                    break;
                case Enums.TYP.STATISTIKA:
                    avtyp.Enable = !JeStatistikaSystem;
                    break;
                case Enums.TYP.VYPOCTY:
                    avtyp.Enable = !JeVypocetSystem;
                    break;
                case Enums.TYP.HODNOTYCITACU:
                    // Typ is replaced by the actual hardware type. It comes from ZarizeniHW if
                    // present, otherwise SystemData.TypHW, otherwise ZADNY. The caller therefore
                    // never gets HODNOTYCITACU back. This runs after the OEM name step, so the new
                    // type does not change the name.
                    avtyp.Typ = ZarizeniHW?.Typ ?? SystemData?.TypHW ?? Enums.TYP.ZADNY;
                    avtyp.Enable = !JeHWSystem && !(SystemData.Typ == Enums.TYP.SYSTEMDATCOMRTU);    // Meter values := HW module
                    break;
                case Enums.TYP.HWOPTIONMELCOR2:
                case Enums.TYP.HWOPTION2:
                    // Communication modules pack
                    avtyp.Enable = !JeHWOption && !JeHWOption2 && SystemData.Typ == Enums.TYP.SYSTEMMAXELCOR2;
                    break;
                default:
                    // A new TYP listed as available needs its own case here, or this call throws.
                    throw new Exception($"Missign case for available {avtyp.Typ}");
            }
            return avtyp;
        }
    }
}
