/*
 * Builds the readable name of a device parameter record from its device type. A localized format
 * string is chosen and filled with an OEM-specific base name, addresses, port or slot. The getter
 * runs the same type switch once for the owner's OEM and then once for ELGAS. It keeps the first
 * result that is not blank and does not start with the generic analog, binary or counter prefixes.
 * The owning tree structure's constant parameters supply the OEM and decide whether the ELCOR3
 * layouts with port or slot apply.
 */
using System;
using System.Text;

using Obvivo.Comms.Core;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametr Zarizeni comunications class for DataFabric
    /// </summary>
    public partial class PARAM
    {

        /// <summary>
        /// Parametr Structure class  for ZARIZENI communication module
        /// </summary>
        public partial class ZARIZENIDATA : DISPLAYDATA
        {
            /// <summary>
            /// Nazev zarinzeni
            /// 
            /// </summary>
            public string Nazev
            {
                // The name is recomputed on every read and nothing is cached, so changes to Typ,
                // the addresses, the port, the slot or the owner show up immediately.
                get
                {
                    string name;
                    // Stays empty unless some pass produces an acceptable name, and that empty
                    // value is what selects NAME_UNKNOWN at the end.
                    string clReturnedName = "";
                    // With no owner tree structure the OEM value is taken as 0, which the next
                    // check then validates like any other value.
                    Enums.OEM_Version _oem = (Enums.OEM_Version)(OwnerTreeStructure == null ? 0 : (int)OwnerTreeStructure.ConstParam.oem);

                    // Any value that is not declared in OEM_Version, including 0 if 0 is not
                    // declared, is replaced with ELGAS, so the first pass always works with a
                    // declared OEM value.
                    if (!Enum.IsDefined(typeof(Enums.OEM_Version), _oem))
                        _oem = Enums.OEM_Version.ELGAS;
                    // Two candidate OEMs are tried in order: the owner's, then ELGAS. If the owner
                    // already is ELGAS, both passes are identical and a rejected name is simply
                    // rejected twice. Each OEM value is used as the second index into NameByOEM,
                    // so every entry used below must have a slot for each declared OEM value.
                    byte[] arrName = { (byte)_oem, (byte)Enums.OEM_Version.ELGAS };
                    foreach (byte i in arrName)
                    {
                        // Reset so that text from a rejected first pass can never carry over into
                        // the ELGAS pass.
                        name = string.Empty;
                        switch (this.Typ)
                        {
                            // These hardware types only put the address into a fixed localized
                            // pattern with no OEM part, so both passes produce the same text.
                            case Enums.TYP.HWELCOR2:
                            case Enums.TYP.HWDATCOM2:
                            case Enums.TYP.HWDATCOMAMR2:
                            case Enums.TYP.HWMELCOR2:
                            case Enums.TYP.HWDATCOMAMR3:
                            case Enums.TYP.HWMAXELCOR2:
                            case Enums.TYP.HWNANOELCOR:
                                name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_AND_ADDRESS_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            case Enums.TYP.HWOPTIONMELCOR2:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_OPTION_MELCOR2_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            case Enums.TYP.HWOPTION2:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_OPTION_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            // Fixed localized labels with no address and no OEM part.
                            case Enums.TYP.VYPOCTY:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_VYPOCTY, GetCultureInfo());
                                break;

                            case Enums.TYP.STATISTIKA:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_STATISTIKA, GetCultureInfo());
                                break;

                            // For TLAKELGAS the layout depends on the owner. ELCOR3-capable owners
                            // get address plus port, with the I5 entry when the owner's own type
                            // is KONSTLITEELCOR3 and the gasModel entry otherwise. Other owners
                            // get the ELCOR2 pattern with the ELGAS entry and no port.
                            case Enums.TYP.TLAKELGAS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                {
                                    if (OwnerTreeStructure.ConstParam.Typ == Enums.TYP.KONSTLITEELCOR3)
                                        name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_PORT_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.I5][i], Adresa, Bit_PORT);
                                    else
                                        name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_PORT_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.gasModel][i], Adresa, Bit_PORT);
                                }
                                else
                                    name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.ELGAS][i], Adresa);
                                break;

                            case Enums.TYP.DIFTLAKELGAS:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.DIFTLAKELGAS][i], Adresa);
                                break;

                            // For TEPLOTAELGAS, ELCOR3-capable owners get the TEPLOTAELGAS3 entry
                            // with address and Bit_PORT, and other owners get the TEPLOTAELGAS
                            // entry with the address only.
                            case Enums.TYP.TEPLOTAELGAS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_PORT_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.TEPLOTAELGAS3][i], Adresa, Bit_PORT);
                                else
                                    name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.TEPLOTAELGAS][i], Adresa);
                                break;

                            // AI7, AI7A, DIO8, AO2, ELCOR94 and SIP01 share one label-plus-address
                            // pattern and differ only in which NameByOEM entry supplies the label.
                            case Enums.TYP.AI7:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.I6][i], Adresa);
                                break;

                            case Enums.TYP.AI7A:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.IAIK19][i], Adresa);
                                break;

                            case Enums.TYP.DIO8:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.IDIK19][i], Adresa);
                                break;

                            case Enums.TYP.AO2:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.IAOK19][i], Adresa);
                                break;

                            // The cast requires the record to be a DATCOMDATA at runtime,
                            // otherwise the getter throws InvalidCastException. Adresa1 is
                            // formatted before Adresa.
                            case Enums.TYP.DATCOM:
                                name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_2_ADDRESS_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.REO][i], ((DATCOMDATA)this).Adresa1, Adresa);
                                break;

                            case Enums.TYP.ELCOR94:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.ELCOR94][i], Adresa);
                                break;

                            // uELCOR also reads Adresa1 through the DATCOMDATA cast, so records of
                            // this type must be DATCOMDATA as well.
                            case Enums.TYP.uELCOR:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_2_ADDRESS_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.VODAVTC][i], ((DATCOMDATA)this).Adresa1, Adresa);
                                break;

                            case Enums.TYP.SIP01:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.GASSIP01][i], Adresa);
                                break;

                            case Enums.TYP.DISPLAY:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_DISPLAY_ADRS_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            // SIO reads Adresa1 through ELCOR2DATA instead, so these records must
                            // be ELCOR2DATA.
                            case Enums.TYP.SIO:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_2_ADDRESS_2_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.IK19][i], ((ELCOR2DATA)this).Adresa1, Adresa);
                                break;

                            // From here down to DATCOMAMR3 the raw OEM name is taken. For ELCOR2,
                            // DATCOM2, DATCOMRTU, DATCOMAMR2, DATCOMK4, MELCOR2, MAXELCOR2,
                            // PRISTROJELGAS2 and DATCOMAMR3 this is only the base that the second
                            // switch wraps with addresses, while UPS and DRESSERMC2 keep it as it
                            // is.
                            case Enums.TYP.UPS:
                                name = Constants.NameByOEM[OEM_Version.UPS][i];
                                break;

                            case Enums.TYP.DATCOMRTU:
                                name = Constants.NameByOEM[OEM_Version.DATCOMRTU][i];
                                break;

                            case Enums.TYP.ELCOR2:
                                name = Constants.NameByOEM[OEM_Version.ELCOR2][i];
                                break;

                            case Enums.TYP.DATCOM2:
                                name = Constants.NameByOEM[OEM_Version.DATCOM2][i];
                                break;

                            case Enums.TYP.DATCOMAMR2:
                                name = Constants.NameByOEM[OEM_Version.DATCOMAMR2][i];
                                break;

                            case Enums.TYP.DATCOMK4:
                                name = Constants.NameByOEM[OEM_Version.DATCOMK4][i];
                                break;

                            case Enums.TYP.DRESSERMC2:
                                name = Constants.NameByOEM[OEM_Version.DRESSERMC2][i];
                                break;

                            case Enums.TYP.MELCOR2:
                                name = Constants.NameByOEM[OEM_Version.MELCOR2][i];
                                break;

                            case Enums.TYP.MAXELCOR2:
                                name = Constants.NameByOEM[OEM_Version.MAXELCOR2][i];
                                break;

                            case Enums.TYP.PRISTROJELGAS2:
                                name = Constants.NameByOEM[OEM_Version.PRISTROJELGAS2][i];
                                break;

                            case Enums.TYP.DATCOMAMR3:
                                name = Constants.NameByOEM[OEM_Version.DATCOMAMR3][i];
                                break;

                            // All these hardware configuration types get the same label regardless
                            // of OEM or address.
                            case Enums.TYP.HWDATCOMK4:
                            case Enums.TYP.HWDATCOMRTU:
                            case Enums.TYP.HWSIO:
                            case Enums.TYP.HWPICOELCOR:
                            case Enums.TYP.HWPICODATCOM:
                            case Enums.TYP.HWNANOELCOR3:
                            case Enums.TYP.HWMELCOR3:
                            case Enums.TYP.HWPICOELCOR3:
                            case Enums.TYP.HWULTRAPICOELCOR3:
                            case Enums.TYP.HWLITEELCOR3:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_HWKON, GetCultureInfo());
                                break;

                            // For Modbus devices the label comes from a resource, not from
                            // NameByOEM. ELCOR3-capable owners get port-aware text, and other
                            // owners get label plus address.
                            case Enums.TYP.PRISTROJMODBUS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                {
                                    // A port above 1 is cast to MODBUSZARIZENISLOT, so
                                    // String.Format prints the enum member name, or the number if
                                    // no member matches. Ports 0 and 1 are printed as plain
                                    // values. For example, Bit_PORT 3 shows the MODBUSZARIZENISLOT
                                    // text for 3, while Bit_PORT 1 shows 1.
                                    if ((Int32)Bit_PORT > 1)
                                        name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_MODBUS_3_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_DEVICE, GetCultureInfo()), Adresa, (Enums.MODBUSZARIZENISLOT)Bit_PORT);
                                    else
                                        name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_MODBUS_2_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_DEVICE, GetCultureInfo()), Adresa, Bit_PORT);
                                }
                                else
                                    name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_DEVICE, GetCultureInfo()), Adresa);
                                break;

                            case Enums.TYP.PRISTROJOBECNY:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_PRISTROJ, GetCultureInfo());
                                break;

                            // ENCODER_SCR and ENCODER_HF format the address into their own
                            // patterns, while ENCODER_SCR3 and ENCODER_NAMUR3 below are fixed
                            // labels.
                            case Enums.TYP.ENCODER_SCR:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_ENCODER_4_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            case Enums.TYP.ENCODER_SCR3:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_ENCODER_3, GetCultureInfo());
                                break;

                            // ENCODER_NAMUR reuses the generic label-plus-address pattern with the
                            // encoder label as the first argument.
                            case Enums.TYP.ENCODER_NAMUR:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT), ResourceString.GetString(ZARIZENI_PARAMETER_ENCODER_2, GetCultureInfo()), Adresa);
                                break;

                            case Enums.TYP.ENCODER_NAMUR3:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_ENCODER_2_3, GetCultureInfo());
                                break;

                            case Enums.TYP.ENCODER_HF:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_ENCODER_2_4_FORMAT, GetCultureInfo()), Adresa);
                                break;

                            // ELCOR3-capable owners show only the indexer label. Other owners get
                            // the INDEXER_UPPER label followed by the address.
                            case Enums.TYP.INDEXER:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    name = ResourceString.GetString(ZARIZENI_PARAMETER_INDEXER, GetCultureInfo());
                                else
                                    name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_GAS_ADRS_ELCOR_3_FORMAT), ResourceString.GetString(ZARIZENI_PARAMETER_INDEXER_UPPER, GetCultureInfo()), Adresa);
                                break;

                            // Analog input and analog output items share one pattern and are
                            // numbered by Bit_SLOT, whereas SRM below uses the same pattern with
                            // Bit_PORT.
                            case Enums.TYP.AI_ELCOR3:
                                name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_ANALOG_INPUT_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_ANALOG_INPUT, GetCultureInfo()), Bit_SLOT);
                                break;

                            case Enums.TYP.AO_ELCOR3:
                                name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_ANALOG_INPUT_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_ANALOG_OUTPUT, GetCultureInfo()), Bit_SLOT);
                                break;

                            case Enums.TYP.SRM:
                                name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_ANALOG_INPUT_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_SRM, GetCultureInfo()), Bit_PORT);
                                break;

                            case Enums.TYP.EXT1:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_EXT1, GetCultureInfo());
                                break;

                            case Enums.TYP.EXT2:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_EXT2, GetCultureInfo());
                                break;

                            case Enums.TYP.TMR:
                                name = ResourceString.GetString(ZARIZENI_PARAMETER_TMR, GetCultureInfo());
                                break;

                            // Only the module pattern filled with the OEM name, with no address.
                            case Enums.TYP.KOMBICIDLOELGAS:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_MODULE_FORMAT, GetCultureInfo()), Constants.NameByOEM[OEM_Version.KOMBICIDLOELGAS][i]);
                                break;

                            // TEPLOTA_4W combines its label with Bit_PORT.
                            case Enums.TYP.TEPLOTA_4W:
                                name = String.Format(ResourceString.GetString(ZARIZENI_PARAMETER_TEPLOTA_4W_FORMAT, GetCultureInfo()), ResourceString.GetString(ZARIZENI_PARAMETER_TEPLOTA_4W, GetCultureInfo()), Bit_PORT);
                                break;

                            // Unlisted types yield an empty name, which the check below rejects on
                            // both passes, so they end up as NAME_UNKNOWN.
                            default: name = string.Empty; break;

                        }


                        // This second switch wraps the plain base names that the first switch
                        // produced for the unit types with their addresses. Every other type keeps
                        // its first-switch text unchanged.
                        switch (this.Typ)
                        {
                            case Enums.TYP.ELCOR2:
                            case Enums.TYP.DATCOM2:
                            case Enums.TYP.DATCOMRTU:
                            case Enums.TYP.DATCOMAMR2:
                            case Enums.TYP.DATCOMK4:
                            case Enums.TYP.MELCOR2:
                            case Enums.TYP.DATCOMAMR3:
                            case Enums.TYP.MAXELCOR2:
                            case Enums.TYP.PRISTROJELGAS2:
                                // Requires an ELCOR2DATA record at runtime. ELCOR3-capable owners
                                // get base name, Adresa1, Adresa and Bit_SLOT, while other owners
                                // get the same text without the slot.
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_AND_ADDRESS_FORMAT_2, GetCultureInfo()), name, ((ELCOR2DATA)this).Adresa1, Adresa, Bit_SLOT);
                                else
                                    name = string.Format(ResourceString.GetString(ZARIZENI_PARAMETER_UNIT_2_ADDRESS_2_FORMAT, GetCultureInfo()), name, ((ELCOR2DATA)this).Adresa1, Adresa);
                                break;

                        }
                        // A name that starts with NAME_ANALOG, NAME_BINARY or NAME_COUNTER, or
                        // that is only whitespace, counts as no usable name, so the loop goes on
                        // to the ELGAS pass. After the ELGAS pass there is no further candidate.
                        if (name.StartsWith(NAME_ANALOG) || name.StartsWith(NAME_BINARY) || name.StartsWith(NAME_COUNTER) || name.Trim() == String.Empty)
                            continue;

                        // The first accepted name wins.
                        clReturnedName = name;

                        // Leaving here keeps the ELGAS pass from overriding a name that was
                        // already accepted for the owner's OEM.
                        break;

                    }
                    // If the owner's pass gives a name starting with NAME_COUNTER and the ELGAS
                    // pass gives a proper name, the ELGAS name is returned. If both passes are
                    // rejected, clReturnedName is still empty and NAME_UNKNOWN is returned.
                    return clReturnedName == String.Empty ? NAME_UNKNOWN : clReturnedName;
                }
            }//public string Nazev
        }
    }
}
