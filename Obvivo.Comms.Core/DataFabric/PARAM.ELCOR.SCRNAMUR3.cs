/*
 * Holds the parameter and measurement fields of a two-channel SCR NAMUR module and exposes
 * bit-level and formatted views of them. The raw configuration bytes KonfigBinarNAMUR and
 * KonfigBinarNAMUR2 are decoded by boolean properties. Each one tests a single mask through
 * EntityFabric.GetBool and writes it back with SetBool; some of them invert the bit and some share
 * a mask. The encoder type of each channel comes from bit 7 of a raw byte, the sync time goes
 * through DejPerioduSekund and DejPerioduIndex, and the version bytes are formatted as
 * "major.minor" strings.
 */
using System.Diagnostics;
using System;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /** <summary>SCR NAMUR modul k ELCORU </summary> */
        public partial class PARAMSCRNAMUR3 : EntityModul
        {
            /// <summary>
            /// Byte 0 holds the major part and byte 1 the minor part, both read and written through
            /// VerzeHW; VerzeSWRaw has the same layout.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];
            [XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];

            public uint VyrobniCislo;
            /// <summary>
            /// The four CRC_ fields are plain ushort values with no logic attached in this class.
            /// </summary>
            public ushort CRC_LDR_Ulozene;
            public ushort CRC_LDR_Vypoctene;
            public ushort CRC_APP_Ulozene;
            public ushort CRC_APP_Vypoctene;
            public ushort MaxVyuzitiStacku;
            public ushort TypFirmware;
            /// <summary>
            /// The Nevyuzito blocks have no wrapper property and are XmlIgnore, so they appear
            /// neither in XML nor through any property.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito = new byte[52];

            public float NabojMereni;
            public float NabojKlidovy;
            [XmlIgnore]
            public byte[] Nevyuzito2 = new byte[4];

            // KANÁL 1 ============================
            public ushort LPFiltr;
            public double KonstantaVF;
            public double PretoceniVF;
            public ushort Direction;
            [XmlArrayItem("KorekcniTabulka")]
            public byte[] KorekcniTabulka = new byte[20];
            /// <summary>
            /// A ushort here, unlike the byte-sized index in PARAMSCR; no conversion to seconds is
            /// applied to it in this class.
            /// </summary>
            public ushort PeriodaMereniSCR;

            // desetiny 0-4
            public byte DesetinySCR;

            /// <summary>
            /// Holds a period index, not seconds, and is left out of XML; DobaSyncronizaceSCRSekund
            /// converts it and appears in XML in its place.
            /// </summary>
            [XmlIgnore]
            public byte DobaSyncronizaceSCR;
            /// <summary>
            /// Bits are addressed below by mask value: 1, 2, 4, 8, 16 and 32.
            /// </summary>
            public byte KonfigBinarNAMUR;     // bit1 = 0 --> Vm
                                              // bit2 = 0 --> Vc [dLitry]
                                              // bit3 = 1 --> Asychnonni zpravy
        [XmlIgnore]
            public byte TypEncoderuSCRRaw;  // bit7
        [XmlIgnore]
            public byte[] Nevyuzito3 = new byte[4];

            // KANÁL 2 ============================
            public ushort LPFiltr2;
            public double KonstantaVF2;
            public double PretoceniVF2;
            public ushort Direction2;
            [XmlArrayItem("KorekcniTabulka2")]
            public byte[] KorekcniTabulka2 = new byte[20];
            public ushort PeriodaMereniSCR2;
            public byte DesetinySCR2;
            /// <summary>
            /// This channel 2 byte is serialized to XML directly and has no seconds wrapper in this
            /// class.
            /// </summary>
            public byte DobaSyncronizaceSCR2;
            /// <summary>
            /// Decoded by the properties ending in 2, using the same masks and inversions as
            /// KonfigBinarNAMUR.
            /// </summary>
            public byte KonfigBinarNAMUR2;
            [XmlIgnore]
        public byte TypEncoderuSCRRaw2;
        [XmlIgnore]
            public byte[] Nevyuzito4 = new byte[4];

            public ushort ZdrojVystImpulsu;   //0=kanal1, 1=kanal2
            public ushort LPFiltr3;           //Low Pass Filter
            public ushort KorigovanyVystup;   //0 - NE, 1 - Ano 
            public double KonstantaVFOut;

            [XmlIgnore]
            public byte[] Nevyuzito5 = new byte[4];
            public uint KomunikacniHeslo;
            public byte AdresaModulu;
            [XmlIgnore]
            public byte[] Nevyuzito6 = new byte[10];

            public ushort Status;
            public uint CasModulu;
            public uint CasOdmeru;

            //KANAL1
            public double Vm1;
            public float Qm1;
            public float Qc1;
            public uint Errors1;
            public double Vc1;
            public float Qmc1;
            public float Qcc1;
            public ushort KonfigBinar1;
            //------------
            public uint Vm2Long;
            public uint Vc2Long;
            //KANAL2
            public double Vm2;
            public float Qm2;
            public float Qc2;
            public uint Errors2;
            public double Vc2;
            public float Qmc2;
            public float Qcc2;
            public ushort KonfigBinar2;

            public ushort Pulsy;
            public ushort GPIO;
            public float VstupniPulsy;
            public float HFInRTC;
            public ushort SmyslOtaceni;
            public ushort PulsyLED;

            public float NabojSpotrebaDen;

            [XmlIgnore]
            public byte[] Nevyuzito7 = new byte[6];

            //=====================================================================
            // encoder
            // [modbus] 0 = vystupni pulzy, 1 = expanznik
            public Enums.TYPENKODERU TypEncoderuSCR  // bit7
            {
                get
                {
                    // Only bit 7 of the raw byte carries the encoder type; the other bits are kept
                    // on write.
                    return (Enums.TYPENKODERU)EntityFabric.GetBit(TypEncoderuSCRRaw, 7);
                }
                set
                {
                    TypEncoderuSCRRaw = (byte)EntityFabric.SetBit(TypEncoderuSCRRaw, 7, (byte)value);
                }
            }

            /// <summary>
            /// Channel 2 encoder type, taken from bit 7 of TypEncoderuSCRRaw2 in the same way as
            /// TypEncoderuSCR; the other bits of that byte are kept on write.
            /// </summary>
            public Enums.TYPENKODERU TypEncoderuSCR2  // bit7
            {
                get
                {
                    return (Enums.TYPENKODERU)EntityFabric.GetBit(TypEncoderuSCRRaw2, 7);
                }
                set
                {
                    TypEncoderuSCRRaw2 = (byte)EntityFabric.SetBit(TypEncoderuSCRRaw2, 7, (byte)value);
                }
            }
            public ushort DobaSyncronizaceSCRSekund
            {
                get
                {
                    // Stored as a period index and converted to seconds by DejPerioduSekund, so a
                    // seconds value is only kept as the index DejPerioduIndex returns for it.
                    return DejPerioduSekund(DobaSyncronizaceSCR);
                }
                set
                {
                    DobaSyncronizaceSCR = DejPerioduIndex(value);
                }
            }
            // KANÁL 1 ============================
            public bool SCR_Aktivni
            {
                // Mask 1 maps straight to this property with no inversion, and no other property
                // uses it.
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR, 1);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 1, value);
                }
            }
            /// <summary>
            /// Reading the arguments as masks, a KonfigBinarNAMUR of 9 (1 + 8) gives SCR_Aktivni
            /// true. SCR_Vm and SCR_Binar_Vc are true because masks 2 and 4 are clear,
            /// SCR_Asynchr_MSG is true, SCR_KorekceVm is false and Indexer_RozlisujeSmer is true.
            /// </summary>
            public bool SCR_Vm                          // bit1 = 0 --> Vm
            {
                get
                {
                    // Inverted: a cleared mask-2 bit means Vm is selected, so the setter stores
                    // !value.
                    return !EntityFabric.GetBool(KonfigBinarNAMUR, 2);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 2, !value);
                }
            }
            public bool SCR_Binar_Vc                    // bit2 = 0 --> Vc [dLitry]
            {
                get
                {
                    // Inverted as well: a cleared mask-4 bit selects Vc output.
                    return !EntityFabric.GetBool(KonfigBinarNAMUR, 4);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 4, !value);
                }
            }
            public bool SCR_Asynchr_MSG                 // bit3 = 1 --> Asychnonni zpravy
            {
                get
                {
                    // Mask 8 is also read by Indexer_JenKladne; both properties alias the same
                    // bit, and setting either changes the other.
                    return EntityFabric.GetBool(KonfigBinarNAMUR, 8);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 8, value);
                }
            }
            public bool SCR_KorekceVm                   // bit4
            {
                get
                {
                    // Mask 16 is shared with Indexer_RozlisujeSmer, which reads it inverted, so
                    // these two always return opposite values.
                    return EntityFabric.GetBool(KonfigBinarNAMUR, 16);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 16, value);
                }
            }

            public bool Indexer_JenKladne               // bit3
            {
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR, 8);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 8, value);
                }
            }
            public bool Indexer_RozlisujeSmer           // bit4
            {
                get
                {
                    // Inverted reading of mask 16: a cleared bit means direction is distinguished.
                    return !EntityFabric.GetBool(KonfigBinarNAMUR, 16);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 16, !value);
                }
            }
            /// <summary>
            /// Mask 32 is read directly, with no inversion and no other property sharing it.
            /// </summary>
            public bool Indexer_ZaloznyRezim            // bit5  
            {
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR, 32);
                }
                set
                {
                    KonfigBinarNAMUR = EntityFabric.SetBool(KonfigBinarNAMUR, 32, value);
                }
            }

            //KANÁL 2 ============================
            public bool SCR_Aktivni2
            {
                // Channel 2 has no SCR_Asynchr_MSG2 or SCR_KorekceVm2, so masks 8 and 16 of
                // KonfigBinarNAMUR2 are reached only through Indexer_JenKladne2 and
                // Indexer_RozlisujeSmer2.
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR2, 1);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 1, value);
                }
            }
            public bool SCR_Vm2                         // bit1 = 0 --> Vm
            {
                get
                {
                    // Channel 2 uses the same bit meanings and inversions as channel 1, applied to
                    // KonfigBinarNAMUR2.
                    return !EntityFabric.GetBool(KonfigBinarNAMUR2, 2);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 2, !value);
                }
            }
            public bool SCR_Binar_Vc2                   // bit2 = 0 --> Vc [dLitry]
            {
                get
                {
                    return !EntityFabric.GetBool(KonfigBinarNAMUR2, 4);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 4, !value);
                }
            }

            public bool Indexer_JenKladne2              // bit3
            {
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR2, 8);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 8, value);
                }
            }
            /// <summary>
            /// Inverted as on channel 1: setting this to true clears mask 16 of KonfigBinarNAMUR2.
            /// </summary>
            public bool Indexer_RozlisujeSmer2          // bit4
            {
                get
                {
                    return !EntityFabric.GetBool(KonfigBinarNAMUR2, 16);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 16, !value);
                }
            }
            public bool Indexer_ZaloznyRezim2           // bit5   
            {
                get
                {
                    return EntityFabric.GetBool(KonfigBinarNAMUR2, 32);
                }
                set
                {
                    KonfigBinarNAMUR2 = EntityFabric.SetBool(KonfigBinarNAMUR2, 32, value);
                }
            }
            //==========================================================
            public string VerzeHW
            {
                get
                {
                    // Minor part is padded to two digits, so bytes 2 and 3 give "2.03".
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2"); // D2 == XX
                }
                // For "2.3" the minor byte becomes 3 and the getter then shows "2.03", so
                // one-digit minor parts do not round-trip exactly as typed.
                set
                {
                    // Expects "major.minor"; without a dot temp[1] throws.
                    string[] temp = value.Split('.');

                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(temp[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(temp[1]);
                }
            }

            /// <summary>
            /// Same two-byte formatting as VerzeHW, applied to VerzeSWRaw; because D2 only sets a
            /// minimum width, a minor byte of 100 or more prints with three digits.
            /// </summary>
            public string VerzeSW
            {
                get
                {
                    return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2"); // D2 == XX
                }
                set
                {
                    string[] temp = value.Split('.');

                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(temp[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(temp[1]);
                }
            }
      /// <summary>
      /// The default record length is 512 bytes.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private ushort fieldDelka = 512;
        }
    }
}
