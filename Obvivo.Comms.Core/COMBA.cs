/*
 * Holds configuration data for the comms core; beyond constructors and ToString there is no
 * behaviour. PRVEKADRESYDAT pairs a data-address string with three settings and an array of
 * allowed quantity types. PRVEKVAZBYVELICIN groups an array of those entries under one quantity
 * type, so a lookup goes from a type to its entries and from each entry to the types allowed
 * there. VLASTNOSTIZARIZENI is a mutable class of public fields, filled once through a single
 * positional constructor. Both structs hold their arrays by reference, so every copy of a struct
 * shares the same array elements.
 */
using System;
using System.Linq;
using Obvivo.Comms.Core;
using T = Obvivo.Comms.Core.Enums.TYP;

namespace Obvivo.Comms.Core
{
    #region AdresaDat
    /// <summary>
    /// One data-address entry, recording whether its value may be zero and which quantity types may
    /// use it.
    /// </summary>
    public struct PRVEKADRESYDAT
    {
        /// <summary>
        /// ToString prints this first, and nothing here checks its format or whether it is empty.
        /// </summary>
        public String AdresaDat;
        //A_RELATIVNE & A_POCET & B_RELATIVNE & B_POCET & C_RELATIVNE & C_POCET & D_RELATIVNE & D_POCET
        public Boolean NemuzeBytNula;
        public Int32 TypVyctuComba;
        public Boolean JeNutneVypocitatVazbu;
        /// <summary>
        /// ToString prints these values in array order, each by its enum name.
        /// </summary>
        public Enums.TYP[] PovoleneTypy;
        /// <summary>
        /// Every argument is stored as given, with no checks. PovoleneTypy keeps the caller's array
        /// reference, so later changes to that array's elements show up in this entry and in every
        /// copy of it.
        /// </summary>
        public PRVEKADRESYDAT(String adresaDat, Boolean nemuzeBytNula, Int32 typVyctuComba, Boolean jeNutneVypocitatVazbu, Enums.TYP[] povoleneTypy)
        {
            AdresaDat = adresaDat;
            NemuzeBytNula = nemuzeBytNula;
            TypVyctuComba = typVyctuComba;
            JeNutneVypocitatVazbu = jeNutneVypocitatVazbu;
            PovoleneTypy = povoleneTypy;
        }

        /// <summary>
        /// Shows only the address and the allowed types; NemuzeBytNula, TypVyctuComba and
        /// JeNutneVypocitatVazbu do not appear. With two allowed types the text is "AdresaDat=",
        /// then the address, then the two type names joined by a comma inside braces.
        /// </summary>
        public override String ToString()
        {
            return "AdresaDat=" + AdresaDat + ", {" + string.Join(",", PovoleneTypy) + "}";
        }
    }
    #endregion


    #region Vazby velicin
    /// <summary>
    /// Links one quantity type to the data-address entries it depends on.
    /// </summary>
    public struct PRVEKVAZBYVELICIN
    {
        public Enums.TYP Typ;
        /// <summary>
        /// Array order matters only for display, because ToString joins the entries in that order.
        /// </summary>
        public PRVEKADRESYDAT[] PrvekAdresyDat;

        /// <summary>
        /// Keeps the caller's array reference instead of copying the entries, so changes made
        /// through either side are seen by both.
        /// </summary>
        public PRVEKVAZBYVELICIN(Enums.TYP typ, PRVEKADRESYDAT[] prvekAdresyDat)
        {
            Typ = typ;
            PrvekAdresyDat = prvekAdresyDat;
        }

        public override String ToString()
        {
            // Each entry is printed by its own ToString, so the braces nest. The outer list is
            // comma-separated and each entry's inner type list also uses commas, so the text is
            // readable but cannot be split back into entries on commas.
            return Typ.ToString() + " => {" + string.Join(",", PrvekAdresyDat) + "}";
        }
    }


    #endregion

