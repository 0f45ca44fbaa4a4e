namespace Obvivo.Comms.Core.Properties;

    public partial class Resources {
        
        public static string S_Unit_V {
            get {
                return ResourceManager.GetString("S_Unit_V", resourceCulture);
            }
        }
        
        public static string SAdresyVeVizualizaciNejsouJednoznacna {
            get {
                return ResourceManager.GetString("SAdresyVeVizualizaciNejsouJednoznacna", resourceCulture);
            }
        }
        
        public static string SAdresyZarizeniJsouDuplicitni {
            get {
                return ResourceManager.GetString("SAdresyZarizeniJsouDuplicitni", resourceCulture);
            }
        }
        
        public static string SAktivni {
            get {
                return ResourceManager.GetString("SAktivni", resourceCulture);
            }
        }
        
        public static string SAlways {
            get {
                return ResourceManager.GetString("SAlways", resourceCulture);
            }
        }
        
        public static string SAMR2NemaSpinace {
            get {
                return ResourceManager.GetString("SAMR2NemaSpinace", resourceCulture);
            }
        }
        
        public static string SAnalog {
            get {
                return ResourceManager.GetString("SAnalog", resourceCulture);
            }
        }
        
        public static string SAnalogoveBarCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveBarCidloNeodpovida", resourceCulture);
            }
        }
        
        public static string SAnalogoveCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveCidloNeodpovida", resourceCulture);
            }
        }
        
        public static string SAnalogoveTlakCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveTlakCidloNeodpovida", resourceCulture);
            }
        }
        
        public static string SAnalogoveTlakTeplCidloNeodpovida {
            get {
                return ResourceManager.GetString("SAnalogoveTlakTeplCidloNeodpovida", resourceCulture);
            }
        }
        
        public static string SAno {
            get {
                return ResourceManager.GetString("SAno", resourceCulture);
            }
        }
        
        public static string SArMimoMeze {
            get {
                return ResourceManager.GetString("SArMimoMeze", resourceCulture);
            }
        }
        
        public static string SAtribut {
            get {
                return ResourceManager.GetString("SAtribut", resourceCulture);
            }
        }
        
        public static string saturdayText {
            get {
                return ResourceManager.GetString("saturdayText", resourceCulture);
            }
        }
        
        public static string saveCounterStateText {
            get {
                return ResourceManager.GetString("saveCounterStateText", resourceCulture);
            }
        }
        
        public static string saveDateTimeConfirmationText {
            get {
                return ResourceManager.GetString("saveDateTimeConfirmationText", resourceCulture);
            }
        }
        
        public static string saveDateTimeText {
            get {
                return ResourceManager.GetString("saveDateTimeText", resourceCulture);
            }
        }
        
        public static string saveParametersToDeviceText {
            get {
                return ResourceManager.GetString("saveParametersToDeviceText", resourceCulture);
            }
        }
        
        public static string saveParametersToFileText {
            get {
                return ResourceManager.GetString("saveParametersToFileText", resourceCulture);
            }
        }
        
        public static string saveTimeToDeviceText {
            get {
                return ResourceManager.GetString("saveTimeToDeviceText", resourceCulture);
            }
        }
        
        public static string saveToDeviceText {
            get {
                return ResourceManager.GetString("saveToDeviceText", resourceCulture);
            }
        }
        
        public static string saveToFileText {
            get {
                return ResourceManager.GetString("saveToFileText", resourceCulture);
            }
        }
        
        public static string saveVolumesToDeviceText {
            get {
                return ResourceManager.GetString("saveVolumesToDeviceText", resourceCulture);
            }
        }
        
        public static string SBadFile {
            get {
                return ResourceManager.GetString("SBadFile", resourceCulture);
            }
        }
        
        public static string SBadParameters {
            get {
                return ResourceManager.GetString("SBadParameters", resourceCulture);
            }
        }
        
        public static string SBarometrickyTlakMimoMeze {
            get {
                return ResourceManager.GetString("SBarometrickyTlakMimoMeze", resourceCulture);
            }
        }
        
        public static string SC10H22MimoMeze {
            get {
                return ResourceManager.GetString("SC10H22MimoMeze", resourceCulture);
            }
        }
        
        public static string SC1H4MimoMeze {
            get {
                return ResourceManager.GetString("SC1H4MimoMeze", resourceCulture);
            }
        }
        
        public static string SC2H6MimoMeze {
            get {
                return ResourceManager.GetString("SC2H6MimoMeze", resourceCulture);
            }
        }
        
        public static string SC3H8MimoMeze {
            get {
                return ResourceManager.GetString("SC3H8MimoMeze", resourceCulture);
            }
        }
        
        public static string SC6H14MimoMeze {
            get {
                return ResourceManager.GetString("SC6H14MimoMeze", resourceCulture);
            }
        }
        
        public static string SC7H16MimoMeze {
            get {
                return ResourceManager.GetString("SC7H16MimoMeze", resourceCulture);
            }
        }
        
        public static string SC8H18MimoMeze {
            get {
                return ResourceManager.GetString("SC8H18MimoMeze", resourceCulture);
            }
        }
        
        public static string SC9H20MimoMeze {
            get {
                return ResourceManager.GetString("SC9H20MimoMeze", resourceCulture);
            }
        }
        
        public static string SCas {
            get {
                return ResourceManager.GetString("SCas", resourceCulture);
            }
        }
        
        public static string SCasAktivace {
            get {
                return ResourceManager.GetString("SCasAktivace", resourceCulture);
            }
        }
        
        public static string SCasAktivaceFW {
            get {
                return ResourceManager.GetString("SCasAktivaceFW", resourceCulture);
            }
        }
        
        public static string SCasBatIntModem {
            get {
                return ResourceManager.GetString("SCasBatIntModem", resourceCulture);
            }
        }
        
        public static string SCasDisplay {
            get {
                return ResourceManager.GetString("SCasDisplay", resourceCulture);
            }
        }
        
        public static string SCasNadproudu {
            get {
                return ResourceManager.GetString("SCasNadproudu", resourceCulture);
            }
        }
        
        public static string SCasovani {
            get {
                return ResourceManager.GetString("SCasovani", resourceCulture);
            }
        }
        
        public static string SCasPoslednihoVyskytu {
            get {
                return ResourceManager.GetString("SCasPoslednihoVyskytu", resourceCulture);
            }
        }
        
        public static string SCasVeliciny {
            get {
                return ResourceManager.GetString("SCasVeliciny", resourceCulture);
            }
        }
        
        public static string SCasZaznamu {
            get {
                return ResourceManager.GetString("SCasZaznamu", resourceCulture);
            }
        }
        
        public static string SCekejte {
            get {
                return ResourceManager.GetString("SCekejte", resourceCulture);
            }
        }
        
        public static string SCelkovyPocetOperaci {
            get {
                return ResourceManager.GetString("SCelkovyPocetOperaci", resourceCulture);
            }
        }
        
        public static string SChceteNastavitAbsolutniHodnotuDluhuVystupnihoEitaee {
            get {
                return ResourceManager.GetString("SChceteNastavitAbsolutniHodnotuDluhuVystupnihoEitaee", resourceCulture);
            }
        }
        
        public static string SChceteZadanouHodnotuPieistKSoueasneHodnotiDluhuVystupnihoEitaee {
            get {
                return ResourceManager.GetString("SChceteZadanouHodnotuPieistKSoueasneHodnotiDluhuVystupnihoEitaee", resourceCulture);
            }
        }
        
        public static string SChyba {
            get {
                return ResourceManager.GetString("SChyba", resourceCulture);
            }
        }
        
        public static string SChyba_UpravStrukturuDatRovnice {
            get {
                return ResourceManager.GetString("SChyba_UpravStrukturuDatRovnice", resourceCulture);
            }
        }
        
        public static string SChyba1 {
            get {
                return ResourceManager.GetString("SChyba1", resourceCulture);
            }
        }
        
        public static string SChyba2 {
            get {
                return ResourceManager.GetString("SChyba2", resourceCulture);
            }
        }
        
        public static string SChybaCteniKonfiguraceModulu {
            get {
                return ResourceManager.GetString("SChybaCteniKonfiguraceModulu", resourceCulture);
            }
        }
        
        public static string SChybaDatumuVZaznamu {
            get {
                return ResourceManager.GetString("SChybaDatumuVZaznamu", resourceCulture);
            }
        }
        
        public static string SChybaInicializaceAhoComm {
            get {
                return ResourceManager.GetString("SChybaInicializaceAhoComm", resourceCulture);
            }
        }
        
        public static string SChybaKodPopis {
            get {
                return ResourceManager.GetString("SChybaKodPopis", resourceCulture);
            }
        }
        
        public static string SChybaKompresibility {
            get {
                return ResourceManager.GetString("SChybaKompresibility", resourceCulture);
            }
        }
        
        public static string SChybaKomunikace {
            get {
                return ResourceManager.GetString("SChybaKomunikace", resourceCulture);
            }
        }
        
        public static string SChybaKontrolyParametruObjektu {
            get {
                return ResourceManager.GetString("SChybaKontrolyParametruObjektu", resourceCulture);
            }
        }
        
        public static string sChybaOtevreniPortu {
            get {
                return ResourceManager.GetString("sChybaOtevreniPortu", resourceCulture);
            }
        }
        
        public static string SChybaPriOtevreniPortu {
            get {
                return ResourceManager.GetString("SChybaPriOtevreniPortu", resourceCulture);
            }
        }
        
        public static string SChybaRovnice {
            get {
                return ResourceManager.GetString("SChybaRovnice", resourceCulture);
            }
        }
        
        public static string SChybaSystemu {
            get {
                return ResourceManager.GetString("SChybaSystemu", resourceCulture);
            }
        }
        
        public static string SChybaVelkeFlash {
            get {
                return ResourceManager.GetString("SChybaVelkeFlash", resourceCulture);
            }
        }
        
        public static string SChybaVFaMalyDigit {
            get {
                return ResourceManager.GetString("SChybaVFaMalyDigit", resourceCulture);
            }
        }
        
        public static string SChybaZapisu {
            get {
                return ResourceManager.GetString("SChybaZapisu", resourceCulture);
            }
        }
        
        public static string SChybneIdPaketu {
            get {
                return ResourceManager.GetString("SChybneIdPaketu", resourceCulture);
            }
        }
        
        public static string SCidloAnalogTeplotaByloVymeneno {
            get {
                return ResourceManager.GetString("SCidloAnalogTeplotaByloVymeneno", resourceCulture);
            }
        }
        
        public static string SCidloAnalogTlakByloVymeneno {
            get {
                return ResourceManager.GetString("SCidloAnalogTlakByloVymeneno", resourceCulture);
            }
        }
        
        public static string SCidloByloVymeneno {
            get {
                return ResourceManager.GetString("SCidloByloVymeneno", resourceCulture);
            }
        }
        
        public static string SCidloNenalezeno {
            get {
                return ResourceManager.GetString("SCidloNenalezeno", resourceCulture);
            }
        }
        
        public static string SCitacStatNepodporujeMinimum {
            get {
                return ResourceManager.GetString("SCitacStatNepodporujeMinimum", resourceCulture);
            }
        }
        
        public static string SCO2MimoMeze {
            get {
                return ResourceManager.GetString("SCO2MimoMeze", resourceCulture);
            }
        }
        
        public static string SCOMimoMeze {
            get {
                return ResourceManager.GetString("SCOMimoMeze", resourceCulture);
            }
        }
        
        public static string SConnectedTo {
            get {
                return ResourceManager.GetString("SConnectedTo", resourceCulture);
            }
        }
        
        public static string SConnectingTo {
            get {
                return ResourceManager.GetString("SConnectingTo", resourceCulture);
            }
        }
        
        public static string SConnectionFailed {
            get {
                return ResourceManager.GetString("SConnectionFailed", resourceCulture);
            }
        }
        
        public static string SCounter {
            get {
                return ResourceManager.GetString("SCounter", resourceCulture);
            }
        }
        
        public static string SCRCObjemy {
            get {
                return ResourceManager.GetString("SCRCObjemy", resourceCulture);
            }
        }
        
        public static string SCRCTabulek {
            get {
                return ResourceManager.GetString("SCRCTabulek", resourceCulture);
            }
        }
        
        public static string SCteni {
            get {
                return ResourceManager.GetString("SCteni", resourceCulture);
            }
        }
        
        public static string SCteniArchivuDiagnostiky {
            get {
                return ResourceManager.GetString("SCteniArchivuDiagnostiky", resourceCulture);
            }
        }
        
        public static string SCteniArchivuKomunikace {
            get {
                return ResourceManager.GetString("SCteniArchivuKomunikace", resourceCulture);
            }
        }
        
        public static string SCteniArchivuSlozeniPlynu {
            get {
                return ResourceManager.GetString("SCteniArchivuSlozeniPlynu", resourceCulture);
            }
        }
        
        public static string SCteniArchivuVyjimek {
            get {
                return ResourceManager.GetString("SCteniArchivuVyjimek", resourceCulture);
            }
        }
        
        public static string SCteniBinArchivu {
            get {
                return ResourceManager.GetString("SCteniBinArchivu", resourceCulture);
            }
        }
        
        public static string SCteniCasu {
            get {
                return ResourceManager.GetString("SCteniCasu", resourceCulture);
            }
        }
        
        public static string SCteniDatArchivu {
            get {
                return ResourceManager.GetString("SCteniDatArchivu", resourceCulture);
            }
        }
        
        public static string SCteniDenArchivu {
            get {
                return ResourceManager.GetString("SCteniDenArchivu", resourceCulture);
            }
        }
        
        public static string SCteniExtrArchivu {
            get {
                return ResourceManager.GetString("SCteniExtrArchivu", resourceCulture);
            }
        }
        
        public static string SCteniFaktArchivu {
            get {
                return ResourceManager.GetString("SCteniFaktArchivu", resourceCulture);
            }
        }
        
        public static string SCteniKonfiguraceModulu {
            get {
                return ResourceManager.GetString("SCteniKonfiguraceModulu", resourceCulture);
            }
        }
        
        public static string SCteniKonstParametru {
            get {
                return ResourceManager.GetString("SCteniKonstParametru", resourceCulture);
            }
        }
        
        public static string SCteniMesArchivu {
            get {
                return ResourceManager.GetString("SCteniMesArchivu", resourceCulture);
            }
        }
        
        public static string SCteniModemInfo {
            get {
                return ResourceManager.GetString("SCteniModemInfo", resourceCulture);
            }
        }
        
        public static string SCteniNastArchivu {
            get {
                return ResourceManager.GetString("SCteniNastArchivu", resourceCulture);
            }
        }
        
        public static string SCteniOkamHodnot {
            get {
                return ResourceManager.GetString("SCteniOkamHodnot", resourceCulture);
            }
        }
        
        public static string SCteniPromParametru {
            get {
                return ResourceManager.GetString("SCteniPromParametru", resourceCulture);
            }
        }
        
        public static string SCteniPromSCADAParametru {
            get {
                return ResourceManager.GetString("SCteniPromSCADAParametru", resourceCulture);
            }
        }
        
        public static string SCteniRychlehoArchivu1 {
            get {
                return ResourceManager.GetString("SCteniRychlehoArchivu1", resourceCulture);
            }
        }
        
        public static string SCteniRychlehoArchivu2 {
            get {
                return ResourceManager.GetString("SCteniRychlehoArchivu2", resourceCulture);
            }
        }
        
        public static string SCteniStatusArchivu {
            get {
                return ResourceManager.GetString("SCteniStatusArchivu", resourceCulture);
            }
        }
        
        public static string SCteniCryOut {
            get {
                return ResourceManager.GetString("SCteniCryOut", resourceCulture);
            }
        }
        
        public static string SCteniPointCompress {
            get {
                return ResourceManager.GetString("SCteniPointCompress", resourceCulture);
            }
        }
        
        public static string SCteniMemory {
            get {
                return ResourceManager.GetString("SCteniMemory", resourceCulture);
            }
        }
        
        public static string SCteniHesel {
            get {
                return ResourceManager.GetString("SCteniHesel", resourceCulture);
            }
        }
        
        public static string SZapisHesel {
            get {
                return ResourceManager.GetString("SZapisHesel", resourceCulture);
            }
        }
        
        public static string SZapisEncryptionKeys {
            get {
                return ResourceManager.GetString("SZapisEncryptionKeys", resourceCulture);
            }
        }
        
        public static string SZapisFactory {
            get {
                return ResourceManager.GetString("SZapisFactory", resourceCulture);
            }
        }
        
        public static string SZapisFactoryCommand {
            get {
                return ResourceManager.GetString("SZapisFactoryCommand", resourceCulture);
            }
        }
        
        public static string SCtvrtek {
            get {
                return ResourceManager.GetString("SCtvrtek", resourceCulture);
            }
        }
        
        public static string SDalsi {
            get {
                return ResourceManager.GetString("SDalsi", resourceCulture);
            }
        }
        
        public static string SDataDTNemajiKontrolu {
            get {
                return ResourceManager.GetString("SDataDTNemajiKontrolu", resourceCulture);
            }
        }
        
        public static string SDataDTPorusena {
            get {
                return ResourceManager.GetString("SDataDTPorusena", resourceCulture);
            }
        }
        
        public static string SDataForCL1 {
            get {
                return ResourceManager.GetString("SDataForCL1", resourceCulture);
            }
        }
        
        public static string SDatcomMaMalouPerioduMereni {
            get {
                return ResourceManager.GetString("SDatcomMaMalouPerioduMereni", resourceCulture);
            }
        }
        
        public static string SDay {
            get {
                return ResourceManager.GetString("SDay", resourceCulture);
            }
        }
        
        public static string SDenZacatku {
            get {
                return ResourceManager.GetString("SDenZacatku", resourceCulture);
            }
        }
        
        public static string SDevice {
            get {
                return ResourceManager.GetString("SDevice", resourceCulture);
            }
        }
        
        public static string SDiagChybaCRCCitacuNormovanych {
            get {
                return ResourceManager.GetString("SDiagChybaCRCCitacuNormovanych", resourceCulture);
            }
        }
        
        public static string SDiagChybaKomunikaceInterSbernice {
            get {
                return ResourceManager.GetString("SDiagChybaKomunikaceInterSbernice", resourceCulture);
            }
        }
        
        public static string SDiagChybaRAMNulovaniArchivu {
            get {
                return ResourceManager.GetString("SDiagChybaRAMNulovaniArchivu", resourceCulture);
            }
        }
        
        public static string SDiagDownloadFW {
            get {
                return ResourceManager.GetString("SDiagDownloadFW", resourceCulture);
            }
        }
        
        public static string SDiagNeuspesnaPripojeniGPRS {
            get {
                return ResourceManager.GetString("SDiagNeuspesnaPripojeniGPRS", resourceCulture);
            }
        }
        
        public static string SDiagPokusPripojeniGPRS {
            get {
                return ResourceManager.GetString("SDiagPokusPripojeniGPRS", resourceCulture);
            }
        }
        
        public static string SDiagResetCPU {
            get {
                return ResourceManager.GetString("SDiagResetCPU", resourceCulture);
            }
        }
        
        public static string SDiagResetZKlavesnice {
            get {
                return ResourceManager.GetString("SDiagResetZKlavesnice", resourceCulture);
            }
        }
        
        public static string SDiagZapnutiBaterie {
            get {
                return ResourceManager.GetString("SDiagZapnutiBaterie", resourceCulture);
            }
        }
        
        public static string SDifTlakNepodporovan {
            get {
                return ResourceManager.GetString("SDifTlakNepodporovan", resourceCulture);
            }
        }
        
        public static string SDifTlakoveCidloPELMELIO {
            get {
                return ResourceManager.GetString("SDifTlakoveCidloPELMELIO", resourceCulture);
            }
        }
        
        public static string SDlouheParametry {
            get {
                return ResourceManager.GetString("SDlouheParametry", resourceCulture);
            }
        }
        
        public static string SZmeneneParametry {
            get {
                return ResourceManager.GetString("SZmeneneParametry", resourceCulture);
            }
        }
        
        public static string SDlouhyNazevVeliciny {
            get {
                return ResourceManager.GetString("SDlouhyNazevVeliciny", resourceCulture);
            }
        }
        
        public static string SDobaBahuNaBaterii {
            get {
                return ResourceManager.GetString("SDobaBahuNaBaterii", resourceCulture);
            }
        }
        
        public static string SDobaBahuNaZalozniBaterii {
            get {
                return ResourceManager.GetString("SDobaBahuNaZalozniBaterii", resourceCulture);
            }
        }
        
        public static string SDobaExterniKomunikace {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikace", resourceCulture);
            }
        }
        
        public static string SDobaExterniKomunikaceP2 {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikaceP2", resourceCulture);
            }
        }
        
        public static string SDobaExterniKomunikaceP3 {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikaceP3", resourceCulture);
            }
        }
        
        public static string SDobaZapnutiModemu {
            get {
                return ResourceManager.GetString("SDobaZapnutiModemu", resourceCulture);
            }
        }
        
        public static string SDolu {
            get {
                return ResourceManager.GetString("SDolu", resourceCulture);
            }
        }
        
        public static string SDownloadFW_Applic {
            get {
                return ResourceManager.GetString("SDownloadFW_Applic", resourceCulture);
            }
        }
        
        public static string SDownloadFW_Loader {
            get {
                return ResourceManager.GetString("SDownloadFW_Loader", resourceCulture);
            }
        }
        
        public static string SDownloadFW_Metrolog {
            get {
                return ResourceManager.GetString("SDownloadFW_Metrolog", resourceCulture);
            }
        }
        
        public static string SDruhaHodnotaJeStejna {
            get {
                return ResourceManager.GetString("SDruhaHodnotaJeStejna", resourceCulture);
            }
        }
        
        public static string SDST {
            get {
                return ResourceManager.GetString("SDST", resourceCulture);
            }
        }
        
        public static string SDSTEurope {
            get {
                return ResourceManager.GetString("SDSTEurope", resourceCulture);
            }
        }
        
        public static string SDSTUnaccept {
            get {
                return ResourceManager.GetString("SDSTUnaccept", resourceCulture);
            }
        }
        
        public static string SDSTUSA {
            get {
                return ResourceManager.GetString("SDSTUSA", resourceCulture);
            }
        }
        
        public static string secondText {
            get {
                return ResourceManager.GetString("secondText", resourceCulture);
            }
        }
        
        public static string SEdgeAP {
            get {
                return ResourceManager.GetString("SEdgeAP", resourceCulture);
            }
        }
        
        public static string SEdgePA {
            get {
                return ResourceManager.GetString("SEdgePA", resourceCulture);
            }
        }
        
        public static string selectAtLeastOneColumn {
            get {
                return ResourceManager.GetString("selectAtLeastOneColumn", resourceCulture);
            }
        }
        
        public static string SEnable {
            get {
                return ResourceManager.GetString("SEnable", resourceCulture);
            }
        }
        
        public static string SEncoder {
            get {
                return ResourceManager.GetString("SEncoder", resourceCulture);
            }
        }
        
        public static string SENCODERERR {
            get {
                return ResourceManager.GetString("SENCODERERR", resourceCulture);
            }
        }
        
        public static string SEncoderError {
            get {
                return ResourceManager.GetString("SEncoderError", resourceCulture);
            }
        }
        
        public static string SEncoderErrorPokracovat {
            get {
                return ResourceManager.GetString("SEncoderErrorPokracovat", resourceCulture);
            }
        }
        
        public static string sendSMSText {
            get {
                return ResourceManager.GetString("sendSMSText", resourceCulture);
            }
        }
        
        public static string SEnkoderNamurNeumiVF {
            get {
                return ResourceManager.GetString("SEnkoderNamurNeumiVF", resourceCulture);
            }
        }
        
        public static string sensorText {
            get {
                return ResourceManager.GetString("sensorText", resourceCulture);
            }
        }
        
        public static string serialNoOfVolumeCounterText {
            get {
                return ResourceManager.GetString("serialNoOfVolumeCounterText", resourceCulture);
            }
        }
        
        public static string serviceText {
            get {
                return ResourceManager.GetString("serviceText", resourceCulture);
            }
        }
        
        public static string serviceWindowDoesNotExistText {
            get {
                return ResourceManager.GetString("serviceWindowDoesNotExistText", resourceCulture);
            }
        }
        
        public static string serviceWindowExistText {
            get {
                return ResourceManager.GetString("serviceWindowExistText", resourceCulture);
            }
        }
        
        public static string serviceWindowText {
            get {
                return ResourceManager.GetString("serviceWindowText", resourceCulture);
            }
        }
        
        public static string setDefaultAddressText {
            get {
                return ResourceManager.GetString("setDefaultAddressText", resourceCulture);
            }
        }
        
        public static string setupWizardTabStripButtonText {
            get {
                return ResourceManager.GetString("setupWizardTabStripButtonText", resourceCulture);
            }
        }
        
        public static string SEXT1nemuzeMitSmerEnkoder {
            get {
                return ResourceManager.GetString("SEXT1nemuzeMitSmerEnkoder", resourceCulture);
            }
        }
        
        public static string SFailure {
            get {
                return ResourceManager.GetString("SFailure", resourceCulture);
            }
        }
        
        public static string SFrekvence {
            get {
                return ResourceManager.GetString("SFrekvence", resourceCulture);
            }
        }
        
        public static string SFrekvence0 {
            get {
                return ResourceManager.GetString("SFrekvence0", resourceCulture);
            }
        }
        
        public static string SFrekvence1_31 {
            get {
                return ResourceManager.GetString("SFrekvence1_31", resourceCulture);
            }
        }
        
        public static string SFrekvence40 {
            get {
                return ResourceManager.GetString("SFrekvence40", resourceCulture);
            }
        }
        
        public static string SFrekvence41_55 {
            get {
                return ResourceManager.GetString("SFrekvence41_55", resourceCulture);
            }
        }
        
        public static string SFrekvence81 {
            get {
                return ResourceManager.GetString("SFrekvence81", resourceCulture);
            }
        }
        
        public static string SFrekvence82_89 {
            get {
                return ResourceManager.GetString("SFrekvence82_89", resourceCulture);
            }
        }
        
        public static string SFrekvence90 {
            get {
                return ResourceManager.GetString("SFrekvence90", resourceCulture);
            }
        }
        
        public static string SFrekvence91_105 {
            get {
                return ResourceManager.GetString("SFrekvence91_105", resourceCulture);
            }
        }
        
        public static string SFW_Klavesnice {
            get {
                return ResourceManager.GetString("SFW_Klavesnice", resourceCulture);
            }
        }
        
        public static string SFWMSPNeumiKratkyPulsPromRozepnuti {
            get {
                return ResourceManager.GetString("SFWMSPNeumiKratkyPulsPromRozepnuti", resourceCulture);
            }
        }
        
        public static string SFWMSPNeumiSmerCitani {
            get {
                return ResourceManager.GetString("SFWMSPNeumiSmerCitani", resourceCulture);
            }
        }
        
        public static string SFWNeumiSmerCitani {
            get {
                return ResourceManager.GetString("SFWNeumiSmerCitani", resourceCulture);
            }
        }
        
        public static string SGERG {
            get {
                return ResourceManager.GetString("SGERG", resourceCulture);
            }
        }
        
        public static string SGPRS {
            get {
                return ResourceManager.GetString("SGPRS", resourceCulture);
            }
        }
        
        public static string SGPRSModem {
            get {
                return ResourceManager.GetString("SGPRSModem", resourceCulture);
            }
        }
        
        public static string SGPRSSMSModem {
            get {
                return ResourceManager.GetString("SGPRSSMSModem", resourceCulture);
            }
        }
        
        public static string SGSM {
            get {
                return ResourceManager.GetString("SGSM", resourceCulture);
            }
        }
        
        public static string SGSMModem {
            get {
                return ResourceManager.GetString("SGSMModem", resourceCulture);
            }
        }
        
        public static string SGSMSMSModem {
            get {
                return ResourceManager.GetString("SGSMSMSModem", resourceCulture);
            }
        }
        
        public static string SH2MimoMeze {
            get {
                return ResourceManager.GetString("SH2MimoMeze", resourceCulture);
            }
        }
        
        public static string SH2OMimoMeze {
            get {
                return ResourceManager.GetString("SH2OMimoMeze", resourceCulture);
            }
        }
        
        public static string SH2SMimoMeze {
            get {
                return ResourceManager.GetString("SH2SMimoMeze", resourceCulture);
            }
        }
        
        public static string SHardwareELCORDATCOMAdrMaChybneNastModVfPulsu {
            get {
                return ResourceManager.GetString("SHardwareELCORDATCOMAdrMaChybneNastModVfPulsu", resourceCulture);
            }
        }
        
        public static string SHardwareMaVelkouPerioduMereni {
            get {
                return ResourceManager.GetString("SHardwareMaVelkouPerioduMereni", resourceCulture);
            }
        }
        
        public static string SHeMimoMeze {
            get {
                return ResourceManager.GetString("SHeMimoMeze", resourceCulture);
            }
        }
        
        public static string SHodin {
            get {
                return ResourceManager.GetString("SHodin", resourceCulture);
            }
        }
        
        public static string SHodinaStartu {
            get {
                return ResourceManager.GetString("SHodinaStartu", resourceCulture);
            }
        }
        
        public static string SHodnota {
            get {
                return ResourceManager.GetString("SHodnota", resourceCulture);
            }
        }
        
        public static string SHodnotaBat {
            get {
                return ResourceManager.GetString("SHodnotaBat", resourceCulture);
            }
        }
        
        public static string SHodnotaBatKap {
            get {
                return ResourceManager.GetString("SHodnotaBatKap", resourceCulture);
            }
        }
        
        public static string SHodnotaBatModem {
            get {
                return ResourceManager.GetString("SHodnotaBatModem", resourceCulture);
            }
        }
        
        public static string SHodnotaBatModemKap {
            get {
                return ResourceManager.GetString("SHodnotaBatModemKap", resourceCulture);
            }
        }
        
        public static string SHodnotaBatZalozNap {
            get {
                return ResourceManager.GetString("SHodnotaBatZalozNap", resourceCulture);
            }
        }
        
        public static string SHodnotaKonstanty {
            get {
                return ResourceManager.GetString("SHodnotaKonstanty", resourceCulture);
            }
        }
        
        public static string SHodnotaNapSyst {
            get {
                return ResourceManager.GetString("SHodnotaNapSyst", resourceCulture);
            }
        }
        
        public static string SHour {
            get {
                return ResourceManager.GetString("SHour", resourceCulture);
            }
        }
        
        public static string SHutnotaE3 {
            get {
                return ResourceManager.GetString("SHutnotaE3", resourceCulture);
            }
        }
        
        public static string SHutnotaMimoMeze {
            get {
                return ResourceManager.GetString("SHutnotaMimoMeze", resourceCulture);
            }
        }
        
        public static string SHWNeumiViko {
            get {
                return ResourceManager.GetString("SHWNeumiViko", resourceCulture);
            }
        }
        
        public static string SiC4H10MimoMeze {
            get {
                return ResourceManager.GetString("SiC4H10MimoMeze", resourceCulture);
            }
        }
        
        public static string SiC5H12MimoMeze {
            get {
                return ResourceManager.GetString("SiC5H12MimoMeze", resourceCulture);
            }
        }
        
        public static string SID {
            get {
                return ResourceManager.GetString("SID", resourceCulture);
            }
        }
        
        public static string SIdMenuPristroje {
            get {
                return ResourceManager.GetString("SIdMenuPristroje", resourceCulture);
            }
        }
        
        public static string simpleSettingsDescMsg1Text {
            get {
                return ResourceManager.GetString("simpleSettingsDescMsg1Text", resourceCulture);
            }
        }
        
        public static string simpleSettingsDescMsg2Text {
            get {
                return ResourceManager.GetString("simpleSettingsDescMsg2Text", resourceCulture);
            }
        }
        
        public static string simpleSettingsDescMsg3Text {
            get {
                return ResourceManager.GetString("simpleSettingsDescMsg3Text", resourceCulture);
            }
        }
        
        public static string SIndexer {
            get {
                return ResourceManager.GetString("SIndexer", resourceCulture);
            }
        }
        
        public static string SInformace {
            get {
                return ResourceManager.GetString("SInformace", resourceCulture);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru1 {
            get {
                return ResourceManager.GetString("SInformaceKorekcniTabulkaPlynomeru1", resourceCulture);
            }
        }
        
        public static string SInformaceKorekcniTabulkaPlynomeru2 {
            get {
                return ResourceManager.GetString("SInformaceKorekcniTabulkaPlynomeru2", resourceCulture);
            }
        }
    }
