/*
 * Copies parameters such as Digit, DigitZakladni, DigitZobrazeni, Pretoceni, Jednotky, Desetiny
 * and Offset between a quantity and the quantities derived from it in the tree. Links are found by
 * matching the table Constants.PoleVazebVelicin against each channel's address list. With
 * PouzeZmenaParametru true, a source pushes its values to every channel linked to it and then
 * recurses on each of them, so a change runs down whole chains. With it false, one derived
 * quantity looks up its source in ListOfVeliciny(), copies from it and then cascades forward; if
 * no source is found it takes fixed default values. The flags ConstParam.UmiUpravyUS_JednoTlacitko
 * and SystemData.Umi_ELCOR3 pick between copying a value, writing a fixed value and calling a
 * Vypocti... helper.
 */
using System.Linq;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Struktura TREE
        /// </summary>
        public partial class TreeStructure
        {
            /// <summary>
            /// Obnoví vazbu odvozených veličin novými údaji v parametrech
            /// </summary>
            /// <param name="mainVelicina">odkaz na hlavní veličinu</param>
            /// <param name="PouzeZmenaParametru">true = změna se propíše do odvozených veličin,
            /// false = veličina se nastaví podle své hlavní veličiny</param>
            public void PrepisDoOdvozeneVeliciny(OBJEKTDATA mainVelicina, bool PouzeZmenaParametru)
            {
                // A null quantity ends the call at once, which also ends a branch of the recursion
                // below.
                if (mainVelicina == null) return;

                // Holds, for each candidate channel, the entry of its own address list that the
                // link table names, whose Typ and Cislo must match the source.
                ADRESATYPCISLO odvozenaVelicina;
                // The true branch works forward from a source to its derived channels. The false
                // branch works backward from one derived channel to its source.
                if (PouzeZmenaParametru)
                {
                    // Only these source types are propagated. Recursing on a derived channel whose
                    // type is not listed, such as CITACTARIF or ANALOGSTAT, ends here, so this
                    // list decides how deep a cascade can go.
                    if (!Enums.In(mainVelicina.Typ,
                                 Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE,
                                 Enums.TYP.ANALOG, Enums.TYP.KOEFPREP,
                                 Enums.TYP.PRUTOK, Enums.TYP.PRUTOKPREP,
                                 Enums.TYP.CITACNAHR, Enums.TYP.CITACPREPNAHR,
                                 Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACPREP,
                                 Enums.TYP.KOMPRES, Enums.TYP.CITACKOR, Enums.TYP.PRUTOKKOR,
                                 Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT,
                                 Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB,
                                 Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR))
                        return;

                    // Counter sources run VypoctiCitacDigit on themselves before any of their
                    // fields are copied out below.
                    if (Enums.In(mainVelicina.Typ, Enums.TYP.CITAC, Enums.TYP.CITACDOUBLE) == true)
                    {
                        VypoctiCitacDigit(mainVelicina);
                    }

                    // Index 0 of the link table is never visited. Each later entry describes one
                    // kind of derived quantity, and its first address element lists the source
                    // types it accepts and the address name under which the source is stored.
                    for (int PoziceOdvozeneVeliciny = 1; PoziceOdvozeneVeliciny < Constants.PoleVazebVelicin.Length; PoziceOdvozeneVeliciny++)
                    {
                        // Skips table entries that cannot take this source type, so the full
                        // channel scan below runs only for entries that can.
                        if (Enums.In(mainVelicina.Typ, Constants.PoleVazebVelicin[PoziceOdvozeneVeliciny].PrvekAdresyDat[0].PovoleneTypy) == true)
                        {
                            // Every channel in the tree is tested as a possible derived quantity
                            // of this source. One source can update several channels in one pass.
                            foreach (var odvozenyKanal in ListOfVeliciny())
                            {
                                // Picks the channel's address entry whose Meno equals the name in
                                // this table entry. FirstOrDefault gives null when the channel has
                                // no such entry.
                                odvozenaVelicina = odvozenyKanal.AdresaDatList().Where(t => t.Meno == Constants.PoleVazebVelicin[PoziceOdvozeneVeliciny].PrvekAdresyDat[0].AdresaDat).FirstOrDefault();

                                // A channel is updated only when three things hold: its own table
                                // index equals the current entry; the address it stores has the
                                // source's type; and that address has the source's number. Because
                                // && stops early, the lookup above is read only for channels that
                                // pass the index test. The source is cast to OBJEKTCISLODATA to
                                // read its Cislo.
                                if (TypNaPrvekMaticeVazbyVelicin(odvozenyKanal) == PoziceOdvozeneVeliciny &&
                                    odvozenaVelicina.Typ == mainVelicina.Typ &&
                                    odvozenaVelicina.Cislo == ((OBJEKTCISLODATA)mainVelicina).Cislo)
                                {
                                    // The derived channel's type decides which fields are copied
                                    // and which casts apply. Each case assumes the source is of
                                    // the class it casts to.
                                    switch (odvozenyKanal.Typ)
                                    {
                                        // Without UmiUpravyUS_JednoTlacitko, only the units are
                                        // copied. With it set, the derived channel's base digit is
                                        // computed by VypoctiCitacPrepZakladniDigit and the
                                        // source's units are not copied.
                                        case Enums.TYP.CITACPREP:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((CITACPREPDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                            }
                                            else
                                            {
                                                VypoctiCitacPrepZakladniDigit((CITACPREPDATA)odvozenyKanal);
                                            }
                                            break;

                                        // Example: with UmiUpravyUS_JednoTlacitko false, a
                                        // CITACPREP source with DigitZakladni 10 passes 10 on.
                                        // With it true, all three digit fields become 1. Units and
                                        // decimals are copied in both cases.
                                        case Enums.TYP.CITACPREPNAHR:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((CITACPREPNAHRDATA)odvozenyKanal).DigitZakladni = ((CITACPREPDATA)mainVelicina).DigitZakladni;
                                                ((CITACPREPNAHRDATA)odvozenyKanal).DigitZobrazeni = ((CITACPREPDATA)mainVelicina).DigitZobrazeni;
                                                ((CITACPREPNAHRDATA)odvozenyKanal).Digit = ((CITACPREPDATA)mainVelicina).Digit;
                                            }
                                            else
                                            {
                                                ((CITACPREPNAHRDATA)odvozenyKanal).DigitZakladni = 1;
                                                ((CITACPREPNAHRDATA)odvozenyKanal).DigitZobrazeni = 1;
                                                ((CITACPREPNAHRDATA)odvozenyKanal).Digit = 1;
                                            }
                                            ((CITACPREPNAHRDATA)odvozenyKanal).Jednotky = ((CITACPREPDATA)mainVelicina).Jednotky;
                                            ((CITACPREPNAHRDATA)odvozenyKanal).Desetiny = ((CITACPREPDATA)mainVelicina).Desetiny;
                                            break;

                                        // Pretoceni is copied only when Umi_ELCOR3 is set. Units
                                        // are always copied. The source is read as CITACDATA.
                                        case Enums.TYP.CITACKOR:
                                            if (SystemData.Umi_ELCOR3 == true)
                                            {
                                                ((CITACKORDATA)odvozenyKanal).Pretoceni = ((CITACDATA)mainVelicina).Pretoceni;
                                            }
                                            ((CITACKORDATA)odvozenyKanal).Jednotky = ((CITACDATA)mainVelicina).Jednotky;
                                            break;

                                        // Both counter variants get the same copy. DigitZakladni
                                        // comes from the source unless Umi_ELCOR3 is set, in which
                                        // case it is forced to 1. Display digit, Digit, Pretoceni,
                                        // units and decimals always follow the source.
                                        case Enums.TYP.CITACNAHR:
                                        case Enums.TYP.CITACNAHRDOUBLE:
                                            if (SystemData.Umi_ELCOR3 == false)
                                            {
                                                ((CITACNAHRDATA)odvozenyKanal).DigitZakladni = ((CITACPRETOCENIDATA)mainVelicina).DigitZakladni;
                                            }
                                            else
                                            {
                                                ((CITACNAHRDATA)odvozenyKanal).DigitZakladni = 1;
                                            }
                                            ((CITACNAHRDATA)odvozenyKanal).DigitZobrazeni = ((CITACPRETOCENIDATA)mainVelicina).DigitZobrazeni;
                                            ((CITACNAHRDATA)odvozenyKanal).Digit = ((CITACPRETOCENIDATA)mainVelicina).Digit;
                                            ((CITACNAHRDATA)odvozenyKanal).Pretoceni = ((CITACPRETOCENIDATA)mainVelicina).Pretoceni;
                                            ((CITACNAHRDATA)odvozenyKanal).Jednotky = ((CITACPRETOCENIDATA)mainVelicina).Jednotky;
                                            ((CITACNAHRDATA)odvozenyKanal).Desetiny = ((CITACPRETOCENIDATA)mainVelicina).Desetiny;
                                            break;

                                        // Copies Digit, units and decimals. CITACROZDIL below does
                                        // exactly the same.
                                        case Enums.TYP.CITACPREPROZDIL:
                                            ((CITACROZDILDATA)odvozenyKanal).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                            ((CITACROZDILDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                            ((CITACROZDILDATA)odvozenyKanal).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                            break;

                                        // Reads the source as CITACPREPDATA and copies Digit,
                                        // units and decimals, but not Pretoceni.
                                        case Enums.TYP.CITACPREPTARIF:
                                            ((CITACTARIFDATA)odvozenyKanal).Digit = ((CITACPREPDATA)mainVelicina).Digit;
                                            ((CITACTARIFDATA)odvozenyKanal).Jednotky = ((CITACPREPDATA)mainVelicina).Jednotky;
                                            ((CITACTARIFDATA)odvozenyKanal).Desetiny = ((CITACPREPDATA)mainVelicina).Desetiny;
                                            break;

                                        // Like the tariff case above, but Pretoceni is copied as
                                        // well, read from a CITACPRETOCENIDATA source.
                                        case Enums.TYP.CITACTARIF:
                                        case Enums.TYP.CITACTARIFDOUBLE:
                                            ((CITACTARIFDATA)odvozenyKanal).Pretoceni = ((CITACPRETOCENIDATA)mainVelicina).Pretoceni;
                                            ((CITACTARIFDATA)odvozenyKanal).Digit = ((CITACPRETOCENIDATA)mainVelicina).Digit;
                                            ((CITACTARIFDATA)odvozenyKanal).Jednotky = ((CITACPRETOCENIDATA)mainVelicina).Jednotky;
                                            ((CITACTARIFDATA)odvozenyKanal).Desetiny = ((CITACPRETOCENIDATA)mainVelicina).Desetiny;
                                            break;

                                        case Enums.TYP.CITACROZDIL:
                                            ((CITACROZDILDATA)odvozenyKanal).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                            ((CITACROZDILDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                            ((CITACROZDILDATA)odvozenyKanal).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                            break;

                                        // The derived channel is handled as PRUTOKPREPDATA: Digit
                                        // is always 1 and units always come from the source.
                                        // Without UmiUpravyUS_JednoTlacitko both extra digit
                                        // fields are 1. With it set, those digits and TypJednotky
                                        // are copied from the PRUTOKDATA source.
                                        case Enums.TYP.PRUTOKKOR:
                                            ((PRUTOKPREPDATA)odvozenyKanal).Digit = 1;
                                            ((PRUTOKPREPDATA)odvozenyKanal).Jednotky = ((PRUTOKDATA)mainVelicina).Jednotky;
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((PRUTOKPREPDATA)odvozenyKanal).DigitZakladni = 1;
                                                ((PRUTOKPREPDATA)odvozenyKanal).DigitZobrazeni = 1;
                                            }
                                            else
                                            {
                                                ((PRUTOKPREPDATA)odvozenyKanal).DigitZakladni = ((PRUTOKDATA)mainVelicina).DigitZakladni;
                                                ((PRUTOKPREPDATA)odvozenyKanal).DigitZobrazeni = ((PRUTOKDATA)mainVelicina).DigitZobrazeni;
                                                ((PRUTOKPREPDATA)odvozenyKanal).TypJednotky = ((PRUTOKDATA)mainVelicina).TypJednotky;
                                            }
                                            break;

                                        // A derived PRUTOK changes only when
                                        // UmiUpravyUS_JednoTlacitko is set, and then through a
                                        // helper rather than by copying from the source.
                                        case Enums.TYP.PRUTOK:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == true)
                                            {
                                                VypoctiPrutokZakladniZobrazovaciDigit((PRUTOKDATA)odvozenyKanal);
                                            }
                                            break;

                                        // Digit and display digit are always 1. The flag then
                                        // chooses between base digit 1 with copied units, and a
                                        // computed base digit with the units left unchanged.
                                        case Enums.TYP.PRUTOKPREP:
                                            ((PRUTOKPREPDATA)odvozenyKanal).Digit = 1;
                                            ((PRUTOKPREPDATA)odvozenyKanal).DigitZobrazeni = 1;
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((PRUTOKPREPDATA)odvozenyKanal).DigitZakladni = 1;
                                                ((PRUTOKPREPDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                            }
                                            else
                                            {
                                                VypoctiPrutokPrepZakladniDigit((PRUTOKPREPDATA)odvozenyKanal);
                                            }
                                            break;

                                        // All three statistic counter types copy Digit, units and
                                        // decimals unchanged.
                                        case Enums.TYP.CITACSTAT:
                                        case Enums.TYP.CITACPREPSTAT:
                                        case Enums.TYP.CITACSTATDOUBLE:
                                            ((CITACSTATDATA)odvozenyKanal).Digit = ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit;
                                            ((CITACSTATDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                            ((CITACSTATDATA)odvozenyKanal).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                            break;

                                        // Sources of type KOEFPREP or any KOMPRES variant give
                                        // Digit 1, Offset 0 and Jednotky set to an empty string;
                                        // only Desetiny is taken from them. Other sources give
                                        // their Digit, units and decimals. Offset is 0 either way.
                                        case Enums.TYP.PRUTOKSTAT:
                                        case Enums.TYP.PRUTOKTIMESTAT:
                                            if (Enums.In(mainVelicina.Typ, Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB))
                                            {
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Digit = 1;
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Offset = 0;
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Jednotky = "";
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Desetiny = ((VELICINADESETINYDATA)mainVelicina).Desetiny;
                                            }
                                            else
                                            {
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Digit = ((VELICINADIGITFLOATDATA)mainVelicina).Digit;
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Offset = 0;
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Jednotky = ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky;
                                                ((ANALOGTIMESTATDATA)odvozenyKanal).Desetiny = ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny;
                                            }

                                            break;

                                        // Analog statistics take all four fields, Offset included,
                                        // straight from an ANALOGDATA source.
                                        case Enums.TYP.ANALOGSTAT:
                                        case Enums.TYP.ANALOGTIMESTAT:
                                            ((ANALOGTIMESTATDATA)odvozenyKanal).Digit = ((ANALOGDATA)mainVelicina).Digit;
                                            ((ANALOGTIMESTATDATA)odvozenyKanal).Offset = ((ANALOGDATA)mainVelicina).Offset;
                                            ((ANALOGTIMESTATDATA)odvozenyKanal).Jednotky = ((ANALOGDATA)mainVelicina).Jednotky;
                                            ((ANALOGTIMESTATDATA)odvozenyKanal).Desetiny = ((ANALOGDATA)mainVelicina).Desetiny;
                                            break;

                                        // With UmiUpravyUS_JednoTlacitko set, Digit is computed by
                                        // VypoctiEnergieDigit. Otherwise it is fixed at 1.
                                        case Enums.TYP.ENERGIE:
                                        case Enums.TYP.ENERGIENAHR:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == true)
                                            {
                                                VypoctiEnergieDigit((ENERGIEDATA)odvozenyKanal);
                                            }
                                            else
                                            {
                                                ((ENERGIEDATA)odvozenyKanal).Digit = 1;
                                            }
                                            break;

                                        // These derived types keep their own values, but they
                                        // still reach the recursive call below, so their own
                                        // derived channels are refreshed.
                                        case Enums.TYP.CITAC:
                                        case Enums.TYP.KOEFPREP:
                                        case Enums.TYP.KOMPRES:
                                        case Enums.TYP.CITACDOUBLE:
                                        case Enums.TYP.ROVNICE:
                                        case Enums.TYP.SETPOINT:
                                        case Enums.TYP.RYCHLYARCHIV:
                                        case Enums.TYP.KOMPRES_Z:
                                        case Enums.TYP.KOMPRES_ZB: break;
                                        // Any derived type with no case sends an informational
                                        // message through CallOnUserRequest, giving the derived
                                        // type, source type and table index, and then carries on.
                                        // The recursion below still runs for it.
                                        default: CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
                                                     string.Format("Dira ve funkci PrepisDoOdvozeneVeliciny.\r\nTyp Tree = {0}, Typ zarizeni.RamModulu = {1}, PoziceOdvozeneVeliciny = {2}",
                                                     odvozenyKanal.Typ, mainVelicina.Typ, PoziceOdvozeneVeliciny)));
                                            break;
                                    }
                                    // The updated channel becomes the next source, so the change
                                    // passes on through chains such as counter to converted
                                    // counter to its further derivations. The type filter at the
                                    // top stops the descent.
                                    PrepisDoOdvozeneVeliciny(odvozenyKanal, PouzeZmenaParametru);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Set only in the source-found branch, for counters whose parent is an
                    // ENCODER_NAMUR or ENCODER_NAMUR3 device. Read by the Pretoceni default in the
                    // second switch.
                    bool MaNastavenyOutput = false;

                    // Only derived types listed here search for a source. Any other type goes
                    // straight to the default switch further down.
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
                        // Each channel in the tree is tested as the possible source of this
                        // quantity. The first match wins, because the method returns right after
                        // handling it.
                        foreach (var hlVelicina in ListOfVeliciny())
                        {
                            // Loops over the source types allowed by this quantity's own table
                            // entry, which TypNaPrvekMaticeVazbyVelicin looks up directly. The
                            // forward branch instead scans every entry.
                            for (int bod = 0; bod < Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].PovoleneTypy.Length; bod++)
                            {
                                // Looks up the address that this quantity stores for its source.
                                // The lookup does not depend on bod or on the candidate, so each
                                // pass gives the same entry.
                                var odvozenaVelicina2 = mainVelicina.AdresaDatList().Where(t => t.Meno == Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].AdresaDat).FirstOrDefault();
                                // A candidate is the source when its type is allowed by the table
                                // and equals the stored address type, and its number equals the
                                // stored address number.
                                if (Constants.PoleVazebVelicin[TypNaPrvekMaticeVazbyVelicin(mainVelicina)].PrvekAdresyDat[0].PovoleneTypy[bod] == hlVelicina.Typ &&
                                    odvozenaVelicina2.Typ == hlVelicina.Typ &&
                                    odvozenaVelicina2.Cislo == hlVelicina.Cislo)
                                {
                                    // VypoctiCitacDigit runs on the source before any of its
                                    // fields are read in the switch below, whatever the source's
                                    // type.
                                    VypoctiCitacDigit(hlVelicina);

                                    // Each case adopts values from the source found. The choice of
                                    // fields mostly mirrors the forward branch, but some cases
                                    // write fixed 1s where the forward branch copies.
                                    switch (mainVelicina.Typ)
                                    {
                                        // For these counters, an encoder parent sets
                                        // MaNastavenyOutput. DigitZakladni follows the source
                                        // unless Umi_ELCOR3 forces it to 1, and the other digits,
                                        // Pretoceni, units and decimals are taken from the source.
                                        case Enums.TYP.CITACNAHR:
                                        case Enums.TYP.CITACNAHRDOUBLE:
                                            if (Enums.In(mainVelicina.Parent.Typ, Enums.TYP.ENCODER_NAMUR, Enums.TYP.ENCODER_NAMUR3))
                                                MaNastavenyOutput = true;

                                            if (SystemData.Umi_ELCOR3 == false)
                                            {
                                                ((CITACNAHRDATA)mainVelicina).DigitZakladni = ((CITACDIGITYDATA)hlVelicina).DigitZakladni;
                                            }
                                            else
                                            {
                                                ((CITACNAHRDATA)mainVelicina).DigitZakladni = 1;
                                            }
                                            ((CITACNAHRDATA)mainVelicina).DigitZobrazeni = ((CITACDIGITYDATA)hlVelicina).DigitZobrazeni;
                                            ((CITACNAHRDATA)mainVelicina).Digit = ((VELICINADIGITDOUBLEDATA)hlVelicina).Digit;
                                            ((CITACNAHRDATA)mainVelicina).Pretoceni = ((CITACPRETOCENIDATA)hlVelicina).Pretoceni;
                                            ((CITACNAHRDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            if (mainVelicina.Typ != Enums.TYP.CITACKOR)
                                            {
                                                ((CITACNAHRDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            }
                                            break;

                                        // Example: a source with Desetiny 3 gives this quantity
                                        // Desetiny 3, the source's units, and 1 in all three digit
                                        // fields.
                                        case Enums.TYP.CITACPREPNAHR:
                                            ((CITACPREPNAHRDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            ((CITACPREPNAHRDATA)mainVelicina).DigitZakladni = 1;
                                            ((CITACPREPNAHRDATA)mainVelicina).DigitZobrazeni = 1;
                                            ((CITACPREPNAHRDATA)mainVelicina).Digit = 1;
                                            ((CITACPREPNAHRDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            break;

                                        // All three digits become 1. Pretoceni is taken only when
                                        // Umi_ELCOR3 is set, and units are always taken. An
                                        // encoder parent sets MaNastavenyOutput as in the counter
                                        // case.
                                        case Enums.TYP.CITACKOR:
                                            if (mainVelicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR || mainVelicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR3)
                                                MaNastavenyOutput = true;

                                            ((CITACKORDATA)mainVelicina).DigitZakladni = 1;
                                            ((CITACKORDATA)mainVelicina).DigitZobrazeni = 1;
                                            ((CITACKORDATA)mainVelicina).Digit = 1;
                                            if (SystemData.Umi_ELCOR3 == true)
                                            {
                                                ((CITACKORDATA)mainVelicina).Pretoceni = ((CITACDATA)hlVelicina).Pretoceni;
                                            }
                                            ((CITACKORDATA)mainVelicina).Jednotky = ((CITACDATA)hlVelicina).Jednotky;
                                            break;

                                        // Digits are reset to 1 first. With
                                        // UmiUpravyUS_JednoTlacitko set, the base digit is then
                                        // computed by VypoctiCitacPrepZakladniDigit, so that call
                                        // comes after the reset.
                                        case Enums.TYP.CITACPREP:
                                            ((CITACPREPDATA)mainVelicina).DigitZakladni = 1;
                                            ((CITACPREPDATA)mainVelicina).DigitZobrazeni = 1;
                                            ((CITACPREPDATA)mainVelicina).Digit = 1;
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((CITACPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            }
                                            else
                                            {
                                                VypoctiCitacPrepZakladniDigit((CITACPREPDATA)mainVelicina);
                                            }
                                            break;

                                        // Digit becomes 1 and units are copied. The flag then
                                        // chooses between both extra digits set to 1, and copying
                                        // them from a VELICINADIGITYFLOATDATA source.
                                        case Enums.TYP.PRUTOKKOR:
                                            ((PRUTOKPREPDATA)mainVelicina).Digit = 1;
                                            ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = 1;
                                                ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = 1;
                                            }
                                            else
                                            {
                                                ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = ((VELICINADIGITYFLOATDATA)hlVelicina).DigitZakladni;
                                                ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = ((VELICINADIGITYFLOATDATA)hlVelicina).DigitZobrazeni;
                                                ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            }
                                            break;

                                        // As in the forward branch, PRUTOK changes only through
                                        // the helper when UmiUpravyUS_JednoTlacitko is set.
                                        case Enums.TYP.PRUTOK:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == true)
                                            {
                                                VypoctiPrutokZakladniZobrazovaciDigit((PRUTOKDATA)mainVelicina);
                                            }
                                            break;

                                        // Display digit and Digit are reset to 1 before the flag
                                        // picks between copying units or computing the base digit.
                                        case Enums.TYP.PRUTOKPREP:
                                            ((PRUTOKPREPDATA)mainVelicina).DigitZobrazeni = 1;
                                            ((PRUTOKPREPDATA)mainVelicina).Digit = 1;
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == false)
                                            {
                                                ((PRUTOKPREPDATA)mainVelicina).DigitZakladni = 1;
                                                ((PRUTOKPREPDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            }
                                            else
                                            {
                                                VypoctiPrutokPrepZakladniDigit((PRUTOKPREPDATA)mainVelicina);
                                            }
                                            break;

                                        // Here Digit is fixed at 1 rather than copied. Units and
                                        // decimals follow the source.
                                        case Enums.TYP.CITACPREPTARIF:
                                        case Enums.TYP.CITACROZDIL:
                                        case Enums.TYP.CITACPREPROZDIL:
                                            ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit = 1;
                                            ((VELICINAJEDNDESETINYDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            ((VELICINAJEDNDESETINYDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            break;

                                        // Tariff counters copy Digit and Pretoceni as well as
                                        // units and decimals.
                                        case Enums.TYP.CITACTARIF:
                                        case Enums.TYP.CITACTARIFDOUBLE:
                                            ((CITACTARIFDATA)mainVelicina).Digit = ((CITACPRETOCENIDATA)hlVelicina).Digit;
                                            ((CITACTARIFDATA)mainVelicina).Pretoceni = ((CITACPRETOCENIDATA)hlVelicina).Pretoceni;
                                            ((CITACTARIFDATA)mainVelicina).Jednotky = ((CITACPRETOCENIDATA)hlVelicina).Jednotky;
                                            ((CITACTARIFDATA)mainVelicina).Desetiny = ((CITACPRETOCENIDATA)hlVelicina).Desetiny;
                                            break;

                                        case Enums.TYP.ANALOGSTAT:
                                        case Enums.TYP.ANALOGTIMESTAT:
                                            ((ANALOGTIMESTATDATA)mainVelicina).Digit = ((ANALOGDATA)hlVelicina).Digit;
                                            ((ANALOGTIMESTATDATA)mainVelicina).Offset = ((ANALOGDATA)hlVelicina).Offset;
                                            ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = ((ANALOGDATA)hlVelicina).Jednotky;
                                            ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((ANALOGDATA)hlVelicina).Desetiny;
                                            break;

                                        // CITACSTAT and CITACSTATDOUBLE copy Digit. CITACPREPSTAT
                                        // below fixes it at 1 instead.
                                        case Enums.TYP.CITACSTAT:
                                        case Enums.TYP.CITACSTATDOUBLE:
                                            ((CITACSTATDATA)mainVelicina).Digit = ((VELICINADIGITDOUBLEDATA)hlVelicina).Digit;
                                            ((CITACSTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            ((CITACSTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            break;
                                        case Enums.TYP.CITACPREPSTAT:
                                            ((CITACSTATDATA)mainVelicina).Digit = 1;
                                            ((CITACSTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                            ((CITACSTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            break;

                                        // Offset is always 0. As in the forward branch, KOEFPREP
                                        // and KOMPRES-type sources give Digit 1 and an empty
                                        // Jednotky; other sources give Digit, units and decimals.
                                        case Enums.TYP.PRUTOKSTAT:
                                        case Enums.TYP.PRUTOKTIMESTAT:
                                            ((ANALOGTIMESTATDATA)mainVelicina).Offset = 0;
                                            if (Enums.In(hlVelicina.Typ, Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB))
                                            {
                                                ((ANALOGTIMESTATDATA)mainVelicina).Digit = 1;
                                                ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = "";
                                                ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((VELICINADESETINYDATA)hlVelicina).Desetiny;
                                            }
                                            else
                                            {
                                                ((ANALOGTIMESTATDATA)mainVelicina).Digit = ((VELICINADIGITYFLOATDATA)hlVelicina).Digit;
                                                ((ANALOGTIMESTATDATA)mainVelicina).Jednotky = ((VELICINAJEDNDESETINYDATA)hlVelicina).Jednotky;
                                                ((ANALOGTIMESTATDATA)mainVelicina).Desetiny = ((VELICINAJEDNDESETINYDATA)hlVelicina).Desetiny;
                                            }
                                            break;

                                        case Enums.TYP.ENERGIE:
                                        case Enums.TYP.ENERGIENAHR:
                                            if (ConstParam.UmiUpravyUS_JednoTlacitko == true)
                                            {
                                                VypoctiEnergieDigit((ENERGIEDATA)mainVelicina);
                                            }
                                            else
                                            {
                                                ((ENERGIEDATA)mainVelicina).Digit = 1;
                                            }
                                            break;
                                    }
                                    // Once this quantity has adopted its source's values, it is
                                    // propagated forward with true so its own derived quantities
                                    // follow. The recursion returns at the type filter if this
                                    // type is not a valid source.
                                    PrepisDoOdvozeneVeliciny(mainVelicina, true);
                                    // Returning here skips the default switch, so defaults apply
                                    // only when no source was found.
                                    return;
                                }
                            }
                        }
                        // Reached only when no channel matched as source, so the defaults below
                        // are written.
                        break;
                    }

                    // Fallback values for a quantity with no linked source. PRUTOK, ENERGIE and
                    // CITACROZDIL are left unchanged here, and types with no case are not touched.
                    switch (mainVelicina.Typ)
                    {
                        case Enums.TYP.CITACPREP:
                        case Enums.TYP.PRUTOKPREP:
                        case Enums.TYP.CITACNAHR:
                        case Enums.TYP.CITACPREPNAHR:
                        case Enums.TYP.CITACKOR:
                        case Enums.TYP.CITACNAHRDOUBLE:
                        case Enums.TYP.PRUTOKKOR:
                            // Pretoceni is set to 1000000000 only for these counters, and only
                            // when Umi_ELCOR3 is off and MaNastavenyOutput is false. CITACKOR is
                            // written through the CITACNAHRDATA cast as well.
                            if (Enums.In(mainVelicina.Typ, Enums.TYP.CITACNAHR, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACKOR)
                                && (!SystemData.Umi_ELCOR3 && !MaNastavenyOutput))
                            {
                                ((CITACNAHRDATA)mainVelicina).Pretoceni = 1000000000;
                            }

                            // The runtime class, not Typ, decides which cast holds the three digit
                            // fields. Both paths set all three to 1.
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
                            break;

                        // Statistic analog and flow quantities fall back to Digit 1 and Offset 0.
                        // Units and decimals are kept.
                        case Enums.TYP.ANALOGSTAT:
                        case Enums.TYP.PRUTOKSTAT:
                        case Enums.TYP.ANALOGTIMESTAT:
                        case Enums.TYP.PRUTOKTIMESTAT:
                            ((ANALOGTIMESTATDATA)mainVelicina).Digit = 1;
                            ((ANALOGTIMESTATDATA)mainVelicina).Offset = 0;
                            break;

                        case Enums.TYP.CITACTARIF:
                        case Enums.TYP.CITACPREPTARIF:
                        case Enums.TYP.CITACPREPROZDIL:
                        case Enums.TYP.CITACTARIFDOUBLE:
                        case Enums.TYP.CITACSTAT:
                        case Enums.TYP.CITACPREPSTAT:
                        case Enums.TYP.CITACSTATDOUBLE:
                            // Only tariff counters also get Pretoceni 1000000000, and only without
                            // Umi_ELCOR3. Every type in this group gets Digit 1.
                            if (Enums.In(mainVelicina.Typ, Enums.TYP.CITACTARIF, Enums.TYP.CITACTARIFDOUBLE))
                            {
                                if (SystemData.Umi_ELCOR3 == false)
                                {
                                    ((CITACTARIFDATA)mainVelicina).Pretoceni = 1000000000;
                                }
                            }
                            ((VELICINADIGITDOUBLEDATA)mainVelicina).Digit = 1;
                            break;

                        // These types get no default values.
                        case Enums.TYP.SETPOINT:
                        case Enums.TYP.RYCHLYARCHIV:
                        case Enums.TYP.CITACROZDIL:
                        case Enums.TYP.KOMPRES_Z:
                        case Enums.TYP.KOMPRES_ZB:
                        case Enums.TYP.VYHREVNOST:
                        case Enums.TYP.ENERGIE:
                        case Enums.TYP.ENERGIENAHR:
                            break;
                    }
                }
            }
        } // struktura TREE
    }
}
