namespace Obvivo.Comms.Core.DataFabric
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using System.Text.RegularExpressions;
    
    public partial class PARAM
    {
        #region SYSTEMDATA
        /// <summary>
        /// Obsahuje globální nastavení panelu Dokument diagnostika. Nastavuje se v menu Nastavení dokumentu v Měřicím panelu.
        /// </summary>
        /// <remarks>	<para><b>ID TAGu = 0x1022</b></para>
        /// <para>	<b>Délka TAGu = 320 Byte</b></para>
        /// <para>	<b>Typ TAGu = CT_System</b></para>
        /// <para>	<b>Nachází se v </b></para>
        /// </remarks>	
        public partial class SYSTEMDATA : OBJEKTDATA
        {
            #region paramStructVar
            /// <summary>
            /// Délka TAGu
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get { return delka; } internal set { delka = value; } }
            
            /// <summary>
            /// ASCII řetězec a znaková sada NazevStanice respektuje jazyk pristroje
            /// </summary>
            /// <remarks>	<para><b>13 Byte</b></para>
            /// </remarks>	
            public string NazevStanice{
                get	{
                    // Read with the encoding of the device language; the setter uses the same code
                    // page table, so both follow JazykPristroje.
                    string s = EntityFabric.GetString(this.NazevStaniceRaw,this.GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.NazevStaniceRaw, Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            
            /// <summary>
            /// String pro cesty
            /// </summary>
            /// <remarks>	<para><b>Konvertovany checkSum string</b></para>
            /// </remarks>	
            public string NazevStaniceJakoCesta{
                get	{
                    // Every run of characters other than ASCII letters and digits becomes a single
                    // underscore, e.g. "Stanice 1/A" becomes "Stanice_1_A", so the name can be
                    // used in a file path.
                    string s = Regex.Replace(this.NazevStanice,"[^A-Za-z0-9]+","_");
                    return s;
                }
            }
            
            /// <summary>
            /// Mění obsah tabulky AT příkazů modemu. Hodnotu nelze ručně nastavit v Obvivo Comm a používá jí pouze EDIS. 
            /// </summary>
            /// <remarks>	<para><b>31 Byte</b></para>
            /// </remarks>	
            public string ModemInicializace{
                get	{
                    // No encoding is passed for modem strings, so they are not tied to the device
                    // language.
                    string s = EntityFabric.GetString(this.ModemInicializaceRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.ModemInicializaceRaw,null);
                }
            }
            
            /// <summary>
            /// Telefonní číslo. V Obvivo Comm nelze nastavit, používá pouze ELCOR FW pro automatické vytáčení.  
            /// </summary>
            /// <remarks>	<para><b>31</b></para>
            /// </remarks>	
            public string ModemVytoceni{
                get	{
                    string s = EntityFabric.GetString(this.ModemVytoceniRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.ModemVytoceniRaw,null);
                }
            }
            
            /// <summary>
            /// Mění obsah tabulky AT příkazů modemu. Hodnotu nelze ručně nastavit v Obvivo Comm a používá jí pouze EDIS. 
            /// </summary>
            /// <remarks>	<para><b>31 Byte</b></para>
            /// </remarks>	
            public string ModemZaveseni{
                get	{
                    string s = EntityFabric.GetString(this.ModemZaveseniRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.ModemZaveseniRaw,null);
                }
            }
            
            /// <summary>
            /// Mění obsah tabulky AT příkazů modemu. Hodnotu nelze ručně nastavit v Obvivo Comm a používá jí pouze EDIS. 
            /// </summary>
            /// <remarks>	<para><b>31 Byte</b></para>
            /// </remarks>	
            public string ModemPrikazovyRezim{
                get	{
                    string s = EntityFabric.GetString(this.ModemPrikazovyRezimRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.ModemPrikazovyRezimRaw,null);
                }
            }
            
            /// <summary>
            /// Doplňující řetezec pro inicializace modemu. Není přivolitelným parametrem. Do konce platnosti ELCOR 3 je  používán i novými koncentrátory k inicializaci připojených modemů. (od E 700. Je variabilní buď 12 nebo 13 znaků). Obvivo Comm používá při zápisu jenom jeden řetězec. V případě automatického generování nového TAGU pro nové koncentrátory se rozdělí na dva. 
            /// </summary>
            /// <remarks>	<para><b>12/13 Byte</b></para>
            /// </remarks>	
            public string SpecialInicializace{
                get	{
                    string s = "";
                    // With no owner tree the device generation is unknown and only the first field
                    // is read.
                    if (OwnerTreeStructure != null && !OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                    {
                        // For devices without UmiNovaGeneracePristrojuELCOR3 the two raw fields
                        // form one longer string, read as their concatenation; otherwise only the
                        // first field is shown and SpecialInicializace1Raw is ignored on read.
                        s = EntityFabric.GetString(SpecialInicializaceRaw.Concat(SpecialInicializace1Raw).ToArray(),null);
                    }
                    else
                    {
                        s = EntityFabric.GetString(this.SpecialInicializaceRaw,null);
                    }
                    return s;
                }
                set	{
                    // The buffer spans both raw fields so one string is written across them: the
                    // first SpecialInicializaceRaw.Length bytes go to the first field and the rest
                    // to the second, whatever the device generation; the getter decides whether
                    // the second part is read back.
                    byte[] bb = new byte[SpecialInicializaceRaw.Length + SpecialInicializace1Raw.Length];
                    EntityFabric.StringToArray(value,bb,null);
                    Array.Copy(bb, 0, SpecialInicializaceRaw, 0, SpecialInicializaceRaw.Length);
                    Array.Copy(bb, SpecialInicializaceRaw.Length, SpecialInicializace1Raw, 0, SpecialInicializace1Raw.Length);
                }
            }
            
            /// <summary>
            /// Není variabilní! Svazek čísel telefonu pro interpretaci příchozí SMS. Musí být přesně 78 Byte. Nejsou nepovolené znaky, či chybějící čísla.  
            /// </summary>
            /// <remarks>	<para><b>78</b></para>
            /// </remarks>	
            public string CislaSMS{
                get	{
                    string s = EntityFabric.GetString(this.CislaSMSRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.CislaSMSRaw,null);
                }
            }
            
            /// <summary>
            /// Telefonní kontaktní číslo ze SIM karty. Není aplikačně implementováno.
            /// </summary>
            /// <remarks>	<para><b>31 Byte</b></para>
            /// </remarks>	
            public string ModemCisloSIM{
                get	{
                    string s = EntityFabric.GetString(this.ModemCisloSIMRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.ModemCisloSIMRaw,null);
                }
            }
            
            /// <summary>
            /// Uživatelské jméno na PST pro síťovou komunikaci na FW 1.06. Už není aktuální. 
            /// </summary>
            /// <remarks>	<para><b>19 Byte</b></para>
            /// </remarks>	
            public string UzivatelskeJmeno{
                get	{
                    string s = "";
                    if (OwnerTreeStructure != null && !OwnerTreeStructure.ConstParam.UmiDelsiUzivatelskeJmenoHeslo)
                    {
                        s = EntityFabric.GetString(UzivatelskeJmenoRaw.Concat(UzivatelskeJmeno1Raw).ToArray(),this.GetEncoding());
                    }
                    else
                    {
                        s = EntityFabric.GetString(this.UzivatelskeJmenoRaw,this.GetEncoding());
                    }
                    return s;
                }
                set	{
                    // As with the password, the setter always splits the encoded name over both
                    // raw fields, while the getter reads the second one only on devices without
                    // longer name support.
                    byte[] bb = new byte[UzivatelskeJmenoRaw.Length + UzivatelskeJmeno1Raw.Length];
                    // Encoded with the code page of the device language, so JazykPristroje must be
                    // set before this value, or the bytes will use the wrong code page.
                    EntityFabric.StringToArray(value,bb,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                    Array.Copy(bb, 0, UzivatelskeJmenoRaw, 0, UzivatelskeJmenoRaw.Length);
                    Array.Copy(bb, UzivatelskeJmenoRaw.Length, UzivatelskeJmeno1Raw, 0, UzivatelskeJmeno1Raw.Length);
                }
            }
            
            /// <summary>
            /// Heslo pro datovou komunikaci.
            /// </summary>
            /// <remarks>	<para><b>20 Byte</b></para>
            /// </remarks>	
            [XmlIgnore]
            public string Heslo
            {
                get{
                    byte[] a = HesloRaw.ToArray();
                    // How many raw fields make up the password depends on the device: with longer
                    // user name and password support only HesloRaw is read; without it Heslo1Raw
                    // is appended, and Heslo2Raw as well when the device is also not a CORTEX one.
                    if (OwnerTreeStructure != null && !OwnerTreeStructure.ConstParam.UmiDelsiUzivatelskeJmenoHeslo)
                    {
                        a = HesloRaw.Concat(Heslo1Raw).ToArray();
                        // The repeated null test is redundant inside this branch but keeps the
                        // CORTEX check independent of the outer condition.
                        if (OwnerTreeStructure != null && !OwnerTreeStructure.ConstParam.UmiBytCORTEX)
                        {
                            a = HesloRaw.Concat(Heslo1Raw).Concat(Heslo2Raw).ToArray();
                        }
                    }
                    string s = EntityFabric.GetString(a,GetEncoding());
                    return s;
                }
                set{
                    // The password is encoded once across all three raw fields, so a long value
                    // always fills HesloRaw, then Heslo1Raw, then Heslo2Raw, even when the getter
                    // later reads back fewer of them.
                    byte[] bb = new byte[HesloRaw.Length + Heslo1Raw.Length + Heslo2Raw.Length];
                    EntityFabric.StringToArray(value,bb,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                    Array.Copy(bb, 0, HesloRaw, 0, HesloRaw.Length);
                    Array.Copy(bb, HesloRaw.Length, Heslo1Raw, 0, Heslo1Raw.Length);
                    Array.Copy(bb, HesloRaw.Length + Heslo1Raw.Length, Heslo2Raw, 0, Heslo2Raw.Length);
                }
            }
            
            /// <summary>
            /// PIN pro autentizaci GSM mobilu. Variabilní.
            /// </summary>
            /// <remarks>	<para><b>4/8 Byte</b></para>
            /// </remarks>	
            public string PIN{
                get	{
                    string s = EntityFabric.GetString(this.PINRaw,null);
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.PINRaw,null);
                }
            }
            
            /// <summary>
            /// Verze systému vč. verze hw pro případ automatického nastavení profilu.
            /// </summary>
            /// <remarks>	<para><b>4 Byte</b></para>
            /// </remarks>	
            public string VerzeTelvesu{
                get	{
                    string s = VerzeTelvesuRaw[0] + "." + VerzeTelvesuRaw[1] + "." + VerzeTelvesuRaw[2] + "." + VerzeTelvesuRaw[3];
                    return s;
                }
                set	{
                    // Appending ".0.0.0" pads short input with zeros, so "2.1" becomes 2.1.0.0.
                    // Each part must parse as a byte (0 to 255) or byte.Parse throws; parts beyond
                    // the raw length are ignored.
                    string[] ss = (value + ".0.0.0").Split('.');
                    for (int i = 0; i < VerzeTelvesuRaw.Length; i++)
                    {
                        this.VerzeTelvesuRaw[i] = byte.Parse(ss[i]);
                    }
                }
            }
            
            /// <summary>
            /// ASCII řetězec změny tlaku zadaný uživatelem v Default jednotkách
            /// </summary>
            /// <remarks>	<para><b>32 Byte</b></para>
            /// </remarks>	
            public string TlakDefaultJednotka{
                get	{
                    string s = EntityFabric.GetString(this.TlakDefaultJednotkaRaw,GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.TlakDefaultJednotkaRaw,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            
            /// <summary>
            /// ASCII řetězec změny teploty zadaný uživatelem v Default jednotkách
            /// </summary>
            /// <remarks>	<para><b>32 Byte</b></para>
            /// </remarks>	
            public string TeplotaDefaultJednotka{
                get	{
                    string s = EntityFabric.GetString(this.TeplotaDefaultJednotkaRaw,GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.TeplotaDefaultJednotkaRaw,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            
            /// <summary>
            /// ASCII řetězec změny délky (výšky) zadaný uživatelem v Default jednotkách
            /// </summary>
            /// <remarks>	<para><b>32 Byte</b></para>
            /// </remarks>	
            public string VyskaDefaultJednotka{
                get	{
                    string s = EntityFabric.GetString(this.VyskaDefaultJednotkaRaw,GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.VyskaDefaultJednotkaRaw,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            
            /// <summary>
            /// ASCII řetězec změny spalneTepla zadaný uživatelem v Default jednotkách
            /// </summary>
            /// <remarks>	<para><b>32 Byte</b></para>
            /// </remarks>	
            [XmlIgnore]
            public string SpalneTeploDefaultJednotka{
                get	{
                    string s = EntityFabric.GetString(this.SpalneTeploDefaultJednotkaRaw,GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.SpalneTeploDefaultJednotkaRaw,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            
            /// <summary>
            /// ASCII řetězec změny hutosti zadané uzivatelem v Default jednotkách
            /// </summary>
            /// <remarks>	<para><b>32 Byte</b></para>
            /// </remarks>	
            public string HutnotaDefaultJednotka{
                get	{
                    string s = EntityFabric.GetString(this.HutnotaDefaultJednotkaRaw,GetEncoding());
                    return s;
                }
                set	{
                    EntityFabric.StringToArray(value,this.HutnotaDefaultJednotkaRaw,Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
                }
            }
            #endregion
            
            #region paramStructProp

            #region AtributyVlastností
            /// <summary>
            /// Maximální počet registrovaných velicin v HRU přístroje (definováno v constantách. Jeho hodnota je obsažena v tomto constantách. Je závislý na typu komunikace.
            /// </summary>
            public int MaximalniPocetZarizeni
            {
                get
                {
                    int rvalue=0;

                    // Unknown types give zero rather than throwing on the dictionary lookup.
                    if (!Constants.VlastnostiTypu.ContainsKey(this.Typ))
                    {
                        return rvalue;
                    }

                    // The limit always comes from the HODNOTYCITACU entry; only the column (K4,
                    // ELCOR 3 or RTU) depends on the type of this system.
                    if (this.Typ == Enums.TYP.SYSTEMDATCOMK4)
                    {
                        rvalue = Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeK4;
                    }
                    else
                    {
                        if (Constants.VlastnostiTypu[this.Typ].JeSystemElcor3)
                        {
                            rvalue = Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeEL3;
                        }
                        else
                        {
                            rvalue = Constants.VlastnostiTypu[Enums.TYP.HODNOTYCITACU].MaximalniPocetVelicinVeRTU;
                        }
                    }
                    return rvalue;
                }
            }

            #endregion
            
            #region StrForUserInterface
            /// <summary>
            /// Vyčítá nebo nastavuje použitý výpočet zadaný uživatelem v systému. Nastavuje se v panelu Nastavení dokumentu, záložka Fakt.konstanty. Platí pro variantu AMR a ELCOR 3. U Elcor-2 je hodnota pevně daná v ObvivoCommu jako typ výpočtu podle AGA-8.
            /// </summary>
            [XmlIgnore]
            public string PrepocetPodleNormyStr
            {
                get
                {
                    // ELCOR 3 capable devices use a different text list for standards, so the same
                    // numeric value can map to different names.
                    string str = ResourceString.GetStringPole(this.Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara, (byte)this.PrepocetPodleNormy);
                    return str;
                }
                set
                {
                    // The text is resolved against the same list chosen by Umi_ELCOR3 as the
                    // getter, so that flag must be settled before setting this value.
                    this.PrepocetPodleNormy = (Enums.PREPOCETPODLENORMY)ResourceString.GetIdArray(value, this.Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje jazyk přístroje a tím pádem i znakovou sadu.
            /// </summary>
            [XmlIgnore]
            public string JazykPristrojeStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleJazykaPristroje, this.JazykPristroje);
                    return str;
                }
                set
                {
                    this.JazykPristroje = ResourceString.GetIdArray(value, Constants.TxtPoleJazykaPristroje);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje typ modemu zapojeného v koncentrátoru. Jelikož se používá EXT a INT modem od stejného výrobce, ale s jiným výčtem, byla zavedena Properties, která to sjednotí, aby se nemusely obě položky testovat.
            /// </summary>
            [XmlIgnore]
            public string TypModemuStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleTypModemu, (byte)this.TypModemu);
                    return str;
                }
                set
                {
                    this.TypModemu = (Enums.TYPMODEMU)ResourceString.GetIdArray(value, Constants.TxtPoleTypModemu);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje periodu  připojení k centrále, ve které jsou logovány registrační SMS o stavu koncentrátoru. Nastavuje se v konfiguračním okně pro GSM/GPRS typ komunikace.
            /// </summary>
            [XmlIgnore]
            public string PeriodaPosilaniRegistrDiagnStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPolePeriodaPosilaniRegistrDiagn, this.PeriodaPosilaniRegistrDiagn);
                    return str;
                }
                set
                {
                    this.PeriodaPosilaniRegistrDiagn = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaPosilaniRegistrDiagn);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje index používaného typu autentizace v konfiguračním okně.Typ percentage je stálý, v konfiguračním okně se ani nenastavuje.
            /// </summary>
            [XmlIgnore]
            public string ModAutentizaceStr
            {
                get {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleModAutentizace, (byte)this.ModAutentizace);
                    return str;
                }
                set {
                    this.ModAutentizace = (Enums.TYPAUTHENTIC)ResourceString.GetIdArray(value, Constants.TxtPoleModAutentizace);
                }
            }
            
            /// <summary>
            /// Vyčítá, pro jaké regiony se bude systém nastavovat
            /// </summary>
            [XmlIgnore]
            public string RegionPouzitiStr
            {
                get
                {
                    // Read-only; the region enum value is used directly as an index into
                    // TxtREGIONPOUZITI.
                    string str = Constants.TxtREGIONPOUZITI[(byte)this.RegionPouziti];
                    return str;
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje rozdíl v čase od UTC v případě, že je nastaven (na přístroji) pro region ČSN 475100 a je zároveň platný. Nastavuje se v Nastavení dokumentu panelu Měřicí vývoj - Nastavení kalendáře - Změna letního a zimního času.
            /// </summary>
            [XmlIgnore]
            public string RegionDSTStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleDST, (byte)this.RegionDST);
                    return str;
                }
                set
                {
                    this.RegionDST = (Enums.REGIONDST)ResourceString.GetIdArray(value, Constants.TxtPoleDST);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje periodu fakturačního archivu nastavenou uživatelem
            /// </summary>
            [XmlIgnore]
            public string ArchivFakturacePeriodaStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPolePeriodaFakturacnihoArchivu, this.ArchivFakturacePerioda);
                    return str;
                }
                set
                {
                    this.ArchivFakturacePerioda = ResourceString.GetIdArray(value, Constants.TxtPolePeriodaFakturacnihoArchivu);
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje důvod pro postup fakturačního archivu.
            /// </summary>
            [XmlIgnore]
            public string PricinaPrepnutiFakturaceStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, (byte)this.PricinaPrepnutiFakturace);
                    return str;
                }
                set
                {
                    this.PricinaPrepnutiFakturace = (Enums.FA_BILL)ResourceString.GetIdArray(value, Constants.TxtPoleCTR_TypeDateTime);
                }
            }
            
            /// <summary>
            /// Vyčítá podmínky pro přepočet speleného tepla podle normy. Vztahuje se k typu přepočtu podle ISO 6976.
            /// </summary>
            [XmlIgnore]
            public string PodminkyProSpalneTeploStr
            {
                get
                {
                    // Read-only; the enum value is used directly as an index into
                    // TxtPrepocetSpalnehoTepla.
                    string str = Constants.TxtPrepocetSpalnehoTepla[(int)this.PodminkyProSpalneTeplo];
                    return str;
                }
            }
            
            /// <summary>
            /// Vyčítá nebo nastavuje podmínky pro přepočet hutnosti podle normy. Vztahuje se k výpočtu podle AGA-8 gross a BS31.3.
            /// </summary>
            [XmlIgnore]
            public string PodminkyProHutnotuStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPrepocetHustoty, this.PodminkyProHutnotu);
                    return str;
                }
                set
                {
                    this.PodminkyProHutnotu = ResourceString.GetIdArray(value, Constants.TxtPrepocetHustoty);
                }
            }

            /// <summary>
            /// Vyčítá nebo nastavuje význam přepínače.
            /// </summary>
            [XmlIgnore]
            public string Bit_VyznamPrepinaceStr
            {
                get
                {
                    string str = ResourceString.GetStringPole(Constants.TxtPoleVyznamPrepinace, (byte)this.Bit_VyznamPrepinace);
                    return str;
                }
                set
                {
                    this.Bit_VyznamPrepinace = (Enums.PREPINAC)ResourceString.GetIdArray(value, Constants.TxtPoleVyznamPrepinace);
                }
            }
            #endregion

            #region Objekt stringy
            /// <summary>
            /// Nazev systemu jako sestavy jednotlivých části systému.
            /// </summary>
            public string Nazev
            {
                get{
                    // Without an owner tree the OEM and device variant fall back to 0.
                    Enums.OEM_Version OEM = this.OwnerTreeStructure != null ? (Enums.OEM_Version)this.OwnerTreeStructure.ConstParam.oem : 0;
                    byte vp = this.OwnerTreeStructure != null ? (byte)this.OwnerTreeStructure.ConstParam.VariantaPristroje : (byte)0;
                    
                    Func<AvailableTyp, bool> fline = q => q.TypHW == vp;
                    // An OEM value outside the enum is replaced by PELMELIO so the name table
                    // index stays valid.
                    if (!Enum.IsDefined(typeof(Enums.OEM_Version), OEM))
                    {
                        OEM = Enums.OEM_Version.PELMELIO;
                    }
                    string nazev = "Elcor";
                    // The device variant is matched on TypHW; if none matches, the default name
                    // "Elcor" is kept.
                    string jmeno = Constants.VelicinyAvailable[Enums.MENU.Pristroj].Find(new Predicate<AvailableTyp>(fline))?.Nazev;
                    if (!string.IsNullOrEmpty(jmeno))
                    {
                        nazev = Constants.NameByOEM[jmeno][(byte)OEM];
                        // An empty name for this OEM falls back to the name at index 0.
                        if (nazev==string.Empty)
                        {
                            nazev = Constants.NameByOEM[jmeno][0];
                        }
                    }

                    string rvalue = string.Format(ResourceString.GetString("txtNazevSystemu", GetCultureInfo()), nazev, this.Adresa1, this.Adresa2);
                    return rvalue;
                }
            }
            #endregion

            #endregion
            
            #region paramStructMethods
            /// <summary>
            /// Pro daný popisovač SYSTEMDATA vrátí kódovou stránku poměrovanou k jazyku přístroje, ve kterém jsou stránky uloženy pro daný objekt.
            /// </summary>
            /// <returns>Kódvá tránka Windows</returns>
            public System.Text.Encoding GetEncoding()
            {
                return System.Text.Encoding.GetEncoding(Constants.PrevodJazykaPristrojeNaKodovouStranku[(int)this.JazykPristroje]);
            }
            
            /// <summary>
            /// Vyhledá maximální povolený počet velicins pro daný popisovač.
            /// </summary>
            /// <param name="TypVeliciny">Typ velicin z Enum.TYP.XYZ, ve kterém jsou velicins po datové,odchozí,příchozí</param>
            /// <returns>Počet velicin dedinovaný v constantách</returns>
            public int MaximalniPocetVelicin(Enums.TYP TypVeliciny)
            {
                // A type missing from the table yields zero allowed items.
                if (!Constants.VlastnostiTypu.ContainsKey(TypVeliciny))
                {
                    return 0;
                }

                // Pico and UltraPico ELCOR 3 systems allow exactly one modem regardless of the
                // table.
                if (Enums.In(Typ, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3) && TypVeliciny == Enums.TYP.MODEM)
                {
                    return 1;
                }

                if (Typ == Enums.TYP.SYSTEMDATCOMK4)
                {
                    return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeK4;
                }
                else
                {
                    // Note that Typ of this object is looked up without a ContainsKey check, so a
                    // system type absent from VlastnostiTypu throws KeyNotFoundException.
                    if (Constants.VlastnostiTypu[Typ].JeSystemElcor3)
                    {
                        return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeEL3;
                    }
                    else
                    {
                        return Constants.VlastnostiTypu[TypVeliciny].MaximalniPocetVelicinVeRTU;
                    }
                }
            }

            /// <summary>
            /// Vrací podporované přepočty podle normy s jejich textovými názvy
            /// </summary>
            /// <returns>Slovník přepočet - název</returns>
            public Dictionary<object, string> SupportedPrepocetPodleNormy()
            {
                Dictionary<object, string> rvalue = new Dictionary<object, string>();
                foreach (Enums.PREPOCETPODLENORMY prepocet in Enum.GetValues(typeof(Enums.PREPOCETPODLENORMY)))
                {
                    // The names depend on Umi_ELCOR3, but every enum value is listed whether or
                    // not the device supports it.
                    rvalue.Add(prepocet, ResourceString.GetStringPole(this.Umi_ELCOR3 ? Constants.TxtPoleTypyNorem : Constants.TxtPoleTypyNoremStara, (byte)prepocet));
                }
                return rvalue;
            }

            /// <summary>
            /// Kontroluje povolenou kombinaci kombinaci RegionPouziti, PrepocetPodleNormy a Typ přístroje v závislosti na asociaci kombinací v tabulce v Constantách
            /// </summary>
            /// <param name="region">Vstupní  region pouziti</param>
            /// <param name="prepocet">Vstupní prepočet</param>
            /// <param name="verzeSW">Verze SW přístroje</param>
            /// <returns>True, pokud kombinace je platná, false, pokud ne</returns>
            public bool JeMoznaKombinaceRegionNorma(Enums.REGIONPOUZITI region, Enums.PREPOCETPODLENORMY prepocet, double verzeSW)
            {
                // The casts to byte cannot be negative, so the lower checks never fail; the upper
                // checks assume enum values are numbered from zero without gaps, since they
                // compare against the count of names.
                if ((byte)region < 0 || (byte)region >= Enum.GetNames(typeof(Enums.REGIONPOUZITI)).Length || (byte)prepocet < 0 || (byte)prepocet >= Enum.GetNames(typeof(Enums.PREPOCETPODLENORMY)).Length)
                {
                    return false;
                }

                switch (Typ)
                {
                    case Enums.TYP.SYSTEMDATCOMRTU:
                    case Enums.TYP.SYSTEMDATCOM2:
                    case Enums.TYP.SYSTEMDATCOMAMR2:
                    case Enums.TYP.SYSTEMDATCOMK4:
                    case Enums.TYP.SYSTEMDATCOMAMR3:
                        // All communicator types share row 0 of the AMR table, so the region is
                        // ignored for them.
                        return Constants.MoznaKombinaceRegionNormaAMR[0, (byte)prepocet];
                    case Enums.TYP.SYSTEMELCOR2:
                        // ELCOR 2 in the ELCOR region with software 2.20 or newer accepts these
                        // two standards even if the table row does not allow them.
                        if ((byte)region == (byte)Enums.REGIONPOUZITI.ELCOR && Enums.In(prepocet, Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC, Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3)
                            && verzeSW >= 2.20)
                        {
                            // ELCOR2 verze 2.2 umi i GOST
                            return true;
                        }
                        return Constants.MoznaKombinaceRegionNormaElcor2[(byte)region, (byte)prepocet];
                    case Enums.TYP.SYSTEMMELCOR2:
                    case Enums.TYP.SYSTEMMAXELCOR2:
                    case Enums.TYP.SYSTEMNANOELCOR:
                    case Enums.TYP.SYSTEMPICOELCOR:
                    case Enums.TYP.SYSTEMPICODATCOM:
                        return Constants.MoznaKombinaceRegionNormaMiniMaxiElcor[(byte)region, (byte)prepocet];
                    case Enums.TYP.SYSTEMNANOELCOR3:
                    case Enums.TYP.SYSTEMMELCOR3:
                    case Enums.TYP.SYSTEMLITEELCOR3:
                        // SGERGmodH2 is allowed only for software 1.260 up to below 2.00 and for
                        // 2.260 up to below 3.00; e.g. 1.25, 2.10 and 3.00 are rejected.
                        if (Enums.In(prepocet, Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
                            && (verzeSW < 1.260 || verzeSW >= 3.00 || (verzeSW >= 2.00 && verzeSW < 2.260)))
                        {
                            // SGERGmodH2 od VSW 1.26
                            return false;
                        }
                        return Constants.MoznaKombinaceRegionNormaElcor3[(byte)region, (byte)prepocet];
                    case Enums.TYP.SYSTEMPICOELCOR3:
                    case Enums.TYP.SYSTEMULTRAPICOELCOR3:
                        // Same rule with lower limits: 1.240 up to below 2.00 and 2.240 up to
                        // below 3.00.
                        if (Enums.In(prepocet, Enums.PREPOCETPODLENORMY.PREPOCET_SGERGmodH2)
                            && (verzeSW < 1.240 || verzeSW >= 3.00 || (verzeSW >= 2.00 && verzeSW < 2.240)))
                        {
                            // SGERGmodH2 od VSW 1.24
                            return false;
                        }
                        return Constants.MoznaKombinaceRegionNormaElcor3[(byte)region, (byte)prepocet];
                    default:
                        return false;
                }
            }
            
            public bool JeMoznaKombinaceRegionNorma()
            {
                // Requires an owner tree, because the software version comes from its ConstParam;
                // a null owner throws here.
                return this.JeMoznaKombinaceRegionNorma(this.RegionPouziti, this.PrepocetPodleNormy, this.OwnerTreeStructure.ConstParam.iVerzeSW);
            }

            /// <summary>
            /// Vrací součet složek složení plynu
            /// </summary>
            /// <returns>Součet složek</returns>
            public float GasCompositionSum()
            {
                float rvalue = 0.0F;

                // Only AGA-8 92DC and GOST 30319-3 have a defined component list; every other
                // standard returns 0. The GOST sum leaves out H2S, H2O, O2, Ar, CO and C7 to C10
                // components.
                switch (this.PrepocetPodleNormy)
                {
                    case Enums.PREPOCETPODLENORMY.PREPOCETAGA8_92DC:
                        rvalue = this.CO2 + this.H2 + this.N2_H2 + this.H2S + this.He + this.H2O + this.O2 + this.Ar + this.CO + this.C1H4 + this.C2H6 + this.C3H8 + this.iC4H10 + this.nC4H10 + this.iC5H12 + this.nC5H12 + this.C6H14 + this.C7H16 + this.C8H18 + this.C9H20 + this.C10H22;
                        break;
                    case Enums.PREPOCETPODLENORMY.PREPOCET_GOST_30319_3:
                        rvalue = this.CO2 + this.H2 + this.N2_H2 + this.He + this.C1H4 + this.C2H6 + this.C3H8 + this.iC4H10 + this.nC4H10 + this.iC5H12 + this.nC5H12 + this.C6H14;
                        break;
                    default:
                        break;
                }
                return rvalue;
            }
            #endregion

            #region paramStructPropertys
            /// <summary>
            /// HW typ přístroje odpovídá nejbližšímu HW typu v Enum.Typu.
            /// </summary>
            public Enums.TYP TypHW
            {
                get
                {
                    // The second entry of the conversion pair is taken as the hardware type; types
                    // without an entry give ZADNY.
                    if (Constants.TYPHWPrevody.ContainsKey(Typ))
                    {
                        return Constants.TYPHWPrevody[Typ][1];
                    }

                    return Enums.TYP.ZADNY;
                }
            }
            #endregion

            #region TridaVlastnosti

            #region OBJEKTCISLODATA
            /// <summary>
            /// Redukuje všechny nutné properties všech objektů SYSTEMDATA pro základní funkčnost
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                // All three address objects are converted together so the address data stays
                // consistent across them.
                AdresaBituChybaSite.AdresaDatDoOBJEKTDATA();
                AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
            }

            /// <summary>
            /// Redukuje všechny nutné properties všech objektů SYSTEMDATA pro základní funkčnost
            /// </summary>
            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaBituChybaSite.OBJEKTDATADoAdresaDat();
                AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
            }

            /// <summary>
            /// Redukuje všechny nutné properties všech objektů SYSTEMDATA pro základní funkčnost
            /// </summary>
            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaBituChybaSite.TypCisloDoOBJEKTDATA();
                AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
            }

            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt,OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaBituChybaSite.Replace(TypCisloObjekt,TypCisloObjektNew);
                AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                // Names are assigned on every call so each returned entry can be identified by its
                // property name.
                AdresaBituChybaSite.Meno = "AdresaBituChybaSite";
                AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu";
                AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu";

                List<ADRESATYPCISLO> rvalue = new List<ADRESATYPCISLO>() {
                AdresaBituChybaSite        ,
                AdresaVstBituOvlModemu     ,
                AdresaVystBituOvlModemu     };

                return rvalue;
            }
            #endregion

            #endregion
        }
        #endregion
    }
}
