namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        /// <summary>
        /// This file continues the same partial class, so these properties share the
        /// ResourceManager and resourceCulture used above. A property name repeated in both files
        /// is a compile error.
        /// </summary>
        public static string STypOknaWakeUp {
            get {
                return ResourceManager.GetString("STypOknaWakeUp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same key rule as everywhere in this class: the literal must equal the resource entry
        /// name, character for character.
        /// </summary>
        public static string STypyNoremAGA8_92DC {
            get {
                return ResourceManager.GetString("STypyNoremAGA8_92DC", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the one without the _nova suffix are independent entries. Each returns null
        /// when its own entry is missing, whether or not the other exists.
        /// </summary>
        public static string STypyNoremAGA8_92DC_nova {
            get {
                return ResourceManager.GetString("STypyNoremAGA8_92DC_nova", resourceCulture);
            }
        }
        
        public static string STypyNoremAGA8G1 {
            get {
                return ResourceManager.GetString("STypyNoremAGA8G1", resourceCulture);
            }
        }
        
        public static string STypyNoremAGA8G2 {
            get {
                return ResourceManager.GetString("STypyNoremAGA8G2", resourceCulture);
            }
        }
        
        public static string STypyNoremAGAmod {
            get {
                return ResourceManager.GetString("STypyNoremAGAmod", resourceCulture);
            }
        }
        
        public static string STypyNoremAGANX19 {
            get {
                return ResourceManager.GetString("STypyNoremAGANX19", resourceCulture);
            }
        }
        
        public static string STypyNoremSGERG88 {
            get {
                return ResourceManager.GetString("STypyNoremSGERG88", resourceCulture);
            }
        }
        
        public static string STypyNoremSGERGmodH2 {
            get {
                return ResourceManager.GetString("STypyNoremSGERGmodH2", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is likewise independent of STypyNoremSGERG88. Editing one value in the
        /// resource file never changes the other.
        /// </summary>
        public static string STypyNoremSGERG88_nova {
            get {
                return ResourceManager.GetString("STypyNoremSGERG88_nova", resourceCulture);
            }
        }
        
        public static string STypyNoremGOST30319_2 {
            get {
                return ResourceManager.GetString("STypyNoremGOST30319_2", resourceCulture);
            }
        }
        
        public static string STypyNoremGOST30319_3 {
            get {
                return ResourceManager.GetString("STypyNoremGOST30319_3", resourceCulture);
            }
        }
        
        public static string STypyNoremGOSTNX19MOD {
            get {
                return ResourceManager.GetString("STypyNoremGOSTNX19MOD", resourceCulture);
            }
        }
        
        public static string STypyNoremKonst {
            get {
                return ResourceManager.GetString("STypyNoremKonst", resourceCulture);
            }
        }
        
        public static string STypyPrepKonst {
            get {
                return ResourceManager.GetString("STypyPrepKonst", resourceCulture);
            }
        }
        
        public static string STypyPrepPocitana {
            get {
                return ResourceManager.GetString("STypyPrepPocitana", resourceCulture);
            }
        }
        
        public static string STypyPrepPrevzata {
            get {
                return ResourceManager.GetString("STypyPrepPrevzata", resourceCulture);
            }
        }
        
        public static string SUlozitJako {
            get {
                return ResourceManager.GetString("SUlozitJako", resourceCulture);
            }
        }
        
        public static string SUltrasonicky {
            get {
                return ResourceManager.GetString("SUltrasonicky", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key starts lowercase while most others start with S. Under the default
        /// case-sensitive matching, the entry name must keep exactly this casing.
        /// </summary>
        public static string sundayText {
            get {
                return ResourceManager.GetString("sundayText", resourceCulture);
            }
        }
        
        public static string SUpravenaPeriodaMereni {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereni", resourceCulture);
            }
        }
        
        public static string SUpravenaPeriodaMereniBack {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereniBack", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing 2 is part of the key, so this entry is separate from
        /// SUpravenaPeriodaMereniBack and needs its own resource value.
        /// </summary>
        public static string SUpravenaPeriodaMereniBack2 {
            get {
                return ResourceManager.GetString("SUpravenaPeriodaMereniBack2", resourceCulture);
            }
        }
        
        public static string SUpravitPeriodaMereniVsechZarizeni {
            get {
                return ResourceManager.GetString("SUpravitPeriodaMereniVsechZarizeni", resourceCulture);
            }
        }
        
        public static string SUsbCountBytes {
            get {
                return ResourceManager.GetString("SUsbCountBytes", resourceCulture);
            }
        }
        
        public static string SUtery {
            get {
                return ResourceManager.GetString("SUtery", resourceCulture);
            }
        }
        
        public static string SUzivDefDen {
            get {
                return ResourceManager.GetString("SUzivDefDen", resourceCulture);
            }
        }
        
        public static string SUzivDefMes {
            get {
                return ResourceManager.GetString("SUzivDefMes", resourceCulture);
            }
        }
        
        public static string SVarianta {
            get {
                return ResourceManager.GetString("SVarianta", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four SVariantaModbus keys, 0 through 3, are independent properties. Nothing here
        /// maps a number to a key, so a further variant needs a new property and a new resource
        /// entry.
        /// </summary>
        public static string SVariantaModbus0 {
            get {
                return ResourceManager.GetString("SVariantaModbus0", resourceCulture);
            }
        }
        
        public static string SVariantaModbus1 {
            get {
                return ResourceManager.GetString("SVariantaModbus1", resourceCulture);
            }
        }
        
        public static string SVariantaModbus2 {
            get {
                return ResourceManager.GetString("SVariantaModbus2", resourceCulture);
            }
        }
        
        public static string SVariantaModbus3 {
            get {
                return ResourceManager.GetString("SVariantaModbus3", resourceCulture);
            }
        }
        
        public static string SVelicinaMaNepovoleneJednotky {
            get {
                return ResourceManager.GetString("SVelicinaMaNepovoleneJednotky", resourceCulture);
            }
        }
        
        public static string SVelicinaMaNepovolenyRozsah {
            get {
                return ResourceManager.GetString("SVelicinaMaNepovolenyRozsah", resourceCulture);
            }
        }
        
        public static string SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou {
            get {
                return ResourceManager.GetString("SVelicinaMaVazbuNaVstupniVelicinuSNespravnouJednotkou", resourceCulture);
            }
        }
        
        public static string SVelicinaNeexistuje {
            get {
                return ResourceManager.GetString("SVelicinaNeexistuje", resourceCulture);
            }
        }
        
        public static string SVelicinaNemaSpravneVazbyNaVstupniVeliciny {
            get {
                return ResourceManager.GetString("SVelicinaNemaSpravneVazbyNaVstupniVeliciny", resourceCulture);
            }
        }
        
        public static string SVelicinyStatSeNearchivuji {
            get {
                return ResourceManager.GetString("SVelicinyStatSeNearchivuji", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaAktivniUrovenLog1 {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaAktivniUrovenLog1", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaBinarniVystup {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaBinarniVystup", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaDlouhyCasSepnuti {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaDlouhyCasSepnuti", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaKratkyCasRozepnuti {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaKratkyCasRozepnuti", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaRychlaPeriodaArchivu {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaRychlaPeriodaArchivu", resourceCulture);
            }
        }
        
        public static string SVelkaSpotrebaRychlaPeriodaMereni {
            get {
                return ResourceManager.GetString("SVelkaSpotrebaRychlaPeriodaMereni", resourceCulture);
            }
        }
        
        public static string SVelkyDigitVFPulsu {
            get {
                return ResourceManager.GetString("SVelkyDigitVFPulsu", resourceCulture);
            }
        }
        
        public static string SVelkyPrutokMalePretoceni {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered keys and the unnumbered SVelkyPrutokMalePretoceni are three separate
        /// entries. Removing one from the resource file makes only that property return null.
        /// </summary>
        public static string SVelkyPrutokMalePretoceni1 {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni1", resourceCulture);
            }
        }
        
        public static string SVelkyPrutokMalePretoceni2 {
            get {
                return ResourceManager.GetString("SVelkyPrutokMalePretoceni2", resourceCulture);
            }
        }
        
        public static string SVF {
            get {
                return ResourceManager.GetString("SVF", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two SVolaniMapa keys are separate entries with no index-based lookup in this class.
        /// </summary>
        public static string SVolaniMapa0 {
            get {
                return ResourceManager.GetString("SVolaniMapa0", resourceCulture);
            }
        }
        
        public static string SVolaniMapa1 {
            get {
                return ResourceManager.GetString("SVolaniMapa1", resourceCulture);
            }
        }
        
        public static string SVychoziTarif {
            get {
                return ResourceManager.GetString("SVychoziTarif", resourceCulture);
            }
        }
        
        public static string SVycitaniZruseno {
            get {
                return ResourceManager.GetString("SVycitaniZruseno", resourceCulture);
            }
        }
        
        public static string SVymenaBaterie {
            get {
                return ResourceManager.GetString("SVymenaBaterie", resourceCulture);
            }
        }
        
        public static string SVymenteDekoder {
            get {
                return ResourceManager.GetString("SVymenteDekoder", resourceCulture);
            }
        }
        
        public static string SVyskaNadMoremMimoMeze {
            get {
                return ResourceManager.GetString("SVyskaNadMoremMimoMeze", resourceCulture);
            }
        }
        
        public static string SVyznamPrepinaceCastecny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceCastecny", resourceCulture);
            }
        }
        
        public static string SVyznamPrepinaceUplny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceUplny", resourceCulture);
            }
        }
        
        public static string SVyznamPrepinaceZadny {
            get {
                return ResourceManager.GetString("SVyznamPrepinaceZadny", resourceCulture);
            }
        }
        
        public static string SVztaznaTeplotaMimoMeze {
            get {
                return ResourceManager.GetString("SVztaznaTeplotaMimoMeze", resourceCulture);
            }
        }
        
        public static string SVztaznyTlakMimoMeze {
            get {
                return ResourceManager.GetString("SVztaznyTlakMimoMeze", resourceCulture);
            }
        }
        
        public static string SWarning {
            get {
                return ResourceManager.GetString("SWarning", resourceCulture);
            }
        }
        
        public static string SWriteUsbError {
            get {
                return ResourceManager.GetString("SWriteUsbError", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lowercase names mixed with S-prefixed ones change nothing about lookup. Every property
        /// here resolves the same way, by the exact literal key.
        /// </summary>
        public static string synchronizeDateTimeGroupBox {
            get {
                return ResourceManager.GetString("synchronizeDateTimeGroupBox", resourceCulture);
            }
        }
        
        public static string synchronizeDateTimeWithPCButtonText {
            get {
                return ResourceManager.GetString("synchronizeDateTimeWithPCButtonText", resourceCulture);
            }
        }
        
        public static string SystemParameters {
            get {
                return ResourceManager.GetString("SystemParameters", resourceCulture);
            }
        }
        
        public static string SZadavatePrazdnouRovnici {
            get {
                return ResourceManager.GetString("SZadavatePrazdnouRovnici", resourceCulture);
            }
        }
        
        public static string SZadejteHodnotuDostaveni {
            get {
                return ResourceManager.GetString("SZadejteHodnotuDostaveni", resourceCulture);
            }
        }
        
        public static string SZadnaPametProDatovyArchiv {
            get {
                return ResourceManager.GetString("SZadnaPametProDatovyArchiv", resourceCulture);
            }
        }
        
        public static string SZakazan {
            get {
                return ResourceManager.GetString("SZakazan", resourceCulture);
            }
        }
        
        public static string SZakladniDigitNeniCeleCislo {
            get {
                return ResourceManager.GetString("SZakladniDigitNeniCeleCislo", resourceCulture);
            }
        }
        
        public static string SZakladniDigitNeniCeleCisloNano {
            get {
                return ResourceManager.GetString("SZakladniDigitNeniCeleCisloNano", resourceCulture);
            }
        }
        
        public static string SZapis {
            get {
                return ResourceManager.GetString("SZapis", resourceCulture);
            }
        }
        
        public static string SZapisCasu {
            get {
                return ResourceManager.GetString("SZapisCasu", resourceCulture);
            }
        }
        
        public static string SZapisOkamHodnot {
            get {
                return ResourceManager.GetString("SZapisOkamHodnot", resourceCulture);
            }
        }
        
        public static string SZapisPromParametru {
            get {
                return ResourceManager.GetString("SZapisPromParametru", resourceCulture);
            }
        }
        
        public static string SZapisSeriovehoCisla {
            get {
                return ResourceManager.GetString("SZapisSeriovehoCisla", resourceCulture);
            }
        }
        
        public static string SZapVyp {
            get {
                return ResourceManager.GetString("SZapVyp", resourceCulture);
            }
        }
        
        public static string SZarizeni {
            get {
                return ResourceManager.GetString("SZarizeni", resourceCulture);
            }
        }
        
        public static string SZmenaParametru {
            get {
                return ResourceManager.GetString("SZmenaParametru", resourceCulture);
            }
        }
        
        public static string SZmenaParametruObjektu {
            get {
                return ResourceManager.GetString("SZmenaParametruObjektu", resourceCulture);
            }
        }
        
        public static string SZmenaPoctuMetrologickychVelicin {
            get {
                return ResourceManager.GetString("SZmenaPoctuMetrologickychVelicin", resourceCulture);
            }
        }
        
        public static string SZrusit {
            get {
                return ResourceManager.GetString("SZrusit", resourceCulture);
            }
        }
        
        public static string temporaryText {
            get {
                return ResourceManager.GetString("temporaryText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only text comes back from this property; no duration is computed here. Changing the
        /// resource value changes what is displayed and never any interval.
        /// </summary>
        public static string ten_min {
            get {
                return ResourceManager.GetString("ten_min", resourceCulture);
            }
        }
        
        public static string ten_s {
            get {
                return ResourceManager.GetString("ten_s", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager caches loaded resource sets per culture, so repeated reads do not reload
        /// resources. The returned string is not stored in this class, and each read performs a
        /// fresh lookup.
        /// </summary>
        public static string testCallToDispatchingSuccessfulText {
            get {
                return ResourceManager.GetString("testCallToDispatchingSuccessfulText", resourceCulture);
            }
        }
        
        public static string testConnectionToDeviceButtonText {
            get {
                return ResourceManager.GetString("testConnectionToDeviceButtonText", resourceCulture);
            }
        }
        
        public static string testConnectionToDeviceText {
            get {
                return ResourceManager.GetString("testConnectionToDeviceText", resourceCulture);
            }
        }
        
        public static string textFile {
            get {
                return ResourceManager.GetString("textFile", resourceCulture);
            }
        }
        
        public static string thirty_min {
            get {
                return ResourceManager.GetString("thirty_min", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same rule as ten_min: this returns resource text only, and its name carries no value
        /// that any code here reads.
        /// </summary>
        public static string thirty_s {
            get {
                return ResourceManager.GetString("thirty_s", resourceCulture);
            }
        }
    }
}
