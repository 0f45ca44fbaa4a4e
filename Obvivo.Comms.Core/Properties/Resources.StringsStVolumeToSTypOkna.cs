namespace Obvivo.Comms.Core.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Nastavení pomocí objemu.
        /// </summary>
        public static string St_VOLUMESET {
            get {
                return ResourceManager.GetString("St_VOLUMESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tabulka.
        /// </summary>
        public static string STabulka {
            get {
                return ResourceManager.GetString("STabulka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Porucha plomby.
        /// </summary>
        public static string STamperFault {
            get {
                return ResourceManager.GetString("STamperFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Baterie.
        /// </summary>
        public static string StArch_BATLOW {
            get {
                return ResourceManager.GetString("StArch_BATLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: CLOC_SYNC.
        /// </summary>
        public static string StArch_CLOC_SYNC {
            get {
                return ResourceManager.GetString("StArch_CLOC_SYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Zapadnuti pres meze prouduDefinování velikosti výstupu.
        /// </summary>
        public static string StArch_CONVERSIONERR {
            get {
                return ResourceManager.GetString("StArch_CONVERSIONERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: zapadnuti pres meze prouduDefinování velikosti výstupu.
        /// </summary>
        public static string StArch_CONVERSIONERR_CH2 {
            get {
                return ResourceManager.GetString("StArch_CONVERSIONERR_CH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Proud nebo průtok.
        /// </summary>
        public static string StArch_FlowOverLimit {
            get {
                return ResourceManager.GetString("StArch_FlowOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Proud nebo průtok.
        /// </summary>
        public static string StArch_FlowOverLimit_CH2 {
            get {
                return ResourceManager.GetString("StArch_FlowOverLimit_CH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Obecní porucha.
        /// </summary>
        public static string StArch_GENERALERR {
            get {
                return ResourceManager.GetString("StArch_GENERALERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: General Warning.
        /// </summary>
        public static string StArch_GENERALWRN {
            get {
                return ResourceManager.GetString("StArch_GENERALWRN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: MAINTENANCE.
        /// </summary>
        public static string StArch_MAINTENANCE {
            get {
                return ResourceManager.GetString("StArch_MAINTENANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Vybijeni baterieDefinování velikosti výstupu.
        /// </summary>
        public static string StArch_POWERERR {
            get {
                return ResourceManager.GetString("StArch_POWERERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tlak.
        /// </summary>
        public static string StArch_PressureOverLimit {
            get {
                return ResourceManager.GetString("StArch_PressureOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tlak.
        /// </summary>
        public static string StArch_PressureOverLimit_CH2 {
            get {
                return ResourceManager.GetString("StArch_PressureOverLimit_CH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: SENSORERR.
        /// </summary>
        public static string StArch_SENSORERR {
            get {
                return ResourceManager.GetString("StArch_SENSORERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: SENSORLIMIT.
        /// </summary>
        public static string StArch_SENSORLIMIT {
            get {
                return ResourceManager.GetString("StArch_SENSORLIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: SENSORTHRES.
        /// </summary>
        public static string StArch_SENSORTHRES {
            get {
                return ResourceManager.GetString("StArch_SENSORTHRES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Těsné nastaveníDefinování velikosti výstupu.
        /// </summary>
        public static string StArch_SETUPCROWDED {
            get {
                return ResourceManager.GetString("StArch_SETUPCROWDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: SETUTP FULL.
        /// </summary>
        public static string StArch_SETUPFULL {
            get {
                return ResourceManager.GetString("StArch_SETUPFULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Plomba.
        /// </summary>
        public static string StArch_TAMPER {
            get {
                return ResourceManager.GetString("StArch_TAMPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Teplota.
        /// </summary>
        public static string StArch_TemperatureOverLimit {
            get {
                return ResourceManager.GetString("StArch_TemperatureOverLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Teplota.
        /// </summary>
        public static string StArch_TemperatureOverLimit_CH2 {
            get {
                return ResourceManager.GetString("StArch_TemperatureOverLimit_CH2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tarif.
        /// </summary>
        public static string STarif {
            get {
                return ResourceManager.GetString("STarif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tarifní hodiny.
        /// </summary>
        public static string STarifniHodiny {
            get {
                return ResourceManager.GetString("STarifniHodiny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tarifní pásmo.
        /// </summary>
        public static string STarifPasmo {
            get {
                return ResourceManager.GetString("STarifPasmo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tarifní schéma.
        /// </summary>
        public static string STarifSchema {
            get {
                return ResourceManager.GetString("STarifSchema", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: You can use this text box as a input source..
        /// </summary>
        public static string startUpText {
            get {
                return ResourceManager.GetString("startUpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Doba.
        /// </summary>
        public static string STaskTime {
            get {
                return ResourceManager.GetString("STaskTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Station identification.
        /// </summary>
        public static string stationIdentificationHeaderLabelText {
            get {
                return ResourceManager.GetString("stationIdentificationHeaderLabelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Telefonní číslo.
        /// </summary>
        public static string STelModem {
            get {
                return ResourceManager.GetString("STelModem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Vstup / výstup je již obsazen.
        /// </summary>
        public static string STentoVstupVystupJeJiObsazen {
            get {
                return ResourceManager.GetString("STentoVstupVystupJeJiObsazen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Teplotní čidlo.
        /// </summary>
        public static string STeplotniCidloPELMELIO {
            get {
                return ResourceManager.GetString("STeplotniCidloPELMELIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Krok.
        /// </summary>
        public static string stepText {
            get {
                return ResourceManager.GetString("stepText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Test přístroje.
        /// </summary>
        public static string STestPristroje {
            get {
                return ResourceManager.GetString("STestPristroje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Hodnota TimeoutRequest je mimo povolený rozsah (0 až 2000 ms).
        /// </summary>
        public static string STimeoutRequest {
            get {
                return ResourceManager.GetString("STimeoutRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Hodnota TimeoutResponse je mimo povolený rozsah ( 0 až 4000 ms).
        /// </summary>
        public static string STimeoutResponse {
            get {
                return ResourceManager.GetString("STimeoutResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tlakové čidlo.
        /// </summary>
        public static string STlakoveCidloPELMELIO {
            get {
                return ResourceManager.GetString("STlakoveCidloPELMELIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Tato objednávka již existuje.
        /// </summary>
        public static string STotoEisloJiExistuje {
            get {
                return ResourceManager.GetString("STotoEisloJiExistuje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Turbínové.
        /// </summary>
        public static string STurbinovy {
            get {
                return ResourceManager.GetString("STurbinovy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nAktivace firmware PŘERUŠENA.
        /// </summary>
        public static string STxtArchivNastaveniAktivaceFirmwareChyba {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniAktivaceFirmwareChyba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nAktivace firmware PROVEDENA.
        /// </summary>
        public static string STxtArchivNastaveniAktivaceFirmwareOK {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniAktivaceFirmwareOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nZáznam o synchronizaci času serverem.
        /// </summary>
        public static string STxtArchivNastaveniCasuServerem {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniCasuServerem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nPříklad záznamu.
        /// </summary>
        public static string STxtArchivNastaveniDuvodFaktZaznam {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniDuvodFaktZaznam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nAktivace fakturačních hodnot.
        /// </summary>
        public static string STxtArchivNastaveniFakturacniAktivace {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniFakturacniAktivace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nInicializace vzdáleného nahrání firmware.
        /// </summary>
        public static string STxtArchivNastaveniInitVzdaleneNahraniFirmware {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniInitVzdaleneNahraniFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nMetrologické nastavení.
        /// </summary>
        public static string STxtArchivNastaveniMetrologickaZmena {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniMetrologickaZmena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNahrání firmware.
        /// </summary>
        public static string STxtArchivNastaveniNahraniFirmware {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNahraniFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nInicializace vzdáleného nahrání firmware MSP.
        /// </summary>
        public static string STxtArchivNastaveniNahraniFirmwareMSP {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNahraniFirmwareMSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení času.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniCasu {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniCasu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nChyba v nastavení času.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniCasuChyba {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniCasuChyba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nZáznam o synchronizaci času prostřednictvím externího protokolu.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniCasuExtProt {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniCasuExtProt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení hesla pro čtení.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniHeslaCteni {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniHeslaCteni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení hesla pro klávesnici.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniHeslaKlavesnice {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniHeslaKlavesnice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení hesla pro zápis.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniHeslaZapis {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniHeslaZapis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení normovaných čítačů.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniNormovanychCitacu {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniNormovanychCitacu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNastavení provozních čítačů.
        /// </summary>
        public static string STxtArchivNastaveniNastaveniProvoznichCitacu {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNastaveniProvoznichCitacu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNemetrologické nastavení.
        /// </summary>
        public static string STxtArchivNastaveniNemetrologickaZmena {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNemetrologickaZmena", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nZáznam o synchronizaci času prostřednictvím externího protokolu.
        /// </summary>
        public static string STxtArchivNastaveniNemetrologickaZmenaExtProt {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNemetrologickaZmenaExtProt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNemetrologické nastavení - ** výčet **.
        /// </summary>
        public static string STxtArchivNastaveniNemetrologickaZmenaVycet {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNemetrologickaZmenaVycet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNIC.
        /// </summary>
        public static string STxtArchivNastaveniNic {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nNulování archivu.
        /// </summary>
        public static string STxtArchivNastaveniNulovaniArchivu {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniNulovaniArchivu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nPokus o neoprávněné nastavení času, nebo hesla.
        /// </summary>
        public static string STxtArchivNastaveniPokusNeopravneny {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniPokusNeopravneny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nTovární nastavení.
        /// </summary>
        public static string STxtArchivNastaveniTovarniNastaveni {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniTovarniNastaveni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nVerifikace firmware PŘERUŠENA.
        /// </summary>
        public static string STxtArchivNastaveniVerifikaceFirmwareChyba {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniVerifikaceFirmwareChyba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Archiv\nVerifikace firmware PROVEDENA.
        /// </summary>
        public static string STxtArchivNastaveniVerifikaceFirmwareOK {
            get {
                return ResourceManager.GetString("STxtArchivNastaveniVerifikaceFirmwareOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Přepočet hustoty.
        /// </summary>
        public static string STxtPrepocetHustoty0 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Two Channel Standard +B1 16IN 6OUT.
        /// </summary>
        public static string STxtPrepocetHustoty1 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Two Channel Standard +B2 8IN 3OUT.
        /// </summary>
        public static string STxtPrepocetHustoty2 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Two Channel Weather.
        /// </summary>
        public static string STxtPrepocetHustoty3 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Three Channel Standard +B1 16IN 6OUT.
        /// </summary>
        public static string STxtPrepocetHustoty4 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Three Channel Standard +B2 8IN 3OUT.
        /// </summary>
        public static string STxtPrepocetHustoty5 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Three Channel Standard +B3 16IN 6OUT.
        /// </summary>
        public static string STxtPrepocetHustoty6 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Three Channel Gas.
        /// </summary>
        public static string STxtPrepocetHustoty7 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Three Channel Weather.
        /// </summary>
        public static string STxtPrepocetHustoty8 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: TwoHourRadio2.
        /// </summary>
        public static string STxtPrepocetHustoty9 {
            get {
                return ResourceManager.GetString("STxtPrepocetHustoty9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Týden.
        /// </summary>
        public static string STyden {
            get {
                return ResourceManager.GetString("STyden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ časování okna.
        /// </summary>
        public static string STypCasovaniOkna {
            get {
                return ResourceManager.GetString("STypCasovaniOkna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna.
        /// </summary>
        public static string STypOkna {
            get {
                return ResourceManager.GetString("STypOkna", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna neurčen.
        /// </summary>
        public static string STypOknaNeurcen {
            get {
                return ResourceManager.GetString("STypOknaNeurcen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání CYVAZA.
        /// </summary>
        public static string STypOknaPosilaniCyvaza {
            get {
                return ResourceManager.GetString("STypOknaPosilaniCyvaza", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání FTP.
        /// </summary>
        public static string STypOknaPosilaniFTP {
            get {
                return ResourceManager.GetString("STypOknaPosilaniFTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání HTTP.
        /// </summary>
        public static string STypOknaPosilaniHTTP {
            get {
                return ResourceManager.GetString("STypOknaPosilaniHTTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání IDOM.
        /// </summary>
        public static string STypOknaPosilaniIDOM {
            get {
                return ResourceManager.GetString("STypOknaPosilaniIDOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání LoRa.
        /// </summary>
        public static string STypOknaPosilaniLoRa {
            get {
                return ResourceManager.GetString("STypOknaPosilaniLoRa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání SMS.
        /// </summary>
        public static string STypOknaPosilaniSMS {
            get {
                return ResourceManager.GetString("STypOknaPosilaniSMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro posílání SMS TXT.
        /// </summary>
        public static string STypOknaPosilaniSMSTXT {
            get {
                return ResourceManager.GetString("STypOknaPosilaniSMSTXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna servisní.
        /// </summary>
        public static string STypOknaServisni {
            get {
                return ResourceManager.GetString("STypOknaServisni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro volání.
        /// </summary>
        public static string STypOknaVolani {
            get {
                return ResourceManager.GetString("STypOknaVolani", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá místní řetězec, který je podobný: Typ okna pro výběr SMS.
        /// </summary>
        public static string STypOknaVybiraniSMS {
            get {
                return ResourceManager.GetString("STypOknaVybiraniSMS", resourceCulture);
            }
        }
    }
}
