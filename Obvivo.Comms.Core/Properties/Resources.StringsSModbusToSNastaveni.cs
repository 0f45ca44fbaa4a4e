namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string SModbusVeliciny1 {
            get {
                return ResourceManager.GetString("SModbusVeliciny1", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny10 {
            get {
                return ResourceManager.GetString("SModbusVeliciny10", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny11 {
            get {
                return ResourceManager.GetString("SModbusVeliciny11", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny12 {
            get {
                return ResourceManager.GetString("SModbusVeliciny12", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny13 {
            get {
                return ResourceManager.GetString("SModbusVeliciny13", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny14 {
            get {
                return ResourceManager.GetString("SModbusVeliciny14", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny15 {
            get {
                return ResourceManager.GetString("SModbusVeliciny15", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny16 {
            get {
                return ResourceManager.GetString("SModbusVeliciny16", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny17_ {
            get {
                return ResourceManager.GetString("SModbusVeliciny17_", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny18_ {
            get {
                return ResourceManager.GetString("SModbusVeliciny18_", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny19 {
            get {
                return ResourceManager.GetString("SModbusVeliciny19", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny2 {
            get {
                return ResourceManager.GetString("SModbusVeliciny2", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny20 {
            get {
                return ResourceManager.GetString("SModbusVeliciny20", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny21 {
            get {
                return ResourceManager.GetString("SModbusVeliciny21", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny22 {
            get {
                return ResourceManager.GetString("SModbusVeliciny22", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny23 {
            get {
                return ResourceManager.GetString("SModbusVeliciny23", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny24 {
            get {
                return ResourceManager.GetString("SModbusVeliciny24", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny25 {
            get {
                return ResourceManager.GetString("SModbusVeliciny25", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny26 {
            get {
                return ResourceManager.GetString("SModbusVeliciny26", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny27 {
            get {
                return ResourceManager.GetString("SModbusVeliciny27", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny28 {
            get {
                return ResourceManager.GetString("SModbusVeliciny28", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny29 {
            get {
                return ResourceManager.GetString("SModbusVeliciny29", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny3 {
            get {
                return ResourceManager.GetString("SModbusVeliciny3", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny30 {
            get {
                return ResourceManager.GetString("SModbusVeliciny30", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny31 {
            get {
                return ResourceManager.GetString("SModbusVeliciny31", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny4 {
            get {
                return ResourceManager.GetString("SModbusVeliciny4", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny5 {
            get {
                return ResourceManager.GetString("SModbusVeliciny5", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny6 {
            get {
                return ResourceManager.GetString("SModbusVeliciny6", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny7 {
            get {
                return ResourceManager.GetString("SModbusVeliciny7", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny8 {
            get {
                return ResourceManager.GetString("SModbusVeliciny8", resourceCulture);
            }
        }
        
        public static string SModbusVeliciny9 {
            get {
                return ResourceManager.GetString("SModbusVeliciny9", resourceCulture);
            }
        }
        
        public static string SModbusVizAdresa {
            get {
                return ResourceManager.GetString("SModbusVizAdresa", resourceCulture);
            }
        }
        
        public static string SModem {
            get {
                return ResourceManager.GetString("SModem", resourceCulture);
            }
        }
        
        public static string SModemJeNaDvouPortech {
            get {
                return ResourceManager.GetString("SModemJeNaDvouPortech", resourceCulture);
            }
        }
        
        public static string SModemZadny {
            get {
                return ResourceManager.GetString("SModemZadny", resourceCulture);
            }
        }
        
        public static string SModul {
            get {
                return ResourceManager.GetString("SModul", resourceCulture);
            }
        }
        
        public static string SModulAI_UmiJen2Vstupy {
            get {
                return ResourceManager.GetString("SModulAI_UmiJen2Vstupy", resourceCulture);
            }
        }
        
        public static string SModulDIOAdrDMaChybniNastavenModVfPulsu {
            get {
                return ResourceManager.GetString("SModulDIOAdrDMaChybniNastavenModVfPulsu", resourceCulture);
            }
        }
        
        public static string SModulMaVelkouPerioduMereni {
            get {
                return ResourceManager.GetString("SModulMaVelkouPerioduMereni", resourceCulture);
            }
        }
        
        public static string SModulNaNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SModulNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SModulNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SModulSAdresouDNeodpovida {
            get {
                return ResourceManager.GetString("SModulSAdresouDNeodpovida", resourceCulture);
            }
        }
        
        public static string SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SMoodyCitaceGWF {
            get {
                return ResourceManager.GetString("SMoodyCitaceGWF", resourceCulture);
            }
        }
        
        public static string SMoodyCitaceIndexer {
            get {
                return ResourceManager.GetString("SMoodyCitaceIndexer", resourceCulture);
            }
        }
        
        public static string SMoodyCitaceNF {
            get {
                return ResourceManager.GetString("SMoodyCitaceNF", resourceCulture);
            }
        }
        
        public static string SMoodyCitaceVF_Smer {
            get {
                return ResourceManager.GetString("SMoodyCitaceVF_Smer", resourceCulture);
            }
        }
        
        public static string SMoodyCitaceVF {
            get {
                return ResourceManager.GetString("SMoodyCitaceVF", resourceCulture);
            }
        }
        
        public static string smsNoText {
            get {
                return ResourceManager.GetString("smsNoText", resourceCulture);
            }
        }
        
        public static string smsText {
            get {
                return ResourceManager.GetString("smsText", resourceCulture);
            }
        }
        
        public static string SMusitePrehratFW_HWNovejsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFW_HWNovejsi", resourceCulture);
            }
        }
        
        public static string SMusitePrehratFW_HWStarsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFW_HWStarsi", resourceCulture);
            }
        }
        
        public static string SMusitePrehratFWSystemNovejsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFWSystemNovejsi", resourceCulture);
            }
        }
        
        public static string SMusitePrehratFWSystemStarsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFWSystemStarsi", resourceCulture);
            }
        }
        
        public static string SN2MimoMeze {
            get {
                return ResourceManager.GetString("SN2MimoMeze", resourceCulture);
            }
        }
        
        public static string SNacist {
            get {
                return ResourceManager.GetString("SNacist", resourceCulture);
            }
        }
        
        public static string SNahoru {
            get {
                return ResourceManager.GetString("SNahoru", resourceCulture);
            }
        }
        
        public static string SNahradniHodnotaTeplotyMimoMeze {
            get {
                return ResourceManager.GetString("SNahradniHodnotaTeplotyMimoMeze", resourceCulture);
            }
        }
        
        public static string SNahradniHodnotaTlakuMimoMeze {
            get {
                return ResourceManager.GetString("SNahradniHodnotaTlakuMimoMeze", resourceCulture);
            }
        }
        
        public static string SNahravamProgramDoPristroje {
            get {
                return ResourceManager.GetString("SNahravamProgramDoPristroje", resourceCulture);
            }
        }
        
        public static string SNahravaniStart {
            get {
                return ResourceManager.GetString("SNahravaniStart", resourceCulture);
            }
        }
        
        public static string SNahravaniEnd {
            get {
                return ResourceManager.GetString("SNahravaniEnd", resourceCulture);
            }
        }
        
        public static string S_FW_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("S_FW_ALREADY_EXIST", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovoleno {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovoleno", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovolenoSecurity {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoSecurity", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovolenoIncompatible {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoIncompatible", resourceCulture);
            }
        }
        
        public static string SNahravaniSWIndexerIncompatible {
            get {
                return ResourceManager.GetString("SNahravaniSWIndexerIncompatible", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovolenoNepodepsano {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoNepodepsano", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovolenoNepodepsanoPrepinac {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoNepodepsanoPrepinac", resourceCulture);
            }
        }
        
        public static string SNahravaniSWNeniPovolenoPresTCP {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoPresTCP", resourceCulture);
            }
        }
        
        public static string SNahravanySWNeniUreenProTentoPistroj {
            get {
                return ResourceManager.GetString("SNahravanySWNeniUreenProTentoPistroj", resourceCulture);
            }
        }
        
        public static string SNahravanySWPistrojeJeNovijINeVaEVerzeSWProPCAktualizujteSiJej {
            get {
                return ResourceManager.GetString("SNahravanySWPistrojeJeNovijINeVaEVerzeSWProPCAktualizujteSiJej", resourceCulture);
            }
        }
        
        public static string SNahravateStarsiFW {
            get {
                return ResourceManager.GetString("SNahravateStarsiFW", resourceCulture);
            }
        }
        
        public static string SNapodporovanyProtokol {
            get {
                return ResourceManager.GetString("SNapodporovanyProtokol", resourceCulture);
            }
        }
        
        public static string SNastaveniAnalogAbsolutniTlak {
            get {
                return ResourceManager.GetString("SNastaveniAnalogAbsolutniTlak", resourceCulture);
            }
        }
        
        public static string SNastaveniAnalogRozsahDo {
            get {
                return ResourceManager.GetString("SNastaveniAnalogRozsahDo", resourceCulture);
            }
        }
        
        public static string SNastaveniAnalogRozsahOd {
            get {
                return ResourceManager.GetString("SNastaveniAnalogRozsahOd", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacDigit {
            get {
                return ResourceManager.GetString("SNastaveniCitacDigit", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacDigitZakladni {
            get {
                return ResourceManager.GetString("SNastaveniCitacDigitZakladni", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacJinyCOUNTED_IN_NORMAL {
            get {
                return ResourceManager.GetString("SNastaveniCitacJinyCOUNTED_IN_NORMAL", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacJinyMASKA_MOD_CITACNAHR {
            get {
                return ResourceManager.GetString("SNastaveniCitacJinyMASKA_MOD_CITACNAHR", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacMaxPrutok {
            get {
                return ResourceManager.GetString("SNastaveniCitacMaxPrutok", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacMinPrutok {
            get {
                return ResourceManager.GetString("SNastaveniCitacMinPrutok", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacPocetCelychMist {
            get {
                return ResourceManager.GetString("SNastaveniCitacPocetCelychMist", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacPrepAdresaPrep {
            get {
                return ResourceManager.GetString("SNastaveniCitacPrepAdresaPrep", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacTypVstupu {
            get {
                return ResourceManager.GetString("SNastaveniCitacTypVstupu", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacVyrobniCislo {
            get {
                return ResourceManager.GetString("SNastaveniCitacVyrobniCislo", resourceCulture);
            }
        }
        
        public static string SNastaveniCitacZmenaVazbyNaCitac {
            get {
                return ResourceManager.GetString("SNastaveniCitacZmenaVazbyNaCitac", resourceCulture);
            }
        }
        
        public static string SNastaveniDiagnostikaUdalost0 {
            get {
                return ResourceManager.GetString("SNastaveniDiagnostikaUdalost0", resourceCulture);
            }
        }
        
        public static string SNastaveniDigit {
            get {
                return ResourceManager.GetString("SNastaveniDigit", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadAI_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadAI_ELCOR3", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadAO_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadAO_ELCOR3", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadModulu {
            get {
                return ResourceManager.GetString("SNastaveniDownloadModulu", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadHF {
            get {
                return ResourceManager.GetString("SNastaveniDownloadHF", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadIndexer {
            get {
                return ResourceManager.GetString("SNastaveniDownloadIndexer", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadKeyboard {
            get {
                return ResourceManager.GetString("SNastaveniDownloadKeyboard", resourceCulture);
            }
        }
        
        public static string SCteniParamKeyboard {
            get {
                return ResourceManager.GetString("SCteniParamKeyboard", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadNAMUR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadNAMUR", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadOptionELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadOptionELCOR3", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadSCR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadSCR", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadEXT2 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadEXT2", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadSRM_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadSRM_ELCOR3", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadTMR {
            get {
                return ResourceManager.GetString("SNastaveniDownloadTMR", resourceCulture);
            }
        }
        
        public static string SNastaveniDownloadTMR_ELCOR3 {
            get {
                return ResourceManager.GetString("SNastaveniDownloadTMR_ELCOR3", resourceCulture);
            }
        }
        
        public static string SNastaveniHesla {
            get {
                return ResourceManager.GetString("SNastaveniHesla", resourceCulture);
            }
        }
        
        public static string SNastaveniHlavicePrilozena {
            get {
                return ResourceManager.GetString("SNastaveniHlavicePrilozena", resourceCulture);
            }
        }
        
        public static string SNastaveniJednotka {
            get {
                return ResourceManager.GetString("SNastaveniJednotka", resourceCulture);
            }
        }
        
        public static string SNastaveniJmeno {
            get {
                return ResourceManager.GetString("SNastaveniJmeno", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepJeZaklVelicina {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepJeZaklVelicina", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepKompresNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepKompresNahr", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepKompresPrevzata {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepKompresPrevzata", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepNahrKompresibilita {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrKompresibilita", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepNahrTeplota {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrTeplota", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepNahrTlak {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepNahrTlak", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepTeplotaNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepTeplotaNahr", resourceCulture);
            }
        }
        
        public static string SNastaveniKoefPrepTlakNahr {
            get {
                return ResourceManager.GetString("SNastaveniKoefPrepTlakNahr", resourceCulture);
            }
        }
        
        public static string SNastaveniKorekcePlynomeru {
            get {
                return ResourceManager.GetString("SNastaveniKorekcePlynomeru", resourceCulture);
            }
        }
        
        public static string SNastaveniKorekceTlakuTeploty {
            get {
                return ResourceManager.GetString("SNastaveniKorekceTlakuTeploty", resourceCulture);
            }
        }
        
        public static string SNastaveniKorfPrepAdresaTeploty {
            get {
                return ResourceManager.GetString("SNastaveniKorfPrepAdresaTeploty", resourceCulture);
            }
        }
        
        public static string SNastaveniKorfPrepAdresaTlaku {
            get {
                return ResourceManager.GetString("SNastaveniKorfPrepAdresaTlaku", resourceCulture);
            }
        }
        
        public static string SNastaveniKryptovaciKlice {
            get {
                return ResourceManager.GetString("SNastaveniKryptovaciKlice", resourceCulture);
            }
        }
        
        public static string SNastaveniModCitacNahr0 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr0", resourceCulture);
            }
        }
        
        public static string SNastaveniModCitacNahr1 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr1", resourceCulture);
            }
        }
        
        public static string SNastaveniModCitacNahr2 {
            get {
                return ResourceManager.GetString("SNastaveniModCitacNahr2", resourceCulture);
            }
        }
        
        public static string SNastaveniModulHFKorekce {
            get {
                return ResourceManager.GetString("SNastaveniModulHFKorekce", resourceCulture);
            }
        }
        
        public static string SNastaveniObnovaDatovychArchivu {
            get {
                return ResourceManager.GetString("SNastaveniObnovaDatovychArchivu", resourceCulture);
            }
        }
        
        public static string SNastaveniOfset {
            get {
                return ResourceManager.GetString("SNastaveniOfset", resourceCulture);
            }
        }
        
        public static string SNastaveniOknoCasTarif0 {
            get {
                return ResourceManager.GetString("SNastaveniOknoCasTarif0", resourceCulture);
            }
        }
        
        public static string SNastaveniOknoCasTarif1 {
            get {
                return ResourceManager.GetString("SNastaveniOknoCasTarif1", resourceCulture);
            }
        }
        
        public static string SNastaveniOknoTarif0 {
            get {
                return ResourceManager.GetString("SNastaveniOknoTarif0", resourceCulture);
            }
        }
        
        public static string SNastaveniOknoTarif1 {
            get {
                return ResourceManager.GetString("SNastaveniOknoTarif1", resourceCulture);
            }
        }
        
        public static string SNastaveniOznaceni {
            get {
                return ResourceManager.GetString("SNastaveniOznaceni", resourceCulture);
            }
        }
        
        public static string SNastaveniPripojeniBaterie {
            get {
                return ResourceManager.GetString("SNastaveniPripojeniBaterie", resourceCulture);
            }
        }
        
        public static string SNastaveniRokID {
            get {
                return ResourceManager.GetString("SNastaveniRokID", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemAktivaceDefault {
            get {
                return ResourceManager.GetString("SNastaveniSystemAktivaceDefault", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemArchivKomunikace {
            get {
                return ResourceManager.GetString("SNastaveniSystemArchivKomunikace", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemBitControlCOM1_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlCOM1_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemBitControlCOM2_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlCOM2_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemBitControlIR_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlIR_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemBitControlModem_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemBitControlModem_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Adresa1 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Adresa1", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Adresa2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Adresa2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Ar {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Ar", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C10H22 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C10H22", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C1H4 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C1H4", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C2H6 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C2H6", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C3H8 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C3H8", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C6H14 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C6H14", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C7H16 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C7H16", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C8H18 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C8H18", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2C9H20 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2C9H20", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2CO {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2CO", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2CO2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2CO2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2H2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2H2O {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2O", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2H2S {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2H2S", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2He {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2He", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Hutnota {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Hutnota", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2iC4H10 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2iC4H10", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2iC5H12 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2iC5H12", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Identifikace {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Identifikace", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2N2H2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2N2H2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2nC4H10 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2nC4H10", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2nC5H12 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2nC5H12", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2O2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2O2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2PocetZaklVelicin {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2PocetZaklVelicin", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Prepocet {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Prepocet", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Protokol {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Protokol", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2Rychlost {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2Rychlost", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2RychlostIR {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2RychlostIR", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2SpalneTeplo {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2SpalneTeplo", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2VztaznaTeplota {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2VztaznaTeplota", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemElcor2VztaznyTlak {
            get {
                return ResourceManager.GetString("SNastaveniSystemElcor2VztaznyTlak", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemEXC_CHYBNANORMA {
            get {
                return ResourceManager.GetString("SNastaveniSystemEXC_CHYBNANORMA", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemEXC_KRITERIUMVB {
            get {
                return ResourceManager.GetString("SNastaveniSystemEXC_KRITERIUMVB", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemEXC_PARAM_PLYNU {
            get {
                return ResourceManager.GetString("SNastaveniSystemEXC_PARAM_PLYNU", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemHesel {
            get {
                return ResourceManager.GetString("SNastaveniSystemHesel", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemJazykPristroje {
            get {
                return ResourceManager.GetString("SNastaveniSystemJazykPristroje", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemJednotkyHustota {
            get {
                return ResourceManager.GetString("SNastaveniSystemJednotkyHustota", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemKonecVymenyPlynomeru {
            get {
                return ResourceManager.GetString("SNastaveniSystemKonecVymenyPlynomeru", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemKonecVymenyPlynomeru2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemKonecVymenyPlynomeru2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMaxMezTlaku {
            get {
                return ResourceManager.GetString("SNastaveniSystemMaxMezTlaku", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2ArchivFakturaceCasPrepnuti {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2ArchivFakturaceCasPrepnuti", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2ArchivFakturaceDenMesicOerioda {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2ArchivFakturaceDenMesicOerioda", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2ArchivFakturaceDuvodPrepnuti {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2ArchivFakturaceDuvodPrepnuti", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2BitControl0 {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2BitControl0", resourceCulture);
            }
        }
    }
}
