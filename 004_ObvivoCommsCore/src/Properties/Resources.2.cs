/*
 * Exposes a set of localized text entries as public static read-only string properties, each of
 * which looks up one named entry through ResourceManager.GetString at the moment it is read. Every
 * getter passes a string literal spelled exactly like its own property name as the key, plus
 * dje_zYNZ7RJBEK22PV52_ejd as the second argument, so all properties share one manager and one
 * second argument. No getter stores its result, so each read repeats the lookup and sees whatever
 * ResourceManager and dje_zYNZ7RJBEK22PV52_ejd hold at that moment. The properties do not depend
 * on one another, and they can be read in any order.
 */
namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The literal key, not the property name, decides which entry comes back. Renaming the
        /// property alone leaves the lookup unchanged, while editing only the literal makes it look
        /// for a different entry.
        /// </summary>
        public static string SDay {
            // Only a getter is declared, so callers cannot assign text here; changing the text
            // means changing the resource entry itself.
            get {
                // GetString's result is returned as is, with no fallback text or null check added,
                // so whatever GetString yields for an absent key reaches the caller unchanged.
                return ResourceManager.GetString("SDay", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Every property below follows the same one-line pattern as SDay with only the name and
        /// key changed. A new entry is added by copying the pattern and keeping the property name
        /// and the literal identical.
        /// </summary>
        public static string SDenZacatku {
            get {
                // dje_zYNZ7RJBEK22PV52_ejd is read on each call rather than captured, so a change
                // to it between two reads can make the same property return different text.
                return ResourceManager.GetString("SDenZacatku", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDevice {
            get {
                return ResourceManager.GetString("SDevice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The SDiag properties are grouped only by their shared prefix. Each looks up its own key,
        /// and nothing here ties them to numeric codes or to an order.
        /// </summary>
        public static string SDiagChybaCRCCitacuNormovanych {
            get {
                return ResourceManager.GetString("SDiagChybaCRCCitacuNormovanych", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagChybaKomunikaceInterSbernice {
            get {
                return ResourceManager.GetString("SDiagChybaKomunikaceInterSbernice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagChybaRAMNulovaniArchivu {
            get {
                return ResourceManager.GetString("SDiagChybaRAMNulovaniArchivu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagDownloadFW {
            get {
                return ResourceManager.GetString("SDiagDownloadFW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagNeuspesnaPripojeniGPRS {
            get {
                return ResourceManager.GetString("SDiagNeuspesnaPripojeniGPRS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagPokusPripojeniGPRS {
            get {
                return ResourceManager.GetString("SDiagPokusPripojeniGPRS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagResetCPU {
            get {
                return ResourceManager.GetString("SDiagResetCPU", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagResetZKlavesnice {
            get {
                return ResourceManager.GetString("SDiagResetZKlavesnice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDiagZapnutiBaterie {
            get {
                return ResourceManager.GetString("SDiagZapnutiBaterie", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDifTlakNepodporovan {
            get {
                return ResourceManager.GetString("SDifTlakNepodporovan", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDifTlakoveCidloELGAS {
            get {
                return ResourceManager.GetString("SDifTlakoveCidloELGAS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Properties sharing a stem, such as SDlouheParametry and SDlouhyNazevVeliciny, differ by
        /// a single letter in the key. A one-character slip in either literal would fetch the other
        /// entry or a missing one without any compile-time error.
        /// </summary>
        public static string SDlouheParametry {
            get {
                return ResourceManager.GetString("SDlouheParametry", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SZmeneneParametry sits between two SDlouh properties rather than in alphabetical order.
        /// The order of properties has no effect, since each lookup uses its key string alone.
        /// </summary>
        public static string SZmeneneParametry {
            get {
                return ResourceManager.GetString("SZmeneneParametry", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDlouhyNazevVeliciny {
            get {
                return ResourceManager.GetString("SDlouhyNazevVeliciny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDobaBahuNaBaterii {
            get {
                return ResourceManager.GetString("SDobaBahuNaBaterii", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDobaBahuNaZalozniBaterii {
            get {
                return ResourceManager.GetString("SDobaBahuNaZalozniBaterii", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDobaExterniKomunikace {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikace", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The P2 suffix is part of the key string, not a parameter. A caller picks this variant or
        /// SDobaExterniKomunikace by choosing the property, and SDobaExterniKomunikaceP3 works the
        /// same way.
        /// </summary>
        public static string SDobaExterniKomunikaceP2 {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikaceP2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDobaExterniKomunikaceP3 {
            get {
                return ResourceManager.GetString("SDobaExterniKomunikaceP3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDobaZapnutiModemu {
            get {
                return ResourceManager.GetString("SDobaZapnutiModemu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDolu {
            get {
                return ResourceManager.GetString("SDolu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The underscore in SDownloadFW_Applic is part of the key, so the entry in the resource
        /// data must carry the same underscore for the lookup to match; the same holds for the
        /// Loader and Metrolog variants below.
        /// </summary>
        public static string SDownloadFW_Applic {
            get {
                return ResourceManager.GetString("SDownloadFW_Applic", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDownloadFW_Loader {
            get {
                return ResourceManager.GetString("SDownloadFW_Loader", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDownloadFW_Metrolog {
            get {
                return ResourceManager.GetString("SDownloadFW_Metrolog", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDruhaHodnotaJeStejna {
            get {
                return ResourceManager.GetString("SDruhaHodnotaJeStejna", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SDST, SDSTEurope, SDSTUnaccept and SDSTUSA are four independent keys. Nothing in these
        /// getters chooses among them, so any selection between them is made by the calling code.
        /// </summary>
        public static string SDST {
            get {
                return ResourceManager.GetString("SDST", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDSTEurope {
            get {
                return ResourceManager.GetString("SDSTEurope", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDSTUnaccept {
            get {
                return ResourceManager.GetString("SDSTUnaccept", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SDSTUSA {
            get {
                return ResourceManager.GetString("SDSTUSA", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// secondText begins with a lowercase letter while most neighbours begin with S. Property
        /// and key use the same casing, and callers must match it exactly because C# names are
        /// case-sensitive.
        /// </summary>
        public static string secondText {
            get {
                return ResourceManager.GetString("secondText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEdgeAP {
            get {
                return ResourceManager.GetString("SEdgeAP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEdgePA {
            get {
                return ResourceManager.GetString("SEdgePA", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// Long descriptive names such as selectAtLeastOneColumn are looked up just like the short
        /// ones. The literal must match the entry name character for character, including its
        /// lowercase start.
        /// </summary>
        public static string selectAtLeastOneColumn {
            get {
                return ResourceManager.GetString("selectAtLeastOneColumn", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEnable {
            get {
                return ResourceManager.GetString("SEnable", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEncoder {
            get {
                return ResourceManager.GetString("SEncoder", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SENCODERERR and SEncoderError differ only in letter case. C# treats them as two
        /// properties, and each passes its own spelling as the key, so the two issue lookups with
        /// different key strings.
        /// </summary>
        public static string SENCODERERR {
            get {
                return ResourceManager.GetString("SENCODERERR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEncoderError {
            get {
                return ResourceManager.GetString("SEncoderError", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEncoderErrorPokracovat {
            get {
                return ResourceManager.GetString("SEncoderErrorPokracovat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// sendSMSText mixes lowercase and uppercase letters inside the name. The key copies that
        /// mix exactly, so the matching resource entry must use the same capitalization.
        /// </summary>
        public static string sendSMSText {
            get {
                return ResourceManager.GetString("sendSMSText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEnkoderNamurNeumiVF {
            get {
                return ResourceManager.GetString("SEnkoderNamurNeumiVF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string sensorText {
            get {
                return ResourceManager.GetString("sensorText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string serialNoOfVolumeCounterText {
            get {
                return ResourceManager.GetString("serialNoOfVolumeCounterText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string serviceText {
            get {
                return ResourceManager.GetString("serviceText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string serviceWindowDoesNotExistText {
            get {
                return ResourceManager.GetString("serviceWindowDoesNotExistText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string serviceWindowExistText {
            get {
                return ResourceManager.GetString("serviceWindowExistText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string serviceWindowText {
            get {
                return ResourceManager.GetString("serviceWindowText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string setDefaultAddressText {
            get {
                return ResourceManager.GetString("setDefaultAddressText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// setupWizardTabStripButtonText follows the same rule: the key is the full property name,
        /// with nothing trimmed or added.
        /// </summary>
        public static string setupWizardTabStripButtonText {
            get {
                return ResourceManager.GetString("setupWizardTabStripButtonText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SEXT1nemuzeMitSmerEnkoder {
            get {
                return ResourceManager.GetString("SEXT1nemuzeMitSmerEnkoder", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFailure {
            get {
                return ResourceManager.GetString("SFailure", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence {
            get {
                return ResourceManager.GetString("SFrekvence", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SFrekvence0 has no underscore while SFrekvence1_31 does. Each spelling is a separate
        /// literal key, so the two naming forms must each be mirrored exactly in the resource data.
        /// </summary>
        public static string SFrekvence0 {
            get {
                return ResourceManager.GetString("SFrekvence0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// The digits and underscore in the SFrekvence keys are only characters in the key string.
        /// The getter takes no argument, so no number is checked against them here, and any mapping
        /// from a value to one of these properties is done by the caller.
        /// </summary>
        public static string SFrekvence1_31 {
            get {
                return ResourceManager.GetString("SFrekvence1_31", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence40 {
            get {
                return ResourceManager.GetString("SFrekvence40", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence41_55 {
            get {
                return ResourceManager.GetString("SFrekvence41_55", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence81 {
            get {
                return ResourceManager.GetString("SFrekvence81", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence82_89 {
            get {
                return ResourceManager.GetString("SFrekvence82_89", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence90 {
            get {
                return ResourceManager.GetString("SFrekvence90", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFrekvence91_105 {
            get {
                return ResourceManager.GetString("SFrekvence91_105", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SFW_Klavesnice and the SFW properties after it share a prefix only in their names. Each
        /// still performs its own independent lookup.
        /// </summary>
        public static string SFW_Klavesnice {
            get {
                return ResourceManager.GetString("SFW_Klavesnice", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFWMSPNeumiKratkyPulsPromRozepnuti {
            get {
                return ResourceManager.GetString("SFWMSPNeumiKratkyPulsPromRozepnuti", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFWMSPNeumiSmerCitani {
            get {
                return ResourceManager.GetString("SFWMSPNeumiSmerCitani", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SFWNeumiSmerCitani {
            get {
                return ResourceManager.GetString("SFWNeumiSmerCitani", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SGERG is an all-capitals key and is passed exactly as written. With the usual
        /// case-sensitive matching, an entry spelled in other casing would not be found.
        /// </summary>
        public static string SGERG {
            get {
                return ResourceManager.GetString("SGERG", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SGPRS {
            get {
                return ResourceManager.GetString("SGPRS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SGPRSModem and SGPRSSMSModem, like the SGSMModem and SGSMSMSModem pair below, differ
        /// only by an inserted SMS. Dropping those letters from a literal would silently look up
        /// the sibling entry instead.
        /// </summary>
        public static string SGPRSModem {
            get {
                return ResourceManager.GetString("SGPRSModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SGPRSSMSModem {
            get {
                return ResourceManager.GetString("SGPRSSMSModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SGSM {
            get {
                return ResourceManager.GetString("SGSM", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SGSMModem {
            get {
                return ResourceManager.GetString("SGSMModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SGSMSMSModem {
            get {
                return ResourceManager.GetString("SGSMSMSModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SH2MimoMeze, SH2OMimoMeze and SH2SMimoMeze differ by one letter after SH2. Each key must
        /// stay distinct, or two properties would return the same text.
        /// </summary>
        public static string SH2MimoMeze {
            get {
                return ResourceManager.GetString("SH2MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SH2OMimoMeze {
            get {
                return ResourceManager.GetString("SH2OMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SH2SMimoMeze {
            get {
                return ResourceManager.GetString("SH2SMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// This is the longest key in the group. Key length makes no difference to the lookup, but
        /// every character, including mixed capitals, must match the stored entry.
        /// </summary>
        public static string SHardwareELCORDATCOMAdrMaChybneNastModVfPulsu {
            get {
                return ResourceManager.GetString("SHardwareELCORDATCOMAdrMaChybneNastModVfPulsu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHardwareMaVelkouPerioduMereni {
            get {
                return ResourceManager.GetString("SHardwareMaVelkouPerioduMereni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHeMimoMeze {
            get {
                return ResourceManager.GetString("SHeMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodin {
            get {
                return ResourceManager.GetString("SHodin", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodinaStartu {
            get {
                return ResourceManager.GetString("SHodinaStartu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnota {
            get {
                return ResourceManager.GetString("SHodnota", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SHodnotaBat and the four properties after it share a prefix but are separate lookups. A
        /// shared prefix gives no fallback from one entry to another when one is absent.
        /// </summary>
        public static string SHodnotaBat {
            get {
                return ResourceManager.GetString("SHodnotaBat", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaBatKap {
            get {
                return ResourceManager.GetString("SHodnotaBatKap", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaBatModem {
            get {
                return ResourceManager.GetString("SHodnotaBatModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaBatModemKap {
            get {
                return ResourceManager.GetString("SHodnotaBatModemKap", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaBatZalozNap {
            get {
                return ResourceManager.GetString("SHodnotaBatZalozNap", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaKonstanty {
            get {
                return ResourceManager.GetString("SHodnotaKonstanty", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHodnotaNapSyst {
            get {
                return ResourceManager.GetString("SHodnotaNapSyst", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHour {
            get {
                return ResourceManager.GetString("SHour", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SHutnotaE3 and SHutnotaMimoMeze share a stem but are unrelated lookups. The E3 suffix is
        /// plain text in the key, not a value passed to GetString.
        /// </summary>
        public static string SHutnotaE3 {
            get {
                return ResourceManager.GetString("SHutnotaE3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SHutnotaMimoMeze {
            get {
                return ResourceManager.GetString("SHutnotaMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SHWNeumiViko is spelled with HW in capitals in both the property and the key. Callers
        /// and resource data must keep that exact form.
        /// </summary>
        public static string SHWNeumiViko {
            get {
                return ResourceManager.GetString("SHWNeumiViko", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// SiC4H10MimoMeze keeps its lowercase i after the leading S in both the property and the
        /// key, and GetString receives that exact spelling.
        /// </summary>
        public static string SiC4H10MimoMeze {
            get {
                return ResourceManager.GetString("SiC4H10MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        /// This getter stores nothing of its own. Each read only performs the lookup and returns
        /// the result, so repeated reads cost one lookup each.
        /// </summary>
        public static string SiC5H12MimoMeze {
            get {
                return ResourceManager.GetString("SiC5H12MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
