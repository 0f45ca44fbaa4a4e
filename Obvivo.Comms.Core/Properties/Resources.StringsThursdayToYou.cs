namespace Obvivo.Comms.Core.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string thursdayText {
            get {
                return ResourceManager.GetString("thursdayText", resourceCulture);
            }
        }
        
        public static string TimeOfMaximum {
            get {
                return ResourceManager.GetString("TimeOfMaximum", resourceCulture);
            }
        }
        
        public static string TimeOfMinimum {
            get {
                return ResourceManager.GetString("TimeOfMinimum", resourceCulture);
            }
        }
        
        public static string timeOfReadingLabelText {
            get {
                return ResourceManager.GetString("timeOfReadingLabelText", resourceCulture);
            }
        }
        
        public static string toReadingTimeLabel {
            get {
                return ResourceManager.GetString("toReadingTimeLabel", resourceCulture);
            }
        }
        
        public static string tuesdayText {
            get {
                return ResourceManager.GetString("tuesdayText", resourceCulture);
            }
        }
        
        public static string two_min {
            get {
                return ResourceManager.GetString("two_min", resourceCulture);
            }
        }
        
        public static string two_s {
            get {
                return ResourceManager.GetString("two_s", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressAGA8_92_OVERFULL {
            get {
                return ResourceManager.GetString("TxtErrorKompressAGA8_92_OVERFULL", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressCOMPRESSIBILITY {
            get {
                return ResourceManager.GetString("TxtErrorKompressCOMPRESSIBILITY", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressCOMPUTE {
            get {
                return ResourceManager.GetString("TxtErrorKompressCOMPUTE", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressCONFLICT_VALUE {
            get {
                return ResourceManager.GetString("TxtErrorKompressCONFLICT_VALUE", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressCONVERGENCE {
            get {
                return ResourceManager.GetString("TxtErrorKompressCONVERGENCE", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressINVALID_VIRGS {
            get {
                return ResourceManager.GetString("TxtErrorKompressINVALID_VIRGS", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressLIMITS {
            get {
                return ResourceManager.GetString("TxtErrorKompressLIMITS", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressMAX_ITERATION {
            get {
                return ResourceManager.GetString("TxtErrorKompressMAX_ITERATION", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressPRESS_TEMP {
            get {
                return ResourceManager.GetString("TxtErrorKompressPRESS_TEMP", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressPROHIBIT {
            get {
                return ResourceManager.GetString("TxtErrorKompressPROHIBIT", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressRAM {
            get {
                return ResourceManager.GetString("TxtErrorKompressRAM", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressROOT_BOUNDED {
            get {
                return ResourceManager.GetString("TxtErrorKompressROOT_BOUNDED", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressSQRT {
            get {
                return ResourceManager.GetString("TxtErrorKompressSQRT", resourceCulture);
            }
        }
        
        public static string TxtErrorKompressTB_OUT_RANGE {
            get {
                return ResourceManager.GetString("TxtErrorKompressTB_OUT_RANGE", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL0 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL0", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL1 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL1", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL2 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL2", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL3 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL3", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL4 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL4", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL5 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL5", resourceCulture);
            }
        }
        
        public static string TxtPoleCTR_TypeDateTimeL6 {
            get {
                return ResourceManager.GetString("TxtPoleCTR_TypeDateTimeL6", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus0 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus0", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus1 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus1", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus2 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus2", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus3 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus3", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus4 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus4", resourceCulture);
            }
        }
        
        public static string TxtPoleMapyModbus5 {
            get {
                return ResourceManager.GetString("TxtPoleMapyModbus5", resourceCulture);
            }
        }
        
        public static string TxtPoleMapySMSTXT0 {
            get {
                return ResourceManager.GetString("TxtPoleMapySMSTXT0", resourceCulture);
            }
        }
        
        public static string TxtPoleMapySMSTXT1 {
            get {
                return ResourceManager.GetString("TxtPoleMapySMSTXT1", resourceCulture);
            }
        }
        
        public static string TxtPolePristrojModbus0 {
            get {
                return ResourceManager.GetString("TxtPolePristrojModbus0", resourceCulture);
            }
        }
        
        public static string TxtPolePristrojModbus1 {
            get {
                return ResourceManager.GetString("TxtPolePristrojModbus1", resourceCulture);
            }
        }
        
        public static string uPExporterButtonText {
            get {
                return ResourceManager.GetString("uPExporterButtonText", resourceCulture);
            }
        }
        
        public static string user1Text {
            get {
                return ResourceManager.GetString("user1Text", resourceCulture);
            }
        }
        
        public static string user2Text {
            get {
                return ResourceManager.GetString("user2Text", resourceCulture);
            }
        }
        
        public static string user3Text {
            get {
                return ResourceManager.GetString("user3Text", resourceCulture);
            }
        }
        
        public static string userDefinatedDayText {
            get {
                return ResourceManager.GetString("userDefinatedDayText", resourceCulture);
            }
        }
        
        public static string userDefinatedMonthText {
            get {
                return ResourceManager.GetString("userDefinatedMonthText", resourceCulture);
            }
        }
        
        public static string userDefinedPeriodText {
            get {
                return ResourceManager.GetString("userDefinedPeriodText", resourceCulture);
            }
        }
        
        public static string userNameText {
            get {
                return ResourceManager.GetString("userNameText", resourceCulture);
            }
        }
        
        public static string viewArchivesFromDTSDFText {
            get {
                return ResourceManager.GetString("viewArchivesFromDTSDFText", resourceCulture);
            }
        }
        
        public static string viewDataArchiveButtonText {
            get {
                return ResourceManager.GetString("viewDataArchiveButtonText", resourceCulture);
            }
        }
        
        public static string viewDataFromFileToolStripLabelText {
            get {
                return ResourceManager.GetString("viewDataFromFileToolStripLabelText", resourceCulture);
            }
        }
        
        public static string viewParametersFromFileText {
            get {
                return ResourceManager.GetString("viewParametersFromFileText", resourceCulture);
            }
        }
        
        public static string viewParametersText {
            get {
                return ResourceManager.GetString("viewParametersText", resourceCulture);
            }
        }
        
        public static string warningLabelText {
            get {
                return ResourceManager.GetString("warningLabelText", resourceCulture);
            }
        }
        
        public static string wednesdayText {
            get {
                return ResourceManager.GetString("wednesdayText", resourceCulture);
            }
        }
        
        public static string weeklyText {
            get {
                return ResourceManager.GetString("weeklyText", resourceCulture);
            }
        }
        
        public static string welcomeWizardTabStripButtonText {
            get {
                return ResourceManager.GetString("welcomeWizardTabStripButtonText", resourceCulture);
            }
        }
        
        public static string windowsReservedCharactersErrorText {
            get {
                return ResourceManager.GetString("windowsReservedCharactersErrorText", resourceCulture);
            }
        }
        
        public static string wizardBarSaveParamText {
            get {
                return ResourceManager.GetString("wizardBarSaveParamText", resourceCulture);
            }
        }
        
        public static string wizardBarSaveVolumesText {
            get {
                return ResourceManager.GetString("wizardBarSaveVolumesText", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YouHaveSuccessfullyCompletedSteps {
            get {
                return ResourceManager.GetString("YouHaveSuccessfullyCompletedSteps", resourceCulture);
            }
        }
        
        public static string SNazevZarizeni_IB_E3 {
            get {
                return ResourceManager.GetString("SNazevZarizeni_IB_E3", resourceCulture);
            }
        }
        
        public static string SNazevZarizeni_SL_E3 {
            get {
                return ResourceManager.GetString("SNazevZarizeni_SL_E3", resourceCulture);
            }
        }
        
        public static string SNazevSystem_IB_E3 {
            get {
                return ResourceManager.GetString("SNazevSystem_IB_E3", resourceCulture);
            }
        }
        
        public static string SNazevSystem_SL_E3 {
            get {
                return ResourceManager.GetString("SNazevSystem_SL_E3", resourceCulture);
            }
        }
        
        public static string SNazevZarizeni_IB_E3_BezAdd {
            get {
                return ResourceManager.GetString("SNazevZarizeni_IB_E3_BezAdd", resourceCulture);
            }
        }
        
        public static string SNazevZarizeni_SL_E3_BezAdd {
            get {
                return ResourceManager.GetString("SNazevZarizeni_SL_E3_BezAdd", resourceCulture);
            }
        }
        
        public static string SNastaveniDSFG0 {
            get {
                return ResourceManager.GetString("SNastaveniDSFG0", resourceCulture);
            }
        }
        
        public static string SNastaveniDSFG1 {
            get {
                return ResourceManager.GetString("SNastaveniDSFG1", resourceCulture);
            }
        }
        
        public static string SGenerovaniKlicuDSFG {
            get {
                return ResourceManager.GetString("SGenerovaniKlicuDSFG", resourceCulture);
            }
        }
        
        public static string SResetKlicuDSFG {
            get {
                return ResourceManager.GetString("SResetKlicuDSFG", resourceCulture);
            }
        }
        
        public static string SResetPristupuDSFG {
            get {
                return ResourceManager.GetString("SResetPristupuDSFG", resourceCulture);
            }
        }
        
        public static string BluetoothMissing {
            get {
                return ResourceManager.GetString("BluetoothMissing", resourceCulture);
            }
        }
        
        public static string BluetoothLocationMissing {
            get {
                return ResourceManager.GetString("BluetoothLocationMissing", resourceCulture);
            }
        }
        
        public static string BluetoothHeaderMissing {
            get {
                return ResourceManager.GetString("BluetoothHeaderMissing", resourceCulture);
            }
        }
        
        public static string STestZapisu {
            get {
                return ResourceManager.GetString("STestZapisu", resourceCulture);
            }
        }
        
        public static string sMinimum {
            get {
                return ResourceManager.GetString("sMinimum", resourceCulture);
            }
        }
        
        public static string sMaximum {
            get {
                return ResourceManager.GetString("sMaximum", resourceCulture);
            }
        }
        
        public static string sHodinovaS {
            get {
                return ResourceManager.GetString("sHodinovaS", resourceCulture);
            }
        }
        
        public static string sDenniS {
            get {
                return ResourceManager.GetString("sDenniS", resourceCulture);
            }
        }
        
        public static string sMinNulaBez {
            get {
                return ResourceManager.GetString("sMinNulaBez", resourceCulture);
            }
        }
        
        public static string sMistakeParameters {
            get {
                return ResourceManager.GetString("sMistakeParameters", resourceCulture);
            }
        }
        
        public static string sMistakeCheckParameters {
            get {
                return ResourceManager.GetString("sMistakeCheckParameters", resourceCulture);
            }
        }
    }
}
