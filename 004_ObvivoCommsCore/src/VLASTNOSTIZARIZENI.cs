/*
 * Holds the input/output layout and a set of further int values for one device, all as public
 * fields filled once by the constructor. Most I/O kinds come as a group of four ints: a count plus
 * Od, Posun and ComboOd values. A few kinds have only a count. Four Boolean flags follow, then a
 * long run of ints that the class itself never interprets. ToString renders only the counts and
 * the first few of those ints as CRLF-separated text.
 */
using System;
using System.Linq;
using System.Resources;

namespace Obvivo.Comms.Core
{
    /// <summary>
    /// No method here computes, validates or cross-checks fields. Whoever builds an instance must
    /// keep each count consistent with its Od, Posun and ComboOd values.
    /// </summary>
    public class VLASTNOSTIZARIZENI
    {
        /// <summary>
        /// Binary inputs come as a count followed by Od, Posun and ComboOd. The same four-field
        /// pattern repeats for binary outputs, impulse inputs, impulse outputs, analog inputs and
        /// analog outputs.
        /// </summary>
        public int PocetBinVstup;
        public int BinVstupOd;
        public int PosunBinVstup;
        public int BinVstupComboOd;
        public int PocetBinVystup;
        public int BinVystupOd;

        public int PosunBinVystup;
        public int BinVystupComboOd;
        public int PocetImpVstup;
        public int ImpVstupOd;
        public int PosunImpVstup;
        public int ImpVstupComboOd;
        /// <summary>
        /// These kinds have only a count, with no Od, Posun or ComboOd companions: PocetImpSmer,
        /// PocetVstupuWiegandVF, PocetEnkoder, PocetVstupuNamurVF and PocetPrut.
        /// </summary>
        public int PocetImpSmer;
        public int PocetVstupuWiegandVF;
        public int PocetEnkoder;
        public int PocetVstupuNamurVF;
        public int PocetPrut;
        public int PocetImpVystup;
        public int ImpVystupOd;
        public int PosunImpVystup;
        public int ImpVystupComboOd;
        public int PocetAnalVstup;
        public int AnalVstupOd;
        public int PosunAnalVstup;
        public int AnalVstupComboOd;
        public int PocetAnalVystup;
        public int AnalVystupOd;
        public int PosunAnalVystup;
        public int AnalVystupComboOd;
        /// <summary>
        /// Four independent flags stored as given. Nothing in this class enforces them against the
        /// counts above.
        /// </summary>
        public Boolean NeMuzeBytBinImpVst;
        public Boolean NeMuzeBytBinImpVyst;
        public Boolean NeMuzeBytVstVyst;
        public Boolean NeMuzeBytVstVystAnal;
        /// <summary>
        /// From here on every value is a plain int, including ones named like states, such as
        /// Spinac1 or OtevreniVika. The class does not say whether they hold readings, indexes or
        /// flags, so treat them only as the numbers stored.
        /// </summary>
        public int Tlak;
        public int Teplota;
        public int Tlak2;
        public int Teplota2;
        public int InterniTeplota;
        public int NapetiBaterie;
        public int KapacitaBaterie;
        public int BarTlak;
        public int GsmSilaSignalu;
        public int NapetiBaterieModemu;
        public int KapacitaBaterieModemu;
        public int NapajeciNapeti;
        public int NapetiAkumulatoru;
        public int KapacitaAkumulatoru;
        public int NapetiNabijece;
        public int Akumulator;
        public int Spinac1;
        public int Spinac2;
        public int ZatezOdpojena;
        public int Dobijeni;
        public int OtevreniVika;
        public int Naruseni;
        public int Baterie;
        public int ExterniNapajeni;
        public int NapajeniModemu;
        public int ExterniNapajeniModemu;
        public int HlavicePrilozena;
        public int NapajeniModemuVyst;

