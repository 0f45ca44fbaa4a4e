/*
 * Builds the display name, the "module not responding" message, the reset defaults, the
 * child-block plumbing and the binary layout of one device record (ZARIZENIDATA). Nazev and
 * ModulNeodpovida combine localized templates from ResourceString with per-OEM names from
 * Constants.NameByOEM and the record's Adresa, Bit_PORT and Bit_SLOT. Both change their wording
 * when the owning tree's ConstParam reports Umi_ELCOR3. ToDefault resets addressing and
 * type-specific communication fields, and for two sensor types it asks the owner tree for a free
 * address. RebuildParent, AdresaDatReplace and AdresaDatList forward to the optional analog, NAMUR
 * and SCR sub-blocks, skipping any that are null. Deserialize and Serialize must stay mirror
 * images: the base record first, then three trailing bytes.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using static Enums;
    using System;
    using System.Collections.Generic;
    using System.IO;

    public partial class PARAM
    {
        public partial class ZARIZENIDATA : DISPLAYDATA
        {
            /// <summary>
            /// Builds the name in up to two passes: first with the owner's OEM code, then with OEM
            /// 0. The first pass that yields an acceptable string wins, and "??" is returned when
            /// neither does. Each pass runs two switches on Typ. The first picks a localized
            /// template and, for most types, an OEM-specific name from Constants.NameByOEM indexed
            /// by the OEM byte. The second wraps the bare names of subsystem types in the system
            /// template.
            /// </summary>
            public string Nazev
            {
                get
                {
                    // The OEM code is read from the owner tree's constant parameters and cast to
                    // the enum. A record with no owner tree therefore starts from 0.
                    Enums.OEM_Version oem_Version = (Enums.OEM_Version)(OwnerTreeStructure?.ConstParam.oem ?? 0);
                    // An OEM value missing from OEM_Version falls back to PELMELIO, so the first
                    // pass always indexes the name tables with a defined OEM. With no owner tree
                    // the value is 0.
                    if (!Enum.IsDefined(typeof(Enums.OEM_Version), oem_Version)) oem_Version = OEM_Version.PELMELIO;
                    // The fixed two-element array drives the retry. Example: with OEM code 3, the
                    // first pass indexes every name table at [3]; if that result is rejected, the
                    // second pass uses [0].
                    foreach (byte oem in new byte[] { (byte)oem_Version, 0 })
                    {
                        // The string is reset on every pass, so nothing from the first attempt
                        // leaks into the second.
                        string sret = "";
                        // Types that share a case label share the same template. Types with no
                        // case leave an empty string, which the check below rejects.
                        switch (Typ)
                        {
                            // These hardware types use a fixed resource string with no address or
                            // OEM name, so both passes give the same text.
                            case TYP.HWDATCOMRTU:
                            case TYP.HWSIO:
                            case TYP.HWDATCOMK4:
                            case TYP.HWPICOELCOR:
                            case TYP.HWNANOELCOR3:
                            case TYP.HWMELCOR3:
                            case TYP.HWLITEELCOR3:
                            case TYP.HWPICOELCOR3:
                            case TYP.HWPICODATCOM:
                            case TYP.HWULTRAPICOELCOR3:
                                sret = ResourceString.GetString("SNazevHardware_", GetCultureInfo());
                                break;
                            // These hardware types format their template with Adresa only. The OEM
                            // byte does not affect the result.
                            case TYP.HWELCOR2:
                            case TYP.HWDATCOM2:
                            case TYP.HWDATCOMAMR2:
                            case TYP.HWMELCOR2:
                            case TYP.HWDATCOMAMR3:
                            case TYP.HWMAXELCOR2:
                            case TYP.HWNANOELCOR:
                                sret = string.Format(ResourceString.GetString("SNazevHardware", GetCultureInfo()), Adresa);
                                break;
                            case TYP.HWOPTIONMELCOR2:
                                sret = string.Format(ResourceString.GetString("SNazevHWOPTIONMELCOR2", GetCultureInfo()), Adresa);
                                break;
                            case TYP.HWOPTION2:
                                sret = string.Format(ResourceString.GetString("SNazevHWOPTION2", GetCultureInfo()), Adresa);
                                break;
                            case TYP.VYPOCTY:
                                sret = ResourceString.GetString("SNazevPocitaneVeliciny", GetCultureInfo());
                                break;
                            case TYP.STATISTIKA:
                                sret = ResourceString.GetString("SNazevStatistika", GetCultureInfo());
                                break;
                            // The pressure sensor has three wordings. On ELCOR3-capable trees the
                            // KONSTLITEELCOR3 constant type takes a different OEM name key from
                            // the other ELCOR3 types, and both ELCOR3 forms also print Bit_PORT.
                            // On other trees, or with no owner tree, it uses the older template
                            // with address only.
                            case TYP.TLAKELGAS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                {
                                    if (OwnerTreeStructure.ConstParam.Typ == Enums.TYP.KONSTLITEELCOR3)
                                        sret = string.Format(ResourceString.GetString("SNazevTlakPELMELIO_E3", GetCultureInfo()), Constants.NameByOEM["NameEDT_125"][oem], Adresa, Bit_PORT);
                                    else
                                        sret = string.Format(ResourceString.GetString("SNazevTlakPELMELIO_E3", GetCultureInfo()), Constants.NameByOEM["NameEDT_96"][oem], Adresa, Bit_PORT);
                                }
                                else
                                    sret = string.Format(ResourceString.GetString("SNazevTlakPELMELIO", GetCultureInfo()), Constants.NameByOEM["NameEDT_23"][oem], Adresa);
                                break;
                            case TYP.DIFTLAKELGAS:
                                sret = string.Format(ResourceString.GetString("SNazevDifTlakPELMELIO", GetCultureInfo()), Constants.NameByOEM["NameEDT_47"][oem], Adresa);
                                break;
                            // As with pressure, ELCOR3-capable trees get a template with the port
                            // and a different OEM name key. Other trees, or no owner tree, get
                            // address only.
                            case TYP.TEPLOTAELGAS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    sret = string.Format(ResourceString.GetString("SNazevTeplotaPELMELIO_E3", GetCultureInfo()), Constants.NameByOEM["NameEDT_101"][oem], Adresa, Bit_PORT);
                                else
                                    sret = string.Format(ResourceString.GetString("SNazevTeplotaPELMELIO", GetCultureInfo()), Constants.NameByOEM["NameEDT_34"][oem], Adresa);
                                break;
                            case TYP.KOMBICIDLOELGAS:
                                sret = string.Format(ResourceString.GetString("SNazevZarizeniKombiCidloPELMELIO", GetCultureInfo()), Constants.NameByOEM["NameEDT_129"][oem]);
                                break;
                            // The 4-wire temperature module takes no address in its text, only the
                            // port.
                            case TYP.TEPLOTA_4W:
                                sret = string.Format(ResourceString.GetString("SNazevZarizeni_IB_E3_BezAdd", GetCultureInfo()), ResourceString.GetString("SNazevModulTeplota_4W", GetCultureInfo()), Bit_PORT);
                                break;
                            case TYP.AI7:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameAI_7"][oem], Adresa);
                                break;
                            case TYP.AI7A:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameAI_7A"][oem], Adresa);
                                break;
                            case TYP.DIO8:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameDIO_8"][oem], Adresa);
                                break;
                            case TYP.AO2:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameAO_2"][oem], Adresa);
                                break;
                            // The cast to DATCOMDATA requires this instance to be that subclass;
                            // otherwise it throws InvalidCastException. The template receives the
                            // OEM name, Adresa1 and Adresa, in that order.
                            case TYP.DATCOM:
                                sret = string.Format(ResourceString.GetString("SNazevSystem", GetCultureInfo()), Constants.NameByOEM["NameDATCOM"][oem], ((PARAM.DATCOMDATA)this).Adresa1, Adresa);
                                break;
                            case TYP.ELCOR94:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameELCOR_94"][oem], Adresa);
                                break;
                            // This uses the same system template and DATCOMDATA cast as DATCOM,
                            // with a different OEM name key.
                            case TYP.uELCOR:
                                sret = string.Format(ResourceString.GetString("SNazevSystem", GetCultureInfo()), Constants.NameByOEM["NameMikroELCOR"][oem], ((PARAM.DATCOMDATA)this).Adresa1, Adresa);
                                break;
                            case TYP.SIP01:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), Constants.NameByOEM["NameSIP_01"][oem], Adresa);
                                break;
                            // On ELCOR3-capable trees the MODBUS instrument is described by slot
                            // or by port, depending on Bit_PORT. Other trees use the plain
                            // instrument template with the address.
                            case TYP.PRISTROJMODBUS:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                {
                                    // A Bit_PORT value above 1 is printed as a MODBUSZARIZENISLOT
                                    // enum member through the slot template. Values 0 and 1 are
                                    // printed as the port through the IB template.
                                    if ((int)Bit_PORT > 1)
                                        sret = string.Format(ResourceString.GetString("SNazevZarizeni_SL_E3", GetCultureInfo()), ResourceString.GetString("SNazevPristrojMODBUS", GetCultureInfo()), Adresa, (Enums.MODBUSZARIZENISLOT)Bit_PORT);
                                    else
                                        sret = string.Format(ResourceString.GetString("SNazevZarizeni_IB_E3", GetCultureInfo()), ResourceString.GetString("SNazevPristrojMODBUS", GetCultureInfo()), Adresa, Bit_PORT);
                                }
                                else
                                    sret = string.Format(ResourceString.GetString("SNazevPristroje", GetCultureInfo()), ResourceString.GetString("SNazevPristrojMODBUS", GetCultureInfo()), Adresa);
                                break;
                            case TYP.DISPLAY:
                                sret = string.Format(ResourceString.GetString("SNazevDISPLAY", GetCultureInfo()), Adresa);
                                break;
                            case TYP.PRISTROJOBECNY:
                                sret = ResourceString.GetString("SNazevPristrojObecny", GetCultureInfo());
                                break;
                            // SIO casts to ELCOR2DATA to reach Adresa1, so this instance must be
                            // that subclass.
                            case TYP.SIO:
                                sret = string.Format(ResourceString.GetString("SNazevSystem", GetCultureInfo()), Constants.NameByOEM["NameSIO"][oem], ((ELCOR2DATA)this).Adresa1, Adresa);
                                break;
                            case TYP.ENCODER_SCR:
                                sret = string.Format(ResourceString.GetString("SNazevEncoderSCR", GetCultureInfo()), Adresa);
                                break;
                            case TYP.ENCODER_SCR3:
                                sret = ResourceString.GetString("SNazevModulSCR", GetCultureInfo());
                                break;
                            case TYP.ENCODER_NAMUR:
                                sret = string.Format(ResourceString.GetString("SNazevPristroje"), ResourceString.GetString("SNazevEncoderNAMUR", GetCultureInfo()), Adresa);
                                break;
                            case TYP.ENCODER_NAMUR3:
                                sret = ResourceString.GetString("SNazevModulNAMUR", GetCultureInfo());
                                break;
                            case TYP.ENCODER_HF:
                                sret = string.Format(ResourceString.GetString("SNazevEncoderHF", GetCultureInfo()), Adresa);
                                break;
                            // On ELCOR3-capable trees the indexer is a module with a fixed name.
                            // Otherwise it is formatted as an instrument with its address.
                            case TYP.INDEXER:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    sret = ResourceString.GetString("SNazevModulIndexer", GetCultureInfo());
                                else
                                    sret = string.Format(ResourceString.GetString("SNazevPristroje"), ResourceString.GetString("SNazevIndexer", GetCultureInfo()), Adresa);
                                break;
                            // The AI and AO modules are identified by Bit_SLOT rather than
                            // Bit_PORT in their text.
                            case TYP.AI_ELCOR3:
                                sret = string.Format(ResourceString.GetString("SNazevZarizeni_SL_E3_BezAdd", GetCultureInfo()), ResourceString.GetString("SNazevModulAI", GetCultureInfo()), Bit_SLOT);
                                break;
                            case TYP.AO_ELCOR3:
                                sret = string.Format(ResourceString.GetString("SNazevZarizeni_SL_E3_BezAdd", GetCultureInfo()), ResourceString.GetString("SNazevModulAO", GetCultureInfo()), Bit_SLOT);
                                break;
                            // SRM uses the same slot template as AI and AO but fills it with
                            // Bit_PORT.
                            case TYP.SRM:
                                sret = string.Format(ResourceString.GetString("SNazevZarizeni_SL_E3_BezAdd", GetCultureInfo()), ResourceString.GetString("SNazevModulSRM", GetCultureInfo()), Bit_PORT);
                                break;
                            case TYP.EXT1:
                                sret = ResourceString.GetString("SNazevModulEXT1", GetCultureInfo());
                                break;
                            case TYP.EXT2:
                                sret = ResourceString.GetString("SNazevModulEXT2", GetCultureInfo());
                                break;
                            case TYP.TMR:
                                sret = ResourceString.GetString("SNazevModulTMR", GetCultureInfo());
                                break;
                            // From here on the cases only fetch the bare OEM name. Several of
                            // these are then wrapped by the second switch.
                            case TYP.UPS:
                                sret = Constants.NameByOEM["NameUPS"][oem];
                                break;
                            case TYP.DRESSERMC2:
                                sret = Constants.NameByOEM["NameDresserMC2"][oem];
                                break;
                            case TYP.DATCOMRTU:
                                sret = Constants.NameByOEM["NameDATCOM_RTU"][oem];
                                break;
                            case TYP.ELCOR2:
                                sret = Constants.NameByOEM["NameELCOR2"][oem];
                                break;
                            case TYP.MELCOR2:
                                sret = Constants.NameByOEM["NameMELCOR2"][oem];
                                break;
                            case TYP.MAXELCOR2:
                                sret = Constants.NameByOEM["NameMAXELCOR2"][oem];
                                break;
                            case TYP.DATCOM2:
                                sret = Constants.NameByOEM["NameDATCOM2"][oem];
                                break;
                            case TYP.PRISTROJELGAS2:
                                sret = Constants.NameByOEM["NamePristrojPelmelio2"][oem];
                                break;
                            case TYP.DATCOMAMR2:
                                sret = Constants.NameByOEM["NameDATCOM_AMR2"][oem];
                                break;
                            case TYP.DATCOMAMR3:
                                sret = Constants.NameByOEM["NameDATCOM_AMR3"][oem];
                                break;
                            case TYP.DATCOMK4:
                                sret = Constants.NameByOEM["NameDATCOM_K4"][oem];
                                break;
                            // An empty result here is always rejected below. Both passes then end
                            // empty, and the getter returns "??".
                            default:
                                sret = "";
                                break;
                        }
                        // The subsystem types named in the first switch only as bare names are
                        // wrapped here with Adresa1 and Adresa from ELCOR2DATA. Each such instance
                        // must be an ELCOR2DATA. On ELCOR3-capable trees Bit_SLOT is appended
                        // through the _SL_E3 template.
                        switch (Typ)
                        {
                            case TYP.ELCOR2:
                            case TYP.DATCOM2:
                            case TYP.DATCOMRTU:
                            case TYP.DATCOMAMR2:
                            case TYP.DATCOMK4:
                            case TYP.MELCOR2:
                            case TYP.DATCOMAMR3:
                            case TYP.MAXELCOR2:
                            case TYP.PRISTROJELGAS2:
                                if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
                                    sret = string.Format(ResourceString.GetString("SNazevSystem_SL_E3", GetCultureInfo()), sret, ((ELCOR2DATA)this).Adresa1, Adresa, Bit_SLOT);
                                else
                                    sret = string.Format(ResourceString.GetString("SNazevSystem", GetCultureInfo()), sret, ((ELCOR2DATA)this).Adresa1, Adresa);
                                break;
                        }

                        // A result that starts with a space, "(" or "?", or that is blank after
                        // trimming, is not returned. The loop then moves on to the OEM 0 pass, or
                        // falls out to "??".
                        if (!(sret.StartsWith(" ") || sret.StartsWith("(") || sret.StartsWith("?") || sret.Trim() == ""))
                            return sret;
                    }
                    return "??";
                }
            }

            /// <summary>
            /// Builds the localized prompt shown when a device does not answer, always ending with
            /// a blank line and the "continue" text. Subsystems are described by Adresa1 and
            /// Adresa. Other devices are recognised by fixed values of Adresa, which select a
            /// module name and sometimes a port, slot or SLOT0 label. Any other address gets a
            /// generic message carrying the address.
            /// </summary>
            public string ModulNeodpovida()
            {
                // The two newlines separate the continue question from the message body. The
                // suffix is appended to the format string itself before formatting.
                string s = "\n\n" + ResourceString.GetString("SPokracovat");
                // This is false when there is no owner tree, so the non-ELCOR3 wording is then
                // used.
                bool ELCOR3 = OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false;
                // Subsystem records are cast to ELCOR2DATA, and the first format argument is an
                // empty string.
                if (Attrib.JePodsystem)
                    return string.Format(ResourceString.GetString("SPistrojSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru") + s, "", ((PARAM.ELCOR2DATA)this).Adresa1, ((PARAM.ELCOR2DATA)this).Adresa);
                else
                    switch (Adresa)
                    {
                        case 232:
                            // Address 232 always gets the option-module wording, whatever the
                            // ELCOR3 flag.
                            return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevHWOPTIONMELCOR2_"));
                        case 241:
                            // Address 241 is the EXT1 module on SLOT0 on ELCOR3 trees, and the
                            // option module otherwise.
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulEXT1"), ResourceString.GetString("SPortSLOT0"));
                            else
                                return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevHWOPTIONMELCOR2_"));
                        case 242:
                            // Address 242 names a different module depending on the ELCOR3 flag.
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevEDT_129_"));
                            else
                                return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevHWOPTION2_"));
                        case 243:
                            // Addresses 243 to 246 always use the "module at" template. SRM and
                            // the 4-wire temperature module add Bit_PORT, while AI and AO add
                            // Bit_SLOT.
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulSRM"), Bit_PORT);
                        case 244:
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulAI"), Bit_SLOT);
                        case 245:
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulAO"), Bit_SLOT);
                        case 246:
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulTeplota_4W"), Bit_PORT);
                        case 249:
                            // Address 249 is the SCR encoder. SLOT0 is added only on ELCOR3 trees.
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevEncoderSCR_"), ResourceString.GetString("SPortSLOT0"));
                            else
                                return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevEncoderSCR_"));
                        case 251:
                            return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevEncoderHF_"));
                        case 252:
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevIndexer"), ResourceString.GetString("SPortSLOT0"));
                            else
                                return string.Format(ResourceString.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevIndexer"));
                        // Address 253 (EXT2) and 247 (TMR) always get the SLOT0 wording, whatever
                        // the ELCOR3 flag.
                        case 253:
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulEXT2"), ResourceString.GetString("SPortSLOT0"));
                        case 240:
                            // Only on ELCOR3 trees is address 240 named as the NAMUR module.
                            // Otherwise execution reaches the next return and gives the same
                            // generic address text as the non-ELCOR3 default.
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulNAMUR"), ResourceString.GetString("SPortSLOT0"));
                            return string.Format(ResourceString.GetString("SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru") + s, Adresa);
                        case 247:
                            return string.Format(ResourceString.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru") + s, ResourceString.GetString("SNazevModulTMR"), ResourceString.GetString("SPortSLOT0"));
                        default:
                            // On ELCOR3 trees the generic message also carries Bit_PORT. Example:
                            // Adresa 5 on port IB1 formats the address-and-port template with 5
                            // and IB1.
                            if (ELCOR3)
                                return string.Format(ResourceString.GetString("SModulNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru") + s, Adresa, Bit_PORT);
                            else
                                return string.Format(ResourceString.GetString("SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru") + s, Adresa);
                    }
            }

            /// <summary>
            /// Resets addressing to the type's defaults, then overwrites the communication settings
            /// that a type needs. A Port value of 255 means that no port was chosen. The casts
            /// assume the instance is the data subclass that matches Typ; otherwise they throw
            /// InvalidCastException.
            /// </summary>
            public void ToDefault(ZARIZENIPORT Port)
            {
                // The common reset runs first, so every type leaves with at least DefaultAdresa
                // and DefaultPort, and the cases below only override.
                Adresa = (byte)DefaultAdresa;
                Bit_PORT = DefaultPort;

                switch (Typ)
                {
                    case TYP.TLAKELGAS:
                    case TYP.TEPLOTAELGAS:
                        // When a real port is given, Bit_PORT is set before VolnaAdresaCidla is
                        // called, because that call takes the port whose free address is wanted.
                        // With no port given, the sensor moves to IB1 when PocetCidelIB0 reports
                        // two sensors on IB0, and stays on IB0 otherwise.
                        if ((byte)Port != 255)
                        {
                            Bit_PORT = Port;
                            Adresa = OwnerTreeStructure.VolnaAdresaCidla(Bit_PORT);
                        }
                        else
                            Bit_PORT = OwnerTreeStructure.PocetCidelIB0 == 2 ? ZARIZENIPORT.IB1 : ZARIZENIPORT.IB0;
                        break;
                    // The 4-wire temperature module moves to IB1 under the same two-sensors-on-IB0
                    // rule, but keeps DefaultAdresa.
                    case TYP.TEPLOTA_4W:
                        if (OwnerTreeStructure.PocetCidelIB0 == 2)
                            Bit_PORT = ZARIZENIPORT.IB1;
                        break;
                    // ELCOR94 defaults are the PELMELIO protocol, RychlostRS232 index 3 and
                    // NejmensiPerioda 5.
                    case TYP.ELCOR94:
                        ((PARAM.ELCOR94DATA)this).Adresa = (byte)DefaultAdresa;
                        ((PARAM.ELCOR94DATA)this).NejmensiPerioda = 5;
                        ((PARAM.ELCOR94DATA)this).RychlostRS232 = 3;
                        ((PARAM.ELCOR94DATA)this).Protokol = PROTOCOLS.PELMELIO;
                        break;
                    case TYP.DRESSERMC2:
                        ((PARAM.DRESSERMC2DATA)this).NejmensiPerioda = 10;
                        break;
                    // SIP01 is reset through the ELCOR94DATA cast, so its instance must derive
                    // from that class. It differs from ELCOR94 only in RychlostRS232 6 and the
                    // MODBUS protocol.
                    case TYP.SIP01:
                        ((PARAM.ELCOR94DATA)this).Adresa = (byte)DefaultAdresa;
                        ((PARAM.ELCOR94DATA)this).NejmensiPerioda = 5;
                        ((PARAM.ELCOR94DATA)this).RychlostRS232 = 6;
                        ((PARAM.ELCOR94DATA)this).Protokol = PROTOCOLS.MODBUS;
                        break;
                    // The generic instrument gets no stop-bit or parity setting, and both Timeout
                    // and CharSpace are 10. WakeupSequence and RepeatCount are zero.
                    case TYP.PRISTROJOBECNY:
                        ((PARAM.PRISTROJOBECNYDATA)this).Adresa = (byte)DefaultAdresa;
                        ((PARAM.PRISTROJOBECNYDATA)this).RychlostRS232 = 6;
                        ((PARAM.PRISTROJOBECNYDATA)this).StopBits = STOP_BITS.None;
                        ((PARAM.PRISTROJOBECNYDATA)this).Parity = PARITY.None;
                        ((PARAM.PRISTROJOBECNYDATA)this).Timeout = 10;
                        ((PARAM.PRISTROJOBECNYDATA)this).CharSpace = 10;
                        ((PARAM.PRISTROJOBECNYDATA)this).WakeupSequence = 0;
                        ((PARAM.PRISTROJOBECNYDATA)this).RepeatCount = 0;
                        break;
                    // The MODBUS instrument gets a 3600-second minimum period, cast to ushort to
                    // match the property.
                    case TYP.PRISTROJMODBUS:
                        ((PARAM.PRISTROJMODBUSDATA)this).Adresa = (byte)DefaultAdresa;
                        ((PARAM.PRISTROJMODBUSDATA)this).NejmensiPeriodaSekund = (ushort)3600;
                        ((PARAM.PRISTROJMODBUSDATA)this).RychlostRS232 = 6;
                        ((PARAM.PRISTROJMODBUSDATA)this).StopBits = STOP_BITS.None;
                        ((PARAM.PRISTROJMODBUSDATA)this).Parity = PARITY.None;
                        ((PARAM.PRISTROJMODBUSDATA)this).Timeout = 10;
                        break;
                    // Adresa is assigned twice, and the later assignment wins. The record
                    // therefore ends with Adresa 0, Adresa1 1, a 10-second minimum period, the
                    // PELMELIO protocol and an empty password.
                    case TYP.PRISTROJELGAS2:
                        ((PARAM.ELCOR2DATA)this).Adresa = (byte)DefaultAdresa;
                        ((PARAM.ELCOR2DATA)this).RychlostRS232 = 6;
                        ((PARAM.ELCOR2DATA)this).Adresa = 0;
                        ((PARAM.ELCOR2DATA)this).Adresa1 = 1;
                        ((PARAM.ELCOR2DATA)this).NejmensiPeriodaSekund = (ushort)10;
                        ((PARAM.ELCOR2DATA)this).Protokol = PROTOCOLS.PELMELIO;
                        ((PARAM.ELCOR2DATA)this).Heslo = "";
                        break;
                    // Types listed here, or not listed at all, keep only the common address and
                    // port reset.
                    case TYP.ENCODER_SCR:
                        //let the defaults be
                        break;
                }
            }

            /// <summary>
            /// The base class is rebuilt first, and then each present sub-block is re-pointed to
            /// this instance as its parent. Null sub-blocks are skipped.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                FlashBaromTlak?.RebuildParent(this);
                AnalogEepromTlak?.RebuildParent(this);
                AnalogFlashTeplota?.RebuildParent(this);
                AnalogEepromTlakTeplota?.RebuildParent(this);
                AnalogFlashProud1?.RebuildParent(this);
                AnalogFlashProud2?.RebuildParent(this);
                AnalogFlashProud3?.RebuildParent(this);
                AnalogFlashProud4?.RebuildParent(this);
                Namur1?.RebuildParent(this);
                Namur2?.RebuildParent(this);
                SCR?.RebuildParent(this);
            }
            /// <summary>
            /// The replacement is forwarded to the barometric block and to each present analog
            /// pressure, temperature and current block, the same eight that AdresaDatList collects.
            /// The base implementation is not called here.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                FlashBaromTlak?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogEepromTlak?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogFlashTeplota?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogEepromTlakTeplota?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogFlashProud1?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogFlashProud2?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogFlashProud3?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                AnalogFlashProud4?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// The addresses are concatenated in a fixed order: barometric, then the three pressure
            /// and temperature blocks, then the four current blocks. A null block contributes
            /// nothing. The shared emptyList is only read by AddRange, never filled, and each call
            /// returns a new list.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                List<ADRESATYPCISLO> ret = new List<ADRESATYPCISLO>();
                List<ADRESATYPCISLO> emptyList = new List<ADRESATYPCISLO>();
                ret.AddRange((FlashBaromTlak?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogEepromTlak?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogFlashTeplota?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogEepromTlakTeplota?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogFlashProud1?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogFlashProud2?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogFlashProud3?.AdresaDatList() ?? emptyList));
                ret.AddRange((AnalogFlashProud4?.AdresaDatList() ?? emptyList));
                return ret;
            }

            /// <summary>
            /// This is called at the start of both Serialize and Deserialize, so any alignment
            /// added here applies symmetrically to both directions.
            /// </summary>
            public void Align()
            {
            }

            /// <summary>
            /// Builds a one-line diagnostic of the type, port, slot and address, followed by each
            /// non-null sub-block in brackets. Example: a record with only SCR set gives "Typ=…, …,
            /// …, Adresa=…, SCR=[…]".
            /// </summary>
            public override string ToString()
            {
                string s = "Typ=" + Typ.ToString() + ", " + Bit_PORT.ToString() + ", " + Bit_SLOT.ToString() + ", Adresa=" + Adresa.ToString();
                if (AnalogEepromTlakTeplota != null) s += ", AnalogEepromTlakTeplota=[" + AnalogEepromTlakTeplota.ToString() + "]";
                if (AnalogEepromTlak != null) s += ", AnalogEEPROMTlak=[" + AnalogEepromTlak.ToString() + "]";
                if (AnalogFlashTeplota != null) s += ", AnalogFlashTeplota=[" + AnalogFlashTeplota.ToString() + "]";
                if (AnalogFlashProud1 != null) s += ", AnalogFlashProud1=[" + AnalogFlashProud1.ToString() + "]";
                if (AnalogFlashProud2 != null) s += ", AnalogFlashProud2=[" + AnalogFlashProud2.ToString() + "]";
                if (AnalogFlashProud3 != null) s += ", AnalogFlashProud3=[" + AnalogFlashProud3.ToString() + "]";
                if (AnalogFlashProud4 != null) s += ", AnalogFlashProud4=[" + AnalogFlashProud4.ToString() + "]";
                if (FlashKorekcniCitac1 != null) s += ", FlashKorekcniCitac1=[" + FlashKorekcniCitac1.ToString() + "]";
                if (FlashKorekcniCitac2 != null) s += ", FlashKorekcniCitac2=[" + FlashKorekcniCitac2.ToString() + "]";
                if (FlashTeplotaLiteELCOR3 != null) s += ", FlashTeplotaLiteELCOR3=[" + FlashTeplotaLiteELCOR3.ToString() + "]";
                if (FlashBaromTlak != null) s += ", FlashBaromTlak=[" + FlashBaromTlak.ToString() + "]";
                if (SCR != null) s += ", SCR=[" + SCR.ToString() + "]";
                if (Namur1 != null) s += ", Namur1=[" + Namur1.ToString() + "]";
                if (Namur2 != null) s += ", Namur2=[" + Namur2.ToString() + "]";
                if (Klavesnice != null) s += ", Klavesnice=[" + Klavesnice.ToString() + "]";
                if (KonfiguraceModulu != null) s += ", KonfiguraceModulu=[" + KonfiguraceModulu.ToString() + "]";
                if (ModulInfo != null) s += ", ModulInfo=[" + ModulInfo.ToString() + "]";
                return s;
            }
            /// <summary>
            /// The reader is not disposed, because by default disposing a BinaryReader also closes
            /// memStream, which the caller still uses. The base record is read first, and then
            /// three single bytes in the order Serialize writes them.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();


                // The base class reads from the same stream, so the three ReadByte calls continue
                // right after the base data.
                base.Deserialize(memStream);
                NejmensiPerioda = reader.ReadByte();
                AkcePriZmene = reader.ReadByte();
                BitControl = reader.ReadByte();
                // The stream position after this record is returned, which is where the next
                // record starts.
                return memStream.Position;
            }
            /// <summary>
            /// Writes the base record, then the same three fields that Deserialize reads back, in
            /// the same order. ZapisDelku is called only after all three are written. As in
            /// Deserialize, the writer is left undisposed so that memStream stays open.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {

                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);
                writer.Write(NejmensiPerioda);
                writer.Write(AkcePriZmene);
                writer.Write(BitControl);
                ZapisDelku(memStream, 0);

                return memStream;
            }
            /// <summary>
            /// Copies Delka bytes from RamStream's current position into a new stream with a
            /// two-byte length prefix, and rewinds the result for reading. Only the first two bytes
            /// of the eight-byte long are written, in machine byte order. Example: on a
            /// little-endian machine, Delka 300 gives the prefix 2C 01 followed by 300 data bytes,
            /// 302 bytes in all. Lengths above 65535 lose their high bytes in the prefix.
            /// </summary>
            public MemoryStream StreamZarizeni(MemoryStream RamStream, long Delka)
            {
                MemoryStream hlavnistream = new MemoryStream();
                byte[] Buffer = new byte[Delka];
                RamStream.Read(Buffer, 0, (int)(Delka));
                hlavnistream.Write(BitConverter.GetBytes(Delka), 0, 2);
                hlavnistream.Write(Buffer, 0, Buffer.Length);
                hlavnistream.Position = 0;
                return hlavnistream;
            }
        }
    }
}
