namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        public static string SNastaveniSystemElcor2He {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553634), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2Hutnota {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555352), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2iC4H10 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553917), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2iC5H12 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553831), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2Identifikace {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554423), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2N2H2 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555411), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2nC4H10 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553856), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2nC5H12 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553802), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2O2 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553597), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2PocetZaklVelicin {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554100), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2Prepocet {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555502), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2Protokol {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554026), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2Rychlost {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554049), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2RychlostIR {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554396), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2SpalneTeplo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555376), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2VztaznaTeplota {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555011), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemElcor2VztaznyTlak {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555067), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemEXC_CHYBNANORMA {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552177), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemEXC_KRITERIUMVB {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551727), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemEXC_PARAM_PLYNU {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551749), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemHesel {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556063), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemJazykPristroje {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553093), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemJednotkyHustota {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551857), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemKonecVymenyPlynomeru {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555827), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemKonecVymenyPlynomeru2 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554873), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMaxMezTlaku {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551461), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2ArchivFakturaceCasPrepnuti {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552564), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2ArchivFakturaceDenMesicOerioda {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552632), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2ArchivFakturaceDuvodPrepnuti {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552524), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2BitControl0 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552941), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2JednotkySpalneTeplo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554271), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2JednotkyTeploty {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554290), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2JednotkyTlaku {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554343), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2KryptovacichKlicu {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555927), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2KryptovacichKlicu2 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556489), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2PodminkyProSpalneTeplo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552890), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2RegionDST_GMTo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552684), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMElcor2TypModemu {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552458), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemMinMezTeploty {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551435), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemNejmensiPerioda {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553206), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPeriodaArchivu {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553176), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPlombaAktivDeaktiv {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556112), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPlynarenskaHodina {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553149), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPlynHodBezDST {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553014), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPocetCelichMistVb {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553070), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemPodminkyHustota {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551919), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemProtokolCOM1_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551655), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemProtokolCOM2_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551547), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemProtokolIR_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553436), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemProtokolModem_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553325), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemRegion {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555270), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemRychlostCOM1_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553245), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemRychlostCOM2_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040551569), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemRychlostIR_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553464), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemRychlostModem_E3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040553354), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemSpalneTeploDefaultJednotky {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552737), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemTeplotaDefaultJednotky {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552788), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemTlakDefaultJednotky {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040552846), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemVyznamPrepinace {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555324), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZacatekVymenyPlynomeru {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555878), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZacatekVymenyPlynomeru2 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554927), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZapisKoeficientuTeplSnimace {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556216), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZapisKoeficientuTlakSnimace {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556266), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZapisKorekcePlynomeru {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040555806), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniSystemZmenaRezimu {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556089), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTeplotaVyrobniCislo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548839), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTlakPelmelioJeZaklVelicina {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548473), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTlakPelmelioMerit {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548510), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTlakPelmelioSUM {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548395), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTlakPelmelioVyrobniCislo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548417), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniTlakVyrobniCislo {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040548811), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniVerzeFW_TypCas {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040639626), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniVstup {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040547743), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniVymenaBaterie {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040640334), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniVystupPovolen {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040638786), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZapisKorekceEXT1 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554535), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZapisKorekceHF {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040556351), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZapisKorekceNAMUR3 {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554560), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZapisKorekceTMR {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040554785), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZmenaMapy {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040638780), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastaveniZmenaOkna {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040639230), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNastavovatCasUdelatJindy {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040530602), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevDifTlakPELMELIO {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040608149), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevDISPLAY {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040542848), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevEncoderHF {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040608333), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevEncoderHF_ {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040543016), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevEncoderNAMUR {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040608381), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevEncoderNAMUR_ {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040666969), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        public static string SNazevEncoderSCR {
            get {
                string val = ResourceManager.GetString(CodeStrings.Decode(2040608401), dje_zYNZ7RJBEK22PV52_ejd);
                return val;
            }
        }

        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Teplota 2 - minimální limit.
        /// </summary>
        public static string St_Temperature2MinLimit {
            get {
                return ResourceManager.GetString("St_Temperature2MinLimit", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Uživatelské krytí.
        /// </summary>
        public static string St_USER_COVER {
            get {
                return ResourceManager.GetString("St_USER_COVER", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_V {
            get {
                return ResourceManager.GetString("S_Unit_V", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAdresyVeVizualizaciNejsouJednoznacna {
            get {
                return ResourceManager.GetString("SAdresyVeVizualizaciNejsouJednoznacna", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAdresyZarizeniJsouDuplicitni {
            get {
                return ResourceManager.GetString("SAdresyZarizeniJsouDuplicitni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAktivni {
            get {
                return ResourceManager.GetString("SAktivni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAlways {
            get {
                return ResourceManager.GetString("SAlways", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAMR2NemaSpinace {
            get {
                return ResourceManager.GetString("SAMR2NemaSpinace", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAnalog {
            get {
                return ResourceManager.GetString("SAnalog", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAnalogoveBarCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveBarCidloNeodpovida", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAnalogoveCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveCidloNeodpovida", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAnalogoveTlakCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveTlakCidloNeodpovida", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAnalogoveTlakTeplCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveTlakTeplCidloNeodpovida", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAno {
            get {
                return ResourceManager.GetString("SAno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SArMimoMeze {
            get {
                return ResourceManager.GetString("SArMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SAtribut {
            get {
                return ResourceManager.GetString("SAtribut", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saturdayText {
            get {
                return ResourceManager.GetString("saturdayText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveCounterStateText {
            get {
                return ResourceManager.GetString("saveCounterStateText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveDateTimeConfirmationText {
            get {
                return ResourceManager.GetString("saveDateTimeConfirmationText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveDateTimeText {
            get {
                return ResourceManager.GetString("saveDateTimeText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveParametersToDeviceText {
            get {
                return ResourceManager.GetString("saveParametersToDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveParametersToFileText {
            get {
                return ResourceManager.GetString("saveParametersToFileText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveTimeToDeviceText {
            get {
                return ResourceManager.GetString("saveTimeToDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveToDeviceText {
            get {
                return ResourceManager.GetString("saveToDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string saveToFileText {
            get {
                return ResourceManager.GetString("saveToFileText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
