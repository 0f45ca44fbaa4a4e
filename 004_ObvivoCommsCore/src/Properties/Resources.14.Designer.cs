namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string SSModbusIdParamSystem61 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem61", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem62 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem62", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem63 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem63", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem64 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem64", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem65 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem65", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem66 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem66", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem67 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem67", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem68 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem68", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem69 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem69", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem7 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem7", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem70 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem70", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem71 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem71", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem72 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem72", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem73 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem73", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem74 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem74", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem75 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem75", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem76 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem76", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem77 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem77", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem78 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem78", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem8 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem8", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamSystem9 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem9", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny0 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny0", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny1 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny1", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny10 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny10", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny11 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny11", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny12 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny12", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny13 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny13", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny14 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny14", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny15 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny15", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny16 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny16", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny17 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny17", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny18 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny18", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny19 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny19", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny2 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny2", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny3 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny3", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny4 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny4", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny5 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny5", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny6 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny6", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny7 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny7", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny8 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny8", resourceCulture);
            }
        }
        
        public static string SSModbusIdParamVeliciny9 {
            get {
                return ResourceManager.GetString("SSModbusIdParamVeliciny9", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny0 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny0", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny1 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny1", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny10 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny10", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny11 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny11", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny12 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny12", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny13 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny13", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny14 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny14", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny15 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny15", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny16 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny16", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny17 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny17", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny18 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny18", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny19 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny19", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny2 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny2", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny20 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny20", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny3 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny3", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny4 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny4", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny5 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny5", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny6 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny6", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny7 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny7", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny8 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny8", resourceCulture);
            }
        }
        
        public static string SSModbusIdSysVeliciny9 {
            get {
                return ResourceManager.GetString("SSModbusIdSysVeliciny9", resourceCulture);
            }
        }
        
        public static string SSMS {
            get {
                return ResourceManager.GetString("SSMS", resourceCulture);
            }
        }
        
        public static string SSobota {
            get {
                return ResourceManager.GetString("SSobota", resourceCulture);
            }
        }
        
        public static string SSpalneTeploMimoMeze {
            get {
                return ResourceManager.GetString("SSpalneTeploMimoMeze", resourceCulture);
            }
        }
        
        public static string SSplnena {
            get {
                return ResourceManager.GetString("SSplnena", resourceCulture);
            }
        }
        
        public static string SSpatnaKorekcniTabulkaPlynomeru {
            get {
                return ResourceManager.GetString("SSpatnaKorekcniTabulkaPlynomeru", resourceCulture);
            }
        }
        
        public static string SSpatnaPeriodaArchivu_CTR {
            get {
                return ResourceManager.GetString("SSpatnaPeriodaArchivu_CTR", resourceCulture);
            }
        }
        
        public static string SSpatneJednotkyVeliciny {
            get {
                return ResourceManager.GetString("SSpatneJednotkyVeliciny", resourceCulture);
            }
        }
        
        public static string SSpatneVazbyCitacuTarif {
            get {
                return ResourceManager.GetString("SSpatneVazbyCitacuTarif", resourceCulture);
            }
        }
        
        public static string SSpatnySouborKorekcePlynomeru {
            get {
                return ResourceManager.GetString("SSpatnySouborKorekcePlynomeru", resourceCulture);
            }
        }
        
        public static string SSpatnyVycetVztaznychHodnot {
            get {
                return ResourceManager.GetString("SSpatnyVycetVztaznychHodnot", resourceCulture);
            }
        }
        
        public static string SSpatnyVycetVztaznychHodnotTlakuE3 {
            get {
                return ResourceManager.GetString("SSpatnyVycetVztaznychHodnotTlakuE3", resourceCulture);
            }
        }
        
        public static string SSpatnyVycetVztaznychHodnoTeplotytE3 {
            get {
                return ResourceManager.GetString("SSpatnyVycetVztaznychHodnoTeplotytE3", resourceCulture);
            }
        }
        
        public static string sStaraMapaModbus {
            get {
                return ResourceManager.GetString("sStaraMapaModbus", resourceCulture);
            }
        }
        
        public static string SStaryFWNepodporujeEnkoder {
            get {
                return ResourceManager.GetString("SStaryFWNepodporujeEnkoder", resourceCulture);
            }
        }
        
        public static string SStaryFWProBarometrickyTlakMSP {
            get {
                return ResourceManager.GetString("SStaryFWProBarometrickyTlakMSP", resourceCulture);
            }
        }
        
        public static string SStaryFWProBlokovaniRovnice {
            get {
                return ResourceManager.GetString("SStaryFWProBlokovaniRovnice", resourceCulture);
            }
        }
        
        public static string SStaryFWProBlokovaniVystupu {
            get {
                return ResourceManager.GetString("SStaryFWProBlokovaniVystupu", resourceCulture);
            }
        }
        
        public static string SStaryFWProNoveVelicinyItalie {
            get {
                return ResourceManager.GetString("SStaryFWProNoveVelicinyItalie", resourceCulture);
            }
        }
        
        public static string SStaryFWProNovouMapuModbus {
            get {
                return ResourceManager.GetString("SStaryFWProNovouMapuModbus", resourceCulture);
            }
        }
        
        public static string SStaryFWProOpakovaniVolani {
            get {
                return ResourceManager.GetString("SStaryFWProOpakovaniVolani", resourceCulture);
            }
        }
        
        public static string SStation {
            get {
                return ResourceManager.GetString("SStation", resourceCulture);
            }
        }
        
        public static string SStatusEDT_0 {
            get {
                return ResourceManager.GetString("SStatusEDT_0", resourceCulture);
            }
        }
        
        public static string SStatusEDT_1 {
            get {
                return ResourceManager.GetString("SStatusEDT_1", resourceCulture);
            }
        }
        
        public static string SStatusEDT_10 {
            get {
                return ResourceManager.GetString("SStatusEDT_10", resourceCulture);
            }
        }
        
        public static string SStatusEDT_11 {
            get {
                return ResourceManager.GetString("SStatusEDT_11", resourceCulture);
            }
        }
        
        public static string SStatusEDT_12 {
            get {
                return ResourceManager.GetString("SStatusEDT_12", resourceCulture);
            }
        }
        
        public static string SStatusEDT_13 {
            get {
                return ResourceManager.GetString("SStatusEDT_13", resourceCulture);
            }
        }
        
        public static string SStatusEDT_14 {
            get {
                return ResourceManager.GetString("SStatusEDT_14", resourceCulture);
            }
        }
        
        public static string SStatusEDT_15 {
            get {
                return ResourceManager.GetString("SStatusEDT_15", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_0 {
            get {
                return ResourceManager.GetString("SStatusEDT129_0", resourceCulture);
            }
        }
    }
}