        /// <summary>
        /// Assigns each of the 61 arguments to the same-named field in order. All but four
        /// parameters are int, so a shifted or swapped argument compiles and lands in the wrong
        /// field without any error. When adding a field, keep the call order in step with this
        /// list.
        /// </summary>
        public VLASTNOSTIZARIZENI(int pocetBinVstup, int binVstupOd, int posunBinVstup, int binVstupComboOd, int pocetBinVystup,
            int binVystupOd, int posunBinVystup, int binVystupComboOd, int pocetImpVstup, int impVstupOd,
            int posunImpVstup, int impVstupComboOd, int pocetImpSmer, int pocetVstupuWiegandVF, int pocetEnkoder, int pocetVstupuNamurVF, int pocetPrut, int pocetImpVystup,
            int impVystupOd, int posunImpVystup, int impVystupComboOd, int pocetAnalVstup,
            int analVstupOd, int posunAnalVstup, int analVstupComboOd, int pocetAnalVystup, int analVystupOd, int posunAnalVystup, int analVystupComboOd,
            Boolean neMuzeBytBinImpVst, Boolean neMuzeBytBinImpVyst, Boolean neMuzeBytVstVyst, Boolean neMuzeBytVstVystAnal, int tlak, int teplota,
            int tlak2, int teplota2, int interniTeplota, int napetiBaterie, int kapacitaBaterie, int barTlak, int gsmSilaSignalu, int napetiBaterieModemu, int kapacitaBaterieModemu,
            int napajeciNapeti, int napetiAkumulatoru, int kapacitaAkumulatoru, int napetiNabijece, int akumulator, int spinac1, int spinac2, int zatezOdpojena, int dobijeni,
            int otevreniVika, int naruseni, int baterie, int externiNapajeni, int napajeniModemu, int externiNapajeniModemu, int hlavicePrilozena, int napajeniModemuVyst)
        {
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

        public override string ToString()
        {
            // Every label starts with CRLF, so the text begins with an empty line. It lists
            // PocetBinVstup, PocetBinVystup, PocetImpVstup, PocetImpSmer, PocetVstupuWiegandVF,
            // PocetEnkoder, PocetVstupuNamurVF, PocetPrut, PocetImpVystup and PocetAnalVstup. It
            // then lists Tlak, Teplota, Tlak2, Teplota2, BarTlak, InterniTeplota, NapetiBaterie
            // and KapacitaBaterie. No Od, Posun, ComboOd or Boolean field is printed.
            string toRet = string.Concat(
                "\r\nBin vst:", PocetBinVstup.ToString(),              
                "\r\nV\\V:", PocetBinVystup.ToString(),
                "\r\nImp vst: ", PocetImpVstup.ToString(),
                "\r\nPocetImpSmer: ", PocetImpSmer.ToString(),
                "\r\nPocetVstupuWiegand: ", PocetVstupuWiegandVF.ToString(),
                "\r\nPocet bloku enkoderu: ", PocetEnkoder.ToString(),
                "\r\nPocet bloku namur vf: ", PocetVstupuNamurVF.ToString(),
                "\r\nPolet prut: ", PocetPrut.ToString(),
                "\r\nImpVyst: ", PocetImpVystup.ToString(),
                "\r\nAnVst: ", PocetAnalVstup.ToString(),
                
                "\r\nTlak: ", Tlak.ToString(),
                "\r\nTeplota: ", Teplota.ToString(),
                "\r\nTlak2: ", Tlak2.ToString(),
                "\r\nTeplota2: ", Teplota2.ToString(),
                "\r\nBarTlak: ", BarTlak.ToString(),
                "\r\nInt teplota: ", InterniTeplota.ToString(),
                "\r\nNapeti bat: ", NapetiBaterie.ToString(),
                "\r\nKapacita bat: ", KapacitaBaterie.ToString(),
                "\r\nKapacitaBaterieModemu: ");

            return toRet;

        }
    }
}
