namespace Obvivo.Comms.Core.Properties
{
    public partial class Resources {

        /// <summary>
        ///   Looks up a localized string similar to index parametru [12]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny12 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny12", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [13]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny13 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny13", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [14]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny14 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny14", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [15]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny15 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny15", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [16]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny16 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny16", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [17]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny17 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny17", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [18]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny18 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny18", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index parametru [19]
        ///  (zadavat s postfixem .<bit 0..F>).
        /// </summary>
        public static string SModbusIdParamVeliciny19 {
            get {
                return ResourceManager.GetString("SModbusIdParamVeliciny19", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Název.
        /// </summary>
        public static string SModbusNazev {
            get {
                return ResourceManager.GetString("SModbusNazev", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pořadí bitu.
        /// </summary>
        public static string SModbusPoradiBitu {
            get {
                return ResourceManager.GetString("SModbusPoradiBitu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Query.
        /// </summary>
        public static string SModbusQuery {
            get {
                return ResourceManager.GetString("SModbusQuery", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modbus funkce.
        /// </summary>
        public static string SModbusQueryFunction {
            get {
                return ResourceManager.GetString("SModbusQueryFunction", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to délka (Gurux).
        /// </summary>
        public static string SModbusQueryLength {
            get {
                return ResourceManager.GetString("SModbusQueryLength", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zápisem je zadána hodnota [0].
        /// </summary>
        public static string SModbusRW0 {
            get {
                return ResourceManager.GetString("SModbusRW0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zápisem je zadána hodnota [1].
        /// </summary>
        public static string SModbusRW1 {
            get {
                return ResourceManager.GetString("SModbusRW1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zápisem je zadána hodnota [2].
        /// </summary>
        public static string SModbusRW2 {
            get {
                return ResourceManager.GetString("SModbusRW2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zápisem je zadána hodnota [3].
        /// </summary>
        public static string SModbusRW3 {
            get {
                return ResourceManager.GetString("SModbusRW3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skupina.
        /// </summary>
        public static string SModbusSkupina {
            get {
                return ResourceManager.GetString("SModbusSkupina", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cislo.
        /// </summary>
        public static string SModbusTelCislo {
            get {
                return ResourceManager.GetString("SModbusTelCislo", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discrete Inputs.
        /// </summary>
        public static string SModbusTyp {
            get {
                return ResourceManager.GetString("SModbusTyp", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coils.
        /// </summary>
        public static string SModbusTypPrvku0 {
            get {
                return ResourceManager.GetString("SModbusTypPrvku0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Registers.
        /// </summary>
        public static string SModbusTypPrvku1 {
            get {
                return ResourceManager.GetString("SModbusTypPrvku1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holding Registers.
        /// </summary>
        public static string SModbusTypPrvku2 {
            get {
                return ResourceManager.GetString("SModbusTypPrvku2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mailbox message.
        /// </summary>
        public static string SModbusTypPrvku3 {
            get {
                return ResourceManager.GetString("SModbusTypPrvku3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FIFO queue.
        /// </summary>
        public static string SModbusTypPrvku4 {
            get {
                return ResourceManager.GetString("SModbusTypPrvku4", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[0].
        /// </summary>
        public static string SModbusVeliciny0 {
            get {
                return ResourceManager.GetString("SModbusVeliciny0", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[1].
        /// </summary>
        public static string SModbusVeliciny1 {
            get {
                return ResourceManager.GetString("SModbusVeliciny1", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[10].
        /// </summary>
        public static string SModbusVeliciny10 {
            get {
                return ResourceManager.GetString("SModbusVeliciny10", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[11].
        /// </summary>
        public static string SModbusVeliciny11 {
            get {
                return ResourceManager.GetString("SModbusVeliciny11", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[12].
        /// </summary>
        public static string SModbusVeliciny12 {
            get {
                return ResourceManager.GetString("SModbusVeliciny12", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[13].
        /// </summary>
        public static string SModbusVeliciny13 {
            get {
                return ResourceManager.GetString("SModbusVeliciny13", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[14].
        /// </summary>
        public static string SModbusVeliciny14 {
            get {
                return ResourceManager.GetString("SModbusVeliciny14", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[15].
        /// </summary>
        public static string SModbusVeliciny15 {
            get {
                return ResourceManager.GetString("SModbusVeliciny15", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[16].
        /// </summary>
        public static string SModbusVeliciny16 {
            get {
                return ResourceManager.GetString("SModbusVeliciny16", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[17].
        /// </summary>
        public static string SModbusVeliciny17_ {
            get {
                return ResourceManager.GetString("SModbusVeliciny17_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[18].
        /// </summary>
        public static string SModbusVeliciny18_ {
            get {
                return ResourceManager.GetString("SModbusVeliciny18_", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[19].
        /// </summary>
        public static string SModbusVeliciny19 {
            get {
                return ResourceManager.GetString("SModbusVeliciny19", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[2].
        /// </summary>
        public static string SModbusVeliciny2 {
            get {
                return ResourceManager.GetString("SModbusVeliciny2", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[20].
        /// </summary>
        public static string SModbusVeliciny20 {
            get {
                return ResourceManager.GetString("SModbusVeliciny20", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[21].
        /// </summary>
        public static string SModbusVeliciny21 {
            get {
                return ResourceManager.GetString("SModbusVeliciny21", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[22].
        /// </summary>
        public static string SModbusVeliciny22 {
            get {
                return ResourceManager.GetString("SModbusVeliciny22", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[23].
        /// </summary>
        public static string SModbusVeliciny23 {
            get {
                return ResourceManager.GetString("SModbusVeliciny23", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[24].
        /// </summary>
        public static string SModbusVeliciny24 {
            get {
                return ResourceManager.GetString("SModbusVeliciny24", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[25].
        /// </summary>
        public static string SModbusVeliciny25 {
            get {
                return ResourceManager.GetString("SModbusVeliciny25", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[26].
        /// </summary>
        public static string SModbusVeliciny26 {
            get {
                return ResourceManager.GetString("SModbusVeliciny26", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[27].
        /// </summary>
        public static string SModbusVeliciny27 {
            get {
                return ResourceManager.GetString("SModbusVeliciny27", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[28].
        /// </summary>
        public static string SModbusVeliciny28 {
            get {
                return ResourceManager.GetString("SModbusVeliciny28", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[29].
        /// </summary>
        public static string SModbusVeliciny29 {
            get {
                return ResourceManager.GetString("SModbusVeliciny29", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[3].
        /// </summary>
        public static string SModbusVeliciny3 {
            get {
                return ResourceManager.GetString("SModbusVeliciny3", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[30].
        /// </summary>
        public static string SModbusVeliciny30 {
            get {
                return ResourceManager.GetString("SModbusVeliciny30", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[31].
        /// </summary>
        public static string SModbusVeliciny31 {
            get {
                return ResourceManager.GetString("SModbusVeliciny31", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[4].
        /// </summary>
        public static string SModbusVeliciny4 {
            get {
                return ResourceManager.GetString("SModbusVeliciny4", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[5].
        /// </summary>
        public static string SModbusVeliciny5 {
            get {
                return ResourceManager.GetString("SModbusVeliciny5", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[6].
        /// </summary>
        public static string SModbusVeliciny6 {
            get {
                return ResourceManager.GetString("SModbusVeliciny6", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[7].
        /// </summary>
        public static string SModbusVeliciny7 {
            get {
                return ResourceManager.GetString("SModbusVeliciny7", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[8].
        /// </summary>
        public static string SModbusVeliciny8 {
            get {
                return ResourceManager.GetString("SModbusVeliciny8", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to index veliciny[9].
        /// </summary>
        public static string SModbusVeliciny9 {
            get {
                return ResourceManager.GetString("SModbusVeliciny9", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konverze.
        /// </summary>
        public static string SModbusVizAdresa {
            get {
                return ResourceManager.GetString("SModbusVizAdresa", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modem.
        /// </summary>
        public static string SModem {
            get {
                return ResourceManager.GetString("SModem", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modem je na dvou portech.
        /// </summary>
        public static string SModemJeNaDvouPortech {
            get {
                return ResourceManager.GetString("SModemJeNaDvouPortech", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to zadny modem.
        /// </summary>
        public static string SModemZadny {
            get {
                return ResourceManager.GetString("SModemZadny", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modul.
        /// </summary>
        public static string SModul {
            get {
                return ResourceManager.GetString("SModul", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul AI nepodporuje umi jen pro rotametr XLP21N.
        /// </summary>
        public static string SModulAI_UmiJen2Vstupy {
            get {
                return ResourceManager.GetString("SModulAI_UmiJen2Vstupy", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul DIO adresa D má chybně nastavený mód pro vf puls.
        /// </summary>
        public static string SModulDIOAdrDMaChybniNastavenModVfPulsu {
            get {
                return ResourceManager.GetString("SModulDIOAdrDMaChybniNastavenModVfPulsu", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul A7/A8 je nastaven na velkou periodu měření.
        /// </summary>
        public static string SModulMaVelkouPerioduMereni {
            get {
                return ResourceManager.GetString("SModulMaVelkouPerioduMereni", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul %1 odpověděl NEGATIVNĚ. Chcete pokračovat v akci?.
        /// </summary>
        public static string SModulNaNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNaNeodpovidaPokraeovatDaleVZapisuParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modul %1 s adresou %2 odpovedel NEGATIVNE. Chcete pokracovat v akci?.
        /// </summary>
        public static string SModulNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNaSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul %1 nepodporuje %2. Chcete pokračovat v akci?.
        /// </summary>
        public static string SModulNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulNeodpovidaPokraeovatDaleVZapisuParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul s adresou %1 odpověděl NEGATIVNĚ.
        ///  Nejspíš se jedná o presunuti nebo vymenu modulu. Chcete pokračovat v akci?.
        /// </summary>
        public static string SModulSAdresouDNeodpovida {
            get {
                return ResourceManager.GetString("SModulSAdresouDNeodpovida", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to modul s adresou %1 odpověděl NEGATIVNĚ (%2).
        ///  Nejspíš se jedná o presunuti nebo vymenu modulu. Chcete pokračovat v akci?.
        /// </summary>
        public static string SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru {
            get {
                return ResourceManager.GetString("SModulSAdresouDNeodpovidaPokraeovatDaleVZapisuParametru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moody citace GWF.
        /// </summary>
        public static string SMoodyCitaceGWF {
            get {
                return ResourceManager.GetString("SMoodyCitaceGWF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moody citace indexer.
        /// </summary>
        public static string SMoodyCitaceIndexer {
            get {
                return ResourceManager.GetString("SMoodyCitaceIndexer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moody čítače násobek skupiny.
        /// </summary>
        public static string SMoodyCitaceNF {
            get {
                return ResourceManager.GetString("SMoodyCitaceNF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moody citac merení smer.
        /// </summary>
        public static string SMoodyCitaceVF_Smer {
            get {
                return ResourceManager.GetString("SMoodyCitaceVF_Smer", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moody citace mereni VF.
        /// </summary>
        public static string SMoodyCitaceVF {
            get {
                return ResourceManager.GetString("SMoodyCitaceVF", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ne.
        /// </summary>
        public static string smsNoText {
            get {
                return ResourceManager.GetString("smsNoText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ano.
        /// </summary>
        public static string smsText {
            get {
                return ResourceManager.GetString("smsText", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Musite prehrat FW na HW novejsi verze.
        /// </summary>
        public static string SMusitePrehratFW_HWNovejsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFW_HWNovejsi", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Musite prehrat FW na HW starsi verze.
        /// </summary>
        public static string SMusitePrehratFW_HWStarsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFW_HWStarsi", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to musite prehrat FW na system novejsi verze.
        /// </summary>
        public static string SMusitePrehratFWSystemNovejsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFWSystemNovejsi", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to musite prehrat FW na system starsi verze.
        /// </summary>
        public static string SMusitePrehratFWSystemStarsi {
            get {
                return ResourceManager.GetString("SMusitePrehratFWSystemStarsi", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to teplota je mimo meze.
        /// </summary>
        public static string SN2MimoMeze {
            get {
                return ResourceManager.GetString("SN2MimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nacist.
        /// </summary>
        public static string SNacist {
            get {
                return ResourceManager.GetString("SNacist", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nahoru.
        /// </summary>
        public static string SNahoru {
            get {
                return ResourceManager.GetString("SNahoru", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nahrazující hodnota teploty mimo meze (z parametru).
        /// </summary>
        public static string SNahradniHodnotaTeplotyMimoMeze {
            get {
                return ResourceManager.GetString("SNahradniHodnotaTeplotyMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nahrazující hodnota tlaku mimo meze (z parametru).
        /// </summary>
        public static string SNahradniHodnotaTlakuMimoMeze {
            get {
                return ResourceManager.GetString("SNahradniHodnotaTlakuMimoMeze", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to nahravam program do prijimace.
        /// </summary>
        public static string SNahravamProgramDoPristroje {
            get {
                return ResourceManager.GetString("SNahravamProgramDoPristroje", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parangon: *** Nahravani SW Start-&gt;.
        /// </summary>
        public static string SNahravaniStart {
            get {
                return ResourceManager.GetString("SNahravaniStart", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parangon: *** Nahravani SW End-&gt;.
        /// </summary>
        public static string SNahravaniEnd {
            get {
                return ResourceManager.GetString("SNahravaniEnd", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parangon: *** Nahravana FW uz prijimac ma.
        /// </summary>
        public static string S_FW_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("S_FW_ALREADY_EXIST", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nahravani FW neni povoleno.
        /// </summary>
        public static string SNahravaniSWNeniPovoleno {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovoleno", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parangon: *** Nahravani FW neni povoleno - sw may not have compatible encryption key.
        /// </summary>
        public static string SNahravaniSWNeniPovolenoSecurity {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoSecurity", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parangon: *** Nahravani FW neni povoleno - incompatible sw.
        /// </summary>
        public static string SNahravaniSWNeniPovolenoIncompatible {
            get {
                return ResourceManager.GetString("SNahravaniSWNeniPovolenoIncompatible", dje_zYNZ7RJBEK22PV52_ejd);
            }
        }
    }
}
