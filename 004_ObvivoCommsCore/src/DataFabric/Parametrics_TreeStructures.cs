/*
 * Derives hidden helper links between quantities of a parameter tree from how the quantities share
 * counters, inputs and conversions. The single method first asks the constant link table whether
 * the link of the given order has to be computed for the quantity's type. It then branches on that
 * type and scans other quantities, either all of them via ListOfVeliciny or the flows under the
 * same parent node via ListOfAll. Candidates are matched by a shared counter reference or an equal
 * input number, and the result is written through Update on the quantity's address fields. Most
 * scans run to the end without stopping, so when several candidates match, the last one visited is
 * kept.
 */
using KeyManager;
using System;
using TypCislo = System.UInt32;
using TypCas = System.UInt32;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            #region POMOCNÉ FUNKCE PRO TVORBU STROMOVÉ STRUKTURY

            /// <summary>
            /// U dané veličiny nastaví skrytou (pomocnou) vazbu na jinou veličinu v závislosti na jejím typu a není-li ještě nastavena. 
            /// PoradiVazby - pokud daný typ veličiny můe mít více pomocných vazeb, je zde specifikováno pořadí, pro které vazbu provést.
            /// </summary>
            public void NastavSkrytouVazbuVeliciny(OBJEKTDATA SelectedData, Int32 PoradiVazby)
            {
                // The table is indexed by the quantity's type and by PoradiVazby, so PoradiVazby
                // must be a valid index into that type's address list. PRUTOKKOR passes this check
                // on every call, whatever the table says, so its input is reset and recomputed
                // each time.
                if (!Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(SelectedData, Enums.TYP.ZADNY)].PrvekAdresyDat[PoradiVazby].JeNutneVypocitatVazbu
                    && !(SelectedData.Typ == Enums.TYP.PRUTOKKOR)) return;

                switch (SelectedData.Typ)
                {
                    // A conversion counter takes the replacement counter whose counter address
                    // points back at it. With no such replacement counter, Update is never called
                    // and the link keeps its previous value.
                    case Enums.TYP.CITACPREP:
                        // najde citac naharaz a priradi ho ke zvolenemu citici preplocet
                        foreach (CITACPREPNAHRDATA citacpn in ListOfVeliciny(x => (x as CITACPREPNAHRDATA) != null))
                        {
                            CITACPREPNAHRDATA ccn = citacpn;

                            if (ccn.AdresaDatCitace.TypCisloObjekt == SelectedData)
                                ((CITACPREPDATA)SelectedData).AdresaDatCitacNahr.Update(ccn);
                        }
                        break;

                    // Flows are searched only among the siblings under the same parent node and
                    // matched by equal input number. With several flows on one input, the last one
                    // is kept.
                    case Enums.TYP.CITACDOUBLE:
                        // najde prutok, ktery ma vstup shodny se soucasnym prvkem
                        foreach (VELICINADATA pr in SelectedData.OwnerTreeNodeStructure.Parent.ListOfAll(x => (x as PRUTOKDATA) != null))
                        {
                            if (((VELICINADATA)SelectedData).Vstup == pr.Vstup)
                                ((CITACDATA)SelectedData).AdresaDatPrutoku.Update(pr);
                        }
                        break;

                    case Enums.TYP.CITACKOR:
                        // najde citac na vstupu 0 nebo 1 zakladni desky a k nemu prutok se stejnym vstupem
                        foreach (VELICINADATA citac in ListOfVeliciny(x => (x as VELICINADATA) != null))
                        {
                            // Only counters on inputs 0 and 1 of the listed base boards, encoders,
                            // EXT1 or TMR qualify. The flow and input are copied only when the
                            // selected correction counter's counter address is this very counter.
                            // For example, such a counter on input 1 links the flow on input 1 of
                            // its parent and sets Vstup to 1.
                            if (citac.Vstup < 2 && citac.Parent.Typ.In(Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.TMR))
                            {
                                foreach (VELICINADATA pr in citac.OwnerTreeNodeStructure.Parent.ListOfAll(x => (x as PRUTOKDATA) != null))
                                {
                                    if (citac.Vstup == pr.Vstup)
                                    {
                                        if (((CITACKORDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == citac)
                                        {
                                            ((CITACKORDATA)SelectedData).AdresaDatPrutoku.Update(pr);
                                            ((CITACKORDATA)SelectedData).Vstup = citac.Vstup;
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case Enums.TYP.CITACNAHR:
                    case Enums.TYP.CITACNAHRDOUBLE:
                        // najde citace prepocet a priradi ho ke zvolenemu citaci naharaz
                        foreach (CITACPREPDATA citacp in ListOfVeliciny(x => (x as CITACPREPDATA) != null))
                        {
                            // The first conversion counter that shares the counter gives its
                            // conversion link, and the scan stops there.
                            if (((CITACNAHRDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == citacp.AdresaDatCitace.TypCisloObjekt)     // vyber pouze toho citace nahrazku, ktere ma ke stejnemu citaci prepocet.
                            {
                                ((CITACNAHRDATA)SelectedData).AdresaDatPrepoctu.Update(citacp.AdresaDatPrepoctu.TypCisloObjekt);
                                break;
                            }
                        }

                        // najde citace korekce se stejnym citacem jako zvoleny citac naharaz
                        foreach (CITACKORDATA citackor in ListOfVeliciny(x => (x as CITACKORDATA) != null))
                        {
                            // This second pass can overwrite the result of the first. When a
                            // correction counter shares the counter, the conversion link is taken
                            // instead from the conversion counter whose own counter is that
                            // correction counter.
                            if (((CITACNAHRDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == citackor.AdresaDatCitace.TypCisloObjekt)
                            {
                                // najde citac preveden ke skutecnym podminkam a priradi ho citaci nahrazku
                                foreach (CITACPREPDATA citacp in ListOfVeliciny(x => (x as CITACPREPDATA) != null))
                                {
                                    if (citacp.AdresaDatCitace.TypCisloObjekt == citackor)
                                        ((CITACNAHRDATA)SelectedData).AdresaDatPrepoctu.Update(citacp.AdresaDatPrepoctu.TypCisloObjekt);
                                }
                            }
                        }
                        break;

                    // All three tariff counter types bind to the tariff window with number 0,
                    // looked up by type and number.
                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACPREPTARIF:
                    case Enums.TYP.CITACTARIFDOUBLE:
                        ((CITACTARIFDATA)SelectedData).OknoTarif.Update(FindObjectTypCislo(Enums.TYP.OKNOTARIF, 0));
                        break;

                    case Enums.TYP.PRUTOKKOR:
                        // prevezme vstup od citace prepoctu, pokud je na vstupu 0 nebo 1 rozsireni EXT1
                        ((VELICINADATA)SelectedData).Vstup = 0;
                        // Vstup has already been reset to 0 here, so it stays 0 when the flow has
                        // no counter.
                        VELICINADATA citacPrutoku = (VELICINADATA)((PRUTOKPREPDATA)SelectedData).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;

                        if (citacPrutoku != null)
                        {
                            // For example, a counter on input 1 of an EXT1 gives the flow Vstup 1,
                            // while the same counter on any other parent, or on input 2, leaves it
                            // 0.
                            if (citacPrutoku.Vstup < 2 && citacPrutoku.Parent.Typ == Enums.TYP.EXT1)
                                ((VELICINADATA)SelectedData).Vstup = citacPrutoku.Vstup;
                        }
                        break;

                    case Enums.TYP.ENERGIE:
                        // Order 1 takes the conversion from the energy's conversion counter and
                        // sets the link to null when there is no counter. Order 2 always clears
                        // the calorific value link. Any other order changes nothing.
                        switch (PoradiVazby)
                        {
                            case 1:
                                CITACPREPDATA citacPrep = (CITACPREPDATA)((ENERGIEDATA)SelectedData).AdresaDatCitace.TypCisloObjekt;
                                ((ENERGIEDATA)SelectedData).AdresaDatPrepoctu.Update(citacPrep != null ? citacPrep.AdresaDatPrepoctu.TypCisloObjekt : null);
                                break;
                            case 2:
                                ((ENERGIEDATA)SelectedData).AdresaDatSpalneTeplo.Update(null);
                                break;
                        }
                        break;

                    case Enums.TYP.ENERGIENAHR:
                        switch (PoradiVazby)
                        {
                            case 1:
                                CITACPREPNAHRDATA citacNahr = (CITACPREPNAHRDATA)((ENERGIEDATA)SelectedData).AdresaDatCitace.TypCisloObjekt;

                                // Unlike ENERGIE, the link is left untouched when the replacement
                                // counter is missing or has no archive or instant value. Otherwise
                                // the chain runs from the replacement counter to its conversion
                                // counter and then to that counter's conversion.
                                if (citacNahr != null && citacNahr.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                {
                                    CITACPREPDATA citacPrepNahr = (CITACPREPDATA)citacNahr.AdresaDatCitace.TypCisloObjekt;
                                    ((ENERGIEDATA)SelectedData).AdresaDatPrepoctu.Update(citacPrepNahr != null ? citacPrepNahr.AdresaDatPrepoctu.TypCisloObjekt : null);
                                }
                                break;
                            case 2:
                                ((ENERGIEDATA)SelectedData).AdresaDatSpalneTeplo.Update(null);
                                break;
                        }
                        break;

                    case Enums.TYP.KOEFPREP:
                        // najde kompresibilitu, ktera se nachazi ve stejnem parent a priradi ji koeficientu F pro prepocet
                        foreach (KOMPRESDATA kf in ListOfVeliciny(x => (x as KOMPRESDATA) != null))
                        {
                            // The compressibility whose conversion address points at this
                            // coefficient becomes its Z link. If several do, the last one is kept.
                            if (kf.AdresaDatPrepoctu.TypCisloObjekt == SelectedData)
                                ((KOEFPREPDATA)SelectedData).AdresaDatKompresibility_Z.Update(kf);
                        }
                        break;

                    case Enums.TYP.SETPOINT:

                        // Only a setpoint with Kriterium 0, on a device with ConstParam.Umi_ELCOR3
                        // set, and watching a flow quantity gets a second quantity. Any other
                        // setpoint is left as it is.
                        if (((SETPOINTDATA)SelectedData).Kriterium == 0)
                        {
                            if (((SETPOINTDATA)SelectedData).OwnerTreeStructure.ConstParam.Umi_ELCOR3 && ((SETPOINTDATA)SelectedData).AdresaDatVeliciny.Typ.In(Enums.TYP.PRUTOK, Enums.TYP.PRUTOKPREP, Enums.TYP.PRUTOKKOR))
                            {
                                OBJEKTCISLODATA odpovidajicicitac = null;                                 // zkusi se najit citac, ktery odpovida prutoku
                                OBJEKTCISLODATA ai = ((SETPOINTDATA)SelectedData).AdresaDatVeliciny.TypCisloObjekt;

                                // The chain starts at the watched quantity. Each step below is
                                // taken only when the next target exists and has archive or
                                // instant value; otherwise the last accepted object stays.
                                if ((ai != null) && ai.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                    odpovidajicicitac = ai;

                                if (odpovidajicicitac?.Typ == Enums.TYP.PRUTOKPREP)
                                {
                                    ai = ((PRUTOKPREPDATA)odpovidajicicitac).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;

                                    if (ai != null && ai.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                        odpovidajicicitac = ai;

                                }

                                // This test comes after the PRUTOKPREP step, so one call can
                                // follow two links. For example, a PRUTOKPREP pointing to a
                                // PRUTOKKOR that points to a CITACKOR ends at the CITACKOR, which
                                // is then bound below.
                                if (odpovidajicicitac?.Typ == Enums.TYP.PRUTOKKOR)
                                {
                                    ai = ((PRUTOKPREPDATA)odpovidajicicitac).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;

                                    if (ai != null && ai.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                        odpovidajicicitac = ai;

                                }

                                // The matching flow is searched among the siblings under the
                                // flow's parent, which include the flow itself, and the last flow
                                // on the same input is kept.
                                if (odpovidajicicitac?.Typ == Enums.TYP.PRUTOK)            // pokud je odpovidajici citac prutoku, najde se druhy prutokomer ve stejnem parentu
                                {                                                    // a priradi se k setpointu
                                    foreach (VELICINADATA prutok in odpovidajicicitac.OwnerTreeNodeStructure.Parent.ListOfAll(x => (x as PRUTOKDATA) != null))
                                    {
                                        if (((VELICINADATA)odpovidajicicitac).Vstup == prutok.Vstup)
                                            ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(prutok);
                                    }
                                }
                                // Counters reached through the chain are linked directly. A chain
                                // that ends at any other type, or at null, leaves
                                // AdresaDatVeliciny2 unchanged.
                                if (odpovidajicicitac?.Typ == Enums.TYP.CITACPREP)
                                    ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(odpovidajicicitac);

                                if (odpovidajicicitac?.Typ == Enums.TYP.CITACKOR)
                                    ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(odpovidajicicitac);
                            }

                        }

                        break;
                }
            }

            #endregion POMOCNÉ FUNKCE PRO TVORBU STROMOVÉ STRUKTURY
        }
    }
}
