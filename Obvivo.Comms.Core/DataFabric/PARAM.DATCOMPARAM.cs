using System;
using System.IO;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{

	public partial class PARAM
	{
		public partial class DATCOMPARAM : EntityFabric
		{
			#region Fields
			/// <summary> SVA_Ver (uint8_t) 0x0055=V1 firmware;　0x0056=V2;　0x0057=V3 </summary>
			public byte[] PIC = new byte[12];
			/// <summary> SVA_Per_Tlak1_Ok (uint8_t) 1 až 120 s</summary>
			public byte Tlak1ArchOkPerioda;
			/// <summary> SVA_Per_Tlak1_Chyb (uint8_t) 1 až 240 s</summary>
			public byte Tlak1ArchStatPerioda;
			/// <summary> SVA_Per_Tlak2_Ok (uint8_t) 1 až 120 s</summary>
			public byte Tlak2ArchOkPerioda;
			/// <summary> SVA_Per_Tlak2_Chyb (uint8_t) 1 až 240 s</summary>
			public byte Tlak2ArchStatPerioda;
			/// <summary> SVA_Per_Tepl_Ok (uint8_t) 1 až 120 s</summary>
			public byte TeplArchOkPerioda;
			/// <summary> SVA_Per_Tepl_Chyb (uint8_t) 1 až 240 s</summary>
			public byte TeplArchStatPerioda;
			/// <summary> SVA_TTCas (uint8_t) ?? c(min)</summary>
			public byte Tlak1MinCas;
			/// <summary> SVA_TJCas (uint8_t) ?? c(min)</summary>
			public byte Tlak1MaxCas;
			/// <summary> SVA_T2TCas (uint8_t) ?? c(min)</summary>
			public byte Tlak2MinCas;
			/// <summary> SVA_T2JCas (uint8_t) ?? c(min)</summary>
			public byte Tlak2MaxCas;
			/// <summary> SVA_OTCas (uint8_t) ?? c(min)</summary>
			public byte TeplMinCas;
			/// <summary> SVA_OJCas (uint8_t) ?? c(min)</summary>
			public byte TeplMaxCas;
			/// <summary> SVA_ImpStav (uint8_t) 1 až 240 s</summary>
			public byte Impuls1StavPerioda;
			/// <summary> SVA_ImpPrut (uint8_t) 1 až 120 s</summary>
			public byte Impuls1PrutPerioda;
			/// <summary> SVA_2ImpStav (uint8_t) 1 až 240 s</summary>
			public byte Impuls2StavPerioda;
			/// <summary> SVA_2ImpPrut (uint8_t) 1 až 120 s</summary>
			public byte Impuls2PrutPerioda;
			/// <summary> SVA_TTMez (float) -25 až 600 °C</summary>
			public float Tlak1MinHodnota;
			/// <summary> SVA_TJMez (float)  -25 až 600 °C</summary>
			public float Tlak1MaxHodnota;
			/// <summary> Grad1 (dřív SVA_Tgrad) (float) 0 až 120 °C/s</summary>
			/// <remarks>připojuje se na MODBUS adresu 0xFFFF nebo 0xFFFE (kvůli FW V3, kde jsou ještě grady v registrech 55 - 57 a 58 </remarks>
			public float Tlak1GradHodnota;
			/// <summary> SVA_2TMez (float) -25 až 600 °C</summary>
			public float Tlak2MinHodnota;
			/// <summary> SVA_2JMez (float) -25 až 600 °C</summary>
			public float Tlak2MaxHodnota;
			/// <summary> Grad2 (float) 0 až 120 °C/s</summary>
			/// <remarks>připojuje se na MODBUS adresu 0xFFFF</remarks>
			public float Tlak2GradHodnota;
			/// <summary> SVA_OMez (float) -25 až 600 °C</summary>
			public float TeplMinHodnota;
			/// <summary> SVA_OMez (float) -25 až 600 °C</summary>
			public float TeplMaxHodnota;
			/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
			public float Impuls1MinHodnota;
			/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
			public float Impuls1MaxHodnota;
			/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
			public float Impuls2MinHodnota;
			/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
			public float Impuls2MaxHodnota;
			/// <summary> SVA_TJMez2 (float) 0 až 25 MPa</summary>
			public float Tlak1Max2Hodnota;
			/// <summary> SVA_TTMez2 (float) 0 až 25 MPa</summary>
			public float Tlak1Min2Hodnota;
			/// <summary> SVA_2TJMez2 (float) 0 až 25 MPa</summary>
			public float Tlak2Max2Hodnota;
			/// <summary> SVA_2TTMez2 (float) 0 až 25 MPa</summary>
			public float Tlak2Min2Hodnota;
			/// <summary> GradientTimeP1 (uint8_t) 1 až 120 s ... oproti predchozimu jeste zmena datatypu z uint8_t na uint16_t </summary>
			public byte GradientP1;
			/// <summary> GradientTimeP2 (uint8_t) 1 až 120 s</summary>
			public byte GradientP2;
			/// <summary> PlynHod (uint8_t) 1 až 120 s</summary>
			public byte PlynHod;
			/// <summary> ??? (uint16_t) </summary>
			public byte free1;
			/// <summary> SVA_Naz_Tlak1 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Tlak1NazevRaw = new byte[17];
			/// <summary> SVA_Jed_Tlak1 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Tlak1JednotkaRaw = new byte[6];
			/// <summary> ulozTlak1=201030200 (float) 0,01 až ... (od fw V4 je platne) </summary>
			public float Tlak1Digit;
			/// <summary> SVA_Naz_Tlak2 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Tlak2NazevRaw = new byte[17];
			/// <summary> SVA_Jed_Tlak2 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Tlak2JednotkaRaw = new byte[6];
			/// <summary> ulozTlak2=201030200 (float) 0,01 až ... (od fw V4 je platne) </summary>
			public float Tlak2Digit;
			/// <summary> SVA_Naz_Tepl (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TeplNazevRaw = new byte[17];
			/// <summary> SVA_Jed_Tepl (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TeplJednotkaRaw = new byte[6];
			/// <summary> SVA_TeplOffset (float) </summary>
			public float TeplOffset;
			/// <summary> SVA_TeplDigit (float) </summary>
			public float TeplDigit;
			/// <summary> SVA_Digit_Imp_Prut (float) </summary>
			public float Impuls2DigitPrut;
			/// <summary> SVA_Naz_ImpNP (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls1NazevPrutRaw = new byte[17];
			/// <summary> SVA_Jed_ImpNP (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls1JednotkaPrutRaw = new byte[6];
			/// <summary> SVA_Digit_Imp (float) </summary>
			public float Impuls1Digit;
			/// <summary> ??? (float) není platné!!! </summary>
			public float free2;
			/// <summary> SVA_Digit_ImpNP (float) </summary>
			public float Impuls1DigitPrut;
			/// <summary> SVA_Flags (uint8_t)   bit 7 - alarm (z fw V4)
			/// <para>bit 6 = zobrazeni tlaku 2, 1 = on, 0 = off</para>
			/// <para>bit 5 = zobrazeni teploty, 1 = on, 0 = off</para>
			/// <para>bit 4 = reset suma ImpNP, 1 = on, 0 = off</para>
			/// <para>bit 3 = reset suma Imp, 1 = on, 0 = off</para>
			/// <para>bit 2 = format ModBus, 1 = first big endian hl, pak lb, 0 = first big endian lh, pak hi</para>
			/// <para>bit 1 = format vystupu COM2, 1 = RS232, 0 = RS485</para>
			/// <para>bit 0 = odvysilat pakety po 1 s, 1 = on, 0 = off</para>
			/// </summary>
			public byte flags;
			/// <summary> SVA_Tlak1Offset (float) </summary>
			public float Tlak1Offset;
			/// <summary> SVA_Tlak2Offset (float) </summary>
			public float Tlak2Offset;
			/// <summary> SVA_SpustRychl (uint8_t) 0x0A=1 fast, 0x14=2 fast </summary>
			public byte SpustRychl;
			/// <summary> StatAlarm (uint8_t[]) </summary>
			public byte[] statAlarm = new byte[3];
			/// <summary> SVA_PAtm (float) 0,96 až 1,04 MPa </summary>
			public float AtmTlak;
			/// <summary> SVA_Vyska (float) -1000 až 10000 m</summary>
			public float Vyska;
			/// <summary> SVA_ZTepl (float) -50 až 200°C </summary>
			public float NormTepl;
			/// <summary> SVA_ZPrTl (float) 0 až 0.2 MPa</summary>
			public float NormTlak;
			/// <summary> prepocImp[0] (uint16_t) parametr se nepouziva, ale musi tu byt kvuli zarovnani :( protoze za nim je misto (float) v toy strct PARAM</summary>
			/// <remarks> 
			/// NOTE++ - justovani za tímto fieldem atd podle structu na fw compactAHo V5
			/// memory alignment
			/// http://en.wikibooks.org/wiki/C_Programming/Common_practices#Data_structure_alignment 
			/// 255 pro kontrolu na PC je to jedno, je to tam kvuli fw V4, je to jen maskovaci field </remarks>
			public byte[] PrepImp = new byte[2];
			/// <summary> ???</summary>
			public byte[] unused = new byte[4];
			/// <summary> Chksum (uint8_t) </summary>
			public byte Chksum;
			/// <summary> SVA_Naz_ImpS (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls2JednotkaRaw = new byte[6];
			/// <summary> SVA_Naz_Imp2NP (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls2NazevPrutRaw = new byte[17];
			/// <summary> SVA_Jed_ImpNP2 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls2JednotkaPrutRaw = new byte[6];
			/// <summary> SVA_Digit_ImpS (float) </summary>
			public float Impuls2Digit;
			/// <summary> ??? (float) </summary>
			public float free3;
			/// <summary> SVA_NazBit1 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin1NazevRaw = new byte[17];
			/// <summary> SVA_NazBit2 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin2NazevRaw = new byte[17];
			/// <summary> SVA_NazBit3 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin3NazevRaw = new byte[17];
			/// <summary> SVA_NazBit4 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin4NazevRaw = new byte[17];
			/// <summary> SVA_NazBit5 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin5NazevRaw = new byte[17];
			/// <summary> SVA_NazBit6 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin6NazevRaw = new byte[17];
			/// <summary> SVA_NazBit7 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin7NazevRaw = new byte[17];
			/// <summary> SVA_NazBit8 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Bin8NazevRaw = new byte[17];
			/// <summary> Bin[] 0-0001(inicializace), 0-1111(bin vystupy)</summary>
			public byte[] Bin = new byte[32];
			/// <summary> SVA_OutKoef[0] (float) Vystup 1 je to NE teplota(PC) </summary>
			public float Out1Koef;
			/// <summary> SVA_OutKoef[1] (float) </summary>
			public float Out2Koef;
			/// <summary> SVA_dis_Ana[0] (DisAna) nastaveni funkce analogoveho vystupu, hodnoty: [none, P1, P2, T, ImP, ImPP] = [0, 1, 2, ...]</summary>
			public byte Analog1;
			/// <summary> SVA_DisAna[0][1] (DisAna) min mereni hodnoty analogoveho vystupu</summary>
			public float Analog1Min;
			/// <summary> SVA_DisAna[0][2] (DisAna) max mereni hodnoty analogoveho vystupu</summary>
			public float Analog1Max;
			/// <summary> SVA_dis_Ana[1] (DisAna)</summary>
			public byte Analog2;
			/// <summary> SVA_DisAna[1][1] (DisAna)</summary>
			public float Analog2Min;
			/// <summary> SVA_DisAna[1][2] (DisAna)</summary>
			public float Analog2Max;
			/// <summary> Vyrobni cislo teploty</summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] VyrobniCisloTeplotyRaw = new byte[13];
			/// <summary> SVA_Jed_Imp nebo free (v Prepnuti)</summary>
			public byte free4;
			/// <summary> Pretoceni (uint16_t) v Prep.impulsu</summary>
			public ushort Pretoceni;
			/// <summary> SVA_Jed_Imp nebo free (v Prepnuti)</summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls1JednotkaRaw = new byte[6];
			/// <summary> SVA_ImpulsOut1 (byte) casove zpozdeni </summary>
			public byte Impuls1Vystup;
			/// <summary> SVA_ImpulsOut2 (byte) casove zpozdeni </summary>
			public byte Impuls2Vystup;
			/// <summary> Chksum1 (uint8_t) </summary>
			public byte Chksum1;
			/// <summary> CisloStanice (RS) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] CisloStaniceRaw = new byte[13];
			/// <summary> AdrVSite (RS) < 255 </summary>
			public ushort AdresaVSiti;
			/// <summary> PortAMxx (uint8_t) 1=COM1, 2=COM2 </summary>
			public byte Port;
			/// <summary> JazykPar (uint8_t) slouzi pro nahrani parametru v jazykove verzi CZ nebo UK </summary>
			public byte JazykPar;
			/// <summary> JazykEldat (uint8_t) stejna jako predchozi</summary>
			public byte JazykEldat;
			/// <summary> VCislo (RS) </summary>
			public byte Master;
			/// <summary> BJZ1 (RS) </summary>
			public byte RychlostRS232;
			/// <summary> BJZ2 (RS) </summary>
			public byte RychlostProud;
			/// <summary> IrBaud (RS) </summary>
			public byte RychlostIR;
			/// <summary> IrDa (RS) </summary>
			public byte RychlostIrDa;
			/// <summary> VyrobniCisloStanice00 (RS) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] CisloStanice00Raw = new byte[13];
			/// <summary> ModeVystImp; V1 BUG, kvuli problemu s jump table se nedal na V1 pouzivat </summary>
			public byte ModeVystImp;
			/// <summary> SVA_Vys1KZ00 vystupni kod </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] KZ1VytRaw = new byte[20];
			/// <summary> SVA_Vly1KZ00 nastupni kod </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] KZ1InicRaw = new byte[20];
			/// <summary> Tlak1DigitPrep (float) </summary>
			public float Tlak1DigitPrep;
			/// <summary> Tlak1OfsPrep (float) </summary>
			public float Tlak1OfsPrep;
			/// <summary> Tlak2DigitPrep (float) </summary>
			public float Tlak2DigitPrep;
			/// <summary> SVA_Vys2KZ00 vystupni kod </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] KZ2VytRaw = new byte[20];
			/// <summary> SVA_Vly2KZ00 nastupni kod </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] KZ2InicRaw = new byte[20];
			/// <summary> Tlak2OfsPrep (float) </summary>
			public float Tlak2OfsPrep;
			/// <summary> TeplDigitPrep (float) </summary>
			public float TeplDigitPrep;
			/// <summary> TeplOfsPrep (float) </summary>
			public float TeplOfsPrep;
			/// <summary> RS232 funkce (byte) </summary>
			public byte RS2321;
			/// <summary> RS232VystRaw (RS) vystupni retezec </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] RS232VytRaw = new byte[20];
			/// <summary> RS232InicRaw (RS) nastupni retezec </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] RS232InicRaw = new byte[20];
			/// <summary> RS232PrechodRaw (RS) prechod v BCD </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] RS232PrechodRaw = new byte[8];
			/// <summary> SluzbaImp1 (RS) </summary>
			public ushort SluzbaImp1;
			/// <summary> SluzbaImp2 (RS) </summary>
			public ushort SluzbaImp2;
			/// <summary> SVA_NazIMP1-02 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls1NazevRaw = new byte[17];
			/// <summary> SVA_NazIMP2-02 (raw format) </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Impuls2NazevRaw = new byte[17];
			/// <summary> SVA_KodZoob (byte[]) Prejmenovat na "PIN"???</summary>
			public byte[] KZ = new byte[6];
			/// <summary> Interval (byte) </summary>
			public byte SerSleep;
			/// <summary> Pocet opakovani alarmniho telegramu (byte) </summary>
			public byte AlarmRepeat;
			/// <summary> Cas platnosti alarmu (byte) </summary>
			public byte AlarmTimeout;
			/// <summary> Adresa prijemce alarmniho hlaseni v MBUSu nebo S485 </summary>
			public ushort AlarmAdresa;
			/// <summary> Linka pro prijem alarmniho hlaseni(COMx + typ formatu: hex/dec) </summary>
			public byte AlarmPort;
			/// <summary> SVA_Komp (char *) kompenzace </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] KompRaw = new byte[24];
			/// <summary> SVA_S2KZ00 vystupni kod v RS232 </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] RS232KZ2VytRaw = new byte[8];
			/// <summary> SVA_S4KZ00 vstupni kod v RS232 </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] RS232KZ4InicRaw = new byte[8];
			/// <summary> unused </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] unused1 = new byte[4];
			/// <summary> Chksum2 (uint8_t) </summary>
			public byte Chksum2;
			#endregion
			#region Properties
			public string VyrobniCisloTeploty
			{
				// The fixed buffer is decoded as UTF-8 and only leading and trailing NUL padding
				// is trimmed. A NUL inside the text, or bytes after it, stays in the string. A
				// multibyte character cut at the buffer end decodes to a replacement character.
				get { return Encoding.UTF8.GetString(VyrobniCisloTeplotyRaw).Trim('\0'); }
				// The value is written into the existing fixed-size array, so the text must fit
				// its 13 bytes. The array is not replaced, which keeps the block layout intact.
				set { StringToArray(value, VyrobniCisloTeplotyRaw, null); }
			}
			public string CisloStanice
			{
				// The station number uses the same fixed 13-byte, NUL-padded, UTF-8 buffer as the
				// serial number above.
				get { return Encoding.UTF8.GetString(CisloStaniceRaw).Trim('\0'); }
				set { StringToArray(value, CisloStaniceRaw, null); }
			}
			public string KZ1Vyt
			{
				get { return Encoding.UTF8.GetString(KZ1VytRaw).Trim('\0'); }
				set { StringToArray(value, KZ1VytRaw, null); }
			}
			public string KZ1Inic
			{
				get { return Encoding.UTF8.GetString(KZ1InicRaw).Trim('\0'); }
				set { StringToArray(value, KZ1InicRaw, null); }
			}
			public string KZ2Vyt
			{
				get { return Encoding.UTF8.GetString(KZ2VytRaw).Trim('\0'); }
				set { StringToArray(value, KZ2VytRaw, null); }
			}
			public string KZ2Inic
			{
				get { return Encoding.UTF8.GetString(KZ2InicRaw).Trim('\0'); }
				set { StringToArray(value, KZ2InicRaw, null); }
			}
			public string RS232Vyt
			{
				get { return Encoding.UTF8.GetString(RS232VytRaw).Trim('\0'); }
				set { StringToArray(value, RS232VytRaw, null); }
			}
			public string RS232Inic
			{
				get { return Encoding.UTF8.GetString(RS232InicRaw).Trim('\0'); }
				set { StringToArray(value, RS232InicRaw, null); }
			}
			public string RS232Prechod
			{
				// This field is read as text like the others, even though its field comment
				// describes its contents as BCD. A BCD byte that is not valid UTF-8 decodes to a
				// replacement character.
				get { return Encoding.UTF8.GetString(RS232PrechodRaw).Trim('\0'); }
				set { StringToArray(value, RS232PrechodRaw, null); }
			}
			public string Tlak1Nazev
			{
				get { return Encoding.UTF8.GetString(Tlak1NazevRaw).Trim('\0'); }
				set { StringToArray(value, Tlak1NazevRaw, null); }
			}
			public string Tlak1Jednotka
			{
				get { return Encoding.UTF8.GetString(Tlak1JednotkaRaw).Trim('\0'); }
				set { StringToArray(value, Tlak1JednotkaRaw, null); }
			}
			public string Tlak2Nazev
			{
				get { return Encoding.UTF8.GetString(Tlak2NazevRaw).Trim('\0'); }
				set { StringToArray(value, Tlak2NazevRaw, null); }
			}
			public string Tlak2Jednotka
			{
				get { return Encoding.UTF8.GetString(Tlak2JednotkaRaw).Trim('\0'); }
				set { StringToArray(value, Tlak2JednotkaRaw, null); }
			}
			public string TeplNazev
			{
				get { return Encoding.UTF8.GetString(TeplNazevRaw).Trim('\0'); }
				set { StringToArray(value, TeplNazevRaw, null); }
			}
			public string TeplJednotka
			{
				get { return Encoding.UTF8.GetString(TeplJednotkaRaw).Trim('\0'); }
				set { StringToArray(value, TeplJednotkaRaw, null); }
			}
			public string Impuls1NazevPrut
			{
				get { return Encoding.UTF8.GetString(Impuls1NazevPrutRaw).Trim('\0'); }
				set { StringToArray(value, Impuls1NazevPrutRaw, null); }
			}
			public string Impuls1JednotkaPrut
			{
				get { return Encoding.UTF8.GetString(Impuls1JednotkaPrutRaw).Trim('\0'); }
				set { StringToArray(value, Impuls1JednotkaPrutRaw, null); }
			}
			public string Impuls2NazevPrut
			{
				get { return Encoding.UTF8.GetString(Impuls2NazevPrutRaw).Trim('\0'); }
				set { StringToArray(value, Impuls2NazevPrutRaw, null); }
			}
			public string Impuls2JednotkaPrut
			{
				get { return Encoding.UTF8.GetString(Impuls2JednotkaPrutRaw).Trim('\0'); }
				set { StringToArray(value, Impuls2JednotkaPrutRaw, null); }
			}
			public string Impuls1Nazev
			{
				get { return Encoding.UTF8.GetString(Impuls1NazevRaw).Trim('\0'); }
				set { StringToArray(value, Impuls1NazevRaw, null); }
			}
			public string Impuls2Nazev
			{
				get { return Encoding.UTF8.GetString(Impuls2NazevRaw).Trim('\0'); }
				set { StringToArray(value, Impuls2NazevRaw, null); }
			}
			public string Impuls1Jednotka
			{
				get { return Encoding.UTF8.GetString(Impuls1JednotkaRaw).Trim('\0'); }
				set { StringToArray(value, Impuls1JednotkaRaw, null); }
			}
			public string Impuls2Jednotka
			{
				get { return Encoding.UTF8.GetString(Impuls2JednotkaRaw).Trim('\0'); }
				set { StringToArray(value, Impuls2JednotkaRaw, null); }
			}
			public string Bin1Nazev
			{
				get { return Encoding.UTF8.GetString(Bin1NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin1NazevRaw, null); }
			}
			public string Bin2Nazev
			{
				get { return Encoding.UTF8.GetString(Bin2NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin2NazevRaw, null); }
			}
			public string Bin3Nazev
			{
				get { return Encoding.UTF8.GetString(Bin3NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin3NazevRaw, null); }
			}
			public string Bin4Nazev
			{
				get { return Encoding.UTF8.GetString(Bin4NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin4NazevRaw, null); }
			}
			public string Bin5Nazev
			{
				get { return Encoding.UTF8.GetString(Bin5NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin5NazevRaw, null); }
			}
			public string Bin6Nazev
			{
				get { return Encoding.UTF8.GetString(Bin6NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin6NazevRaw, null); }
			}
			public string Bin7Nazev
			{
				get { return Encoding.UTF8.GetString(Bin7NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin7NazevRaw, null); }
			}
			public string Bin8Nazev
			{
				get { return Encoding.UTF8.GetString(Bin8NazevRaw).Trim('\0'); }
				set { StringToArray(value, Bin8NazevRaw, null); }
			}
			public string Komp
			{
				// Komp has the largest text buffer in the block, 24 bytes. The getter and setter
				// follow the same padding rules as the shorter ones.
				get { return Encoding.UTF8.GetString(KompRaw).Trim('\0'); }
				set { StringToArray(value, KompRaw, null); }
			}
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor that is used when data is read from param file.
			/// </summary>
			/// <param name="memStream"></param>
			public DATCOMPARAM(MemoryStream memStream)
				: base(memStream)
			{
			}

			/// <summary>
			/// Default constructor.
			/// </summary>
			public DATCOMPARAM()
			{
			}

			/// <summary>
			/// Constructor that is used when data is read from byte array.
			/// </summary>
			/// <param name="Buffer"></param>
			/// <param name="Offset"></param>
			public DATCOMPARAM(byte[] Buffer, int Offset) : base(Buffer, Offset)
			{
			}
			#endregion

			/// <summary>
			/// The default record length is used until Deserialize measures the real one. The
			/// setter is internal so outside code cannot change the size of a record that has
			/// already been read.
			/// </summary>
			private ushort _Delka = 768;
			/// <summary>
			/// Delka zaznamu
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka
			{
				get { return _Delka; }
				internal set { _Delka = value; }
			}

			public override string ToString()
			{
				// Only identity and unit text appear here. Numeric settings are left out, so two
				// records with the same names and units print the same.
				return "CisloStanice=" + CisloStanice + ", VCTeploty=" + VyrobniCisloTeploty + ", Tlak1=" + Tlak1Nazev + " " + Tlak1Jednotka + ", Teplota1=" + TeplNazev + " " + TeplJednotka;
			}

			#region Serialize
			/// <summary>
			/// Align
			/// </summary>
			public void Align()
			{
				// These sizes are the block layout: they must match the array initializers above
				// and the order of reads in Deserialize. For example, a Tlak1NazevRaw of 16
				// instead of 17 would make Tlak1JednotkaRaw start one byte early.
				EntityFabric.Align(ref PIC, 12);
				EntityFabric.Align(ref Tlak1NazevRaw, 17);
				EntityFabric.Align(ref Tlak1JednotkaRaw, 6);
				EntityFabric.Align(ref Tlak2NazevRaw, 17);
				EntityFabric.Align(ref Tlak2JednotkaRaw, 6);
				EntityFabric.Align(ref TeplNazevRaw, 17);
				EntityFabric.Align(ref TeplJednotkaRaw, 6);
				EntityFabric.Align(ref Impuls1NazevPrutRaw, 17);
				EntityFabric.Align(ref Impuls1JednotkaPrutRaw, 6);
				EntityFabric.Align(ref statAlarm, 3);
				EntityFabric.Align(ref PrepImp, 2);
				EntityFabric.Align(ref unused, 4);
				EntityFabric.Align(ref Impuls2JednotkaRaw, 6);
				EntityFabric.Align(ref Impuls2NazevPrutRaw, 17);
				EntityFabric.Align(ref Impuls2JednotkaPrutRaw, 6);
				EntityFabric.Align(ref Bin1NazevRaw, 17);
				EntityFabric.Align(ref Bin2NazevRaw, 17);
				EntityFabric.Align(ref Bin3NazevRaw, 17);
				EntityFabric.Align(ref Bin4NazevRaw, 17);
				EntityFabric.Align(ref Bin5NazevRaw, 17);
				EntityFabric.Align(ref Bin6NazevRaw, 17);
				EntityFabric.Align(ref Bin7NazevRaw, 17);
				EntityFabric.Align(ref Bin8NazevRaw, 17);
				EntityFabric.Align(ref Bin, 32);
				EntityFabric.Align(ref VyrobniCisloTeplotyRaw, 13);
				EntityFabric.Align(ref Impuls1JednotkaRaw, 6);
				EntityFabric.Align(ref CisloStaniceRaw, 13);
				EntityFabric.Align(ref KZ1VytRaw, 20);
				EntityFabric.Align(ref KZ1InicRaw, 20);
				EntityFabric.Align(ref KZ2VytRaw, 20);
				EntityFabric.Align(ref KZ2InicRaw, 20);
				EntityFabric.Align(ref RS232VytRaw, 20);
				EntityFabric.Align(ref RS232InicRaw, 20);
				EntityFabric.Align(ref RS232PrechodRaw, 8);
				EntityFabric.Align(ref Impuls1NazevRaw, 17);
				EntityFabric.Align(ref Impuls2NazevRaw, 17);
				EntityFabric.Align(ref KZ, 6);
				EntityFabric.Align(ref KompRaw, 24);
				EntityFabric.Align(ref unused1, 4);
			}

			/// <summary>
			/// Deserialize
			/// </summary>
			/// <param name="memStream"></param>
			/// <returns></returns>
			public override long Deserialize(MemoryStream memStream)
			{
				// The reader is not disposed because disposing a BinaryReader also closes
				// memStream, and the caller still uses the stream's Position. Values are read
				// little-endian, as BinaryReader always does.
				var br = new System.IO.BinaryReader(memStream);
				// StartPosition is recorded before any read so that Delka below covers only this
				// record, even when the stream already sits partway through a file.
				StartPosition = memStream.Position;
				// The time stamp is local time taken when the record is read, not a time stored in
				// the block.
				TimeStamp = DateTime.Now;
				// Every array read below takes its Length as its byte count in the block, so these
				// sizes must be settled before the first read. A wrong size shifts every field
				// after it.
				Align();

				/// <summary> SVA_Ver (uint8_t) 0x0055=V1 firmware;　0x0056=V2;　0x0057=V3 </summary>
				PIC = br.ReadBytes(PIC.Length);
				/// <summary> SVA_Per_Tlak1_Ok (uint8_t) 1 až 120 s</summary>
				Tlak1ArchOkPerioda = br.ReadByte();
				/// <summary> SVA_Per_Tlak1_Chyb (uint8_t) 1 až 240 s</summary>
				Tlak1ArchStatPerioda = br.ReadByte();
				/// <summary> SVA_Per_Tlak2_Ok (uint8_t) 1 až 120 s</summary>
				Tlak2ArchOkPerioda = br.ReadByte();
				/// <summary> SVA_Per_Tlak2_Chyb (uint8_t) 1 až 240 s</summary>
				Tlak2ArchStatPerioda = br.ReadByte();
				/// <summary> SVA_Per_Tepl_Ok (uint8_t) 1 až 120 s</summary>
				TeplArchOkPerioda = br.ReadByte();
				/// <summary> SVA_Per_Tepl_Chyb (uint8_t) 1 až 240 s</summary>
				TeplArchStatPerioda = br.ReadByte();
				/// <summary> SVA_TTCas (uint8_t) ?? c(min)</summary>
				Tlak1MinCas = br.ReadByte();
				/// <summary> SVA_TJCas (uint8_t) ?? c(min)</summary>
				Tlak1MaxCas = br.ReadByte();
				/// <summary> SVA_T2TCas (uint8_t) ?? c(min)</summary>
				Tlak2MinCas = br.ReadByte();
				/// <summary> SVA_T2JCas (uint8_t) ?? c(min)</summary>
				Tlak2MaxCas = br.ReadByte();
				/// <summary> SVA_OTCas (uint8_t) ?? c(min)</summary>
				TeplMinCas = br.ReadByte();
				/// <summary> SVA_OJCas (uint8_t) ?? c(min)</summary>
				TeplMaxCas = br.ReadByte();
				/// <summary> SVA_ImpStav (uint8_t) 1 až 240 s</summary>
				Impuls1StavPerioda = br.ReadByte();
				/// <summary> SVA_ImpPrut (uint8_t) 1 až 120 s</summary>
				Impuls1PrutPerioda = br.ReadByte();
				/// <summary> SVA_2ImpStav (uint8_t) 1 až 240 s</summary>
				Impuls2StavPerioda = br.ReadByte();
				/// <summary> SVA_2ImpPrut (uint8_t) 1 až 120 s</summary>
				Impuls2PrutPerioda = br.ReadByte();
				/// <summary> SVA_TTMez (float) -25 až 600 °C</summary>
				Tlak1MinHodnota = br.ReadSingle();
				/// <summary> SVA_TJMez (float)  -25 až 600 °C</summary>
				Tlak1MaxHodnota = br.ReadSingle();
				/// <summary> Grad1 (dřív SVA_Tgrad) (float) 0 až 120 °C/s</summary>
				/// <remarks>připojuje se na MODBUS adresu 0xFFFF nebo 0xFFFE (kvůli FW V3, kde jsou ještě grady v registrech 55 - 57 a 58 </remarks>
				Tlak1GradHodnota = br.ReadSingle();
				/// <summary> SVA_2TMez (float) -25 až 600 °C</summary>
				Tlak2MinHodnota = br.ReadSingle();
				/// <summary> SVA_2JMez (float) -25 až 600 °C</summary>
				Tlak2MaxHodnota = br.ReadSingle();
				/// <summary> Grad2 (float) 0 až 120 °C/s</summary>
				/// <remarks>připojuje se na MODBUS adresu 0xFFFF</remarks>
				Tlak2GradHodnota = br.ReadSingle();
				/// <summary> SVA_OMez (float) -25 až 600 °C</summary>
				TeplMinHodnota = br.ReadSingle();
				/// <summary> SVA_OMez (float) -25 až 600 °C</summary>
				TeplMaxHodnota = br.ReadSingle();
				/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
				Impuls1MinHodnota = br.ReadSingle();
				/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
				Impuls1MaxHodnota = br.ReadSingle();
				/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
				Impuls2MinHodnota = br.ReadSingle();
				/// <summary> ulozPrep=201030200 / takze kontrolovat rozsah a zaokrouhlit pr. val. (float) 0 až 1000000 jednotek/Pls</summary>
				Impuls2MaxHodnota = br.ReadSingle();
				/// <summary> SVA_TJMez2 (float) 0 až 25 MPa</summary>
				Tlak1Max2Hodnota = br.ReadSingle();
				/// <summary> SVA_TTMez2 (float) 0 až 25 MPa</summary>
				Tlak1Min2Hodnota = br.ReadSingle();
				/// <summary> SVA_2TJMez2 (float) 0 až 25 MPa</summary>
				Tlak2Max2Hodnota = br.ReadSingle();
				/// <summary> SVA_2TTMez2 (float) 0 až 25 MPa</summary>
				Tlak2Min2Hodnota = br.ReadSingle();
				/// <summary> GradientTimeP1 (uint8_t) 1 až 120 s ... oproti predchozimu jeste zmena datatypu z uint8_t na uint16_t </summary>
				GradientP1 = br.ReadByte();
				/// <summary> GradientTimeP2 (uint8_t) 1 až 120 s</summary>
				GradientP2 = br.ReadByte();
				/// <summary> PlynHod (uint8_t) 1 až 120 s</summary>
				PlynHod = br.ReadByte();
				/// <summary> ??? (uint16_t) </summary>
				free1 = br.ReadByte();
				/// <summary> SVA_Naz_Tlak1 (raw format) </summary>
				Tlak1NazevRaw = br.ReadBytes(Tlak1NazevRaw.Length);
				/// <summary> SVA_Jed_Tlak1 (raw format) </summary>
				Tlak1JednotkaRaw = br.ReadBytes(Tlak1JednotkaRaw.Length);
				/// <summary> ulozTlak1=201030200 (float) 0,01 až ... (od fw V4 je platne) </summary>
				Tlak1Digit = br.ReadSingle();

				/// <summary> SVA_Naz_Tlak2 (raw format) </summary>
				Tlak2NazevRaw = br.ReadBytes(Tlak2NazevRaw.Length);
				/// <summary> SVA_Jed_Tlak2 (raw format) </summary>
				Tlak2JednotkaRaw = br.ReadBytes(Tlak2JednotkaRaw.Length);
				/// <summary> ulozTlak2=201030200 (float) 0,01 až ... (od fw V4 je platne) </summary>
				Tlak2Digit = br.ReadSingle();

				/// <summary> SVA_Naz_Tepl (raw format) </summary>
				TeplNazevRaw = br.ReadBytes(TeplNazevRaw.Length);
				/// <summary> SVA_Jed_Tepl (raw format) </summary>
				TeplJednotkaRaw = br.ReadBytes(TeplJednotkaRaw.Length);
				/// <summary> SVA_TeplOffset (float) </summary>
				TeplOffset = br.ReadSingle();
				/// <summary> SVA_TeplDigit (float) </summary>
				TeplDigit = br.ReadSingle();
				/// <summary> SVA_Digit_Imp_Prut (float) </summary>
				Impuls2DigitPrut = br.ReadSingle();

				/// <summary> SVA_Naz_ImpNP (raw format) </summary>
				Impuls1NazevPrutRaw = br.ReadBytes(Impuls1NazevPrutRaw.Length);
				/// <summary> SVA_Jed_ImpNP (raw format) </summary>
				Impuls1JednotkaPrutRaw = br.ReadBytes(Impuls1JednotkaPrutRaw.Length);
				/// <summary> SVA_Digit_Imp (float) </summary>
				Impuls1Digit = br.ReadSingle();
				/// <summary> ??? (float) není platné!!! </summary>
				free2 = br.ReadSingle();


				/// <summary> SVA_Digit_ImpNP (float) </summary>
				Impuls1DigitPrut = br.ReadSingle();

				/// <summary> SVA_Flags (uint8_t)   bit 7 - alarm (z fw V4)
				/// <para>bit 6 = zobrazeni tlaku 2, 1 = on, 0 = off</para>
				/// <para>bit 5 = zobrazeni teploty, 1 = on, 0 = off</para>
				/// <para>bit 4 = reset suma ImpNP, 1 = on, 0 = off</para>
				/// <para>bit 3 = reset suma Imp, 1 = on, 0 = off</para>
				/// <para>bit 2 = format ModBus, 1 = first big endian hl, pak lb, 0 = first big endian lh, pak hi</para>
				/// <para>bit 1 = format vystupu COM2, 1 = RS232, 0 = RS485</para>
				/// <para>bit 0 = odvysilat pakety po 1 s, 1 = on, 0 = off</para>
				/// </summary>
				flags = br.ReadByte();
				/// <summary> SVA_Tlak1Offset (float) </summary>
				Tlak1Offset = br.ReadSingle();
				/// <summary> SVA_Tlak2Offset (float) </summary>
				Tlak2Offset = br.ReadSingle();
				/// <summary> SVA_SpustRychl (uint8_t) 0x0A=1 fast, 0x14=2 fast </summary>
				SpustRychl = br.ReadByte();
				/// <summary> StatAlarm (uint8_t[]) </summary>
                statAlarm = br.ReadBytes(statAlarm.Length);
				/// <summary> SVA_PAtm (float) 0,96 až 1,04 MPa </summary>
				AtmTlak = br.ReadSingle();
				/// <summary> SVA_Vyska (float) -1000 až 10000 m</summary>
				Vyska = br.ReadSingle();
				/// <summary> SVA_ZTepl (float) -50 až 200°C </summary>
				NormTepl = br.ReadSingle();
				/// <summary> SVA_ZPrTl (float) 0 až 0.2 MPa</summary>
				NormTlak = br.ReadSingle();
				/// <summary> prepocImp[0] (uint16_t) parametr se nepouziva, ale musi tu byt kvuli zarovnani :( protoze za nim je misto (float) v toy strct PARAM</summary>
				/// <remarks> 
				/// NOTE++ - justovani za tímto fieldem atd podle structu na fw compactAHo V5
				/// memory alignment
				/// http://en.wikibooks.org/wiki/C_Programming/Common_practices#Data_structure_alignment 
				/// 255 pro kontrolu na PC je to jedno, je to tam kvuli fw V4, je to jen maskovaci field </remarks>
				PrepImp = br.ReadBytes(PrepImp.Length);
				/// <summary> ???</summary>
               unused = br.ReadBytes(unused.Length);
				/// <summary> Chksum (uint8_t) </summary>
				Chksum = br.ReadByte();

				/// <summary> SVA_Naz_ImpS (raw format) </summary>
				Impuls2JednotkaRaw = br.ReadBytes(Impuls2JednotkaRaw.Length);
				/// <summary> SVA_Naz_Imp2NP (raw format) </summary>
				Impuls2NazevPrutRaw = br.ReadBytes(Impuls2NazevPrutRaw.Length);
				/// <summary> SVA_Jed_ImpNP2 (raw format) </summary>
				Impuls2JednotkaPrutRaw = br.ReadBytes(Impuls2JednotkaPrutRaw.Length);
				/// <summary> SVA_Digit_ImpS (float) </summary>
				Impuls2Digit = br.ReadSingle();
				/// <summary> ??? (float) </summary>
				free3 = br.ReadSingle();

				/// <summary> SVA_NazBit1 (raw format) </summary>
				Bin1NazevRaw = br.ReadBytes(Bin1NazevRaw.Length);
				/// <summary> SVA_NazBit2 (raw format) </summary>
				Bin2NazevRaw = br.ReadBytes(Bin2NazevRaw.Length);
				/// <summary> SVA_NazBit3 (raw format) </summary>
				Bin3NazevRaw = br.ReadBytes(Bin3NazevRaw.Length);
				/// <summary> SVA_NazBit4 (raw format) </summary>
				Bin4NazevRaw = br.ReadBytes(Bin4NazevRaw.Length);
				/// <summary> SVA_NazBit5 (raw format) </summary>
				Bin5NazevRaw = br.ReadBytes(Bin5NazevRaw.Length);
				/// <summary> SVA_NazBit6 (raw format) </summary>
				Bin6NazevRaw = br.ReadBytes(Bin6NazevRaw.Length);
				/// <summary> SVA_NazBit7 (raw format) </summary>
				Bin7NazevRaw = br.ReadBytes(Bin7NazevRaw.Length);
				/// <summary> SVA_NazBit8 (raw format) </summary>
				Bin8NazevRaw = br.ReadBytes(Bin8NazevRaw.Length);
				/// <summary> Bin[] 0-0001(inicializace), 0-1111(bin vystupy)</summary>
				Bin = br.ReadBytes(Bin.Length);

				/// <summary> SVA_OutKoef[0] (float) Vystup 1 je to NE teplota(PC) </summary>
				Out1Koef = br.ReadSingle();
				/// <summary> SVA_OutKoef[1] (float) </summary>
				Out2Koef = br.ReadSingle();
				/// <summary> SVA_dis_Ana[0] (DisAna) nastaveni funkce analogoveho vystupu, hodnoty: [none, P1, P2, T, ImP, ImPP] = [0, 1, 2, ...]</summary>
				Analog1 = br.ReadByte();
				/// <summary> SVA_DisAna[0][1] (DisAna) min mereni hodnoty analogoveho vystupu</summary>
				Analog1Min = br.ReadSingle();
				/// <summary> SVA_DisAna[0][2] (DisAna) max mereni hodnoty analogoveho vystupu</summary>
				Analog1Max = br.ReadSingle();
				/// <summary> SVA_dis_Ana[1] (DisAna)</summary>
				Analog2 = br.ReadByte();
				/// <summary> SVA_DisAna[1][1] (DisAna)</summary>
				Analog2Min = br.ReadSingle();
				/// <summary> SVA_DisAna[1][2] (DisAna)</summary>
				Analog2Max = br.ReadSingle();

				/// <summary> Vyrobni cislo teploty</summary>
				VyrobniCisloTeplotyRaw = br.ReadBytes(VyrobniCisloTeplotyRaw.Length);

				/// <summary> SVA_Jed_Imp nebo free (v Prepnuti)</summary>
				free4 = br.ReadByte();
				/// <summary> Pretoceni (uint16_t) v Prep.impulsu</summary>
				Pretoceni = br.ReadUInt16();
				/// <summary> SVA_Jed_Imp nebo free (v Prepnuti)</summary>
				Impuls1JednotkaRaw = br.ReadBytes(Impuls1JednotkaRaw.Length);
				/// <summary> SVA_ImpulsOut1 (byte) casove zpozdeni </summary>
				Impuls1Vystup = br.ReadByte();
				/// <summary> SVA_ImpulsOut2 (byte) casove zpozdeni </summary>
				Impuls2Vystup = br.ReadByte();

				/// <summary> Chksum1 (uint8_t) </summary>
				Chksum1 = br.ReadByte();

				/// <summary> CisloStanice (RS) </summary>
				CisloStaniceRaw = br.ReadBytes(CisloStaniceRaw.Length);
				/// <summary> AdrVSite (RS) < 255 </summary>
				AdresaVSiti = br.ReadUInt16();
				/// <summary> PortAMxx (uint8_t) 1=COM1, 2=COM2 </summary>
				Port = br.ReadByte();
				/// <summary> JazykPar (uint8_t) slouzi pro nahrani parametru v jazykove verzi CZ nebo UK </summary>
				JazykPar = br.ReadByte();
				/// <summary> JazykEldat (uint8_t) stejna jako predchozi</summary>
				JazykEldat = br.ReadByte();
				/// <summary> VCislo (RS) </summary>
				Master = br.ReadByte();
				/// <summary> BJZ1 (RS) </summary>
				RychlostRS232 = br.ReadByte();
				/// <summary> BJZ2 (RS) </summary>
				RychlostProud = br.ReadByte();
				/// <summary> IrBaud (RS) </summary>
				RychlostIR = br.ReadByte();
				/// <summary> IrDa (RS) </summary>
				RychlostIrDa = br.ReadByte();
				/// <summary> ModeVystImp; V1 BUG, kvuli problemu s jump table se nedal na V1 pouzivat </summary>
				ModeVystImp = br.ReadByte();

				/// <summary> SVA_Vys1KZ00 vystupni kod </summary>
				KZ1VytRaw = br.ReadBytes(KZ1VytRaw.Length);
				/// <summary> SVA_Vly1KZ00 nastupni kod </summary>
				KZ1InicRaw = br.ReadBytes(KZ1InicRaw.Length);

				/// <summary> Tlak1DigitPrep (float) </summary>
				Tlak1DigitPrep = br.ReadSingle();
				/// <summary> Tlak1OfsPrep (float) </summary>
				Tlak1OfsPrep = br.ReadSingle();
				/// <summary> Tlak2DigitPrep (float) </summary>
				Tlak2DigitPrep = br.ReadSingle();

				/// <summary> SVA_Vys2KZ00 vystupni kod </summary>
				KZ2VytRaw = br.ReadBytes(KZ2VytRaw.Length);
				/// <summary> SVA_Vly2KZ00 nastupni kod </summary>
				KZ2InicRaw = br.ReadBytes(KZ2InicRaw.Length);
				/// <summary> Tlak2OfsPrep (float) </summary>
				Tlak2OfsPrep = br.ReadSingle();
				/// <summary> TeplDigitPrep (float) </summary>
				TeplDigitPrep = br.ReadSingle();
				/// <summary> TeplOfsPrep (float) </summary>
				TeplOfsPrep = br.ReadSingle();
				/// <summary> RS232 funkce (byte) </summary>
				RS2321 = br.ReadByte();

				/// <summary> RS232VystRaw (RS) vystupni retezec </summary>
				RS232VytRaw = br.ReadBytes(RS232VytRaw.Length);
				/// <summary> RS232InicRaw (RS) nastupni retezec </summary>
				RS232InicRaw = br.ReadBytes(RS232InicRaw.Length);
				/// <summary> RS232PrechodRaw (RS) prechod v BCD </summary>
				RS232PrechodRaw = br.ReadBytes(RS232PrechodRaw.Length);
				/// <summary> SluzbaImp1 (RS) </summary>
				SluzbaImp1 = br.ReadUInt16();
				/// <summary> SluzbaImp2 (RS) </summary>
				SluzbaImp2 = br.ReadUInt16();

				/// <summary> SVA_NazIMP1-02 (raw format) </summary>
				Impuls1NazevRaw = br.ReadBytes(Impuls1NazevRaw.Length);
				/// <summary> SVA_NazIMP2-02 (raw format) </summary>
				Impuls2NazevRaw = br.ReadBytes(Impuls2NazevRaw.Length);
				/// <summary> SVA_KodZoob (byte[]) Prejmenovat na "PIN"???</summary>
				KZ = br.ReadBytes(KZ.Length);
				/// <summary> Interval (byte) </summary>
				SerSleep = br.ReadByte();
				/// <summary> Pocet opakovani alarmniho telegramu (byte) </summary>
				AlarmRepeat = br.ReadByte();
				/// <summary> Cas platnosti alarmu (byte) </summary>
				AlarmTimeout = br.ReadByte();
				/// <summary> Adresa prijemce alarmniho hlaseni v MBUSu nebo S485 </summary>
				AlarmAdresa = br.ReadUInt16();
				/// <summary> Linka pro prijem alarmniho hlaseni(COMx + typ formatu: hex/dec) </summary>
				AlarmPort = br.ReadByte();
				/// <summary> SVA_Komp (char *) kompenzace </summary>
				KompRaw = br.ReadBytes(KompRaw.Length);

				/// <summary> unused </summary>
				unused1 = br.ReadBytes(unused1.Length);
				
				/// <summary> Chksum2 (uint8_t) </summary>
				Chksum2 = br.ReadByte();

				// Delka becomes the number of bytes actually consumed, which replaces the 768
				// default. If this sum differs from the expected record size, the layout above no
				// longer matches the block.
				Delka = (ushort)(memStream.Position - StartPosition);

				// This returns the absolute stream position after the record, not its length, so a
				// caller can continue reading the next record from here.
				return memStream.Position;
			}
			#endregion
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private System.UInt16 delka = 0x300;
		}
	}
}
