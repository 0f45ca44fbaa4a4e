/*
 * Walks every object in the tree and reports binding errors to ListChyb. Each object's data
 * addresses are checked against the row of Constants.PoleVazebVelicin that
 * TypNaPrvekMaticeVazbyVelicin picks for it. Corrected counters on the listed hardware types must
 * take their counter and flow from the same input. Conversion coefficients must link a pressure
 * quantity in a pressure unit and a temperature quantity in a temperature unit. Objects whose
 * parent is one of four instrument types skip all of this.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region Kontrola vzájemných textových vazeb

            /// <summary>
            /// Kontrola, jestli je celá konfigurace svázaná a jedou se všechny pouzité veličiny
            /// </summary>
            public void KontrolaVazbaNaVstupniVelicinu()
            {
                PRVEKADRESYDAT provd;
                
                // ListOfAll() without a filter visits every object, so each one goes through the
                // parent test and, if not skipped, the matrix and the type-specific checks.
                foreach (PARAM.OBJEKTDATA prvek in this.ListOfAll())
                {
                    // For such objects continue ends this iteration, so none of the checks in this
                    // loop, including the CITACKOR and KOEFPREP ones, run for them.
                    if (prvek.Parent != null && 
                    (prvek.Parent.Typ == Enums.TYP.PRISTROJOBECNY || prvek.Parent.Typ == Enums.TYP.PRISTROJELGAS2 || prvek.Parent.Typ == Enums.TYP.PRISTROJMODBUS || prvek.Parent.Typ == Enums.TYP.DRESSERMC2))
                    {
                        // Objects under generic, PELMELIO2, Modbus or DRESSERMC2 instruments skip
                        // the binding matrix but still get the CITACKOR and KOEFPREP checks below.
                        continue;
                    }
                    else
                    {
                        // The matrix row for the object lists the inputs it expects; each entry is
                        // matched to the object's data addresses by comparing their TypCisloObjekt
                        // with the entry.
                        foreach (var item in Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(prvek)].PrvekAdresyDat)
                        {
                            {
                                provd = item;

                                var pom = prvek.AdresaDatList().Find(p => p.TypCisloObjekt == provd);

                                // Only entries marked NemuzeBytNula are enforced. The matched
                                // address fails when its Typ is NULL or not among the entry's
                                // PovoleneTypy, so a required input linked to a type outside that
                                // list is reported.
                                if (provd.NemuzeBytNula && 
                                    (pom.Typ == Enums.TYP.NULL
                                    ||
                                    !Enums.In(pom.Typ, provd.PovoleneTypy))
                                    )
                                {
                                    // When no object is linked, ah is null and string.Format
                                    // leaves that part of the message empty.
                                    var ah = pom.TypCisloObjekt?.Oznaceni;
                                    // System objects are reported by Nazev; every other object is
                                    // cast to OBJEKTCISLODATA for its Oznaceni.
                                    if (prvek.Attrib.Systemy == true)
                                        ListChyb.Add(string.Format("V systému \"{0}\" je parametr {1} chybne.  <br> Doporuceni: Připojte na tento vstup měřící křivky nebo upravte matici vazeb.", ((PARAM.SYSTEMDATA)prvek).Nazev, ah), prvek);
                                    else
                                        ListChyb.Add(string.Format("Objekt \"{0}\" má na vstupu \"{1}\" chybně připojenou veličinu.  <br> Doporuceni: Připojte na tento vstup měřící křivky nebo upravte matici vazeb.", ((PARAM.OBJEKTCISLODATA)prvek).Oznaceni, ah), prvek);
                                }
                            }
                        }
                    }
                    //kontrola shody vstupu citace a prutoku u korigovaneho citace
                    if (prvek.Typ == Enums.TYP.CITACKOR)
                    {
                        PARAM.CITACDATA cit = ((PARAM.CITACKORDATA)prvek).AdresaDatCitace.TypCisloObjekt as PARAM.CITACDATA;
                        PARAM.PRUTOKDATA pru = ((PARAM.CITACKORDATA)prvek).AdresaDatPrutoku.TypCisloObjekt as PARAM.PRUTOKDATA;

                        // Checked only when the counter's parent is one of the listed hardware
                        // input types. The counter's Vstup must equal the flow's; a missing or
                        // non-PRUTOKDATA flow link compares a byte with null and is reported too.
                        if ((cit as PARAM.CITACDATA)?.Parent != null && Enums.In((cit as PARAM.CITACDATA).Parent.Typ, new Enums.TYP[]{ Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2
                            , Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM, Enums.TYP.ENCODER_HF, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWPICOELCOR3
                            , Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.EXT2, Enums.TYP.TMR }) &&
                            (byte)(cit as PARAM.CITACDATA)?.Vstup != (byte?)(pru as PARAM.PRUTOKDATA)?.Vstup
                            )
                        {
                            ListChyb.Add(string.Format("Objekt \"{0}\" má na vstupu \"{1}\" chybně připojenou veličinu.  <br> Doporuceni: Připojte na tento vstup měřící křivky nebo upravte matici vazeb.", ((PARAM.OBJEKTCISLODATA)prvek).Oznaceni, (cit as PARAM.CITACDATA).Oznaceni + " nebo " + (pru as PARAM.PRUTOKDATA)?.Oznaceni), prvek);
                        }
                    }

                    if (prvek.Typ == Enums.TYP.KOEFPREP)
                    {
                        PARAM.ANALOGDATA al;
                        al = ((PARAM.KOEFPREPDATA)prvek).AdresaDatTlaku.TypCisloObjekt as PARAM.ANALOGDATA;
                        if (al != null)
                        {
                            // The pressure quantity's unit must lie below NOPRESSUREUNITS and must
                            // not be Default. This test depends on Enums.UNIT listing pressure
                            // units before that marker, and the error is attached to the analog
                            // rather than the coefficient.
                            if ((int)al.TypJednotky >= (int)Enums.UNIT.NOPRESSUREUNITS || al.TypJednotky == Enums.UNIT.Default)
                            {
                                ListChyb.Add(string.Format("Chybne zpracováni v prepoctu ({0}) a doplňkové veličině ({1})  <br> Doporuceni: Připojte na tento vstup měřící křivky nebo upravte matici vazeb.", ((PARAM.OBJEKTCISLODATA)prvek).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), al.Oznaceni), al);                        
                            }
                        }
                        al = ((PARAM.KOEFPREPDATA)prvek).AdresaDatTeploty.TypCisloObjekt as PARAM.ANALOGDATA;
                        if (al != null)
                        {
                            // Temperature units must lie from NOPRESSUREUNITS up to below
                            // NOTEMPERATUREUNITS, so reordering Enums.UNIT changes the outcome of
                            // both checks.
                            if ((int)al.TypJednotky < (int)Enums.UNIT.NOPRESSUREUNITS || (int)al.TypJednotky >= (int)Enums.UNIT.NOTEMPERATUREUNITS)
                            {
                                ListChyb.Add(string.Format("Chybne zpracováni v prepoctu ({0}) a doplňkové veličině ({1})  <br> Doporuceni: Připojte na tento vstup měřící křivky nebo upravte matici vazeb.", ((PARAM.OBJEKTCISLODATA)prvek).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI), al.Oznaceni), al);
                            }
                        }
                    }
                }
            }

            #endregion
        }
    }
}
