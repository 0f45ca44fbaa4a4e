namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        public static string SParametryObsahujiUniPrutok {
            get {
                return ResourceManager.GetString("SParametryObsahujiUniPrutok", resourceCulture);
            }
        }

        public static string SParametryVPCNejsouStejne {
            get {
                return ResourceManager.GetString("SParametryVPCNejsouStejne", resourceCulture);
            }
        }
        
        public static string spareConstantValuesText {
            get {
                return ResourceManager.GetString("spareConstantValuesText", resourceCulture);
            }
        }
        
        public static string SPasivni {
            get {
                return ResourceManager.GetString("SPasivni", resourceCulture);
            }
        }
        
        public static string SPatek {
            get {
                return ResourceManager.GetString("SPatek", resourceCulture);
            }
        }
        
        public static string SPatnyFormatSouboru {
            get {
                return ResourceManager.GetString("SPatnyFormatSouboru", resourceCulture);
            }
        }
        
        public static string SPerioda {
            get {
                return ResourceManager.GetString("SPerioda", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu0 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu0", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu1 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu1", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu2 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu2", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu3 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu3", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu4 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu4", resourceCulture);
            }
        }
        
        public static string SPeriodaFakturacnihoArchivu5 {
            get {
                return ResourceManager.GetString("SPeriodaFakturacnihoArchivu5", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu10min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu10min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu10s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu10s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu15min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu15min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu15s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu15s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu1hod {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu1hod", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu1min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu1min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu1s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu1s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu2min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu2min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu2s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu2s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu30min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu30min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu30s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu30s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu5min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu5min", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu5s {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu5s", resourceCulture);
            }
        }
        
        public static string SPeriodaMereniArchivu6min {
            get {
                return ResourceManager.GetString("SPeriodaMereniArchivu6min", resourceCulture);
            }
        }
        
        public static string SPistrojNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SPistrojNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SPistrojSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SPistrojSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", resourceCulture);
            }
        }
        
        public static string SPocetChybArchFlash {
            get {
                return ResourceManager.GetString("SPocetChybArchFlash", resourceCulture);
            }
        }
        
        public static string SPocetIntModem {
            get {
                return ResourceManager.GetString("SPocetIntModem", resourceCulture);
            }
        }
        
        public static string SPocetKlavRuseni {
            get {
                return ResourceManager.GetString("SPocetKlavRuseni", resourceCulture);
            }
        }
        
        public static string SPocetKlavStisk {
            get {
                return ResourceManager.GetString("SPocetKlavStisk", resourceCulture);
            }
        }
        
        public static string SPocetModemVypadekExt {
            get {
                return ResourceManager.GetString("SPocetModemVypadekExt", resourceCulture);
            }
        }
        
        public static string SPocetOdeslanychBytu {
            get {
                return ResourceManager.GetString("SPocetOdeslanychBytu", resourceCulture);
            }
        }
        
        public static string SPocetOpusteniBackup {
            get {
                return ResourceManager.GetString("SPocetOpusteniBackup", resourceCulture);
            }
        }
        
        public static string SPocetPrijatychBytu {
            get {
                return ResourceManager.GetString("SPocetPrijatychBytu", resourceCulture);
            }
        }
        
        public static string SPocetTCPDat {
            get {
                return ResourceManager.GetString("SPocetTCPDat", resourceCulture);
            }
        }
        
        public static string SPocetUlozeniParametru {
            get {
                return ResourceManager.GetString("SPocetUlozeniParametru", resourceCulture);
            }
        }
        
        public static string SPocetVymenaBatEVC {
            get {
                return ResourceManager.GetString("SPocetVymenaBatEVC", resourceCulture);
            }
        }
        
        public static string SPocetVymenaBatModem {
            get {
                return ResourceManager.GetString("SPocetVymenaBatModem", resourceCulture);
            }
        }
        
        public static string SPocetVypadekExt {
            get {
                return ResourceManager.GetString("SPocetVypadekExt", resourceCulture);
            }
        }
        
        public static string SPocetZapisuParam {
            get {
                return ResourceManager.GetString("SPocetZapisuParam", resourceCulture);
            }
        }
        
        public static string SPocetZaznamu {
            get {
                return ResourceManager.GetString("SPocetZaznamu", resourceCulture);
            }
        }
        
        public static string SPodminka {
            get {
                return ResourceManager.GetString("SPodminka", resourceCulture);
            }
        }
        
        public static string SPodsystemNeniPodporovan {
            get {
                return ResourceManager.GetString("SPodsystemNeniPodporovan", resourceCulture);
            }
        }
        
        public static string SPokracovat {
            get {
                return ResourceManager.GetString("SPokracovat", resourceCulture);
            }
        }
        
        public static string SPoleDelkyVystupuUzivatelskeDen {
            get {
                return ResourceManager.GetString("SPoleDelkyVystupuUzivatelskeDen", resourceCulture);
            }
        }
        
        public static string SPoleDelkyVystupuUzivatelskeMesic {
            get {
                return ResourceManager.GetString("SPoleDelkyVystupuUzivatelskeMesic", resourceCulture);
            }
        }
        
        public static string SPondeli {
            get {
                return ResourceManager.GetString("SPondeli", resourceCulture);
            }
        }
        
        public static string SPoradovaCislaNejsouVzestupna {
            get {
                return ResourceManager.GetString("SPoradovaCislaNejsouVzestupna", resourceCulture);
            }
        }
        
        public static string SPoradovaCislaNejsouVzestupnaPrecislovat {
            get {
                return ResourceManager.GetString("SPoradovaCislaNejsouVzestupnaPrecislovat", resourceCulture);
            }
        }
        
        public static string SPortSLOT0 {
            get {
                return ResourceManager.GetString("SPortSLOT0", resourceCulture);
            }
        }
        
        public static string SPoslChybaModem {
            get {
                return ResourceManager.GetString("SPoslChybaModem", resourceCulture);
            }
        }
        
        public static string SPoStrukture {
            get {
                return ResourceManager.GetString("SPoStrukture", resourceCulture);
            }
        }
        
        public static string SPoVelicine {
            get {
                return ResourceManager.GetString("SPoVelicine", resourceCulture);
            }
        }
        
        public static string SPozorZmenenaModbusMapa {
            get {
                return ResourceManager.GetString("SPozorZmenenaModbusMapa", resourceCulture);
            }
        }
        
        public static string SPozorZmenenaQuickButtonMapa {
            get {
                return ResourceManager.GetString("SPozorZmenenaQuickButtonMapa", resourceCulture);
            }
        }
        
        public static string SPracovniMody0 {
            get {
                return ResourceManager.GetString("SPracovniMody0", resourceCulture);
            }
        }
        
        public static string SPracovniMody1 {
            get {
                return ResourceManager.GetString("SPracovniMody1", resourceCulture);
            }
        }
        
        public static string SPracovniMody2 {
            get {
                return ResourceManager.GetString("SPracovniMody2", resourceCulture);
            }
        }
        
        public static string SPrazdneOznaceniVeliciny {
            get {
                return ResourceManager.GetString("SPrazdneOznaceniVeliciny", resourceCulture);
            }
        }
        
        public static string SPrazdnyNazevVeliciny {
            get {
                return ResourceManager.GetString("SPrazdnyNazevVeliciny", resourceCulture);
            }
        }
        
        public static string SPrekrocenaMaxKorekce {
            get {
                return ResourceManager.GetString("SPrekrocenaMaxKorekce", resourceCulture);
            }
        }
        
        public static string SPrekrocenPocetPocatecnichBytu {
            get {
                return ResourceManager.GetString("SPrekrocenPocetPocatecnichBytu", resourceCulture);
            }
        }
        
        public static string SPrekrocenPocetRadkuTabulky {
            get {
                return ResourceManager.GetString("SPrekrocenPocetRadkuTabulky", resourceCulture);
            }
        }
        
        public static string SPrepinacNeniPrepnutCidloNeakceptovano {
            get {
                return ResourceManager.GetString("SPrepinacNeniPrepnutCidloNeakceptovano", resourceCulture);
            }
        }
        
        public static string SPricina {
            get {
                return ResourceManager.GetString("SPricina", resourceCulture);
            }
        }
        
        public static string SPrikazNebylProveden {
            get {
                return ResourceManager.GetString("SPrikazNebylProveden", resourceCulture);
            }
        }
        
        public static string SPrilozeniHlaviceVC {
            get {
                return ResourceManager.GetString("SPrilozeniHlaviceVC", resourceCulture);
            }
        }
        
        public static string SPristrojMaJineVC {
            get {
                return ResourceManager.GetString("SPristrojMaJineVC", resourceCulture);
            }
        }
        
        public static string SPristrojNeniPodporovan {
            get {
                return ResourceManager.GetString("SPristrojNeniPodporovan", resourceCulture);
            }
        }
        
        public static string SPristrojNepodporujeSNAM {
            get {
                return ResourceManager.GetString("SPristrojNepodporujeSNAM", resourceCulture);
            }
        }
        
        public static string SPristrojNeumiModulHF {
            get {
                return ResourceManager.GetString("SPristrojNeumiModulHF", resourceCulture);
            }
        }
        
        public static string SPristupAdmin {
            get {
                return ResourceManager.GetString("SPristupAdmin", resourceCulture);
            }
        }
        
        public static string SPristupProCteni {
            get {
                return ResourceManager.GetString("SPristupProCteni", resourceCulture);
            }
        }
        
        public static string SPristupProZapis {
            get {
                return ResourceManager.GetString("SPristupProZapis", resourceCulture);
            }
        }
        
        public static string SPristupService {
            get {
                return ResourceManager.GetString("SPristupService", resourceCulture);
            }
        }
        
        public static string SPristupUzivatele1 {
            get {
                return ResourceManager.GetString("SPristupUzivatele1", resourceCulture);
            }
        }
        
        public static string SPristupUzivatele2 {
            get {
                return ResourceManager.GetString("SPristupUzivatele2", resourceCulture);
            }
        }
        
        public static string SPristupUzivatele3 {
            get {
                return ResourceManager.GetString("SPristupUzivatele3", resourceCulture);
            }
        }
        
        public static string SProfil {
            get {
                return ResourceManager.GetString("SProfil", resourceCulture);
            }
        }
        
        public static string SProgramCounter {
            get {
                return ResourceManager.GetString("SProgramCounter", resourceCulture);
            }
        }
        
        public static string SProgramData {
            get {
                return ResourceManager.GetString("SProgramData", resourceCulture);
            }
        }
        
        public static string SProtokolCTR {
            get {
                return ResourceManager.GetString("SProtokolCTR", resourceCulture);
            }
        }
        
        public static string SProtokolCTR_EN {
            get {
                return ResourceManager.GetString("SProtokolCTR_EN", resourceCulture);
            }
        }
        
        public static string SProtokolDetekovat {
            get {
                return ResourceManager.GetString("SProtokolDetekovat", resourceCulture);
            }
        }
        
        public static string SProtokolDLMS {
            get {
                return ResourceManager.GetString("SProtokolDLMS", resourceCulture);
            }
        }
        
        public static string SProtokolDLMS_IR {
            get {
                return ResourceManager.GetString("SProtokolDLMS_IR", resourceCulture);
            }
        }
        
        public static string SProtokolDMB {
            get {
                return ResourceManager.GetString("SProtokolDMB", resourceCulture);
            }
        }
        
        public static string SProtokolDMBRadio {
            get {
                return ResourceManager.GetString("SProtokolDMBRadio", resourceCulture);
            }
        }
        
        public static string SProtokolELGAS {
            get {
                return ResourceManager.GetString("SProtokolELGAS", resourceCulture);
            }
        }
        
        public static string SProtokolGAZ_MODEM {
            get {
                return ResourceManager.GetString("SProtokolGAZ_MODEM", resourceCulture);
            }
        }
    }
}
