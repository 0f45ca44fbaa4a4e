/*
 * Holds system-level settings of a device object as part of PARAM, extending PARAM.OBJEKTDATA: gas
 * composition values, registration, alarm and ping endpoints, default units, language, region and
 * GMT offset. The three IP address strings are views over raw values. They are converted on read
 * through System.Net.IPAddress and on write through PelmelioConvert.ParseIP. PocetCelychMistObjem
 * combines the stored PocetCelychMistObjemPrep with the display type from
 * OwnerTreeStructure.ConstParam and the Umi_ELCOR3 flag.
 */
using System;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATA : PARAM.OBJEKTDATA
        {
            public Enums.PREPOCETPODLENORMY PrepocetPodleNormy { get; set; }

            public float CO2 { get; set; }

            public float N2_H2 { get; set; }

            public float SpalneTeplo { get; set; }

            public float Hutnota { get; set; }

            public float BarometrickyTlak { get; set; }

            public float Vyska { get; set; }

            public byte JazykPristroje { get; set; }

            /// <summary>
            /// Read-only alias that returns JazykPristroje unchanged, so it reflects every write to
            /// that property.
            /// </summary>
            public byte ParamJazykPristroje { get { return JazykPristroje; } }

            public ushort PocetZaznamuArchivuDen { get; set; }

            public byte CasIRHlavice { get; set; }

            public byte CasHlavnihoMenu { get; set; }

            public Enums.TYPMODEMU TypModemu { get; set; }

            /// <summary>
            /// Reading builds a new IPAddress from IPAdresaRegistraceRaw on each call and returns
            /// its text form. Writing stores whatever PelmelioConvert.ParseIP returns for the given
            /// string.
            /// </summary>
            public string IPAdresaRegistrace
            {
                get
                {
                    return new System.Net.IPAddress(IPAdresaRegistraceRaw).ToString();
                }
                set
                {
                    IPAdresaRegistraceRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public string IPAdresaAlarm
            {
                get
                {
                    return new System.Net.IPAddress(IPAdresaAlarmRaw).ToString();
                }
                set
                {
                    IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public byte PeriodaPosilaniRegistrDiagn { get; set; }

            public Enums.TYPAUTHENTIC ModAutentizace { get; set; }

            public ushort SWPortRegistrace { get; set; }

            public ushort SWPortAlarm { get; set; }

            public Enums.REGIONPOUZITI RegionPouziti { get; set; }

            /// <summary>
            /// Signed byte, so a negative or oversized value can be stored here;
            /// PocetCelychMistObjem replaces such values with a default.
            /// </summary>
            public sbyte PocetCelychMistObjemPrep { get; set; }

            /// <summary>
            /// The allowed range is 6 up to a default, which is 10 when ConstParam reports a
            /// segment display and 11 otherwise, including when ConstParam is null. Example: a
            /// stored 8 on a non-segment display gives 8, a stored 12 on a segment display gives
            /// 10, and a stored 3 gives the default. When Umi_ELCOR3 is true the count becomes a
            /// power of ten, so 8 yields 100000000.
            /// </summary>
            public double PocetCelychMistObjem
            {
                get
                {
                    var defaultCount =
                        OwnerTreeStructure.ConstParam?.JeDisplaySegmentovy == true
                        ? 10
                        : 11;
                    double count =
                        PocetCelychMistObjemPrep < 6 || PocetCelychMistObjemPrep > defaultCount
                        ? defaultCount
                        : PocetCelychMistObjemPrep;
                    if (Umi_ELCOR3)
                    {
                        count = Math.Pow(10, count);
                    }
                    return count;
                }
            }

            public float H2 { get; set; }

            public float H2S { get; set; }

            public float He { get; set; }

            public float H2O { get; set; }

            public float O2 { get; set; }

            public float Ar { get; set; }

            public float CO { get; set; }

            public float C1H4 { get; set; }

            public float C2H6 { get; set; }

            public float C3H8 { get; set; }

            public float iC4H10 { get; set; }

            public float nC4H10 { get; set; }

            public float iC5H12 { get; set; }

            public float nC5H12 { get; set; }

            public float C6H14 { get; set; }

            public float C7H16 { get; set; }

            public float C8H18 { get; set; }

            public float C9H20 { get; set; }

            public float C10H22 { get; set; }

            /// <summary>
            /// Same string-to-raw conversion as the registration and alarm addresses, backed by
            /// IPAdresaPingRaw.
            /// </summary>
            public string IPAdresaPing
            {
                get
                {
                    return new System.Net.IPAddress(IPAdresaPingRaw).ToString();
                }
                set
                {
                    IPAdresaPingRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public ushort PeriodaPing { get; set; }

            public Enums.UNIT TypTlakDefaultJednotka { get; set; }

            public Enums.UNIT TypTeplotaDefaultJednotka { get; set; }

            public Enums.UNIT TypVyskaDefaultJednotka { get; set; }

            public Enums.UNIT TypSpalneTeploDefaultJednotka { get; set; }

            public Enums.REGIONDST RegionDST { get; set; }

            /// <summary>
            /// Stored as sbyte, so the offset can only hold values from -128 through 127.
            /// </summary>
            public sbyte PosunGMT { get; set; }
        }
    }
}
