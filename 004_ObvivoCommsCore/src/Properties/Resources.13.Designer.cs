namespace Obvivo.Comms.Core.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string SProtokolDSFG {
            get {
                return ResourceManager.GetString("SProtokolDSFG", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolMODBUS {
            get {
                return ResourceManager.GetString("SProtokolMODBUS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolMODBUS_IGD {
            get {
                return ResourceManager.GetString("SProtokolMODBUS_IGD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolMODBUS_TCP {
            get {
                return ResourceManager.GetString("SProtokolMODBUS_TCP", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolQMD {
            get {
                return ResourceManager.GetString("SProtokolQMD", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolRDS {
            get {
                return ResourceManager.GetString("SProtokolRDS", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolM900 {
            get {
                return ResourceManager.GetString("SProtokolM900", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolSNAM {
            get {
                return ResourceManager.GetString("SProtokolSNAM", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SProtokolTransparentni {
            get {
                return ResourceManager.GetString("SProtokolTransparentni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SPrvkyMapyModbus {
            get {
                return ResourceManager.GetString("SPrvkyMapyModbus", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SPrvkyPristrojeModbus {
            get {
                return ResourceManager.GetString("SPrvkyPristrojeModbus", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SPuls {
            get {
                return ResourceManager.GetString("SPuls", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SQuickButtonTypPrvku0 {
            get {
                return ResourceManager.GetString("SQuickButtonTypPrvku0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SRazeni {
            get {
                return ResourceManager.GetString("SRazeni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRegistrDiagnDen {
            get {
                return ResourceManager.GetString("SRegistrDiagnDen", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRegistrDiagnHodina {
            get {
                return ResourceManager.GetString("SRegistrDiagnHodina", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRegistrDiagnMesic {
            get {
                return ResourceManager.GetString("SRegistrDiagnMesic", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRegistrDiagnPriPrihlaseni {
            get {
                return ResourceManager.GetString("SRegistrDiagnPriPrihlaseni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SResetArchivNast {
            get {
                return ResourceManager.GetString("SResetArchivNast", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SResetArchivuNastaveni {
            get {
                return ResourceManager.GetString("SResetArchivuNastaveni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRestrikcePakistanReader {
            get {
                return ResourceManager.GetString("SRestrikcePakistanReader", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRok {
            get {
                return ResourceManager.GetString("SRok", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }

        public static string SRotacni {
            get {
                return ResourceManager.GetString("SRotacni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRovniceObsahujeMazanouVelicinu {
            get {
                return ResourceManager.GetString("SRovniceObsahujeMazanouVelicinu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRovniceOperace {
            get {
                return ResourceManager.GetString("SRovniceOperace", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRozsahDlouhehoPulsu {
            get {
                return ResourceManager.GetString("SRozsahDlouhehoPulsu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SRozsahKratkehoPulsu {
            get {
                return ResourceManager.GetString("SRozsahKratkehoPulsu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSealsAktivDeaktiv {
            get {
                return ResourceManager.GetString("SSealsAktivDeaktiv", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSek {
            get {
                return ResourceManager.GetString("SSek", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSend {
            get {
                return ResourceManager.GetString("SSend", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSeriovyPort {
            get {
                return ResourceManager.GetString("SSeriovyPort", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSetpointKriterium0 {
            get {
                return ResourceManager.GetString("SSetpointKriterium0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSetpointKriterium1 {
            get {
                return ResourceManager.GetString("SSetpointKriterium1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSetpointSKriteriemJenJeden {
            get {
                return ResourceManager.GetString("SSetpointSKriteriemJenJeden", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSF {
            get {
                return ResourceManager.GetString("SSF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem0 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem1 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem10 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem10", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem11 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem11", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem12 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem12", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem13 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem13", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem14 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem14", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem15 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem15", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem16 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem16", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem17 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem17", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem18 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem18", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem19 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem19", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem2 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem20 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem20", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem21 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem21", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem22 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem22", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem23 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem23", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem24 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem24", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem25 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem25", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem26 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem26", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem27 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem27", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem28 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem28", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem29 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem29", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem3 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem30 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem30", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem31 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem31", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem32 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem32", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem33 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem33", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem34 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem34", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem35 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem35", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem36 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem36", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem37 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem37", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem38 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem38", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem39 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem39", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem4 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem4", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem40 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem40", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem41 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem41", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem42 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem42", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem43 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem43", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem44 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem44", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem45 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem45", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem46 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem46", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem47 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem47", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem48 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem48", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem49 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem49", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem5 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem5", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem50 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem50", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem51 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem51", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem52 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem52", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem53 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem53", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem54 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem54", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem55 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem55", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem56 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem56", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem57 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem57", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem58 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem58", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem59 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem59", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem6 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem6", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        public static string SSModbusIdParamSystem60 {
            get {
                return ResourceManager.GetString("SSModbusIdParamSystem60", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
