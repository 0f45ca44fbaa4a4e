/*
 * Recomputes address links between quantities in a parameter tree that follow from links set
 * elsewhere rather than being chosen directly. RebuildSkryteVazbyParametru walks the quantities,
 * selects some of them, and calls NastavSkrytouVazbuVeliciny once per link slot listed for the
 * quantity's type in Constants.PoleVazebVelicin. That method takes the slot's PRVEKADRESYDAT and
 * skips slots not flagged for computation, except that PRUTOKKOR is always handled. For each
 * quantity type it then searches the tree for the related object and writes it into an address
 * field through Update. Several cases read links held by other quantities, so the outcome depends
 * on what those links hold at call time.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// nastavi skryte vazby v celem parametru
            /// </summary>
            public void RebuildSkryteVazbyParametru()
            {
                foreach (OBJEKTCISLODATA Data in ListOfVeliciny())
                {
                    // Only quantities whose parent is one of these types, or which are CITACDOUBLE
                    // themselves, are processed; all others keep their links untouched.
                    if (Enums.In(Data.Parent.Typ, Enums.TYP.VYPOCTY, Enums.TYP.STATISTIKA, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.TMR) || Data.Typ == Enums.TYP.CITACDOUBLE)
                    {
                        // The slot count is the length of the table row chosen by
                        // TypNaPrvekMaticeVazbyVelicin for this quantity, with one call per index
                        // from 0; a row with no entries means no calls.
                        for (int i = 0; i < Constants.PoleVazebVelicin[(int)TypNaPrvekMaticeVazbyVelicin(Data)].PrvekAdresyDat.Length; i++)
                        {
                            NastavSkrytouVazbuVeliciny(Data, i);
                        }
                    }
                }
            }

            /// <summary>
            /// nastavi skrytou vazbu veliciny
            /// </summary>
            public void NastavSkrytouVazbuVeliciny(OBJEKTDATA SelectedData, int PoradiVazby)
            {
                // PoradiVazby must be a valid index into this row, otherwise the array access
                // throws.
                PRVEKADRESYDAT pInfo = Constants.PoleVazebVelicin[(int)TypNaPrvekMaticeVazbyVelicin(SelectedData)].PrvekAdresyDat[PoradiVazby];

                bool umistenkorektoruprutoku = SelectedData.Typ == Enums.TYP.PRUTOKKOR;

                // PRUTOKKOR is handled even when the slot is not flagged, so its Vstup is
                // recomputed on every call.
                if (!pInfo.JeNutneVypocitatVazbu && !umistenkorektoruprutoku)
                {
                    return;
                }

                switch (SelectedData.Typ)
                {
                    case Enums.TYP.CITACPREP:
                        // Finds the quantity of an allowed type whose counter address points back
                        // at this CITACPREP and stores it as AdresaDatCitacNahr; with several
                        // matches the last one wins, with none the link is left as it was.
                        foreach (CITACPREPNAHRDATA t in ListOfVeliciny(o => Enums.In(o.Typ, pInfo.PovoleneTypy)))
                        {
                            if (t.AdresaDatCitace.TypCisloObjekt == (EntityFabric)SelectedData)
                            {
                                ((CITACPREPDATA)SelectedData).AdresaDatCitacNahr.Update(t);
                            }
                        }

                        break;

                    case Enums.TYP.CITACTARIF:
                    case Enums.TYP.CITACTARIFDOUBLE:
                    case Enums.TYP.CITACPREPTARIF:
                        ((CITACTARIFDATA)SelectedData).OknoTarif.Update(FindObjectTypCislo(Enums.TYP.OKNOTARIF, 0));
                        break;

                    case Enums.TYP.CITACKOR:
                        {
                            // Candidates come from slot 0 of this type's row, not from pInfo, so
                            // the candidate set is the same whatever PoradiVazby is.
                            foreach (VELICINADATA t in ListOfVeliciny(o => Enums.In(o.Typ, Constants.PoleVazebVelicin[(int)TypNaPrvekMaticeVazbyVelicin(SelectedData)].PrvekAdresyDat[0].PovoleneTypy)))
                            {
                                // Only inputs 0 and 1 under these parent types qualify.
                                if (t.Vstup < 2 && Enums.In(t.Parent.Typ, Enums.TYP.HWELCOR2, Enums.TYP.HWDATCOM2, Enums.TYP.HWMELCOR2, Enums.TYP.HWMAXELCOR2, Enums.TYP.HWNANOELCOR, Enums.TYP.HWPICOELCOR, Enums.TYP.HWPICODATCOM, Enums.TYP.ENCODER_HF, Enums.TYP.ENCODER_NAMUR3, Enums.TYP.EXT1, Enums.TYP.HWMELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.TMR))
                                {
                                    // The flow quantity is sought among the items under the
                                    // counter's parent node and matched by equal Vstup; the
                                    // selected CITACKOR must already point at t through
                                    // AdresaDatCitace, and then both the flow address and Vstup
                                    // are copied from the match.
                                    foreach (VELICINADATA w in t.OwnerTreeNodeStructure.Parent.ListOfAll(o => Enums.In(o.Typ, pInfo.PovoleneTypy)))
                                    {
                                        if (t.Vstup == w.Vstup && ((CITACKORDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == t)
                                        {
                                            ((CITACKORDATA)SelectedData).AdresaDatPrutoku.Update(w);
                                            ((CITACKORDATA)SelectedData).Vstup = t.Vstup;
                                        }
                                    }
                                }
                            }

                            break;
                        }
                    case Enums.TYP.PRUTOKKOR:
                        {
                            ((VELICINADATA)SelectedData).Vstup = 0;
                            // Vstup was just reset to 0 and stays so unless the linked quantity
                            // sits under EXT1 with an input below 2: a link to input 1 on EXT1
                            // gives 1, while the same input on any other parent type gives 0.
                            VELICINADATA t = (VELICINADATA)((PRUTOKPREPDATA)SelectedData).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;
                            if (t != null && t.Vstup < 2 && t.Parent.Typ == Enums.TYP.EXT1)
                            {
                                ((VELICINADATA)SelectedData).Vstup = t.Vstup;
                            }
                            break;
                        }
                    case Enums.TYP.CITACDOUBLE:
                        // Binds the PRUTOK under the same parent node that has the same Vstup as
                        // this counter; with several matches the last one wins.
                        foreach (VELICINADATA t in SelectedData.OwnerTreeNodeStructure.Parent.ListOfAll(o => o.Typ == Enums.TYP.PRUTOK))
                        {
                            if (((VELICINADATA)SelectedData).Vstup == t.Vstup)
                            {
                                ((CITACDATA)SelectedData).AdresaDatPrutoku.Update(t);
                            }
                        }

                        break;

                    case Enums.TYP.CITACNAHRDOUBLE:
                    case Enums.TYP.CITACNAHR:
                        // First pass: the CITACPREP that shares this counter target supplies the
                        // conversion link, and the break keeps the first match.
                        foreach (CITACPREPDATA t in ListOfVeliciny(o => o.Typ == Enums.TYP.CITACPREP))
                        {
                            if (((CITACNAHRDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == (EntityFabric)t.AdresaDatCitace.TypCisloObjekt)
                            {
                                ((CITACNAHRDATA)SelectedData).AdresaDatPrepoctu.Update(t.AdresaDatPrepoctu.TypCisloObjekt);
                                break;
                            }
                        }
                        // Second pass: if a CITACKOR shares the counter target, the CITACPREP
                        // built on that CITACKOR supplies the conversion link instead, overwriting
                        // the first pass's result.
                        foreach (CITACKORDATA t in ListOfVeliciny(o => o.Typ == Enums.TYP.CITACKOR))
                        {
                            if (((CITACNAHRDATA)SelectedData).AdresaDatCitace.TypCisloObjekt == (EntityFabric)t.AdresaDatCitace.TypCisloObjekt)
                            {
                                foreach (CITACPREPDATA u in ListOfVeliciny(o => o.Typ == Enums.TYP.CITACPREP))
                                {
                                    if (u.AdresaDatCitace.TypCisloObjekt == t)
                                    {
                                        ((CITACNAHRDATA)SelectedData).AdresaDatPrepoctu.Update(u.AdresaDatPrepoctu.TypCisloObjekt);
                                    }
                                }
                            }
                        }
                        break;

                    case Enums.TYP.KOEFPREP:
                        // Binds the compressibility quantity whose conversion address points at
                        // this KOEFPREP; with several matches the last one wins.
                        foreach (KOMPRESDATA t in ListOfVeliciny(o => Enums.In(o.Typ, pInfo.PovoleneTypy)))
                        {
                            if (t.AdresaDatPrepoctu.TypCisloObjekt == (EntityFabric)SelectedData)
                            {
                                ((KOEFPREPDATA)SelectedData).AdresaDatKompresibility_Z.Update(t);
                            }
                        }
                        break;

                    case Enums.TYP.ENERGIE:
                        // Slot 1 derives the conversion link from the counter, slot 2 clears the
                        // calorific link, and any other slot changes nothing.
                        switch (PoradiVazby)
                        {
                            case 1:
                                // If the counter link is empty, t is null and the null-conditional
                                // sets the conversion link to null.
                                CITACPREPDATA t = (CITACPREPDATA)((ENERGIEDATA)SelectedData).AdresaDatCitace.TypCisloObjekt;
                                ((ENERGIEDATA)SelectedData).AdresaDatPrepoctu.Update(t?.AdresaDatPrepoctu.TypCisloObjekt);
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
                                CITACPREPNAHRDATA o = (CITACPREPNAHRDATA)((ENERGIEDATA)SelectedData).AdresaDatCitace.TypCisloObjekt;
                                // The conversion link is followed only through a counter that has
                                // an archive or instant value; otherwise the existing link stays.
                                if (o != null && o.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                {
                                    CITACPREPDATA t = (CITACPREPDATA)o.AdresaDatCitace.TypCisloObjekt;
                                    ((ENERGIEDATA)SelectedData).AdresaDatPrepoctu.Update(t?.AdresaDatPrepoctu.TypCisloObjekt);
                                }
                                break;
                            case 2:
                                ((ENERGIEDATA)SelectedData).AdresaDatSpalneTeplo.Update(null);
                                break;
                        }

                        break;

                    case Enums.TYP.SETPOINT:
                        // Runs only for criterion 0, on a device with Umi_ELCOR3, when the linked
                        // quantity is one of the three flow types; other setpoints keep
                        // AdresaDatVeliciny2 as it was.
                        if (((SETPOINTDATA)SelectedData).Kriterium == 0 && ((SETPOINTDATA)SelectedData).OwnerTreeStructure.ConstParam.Umi_ELCOR3 && Enums.In(((SETPOINTDATA)SelectedData).AdresaDatVeliciny.Typ, Enums.TYP.PRUTOK, Enums.TYP.PRUTOKPREP, Enums.TYP.PRUTOKKOR))
                        {
                            OBJEKTCISLODATA Prep = null;
                            OBJEKTCISLODATA Prut = ((SETPOINTDATA)SelectedData).AdresaDatVeliciny.TypCisloObjekt;
                            // Prep follows the chain one hop at a time, and each hop is taken only
                            // if the next object has an archive or instant value; a rejected hop
                            // leaves Prep on the last accepted object.
                            if (Prut != null && Prut.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                            {
                                Prep = Prut;
                            }
                            // Example: a PRUTOKPREP linked to a PRUTOKKOR, which is linked to a
                            // PRUTOK, with values at each step passes both checks and ends at
                            // PRUTOK. If the PRUTOKKOR lacks a value, Prep stays PRUTOKPREP and
                            // none of the checks below match.
                            if (Prep?.Typ == Enums.TYP.PRUTOKPREP)
                            {
                                Prut = ((PRUTOKPREPDATA)Prep).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;
                                if (Prut != null && Prut.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                {
                                    Prep = Prut;
                                }
                            }
                            if (Prep?.Typ == Enums.TYP.PRUTOKKOR)
                            {
                                Prut = ((PRUTOKPREPDATA)Prep).AdresaDatPrutoku_CitacePrep.TypCisloObjekt;
                                if (Prut != null && Prut.Attrib.MajiArchivniNeboOkamzitouHodnotu)
                                {
                                    Prep = Prut;
                                }
                            }
                            if (Prep?.Typ == Enums.TYP.PRUTOK)
                            {
                                // A chain ending at PRUTOK is mapped to the CITACDOUBLE under the
                                // same parent node with the same Vstup.
                                foreach (VELICINADATA t in Prep.OwnerTreeNodeStructure.Parent.ListOfAll(o => o.Typ == Enums.TYP.CITACDOUBLE))
                                {
                                    if (((VELICINADATA)Prep).Vstup == t.Vstup)
                                    {
                                        ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(t);
                                    }
                                }
                            }
                            // A chain ending at a counter uses that counter directly as the second
                            // address.
                            if (Prep?.Typ == Enums.TYP.CITACPREP)
                            {
                                ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(Prep);
                            }
                            if (Prep?.Typ == Enums.TYP.CITACKOR)
                            {
                                ((SETPOINTDATA)SelectedData).AdresaDatVeliciny2.Update(Prep);
                            }
                        }
                        break;
                }
            }
        }

    }


}
