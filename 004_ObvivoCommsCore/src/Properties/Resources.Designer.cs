namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string diagnosticsText {
            get {
                return ResourceManager.GetString("diagnosticsText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string dialNoText {
            get {
                return ResourceManager.GetString("dialNoText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string digitalSensorsAreNotConnectedText {
            get {
                return ResourceManager.GetString("digitalSensorsAreNotConnectedText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string downExporterButtonText {
            get {
                return ResourceManager.GetString("downExporterButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DoYouReallyWantToSaveParametersToDevice {
            get {
                return ResourceManager.GetString("DoYouReallyWantToSaveParametersToDevice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DoYouReallyWantToSaveParametersToFile {
            get {
                return ResourceManager.GetString("DoYouReallyWantToSaveParametersToFile", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string druckTemperatureSensorsText {
            get {
                return ResourceManager.GetString("druckTemperatureSensorsText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAkumulatorNabity {
            get {
                return ResourceManager.GetString("DSAkumulatorNabity", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAkumulatorVybity {
            get {
                return ResourceManager.GetString("DSAkumulatorVybity", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAlarm {
            get {
                return ResourceManager.GetString("DSAlarm", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAnalogInterni {
            get {
                return ResourceManager.GetString("DSAnalogInterni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAnalogStat {
            get {
                return ResourceManager.GetString("DSAnalogStat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAnalogVstup {
            get {
                return ResourceManager.GetString("DSAnalogVstup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSAnalogVystup {
            get {
                return ResourceManager.GetString("DSAnalogVystup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBarometrickyTlak {
            get {
                return ResourceManager.GetString("DSBarometrickyTlak", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBaterie {
            get {
                return ResourceManager.GetString("DSBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBaterieVybita {
            get {
                return ResourceManager.GetString("DSBaterieVybita", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBinarInterni {
            get {
                return ResourceManager.GetString("DSBinarInterni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBinarVstup {
            get {
                return ResourceManager.GetString("DSBinarVstup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSBinarVystup {
            get {
                return ResourceManager.GetString("DSBinarVystup", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSChybaPristroje {
            get {
                return ResourceManager.GetString("DSChybaPristroje", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSChybaZarizeni {
            get {
                return ResourceManager.GetString("DSChybaZarizeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacInterni {
            get {
                return ResourceManager.GetString("DSCitacInterni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacKor {
            get {
                return ResourceManager.GetString("DSCitacKor", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacNahradni {
            get {
                return ResourceManager.GetString("DSCitacNahradni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacNormovany {
            get {
                return ResourceManager.GetString("DSCitacNormovany", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacNormovanyNahradni {
            get {
                return ResourceManager.GetString("DSCitacNormovanyNahradni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacPrepRozdil {
            get {
                return ResourceManager.GetString("DSCitacPrepRozdil", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacPrepStat {
            get {
                return ResourceManager.GetString("DSCitacPrepStat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacPrepTarif {
            get {
                return ResourceManager.GetString("DSCitacPrepTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacRozdil {
            get {
                return ResourceManager.GetString("DSCitacRozdil", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacStat {
            get {
                return ResourceManager.GetString("DSCitacStat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacTarif {
            get {
                return ResourceManager.GetString("DSCitacTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacVstupni {
            get {
                return ResourceManager.GetString("DSCitacVstupni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCitacVystupni {
            get {
                return ResourceManager.GetString("DSCitacVystupni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSCyvazaKlient {
            get {
                return ResourceManager.GetString("DSCyvazaKlient", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSDifTlak {
            get {
                return ResourceManager.GetString("DSDifTlak", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSEnergie {
            get {
                return ResourceManager.GetString("DSEnergie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSEnergieE {
            get {
                return ResourceManager.GetString("DSEnergieE", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSEnergieNahr {
            get {
                return ResourceManager.GetString("DSEnergieNahr", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSEnergieNahrEs {
            get {
                return ResourceManager.GetString("DSEnergieNahrEs", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSExterniNapajeni {
            get {
                return ResourceManager.GetString("DSExterniNapajeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSExterniNapajeniModemu {
            get {
                return ResourceManager.GetString("DSExterniNapajeniModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSFTPklient {
            get {
                return ResourceManager.GetString("DSFTPklient", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSGSMSilaSignalu {
            get {
                return ResourceManager.GetString("DSGSMSilaSignalu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSHTTPklient {
            get {
                return ResourceManager.GetString("DSHTTPklient", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSInterniTeplota {
            get {
                return ResourceManager.GetString("DSInterniTeplota", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKapacitaAkumulatoru {
            get {
                return ResourceManager.GetString("DSKapacitaAkumulatoru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKapacitaBaterie {
            get {
                return ResourceManager.GetString("DSKapacitaBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKapacitaBaterieModemu {
            get {
                return ResourceManager.GetString("DSKapacitaBaterieModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKodyVstupu {
            get {
                return ResourceManager.GetString("DSKodyVstupu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKoefPrepStat {
            get {
                return ResourceManager.GetString("DSKoefPrepStat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZ {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZ1 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZ2 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZb {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZb1 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompressibilitaZb2 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKompresStat {
            get {
                return ResourceManager.GetString("DSKompresStat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKontrolaVstupu {
            get {
                return ResourceManager.GetString("DSKontrolaVstupu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKorObjem {
            get {
                return ResourceManager.GetString("DSKorObjem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKorObjem1 {
            get {
                return ResourceManager.GetString("DSKorObjem1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSKorObjem2 {
            get {
                return ResourceManager.GetString("DSKorObjem2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSModbusMapa {
            get {
                return ResourceManager.GetString("DSModbusMapa", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSMODEM {
            get {
                return ResourceManager.GetString("DSMODEM", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSModemVypnut {
            get {
                return ResourceManager.GetString("DSModemVypnut", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSModemZapnut {
            get {
                return ResourceManager.GetString("DSModemZapnut", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNabijeni {
            get {
                return ResourceManager.GetString("DSNabijeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapajeniNepritomno {
            get {
                return ResourceManager.GetString("DSNapajeniNepritomno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapajeniPritomno {
            get {
                return ResourceManager.GetString("DSNapajeniPritomno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapetiAkumulatoru {
            get {
                return ResourceManager.GetString("DSNapetiAkumulatoru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapetiBaterie {
            get {
                return ResourceManager.GetString("DSNapetiBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapetiBaterieModemu {
            get {
                return ResourceManager.GetString("DSNapetiBaterieModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapetiNabijece {
            get {
                return ResourceManager.GetString("DSNapetiNabijece", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNapetiNapajeci {
            get {
                return ResourceManager.GetString("DSNapetiNapajeci", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyNahrObjem {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyNahrObjem1 {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyNahrObjem2 {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyObjem {
            get {
                return ResourceManager.GetString("DSNormovanyObjem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyObjem1 {
            get {
                return ResourceManager.GetString("DSNormovanyObjem1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNormovanyObjem2 {
            get {
                return ResourceManager.GetString("DSNormovanyObjem2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSNpajeniModemu {
            get {
                return ResourceManager.GetString("DSNpajeniModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemPrepRozdil {
            get {
                return ResourceManager.GetString("DSObjemPrepRozdil", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemPrepRozdilVbd {
            get {
                return ResourceManager.GetString("DSObjemPrepRozdilVbd", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemPrepTarif {
            get {
                return ResourceManager.GetString("DSObjemPrepTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemPrepTarifVbf {
            get {
                return ResourceManager.GetString("DSObjemPrepTarifVbf", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemRozdil {
            get {
                return ResourceManager.GetString("DSObjemRozdil", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemRozdilVd {
            get {
                return ResourceManager.GetString("DSObjemRozdilVd", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemTarif {
            get {
                return ResourceManager.GetString("DSObjemTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSObjemTarifVf {
            get {
                return ResourceManager.GetString("DSObjemTarifVf", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSOkno {
            get {
                return ResourceManager.GetString("DSOkno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSOknoTarif {
            get {
                return ResourceManager.GetString("DSOknoTarif", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSOtevreneViko {
            get {
                return ResourceManager.GetString("DSOtevreneViko", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSOtevreno {
            get {
                return ResourceManager.GetString("DSOtevreno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string DSPrepocitaciCislo {
            get {
                return ResourceManager.GetString("DSPrepocitaciCislo", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
