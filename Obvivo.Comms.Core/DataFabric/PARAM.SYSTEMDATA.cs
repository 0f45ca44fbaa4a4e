/*
 * Holds the system parameter block: station and protocol settings, modem and network settings,
 * archive record lengths and counts, reference conditions, gas composition, default units and port
 * settings. Fields marked XmlIgnore, mostly raw byte arrays and control bytes, are left out of XML
 * serialization. Some raw arrays are exposed through typed string properties instead, such as the
 * IP addresses and ProtokolStr. Building the object from a stream first runs the default
 * constructor (Align), then attaches the owning tree and its first node, rebinds the three
 * ADRESATYPCISLO fields to this object and finally calls Deserialize.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;

// ReSharper disable once CheckNamespace
namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SYSTEMDATA : OBJEKTDATA
        {
            #region Instance fields

            /// <summary>
            /// The raw byte arrays here are XmlIgnore, so XML carries none of them; the IP arrays
            /// reach XML only through their string properties below.
            /// </summary>
            [XmlIgnore]
            public byte[] NazevStaniceRaw;
            [XmlIgnore]
            public byte NejmensiPerioda;
            public ushort PeriodaArchivuSekund;
            /// <summary>
            /// Can also be set by its localized name through ProtokolStr, which falls back to
            /// PELMELIO.
            /// </summary>
            public Enums.PROTOCOLS Protokol;
            public byte PocetZakladnichVelicin;
            [XmlIgnore]
            public byte BitControl0;
            [XmlIgnore]
            public byte[] ModemInicializaceRaw;
            [XmlIgnore]
            public byte[] ModemVytoceniRaw;
            [XmlIgnore]
            public byte[] ModemZaveseniRaw;
            /// <summary>
            /// One of the three ADRESATYPCISLO fields whose parent the stream constructor rebinds
            /// to this object before reading.
            /// </summary>
            public ADRESATYPCISLO AdresaBituChybaSite;
            public ushort DelkaOkamzitychDat;
            public ushort AdrOkamBinaruStatusu;
            public ushort AdrOkamStatusuZarizeni;
            public ushort DelkaZaznamuArchivuDat;
            public ushort DelkaZaznamuArchivuDen;
            public ushort DelkaZaznamuArchivuMesic;
            public ushort DelkaZaznamuArchivuExtrem;
            /// <summary>
            /// These two are internal, and XmlSerializer handles only public members, so they never
            /// appear in XML.
            /// </summary>
            internal ushort AdrOkamBinaruStatusuPuvodni;
            internal ushort AdrOkamStatusuZarizeniPuvodni;
            public ushort PocetZaznamuArchivuMesic;
            public ushort PocetZaznamuArchivuBinar;
            [XmlIgnore]
            public byte BitControl;
            public ADRESATYPCISLO AdresaVstBituOvlModemu;
            public ADRESATYPCISLO AdresaVystBituOvlModemu;
            [XmlIgnore]
            public byte[] SpecialInicializaceRaw;
            /// <summary>
            /// The getter below passes this array to the IPAddress constructor, which accepts only
            /// 4 or 16 bytes and throws on null or any other length.
            /// </summary>
            [XmlIgnore]
            public byte[] IPAdresaRegistraceRaw;
            [XmlIgnore]
            public byte[] IPAdresaAlarmRaw;
            [XmlIgnore]
            public byte[] UzivatelskeJmenoRaw;
            [XmlIgnore]
            public byte[] HesloRaw;
            /// <summary>
            /// Same rule as the other IP arrays: IPAdresaPing needs 4 or 16 bytes here to read
            /// back.
            /// </summary>
            [XmlIgnore]
            public byte[] IPAdresaPingRaw; // icmp
            [XmlIgnore]
            public byte[] VerzeTelvesuRaw;
            [XmlIgnore]
            public byte[] ModemPrikazovyRezimRaw;
            [XmlIgnore]
            public byte[] PINRaw;
            public ushort DelkaZaznamuArchivuStatusu;
            [XmlIgnore]
            public byte[] TlakDefaultJednotkaRaw;
            [XmlIgnore]
            public byte[] TeplotaDefaultJednotkaRaw;
            [XmlIgnore]
            public byte[] VyskaDefaultJednotkaRaw;
            [XmlIgnore]
            public byte[] SpalneTeploDefaultJednotkaRaw;
            [XmlIgnore]
            public byte[] CislaSMSRaw;
            public ushort DelkaZaznamuArchivuFakturacni;
            public ushort PocetZaznamuArchivuFakturacni;
            [XmlIgnore]
            public byte ArchivFakturaceDenRaw;
            [XmlIgnore]
            public byte ArchivFakturaceMesicRaw;
            [XmlIgnore]
            public byte[] CasPrepnutiFakturaceRaw;
            [XmlIgnore]
            public byte[] UzivatelskeJmeno1Raw;
            [XmlIgnore]
            public byte[] Heslo1Raw;
            [XmlIgnore]
            public byte[] ModemCisloSIMRaw; // 7Bytes
            [XmlIgnore]
            public byte[] SpecialInicializace1Raw;
            [XmlIgnore]
            public byte[] Heslo2Raw; // 14Bytes
            [XmlIgnore]
            public byte BitControl1;
            [XmlIgnore]
            public byte[] HutnotaDefaultJednotkaRaw;
            /// <summary>
            /// Stored as an index into Constants.Rychlosti, not as a baud value;
            /// Rychlost_IRHlaviceBaud converts between the two.
            /// </summary>
            public byte Rychlost_IRHlavice;
            public Enums.PROTOCOLS Protokol_IRHlavice;
            [XmlIgnore]
            public byte BitControl_IRHlavice;
            public byte Rychlost_0;
            public Enums.PROTOCOLS Protokol_0;
            [XmlIgnore]
            public byte BitControl_0;
            public byte Rychlost_1;
            public Enums.PROTOCOLS Protokol_1;
            [XmlIgnore]
            public byte BitControl_1;
            public byte Rychlost_2;
            public Enums.PROTOCOLS Protokol_2;
            [XmlIgnore]
            public byte BitControl_2; // 374
            
            /// <summary>
            /// An XmlIgnore field, so an XML round trip leaves it at this initial value.
            /// </summary>
            [XmlIgnore]
            public ushort AdresaDelkaZaznamuArchivuStatusu = 371;

            #endregion

            #region Properties

            /// <summary>
            /// An XmlIgnore default length; it is not read from XML.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 374;

            public ushort Adresa1
            {
                // Most properties below are plain auto-properties with no range checks, so any
                // value of their type is accepted and kept as is.
                get;
                set;
            }
            public byte Adresa2
            {
                get;
                set;
            }
            public byte PlynarenskaHodina
            {
                get;
                set;
            }
            /// <summary>
            /// Text set through this property that matches no localized protocol name falls back to
            /// PELMELIO.
            /// </summary>
            public string ProtokolStr
            {
                get
                {
                    // The name comes from the localized resource for the current Protokol through
                    // Constants.TxtPoleProtokolu.
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol]);
                }
                set
                {
                    // The default is set before the search, so text that matches nothing leaves
                    // PELMELIO.
                    Protokol = Enums.PROTOCOLS.PELMELIO;
                    // Enum.GetValues returns the values in ascending order and the loop stops at
                    // the first exact, case-sensitive match, so if two protocols share the same
                    // localized text, the one with the lower value wins.
                    foreach (Enums.PROTOCOLS prot in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[prot]) == value)
                        {
                            Protokol = prot;
                            break;
                        }
                }
            }

            public float VztaznyTlak
            {
                get;
                set;
            }

            public float VztaznaTeplota
            {
                get;
                set;
            }

            public float VztaznaTeplota1    // tepl, plynu
            {
                get;
                set;
            }

            public float VztaznaTeplota2    // tepl, vzduchu
            {
                get;
                set;

            }
            public Enums.PREPOCETPODLENORMY PrepocetPodleNormy
            {
                get;
                set;
            }

            public float CO2
            {
                get;
                set;
            }
            public float N2_H2
            {
                get;
                set;
            }
            public float SpalneTeplo
            {
                get;
                set;
            }
            public float Hutnota
            {
                get;
                set;
            }
            public float BarometrickyTlak
            {
                get;
                set;
            }
            public float Vyska
            {
                get;
                set;
            }
            public byte JazykPristroje
            {
                get;
                set;
            }
            public byte ParamJazykPristroje
            {
                // This is a getter-only mirror of JazykPristroje; XmlSerializer skips properties
                // that have no public setter, so it is not written twice.
                get { return JazykPristroje; }
            }

            public ushort PocetZaznamuArchivuDen
            {
                get;
                set;
            }

            public byte CasIRHlavice
            {
                get;
                set;
            }
            public byte CasHlavnihoMenu
            {
                get;
                set;
            }
            public Enums.TYPMODEMU TypModemu
            {
                get;
                set;
            }
            public string IPAdresaRegistrace
            {
                get
                {
                    return new IPAddress(IPAdresaRegistraceRaw).ToString();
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
                    // Same conversion as IPAdresaRegistrace, applied to the alarm address.
                    return new IPAddress(IPAdresaAlarmRaw).ToString();
                }
                set
                {
                    IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value);
                }
            }
            public byte PeriodaPosilaniRegistrDiagn
            {
                get;
                set;
            }
            public Enums.TYPAUTHENTIC ModAutentizace
            {
                get;
                set;
            }

            public ushort SWPortRegistrace
            {
                get;
                set;
            }
            public ushort SWPortAlarm
            {
                get;
                set;
            }

            public Enums.REGIONPOUZITI RegionPouziti
            {
                get;
                set;
            }

            public sbyte PocetCelychMistObjemPrep
            {
                get;
                set;
            }

            /// <summary>
            /// Getter-only, so it is computed on each read and never stored in XML.
            /// </summary>
            public double PocetCelychMistObjem
            {
                get
                {
                    // The ?? binds tighter than ?:, so the limit is 10 for a segment display and
                    // 11 otherwise, including when ConstParam is null.
                    var displayDigits = OwnerTreeStructure.ConstParam?.JeDisplaySegmentovy ?? false ? (sbyte)10 : (sbyte)11;
                    // Values below 6 or above the limit fall back to the limit. With an 11-digit
                    // display, PocetCelychMistObjemPrep 4 gives 11 and 8 stays 8.
                    double result = PocetCelychMistObjemPrep < 6 || PocetCelychMistObjemPrep > displayDigits
                        ? displayDigits 
                        : PocetCelychMistObjemPrep;
                    if (Umi_ELCOR3)
                        result = Math.Pow(10, result);
                    return result;
                }
            }

            /* složky plynu */

            public float H2
            {
                get;
                set;
            }
            public float H2S
            {
                get;
                set;
            }

            public float He
            {
                get;
                set;
            }
            public float H2O
            {
                get;
                set;
            }
            public float O2
            {
                get;
                set;
            }
            public float Ar
            {
                get;
                set;
            }
            public float CO
            {
                get;
                set;
            }
            public float C1H4
            {
                get;
                set;
            }

            public float C2H6
            {
                get;
                set;
            }

            public float C3H8
            {
                get;
                set;
            }

            public float iC4H10
            {
                get;
                set;
            }

            public float nC4H10
            {
                get;
                set;
            }

            public float iC5H12
            {
                get;
                set;
            }

            public float nC5H12
            {
                get;
                set;
            }

            public float C6H14
            {
                get;
                set;
            }

            public float C7H16
            {
                get;
                set;
            }

            public float C8H18
            {
                get;
                set;
            }

            public float C9H20
            {
                get;
                set;
            }

            public float C10H22
            {
                get;
                set;
            }

            public string IPAdresaPing
            {
                get
                {
                    // Like the other IP properties, reading this throws when IPAdresaPingRaw is
                    // not 4 or 16 bytes long.
                    return new IPAddress(IPAdresaPingRaw).ToString();
                }
                set
                {
                    IPAdresaPingRaw = PelmelioConvert.ParseIP(value);
                }
            }

            public ushort PeriodaPing
            {
                get;
                set;
            }

            public Enums.UNIT TypTlakDefaultJednotka
            {
                get;
                set;
            }

            public Enums.UNIT TypTeplotaDefaultJednotka
            {
                get;
                set;
            }

            public Enums.UNIT TypVyskaDefaultJednotka
            {
                get;
                set;
            }

            public Enums.UNIT TypSpalneTeploDefaultJednotka
            {
                get;
                set;
            }

            public Enums.REGIONDST RegionDST
            {
                get;
                set;
            }

            public sbyte PosunGMT
            {
                get;
                set;
            }

            public byte ArchivFakturacePerioda
            {
                get;
                set;
            }

            public Enums.FA_BILL PricinaPrepnutiFakturace
            {
                get;
                set;
            }

            public byte PodminkyProSpalneTeplo
            {
                get;
                set;
            }

            public ushort TimeoutOpakovaniAlarmu
            {
                get;
                set;
            }

            public byte PocetOpakovaniAlarmu
            {
                get;
                set;
            }

            public float MaxMezTlaku
            {
                get;
                set;
            }

            public float MinMezTeploty
            {
                get;
                set;
            }

            public byte PodminkyProHutnotu
            {
                get;
                set;
            }
            public Enums.UNIT TypHutnotaDefaultJednotka
            {
                get;
                set;
            }

            /// <summary>
            /// Converts between the stored index and a baud value. The getter indexes
            /// Constants.Rychlosti, and the setter maps a baud value back to an index through
            /// GetIdArray.
            /// </summary>
            public int Rychlost_IRHlaviceBaud
            {
                get { return Constants.Rychlosti[Rychlost_IRHlavice]; }
                set { Rychlost_IRHlavice = GetIdArray(value, Constants.Rychlosti); }
            }

            #endregion

            #region Constructors and destructors

            /// <summary>
            /// Both constructors run Align before anything else, the stream constructor through
            /// this().
            /// </summary>
            public SYSTEMDATA() { Align();}
            // byte array bloku dat s posunem
            public SYSTEMDATA(MemoryStream memStream, TreeStructure treeStructure)
                : this()
            {
                // treeStructure must be non-null and have at least one node; its first node
                // becomes the owning node.
                OwnerTreeStructure = treeStructure;
                OwnerTreeNodeStructure = treeStructure.Nodes[0];

                // The parents are rebound before Deserialize, so the three address fields already
                // refer to this object while the block is read.
                AdresaBituChybaSite.RebuildParent(this);
                AdresaVstBituOvlModemu.RebuildParent(this);
                AdresaVystBituOvlModemu.RebuildParent(this);
                Deserialize(memStream);
            }
            #endregion

        }
    }
}
