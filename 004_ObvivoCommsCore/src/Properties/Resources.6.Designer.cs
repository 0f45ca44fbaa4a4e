namespace Obvivo.Comms.Core.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string SID {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667890), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SIdMenuPristroje {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667896), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string simpleSettingsDescMsg1Text {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667859), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string simpleSettingsDescMsg2Text {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667824), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string simpleSettingsDescMsg3Text {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667793), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SIndexer {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040545493), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInformace {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667766), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667751), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667725), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667675), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668129), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInterniModemNmuzeBytNaCOM1_2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040579329), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SInterrupt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668111), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SIRHlavice {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040590600), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string six_min {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668092), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeAnglictina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040549246), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeBulharstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547836), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeCestina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040549277), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeCinstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547773), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeFrancouzstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547353), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeHolandstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547416), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeItalstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547576), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeMadarstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547448), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeNemcina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547547), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeNeobsazene {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547805), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojePolstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668078), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojePortugalstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547477), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeRumunstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547385), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeRustina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040549214), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeSpanelstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040547508), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeTurectina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040549179), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJazykPristrojeUkrajinstina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040549146), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJednaHodnotaKratkychPulsu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040610286), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJeEXT1_HF {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040609074), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SJinyBlok {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040674812), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKeficientPrepoctuNeniPocitany {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040578939), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKliceNenalezeny {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668040), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKodyVstupuMajiStejnaCisla {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040578908), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKompresibilitaNeniPocitana {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040578965), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKompresibilitaNeniSchvalena {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040609857), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKonfiguraceModulu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040592868), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKonfiguraceModulu0 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040668003), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKonstantniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040548558), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru0 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573265), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573263), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru10 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573525), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru11 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573488), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru12 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573487), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru13 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573450), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru14 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573921), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru15 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573916), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru16 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573883), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru17 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573846), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru18 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573837), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru19 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573800), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573221), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru20 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573767), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru21 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573730), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru3 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573187), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru4 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573689), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru5 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573655), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru6 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573645), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru7 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573611), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru8 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573569), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametru9 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040573567), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametruSt2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040644207), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SKontrolaParametruV2 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040644253), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SLast {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667993), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SLog {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040607920), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SLog1 {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040607935), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMajiSeTakeNulovatVEchnyArchivy {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040529451), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMalyQMinKorekcniCitac {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040530141), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMatematickyVyraz {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040667973), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMaxLimit {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040639429), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMaxMericiRozsahNeodpovidaCidlu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040581600), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SMaxThreshold {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040639485), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AI {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040541366), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AnalogovaInterniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540657), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AnalogovaVstupniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040541326), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AnalogovaVystupniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540330), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AnalogsStatVel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040539554), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_AO {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040542880), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_BinarniInterniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540633), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_BinarniVstupniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040541270), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_BinarniVystupniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540275), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_Casovac {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540552), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_ChybaZarizeni {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040539324), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacDiferencePulsu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540774), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacDiferencePulsuNormovanehoObjemu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540741), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacKorigovany {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540905), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacPulsuInterniVelicina {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540579), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacPulsuNahradnihoObjemu {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040540419), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sMenuPop_CitacPulsuNormovahenoStatVel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(2040539517), dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
