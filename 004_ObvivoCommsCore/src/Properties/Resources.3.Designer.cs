namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        public static string GOSTNX19MOD {
            get {
                return ResourceManager.GetString("GOSTNX19MOD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string gprsText {
            get {
                return ResourceManager.GetString("gprsText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string gsmText {
            get {
                return ResourceManager.GetString("gsmText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string haveBeenReadToFile {
            get {
                return ResourceManager.GetString("haveBeenReadToFile", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string HF {
            get {
                return ResourceManager.GetString("HF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string hourlyText {
            get {
                return ResourceManager.GetString("hourlyText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string hourText {
            get {
                return ResourceManager.GetString("hourText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string impulse {
            get {
                return ResourceManager.GetString("impulse", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string internalModemDoesNotExistLabelText {
            get {
                return ResourceManager.GetString("internalModemDoesNotExistLabelText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string internalModemText {
            get {
                return ResourceManager.GetString("internalModemText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string intPermittedErrorText {
            get {
                return ResourceManager.GetString("intPermittedErrorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string intRangeValidatorErrorText {
            get {
                return ResourceManager.GetString("intRangeValidatorErrorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string KONST {
            get {
                return ResourceManager.GetString("KONST", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string LF {
            get {
                return ResourceManager.GetString("LF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string logInDeviceText {
            get {
                return ResourceManager.GetString("logInDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string logInText {
            get {
                return ResourceManager.GetString("logInText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string manualDateTimeSettingGroupBoxText {
            get {
                return ResourceManager.GetString("manualDateTimeSettingGroupBoxText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string markText {
            get {
                return ResourceManager.GetString("markText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string measurementPeriodDescriptionLabelText {
            get {
                return ResourceManager.GetString("measurementPeriodDescriptionLabelText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string measurementPeriodText {
            get {
                return ResourceManager.GetString("measurementPeriodText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string minuteText {
            get {
                return ResourceManager.GetString("minuteText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string modemAlreadySelectedText {
            get {
                return ResourceManager.GetString("modemAlreadySelectedText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string modemRemoteDispIPAdrErrorText {
            get {
                return ResourceManager.GetString("modemRemoteDispIPAdrErrorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string mondayText {
            get {
                return ResourceManager.GetString("mondayText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string monthlyText {
            get {
                return ResourceManager.GetString("monthlyText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string NastaveniRokID {
            get {
                return ResourceManager.GetString("NastaveniRokID", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string nextText {
            get {
                return ResourceManager.GetString("nextText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string none {
            get {
                return ResourceManager.GetString("none", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string noPasswordText {
            get {
                return ResourceManager.GetString("noPasswordText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string occursText {
            get {
                return ResourceManager.GetString("occursText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string offset_CorrectionText {
            get {
                return ResourceManager.GetString("offset_CorrectionText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string one_hour {
            get {
                return ResourceManager.GetString("one_hour", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string one_min {
            get {
                return ResourceManager.GetString("one_min", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string one_s {
            get {
                return ResourceManager.GetString("one_s", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string OnePoint {
            get {
                return ResourceManager.GetString("OnePoint", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string openFileViewDataArchiveButtonText {
            get {
                return ResourceManager.GetString("openFileViewDataArchiveButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string operationInProgress {
            get {
                return ResourceManager.GetString("operationInProgress", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string passwordConfirmText {
            get {
                return ResourceManager.GetString("passwordConfirmText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string passwordIDText {
            get {
                return ResourceManager.GetString("passwordIDText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string passwordIncorrectText {
            get {
                return ResourceManager.GetString("passwordIncorrectText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string passwordProtectedText {
            get {
                return ResourceManager.GetString("passwordProtectedText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string passwordText {
            get {
                return ResourceManager.GetString("passwordText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string pcConfigContainerErrorText {
            get {
                return ResourceManager.GetString("pcConfigContainerErrorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string PointToPoint {
            get {
                return ResourceManager.GetString("PointToPoint", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string primaryVolume1CounterText {
            get {
                return ResourceManager.GetString("primaryVolume1CounterText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string primaryVolumeCounterDoesNotExistText {
            get {
                return ResourceManager.GetString("primaryVolumeCounterDoesNotExistText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string primaryVolumeDoesNotExistText1 {
            get {
                return ResourceManager.GetString("primaryVolumeDoesNotExistText1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string processCanNotAccessTheFile {
            get {
                return ResourceManager.GetString("processCanNotAccessTheFile", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string profile_1_Text {
            get {
                return ResourceManager.GetString("profile_1_Text", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string profile_2_Text {
            get {
                return ResourceManager.GetString("profile_2_Text", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string profile_3_Text {
            get {
                return ResourceManager.GetString("profile_3_Text", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string profile_4_Text {
            get {
                return ResourceManager.GetString("profile_4_Text", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string profile_5_Text {
            get {
                return ResourceManager.GetString("profile_5_Text", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readActualValuesText {
            get {
                return ResourceManager.GetString("readActualValuesText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readAllArchivesButtonText {
            get {
                return ResourceManager.GetString("readAllArchivesButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readAllArchivesTabPageText {
            get {
                return ResourceManager.GetString("readAllArchivesTabPageText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readAllArchivesText {
            get {
                return ResourceManager.GetString("readAllArchivesText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readAllToDTFileButtonText {
            get {
                return ResourceManager.GetString("readAllToDTFileButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readArchiveFrom {
            get {
                return ResourceManager.GetString("readArchiveFrom", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readArchiveNewRecords {
            get {
                return ResourceManager.GetString("readArchiveNewRecords", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readDataArchiveButtonText {
            get {
                return ResourceManager.GetString("readDataArchiveButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readDataFromSensorsText {
            get {
                return ResourceManager.GetString("readDataFromSensorsText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readDeviceTabStripButtonText {
            get {
                return ResourceManager.GetString("readDeviceTabStripButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readFromFileTabStripButtonText {
            get {
                return ResourceManager.GetString("readFromFileTabStripButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readLastMonthFromArchive {
            get {
                return ResourceManager.GetString("readLastMonthFromArchive", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readParametersFromDeviceText {
            get {
                return ResourceManager.GetString("readParametersFromDeviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readParametersFromFileInfoLabelText {
            get {
                return ResourceManager.GetString("readParametersFromFileInfoLabelText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readParametersFromFileText {
            get {
                return ResourceManager.GetString("readParametersFromFileText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readParametersInfoLabelText {
            get {
                return ResourceManager.GetString("readParametersInfoLabelText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readParametersTabPageText {
            get {
                return ResourceManager.GetString("readParametersTabPageText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string readWholeArchive {
            get {
                return ResourceManager.GetString("readWholeArchive", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string recapitulationOfParametersText {
            get {
                return ResourceManager.GetString("recapitulationOfParametersText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string remoteDispatchingText {
            get {
                return ResourceManager.GetString("remoteDispatchingText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string requiredFieldErrorText {
            get {
                return ResourceManager.GetString("requiredFieldErrorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string resetAllArchivesQuestionText {
            get {
                return ResourceManager.GetString("resetAllArchivesQuestionText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string resetArchivesText {
            get {
                return ResourceManager.GetString("resetArchivesText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string resetOfArchives {
            get {
                return ResourceManager.GetString("resetOfArchives", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string resultOfAllArchiveReading {
            get {
                return ResourceManager.GetString("resultOfAllArchiveReading", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_CHAP {
            get {
                return ResourceManager.GetString("S_CHAP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ACTIVATE_STARTED {
            get {
                return ResourceManager.GetString("S_ERR_ACTIVATE_STARTED", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_BUFFER_BLOCKED {
            get {
                return ResourceManager.GetString("S_ERR_BUFFER_BLOCKED", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_CHECK_PARAMETERS {
            get {
                return ResourceManager.GetString("S_ERR_CHECK_PARAMETERS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_DEVICE_TOO_NEW {
            get {
                return ResourceManager.GetString("S_ERR_DEVICE_TOO_NEW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_DEVICE_TOO_OLD {
            get {
                return ResourceManager.GetString("S_ERR_DEVICE_TOO_OLD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ERROR_ACTIVATE {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ACTIVATE", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ERROR_AES_KEY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_AES_KEY", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ERROR_AES_KEY_ERR {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_AES_KEY_ERR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ERROR_ARCHIVE_SETUP {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ARCHIVE_SETUP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string S_ERR_ERROR_COUNT_TABLE_COMPRESIBILTY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_COUNT_TABLE_COMPRESIBILTY", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
