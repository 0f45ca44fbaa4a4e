namespace Obvivo.Comms.Core.Properties {
    /// <summary>
    ///   Třída zdroje se silnými typy pro vyhledávání řetězců atd.
    /// </summary>
    // Tato třída byla automaticky generována třídou StronglyTypedResourceBuilder
    // pomocí programu, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člen, upravte soubor .ResX a znovu spusťte ResGen
    // s možností /str nebo znovu sestavte projekt sady Visual Studio.
    public partial class Resources {
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevEncoderSCR_ {
            get {
                return ResourceManager.GetString("SNazevEncoderSCR_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHardware {
            get {
                return ResourceManager.GetString("SNazevHardware", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHardware_ {
            get {
                return ResourceManager.GetString("SNazevHardware_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHWOPTION2 {
            get {
                return ResourceManager.GetString("SNazevHWOPTION2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHWOPTION2_ {
            get {
                return ResourceManager.GetString("SNazevHWOPTION2_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHWOPTIONMELCOR2 {
            get {
                return ResourceManager.GetString("SNazevHWOPTIONMELCOR2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevHWOPTIONMELCOR2_ {
            get {
                return ResourceManager.GetString("SNazevHWOPTIONMELCOR2_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevIndexer {
            get {
                return ResourceManager.GetString("SNazevIndexer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulAI {
            get {
                return ResourceManager.GetString("SNazevModulAI", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulAO {
            get {
                return ResourceManager.GetString("SNazevModulAO", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulEXT1 {
            get {
                return ResourceManager.GetString("SNazevModulEXT1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulEXT2 {
            get {
                return ResourceManager.GetString("SNazevModulEXT2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulIndexer {
            get {
                return ResourceManager.GetString("SNazevModulIndexer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulNAMUR {
            get {
                return ResourceManager.GetString("SNazevModulNAMUR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulSCR {
            get {
                return ResourceManager.GetString("SNazevModulSCR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulSRM {
            get {
                return ResourceManager.GetString("SNazevModulSRM", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulTeplota_4W {
            get {
                return ResourceManager.GetString("SNazevModulTeplota_4W", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevModulTMR {
            get {
                return ResourceManager.GetString("SNazevModulTMR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevPocitaneVeliciny {
            get {
                return ResourceManager.GetString("SNazevPocitaneVeliciny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevPristroje {
            get {
                return ResourceManager.GetString("SNazevPristroje", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevPristrojMODBUS {
            get {
                return ResourceManager.GetString("SNazevPristrojMODBUS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevPristrojObecny {
            get {
                return ResourceManager.GetString("SNazevPristrojObecny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevStanice {
            get {
                return ResourceManager.GetString("SNazevStanice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevStatistika {
            get {
                return ResourceManager.GetString("SNazevStatistika", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevStranky {
            get {
                return ResourceManager.GetString("SNazevStranky", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevSystem {
            get {
                return ResourceManager.GetString("SNazevSystem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevTeplotaPELMELIO {
            get {
                return ResourceManager.GetString("SNazevTeplotaPELMELIO", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevTeplotaPELMELIO_E3 {
            get {
                return ResourceManager.GetString("SNazevTeplotaPELMELIO_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevTlakPELMELIO {
            get {
                return ResourceManager.GetString("SNazevTlakPELMELIO", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNazevTlakPELMELIO_E3 {
            get {
                return ResourceManager.GetString("SNazevTlakPELMELIO_E3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SnC4H10MimoMeze {
            get {
                return ResourceManager.GetString("SnC4H10MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SnC5H12MimoMeze {
            get {
                return ResourceManager.GetString("SnC5H12MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNe {
            get {
                return ResourceManager.GetString("SNe", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeaktivni {
            get {
                return ResourceManager.GetString("SNeaktivni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNedele {
            get {
                return ResourceManager.GetString("SNedele", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNedovolenyPocetCelychMistProv {
            get {
                return ResourceManager.GetString("SNedovolenyPocetCelychMistProv", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeexistujeParametrizacniObjektModemu {
            get {
                return ResourceManager.GetString("SNeexistujeParametrizacniObjektModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNekompatibilniAplikacniMetrolog {
            get {
                return ResourceManager.GetString("SNekompatibilniAplikacniMetrolog", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNekomunikujeCteniFlashAnalogVstup {
            get {
                return ResourceManager.GetString("SNekomunikujeCteniFlashAnalogVstup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNekomunikujeCteniFlashKorekcniCitac {
            get {
                return ResourceManager.GetString("SNekomunikujeCteniFlashKorekcniCitac", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNekomunikujeKlavesnice {
            get {
                return ResourceManager.GetString("SNekomunikujeKlavesnice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNelzeProvestMoNostiHWToNeumoOuji {
            get {
                return ResourceManager.GetString("SNelzeProvestMoNostiHWToNeumoOuji", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNelzeProvestMoNostiHWVyeerpany {
            get {
                return ResourceManager.GetString("SNelzeProvestMoNostiHWVyeerpany", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNelzeProvestNeniKDispoziciHlavniEitae {
            get {
                return ResourceManager.GetString("SNelzeProvestNeniKDispoziciHlavniEitae", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNelzeSpocitatAproximaci {
            get {
                return ResourceManager.GetString("SNelzeSpocitatAproximaci", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNemateOpravneni {
            get {
                return ResourceManager.GetString("SNemateOpravneni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNemereno {
            get {
                return ResourceManager.GetString("SNemereno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNenalezenaVelicina {
            get {
                return ResourceManager.GetString("SNenalezenaVelicina", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeni100Procent {
            get {
                return ResourceManager.GetString("SNeni100Procent", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeplatnaHodnota {
            get {
                return ResourceManager.GetString("SNeplatnaHodnota", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNepodporovanyKomunikacniKanal {
            get {
                return ResourceManager.GetString("SNepodporovanyKomunikacniKanal", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesouhlaciVcPlynomeru {
            get {
                return ResourceManager.GetString("SNesouhlaciVcPlynomeru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesouhlasiDigitPlynomeru {
            get {
                return ResourceManager.GetString("SNesouhlasiDigitPlynomeru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesouhlasiOknoTarif_FW {
            get {
                return ResourceManager.GetString("SNesouhlasiOknoTarif_FW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesouhlasiVcPlynKorTabulky {
            get {
                return ResourceManager.GetString("SNesouhlasiVcPlynKorTabulky", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesouhlasiVztaznePodminkySpalnehoTepla {
            get {
                return ResourceManager.GetString("SNesouhlasiVztaznePodminkySpalnehoTepla", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNesplnena {
            get {
                return ResourceManager.GetString("SNesplnena", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiCitacBezHlavnihoCitaceSeSmerem {
            get {
                return ResourceManager.GetString("SNeumiCitacBezHlavnihoCitaceSeSmerem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiCitacNaVstupuKdeJeSmer {
            get {
                return ResourceManager.GetString("SNeumiCitacNaVstupuKdeJeSmer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiFakturacniArchiv {
            get {
                return ResourceManager.GetString("SNeumiFakturacniArchiv", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiFTP {
            get {
                return ResourceManager.GetString("SNeumiFTP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiOznaceniVelicin {
            get {
                return ResourceManager.GetString("SNeumiOznaceniVelicin", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiProtokolGazModem {
            get {
                return ResourceManager.GetString("SNeumiProtokolGazModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiProtokolDSFG {
            get {
                return ResourceManager.GetString("SNeumiProtokolDSFG", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiSchvaleniSMU {
            get {
                return ResourceManager.GetString("SNeumiSchvaleniSMU", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeumiSetpointKriterium {
            get {
                return ResourceManager.GetString("SNeumiSetpointKriterium", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeurceno {
            get {
                return ResourceManager.GetString("SNeurceno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeuspesneNastaveniCasu {
            get {
                return ResourceManager.GetString("SNeuspesneNastaveniCasu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNever {
            get {
                return ResourceManager.GetString("SNever", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeznamyLoaderVPistroji {
            get {
                return ResourceManager.GetString("SNeznamyLoaderVPistroji", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNeznamyObjektStarySWnaPC {
            get {
                return ResourceManager.GetString("SNeznamyObjektStarySWnaPC", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNF {
            get {
                return ResourceManager.GetString("SNF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNormaNeniVRegionu {
            get {
                return ResourceManager.GetString("SNormaNeniVRegionu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNovyLoaderStaryFW {
            get {
                return ResourceManager.GetString("SNovyLoaderStaryFW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNpodariloSePrecislovat {
            get {
                return ResourceManager.GetString("SNpodariloSePrecislovat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SNulovaniArchivuDat {
            get {
                return ResourceManager.GetString("SNulovaniArchivuDat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SO2MimoMeze {
            get {
                return ResourceManager.GetString("SO2MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SObaSmeryCitani {
            get {
                return ResourceManager.GetString("SObaSmeryCitani", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SObjekt {
            get {
                return ResourceManager.GetString("SObjekt", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SocketDisconnected_ {
            get {
                return ResourceManager.GetString("SocketDisconnected_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SocketDisconnecting_ {
            get {
                return ResourceManager.GetString("SocketDisconnecting_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOK {
            get {
                return ResourceManager.GetString("SOK", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOkamzitaHodnota {
            get {
                return ResourceManager.GetString("SOkamzitaHodnota", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOkno {
            get {
                return ResourceManager.GetString("SOkno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOknoPerioda {
            get {
                return ResourceManager.GetString("SOknoPerioda", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOknoStart {
            get {
                return ResourceManager.GetString("SOknoStart", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOpakovaniDotazu {
            get {
                return ResourceManager.GetString("SOpakovaniDotazu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOperacePrerusena {
            get {
                return ResourceManager.GetString("SOperacePrerusena", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOpetSpustit {
            get {
                return ResourceManager.GetString("SOpetSpustit", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///    Vyhledá zámně typovaný řetězec, který je v jazyce cs-CZ.
        /// </summary>
        public static string SOpravduChceteDostavitAnalog {
            get {
                return ResourceManager.GetString("SOpravduChceteDostavitAnalog", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///    Vyhledá zámně typovaný řetězec, který je v jazyce cs-CZ.
        /// </summary>
        public static string SOpravduVymenaDekoderu {
            get {
                return ResourceManager.GetString("SOpravduVymenaDekoderu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SOstatniNeznackovy {
            get {
                return ResourceManager.GetString("SOstatniNeznackovy", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Vyhledá zámně typovaný řetězec, který je v jazyce...
        /// </summary>
        public static string SParametryNemajiStejneTypy {
            get {
                return ResourceManager.GetString("SParametryNemajiStejneTypy", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
