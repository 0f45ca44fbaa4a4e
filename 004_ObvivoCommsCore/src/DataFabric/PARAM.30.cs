using System;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Localizes the name, decides whether this type may be added under the current
            /// converter model and hardware, and returns the same instance it was given. Any type
            /// not listed in the switch throws.
            /// </summary>
            private AvailableTyp UpravAvailableTyp(AvailableTyp availableTyp)
            {
                // The localized text replaces the raw name only when a resource exists; otherwise
                // the original name stays.
                availableTyp.Nazev = (ResourceString.GetString(availableTyp.Nazev) ?? availableTyp.Nazev);
                bool jeNazevDleOEM = Enums.In<Enums.TYP>(availableTyp.Typ, new Enums.TYP[] {
					Enums.TYP.UPS,
					Enums.TYP.PRISTROJELGAS2,
					Enums.TYP.DATCOMRTU,
					Enums.TYP.ELCOR2,
					Enums.TYP.MELCOR2,
					Enums.TYP.MAXELCOR2,
					Enums.TYP.DATCOM2,
					Enums.TYP.DATCOMK4,
					Enums.TYP.DATCOMAMR2,
					Enums.TYP.ELCOR94,
					Enums.TYP.DATCOM,
					Enums.TYP.uELCOR,
					Enums.TYP.SIP01,
					Enums.TYP.DRESSERMC2
				});
                if (jeNazevDleOEM)
                {
                    // With no ConstParam the OEM falls back to the enum default; a value outside
                    // the enum is forced to PELMELIO, so the index below always comes from a
                    // defined OEM.
                    Enums.OEM_Version oemVersion = (this.ConstParam == null) ? default(Enums.OEM_Version) : (Enums.OEM_Version)this.ConstParam.oem;
                    if (!Enum.IsDefined(typeof(Enums.OEM_Version), oemVersion))
                    {
                        oemVersion = Enums.OEM_Version.PELMELIO;
                    }
                    // Looks up the localized name from the previous step, so every OEM-branded
                    // type needs a NameByOEM entry under that localized text, or the lookup fails.
                    availableTyp.Nazev = Constants.NameByOEM[availableTyp.Nazev][(int)((byte)oemVersion)];
                    if (availableTyp.Typ == Enums.TYP.PRISTROJELGAS2)
                    {
                        // The prefix is added after the OEM lookup, so the branded name stays the
                        // last part of the string.
                        availableTyp.Nazev = ResourceString.GetString(StringDecoder.Decode(2040563143)) + StringDecoder.Decode(2040544421) + availableTyp.Nazev;
                    }
                }
                Enums.TYP typ = availableTyp.Typ;
                switch (typ)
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
                    case Enums.TYP.PRISTROJMODBUS:
                    case Enums.TYP.AI7A:
                    case Enums.TYP.AI7:
                    case Enums.TYP.DIO8:
                    case Enums.TYP.AO2:
                        availableTyp.Enable = true;
                        break;
                    case Enums.TYP.PRISTROJOBECNY:
                        // PRISTROJOBECNY is allowed on AMR2 and AMR3 systems and on any system
                        // that reports Umi_ELCOR3.
                        availableTyp.Enable = (Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMAMR3 }) || this.SystemData.Umi_ELCOR3);
                        break;
                    case Enums.TYP.DRESSERMC2:
                        availableTyp.Enable = !this.JePristrojDresserMC2;
                        break;
                    case Enums.TYP.ENCODER_SCR:
                        availableTyp.Enable = (!this.JeEncoderSCR && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2 }));
                        break;
                    case Enums.TYP.ENCODER_SCR3:
                    case Enums.TYP.ENCODER_NAMUR3:
                        // These encoders share one input with NAMUR, SCR, indexer, EXT1, EXT2 and
                        // TMR, so any of those already present blocks them. Lite ELCOR3 never gets
                        // them.
                        availableTyp.Enable = (!this.JeEncoderNAMUR && !this.JeEncoderSCR && !this.JeIndexer && !this.JeEXT1 && !this.JeEXT2 && !this.JeTMR && this.SystemData.Umi_ELCOR3 && !Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMLITEELCOR3 }));
                        break;
                    case Enums.TYP.INDEXER:
                        // On MELCOR2 or MAXELCOR2 only a second indexer is blocked; on MELCOR3 any
                        // device from the shared-input group blocks it.
                        availableTyp.Enable = ((!this.JeIndexer && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2 })) || (!this.JeEncoderNAMUR && !this.JeEncoderSCR && !this.JeIndexer && !this.JeEXT1 && !this.JeEXT2 && !this.JeTMR && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR3 })));
                        break;
                    case Enums.TYP.TLAKELGAS:
                    case Enums.TYP.TEPLOTAELGAS:
                        // Sensor limits count both buses together on nano (fewer than 2) and
                        // MELCOR3 (fewer than 8), but only IB0 on Lite (fewer than 1). Systems
                        // without Umi_ELCOR3 have no limit.
                        availableTyp.Enable = ((Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMNANOELCOR3 }) && this.PocetCidelIB0 + this.PocetCidelIB1 < 2) || (Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR3 }) && this.PocetCidelIB0 + this.PocetCidelIB1 < 8) || (Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMLITEELCOR3 }) && this.PocetCidelIB0 < 1) || !this.SystemData.Umi_ELCOR3);
                        // The Lite ELCOR3 branch above can enable pressure, but temperature is
                        // always turned off there afterwards.
                        if (availableTyp.Typ == Enums.TYP.TEPLOTAELGAS && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMLITEELCOR3 }))
                        {
                            availableTyp.Enable = false;
                        }
                        break;
                    case Enums.TYP.DIFTLAKELGAS:
                        availableTyp.Enable = (this.SystemData.Attrib.SystemMaInterniSbernici && !this.SystemData.Umi_ELCOR3);
                        break;
                    case Enums.TYP.ENCODER_HF:
                        // ConstParam is used without a null check here, unlike the name step
                        // above.
                        availableTyp.Enable = (!this.JeEncoderHF && this.ConstParam.UmiCitaceDouble && this.ConstParam.UmiCitaceDouble && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2 }));
                        break;
                    case Enums.TYP.UPS:
                    case Enums.TYP.DISPLAY:
                        availableTyp.Enable = (this.SystemData.Typ == Enums.TYP.SYSTEMDATCOMRTU);
                        break;
                    case Enums.TYP.STATISTIKA:
                        availableTyp.Enable = !this.JeStatistikaSystem;
                        break;
                    case Enums.TYP.VYPOCTY:
                        availableTyp.Enable = !this.JeVypocetSystem;
                        break;
                    case Enums.TYP.HWOPTIONMELCOR2:
                    case Enums.TYP.HWOPTION2:
                        availableTyp.Enable = (!this.JeHWOption && !this.JeHWOption2 && this.SystemData.Typ == Enums.TYP.SYSTEMMAXELCOR2);
                        break;
                    case Enums.TYP.EXT1:
                        availableTyp.Enable = (!this.JeEncoderNAMUR && !this.JeEncoderSCR && !this.JeIndexer && !this.JeEXT1 && !this.JeEXT2 && !this.JeTMR && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[]
						{
							Enums.TYP.SYSTEMMELCOR3
						}));
                        break;
                    case Enums.TYP.EXT2:
                        availableTyp.Enable = (!this.JeEncoderNAMUR && !this.JeEncoderSCR && !this.JeIndexer && !this.JeEXT1 && !this.JeEXT2 && !this.JeTMR && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[]
						{
							Enums.TYP.SYSTEMMELCOR3
						}));
                        break;
                    case Enums.TYP.ENCODER_NAMUR:
                        availableTyp.Enable = (!this.JeEncoderNAMUR && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMPICODATCOM }));
                        break;
                    case Enums.TYP.AI_ELCOR3:
                    case Enums.TYP.AO_ELCOR3:
                        // Counts the slots that are taken, where a slot is taken by a COM device
                        // or an AIO board. For example, COM1 used plus one board in slot 2 gives
                        // 2, which blocks any more.
                        availableTyp.Enable = (((this.JeZarizeniNaCOM1 || this.PocetDesekAIO_SLOT1 > 0) ? 1 : 0) + ((this.JeZarizeniNaCOM2 || this.PocetDesekAIO_SLOT2 > 0) ? 1 : 0) < 2 && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMMELCOR3 }));
                        break;
                    case Enums.TYP.SRM:
                        availableTyp.Enable = (!this.JeDeskaSRM && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[]
						{
							Enums.TYP.SYSTEMMELCOR3
						}));
                        break;
                    case Enums.TYP.TEPLOTA_4W:
                        // The board check applies only on nano, where the limit is fewer than 3
                        // sensors. MELCOR3 allows fewer than 9, and systems without ELCOR3 have no
                        // limit.
                        availableTyp.Enable = ((!this.JeDeskaPT_4W && this.SystemData.Typ == Enums.TYP.SYSTEMNANOELCOR3 && this.PocetCidelIB0 + this.PocetCidelIB1 < 3) || (this.SystemData.Typ == Enums.TYP.SYSTEMMELCOR3 && this.PocetCidelIB0 + this.PocetCidelIB1 < 9) || !this.SystemData.Umi_ELCOR3);
                        break;
                    case Enums.TYP.TMR:
                        availableTyp.Enable = (!this.JeTMR && !this.JeEncoderNAMUR && !this.JeEncoderSCR && !this.JeIndexer && !this.JeEXT1 && !this.JeEXT2 && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[] { Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.SYSTEMMELCOR3 }));
                        break;
                    case Enums.TYP.KOMBICIDLOELGAS:
                        availableTyp.Enable = (this.PocetCidelIB0 < 1 && Enums.In<Enums.TYP>(this.SystemData.Typ, new Enums.TYP[]
						{
							Enums.TYP.SYSTEMPICOELCOR3,
							Enums.TYP.SYSTEMULTRAPICOELCOR3
						}));
                        break;
                    case Enums.TYP.HODNOTYCITACU:
                        // HODNOTYCITACU is swapped for the type of the existing HW device, falling
                        // back to the system HW type and then to ZADNY. Callers therefore get a
                        // different Typ back than they passed in.
                        availableTyp.Typ = ((this.ZarizeniHW != null) ? this.ZarizeniHW.Typ : ((this.SystemData != null) ? this.SystemData.TypHW : Enums.TYP.ZADNY));
                        // SystemData is used without a null check here, although the line above
                        // allows for it being null.
                        availableTyp.Enable = (!this.JeHWSystem && this.SystemData.Typ != Enums.TYP.SYSTEMDATCOMRTU);
                        break;
                    default:
                        throw new Exception(StringDecoder.Decode(2040581669) + availableTyp.Typ.ToString());
                }
                return availableTyp;
            }
            /// <summary>
            /// When the constant parameters report support for double counters, the counter types
            /// listed here are mapped to their double variant; every other type, or a device
            /// without that support, keeps the given type.
            /// </summary>
            private Enums.TYP DejTypDouble(Enums.TYP typ)
            {
                bool umiCitaceDouble = ConstParam?.UmiCitaceDouble ?? false;
                if (umiCitaceDouble)
                {
                    Dictionary<Enums.TYP, Enums.TYP> JednociselnaSloznaVelicina = new Dictionary<Enums.TYP, Enums.TYP>
                    {
                        {Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE},
                        {Enums.TYP.CITACNAHR, Enums.TYP.CITACNAHRDOUBLE},
                        {Enums.TYP.CITACTARIF, Enums.TYP.CITACTARIFDOUBLE},
                        {Enums.TYP.CITACSTAT, Enums.TYP.CITACSTATDOUBLE},
                    };
                    if (JednociselnaSloznaVelicina.ContainsKey(typ))
                    {
                        return JednociselnaSloznaVelicina[typ];
                    }
                }
                return typ;
            }
        }
    }
}
