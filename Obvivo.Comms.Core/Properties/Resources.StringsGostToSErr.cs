namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {

        /// <summary>
        /// The key is taken exactly as written, capitals and digits included. Only an entry with
        /// this identical name satisfies the lookup.
        /// </summary>
        public static string GOSTNX19MOD {
            get {
                return ResourceManager.GetString("GOSTNX19MOD", resourceCulture);
            }
        }

        public static string gprsText {
            get {
                return ResourceManager.GetString("gprsText", resourceCulture);
            }
        }

        public static string gsmText {
            get {
                return ResourceManager.GetString("gsmText", resourceCulture);
            }
        }

        public static string haveBeenReadToFile {
            get {
                return ResourceManager.GetString("haveBeenReadToFile", resourceCulture);
            }
        }

        /// <summary>
        /// The lookup is by this two-letter name exactly. Another entry that differs only in letter
        /// case would not be found.
        /// </summary>
        public static string HF {
            get {
                return ResourceManager.GetString("HF", resourceCulture);
            }
        }

        public static string hourlyText {
            get {
                return ResourceManager.GetString("hourlyText", resourceCulture);
            }
        }

        public static string hourText {
            get {
                return ResourceManager.GetString("hourText", resourceCulture);
            }
        }

        /// <summary>
        /// These short names, like the nearby OK, No and Retry getters, are ordinary resource keys.
        /// Their text comes from the resource files and can differ from the property name in any
        /// culture.
        /// </summary>
        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }

        public static string impulse {
            get {
                return ResourceManager.GetString("impulse", resourceCulture);
            }
        }

        public static string internalModemDoesNotExistLabelText {
            get {
                return ResourceManager.GetString("internalModemDoesNotExistLabelText", resourceCulture);
            }
        }

        public static string internalModemText {
            get {
                return ResourceManager.GetString("internalModemText", resourceCulture);
            }
        }

        public static string intPermittedErrorText {
            get {
                return ResourceManager.GetString("intPermittedErrorText", resourceCulture);
            }
        }

        /// <summary>
        /// The stored text is returned unchanged. If it contains placeholders, they stay unfilled
        /// until a caller passes the string through a formatting call with matching arguments.
        /// </summary>
        public static string intRangeValidatorErrorText {
            get {
                return ResourceManager.GetString("intRangeValidatorErrorText", resourceCulture);
            }
        }

        public static string KONST {
            get {
                return ResourceManager.GetString("KONST", resourceCulture);
            }
        }

        public static string LF {
            get {
                return ResourceManager.GetString("LF", resourceCulture);
            }
        }

        public static string logInDeviceText {
            get {
                return ResourceManager.GetString("logInDeviceText", resourceCulture);
            }
        }

        public static string logInText {
            get {
                return ResourceManager.GetString("logInText", resourceCulture);
            }
        }

        public static string manualDateTimeSettingGroupBoxText {
            get {
                return ResourceManager.GetString("manualDateTimeSettingGroupBoxText", resourceCulture);
            }
        }

        public static string markText {
            get {
                return ResourceManager.GetString("markText", resourceCulture);
            }
        }

        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }

        public static string measurementPeriodDescriptionLabelText {
            get {
                return ResourceManager.GetString("measurementPeriodDescriptionLabelText", resourceCulture);
            }
        }

        public static string measurementPeriodText {
            get {
                return ResourceManager.GetString("measurementPeriodText", resourceCulture);
            }
        }

        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }

        public static string minuteText {
            get {
                return ResourceManager.GetString("minuteText", resourceCulture);
            }
        }

        public static string modemAlreadySelectedText {
            get {
                return ResourceManager.GetString("modemAlreadySelectedText", resourceCulture);
            }
        }

        public static string modemRemoteDispIPAdrErrorText {
            get {
                return ResourceManager.GetString("modemRemoteDispIPAdrErrorText", resourceCulture);
            }
        }

        public static string mondayText {
            get {
                return ResourceManager.GetString("mondayText", resourceCulture);
            }
        }

        public static string monthlyText {
            get {
                return ResourceManager.GetString("monthlyText", resourceCulture);
            }
        }

        public static string NastaveniRokID {
            get {
                return ResourceManager.GetString("NastaveniRokID", resourceCulture);
            }
        }

        public static string nextText {
            get {
                return ResourceManager.GetString("nextText", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string none {
            get {
                return ResourceManager.GetString("none", resourceCulture);
            }
        }

        public static string noPasswordText {
            get {
                return ResourceManager.GetString("noPasswordText", resourceCulture);
            }
        }

        public static string occursText {
            get {
                return ResourceManager.GetString("occursText", resourceCulture);
            }
        }

        public static string offset_CorrectionText {
            get {
                return ResourceManager.GetString("offset_CorrectionText", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        /// <summary>
        /// Each unit label has its own entry, so a culture can translate one without the others. A
        /// missing translation for one falls back on its own.
        /// </summary>
        public static string one_hour {
            get {
                return ResourceManager.GetString("one_hour", resourceCulture);
            }
        }

        public static string one_min {
            get {
                return ResourceManager.GetString("one_min", resourceCulture);
            }
        }

        public static string one_s {
            get {
                return ResourceManager.GetString("one_s", resourceCulture);
            }
        }

        public static string OnePoint {
            get {
                return ResourceManager.GetString("OnePoint", resourceCulture);
            }
        }

        public static string openFileViewDataArchiveButtonText {
            get {
                return ResourceManager.GetString("openFileViewDataArchiveButtonText", resourceCulture);
            }
        }

        public static string operationInProgress {
            get {
                return ResourceManager.GetString("operationInProgress", resourceCulture);
            }
        }

        public static string passwordConfirmText {
            get {
                return ResourceManager.GetString("passwordConfirmText", resourceCulture);
            }
        }

        public static string passwordIDText {
            get {
                return ResourceManager.GetString("passwordIDText", resourceCulture);
            }
        }

        public static string passwordIncorrectText {
            get {
                return ResourceManager.GetString("passwordIncorrectText", resourceCulture);
            }
        }

        public static string passwordProtectedText {
            get {
                return ResourceManager.GetString("passwordProtectedText", resourceCulture);
            }
        }

        public static string passwordText {
            get {
                return ResourceManager.GetString("passwordText", resourceCulture);
            }
        }

        public static string pcConfigContainerErrorText {
            get {
                return ResourceManager.GetString("pcConfigContainerErrorText", resourceCulture);
            }
        }

        public static string PointToPoint {
            get {
                return ResourceManager.GetString("PointToPoint", resourceCulture);
            }
        }

        public static string primaryVolume1CounterText {
            get {
                return ResourceManager.GetString("primaryVolume1CounterText", resourceCulture);
            }
        }

        public static string primaryVolumeCounterDoesNotExistText {
            get {
                return ResourceManager.GetString("primaryVolumeCounterDoesNotExistText", resourceCulture);
            }
        }

        public static string primaryVolumeDoesNotExistText1 {
            get {
                return ResourceManager.GetString("primaryVolumeDoesNotExistText1", resourceCulture);
            }
        }

        public static string processCanNotAccessTheFile {
            get {
                return ResourceManager.GetString("processCanNotAccessTheFile", resourceCulture);
            }
        }

        /// <summary>
        /// The profile labels are five fixed entries, numbered 1 to 5. Nothing here builds the key
        /// from a number, so a sixth profile needs its own entry and its own getter.
        /// </summary>
        public static string profile_1_Text {
            get {
                return ResourceManager.GetString("profile_1_Text", resourceCulture);
            }
        }

        public static string profile_2_Text {
            get {
                return ResourceManager.GetString("profile_2_Text", resourceCulture);
            }
        }

        public static string profile_3_Text {
            get {
                return ResourceManager.GetString("profile_3_Text", resourceCulture);
            }
        }

        public static string profile_4_Text {
            get {
                return ResourceManager.GetString("profile_4_Text", resourceCulture);
            }
        }

        public static string profile_5_Text {
            get {
                return ResourceManager.GetString("profile_5_Text", resourceCulture);
            }
        }

        public static string readActualValuesText {
            get {
                return ResourceManager.GetString("readActualValuesText", resourceCulture);
            }
        }

        public static string readAllArchivesButtonText {
            get {
                return ResourceManager.GetString("readAllArchivesButtonText", resourceCulture);
            }
        }

        public static string readAllArchivesTabPageText {
            get {
                return ResourceManager.GetString("readAllArchivesTabPageText", resourceCulture);
            }
        }

        public static string readAllArchivesText {
            get {
                return ResourceManager.GetString("readAllArchivesText", resourceCulture);
            }
        }

        public static string readAllToDTFileButtonText {
            get {
                return ResourceManager.GetString("readAllToDTFileButtonText", resourceCulture);
            }
        }

        public static string readArchiveFrom {
            get {
                return ResourceManager.GetString("readArchiveFrom", resourceCulture);
            }
        }

        public static string readArchiveNewRecords {
            get {
                return ResourceManager.GetString("readArchiveNewRecords", resourceCulture);
            }
        }

        public static string readDataArchiveButtonText {
            get {
                return ResourceManager.GetString("readDataArchiveButtonText", resourceCulture);
            }
        }

        public static string readDataFromSensorsText {
            get {
                return ResourceManager.GetString("readDataFromSensorsText", resourceCulture);
            }
        }

        public static string readDeviceTabStripButtonText {
            get {
                return ResourceManager.GetString("readDeviceTabStripButtonText", resourceCulture);
            }
        }

        public static string readFromFileTabStripButtonText {
            get {
                return ResourceManager.GetString("readFromFileTabStripButtonText", resourceCulture);
            }
        }

        public static string readLastMonthFromArchive {
            get {
                return ResourceManager.GetString("readLastMonthFromArchive", resourceCulture);
            }
        }

        public static string readParametersFromDeviceText {
            get {
                return ResourceManager.GetString("readParametersFromDeviceText", resourceCulture);
            }
        }

        public static string readParametersFromFileInfoLabelText {
            get {
                return ResourceManager.GetString("readParametersFromFileInfoLabelText", resourceCulture);
            }
        }

        public static string readParametersFromFileText {
            get {
                return ResourceManager.GetString("readParametersFromFileText", resourceCulture);
            }
        }

        public static string readParametersInfoLabelText {
            get {
                return ResourceManager.GetString("readParametersInfoLabelText", resourceCulture);
            }
        }

        public static string readParametersTabPageText {
            get {
                return ResourceManager.GetString("readParametersTabPageText", resourceCulture);
            }
        }

        public static string readWholeArchive {
            get {
                return ResourceManager.GetString("readWholeArchive", resourceCulture);
            }
        }

        public static string recapitulationOfParametersText {
            get {
                return ResourceManager.GetString("recapitulationOfParametersText", resourceCulture);
            }
        }

        public static string remoteDispatchingText {
            get {
                return ResourceManager.GetString("remoteDispatchingText", resourceCulture);
            }
        }

        public static string requiredFieldErrorText {
            get {
                return ResourceManager.GetString("requiredFieldErrorText", resourceCulture);
            }
        }

        public static string resetAllArchivesQuestionText {
            get {
                return ResourceManager.GetString("resetAllArchivesQuestionText", resourceCulture);
            }
        }

        public static string resetArchivesText {
            get {
                return ResourceManager.GetString("resetArchivesText", resourceCulture);
            }
        }

        public static string resetOfArchives {
            get {
                return ResourceManager.GetString("resetOfArchives", resourceCulture);
            }
        }

        public static string resultOfAllArchiveReading {
            get {
                return ResourceManager.GetString("resultOfAllArchiveReading", resourceCulture);
            }
        }

        public static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }

        /// <summary>
        /// Names in capitals with underscores are looked up exactly like the mixed-case ones. The
        /// underscores are part of the key.
        /// </summary>
        public static string S_CHAP {
            get {
                return ResourceManager.GetString("S_CHAP", resourceCulture);
            }
        }

        /// <summary>
        /// The S_ERR_ names are independent entries. A missing translation for one of them does not
        /// affect the others.
        /// </summary>
        public static string S_ERR_ACTIVATE_STARTED {
            get {
                return ResourceManager.GetString("S_ERR_ACTIVATE_STARTED", resourceCulture);
            }
        }

        public static string S_ERR_BUFFER_BLOCKED {
            get {
                return ResourceManager.GetString("S_ERR_BUFFER_BLOCKED", resourceCulture);
            }
        }

        public static string S_ERR_CHECK_PARAMETERS {
            get {
                return ResourceManager.GetString("S_ERR_CHECK_PARAMETERS", resourceCulture);
            }
        }

        public static string S_ERR_DEVICE_TOO_NEW {
            get {
                return ResourceManager.GetString("S_ERR_DEVICE_TOO_NEW", resourceCulture);
            }
        }

        public static string S_ERR_DEVICE_TOO_OLD {
            get {
                return ResourceManager.GetString("S_ERR_DEVICE_TOO_OLD", resourceCulture);
            }
        }

        public static string S_ERR_ERROR_ACTIVATE {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ACTIVATE", resourceCulture);
            }
        }

        /// <summary>
        /// This name is a prefix of the next one. Lookups never match on a prefix, so each entry
        /// must exist under its full name.
        /// </summary>
        public static string S_ERR_ERROR_AES_KEY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_AES_KEY", resourceCulture);
            }
        }

        public static string S_ERR_ERROR_AES_KEY_ERR {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_AES_KEY_ERR", resourceCulture);
            }
        }

        public static string S_ERR_ERROR_ARCHIVE_SETUP {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ARCHIVE_SETUP", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the spelling used in the property name. Any resource file entry for this
        /// text must use that same spelling to be found.
        /// </summary>
        public static string S_ERR_ERROR_COUNT_TABLE_COMPRESIBILTY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_COUNT_TABLE_COMPRESIBILTY", resourceCulture);
            }
        }
    }
}
