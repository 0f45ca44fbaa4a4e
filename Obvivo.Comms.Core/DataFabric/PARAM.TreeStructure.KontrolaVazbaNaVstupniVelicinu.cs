namespace Obvivo.Comms.Core.DataFabric
{
    using System.Text;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Each entry keeps the message together with the object it concerns.
            /// </summary>
            public TreeErrorList ListChyb = new TreeErrorList();    //Seznam nalezenych chyb

            /// <summary>
            /// Kontrola zda všechny vstupní veličiny mají přiřazen zřízený přístroj
            /// pro který má dané vstupní veličina řešení. A zda co by se nemělo měřit
            /// tak na něco je vazba ve vztahu k vstupní veličině
            /// </summary>
            public void KontrolaVazbaNaVstupniVelicinu()
            {
                // Errors are only added to ListChyb, never cleared here, so repeated runs collect
                // errors from every run unless the list is reset beforehand.
                foreach (OBJEKTDATA obj in this.ListOfAll())
                {
                    //Následujícím podmínkám nevyhovuje objekt, na který není co navázat nebo se vůbec navázat nemusí, protože
                    //je to samotný přístroj a data z tohoto přístroje jsou postačující
                    if (obj.Parent == null || !Enums.In(obj.Parent.Typ, Enums.TYP.PRISTROJOBECNY, Enums.TYP.PRISTROJELGAS2, Enums.TYP.PRISTROJMODBUS, Enums.TYP.DRESSERMC2))
                    {
                        //Z pole vazeb dohledá relevantní vstupní veličiny
                        foreach (PRVEKADRESYDAT prvekAdresyDat in Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(obj)].PrvekAdresyDat)
                        {
                            //Najde si datovou vazbu na objektu parametrů komplikací
                            ADRESATYPCISLO adresaATC = obj.AdresaDatList().Find(t => t.Meno == prvekAdresyDat.AdresaDat);

                            //Jestli je prvek vyžadován tak projde kontrolu
                            if (prvekAdresyDat.NemuzeBytNula)
                            {
                                //Nejsou nastavení vazby typu nebo je nastaven nesprávný typ vazby
                                if (adresaATC.Typ == Enums.TYP.ZADNY || Enums.In(adresaATC.Typ, prvekAdresyDat.PovoleneTypy) == false)
                                {
                                    // The link may be empty, so the designation can be null. The
                                    // message is then formatted with an empty name.
                                    string oznaceni = adresaATC.TypCisloObjekt?.Oznaceni;

                                    //Přidá chybu na seznam
                                    if (obj.Attrib.Systemy)
                                        ListChyb.Add(string.Format(ResourceString.GetString("SSystemNemaSpravneVazbyNaVstupniVeliciny"), ((PARAM.SYSTEMDATA)obj).Nazev, oznaceni), obj);
                                    else
                                        ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaNemaSpravneVazbyNaVstupniVeliciny"), ((PARAM.OBJEKTCISLODATA)obj).Oznaceni, oznaceni), obj);
                                }
                            }
                        }


                        //čítače objemu            
                        if (obj.Typ == Enums.TYP.CITACKOR)
                        {
                            // A missing or differently typed counter gives null, and the check
                            // below is then skipped, so no error is reported for it here.
                            PARAM.CITACDATA cit = ((PARAM.CITACKORDATA)obj).AdresaDatCitace.TypCisloObjekt as PARAM.CITACDATA;     //Add 3.0.69.1 pokud není nastaven čítač je cit = null
                            PARAM.PRUTOKDATA prut = ((PARAM.CITACKORDATA)obj).AdresaDatPrutoku.TypCisloObjekt as PARAM.PRUTOKDATA; //Add 3.0.69.1 pokud není nastaven průtok je prut = null

                            //musí být z jednoho přístroje aby se nastavilo čtení ve vztahu k míst. citlivé části
                            //Modify 3.0.69.1 když není cit definován tak nedoháníme chybu                             
                            if (cit?.Parent != null && Enums.In(cit.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2,
                                                                                 Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM, Enums.TYP.ENCODER_HF,
                                                                                 Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.HWMELCOR3,
                                                                                 Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.EXT2, Enums.TYP.TMR))
                            {
                                // When both are set, the counter and the flow must come from the
                                // same device input. If no flow is linked, prut?.Vstup is null and
                                // never equals cit.Vstup, so a counter without a flow is reported.
                                if (cit.Vstup != prut?.Vstup)
                                {
                                    // The error text joins both designations as "counter/flow".
                                    // With no flow linked, the part after the slash is empty.
                                    ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaNemaSpravneVazbyNaVstupniVeliciny"), ((PARAM.OBJEKTCISLODATA)obj).Oznaceni, cit.Oznaceni + "/" + prut?.Oznaceni), obj);
                                }
                            }

                        }

                        //koeficient převodu musí mít navázaný tlak a teplotu 
                        //musí se jednat o správný tlak a teplotu
                        if (obj.Typ == Enums.TYP.KOEFPREP)
                        {
                            //kontrola jednotek veličiny tlak, jednotka musí být zadána a ležet pod jednotkami teploty

                            var vstupObj = ((PARAM.KOEFPREPDATA)obj).AdresaDatTlaku.TypCisloObjekt;

                            // A pressure link that is not an ANALOGDATA, or is not set, passes
                            // without a unit error. Only the link check of the first loop applies
                            // to it.
                            if (vstupObj is PARAM.ANALOGDATA adrVstupTlak)
                            {
                                // The pressure unit must be set and must come before SU_KELVIN in
                                // the enum. This relies on all pressure units being ordered ahead
                                // of the temperature units.
                                if (adrVstupTlak.TypJednotky != Enums.UNIT.Default && adrVstupTlak.TypJednotky < Enums.UNIT.K)
                                {
                                    // OK
                                }
                                else
                                {
                                    // The error is attached to the pressure input rather than to
                                    // the conversion factor, so it points at the quantity that has
                                    // to be corrected.
                                    ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou"), ((PARAM.OBJEKTCISLODATA)obj).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false), adrVstupTlak.Oznaceni), adrVstupTlak);
                                }
                            }


                            //kontrola jednotek veličiny teplota, jednotka musí ležet v rozsahu jednotek teploty
                            vstupObj = ((PARAM.KOEFPREPDATA)obj).AdresaDatTeploty.TypCisloObjekt;
                            if (vstupObj is PARAM.ANALOGDATA adrVstupTeplota)
                            {
                                // Temperature units are taken as the half-open range from
                                // SU_KELVIN up to, but not including, LAST_TEPLOTA_UNIT. Inserting
                                // a unit into the enum moves these bounds.
                                if (adrVstupTeplota.TypJednotky >= Enums.UNIT.K && adrVstupTeplota.TypJednotky < Enums.UNIT.MJk)
                                {
                                    // OK
                                }
                                else
                                {
                                    ListChyb.Add(string.Format(ResourceString.GetString("SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou"), ((PARAM.OBJEKTCISLODATA)obj).DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false), adrVstupTeplota.Oznaceni), adrVstupTeplota);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
