namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        public static string STypOknaWakeUp {
            get {
                return ResourceManager.GetString("STypOknaWakeUp", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGA8_92DC {
            get {
                return ResourceManager.GetString("STypyNoremAGA8_92DC", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGA8_92DC_nova {
            get {
                return ResourceManager.GetString("STypyNoremAGA8_92DC_nova", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGA8G1 {
            get {
                return ResourceManager.GetString("STypyNoremAGA8G1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGA8G2 {
            get {
                return ResourceManager.GetString("STypyNoremAGA8G2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGAmod {
            get {
                return ResourceManager.GetString("STypyNoremAGAmod", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremAGANX19 {
            get {
                return ResourceManager.GetString("STypyNoremAGANX19", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremSGERG88 {
            get {
                return ResourceManager.GetString("STypyNoremSGERG88", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremSGERGmodH2 {
            get {
                return ResourceManager.GetString("STypyNoremSGERGmodH2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremSGERG88_nova {
            get {
                return ResourceManager.GetString("STypyNoremSGERG88_nova", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremGOST30319_2 {
            get {
                return ResourceManager.GetString("STypyNoremGOST30319_2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremGOST30319_3 {
            get {
                return ResourceManager.GetString("STypyNoremGOST30319_3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremGOSTNX19MOD {
            get {
                return ResourceManager.GetString("STypyNoremGOSTNX19MOD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyNoremKonst {
            get {
                return ResourceManager.GetString("STypyNoremKonst", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyPrepKonst {
            get {
                return ResourceManager.GetString("STypyPrepKonst", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyPrepPocitana {
            get {
                return ResourceManager.GetString("STypyPrepPocitana", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string STypyPrepPrevzata {
            get {
                return ResourceManager.GetString("STypyPrepPrevzata", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUlozitJako {
            get {
                return ResourceManager.GetString("SUlozitJako", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUltrasonicky {
            get {
                return ResourceManager.GetString("SUltrasonicky", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sundayText {
            get {
                return ResourceManager.GetString("sundayText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUpravenaPeriodaMereni {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUpravenaPeriodaMereniBack {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereniBack", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUpravenaPeriodaMereniBack2 {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereniBack2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUpravitPeriodaMereniVsechZarizeni {
            get {
                return ResourceManager.GetString("SUpravitPeriodaMereniVsechZarizeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUsbCountBytes {
            get {
                return ResourceManager.GetString("SUsbCountBytes", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUtery {
            get {
                return ResourceManager.GetString("SUtery", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUzivDefDen {
            get {
                return ResourceManager.GetString("SUzivDefDen", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SUzivDefMes {
            get {
                return ResourceManager.GetString("SUzivDefMes", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVarianta {
            get {
                return ResourceManager.GetString("SVarianta", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVariantaModbus0 {
            get {
                return ResourceManager.GetString("SVariantaModbus0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVariantaModbus1 {
            get {
                return ResourceManager.GetString("SVariantaModbus1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVariantaModbus2 {
            get {
                return ResourceManager.GetString("SVariantaModbus2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVariantaModbus3 {
            get {
                return ResourceManager.GetString("SVariantaModbus3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinaMaNepovoleneJednotky {
            get {
                return ResourceManager.GetString("SVelicinaMaNepovoleneJednotky", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinaMaNepovolenyRozsah {
            get {
                return ResourceManager.GetString("SVelicinaMaNepovolenyRozsah", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou {
            get {
                return ResourceManager.GetString("SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinaNeexistuje {
            get {
                return ResourceManager.GetString("SVelicinaNeexistuje", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinaNemaSpravneVazbyNaVstupniVeliciny {
            get {
                return ResourceManager.GetString("SVelicinaNemaSpravneVazbyNaVstupniVeliciny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelicinyStatSeNearchivuji {
            get {
                return ResourceManager.GetString("SVelicinyStatSeNearchivuji", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaAktivniUrovenLog1 {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaAktivniUrovenLog1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaBinarniVystup {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaBinarniVystup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaDlouhyCasSepnuti {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaDlouhyCasSepnuti", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaKratkyCasRozepnuti {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaKratkyCasRozepnuti", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaRychlaPeriodaArchivu {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaRychlaPeriodaArchivu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkaSpotrebaRychlaPeriodaMereni {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaRychlaPeriodaMereni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkyDigitVFPulsu {
            get {
                return ResourceManager.GetString("SVelkyDigitVFPulsu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkyPrutokMalePretoceni {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkyPrutokMalePretoceni1 {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVelkyPrutokMalePretoceni2 {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVF {
            get {
                return ResourceManager.GetString("SVF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVolaniMapa0 {
            get {
                return ResourceManager.GetString("SVolaniMapa0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVolaniMapa1 {
            get {
                return ResourceManager.GetString("SVolaniMapa1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVychoziTarif {
            get {
                return ResourceManager.GetString("SVychoziTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVycitaniZruseno {
            get {
                return ResourceManager.GetString("SVycitaniZruseno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVymenaBaterie {
            get {
                return ResourceManager.GetString("SVymenaBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVymenteDekoder {
            get {
                return ResourceManager.GetString("SVymenteDekoder", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVyskaNadMoremMimoMeze {
            get {
                return ResourceManager.GetString("SVyskaNadMoremMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVyznamPrepinaceCastecny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceCastecny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVyznamPrepinaceUplny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceUplny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVyznamPrepinaceZadny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceZadny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVztaznaTeplotaMimoMeze {
            get {
                return ResourceManager.GetString("SVztaznaTeplotaMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SVztaznyTlakMimoMeze {
            get {
                return ResourceManager.GetString("SVztaznyTlakMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SWarning {
            get {
                return ResourceManager.GetString("SWarning", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SWriteUsbError {
            get {
                return ResourceManager.GetString("SWriteUsbError", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string synchronizeDateTimeGroupBox {
            get {
                return ResourceManager.GetString("synchronizeDateTimeGroupBox", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string synchronizeDateTimeWithPCButtonText {
            get {
                return ResourceManager.GetString("synchronizeDateTimeWithPCButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SystemParameters {
            get {
                return ResourceManager.GetString("SystemParameters", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZadavatePrazdnouRovnici {
            get {
                return ResourceManager.GetString("SZadavatePrazdnouRovnici", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZadejteHodnotuDostaveni {
            get {
                return ResourceManager.GetString("SZadejteHodnotuDostaveni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZadnaPametProDatovyArchiv {
            get {
                return ResourceManager.GetString("SZadnaPametProDatovyArchiv", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZakazan {
            get {
                return ResourceManager.GetString("SZakazan", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZakladniDigitNeniCeleCislo {
            get {
                return ResourceManager.GetString("SZakladniDigitNeniCeleCislo", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZakladniDigitNeniCeleCisloNano {
            get {
                return ResourceManager.GetString("SZakladniDigitNeniCeleCisloNano", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapis {
            get {
                return ResourceManager.GetString("SZapis", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapisCasu {
            get {
                return ResourceManager.GetString("SZapisCasu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapisOkamHodnot {
            get {
                return ResourceManager.GetString("SZapisOkamHodnot", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapisPromParametru {
            get {
                return ResourceManager.GetString("SZapisPromParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapisSeriovehoCisla {
            get {
                return ResourceManager.GetString("SZapisSeriovehoCisla", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZapVyp {
            get {
                return ResourceManager.GetString("SZapVyp", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZarizeni {
            get {
                return ResourceManager.GetString("SZarizeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZmenaParametru {
            get {
                return ResourceManager.GetString("SZmenaParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZmenaParametruObjektu {
            get {
                return ResourceManager.GetString("SZmenaParametruObjektu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZmenaPoctuMetrologickychVelicin {
            get {
                return ResourceManager.GetString("SZmenaPoctuMetrologickychVelicin", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SZrusit {
            get {
                return ResourceManager.GetString("SZrusit", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string temporaryText {
            get {
                return ResourceManager.GetString("temporaryText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string ten_min {
            get {
                return ResourceManager.GetString("ten_min", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string ten_s {
            get {
                return ResourceManager.GetString("ten_s", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string testCallToDispatchingSuccessfulText {
            get {
                return ResourceManager.GetString("testCallToDispatchingSuccessfulText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string testConnectionToDeviceButtonText {
            get {
                return ResourceManager.GetString("testConnectionToDeviceButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string testConnectionToDeviceText {
            get {
                return ResourceManager.GetString("testConnectionToDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string textFile {
            get {
                return ResourceManager.GetString("textFile", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string thirty_min {
            get {
                return ResourceManager.GetString("thirty_min", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string thirty_s {
            get {
                return ResourceManager.GetString("thirty_s", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
