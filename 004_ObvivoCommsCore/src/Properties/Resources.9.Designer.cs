namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        public static string SNahravaniSWIndexerIncompatible {
            get {
                return ResourceManager.GetString("SNahravaniSWIndexerIncompatible", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravaniSWNeniPovolenoNepodepsano {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoNepodepsano", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravaniSWNeniPovolenoNepodepsanoPrepinac {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoNepodepsanoPrepinac", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravaniSWNeniPovolenoPresTCP {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoPresTCP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravanySWNeniUreenProTentoPistroj {
            get {
                return ResourceManager.GetString("SNahravanySWNeniUreenProTentoPistroj", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravanySWPistrojeJeNovijINeVaEVerzeSWProPCAktualizujteSiJej {
            get {
                return ResourceManager.GetString("SNahravanySWPistrojeJeNovijINeVaEVerzeSWProPCAktualizujteSiJej", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNahravateStarsiFW {
            get {
                return ResourceManager.GetString("SNahravateStarsiFW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNapodporovanyProtokol {
            get {
                return ResourceManager.GetString("SNapodporovanyProtokol", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniAnalogAbsolutniTlak {
            get {
                return ResourceManager.GetString("SNastaveniAnalogAbsolutniTlak", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniAnalogRozsahDo {
            get {
                return ResourceManager.GetString("SNastaveniAnalogRozsahDo", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniAnalogRozsahOd {
            get {
                return ResourceManager.GetString("SNastaveniAnalogRozsahOd", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacDigit {
            get {
                return ResourceManager.GetString("SNastaveniCitacDigit", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacDigitZakladni {
            get {
                return ResourceManager.GetString("SNastaveniCitacDigitZakladni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacJinyCOUNTED_IN_NORMAL {
            get {
                return ResourceManager.GetString("SNastaveniCitacJinyCOUNTED_IN_NORMAL", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacJinyMASKA_MOD_CITACNAHR {
            get {
                return ResourceManager.GetString("SNastaveniCitacJinyMASKA_MOD_CITACNAHR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacMaxPrutok {
            get {
                return ResourceManager.GetString("SNastaveniCitacMaxPrutok", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacMinPrutok {
            get {
                return ResourceManager.GetString("SNastaveniCitacMinPrutok", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacPocetCelychMist {
            get {
                return ResourceManager.GetString("SNastaveniCitacPocetCelychMist", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacPrepAdresaPrep {
            get {
                return ResourceManager.GetString("SNastaveniCitacPrepAdresaPrep", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacTypVstupu {
            get {
                return ResourceManager.GetString("SNastaveniCitacTypVstupu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacVyrobniCislo {
            get {
                return ResourceManager.GetString("SNastaveniCitacVyrobniCislo", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniCitacZmenaVazbyNaCitac {
            get {
                return ResourceManager.GetString("SNastaveniCitacZmenaVazbyNaCitac", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDiagnostikaUdalost0 {
            get {
                return ResourceManager.GetString("SNastaveniDiagnostikaUdalost0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDigit {
            get {
                return ResourceManager.GetString("SNastaveniDigit", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadAI_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadAI_ELCOR3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadAO_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadAO_ELCOR3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadModulu {
            get {
                return ResourceManager.GetString("SNastaveniDownloadModulu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadHF {
            get {
                return ResourceManager.GetString("SNastaveniDownloadHF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadIndexer {
            get {
                return ResourceManager.GetString("SNastaveniDownloadIndexer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadKeyboard {
            get {
                return ResourceManager.GetString("SNastaveniDownloadKeyboard", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SCteniParamKeyboard {
            get {
                return ResourceManager.GetString("SCteniParamKeyboard", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadNAMUR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadNAMUR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadOptionELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadOptionELCOR3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadSCR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadSCR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadEXT2 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadEXT2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadSRM_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadSRM_ELCOR3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadTMR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadTMR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniDownloadTMR_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadTMR_ELCOR3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniHesla {
            get {
                return ResourceManager.GetString("SNastaveniHesla", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniHlavicePrilozena {
            get {
                return ResourceManager.GetString("SNastaveniHlavicePrilozena", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniJednotka {
            get {
                return ResourceManager.GetString("SNastaveniJednotka", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniJmeno {
            get {
                return ResourceManager.GetString("SNastaveniJmeno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepJeZaklVelicina {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepJeZaklVelicina", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepKompresNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepKompresNahr", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepKompresPrevzata {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepKompresPrevzata", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepNahrKompresibilita {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrKompresibilita", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepNahrTeplota {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrTeplota", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepNahrTlak {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrTlak", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepTeplotaNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepTeplotaNahr", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKoefPrepTlakNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepTlakNahr", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKorekcePlynomeru {
            get {
                return ResourceManager.GetString("SNastaveniKorekcePlynomeru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKorekceTlakuTeploty {
            get {
                return ResourceManager.GetString("SNastaveniKorekceTlakuTeploty", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKorfPrepAdresaTeploty {
            get {
                return ResourceManager.GetString("SNastaveniKorfPrepAdresaTeploty", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKorfPrepAdresaTlaku {
            get {
                return ResourceManager.GetString("SNastaveniKorfPrepAdresaTlaku", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniKryptovaciKlice {
            get {
                return ResourceManager.GetString("SNastaveniKryptovaciKlice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniModCitacNahr0 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniModCitacNahr1 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniModCitacNahr2 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniModulHFKorekce {
            get {
                return ResourceManager.GetString("SNastaveniModulHFKorekce", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniObnovaDatovychArchivu {
            get {
                return ResourceManager.GetString("SNastaveniObnovaDatovychArchivu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOfset {
            get {
                return ResourceManager.GetString("SNastaveniOfset", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOknoCasTarif0 {
            get {
                return ResourceManager.GetString("SNastaveniOknoCasTarif0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOknoCasTarif1 {
            get {
                return ResourceManager.GetString("SNastaveniOknoCasTarif1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOknoTarif0 {
            get {
                return ResourceManager.GetString("SNastaveniOknoTarif0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOknoTarif1 {
            get {
                return ResourceManager.GetString("SNastaveniOknoTarif1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniOznaceni {
            get {
                return ResourceManager.GetString("SNastaveniOznaceni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniPripojeniBaterie {
            get {
                return ResourceManager.GetString("SNastaveniPripojeniBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniRokID {
            get {
                return ResourceManager.GetString("SNastaveniRokID", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemAktivaceDefault {
            get {
                return ResourceManager.GetString("SNastaveniSystemAktivaceDefault", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemArchivKomunikace {
            get {
                return ResourceManager.GetString("SNastaveniSystemArchivKomunikace", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemBitControlCOM1_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlCOM1_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemBitControlCOM2_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlCOM2_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemBitControlIR_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlIR_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemBitControlModem_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlModem_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2Adresa1 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Adresa1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2Adresa2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Adresa2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2Ar {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Ar", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C10H22 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C10H22", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C1H4 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C1H4", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C2H6 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C2H6", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C3H8 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C3H8", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C6H14 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C6H14", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C7H16 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C7H16", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C8H18 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C8H18", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2C9H20 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C9H20", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2CO {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2CO", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2CO2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2CO2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2H2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2H2O {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2O", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SNastaveniSystemElcor2H2S {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2S", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