    #region Vlastnosti zarizeni
    /// <summary>
    /// Describes a device model: how many of each input and output kind it has, where they start
    /// and their offsets, plus slot numbers for measured values and status signals.
    /// </summary>
    public class VLASTNOSTIZARIZENI
    {
        /// <summary>
        /// The first 29 fields follow one pattern. Binary inputs, binary outputs, impulse inputs,
        /// impulse outputs, analog inputs and analog outputs each take four fields: a Pocet count,
        /// then Od, Posun and ComboOd. Five count-only fields sit between the impulse-input and
        /// impulse-output groups.
        /// </summary>
        public Int32 PocetBinVstup;
        public Int32 BinVstupOd;
        public Int32 PosunBinVstup;
        public Int32 BinVstupComboOd;
        public Int32 PocetBinVystup;
        public Int32 BinVystupOd;
        public Int32 PosunBinVystup;
        public Int32 BinVystupComboOd;
        public Int32 PocetImpVstup;
        public Int32 ImpVstupOd;
        public Int32 PosunImpVstup;
        public Int32 ImpVstupComboOd;
        /// <summary>
        /// These five are counts only, with no Od, Posun or ComboOd field of their own.
        /// </summary>
        public Int32 PocetImpSmer;
        public Int32 PocetVstupuWiegandVF;
        public Int32 PocetEnkoder;
        public Int32 PocetVstupuNamurVF;
        public Int32 PocetPrut;
        public Int32 PocetImpVystup;
        public Int32 ImpVystupOd;
        public Int32 PosunImpVystup;
        public Int32 ImpVystupComboOd;
        public Int32 PocetAnalVstup;
        public Int32 AnalVstupOd;
        public Int32 PosunAnalVstup;
        public Int32 AnalVstupComboOd;
        public Int32 PocetAnalVystup;
        public Int32 AnalVystupOd;
        public Int32 PosunAnalVystup;
        public Int32 AnalVystupComboOd;

        /// <summary>
        /// These are the only Boolean fields. The constructor takes them as four consecutive
        /// Boolean parameters after the analog-output group, so the compiler does not catch a swap
        /// among them.
        /// </summary>
        public Boolean NeMuzeBytBinImpVst;
        public Boolean NeMuzeBytBinImpVyst;
        public Boolean NeMuzeBytVstVyst;
        public Boolean NeMuzeBytVstVystAnal;

        /// <summary>
        /// Every field from here to the end is an Int32, 28 in all. The constructor fills them in
        /// declaration order, Tlak first and NapajeniModemuVyst last.
        /// </summary>
        public Int32 Tlak;
        public Int32 Teplota;
        public Int32 Tlak2;
        public Int32 Teplota2;
        public Int32 InterniTeplota;
        public Int32 NapetiBaterie;
        public Int32 KapacitaBaterie;
        public Int32 BarTlak;
        public Int32 GsmSilaSignalu;
        public Int32 NapetiBaterieModemu;
        public Int32 KapacitaBaterieModemu;
        public Int32 NapajeciNapeti;
        public Int32 NapetiAkumulatoru;
        public Int32 KapacitaAkumulatoru;
        public Int32 NapetiNabijece;
        public Int32 Akumulator;
        public Int32 Spinac1;
        public Int32 Spinac2;
        public Int32 ZatezOdpojena;
        public Int32 Dobijeni;
        public Int32 OtevreniVika;
        public Int32 Naruseni;
        public Int32 Baterie;
        public Int32 ExterniNapajeni;
        public Int32 NapajeniModemu;
        public Int32 ExterniNapajeniModemu;
        public Int32 HlavicePrilozena;
        public Int32 NapajeniModemuVyst;





