/*
 * Answers capability questions about one connected device and derives a few device-dependent
 * values from the same object state. Most bool properties return one numbered flag through
 * Umi_Vlastnost. Others compare the firmware version iVerzeSW and the family in TypSW or Typ
 * against fixed thresholds, and several accept either a flag, a version gate or UmiBytCORTEX.
 * SupportedProtocols and KodVyrobku turn Typ, plus VariantaPristroje for the code, into a protocol
 * list and a numeric product code. GetStatusStructure copies the OkamzityStatus and SouctovyStatus
 * bit lists into an error and warning structure, first calling OdstranDruhyKanal on both when
 * asked for a single channel. Every value is recomputed on each read, and the properties that have
 * setters ignore whatever is assigned.
 */
using Obvivo;
using System.Collections.Generic;
using KeyManager;
using System;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATAKONST : OBJEKTDATA
        {
            /// <summary>
            /// From here to UmiDlmsUniEventLog each property just returns Umi_Vlastnost for one
            /// fixed index between 13 and 55, read fresh on every get, so the result follows
            /// whatever Umi_Vlastnost reports at that moment; no two of these properties pass the
            /// same index.
            /// </summary>
            public bool UmiPocetMistObjemuPrep
            {
                get
                {
                    bool umi = Umi_Vlastnost(13);
                    return umi;
                }
                // The empty setter discards any assigned value, so a later get still returns
                // Umi_Vlastnost(13); the same holds for every empty setter in this class.
                set { }
            }
            public bool UmiDelsiUzivatelskeJmenoHeslo
            {
                get
                {
                    bool umi = Umi_Vlastnost(14);
                    return umi;
                }
                set { }
            }
            public bool UmiFTPklient
            {
                get
                {
                    bool umi = Umi_Vlastnost(15);
                    return umi;
                }
                set { }
            }
            public bool UmiSpinPlynTarif
            {
                get
                {
                    bool umi = Umi_Vlastnost(16);
                    return umi;
                }
                set { }
            }
            public bool UmiOdesilaniRozsirene
            {
                get
                {
                    bool umi = Umi_Vlastnost(17);
                    return umi;
                }
                set { }
            }
            public bool UmiBaromSnimac
            {
                get
                {
                    bool umi = Umi_Vlastnost(18);
                    return umi;
                }
                set { }
            }
            public bool UmiParamVoluntary
            {
                get
                {
                    bool umi = Umi_Vlastnost(19);
                    return umi;
                }
                set { }
            }
            public bool UmiModbusIGD
            {
                get
                {
                    bool umi = Umi_Vlastnost(20);
                    return umi;
                }
                set { }
            }
            public bool UmiPocetMistObjemuProv
            {
                get
                {
                    bool umi = Umi_Vlastnost(21);
                    return umi;
                }
                set { }
            }
            public bool UmiCitaceDouble
            {
                get
                {
                    bool umi = Umi_Vlastnost(22);
                    return umi;
                }
                set { }
            }
            public bool UmiBytPlynomer
            {
                get
                {
                    bool umi = Umi_Vlastnost(23);
                    return umi;
                }
                set { }
            }
            public bool UmiDelsiSpecialInicializace
            {
                get
                {
                    bool umi = Umi_Vlastnost(24);
                    return umi;
                }
                set { }
            }
            public bool UmiBytCORTEX
            {
                get
                {
                    bool umi = Umi_Vlastnost(25);
                    return umi;
                }
                set { }
            }
            public bool UmiCistREGISTRACEGPRSDATA
            {
                get
                {
                    bool umi = Umi_Vlastnost(26);
                    return umi;
                }
                set { }
            }
            public bool UmiNovyCitacRozdil
            {
                get
                {
                    bool umi = Umi_Vlastnost(27);
                    return umi;
                }
                set { }
            }
            public bool UmiProgramovatKlavesnici
            {
                get
                {
                    bool umi = Umi_Vlastnost(28);
                    return umi;
                }
                set { }
            }
            public bool UmiKorigovanyPrutok
            {
                get
                {
                    bool umi = Umi_Vlastnost(29);
                    return umi;
                }
                set { }
            }
            public bool UmiHTTPklient
            {
                get
                {
                    bool umi = Umi_Vlastnost(30);
                    return umi;
                }
                set { }
            }
            public bool UmiSMSCTRaSMSTXT
            {
                get
                {
                    bool umi = Umi_Vlastnost(31);
                    return umi;
                }
                set { }
            }
            public bool UmiOkamHodnotuCitacStat
            {
                get
                {
                    bool umi = Umi_Vlastnost(32);
                    return umi;
                }
                set { }
            }
            public bool UmiMinMaxCitacStat
            {
                get
                {
                    bool umi = Umi_Vlastnost(33);
                    return umi;
                }
                set { }
            }
            public bool UmiChranitMenuHeslem
            {
                get
                {
                    bool umi = Umi_Vlastnost(34);
                    return umi;
                }
                set { }
            }

            public bool UmiOpakovatVolani
            {
                get
                {
                    bool umi = Umi_Vlastnost(35);
                    return umi;
                }
                set { }
            }

            public bool UmiPouzitBarRefProC
            {
                get
                {
                    bool umi = Umi_Vlastnost(36);
                    return umi;
                }
                set { }
            }

            public bool UmiPocetZaznamuArchivuDatULONG
            {
                get
                {
                    bool umi = Umi_Vlastnost(37);
                    return umi;
                }
                set { }
            }

            public bool UmiNovaGeneracePristrojuELCOR3
            {
                get
                {
                    bool umi = Umi_Vlastnost(38);
                    return umi;
                }
                set { }
            }

            public bool UmiBuildMiniMaxi
            {
                get
                {
                    bool umi = Umi_Vlastnost(39);
                    return umi;
                }
                set { }
            }



            public bool UmiLoRa
            {
                get
                {
                    bool umi = Umi_Vlastnost(40);
                    return umi;
                }
                set { }
            }

            public bool UmiArchivKomunikace
            {
                get
                {
                    bool umi = Umi_Vlastnost(41);
                    return umi;
                }
                set { }
            }

            public bool UmiArchivyCRC
            {
                get
                {
                    bool umi = Umi_Vlastnost(42);
                    return umi;
                }
                set { }
            }

            public bool UmiCyvazaKlient
            {
                get
                {
                    bool umi = Umi_Vlastnost(43);
                    return umi;
                }
                set { }
            }

            public bool UmiProtokolGazModem
            {
                get
                {
                    bool umi = Umi_Vlastnost(44);
                    return umi;
                }
                set { }
            }

            public bool UmiKriteriumSetpointu
            {
                get
                {
                    bool umi = Umi_Vlastnost(45);
                    return umi;
                }
                set { }
            }

            public bool UmiRychlostPodsystemu
            {
                get
                {
                    bool umi = Umi_Vlastnost(46);
                    return umi;
                }
                set { }
            }

            public bool UmiCitatJenImpulsyZpet
            {
                get
                {
                    bool umi = Umi_Vlastnost(47);
                    return umi;
                }
                set { }
            }

            public bool UmiFWCRC32
            {
                get
                {
                    bool umi = Umi_Vlastnost(48);
                    return umi;
                }
                set { }
            }

            public bool UmiKontroluDelkyTabulekPodminek
            {
                get
                {
                    bool umi = Umi_Vlastnost(49);
                    return umi;
                }
                set { }
            }

            /// <summary>
            /// Reads index 53 rather than the next number after 49; index 50 is read by UmiNBIoT
            /// below, so the source order of these properties does not follow their indices.
            /// </summary>
            public bool UmiKontroluDelkyTabulekPodminek1
            {
                get
                {
                    bool umi = Umi_Vlastnost(53);
                    return umi;
                }
                set { }
            }

            public bool UmiNBIoT
            {
                get
                {
                    bool umi = Umi_Vlastnost(50);
                    return umi;
                }
                set { }
            }

            public bool UmiProtokolDSfG
            {
                get
                {
                    bool umi = Umi_Vlastnost(51);
                    return umi;
                }
                set { }
            }

            public bool UmiUpravyUS_JednoTlacitko
            {
                get
                {
                    bool umi = Umi_Vlastnost(52);
                    return umi;
                }
                set { }
            }

            /// <summary>
            /// Indices resume at 54 after the 52 used by UmiUpravyUS_JednoTlacitko, because 53 is
            /// already taken by UmiKontroluDelkyTabulekPodminek1.
            /// </summary>
            public bool UmiDlmsFakturacniArchiv
            {
                get
                {
                    bool umi = Umi_Vlastnost(54);
                    return umi;
                }
                set { }
            }

            public bool UmiDlmsUniEventLog
            {
                get
                {
                    bool umi = Umi_Vlastnost(55);
                    return umi;
                }
                set { }
            }

            public bool UmiTarifDiferCitacVyhrevnostZbZ
            {
                get
                {
                    bool umi = Umi_Vlastnost(6);
                    // Without flag 6 the result falls back to a version gate per family: 2.03 or
                    // later for mELCOR2, mELCORm, mELCORdbl, miniEVC and AMR, or 2.1 or later for
                    // ELCOR2 and DATCOM2. For example, an ELCOR2 at 2.05 gets false, being too old
                    // for the second clause and absent from the first list, while an AMR at 2.05
                    // gets true.
                    if (umi == false)
                        umi = ((iVerzeSW >= 2.03) && (TypSW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniEVC, TYPSW.TypSW_AMR) == true))
                                                  || ((iVerzeSW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true));
                    return umi;
                }
                set { }
            }

            /// <summary>
            /// Has no flag of its own: it reports exactly what UmiKriteriumSetpointu (index 45)
            /// reports, so the two can never differ.
            /// </summary>
            public bool UmiLoaderTCP
            {
                get { return UmiKriteriumSetpointu; }
                set { }
            }

            public bool UmiUltraLite
            {
                get { return Umi_Vlastnost(56); }
                set { }
            }

            public bool UmiHustotaAndMath
            {
                get { return Umi_Vlastnost(57); }
                set { }
            }

            public bool UmiEnergie
            {
                get
                {
                    bool umi = Umi_Vlastnost(7);
                    // Same shape as the tariff check above, but the first family list needs 4.01
                    // instead of 2.03, while ELCOR2 and DATCOM2 keep the 2.1 gate; an mELCOR2 at
                    // 4.00 is therefore false unless flag 7 is set.
                    if (umi == false)
                        umi = ((iVerzeSW >= 4.01) && (TypSW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniEVC, TYPSW.TypSW_AMR) == true))
                                                  || ((iVerzeSW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true));
                    return umi;
                }
                set { }
            }

            public bool UmiKorekcniCitac
            {
                get
                {
                    bool umi = Umi_Vlastnost(8);
                    // The first list drops AMR and uses 4.00 as its threshold, and the second
                    // clause admits only ELCOR2, not DATCOM2, at 2.1 or later; a DATCOM2 at 2.5
                    // thus depends solely on flag 8.
                    if (umi == false)
                        umi = ((iVerzeSW >= 4.00) && (TypSW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniEVC) == true))
                                               || ((iVerzeSW >= 2.1) && (TypSW == TYPSW.TypSW_ELCOR2));
                    return umi;
                }
                set { }
            }

            /// <summary>
            /// Returns a level of 0, 1 or 2 for the passed version VerzeFW, while the family still
            /// comes from TypSW and UmiBytCORTEX from this object, so a caller can ask about a
            /// version other than iVerzeSW.
            /// </summary>
            public System.Int32 UmiFW_NovyArchNastSlozeniPlynu(double VerzeFW)
            {
                // A CORTEX build, or any family at 4.01 or later, short-circuits to the highest
                // level, 2.
                if ((UmiBytCORTEX) || (VerzeFW >= 4.01))
                {
                    return 2;
                }
                else
                {
                    int umi = 0;
                    // Below 4.01 the level counts satisfied conditions. ELCOR2 and DATCOM2 at 2.1
                    // or later pass both this test and the next, giving 2; mELCOR2, mELCORm,
                    // mELCORdbl and miniEVC at 3.00 or later pass only this one, giving 1;
                    // everything else gives 0. For example, an mELCORm at 3.5 yields 1 and a
                    // DATCOM2 at 2.1 yields 2.
                    if (((VerzeFW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true))
                        || ((VerzeFW >= 3.00) && (TypSW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniEVC) == true)))
                    {
                        umi++;
                    }
                    if ((VerzeFW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true))
                    {
                        umi++;
                    }
                    return umi;
                }
            }

            public System.Int32 Umi_NovyArchNastSlozeniPlynu
            {
                get
                {
                    // Evaluates the level for this object's own firmware version iVerzeSW.
                    return UmiFW_NovyArchNastSlozeniPlynu(iVerzeSW);
                }
                set { }
            }

            public bool Umi_HeslaKlavesnice
            {
                get
                {
                    // Any family qualifies from 3.02, or from 2.00 for ELCOR2 and the three mELCOR
                    // types; DATCOM2, miniEVC and AMR therefore need 3.02 unless UmiBytCORTEX is
                    // true.
                    return (UmiBytCORTEX)
                                 || (iVerzeSW >= 3.02)
                                 || ((iVerzeSW >= 2.00) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_mELCORdbl) == true));
                }
                set { }
            }

            public bool Umi_HeslaSkupin
            {
                get
                {
                    // As with keyboard passwords the general threshold is 3.02, but here the
                    // earlier 2.1 exception applies to ELCOR2 and DATCOM2 instead.
                    return (UmiBytCORTEX)
                                || (iVerzeSW >= 3.02)
                                || ((iVerzeSW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true));
                }
                set { }
            }

            public bool Umi_NovouTabulkuKompr
            {
                get
                {
                    // This condition is identical to the one in Umi_VcPlynomeruText, so the two
                    // properties always agree: CORTEX, any family at 4.01 or later, or ELCOR2 or
                    // DATCOM2 at 2.1 or later.
                    return (UmiBytCORTEX)
                                || (iVerzeSW >= 4.01)
                                || ((iVerzeSW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true));
                }
                set { }
            }

            public bool Umi_VcPlynomeruText
            {
                get
                {
                    return (UmiBytCORTEX)
                                || (iVerzeSW >= 4.01)
                                || ((iVerzeSW >= 2.1) && (TypSW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2) == true));
                }
                set { }
            }

            public bool Umi_a_ma_CidloLite
            {
                get
                {
                    // True only for the picoELCORLite firmware type when EntityFabric.GetBool
                    // returns true for Periferie with argument 1; Umi_a_ma_CidloKP092I2C below
                    // evaluates the very same expression, so the two results always match.
                    return (TypSW == TYPSW.TypSW_picoELCORLite) && (EntityFabric.GetBool(Periferie, 1));
                }
                set { }
            }

            public bool Umi_a_ma_CidloKP092I2C
            {
                get
                {
                    return (TypSW == TYPSW.TypSW_picoELCORLite) && (EntityFabric.GetBool(Periferie, 1));
                }
                set { }
            }

            public bool Umi_Modem_Napajen_z_Bat_Pristroje
            {
                get
                {
                    // Checks the product type Typ rather than the firmware type TypSW, and passes
                    // 32 instead of 1 with Periferie.
                    return (Typ == Enums.TYP.KONSTLITEELCOR3) && (EntityFabric.GetBool(Periferie, 32));
                }
                set { }
            }

            public bool UmiArchivStatusu
            {
                get
                {
                    // The archive properties below combine a minimum firmware version with
                    // UmiBytCORTEX, which grants the capability at any version; a device at 1.19
                    // reports no status archive unless it is a CORTEX build.
                    return (iVerzeSW >= 1.20) || UmiBytCORTEX;
                }
                set { }
            }

            public bool UmiArchivFakturacni
            {
                get
                {
                    return (iVerzeSW >= 3.00) || UmiBytCORTEX;
                }
                set { }
            }

            public bool UmiArchivSlozeniPlynu
            {
                get
                {
                    // Uses the same 4.01 threshold at which UmiFW_NovyArchNastSlozeniPlynu returns
                    // level 2 for any family.
                    return (iVerzeSW >= 4.01) || UmiBytCORTEX;
                }
                set { }
            }

            public bool UmiArchivDiagnostiky
            {
                get
                {
                    // Unlike the version-gated archives, this depends only on the CORTEX flag and
                    // the flag at index 38; UmiArchivDiagnostikyTovarni uses the same test and
                    // always matches.
                    return UmiBytCORTEX || UmiNovaGeneracePristrojuELCOR3;
                }
                set { }
            }


            public bool UmiArchivDiagnostikyTovarni
            {
                get
                {
                    return UmiBytCORTEX || UmiNovaGeneracePristrojuELCOR3;
                }
                set { }
            }

            public bool UmiArchivVyjimek
            {
                get
                {
                    // Delegates entirely to Umi_ELCOR3.
                    return Umi_ELCOR3;
                }
                set { }
            }

            public bool UmiVymenaBatModemu
            {
                get
                {
                    // The integer 4 is compared as the double 4.0, so version 4.00 already
                    // qualifies.
                    return (iVerzeSW >= 4) || UmiBytCORTEX;
                }
                set { }
            }

            public bool JeDisplaySegmentovy
            {
                get
                {
                    // Only the three listed firmware types count; every other TypSW value,
                    // including unrecognised ones, is treated as not segmented.
                    bool umi = TypSW.In(TYPSW.TypSW_ELCOR3segm, TYPSW.TypSW_E_LITEs, TYPSW.TypSW_ELC3_2s);
                    return umi;
                }
                set { }
            }

            public bool Umi_CelySTAT
            {
                get
                {
                    return (iVerzeSW >= 1.15) || UmiBytCORTEX;
                }
                set { }
            }

            public bool UmiSCADA
            {
                get
                {
                    return (iVerzeSW >= 1.10) || UmiBytCORTEX;
                }
                set { }
            }








            /// <summary>
            /// Read-only, unlike the flags: segment displays allow at most 10 totalizer digits and
            /// all others 11, the choice resting entirely on JeDisplaySegmentovy.
            /// </summary>
            public sbyte PocetMist_Totalizer_MAX
            {
                get
                {
                    sbyte pocetMist;
                    if (JeDisplaySegmentovy)
                        pocetMist = 10;
                    else
                        pocetMist = 11;
                    return pocetMist;
                }
            }

            /// <summary>
            /// Builds a fresh list on every read in two steps: pick the candidate protocols for
            /// Typ, then keep those whose gate passes, preserving candidate order. PELMELIO is in
            /// every candidate array and has no gate, so the result always contains at least
            /// PELMELIO. No array repeats an entry, so the result has no duplicates, and assigning
            /// to the property changes nothing.
            /// </summary>
            public List<Enums.PROTOCOLS> SupportedProtocols
            {
                get
                {
                    bool jePodporovany;
                    List<Enums.PROTOCOLS> supported = new List<Enums.PROTOCOLS>();
                    Enums.PROTOCOLS[] listPotencialneSupportovanychProtokolu = null;

                    // Every branch, including default, replaces the null initial array, so the
                    // loop below never iterates over null.
                    switch (Typ)
                    {
                        case Enums.TYP.KONSTELCOR2:
                        case Enums.TYP.KONSTDATCOM2:
                            // RDS passes unchecked for these two types, while QMD still depends on
                            // UmiProtokolQMD.
                            listPotencialneSupportovanychProtokolu = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.RDS, Enums.PROTOCOLS.MODBUS };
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
                            // These ten types share the widest list, including DLMS, GAZ_MODEM and
                            // DSFG, each later gated by its own capability property.
                            listPotencialneSupportovanychProtokolu = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.M900, Enums.PROTOCOLS.CTR, Enums.PROTOCOLS.MODBUS_IGD, Enums.PROTOCOLS.MODBUS_TCP, Enums.PROTOCOLS.GAZ_MODEM, Enums.PROTOCOLS.DSFG, Enums.PROTOCOLS.DLMS };
                            break;

                        case Enums.TYP.KONSTDATCOMK4:
                        case Enums.TYP.KONSTDATCOMAMR2:
                        case Enums.TYP.KONSTDATCOMAMR3:
                            // These three types add DETEKOVAT and TRANSPARENTNI, which have no
                            // gate and are always kept; MODBUS_TCP is listed for KONSTDATCOMK4
                            // too, but its gate below rejects that type.
                            listPotencialneSupportovanychProtokolu = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.DETEKOVAT, Enums.PROTOCOLS.TRANSPARENTNI, Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.M900, Enums.PROTOCOLS.CTR, Enums.PROTOCOLS.MODBUS_IGD, Enums.PROTOCOLS.MODBUS_TCP };
                            break;


                        default:
                            // Any Typ not named above falls back to this list, whose DMBRADIO and
                            // DMB entries both depend on UmiProtokolDMB.
                            listPotencialneSupportovanychProtokolu = new Enums.PROTOCOLS[] { Enums.PROTOCOLS.PELMELIO, Enums.PROTOCOLS.QMD, Enums.PROTOCOLS.RDS, Enums.PROTOCOLS.MODBUS, Enums.PROTOCOLS.DMBRADIO, Enums.PROTOCOLS.DMB };
                            break;
                    }

                    foreach (Enums.PROTOCOLS protocol in listPotencialneSupportovanychProtokolu)
                    {
                        // Protocols without a case below, such as PELMELIO, MODBUS, RDS, DETEKOVAT
                        // and TRANSPARENTNI, stay supported as soon as they are in the candidate
                        // list.
                        jePodporovany = true;
                        switch (protocol)
                        {
                            case Enums.PROTOCOLS.QMD:
                                jePodporovany = UmiProtokolQMD;
                                break;

                            case Enums.PROTOCOLS.DMBRADIO:
                            case Enums.PROTOCOLS.DMB:
                                jePodporovany = UmiProtokolDMB;
                                break;
                            case Enums.PROTOCOLS.DLMS:
                            // DLMS_IR has a gate here, but no candidate array contains it, so it
                            // never enters the result.
                            case Enums.PROTOCOLS.DLMS_IR:
                                jePodporovany = UmiProtokolDLMS;
                                break;
                            case Enums.PROTOCOLS.CTR:
                                jePodporovany = UmiProtokolCTR;
                                break;
                            case Enums.PROTOCOLS.M900:
                                jePodporovany = UmiProtokolM900;
                                break;
                            case Enums.PROTOCOLS.MODBUS_IGD:
                                jePodporovany = UmiModbusIGD;
                                break;
                            case Enums.PROTOCOLS.MODBUS_TCP:
                                // MODBUS_TCP has no flag of its own: it needs a type other than
                                // KONSTDATCOMK4 and either version 4.05 or later, a version of
                                // exactly 0, or a CORTEX build. A MELCOR3 at 4.04 is rejected; the
                                // same device at 4.05, or with iVerzeSW equal to 0, is accepted.
                                jePodporovany = (Typ != Enums.TYP.KONSTDATCOMK4) && ((iVerzeSW >= 4.05) || (iVerzeSW == 0) || (UmiBytCORTEX));
                                break;

                            case Enums.PROTOCOLS.GAZ_MODEM:
                                jePodporovany = UmiProtokolGazModem;
                                break;
                            case Enums.PROTOCOLS.DSFG:
                                jePodporovany = UmiProtokolDSfG;
                                break;


                        }
                        if (jePodporovany == true)
                        {
                            supported.Add(protocol);
                        }
                    }
                    return supported;
                }
                set { }
            }

            /// <summary>
            /// Maps Typ, and for seven types also the variant byte VariantaPristroje, to a numeric
            /// product code; any type not listed yields 0. Codes are not unique: KONSTDATCOM2 and
            /// variant 1 of KONSTMAXELCOR2 both give 110.
            /// </summary>
            public UInt16 KodVyrobku
            {
                get
                {
                    ushort kod = 0;

                    switch (Typ)
                    {
                        case Enums.TYP.KONSTDATCOMRTU:
                            kod = 70;
                            break;

                        case Enums.TYP.KONSTELCOR2:
                            kod = 100;
                            break;

                        case Enums.TYP.KONSTDATCOM2:
                            kod = 110;
                            break;

                        case Enums.TYP.KONSTDATCOMK4:
                            kod = 25;
                            break;

                        case Enums.TYP.KONSTDATCOMAMR2:
                            kod = 34;
                            break;

                        case Enums.TYP.KONSTDATCOMAMR3:
                            kod = 48;
                            break;

                        case Enums.TYP.KONSTMELCOR2:
                            byte variantaMELCOR2;
                            // Variant 1 gives 96, variant 2 gives 97, and any other value,
                            // including 0, falls back to 90.
                            variantaMELCOR2 = VariantaPristroje;
                            switch (variantaMELCOR2)
                            {
                                case 1:
                                    kod = 96;
                                    break;
                                case 2:
                                    kod = 97;
                                    break;
                                default:
                                    kod = 90;
                                    break;
                            }
                            break;

                        case Enums.TYP.KONSTMAXELCOR2:
                            byte variantaMAXELCOR2;
                            variantaMAXELCOR2 = VariantaPristroje;
                            // Variants 1, 2 and 3 give 110, 85 and 106; any other value gives 80.
                            switch (variantaMAXELCOR2)
                            {
                                case 1:
                                    kod = 110;
                                    break;
                                case 2:
                                    kod = 85;
                                    break;
                                case 3:
                                    kod = 106;
                                    break;
                                default:
                                    kod = 80;
                                    break;
                            }
                            break;

                        case Enums.TYP.KONSTNANOELCOR:
                            byte variantaNANOELCOR;
                            variantaNANOELCOR = VariantaPristroje;
                            // Only variant 1 is told apart here; every other value maps to 230.
                            if (variantaNANOELCOR == 1)
                                kod = 236;
                            else
                                kod = 230;
                            break;

                        case Enums.TYP.KONSTPICOELCOR:
                            byte variantaPICOELCOR;
                            variantaPICOELCOR = VariantaPristroje;
                            // Variants 1 and 2 give 440 and 450; any other value gives 310.
                            switch (variantaPICOELCOR)
                            {
                                case 1:
                                    kod = 440;
                                    break;
                                case 2:
                                    kod = 450;
                                    break;
                                default:
                                    kod = 310;
                                    break;
                            }
                            break;

                        case Enums.TYP.KONSTNANOELCOR3:
                            byte variantaNANOELCOR3;
                            variantaNANOELCOR3 = VariantaPristroje;
                            // As for the earlier nano type, only variant 1 differs, giving 463
                            // instead of 460.
                            if (variantaNANOELCOR3 == 1)
                                kod = 463;
                            else
                                kod = 460;
                            break;

                        case Enums.TYP.KONSTMELCOR3:
                            byte variantaMELCOR3;
                            variantaMELCOR3 = VariantaPristroje;
                            switch (variantaMELCOR3)
                            {
                                case 1:
                                    kod = 462;
                                    break;
                                case 2:
                                    kod = 464;
                                    break;
                                default:
                                    kod = 461;
                                    break;
                            }
                            break;

                        case Enums.TYP.KONSTLITEELCOR3:
                            byte variantaLITEELCOR3;
                            variantaLITEELCOR3 = VariantaPristroje;
                            // Four outcomes: variant 1 gives 466, variant 2 gives 636, variant 3
                            // gives 637, and 0 or anything above 3 gives 465.
                            switch (variantaLITEELCOR3)
                            {
                                case 1:
                                    kod = 466;
                                    break;
                                case 2:
                                    kod = 636;
                                    break;
                                case 3:
                                    kod = 637;
                                    break;
                                default:
                                    kod = 465;
                                    break;
                            }
                            break;

                        // This and the next two types ignore VariantaPristroje and always return
                        // one fixed code.
                        case Enums.TYP.KONSTPICOELCOR3:
                            kod = 580;
                            break;

                        case Enums.TYP.KONSTPICODATCOM:
                            kod = 445;
                            break;

                        case Enums.TYP.KONSTULTRAPICOELCOR3:
                            kod = 642;
                            break;

                        default:
                            kod = 0;
                            break;
                    }

                    return kod;
                }
            }

            /// <summary>
            /// Builds the error and warning view of the device status from the instantaneous list
            /// OkamzityStatus, looking up each bit's summary state in SouctovyStatus. Every bit
            /// becomes one node, active or not, and goes to Errors when JeChyba is true and to
            /// Warnings otherwise, in the order of OkamzityStatus.states.
            /// </summary>
            public StatusStructure GetStatusStructure(bool Jednokanalovy)
            {
                StatusStructure statusStructure;
                // For a single channel, OdstranDruhyKanal is called on the shared OkamzityStatus
                // and SouctovyStatus objects themselves, before the loop, so the nodes reflect
                // both lists as they stand after that call.
                if (Jednokanalovy)
                {
                    OkamzityStatus.OdstranDruhyKanal();
                    SouctovyStatus.OdstranDruhyKanal();
                }

                statusStructure = new StatusStructure();
                foreach (var bit in OkamzityStatus.states)
                {
                    StatusNodeStructure statusNodeStructure = new StatusNodeStructure();

                    statusNodeStructure.Name = bit.NazevLng;
                    statusNodeStructure.Value = bit.Stav;
                    // Text is filled only for an active bit: the error string when JeChyba is
                    // true, else the warning string; an inactive bit keeps whatever ValueString
                    // the new node starts with.
                    if (bit.Stav)
                    {
                        statusNodeStructure.ValueString = ResourceString.GetString((bit.JeChyba) ? ResourceStrings.StavChyba : ResourceStrings.StavVarovani);
                    }

                    // Finds the summary entry by ==, so this relies on SouctovyStatus.states
                    // holding an entry equal to each instantaneous bit; ValueSUM and its text are
                    // only ever set here, never cleared.
                    if (SouctovyStatus.states.Find(x => x == bit).Stav)
                    {
                        statusNodeStructure.ValueSUM = true;
                        statusNodeStructure.ValueStringSUM = ResourceString.GetString((bit.JeChyba) ? ResourceStrings.StavChyba : ResourceStrings.StavVarovani);
                    }

                    if (bit.JeChyba)
                    {
                        statusStructure.Errors.Add(statusNodeStructure);
                    }
                    else
                    {
                        statusStructure.Warnings.Add(statusNodeStructure);
                    }
                }

                return statusStructure;
            }
        }
    }
}
