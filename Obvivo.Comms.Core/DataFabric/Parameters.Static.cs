/*
 * Static helpers over the parameter tree, with no state of their own: each call works only on the
 * nodes and tree it is given, plus global HASP and key-manager state. A pairing check finds the
 * counter that pairs with a given counter on the same hardware module. When asked, it resets that
 * partner's direction and encoder settings and passes it on to ExistujeParovyCitacSmerPrutok.
 * Another group swaps two quantities by rewriting every address reference and equation that names
 * them, then tells the user once if a Modbus, quick-button or SMS text map changed. The rest are
 * predicates for edit enabling, HF output, Pakistan OEM or serial-number devices, and the reader
 * restriction.
 */
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region static class metody

        /// <summary>
        /// Looks for another counter on the same parent module whose input number pairs with
        /// citac's input, using offsets that depend on the parent type. It returns true on the
        /// first match where the lower-input counter of the pair has Bit_SmerWiegand set and
        /// Bit_VFVstup clear, except in the TMR and non-ultra-lite HWLITEELCOR3 branches, where
        /// those flags are not required. With UpravitParametry, the upper-input counter of the
        /// matched pair is reset before returning.
        /// </summary>
        public static bool ExistujeParovyCitacSmerCitac(CITACDATA citac, bool UpravitParametry = false)
        {
            // Only CITAC and CITACDOUBLE nodes that hang under a parent take part; anything else
            // reports no pair and changes nothing.
            if (citac?.Parent == null || !Enums.In(citac.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE))
            {
                return false;
            }
            // Candidates come from the whole tree that owns the parent, so both counter types are
            // scanned. Pairing is then decided by input number only, so a CITAC can pair with a
            // CITACDOUBLE.
            foreach (PARAM.CITACDATA paragraf in citac.Parent.OwnerTreeNodeStructure.ListOfAll(t => Enums.In(t.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE)))
            {
                // Skips citac itself, matched by type and number, so a counter never pairs with
                // itself.
                if ((citac.Typ == paragraf.Typ) && (citac.Cislo == paragraf.Cislo)) { continue; }

                switch (citac.Parent.Typ)
                {
                    case Enums.TYP.HWNANOELCOR3:
                        {
                            // Forward case: citac on input 0 drives the counter on input 2 when
                            // citac has Bit_SmerWiegand and not Bit_VFVstup. The partner then
                            // loses its own VF, direction and encoder settings, and the flow-side
                            // pairing is updated for it.
                            if (citac.Vstup == 0 && citac.Vstup + 2 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    paragraf.Bit_VFVstup = false;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return true;
                            }
                            // Reverse case: citac is the upper input 2, so the flags are read from
                            // the lower partner on input 0, and citac itself is the counter that
                            // gets reset.
                            if (citac.Vstup == 2 && paragraf.Vstup == citac.Vstup - 2 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = false;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return true;
                            }
                        }
                        // A candidate that matches neither case leaves the switch, and the loop
                        // moves on to the next candidate.
                        break;
                    case Enums.TYP.HWMELCOR3:
                        {
                            // Same rule as the previous case, but the pair is input 0 with input
                            // 3.
                            if (citac.Vstup == 0 && citac.Vstup + 3 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    paragraf.Bit_VFVstup = false;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return true;
                            }
                            if (citac.Vstup == 3 && paragraf.Vstup == citac.Vstup - 3 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = false;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return true;
                            }
                        }
                        break;
                    case Enums.TYP.HWLITEELCOR3:
                        {
                            // Reads UmiUltraLite from the owner tree's ConstParam. A missing owner
                            // tree yields false, which selects the 0↔3 rule below.
                            bool UmiUltraLite = ((citac.OwnerTreeStructure?.ConstParam.UmiUltraLite).GetValueOrDefault());
                            if (UmiUltraLite)
                            {
                                // With ultra-lite support the pair is 0↔1 and needs the lower
                                // counter's flags.
                                if (citac.Vstup == 0 && citac.Vstup + 1 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                                {
                                    if (UpravitParametry)
                                    {
                                        paragraf.Bit_VFVstup = false;
                                        paragraf.Bit_SmerWiegand = false;
                                        paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                        PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                    }
                                    return true;
                                }
                                if (citac.Vstup == 1 && paragraf.Vstup == citac.Vstup - 1 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                                {
                                    if (UpravitParametry)
                                    {
                                        citac.Bit_VFVstup = false;
                                        citac.Bit_SmerWiegand = false;
                                        citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                        PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                    }
                                    return true;
                                }
                            }
                            else
                            {

                                // Without ultra-lite support, inputs 0 and 3 always pair, whatever
                                // their VF and direction flags are. The upper counter is still
                                // reset when UpravitParametry is set.
                                if (citac.Vstup == 0 && paragraf.Vstup == citac.Vstup + 3)
                                {
                                    if (UpravitParametry)
                                    {
                                        paragraf.Bit_VFVstup = false;
                                        paragraf.Bit_SmerWiegand = false;
                                        paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                        PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                    }
                                    return true;
                                }
                                if (citac.Vstup == 3 && paragraf.Vstup == citac.Vstup - 3)
                                {
                                    if (UpravitParametry)
                                    {
                                        citac.Bit_VFVstup = false;
                                        citac.Bit_SmerWiegand = false;
                                        citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                        PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                    }
                                    return true;
                                }
                            }
                        }
                        break;
                    case Enums.TYP.EXT1:
                        {
                            // EXT1 has two pairing groups: 0↔1, and 2..4↔5..7 with an offset of 3.
                            if (citac.Vstup == 0 && citac.Vstup + 1 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    paragraf.Bit_VFVstup = false;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return true;
                            }
                            if (citac.Vstup == 1 && paragraf.Vstup == citac.Vstup - 1 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = false;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return true;
                            }
                            // Lower half of the second group: input 2 pairs with 5, 3 with 6 and 4
                            // with 7, provided the lower counter has the flags.
                            if ((2 <= citac.Vstup) && (citac.Vstup <= 4) && citac.Vstup + 3 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    paragraf.Bit_VFVstup = false;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return true;
                            }
                            // Upper half: inputs 5..7 look back 3 inputs and take the flags from
                            // the lower partner.
                            if ((5 <= citac.Vstup) && (citac.Vstup <= 7) && paragraf.Vstup == citac.Vstup - 3 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = false;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return true;
                            }
                        }
                        break;
                    case Enums.TYP.TMR:
                        {
                            // TMR pairs 0↔1 with no flag condition. The match returns at once, so
                            // the result is the lower counter's Bit_SmerWiegand and no further
                            // candidates are checked.
                            if (citac.Vstup == 0 && paragraf.Vstup == citac.Vstup + 1)
                            {
                                if (UpravitParametry)
                                {
                                    // Unlike other types, the partner inherits the lower counter's
                                    // Bit_VFVstup instead of having it cleared.
                                    paragraf.Bit_VFVstup = citac.Bit_VFVstup;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return citac.Bit_SmerWiegand;
                            }
                            if (citac.Vstup == 1 && paragraf.Vstup == citac.Vstup - 1)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = paragraf.Bit_VFVstup;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return paragraf.Bit_SmerWiegand;
                            }
                        }
                        break;
                    default:
                        {
                            // Default rule: each even input pairs with the next odd one, e.g.
                            // input 4 with 5, and the even counter must carry the flags.
                            if (citac.Vstup % 2 == 0 && citac.Vstup + 1 == paragraf.Vstup && !citac.Bit_VFVstup && citac.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    paragraf.Bit_VFVstup = false;
                                    paragraf.Bit_SmerWiegand = false;
                                    paragraf.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(paragraf, UpravitParametry);
                                }
                                return true;
                            }
                            // Odd input, e.g. 5, looks back to input 4 and reads the flags from
                            // that partner.
                            if (citac.Vstup % 2 == 1 && paragraf.Vstup == citac.Vstup - 1 && !paragraf.Bit_VFVstup && paragraf.Bit_SmerWiegand)
                            {
                                if (UpravitParametry)
                                {
                                    citac.Bit_VFVstup = false;
                                    citac.Bit_SmerWiegand = false;
                                    citac.TypEncoderu = Enums.TYPENKODERU.NENI;
                                    PARAM.ExistujeParovyCitacSmerPrutok(citac, UpravitParametry);
                                }
                                return true;
                            }
                        }
                        break;
                }
            }
            // Reached when no candidate matched, or when only candidates that failed the flag
            // conditions were found.
            return false;
        }

        /// <summary>
        /// True only for an IMPULSVYSTUP node whose parent is an ENCODER_HF. The parent is
        /// dereferenced directly.
        /// </summary>
        public static bool JeCitacVystupHF(OBJEKTDATA velicina)
        {
            if ((velicina.Typ == Enums.TYP.IMPULSVYSTUP) && (velicina.Parent.Typ == Enums.TYP.ENCODER_HF))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts from enabled and applies the rules in order, so a later rule overrides an earlier
        /// one. Hidden objects end up disabled unless the system has Umi_ELCOR3.
        /// </summary>
        public static bool DejZdaEnable(OBJEKTDATA dataObjekt)
        {
            bool zdaEnable = true;
            if (dataObjekt is PARAM.ZARIZENIDATA)
            {
                PARAM.ZARIZENIDATA tmpZarizeni = (PARAM.ZARIZENIDATA)dataObjekt;
                // A device flagged Bit_ZakladniVelicina is enabled only when the metrological
                // switch in ConstParam is on, or the HASP software variant ranks at or above
                // PROGRAM_ACVITECH in the enum order.
                zdaEnable = !tmpZarizeni.Bit_ZakladniVelicina || dataObjekt.OwnerTreeStructure.ConstParam.PrepinacMetrologicky || (AHoHASP.HASP.HaspInfo.VariantaSW >= AHoHASP.HASP.TypeOfSW.PROGRAM_ACVITECH);
            }
            if (dataObjekt is PARAM.VELICINADATA)
            {
                PARAM.VELICINADATA tmpVelicina = (PARAM.VELICINADATA)dataObjekt;
                // Same rule for quantities, keyed on Bit_VelicinaMetrolog.
                zdaEnable = !tmpVelicina.Bit_VelicinaMetrolog || dataObjekt.OwnerTreeStructure.ConstParam.PrepinacMetrologicky || (AHoHASP.HASP.HaspInfo.VariantaSW >= AHoHASP.HASP.TypeOfSW.PROGRAM_ACVITECH);
            }
            // Applied last, so it disables even an object that the metrological rules allowed.
            if (dataObjekt.Hidden && !dataObjekt.OwnerTreeStructure.SystemData.Umi_ELCOR3)
            {
                zdaEnable = false;
            }
            return zdaEnable;
        }

        /// <summary>
        /// Shorthand for the overload below with offsetSLOHE set to 0.
        /// </summary>
        public static void XorujUZIVATELSKE(byte[] data, int delka) { XorujUZIVATELSKE(data, delka, 0); }
        
        public static void XorujUZIVATELSKE(byte[] data, int delka, int offsetSLOHE)  //zasifruje|desifruje data funkci XOR
        {
            int indexA = 0;
            int indexB = 0;
            // Passes data as both source and destination with both indexes starting at 0, so the
            // buffer is transformed in place over delka bytes.
            KeyManager.ClassKeyManager.CryptKeys.XorujUZIVATELSKE(data, ref indexB, data, ref indexA, delka, offsetSLOHE);
        }

        /// <summary>
        /// Uses local notification flags, so each map message can appear at most once for this
        /// single call.
        /// </summary>
        public static void ProhodZavislost(OBJEKTCISLODATA dataObject, byte stareCislo)
        {
            bool tmpUzBylaHlaska = false;
            bool tmpUzBylaHlaskaQuick = false;
            ProhodZavislost(dataObject, stareCislo, ref tmpUzBylaHlaska, ref tmpUzBylaHlaskaQuick);
        }

        /// <summary>
        /// Re-points every equation from the quantity's old number stareCislo to dataObject, then
        /// rebuilds the tree's back references and display order. It then raises an information
        /// request if a Modbus map, or a quick-button or SMS text map, depends on the object. The
        /// ref flags let a caller doing several renumberings show each message only once.
        /// </summary>
        public static void ProhodZavislost(OBJEKTCISLODATA dataObject, byte stareCislo, ref bool UzBylaHlaska, ref bool UzBylaHlaskaQuick)
        {
            PARAM.TreeStructure tmpTreeStructure = dataObject.OwnerTreeStructure;
            foreach (OBJEKTCISLODATA datObject in tmpTreeStructure.ListOfVeliciny(t => t.Typ == Enums.TYP.ROVNICE))
            {
                ((ROVNICEDATA)datObject).ProhodCisloVeliciny(dataObject, stareCislo);
            }
            tmpTreeStructure.RebuildZpetneOdkazy();
            tmpTreeStructure.RebuildPoradiZobrazeni();
            // The dependency lookup runs after the rebuilds, so it sees the tree with the new
            // numbering.
            List<OBJEKTDATA> tmpZavislostiAdresaDataObjekt = tmpTreeStructure.ZavislostiAdresaDat(dataObject);
            if (!UzBylaHlaska)
            {
                // Sets the flag only when the message is raised, so later calls with the same flag
                // stay silent.
                if (tmpZavislostiAdresaDataObjekt.Exists(t => Enums.In(t.Typ, Enums.TYP.MODBUSMAPA, Enums.TYP.MODBUSMAPA_E3)))
                {
                    MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SPozorZmenenaModbusMapa"));
                    CallOnUserRequest(e);
                    UzBylaHlaska = true;
                }
            }
            if (!UzBylaHlaskaQuick)
            {
                if (tmpZavislostiAdresaDataObjekt.Exists(t => Enums.In(t.Typ, Enums.TYP.QUICKBUTTONMAPA, Enums.TYP.SMSTXTMAPA)))
                {
                    MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SPozorZmenenaQuickButtonMapa"));
                    PARAM.CallOnUserRequest(e);
                    UzBylaHlaskaQuick = true;
                }
            }
        }

        /// <summary>
        /// Swaps two quantities everywhere they are referenced by address data, then swaps them
        /// inside every ROVNICE and refreshes derived quantities for both. Change flags are only
        /// ever set to true, never cleared, so results can accumulate across calls.
        /// </summary>
        public static bool VymenVeliciny(OBJEKTCISLODATA PrvniNode, OBJEKTCISLODATA DruhyNode, PARAM.TreeStructure treeStructure, ref bool ZmenenaMapaModbus, ref bool ZmenenaMapaQuickButton)
        {
            // Throwaway placeholder for a three-step swap. Without it, the second step would leave
            // both sets of references on the first node, and they could no longer be told apart.
            OBJEKTCISLODATA temp = new OBJEKTCISLODATA();
            // Both lists are taken before any replacement, so step three still knows which entries
            // originally referred to the first node.
            List<ADRESATYPCISLO> prvniList = treeStructure.AdresaDatList().FindAll(t => t.TypCisloObjekt == PrvniNode);
            List<ADRESATYPCISLO> druhyList = treeStructure.AdresaDatList().FindAll(t => t.TypCisloObjekt == DruhyNode);
            foreach (ADRESATYPCISLO adrAdresyTypCislo in prvniList)
            {
                // References from CITACKOR and PRUTOKKOR parents are left pointing at their
                // original node in all three passes.
                if ((adrAdresyTypCislo.Parent.Typ != Enums.TYP.CITACKOR) && (adrAdresyTypCislo.Parent.Typ != Enums.TYP.PRUTOKKOR))
                {
                    adrAdresyTypCislo.Parent.AdresaDatReplace(PrvniNode, temp);
                    // Records that a Modbus map item or a quick-button map item was rewritten, so
                    // the caller can warn the user.
                    if (adrAdresyTypCislo.Parent is PRVEKMAPY) { ZmenenaMapaModbus = true; }
                    if (adrAdresyTypCislo.Parent is QUICKBUTTONPRVEKMAPY) { ZmenenaMapaQuickButton = true; }
                }
            }
            foreach (ADRESATYPCISLO adrAdresyTypCislo in druhyList)
            {
                if ((adrAdresyTypCislo.Parent.Typ != Enums.TYP.CITACKOR) && (adrAdresyTypCislo.Parent.Typ != Enums.TYP.PRUTOKKOR))
                {
                    adrAdresyTypCislo.Parent.AdresaDatReplace(DruhyNode, PrvniNode);
                    if (adrAdresyTypCislo.Parent is PRVEKMAPY) { ZmenenaMapaModbus = true; }
                    if (adrAdresyTypCislo.Parent is QUICKBUTTONPRVEKMAPY) { ZmenenaMapaQuickButton = true; }
                }
            }
            foreach (ADRESATYPCISLO adrAdresyTypCislo in prvniList)
            {
                if ((adrAdresyTypCislo.Parent.Typ != Enums.TYP.CITACKOR) && (adrAdresyTypCislo.Parent.Typ != Enums.TYP.PRUTOKKOR))
                {
                    // Completes the swap. E.g. with M1→A and M2→B: pass one gives M1→temp, pass
                    // two gives M2→A, pass three gives M1→B.
                    adrAdresyTypCislo.Parent.AdresaDatReplace(temp, DruhyNode);
                    if (adrAdresyTypCislo.Parent is PRVEKMAPY) { ZmenenaMapaModbus = true; }
                    if (adrAdresyTypCislo.Parent is QUICKBUTTONPRVEKMAPY) { ZmenenaMapaQuickButton = true; }
                }
            }

            // Equations are swapped separately through ProhodVeliciny, since they are not handled
            // through the address lists above.
            foreach (OBJEKTDATA datObjekt in treeStructure.ListOfAll(t => t.Typ == Enums.TYP.ROVNICE))
            {
                ((ROVNICEDATA)datObjekt).ProhodVeliciny(PrvniNode, DruhyNode);
            }
            treeStructure.PrepisDoOdvozeneVeliciny(PrvniNode, true);
            treeStructure.PrepisDoOdvozeneVeliciny(DruhyNode, true);
            // The result does not depend on what was swapped.
            return true;
        }

        /// <summary>
        /// Swaps two CITACDOUBLE counters given by number, and also their linked flow quantities
        /// when both have one. It then shows each map-change message at most once, after all
        /// swapping is done.
        /// </summary>
        public static bool VymenZavislostiNaVm(Enums.TYP typ, byte prvniCislo, byte druheCislo, PARAM.TreeStructure treeStructure)
        {
            bool UzBylaHlaskaModbus = false;
            bool UzBylaHlaskaQuickButton = false;
            CITACDATA prvni = null;
            CITACDATA druhy = null;
            // Rejects any other type, 0xFF as either number, swapping a counter with itself, and
            // systems without Umi_ELCOR3; nothing is changed in those cases.
            if (typ != Enums.TYP.CITACDOUBLE || prvniCislo == 0xFF || druheCislo == 0xFF || prvniCislo == druheCislo || (!treeStructure.SystemData.Umi_ELCOR3))
            {
                return false;
            }
            // Assumes both numbers resolve to existing counters, since the results are cast and
            // used without a null check.
            prvni = (CITACDATA)treeStructure.FindObjectTypCislo(typ, prvniCislo);
            druhy = (CITACDATA)treeStructure.FindObjectTypCislo(typ, druheCislo);
            bool Success = PARAM.VymenVeliciny(prvni, druhy, treeStructure, ref UzBylaHlaskaModbus, ref UzBylaHlaskaQuickButton);
            // The flow quantities are swapped only when both counters have one. If just one does,
            // only the counters themselves are exchanged.
            if ((prvni.AdresaDatPrutoku.TypCisloObjekt != null) && (druhy.AdresaDatPrutoku.TypCisloObjekt != null))
            {
                Success &= PARAM.VymenVeliciny(prvni.AdresaDatPrutoku.TypCisloObjekt, druhy.AdresaDatPrutoku.TypCisloObjekt, treeStructure, ref UzBylaHlaskaModbus, ref UzBylaHlaskaQuickButton);
            }
            // The same two flags were shared by both swaps, so a map touched by either swap
            // produces a single message.
            if (UzBylaHlaskaModbus)
            {
                MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SPozorZmenenaModbusMapa"));
                CallOnUserRequest(e);
            }
            if (UzBylaHlaskaQuickButton)
            {
                MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null, ResourceString.GetString("SPozorZmenenaQuickButtonMapa"));
                CallOnUserRequest(e);
            }

            return Success;
        }

        /// <summary>
        /// True for either Pakistan OEM version. Otherwise it is true when the serial number falls
        /// inside any inclusive [min, max] row of TableVcPakistan, subject to the threshold rule
        /// below.
        /// </summary>
        public static bool JePristrojPakistan(SYSTEMDATAKONST constParam)
        {
            if (PARAM.Je_OEM_Pakistan(constParam.oem))
            {
                return true;
            }

            // Each row holds a range: column 0 is the lower bound and column 1 the upper bound.
            for (int cnt = 0; cnt < PARAM.KONST.TableVcPakistan.GetLength(0); cnt++)
            {
                // && binds tighter than ||. So inside a row's range, serials below 800000000 count
                // only when the device type is KONSTDATCOMAMR3, and serials at or above it count
                // for any type.
                if ((long)constParam.VyrobniCisloPristroje >= PARAM.KONST.TableVcPakistan[cnt, 0] &&
                        (long)constParam.VyrobniCisloPristroje <= PARAM.KONST.TableVcPakistan[cnt, 1] &&
                        constParam.VyrobniCisloPristroje < 800000000u &&
                                constParam.Typ == Enums.TYP.KONSTDATCOMAMR3 || (long)constParam.VyrobniCisloPristroje >= PARAM.KONST.TableVcPakistan[cnt, 0] &&
                        (long)constParam.VyrobniCisloPristroje <= PARAM.KONST.TableVcPakistan[cnt, 1] &&
                        constParam.VyrobniCisloPristroje >= 800000000u)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null oem compares unequal to both values, so it yields false.
        /// </summary>
        public static bool Je_OEM_Pakistan(Enums.OEM_Version? oem)
        {
            if ((oem == Enums.OEM_Version.PAKISTAN_READER) ||
                       (oem == Enums.OEM_Version.PAKISTAN_SETUP))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for PAKISTAN_READER when HASP.HaspInfo.jeTovarniKlic is false. A null oem
        /// yields false.
        /// </summary>
        internal static bool JeRestrikcePakistanReader(Enums.OEM_Version? oem)
        {
            if (!AHoHASP.HASP.HaspInfo.jeTovarniKlic && oem == Enums.OEM_Version.PAKISTAN_READER)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
    }
}
