namespace Obvivo.Comms.Core.Properties {
    public partial class Resources {
        
        public static string sMenuPop_CitacPulsuNormovanehoNahradnihoObjemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540494), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacPulsuNormovanehoObjemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540515), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacPulsuStatVel {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539548), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacPulsuVstupniVelicina {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541240), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacPulsuVystupniVelicina {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540250), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacTarifniPulsu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540697), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CitacTarifniPulsuNormovanehoObjemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541182), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_CL1 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540162), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_DiagnostikaStatus {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539226), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_EnergieNormovanehoNahradnihoObjemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540816), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_EnergieNormovanehoObjemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540872), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Ext1 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541434), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Ext2 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541422), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Indexer {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542979), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Kompresibilita {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540950), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_KompresNormovana {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539376), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_MapaModbus {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539406), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_MapaRychlychTlac {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539876), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_MapaVolDispecink {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539844), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Namur {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040543031), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_NapajeniModemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540192), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_OdstranitObjekt {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542279), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_ParametrizaceCyvaza {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539749), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_ParametrizaceDSFG {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539721), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_ParametrizaceFTP {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539812), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_ParametrizaceHTTP {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539780), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_ParametrizaceModemu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540087), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrepocitavaciCislo {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541015), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatInterniVelicinu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542701), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatMerenouVelicinu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542246), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatObjekt {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542315), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatObjektParametrizace {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542591), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatPocitanouVelicinu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542646), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatStatistickou {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542617), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PridatVystupniVelicinu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542219), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrutokKoefPrepStatVel {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539465), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrutokKor {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541132), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrutokNormovanyRychlostPulsu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541093), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrutokNormovanyUNI {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541041), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PrutokRychlostPulsuVstupniVelicina {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541185), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_PT4W {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541378), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Rovnice {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539149), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SCR {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040543040), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SetPoint {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539195), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SMS_CTR {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539663), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SMS_text {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540134), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SpalneTeplo {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539344), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SpinaciHodiny {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539620), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Srm {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541348), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_StupenKompres {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540981), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SumaAlarmu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539289), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SumaVolaniDispecink {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539255), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_SynchCasu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040540126), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_TarifniHodiny {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040539585), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Teplota101 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542499), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Teplota34 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040582100), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Tlak47 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542963), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Tlak96 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542489), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Tlak125 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040581643), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Tlak23 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040582114), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_TlakTeplota {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040542532), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenuPop_Tmr {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040541339), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string sMenusMenuPop_Tlak_Lite {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040667965), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMeasurand {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040610636), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMembranovy {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040547165), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMerenaVelicina {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040548516), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMesic {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040549647), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMesicZacatku {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040667935), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMetrologCover {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666355), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMetrologVelicinaMaVazbuNaNemetrologVelicinu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040579972), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMimoMezeKombinaceSlozeniPlynu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040580574), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMin {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666340), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMinLimit {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040639413), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMinMericiRozsahNeodpovidaCidlu {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040581150), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMinThreshold {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040639441), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SMnohoZdrojuHodnoty {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040610604), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusAdresa {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666323), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusDecimalPlaceMeasurand {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666311), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup0 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545621), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup1 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545609), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup10 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545949), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup11 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545910), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup2 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545597), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup3 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545553), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup4 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545541), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup5 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040546041), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup6 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040546029), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup7 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545985), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup8 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545973), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusGroup9 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040545961), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusIdParamVeliciny10 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666282), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }

        public static string SModbusIdParamVeliciny11 {
            get {
                string fieldValue = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040666245), dje_zYNZ7RJBEK22PV52_ejd);
                return fieldValue;
            }
        }
    }
}
