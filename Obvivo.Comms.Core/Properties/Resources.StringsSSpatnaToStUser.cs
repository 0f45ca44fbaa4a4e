namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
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
                return ResourceManager.GetString("SSpatnyVycetVztaznychHodnotTeplotyE3", resourceCulture);
            }
        }
        
        public static string SSplnena {
            get {
                return ResourceManager.GetString("SSplnena", resourceCulture);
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
        
        public static string SStatusEDT129_1 {
            get {
                return ResourceManager.GetString("SStatusEDT129_1", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_10 {
            get {
                return ResourceManager.GetString("SStatusEDT129_10", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_11 {
            get {
                return ResourceManager.GetString("SStatusEDT129_11", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_12 {
            get {
                return ResourceManager.GetString("SStatusEDT129_12", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_13 {
            get {
                return ResourceManager.GetString("SStatusEDT129_13", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_14 {
            get {
                return ResourceManager.GetString("SStatusEDT129_14", resourceCulture);
            }
        }
        
        public static string SStatusEDT129_15 {
            get {
                return ResourceManager.GetString("SStatusEDT129_15", resourceCulture);
            }
        }
        
        public static string SStatusEDT_2 {
            get {
                return ResourceManager.GetString("SStatusEDT_2", resourceCulture);
            }
        }
        
        public static string SStatusEDT_3 {
            get {
                return ResourceManager.GetString("SStatusEDT_3", resourceCulture);
            }
        }
        
        public static string SStatusEDT_4 {
            get {
                return ResourceManager.GetString("SStatusEDT_4", resourceCulture);
            }
        }
        
        public static string SStatusEDT_5 {
            get {
                return ResourceManager.GetString("SStatusEDT_5", resourceCulture);
            }
        }
        
        public static string SStatusEDT_6 {
            get {
                return ResourceManager.GetString("SStatusEDT_6", resourceCulture);
            }
        }
        
        public static string SStatusEDT_7 {
            get {
                return ResourceManager.GetString("SStatusEDT_7", resourceCulture);
            }
        }
        
        public static string SStatusEDT_8 {
            get {
                return ResourceManager.GetString("SStatusEDT_8", resourceCulture);
            }
        }
        
        public static string SStatusEDT_9 {
            get {
                return ResourceManager.GetString("SStatusEDT_9", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_0 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_0", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_1 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_1", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_10 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_10", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_11 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_11", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_12 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_12", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_13 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_13", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_14 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_14", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_15 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_15", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_16 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_16", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_17 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_17", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_18 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_18", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_19 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_19", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_2 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_2", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_20 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_20", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_21 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_21", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_22 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_22", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_23 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_23", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_24 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_24", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_25 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_25", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_26 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_26", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_27 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_27", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_28 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_28", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_29 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_29", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_3 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_3", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_30 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_30", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_31 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_31", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_32 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_32", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_33 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_33", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_34 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_34", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_35 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_35", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_36 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_36", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_37 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_37", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_38 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_38", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_39 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_39", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_4 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_4", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_40 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_40", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_41 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_41", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_42 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_42", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_43 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_43", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_44 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_44", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_45 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_45", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_46 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_46", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_47 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_47", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_48 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_48", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_49 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_49", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_5 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_5", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_50 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_50", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_51 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_51", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_52 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_52", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_53 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_53", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_54 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_54", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_55 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_55", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_56 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_56", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_57 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_57", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_58 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_58", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_59 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_59", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_6 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_6", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_60 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_60", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_61 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_61", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_62 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_62", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_63 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_63", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_7 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_7", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_8 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_8", resourceCulture);
            }
        }
        
        public static string SStatusEncoderHF_9 {
            get {
                return ResourceManager.GetString("SStatusEncoderHF_9", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_0 {
            get {
                return ResourceManager.GetString("SStatusPT4W_0", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_1 {
            get {
                return ResourceManager.GetString("SStatusPT4W_1", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_10 {
            get {
                return ResourceManager.GetString("SStatusPT4W_10", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_11 {
            get {
                return ResourceManager.GetString("SStatusPT4W_11", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_12 {
            get {
                return ResourceManager.GetString("SStatusPT4W_12", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_13 {
            get {
                return ResourceManager.GetString("SStatusPT4W_13", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_14 {
            get {
                return ResourceManager.GetString("SStatusPT4W_14", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_15 {
            get {
                return ResourceManager.GetString("SStatusPT4W_15", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_2 {
            get {
                return ResourceManager.GetString("SStatusPT4W_2", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_3 {
            get {
                return ResourceManager.GetString("SStatusPT4W_3", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_4 {
            get {
                return ResourceManager.GetString("SStatusPT4W_4", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_5 {
            get {
                return ResourceManager.GetString("SStatusPT4W_5", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_6 {
            get {
                return ResourceManager.GetString("SStatusPT4W_6", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_7 {
            get {
                return ResourceManager.GetString("SStatusPT4W_7", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_8 {
            get {
                return ResourceManager.GetString("SStatusPT4W_8", resourceCulture);
            }
        }
        
        public static string SStatusPT4W_9 {
            get {
                return ResourceManager.GetString("SStatusPT4W_9", resourceCulture);
            }
        }
        
        public static string SStav {
            get {
                return ResourceManager.GetString("SStav", resourceCulture);
            }
        }
        
        public static string SZennoren {
            get {
                return ResourceManager.GetString("SZennoren", resourceCulture);
            }
        }
        
        public static string SStejneNazvyVelicin {
            get {
                return ResourceManager.GetString("SStejneNazvyVelicin", resourceCulture);
            }
        }
        
        public static string SStejneOznaceniVelicin {
            get {
                return ResourceManager.GetString("SStejneOznaceniVelicin", resourceCulture);
            }
        }
        
        public static string SStop {
            get {
                return ResourceManager.GetString("SStop", resourceCulture);
            }
        }
        
        public static string SStranka {
            get {
                return ResourceManager.GetString("SStranka", resourceCulture);
            }
        }
        
        public static string SStreda {
            get {
                return ResourceManager.GetString("SStreda", resourceCulture);
            }
        }
        
        public static string SSvatek {
            get {
                return ResourceManager.GetString("SSvatek", resourceCulture);
            }
        }
        
        public static string SSystem {
            get {
                return ResourceManager.GetString("SSystem", resourceCulture);
            }
        }
        
        public static string SSystemMaMalouPerioduMereni {
            get {
                return ResourceManager.GetString("SSystemMaMalouPerioduMereni", resourceCulture);
            }
        }
        
        public static string SSystemMuzeMitCitacRozdil {
            get {
                return ResourceManager.GetString("SSystemMuzeMitCitacRozdil", resourceCulture);
            }
        }
        
        public static string SSystemMuzeMitVelicinTypu {
            get {
                return ResourceManager.GetString("SSystemMuzeMitVelicinTypu", resourceCulture);
            }
        }
        
        public static string SSystemMuzeMitZarizeni {
            get {
                return ResourceManager.GetString("SSystemMuzeMitZarizeni", resourceCulture);
            }
        }
        
        public static string SSystemNemaSpravneVazbyNaVstupniVeliciny {
            get {
                return ResourceManager.GetString("SSystemNemaSpravneVazbyNaVstupniVeliciny", resourceCulture);
            }
        }
        
        public static string SSystemNeumiZarizeni {
            get {
                return ResourceManager.GetString("SSystemNeumiZarizeni", resourceCulture);
            }
        }
        
        public static string St_BATCOMMUNICATION {
            get {
                return ResourceManager.GetString("St_BATCOMMUNICATION", resourceCulture);
            }
        }
        
        public static string St_BATCOUNT {
            get {
                return ResourceManager.GetString("St_BATCOUNT", resourceCulture);
            }
        }
        
        public static string St_BATEEPROM {
            get {
                return ResourceManager.GetString("St_BATEEPROM", resourceCulture);
            }
        }
        
        public static string St_BaterieOdpojena {
            get {
                return ResourceManager.GetString("St_BaterieOdpojena", resourceCulture);
            }
        }
        
        public static string St_BATLOW {
            get {
                return ResourceManager.GetString("St_BATLOW", resourceCulture);
            }
        }
        
        public static string St_BATMODEMCOMMUN {
            get {
                return ResourceManager.GetString("St_BATMODEMCOMMUN", resourceCulture);
            }
        }
        
        public static string St_BATMODEMKAPAC {
            get {
                return ResourceManager.GetString("St_BATMODEMKAPAC", resourceCulture);
            }
        }
        
        public static string St_BATMODEMLOW {
            get {
                return ResourceManager.GetString("St_BATMODEMLOW", resourceCulture);
            }
        }
        
        public static string St_ChybaBarSnimace {
            get {
                return ResourceManager.GetString("St_ChybaBarSnimace", resourceCulture);
            }
        }
        
        public static string St_ChybaExtNapModemu {
            get {
                return ResourceManager.GetString("St_ChybaExtNapModemu", resourceCulture);
            }
        }
        
        public static string St_ChybaRozdiluObjemu {
            get {
                return ResourceManager.GetString("St_ChybaRozdiluObjemu", resourceCulture);
            }
        }
        
        public static string St_CIDLO {
            get {
                return ResourceManager.GetString("St_CIDLO", resourceCulture);
            }
        }
        
        public static string St_CIDLOERR {
            get {
                return ResourceManager.GetString("St_CIDLOERR", resourceCulture);
            }
        }
        
        public static string St_CIDLOKOMUNIK {
            get {
                return ResourceManager.GetString("St_CIDLOKOMUNIK", resourceCulture);
            }
        }
        
        public static string St_CIDLOWARN {
            get {
                return ResourceManager.GetString("St_CIDLOWARN", resourceCulture);
            }
        }
        
        public static string St_CLOC_SYNC {
            get {
                return ResourceManager.GetString("St_CLOC_SYNC", resourceCulture);
            }
        }
        
        public static string St_CLOCKSET {
            get {
                return ResourceManager.GetString("St_CLOCKSET", resourceCulture);
            }
        }
        
        public static string St_COMMSTATUS {
            get {
                return ResourceManager.GetString("St_COMMSTATUS", resourceCulture);
            }
        }
        
        public static string St_COMPRES {
            get {
                return ResourceManager.GetString("St_COMPRES", resourceCulture);
            }
        }
        
        public static string St_Conversion1Max {
            get {
                return ResourceManager.GetString("St_Conversion1Max", resourceCulture);
            }
        }
        
        public static string St_Conversion1Min {
            get {
                return ResourceManager.GetString("St_Conversion1Min", resourceCulture);
            }
        }
        
        public static string St_Conversion2Max {
            get {
                return ResourceManager.GetString("St_Conversion2Max", resourceCulture);
            }
        }
        
        public static string St_Conversion2Min {
            get {
                return ResourceManager.GetString("St_Conversion2Min", resourceCulture);
            }
        }
        
        public static string St_CRCBAT {
            get {
                return ResourceManager.GetString("St_CRCBAT", resourceCulture);
            }
        }
        
        public static string St_CRCLOAD {
            get {
                return ResourceManager.GetString("St_CRCLOAD", resourceCulture);
            }
        }
        
        public static string St_CRCMETROLOG {
            get {
                return ResourceManager.GetString("St_CRCMETROLOG", resourceCulture);
            }
        }
        
        public static string St_CRCPARAM {
            get {
                return ResourceManager.GetString("St_CRCPARAM", resourceCulture);
            }
        }
        
        public static string St_CRCPROG {
            get {
                return ResourceManager.GetString("St_CRCPROG", resourceCulture);
            }
        }
        
        public static string St_CRCTABLE {
            get {
                return ResourceManager.GetString("St_CRCTABLE", resourceCulture);
            }
        }
        
        public static string St_ENCODERERR {
            get {
                return ResourceManager.GetString("St_ENCODERERR", resourceCulture);
            }
        }
        
        public static string St_FLASH {
            get {
                return ResourceManager.GetString("St_FLASH", resourceCulture);
            }
        }
        
        public static string St_FLASH2 {
            get {
                return ResourceManager.GetString("St_FLASH2", resourceCulture);
            }
        }
        
        public static string St_Flow1Max {
            get {
                return ResourceManager.GetString("St_Flow1Max", resourceCulture);
            }
        }
        
        public static string St_Flow1Min {
            get {
                return ResourceManager.GetString("St_Flow1Min", resourceCulture);
            }
        }
        
        public static string St_Flow2Max {
            get {
                return ResourceManager.GetString("St_Flow2Max", resourceCulture);
            }
        }
        
        public static string St_Flow2Min {
            get {
                return ResourceManager.GetString("St_Flow2Min", resourceCulture);
            }
        }
        
        public static string St_FRAM {
            get {
                return ResourceManager.GetString("St_FRAM", resourceCulture);
            }
        }
        
        public static string St_MAINTENANCE {
            get {
                return ResourceManager.GetString("St_MAINTENANCE", resourceCulture);
            }
        }
        
        public static string St_MEMORYERROR {
            get {
                return ResourceManager.GetString("St_MEMORYERROR", resourceCulture);
            }
        }
        
        public static string St_METROLOG_COVER {
            get {
                return ResourceManager.GetString("St_METROLOG_COVER", resourceCulture);
            }
        }
        
        public static string St_MetrologickyPrepinac {
            get {
                return ResourceManager.GetString("St_MetrologickyPrepinac", resourceCulture);
            }
        }
        
        public static string St_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("St_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        public static string St_OVERCUR {
            get {
                return ResourceManager.GetString("St_OVERCUR", resourceCulture);
            }
        }
        
        public static string St_OVERCURANY {
            get {
                return ResourceManager.GetString("St_OVERCURANY", resourceCulture);
            }
        }
        
        public static string St_OVERCURCON {
            get {
                return ResourceManager.GetString("St_OVERCURCON", resourceCulture);
            }
        }
        
        public static string St_OVERCURDEV {
            get {
                return ResourceManager.GetString("St_OVERCURDEV", resourceCulture);
            }
        }
        
        public static string St_POWERERR {
            get {
                return ResourceManager.GetString("St_POWERERR", resourceCulture);
            }
        }
        
        public static string St_Pressure1Failure {
            get {
                return ResourceManager.GetString("St_Pressure1Failure", resourceCulture);
            }
        }
        
        public static string St_Pressure1Max {
            get {
                return ResourceManager.GetString("St_Pressure1Max", resourceCulture);
            }
        }
        
        public static string St_Pressure1MaxLimit {
            get {
                return ResourceManager.GetString("St_Pressure1MaxLimit", resourceCulture);
            }
        }
        
        public static string St_Pressure1Min {
            get {
                return ResourceManager.GetString("St_Pressure1Min", resourceCulture);
            }
        }
        
        public static string St_Pressure1MinLimit {
            get {
                return ResourceManager.GetString("St_Pressure1MinLimit", resourceCulture);
            }
        }
        
        public static string St_Pressure2Failure {
            get {
                return ResourceManager.GetString("St_Pressure2Failure", resourceCulture);
            }
        }
        
        public static string St_Pressure2Max {
            get {
                return ResourceManager.GetString("St_Pressure2Max", resourceCulture);
            }
        }
        
        public static string St_Pressure2MaxLimit {
            get {
                return ResourceManager.GetString("St_Pressure2MaxLimit", resourceCulture);
            }
        }
        
        public static string St_Pressure2Min {
            get {
                return ResourceManager.GetString("St_Pressure2Min", resourceCulture);
            }
        }
        
        public static string St_Pressure2MinLimit {
            get {
                return ResourceManager.GetString("St_Pressure2MinLimit", resourceCulture);
            }
        }
        
        public static string St_RAM {
            get {
                return ResourceManager.GetString("St_RAM", resourceCulture);
            }
        }
        
        public static string St_ServisniPrepinac {
            get {
                return ResourceManager.GetString("St_ServisniPrepinac", resourceCulture);
            }
        }
        
        public static string St_SETUPCROWDED {
            get {
                return ResourceManager.GetString("St_SETUPCROWDED", resourceCulture);
            }
        }
        
        public static string St_SETUPFULL {
            get {
                return ResourceManager.GetString("St_SETUPFULL", resourceCulture);
            }
        }

        public static string St_StandardFlow1Max {
            get {
                return ResourceManager.GetString("St_StandardFlow1Max", resourceCulture);
            }
        }
        
        public static string St_StandardFlow1Min {
            get {
                return ResourceManager.GetString("St_StandardFlow1Min", resourceCulture);
            }
        }
        
        public static string St_StandardFlow2Max {
            get {
                return ResourceManager.GetString("St_StandardFlow2Max", resourceCulture);
            }
        }
        
        public static string St_StandardFlow2Min {
            get {
                return ResourceManager.GetString("St_StandardFlow2Min", resourceCulture);
            }
        }

        public static string St_STOPMOD {
            get {
                return ResourceManager.GetString("St_STOPMOD", resourceCulture);
            }
        }
        
        public static string St_TABLE {
            get {
                return ResourceManager.GetString("St_TABLE", resourceCulture);
            }
        }
        
        public static string St_TAMPER1 {
            get {
                return ResourceManager.GetString("St_TAMPER1", resourceCulture);
            }
        }
        
        public static string St_TAMPER2 {
            get {
                return ResourceManager.GetString("St_TAMPER2", resourceCulture);
            }
        }
        
        public static string St_Temperature1Failure {
            get {
                return ResourceManager.GetString("St_Temperature1Failure", resourceCulture);
            }
        }
        
        public static string St_Temperature1Max {
            get {
                return ResourceManager.GetString("St_Temperature1Max", resourceCulture);
            }
        }
        
        public static string St_Temperature1MaxLimit {
            get {
                return ResourceManager.GetString("St_Temperature1MaxLimit", resourceCulture);
            }
        }
        
        public static string St_Temperature1Min {
            get {
                return ResourceManager.GetString("St_Temperature1Min", resourceCulture);
            }
        }
        
        public static string St_Temperature1MinLimit {
            get {
                return ResourceManager.GetString("St_Temperature1MinLimit", resourceCulture);
            }
        }
        
        public static string St_Temperature2Failure {
            get {
                return ResourceManager.GetString("St_Temperature2Failure", resourceCulture);
            }
        }
        
        public static string St_Temperature2Max {
            get {
                return ResourceManager.GetString("St_Temperature2Max", resourceCulture);
            }
        }
        
        public static string St_Temperature2MaxLimit {
            get {
                return ResourceManager.GetString("St_Temperature2MaxLimit", resourceCulture);
            }
        }
        
        public static string St_Temperature2Min {
            get {
                return ResourceManager.GetString("St_Temperature2Min", resourceCulture);
            }
        }
        
        public static string St_Temperature2MinLimit {
            get {
                return ResourceManager.GetString("St_Temperature2MinLimit", resourceCulture);
            }
        }
        
        public static string St_USER_COVER {
            get {
                return ResourceManager.GetString("St_USER_COVER", resourceCulture);
            }
        }
    }
}
