namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string S_ERR_ERROR_CRC_PARAMETERS {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_CRC_PARAMETERS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_CRC_UELCOR {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_CRC_UELCOR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_DECRYPT {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_DECRYPT", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_ENCRYPT_DOWNLOAD {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_ENCRYPT_DOWNLOAD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_SETUP_DATA {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SETUP_DATA", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_SETUP_TIME {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SETUP_TIME", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_SWITCH {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_SWITCH", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_TRANSMITTER {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_TRANSMITTER", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_ERROR_VERIFY {
            get {
                return ResourceManager.GetString("S_ERR_ERROR_VERIFY", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_FILE_ERROR_AES_KEY {
            get {
                return ResourceManager.GetString("S_ERR_FILE_ERROR_AES_KEY", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_MODBUS_PROBLEM {
            get {
                return ResourceManager.GetString("S_ERR_MODBUS_PROBLEM", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_PARAMETERS_FOR_OTHER_DEVICE {
            get {
                return ResourceManager.GetString("S_ERR_PARAMETERS_FOR_OTHER_DEVICE", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_PASSWORD {
            get {
                return ResourceManager.GetString("S_ERR_PASSWORD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_PASSWORD_CPU {
            get {
                return ResourceManager.GetString("S_ERR_PASSWORD_CPU", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_RECEIVED_REFUSED_FLASH {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_REFUSED_FLASH", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_RECEIVED_REFUSED_TRANSMITTER {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_REFUSED_TRANSMITTER", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_RECEIVED_YET_NO_EXECUTED {
            get {
                return ResourceManager.GetString("S_ERR_RECEIVED_YET_NO_EXECUTED", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_REFUSED_EXECUTE {
            get {
                return ResourceManager.GetString("S_ERR_REFUSED_EXECUTE", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_SHORT_BUFFER_FOR_PACKET {
            get {
                return ResourceManager.GetString("S_ERR_SHORT_BUFFER_FOR_PACKET", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_TIMEOUTERROR {
            get {
                return ResourceManager.GetString("S_ERR_TIMEOUTERROR", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_UNKNOWN_PROTOCOL {
            get {
                return ResourceManager.GetString("S_ERR_UNKNOWN_PROTOCOL", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_VALUE_OVER_RANGE {
            get {
                return ResourceManager.GetString("S_ERR_VALUE_OVER_RANGE", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_ERR_VERIFY_STARTED {
            get {
                return ResourceManager.GetString("S_ERR_VERIFY_STARTED", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_NOT_FOUND_PASSW_KEY {
            get {
                return ResourceManager.GetString("S_NOT_FOUND_PASSW_KEY", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_NOT_SPECIFIED_SOURCE_KEY_PASSW {
            get {
                return ResourceManager.GetString("S_NOT_SPECIFIED_SOURCE_KEY_PASSW", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_PAP {
            get {
                return ResourceManager.GetString("S_PAP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Default {
            get {
                return ResourceManager.GetString("S_Unit_Default", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_A {
            get {
                return ResourceManager.GetString("S_Unit_A", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_at {
            get {
                return ResourceManager.GetString("S_Unit_at", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_atm {
            get {
                return ResourceManager.GetString("S_Unit_atm", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_bar {
            get {
                return ResourceManager.GetString("S_Unit_bar", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Btu {
            get {
                return ResourceManager.GetString("S_Unit_Btu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Btu_ft3 {
            get {
                return ResourceManager.GetString("S_Unit_Btu_ft3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_C {
            get {
                return ResourceManager.GetString("S_Unit_C", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_F {
            get {
                return ResourceManager.GetString("S_Unit_F", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_ft {
            get {
                return ResourceManager.GetString("S_Unit_ft", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_ft3 {
            get {
                return ResourceManager.GetString("S_Unit_ft3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_ft3_h {
            get {
                return ResourceManager.GetString("S_Unit_ft3_h", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Gcal {
            get {
                return ResourceManager.GetString("S_Unit_Gcal", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Gcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_Gcal_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Jm3 {
            get {
                return ResourceManager.GetString("S_Unit_Jm3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_J {
            get {
                return ResourceManager.GetString("S_Unit_J", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_K {
            get {
                return ResourceManager.GetString("S_Unit_K", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kcal {
            get {
                return ResourceManager.GetString("S_Unit_kcal", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kcal_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kg_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kg_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kgf_cm2 {
            get {
                return ResourceManager.GetString("S_Unit_kgf_cm2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kPa {
            get {
                return ResourceManager.GetString("S_Unit_kPa", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kWh {
            get {
                return ResourceManager.GetString("S_Unit_kWh", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_kWh_m3 {
            get {
                return ResourceManager.GetString("S_Unit_kWh_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_m {
            get {
                return ResourceManager.GetString("S_Unit_m", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_m3 {
            get {
                return ResourceManager.GetString("S_Unit_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_m3_h {
            get {
                return ResourceManager.GetString("S_Unit_m3_h", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_mA {
            get {
                return ResourceManager.GetString("S_Unit_mA", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_mbar {
            get {
                return ResourceManager.GetString("S_Unit_mbar", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Mcal {
            get {
                return ResourceManager.GetString("S_Unit_Mcal", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Mcal_m3 {
            get {
                return ResourceManager.GetString("S_Unit_Mcal_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_MJ {
            get {
                return ResourceManager.GetString("S_Unit_MJ", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_MJ_m3 {
            get {
                return ResourceManager.GetString("S_Unit_MJ_m3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_MPa {
            get {
                return ResourceManager.GetString("S_Unit_MPa", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_mV {
            get {
                return ResourceManager.GetString("S_Unit_mV", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_nft3 {
            get {
                return ResourceManager.GetString("S_Unit_nft3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_nft3_h {
            get {
                return ResourceManager.GetString("S_Unit_nft3_h", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_nm3 {
            get {
                return ResourceManager.GetString("S_Unit_nm3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_nm3_h {
            get {
                return ResourceManager.GetString("S_Unit_nm3_h", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Pa {
            get {
                return ResourceManager.GetString("S_Unit_Pa", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Procenta {
            get {
                return ResourceManager.GetString("S_Unit_Procenta", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_PSI {
            get {
                return ResourceManager.GetString("S_Unit_PSI", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_R {
            get {
                return ResourceManager.GetString("S_Unit_R", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string S_Unit_Torr {
            get {
                return ResourceManager.GetString("S_Unit_Torr", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
    }
}
