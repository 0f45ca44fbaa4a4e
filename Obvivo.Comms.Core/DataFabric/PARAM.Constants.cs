/*
 * Extends the constant device-parameter record with three things. First, read-only capability
 * flags derived from the firmware version (iVerzeSW), firmware type (TypSW), device type (Typ) and
 * Umi_Vlastnost. Second, lookups that map Typ and VariantaPristroje to numeric codes. Third, the
 * binary layout of the record. Deserialize resets array sizes through Align, rebuilds both status
 * words bound to this instance, and reads a fixed head. It then reads optional trailing fields
 * only while the stream position is still inside the record end taken from Delka, so shorter
 * records leave later fields untouched. Serialize runs Align and always writes the full layout in
 * the same order, including any unrecognised tail kept in RemainBytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATAKONST : OBJEKTDATA
        {
            /// <summary>
            /// Each of these flags returns Umi_Vlastnost for a fixed index. The empty setter keeps
            /// the property read/write for serializers while discarding any assigned value.
            /// </summary>
            public bool UmiNBIoT { get => Umi_Vlastnost(50); set { } }
            public bool UmiProtokolDSfG { get => Umi_Vlastnost(51); set { } }
            public bool UmiUpravyUS_JednoTlacitko { get => Umi_Vlastnost(52); set { } }
            public bool UmiDlmsFakturacniArchiv { get => Umi_Vlastnost(54); set { } }
            public bool UmiDlmsUniEventLog { get => Umi_Vlastnost(55); set { } }
            public bool UmiTarifDiferCitacVyhrevnostZbZ
            {
                // True when Umi_Vlastnost(6) is set, or when the firmware type and version meet a
                // per-family threshold. For example, TypSW_miniEVC at 2.03 qualifies, and
                // TypSW_ELCOR2 at 2.05 does not unless index 6 is set. Any type outside both lists
                // depends on index 6 alone.
                get => Umi_Vlastnost(6)
                    || ((iVerzeSW >= 2.03 && TypSW.In
                        (
                            TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl,
                            TYPSW.TypSW_miniEVC, TYPSW.TypSW_AMR
                        ))
                        || (iVerzeSW >= 2.1 && TypSW.In
                        (
                            TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2
                        )));
                set { }
            }
            /// <summary>
            /// Has no test of its own and mirrors UmiKriteriumSetpointu, so changing that flag
            /// changes this one too.
            /// </summary>
            public bool UmiLoaderTCP { get => UmiKriteriumSetpointu; set { } }
            /// <summary>
            /// Both flags read Umi_Vlastnost directly, with no version fallback.
            /// </summary>
            public bool UmiUltraLite { get => Umi_Vlastnost(56); set { } }
            public bool UmiHustotaAndMath { get => Umi_Vlastnost(57); set { } }
            //Data z prikazu 23 - casti 2,3
            public bool UmiEnergie
            {
                // Same shape as UmiTarifDiferCitacVyhrevnostZbZ, but the mELCOR/miniEVC/AMR group
                // needs 4.01 instead of 2.03. For example, TypSW_AMR at 3.5 qualifies only through
                // Umi_Vlastnost(7).
                get => Umi_Vlastnost(7)
                    || ((iVerzeSW >= 4.01 && TypSW.In
                        (
                            TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl,
                            TYPSW.TypSW_miniEVC, TYPSW.TypSW_AMR
                        ))
                        || (iVerzeSW >= 2.1 && TypSW.In
                        (
                            TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2
                        )));
                set { }
            }
            public bool UmiKorekcniCitac
            {
                // The fallback lists leave out TypSW_AMR and TypSW_DATCOM2. Those types get this
                // capability only from Umi_Vlastnost(8).
                get => Umi_Vlastnost(8)
                    || ((iVerzeSW >= 4 && TypSW.In
                        (
                            TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl,
                            TYPSW.TypSW_miniEVC
                        ))
                        || (iVerzeSW >= 2.1 && TypSW == TYPSW.TypSW_ELCOR2));
                set { }
            }
            //Novy format archivu nastaveni - tato funkce urci, kolikate (0-2) nove verze pro nastaveni slozeni plynu lze pouzit 
            public int UmiFW_NovyArchNastSlozeniPlynu(double VerzeFW)
            {
                // Result is in the range 0..2. UmiBytCORTEX or firmware at least 4.01 gives 2 for
                // any type; otherwise one point is counted per condition met. ELCOR2/DATCOM2 at
                // 2.1 or above meet both conditions and get 2, and the mELCOR group at 3.00..4.00
                // gets 1. For example, mELCOR2 at 3.5 gives 1, ELCOR2 at 2.1 gives 2 and mELCOR2
                // at 2.9 gives 0. The version comes from the argument, but the type always comes
                // from this instance's TypSW.
                if (UmiBytCORTEX || VerzeFW >= 4.01)
                    return 2;
                int i = 0;
                // First step: either family reaching its own threshold earns one point.
                if ((VerzeFW >= 2.1 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2))
                    || (VerzeFW >= 3.00 && TypSW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniEVC)))
                    i++;
                // Second step: only ELCOR2/DATCOM2 can earn this extra point, which lifts them to
                // 2 below the 4.01 cutoff.
                if ((VerzeFW >= 2.1 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2)))
                    i++;
                return i;
            }
            //pozn.: chceme takto takove boolove promenne, abychom odpouzdricili zavislost na verzi FW! Pak se bude pouzivat jen X-zde a v prikladech nebude verze hardnuta na cislech
            public int Umi_NovyArchNastSlozeniPlynu { get => UmiFW_NovyArchNastSlozeniPlynu(this.iVerzeSW); set { } }
            //Verze pristroje podporujici nekolik uživatelskych hesel (1 ... delsiuivhesla)
            public bool Umi_HeslaKlavesnice
            {
                // Any firmware type at 3.02 or above qualifies. Below that, only the ELCOR2 and
                // mELCOR types listed here qualify, and only from 2.0.
                get => UmiBytCORTEX
                    || iVerzeSW >= 3.02 //ELCOR2, mELCOR odjakziva
                    || (iVerzeSW >= 2.0 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl));
                set { }
            }
            //Verze pristroje podporujici sady hesel (1 ... pac.try)
            public bool Umi_HeslaSkupin
            {
                // The general threshold is 3.02. ELCOR2 and DATCOM2 qualify earlier, from 2.1, so
                // a DATCOM2 at 2.5 returns true while a mELCOR2 at 2.5 returns false.
                get => UmiBytCORTEX
                    || iVerzeSW >= 3.02
                    || (iVerzeSW >= 2.1 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2));
                set { }
            }
            //Verze pristroje podporujici novou tabulku TB kompresibility 
            public bool Umi_NovouTabulkuKompr
            {
                // Same rule as Umi_VcPlynomeruText below: CORTEX, any type from 4.01, or
                // ELCOR2/DATCOM2 from 2.1.
                get => UmiBytCORTEX || iVerzeSW >= 4.01 || (iVerzeSW >= 2.1 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2));
                set { }
            }
            public bool Umi_VcPlynomeruText
            {
                get => UmiBytCORTEX || iVerzeSW >= 4.01 || (iVerzeSW >= 2.1 && TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2));
                set { }
            }
            /// <summary>
            /// Requires both the picoELCORLite firmware type and a true result from
            /// EntityFabric.GetBool on Periferie with argument 1. Periferie is only filled in by
            /// Deserialize when the record is long enough to contain it.
            /// </summary>
            public bool Umi_a_ma_CidloLite { get => TypSW == TYPSW.TypSW_picoELCORLite && EntityFabric.GetBool(Periferie, 1); set { } }
            public bool Umi_a_ma_CidloKP092I2C { get => TypSW == TYPSW.TypSW_picoELCORLite && EntityFabric.GetBool(Periferie, 1); set { } }
            /// <summary>
            /// Tests the device type Typ rather than the firmware type TypSW, and passes 32 to
            /// EntityFabric.GetBool on Periferie.
            /// </summary>
            public bool Umi_Modem_Napajen_z_Bat_Pristroje { get => Typ == Enums.TYP.KONSTLITEELCOR3 && EntityFabric.GetBool(Periferie, 32); set { } }
            /// <summary>
            /// These archive flags use a bare version threshold that applies to every firmware
            /// type; UmiBytCORTEX overrides the version check.
            /// </summary>
            public bool UmiArchivStatusu { get => iVerzeSW >= 1.2 || UmiBytCORTEX; set { } }
            public bool UmiArchivFakturacni { get => iVerzeSW >= 3.00 || UmiBytCORTEX; set { } }
            public bool UmiArchivSlozeniPlynu { get => iVerzeSW >= 4.01 || UmiBytCORTEX; set { } }

            /// <summary>
            /// Both diagnostics archive flags share one condition, so they always agree.
            /// </summary>
            public bool UmiArchivDiagnostiky { get => UmiBytCORTEX || UmiNovaGeneracePristrojuELCOR3; set { } }
            public bool UmiArchivDiagnostikyTovarni { get => UmiBytCORTEX || UmiNovaGeneracePristrojuELCOR3; set { } }
            public bool UmiArchivVyjimek { get => Umi_ELCOR3; set { } }

            public bool UmiVymenaBatModemu { get => iVerzeSW >= 4.00 || UmiBytCORTEX; set { } }
            /// <summary>
            /// Decides the totaliser digit limit in PocetMist_Totalizer_MAX.
            /// </summary>
            public bool JeDisplaySegmentovy { get => TypSW.In(TYPSW.TypSW_ELCOR3segm, TYPSW.TypSW_E_LITEs, TYPSW.TypSW_ELC3_2s); set { } }
            /// <summary>
            /// Version threshold for any type, with UmiBytCORTEX as an override; the same pattern
            /// applies to UmiSCADA.
            /// </summary>
            public bool Umi_CelySTAT { get => iVerzeSW >= 1.15 || UmiBytCORTEX; set { } }
            public bool UmiSCADA { get => iVerzeSW >= 1.1 || UmiBytCORTEX; set { } }

            /// <summary>
            /// Builds one node per bit of the instantaneous status and files it under Errors or
            /// Warnings. The single-channel flag calls OdstranDruhyKanal on this instance's own
            /// status words, so any effect it has outlasts the call.
            /// </summary>
            public StatusStructure GetStatusStructure(bool Jednokanalovy)
            {
                if (Jednokanalovy)
                {
                    OkamzityStatus.OdstranDruhyKanal();
                    SouctovyStatus.OdstranDruhyKanal();
                }
                StatusStructure res = new StatusStructure();
                // The instantaneous status drives the loop. Summary bits with no instantaneous
                // counterpart never produce a node.
                foreach (INFORMACEBITUSTATUSU info in OkamzityStatus.states)
                {
                    StatusNodeStructure node = new StatusNodeStructure();
                    node.Name = info.NazevLng;
                    node.Value = info.Stav;
                    // ValueString is filled only for an active bit, so inactive nodes keep the
                    // StatusNodeStructure default. The resource key depends on whether the bit is
                    // classed as an error.
                    if (info.Stav)
                        node.ValueString = ResourceString.GetString(info.JeChyba ? "SChyba" : "SWarning");
                    // The summary bit is matched by bit position (PoradiBitu), not by list index,
                    // so the two lists may be ordered differently.
                    INFORMACEBITUSTATUSU sumBit = SouctovyStatus.states.Find(st => st.PoradiBitu == info.PoradiBitu);
                    if (sumBit.Stav)
                    {
                        node.ValueSUM = true;
                        // The summary text uses the classification of the instantaneous bit, not
                        // of the summary bit.
                        node.ValueStringSUM = ResourceString.GetString(info.JeChyba ? "SChyba" : "SWarning");
                    }
                    // Classification also comes from the instantaneous bit. For example, a bit
                    // with JeChyba false lands in Warnings even if its summary counterpart is
                    // active.
                    if (info.JeChyba)
                        res.Errors.Add(node);
                    else
                        res.Warnings.Add(node);
                }
                return res;
            }

            /// <summary>
            /// Segment displays allow 10 totaliser digits and all other displays 11.
            /// </summary>
            public sbyte PocetMist_Totalizer_MAX { get => (sbyte)(JeDisplaySegmentovy ? 10 : 11); }

            /// <summary>
            /// Picks a candidate list by device type, then keeps each candidate whose capability
            /// flag allows it, preserving list order. A new list is built on every read, and the
            /// setter discards assignments.
            /// </summary>
            public List<Enums.PROTOCOLS> SupportedProtocols
            {
                get
                {
                    List<Enums.PROTOCOLS> lst = new List<Enums.PROTOCOLS>();
                    Enums.PROTOCOLS[] all = null;
                    bool suppProtocol;
                    // Device types not named below, including every SYSTEM* value, fall into the
                    // default list with RDS and DMB variants.
                    switch (Typ)
                    {
                        case Enums.TYP.KONSTELCOR2:
                        case Enums.TYP.KONSTDATCOM2:
                            all = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.RDS, Enums.PROTOCOLS.MODBUS };
                            break;
                        case Enums.TYP.KONSTMELCOR2:
                        case Enums.TYP.KONSTMAXELCOR2:
                        case Enums.TYP.KONSTNANOELCOR:
                        case Enums.TYP.KONSTPICOELCOR:
                        case Enums.TYP.KONSTNANOELCOR3:
                        case Enums.TYP.KONSTMELCOR3:
                        case Enums.TYP.KONSTLITEELCOR3:
                        case Enums.TYP.KONSTPICOELCOR3:
                        case Enums.TYP.KONSTPICODATCOM:
                        case Enums.TYP.KONSTULTRAPICOELCOR3:
                            all = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.M900, Enums.PROTOCOLS.CTR, Enums.PROTOCOLS.MODBUS_IGD, Enums.PROTOCOLS.MODBUS_TCP, Enums.PROTOCOLS.GAZ_MODEM, Enums.PROTOCOLS.DSFG, Enums.PROTOCOLS.DLMS };
                            break;
                        case Enums.TYP.KONSTDATCOMK4:
                        case Enums.TYP.KONSTDATCOMAMR2:
                        case Enums.TYP.KONSTDATCOMAMR3:
                            all = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.DETEKOVAT, Enums.PROTOCOLS.TRANSPARENTNI, Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.M900, Enums.PROTOCOLS.CTR, Enums.PROTOCOLS.MODBUS_IGD, Enums.PROTOCOLS.MODBUS_TCP };
                            break;
                        default:
                            all = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.RDS, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.DMBRADIO, Enums.PROTOCOLS.DMB };
                            break;
                    }
                    // Protocols with no case in the inner switch keep suppProtocol at true, so
                    // PELMELIO, MODBUS, RDS, DETEKOVAT and TRANSPARENTNI are never filtered out.
                    foreach (Enums.PROTOCOLS prot in all)
                    {
                        suppProtocol = true;
                        switch (prot)
                        {
                            case Enums.PROTOCOLS.QMD:
                                suppProtocol = UmiProtokolQMD;
                                break;
                            case Enums.PROTOCOLS.DMBRADIO:
                            case Enums.PROTOCOLS.DMB:
                                suppProtocol = UmiProtokolDMB;
                                break;
                            case Enums.PROTOCOLS.DLMS:
                            case Enums.PROTOCOLS.DLMS_IR:
                                suppProtocol = UmiProtokolDLMS;
                                break;
                            case Enums.PROTOCOLS.CTR:
                                suppProtocol = UmiProtokolCTR;
                                break;
                            case Enums.PROTOCOLS.M900:
                                suppProtocol = UmiProtokolM900;
                                break;
                            case Enums.PROTOCOLS.MODBUS_IGD:
                                suppProtocol = UmiModbusIGD;
                                break;
                            case Enums.PROTOCOLS.MODBUS_TCP:
                                // MODBUS_TCP is refused for DATCOMK4 in every case. Otherwise it
                                // needs firmware at least 4.05, a version of exactly 0, or CORTEX.
                                // For example, a mELCOR3 at 4.04 without CORTEX drops it, and the
                                // same device reporting version 0 keeps it.
                                suppProtocol = Typ != Enums.TYP.KONSTDATCOMK4 && (iVerzeSW >= 4.05 || iVerzeSW == 0 || UmiBytCORTEX);
                                break;
                            case Enums.PROTOCOLS.GAZ_MODEM:
                                suppProtocol = UmiProtokolGazModem;
                                break;
                            case Enums.PROTOCOLS.DSFG:
                                suppProtocol = UmiProtokolDSfG;
                                break;
                        }
                        // Only candidates that pass are added, so the result is always a subset of
                        // the chosen list in the same order.
                        if (suppProtocol) lst.Add(prot);
                    }
                    return lst;
                }
                set { }
            }

            /// <summary>
            /// Only KONST* device types have a code here; every SYSTEM* type and any unlisted type
            /// returns 0. Where a variant switch exists, unlisted variants fall to that type's
            /// default code. For example, KONSTMELCOR2 with variant 2 gives 97, and variant 5 gives
            /// 90.
            /// </summary>
            public ushort KodVyrobku
            {
                get
                {
                    switch (Typ)
                    {
                        case Enums.TYP.KONSTDATCOMRTU:
                            return 70;
                        case Enums.TYP.KONSTELCOR2:
                            return 100;
                        case Enums.TYP.KONSTDATCOM2:
                            return 110;
                        case Enums.TYP.KONSTDATCOMK4:
                            return 25;
                        case Enums.TYP.KONSTDATCOMAMR2:
                            return 34;
                        case Enums.TYP.KONSTDATCOMAMR3:
                            return 48;
                        case Enums.TYP.KONSTMELCOR2:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 96;
                                case 2:
                                    return 97;
                                default:
                                    return 90;
                            }
                        case Enums.TYP.KONSTMAXELCOR2:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 110;
                                case 2:
                                    return 85;
                                case 3:
                                    return 106;
                                default:
                                    return 80;
                            }
                        // Only variant 1 changes the code; every other variant, including 0, gives
                        // the base value.
                        case Enums.TYP.KONSTNANOELCOR:
                            if (VariantaPristroje == 1)
                                return 236;
                            else
                                return 230;
                        case Enums.TYP.KONSTPICOELCOR:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 440;
                                case 2:
                                    return 450;
                                default:
                                    return 310;
                            }
                        case Enums.TYP.KONSTPICODATCOM:
                            return 445;
                        case Enums.TYP.KONSTLITEELCOR3:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 466;
                                case 2:
                                    return 636;
                                case 3:
                                    return 637;
                                default:
                                    return 465;
                            }
                        case Enums.TYP.KONSTNANOELCOR3:
                            if (VariantaPristroje == 1)
                                return 463;
                            else
                                return 460;
                        case Enums.TYP.KONSTMELCOR3:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 462;
                                case 2:
                                    return 464;
                                default:
                                    return 461;
                            }
                        case Enums.TYP.KONSTPICOELCOR3:
                            return 580;
                        case Enums.TYP.KONSTULTRAPICOELCOR3:
                            return 642;
                        default:
                            return 0;
                    }
                }
            }

            /// <summary>
            /// Unlike KodVyrobku, each SYSTEM* value maps to the same number as its KONST*
            /// counterpart, except MAXELCOR2, which has only a KONST* case. Unknown types return 0.
            /// </summary>
            public ushort TypeStation
            {
                get
                {
                    switch (Typ)
                    {
                        #region Konstanty typu systemu
                        case Enums.TYP.SYSTEMELCOR2:
                        case Enums.TYP.KONSTELCOR2:
                            return 775;
                        case Enums.TYP.SYSTEMDATCOM2:
                        case Enums.TYP.KONSTDATCOM2:
                            return 776;
                        case Enums.TYP.SYSTEMDATCOMRTU:
                        case Enums.TYP.KONSTDATCOMRTU:
                            return 777;
                        case Enums.TYP.SYSTEMDATCOMAMR2:
                        case Enums.TYP.KONSTDATCOMAMR2:
                            return 778;
                        case Enums.TYP.KONSTDATCOMK4:
                        case Enums.TYP.SYSTEMDATCOMK4:
                            return 779;
                        case Enums.TYP.SYSTEMMELCOR2:
                        case Enums.TYP.KONSTMELCOR2:
                            // VariantaPristroje selects the number here in the same way as in
                            // KodVyrobku, with unlisted variants falling to the default value.
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 785;
                                case 2:
                                    return 786;
                                default:
                                    return 780;
                            }
                        case Enums.TYP.SYSTEMDATCOMAMR3:
                        case Enums.TYP.KONSTDATCOMAMR3:
                            return 781;
                        case Enums.TYP.KONSTMAXELCOR2:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 787;
                                case 2:
                                    return 788;
                                case 3:
                                    return 789;
                                default:
                                    return 782;
                            }
                        case Enums.TYP.SYSTEMNANOELCOR:
                        case Enums.TYP.KONSTNANOELCOR:
                            if (VariantaPristroje == 1)
                                return 790;
                            else
                                return 783;
                        case Enums.TYP.SYSTEMPICOELCOR:
                        case Enums.TYP.KONSTPICOELCOR:
                        // PICOELCOR and PICODATCOM share one value with no variant split.
                        case Enums.TYP.SYSTEMPICODATCOM:
                        case Enums.TYP.KONSTPICODATCOM:
                            return 784;
                        case Enums.TYP.SYSTEMPICOELCOR3:
                        case Enums.TYP.KONSTPICOELCOR3:
                        // PICOELCOR3 and ULTRAPICOELCOR3 share one value.
                        case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                        case Enums.TYP.KONSTULTRAPICOELCOR3:
                            return 791;
                        case Enums.TYP.SYSTEMNANOELCOR3:
                        case Enums.TYP.KONSTNANOELCOR3:
                            if (VariantaPristroje == 1)
                                return 796;
                            else
                                return 792;
                        case Enums.TYP.SYSTEMMELCOR3:
                        case Enums.TYP.KONSTMELCOR3:
                            switch (VariantaPristroje)
                            {
                                case 1:
                                    return 798;
                                case 2:
                                    return 797;
                                default:
                                    return 793;
                            }
                        case Enums.TYP.SYSTEMLITEELCOR3:
                        case Enums.TYP.KONSTLITEELCOR3:
                            if (VariantaPristroje == 1)
                                return 799;
                            else
                                return 794;
                        case Enums.TYP.SYSTEMSIO:
                        case Enums.TYP.KONSTSIO:
                            return 783;
                        #endregion
                        default:
                            return 0;
                    }
                }
            }

            /// <summary>
            /// The raw byte arrays are excluded from XML. Their initial sizes are the wire sizes,
            /// because Deserialize reads ReadBytes(array.Length) and Align restores these lengths
            /// before each read and write.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeSWRaw = new byte[24];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeLOADERRaw = new byte[24];
            /// <summary>
            /// Initial status words have no owner; both constructors and Deserialize replace them
            /// with instances created with this.
            /// </summary>
            public StatusWord OkamzityStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM);
            public StatusWord SouctovyStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM);
            /// <summary>
            /// Feature bytes are not marked XmlIgnore, so unlike the raw version arrays they take
            /// part in XML serialization.
            /// </summary>
            public byte[] VlastnostiPristroje = new byte[16];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeMetrologRaw = new byte[5];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] IdentifikacniCisloRaw = new byte[17];
            [System.Xml.Serialization.XmlIgnore]
            public PRVEKDIAGNOSTIKY[] PrvekDiagnostikyZbytek = new PRVEKDIAGNOSTIKY[14];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeSW_MetrologRaw = new byte[24];
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 269;
            /// <summary>
            /// Four entries; Deserialize sets all of them to -1 when the record ends before this
            /// field.
            /// </summary>
            public short[] uiMCCRestriction = new short[4];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] RemainBytes = new byte[0];

            public SYSTEMDATAKONST()
            {
                // Replaces the field initialisers with status words bound to this instance,
                // matching what Deserialize does.
                OkamzityStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM, this);
                SouctovyStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM, this);
            }
            public SYSTEMDATAKONST(MemoryStream memStream)
            {
                // The status words are rebuilt inside Deserialize, so this constructor does not
                // create them itself.
                this.Deserialize(memStream);
            }

            public SYSTEMDATAKONST(byte[] Buff)
            {
                int offset = 0;
                // Starts at the beginning of the buffer; the advanced offset stays local.
                this.Deserialize(Buff, ref offset);
            }
            public SYSTEMDATAKONST(byte[] Buff, int offset)
            {
                // The offset is passed by value, so the caller's variable is not advanced.
                this.Deserialize(Buff, ref offset);
            }

            /// <summary>
            /// Flags 0..31 come from the 32-bit Diagnostika.Flags. From 32 upward, the index is
            /// rebased onto FlagsZbytek, which is read and written as 16 bits. For example, iFlag
            /// 35 tests bit 3 of FlagsZbytek.
            /// </summary>
            public bool DiagFlag(int iFlag)
            {
                if (iFlag < 32)
                    return (Diagnostika.Flags & (1u << iFlag)) != 0;
                else
                    return (FlagsZbytek & (1 << (iFlag - 32))) != 0;
            }

            /// <summary>
            /// Elements 0..19 come from Diagnostika, and 20 onward from PrvekDiagnostikyZbytek. For
            /// example, iFlag 25 returns PrvekDiagnostikyZbytek[5]. The array holds 14 entries, so
            /// the top index is 33.
            /// </summary>
            public PARAM.PRVEKDIAGNOSTIKY DiagPrvek(int iFlag)
            {
                if (iFlag < 20)
                    return Diagnostika.PrvekDiagnostiky[iFlag];
                else
                    return PrvekDiagnostikyZbytek[iFlag - 20];
            }

            public bool IsEmpty()
            {
                // A record counts as empty only when all three version names are blank after
                // trimming and both the firmware and loader CRCs are zero. A single non-zero CRC
                // is enough to keep it.
                return VerzeSWName.Trim() == "" && VerzeLOADERName.Trim() == "" && VerzeSW_MetrologName.Trim() == "" && CRCSW == 0 && CRCLOADER == 0;
            }
            public override string ToString()
            {
                // Versions are formatted with en-US culture and two decimals, so a firmware
                // version of 4.05 always prints as "4.05" with a dot, whatever the current
                // culture.
                return "Typ=" + Typ.ToString() + ", Vc=" + VyrobniCisloPristroje.ToString() + ", Deska=" + VyrobniCisloDesky.ToString()
                    + ", Identif=" + IdentifikacniCislo + ", OEM=" + oem.ToString()
                    + ", FW=" + VerzeSWName + " " + iVerzeSW.ToString("0.00", new CultureInfo("en-US"))
                    + "/" + iVerzeMetrolog.ToString("0.00", new CultureInfo("en-US")) + "/" + iVerzeLOADER.ToString("0.00", new CultureInfo("en-US"));
            }

            /// <summary>
            /// Runs before both reading and writing so every array has its wire length and no slot
            /// is null. Serialize can then write a fixed layout without null checks. Array.Resize
            /// pads with zeros or truncates, and missing diagnostic elements, Diagnostika and
            /// RemainBytes get empty instances.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeSWRaw, 24);
                EntityFabric.Align(ref VerzeLOADERRaw, 24);
                EntityFabric.Align(ref VlastnostiPristroje, 16);
                EntityFabric.Align(ref VerzeMetrologRaw, 5);
                EntityFabric.Align(ref IdentifikacniCisloRaw, 17);
                EntityFabric.Align(ref VerzeSW_MetrologRaw, 24);
                if (uiMCCRestriction == null || uiMCCRestriction.Length != 4)
                    Array.Resize(ref uiMCCRestriction, 4);
                if (PrvekDiagnostikyZbytek.Length != 14)
                    Array.Resize(ref PrvekDiagnostikyZbytek, 14);
                for (int i = 0; i < PrvekDiagnostikyZbytek.Length; i++)
                    if (PrvekDiagnostikyZbytek[i] == null)
                        PrvekDiagnostikyZbytek[i] = new PARAM.PRVEKDIAGNOSTIKY();
                if (Diagnostika == null)
                    Diagnostika = new PARAM.DIAGNOSTIKA();
                if (RemainBytes == null)
                    RemainBytes = new byte[0];
            }

            public override long Deserialize(MemoryStream memStream)
            {
                // brReader shares memStream with the nested Diagnostika and PRVEKDIAGNOSTIKY
                // readers, so all reads advance one common position.
                BinaryReader brReader = new BinaryReader(memStream);
                // Recorded before the base part is read, so the record end below is measured from
                // the record's first byte.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align must run first: the ReadBytes calls take their counts from the current
                // array lengths.
                Align();
                // Fresh status words bound to this instance replace any earlier ones before their
                // words are filled below.
                OkamzityStatus = new PARAM.StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM, this);
                SouctovyStatus = new PARAM.StatusWord(Enums.TYPDIAGNOSTIKY.CONSTPARAM, this);

                base.Deserialize(memStream);
                // End of this record, clipped to the stream. For example, StartPosition 100 with
                // Delka 269 gives an end of 369, but a stream of length 300 clips it to 300.
                long konecPrvkuZprava = Math.Min(Delka + StartPosition, memStream.Length);
                // The head fields up to VyrobniCisloBaterie are read unconditionally. A stream too
                // short for them makes BinaryReader throw EndOfStreamException.
                VyrobniCisloPristroje = brReader.ReadUInt32();
                Pamet = brReader.ReadUInt32();
                VerzeSWRaw = brReader.ReadBytes(VerzeSWRaw.Length);
                VerzeLOADERRaw = brReader.ReadBytes(VerzeLOADERRaw.Length);
                CRCSW = brReader.ReadUInt16(); CRCLOADER = brReader.ReadUInt16();
                PristupNaData = brReader.ReadByte();
                OffsetAdresy = brReader.ReadUInt32();
                CRCPARAMETRU = brReader.ReadUInt16();
                SadaOznaceni = brReader.ReadByte();
                ZbyvaKapacitaBaterie = brReader.ReadSingle();
                FunkceServisnihoPrepinace = brReader.ReadByte();
                AdresaArchivu = brReader.ReadUInt32();
                // Diagnostika reads its own block from the same stream; it must consume exactly
                // its bytes for the following reads to line up.
                Diagnostika = new PARAM.DIAGNOSTIKA(memStream, 0);
                SadaJazyku = brReader.ReadUInt16();
                VerzeHW = brReader.ReadByte();
                VyrobniCisloDesky = brReader.ReadUInt32();
                OkamzityStatus.w32_0 = brReader.ReadUInt32();
                SouctovyStatus.w32_0 = brReader.ReadUInt32();
                oem = (Enums.OEM_Version)brReader.ReadByte();
                display = brReader.ReadByte();
                VyrobniCisloBaterie = brReader.ReadUInt32();
                // From here on, each field is read only if the position is still before the record
                // end. A shorter record leaves the remaining fields with whatever values they
                // already had.
                if (memStream.Position < konecPrvkuZprava)
                    OkamzityStatus.w32_1 = brReader.ReadUInt32();
                if (memStream.Position < konecPrvkuZprava)
                    SouctovyStatus.w32_1 = brReader.ReadUInt32();
                if (memStream.Position < konecPrvkuZprava)
                    VariantaPristroje = brReader.ReadByte();
                if (memStream.Position < konecPrvkuZprava)
                    PocetBituVlastnostiPristroje = brReader.ReadByte();
                if (memStream.Position < konecPrvkuZprava)
                    VlastnostiPristroje = brReader.ReadBytes(VlastnostiPristroje.Length);
                if (memStream.Position < konecPrvkuZprava)
                    VerzeMetrologRaw = brReader.ReadBytes(VerzeMetrologRaw.Length);
                if (memStream.Position < konecPrvkuZprava)
                    CRCMetrolog = brReader.ReadUInt16();
                // One check covers the whole group, so these three fields are always read
                // together.
                if (memStream.Position < konecPrvkuZprava)
                {
                    VyrobniCisloBaterieModemu = brReader.ReadUInt32();
                    TypBaterie = brReader.ReadByte();
                    TypBaterieModemu = brReader.ReadByte();
                }
                if (memStream.Position < konecPrvkuZprava)
                {
                    Modifikace = (char)brReader.ReadByte();
                    Periferie = brReader.ReadUInt32();
                }
                if (memStream.Position < konecPrvkuZprava)
                {
                    BuildSWRaw = brReader.ReadUInt32(); BuildMetrologRaw = brReader.ReadUInt32();
                }
                if (memStream.Position < konecPrvkuZprava)
                    IdentifikacniCisloRaw = brReader.ReadBytes(IdentifikacniCisloRaw.Length);
                if (memStream.Position < konecPrvkuZprava)
                    outOfFactoryAssembly = brReader.ReadByte();
                if (memStream.Position < konecPrvkuZprava)
                    FlagsZbytek = brReader.ReadUInt16();
                // Reads 14 elements through their stream constructor, replacing the placeholders
                // Align created.
                if (memStream.Position < konecPrvkuZprava) //Prvky diagnostiky paska zbytek
                    for (int i = 0; i < PrvekDiagnostikyZbytek.Length; i++)
                        PrvekDiagnostikyZbytek[i] = new PARAM.PRVEKDIAGNOSTIKY(memStream, 0);
                if (memStream.Position < konecPrvkuZprava)
                    VerzeSW_MetrologRaw = brReader.ReadBytes(VerzeSW_MetrologRaw.Length);
                if (memStream.Position < konecPrvkuZprava)
                    CRC_KonfiguraceModulu = brReader.ReadUInt16();
                // When the record ends here, every restriction entry becomes -1 rather than
                // keeping earlier values.
                if (memStream.Position < konecPrvkuZprava)
                    for (int i = 0; i < uiMCCRestriction.Length; i++)
                        uiMCCRestriction[i] = brReader.ReadInt16();
                else
                    for (int i = 0; i < uiMCCRestriction.Length; i++)
                        uiMCCRestriction[i] = -1;
                // This block needs all six bytes before the end, not just one. A record with 1..5
                // bytes left at this point skips all three high CRC halves.
                if (memStream.Position + 6 <= konecPrvkuZprava)
                {
                    CRCSW_Hi = brReader.ReadUInt16(); CRCMetrolog_Hi = brReader.ReadUInt16(); CRCLOADER_Hi = brReader.ReadUInt16();
                }
                if (memStream.Position < konecPrvkuZprava)
                    BuildLOADERRaw = brReader.ReadUInt32();
                if (memStream.Position < konecPrvkuZprava)
                    inputBoardID = brReader.ReadUInt16();

                // Captures any bytes left before the end. For example, an end of 369 with the
                // position at 360 stores 9 bytes in RemainBytes.
                if (memStream.Position < konecPrvkuZprava)
                    RemainBytes = brReader.ReadBytes((int)(konecPrvkuZprava - memStream.Position));
                // For non-CORTEX devices, the metrology version and CRC are forced to zero
                // whatever the stream contained.
                if (!this.UmiBytCORTEX)
                {
                    iVerzeMetrolog = 0;
                    CRCMetrolog = 0;
                }
                // An empty-looking record is replaced through ToDefault(0) after all reads.
                if (IsEmpty())
                    ToDefault(0);
                // Equals the record end when RemainBytes was read; otherwise it is the position
                // after the last field present.
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Unlike Deserialize, every field is written unconditionally, so output always has
                // the full layout even if the source record was shorter. Trailing comments give
                // running byte offsets after the base part.
                BinaryWriter writer = new BinaryWriter(memStream);
                // Align guarantees the array lengths, the non-null diagnostic elements and the
                // non-null Diagnostika that the writes below depend on.
                Align();
                base.Serialize(memStream);
                writer.Write(VyrobniCisloPristroje); //4
                writer.Write(Pamet); //8
                writer.Write(VerzeSWRaw); //32
                writer.Write(VerzeLOADERRaw); //56
                // The head carries CRCSW_Lo and CRCLOADER_Lo at the place where Deserialize reads
                // CRCSW and CRCLOADER. The matching _Hi parts are written near the end, in the
                // order Deserialize reads them.
                writer.Write(CRCSW_Lo); writer.Write(CRCLOADER_Lo); //60 CRC
                writer.Write(PristupNaData); //61
                writer.Write(OffsetAdresy); //65
                writer.Write(CRCPARAMETRU); //67
                writer.Write(SadaOznaceni); //68
                writer.Write(ZbyvaKapacitaBaterie); //72
                writer.Write(FunkceServisnihoPrepinace); //73
                writer.Write(AdresaArchivu); //77
                // Diagnostika writes into the same stream, so its size fixes the offsets of every
                // later field.
                Diagnostika.Serialize(memStream); //81
                writer.Write(SadaJazyku); //83
                writer.Write(VerzeHW); //84
                writer.Write(VyrobniCisloDesky); //88
                writer.Write(OkamzityStatus.w32_0); //92
                writer.Write(SouctovyStatus.w32_0); //96
                writer.Write((byte)oem); //97
                writer.Write(display); //98
                writer.Write(VyrobniCisloBaterie); //102
                writer.Write(OkamzityStatus.w32_1); writer.Write(SouctovyStatus.w32_1); //110
                writer.Write(VariantaPristroje); //111
                writer.Write(PocetBituVlastnostiPristroje); //112
                writer.Write(VlastnostiPristroje); //128
                writer.Write(VerzeMetrologRaw); //133
                // Written in the slot where Deserialize reads CRCMetrolog.
                writer.Write(CRCMetrolog_Lo); //135
                writer.Write(VyrobniCisloBaterieModemu); //139
                writer.Write(TypBaterie); //140
                writer.Write(TypBaterieModemu); //141
                writer.Write((byte)Modifikace); //142
                writer.Write(Periferie); //146
                writer.Write(BuildSWRaw); writer.Write(BuildMetrologRaw); //154
                writer.Write(IdentifikacniCisloRaw); //171
                writer.Write(outOfFactoryAssembly); //172

                writer.Write(FlagsZbytek); //174
                // Align has ensured exactly 14 non-null elements, matching the 14 that Deserialize
                // reads back.
                for (int i = 0; i < PrvekDiagnostikyZbytek.Length; i++)
                    PrvekDiagnostikyZbytek[i].Serialize(memStream); //14 * 20 prvku poctu = 280 bytu
                writer.Write(VerzeSW_MetrologRaw); //478
                writer.Write(CRC_KonfiguraceModulu); //480

                // Four 16-bit entries; entries set to -1 are written as-is.
                for (int i = 0; i < this.uiMCCRestriction.Length; i++)
                    writer.Write(this.uiMCCRestriction[i]); //488

                // Always written as six bytes, which satisfies the six-byte check Deserialize
                // applies before reading them.
                writer.Write(CRCSW_Hi);
                writer.Write(CRCMetrolog_Hi);
                writer.Write(CRCLOADER_Hi);
                writer.Write(BuildLOADERRaw);
                writer.Write(inputBoardID);
                // Echoes any unrecognised tail captured by Deserialize, so it lands after the
                // known fields again.
                writer.Write(RemainBytes);
                // ZapisDelku is called only once the whole record, tail included, is in the
                // stream.
                ZapisDelku(memStream);
                return memStream;
            }

        }
    }
}