        /// <summary>
        /// All arguments are positional Int32 or Boolean values in field order, so two swapped
        /// arguments still compile. Keep the argument order in step with the fields.
        /// </summary>
        public VLASTNOSTIZARIZENI(Int32 pocetBinVstup, Int32 binVstupOd, Int32 posunBinVstup, Int32 binVstupComboOd, Int32 pocetBinVystup, Int32 binVystupOd, Int32 posunBinVystup, Int32 binVystupComboOd, Int32 pocetImpVstup, Int32 impVstupOd, Int32 posunImpVstup, Int32 impVstupComboOd, Int32 pocetImpSmer, Int32 pocetVstupuWiegandVF, Int32 pocetEnkoder, Int32 pocetVstupuNamurVF, Int32 pocetPrut, Int32 pocetImpVystup, Int32 impVystupOd, Int32 posunImpVystup, Int32 impVystupComboOd, Int32 pocetAnalVstup, Int32 analVstupOd, Int32 posunAnalVstup, Int32 analVstupComboOd, Int32 pocetAnalVystup, Int32 analVystupOd, Int32 posunAnalVystup, Int32 analVystupComboOd, Boolean neMuzeBytBinImpVst, Boolean neMuzeBytBinImpVyst, Boolean neMuzeBytVstVyst, Boolean neMuzeBytVstVystAnal, Int32 tlak, Int32 teplota, Int32 tlak2, Int32 teplota2, Int32 interniTeplota, Int32 napetiBaterie, Int32 kapacitaBaterie, Int32 barTlak, Int32 gsmSilaSignalu, Int32 napetiBaterieModemu, Int32 kapacitaBaterieModemu, Int32 napajeciNapeti, Int32 napetiAkumulatoru, Int32 kapacitaAkumulatoru, Int32 napetiNabijece, Int32 akumulator, Int32 spinac1, Int32 spinac2, Int32 zatezOdpojena, Int32 dobijeni, Int32 otevreniVika, Int32 naruseni, Int32 baterie, Int32 externiNapajeni, Int32 napajeniModemu, Int32 externiNapajeniModemu, Int32 hlavicePrilozena, Int32 napajeniModemuVyst)
        {
            // Copies each argument into its field and nothing more. Zero, negative or overlapping
            // values are stored as given, and no field is derived from another.
            PocetBinVstup = pocetBinVstup;
            BinVstupOd = binVstupOd;
            PosunBinVstup = posunBinVstup;
            BinVstupComboOd = binVstupComboOd;
            PocetBinVystup = pocetBinVystup;
            BinVystupOd = binVystupOd;
            PosunBinVystup = posunBinVystup;
            BinVystupComboOd = binVystupComboOd;
            PocetImpVstup = pocetImpVstup;
            ImpVstupOd = impVstupOd;
            PosunImpVstup = posunImpVstup;
            ImpVstupComboOd = impVstupComboOd;
            PocetImpSmer = pocetImpSmer;
            PocetVstupuWiegandVF = pocetVstupuWiegandVF;
            PocetEnkoder = pocetEnkoder;
            PocetVstupuNamurVF = pocetVstupuNamurVF;
            PocetPrut = pocetPrut;
            PocetImpVystup = pocetImpVystup;
            ImpVystupOd = impVystupOd;
            PosunImpVystup = posunImpVystup;
            ImpVystupComboOd = impVystupComboOd;
            PocetAnalVstup = pocetAnalVstup;
            AnalVstupOd = analVstupOd;
            PosunAnalVstup = posunAnalVstup;
            AnalVstupComboOd = analVstupComboOd;
            PocetAnalVystup = pocetAnalVystup;
            AnalVystupOd = analVystupOd;
            PosunAnalVystup = posunAnalVystup;
            AnalVystupComboOd = analVystupComboOd;
            NeMuzeBytBinImpVst = neMuzeBytBinImpVst;
            NeMuzeBytBinImpVyst = neMuzeBytBinImpVyst;
            NeMuzeBytVstVyst = neMuzeBytVstVyst;
            NeMuzeBytVstVystAnal = neMuzeBytVstVystAnal;
            Tlak = tlak;
            Teplota = teplota;
            Tlak2 = tlak2;
            Teplota2 = teplota2;
            InterniTeplota = interniTeplota;
            NapetiBaterie = napetiBaterie;
            KapacitaBaterie = kapacitaBaterie;
            BarTlak = barTlak;
            GsmSilaSignalu = gsmSilaSignalu;
            NapetiBaterieModemu = napetiBaterieModemu;
            KapacitaBaterieModemu = kapacitaBaterieModemu;
            NapajeciNapeti = napajeciNapeti;
            NapetiAkumulatoru = napetiAkumulatoru;
            KapacitaAkumulatoru = kapacitaAkumulatoru;
            NapetiNabijece = napetiNabijece;
            Akumulator = akumulator;
            Spinac1 = spinac1;
            Spinac2 = spinac2;
            ZatezOdpojena = zatezOdpojena;
            Dobijeni = dobijeni;
            OtevreniVika = otevreniVika;
            Naruseni = naruseni;
            Baterie = baterie;
            ExterniNapajeni = externiNapajeni;
            NapajeniModemu = napajeniModemu;
            ExterniNapajeniModemu = externiNapajeniModemu;
            HlavicePrilozena = hlavicePrilozena;
            NapajeniModemuVyst = napajeniModemuVyst;
        }

        /// <summary>
        /// The counts section leaves out PocetAnalVystup and every Od, Posun and ComboOd field. The
        /// second bracket opens with a comma before Tlak, and the text ends with a space, so any
        /// code that parses this output must allow for both.
        /// </summary>
        public override String ToString()
        {
            // Lists only a subset of the counts and measured values, not the status signals.
            return "Pocet [BinVstup=" + PocetBinVstup.ToString() + ", BinVystup=" + PocetBinVystup.ToString() + ", ImpVstup=" + PocetImpVstup.ToString() + ", ImpSmer=" + PocetImpSmer.ToString() + ", VstupuVF=" + PocetVstupuWiegandVF.ToString() + ", Enkoder=" + PocetEnkoder.ToString() + ", VstupuNamur=" + PocetVstupuNamurVF.ToString() + ", Prut=" + PocetPrut.ToString() + ", ImpVystup=" + PocetImpVystup.ToString() + ", AnalVstup=" + PocetAnalVstup.ToString()
                + "] Vstup [, Tlak=" + Tlak.ToString() + ", Teplota=" + Teplota.ToString() + ", Tlak2=" + Tlak2.ToString() + ", Teplota2=" + Teplota2.ToString() + ", BarTlak=" + BarTlak.ToString() + ", InterniTeplota=" + InterniTeplota.ToString() + ", NapetiBaterie=" + NapetiBaterie.ToString() + ", KapacitaBaterie=" + KapacitaBaterie.ToString() + "] ";
        }

    }
    #endregion


}
