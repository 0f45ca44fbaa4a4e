/*
 * Derives the scaling values of metered objects from their configured factors and from device
 * capabilities, converts numbers between measurement units, encodes text to single bytes, and
 * detects pairings between flows and counters that sit on the same input. VypoctiCitacDigit is the
 * central step: it turns the product DigitZobrazeni × DigitZakladni into its reciprocal Digit and,
 * for counter types, sets Pretoceni and PocetCelychMist from the ConstParam flags of the owning
 * tree. The unit-switch helpers first rewrite the base or display factor from ratios in
 * Constants.DigitJednotek and then call VypoctiCitacDigit, so Digit follows every factor change.
 * The pairing checks match objects by equal Vstup among objects listed through the tree node
 * structure, and some of them can copy encoder settings from the counter onto the flow.
 */
using System;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    using static Enums;

    public partial class PARAM
    {
        #region [TreeNodeLogic]


        //-----------------------------------------------------------------------------
        public static void VypoctiCitacDigit(OBJEKTDATA Data)
        {
            //prepocet digitu nejprve na zpetny hodnotu a pak bud na absolutni nebo na relativni, pozor na prutoky
            double digit = 0;
            // Each branch casts Data to the class that goes with its TYP, so a Typ that does not
            // match the runtime class throws InvalidCastException; types with no case are left
            // untouched.
            switch (Data.Typ)
            {
                // Only DigitZobrazeni counts when the input is VF, the encoder is HF_DESKA, an
                // INDEXER or INDEXER_FORWARD encoder sits on a CITACDOUBLE, ConstParam is of type
                // KONSTPICODATCOM, or Umi_ELCOR3 is set. Because && binds tighter than ||, the
                // CITACDOUBLE test applies only to the two indexer types.
                case TYP.CITAC:
                case TYP.CITACDOUBLE:
                    //prutok vf jetz je digit jiny
                    if (((CITACDATA)Data).Bit_VFVstup || ((CITACDATA)Data).TypEncoderu == TYPENKODERU.HF_DESKA ||
                        ((((CITACDATA)Data).TypEncoderu == TYPENKODERU.INDEXER) || (((CITACDATA)Data).TypEncoderu == TYPENKODERU.INDEXER_FORWARD)) && Data.Typ == TYP.CITACDOUBLE ||
                        Data.OwnerTreeStructure.ConstParam.Typ == TYP.KONSTPICODATCOM || Data.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                    {
                        digit = ((CITACDATA)Data).DigitZobrazeni;
                    }
                    else
                    {
                        // Otherwise both factors multiply, e.g. DigitZobrazeni 0.01 and
                        // DigitZakladni 10 give 0.1, and Digit below becomes 10.
                        digit = ((CITACDATA)Data).DigitZobrazeni * ((CITACDATA)Data).DigitZakladni;
                    }

                    // A zero product falls back to Digit 1 instead of dividing by zero.
                    if (digit == 0)
                    {
                        ((CITACDATA)Data).Digit = 1;
                    }
                    else
                    {
                        ((CITACDATA)Data).Digit = 1 / digit;
                    }

                    // With ELCOR3, PocetCelychMist and Pretoceni are kept in step with each other;
                    // the other branch picks Pretoceni from the encoder and the constant-parameter
                    // type.
                    if (Data.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                    {
                        // For GWF_SCR the direction is reversed: Pretoceni is taken as given and
                        // narrowed into the sbyte PocetCelychMist.
                        if (((CITACDATA)Data).TypEncoderu == TYPENKODERU.GWF_SCR)
                        {
                            //Pocet celych mist v ELCOR3 je jine osadeni nez u STM32, zde se pouziva mist jako pretoceni a je dano primo v jedne promene - podobne jako u encoderu INDEXER
                            ((CITACDATA)Data).PocetCelychMist = (sbyte)((CITACDATA)Data).Pretoceni;
                        }
                        else
                        {
                            // A positive PocetCelychMist is copied into Pretoceni as is; zero or
                            // negative falls back to 10 or 11, depending on JeDisplaySegmentovy.
                            if (((CITACDATA)Data).PocetCelychMist > 0)
                            {
                                ((CITACDATA)Data).Pretoceni = (UInt32)((CITACDATA)Data).PocetCelychMist;
                            }
                            else
                            {
                                if (Data.OwnerTreeStructure.ConstParam.JeDisplaySegmentovy)
                                {
                                    ((CITACDATA)Data).Pretoceni = 10;
                                }
                                else
                                {
                                    ((CITACDATA)Data).Pretoceni = 11;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Parsed as UmiBytPlynomer || (CITAC && GWF_SCR); either case returns with
                        // Pretoceni and PocetCelychMist unchanged, while Digit has already been
                        // set above.
                        if (Data.OwnerTreeStructure.ConstParam.UmiBytPlynomer || Data.Typ == (TYP.CITAC) &&((CITACDATA)Data).TypEncoderu == TYPENKODERU.GWF_SCR)
                        {
                            return;
                        }

                        // Indexer encoders with a nonzero PocetCelychMist use 10 to that power as
                        // Pretoceni, e.g. 6 places give 1000000, and skip the KONSTPICODATCOM
                        // handling; with zero places they continue below.
                        if (((CITACDATA)Data).TypEncoderu == TYPENKODERU.INDEXER || ((CITACDATA)Data).TypEncoderu == TYPENKODERU.INDEXER_FORWARD){
                            if (((CITACDATA)Data).PocetCelychMist != 0)
                            {
                                ((CITACDATA)Data).Pretoceni = (UInt32)Math.Pow(10, ((CITACDATA)Data).PocetCelychMist);
                                return;
                            }
                        }

                        // With KONSTPICODATCOM, a GWF_SCR encoder derives PocetCelychMist from
                        // Pretoceni by a truncated log10, e.g. 100000 gives 5 and so does 999999.
                        // Every other encoder, and every other constant-parameter type, gets the
                        // fixed Pretoceni 1000000000.
                        if (Data.OwnerTreeStructure.ConstParam.Typ == (TYP.KONSTPICODATCOM))// Konstanta pico
                        {
                            switch (((CITACDATA)Data).TypEncoderu)
                            {
                                case TYPENKODERU.GWF_SCR:
                                    ((CITACDATA)Data).PocetCelychMist = (sbyte)(Math.Log10(((CITACDATA)Data).Pretoceni));
                                    break;
                                default:
                                    //Ostatni encodery maji/neumi nastavit Pocet mist
                                    ((CITACDATA)Data).Pretoceni = 1000000000;
                                    break;
                            }
                        }
                        else
                        {
                            ((CITACDATA)Data).Pretoceni = 1000000000;
                        }
                    }
                    break;

                // CITACNAHR and CITACKOR always use the product of both factors; with ELCOR3 their
                // Pretoceni is left as it is.
                case TYP.CITACNAHR:
                case TYP.CITACKOR:
                    digit = ((CITACPRETOCENIDATA)Data).DigitZobrazeni * ((CITACPRETOCENIDATA)Data).DigitZakladni;
                    if (digit == 0)
                    {
                        ((CITACPRETOCENIDATA)Data).Digit = 1;
                    }
                    else
                    {
                        ((CITACPRETOCENIDATA)Data).Digit = 1 / digit;
                    }

                    if (Data.OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                    {
                        //Pocet celych mist v ELCOR3 je jine osadeni nez u STM32, zde se pouziva mist jako pretoceni a je dano primo v jedne promene - podobne jako u encoderu INDEXER
                    }
                    else
                    {
                        ((CITACPRETOCENIDATA)Data).Pretoceni = 1000000000;
                    }
                    break;

                // CITACINT derives Pretoceni from Digit instead of using a constant.
                case TYP.CITACINT:
                    digit = ((CITACDATA)Data).DigitZobrazeni * ((CITACDATA)Data).DigitZakladni;
                    if (digit == 0)
                    {
                        ((CITACDATA)Data).Digit = 1;
                    }
                    else
                    {
                        ((CITACDATA)Data).Digit = 1 / digit;
                    }

                    // Starting from 10 / Digit, the value is scaled by tens until it reaches
                    // 429496729.5, so the result stays below 4294967295 and fits UInt32. Example:
                    // Digit 100 gives 0.1, which ends at 1000000000; Digit 3 gives about 3.33,
                    // which ends near 3333333333 and is truncated by the cast.
                    digit = 10 / ((CITACDATA)Data).Digit;
                    while (digit < 429496729.5)
                    {
                        digit *= 10;
                    }
                    ((CITACDATA)Data).Pretoceni = (UInt32)digit;
                    break;

                // A zero product also resets both factors to 1, so later products stay nonzero;
                // Pretoceni is set to 1000000000 in both cases.
                case TYP.IMPULSVYSTUP:
                    digit = ((IMPVYSTUPDATA)Data).DigitZobrazeni * ((IMPVYSTUPDATA)Data).DigitZakladni;
                    if (digit == 0)
                    {
                        ((IMPVYSTUPDATA)Data).Digit = 1;
                        ((IMPVYSTUPDATA)Data).DigitZakladni = 1;
                        ((IMPVYSTUPDATA)Data).DigitZobrazeni = 1;
                    }
                    else
                    {
                        ((IMPVYSTUPDATA)Data).Digit = 1 / digit;
                    }
                    ((IMPVYSTUPDATA)Data).Pretoceni = 1000000000;
                    break;

                // These types only get a zero DigitZakladni replaced with 1; Digit and Pretoceni
                // are not touched here.
                case TYP.CITACNAHRDOUBLE:
                case TYP.CITACTARIFDOUBLE:
                    if (((CITACPRETOCENIDATA)Data).DigitZakladni == 0)
                    {
                        ((CITACPRETOCENIDATA)Data).DigitZakladni = 1;
                    }
                    break;

                case TYP.CITACPREP:
                case TYP.CITACPREPNAHR:
                    digit = ((CITACDIGITYDATA)Data).DigitZobrazeni * ((CITACDIGITYDATA)Data).DigitZakladni;
                    if (digit == 0)
                    {
                        ((CITACDIGITYDATA)Data).Digit = 1;
                    }
                    else
                    {
                        // Under UmiUpravyUS_JednoTlacitko, Digit is forced to 1 even when the
                        // product is nonzero.
                        if (Data.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
                        {
                            ((CITACDIGITYDATA)Data).Digit = 1;
                        }
                        else
                        {
                            ((CITACDIGITYDATA)Data).Digit = 1 / digit;
                        }
                    }
                    break;

                case TYP.PRUTOK:
                case TYP.PRUTOKPREP:
                case TYP.PRUTOKKOR:

                    // Flow types hold float factors; the US flag forces Digit to 1 just as a zero
                    // product does, otherwise the reciprocal is narrowed to float.
                    digit = ((VELICINADIGITYFLOATDATA)Data).DigitZobrazeni * ((VELICINADIGITYFLOATDATA)Data).DigitZakladni;

                    if (digit == 0 || Data.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
                    {
                        ((VELICINADIGITYFLOATDATA)Data).Digit = 1;
                    }
                    else
                    {
                        ((VELICINADIGITYFLOATDATA)Data).Digit = (float)(1 / digit);
                    }
                    break;
            }
        }

        //-----------------------------------------------------------------------------
        public static void VypoctiEnergieDigit(ENERGIEDATA energie)
        {
            // Energy Digit changes only under UmiUpravyUS_JednoTlacitko. It follows the counter
            // reached through AdresaDatCitace: one hop for ENERGIE, and two hops through a
            // CITACPREPNAHR for ENERGIENAHR.
            TreeStructure TreeStruct = energie.OwnerTreeStructure;
            if (TreeStruct.ConstParam.UmiUpravyUS_JednoTlacitko)
            {
                CITACPREPDATA CitacPrepData = null;
                if (energie.Typ == TYP.ENERGIE)
                {
                    CitacPrepData = (CITACPREPDATA)energie.AdresaDatCitace.TypCisloObjekt;
                }
                if (energie.Typ == TYP.ENERGIENAHR)
                {
                    // The ?. leaves CitacPrepData null when the intermediate object is null; a
                    // referenced object of another class makes the cast throw.
                    CitacPrepData = (CITACPREPDATA)((CITACPREPNAHRDATA)energie.AdresaDatCitace.TypCisloObjekt)?.AdresaDatCitace.TypCisloObjekt;
                }

                if (CitacPrepData != null)
                {
                    // Digit is the counter's unit factor times the factor of
                    // SystemData.TypSpalneTeploDefaultJednotka, divided by the energy unit factor;
                    // factors 1, 1000 and 10 would give 100. When no counter is found, Digit keeps
                    // its old value.
                    energie.Digit = Constants.DigitJednotek[CitacPrepData.TypJednotky] * Constants.DigitJednotek[TreeStruct.SystemData.TypSpalneTeploDefaultJednotka] / Constants.DigitJednotek[energie.TypJednotky];
                }
            }
        }

        //-----------------------------------------------------------------------------
        public static void VypoctiCitacPrepZakladniDigit(CITACPREPDATA citacprep)
        {
            //Prepocita digit zakladni pri prepnuti jednotek
            if (citacprep.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
            {
                // Only a CITACDOUBLE source, reached directly or through one CITACKOR hop, sets
                // DigitZakladni, as the ratio of the source and target unit factors, e.g. 1000
                // over 1 gives 1000. Other sources leave it unchanged, and Digit is not recomputed
                // here.
                PARAM.OBJEKTCISLODATA param = citacprep.AdresaDatCitace.TypCisloObjekt;
                if (param.Typ == TYP.CITACDOUBLE)
                {
                    citacprep.DigitZakladni = Constants.DigitJednotek[((CITACDATA)param).TypJednotky] / Constants.DigitJednotek[citacprep.TypJednotky];
                }
                if (param.Typ == TYP.CITACKOR)
                {
                    param = ((CITACKORDATA)param).AdresaDatCitace.TypCisloObjekt;
                    if (param.Typ == TYP.CITACDOUBLE)
                    {
                        citacprep.DigitZakladni = Constants.DigitJednotek[((CITACDATA)param).TypJednotky] / Constants.DigitJednotek[citacprep.TypJednotky];
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        public static void VypoctiPrutokPrepZakladniDigit(PRUTOKPREPDATA prutok)
        {
            //Prepocita digit zakladni pri prepnuti jednotek
            if (prutok.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
            {
                // Either a PRUTOK or a PRUTOKPREP can serve as source; a null source leaves
                // DigitZakladni as it is.
                OBJEKTCISLODATA param = prutok.AdresaDatPrutoku_CitacePrep.TypCisloObjekt;
                if (param?.Typ == TYP.PRUTOK)
                {
                    prutok.DigitZakladni = (float)(Constants.DigitJednotek[((PRUTOKDATA)param).TypJednotky] / Constants.DigitJednotek[prutok.TypJednotky]);
                }
                if (param?.Typ == TYP.PRUTOKPREP)
                {
                    prutok.DigitZakladni = (float)(Constants.DigitJednotek[((PRUTOKPREPDATA)param).TypJednotky] / Constants.DigitJednotek[prutok.TypJednotky]);
                }
                // This runs only with UmiUpravyUS_JednoTlacitko set, so the flow branch of
                // VypoctiCitacDigit sets Digit to 1.
                VypoctiCitacDigit(prutok);
            }
        }

        //-----------------------------------------------------------------------------
        public static void VypoctiPrutokZakladniZobrazovaciDigit(VELICINADATA velicina)
        {
            //Prepocita digit zakladni pri prepnuti jednotek
            if (velicina.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
            {
                // A PRUTOK takes DigitZakladni from each sibling CITACDOUBLE on the same Vstup,
                // and DigitZobrazeni becomes the counter-to-flow unit factor ratio; with several
                // matches, the last one wins.
                if (velicina.Typ == TYP.PRUTOK)
                {
                    PRUTOKDATA prutok = (PRUTOKDATA)velicina;
                    foreach (CITACDATA citac in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.CITACDOUBLE) ))
                    {

                        if (velicina.Vstup == citac.Vstup)
                        {
                            prutok.DigitZakladni = (float)citac.DigitZakladni;
                            prutok.DigitZobrazeni = (float)(Constants.DigitJednotek[citac.TypJednotky] / Constants.DigitJednotek[prutok.TypJednotky]);
                            VypoctiCitacDigit(prutok);
                        }
                    }
                }
                // The reverse direction updates every sibling PRUTOK on the counter's Vstup and
                // passes each one to PrepisDoOdvozeneVeliciny before Digit is recomputed.
                if (velicina.Typ == TYP.CITACDOUBLE)
                {
                    CITACDATA citac = (CITACDATA)velicina;
                    foreach (PRUTOKDATA prutok in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.PRUTOK)))
                    {

                        if (velicina.Vstup == prutok.Vstup)
                        {
                            prutok.DigitZakladni = (float)citac.DigitZakladni;
                            prutok.DigitZobrazeni = (float)(Constants.DigitJednotek[citac.TypJednotky] / Constants.DigitJednotek[prutok.TypJednotky]);
                            prutok.OwnerTreeStructure.PrepisDoOdvozeneVeliciny(prutok, true);
                            VypoctiCitacDigit(prutok);
                        }
                    }
                }
            }
        }

        //-----------------------------------------------------------------------------
        public static bool PorovnejPole(Byte[] pole1, int ofset1, Byte[] pole2, int ofset2, int pocet)
        {
            // Compares pocet bytes starting at each offset; a zero or negative pocet returns true,
            // and the first mismatch returns false.
            for (int i = 0; i < pocet; i++)
            {
                if (pole1[i + ofset1] != pole2[i + ofset2]) return false;
            }
            return true;
        }
        #endregion

        #region [UnitsMeasures]
        //-----------------------------------------------------------------------------
        internal static bool measUnitUnit(Enums.UNIT from, Enums.UNIT to, ref float cislo)
        {
            // Returns true with cislo unchanged when either unit has empty text from
            // ResourceString.GetJednotky; false means the conversion was applied.
            if (ResourceString.GetJednotky(from).Length == 0 || ResourceString.GetJednotky(to).Length == 0)
            {
                return true;
            }

            // Removes the source offset, rescales by the ratio of unit factors, then adds the
            // target offset; with offsets 0 and factors 1 to 1000, 2.5 becomes 2500.
            cislo = (float)((cislo - Constants.OffsetJednotek[from]) * Constants.DigitJednotek[to] / Constants.DigitJednotek[from] + Constants.OffsetJednotek[to]);
            return false;
        }

        //-----------------------------------------------------------------------------
        internal static float measUnitUnit(Enums.UNIT from, Enums.UNIT to, float cislo)
        {
            // Same conversion as the ref overload, but an empty unit text just returns the input
            // unchanged.
            if (ResourceString.GetJednotky(from).Length == 0 || ResourceString.GetJednotky(to).Length == 0)
            {
                return cislo;
            }

            cislo = (float)((cislo - Constants.OffsetJednotek[from]) * Constants.DigitJednotek[to] / Constants.DigitJednotek[from] + Constants.OffsetJednotek[to]);
            return cislo;
        }
        #endregion

        #region [OwnerFunctions]
        //-----------------------------------------------------------------------------
        public static float KorekceProRelativniTlak(object pSystemData, object pAnalogData)
        {
            //davam jako parametyr, aby se mohla pouzit i funkce z tcpcomunication
            //protoze predstavuji 0 kalibraci, ktera se pouziva pouze pro relativni tlak a maxi-teploty se ukladaji jako absolutni - proto je nutne provest korekci
            float fVyska = 0;
            // When Attrib.Systemy is false, the defaults of 100 and height 0 apply, so a relative
            // input is then corrected by exactly 100.
            float fPrepocetiBarometrickyTlak = 100f;

            // Both arguments are cast, so passing objects of other types throws
            // InvalidCastException.
            if (((SYSTEMDATA)pSystemData).Attrib.Systemy)
            {
                fVyska = ((SYSTEMDATA)pSystemData).Vyska;
                fPrepocetiBarometrickyTlak = ((SYSTEMDATA)pSystemData).BarometrickyTlak;
            }

            // Absolute pressure inputs get 0; otherwise the result drops by 0.0125 per unit of
            // Vyska, e.g. BarometrickyTlak 101.3 and Vyska 800 give 91.3.
            if (((ANALOGDATA)pAnalogData).Bit_TlakABS) return 0;
            return fPrepocetiBarometrickyTlak - 0.0125f * fVyska;
        }

        //-----------------------------------------------------------------------------
        public static byte[] GetAnsiStringFromUnicode(String text)
        { //castecne prevzata ze starych metod z CComunication
            // One output byte per UTF-16 char of text, so the array length equals text.Length.
            byte[] ByteText = new byte[text.Length];
            String sByte;

            // The culture is cloned only to read its ANSI code page for the fallback below.
            System.Globalization.CultureInfo Cul = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentUICulture.Clone();
            for (int i = 0; i < text.Length; i++)
            {
                sByte = text.Substring(i, 1);
                // Code pages from Constants.PrevodJazykaPristrojeNaKodovouStranku are tried in
                // order, and the first one that encodes and decodes the char back to itself
                // supplies its first byte.
                foreach (Int32 kodovastrankaprevod in Constants.PrevodJazykaPristrojeNaKodovouStranku)
                {
                    if (Encoding.GetEncoding(kodovastrankaprevod).GetString(Encoding.GetEncoding(kodovastrankaprevod).GetBytes(sByte)) == sByte)
                    {
                        ByteText[i] = Encoding.GetEncoding(kodovastrankaprevod).GetBytes(sByte)[0];
                        break;
                    }
                }
                // A zero byte means no listed code page round-tripped the char, so the first byte
                // from the current UI culture's ANSI code page is used instead.
                if (ByteText[i] == 0)
                {
                    ByteText[i] = Encoding.GetEncoding(Cul.TextInfo.ANSICodePage).GetBytes(sByte)[0];
                }
            }
            return ByteText;
        }

        //-----------------------------------------------------------------------------
        public static bool ExistujeParovyPrutokKorCitacPrutok(VELICINADATA velicina)
        {
            // Returns false without a parent, because the sibling lookup goes through
            // Parent.OwnerTreeNodeStructure.
            if (velicina?.Parent == null)
            {
                return false;
            }

            // For a PRUTOK: true when a sibling CITAC or CITACDOUBLE shares its Vstup and some
            // PRUTOKKOR in the owning tree structure has this flow as its
            // AdresaDatPrutoku_CitacePrep target.
            if (velicina.Typ == TYP.PRUTOK)
            {
                foreach (CITACDATA numeric in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.CITAC || t.Typ == TYP.CITACDOUBLE)))
                {
                    if (numeric.Vstup == velicina.Vstup)
                    {
                        foreach (PRUTOKPREPDATA pPrutokKor in velicina.OwnerTreeStructure.ListOfAll(t => (t.Typ == TYP.PRUTOKKOR)))
                        {
                            if (pPrutokKor.AdresaDatPrutoku_CitacePrep.TypCisloObjekt == velicina)
                            {
                                return true;
                            }
                        }
                    }

                }
            }
            // For a counter the search goes the other way: a sibling PRUTOK on the same Vstup must
            // be the target of some PRUTOKKOR.
            if (velicina.Typ == TYP.CITAC || velicina.Typ == TYP.CITACDOUBLE)
            {
                foreach (PRUTOKDATA prutok in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.PRUTOK)))
                {
                    if (prutok.Vstup == velicina.Vstup)
                    {
                        foreach (PRUTOKPREPDATA pPrutokKor in velicina.OwnerTreeStructure.ListOfAll(t => (t.Typ == TYP.PRUTOKKOR)))
                        {
                            if (pPrutokKor.AdresaDatPrutoku_CitacePrep.TypCisloObjekt == prutok)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;


        }

        //-----------------------------------------------------------------------------
        public static bool ExistujeParovyCitacKorCitacPrutok(VELICINADATA velicina, bool PrepsatParoveParametry = false)
        {
            if (velicina?.Parent == null)
            {
                return false;
            }

            // Same pairing as above, but the linking object is a CITACKOR whose parent is VYPOCTY,
            // ENCODER_NAMUR3, EXT1, EXT2 or TMR and whose AdresaDatCitace points at the counter.
            if (velicina.Typ == TYP.PRUTOK)
            {
                foreach (CITACDATA numeric in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.CITAC || t.Typ == TYP.CITACDOUBLE)))
                {
                    if (numeric.Vstup == velicina.Vstup)
                    {
                        foreach (CITACKORDATA pCitacKor in velicina.OwnerTreeStructure.ListOfAll(t => (t.Typ == TYP.CITACKOR)))
                        {
                            if ((pCitacKor.Parent.Typ == TYP.VYPOCTY || pCitacKor.Parent.Typ == TYP.ENCODER_NAMUR3 || pCitacKor.Parent.Typ == TYP.EXT1 || pCitacKor.Parent.Typ == TYP.EXT2 || pCitacKor.Parent.Typ == TYP.TMR) && pCitacKor.AdresaDatCitace.TypCisloObjekt == numeric)
                            {
                                // With PrepsatParoveParametry, the flow takes the counter's VF
                                // bit, direction bit and encoder type. The digit factors are
                                // copied only without UmiUpravyUS_JednoTlacitko, and Digit becomes
                                // the reciprocal of their product, e.g. 10 and 0.01 give 10.
                                if (PrepsatParoveParametry)
                                {
                                    ((PRUTOKDATA)velicina).Bit_VFVstup = numeric.Bit_VFVstup;
                                    ((PRUTOKDATA)velicina).Bit_SmerWiegand = numeric.Bit_SmerWiegand;
                                    ((PRUTOKDATA)velicina).TypEncoderu = numeric.TypEncoderu;
                                    if (!velicina.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
                                    { //pri upravach US nekopiruji
                                        ((PRUTOKDATA)velicina).DigitZakladni = (float)numeric.DigitZakladni;
                                        ((PRUTOKDATA)velicina).DigitZobrazeni = (float)numeric.DigitZobrazeni;
                                        ((PRUTOKDATA)velicina).Digit = 1f / (((PRUTOKDATA)velicina).DigitZakladni * ((PRUTOKDATA)velicina).DigitZobrazeni);
                                    }
                                }
                                // Returns on the first match, so at most one flow is updated per
                                // call.
                                return true;
                            }
                        }
                    }

                }
            }

            // For a counter, the copy target is the sibling PRUTOK on the same Vstup, filled from
            // the counter's fields.
            if ((velicina.Typ == TYP.CITAC) || velicina.Typ == TYP.CITACDOUBLE)
            {
                foreach (PRUTOKDATA prutok in velicina.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.PRUTOK)))
                {
                    if (prutok.Vstup == velicina.Vstup)
                    {
                        foreach (CITACKORDATA pCitacKor in velicina.OwnerTreeStructure.ListOfAll(t => (t.Typ == TYP.CITACKOR)))
                        {
                            if ((pCitacKor.Parent.Typ == TYP.VYPOCTY || pCitacKor.Parent.Typ == TYP.ENCODER_NAMUR3 || pCitacKor.Parent.Typ == TYP.EXT1 || pCitacKor.Parent.Typ == TYP.EXT2 || pCitacKor.Parent.Typ == TYP.TMR) && pCitacKor.AdresaDatCitace.TypCisloObjekt == velicina)
                            {
                                if (PrepsatParoveParametry)
                                {
                                    prutok.Bit_VFVstup = velicina.Bit_VFVstup;
                                    prutok.Bit_SmerWiegand = velicina.Bit_SmerWiegand;
                                    prutok.TypEncoderu = ((CITACDATA)velicina).TypEncoderu;
                                    if (!velicina.OwnerTreeStructure.ConstParam.UmiUpravyUS_JednoTlacitko)
                                    { //pri upravach US nekopiruji
                                        prutok.DigitZakladni = (float)((CITACDATA)velicina).DigitZakladni;
                                        prutok.DigitZobrazeni = (float)((CITACDATA)velicina).DigitZobrazeni;
                                        prutok.Digit = 1f / (prutok.DigitZakladni * prutok.DigitZobrazeni);
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        //-----------------------------------------------------------------------------
        public static bool ExistujeParovyCitacSmerReverzniPrutok(PRUTOKDATA prutok)
        {
            if (prutok?.Parent == null)
            {
                return false;
            }

            // Each sibling CITAC or CITACDOUBLE is tested against the input-offset rule of the
            // parent hardware type, and any match returns true; the table above shows that only a
            // non-VF counter with the direction bit qualifies.
            foreach (CITACDATA numeric in prutok.Parent.OwnerTreeNodeStructure.ListOfAll(t => (t.Typ == TYP.CITAC || t.Typ == TYP.CITACDOUBLE)))
            {
                //loopcitac  kontrola   kontrola    kontrola
                //vstup      vstup      odecitano   se smerem?
                //0          0          false       false       NE
                //0          0          false       true        ANO
                //0          0          true        false       NE
                //0          0          true        true        NE
                switch (prutok.Parent.Typ)
                {
                    // HWNANOELCOR3 pairs flow input 2 with counter input 0, and HWMELCOR3 pairs
                    // input 3 with 0.
                    case TYP.HWNANOELCOR3:
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup == 2 && numeric.Vstup == (prutok.Vstup - 2) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        break;
                    case TYP.HWMELCOR3:
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup == 3 && numeric.Vstup == (prutok.Vstup - 3) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        break;
                    // EXT1 and EXT2 pair flow input 1 with counter 0, and flow inputs 5 to 7 with
                    // counters 2 to 4.
                    case TYP.EXT1:
                    case TYP.EXT2:
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup == 1 && numeric.Vstup == (prutok.Vstup - 1) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup >= 5 && prutok.Vstup <= 7 && numeric.Vstup == (prutok.Vstup - 3) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        break;
                    case TYP.HWLITEELCOR3:
                        // HWLITEELCOR3 uses flow input 1 when UmiUltraLite is true and input 3
                        // otherwise, both paired with counter 0.
                        if (prutok.OwnerTreeStructure?.ConstParam?.UmiUltraLite == true) {
                            if (prutok.Typ == TYP.PRUTOK && prutok.Vstup == 1 && numeric.Vstup == (prutok.Vstup - 1) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        } else {
                            if (prutok.Typ == TYP.PRUTOK && prutok.Vstup == 3 && numeric.Vstup == (prutok.Vstup - 3) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        }
                        break;
                    case TYP.TMR:
                        // TMR pairs any odd flow input with the even input just below, e.g. 3 with
                        // 2, and unlike the other cases does not require the counter's VF bit to
                        // be clear.
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup % 2 == 1 && numeric.Vstup == (prutok.Vstup - 1) && numeric.Bit_SmerWiegand) return true;
                        break;
                    default:
                        // Other parents use the same odd-to-even rule as TMR, but require a non-VF
                        // counter with the direction bit set.
                        if (prutok.Typ == TYP.PRUTOK && prutok.Vstup % 2 == 1 && numeric.Vstup == (prutok.Vstup - 1) && !numeric.Bit_VFVstup && numeric.Bit_SmerWiegand) return true;
                        break;
                }
            }
            return false;
        }

        //-----------------------------------------------------------------------------
        public static bool ExistujeParovyCitacSmerPrutok(VELICINADATA velicina2, bool PrepsatParoveParametry = false)
        {
            if (velicina2?.Parent == null)
            {
                return false;
            }

            // Searches all VELICINADATA under OwnerTreeNodeStructure.Parent, a different scope
            // from the other pairing checks, and pairs a flow with a counter in either direction
            // on equal Vstup, without checking the parent type.
            foreach (VELICINADATA velicina in velicina2.OwnerTreeNodeStructure.Parent.ListOfAll(t => (t is VELICINADATA)))
            {
                if ((velicina2.Typ == TYP.PRUTOK) && (velicina.Typ == TYP.CITAC || velicina.Typ == TYP.CITACDOUBLE) && velicina.Vstup == velicina2.Vstup)
                {
                    // Copying always goes from the counter to the flow, whichever of the two was
                    // passed in.
                    if (PrepsatParoveParametry)
                    {
                        ((PRUTOKDATA)velicina2).Bit_VFVstup = ((CITACDATA)velicina).Bit_VFVstup;
                        ((PRUTOKDATA)velicina2).Bit_SmerWiegand = ((CITACDATA)velicina).Bit_SmerWiegand;
                        ((PRUTOKDATA)velicina2).TypEncoderu = ((CITACDATA)velicina).TypEncoderu;
                    }
                    // The first pair found ends the search, whether or not anything was copied.
                    return true;
                }
                if ((velicina2.Typ == TYP.CITAC || velicina2.Typ == TYP.CITACDOUBLE) && (velicina.Typ == TYP.PRUTOK) && velicina.Vstup == velicina2.Vstup)
                {
                    if (PrepsatParoveParametry)
                    {
                        ((PRUTOKDATA)velicina).Bit_VFVstup = ((CITACDATA)velicina2).Bit_VFVstup;
                        ((PRUTOKDATA)velicina).Bit_SmerWiegand = ((CITACDATA)velicina2).Bit_SmerWiegand;
                        ((PRUTOKDATA)velicina).TypEncoderu = ((CITACDATA)velicina2).TypEncoderu;
                    }
                    return true;
                }
            }

            return false;
        }
        #endregion

    }
}
