namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string SNastaveniSystemMElcor2JednotkySpalneTeplo {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2JednotkySpalneTeplo", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2JednotkyTeploty {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2JednotkyTeploty", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2JednotkyTlaku {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2JednotkyTlaku", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2KryptovacichKlicu {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2KryptovacichKlicu", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2KryptovacichKlicu2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2KryptovacichKlicu2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2PodminkyProSpalneTeplo {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2PodminkyProSpalneTeplo", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2RegionDST_GMTo {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2RegionDST_GMTo", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMElcor2TypModemu {
            get {
                return ResourceManager.GetString("SNastaveniSystemMElcor2TypModemu", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemMinMezTeploty {
            get {
                return ResourceManager.GetString("SNastaveniSystemMinMezTeploty", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemNejmensiPerioda {
            get {
                return ResourceManager.GetString("SNastaveniSystemNejmensiPerioda", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPeriodaArchivu {
            get {
                return ResourceManager.GetString("SNastaveniSystemPeriodaArchivu", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPlombaAktivDeaktiv {
            get {
                return ResourceManager.GetString("SNastaveniSystemPlombaAktivDeaktiv", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPlynarenskaHodina {
            get {
                return ResourceManager.GetString("SNastaveniSystemPlynarenskaHodina", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPlynHodBezDST {
            get {
                return ResourceManager.GetString("SNastaveniSystemPlynHodBezDST", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPocetCelichMistVb {
            get {
                return ResourceManager.GetString("SNastaveniSystemPocetCelichMistVb", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemPodminkyHustota {
            get {
                return ResourceManager.GetString("SNastaveniSystemPodminkyHustota", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemProtokolCOM1_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemProtokolCOM1_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemProtokolCOM2_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemProtokolCOM2_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemProtokolIR_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemProtokolIR_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemProtokolModem_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemProtokolModem_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemRegion {
            get {
                return ResourceManager.GetString("SNastaveniSystemRegion", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemRychlostCOM1_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemRychlostCOM1_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemRychlostCOM2_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemRychlostCOM2_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemRychlostIR_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemRychlostIR_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemRychlostModem_E3 {
            get {
                return ResourceManager.GetString("SNastaveniSystemRychlostModem_E3", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemSpalneTeploDefaultJednotky {
            get {
                return ResourceManager.GetString("SNastaveniSystemSpalneTeploDefaultJednotky", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemTeplotaDefaultJednotky {
            get {
                return ResourceManager.GetString("SNastaveniSystemTeplotaDefaultJednotky", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemTlakDefaultJednotky {
            get {
                return ResourceManager.GetString("SNastaveniSystemTlakDefaultJednotky", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemVyznamPrepinace {
            get {
                return ResourceManager.GetString("SNastaveniSystemVyznamPrepinace", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZacatekVymenyPlynomeru {
            get {
                return ResourceManager.GetString("SNastaveniSystemZacatekVymenyPlynomeru", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZacatekVymenyPlynomeru2 {
            get {
                return ResourceManager.GetString("SNastaveniSystemZacatekVymenyPlynomeru2", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZapisKoeficientuTeplSnimace {
            get {
                return ResourceManager.GetString("SNastaveniSystemZapisKoeficientuTeplSnimace", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZapisKoeficientuTlakSnimace {
            get {
                return ResourceManager.GetString("SNastaveniSystemZapisKoeficientuTlakSnimace", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZapisKorekcePlynomeru {
            get {
                return ResourceManager.GetString("SNastaveniSystemZapisKorekcePlynomeru", resourceCulture);
            }
        }
        
        public static string SNastaveniSystemZmenaRezimu {
            get {
                return ResourceManager.GetString("SNastaveniSystemZmenaRezimu", resourceCulture);
            }
        }
        
        public static string SNastaveniTeplotaVyrobniCislo {
            get {
                return ResourceManager.GetString("SNastaveniTeplotaVyrobniCislo", resourceCulture);
            }
        }
        
        public static string SNastaveniTlakElgasJeZaklVelicina {
            get {
                return ResourceManager.GetString("SNastaveniTlakElgasJeZaklVelicina", resourceCulture);
            }
        }
        
        public static string SNastaveniTlakElgasMerit {
            get {
                return ResourceManager.GetString("SNastaveniTlakElgasMerit", resourceCulture);
            }
        }
        
        public static string SNastaveniTlakElgasSUM {
            get {
                return ResourceManager.GetString("SNastaveniTlakElgasSUM", resourceCulture);
            }
        }
        
        public static string SNastaveniTlakElgasVyrobniCislo {
            get {
                return ResourceManager.GetString("SNastaveniTlakElgasVyrobniCislo", resourceCulture);
            }
        }
        
        public static string SNastaveniTlakVyrobniCislo {
            get {
                return ResourceManager.GetString("SNastaveniTlakVyrobniCislo", resourceCulture);
            }
        }
        
        public static string SNastaveniVerzeFW_TypCas {
            get {
                return ResourceManager.GetString("SNastaveniVerzeFW_TypCas", resourceCulture);
            }
        }
        
        public static string SNastaveniVstup {
            get {
                return ResourceManager.GetString("SNastaveniVstup", resourceCulture);
            }
        }
        
        public static string SNastaveniVymenaBaterie {
            get {
                return ResourceManager.GetString("SNastaveniVymenaBaterie", resourceCulture);
            }
        }
        
        public static string SNastaveniVystupPovolen {
            get {
                return ResourceManager.GetString("SNastaveniVystupPovolen", resourceCulture);
            }
        }
        
        public static string SNastaveniZapisKorekceEXT1 {
            get {
                return ResourceManager.GetString("SNastaveniZapisKorekceEXT1", resourceCulture);
            }
        }
        
        public static string SNastaveniZapisKorekceHF {
            get {
                return ResourceManager.GetString("SNastaveniZapisKorekceHF", resourceCulture);
            }
        }
        
        public static string SNastaveniZapisKorekceNAMUR3 {
            get {
                return ResourceManager.GetString("SNastaveniZapisKorekceNAMUR3", resourceCulture);
            }
        }
        
        public static string SNastaveniZapisKorekceTMR {
            get {
                return ResourceManager.GetString("SNastaveniZapisKorekceTMR", resourceCulture);
            }
        }
        
        public static string SNastaveniZmenaMapy {
            get {
                return ResourceManager.GetString("SNastaveniZmenaMapy", resourceCulture);
            }
        }
        
        public static string SNastaveniZmenaOkna {
            get {
                return ResourceManager.GetString("SNastaveniZmenaOkna", resourceCulture);
            }
        }
        
        public static string SNastavovatCasUdelatJindy {
            get {
                return ResourceManager.GetString("SNastavovatCasUdelatJindy", resourceCulture);
            }
        }
        
        public static string SNazevDifTlakELGAS {
            get {
                return ResourceManager.GetString("SNazevDifTlakELGAS", resourceCulture);
            }
        }
        
        public static string SNazevDISPLAY {
            get {
                return ResourceManager.GetString("SNazevDISPLAY", resourceCulture);
            }
        }
        
        public static string SNazevEncoderHF {
            get {
                return ResourceManager.GetString("SNazevEncoderHF", resourceCulture);
            }
        }
        
        public static string SNazevEncoderHF_ {
            get {
                return ResourceManager.GetString("SNazevEncoderHF_", resourceCulture);
            }
        }
        
        public static string SNazevEncoderNAMUR {
            get {
                return ResourceManager.GetString("SNazevEncoderNAMUR", resourceCulture);
            }
        }
        
        public static string SNazevEncoderNAMUR_ {
            get {
                return ResourceManager.GetString("SNazevEncoderNAMUR_", resourceCulture);
            }
        }
        
        public static string SNazevEncoderSCR {
            get {
                return ResourceManager.GetString("SNazevEncoderSCR", resourceCulture);
            }
        }
        
        public static string SNazevEncoderSCR_ {
            get {
                return ResourceManager.GetString("SNazevEncoderSCR_", resourceCulture);
            }
        }
        
        public static string SNazevHardware {
            get {
                return ResourceManager.GetString("SNazevHardware", resourceCulture);
            }
        }
        
        public static string SNazevHardware_ {
            get {
                return ResourceManager.GetString("SNazevHardware_", resourceCulture);
            }
        }
        
        public static string SNazevHWOPTION2 {
            get {
                return ResourceManager.GetString("SNazevHWOPTION2", resourceCulture);
            }
        }
        
        public static string SNazevHWOPTION2_ {
            get {
                return ResourceManager.GetString("SNazevHWOPTION2_", resourceCulture);
            }
        }
        
        public static string SNazevHWOPTIONMELCOR2 {
            get {
                return ResourceManager.GetString("SNazevHWOPTIONMELCOR2", resourceCulture);
            }
        }
        
        public static string SNazevHWOPTIONMELCOR2_ {
            get {
                return ResourceManager.GetString("SNazevHWOPTIONMELCOR2_", resourceCulture);
            }
        }
        
        public static string SNazevIndexer {
            get {
                return ResourceManager.GetString("SNazevIndexer", resourceCulture);
            }
        }
        
        public static string SNazevModulAI {
            get {
                return ResourceManager.GetString("SNazevModulAI", resourceCulture);
            }
        }
        
        public static string SNazevModulAO {
            get {
                return ResourceManager.GetString("SNazevModulAO", resourceCulture);
            }
        }
        
        public static string SNazevModulEXT1 {
            get {
                return ResourceManager.GetString("SNazevModulEXT1", resourceCulture);
            }
        }
        
        public static string SNazevModulEXT2 {
            get {
                return ResourceManager.GetString("SNazevModulEXT2", resourceCulture);
            }
        }
        
        public static string SNazevModulIndexer {
            get {
                return ResourceManager.GetString("SNazevModulIndexer", resourceCulture);
            }
        }
        
        public static string SNazevModulNAMUR {
            get {
                return ResourceManager.GetString("SNazevModulNAMUR", resourceCulture);
            }
        }
        
        public static string SNazevModulSCR {
            get {
                return ResourceManager.GetString("SNazevModulSCR", resourceCulture);
            }
        }
        
        public static string SNazevModulSRM {
            get {
                return ResourceManager.GetString("SNazevModulSRM", resourceCulture);
            }
        }
        
        public static string SNazevModulTeplota_4W {
            get {
                return ResourceManager.GetString("SNazevModulTeplota_4W", resourceCulture);
            }
        }
        
        public static string SNazevModulTMR {
            get {
                return ResourceManager.GetString("SNazevModulTMR", resourceCulture);
            }
        }
        
        public static string SNazevPocitaneVeliciny {
            get {
                return ResourceManager.GetString("SNazevPocitaneVeliciny", resourceCulture);
            }
        }
        
        public static string SNazevPristroje {
            get {
                return ResourceManager.GetString("SNazevPristroje", resourceCulture);
            }
        }
        
        public static string SNazevPristrojMODBUS {
            get {
                return ResourceManager.GetString("SNazevPristrojMODBUS", resourceCulture);
            }
        }
        
        public static string SNazevPristrojObecny {
            get {
                return ResourceManager.GetString("SNazevPristrojObecny", resourceCulture);
            }
        }
        
        public static string SNazevStanice {
            get {
                return ResourceManager.GetString("SNazevStanice", resourceCulture);
            }
        }
        
        public static string SNazevStatistika {
            get {
                return ResourceManager.GetString("SNazevStatistika", resourceCulture);
            }
        }
        
        public static string SNazevStranky {
            get {
                return ResourceManager.GetString("SNazevStranky", resourceCulture);
            }
        }
        
        public static string SNazevSystem {
            get {
                return ResourceManager.GetString("SNazevSystem", resourceCulture);
            }
        }
        
        public static string SNazevTeplotaELGAS {
            get {
                return ResourceManager.GetString("SNazevTeplotaELGAS", resourceCulture);
            }
        }
        
        public static string SNazevTeplotaELGAS_E3 {
            get {
                return ResourceManager.GetString("SNazevTeplotaELGAS_E3", resourceCulture);
            }
        }
        
        public static string SNazevTlakELGAS {
            get {
                return ResourceManager.GetString("SNazevTlakELGAS", resourceCulture);
            }
        }
        
        public static string SNazevTlakELGAS_E3 {
            get {
                return ResourceManager.GetString("SNazevTlakELGAS_E3", resourceCulture);
            }
        }
        
        public static string SnC4H10MimoMeze {
            get {
                return ResourceManager.GetString("SnC4H10MimoMeze", resourceCulture);
            }
        }
        
        public static string SnC5H12MimoMeze {
            get {
                return ResourceManager.GetString("SnC5H12MimoMeze", resourceCulture);
            }
        }
        
        public static string SNe {
            get {
                return ResourceManager.GetString("SNe", resourceCulture);
            }
        }
        
        public static string SNeaktivni {
            get {
                return ResourceManager.GetString("SNeaktivni", resourceCulture);
            }
        }
        
        public static string SNedele {
            get {
                return ResourceManager.GetString("SNedele", resourceCulture);
            }
        }
        
        public static string SNedovolenyPocetCelychMistProv {
            get {
                return ResourceManager.GetString("SNedovolenyPocetCelychMistProv", resourceCulture);
            }
        }
        
        public static string SNeexistujeParametrizacniObjektModemu {
            get {
                return ResourceManager.GetString("SNeexistujeParametrizacniObjektModemu", resourceCulture);
            }
        }
        
        public static string SNekompatibilniAplikacniMetrolog {
            get {
                return ResourceManager.GetString("SNekompatibilniAplikacniMetrolog", resourceCulture);
            }
        }
        
        public static string SNekomunikujeCteniFlashAnalogVstup {
            get {
                return ResourceManager.GetString("SNekomunikujeCteniFlashAnalogVstup", resourceCulture);
            }
        }
        
        public static string SNekomunikujeCteniFlashKorekcniCitac {
            get {
                return ResourceManager.GetString("SNekomunikujeCteniFlashKorekcniCitac", resourceCulture);
            }
        }
        
        public static string SNekomunikujeKlavesnice {
            get {
                return ResourceManager.GetString("SNekomunikujeKlavesnice", resourceCulture);
            }
        }
        
        public static string SNelzeProvestMoNostiHWToNeumoOuji {
            get {
                return ResourceManager.GetString("SNelzeProvestMoNostiHWToNeumoOuji", resourceCulture);
            }
        }
        
        public static string SNelzeProvestMoNostiHWVyeerpany {
            get {
                return ResourceManager.GetString("SNelzeProvestMoNostiHWVyeerpany", resourceCulture);
            }
        }
        
        public static string SNelzeProvestNeniKDispoziciHlavniEitae {
            get {
                return ResourceManager.GetString("SNelzeProvestNeniKDispoziciHlavniEitae", resourceCulture);
            }
        }
        
        public static string SNelzeSpocitatAproximaci {
            get {
                return ResourceManager.GetString("SNelzeSpocitatAproximaci", resourceCulture);
            }
        }
        
        public static string SNemateOpravneni {
            get {
                return ResourceManager.GetString("SNemateOpravneni", resourceCulture);
            }
        }
        
        public static string SNemereno {
            get {
                return ResourceManager.GetString("SNemereno", resourceCulture);
            }
        }
        
        public static string SNenalezenaVelicina {
            get {
                return ResourceManager.GetString("SNenalezenaVelicina", resourceCulture);
            }
        }
        
        public static string SNeni100Procent {
            get {
                return ResourceManager.GetString("SNeni100Procent", resourceCulture);
            }
        }
        
        public static string SNeplatnaHodnota {
            get {
                return ResourceManager.GetString("SNeplatnaHodnota", resourceCulture);
            }
        }
        
        public static string SNepodporovanyKomunikacniKanal {
            get {
                return ResourceManager.GetString("SNepodporovanyKomunikacniKanal", resourceCulture);
            }
        }
        
        public static string SNesouhlaciVcPlynomeru {
            get {
                return ResourceManager.GetString("SNesouhlaciVcPlynomeru", resourceCulture);
            }
        }
        
        public static string SNesouhlasiDigitPlynomeru {
            get {
                return ResourceManager.GetString("SNesouhlasiDigitPlynomeru", resourceCulture);
            }
        }
        
        public static string SNesouhlasiOknoTarif_FW {
            get {
                return ResourceManager.GetString("SNesouhlasiOknoTarif_FW", resourceCulture);
            }
        }
        
        public static string SNesouhlasiVcPlynKorTabulky {
            get {
                return ResourceManager.GetString("SNesouhlasiVcPlynKorTabulky", resourceCulture);
            }
        }
        
        public static string SNesouhlasiVztaznePodminkySpalnehoTepla {
            get {
                return ResourceManager.GetString("SNesouhlasiVztaznePodminkySpalnehoTepla", resourceCulture);
            }
        }
        
        public static string SNesplnena {
            get {
                return ResourceManager.GetString("SNesplnena", resourceCulture);
            }
        }
        
        public static string SNeumiCitacBezHlavnihoCitaceSeSmerem {
            get {
                return ResourceManager.GetString("SNeumiCitacBezHlavnihoCitaceSeSmerem", resourceCulture);
            }
        }
        
        public static string SNeumiCitacNaVstupuKdeJeSmer {
            get {
                return ResourceManager.GetString("SNeumiCitacNaVstupuKdeJeSmer", resourceCulture);
            }
        }
        
        public static string SNeumiFakturacniArchiv {
            get {
                return ResourceManager.GetString("SNeumiFakturacniArchiv", resourceCulture);
            }
        }
        
        public static string SNeumiFTP {
            get {
                return ResourceManager.GetString("SNeumiFTP", resourceCulture);
            }
        }
        
        public static string SNeumiOznaceniVelicin {
            get {
                return ResourceManager.GetString("SNeumiOznaceniVelicin", resourceCulture);
            }
        }
        
        public static string SNeumiProtokolGazModem {
            get {
                return ResourceManager.GetString("SNeumiProtokolGazModem", resourceCulture);
            }
        }
        
        public static string SNeumiProtokolDSFG {
            get {
                return ResourceManager.GetString("SNeumiProtokolDSFG", resourceCulture);
            }
        }
        
        public static string SNeumiSchvaleniSMU {
            get {
                return ResourceManager.GetString("SNeumiSchvaleniSMU", resourceCulture);
            }
        }
        
        public static string SNeumiSetpointKriterium {
            get {
                return ResourceManager.GetString("SNeumiSetpointKriterium", resourceCulture);
            }
        }
        
        public static string SNeurceno {
            get {
                return ResourceManager.GetString("SNeurceno", resourceCulture);
            }
        }
        
        public static string SNeuspesneNastaveniCasu {
            get {
                return ResourceManager.GetString("SNeuspesneNastaveniCasu", resourceCulture);
            }
        }
        
        public static string SNever {
            get {
                return ResourceManager.GetString("SNever", resourceCulture);
            }
        }
        
        public static string SNeznamyLoaderVPistroji {
            get {
                return ResourceManager.GetString("SNeznamyLoaderVPistroji", resourceCulture);
            }
        }
        
        public static string SNeznamyObjektStarySWnaPC {
            get {
                return ResourceManager.GetString("SNeznamyObjektStarySWnaPC", resourceCulture);
            }
        }
        
        public static string SNF {
            get {
                return ResourceManager.GetString("SNF", resourceCulture);
            }
        }
        
        public static string SNormaNeniVRegionu {
            get {
                return ResourceManager.GetString("SNormaNeniVRegionu", resourceCulture);
            }
        }
        
        public static string SNovyLoaderStaryFW {
            get {
                return ResourceManager.GetString("SNovyLoaderStaryFW", resourceCulture);
            }
        }
        
        public static string SNpodariloSePrecislovat {
            get {
                return ResourceManager.GetString("SNpodariloSePrecislovat", resourceCulture);
            }
        }
        
        public static string SNulovaniArchivuDat {
            get {
                return ResourceManager.GetString("SNulovaniArchivuDat", resourceCulture);
            }
        }
        
        public static string SO2MimoMeze {
            get {
                return ResourceManager.GetString("SO2MimoMeze", resourceCulture);
            }
        }
        
        public static string SObaSmeryCitani {
            get {
                return ResourceManager.GetString("SObaSmeryCitani", resourceCulture);
            }
        }
        
        public static string SObjekt {
            get {
                return ResourceManager.GetString("SObjekt", resourceCulture);
            }
        }
        
        public static string SocketDisconnected_ {
            get {
                return ResourceManager.GetString("SocketDisconnected.", resourceCulture);
            }
        }
        
        public static string SocketDisconnecting_ {
            get {
                return ResourceManager.GetString("SocketDisconnecting.", resourceCulture);
            }
        }
        
        public static string SOK {
            get {
                return ResourceManager.GetString("SOK", resourceCulture);
            }
        }
        
        public static string SOkamzitaHodnota {
            get {
                return ResourceManager.GetString("SOkamzitaHodnota", resourceCulture);
            }
        }
        
        public static string SOkno {
            get {
                return ResourceManager.GetString("SOkno", resourceCulture);
            }
        }
        
        public static string SOknoPerioda {
            get {
                return ResourceManager.GetString("SOknoPerioda", resourceCulture);
            }
        }
        
        public static string SOknoStart {
            get {
                return ResourceManager.GetString("SOknoStart", resourceCulture);
            }
        }
        
        public static string SOpakovaniDotazu {
            get {
                return ResourceManager.GetString("SOpakovaniDotazu", resourceCulture);
            }
        }
        
        public static string SOperacePrerusena {
            get {
                return ResourceManager.GetString("SOperacePrerusena", resourceCulture);
            }
        }
        
        public static string SOpetSpustit {
            get {
                return ResourceManager.GetString("SOpetSpustit", resourceCulture);
            }
        }
        
        public static string SOpravduChceteDostavitAnalog {
            get {
                return ResourceManager.GetString("SOpravduChceteDostavitAnalog", resourceCulture);
            }
        }
        
        public static string SOpravduVymenaDekoderu {
            get {
                return ResourceManager.GetString("SOpravduVymenaDekoderu", resourceCulture);
            }
        }
        
        public static string SOstatniNeznackovy {
            get {
                return ResourceManager.GetString("SOstatniNeznackovy", resourceCulture);
            }
        }
        
        public static string SParametryNemajiStejneTypy {
            get {
                return ResourceManager.GetString("SParametryNemajiStejneTypy", resourceCulture);
            }
        }
        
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
    }
}
