namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Each getter looks the text up by the exact name in quotes, and that name matches the
        /// property name. Renaming the property does not rename the resource entry. A lookup for a
        /// name with no entry returns null instead of throwing, so a mismatch shows up only as
        /// missing text at run time.
        /// </summary>
        public static string diagnosticsText {
            get {
                // When resourceCulture is null, ResourceManager uses the current UI culture of the
                // calling thread. If the chosen culture has no entry for this name, the lookup
                // falls back through the parent cultures to the neutral resources. Null comes back
                // only when no culture in that chain has the entry.
                return ResourceManager.GetString("diagnosticsText", resourceCulture);
            }
        }
        
        public static string dialNoText {
            get {
                return ResourceManager.GetString("dialNoText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is read again on every access, so text fetched after a culture change follows
        /// the new culture. Storing the result in a static field would keep the language that was
        /// active at the first read.
        /// </summary>
        public static string digitalSensorsAreNotConnectedText {
            get {
                return ResourceManager.GetString("digitalSensorsAreNotConnectedText", resourceCulture);
            }
        }
        
        public static string downExporterButtonText {
            get {
                return ResourceManager.GetString("downExporterButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two separate entries serve the save-to-device and save-to-file prompts. Changing the
        /// wording of one leaves the other as it is.
        /// </summary>
        public static string DoYouReallyWantToSaveParametersToDevice {
            get {
                return ResourceManager.GetString("DoYouReallyWantToSaveParametersToDevice", resourceCulture);
            }
        }
        
        public static string DoYouReallyWantToSaveParametersToFile {
            get {
                return ResourceManager.GetString("DoYouReallyWantToSaveParametersToFile", resourceCulture);
            }
        }
        
        public static string druckTemperatureSensorsText {
            get {
                return ResourceManager.GetString("druckTemperatureSensorsText", resourceCulture);
            }
        }
        
        public static string DSAkumulatorNabity {
            get {
                return ResourceManager.GetString("DSAkumulatorNabity", resourceCulture);
            }
        }
        
        public static string DSAkumulatorVybity {
            get {
                return ResourceManager.GetString("DSAkumulatorVybity", resourceCulture);
            }
        }
        
        public static string DSAlarm {
            get {
                return ResourceManager.GetString("DSAlarm", resourceCulture);
            }
        }
        
        public static string DSAnalogInterni {
            get {
                return ResourceManager.GetString("DSAnalogInterni", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found even for the neutral culture, GetString throws
        /// MissingManifestResourceException. If the entry under this name holds something other
        /// than a string, it throws InvalidOperationException.
        /// </summary>
        public static string DSAnalogStat {
            get {
                return ResourceManager.GetString("DSAnalogStat", resourceCulture);
            }
        }
        
        public static string DSAnalogVstup {
            get {
                return ResourceManager.GetString("DSAnalogVstup", resourceCulture);
            }
        }
        
        public static string DSAnalogVystup {
            get {
                return ResourceManager.GetString("DSAnalogVystup", resourceCulture);
            }
        }
        
        public static string DSBarometrickyTlak {
            get {
                return ResourceManager.GetString("DSBarometrickyTlak", resourceCulture);
            }
        }
        
        public static string DSBaterie {
            get {
                return ResourceManager.GetString("DSBaterie", resourceCulture);
            }
        }
        
        public static string DSBaterieVybita {
            get {
                return ResourceManager.GetString("DSBaterieVybita", resourceCulture);
            }
        }
        
        public static string DSBinarInterni {
            get {
                return ResourceManager.GetString("DSBinarInterni", resourceCulture);
            }
        }
        
        public static string DSBinarVstup {
            get {
                return ResourceManager.GetString("DSBinarVstup", resourceCulture);
            }
        }
        
        public static string DSBinarVystup {
            get {
                return ResourceManager.GetString("DSBinarVystup", resourceCulture);
            }
        }
        
        public static string DSChybaPristroje {
            get {
                return ResourceManager.GetString("DSChybaPristroje", resourceCulture);
            }
        }
        
        public static string DSChybaZarizeni {
            get {
                return ResourceManager.GetString("DSChybaZarizeni", resourceCulture);
            }
        }
        
        public static string DSCitacInterni {
            get {
                return ResourceManager.GetString("DSCitacInterni", resourceCulture);
            }
        }
        
        public static string DSCitacKor {
            get {
                return ResourceManager.GetString("DSCitacKor", resourceCulture);
            }
        }
        
        public static string DSCitacNahradni {
            get {
                return ResourceManager.GetString("DSCitacNahradni", resourceCulture);
            }
        }
        
        public static string DSCitacNormovany {
            get {
                return ResourceManager.GetString("DSCitacNormovany", resourceCulture);
            }
        }
        
        public static string DSCitacNormovanyNahradni {
            get {
                return ResourceManager.GetString("DSCitacNormovanyNahradni", resourceCulture);
            }
        }
        
        public static string DSCitacPrepRozdil {
            get {
                return ResourceManager.GetString("DSCitacPrepRozdil", resourceCulture);
            }
        }
        
        public static string DSCitacPrepStat {
            get {
                return ResourceManager.GetString("DSCitacPrepStat", resourceCulture);
            }
        }
        
        public static string DSCitacPrepTarif {
            get {
                return ResourceManager.GetString("DSCitacPrepTarif", resourceCulture);
            }
        }
        
        public static string DSCitacRozdil {
            get {
                return ResourceManager.GetString("DSCitacRozdil", resourceCulture);
            }
        }
        
        public static string DSCitacStat {
            get {
                return ResourceManager.GetString("DSCitacStat", resourceCulture);
            }
        }
        
        public static string DSCitacTarif {
            get {
                return ResourceManager.GetString("DSCitacTarif", resourceCulture);
            }
        }
        
        public static string DSCitacVstupni {
            get {
                return ResourceManager.GetString("DSCitacVstupni", resourceCulture);
            }
        }
        
        public static string DSCitacVystupni {
            get {
                return ResourceManager.GetString("DSCitacVystupni", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key string keeps exactly the spelling of the property name. Changing the spelling on
        /// only one side makes this getter return null.
        /// </summary>
        public static string DSCyvazaKlient {
            get {
                return ResourceManager.GetString("DSCyvazaKlient", resourceCulture);
            }
        }
        
        public static string DSDifTlak {
            get {
                return ResourceManager.GetString("DSDifTlak", resourceCulture);
            }
        }
        
        public static string DSEnergie {
            get {
                return ResourceManager.GetString("DSEnergie", resourceCulture);
            }
        }
        
        public static string DSEnergieE {
            get {
                return ResourceManager.GetString("DSEnergieE", resourceCulture);
            }
        }
        
        public static string DSEnergieNahr {
            get {
                return ResourceManager.GetString("DSEnergieNahr", resourceCulture);
            }
        }
        
        public static string DSEnergieNahrEs {
            get {
                return ResourceManager.GetString("DSEnergieNahrEs", resourceCulture);
            }
        }
        
        public static string DSExterniNapajeni {
            get {
                return ResourceManager.GetString("DSExterniNapajeni", resourceCulture);
            }
        }
        
        public static string DSExterniNapajeniModemu {
            get {
                return ResourceManager.GetString("DSExterniNapajeniModemu", resourceCulture);
            }
        }
        
        public static string DSFTPklient {
            get {
                return ResourceManager.GetString("DSFTPklient", resourceCulture);
            }
        }
        
        public static string DSGSMSilaSignalu {
            get {
                return ResourceManager.GetString("DSGSMSilaSignalu", resourceCulture);
            }
        }
        
        public static string DSHTTPklient {
            get {
                return ResourceManager.GetString("DSHTTPklient", resourceCulture);
            }
        }
        
        public static string DSInterniTeplota {
            get {
                return ResourceManager.GetString("DSInterniTeplota", resourceCulture);
            }
        }
        
        public static string DSKapacitaAkumulatoru {
            get {
                return ResourceManager.GetString("DSKapacitaAkumulatoru", resourceCulture);
            }
        }
        
        public static string DSKapacitaBaterie {
            get {
                return ResourceManager.GetString("DSKapacitaBaterie", resourceCulture);
            }
        }
        
        public static string DSKapacitaBaterieModemu {
            get {
                return ResourceManager.GetString("DSKapacitaBaterieModemu", resourceCulture);
            }
        }
        
        public static string DSKodyVstupu {
            get {
                return ResourceManager.GetString("DSKodyVstupu", resourceCulture);
            }
        }
        
        public static string DSKoefPrepStat {
            get {
                return ResourceManager.GetString("DSKoefPrepStat", resourceCulture);
            }
        }
        
        public static string DSKompressibilitaZ {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered variants are separate entries, each looked up by its full name including
        /// the digit. Every resource file that should translate them needs all three names. A
        /// further number needs both a new entry and a new getter.
        /// </summary>
        public static string DSKompressibilitaZ1 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ1", resourceCulture);
            }
        }
        
        public static string DSKompressibilitaZ2 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZ2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing letters and digits are part of the key. Entries that differ only in that
        /// suffix are looked up independently and can hold unrelated text.
        /// </summary>
        public static string DSKompressibilitaZb {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb", resourceCulture);
            }
        }
        
        public static string DSKompressibilitaZb1 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb1", resourceCulture);
            }
        }
        
        public static string DSKompressibilitaZb2 {
            get {
                return ResourceManager.GetString("DSKompressibilitaZb2", resourceCulture);
            }
        }
        
        public static string DSKompresStat {
            get {
                return ResourceManager.GetString("DSKompresStat", resourceCulture);
            }
        }
        
        public static string DSKontrolaVstupu {
            get {
                return ResourceManager.GetString("DSKontrolaVstupu", resourceCulture);
            }
        }
        
        public static string DSKorObjem {
            get {
                return ResourceManager.GetString("DSKorObjem", resourceCulture);
            }
        }
        
        public static string DSKorObjem1 {
            get {
                return ResourceManager.GetString("DSKorObjem1", resourceCulture);
            }
        }
        
        public static string DSKorObjem2 {
            get {
                return ResourceManager.GetString("DSKorObjem2", resourceCulture);
            }
        }
        
        public static string DSModbusMapa {
            get {
                return ResourceManager.GetString("DSModbusMapa", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookups are case-sensitive by default, so this all-capitals name and a mixed-case name
        /// built from the same letters count as two distinct entries.
        /// </summary>
        public static string DSMODEM {
            get {
                return ResourceManager.GetString("DSMODEM", resourceCulture);
            }
        }
        
        public static string DSModemVypnut {
            get {
                return ResourceManager.GetString("DSModemVypnut", resourceCulture);
            }
        }
        
        public static string DSModemZapnut {
            get {
                return ResourceManager.GetString("DSModemZapnut", resourceCulture);
            }
        }
        
        public static string DSNabijeni {
            get {
                return ResourceManager.GetString("DSNabijeni", resourceCulture);
            }
        }
        
        public static string DSNapajeniNepritomno {
            get {
                return ResourceManager.GetString("DSNapajeniNepritomno", resourceCulture);
            }
        }
        
        public static string DSNapajeniPritomno {
            get {
                return ResourceManager.GetString("DSNapajeniPritomno", resourceCulture);
            }
        }
        
        public static string DSNapetiAkumulatoru {
            get {
                return ResourceManager.GetString("DSNapetiAkumulatoru", resourceCulture);
            }
        }
        
        public static string DSNapetiBaterie {
            get {
                return ResourceManager.GetString("DSNapetiBaterie", resourceCulture);
            }
        }
        
        public static string DSNapetiBaterieModemu {
            get {
                return ResourceManager.GetString("DSNapetiBaterieModemu", resourceCulture);
            }
        }
        
        public static string DSNapetiNabijece {
            get {
                return ResourceManager.GetString("DSNapetiNabijece", resourceCulture);
            }
        }
        
        public static string DSNapetiNapajeci {
            get {
                return ResourceManager.GetString("DSNapetiNapajeci", resourceCulture);
            }
        }
        
        public static string DSNormovanyNahrObjem {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem", resourceCulture);
            }
        }
        
        public static string DSNormovanyNahrObjem1 {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem1", resourceCulture);
            }
        }
        
        public static string DSNormovanyNahrObjem2 {
            get {
                return ResourceManager.GetString("DSNormovanyNahrObjem2", resourceCulture);
            }
        }
        
        public static string DSNormovanyObjem {
            get {
                return ResourceManager.GetString("DSNormovanyObjem", resourceCulture);
            }
        }
        
        public static string DSNormovanyObjem1 {
            get {
                return ResourceManager.GetString("DSNormovanyObjem1", resourceCulture);
            }
        }
        
        public static string DSNormovanyObjem2 {
            get {
                return ResourceManager.GetString("DSNormovanyObjem2", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is used with its spelling exactly as written here. Any resource file that
        /// translates this text must use the same spelling, or the fallback text from the neutral
        /// resources is shown.
        /// </summary>
        public static string DSNpajeniModemu {
            get {
                return ResourceManager.GetString("DSNpajeniModemu", resourceCulture);
            }
        }
        
        public static string DSObjemPrepRozdil {
            get {
                return ResourceManager.GetString("DSObjemPrepRozdil", resourceCulture);
            }
        }
        
        /// <summary>
        /// This name and its counterpart without the suffix each need their own entry. Neither one
        /// falls back to the other when its translation is missing.
        /// </summary>
        public static string DSObjemPrepRozdilVbd {
            get {
                return ResourceManager.GetString("DSObjemPrepRozdilVbd", resourceCulture);
            }
        }
        
        public static string DSObjemPrepTarif {
            get {
                return ResourceManager.GetString("DSObjemPrepTarif", resourceCulture);
            }
        }
        
        public static string DSObjemPrepTarifVbf {
            get {
                return ResourceManager.GetString("DSObjemPrepTarifVbf", resourceCulture);
            }
        }
        
        public static string DSObjemRozdil {
            get {
                return ResourceManager.GetString("DSObjemRozdil", resourceCulture);
            }
        }
        
        public static string DSObjemRozdilVd {
            get {
                return ResourceManager.GetString("DSObjemRozdilVd", resourceCulture);
            }
        }
        
        public static string DSObjemTarif {
            get {
                return ResourceManager.GetString("DSObjemTarif", resourceCulture);
            }
        }
        
        public static string DSObjemTarifVf {
            get {
                return ResourceManager.GetString("DSObjemTarifVf", resourceCulture);
            }
        }
        
        public static string DSOkno {
            get {
                return ResourceManager.GetString("DSOkno", resourceCulture);
            }
        }
        
        public static string DSOknoTarif {
            get {
                return ResourceManager.GetString("DSOknoTarif", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys on these two neighbouring getters share a prefix, but the lookup matches whole
        /// names only. Removing one entry never makes the other getter return its text.
        /// </summary>
        public static string DSOtevreneViko {
            get {
                return ResourceManager.GetString("DSOtevreneViko", resourceCulture);
            }
        }
        
        public static string DSOtevreno {
            get {
                return ResourceManager.GetString("DSOtevreno", resourceCulture);
            }
        }
        
        public static string DSPrepocitaciCislo {
            get {
                return ResourceManager.GetString("DSPrepocitaciCislo", resourceCulture);
            }
        }
    }
}
