using System;
using System.Linq;
using System.Collections.Generic;
using AHoHASP;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core
{
	// Tables the Core callers read. None of them is in the repo; where the repo gives the values they
	// are taken from it (named at the member), the rest are plain project-local choices sized so every
	// caller's index stays in range.
	// Text tables hold resource KEYS, not texts (no resource text is in the repo): the key families the
	// Properties/Resources*.Designer.cs files already name (SKontrolaParametru0.., SStatusEDT_0.., ...)
	// where one fits, otherwise the enum member name or the index itself ("0", "1", ...).
	public static partial class Constants
	{
		static string[] Klice(string kmen, int pocet) => Enumerable.Range(0, pocet).Select(i => kmen + i).ToArray();
		static string[] Indexy(int pocet) => Klice("", pocet);
		static Dictionary<E, string> Nazvy<E>() where E : struct, Enum => Enum.GetValues<E>().Distinct().ToDictionary(e => e, e => e.ToString());
		static T[] Stejne<T>(T hodnota, int pocet) => Enumerable.Repeat(hodnota, pocet).ToArray();
		static uint Bity(params DIAG_STATE[] bity) => bity.Aggregate(0u, (m, b) => m | 1u << ((int)b & 31));

		// Units: value in base unit (kPa, °C, m, m3, m3/h, MJ/m3, MJ, kg/m3, V, A) × Digit + Offset; PARAM.25/27/38 give the base units.
		public static readonly Dictionary<UNIT, double> DigitJednotek = new Dictionary<UNIT, double> {
			{ UNIT.Default, 1 }, { UNIT.Pa, 1000 }, { UNIT.kPa, 1 }, { UNIT.MPa, 0.001 }, { UNIT.PSI, 0.1450377 }, { UNIT.torr, 7.500617 }, { UNIT.barr, 0.01 }, { UNIT.at, 0.01019716 },
			{ UNIT.kgfcm2, 0.01019716 }, { UNIT.atm, 0.009869233 }, { UNIT.mbar, 10 }, { UNIT.PSIA, 0.1450377 }, { UNIT.PSIG, 0.1450377 },
			{ UNIT.C, 1 }, { UNIT.F, 1.8 }, { UNIT.Kelvin, 1 }, { UNIT.R, 1.8 },
			{ UNIT.m3, 1 }, { UNIT.ft3, 35.31467 }, { UNIT.CF, 35.31467 }, { UNIT.CCF, 0.3531467 }, { UNIT.MCF, 0.03531467 }, { UNIT.MMCF, 0.00003531467 }, { UNIT.nm3, 1 }, { UNIT.nft3, 35.31467 },
			{ UNIT.m3h, 1 }, { UNIT.ft3h, 35.31467 }, { UNIT.CFH, 35.31467 }, { UNIT.CCFH, 0.3531467 }, { UNIT.MCFH, 0.03531467 }, { UNIT.MMCFH, 0.00003531467 }, { UNIT.nm3h, 1 }, { UNIT.nft3h, 35.31467 },
			{ UNIT.yard3h, 1.307951 }, { UNIT.galh, 264.1721 }, { UNIT.yard3, 1.307951 }, { UNIT.gal, 264.1721 }, { UNIT.V, 1 }, { UNIT.mV, 1000 }, { UNIT.A, 1 }, { UNIT.mA, 1000 },
			{ UNIT.MJm3, 1 }, { UNIT.kWhm3, 0.2777778 }, { UNIT.Btuft3, 26.83919 }, { UNIT.kcalm3, 238.8459 }, { UNIT.Mcalm3, 0.2388459 }, { UNIT.Gcalm3, 0.0002388459 }, { UNIT.BtuCF, 26.83919 }, { UNIT.Jm3, 1000000 },
			{ UNIT.percent, 1 }, { UNIT.m, 1 }, { UNIT.ft, 3.28084 },
			{ UNIT.MJ, 1 }, { UNIT.kWh, 0.2777778 }, { UNIT.Btu, 947.8171 }, { UNIT.kcal, 238.8459 }, { UNIT.Mcal, 0.2388459 }, { UNIT.Gcal, 0.0002388459 }, { UNIT.CBtu, 9.478171 }, { UNIT.MBtu, 0.9478171 }, { UNIT.MMBtu, 0.0009478171 }, { UNIT.J, 1000000 },
			{ UNIT.kgm3, 1 }, { UNIT.lbsft3, 0.06242796 }, { UNIT.unknown, 1 } };
		public static readonly Dictionary<UNIT, double> OffsetJednotek = DigitJednotek.ToDictionary(u => u.Key, u => u.Key == UNIT.F ? 32 : u.Key == UNIT.Kelvin ? 273.15 : u.Key == UNIT.R ? 491.67 : 0.0);

		// DATETIMEFabric stores two year digits, so only 2000-2099 round-trips.
		public static readonly DateTime MIN_TIME_VALUE = new DateTime(2000, 1, 1);
		public static readonly DateTime MAX_TIME_VALUE = new DateTime(2099, 12, 31, 23, 59, 59);

		// Firmware and loader names as the image carries them (12 characters, space-padded): the enum member names.
		public static readonly string[] TypySW = Enumerable.Range(0, (int)TYPSW.TypSW_picoJS + 1).Select(i => ((TYPSW)i).ToString().Substring(6).PadRight(12)).ToArray();
		public static readonly string[] TypySWMetrolog = TypySW;
		public static readonly string[] TypyLoaderu = Enumerable.Range(0, (int)TypLoadru.TypLoadru_EXT2 + 1).Select(i => ((TypLoadru)i).ToString().Substring(10).PadRight(12)).ToArray();
		// Per firmware / loader type: any version accepted, every loader takes every type, archive address not checked.
		public static readonly double[] MinVerzeSW = Stejne(0.0, TypySW.Length);
		public static readonly double[] MaxVerzeSW = Stejne(99.99, TypySW.Length);
		public static readonly double[,] MoznostiFWPripojitZarizeni = new double[2, TypySW.Length];
		public static readonly bool[,] MoznostiDownloadu = new bool[TypyLoaderu.Length, TypySW.Length].Vypln(true);
		public static readonly bool[] KontrolovatAdresuArchivu = new bool[TypyLoaderu.Length];
		public static readonly HASP.SIGN_KEY[] IDSignKey = Stejne(HASP.SIGN_KEY.KEY_RSA_0, TypySW.Length);
		// 256 is the page length PARAM.HARDWARE uses when the loader is unknown.
		public static readonly int[] DelkaStrankyArchivu = Stejne(256, TypyLoaderu.Length);

		// Period codes below 241 are the seconds themselves (the first eight entries), 241 up index the rest
		// (PARAM.5 DejItemIndexPeriodyMereniData); the entries follow the SPeriodaMereniArchivu* keys.
		public static readonly ushort[] PeriodaCas = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 360, 600, 900, 1800, 3600 };
		public static readonly string[] TxtPolePeriodaArchivu = new[] { "1s", "2s", "5s", "10s", "15s", "30s", "1min", "2min", "5min", "6min", "10min", "15min", "30min", "1hod" }.Select(p => "SPeriodaMereniArchivu" + p).ToArray();
		public static readonly ushort[] PeriodaCasSCR = { 1, 2, 5, 10, 15, 30, 60 };
		public static readonly ushort[] DobaMereni = { 1, 2, 5, 10, 15, 30, 60 };
		public static readonly int[] Rychlosti = { 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

		// Reference conditions: neutral factors (no conversion) for the ten density conditions (STxtPrepocetHustoty0..9)
		// and four calorific-value conditions at 101.325 kPa.
		public static readonly double[] HustotaVzduchu = Stejne(1.0, 10);
		public static readonly double[] PrepocetHustotyPlynu = HustotaVzduchu;
		public static readonly string[] TxtPrepocetHustoty = Klice("STxtPrepocetHustoty", 10);
		public static readonly double[] PrepocetSpalnehoTepla = Stejne(1.0, 4);
		public static readonly double[] PrepocetSpalnehoTeplaT2 = { 0, 15, 20, 25 };
		public static readonly double[] PrepocetSpalnehoTeplaP2 = Stejne(101.325, 4);
		public static readonly string[] TxtPrepocetSpalnehoTepla = Indexy(4);
		public static readonly double[] POVOLENE_PB_E3_CMI = { 101.325 }, POVOLENE_PB_E3_PICO_CMI = { 101.325 }, POVOLENE_PB_E3_GOST = { 101.325 };
		public static readonly double[] POVOLENE_TB_E3_CMI = { 0, 15, 20 }, POVOLENE_TB_E3_GOST = { 20 };
		public static readonly double[] TOLERANCE_TB_E3_CMI = Stejne(0.01, 3), TOLERANCE_TB_E3_GOST = { 0.01 };
		public const double TOLERANCE_PB_E3 = 0.01;

		// Gas composition limits per PREPOCETPODLENORMY: the whole 0-100 % range, density 0-100 kg/m3, calorific value 0-100 MJ/m3.
		static readonly double[] Nuly = Stejne(0.0, 11), Sta = Stejne(100.0, 11);
		public static readonly double[] MezDolniHutnota = Nuly, MezDolniSpalneTeplo = Nuly, MezDolniCO2 = Nuly, MezDolniN2_H2 = Nuly, MezDolniH2 = Nuly, MezDolniH2S = Nuly, MezDolniHe = Nuly,
			MezDolniH2O = Nuly, MezDolniO2 = Nuly, MezDolniAr = Nuly, MezDolniCO = Nuly, MezDolniC1H4 = Nuly, MezDolniC2H6 = Nuly, MezDolniC3H8 = Nuly, MezDolniiC4H10 = Nuly, MezDolninC4H10 = Nuly,
			MezDolniiC5H12 = Nuly, MezDolninC5H12 = Nuly, MezDolniC6H14 = Nuly, MezDolniC7H16 = Nuly, MezDolniC8H18 = Nuly, MezDolniC9H20 = Nuly, MezDolniC10H22 = Nuly;
		public static readonly double[] MezHorniHutnota = Sta, MezHorniSpalneTeplo = Sta, MezHorniCO2 = Sta, MezHorniN2_H2 = Sta, MezHorniH2 = Sta, MezHorniH2S = Sta, MezHorniHe = Sta,
			MezHorniH2O = Sta, MezHorniO2 = Sta, MezHorniAr = Sta, MezHorniCO = Sta, MezHorniC1H4 = Sta, MezHorniC2H6 = Sta, MezHorniC3H8 = Sta, MezHorniiC4H10 = Sta, MezHorninC4H10 = Sta,
			MezHorniiC5H12 = Sta, MezHorninC5H12 = Sta, MezHorniC6H14 = Sta, MezHorniC7H16 = Sta, MezHorniC8H18 = Sta, MezHorniC9H20 = Sta, MezHorniC10H22 = Sta;
		// [REGIONPOUZITI, PREPOCETPODLENORMY]: every combination allowed.
		public static readonly bool[,] MoznaKombinaceRegionNormaElcor3 = new bool[9, 11].Vypln(true), MoznaKombinaceRegionNormaElcor2 = MoznaKombinaceRegionNormaElcor3,
			MoznaKombinaceRegionNormaMiniMaxiElcor = MoznaKombinaceRegionNormaElcor3, MoznaKombinaceRegionNormaAMR = new bool[1, 11].Vypln(true);

		// Status masks, built from the bit numbers of DIAG_STATE (low word 0-31, high word 32-63).
		public static readonly uint C_MEMORY_MASKA = Bity(DIAG_STATE.St_MEMORYERROR, DIAG_STATE.St_FRAM, DIAG_STATE.St_FLASH);
		public static readonly uint c_TAMPER_MASKA = Bity(DIAG_STATE.St_TAMPER1, DIAG_STATE.St_TAMPER2);
		public static readonly uint c_GENERALERR_MASKA = Bity(DIAG_STATE.St_CRCPROG, DIAG_STATE.St_CRCLOAD, DIAG_STATE.St_CRCPARAM, DIAG_STATE.St_CRCMETROLOG);
		public static readonly uint c_GENERALERR_MASKA1 = Bity(DIAG_STATE.St_Pressure1Failure, DIAG_STATE.St_Temperature1Failure);
		public static readonly uint c_CONVERSIONERR1_MASKA = Bity(DIAG_STATE.St_TABLE, DIAG_STATE.St_COMPRES);
		public static readonly uint c_CONVERSIONERR1_MASKA1 = Bity(DIAG_STATE.St_Conversion1Min, DIAG_STATE.St_Conversion1Max);
		public static readonly uint c_FLOWERR1_MASKA1 = Bity(DIAG_STATE.St_Flow1Min, DIAG_STATE.St_Flow1Max, DIAG_STATE.St_StandardFlow1Min, DIAG_STATE.St_StandardFlow1Max);
		public static readonly uint c_PRESSERR1_MASKA1 = Bity(DIAG_STATE.St_Pressure1MinLimit, DIAG_STATE.St_Pressure1MaxLimit, DIAG_STATE.St_Pressure1Min, DIAG_STATE.St_Pressure1Max);
		public static readonly uint c_TEMPERR1_MASKA1 = Bity(DIAG_STATE.St_Temperature1MinLimit, DIAG_STATE.St_Temperature1MaxLimit, DIAG_STATE.St_Temperature1Min, DIAG_STATE.St_Temperature1Max);
		// Metrological devices: no status bit locked.
		public const uint t_MASKA_METROLOG = 0, t_MASKA_METROLOG_PICO = 0, t_MASKA_METROLOG_PICO3 = 0, t_MASKA_METROLOG_ELCOR3 = 0, t_MASKA1_METROLOG_PICO3 = 0, t_MASKA1_METROLOG_ELCOR3 = 0;

		// Device catalogue (models, OEM names, links): not in the repo, so empty; callers then find no model.
		public static readonly Dictionary<MENU, List<AvailableTyp>> VelicinyAvailable = Enum.GetValues<MENU>().Distinct().ToDictionary(m => m, m => new List<AvailableTyp>());
		public static readonly Dictionary<string, string[]> NameByOEM = new Dictionary<string, string[]>();
		public static readonly Dictionary<TYP, byte[]> SystemyZarizeni = new Dictionary<TYP, byte[]>();
		public static readonly Dictionary<TYP, TYP[]> ZakladneTypy = new Dictionary<TYP, TYP[]>();
		public static readonly Dictionary<TYP, string> TypJakoModbusVelicina = new Dictionary<TYP, string>();
		public static readonly Dictionary<string, string> RovniceNahrady = new Dictionary<string, string>();
		// Equation symbols without a number -> type: the names ZlozRovnici writes back (time units, ST, DST); "month" is a project-local choice (ZlozRovnici never writes one).
		public static readonly Dictionary<string, TYP> RovniceZnacky = new Dictionary<string, TYP> { { "sec", TYP.ZERO }, { "min", TYP.MINUTA }, { "hour", TYP.HODINA }, { "day", TYP.DEN },
			{ "month", TYP.MESIC }, { "year", TYP.ROK }, { "ST", TYP.PALIVO }, { "DST", TYP.SYSTEMPARAM } };
		public static readonly PRVEKVAZBYVELICIN[] PoleVazebVelicin = { new PRVEKVAZBYVELICIN(TYP.ZADNY, new PRVEKADRESYDAT[0]) };
		public static readonly Dictionary<TYP, byte> AdresyZarizeni = new Dictionary<TYP, byte> { { TYP.EXT1, 1 } };
		// SYSTEMx -> { KONSTx, HWx }, by the member names of TYP.
		public static readonly Dictionary<TYP, TYP[]> TYPHWPrevody = Enum.GetNames<TYP>().Where(n => n.StartsWith("SYSTEM") && Enum.IsDefined(typeof(TYP), "KONST" + n.Substring(6)) && Enum.IsDefined(typeof(TYP), "HW" + n.Substring(6)))
			.ToDictionary(n => Enum.Parse<TYP>(n), n => new[] { Enum.Parse<TYP>("KONST" + n.Substring(6)), Enum.Parse<TYP>("HW" + n.Substring(6)) });
		// Default labels per TYP for three label sets: the member name.
		public static readonly Dictionary<TYP, Tuple<string[], string[]>> DefaultOznaceni = Enum.GetValues<TYP>().Distinct().ToDictionary(t => t, t => Tuple.Create(Stejne(t.ToString(), 3), Stejne("", 3)));
		public static readonly string[] ZNACKASUPERKOMPRES = Stejne("SUPERKOMPRES", 3);
		public static readonly Dictionary<TYPOKNA, byte> TYPOKNA_number = Enum.GetValues<TYPOKNA>().Distinct().ToDictionary(t => t, t => (byte)t);

		// Language index: key, code page, culture (the order is a project-local choice).
		public static readonly string[] TxtPoleJazykaPristroje = new[] { "Cestina", "Anglictina", "Nemcina", "Polstina", "Madarstina", "Rumunstina", "Bulharstina", "Rustina", "Ukrajinstina", "Francouzstina", "Italstina", "Spanelstina", "Portugalstina", "Holandstina", "Turectina", "Cinstina" }.Select(j => "SJazykPristroje" + j).ToArray();
		public static readonly int[] PrevodJazykaPristrojeNaKodovouStranku = { 1250, 1252, 1252, 1250, 1250, 1250, 1251, 1251, 1251, 1252, 1252, 1252, 1252, 1252, 1254, 936 };
		public static readonly string[] PrevodJazykaPristrojeNaKodJazyka = { "cs-CZ", "en-GB", "de-DE", "pl-PL", "hu-HU", "ro-RO", "bg-BG", "ru-RU", "uk-UA", "fr-FR", "it-IT", "es-ES", "pt-PT", "nl-NL", "tr-TR", "zh-CN" };

		// Text tables by key family.
		public static readonly string[] TxtPoleNeAno = { "SNe", "SAno" };
		public static readonly string[] TxtPasiveActive = { "SPasivni", "SAktivni" };
		public static readonly string[] TxtPoleDST = { "SDSTUnaccept", "SDSTEurope", "SDSTUSA" };
		public static readonly string[] TxtPoleVyznamPrepinace = { "SVyznamPrepinaceZadny", "SVyznamPrepinaceCastecny", "SVyznamPrepinaceUplny" };
		public static readonly string[] TxtPoleKriterium = Klice("SSetpointKriterium", 2);
		public static readonly string[] TxtPracovniMody = Klice("SPracovniMody", 3);
		public static readonly string[] TxtPoleNastaveniModCitacNahr = Klice("SNastaveniModCitacNahr", 3);
		public static readonly string[] TxtPoleNastaveniOknoTarif = Klice("SNastaveniOknoTarif", 2);
		public static readonly string[] TxtPolePeriodaFakturacnihoArchivu = Klice("SPeriodaFakturacnihoArchivu", 6);
		public static readonly string[] TxtPoleCTR_TypeDateTime = Klice("TxtPoleCTR_TypeDateTimeL", 7);
		public static readonly string[] TXTPoleSKontrolaParametru = Klice("SKontrolaParametru", 22);
		public static readonly string[] TXTPoleSStatusEDT = Klice("SStatusEDT_", 16), TXTPoleSStatusEDT129 = Klice("SStatusEDT129_", 16), TXTPoleSStatusPT4W = Klice("SStatusPT4W_", 16), TXTPoleSStatusEncoderHF = Klice("SStatusEncoderHF_", 64);
		// PROTOCOLS order; PELMELIO is the protocol the keys call ELGAS.
		public static readonly Dictionary<PROTOCOLS, string> TxtPoleProtokolu = new[] { "ELGAS", "QMD", "RDS", "MODBUS", "DMBRadio", "DMB", "Detekovat", "Transparentni", "SNAM", "DLMS", "DLMS_IR", "M900", "CTR", "MODBUS_IGD", "MODBUS_TCP", "GAZ_MODEM", "DSFG", "CTR_EN" }.Select((p, i) => (p, i)).ToDictionary(k => (PROTOCOLS)k.i, k => "SProtokol" + k.p);
		// TYPOKNA values 0-14; 9, 11 and 13 have no key.
		public static readonly string[] TxtPoleTypOkna = new[] { "Neurcen", "PosilaniHTTP", "Servisni", "PosilaniSMSTXT", "Volani", "PosilaniLoRa", "VybiraniSMS", "PosilaniCyvaza", "PosilaniSMS", null, "PosilaniIDOM", null, "WakeUp", null, "PosilaniFTP" }.Select((o, i) => o == null ? i.ToString() : "STypOkna" + o).ToArray();
		// PREPOCETPODLENORMY order; the ELCOR3 table takes the "_nova" keys where there are two.
		public static readonly string[] TxtPoleTypyNoremStara = new[] { "Konst", "AGANX19", "SGERG88", "AGAmod", "AGA8G1", "AGA8G2", "AGA8_92DC", "GOSTNX19MOD", "GOST30319_2", "GOST30319_3", "SGERGmodH2" }.Select(n => "STypyNorem" + n).ToArray();
		public static readonly string[] TxtPoleTypyNorem = TxtPoleTypyNoremStara.Select(n => n.EndsWith("SGERG88") || n.EndsWith("AGA8_92DC") ? n + "_nova" : n).ToArray();
		// DIAGNOSTIC_MODE 0-8 have SDiag* keys, the rest their member names.
		public static readonly Dictionary<DIAGNOSTIC_MODE, string> TxtPoleDiagnostics = Nazvy<DIAGNOSTIC_MODE>().ToDictionary(d => d.Key, d => (int)d.Key > 8 ? d.Value : "SDiag" + new[] { "ChybaKomunikaceInterSbernice", "ResetCPU", "ZapnutiBaterie", "ResetZKlavesnice", "DownloadFW", "ChybaCRCCitacuNormovanych", "ChybaRAMNulovaniArchivu", "PokusPripojeniGPRS", "NeuspesnaPripojeniGPRS" }[(int)d.Key]);
		public static readonly Dictionary<DIAGNOSTIC_MODE_E3, string> TxtPoleDiagnosticsE3 = Nazvy<DIAGNOSTIC_MODE_E3>(), TxtPoleDiagnosticsE3Pom = Nazvy<DIAGNOSTIC_MODE_E3>();
		// KOMP_Error_def value -> TxtErrorKompress<name>.
		public static readonly string[] TxtErrorKompressStrings = Enumerable.Range(0, (int)KOMP_Error_def.KOMP_ERROR_COMPRESSIBILITY + 1).Select(i => Enum.IsDefined(typeof(KOMP_Error_def), i) ? "TxtErrorKompress" + ((KOMP_Error_def)i).ToString().Substring(11) : i.ToString()).ToArray();

		// Text tables by enum member name.
		public static readonly string[] TxtREGIONPOUZITI = Enum.GetNames<REGIONPOUZITI>();
		public static readonly string[] TxtPoleTypModemu = Enum.GetNames<TYPMODEMU>();
		public static readonly string[] TxtPoleModAutentizace = Enum.GetNames<TYPAUTHENTIC>();
		public static readonly string[] TxtPoleOptionPristrojModbus = Enum.GetNames<DataFabric.TYP_PRISTROJ_MODBUS>();

		// Text tables with neither key nor enum: the index.
		public static readonly string[] TxtPoleDatabazeNastaveni = Indexy(6), TxtPoleDatabazeNastaveni2 = Indexy(6), TxtPoleDatabazeExtremu = Indexy(5), TxtPoleDatabazeDLMSEvent = Indexy(11),
			TxtPoleBaterie_Typ = Indexy(16), TxtPoleBaterie_Vyrobce = Indexy(16), TxtPoleDownloadFW_Typ = Indexy(16), TxtPoleFormatSouboruFTP = Indexy(16), TxtPoleFormatSouboruHTTP = Indexy(16),
			TxtPoleFormatStrukturyFTP = Indexy(16), TxtPoleKonstantniVelicina = Indexy(2), TxtPoleModemVypnut = Indexy(2), TxtPoleTypyPrepKonst = Indexy(3), TxtPoleTimerMod = Indexy(2),
			TxtPoleTimerNahoruDolu = Indexy(2), TxtPoleTimerStopSamospousteni = Indexy(2), TxtPoleTimerUdalost = Indexy(16), TxtPoleSynchrCasu = Indexy(16), TxtPoleTypPlynomeru = Indexy(16),
			TxtPoleWakeupSequence = Indexy(16), TxtPoleSetupArchive = Indexy(16), TxtPoleSetupArchiveSystem = Indexy(16), TxtPolePeriodaPosilaniRegistrDiagn = Indexy(16),
			TxtPoleNastaveniAnalogVstup = Indexy(16), TxtPoleNastaveniCitacKorDigit = Indexy(16), TxtPoleNastaveniCitacNahrDigit = Indexy(16), TxtPoleNastaveniCitacPrepDigit = Indexy(16),
			TxtPoleNastaveniCitacPrepNahrDigit = Indexy(16), TxtPoleNastaveniCitacVstup = Indexy(16), TxtPoleNastaveniEnergie = Indexy(16), TxtPoleNastaveniKoefPrep = Indexy(16),
			TxtPoleNastaveniKompres = Indexy(16), TxtPoleNastaveniModulHF = Indexy(16), TxtPoleNastaveniTeplotaVyrobniCislo = Indexy(16), TxtPoleNastaveniTlakPelmelio = Indexy(16),
			TXTPoleSStatusSCR = Indexy(16), TXTPoleSStatusDIO8 = Indexy(16), TXTPoleSStatusHWDatcomAMR2 = Indexy(16), TXTPoleSStatusHWElcor2 = Indexy(16);

		static T[,] Vypln<T>(this T[,] pole, T hodnota) { for (int i = 0; i < pole.GetLength(0); i++) for (int j = 0; j < pole.GetLength(1); j++) pole[i, j] = hodnota; return pole; }
	}
}
