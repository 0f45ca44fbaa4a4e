/*
 * Declares PARAMZarizeni, a device-level parameter block whose raw fields mirror a memory image,
 * with byte offsets noted beside them. It also has two constructors and the VerzeHW display
 * property. The byte arrays get their sizes from initializers, and the default constructor calls
 * Align as well. The stream constructor fills the object through Deserialize from the stream's
 * current position. VerzeHW converts between the two raw version bytes and a major.minor string,
 * and treats both bytes set to 0xFF as an empty version.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region PARAMZarizeni

        public partial class PARAMZarizeni : EntityModul
        {
            #region rsd
            /// <summary>
            /// Read and written through the VerzeHW property, which XML carries instead of this
            /// array.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];             //0
            
           [XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];             //2

            public UInt32 VyrobniCislo;                         //4

            public UInt16 CRCProgramu;                          //8

            public Int16 OffsetInterniTeploty;                  //10

            public byte Direction;   //Analogovka 4-20mA, omez vstupu,Stary akutni,Ind. Prutoku,BinIn,BinOut               //14

            [XmlIgnore]
            public byte PeriodaProbouzeni;                         //15

            public byte DOKonfig;   //derivovan Factory H010 MDC010

            public byte DIKonfig; //different                        //18

            public byte Encoder;//factory H011,different                        //19

            public byte DIImpKonfig_Namur;//different                //20

            public byte ProudVystup;   //factory H012,different                 //21

            public byte IMP_INF_Smer; //different                   //22

            public byte BI_AktivniUroven;   //                      //23

            [XmlIgnore]
            public byte PeriodaMereni;                 //223

            public Enums.TYPENKODERU TypEncoderu;       //different //24

            public byte AnalogKonfig; //different                  //25

            public byte DatovyVstup; //different                    //26

            public byte SFImpVstup; //different                      //27

            [XmlIgnore]
            public byte PeriodaMereniEncoderu;          //28

            public byte Stav_BinOut;                    //29

            public byte Stav_BinIn;//Neuklada se, jenom se cte       //30

            public UInt16 Status;                       //31

            public byte StatusBI_souctovy;              //33

            public byte StatusBI_okamzity;              //34

            public byte PocetZaznamu;                   //35

            public byte PricinaProbuzeni;//budik atd.   //36

            [XmlArrayItem("DOImpTime")]
            public DO_IMP_TIME[] DOImpTime = new DO_IMP_TIME[4];
                                                        //37

            public UInt32 StavPocitadla1;               //48

            public UInt32 TempStavVFPocitadla1;         //52

            public float Prutok1;                       //56

            public UInt32 StavPocitadla2;               //60

            public UInt32 TempStavVFPocitadla2;         //64

            public float Prutok2;                       //68

            public UInt32 StavPocitadla3;               //72

            public UInt32 TempStavVFPocitadla3;         //76

            public float Prutok3;                       //80

            public UInt32 StavPocitadla4;               //84

            public UInt32 TempStavVFPocitadla4;         //88

            public float Prutok4;                       //92

            [XmlArrayItem("KonstantaVFPretoceni")]
            public KONSTANTAVFPRETOCENI[] KonstantaVFPretoceni = new KONSTANTAVFPRETOCENI[4];
                                                        //96

            [XmlIgnore]
            public byte[] CasRaw = new byte[8];               //112

            /// <summary>
            /// Eight raw bytes, starting at 120 directly after the 8-byte CasRaw at 112.
            /// </summary>
            [XmlIgnore]
            public byte[] CasNulovaniRaw = new byte[8];       //120

            /// <summary>
            /// The 72 bytes from 128 end exactly at 200, where InterniTeplotaRaw begins.
            /// </summary>
            [XmlIgnore]
            public byte[] BinArchiv = new byte[72];           //128

            [XmlIgnore]
            public ushort InterniTeplotaRaw;                //200

            /// <summary>
            /// Starts at 202, right after the 2-byte InterniTeplotaRaw at 200.
            /// </summary>
            public UInt32 KomunikacniHeslo;                 //202

            public byte AdresaModulu;                       //206

            /// <summary>
            /// At 207 this is the last listed byte, so the listed layout spans 208 bytes.
            /// </summary>
            public byte BinarniPocetZaznamu;                //207
            #endregion

            #region ctor
            /// <summary>
            /// Calls Align so a default object starts with the array sizes Align sets.
            /// </summary>
            public PARAMZarizeni()
            {
                this.Align();
            }

            /// <summary>
            /// Fills the object from memStream at its current position through Deserialize.
            /// </summary>
            public PARAMZarizeni(MemoryStream memStream)
            {
                this.Deserialize(memStream);
            }
            #endregion

            public string VerzeHW
            {
                get
                {
                    // Both bytes 0xFF give an empty string. Any other pair shows as major.minor
                    // with a two-digit minor, so {1, 7} gives "1.07" and {0xFF, 0} gives "255.00".
                    if (this.VerzeHWRaw[0] == 0xFF && this.VerzeHWRaw[1] == 0xFF)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return this.VerzeHWRaw[0].ToString() + "." + this.VerzeHWRaw[1].ToString("00");
                    }
                }
                set
                {
                    // An empty string, as the getter returns for 0xFF 0xFF, restores both bytes to 0xFF.
                    if (value.Length == 0)
                    {
                        this.VerzeHWRaw[0] = 0xFF;
                        this.VerzeHWRaw[1] = 0xFF;
                        return;
                    }
                    // A non-empty value must contain a '.', otherwise split[1] throws
                    // IndexOutOfRangeException. Each part goes through GetByteSafe.
                    string[] split = value.Split('.');
                    this.VerzeHWRaw[0] = EntityFabric.GetByteSafe(split[0]);
                    this.VerzeHWRaw[1] = EntityFabric.GetByteSafe(split[1]);
                }
            }
        }
        #endregion
    }
}
