namespace Obvivo.Comms.Core.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources
    {
        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrepocitaciCislo1
        {
            get
            {
                string obj = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671342), resourceCulture);
                return obj;
            }
        }

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrepocitaciCislo2
        {
            get
            {
                string obj = ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671300), resourceCulture);
                return obj;
            }
        }

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrepocitavaciCislo => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589543), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPristroj => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040563143), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniNahrObjem => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040590861), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniNahrObjem1 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671266), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniNahrObjem2 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671257), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniObjem => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040591019), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniObjem1 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671732), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSProvozniObjem2 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671727), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrutok => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589381), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrutokKor => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589364), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrutokNormovany => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589354), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSPrutokStat => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589653), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSQuickButtonMapa => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040534848), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSRealInterni => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671686), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSRovnice => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040534926), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSRychlyArchiv => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040533135), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSetpoint => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589314), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSMSCTR => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040533182), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSMSTXT => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040533161), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSpinac => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040590682), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSStatus => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040564555), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSStupenKompresibility => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589506), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSStupenKompresibility1 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671674), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSStupenKompresibility2 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671636), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSumaAlarmu => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040535017), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSumaVolani => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040535004), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSSYNCHRCASU => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040533209), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTeplota => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040592223), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTeplotaT1 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671606), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTeplotaT2 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671588), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTimer => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589811), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTlak => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040592254), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTlakP1 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671578), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSTlakP2 => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671557), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSVolani => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040607884), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSVolaniMapa => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040533144), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSVybityAkumulator => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040590717), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSVyhrevnost => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040589426), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSZatez => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040590661), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string DSZavreno => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040609579), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string durationText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671540), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string enabledText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671531), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string encryptCommunicationText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671513), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string encryptionText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671992), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string endText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671981), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string enterText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671967), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errAndNaKonci => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560879), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybiIndex => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560826), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybiLevaZavorka => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560814), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybiOperand => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560772), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybiPravaZavorka => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560766), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybiUkonceniZavor => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560725), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybnyOperator => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560689), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errChybnyZnak => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560681), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errDesetinyIndex => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560669), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errDlouhaRovnice => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561140), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errLongOperace => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561135), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errMensiNaKonci => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561088), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errNegaceNaKonci => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561082), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errNekompatibilniTypy => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561069), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errNePrirazovat => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040561033), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errObsahuje2Desetiny => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560995), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errOrNaKonci => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560990), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errSlozitaRovnice => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560973), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errSpatneHex => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560933), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string errVetsiNaKonci => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040560920), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string excelFile => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671951), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string Exit => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671935), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string exportArchiveButtonText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671914), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string exportRecordsText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671876), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string exportResultLabelText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671868), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string factoryText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671832), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string fifthteen_min => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671822), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string fifthteen_s => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671778), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string five_min => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671760), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string five_s => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671747), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string fridayText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040671756), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string fromReadingTimeLabel => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672253), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gain_correctionText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672216), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasCompositionErrorText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672182), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasCompositionGroupBoxText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672144), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasCompositionSumLabelText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672113), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasDayHourDescriptionLabelText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672086), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasDayHourText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672059), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasMeterConstantText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672044), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasMeterOutputTypeS_NCanNotBeChanged => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040672011), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string GasMeterParameters => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670422), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasMeterSNText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670415), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string gasMeterTypeText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670368), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string getActualValuesText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670363), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string getDataBeforeSavingText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670321), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string getParametersText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670291), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string getRecordsFromArchiveText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670283), resourceCulture);

        /// <summary> Looks up a localized resource.</summary>
        public static string getValuesText => ResourceManager.GetString(dje_zG9ABVS6PW6WUJ2JXE5ZGHMKDMC7ELK7ZDA_ejd.dje_zVK9F2GYL_ejd(2040670251), resourceCulture);
    }
}
