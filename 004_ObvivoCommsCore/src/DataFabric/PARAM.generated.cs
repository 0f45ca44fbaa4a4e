/*
 * Copies the fields Digit, DigitZakladni, DigitZobrazeni, Jednotky, Desetiny, Pretoceni, Offset
 * and TypJednotky from one quantity to the quantities linked to it. It uses the link table
 * Constants.PoleVazebVelicin and the quantities returned by ListOfVeliciny. A link is found by
 * reading a quantity's address entry named in a link row and comparing that entry's Typ and Cislo
 * with another quantity. The single method PrepisDoOdvozeneVeliciny follows these links
 * recursively: push mode writes into each dependent and then repeats from that dependent, while
 * pull mode first fills mainVelicina from its source and then switches to push mode. Two global
 * flags, ConstParam.UmiUpravyUS_JednoTlacitko and SystemData.Umi_ELCOR3, decide whether a value is
 * copied, computed by a Vypocti helper, or forced to a constant. All changes are made in place on
 * the shared quantity objects.
 */
using System;
using System.Linq;

namespace Obvivo.Comms.Core.DataFabric{
    public partial class PARAM
    {
        public partial class TreeStructure
        {
            /// <summary>
            /// Two modes. With PouzeZmenaParametru true, the settings of mainVelicina are pushed
            /// into every quantity whose source address points at it, and then
            /// recursively into their dependents. With false, mainVelicina first pulls its settings
            /// from the quantity its own source address names, and then pushes them down. If
            /// no such source is found, its own fields fall back to neutral values.
            /// </summary>
            public void PrepisDoOdvozeneVeliciny(OBJEKTDATA mainVelicina, Boolean PouzeZmenaParametru)
            {
                // A null quantity ends the call, and with it any branch of the recursion, without
                // changing anything.
                if (mainVelicina == null) return;

                // True selects push mode, where mainVelicina is the source and its dependents are
                // written. False selects pull mode, where mainVelicina is written from its own
                // source before anything is pushed on.
                if (PouzeZmenaParametru)
                {
                    // Only the source types listed below push anything. Any other type falls out
                    // of the switch untouched, so a recursive call on such a dependent ends the
                    // chain there.
                    switch (mainVelicina.Typ)
                    {
                        case Enums.TYP.CITAC:
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.PRUTOK:
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.KOEFPREP:
                        case Enums.TYP.ANALOG:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.KOMPRES:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.ANALOGVYSTUP:
                        case Enums.TYP.CITACDOUBLE:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.ANALOGINT:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                        case Enums.TYP.PRUTOKKOR:
                        case Enums.TYP.XML:
                        case Enums.TYP.OPCDATA:
                            {
                                // The digits of a CITAC or CITACDOUBLE source are recomputed on
                                // the source itself before the loop, so every dependent copies the
                                // values as they stand after that computation rather than stale
                                // ones.
                                if (Enums.In(mainVelicina.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE))
                                    VypoctiCitacDigit(mainVelicina);

                                // Row 0 of the link table is never scanned. Each further row takes
                                // part only when its first address element allows mainVelicina's
                                // type. Every quantity is then checked against that row, so the
                                // work grows as rows times quantities.
                                for (Int32 prvekvazby = 1; prvekvazby < Constants.PoleVazebVelicin.Length; prvekvazby++)
                                {
                                    if (Enums.In(mainVelicina.Typ, Constants.PoleVazebVelicin[prvekvazby].PrvekAdresyDat[0].PovoleneTypy))
                                    {
                                        // foreach casts each element to OBJEKTCISLODATA, so every
                                        // item ListOfVeliciny yields must be of that type or an
                                        // InvalidCastException is thrown.
                                        foreach (OBJEKTCISLODATA zavislavelicina in ListOfVeliciny())
                                        {
                                            // Picks the first address entry of the candidate
                                            // dependent whose Meno equals the AdresaDat named by
                                            // this row. This is where the candidate says which
                                            // quantity it is derived from.
                                            var adresazavislevelicinyfirst =
                                                zavislavelicina.AdresaDatList().Where(xxx => xxx.Meno == Constants.PoleVazebVelicin[prvekvazby].PrvekAdresyDat[0].AdresaDat).FirstOrDefault();
                                            // A quantity counts as dependent only if three things
                                            // hold: its own link row is this row, its source
                                            // address has mainVelicina's type, and that address
                                            // has mainVelicina's Cislo. Matching on type alone
                                            // would tie it to every quantity of that type.
                                            var OK1 =
                                            TypNaPrvekMaticeVazbyVelicin(zavislavelicina, Enums.TYP.ZADNY) == prvekvazby &&
                                            adresazavislevelicinyfirst.Typ == mainVelicina.Typ &&
                                            adresazavislevelicinyfirst.Cislo == ((OBJEKTCISLODATA)mainVelicina).Cislo;

                                            // Example: if mainVelicina is a CITAC with Cislo 3, a
                                            // CITACNAHR whose row is prvekvazby and whose source
                                            // entry has Typ CITAC and Cislo 3 passes, while one
                                            // pointing at Cislo 4 does not.
                                            if (OK1)
                                            {
                                                // Chooses by the dependent's type which fields it
                                                // takes from mainVelicina. The casts on mainVelicina
                                                // assume its runtime type derives from the class
                                                // named in each case.
                                                switch (zavislavelicina.Typ)
                                                {
                                                    case Enums.TYP.CITACPREP:
                                                        // With the flag set, the dependent's base digit is
                                                        // computed by the helper from the dependent itself.
                                                        // Otherwise only Jednotky is copied from the source
                                                        // and the digits stay as they were.
                                                        if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                            VypoctiCitacPrepZakladniDigit((CITACPREPDATA)zavislavelicina);
                                                        else
                                                            ((CITACPREPDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                        break;
                                                    // The three digit fields are copied from the source
                                                    // only when the flag is off; with the flag on they
                                                    // are forced to 1.0. Jednotky and Desetiny are
                                                    // copied in both cases.
                                                    case Enums.TYP.CITACPREPNAHR:
                                                        if (!ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        {
                                                            ((CITACPREPNAHRDATA)zavislavelicina).DigitZakladni = ((CITACPREPDATA)mainVelicina).DigitZakladni;
                                                            ((CITACPREPNAHRDATA)zavislavelicina).DigitZobrazeni = ((CITACPREPDATA)mainVelicina).DigitZobrazeni;
                                                            ((CITACPREPNAHRDATA)zavislavelicina).Digit = ((CITACPREPDATA)mainVelicina).Digit;
                                                        }
                                                        else
                                                        {
                                                            ((CITACPREPNAHRDATA)zavislavelicina).DigitZakladni = 1.0;
                                                            ((CITACPREPNAHRDATA)zavislavelicina).DigitZobrazeni = 1.0;
                                                            ((CITACPREPNAHRDATA)zavislavelicina).Digit = 1.0;
                                                        }
                                                        ((CITACPREPNAHRDATA)zavislavelicina).Jednotky = ((CITACPREPDATA)mainVelicina).Jednotky;
                                                        ((CITACPREPNAHRDATA)zavislavelicina).Desetiny = ((CITACPREPDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // Pretoceni is copied only when Umi_ELCOR3 is set;
                                                    // Jednotky is copied always. No digit fields are
                                                    // touched here.
                                                    case Enums.TYP.CITACKOR:
                                                        if (SystemData.Umi_ELCOR3)
                                                            ((CITACKORDATA)zavislavelicina).Pretoceni = ((CITACDATA)mainVelicina).Pretoceni;
                                                        ((CITACKORDATA)zavislavelicina).Jednotky = ((CITACDATA)mainVelicina).Jednotky;
                                                        break;
                                                    // Both counter kinds take digits, Pretoceni,
                                                    // Jednotky and Desetiny from the source. The one
                                                    // exception is DigitZakladni, which becomes 1.0
                                                    // instead whenever Umi_ELCOR3 is set.
                                                    case Enums.TYP.CITACNAHR:
                                                    case Enums.TYP.CITACNAHRDOUBLE:
                                                        if (!SystemData.Umi_ELCOR3)
                                                            ((CITACNAHRDATA)zavislavelicina).DigitZakladni = ((CITACPRETOCENIDATA)mainVelicina).DigitZakladni;
                                                        else
                                                            ((CITACNAHRDATA)zavislavelicina).DigitZakladni = 1.0;
                                                        ((CITACNAHRDATA)zavislavelicina).DigitZobrazeni = ((CITACPRETOCENIDATA)mainVelicina).DigitZobrazeni;
                                                        ((CITACNAHRDATA)zavislavelicina).Digit = ((CITACPRETOCENIDATA)mainVelicina).Digit;
                                                        ((CITACNAHRDATA)zavislavelicina).Pretoceni = ((CITACPRETOCENIDATA)mainVelicina).Pretoceni;
                                                        ((CITACNAHRDATA)zavislavelicina).Jednotky = ((CITACPRETOCENIDATA)mainVelicina).Jednotky;
                                                        ((CITACNAHRDATA)zavislavelicina).Desetiny = ((CITACPRETOCENIDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // Copies the same three fields as CITACROZDIL below:
                                                    // Digit, Jednotky and Desetiny.
                                                    case Enums.TYP.CITACPREPROZDIL:
                                                        ((CITACROZDILDATA)zavislavelicina).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                                        ((CITACROZDILDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                        ((CITACROZDILDATA)zavislavelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // Takes Digit, Jednotky and Desetiny from a
                                                    // CITACPREPDATA source. Pretoceni is left alone
                                                    // here, unlike the two tariff types below.
                                                    case Enums.TYP.CITACPREPTARIF:
                                                        ((CITACTARIFDATA)zavislavelicina).Digit = ((CITACPREPDATA)mainVelicina).Digit;
                                                        ((CITACTARIFDATA)zavislavelicina).Jednotky = ((CITACPREPDATA)mainVelicina).Jednotky;
                                                        ((CITACTARIFDATA)zavislavelicina).Desetiny = ((CITACPREPDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // These tariff counters also take Pretoceni, in
                                                    // addition to Digit, Jednotky and Desetiny.
                                                    case Enums.TYP.CITACTARIF:
                                                    case Enums.TYP.CITACTARIFDOUBLE:
                                                        ((CITACTARIFDATA)zavislavelicina).Pretoceni = ((CITACPRETOCENIDATA)mainVelicina).Pretoceni;
                                                        ((CITACTARIFDATA)zavislavelicina).Digit = ((CITACPRETOCENIDATA)mainVelicina).Digit;
                                                        ((CITACTARIFDATA)zavislavelicina).Jednotky = ((CITACPRETOCENIDATA)mainVelicina).Jednotky;
                                                        ((CITACTARIFDATA)zavislavelicina).Desetiny = ((CITACPRETOCENIDATA)mainVelicina).Desetiny;
                                                        break;
                                                    case Enums.TYP.CITACROZDIL:
                                                        ((CITACROZDILDATA)zavislavelicina).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                                        ((CITACROZDILDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                        ((CITACROZDILDATA)zavislavelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // Digit is always 1 and Jednotky always comes from
                                                    // the source. The flag then works the opposite way
                                                    // to most cases: off forces both digits to 1, while
                                                    // on copies both digits and TypJednotky from the
                                                    // source.
                                                    case Enums.TYP.PRUTOKKOR:
                                                        ((PRUTOKPREPDATA)zavislavelicina).Digit = 1;
                                                        ((PRUTOKPREPDATA)zavislavelicina).Jednotky = ((PRUTOKDATA)mainVelicina).Jednotky;
                                                        if (!ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        {
                                                            ((PRUTOKPREPDATA)zavislavelicina).DigitZakladni = 1;
                                                            ((PRUTOKPREPDATA)zavislavelicina).DigitZobrazeni = 1;
                                                        }
                                                        else
                                                        {
                                                            ((PRUTOKPREPDATA)zavislavelicina).DigitZakladni = ((PRUTOKDATA)mainVelicina).DigitZakladni;
                                                            ((PRUTOKPREPDATA)zavislavelicina).DigitZobrazeni = ((PRUTOKDATA)mainVelicina).DigitZobrazeni;
                                                            ((PRUTOKPREPDATA)zavislavelicina).TypJednotky = ((PRUTOKDATA)mainVelicina).TypJednotky;
                                                        }
                                                        break;
                                                    // Nothing is copied from the source here. With the
                                                    // flag on, the dependent's own digits are recomputed
                                                    // by the helper; with it off, the dependent keeps
                                                    // its values.
                                                    case Enums.TYP.PRUTOK:
                                                        if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                            VypoctiPrutokZakladniZobrazovaciDigit((PRUTOKDATA)zavislavelicina);
                                                        break;
                                                    // Digit and DigitZobrazeni are forced to 1 first.
                                                    // The flag then decides whether DigitZakladni is 1
                                                    // with Jednotky copied from the source, or whether
                                                    // DigitZakladni is computed by the helper.
                                                    case Enums.TYP.PRUTOKPREP:
                                                        ((PRUTOKPREPDATA)zavislavelicina).Digit = 1;
                                                        ((PRUTOKPREPDATA)zavislavelicina).DigitZobrazeni = 1;
                                                        if (!ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        {
                                                            ((PRUTOKPREPDATA)zavislavelicina).DigitZakladni = 1;
                                                            ((PRUTOKPREPDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                        }
                                                        else
                                                            VypoctiPrutokPrepZakladniDigit((PRUTOKPREPDATA)zavislavelicina);
                                                        break;
                                                    // All three statistic counter types copy Digit,
                                                    // Jednotky and Desetiny straight from the source.
                                                    case Enums.TYP.CITACSTAT:
                                                    case Enums.TYP.CITACPREPSTAT:
                                                    case Enums.TYP.CITACSTATDOUBLE:
                                                        ((CITACSTATDATA)zavislavelicina).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                                        ((CITACSTATDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                        ((CITACSTATDATA)zavislavelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                                        break;
                                                    case Enums.TYP.PRUTOKSTAT:
                                                    case Enums.TYP.PRUTOKTIMESTAT:
                                                        // A KOEFPREP, KOMPRES, KOMPRES_Z or KOMPRES_ZB
                                                        // source gives a neutral Digit of 1, an Offset of 0
                                                        // and empty Jednotky, keeping only its Desetiny. Any
                                                        // other source also has its Digit and Jednotky
                                                        // copied. Offset is 0 in both branches.
                                                        if (Enums.In(mainVelicina.Typ, Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB))
                                                        {
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Digit = 1;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Offset = 0;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Jednotky = String.Empty;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Desetiny = ((VELICINADESETINYDATA)mainVelicina).Desetiny;
                                                        }
                                                        else
                                                        {
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Digit = ((VELICINADIGITFLOATDATA)mainVelicina).Digit;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Offset = 0;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                            ((ANALOGTIMESTATDATA)zavislavelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                                        }
                                                        break;
                                                    // Analog statistics take all four fields from an
                                                    // ANALOGDATA source, Offset included, so both
                                                    // readings scale the same way.
                                                    case Enums.TYP.ANALOGSTAT:
                                                    case Enums.TYP.ANALOGTIMESTAT:
                                                        ((ANALOGTIMESTATDATA)zavislavelicina).Digit = ((ANALOGDATA)mainVelicina).Digit;
                                                        ((ANALOGTIMESTATDATA)zavislavelicina).Offset = ((ANALOGDATA)mainVelicina).Offset;
                                                        ((ANALOGTIMESTATDATA)zavislavelicina).Jednotky = ((ANALOGDATA)mainVelicina).Jednotky;
                                                        ((ANALOGTIMESTATDATA)zavislavelicina).Desetiny = ((ANALOGDATA)mainVelicina).Desetiny;
                                                        break;
                                                    // No field comes from the source. The energy digit
                                                    // is either computed by the helper from the
                                                    // dependent itself or set to 1.
                                                    case Enums.TYP.ENERGIE:
                                                    case Enums.TYP.ENERGIENAHR:
                                                        if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                            VypoctiEnergieDigit((ENERGIEDATA)zavislavelicina);
                                                        else
                                                            ((ENERGIEDATA)zavislavelicina).Digit = 1;
                                                        break;

                                                    // These dependent types need no copied fields, but
                                                    // they are still listed so that the default message
                                                    // is not raised. The recursion after the switch
                                                    // still runs for them.
                                                    case Enums.TYP.CITAC:
                                                    case Enums.TYP.KOEFPREP:
                                                    case Enums.TYP.KOMPRES:
                                                    case Enums.TYP.CITACDOUBLE:
                                                    case Enums.TYP.ROVNICE:
                                                    case Enums.TYP.SETPOINT:
                                                    case Enums.TYP.RYCHLYARCHIV:
                                                    case Enums.TYP.KOMPRES_Z:
                                                    case Enums.TYP.KOMPRES_ZB:
                                                        break;
                                                    // A dependent type not listed here gets no fields.
                                                    // An information message naming both types and the
                                                    // row index is raised through CallOnUserRequest, and
                                                    // the recursion below still runs.
                                                    default:
                                                        CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
                                                                                                        String.Format("PrepisDoOdvozeneVeliciny - nezname spojeni typu {0}, {1} a {2}",
                                                                                                        zavislavelicina.Typ, mainVelicina.Typ, prvekvazby
                                                                                                        )));
                                                        break;
                                                }

                                                // The dependent, now updated, becomes the source for
                                                // its own dependents, so a change flows down the
                                                // whole chain. Each level repeats the full row and
                                                // quantity scan.
                                                PrepisDoOdvozeneVeliciny(zavislavelicina, PouzeZmenaParametru);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Read only by the fallback block below, where true keeps Pretoceni unchanged.
                    Boolean ePouzeNahrada = false;
                    // Only these derived types look for a source; for any other type the source
                    // search does nothing. The fallback switch further down covers just a subset
                    // of this list.
                    switch (mainVelicina.Typ)
                    {
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.PRUTOK:
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.CITACPREPROZDIL:
                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                        case Enums.TYP.CITACTARIFDOUBLE:
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                        case Enums.TYP.PRUTOKKOR:
                            {

                                // Tries every quantity as a possible source for mainVelicina,
                                // using the link row that TypNaPrvekMaticeVazbyVelicin gives for
                                // mainVelicina.
                                foreach (OBJEKTCISLODATA agregovavelicina in ListOfVeliciny())
                                {
                                    // Walks the types the row allows for its first address. A
                                    // quantity matches at the index i where the allowed type
                                    // equals its own type. Example: allowed {CITAC, CITACDOUBLE}
                                    // and a source entry naming CITAC 2 match the quantity CITAC 2
                                    // at i = 0.
                                    for (Int32 i = 0; i < Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].PovoleneTypy.Length; i++)
                                    {
                                        // mainVelicina's own source entry is looked up by the
                                        // row's AdresaDat name. It is the same for every pass of
                                        // both loops.
                                        var adresaagregaovaneVelicinyfirst =
                                                mainVelicina.AdresaDatList().Where(xxx => xxx.Meno == Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].AdresaDat).FirstOrDefault();

                                        // A quantity is the source only if its type is allowed for
                                        // the link row and both the type and the Cislo of
                                        // mainVelicina's source address equal its own.
                                        var OK1 = Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].PovoleneTypy[i] ==
                                            agregovavelicina.Typ &&
                                            adresaagregaovaneVelicinyfirst.Typ == agregovavelicina.Typ &&
                                            adresaagregaovaneVelicinyfirst.Cislo == agregovavelicina.Cislo;

                                        if (OK1)
                                        {
                                            // The source's digits are recomputed before anything
                                            // is read from it, whatever the source's type, so
                                            // mainVelicina takes current values.
                                            VypoctiCitacDigit(agregovavelicina);
                                            switch (mainVelicina.Typ)
                                            {
                                                // Apart from DigitZakladni, which is 1.0 when
                                                // Umi_ELCOR3 is set, all digits, Pretoceni, Jednotky
                                                // and Desetiny come from the source. For a parent of
                                                // type ENCODER_NAMUR or ENCODER_NAMUR3 the local
                                                // flag is also raised.
                                                case Enums.TYP.CITACNAHR:
                                                case Enums.TYP.CITACNAHRDOUBLE:
                                                    if (Enums.In(mainVelicina.Parent.Typ, Enums.TYP.ENCODER_NAMUR, Enums.TYP.ENCODER_NAMUR3)) ePouzeNahrada = true;  // specialita Namur a Enconu - nemaji na nahrade pretoceni ani digit, a musi na ni brat digit zakladni z agregace (ten je zpravidla ulozen v bine)
                                                    if (!SystemData.Umi_ELCOR3)
                                                        ((CITACNAHRDATA)mainVelicina).DigitZakladni = ((CITACDIGITYDATA)agregovavelicina).DigitZakladni;
                                                    else
                                                        ((CITACNAHRDATA)mainVelicina).DigitZakladni = 1.0;
                                                    ((CITACNAHRDATA)mainVelicina).DigitZobrazeni = ((CITACDIGITYDATA)agregovavelicina).DigitZobrazeni;
                                                    ((CITACNAHRDATA)mainVelicina).Digit = ((VELICINADIGITDOUBLEDATA)agregovavelicina).Digit;
                                                    ((CITACNAHRDATA)mainVelicina).Pretoceni = ((CITACPRETOCENIDATA)agregovavelicina).Pretoceni;
                                                    ((CITACNAHRDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    if (mainVelicina.Typ != Enums.TYP.CITACKOR)
                                                        ((CITACNAHRDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    break;
                                                // All three digits are forced to 1.0, and only
                                                // Desetiny and Jednotky come from the source.
                                                case Enums.TYP.CITACPREPNAHR:
                                                    ((CITACPREPNAHRDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    ((CITACPREPNAHRDATA)mainVelicina).DigitZakladni = 1.0;
                                                    ((CITACPREPNAHRDATA)mainVelicina).DigitZobrazeni = 1.0;
                                                    ((CITACPREPNAHRDATA)mainVelicina).Digit = 1.0;
                                                    ((CITACPREPNAHRDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    break;
                                                // The same parent check as for CITACNAHR sets the
                                                // local flag. The digits become 1.0, Pretoceni is
                                                // taken only when Umi_ELCOR3 is set, and Jednotky is
                                                // always taken from a CITACDATA source.
                                                case Enums.TYP.CITACKOR:
                                                    if ((mainVelicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR) ||
                                                        (mainVelicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR3)) ePouzeNahrada = true;  // specialita Namur a Enconu - nemaji na nahrade pretoceni ani digit, a musi na ni brat digit zakladni z agregace (ten je zpravidla ulozen v bine)
                                                    ((CITACKORDATA)mainVelicina).DigitZakladni = 1.0;
                                                    ((CITACKORDATA)mainVelicina).DigitZobrazeni = 1.0;
                                                    ((CITACKORDATA)mainVelicina).Digit = 1.0;
                                                    if (SystemData.Umi_ELCOR3)
                                                        ((CITACKORDATA)mainVelicina).Pretoceni = ((CITACDATA)agregovavelicina).Pretoceni;
                                                    ((CITACKORDATA)mainVelicina).Jednotky = ((CITACDATA)agregovavelicina).Jednotky;
                                                    break;
                                                // All digits are reset to 1.0 first. With the flag
                                                // on, the helper then computes DigitZakladni; with
                                                // it off, Jednotky is copied from the source
                                                // instead.
                                                case Enums.TYP.CITACPREP:
                                                    ((CITACPREPDATA)mainVelicina).DigitZakladni = 1.0;
                                                    ((CITACPREPDATA)mainVelicina).DigitZobrazeni = 1.0;
                                                    ((CITACPREPDATA)mainVelicina).Digit = 1.0;
                                                    if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        VypoctiCitacPrepZakladniDigit((CITACPREPDATA)mainVelicina);
                                                    else
                                                        ((CITACPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    break;
                                                // Mirrors the push-mode PRUTOKKOR case. Digit is 1
                                                // and Jednotky is copied; flag off forces the two
                                                // other digits to 1, while flag on copies them and
                                                // Jednotky from the source.
                                                case Enums.TYP.PRUTOKKOR:
                                                    ((PRUTOKPREPDATA)mainVelicina).Digit = 1;
                                                    ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    if (!ConstParam.UmiUpravyUS_JednoTlacitko)
                                                    {
                                                        ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = 1;
                                                        ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = 1;
                                                    }
                                                    else
                                                    {
                                                        ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = ((VELICINADIGITYFLOATDATA)agregovavelicina).DigitZakladni;
                                                        ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = ((VELICINADIGITYFLOATDATA)agregovavelicina).DigitZobrazeni;
                                                        ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    }
                                                    break;
                                                // Takes nothing from the source; with the flag on,
                                                // the flow's digits are only recomputed by the
                                                // helper.
                                                case Enums.TYP.PRUTOK:
                                                    if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        VypoctiPrutokZakladniZobrazovaciDigit((PRUTOKDATA)mainVelicina);
                                                    break;
                                                // DigitZobrazeni and Digit become 1. The flag then
                                                // chooses between a fixed DigitZakladni of 1 with
                                                // copied Jednotky, and a DigitZakladni computed by
                                                // the helper.
                                                case Enums.TYP.PRUTOKPREP:
                                                    ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = 1;
                                                    ((PRUTOKPREPDATA)mainVelicina).Digit = 1;
                                                    if (!ConstParam.UmiUpravyUS_JednoTlacitko)
                                                    {
                                                        ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = 1;
                                                        ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    } 
                                                    else
                                                        VypoctiPrutokPrepZakladniDigit((PRUTOKPREPDATA)mainVelicina);
                                                    break;
                                                // These types get a neutral Digit of 1 and inherit
                                                // only Jednotky and Desetiny.
                                                case Enums.TYP.CITACPREPTARIF:
                                                case Enums.TYP.CITACROZDIL:
                                                case Enums.TYP.CITACPREPROZDIL:
                                                    ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit = 1;
                                                    ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    break;
                                                // Tariff counters copy Digit, Pretoceni, Jednotky
                                                // and Desetiny from the source's CITACPRETOCENIDATA
                                                // fields.
                                                case Enums.TYP.CITACTARIF:
                                                case Enums.TYP.CITACTARIFDOUBLE:
                                                    ((CITACTARIFDATA)mainVelicina).Digit = ((CITACPRETOCENIDATA)agregovavelicina).Digit;
                                                    ((CITACTARIFDATA)mainVelicina).Pretoceni = ((CITACPRETOCENIDATA)agregovavelicina).Pretoceni;
                                                    ((CITACTARIFDATA)mainVelicina).Jednotky = ((CITACPRETOCENIDATA)agregovavelicina).Jednotky;
                                                    ((CITACTARIFDATA)mainVelicina).Desetiny = ((CITACPRETOCENIDATA)agregovavelicina).Desetiny;
                                                    break;
                                                // Analog statistics take Digit, Offset, Jednotky and
                                                // Desetiny from an ANALOGDATA source.
                                                case Enums.TYP.ANALOGSTAT:
                                                case Enums.TYP.ANALOGTIMESTAT:
                                                    ((ANALOGTIMESTATDATA)mainVelicina).Digit = ((ANALOGDATA)agregovavelicina).Digit;
                                                    ((ANALOGTIMESTATDATA)mainVelicina).Offset = ((ANALOGDATA)agregovavelicina).Offset;
                                                    ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = ((ANALOGDATA)agregovavelicina).Jednotky;
                                                    ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((ANALOGDATA)agregovavelicina).Desetiny;
                                                    break;
                                                // CITACSTAT and CITACSTATDOUBLE keep the source's
                                                // Digit, while CITACPREPSTAT in the next case is
                                                // given Digit 1 instead.
                                                case Enums.TYP.CITACSTAT:
                                                case Enums.TYP.CITACSTATDOUBLE:
                                                    ((CITACSTATDATA)mainVelicina).Digit = ((VELICINADIGITDOUBLEDATA)agregovavelicina).Digit;
                                                    ((CITACSTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    ((CITACSTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    break;
                                                case Enums.TYP.CITACPREPSTAT:
                                                    ((CITACSTATDATA)mainVelicina).Digit = 1;
                                                    ((CITACSTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                    ((CITACSTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    break;
                                                // Offset is always 0. The source type then decides
                                                // between a neutral Digit of 1 with empty Jednotky
                                                // and the source's own Digit and Jednotky; Desetiny
                                                // is copied either way.
                                                case Enums.TYP.PRUTOKSTAT:
                                                case Enums.TYP.PRUTOKTIMESTAT:
                                                    ((ANALOGTIMESTATDATA)mainVelicina).Offset = 0;
                                                    if (Enums.In(agregovavelicina.Typ, Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB))
                                                    {
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Digit = 1;
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = String.Empty;
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((VELICINADESETINYDATA)agregovavelicina).Desetiny;
                                                    }
                                                    else
                                                    {
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Digit = ((VELICINADIGITYFLOATDATA)agregovavelicina).Digit;
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Jednotky;
                                                        ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)agregovavelicina).Desetiny;
                                                    }
                                                    break;
                                                // Energy quantities take nothing from the source;
                                                // their Digit is computed by the helper or set to 1.
                                                case Enums.TYP.ENERGIE:
                                                case Enums.TYP.ENERGIENAHR:
                                                    if (ConstParam.UmiUpravyUS_JednoTlacitko)
                                                        VypoctiEnergieDigit((ENERGIEDATA)mainVelicina);
                                                    else
                                                        ((ENERGIEDATA)mainVelicina).Digit = 1;
                                                    break;
                                            }
                                            // Pushes the freshly pulled values on to
                                            // mainVelicina's own dependents, using the push branch
                                            // above.
                                            PrepisDoOdvozeneVeliciny(mainVelicina, true);
                                            // The first matching source ends the search. Later
                                            // quantities are never examined, and the fallback
                                            // below is skipped.
                                            return;
                                        }
                                    }
                                }
                            }
                            break;

                    }

                    // Reached when no quantity matched as a source. PRUTOK, ENERGIE, ENERGIENAHR
                    // and CITACROZDIL are not listed here and keep their values. Unlike the
                    // matched path, this block makes no call to push values on to dependents.
                    switch (mainVelicina.Typ)
                    {
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.PRUTOKKOR:
                            {
                                // For replacement and corrected counters, Pretoceni is set to
                                // 1000000000 unless Umi_ELCOR3 is set or the local flag is true.
                                if (Enums.In(mainVelicina.Typ, Enums.TYP.CITACNAHR, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACKOR))
                                {
                                    if (!SystemData.Umi_ELCOR3 && !ePouzeNahrada) ((CITACNAHRDATA)mainVelicina).Pretoceni = 1000000000;
                                }
                                // The runtime class decides which base type's three digit fields
                                // are reset to 1. Every type in this case that is not a
                                // VELICINADIGITYFLOATDATA must derive from CITACDIGITYDATA, or the
                                // cast throws.
                                if (mainVelicina is VELICINADIGITYFLOATDATA)
                                {
                                    ((VELICINADIGITYFLOATDATA)mainVelicina).DigitZakladni = 1;
                                    ((VELICINADIGITYFLOATDATA)mainVelicina).DigitZobrazeni = 1;
                                    ((VELICINADIGITYFLOATDATA)mainVelicina).Digit = 1;
                                }
                                else
                                {
                                    ((CITACDIGITYDATA)mainVelicina).DigitZakladni = 1;
                                    ((CITACDIGITYDATA)mainVelicina).DigitZobrazeni = 1;
                                    ((CITACDIGITYDATA)mainVelicina).Digit = 1;
                                }
                            }
                            break;
                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACPREPROZDIL:
                        case Enums.TYP.CITACTARIFDOUBLE:
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            // Only the two tariff counters also get Pretoceni set to 1000000000,
                            // and only when Umi_ELCOR3 is off. Every type in this case gets Digit
                            // 1, while Jednotky and Desetiny keep their values.
                            if (Enums.In(mainVelicina.Typ, Enums.TYP.CITACTARIF, Enums.TYP.CITACTARIFDOUBLE))
                            {
                                if (!SystemData.Umi_ELCOR3)
                                    ((CITACTARIFDATA)mainVelicina).Pretoceni = 1000000000;
                            }
                            ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit = 1;
                            break;
                        // The analog and flow statistics get a neutral Digit of 1 and an Offset of
                        // 0, while Jednotky and Desetiny are kept.
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            ((ANALOGTIMESTATDATA)mainVelicina).Digit = 1;
                            ((ANALOGTIMESTATDATA)mainVelicina).Offset = 0;
                            break;
                    }

                }
            }
        }
    }
}
