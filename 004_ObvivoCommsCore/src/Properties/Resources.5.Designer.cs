namespace Obvivo.Comms.Core.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string saveVolumesToDeviceText {
            get {
                string value = ResourceManager.GetString("saveVolumesToDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SBadFile {
            get {
                string value = ResourceManager.GetString("SBadFile", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SBadParameters {
            get {
                string value = ResourceManager.GetString("SBadParameters", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SBarometrickyTlakMimoMeze {
            get {
                string value = ResourceManager.GetString("SBarometrickyTlakMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC10H22MimoMeze {
            get {
                string value = ResourceManager.GetString("SC10H22MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC1H4MimoMeze {
            get {
                string value = ResourceManager.GetString("SC1H4MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC2H6MimoMeze {
            get {
                string value = ResourceManager.GetString("SC2H6MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC3H8MimoMeze {
            get {
                string value = ResourceManager.GetString("SC3H8MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC6H14MimoMeze {
            get {
                string value = ResourceManager.GetString("SC6H14MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC7H16MimoMeze {
            get {
                string value = ResourceManager.GetString("SC7H16MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC8H18MimoMeze {
            get {
                string value = ResourceManager.GetString("SC8H18MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SC9H20MimoMeze {
            get {
                string value = ResourceManager.GetString("SC9H20MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCas {
            get {
                string value = ResourceManager.GetString("SCas", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasAktivace {
            get {
                string value = ResourceManager.GetString("SCasAktivace", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasAktivaceFW {
            get {
                string value = ResourceManager.GetString("SCasAktivaceFW", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasBatIntModem {
            get {
                string value = ResourceManager.GetString("SCasBatIntModem", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasDisplay {
            get {
                string value = ResourceManager.GetString("SCasDisplay", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasNadproudu {
            get {
                string value = ResourceManager.GetString("SCasNadproudu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasovani {
            get {
                string value = ResourceManager.GetString("SCasovani", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasPoslednihoVyskytu {
            get {
                string value = ResourceManager.GetString("SCasPoslednihoVyskytu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasVeliciny {
            get {
                string value = ResourceManager.GetString("SCasVeliciny", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCasZaznamu {
            get {
                string value = ResourceManager.GetString("SCasZaznamu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCekejte {
            get {
                string value = ResourceManager.GetString("SCekejte", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCelkovyPocetOperaci {
            get {
                string value = ResourceManager.GetString("SCelkovyPocetOperaci", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChceteNastavitAbsolutniHodnotuDluhuVystupnihoEitaee {
            get {
                string value = ResourceManager.GetString("SChceteNastavitAbsolutniHodnotuDluhuVystupnihoEitaee", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChceteZadanouHodnotuPieistKSoueasneHodnotiDluhuVystupnihoEitaee {
            get {
                string value = ResourceManager.GetString("SChceteZadanouHodnotuPieistKSoueasneHodnotiDluhuVystupnihoEitaee", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChyba {
            get {
                string value = ResourceManager.GetString("SChyba", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChyba_UpravStrukturuDatRovnice {
            get {
                string value = ResourceManager.GetString("SChyba_UpravStrukturuDatRovnice", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChyba1 {
            get {
                string value = ResourceManager.GetString("SChyba1", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChyba2 {
            get {
                string value = ResourceManager.GetString("SChyba2", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaCteniKonfiguraceModulu {
            get {
                string value = ResourceManager.GetString("SChybaCteniKonfiguraceModulu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaDatumuVZaznamu {
            get {
                string value = ResourceManager.GetString("SChybaDatumuVZaznamu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaInicializaceAhoComm {
            get {
                string value = ResourceManager.GetString("SChybaInicializaceAhoComm", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaKodPopis {
            get {
                string value = ResourceManager.GetString("SChybaKodPopis", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaKompresibility {
            get {
                string value = ResourceManager.GetString("SChybaKompresibility", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaKomunikace {
            get {
                string value = ResourceManager.GetString("SChybaKomunikace", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaKontrolyParametruObjektu {
            get {
                string value = ResourceManager.GetString("SChybaKontrolyParametruObjektu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string sChybaOtevreniPortu {
            get {
                string value = ResourceManager.GetString("sChybaOtevreniPortu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaPriOtevreniPortu {
            get {
                string value = ResourceManager.GetString("SChybaPriOtevreniPortu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaRovnice {
            get {
                string value = ResourceManager.GetString("SChybaRovnice", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaSystemu {
            get {
                string value = ResourceManager.GetString("SChybaSystemu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaVelkeFlash {
            get {
                string value = ResourceManager.GetString("SChybaVelkeFlash", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaVFaMalyDigit {
            get {
                string value = ResourceManager.GetString("SChybaVFaMalyDigit", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybaZapisu {
            get {
                string value = ResourceManager.GetString("SChybaZapisu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SChybneIdPaketu {
            get {
                string value = ResourceManager.GetString("SChybneIdPaketu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCidloAnalogTeplotaByloVymeneno {
            get {
                string value = ResourceManager.GetString("SCidloAnalogTeplotaByloVymeneno", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCidloAnalogTlakByloVymeneno {
            get {
                string value = ResourceManager.GetString("SCidloAnalogTlakByloVymeneno", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCidloByloVymeneno {
            get {
                string value = ResourceManager.GetString("SCidloByloVymeneno", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCidloNenalezeno {
            get {
                string value = ResourceManager.GetString("SCidloNenalezeno", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCitacStatNepodporujeMinimum {
            get {
                string value = ResourceManager.GetString("SCitacStatNepodporujeMinimum", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCO2MimoMeze {
            get {
                string value = ResourceManager.GetString("SCO2MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCOMimoMeze {
            get {
                string value = ResourceManager.GetString("SCOMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SConnectedTo {
            get {
                string value = ResourceManager.GetString("SConnectedTo", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SConnectingTo {
            get {
                string value = ResourceManager.GetString("SConnectingTo", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SConnectionFailed {
            get {
                string value = ResourceManager.GetString("SConnectionFailed", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCounter {
            get {
                string value = ResourceManager.GetString("SCounter", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCRCObjemy {
            get {
                string value = ResourceManager.GetString("SCRCObjemy", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCRCTabulek {
            get {
                string value = ResourceManager.GetString("SCRCTabulek", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteni {
            get {
                string value = ResourceManager.GetString("SCteni", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniArchivuDiagnostiky {
            get {
                string value = ResourceManager.GetString("SCteniArchivuDiagnostiky", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniArchivuKomunikace {
            get {
                string value = ResourceManager.GetString("SCteniArchivuKomunikace", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniArchivuSlozeniPlynu {
            get {
                string value = ResourceManager.GetString("SCteniArchivuSlozeniPlynu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniArchivuVyjimek {
            get {
                string value = ResourceManager.GetString("SCteniArchivuVyjimek", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniBinArchivu {
            get {
                string value = ResourceManager.GetString("SCteniBinArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniCasu {
            get {
                string value = ResourceManager.GetString("SCteniCasu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniDatArchivu {
            get {
                string value = ResourceManager.GetString("SCteniDatArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniDenArchivu {
            get {
                string value = ResourceManager.GetString("SCteniDenArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniExtrArchivu {
            get {
                string value = ResourceManager.GetString("SCteniExtrArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniFaktArchivu {
            get {
                string value = ResourceManager.GetString("SCteniFaktArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniKonfiguraceModulu {
            get {
                string value = ResourceManager.GetString("SCteniKonfiguraceModulu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniKonstParametru {
            get {
                string value = ResourceManager.GetString("SCteniKonstParametru", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniMesArchivu {
            get {
                string value = ResourceManager.GetString("SCteniMesArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniModemInfo {
            get {
                string value = ResourceManager.GetString("SCteniModemInfo", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniNastArchivu {
            get {
                string value = ResourceManager.GetString("SCteniNastArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniOkamHodnot {
            get {
                string value = ResourceManager.GetString("SCteniOkamHodnot", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniPromParametru {
            get {
                string value = ResourceManager.GetString("SCteniPromParametru", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniPromSCADAParametru {
            get {
                string value = ResourceManager.GetString("SCteniPromSCADAParametru", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniRychlehoArchivu1 {
            get {
                string value = ResourceManager.GetString("SCteniRychlehoArchivu1", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniRychlehoArchivu2 {
            get {
                string value = ResourceManager.GetString("SCteniRychlehoArchivu2", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniStatusArchivu {
            get {
                string value = ResourceManager.GetString("SCteniStatusArchivu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniCryOut {
            get {
                string value = ResourceManager.GetString("SCteniCryOut", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniPointCompress {
            get {
                string value = ResourceManager.GetString("SCteniPointCompress", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniMemory {
            get {
                string value = ResourceManager.GetString("SCteniMemory", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCteniHesel {
            get {
                string value = ResourceManager.GetString("SCteniHesel", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SZapisHesel {
            get {
                string value = ResourceManager.GetString("SZapisHesel", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SZapisEncryptionKeys {
            get {
                string value = ResourceManager.GetString("SZapisEncryptionKeys", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SZapisFactory {
            get {
                string value = ResourceManager.GetString("SZapisFactory", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SZapisFactoryCommand {
            get {
                string value = ResourceManager.GetString("SZapisFactoryCommand", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SCtvrtek {
            get {
                string value = ResourceManager.GetString("SCtvrtek", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SDalsi {
            get {
                string value = ResourceManager.GetString("SDalsi", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SDataDTNemajiKontrolu {
            get {
                string value = ResourceManager.GetString("SDataDTNemajiKontrolu", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SDataDTPorusena {
            get {
                string value = ResourceManager.GetString("SDataDTPorusena", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SDataForCL1 {
            get {
                string value = ResourceManager.GetString("SDataForCL1", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
        
        public static string SDatcomMaMalouPerioduMereni {
            get {
                string value = ResourceManager.GetString("SDatcomMaMalouPerioduMereni", dje_zYNZ7RJBEK22PV52_ejd);
                return value;
            }
        }
    }
}
