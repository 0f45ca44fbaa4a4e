namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Every property here looks up its text by a string key on each read. The literal passed
        /// to GetString must match the resource entry name exactly. Renaming the property alone
        /// keeps the lookup working, but editing only the literal makes it miss.
        /// </summary>
        public static string S_ERR_ERROR_CRC_PARAMETERS {
            get {
                // GetString returns null rather than throwing when the key is absent from every
                // culture, including the neutral one. A missing or misspelled entry therefore
                // shows up as null text, not as an exception at this line.
                return ResourceManager.GetString("S_ERR_ERROR_CRC_PARAMETERS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The culture argument picks which translation is returned. When resourceCulture is null,
        /// GetString falls back to the calling thread's current UI culture, so the same property
        /// can yield different text on different threads.
        /// </summary>
        public static string S_ERR_ERROR_CRC_UELCOR {
            get {
                // GetString throws MissingManifestResourceException only when no resource set at
                // all can be found for the culture chain. It throws InvalidOperationException when
                // the entry exists but holds a non-string value.
                return ResourceManager.GetString("S_ERR_ERROR_CRC_UELCOR", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_DECRYPT {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_DECRYPT", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_ENCRYPT_DOWNLOAD {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ENCRYPT_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_SETUP_DATA {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SETUP_DATA", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_SETUP_TIME {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SETUP_TIME", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_SWITCH {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SWITCH", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_TRANSMITTER {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_TRANSMITTER", resourceCulture);
            }
        }
        
        public static string S_ERR_ERROR_VERIFY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_VERIFY", resourceCulture);
            }
        }
        
        public static string S_ERR_FILE_ERROR_AES_KEY {
            get {
                return ResourceManager.GetString("S_ERR_FILE_ERROR_AES_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each error text is its own entry. Nothing in this class links these keys to error codes,
        /// so adding an error message means adding both a property and a matching resource entry.
        /// </summary>
        public static string S_ERR_MODBUS_PROBLEM {
            get {
                return ResourceManager.GetString("S_ERR_MODBUS_PROBLEM", resourceCulture);
            }
        }
        
        public static string S_ERR_PARAMETERS_FOR_OTHER_DEVICE {
            get {
                return ResourceManager.GetString("S_ERR_PARAMETERS_FOR_OTHER_DEVICE", resourceCulture);
            }
        }
        
        public static string S_ERR_PASSWORD {
            get {
                return ResourceManager.GetString("S_ERR_PASSWORD", resourceCulture);
            }
        }
        
        public static string S_ERR_PASSWORD_CPU {
            get {
                return ResourceManager.GetString("S_ERR_PASSWORD_CPU", resourceCulture);
            }
        }
        
        public static string S_ERR_RECEIVED_REFUSED_FLASH {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_REFUSED_FLASH", resourceCulture);
            }
        }
        
        public static string S_ERR_RECEIVED_REFUSED_TRANSMITTER {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_REFUSED_TRANSMITTER", resourceCulture);
            }
        }
        
        public static string S_ERR_RECEIVED_YET_NO_EXECUTED {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_YET_NO_EXECUTED", resourceCulture);
            }
        }
        
        public static string S_ERR_REFUSED_EXECUTE {
            get {
                return ResourceManager.GetString("S_ERR_REFUSED_EXECUTE", resourceCulture);
            }
        }
        
        public static string S_ERR_SHORT_BUFFER_FOR_PACKET {
            get {
                return ResourceManager.GetString("S_ERR_SHORT_BUFFER_FOR_PACKET", resourceCulture);
            }
        }
        
        public static string S_ERR_TIMEOUTERROR {
            get {
                return ResourceManager.GetString("S_ERR_TIMEOUTERROR", resourceCulture);
            }
        }
        
        public static string S_ERR_UNKNOWN_PROTOCOL {
            get {
                return ResourceManager.GetString("S_ERR_UNKNOWN_PROTOCOL", resourceCulture);
            }
        }
        
        public static string S_ERR_VALUE_OVER_RANGE {
            get {
                return ResourceManager.GetString("S_ERR_VALUE_OVER_RANGE", resourceCulture);
            }
        }
        
        public static string S_ERR_VERIFY_STARTED {
            get {
                return ResourceManager.GetString("S_ERR_VERIFY_STARTED", resourceCulture);
            }
        }
        
        public static string S_NOT_FOUND_PASSW_KEY {
            get {
                return ResourceManager.GetString("S_NOT_FOUND_PASSW_KEY", resourceCulture);
            }
        }
        
        public static string S_NOT_SPECIFIED_SOURCE_KEY_PASSW {
            get {
                return ResourceManager.GetString("S_NOT_SPECIFIED_SOURCE_KEY_PASSW", resourceCulture);
            }
        }
        
        public static string S_PAP {
            get {
                return ResourceManager.GetString("S_PAP", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is looked up like any other key. Its text is whatever the resource holds, and
        /// nothing here selects a unit.
        /// </summary>
        public static string S_Unit_Default {
            get {
                return ResourceManager.GetString("S_Unit_Default", resourceCulture);
            }
        }
        
        public static string S_Unit_A {
            get {
                return ResourceManager.GetString("S_Unit_A", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup is by the whole key, so a key that is a prefix of another one, as S_Unit_at is of
        /// S_Unit_atm, never matches it.
        /// </summary>
        public static string S_Unit_at {
            get {
                return ResourceManager.GetString("S_Unit_at", resourceCulture);
            }
        }
        
        public static string S_Unit_atm {
            get {
                return ResourceManager.GetString("S_Unit_atm", resourceCulture);
            }
        }
        
        public static string S_Unit_bar {
            get {
                return ResourceManager.GetString("S_Unit_bar", resourceCulture);
            }
        }
        
        public static string S_Unit_Btu {
            get {
                return ResourceManager.GetString("S_Unit_Btu", resourceCulture);
            }
        }
        
        public static string S_Unit_Btu_ft3 {
            get {
                return ResourceManager.GetString("S_Unit_Btu_ft3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are matched case-sensitively while ResourceManager.IgnoreCase keeps its default of
        /// false. Single-letter keys such as S_Unit_C and S_Unit_F must keep their exact casing in
        /// the resource file.
        /// </summary>
        public static string S_Unit_C {
            get {
                return ResourceManager.GetString("S_Unit_C", resourceCulture);
            }
        }
        
        public static string S_Unit_F {
            get {
                return ResourceManager.GetString("S_Unit_F", resourceCulture);
            }
        }
        
        public static string S_Unit_ft {
            get {
                return ResourceManager.GetString("S_Unit_ft", resourceCulture);
            }
        }
        
        public static string S_Unit_ft3 {
            get {
                return ResourceManager.GetString("S_Unit_ft3", resourceCulture);
            }
        }
        
        public static string S_Unit_ft3_h {
            get {
                return ResourceManager.GetString("S_Unit_ft3_h", resourceCulture);
            }
        }
        
        public static string S_Unit_Gcal {
            get {
                return ResourceManager.GetString("S_Unit_Gcal", resourceCulture);
            }
        }
        
        public static string S_Unit_Gcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_Gcal_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_Jm3 {
            get {
                return ResourceManager.GetString("S_Unit_Jm3", resourceCulture);
            }
        }
        
        public static string S_Unit_J {
            get {
                return ResourceManager.GetString("S_Unit_J", resourceCulture);
            }
        }
        
        public static string S_Unit_K {
            get {
                return ResourceManager.GetString("S_Unit_K", resourceCulture);
            }
        }
        
        public static string S_Unit_kcal {
            get {
                return ResourceManager.GetString("S_Unit_kcal", resourceCulture);
            }
        }
        
        public static string S_Unit_kcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kcal_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_kg_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kg_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_kgf_cm2 {
            get {
                return ResourceManager.GetString("S_Unit_kgf_cm2", resourceCulture);
            }
        }
        
        public static string S_Unit_kPa {
            get {
                return ResourceManager.GetString("S_Unit_kPa", resourceCulture);
            }
        }
        
        public static string S_Unit_kWh {
            get {
                return ResourceManager.GetString("S_Unit_kWh", resourceCulture);
            }
        }
        
        public static string S_Unit_kWh_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kWh_m3", resourceCulture);
            }
        }
        
        /// <summary>
        /// S_Unit_m, S_Unit_mA, S_Unit_mbar and S_Unit_mV are distinct entries. A typo that turns
        /// one literal into another still compiles and silently returns the other entry's text.
        /// </summary>
        public static string S_Unit_m {
            get {
                return ResourceManager.GetString("S_Unit_m", resourceCulture);
            }
        }
        
        public static string S_Unit_m3 {
            get {
                return ResourceManager.GetString("S_Unit_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_m3_h {
            get {
                return ResourceManager.GetString("S_Unit_m3_h", resourceCulture);
            }
        }
        
        public static string S_Unit_mA {
            get {
                return ResourceManager.GetString("S_Unit_mA", resourceCulture);
            }
        }
        
        public static string S_Unit_mbar {
            get {
                return ResourceManager.GetString("S_Unit_mbar", resourceCulture);
            }
        }
        
        public static string S_Unit_Mcal {
            get {
                return ResourceManager.GetString("S_Unit_Mcal", resourceCulture);
            }
        }
        
        public static string S_Unit_Mcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_Mcal_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_MJ {
            get {
                return ResourceManager.GetString("S_Unit_MJ", resourceCulture);
            }
        }
        
        public static string S_Unit_MJ_m3 {
            get {
                return ResourceManager.GetString("S_Unit_MJ_m3", resourceCulture);
            }
        }
        
        public static string S_Unit_MPa {
            get {
                return ResourceManager.GetString("S_Unit_MPa", resourceCulture);
            }
        }
        
        public static string S_Unit_mV {
            get {
                return ResourceManager.GetString("S_Unit_mV", resourceCulture);
            }
        }
        
        /// <summary>
        /// The n-prefixed keys are separate entries from their unprefixed counterparts, such as
        /// S_Unit_nm3 and S_Unit_m3. Each needs its own resource value.
        /// </summary>
        public static string S_Unit_nft3 {
            get {
                return ResourceManager.GetString("S_Unit_nft3", resourceCulture);
            }
        }
        
        public static string S_Unit_nft3_h {
            get {
                return ResourceManager.GetString("S_Unit_nft3_h", resourceCulture);
            }
        }
        
        public static string S_Unit_nm3 {
            get {
                return ResourceManager.GetString("S_Unit_nm3", resourceCulture);
            }
        }
        
        public static string S_Unit_nm3_h {
            get {
                return ResourceManager.GetString("S_Unit_nm3_h", resourceCulture);
            }
        }
        
        public static string S_Unit_Pa {
            get {
                return ResourceManager.GetString("S_Unit_Pa", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name is used as written as the key. Changing its spelling requires the same
        /// change in the resource entry name.
        /// </summary>
        public static string S_Unit_Procenta {
            get {
                return ResourceManager.GetString("S_Unit_Procenta", resourceCulture);
            }
        }
        
        public static string S_Unit_PSI {
            get {
                return ResourceManager.GetString("S_Unit_PSI", resourceCulture);
            }
        }
        
        public static string S_Unit_R {
            get {
                return ResourceManager.GetString("S_Unit_R", resourceCulture);
            }
        }
        
        public static string S_Unit_Torr {
            get {
                return ResourceManager.GetString("S_Unit_Torr", resourceCulture);
            }
        }
        
    }
}
