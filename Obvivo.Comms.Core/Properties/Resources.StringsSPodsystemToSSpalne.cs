namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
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
        
        public static string SProtokolDSFG {
            get {
                return ResourceManager.GetString("SProtokolDSFG", resourceCulture);
            }
        }
        
        public static string SProtokolMODBUS {
            get {
                return ResourceManager.GetString("SProtokolMODBUS", resourceCulture);
            }
        }
        
        public static string SProtokolMODBUS_IGD {
            get {
                return ResourceManager.GetString("SProtokolMODBUS_IGD", resourceCulture);
            }
        }
        
        public static string SProtokolMODBUS_TCP {
            get {
                return ResourceManager.GetString("SProtokolMODBUS_TCP", resourceCulture);
            }
        }
        
        public static string SProtokolQMD {
            get {
                return ResourceManager.GetString("SProtokolQMD", resourceCulture);
            }
        }
        
        public static string SProtokolRDS {
            get {
                return ResourceManager.GetString("SProtokolRDS", resourceCulture);
            }
        }
        
        public static string SProtokolM900 {
            get {
                return ResourceManager.GetString("SProtokolM900", resourceCulture);
            }
        }
        
        public static string SProtokolSNAM {
            get {
                return ResourceManager.GetString("SProtokolSNAM", resourceCulture);
            }
        }
        
        public static string SProtokolTransparentni {
            get {
                return ResourceManager.GetString("SProtokolTransparentni", resourceCulture);
            }
        }
        
        public static string SPrvkyMapyModbus {
            get {
                return ResourceManager.GetString("SPrvkyMapyModbus", resourceCulture);
            }
        }
        
        public static string SPrvkyPristrojeModbus {
            get {
                return ResourceManager.GetString("SPrvkyPristrojeModbus", resourceCulture);
            }
        }
        
        public static string SPuls {
            get {
                return ResourceManager.GetString("SPuls", resourceCulture);
            }
        }
        
        public static string SQuickButtonTypPrvku0 {
            get {
                return ResourceManager.GetString("SQuickButtonTypPrvku0", resourceCulture);
            }
        }
        
        public static string SRazeni {
            get {
                return ResourceManager.GetString("SRazeni", resourceCulture);
            }
        }
        
        public static string SRegistrDiagnDen {
            get {
                return ResourceManager.GetString("SRegistrDiagnDen", resourceCulture);
            }
        }
        
        public static string SRegistrDiagnHodina {
            get {
                return ResourceManager.GetString("SRegistrDiagnHodina", resourceCulture);
            }
        }
        
        public static string SRegistrDiagnMesic {
            get {
                return ResourceManager.GetString("SRegistrDiagnMesic", resourceCulture);
            }
        }
        
        public static string SRegistrDiagnPriPrihlaseni {
            get {
                return ResourceManager.GetString("SRegistrDiagnPriPrihlaseni", resourceCulture);
            }
        }
        
        public static string SResetArchivNast {
            get {
                return ResourceManager.GetString("SResetArchivNast", resourceCulture);
            }
        }
        
        public static string SResetArchivuNastaveni {
            get {
                return ResourceManager.GetString("SResetArchivuNastaveni", resourceCulture);
            }
        }
        
        public static string SRestrikcePakistanReader {
            get {
                return ResourceManager.GetString("SRestrikcePakistanReader", resourceCulture);
            }
        }
        
        public static string SRok {
            get {
                return ResourceManager.GetString("SRok", resourceCulture);
            }
        }
        
        public static string SRotacni {
            get {
                return ResourceManager.GetString("SRotacni", resourceCulture);
            }
        }
        
        public static string SRovniceObsahujeMazanouVelicinu {
            get {
                return ResourceManager.GetString("SRovniceObsahujeMazanouVelicinu", resourceCulture);
            }
        }
        
        public static string SRovniceOperace {
            get {
                return ResourceManager.GetString("SRovniceOperace", resourceCulture);
            }
        }
        
        public static string SRozsahDlouhehoPulsu {
            get {
                return ResourceManager.GetString("SRozsahDlouhehoPulsu", resourceCulture);
            }
        }
        
        public static string SRozsahKratkehoPulsu {
            get {
                return ResourceManager.GetString("SRozsahKratkehoPulsu", resourceCulture);
            }
        }
        
        public static string SSealsAktivDeaktiv {
            get {
                return ResourceManager.GetString("SSealsAktivDeaktiv", resourceCulture);
            }
        }
        
        public static string SSek {
            get {
                return ResourceManager.GetString("SSek", resourceCulture);
            }
        }
        
        public static string SSend {
            get {
                return ResourceManager.GetString("SSend", resourceCulture);
            }
        }
        
        public static string SSeriovyPort {
            get {
                return ResourceManager.GetString("SSeriovyPort", resourceCulture);
            }
        }
        
        public static string SSetpointKriterium0 {
            get {
                return ResourceManager.GetString("SSetpointKriterium0", resourceCulture);
            }
        }
        
        public static string SSetpointKriterium1 {
            get {
                return ResourceManager.GetString("SSetpointKriterium1", resourceCulture);
            }
        }
        
        public static string SSetpointSKriteriemJenJeden {
            get {
                return ResourceManager.GetString("SSetpointSKriteriemJenJeden", resourceCulture);
            }
        }
        
        public static string SSF {
            get {
                return ResourceManager.GetString("SSF", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem0 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem0", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem1 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem1", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem10 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem10", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem11 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem11", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem12 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem12", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem13 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem13", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem14 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem14", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem15 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem15", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem16 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem16", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem17 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem17", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem18 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem18", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem19 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem19", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem2 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem2", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem20 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem20", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem21 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem21", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem22 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem22", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem23 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem23", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem24 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem24", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem25 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem25", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem26 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem26", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem27 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem27", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem28 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem28", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem29 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem29", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem3 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem3", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem30 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem30", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem31 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem31", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem32 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem32", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem33 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem33", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem34 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem34", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem35 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem35", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem36 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem36", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem37 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem37", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem38 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem38", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem39 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem39", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem4 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem4", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem40 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem40", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem41 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem41", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem42 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem42", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem43 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem43", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem44 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem44", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem45 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem45", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem46 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem46", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem47 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem47", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem48 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem48", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem49 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem49", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem5 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem5", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem50 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem50", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem51 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem51", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem52 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem52", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem53 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem53", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem54 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem54", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem55 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem55", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem56 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem56", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem57 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem57", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem58 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem58", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem59 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem59", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem6 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem6", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem60 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem60", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem61 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem61", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem62 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem62", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem63 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem63", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem64 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem64", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem65 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem65", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem66 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem66", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem67 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem67", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem68 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem68", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem69 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem69", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem7 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem7", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem70 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem70", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem71 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem71", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem72 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem72", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem73 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem73", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem74 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem74", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem75 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem75", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem76 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem76", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem77 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem77", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem78 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem78", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem8 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem8", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem9 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem9", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny0 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny0", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny1 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny1", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny10 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny10", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny11 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny11", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny12 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny12", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny13 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny13", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny14 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny14", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny15 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny15", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny16 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny16", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny17 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny17", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny18 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny18", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny19 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny19", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny2 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny2", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny3 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny3", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny4 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny4", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny5 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny5", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny6 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny6", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny7 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny7", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny8 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny8", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny9 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny9", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny0 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny0", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny1 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny1", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny10 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny10", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny11 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny11", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny12 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny12", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny13 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny13", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny14 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny14", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny15 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny15", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny16 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny16", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny17 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny17", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny18 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny18", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny19 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny19", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny2 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny2", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny20 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny20", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny3 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny3", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny4 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny4", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny5 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny5", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny6 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny6", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny7 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny7", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny8 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny8", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny9 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny9", resourceCulture);
            }
        }
        
        public static string SSMS {
            get {
                return ResourceManager.GetString("SSMS", resourceCulture);
            }
        }
        
        public static string SSobota {
            get {
                return ResourceManager.GetString("SSobota", resourceCulture);
            }
        }
        
        public static string SSpalneTeploMimoMeze {
            get {
                return ResourceManager.GetString("SSpalneTeploMimoMeze", resourceCulture);
            }
        }
    }
}
