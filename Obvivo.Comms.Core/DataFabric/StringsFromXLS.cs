/*
 * Holds, as one part of the partial class StringsFromXLS, the label data for measured values,
 * counters, maps and on/off states. It has thirteen shared 125-slot string arrays, integer indices
 * rR_ from 0 to 124, one unprefixed R_ text per index, and twelve prefixed groups (CS, TR, IT, HU,
 * ES, DE, NL, RO, FR, RU, UK, BG) that give other texts for parts of the range from 24 up. Index
 * and text are linked only by name: rR_X is the slot for R_X and for each group's XX_R_X. Nothing
 * here writes to the arrays. Every index and text is const, so its value is copied into calling
 * code when that code is compiled.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric
{
    partial class StringsFromXLS
    {
        /// <summary>
        /// These thirteen arrays are public, static and mutable. Every caller in the process shares
        /// the same instances, so a write through any of them is seen everywhere. Each is created
        /// with 125 slots, so its valid indices run from 0 to 124.
        /// </summary>
        public static string[] menuEN = new string[125];
        /// <summary>
        /// The array suffixes do not all match the prefixes of the constant groups below. This
        /// array is CZ while its constants use CS, menuTU pairs with TR, and menuUK pairs with UK.
        /// A mapping that builds names from one set will not find the other.
        /// </summary>
        public static string[] menuCZ = new string[125];
        /// <summary>
        /// Like all thirteen arrays, this one starts with every slot null, because new string[n]
        /// fills a string array with null. A read before anything is stored returns null, and
        /// calling a member such as Length on that result throws NullReferenceException.
        /// </summary>
        public static string[] menuTU = new string[125];
        /// <summary>
        /// The field is not readonly, so code can also replace the whole array. A caller that kept
        /// the old reference goes on reading the old contents, while later readers see the new
        /// array, which need not have 125 slots.
        /// </summary>
        public static string[] menuIT = new string[125];
        /// <summary>
        /// An index below 0 or above 124 throws IndexOutOfRangeException. The largest rR_ value,
        /// rR_NALARMON, is 124 and so is the last index that fits; 125 would already fail.
        /// </summary>
        public static string[] menuHU = new string[125];
        /// <summary>
        /// Static field initialisers run once, before the class's static fields are first read, so
        /// all thirteen arrays exist by the time any of them is used. An array's length is fixed
        /// once it is created, and Array.Resize returns a new array that other holders of the old
        /// one do not see.
        /// </summary>
        public static string[] menuES = new string[125];
        public static string[] menuDE = new string[125];
        public static string[] menuNL = new string[125];
        public static string[] menuRO = new string[125];
        public static string[] menuFR = new string[125];
        public static string[] menuRU = new string[125];
        public static string[] menuUK = new string[125];
        /// <summary>
        /// Read in order, the array suffixes EN, CZ, TU, IT, HU, ES, DE, NL, RO, FR, RU, UK, BG
        /// follow the same sequence as the text sets in this file, once the unprefixed R_ set is
        /// put first: R, CS, TR, IT, HU, ES, DE, NL, RO, FR, RU, UK, BG. That gives thirteen sets
        /// for thirteen arrays.
        /// </summary>
        public static string[] menuBG = new string[125];
        /// <summary>
        /// The rR_ values form one dense run, from 0 here to 124 at the end, in the same order as
        /// the R_ strings below. Inserting or reordering an entry shifts every index after it. Any
        /// stored or transmitted index would then select a different label.
        /// </summary>
        public const int rR_NAPIS = 0;
        /// <summary>
        /// Indices 0 to 23 belong to the run of short texts that starts with R_NAPIS. Every
        /// translated group below starts at NTLAK, index 24, so for 0 to 23 the R_ constant is the
        /// only text this file offers, whichever group is in use.
        /// </summary>
        public const int rR_VB = 1;
        public const int rR_VBS = 2;
        public const int rR_VS = 3;
        public const int rR_V = 4;
        public const int rR_QB = 5;
        public const int rR_VBE = 6;
        public const int rR_VD = 7;
        public const int rR_VBD = 8;
        public const int rR_VF = 9;
        public const int rR_VBF = 10;
        /// <summary>
        /// Indices 11 to 14 are the one- and two-letter symbols C, K, Z and Zb. The Z stem also
        /// appears in rR_NKOMPRES (34), rR_NZB (35), rR_NKOMPRES_Z (58) and rR_NKOMPRES_ZB (59).
        /// Each is a separate slot with its own text, so code must pick the exact index rather than
        /// match on the stem.
        /// </summary>
        public const int rR_C = 11;
        public const int rR_K = 12;
        public const int rR_Z = 13;
        public const int rR_ZB = 14;
        public const int rR_FPV = 15;
        public const int rR_HS = 16;
        /// <summary>
        /// The name DENS says nothing about the form of its text: R_DENS holds the single lowercase
        /// letter "d". Indices and texts are paired only by the part of the name after rR_ or R_,
        /// not by content.
        /// </summary>
        public const int rR_DENS = 17;
        public const int rR_VE = 18;
        public const int rR_VM = 19;
        public const int rR_VMS = 20;
        public const int rR_VC = 21;
        public const int rR_E = 22;
        public const int rR_ES = 23;
        /// <summary>
        /// First of the descriptive indices. The span 24 to 124 inclusive is 124 − 24 + 1 = 101
        /// slots, and every constant in the translated groups uses a name from this span.
        /// </summary>
        public const int rR_NTLAK = 24;
        public const int rR_NTEPLOTA = 25;
        public const int rR_NPROVOBJEM = 26;
        public const int rR_NNORMOBJEM = 27;
        public const int rR_NPROVNAHROBJEM = 28;
        public const int rR_NKOROBJEM = 29;
        public const int rR_NENERGIE = 30;
        public const int rR_NENERGIENAHR = 31;
        public const int rR_NNORMNAHROBJEM = 32;
        public const int rR_NPREPOCCISLO = 33;
        public const int rR_NKOMPRES = 34;
        public const int rR_NZB = 35;
        /// <summary>
        /// CS is the only translated group with a text for this index (CS_R_NSUPERKOMPRESIBILITA),
        /// and the same holds for rR_NSUPERKOMPRSTAT at 92. With any other group, those two slots
        /// have only their R_ texts.
        /// </summary>
        public const int rR_NSUPERKOMPRESIBILITA = 36;
        public const int rR_NPRUTOK = 37;
        public const int rR_NPRUTOKNORM = 38;
        public const int rR_NPRUTOKKOR = 39;
        public const int rR_NINTTEPLOTA = 40;
        public const int rR_NEXTNAPAJENI = 41;
        public const int rR_NVYBAKUMULATOR = 42;
        public const int rR_NNAPMODEMU = 43;
        public const int rR_NCHYBAZAR = 44;
        /// <summary>
        /// Unlike the names on either side, this one has no N after rR_, and the text names drop it
        /// too (R_CHYBAKOMUN, CS_R_CHYBAKOMUN and so on). Code that builds a name by adding an N to
        /// a stem will not reach this entry.
        /// </summary>
        public const int rR_CHYBAKOMUN = 45;
        public const int rR_NVAROVANIZAR = 46;
        public const int rR_NSUMAALARMU = 47;
        public const int rR_NSUMAVOLANI = 48;
        /// <summary>
        /// NOKNO (49) is a prefix of NOKNOTARIF (57), and the same holds for every group's text
        /// names. A search by name prefix returns both, so the whole name has to be matched.
        /// </summary>
        public const int rR_NOKNO = 49;
        /// <summary>
        /// Seven translated groups give a text for this index: TR, IT, ES, RO, FR, RU and BG. The
        /// CS, HU, DE, NL and UK blocks hold none, so with those groups slot 50 has only R_NSTATUS.
        /// </summary>
        public const int rR_NSTATUS = 50;
        public const int rR_NTARIFPROV = 51;
        public const int rR_NTARIFNORM = 52;
        public const int rR_NDIFFPROV = 53;
        public const int rR_NDIFFNORM = 54;
        public const int rR_NCITACDIFFPROV = 55;
        public const int rR_NCITACDIFFNORM = 56;
        public const int rR_NOKNOTARIF = 57;
        public const int rR_NKOMPRES_Z = 58;
        public const int rR_NKOMPRES_ZB = 59;
        public const int rR_SPALNETEPLO = 60;
        public const int rR_RHUTN = 61;
        public const int rR_AHUTN = 62;
        /// <summary>
        /// Together with NKOMPRES_Z and NKOMPRES_ZB, this is one of three names with an underscore
        /// of its own. Code that splits a constant name at underscores to read the group prefix
        /// gets an extra part here: IT_R_NGSM_POWER splits into four pieces, IT, R, NGSM and POWER.
        /// </summary>
        public const int rR_NGSM_POWER = 63;
        public const int rR_STAVBAT = 64;
        public const int rR_NAPBAT = 65;
        public const int rR_NAPACCUM = 66;
        public const int rR_KAPACCUM = 67;
        public const int rR_NAPCHARGER = 68;
        public const int rR_CHARGING = 69;
        public const int rR_LOAD = 70;
        public const int rR_NANALOGIN = 71;
        public const int rR_NANALOGOUT = 72;
        /// <summary>
        /// The binary names are not built alike (NBINARIN, NBINOUT, NBININT), unlike the analog
        /// trio NANALOGIN, NANALOGOUT and NANALOGINT at 71 to 73. No single stem covers all three
        /// binary indices.
        /// </summary>
        public const int rR_NANALOGINT = 73;
        public const int rR_NBINARIN = 74;
        public const int rR_NBINOUT = 75;
        public const int rR_NBININT = 76;
        public const int rR_NSETPOINT = 77;
        /// <summary>
        /// The counter entries run from 78 to 85, with NTIMER at 86 and the statistics from 87 to
        /// 93. The NCITAC stem also appears at 55, 56, 88 and 89, so a search by that stem spans
        /// three separate stretches of the index run.
        /// </summary>
        public const int rR_NCITACIN = 78;
        public const int rR_NCITACOUT = 79;
        public const int rR_NCITACINT = 80;
        public const int rR_NCITACNORM = 81;
        public const int rR_NCITACNAHR = 82;
        public const int rR_NCITACNORMNAHR = 83;
        public const int rR_NCITACTARIFNORM = 84;
        public const int rR_NCITACTARIFPROVOZ = 85;
        public const int rR_NTIMER = 86;
        public const int rR_NANALOGSTAT = 87;
        public const int rR_NCITACSTAT = 88;
        public const int rR_NCITACNORMSTAT = 89;
        public const int rR_NPRUTOKSTAT = 90;
        public const int rR_NKOMPRSTAT = 91;
        public const int rR_NSUPERKOMPRSTAT = 92;
        public const int rR_NPREPOCSTAT = 93;
        public const int rR_KODVSTUPU = 94;
        public const int rR_BARTLAK = 95;
        public const int rR_BATVOLTMODEM = 96;
        public const int rR_BATCAPMODEM = 97;
        /// <summary>
        /// The five map indices 98 to 102 sit together, but the groups cover them unevenly. DE has
        /// texts only for MODBUSMAPA, QUICKBUTTONMAPA and SMSCTRMAPA, and ES has all but
        /// QUICKBUTTONMAPA.
        /// </summary>
        public const int rR_MAPAVOLANI = 98;
        public const int rR_MODBUSMAPA = 99;
        public const int rR_QUICKBUTTONMAPA = 100;
        public const int rR_SMSCTRMAPA = 101;
        public const int rR_SMSTXTMAPA = 102;
        public const int rR_COVER = 103;
        public const int rR_MGNARUSENI = 104;
        public const int rR_EXTPOWERMODEM = 105;
        /// <summary>
        /// The two modem-device indices differ only in their final digit. R_ writes "Modem1" and
        /// "Modem2" with no space, while BG_R_DEVMODEM1 and BG_R_DEVMODEM2 put a space before the
        /// digit.
        /// </summary>
        public const int rR_DEVMODEM1 = 106;
        public const int rR_DEVMODEM2 = 107;
        public const int rR_IR = 108;
        /// <summary>
        /// From 109 to 124 the indices come in pairs that start at an odd number: OPEN/CLOSE,
        /// NLOG0/NLOG1, NPOWEROK/NPOWERERR, AKTIV/NOAKTIV, then four off/on pairs. In the OPEN and
        /// AKTIV pairs the odd index is the open or active label. In the four pairs from 117 on it
        /// is the off or OK label, so the order has to be checked for each pair.
        /// </summary>
        public const int rR_OPEN = 109;
        public const int rR_CLOSE = 110;
        /// <summary>
        /// Among the translated groups, only RU, UK and BG have texts for NLOG0 and NLOG1. For any
        /// other group these two slots have only their R_ texts in this file.
        /// </summary>
        public const int rR_NLOG0 = 111;
        public const int rR_NLOG1 = 112;
        public const int rR_NPOWEROK = 113;
        public const int rR_NPOWERERR = 114;
        public const int rR_AKTIV = 115;
        public const int rR_NOAKTIV = 116;
        /// <summary>
        /// Each of the four pairs from here puts the off or OK state at the odd index and its
        /// partner at the next one. With a 0/1 state s, the label index is therefore 117 + s, 119 +
        /// s, 121 + s or 123 + s. For example, a modem that is on (s = 1) gives 117 + 1 = 118,
        /// rR_NMODEMON.
        /// </summary>
        public const int rR_NMODEMOFF = 117;
        public const int rR_NMODEMON = 118;
        public const int rR_NZAROK = 119;
        public const int rR_NZARERR = 120;
        public const int rR_NVOLANIOFF = 121;
        public const int rR_NVOLANION = 122;
        /// <summary>
        /// Among the translated groups, only RU, UK and BG have both NALARMOFF and NALARMON. IT,
        /// HU, ES, RO and FR have NALARMON alone, and CS, DE and NL have neither.
        /// </summary>
        public const int rR_NALARMOFF = 123;
        /// <summary>
        /// This is the highest index in the run, 124.
        /// </summary>
        public const int rR_NALARMON = 124;
        
        /// <summary>
        /// The R_ group is the base text set. It has one constant for every rR_ index, and the
        /// names match the index names with the lowercase r dropped. It is the only group that
        /// covers the whole index range.
        /// </summary>
        public const string R_NAPIS = "ELCOR";
        /// <summary>
        /// Thirteen symbol texts in this run begin with "V", and five of them begin with "Vb" (Vb,
        /// Vbs, Vbe, Vbd, Vbf). StartsWith("Vb") therefore finds five entries, so looking up a
        /// symbol needs an exact comparison.
        /// </summary>
        public const string R_VB = "Vb";
        public const string R_VBS = "Vbs";
        public const string R_VS = "Vs";
        public const string R_V = "V";
        public const string R_QB = "Qb";
        public const string R_VBE = "Vbe";
        public const string R_VD = "Vd";
        public const string R_VBD = "Vbd";
        public const string R_VF = "Vf";
        public const string R_VBF = "Vbf";
        public const string R_C = "C";
        public const string R_K = "K";
        public const string R_Z = "Z";
        /// <summary>
        /// TR_R_NZB and NL_R_NZB hold the same "Zb" text, but under NZB at index 35, not 14. R_NZB
        /// for that index is "Compressib. Zb".
        /// </summary>
        public const string R_ZB = "Zb";
        public const string R_FPV = "Fpv";
        public const string R_HS = "Hs";
        /// <summary>
        /// This is the only text in the 0 to 23 run that starts with a lowercase letter. C#'s == on
        /// strings is ordinal and case-sensitive, so "d" and "D" are different values.
        /// </summary>
        public const string R_DENS = "d";
        public const string R_VE = "Ve";
        public const string R_VM = "Vm";
        public const string R_VMS = "Vms";
        public const string R_VC = "Vc";
        public const string R_E = "E";
        public const string R_ES = "Es";
        /// <summary>
        /// From here on, the names starting with N carry descriptive texts. The entries above are
        /// short symbols such as Vb or Zb, and those are the only forms some translated groups use
        /// for the same quantity (see TR_R_NZB).
        /// </summary>
        public const string R_NTLAK = "Pressure";
        /// <summary>
        /// NTLAK through NPROVNAHROBJEM (24 to 28) have a text in every translated group, unlike
        /// most later indices.
        /// </summary>
        public const string R_NTEPLOTA = "Temperature";
        public const string R_NPROVOBJEM = "Primary volume";
        public const string R_NNORMOBJEM = "Base volume";
        /// <summary>
        /// This text is 16 characters, as are R_NNAPMODEMU ("Modem power supp") and R_NKOMPRES
        /// ("Comp. ratio Z/Zb"), and it is shortened with dots. R_QUICKBUTTONMAPA, at 17, is the
        /// only longer R_ text.
        /// </summary>
        public const string R_NPROVNAHROBJEM = "Spare prim. vol.";
        public const string R_NKOROBJEM = "Corrected volume";
        public const string R_NENERGIE = "Energy";
        public const string R_NENERGIENAHR = "Spare energy";
        public const string R_NNORMNAHROBJEM = "Spare base vol.";
        public const string R_NPREPOCCISLO = "Convers.factor";
        /// <summary>
        /// The text ends in "Z/Zb". The IT, HU, ES, RO and FR NKOMPRES texts end the same way, and
        /// TR's and NL's consist of it alone, while CS, DE, UK and BG use words only.
        /// </summary>
        public const string R_NKOMPRES = "Comp. ratio Z/Zb";
        /// <summary>
        /// IT_R_NZB holds exactly the same "Compressib. Zb", so for this index an IT label and an
        /// R_ label look the same.
        /// </summary>
        public const string R_NZB = "Compressib. Zb";
        public const string R_NSUPERKOMPRESIBILITA = "Supercomp.factor";
        public const string R_NPRUTOK = "Flow";
        public const string R_NPRUTOKNORM = "Base flow";
        public const string R_NPRUTOKKOR = "Corrected flow";
        public const string R_NINTTEPLOTA = "Internal temp.";
        public const string R_NEXTNAPAJENI = "External power";
        public const string R_NVYBAKUMULATOR = "Accumulator";
        public const string R_NNAPMODEMU = "Modem power supp";
        /// <summary>
        /// DE_R_NCHYBAZAR holds the same "Device err", so for this index a DE label cannot be told
        /// from the R_ one by its text.
        /// </summary>
        public const string R_NCHYBAZAR = "Device err";
        public const string R_CHYBAKOMUN = "Comun. err";
        public const string R_NVAROVANIZAR = "Device wrn";
        public const string R_NSUMAALARMU = "Sum of alarm";
        public const string R_NSUMAVOLANI = "Sum of call";
        public const string R_NOKNO = "Switching clock";
        public const string R_NSTATUS = "Status";
        public const string R_NTARIFPROV = "Prim. tarif. vol";
        public const string R_NTARIFNORM = "Base tarif. vol.";
        public const string R_NDIFFPROV = "Prim. vol. diff.";
        public const string R_NDIFFNORM = "Base vol. diff.";
        public const string R_NCITACDIFFPROV = "Counter diff.";
        public const string R_NCITACDIFFNORM = "Base count.diff";
        public const string R_NOKNOTARIF = "Actual tarif";
        public const string R_NKOMPRES_Z = "Compressibility";
        public const string R_NKOMPRES_ZB = "Base compress.";
        public const string R_SPALNETEPLO = "Calorific value";
        public const string R_RHUTN = "Relative density";
        public const string R_AHUTN = "Absolute density";
        public const string R_NGSM_POWER = "GSM signal";
        public const string R_STAVBAT = "Battery capacity";
        public const string R_NAPBAT = "Battery voltage";
        public const string R_NAPACCUM = "Accum. voltage";
        public const string R_KAPACCUM = "Accum. capacity";
        public const string R_NAPCHARGER = "Charger voltage";
        /// <summary>
        /// Indices 66 to 70 (accumulator voltage and capacity, charger voltage, charging, load)
        /// have texts in every translated group except TR and UK.
        /// </summary>
        public const string R_CHARGING = "Charging";
        public const string R_LOAD = "Load";
        /// <summary>
        /// The six analog and binary indices, 71 to 76, have a text in every translated group.
        /// </summary>
        public const string R_NANALOGIN = "Analog input";
        public const string R_NANALOGOUT = "Analog output";
        public const string R_NANALOGINT = "Analog internal";
        public const string R_NBINARIN = "Binary input";
        public const string R_NBINOUT = "Binary output";
        public const string R_NBININT = "Binary internal";
        /// <summary>
        /// CS_R_NSETPOINT and NL_R_NSETPOINT hold this same "Setpoint", while IT_R_NSETPOINT has
        /// "Set point" with a space. An ordinal comparison treats the IT text as different.
        /// </summary>
        public const string R_NSETPOINT = "Setpoint";
        public const string R_NCITACIN = "Counter input";
        public const string R_NCITACOUT = "Counter output";
        public const string R_NCITACINT = "Counter internal";
        public const string R_NCITACNORM = "Base counter";
        public const string R_NCITACNAHR = "Spare counter";
        public const string R_NCITACNORMNAHR = "Sp. base counter";
        public const string R_NCITACTARIFNORM = "Tarif base count";
        public const string R_NCITACTARIFPROVOZ = "Tarif counter";
        /// <summary>
        /// DE_R_NTIMER holds the same "Timer", so the two labels read identically.
        /// </summary>
        public const string R_NTIMER = "Timer";
        public const string R_NANALOGSTAT = "Analog statist.";
        public const string R_NCITACSTAT = "Counter statist.";
        public const string R_NCITACNORMSTAT = "Base counter st.";
        public const string R_NPRUTOKSTAT = "Flow statist.";
        public const string R_NKOMPRSTAT = "Comp.ratio stat.";
        public const string R_NSUPERKOMPRSTAT = "S.comp.fact st.";
        public const string R_NPREPOCSTAT = "Conv.fact. stat.";
        /// <summary>
        /// Every translated group has a KODVSTUPU text, and NL's is the English word "Password"
        /// rather than a form of "Entry code".
        /// </summary>
        public const string R_KODVSTUPU = "Entry code";
        public const string R_BARTLAK = "Barom.pressure";
        public const string R_BATVOLTMODEM = "Battery volt. m.";
        public const string R_BATCAPMODEM = "Battery cap. m.";
        public const string R_MAPAVOLANI = "Call map";
        /// <summary>
        /// All five R_ map texts, 98 to 102, end in " map", so EndsWith(" map") finds exactly these
        /// five.
        /// </summary>
        public const string R_MODBUSMAPA = "Modbus map";
        /// <summary>
        /// At 17 characters, this is the longest R_ text. RO_R_QUICKBUTTONMAPA and
        /// DE_R_QUICKBUTTONMAPA, at 18, are longer.
        /// </summary>
        public const string R_QUICKBUTTONMAPA = "Quick buttons map";
        public const string R_SMSCTRMAPA = "CTR map";
        public const string R_SMSTXTMAPA = "SMS map";
        public const string R_COVER = "Cover";
        public const string R_MGNARUSENI = "Tamper contact";
        public const string R_EXTPOWERMODEM = "Ext.power modem";
        public const string R_DEVMODEM1 = "Modem1";
        public const string R_DEVMODEM2 = "Modem2";
        public const string R_IR = "IR head";
        public const string R_OPEN = "Opened";
        public const string R_CLOSE = "Closed";
        /// <summary>
        /// RU and UK write these two texts with a dot and a space before the digit, as here, while
        /// BG_R_NLOG0 and BG_R_NLOG1 have only the space.
        /// </summary>
        public const string R_NLOG0 = "Log. 0";
        public const string R_NLOG1 = "Log. 1";
        /// <summary>
        /// This text contains "OK", as do the three bare "OK" state texts, so a Contains("OK") test
        /// on displayed text matches all four. Only the index tells power status from the others.
        /// </summary>
        public const string R_NPOWEROK = "Power OK";
        public const string R_NPOWERERR = "Power error";
        /// <summary>
        /// A case-insensitive Contains("active") matches both "Active" and "Inactive". The indices
        /// 115 and 116 are what tell the two states apart.
        /// </summary>
        public const string R_AKTIV = "Active";
        public const string R_NOAKTIV = "Inactive";
        /// <summary>
        /// The state labels below come in off/on or ok/error pairs for a single reading. Code that
        /// decides a state should compare the index, not the text, because several pairs share a
        /// text.
        /// </summary>
        public const string R_NMODEMOFF = "Off";
        /// <summary>
        /// IT_R_NMODEMOFF and IT_R_NMODEMON hold the same "Off" and "On", so the modem pair reads
        /// identically in R_ and IT.
        /// </summary>
        public const string R_NMODEMON = "On";
        /// <summary>
        /// R_NZAROK, R_NVOLANIOFF and R_NALARMOFF all hold "OK". Comparing the displayed string
        /// cannot tell these three states apart.
        /// </summary>
        public const string R_NZAROK = "OK";
        /// <summary>
        /// An ordinal search for "Error" finds only this text. "Power error" has a lowercase e, and
        /// "Device err" and "Comun. err" contain only "err".
        /// </summary>
        public const string R_NZARERR = "Error";
        /// <summary>
        /// Same text as R_NZAROK and R_NALARMOFF.
        /// </summary>
        public const string R_NVOLANIOFF = "OK";
        /// <summary>
        /// R_NZAROK, R_NVOLANIOFF and R_NALARMOFF are equal constants, so a switch that lists two
        /// of them as case labels does not compile because of a duplicate case label. A switch over
        /// the rR_ indices has no such clash.
        /// </summary>
        public const string R_NVOLANION = "Call";
        /// <summary>
        /// Same text as R_NZAROK and R_NVOLANIOFF.
        /// </summary>
        public const string R_NALARMOFF = "OK";
        /// <summary>
        /// "Alarm" also appears in lowercase in R_NSUMAALARMU ("Sum of alarm"). An ordinal
        /// Contains("Alarm") finds only this text, while a case-insensitive one finds both.
        /// </summary>
        public const string R_NALARMON = "Alarm";
        /*********** CS ***********************/
        public const string CS_R_NTLAK = "Tlak" ;
        /// <summary>
        /// The CS block follows R_ order from NTLAK but passes over eleven descriptive indices:
        /// NSTATUS, NTIMER, NANALOGSTAT, DEVMODEM1, DEVMODEM2, NLOG0, NLOG1, NZAROK, NVOLANIOFF,
        /// NALARMOFF and NALARMON. That leaves 90 CS constants for the 101 slots from 24 to 124.
        /// </summary>
        public const string CS_R_NTEPLOTA = "Teplota";
        /// <summary>
        /// Every CS text is written without diacritics, so the whole group is ASCII and any
        /// ASCII-compatible encoding carries it unchanged.
        /// </summary>
        public const string CS_R_NPROVOBJEM = "Provozni objem";
        public const string CS_R_NNORMOBJEM = "Normovany objem" ;
        public const string CS_R_NPROVNAHROBJEM = "Nahr.prov. objem" ;
        public const string CS_R_NKOROBJEM = "Korigovany objem" ;
        public const string CS_R_NENERGIE = "Energie";
        public const string CS_R_NENERGIENAHR = "Nahradni energie";
        public const string CS_R_NNORMNAHROBJEM = "Nahr.norm. objem";
        public const string CS_R_NPREPOCCISLO = "Prepocit. cislo";
        public const string CS_R_NKOMPRES = "Stupen kompres.";
        public const string CS_R_NZB = "Kompresib. Zb";
        public const string CS_R_NSUPERKOMPRESIBILITA = "Super kompres.";
        public const string CS_R_NPRUTOK = "Prutok" ;
        public const string CS_R_NPRUTOKNORM = "Prutok normovany" ;
        public const string CS_R_NPRUTOKKOR = "Prutok korig.";
        public const string CS_R_NINTTEPLOTA = "Interni teplota" ;
        public const string CS_R_NEXTNAPAJENI = "Externi napajeni";
        public const string CS_R_NVYBAKUMULATOR = "Akumulator" ;
        public const string CS_R_NNAPMODEMU = "Napaj. modemu" ;
        /// <summary>
        /// CS_R_NZARERR holds "Chyba", which also starts this text, CS_R_CHYBAKOMUN ("Chyba kom.")
        /// and CS_R_NPOWERERR ("Chyba napaj."). StartsWith("Chyba") thus matches four CS labels.
        /// </summary>
        public const string CS_R_NCHYBAZAR = "Chyba zar.";
        public const string CS_R_CHYBAKOMUN = "Chyba kom.";
        public const string CS_R_NVAROVANIZAR = "Varov.zar.";
        public const string CS_R_NSUMAALARMU = "Suma alarmu";
        public const string CS_R_NSUMAVOLANI = "Suma volani";
        public const string CS_R_NOKNO = "Spinaci hodiny";
        public const string CS_R_NTARIFPROV = "Tarifni objem p." ;
        public const string CS_R_NTARIFNORM = "Tarifni objem n." ;
        public const string CS_R_NDIFFPROV = "Spotreba prov.";
        public const string CS_R_NDIFFNORM = "Spotreba norm.";
        public const string CS_R_NCITACDIFFPROV = "Citac diferencni" ;
        public const string CS_R_NCITACDIFFNORM = "Citac dif. norm.";
        public const string CS_R_NOKNOTARIF = "Aktualni tarif" ;
        public const string CS_R_NKOMPRES_Z = "Kompresibilita";
        public const string CS_R_NKOMPRES_ZB = "Norm. kompres.";
        /// <summary>
        /// The two trailing spaces are part of the value. Trimming them changes the string's length
        /// and any equality check against it.
        /// </summary>
        public const string CS_R_SPALNETEPLO = "Spalne teplo  " ;
        public const string CS_R_RHUTN = "Relat. hustota";
        public const string CS_R_AHUTN = "Abs. hustota";
        public const string CS_R_NGSM_POWER = "Sila GSM";
        public const string CS_R_STAVBAT = "Kapacita baterie";
        public const string CS_R_NAPBAT = "Napeti baterie";
        public const string CS_R_NAPACCUM = "Napeti akumul.";
        public const string CS_R_KAPACCUM = "Kapacita akumul.";
        public const string CS_R_NAPCHARGER = "Napeti nabijece";
        public const string CS_R_CHARGING = "Nabijeni" ;
        public const string CS_R_LOAD = "Zatez" ;
        public const string CS_R_NANALOGIN = "Analog vstup" ;
        public const string CS_R_NANALOGOUT = "Analog vystup" ;
        public const string CS_R_NANALOGINT = "Analog interni" ;
        public const string CS_R_NBINARIN = "Binarni vstup" ;
        public const string CS_R_NBINOUT = "Binarni vystup";
        public const string CS_R_NBININT = "Binar interni" ;
        public const string CS_R_NSETPOINT = "Setpoint" ;
        public const string CS_R_NCITACIN = "Citac vstupni" ;
        public const string CS_R_NCITACOUT = "Citac vystupni" ;
        public const string CS_R_NCITACINT = "Citac interni" ;
        public const string CS_R_NCITACNORM = "Citac normovany" ;
        public const string CS_R_NCITACNAHR = "Citac nahradni" ;
        public const string CS_R_NCITACNORMNAHR = "Citac norm.nahr." ;
        public const string CS_R_NCITACTARIFNORM = "Citac tarif.norm";
        public const string CS_R_NCITACTARIFPROVOZ = "Citac tarifni" ;
        /// <summary>
        /// All twelve CS texts for NCITAC indices begin with "Citac", and the word that follows is
        /// often cut short, as in "Citac norm. st.". Telling them apart by prefix therefore takes
        /// more than the first word.
        /// </summary>
        public const string CS_R_NCITACSTAT = "Citac statist." ;
        public const string CS_R_NCITACNORMSTAT = "Citac norm. st." ;
        public const string CS_R_NPRUTOKSTAT = "Prutok statist.";
        public const string CS_R_NKOMPRSTAT = "St. kompr. stat." ;
        public const string CS_R_NSUPERKOMPRSTAT = "S.kompr.f. stat." ;
        public const string CS_R_NPREPOCSTAT = "Prep. cis. stat." ;
        /// <summary>
        /// This value also ends with two spaces, kept as written.
        /// </summary>
        public const string CS_R_KODVSTUPU = "Vstupovy kod  " ;
        public const string CS_R_BARTLAK = "Barom. tlak" ;
        public const string CS_R_BATVOLTMODEM = "Napeti bat. mod." ;
        public const string CS_R_BATCAPMODEM = "Kapacita bat. m." ;
        public const string CS_R_MAPAVOLANI = "Mapa volani" ;
        public const string CS_R_MODBUSMAPA = "Modbus mapa" ;
        public const string CS_R_QUICKBUTTONMAPA = "QuickButton mapa" ;
        public const string CS_R_SMSCTRMAPA = "CTR mapa" ;
        public const string CS_R_SMSTXTMAPA = "SMS mapa" ;
        public const string CS_R_COVER = "Viko" ;
        public const string CS_R_MGNARUSENI = "Kontakt naruseni" ;
        public const string CS_R_EXTPOWERMODEM = "Ext.napajeni mod";
        public const string CS_R_IR = "IR hlavice" ;
        public const string CS_R_OPEN = "Otevreno" ;
        public const string CS_R_CLOSE = "Zavreno" ;
        public const string CS_R_NPOWEROK = "Napajeni OK";
        public const string CS_R_NPOWERERR = "Chyba napaj.";
        public const string CS_R_AKTIV = "Aktivni" ;
        public const string CS_R_NOAKTIV = "Neaktivni" ;
        public const string CS_R_NMODEMOFF = "Vypnuto";
        public const string CS_R_NMODEMON = "Zapnuto" ;
        public const string CS_R_NZARERR = "Chyba";
        public const string CS_R_NVOLANION = "Volani" ;
        /*********** tr ***********************/
        public const string TR_R_NTLAK = "Basinc";
        /// <summary>
        /// TR follows R_ order from NTLAK to NALARMOFF but gives texts for 72 of the 101
        /// descriptive slots. Among those it passes over are NPRUTOKKOR, NVAROVANIZAR, the run from
        /// NAPACCUM to LOAD, and everything from MAPAVOLANI to NLOG1. Apart from the two Farkı
        /// texts, every TR text is ASCII.
        /// </summary>
        public const string TR_R_NTEPLOTA = "Sicaklik";
        public const string TR_R_NPROVOBJEM = "Duzeltilmemis Hc";
        /// <summary>
        /// A trailing space after the semicolon on this line and the next is outside the string and
        /// has no effect on the value.
        /// </summary>
        public const string TR_R_NNORMOBJEM = "Duzeltilmis Hc."; 
        /// <summary>
        /// TR_R_NZARERR's "Hata" starts this text and four others (NENERGIENAHR, NNORMNAHROBJEM,
        /// NCITACNAHR, NCITACNORMNAHR), so StartsWith("Hata") matches six TR labels. TR_R_NPOWERERR
        /// ends in uppercase "HATA", which an ordinal search for "Hata" misses.
        /// </summary>
        public const string TR_R_NPROVNAHROBJEM = "Hata D.memis Hc."; 
        public const string TR_R_NKOROBJEM = "Cor.Dmis.Hc";  
        public const string TR_R_NENERGIE = "Enerji";
        public const string TR_R_NENERGIENAHR = "Hata Enerji";
        public const string TR_R_NNORMNAHROBJEM = "Hata D.mis Hc.";
        public const string TR_R_NPREPOCCISLO = "Donusum Faktoru";
        /// <summary>
        /// This holds only the symbol, while R_NKOMPRES spells the ratio out.
        /// </summary>
        public const string TR_R_NKOMPRES = "Z/Zb";
        public const string TR_R_NZB = "Zb";
        public const string TR_R_NPRUTOK = "Akis";
        public const string TR_R_NPRUTOKNORM = "Duzeltilmis Akis";
        public const string TR_R_NINTTEPLOTA = "Dahili Sicaklik";
        public const string TR_R_NEXTNAPAJENI = "Harici Guc";
        public const string TR_R_NVYBAKUMULATOR = "Aku";
        public const string TR_R_NNAPMODEMU = "Modem guc bes.";
        public const string TR_R_NCHYBAZAR = "Cihaz hata";
        public const string TR_R_CHYBAKOMUN = "Baglanti h.";
        public const string TR_R_NSUMAALARMU = "Toplam Alarm";
        public const string TR_R_NSUMAVOLANI = "Toplam Arama";
        public const string TR_R_NOKNO = "Zaman Saati";
        public const string TR_R_NSTATUS = "Durum";
        public const string TR_R_NTARIFPROV = "Tarifeli Pr.Hc." ;
        public const string TR_R_NTARIFNORM = "Tarifeli St. Hc.";
        /// <summary>
        /// The dotless i in this value and the next makes the string non-ASCII. Any encoding used
        /// to send or store these labels must keep it.
        /// </summary>
        public const string TR_R_NDIFFPROV = "Pr.Hc.Farkı";
        public const string TR_R_NDIFFNORM = "St.Hc. Farkı";
        public const string TR_R_NOKNOTARIF = "Guncel Tarife";
        public const string TR_R_NKOMPRES_Z = "Sikistirma";

        public const string TR_R_NKOMPRES_ZB = "St.Sikistirma";
        public const string TR_R_SPALNETEPLO = "Kalorifik deger";
        public const string TR_R_RHUTN = "Bagil younluk";
        public const string TR_R_NGSM_POWER = "GSM Seviye";
        public const string TR_R_STAVBAT = "Pil kapasitesi";
        public const string TR_R_NAPBAT = "Pil voltaji";
        public const string TR_R_NANALOGIN = "Analog Giris";
        public const string TR_R_NANALOGOUT = "Analog Cikis";
        public const string TR_R_NANALOGINT = "Dahili Analog";
        public const string TR_R_NBINARIN = "Dijital Giris";
        public const string TR_R_NBINOUT = "Dijital Cikis";
        public const string TR_R_NBININT = "Dahili Dijital";
        public const string TR_R_NSETPOINT = "Ayar noktasi" ;
        public const string TR_R_NCITACIN = "Sayac Girisi" ;
        public const string TR_R_NCITACOUT = "Sayac Cikisi" ;
        public const string TR_R_NCITACINT = "Dahili Sayac" ;
        public const string TR_R_NCITACNORM = "D.mis Sayac";
        public const string TR_R_NCITACNAHR = "Hata D.memis Syc" ;
        public const string TR_R_NCITACNORMNAHR = "Hata D.mis Sayac";
        public const string TR_R_NCITACTARIFNORM = "Trf.D.mis Sayac";
        public const string TR_R_NCITACTARIFPROVOZ = "Trf.D.memis Syc" ;
        public const string TR_R_NTIMER = "Zamanlayici" ;
        public const string TR_R_NANALOGSTAT = "Analog Istatist.";
        public const string TR_R_NCITACSTAT = "Sayac Istatist." ;
        public const string TR_R_NCITACNORMSTAT = "D.mis Say. Istat";
        public const string TR_R_NPRUTOKSTAT = "Akis Istatistik";
        public const string TR_R_NKOMPRSTAT = "Sikistirma Istat";
        /// <summary>
        /// The text opens with the single letter "C", the same as R_C at index 11, while R_ spells
        /// this index out as "Conv.fact. stat.". The letter alone does not show which index it
        /// belongs to.
        /// </summary>
        public const string TR_R_NPREPOCSTAT = "C Istatistik" ;
        public const string TR_R_KODVSTUPU = "Giris kodu" ;
        public const string TR_R_BATVOLTMODEM = "Modem Bat. Volt" ;
        public const string TR_R_BATCAPMODEM = "Modem Bat. Kap." ;
        public const string TR_R_NPOWEROK = "Guc OK";
        public const string TR_R_NPOWERERR = "Guc HATA";
        public const string TR_R_AKTIV = "Etkin" ;
        public const string TR_R_NOAKTIV = "Etkin degil" ;
        public const string TR_R_NMODEMOFF = "Kapali";
        public const string TR_R_NMODEMON = "Acik";
        /// <summary>
        /// All three TR OK-state texts (NZAROK, NVOLANIOFF, NALARMOFF) are the same plain "OK" used
        /// by R_, and TR_R_NPOWEROK ("Guc OK") ends with it. The index is the only way to tell
        /// which state is meant.
        /// </summary>
        public const string TR_R_NZAROK = "OK" ;
        public const string TR_R_NZARERR = "Hata" ;
        /// <summary>
        /// The TR group has an OK text for NALARMOFF but no NALARMON entry.
        /// </summary>
        public const string TR_R_NVOLANIOFF = "OK";
        public const string TR_R_NVOLANION = "Ara";
        public const string TR_R_NALARMOFF = "OK";
        /*********** it ***********************/
        public const string IT_R_NTLAK = "Pressione";
        /// <summary>
        /// ES_R_NTEPLOTA is the same "Temperatura", so an IT and an ES temperature label cannot be
        /// told apart by their text.
        /// </summary>
        public const string IT_R_NTEPLOTA = "Temperatura";
        public const string IT_R_NPROVOBJEM = "Volume misurato";
        public const string IT_R_NNORMOBJEM = "Volume base";
        public const string IT_R_NPROVNAHROBJEM = "Err.vol.misurato";
        public const string IT_R_NKOROBJEM = "Volume corretto";
        public const string IT_R_NENERGIE = "Energia";
        public const string IT_R_NENERGIENAHR = "Err. Energia";
        public const string IT_R_NNORMNAHROBJEM = "Err.vol.base";
        public const string IT_R_NPREPOCCISLO = "Fattore convers.";
        public const string IT_R_NKOMPRES = "Rapp. comp. Z/Zb";
        public const string IT_R_NZB = "Compressib. Zb";
        public const string IT_R_NPRUTOK = "Portata";
        public const string IT_R_NPRUTOKNORM = "Portata base";
        public const string IT_R_NPRUTOKKOR = "Portata corretta";
        public const string IT_R_NINTTEPLOTA = "Temp.interna";
        public const string IT_R_NEXTNAPAJENI = "Alim.esterna";
        public const string IT_R_NVYBAKUMULATOR = "Accumulatore";
        public const string IT_R_NNAPMODEMU = "Alim.modem";
        public const string IT_R_NCHYBAZAR = "Err.disp.";
        public const string IT_R_CHYBAKOMUN = "Err.comun.";
        public const string IT_R_NVAROVANIZAR = "Att.disp.";
        public const string IT_R_NSUMAALARMU = "Num.Allarmi";
        /// <summary>
        /// This value ends in a space that is part of the label.
        /// </summary>
        public const string IT_R_NSUMAVOLANI = "Num.Chiamate ";
        public const string IT_R_NOKNO = "Mod.orario";
        public const string IT_R_NSTATUS = "Stati";
        public const string IT_R_NTARIFPROV = "Vol.mis.tariff." ;
        public const string IT_R_NTARIFNORM = "Vol.base.tariff." ;
        public const string IT_R_NDIFFPROV = "Diff.vol.mis." ;
        public const string IT_R_NDIFFNORM = "Diff.vol.base";
        public const string IT_R_NCITACDIFFPROV = "Diff.numeratore";
        public const string IT_R_NCITACDIFFNORM = "Diff.numer.base";
        public const string IT_R_NOKNOTARIF = "Tariffa attuale";
        /// <summary>
        /// The accented à here, and in IT_R_RHUTN, IT_R_AHUTN and IT_R_BATCAPMODEM, lies outside
        /// ASCII. In UTF-8 it takes more than one byte, so a limit counted in bytes is reached
        /// before one counted in characters.
        /// </summary>
        public const string IT_R_NKOMPRES_Z = "Compressibilità";
        public const string IT_R_NKOMPRES_ZB = "Compress.base";
        public const string IT_R_SPALNETEPLO = "Potere calorific";
        public const string IT_R_RHUTN = "Densità relativa";
        public const string IT_R_AHUTN = "Densità assoluta";
        public const string IT_R_NGSM_POWER = "Segnale GSM";
        public const string IT_R_STAVBAT = "Carica batteria";
        public const string IT_R_NAPBAT = "Tens.batteria";
        public const string IT_R_NAPACCUM = "Tens.accumul.";
        public const string IT_R_KAPACCUM = "Carica accumul.";
        public const string IT_R_NAPCHARGER = "Tensione carica";
        public const string IT_R_CHARGING = "In carica";
        public const string IT_R_LOAD = "Carico";
        public const string IT_R_NANALOGIN = "Input analog.";
        public const string IT_R_NANALOGOUT = "Output analog.";
        public const string IT_R_NANALOGINT = "Interno analog.";
        public const string IT_R_NBINARIN = "Input binario" ;
        public const string IT_R_NBINOUT = "Output binario" ;
        public const string IT_R_NBININT = "Interno binario" ;
        public const string IT_R_NSETPOINT = "Set point" ; 
        public const string IT_R_NCITACIN = "Input contatore";
        public const string IT_R_NCITACOUT = "Output contatore";
        public const string IT_R_NCITACINT = "Interno contat.";
        /// <summary>
        /// The value is kept exactly as written; equality checks must use this exact text.
        /// </summary>
        public const string IT_R_NCITACNORM = "Contatarore base";
        public const string IT_R_NCITACNAHR = "Cont. in errore";
        public const string IT_R_NCITACNORMNAHR = "Cont.base errore";
        public const string IT_R_NCITACTARIFNORM = "Contat.tar.base";
        public const string IT_R_NCITACTARIFPROVOZ = "Contat.tariffa";
        public const string IT_R_NTIMER = "Temporizzatore";
        public const string IT_R_NANALOGSTAT = "Stat.analogico";
        public const string IT_R_NCITACSTAT = "Stat.contatatore";
        public const string IT_R_NCITACNORMSTAT = "Stat.cont.base";
        public const string IT_R_NPRUTOKSTAT = "Stat.portata";
        public const string IT_R_NKOMPRSTAT = "Stat.rapp.compr.";
        public const string IT_R_NPREPOCSTAT = "Stat.fatt.conver"; 
        public const string IT_R_KODVSTUPU = "Codice accesso";
        public const string IT_R_BARTLAK = "Pressione Barom.";
        public const string IT_R_BATVOLTMODEM = "Tensione batt.";
        public const string IT_R_BATCAPMODEM = "Capacità batt.";
        /// <summary>
        /// All five IT map texts, MAPAVOLANI through SMSTXTMAPA, begin with "Mappa", so
        /// StartsWith("Mappa") finds exactly the IT map labels.
        /// </summary>
        public const string IT_R_MAPAVOLANI = "Mappa chiamata";
        public const string IT_R_MODBUSMAPA = "Mappa modbus";
        public const string IT_R_QUICKBUTTONMAPA = "Mappa tasti vel.";
        public const string IT_R_SMSCTRMAPA = "Mappa CTR";
        public const string IT_R_SMSTXTMAPA = "Mappa SMS";
        public const string IT_R_COVER = "Coperchio";
        public const string IT_R_MGNARUSENI = "Contatto tamper";
        public const string IT_R_EXTPOWERMODEM = "Alim.ext.modem";
        public const string IT_R_IR = "Connessione IR";
        public const string IT_R_OPEN = "Aperto";
        public const string IT_R_CLOSE = "Chiuso";
        public const string IT_R_NPOWEROK = "Alimentaz. OK";
        public const string IT_R_NPOWERERR = "Err.aliment.";
        public const string IT_R_AKTIV = "Attivata" ;
        public const string IT_R_NOAKTIV = "Disattivata" ;
        public const string IT_R_NMODEMOFF = "Off";
        public const string IT_R_NMODEMON = "On" ;
        /// <summary>
        /// IT gives the on or error states NZARERR, NVOLANION and NALARMON but none of their OK or
        /// off partners. For 119, 121 and 123 the only text in this file is therefore R_'s "OK".
        /// </summary>
        public const string IT_R_NZARERR = "Errore" ;
        public const string IT_R_NVOLANION = "Chiamata";
        public const string IT_R_NALARMON = "Allarme" ;
        /*********** hu ***********************/
        public const string HU_R_NTLAK = "Nyomas";
        /// <summary>
        /// HU follows R_ order from NTLAK to NALARMON but skips stretches, among them NENERGIE and
        /// NENERGIENAHR (30, 31), NVAROVANIZAR (46), and the ten indices 49 to 58, where it jumps
        /// from NSUMAVOLANI to NKOMPRES_ZB. Every HU text is ASCII, written without accents.
        /// </summary>
        public const string HU_R_NTEPLOTA = "Homerseklet";
        public const string HU_R_NPROVOBJEM = "Uzemi terf.";
        public const string HU_R_NNORMOBJEM = "Normal terf.";
        public const string HU_R_NPROVNAHROBJEM = "Tort.uz.terf.";
        public const string HU_R_NKOROBJEM = "Korrigalt terf.";
        public const string HU_R_NNORMNAHROBJEM = "Norm.terf.resz";
        public const string HU_R_NPREPOCCISLO = "Imp.egyenert.";
        public const string HU_R_NKOMPRES = "Komp.racio Z/Zb";
        public const string HU_R_NZB = "Komp. Zb";
        public const string HU_R_NPRUTOK = "Uz.atfolyas";
        public const string HU_R_NPRUTOKNORM = "Norm.atfolyas";
        public const string HU_R_NPRUTOKKOR = "Korr. Terf.aram";
        public const string HU_R_NINTTEPLOTA = "Belso hom.";
        public const string HU_R_NEXTNAPAJENI = "Kulso tap.";
        public const string HU_R_NVYBAKUMULATOR = "Akkumulator";
        public const string HU_R_NNAPMODEMU = "Modem en.ellat.";
        public const string HU_R_NCHYBAZAR = "Eszkoz hiba";
        public const string HU_R_CHYBAKOMUN = "Kommun.hiba";
        public const string HU_R_NSUMAALARMU = "Osszegz.hiba";
        public const string HU_R_NSUMAVOLANI = "Osszegz.hivas";
        public const string HU_R_NKOMPRES_ZB = "Normal komp.";
        public const string HU_R_SPALNETEPLO = "Futoertek";
        public const string HU_R_RHUTN = "Relativ suruseg";
        public const string HU_R_AHUTN = "Absolut suruseg";
        public const string HU_R_STAVBAT = "Elem kapacitas";
        public const string HU_R_NAPBAT = "Elem feszultseg";
        public const string HU_R_NAPACCUM = "Akku. Feszultseg";
        public const string HU_R_KAPACCUM = "Akku. Kapacitas";
        public const string HU_R_NAPCHARGER = "Tolto feszultseg";
        public const string HU_R_CHARGING = "Toltes";
        public const string HU_R_LOAD = "Terheles";
        public const string HU_R_NANALOGIN = "Analog bemenet";
        public const string HU_R_NANALOGOUT = "Analog kimenet";
        public const string HU_R_NANALOGINT = "Analog belso";
        public const string HU_R_NBINARIN = "Ketall.bemenet";
        public const string HU_R_NBINOUT = "Ketall.kimenet";
        public const string HU_R_NBININT = "Ketall.belso";
        public const string HU_R_NSETPOINT = "Beall.ert.";
        public const string HU_R_NCITACIN = "Szaml.bemenet";
        public const string HU_R_NCITACOUT = "Szaml.kimenet";
        public const string HU_R_NCITACINT = "Szaml.belso";
        public const string HU_R_NCITACNORM = "Alap szamlalo";
        public const string HU_R_NCITACNAHR = "Maradek szaml.";
        public const string HU_R_NCITACNORMNAHR = "Mar.korr.szaml."; 
        /// <summary>
        /// After NCITACNORMNAHR (83) the HU block goes to NTIMER (86), with no tariff-counter texts
        /// for 84 and 85.
        /// </summary>
        public const string HU_R_NTIMER = "Idomero";
        public const string HU_R_NANALOGSTAT = "Analog.stat.";
        public const string HU_R_NCITACSTAT = "Uz.szaml.stat.";
        public const string HU_R_NCITACNORMSTAT = "Korr.szaml.stat."; 
        public const string HU_R_NPRUTOKSTAT = "Atfoly.stat.";
        public const string HU_R_NKOMPRSTAT = "Komp.teny.stat.";
        public const string HU_R_NPREPOCSTAT = "Korr.teny.stat.";
        public const string HU_R_KODVSTUPU = "Belepesi kod";
        public const string HU_R_BARTLAK = "Barom. Nyomas";
        public const string HU_R_BATVOLTMODEM = "Elem fesz. m.";
        public const string HU_R_BATCAPMODEM = "Elem kap. m." ;
        /// <summary>
        /// HU goes from BATCAPMODEM (97) straight to IR (108), so the map, cover, tamper,
        /// modem-power and modem-device slots 98 to 107 have no HU text.
        /// </summary>
        public const string HU_R_IR = "IR fej";
        public const string HU_R_OPEN = "Nyitott";
        public const string HU_R_CLOSE = "Zart";
        public const string HU_R_NPOWEROK = "Tapl. OK";
        public const string HU_R_NPOWERERR = "Tapl. hiba";
        public const string HU_R_AKTIV = "Aktiv" ;
        public const string HU_R_NOAKTIV = "Inaktiv" ;
        /// <summary>
        /// Of HU's four state pairs, only the modem one is complete. HU has NZARERR, NVOLANION and
        /// NALARMON without their OK partners.
        /// </summary>
        public const string HU_R_NMODEMOFF = "Ki";
        public const string HU_R_NMODEMON = "Be" ;
        /// <summary>
        /// The other HU error texts, "Eszkoz hiba", "Kommun.hiba", "Osszegz.hiba" and "Tapl. hiba",
        /// write the word in lowercase. An ordinal Contains("Hiba") finds only this one, while a
        /// case-insensitive search finds all five.
        /// </summary>
        public const string HU_R_NZARERR = "Hiba" ;
        public const string HU_R_NVOLANION = "Hiv";
        /// <summary>
        /// The on-state for alarms uses an exclamation mark, unlike the other groups.
        /// </summary>
        public const string HU_R_NALARMON = "Figyelem!" ;
        /*********** es ***********************/
        public const string ES_R_NTLAK = "Presion";
        /// <summary>
        /// ES follows R_ order from NTLAK to NALARMON. Some of its texts use letters outside ASCII,
        /// such as í in "Energía" and ñ in "Señal GSM".
        /// </summary>
        public const string ES_R_NTEPLOTA = "Temperatura";
        public const string ES_R_NPROVOBJEM = "Volumen Linea";
        public const string ES_R_NNORMOBJEM = "Volumen Base";
        /// <summary>
        /// At 17 characters, this is longer than most labels. Space reserved for a label's text
        /// should allow for the longest value in use.
        /// </summary>
        public const string ES_R_NPROVNAHROBJEM = "Vol. Alarma Linea";
        public const string ES_R_NKOROBJEM = "Volumen corregido";
        /// <summary>
        /// The í makes this text differ from IT_R_NENERGIE ("Energia"). An ordinal comparison sees
        /// two different strings even though only one mark separates them.
        /// </summary>
        public const string ES_R_NENERGIE = "Energía" ;
        /// <summary>
        /// This text, ES_R_NKOROBJEM and ES_R_NDIFFPROV share the 17-character length of
        /// ES_R_NPROVNAHROBJEM, so four ES texts have that length.
        /// </summary>
        public const string ES_R_NENERGIENAHR = "Energía corregida";
        public const string ES_R_NNORMNAHROBJEM = "Alarma Vol.Base";
        public const string ES_R_NPREPOCCISLO = "Factor convers.";
        public const string ES_R_NKOMPRES = "Factor Z/Zb";
        public const string ES_R_NZB = "Compre. Zb";
        public const string ES_R_NPRUTOK = "Caudal";
        public const string ES_R_NPRUTOKNORM = "Caudal Base";
        public const string ES_R_NPRUTOKKOR = "Caudal corr." ;
        public const string ES_R_NINTTEPLOTA = "Temp. Interna" ;
        public const string ES_R_NEXTNAPAJENI = "Aliment. Externa";
        public const string ES_R_NVYBAKUMULATOR = "Bateria";
        public const string ES_R_NNAPMODEMU = "Aliment. modem";
        public const string ES_R_NCHYBAZAR = "Err. equipo";
        public const string ES_R_CHYBAKOMUN = "Err. comun.";
        public const string ES_R_NVAROVANIZAR = "Adv equipo";
        public const string ES_R_NSUMAALARMU = "Resumen alarmas";
        public const string ES_R_NSUMAVOLANI = "Resumen llamadas";
        public const string ES_R_NOKNO = "Reloj encendido";
        public const string ES_R_NSTATUS = "Estado";
        public const string ES_R_NTARIFPROV = "Vol. tarif. Lin." ;
        public const string ES_R_NTARIFNORM = "Vol. Tarif. Base" ;
        public const string ES_R_NDIFFPROV = "Difer. Vol. Linea";
        public const string ES_R_NDIFFNORM = "Difer. Vol. Base";
        public const string ES_R_NCITACDIFFPROV = "Difer. Total.";
        public const string ES_R_NCITACDIFFNORM = "Dif. Tot. Base";
        public const string ES_R_NOKNOTARIF = "Tarifa actual";
        public const string ES_R_NKOMPRES_Z = "Compresibilidad";
        public const string ES_R_NKOMPRES_ZB = "Compres. Base" ;
        public const string ES_R_SPALNETEPLO = "Poder Calorifico";
        public const string ES_R_RHUTN = "Densidad relat.";
        public const string ES_R_AHUTN = "Densidad abs.";
        public const string ES_R_NGSM_POWER = "Señal GSM";
        public const string ES_R_STAVBAT = "Cap. bateria";
        public const string ES_R_NAPBAT = "Voltaje bateria";
        public const string ES_R_NAPACCUM = "Voltaje acumul";
        public const string ES_R_KAPACCUM = "Capacidad acum";
        public const string ES_R_NAPCHARGER = "Voltaje carga";
        public const string ES_R_CHARGING = "Cargando";
        public const string ES_R_LOAD = "Carga";
        public const string ES_R_NANALOGIN = "Entrada analog.";
        public const string ES_R_NANALOGOUT = "Salida analog.";
        public const string ES_R_NANALOGINT = "Analog. Interna";
        public const string ES_R_NBINARIN = "Entrada binaria" ;
        public const string ES_R_NBINOUT = "Salida binaria";
        public const string ES_R_NBININT = "Binario interno";
        public const string ES_R_NSETPOINT = "Punto ajuste" ;
        public const string ES_R_NCITACIN = "Entrada cont." ;
        public const string ES_R_NCITACOUT = "Salida cont." ;
        public const string ES_R_NCITACINT = "Totaliz. Interno" ;
        public const string ES_R_NCITACNORM = "Cont. Base" ;
        public const string ES_R_NCITACNAHR = "Alarma cont." ;
        public const string ES_R_NCITACNORMNAHR = "Alarm.cont.base"; 
        public const string ES_R_NCITACTARIFNORM = "Tarif cont. Base";
        public const string ES_R_NCITACTARIFPROVOZ = "Tarifa contador";
        public const string ES_R_NTIMER = "Temporizador" ;
        public const string ES_R_NANALOGSTAT = "Esta. Analog.";
        public const string ES_R_NCITACSTAT = "Esta. Contad.";
        public const string ES_R_NCITACNORMSTAT = "Esta.Cont.Corr.";
        public const string ES_R_NPRUTOKSTAT = "Esta. Caudal";
        public const string ES_R_NKOMPRSTAT = "Esta.comp.ratio";
        public const string ES_R_NPREPOCSTAT = "Esta.fact.Conv.";           
        public const string ES_R_KODVSTUPU = "Codigo entrada";
        public const string ES_R_BARTLAK = "Presion Baromet.";
        public const string ES_R_BATVOLTMODEM = "V bat modem";
        public const string ES_R_BATCAPMODEM = "Cap. Bat. Modem" ;
        public const string ES_R_MAPAVOLANI = "Map llamada";
        public const string ES_R_MODBUSMAPA = "Map Modbus";
        /// <summary>
        /// ES passes from MODBUSMAPA (99) to this entry (101) without QUICKBUTTONMAPA. Its map
        /// texts mix "Map" and lowercase "map", which an ordinal comparison treats as different
        /// words.
        /// </summary>
        public const string ES_R_SMSCTRMAPA = "map CTR";
        public const string ES_R_SMSTXTMAPA = "map SMS";
        public const string ES_R_COVER = "Tapa";
        public const string ES_R_MGNARUSENI = "contacto fraude";
        public const string ES_R_EXTPOWERMODEM = "Alim. Ext. Modem";
        public const string ES_R_IR = "Cabezal IR";
        public const string ES_R_OPEN = "Abierto";
        public const string ES_R_CLOSE = "Cerrado";
        public const string ES_R_NPOWEROK = "Alimentac. OK";
        public const string ES_R_NPOWERERR = "Err. Aliment.";
        public const string ES_R_AKTIV = "Activado" ;
        public const string ES_R_NOAKTIV = "Inactivado" ;
        public const string ES_R_NMODEMOFF = "Apagado";
        /// <summary>
        /// "Encendido" also ends ES_R_NOKNO ("Reloj encendido") in lowercase. An ordinal comparison
        /// keeps them apart, but a case-insensitive Contains("encendido") matches both.
        /// </summary>
        public const string ES_R_NMODEMON = "Encendido" ;
        /// <summary>
        /// The trailing space is part of the value.
        /// </summary>
        public const string ES_R_NVOLANION = "Llamada " ;
        /// <summary>
        /// "Alarma" also starts ES_R_NCITACNAHR ("Alarma cont.") and ES_R_NNORMNAHROBJEM ("Alarma
        /// Vol.Base") and sits inside ES_R_NPROVNAHROBJEM ("Vol. Alarma Linea").
        /// StartsWith("Alarma") matches three ES texts, and Contains("Alarma") matches four.
        /// </summary>
        public const string ES_R_NALARMON = "Alarma" ;
        /*********** de ***********************/
        public const string DE_R_NTLAK = "Druck";
        /// <summary>
        /// DE writes umlauts out as two letters (Stoer, Zaehlwerk, Geoeffnet, Kapazitaet), so every
        /// DE text is ASCII. A search typed with ö or ä does not find them.
        /// </summary>
        public const string DE_R_NTEPLOTA = "Temperatur";
        public const string DE_R_NPROVOBJEM = "Betriebsvolumen";
        public const string DE_R_NNORMOBJEM = "Normvolumen";
        public const string DE_R_NPROVNAHROBJEM = "Betr.Vol. Stoer";
        public const string DE_R_NKOROBJEM = "Korr. Vol.";
        public const string DE_R_NENERGIE = "Energie" ; 
        public const string DE_R_NENERGIENAHR = "Energie Stoer.";
        public const string DE_R_NNORMNAHROBJEM = "Normvol. Stoer.";
        public const string DE_R_NPREPOCCISLO = "Zustandszahl";
        /// <summary>
        /// DE_R_NKOMPRSTAT writes the same term with a hyphen ("Stat. K-Zahl"), so Contains("K
        /// Zahl") does not find the statistics label.
        /// </summary>
        public const string DE_R_NKOMPRES = "K Zahl";
        /// <summary>
        /// The text ends in "Zn", not "Zb", and shares the prefix "Realg.fak." with DE_R_NKOMPRES_Z
        /// and DE_R_NKOMPRES_ZB, so StartsWith("Realg.fak.") matches all three.
        /// </summary>
        public const string DE_R_NZB = "Realg.fak. Zn";
        public const string DE_R_NPRUTOK = "Durchfluss";
        public const string DE_R_NPRUTOKNORM = "Normdurchfl.";
        public const string DE_R_NPRUTOKKOR = "Durchfluss korr.";
        public const string DE_R_NINTTEPLOTA = "Innentemp.";
        public const string DE_R_NEXTNAPAJENI = "Ext. Versorgung";
        public const string DE_R_NVYBAKUMULATOR = "Akkumulator";
        public const string DE_R_NNAPMODEMU = "Modem Versorg.";
        public const string DE_R_NCHYBAZAR = "Device err";
        public const string DE_R_CHYBAKOMUN = "Komm err";
        public const string DE_R_NVAROVANIZAR = "Dev.Warn";
        public const string DE_R_NSUMAALARMU = "Anzahl Alarme" ;  
        public const string DE_R_NSUMAVOLANI = "Anzahl Anrufe";
        public const string DE_R_NOKNO = "Uhr wechseln";
        public const string DE_R_NTARIFPROV = "Abr-Betr-vol." ;
        public const string DE_R_NTARIFNORM = "Abr-Norm-vol.";
        public const string DE_R_NDIFFPROV = "Betr. Vol. diff";
        public const string DE_R_NDIFFNORM = "Norm Vol. diff" ;  
        public const string DE_R_NCITACDIFFPROV = "Bet.ZaehlerDiff";
        public const string DE_R_NCITACDIFFNORM = "Norm.ZaehlerDiff";
        public const string DE_R_NOKNOTARIF = "Aktueller Tarif";
        public const string DE_R_NKOMPRES_Z = "Realg.fak. Betr.";
        public const string DE_R_NKOMPRES_ZB = "Realg.fak. Norm.";
        public const string DE_R_SPALNETEPLO = "Brennwert";
        public const string DE_R_RHUTN = "Relative Dichte";
        public const string DE_R_AHUTN = "Absolutedichte";
        public const string DE_R_NGSM_POWER = "GSM-Signal";
        public const string DE_R_STAVBAT = "Batt.kapazit.";
        public const string DE_R_NAPBAT = "Batteriespannung";
        public const string DE_R_NAPACCUM = "Spannung Akk.";
        public const string DE_R_KAPACCUM = "Kapazitaet Akku.";
        public const string DE_R_NAPCHARGER = "Ladespannung";
        public const string DE_R_CHARGING = "Laedt auf";
        public const string DE_R_LOAD = "Belastung";
        public const string DE_R_NANALOGIN = "Analogeingang" ;
        public const string DE_R_NANALOGOUT = "Analogausgang" ;
        public const string DE_R_NANALOGINT = "Analogintern" ;
        public const string DE_R_NBINARIN = "Binaere Eingabe";
        public const string DE_R_NBINOUT = "Binaere Ausgabe";
        public const string DE_R_NBININT = "Binaer intern";
        public const string DE_R_NSETPOINT = "Sollwert" ;
        public const string DE_R_NCITACIN = "Zaehlwerkseing." ;
        public const string DE_R_NCITACOUT = "Zaehlwerksausg." ;
        public const string DE_R_NCITACINT = "Zaehlwerk Intern" ;
        public const string DE_R_NCITACNORM = "Hauptzaehlwk Vn";
        public const string DE_R_NCITACNAHR = "Stoer.zaehlwerk";
        public const string DE_R_NCITACNORMNAHR = "Stoer.zaehlw. Vn";
        public const string DE_R_NCITACTARIFNORM = "Tarif Norm.ZW.";
        public const string DE_R_NCITACTARIFPROVOZ = "Tarif Betr.ZW.";
        public const string DE_R_NTIMER = "Timer" ;
        public const string DE_R_NANALOGSTAT = "Stat.Analogwerte";
        public const string DE_R_NCITACSTAT = "Stat. Zaehlw.";
        public const string DE_R_NCITACNORMSTAT = "Stat. NormZW";
        public const string DE_R_NPRUTOKSTAT = "Stat. Durchfluss";
        public const string DE_R_NKOMPRSTAT = "Stat. K-Zahl";
        public const string DE_R_NPREPOCSTAT = "Stat. Z-Zahl";
        public const string DE_R_KODVSTUPU = "Zugangscode";
        public const string DE_R_BARTLAK = "Luftdruck";
        /// <summary>
        /// ES_R_BATVOLTMODEM is "V bat modem", which differs from this text only in letter case. ==
        /// reports them unequal, while a comparison with StringComparison.OrdinalIgnoreCase treats
        /// them as equal.
        /// </summary>
        public const string DE_R_BATVOLTMODEM = "V Bat Modem" ;
        /// <summary>
        /// The trailing space inside the quotes is part of the value.
        /// </summary>
        public const string DE_R_BATCAPMODEM = "Kap. Bat. Mod. " ;
        public const string DE_R_MODBUSMAPA = "Modbus Mappe";
        /// <summary>
        /// This value is 18 characters long.
        /// </summary>
        public const string DE_R_QUICKBUTTONMAPA = "Schnelltast. Mappe" ;
        /// <summary>
        /// From SMSCTRMAPA (101) the DE block moves to COVER (103), with no SMSTXTMAPA text.
        /// </summary>
        public const string DE_R_SMSCTRMAPA = "CTR Mappe" ;
        public const string DE_R_COVER = "Deckel" ;
        public const string DE_R_MGNARUSENI = "Sabotage Kontakt" ;
        public const string DE_R_EXTPOWERMODEM = "Ext. Vers. Mod.";
        public const string DE_R_IR = "IR Kopf" ;
        public const string DE_R_OPEN = "Geoeffnet" ;
        public const string DE_R_CLOSE = "Geschlossen" ;
        public const string DE_R_NPOWEROK = "Spannung OK";
        public const string DE_R_NPOWERERR = "Versorg. Err";
        /// <summary>
        /// HU_R_AKTIV and HU_R_NOAKTIV hold the same "Aktiv" and "Inaktiv". An ordinal
        /// Contains("aktiv") matches only "Inaktiv", while a case-insensitive one matches both.
        /// </summary>
        public const string DE_R_AKTIV = "Aktiv" ;
        public const string DE_R_NOAKTIV = "Inaktiv" ;
        /// <summary>
        /// The off-state starts with a lowercase letter while the on-state "An" is capitalised.
        /// Case-sensitive comparisons must match each one exactly.
        /// </summary>
        public const string DE_R_NMODEMOFF = "aus";
        public const string DE_R_NMODEMON = "An" ;
        /// <summary>
        /// The value ends with two spaces.
        /// </summary>
        public const string DE_R_NZARERR = "Fehler  " ;
        /// <summary>
        /// The DE block ends here. It has the modem pair, NZARERR and this NVOLANION, but nothing
        /// for NZAROK, NVOLANIOFF or either alarm state.
        /// </summary>
        public const string DE_R_NVOLANION = "Abruf" ;
        /*********** nl ***********************/
        public const string NL_R_NTLAK = "Druk";
        /// <summary>
        /// Several NL texts equal R_ ones exactly: NSETPOINT "Setpoint", MODBUSMAPA "Modbus map"
        /// and MGNARUSENI "Tamper contact". Every NL text is ASCII.
        /// </summary>
        public const string NL_R_NTEPLOTA = "Temperatuur";
        /// <summary>
        /// At 17 characters, "Niet-Herl. volume" is the longest NL text apart from NL_R_AHUTN.
        /// </summary>
        public const string NL_R_NPROVOBJEM = "Niet-Herl. volume";
        public const string NL_R_NNORMOBJEM = "Herleid volume";
        public const string NL_R_NPROVNAHROBJEM = "Rest N-Herl. vol";
        public const string NL_R_NKOROBJEM = "Gecorr. volume";
        public const string NL_R_NENERGIE = "Energie";
        public const string NL_R_NENERGIENAHR = "Rest energie";
        public const string NL_R_NNORMNAHROBJEM = "Rest Herl. vol.";
        public const string NL_R_NPREPOCCISLO = "Herleid. factor";
        public const string NL_R_NKOMPRES = "Z/Zb";
        public const string NL_R_NZB = "Zb";
        public const string NL_R_NPRUTOK = "Debiet";
        public const string NL_R_NPRUTOKNORM = "Herleid debiet";
        public const string NL_R_NPRUTOKKOR = "Gecorr. debiet";
        public const string NL_R_NINTTEPLOTA = "Interne temp.";
        public const string NL_R_NEXTNAPAJENI = "Externe voeding";
        public const string NL_R_NVYBAKUMULATOR = "Accu";
        public const string NL_R_NNAPMODEMU = "Modem voeding";
        public const string NL_R_NCHYBAZAR = "Appar. fout";
        public const string NL_R_CHYBAKOMUN = "Comm. fout";
        public const string NL_R_NVAROVANIZAR = "Appar.wrsch";
        public const string NL_R_NSUMAALARMU = "Som van alarm" ;
        public const string NL_R_NSUMAVOLANI = "Som van oproep";
        public const string NL_R_NOKNO = "Schakelklok";
        public const string NL_R_NTARIFPROV = "N-H tarif. vol." ;
        public const string NL_R_NTARIFNORM = "Herl. tarif.vol."; 
        public const string NL_R_NDIFFPROV = "N-H vol.verschil";
        public const string NL_R_NDIFFNORM = "H vol. verschil" ;
        public const string NL_R_NCITACDIFFPROV = "N-H verbuik";
        public const string NL_R_NCITACDIFFNORM = "H verbuik" ;
        public const string NL_R_NOKNOTARIF = "Actueel tarief";
        public const string NL_R_NKOMPRES_Z = "Compressibilit.";
        public const string NL_R_NKOMPRES_ZB = "Norm compress.";   
        public const string NL_R_SPALNETEPLO = "Calor. waarde";
        public const string NL_R_RHUTN = "Relat. dichtheid";
        /// <summary>
        /// This value is 18 characters long.
        /// </summary>
        public const string NL_R_AHUTN = "Absolute dichtheid" ;
        public const string NL_R_NGSM_POWER = "GSM sign.sterkte";
        public const string NL_R_STAVBAT = "Batt. capaciteit";
        public const string NL_R_NAPBAT = "Batt. spanning";
        public const string NL_R_NAPACCUM = "Accuspanning";
        public const string NL_R_KAPACCUM = "Accu capaciteit";
        public const string NL_R_NAPCHARGER = "Spanning lader";
        public const string NL_R_CHARGING = "Opladen";
        public const string NL_R_LOAD = "Belasting";
        public const string NL_R_NANALOGIN = "Analoge input" ;
        public const string NL_R_NANALOGOUT = "Analoge output" ;
        public const string NL_R_NANALOGINT = "Analoge intern" ;
        public const string NL_R_NBINARIN = "Binaire input";
        public const string NL_R_NBINOUT = "Binaire output";
        public const string NL_R_NBININT = "Binaire intern";
        public const string NL_R_NSETPOINT = "Setpoint" ;
        public const string NL_R_NCITACIN = "Telwerk input" ;
        public const string NL_R_NCITACOUT = "Telwerk output" ;
        public const string NL_R_NCITACINT = "Telwerk intern" ;
        public const string NL_R_NCITACNORM = "Herl. teller" ;
        public const string NL_R_NCITACNAHR = "Rest teller";
        public const string NL_R_NCITACNORMNAHR = "Rest Herl.teller" ;
        public const string NL_R_NCITACTARIFNORM = "Tarief Herl.tel.";
        public const string NL_R_NCITACTARIFPROVOZ = "Tarief teller";
        public const string NL_R_NTIMER = "Tijdklok" ;
        public const string NL_R_NANALOGSTAT = "Analoog statist.";
        public const string NL_R_NCITACSTAT = "Teller statist." ;
        public const string NL_R_NCITACNORMSTAT = "Herl.teller stat" ;
        public const string NL_R_NPRUTOKSTAT = "Debiet statist."; 
        public const string NL_R_NKOMPRSTAT = "Comp. ratio stat";
        public const string NL_R_NPREPOCSTAT = "Herl. fact. stat";
        public const string NL_R_KODVSTUPU = "Password" ;
        public const string NL_R_BARTLAK = "Barom. druk" ;
        public const string NL_R_BATVOLTMODEM = "Batt.span. modem" ;
        public const string NL_R_BATCAPMODEM = "Batt. cap. modem" ;
        public const string NL_R_MAPAVOLANI = "Belvenster" ;
        public const string NL_R_MODBUSMAPA = "Modbus map" ;
        public const string NL_R_QUICKBUTTONMAPA = "Voorkeurstoetsen" ;
        /// <summary>
        /// NL goes from QUICKBUTTONMAPA (100) to COVER (103), so SMSCTRMAPA and SMSTXTMAPA have no
        /// NL text.
        /// </summary>
        public const string NL_R_COVER = "Deksel" ;
        public const string NL_R_MGNARUSENI = "Tamper contact";
        public const string NL_R_EXTPOWERMODEM = "Ext. power modem";
        public const string NL_R_IR = "Optische kop" ;
        public const string NL_R_OPEN = "Geopend" ;
        public const string NL_R_CLOSE = "Gesloten" ;
        public const string NL_R_NPOWEROK = "Voeding OK";
        public const string NL_R_NPOWERERR = "Voeding fout";
        public const string NL_R_AKTIV = "Actief" ;
        public const string NL_R_NOAKTIV = "Niet actief" ;
        public const string NL_R_NMODEMOFF = "Uit";
        public const string NL_R_NMODEMON = "Aan" ;
        public const string NL_R_NZARERR = "Fout" ;
        
        /// <summary>
        /// Like DE, NL stops at NVOLANION. Of the eight state texts it has only the modem pair,
        /// NZARERR and this one.
        /// </summary>
        public const string NL_R_NVOLANION = "Oproep";
        /*********** ro ***********************/
        public const string RO_R_NTLAK = "Presiune";
        /// <summary>
        /// Some RO texts use letters outside ASCII, such as ă here and in RO_R_NKOMPRES_ZB, and î
        /// in RO_R_NENERGIENAHR. Any path that stores or sends them must keep these letters.
        /// </summary>
        public const string RO_R_NTEPLOTA = "Temperatură";
        public const string RO_R_NPROVOBJEM = "Volum necorectat";
        /// <summary>
        /// RO_R_NNORMOBJEM and RO_R_NKOROBJEM hold the same text. The two labels look identical
        /// when shown.
        /// </summary>
        public const string RO_R_NNORMOBJEM = "Volum corectat";
        public const string RO_R_NPROVNAHROBJEM = "Volum necor. Er.";
        /// <summary>
        /// Same text as RO_R_NNORMOBJEM.
        /// </summary>
        public const string RO_R_NKOROBJEM = "Volum corectat";
        public const string RO_R_NENERGIE = "Energie";
        public const string RO_R_NENERGIENAHR = "Energie în Er.";
        public const string RO_R_NNORMNAHROBJEM = "Volum cor.în Er";
        public const string RO_R_NPREPOCCISLO = "Factor conversie";
        public const string RO_R_NKOMPRES = "Fact. comp. Z/Zb";
        public const string RO_R_NZB = "Compres. Zb";
        public const string RO_R_NPRUTOK = "Debit";
        public const string RO_R_NPRUTOKNORM = "Debit de baza";
        public const string RO_R_NPRUTOKKOR = "Debit corectat";
        public const string RO_R_NINTTEPLOTA = "Temp.internă";
        public const string RO_R_NEXTNAPAJENI = "Alim. externă";
        public const string RO_R_NVYBAKUMULATOR = "Accumulator";
        public const string RO_R_NNAPMODEMU = "Alim. modem";
        public const string RO_R_NCHYBAZAR = "Er. aparat";
        public const string RO_R_CHYBAKOMUN = "Er. comun.";
        public const string RO_R_NVAROVANIZAR = "Avert. ap.";
        public const string RO_R_NSUMAALARMU = "Rezum. alarme";
        public const string RO_R_NSUMAVOLANI = "Rezum. Apeluri";
        public const string RO_R_NOKNO = "Comutare ceas";
        public const string RO_R_NSTATUS = "Stare";
        public const string RO_R_NTARIFPROV = "Vol tarif necor.";
        public const string RO_R_NTARIFNORM = "Vol tarif cor.";
        public const string RO_R_NDIFFPROV = "Dif. vol. necor.";
        public const string RO_R_NDIFFNORM = "Dif. volum cor.";
        public const string RO_R_NCITACDIFFPROV = "Dif. numarator";
        public const string RO_R_NCITACDIFFNORM = "Dif. Num. Baza";
        public const string RO_R_NOKNOTARIF = "Tarif actual";
        public const string RO_R_NKOMPRES_Z = "Compresibilitate";
        public const string RO_R_NKOMPRES_ZB = "Compres. de bază";
        public const string RO_R_SPALNETEPLO = "Valoare calor.";
        public const string RO_R_RHUTN = "Densitate rel.";
        public const string RO_R_AHUTN = "Densitate abs.";
        public const string RO_R_NGSM_POWER = "Nivel semnal GSM";
        public const string RO_R_STAVBAT = "Capacitatea bat.";
        public const string RO_R_NAPBAT = "Tensiune bat.";
        public const string RO_R_NAPACCUM = "Tensiune acum.";
        public const string RO_R_KAPACCUM = "Capacitate acum.";
        public const string RO_R_NAPCHARGER = "Tensiune incarc.";
        public const string RO_R_CHARGING = "Incarcare";
        public const string RO_R_LOAD = "Sarcina";
        public const string RO_R_NANALOGIN = "Intr. analogica" ;
        public const string RO_R_NANALOGOUT = "Ieş. analogica" ;
        public const string RO_R_NANALOGINT = "Intern analog" ;
        public const string RO_R_NBINARIN = "Intrare binară" ;
        public const string RO_R_NBINOUT = "Ieşire binară" ;
        public const string RO_R_NBININT = "Intern binar" ;
        public const string RO_R_NSETPOINT = "Punct de setare" ;
        public const string RO_R_NCITACIN = "Intrare contor" ;
        public const string RO_R_NCITACOUT = "Ieşire contor" ;
        public const string RO_R_NCITACINT = "Intern contor" ;
        public const string RO_R_NCITACNORM = "Contor baza" ;
        public const string RO_R_NCITACNAHR = "Contor Er." ;
        public const string RO_R_NCITACNORMNAHR = "Cont. cor. Er.";
        public const string RO_R_NCITACTARIFNORM = "Cont. tarif baza" ;
        public const string RO_R_NCITACTARIFPROVOZ = "Contor tarif" ;
        public const string RO_R_NTIMER = "Ceas" ;
        public const string RO_R_NANALOGSTAT = "Statist. analog" ;
        public const string RO_R_NCITACSTAT = "Statist. contor" ;
        public const string RO_R_NCITACNORMSTAT = "Stat. cont. bază" ;
        public const string RO_R_NPRUTOKSTAT = "Statistică debit";
        public const string RO_R_NKOMPRSTAT = "Statist Rap comp";
        public const string RO_R_NPREPOCSTAT = "Statist Rap conv";
        public const string RO_R_KODVSTUPU = "Intrare cod" ; 
        public const string RO_R_BARTLAK = "Presiune barom." ;
        public const string RO_R_BATVOLTMODEM = "Tensiune bat m." ;
        public const string RO_R_BATCAPMODEM = "Cap. bat. m." ;
        public const string RO_R_MAPAVOLANI = "Harta apeluri" ;
        public const string RO_R_MODBUSMAPA = "Harta Modbus" ;
        /// <summary>
        /// At 18 characters, this is the longest RO text. Every RO map text from 98 to 102 begins
        /// with "Harta", so StartsWith("Harta") finds exactly those five.
        /// </summary>
        public const string RO_R_QUICKBUTTONMAPA = "Harta taste rapide" ;
        public const string RO_R_SMSCTRMAPA = "Harta CTR" ;
        public const string RO_R_SMSTXTMAPA = "Harta SMS" ;
        public const string RO_R_COVER = "Mascare" ;
        public const string RO_R_MGNARUSENI = "Contact frauda" ;
        public const string RO_R_EXTPOWERMODEM = "Modem alim. Ext." ;
        public const string RO_R_IR = "Cap infrarosu" ;
        public const string RO_R_OPEN = "Deschis" ;
        public const string RO_R_CLOSE = "Inchis" ;
        /// <summary>
        /// This is the same text as FR_R_NPOWEROK, and RO_R_EXTPOWERMODEM equals FR_R_EXTPOWERMODEM
        /// ("Modem alim. Ext."), so these two labels read alike in RO and FR.
        /// </summary>
        public const string RO_R_NPOWEROK = "Alim. OK";
        public const string RO_R_NPOWERERR = "Eroare alim.";
        public const string RO_R_AKTIV = "Activ" ;
        public const string RO_R_NOAKTIV = "Inactiv" ;
        public const string RO_R_NMODEMOFF = "Oprit";
        public const string RO_R_NMODEMON = "Pornit" ;
        /// <summary>
        /// RO_R_NPOWERERR also starts with "Eroare", while RO_R_NCHYBAZAR, RO_R_CHYBAKOMUN and the
        /// spare-value texts use the short "Er.". Neither form alone finds every RO error label.
        /// </summary>
        public const string RO_R_NZARERR = "Eroare" ;
        public const string RO_R_NVOLANION = "Apel";
        public const string RO_R_NALARMON = "Alarmă" ;
        /*********** fr ***********************/
        public const string FR_R_NTLAK = "Pression";
        /// <summary>
        /// Many FR texts carry accented letters (é, ê), and in UTF-8 each of these takes more than
        /// one byte.
        /// </summary>
        public const string FR_R_NTEPLOTA = "Température";
        public const string FR_R_NPROVOBJEM = "Index mesuré";
        /// <summary>
        /// This is the same text as FR_R_NCITACNORM (index 81), and FR_R_NPROVNAHROBJEM equals
        /// FR_R_NCITACNAHR ("Comp. Al. Mes."). In these two pairs, a volume label cannot be told
        /// from its counter label by text.
        /// </summary>
        public const string FR_R_NNORMOBJEM = "Index base";
        public const string FR_R_NPROVNAHROBJEM = "Comp. Al. Mes.";
        public const string FR_R_NKOROBJEM = "Index corrigé";
        public const string FR_R_NENERGIE = "Energie" ;
        public const string FR_R_NENERGIENAHR = "Energie al.";
        public const string FR_R_NNORMNAHROBJEM = "Comp. Al.base";
        public const string FR_R_NPREPOCCISLO = "Facteur de conv.";
        public const string FR_R_NKOMPRES = "Coef. Z/Zb";
        public const string FR_R_NZB = "Compr. Zb";
        public const string FR_R_NPRUTOK = "Débit" ;
        public const string FR_R_NPRUTOKNORM = "Débit base" ;
        public const string FR_R_NPRUTOKKOR = "Débit corrigé" ;
        public const string FR_R_NINTTEPLOTA = "Temp. Interne" ;
        public const string FR_R_NEXTNAPAJENI = "Alim. Externe";
        public const string FR_R_NVYBAKUMULATOR = "Batterie rech.";
        public const string FR_R_NNAPMODEMU = "Aliment. Modem";
        /// <summary>
        /// FR_R_CHYBAKOMUN, FR_R_NPOWERERR and FR_R_NZARERR ("Erreur " with its trailing space)
        /// also start with "Erreur ", so StartsWith("Erreur ") matches four FR texts.
        /// </summary>
        public const string FR_R_NCHYBAZAR = "Erreur equip.";
        public const string FR_R_CHYBAKOMUN = "Erreur comm.";
        public const string FR_R_NVAROVANIZAR = "Avertissement";
        /// <summary>
        /// The trailing space is part of the value.
        /// </summary>
        public const string FR_R_NSUMAALARMU = "Reg. Alarmes ";
        public const string FR_R_NSUMAVOLANI = "Reg. Appels";
        public const string FR_R_NOKNO = "Changement heure";
        public const string FR_R_NSTATUS = "Statut" ;
        public const string FR_R_NTARIFPROV = "Index tarif mes." ;
        public const string FR_R_NTARIFNORM = "Index tarif base" ;
        public const string FR_R_NDIFFPROV = "Dif. vol. mes" ;
        public const string FR_R_NDIFFNORM = "Dif. vol. base" ;
        public const string FR_R_NCITACDIFFPROV = "Diff. compt mes.";
        public const string FR_R_NCITACDIFFNORM = "Diff. compt base";
        public const string FR_R_NOKNOTARIF = "Tarif actuel";    
        public const string FR_R_NKOMPRES_Z = "Compréssibilité";
        public const string FR_R_NKOMPRES_ZB = "Compress. Base"; 
        public const string FR_R_SPALNETEPLO = "Pouv. Calorif.";
        public const string FR_R_RHUTN = "Densité relative";
        public const string FR_R_AHUTN = "Densité absolue";
        public const string FR_R_NGSM_POWER = "Niv. signal GSM";
        public const string FR_R_STAVBAT = "Niveau Batterie";
        public const string FR_R_NAPBAT = "Voltage Batterie";
        public const string FR_R_NAPACCUM = "Volt. Batt rech.";
        public const string FR_R_KAPACCUM = "Cap. Batt rech.";
        public const string FR_R_NAPCHARGER = "Volt. Chargeur";
        public const string FR_R_CHARGING = "En charge" ;
        public const string FR_R_LOAD = "Charge" ;
        public const string FR_R_NANALOGIN = "Entrée Analo." ;
        public const string FR_R_NANALOGOUT = "Sortie Analo." ;
        public const string FR_R_NANALOGINT = "Analog Interne" ;
        public const string FR_R_NBINARIN = "Entrée Binaire" ;
        public const string FR_R_NBINOUT = "Sortie Binaire" ;
        public const string FR_R_NBININT = "Binaire Interne" ;
        public const string FR_R_NSETPOINT = "Consigne" ; 
        public const string FR_R_NCITACIN = "Entrée Compteur" ;
        public const string FR_R_NCITACOUT = "Sortie Compteur" ;
        public const string FR_R_NCITACINT = "Compteur interne" ;
        public const string FR_R_NCITACNORM = "Index base";
        public const string FR_R_NCITACNAHR = "Comp. Al. Mes.";
        public const string FR_R_NCITACNORMNAHR = "Comp. Al. base."; 
        public const string FR_R_NCITACTARIFNORM = "Comp. Base tarif";
        public const string FR_R_NCITACTARIFPROVOZ = "Compt. Tarif";
        public const string FR_R_NTIMER = "Temporisateur" ;
        public const string FR_R_NANALOGSTAT = "Stats Analo.";
        public const string FR_R_NCITACSTAT = "Stats Compteur" ;
        public const string FR_R_NCITACNORMSTAT = "Stats comp. Base" ;
        public const string FR_R_NPRUTOKSTAT = "Stats Débit";   
        /// <summary>
        /// This text and FR_R_NPREPOCSTAT begin with "Stat", while the other four FR statistics
        /// texts begin with "Stats". StartsWith("Stats") misses these two, and StartsWith("Stat")
        /// finds all six but also FR_R_NSTATUS ("Statut").
        /// </summary>
        public const string FR_R_NKOMPRSTAT = "Stat Ratio comp";
        public const string FR_R_NPREPOCSTAT = "Stat fact conv" ;
        public const string FR_R_KODVSTUPU = "Code entrée" ;
        public const string FR_R_BARTLAK = "Pression Atmo." ;
        public const string FR_R_BATVOLTMODEM = "Voltage Bat." ;
        public const string FR_R_BATCAPMODEM = "Capacité Bat." ;
        /// <summary>
        /// FR names the call, Modbus and quick-button maps "Table" but the CTR and SMS maps
        /// "Carte", so no single first word finds all five FR map labels.
        /// </summary>
        public const string FR_R_MAPAVOLANI = "Table appel";
        public const string FR_R_MODBUSMAPA = "Table Modbus" ;
        /// <summary>
        /// This value is 21 characters long, the longest in this file.
        /// </summary>
        public const string FR_R_QUICKBUTTONMAPA = "Table raccourci clav." ;
        public const string FR_R_SMSCTRMAPA = "Carte CTR" ;
        public const string FR_R_SMSTXTMAPA = "Carte SMS" ;
        public const string FR_R_COVER = "Capot" ;
        public const string FR_R_MGNARUSENI = "Entrée fraude" ;
        public const string FR_R_EXTPOWERMODEM = "Modem alim. Ext.";
        public const string FR_R_IR = "Tête optique" ;
        public const string FR_R_OPEN = "Ouvert" ;
        public const string FR_R_CLOSE = "Fermé" ;
        public const string FR_R_NPOWEROK = "Alim. OK";
        public const string FR_R_NPOWERERR = "Erreur Alim.";
        public const string FR_R_AKTIV = "Activé" ;
        public const string FR_R_NOAKTIV = "Désactivé" ;
        /// <summary>
        /// The modem off and on texts equal FR_R_CLOSE and FR_R_OPEN. Text alone cannot tell a
        /// modem state from a cover state.
        /// </summary>
        public const string FR_R_NMODEMOFF = "Fermé";
        public const string FR_R_NMODEMON = "Ouvert" ;
        /// <summary>
        /// The trailing space is part of the value.
        /// </summary>
        public const string FR_R_NZARERR = "Erreur " ;
        /// <summary>
        /// An ordinal Contains("Appel") matches this text and FR_R_NSUMAVOLANI ("Reg. Appels").
        /// FR_R_MAPAVOLANI ("Table appel") is lowercase and is found only by a case-insensitive
        /// search.
        /// </summary>
        public const string FR_R_NVOLANION = "Appel" ;
        public const string FR_R_NALARMON = "Alarme" ;
        /*********** ru ***********************/
        public const string RU_R_NTLAK = "Давление";
        /// <summary>
        /// RU texts are written in Cyrillic, which neither ASCII nor Latin-1 can hold. UTF-8 stores
        /// each Cyrillic letter in two bytes.
        /// </summary>
        public const string RU_R_NTEPLOTA = "Температура";
        public const string RU_R_NPROVOBJEM = "Эксплуат. объем";
        public const string RU_R_NNORMOBJEM = "Нормиров. объем";
        public const string RU_R_NPROVNAHROBJEM = "Зап.экспл. объем";
        public const string RU_R_NKOROBJEM = "Коррегир. Объем";
        public const string RU_R_NENERGIE = "Энергия" ;
        public const string RU_R_NENERGIENAHR = "Запасная энергия";
        public const string RU_R_NNORMNAHROBJEM = "Зап.норм. объем";
        public const string RU_R_NPREPOCCISLO = "Коэфф. перерасч.";
        public const string RU_R_NKOMPRES = "Коефф.сжим.Z/Zb";
        public const string RU_R_NZB = "Сжимаемость Zb" ;
        /// <summary>
        /// The first letter of this value is written as it appears in the source. Matching against
        /// it must use the exact characters, not what looks the same on screen.
        /// </summary>
        public const string RU_R_NPRUTOK = "Pасход";
        public const string RU_R_NPRUTOKNORM = "Нормиров. расход";
        public const string RU_R_NPRUTOKKOR = "Коррегир. Расход";
        public const string RU_R_NINTTEPLOTA = "Внутр. температ.";
        public const string RU_R_NEXTNAPAJENI = "Внешнее питание";
        public const string RU_R_NVYBAKUMULATOR = "Аккумулятор";
        public const string RU_R_NNAPMODEMU = "Питание модема";
        public const string RU_R_NCHYBAZAR = "Ош.Прибора";
        public const string RU_R_CHYBAKOMUN = "Ош.Коммуни";
        public const string RU_R_NVAROVANIZAR = "Предупреж.";
        public const string RU_R_NSUMAALARMU = "Сумма тревоги" ;
        public const string RU_R_NSUMAVOLANI = "Сумма вызов";
        public const string RU_R_NOKNO = "Коммутац. часы";
        public const string RU_R_NSTATUS = "Состояние";
        public const string RU_R_NTARIFPROV = "Об.раб тарифф";
        public const string RU_R_NTARIFNORM = "Об.норм. тарифф" ;
        public const string RU_R_NDIFFPROV = "Об.раб. прирост";
        public const string RU_R_NDIFFNORM = "Об.норм. прирост";
        public const string RU_R_NCITACDIFFPROV = "Сч.раб. прирост";
        public const string RU_R_NCITACDIFFNORM = "Сч.норм. прирост";
        public const string RU_R_NOKNOTARIF = "Актуальный тариф";
        public const string RU_R_NKOMPRES_Z = "Сжимаемость";
        public const string RU_R_NKOMPRES_ZB = "Нормир.сжимаем.";
        public const string RU_R_SPALNETEPLO = "Теплотворность";
        public const string RU_R_RHUTN = "Относ. плотность";
        /// <summary>
        /// This value is 20 characters long.
        /// </summary>
        public const string RU_R_AHUTN = "Абсолутная плотнисть";
        public const string RU_R_NGSM_POWER = "Сила GSM сигнала";
        /// <summary>
        /// This text and RU_R_KAPACCUM begin with a letter carrying a diaeresis, while
        /// RU_R_BATCAPMODEM's first letter has none. A search spelled one way does not find the
        /// other.
        /// </summary>
        public const string RU_R_STAVBAT = "Ёмкость батареи";
        public const string RU_R_NAPBAT = "Напряжение бат.";
        public const string RU_R_NAPACCUM = "Напряжение аккум";
        public const string RU_R_KAPACCUM = "Ёмкость аккум." ;
        public const string RU_R_NAPCHARGER = "Напряж Зар.Устр.";
        public const string RU_R_CHARGING = "Зарядка" ;
        public const string RU_R_LOAD = "Нагрузка" ;
        public const string RU_R_NANALOGIN = "Аналоговый вход" ;
        public const string RU_R_NANALOGOUT = "Аналоговый выход" ;
        public const string RU_R_NANALOGINT = "Аналог внутр." ;
        public const string RU_R_NBINARIN = "Дискретный вход" ;
        public const string RU_R_NBINOUT = "Дискретный выход" ;
        public const string RU_R_NBININT = "Бинарный внутр." ;
        public const string RU_R_NSETPOINT= "Уставка" ;
        public const string RU_R_NCITACIN = "Входной счетчик" ;
        public const string RU_R_NCITACOUT = "Выходной счетчик" ;
        public const string RU_R_NCITACINT = "Внутр. счетчик" ;
        public const string RU_R_NCITACNORM = "Нормир. счетчик" ;
        public const string RU_R_NCITACNAHR = "Запасный счетчик" ;
        public const string RU_R_NCITACNORMNAHR = "Запас.норм.счет." ;
        public const string RU_R_NCITACTARIFNORM = "Тариф.норм.счет.";
        public const string RU_R_NCITACTARIFPROVOZ = "Тарифный счетчик";
        public const string RU_R_NTIMER = "Таймер" ;
        public const string RU_R_NANALOGSTAT = "Аналог статист.";
        public const string RU_R_NCITACSTAT = "Счетчик статист.";
        public const string RU_R_NCITACNORMSTAT = "Сч. станд. стат." ; 
        public const string RU_R_NPRUTOKSTAT = "Расход статист.";
        public const string RU_R_NKOMPRSTAT = "Ст.сжим.статист.";
        public const string RU_R_NPREPOCSTAT = "Коэфф. пер.стат.";
        public const string RU_R_KODVSTUPU = "Код входа" ;
        public const string RU_R_BARTLAK = "Баром.давление";
        public const string RU_R_BATVOLTMODEM = "Напр.бат.модема" ;
        public const string RU_R_BATCAPMODEM = "Емкость бат.мод." ;
        public const string RU_R_MAPAVOLANI = "Карта вызов" ; 
        public const string RU_R_MODBUSMAPA = "Карта модбус" ;
        public const string RU_R_QUICKBUTTONMAPA = "Карта клавиш" ;
        public const string RU_R_SMSCTRMAPA = "Карта CTR" ;
        public const string RU_R_SMSTXTMAPA = "Карта СМС" ;
        public const string RU_R_COVER = "Крышка" ;
        /// <summary>
        /// As with RU_R_NPRUTOK, the value must be matched by its exact characters.
        /// </summary>
        public const string RU_R_MGNARUSENI = "Kонткт нарушения" ; 
        public const string RU_R_EXTPOWERMODEM = "Внеш.пит.модема" ;
        /// <summary>
        /// RU is one of the few translated groups that defines DEVMODEM1, DEVMODEM2, NLOG0 and
        /// NLOG1.
        /// </summary>
        public const string RU_R_DEVMODEM1 = "Модем1" ;
        public const string RU_R_DEVMODEM2 = "Модем2" ; 
        public const string RU_R_IR = "ИК головка" ;
        public const string RU_R_OPEN = "Открыт" ;
        public const string RU_R_CLOSE = "Закрыт" ;
        public const string RU_R_NLOG0 = "Лог. 0" ;
        public const string RU_R_NLOG1 = "Лог. 1" ;
        public const string RU_R_NPOWEROK = "Питание ОК";
        public const string RU_R_NPOWERERR = "Питание ошиб" ;
        public const string RU_R_AKTIV = "Активный" ;
        public const string RU_R_NOAKTIV = "Неактивный" ;
        public const string RU_R_NMODEMOFF = "Выключено";
        public const string RU_R_NMODEMON = "Включено" ;
        /// <summary>
        /// The three "ОК" values use Cyrillic letters. They are not equal to the Latin "OK" in
        /// R_NZAROK, even though they look the same.
        /// </summary>
        public const string RU_R_NZAROK = "ОК" ;
        public const string RU_R_NZARERR = "Ошибка" ;
        public const string RU_R_NVOLANIOFF = "ОК" ;
        /// <summary>
        /// RU, like BG, has all eight state texts from NMODEMOFF to NALARMON, so each index from
        /// 117 to 124 has an RU text.
        /// </summary>
        public const string RU_R_NVOLANION = "Звонить" ;
        public const string RU_R_NALARMOFF = "ОК" ;
        public const string RU_R_NALARMON = "Тревога";
        /*********** uk ***********************/
        public const string UK_R_NTLAK = "Тиск";
        /// <summary>
        /// The UK block holds 55 constants, the fewest of any group here. It follows R_ order from
        /// NTLAK but passes over NKOROBJEM, NENERGIE and NENERGIENAHR, going from NPROVNAHROBJEM
        /// straight to NNORMNAHROBJEM.
        /// </summary>
        public const string UK_R_NTEPLOTA = "Температура";
        /// <summary>
        /// The apostrophe here and in the next three texts is part of the value. Code that puts
        /// labels inside single-quoted SQL or script strings has to escape it.
        /// </summary>
        public const string UK_R_NPROVOBJEM = "Експлуат. об'єм";
        public const string UK_R_NNORMOBJEM = "Нормований об'єм";
        public const string UK_R_NPROVNAHROBJEM = "Зап.експл. об'єм" ;
        public const string UK_R_NNORMNAHROBJEM = "Зап. норм. об'єм";
        public const string UK_R_NPREPOCCISLO = "Коеф.перерахунку";
        public const string UK_R_NKOMPRES = "Ступінь стискув.";
        public const string UK_R_NPRUTOK = "Витрата";
        public const string UK_R_NPRUTOKNORM = "Нормов. Витрата";
        public const string UK_R_NINTTEPLOTA = "Внутр. температ.";
        public const string UK_R_NEXTNAPAJENI = "Зовн. живлення";
        public const string UK_R_NVYBAKUMULATOR = "Акумулятор";
        public const string UK_R_NNAPMODEMU = "Живлення модему";
        public const string UK_R_NCHYBAZAR = "Пом. прилад";
        public const string UK_R_CHYBAKOMUN = "Пом. комун.";
        public const string UK_R_NSUMAALARMU = "Сума аварій" ;
        /// <summary>
        /// From NSUMAALARMU (47) UK jumps to this entry (60), so indices 48 to 59 have no UK text.
        /// </summary>
        public const string UK_R_SPALNETEPLO = "Теплотворн.здат." ;
        public const string UK_R_RHUTN = "Відносна густина" ;
        public const string UK_R_STAVBAT = "Ємність батареї" ;
        public const string UK_R_NAPBAT = "Напруга батареї" ;
        public const string UK_R_NANALOGIN = "Аналоговий вхід" ;
        public const string UK_R_NANALOGOUT = "Аналоговий вихід" ;
        public const string UK_R_NANALOGINT = "Аналог внутр." ;
        public const string UK_R_NBINARIN = "Дискретний вхід" ;
        public const string UK_R_NBINOUT = "Дискретний вихід" ;
        public const string UK_R_NBININT = "Бінарний внутр." ; 
        public const string UK_R_NSETPOINT= "Уставка" ;
        public const string UK_R_NCITACIN = "Вхідн. лічильник";
        public const string UK_R_NCITACOUT = "Вихідн.лічильник";
        public const string UK_R_NCITACINT = "Внутр. лічильник";
        public const string UK_R_NCITACNORM = "Нормов.лічильник";
        public const string UK_R_NCITACNAHR = "Запасн.лічильник" ;
        public const string UK_R_NCITACNORMNAHR = "Запас.норм. ліч." ;
        public const string UK_R_NTIMER = "Таймер" ;
        public const string UK_R_NANALOGSTAT = "Аналог статист.";
        public const string UK_R_NCITACSTAT = "Лічильник стат.";
        public const string UK_R_NCITACNORMSTAT = "Ліч. норм. стат." ; 
        public const string UK_R_NPRUTOKSTAT = "Витрата статист.";
        public const string UK_R_NKOMPRSTAT = "Ст.стисн.статист";
        public const string UK_R_NPREPOCSTAT = "Коеф. пер. стат.";
        public const string UK_R_KODVSTUPU = "Код входу" ;
        /// <summary>
        /// After KODVSTUPU (94), the next UK entry is NLOG0 (111), so UK has NLOG texts but nothing
        /// for 95 to 110.
        /// </summary>
        public const string UK_R_NLOG0 = "Лог. 0" ;
        public const string UK_R_NLOG1 = "Лог. 1" ;
        public const string UK_R_NPOWEROK = "Живлення ОК";
        public const string UK_R_NPOWERERR = "Помилка живлення" ;
        /// <summary>
        /// This value starts with a lowercase letter, unlike the other groups' AKTIV texts.
        /// </summary>
        public const string UK_R_AKTIV = "активний";
        public const string UK_R_NOAKTIV = "не активний" ;
        public const string UK_R_NMODEMOFF = "Вимкнуто";
        public const string UK_R_NMODEMON = "Ввімкнуто" ;
        public const string UK_R_NZAROK = "ОК" ;
        public const string UK_R_NZARERR = "Помилка" ;
        /// <summary>
        /// This value and UK_R_NALARMOFF end with a space. They do not equal UK_R_NZAROK, which has
        /// none.
        /// </summary>
        public const string UK_R_NVOLANIOFF = "ОК ";
        public const string UK_R_NALARMOFF = "ОК " ;
        public const string UK_R_NALARMON = "Тривога" ;
        /*********** bg ***********************/
        public const string BG_R_NTLAK = "Налягане";
        /// <summary>
        /// BG, like RU, has a text for every descriptive index except NSUPERKOMPRESIBILITA (36) and
        /// NSUPERKOMPRSTAT (92). That is 99 of the 101, all in R_ order.
        /// </summary>
        public const string BG_R_NTEPLOTA = "Температура";
        public const string BG_R_NPROVOBJEM = "Обем";
        public const string BG_R_NNORMOBJEM = "Норм. обем";
        public const string BG_R_NPROVNAHROBJEM = "Резервен обем";
        public const string BG_R_NKOROBJEM = "Коригиран обем";
        public const string BG_R_NENERGIE = "Енергия";
        public const string BG_R_NENERGIENAHR = "Резервна енергия";
        public const string BG_R_NNORMNAHROBJEM = "Рез. норм. обем";
        public const string BG_R_NPREPOCCISLO = "Коеф. преизчисл.";
        public const string BG_R_NKOMPRES = "Коеф. свиваемост";
        /// <summary>
        /// BG_R_NZB and BG_R_NKOMPRES_Z hold the same text.
        /// </summary>
        public const string BG_R_NZB = "Свиваемост";
        public const string BG_R_NPRUTOK = "Разход" ;
        public const string BG_R_NPRUTOKNORM = "Норм. разход";
        public const string BG_R_NPRUTOKKOR = "Кориг. разход";
        public const string BG_R_NINTTEPLOTA = "Вътр. темп.";
        public const string BG_R_NEXTNAPAJENI = "Вън. захранване";
        public const string BG_R_NVYBAKUMULATOR = "Акумулатор";   
        public const string BG_R_NNAPMODEMU = "Захр. модем";
        public const string BG_R_NCHYBAZAR = "Гр. уред";
        public const string BG_R_CHYBAKOMUN = "Гр. комун.";
        public const string BG_R_NVAROVANIZAR = "Предупреж.";
        public const string BG_R_NSUMAALARMU = "Общо аларми" ;
        public const string BG_R_NSUMAVOLANI = "Общо обаждания";
        public const string BG_R_NOKNO = "Превкл. часовник";
        public const string BG_R_NSTATUS = "Статус";
        public const string BG_R_NTARIFPROV = "Тар. обем";
        public const string BG_R_NTARIFNORM = "Тар. норм. обем" ;
        public const string BG_R_NDIFFPROV = "Разл. обем";
        public const string BG_R_NDIFFNORM = "Разл. норм. обем";
        public const string BG_R_NCITACDIFFPROV = "Разл. брояч";
        public const string BG_R_NCITACDIFFNORM = "Разл. нрм. брояч";
        public const string BG_R_NOKNOTARIF = "Акт. тарифа";
        /// <summary>
        /// Same text as BG_R_NZB.
        /// </summary>
        public const string BG_R_NKOMPRES_Z = "Свиваемост";
        public const string BG_R_NKOMPRES_ZB = "Норм. свиваемост";
        public const string BG_R_SPALNETEPLO = "Калоричност" ;
        public const string BG_R_RHUTN = "Отн. плътност";
        public const string BG_R_AHUTN = "Абс. плътност";
        public const string BG_R_NGSM_POWER = "GSM сигнал";
        public const string BG_R_STAVBAT = "Кап. батерия";
        public const string BG_R_NAPBAT = "Напр. батерия";
        public const string BG_R_NAPACCUM = "Напр. акумулатор";
        public const string BG_R_KAPACCUM = "Кап. акумулатор";
        public const string BG_R_NAPCHARGER = "Напр. зар. у-во";
        public const string BG_R_CHARGING = "Зареждане" ;
        public const string BG_R_LOAD = "Натоварване" ;
        public const string BG_R_NANALOGIN = "Аналогов вход";
        public const string BG_R_NANALOGOUT = "Аналогов изход";
        public const string BG_R_NANALOGINT = "Вътр. аналогов";
        public const string BG_R_NBINARIN = "Дискр. вход";
        public const string BG_R_NBINOUT = "Дискр. изход";
        public const string BG_R_NBININT = "Вътр. дискретен";
        public const string BG_R_NSETPOINT = "Задание";
        public const string BG_R_NCITACIN = "Брояч вход";
        public const string BG_R_NCITACOUT = "Брояч изход";
        public const string BG_R_NCITACINT = "Вътр. брояч";
        public const string BG_R_NCITACNORM = "Норм. брояч";
        public const string BG_R_NCITACNAHR = "Рез. брояч";
        public const string BG_R_NCITACNORMNAHR = "Рез. норм. брояч";    
        public const string BG_R_NCITACTARIFNORM = "Тар. норм. брояч" ;
        public const string BG_R_NCITACTARIFPROVOZ = "Тар. брояч" ; 
        public const string BG_R_NTIMER = "Таймер" ;
        public const string BG_R_NANALOGSTAT = "Статист. аналог."; 
        public const string BG_R_NCITACSTAT = "Статист. брояч";
        public const string BG_R_NCITACNORMSTAT = "Стат. норм брояч";
        public const string BG_R_NPRUTOKSTAT = "Статист. разход" ;
        public const string BG_R_NKOMPRSTAT = "Стат. кфц. свив.";
        public const string BG_R_NPREPOCSTAT = "Стат. кфц. изч.";
        public const string BG_R_KODVSTUPU = "Код за вход" ;
        public const string BG_R_BARTLAK = "Баром. налягане";
        public const string BG_R_BATVOLTMODEM = "Напр. бат. мод.";
        public const string BG_R_BATCAPMODEM = "Кап. бат. мод.";
        public const string BG_R_MAPAVOLANI = "Табл. повикване" ;
        public const string BG_R_MODBUSMAPA = "Табл. Modbus" ;
        public const string BG_R_QUICKBUTTONMAPA = "Табл. бутони" ;
        public const string BG_R_SMSCTRMAPA = "Табл. CTR";
        public const string BG_R_SMSTXTMAPA = "Табл. СМС" ;
        public const string BG_R_COVER = "Капак" ;
        public const string BG_R_MGNARUSENI = "Отв. капак" ;
        public const string BG_R_EXTPOWERMODEM = "Вън. захр. мод.";
        public const string BG_R_DEVMODEM1 = "Модем 1" ;
        public const string BG_R_DEVMODEM2 = "Модем 2" ;
        public const string BG_R_IR = "IR порт" ;
        public const string BG_R_OPEN = "Отворен" ;
        public const string BG_R_CLOSE = "Затворен" ;
        public const string BG_R_NLOG0 = "Лог 0" ;
        public const string BG_R_NLOG1 = "Лог 1" ;
        public const string BG_R_NPOWEROK = "Захр. ОК" ;
        public const string BG_R_NPOWERERR = "Грешка захр." ;
        public const string BG_R_AKTIV = "Активен" ;
        public const string BG_R_NOAKTIV = "Неактивен" ;
        public const string BG_R_NMODEMOFF = "Изключено" ;
        public const string BG_R_NMODEMON = "Включено" ;
        public const string BG_R_NZAROK = "OK" ;
        public const string BG_R_NZARERR = "Грешка" ;
        public const string BG_R_NVOLANIOFF = "OK" ;
        public const string BG_R_NVOLANION = "Повикване" ;
        /// <summary>
        /// Same text as BG_R_NZAROK and BG_R_NVOLANIOFF, as the alarm off-state in the other groups.
        /// </summary>
        public const string BG_R_NALARMOFF = "OK" ;
        /// <summary>
        /// BG is the last group and ends, like R_, with NALARMON at index 124, the final slot of
        /// each 125-element array.
        /// </summary>
        public const string BG_R_NALARMON = "Аларма" ;
    }
}
