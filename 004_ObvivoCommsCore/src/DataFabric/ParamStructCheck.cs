/*
 * Runs two validation passes over the parameter tree and appends each message, with the object it
 * concerns, to ListChyb. KontrolaAdresZarizeni turns each device into a KONTROLAADRESACEZARIZENI
 * record. The record's address kind, addresses, protocol and serial port depend on the device
 * type, and for the ELCOR2-like group also on the configured protocol. It then reports each
 * recorded device whose port, protocol and Adresa equal another's. CheckCountersRange runs only
 * for ELCOR3-capable setups outside the Generic and PTB regions, and checks that counters have
 * enough digits for their maximum flow times 8000, or for conversion counters times a pressure and
 * temperature factor.
 */
using System;
using System.Collections.Generic;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {            
            #region Kontroly pro DatCom

            public void KontrolaAdresZarizeni()
            {

                PARAM.KONTROLAADRESACEZARIZENI kontrola;
                Enums.TYP typ;

                // Holds the records that take part in the duplicate search; a record joins only if
                // its Typ is not ZADNA after the switch below.
                List<KONTROLAADRESACEZARIZENI> panty = new List<KONTROLAADRESACEZARIZENI>();
                foreach (PARAM.ZARIZENIDATA prvek in this.ListOfAll(o => o is PARAM.ZARIZENIDATA))
                {
                    kontrola = new PARAM.KONTROLAADRESACEZARIZENI();
                    typ = prvek.Typ;
                    switch (typ)
                    {
                        // ELCOR94 keeps DMBRADIO as its protocol, while the ELCOR2 group below
                        // rewrites DMBRADIO to DMB, so an ELCOR94 never clashes with one of those
                        // devices.
                        case Enums.TYP.ELCOR94:
                            kontrola.Zarizeni = prvek; kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; kontrola.Adresa1 = prvek.Adresa; kontrola.Adresa2 = 0; kontrola.Protokol = Enums.PROTOCOLS.DMBRADIO; kontrola.SeriovyPort = prvek.Bit_PORT;
                            break;
                        case Enums.TYP.DATCOM:
                            // DATCOM is always checked as a two-part address on PELMELIO, whatever
                            // protocol it is set to.
                            kontrola.Zarizeni = prvek; kontrola.Typ = STAV.PRV_ZARIZENI_ADR12; kontrola.Adresa1 = ((PARAM.DATCOMDATA)prvek).Adresa1; kontrola.Adresa2 = ((PARAM.DATCOMDATA)prvek).Adresa; kontrola.Protokol = Enums.PROTOCOLS.PELMELIO; kontrola.SeriovyPort = prvek.Bit_PORT;
                            break;
                        case Enums.TYP.DISPLAY:
                            kontrola.Zarizeni = prvek; kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; kontrola.Adresa1 = prvek.Adresa; kontrola.Adresa2 = 0; kontrola.Protokol = Enums.PROTOCOLS.MODBUS;
                            // Displays take their port from Bit_PORT only on a SYSTEMDATCOMK4
                            // system; elsewhere SeriovyPort stays as the new record starts, so all
                            // displays there share one port value and are matched by protocol and
                            // Adresa alone.
                            if (SystemData.Typ == Enums.TYP.SYSTEMDATCOMK4)
                            {
                                kontrola.SeriovyPort = prvek.Bit_PORT;
                            }
                            break;
                        //adr12 + protokol	
                        case Enums.TYP.ELCOR2:
                        case Enums.TYP.DATCOM2:
                        case Enums.TYP.DATCOMRTU:
                        case Enums.TYP.SIO:
                        case Enums.TYP.DATCOMAMR2:
                        case Enums.TYP.DATCOMK4:
                        case Enums.TYP.MELCOR2:
                        case Enums.TYP.DATCOMAMR3:
                        case Enums.TYP.MAXELCOR2:
                        case Enums.TYP.PRISTROJELGAS2:
                            // Every type listed in this group is read as ELCOR2DATA; a type added
                            // here must be an ELCOR2DATA, or the cast throws InvalidCastException.
                            kontrola.Zarizeni = prvek; kontrola.Adresa1 = ((PARAM.ELCOR2DATA)prvek).Adresa1; kontrola.Adresa2 = ((PARAM.ELCOR2DATA)prvek).Adresa; kontrola.Protokol = ((PARAM.ELCOR2DATA)prvek).Protokol;
                            // A protocol not listed in this switch leaves Typ unassigned, and the
                            // record is then kept or dropped by the ZADNA test after the outer
                            // switch.
                            switch (kontrola.Protokol)
                            {
                                case Enums.PROTOCOLS.PELMELIO: kontrola.Typ = STAV.PRV_ZARIZENI_ADR12; break;
                                case Enums.PROTOCOLS.QMD: kontrola.Typ = STAV.PRV_ZARIZENI_ADR_LORA; break;
                                case Enums.PROTOCOLS.RDS: kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; break;
                                case Enums.PROTOCOLS.MODBUS: kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; break;
                                // DMBRADIO is stored as DMB with the single-address kind, so such
                                // a device is compared against DMB devices on the same port
                                // instead of being kept apart by its own protocol.
                                case Enums.PROTOCOLS.DMBRADIO: kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; kontrola.Protokol = Enums.PROTOCOLS.DMB; break;
                                case Enums.PROTOCOLS.DMB: kontrola.Typ = STAV.PRV_ZARIZENI_ADR12; break;
                            }
                        
                            kontrola.SeriovyPort = prvek.Bit_PORT;
                            break;
                        //adr1
                        case Enums.TYP.PRISTROJMODBUS:
                        case Enums.TYP.ENCODER_SCR:
                        case Enums.TYP.PRISTROJOBECNY:
                        case Enums.TYP.ENCODER_HF:
                        case Enums.TYP.ENCODER_NAMUR3:
                        case Enums.TYP.ENCODER_SCR3:
                        case Enums.TYP.HWDATCOMK4:
                        case Enums.TYP.HWMELCOR2:
                        case Enums.TYP.HWOPTIONMELCOR2:
                        case Enums.TYP.HWDATCOMAMR3:
                        case Enums.TYP.HWMAXELCOR2:
                        case Enums.TYP.HWNANOELCOR:
                        case Enums.TYP.HWOPTION2:

                        case Enums.TYP.ENCODER_NAMUR:
                        case Enums.TYP.TEPLOTA_4W:
                        case Enums.TYP.TMR:

                        case Enums.TYP.KOMBICIDLOELGAS:
                        case Enums.TYP.HWELCOR2:
                        case Enums.TYP.HWDATCOM2:
                        case Enums.TYP.HWDATCOMAMR2:
                        case Enums.TYP.SIP01:
                        case Enums.TYP.DIFTLAKELGAS:
                        case Enums.TYP.AI7A:
                        case Enums.TYP.TLAKELGAS:
                        case Enums.TYP.TEPLOTAELGAS:
                        case Enums.TYP.AI7:
                        case Enums.TYP.DIO8:
                        case Enums.TYP.AO2:
                        case Enums.TYP.CTECKAVSTUPU:
                            // All of these modules are checked as single-address MODBUS devices on
                            // their own port, so any two of them clash when port and Adresa match.
                            kontrola.Zarizeni = prvek; kontrola.Typ = STAV.PRV_ZARIZENI_ADRESA1; kontrola.Adresa1 = prvek.Adresa; kontrola.Adresa2 = 0; kontrola.Protokol = Enums.PROTOCOLS.MODBUS; kontrola.SeriovyPort = prvek.Bit_PORT;
                            break;
                    }

                    // Device types absent from the switch get no Typ assignment, so they are
                    // compared only if the new record does not start as ZADNA.
                    if (kontrola.Typ != STAV.ZADNA)
                    {
                        panty.Add(kontrola);
                    }
                }
                // Every ordered pair is compared, so a clash is reported from both sides. With
                // devices A and B sharing port, protocol and Adresa, A gets an entry when paired
                // with B, and B gets one when paired with A. Three clashing devices give each of
                // them two entries.
                for (int xyz = 0; xyz < panty.Count; xyz++)
                {
                    for (int abc = 0; abc < panty.Count; abc++)
                    {
                        if (xyz != abc)
                        {
                            // Adresa is compared rather than Adresa1 and Adresa2 directly, and the
                            // record's Typ is not part of the match.
                            if (panty[xyz].SeriovyPort == panty[abc].SeriovyPort && panty[xyz].Protokol == panty[abc].Protokol && panty[xyz].Adresa == panty[abc].Adresa)
                            {
                                ListChyb.Add(string.Format("Adresa \"{0}\" zařízení \"{1}\" je stejná s jiným zařízením!", panty[xyz].AdresaStr, panty[xyz].Sbernice), panty[xyz].Zarizeni);
                            }
                        }
                    }
                }

            }

            #endregion
            
            #region Kontroly selfe

            /// <summary>
            /// Kontrola Kontrolních limitů pro nastavené citače vůči výstupní jednotce, vůči objemovému toku a teplotním asi rozsahům
            /// </summary>
            public void CheckCountersRange( SYSTEMDATAKONST lConstParam = null)
            {
                PARAM.CITACDATA c;
                // A non-null lConstParam takes the place of ConstParam. Generic and PTB regions,
                // and setups without Umi_ELCOR3, skip every check in this method.
                if ((lConstParam ?? ConstParam).Umi_ELCOR3 && SystemData.RegionPouziti != Enums.REGIONPOUZITI.Generic && SystemData.RegionPouziti != Enums.REGIONPOUZITI.PTB)
                {
                    float maxtlak;
                    float koefPozadavek;
                    PARAM.CITACPREPDATA kp;
                    PARAM.ANALOGDATA al;

                    //Prutok 
                    foreach (PARAM.CITACDATA item in this.ListOfAll(t => t is PARAM.CITACDATA))
                    {
                        c = item;
                        // Only counters marked Bit_VelicinaMetrolog are checked.
                        if ( c.Bit_VelicinaMetrolog )
                        {
                            if (c.MaxPrutok <= 0.0f)
                            {
                                ListChyb.Add(string.Format("Je třeba zadat maximální objemový tok pro citač \"{0}\".", c.Oznaceni), c);
                            }
                            // Kontrola obsaditelnosti
                            if ((Math.Pow(10, c.Pretoceni) < c.MaxPrutok * 8000.0))
                            {
                                ListChyb.Add(string.Format("Citač  \"{0}\" závislý na objemovém toku.", c.Oznaceni), c);
                            }
                        }
                    }


            
                    foreach (PARAM.CITACPREPDATA item1 in this.ListOfAll(t => t is PARAM.CITACPREPDATA))
                    {
                        kp = item1;
                        if (kp.Bit_VelicinaMetrolog)
                        {
                            // Both links are resolved with as, so a link to an object of another
                            // type counts as missing; without a counter, the conversion counter is
                            // skipped.
                            PARAM.CITACDATA citac = kp.AdresaDatCitace.TypCisloObjekt as PARAM.CITACDATA;
                            PARAM.KOEFPREPDATA prep = kp.AdresaDatPrepoctu.TypCisloObjekt as PARAM.KOEFPREPDATA;
                            if (citac != null)
                            {
                                // Without a linked coefficient the factor stays at 100.
                                koefPozadavek = 100.0f;
                                if (prep != null)
                                {
                                    // The substitute pressure is the starting value. In
                                    // pressure-calculation mode with a linked pressure object, it
                                    // is replaced by that analog's MaxMericiRozsah converted to
                                    // kPa, and restored when measUnitUnit returns true.
                                    maxtlak = prep.NahradniTlak;
                                    if (prep.ModVypoctuTlaku && prep.AdresaDatTlaku.TypCisloObjekt != null)
                                    {
                                        al = prep.AdresaDatTlaku.TypCisloObjekt as PARAM.ANALOGDATA;
                                        maxtlak = al.MaxMericiRozsah;
                                        if (PARAM.measUnitUnit(al.TypJednotky, Enums.UNIT.kPa, ref maxtlak))	//pokud neni v kPa prepocist na kPa
                                        {
                                            maxtlak = prep.NahradniTlak;
                                        }
                                    }

                                    // For example, maxtlak 500, VztaznaTeplota 20 and VztaznyTlak
                                    // 101.325 give 500*293.15/101.325/233.15 ≈ 6.2.
                                    koefPozadavek = (float)(maxtlak * (SystemData.VztaznaTeplota + 273.15) / SystemData.VztaznyTlak / 233.14999999999998);
                                }
                                // A zero or negative factor or MaxPrutok skips the test. Otherwise
                                // PocetCelychMistObjem must reach MaxPrutok*8000*factor; for
                                // example, MaxPrutok 100 and factor 6.2 need 4960000. The error is
                                // attached to the conversion counter.
                                if (koefPozadavek > 0.0
                                    && citac.MaxPrutok > 0.0
                                    && SystemData.PocetCelychMistObjem < citac.MaxPrutok * 8000.0 * koefPozadavek
                                    )
                                {
                                    ListChyb.Add(string.Format("Pro průtok citače \"{0}\" a požadovaný koeficient na \"{1}\" není dostatek platných cifer počítadla.", citac.Oznaceni, kp.Oznaceni), kp);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
