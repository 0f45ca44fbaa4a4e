/*
 * Maps three device modules of the PARAM table between their field form and binary images, and
 * turns raw bytes and indexes into readable values. PARAMTLAKTEPLOTA carries the full wire path:
 * Deserialize and Serialize walk one shared field order, and Delka, KalibData and AdresaActual
 * hold sizes and offsets within that image. Each class has an Align method that sets its arrays to
 * their layout lengths and, where it holds object arrays, fills null slots. Serialize and
 * Deserialize call Align first, so byte counts taken from array lengths match the layout. Many raw
 * fields are XmlIgnore, and string or seconds properties carry them in XML instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Databazova tabulka PARAM
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Parametry tlakoveho a teplotniho modulu
        /// </summary>
        public partial class PARAMTLAKTEPLOTA : EntityModul
        {
            /// <summary>
            /// Verze HW modulu
            /// </summary>
            public string VerzeHW
            {
                // Formats the two raw bytes as major.minor, with the minor padded to two digits.
                // Bytes {1, 5} give "1.05" and {2, 12} give "2.12". The padding keeps versions in
                // order once iVerzeHW turns them into numbers: 1.05 sorts below 1.10, where an
                // unpadded 1.5 would not.
                get {
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2");
                }
                // Splits on '.' and parses the first two parts through GetByteSafe, so "1.05"
                // stores {1, 5}. Parts after the second are ignored, so "1.2.3" stores {1, 2}. A
                // value with no '.' splits into one element, and arr[1] throws
                // IndexOutOfRangeException.
                set {
                    var arr = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }
            /// <summary>
            /// Verze SW modulu
            /// </summary>
            public string VerzeSW
            {
                // Same major.minor formatting as VerzeHW, applied to VerzeSWRaw.
                get {
                    return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2");
                }
                // Same parsing as the VerzeHW setter, and the value needs a '.' in the same way.
                set {
                    var arr = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }

            /// <summary>
            /// Numeric view of VerzeHW for comparisons, made by GetDoubleSafe from the formatted
            /// string. It has only a getter and is XmlIgnore, so it never appears in XML and cannot
            /// be set.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeHW);
                }
            }

            /// <summary>
            /// Numeric view of VerzeSW, built the same way as iVerzeHW.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeSW);
                }
            }

            /// <summary>
            /// Kalibracni koeficienty pro zavislost prime a odporove termometroveho snimace
            /// </summary>
            /// <remarks>Delka 68B (17x FLOAT (4B))</remarks>
            [System.Xml.Serialization.XmlArrayItem("KalibKoef")]
            public Single[] KalibKoef = new Single[17];
            /// <summary>
            /// Kalibracni koeficienty pro zavislost termistoru
            /// </summary>
            /// <remarks>Delka 12B (3x FLOAT (4B))</remarks>
            /// <remarks>Format A0, A1, A2</remarks>
            [System.Xml.Serialization.XmlArrayItem("AKalibKoef")]
            public Single[] AKalibKoef = new Single[3];
            /// <summary>
            /// Real doba mereni
            /// </summary>
            public UInt16 DobaMereni
            {
                // Looks up the real measuring time in the Constants.DobaMereni table, using
                // DobaMereniRaw as the index. DobaMereniRaw is unsigned, so only the upper bound
                // can fail. An index past the end of the table returns 0 instead of throwing.
                get
                {
                    if (DobaMereniRaw >= 0 && DobaMereniRaw < Constants.DobaMereni.Length)
                    {
                        return Constants.DobaMereni[DobaMereniRaw];
                    }
                    return 0;
                }
                // Stores the index of the table entry equal to the given value. The loop has no
                // break, so if the table holds the value twice, the last index wins. If no entry
                // matches, DobaMereniRaw keeps its old index and the getter goes on returning the
                // old time.
                set
                {
                    for (UInt16 i = 0; i < Constants.DobaMereni.Length; i++)
                    {
                        if (Constants.DobaMereni[i] == value)
                        {
                            DobaMereniRaw = i;
                        }
                    }
                }
            }

            /// <summary>
            /// Byte length of the full image. The reads in Deserialize add up to 126 bytes of fixed
            /// fields plus a 48-byte tail, from RezimMereni to PocetVzorku, with array lengths as
            /// Align sets them: 174 in total.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 174;

            /// <summary>
            /// Namereno teploty
            /// </summary>
            public Double Namereno
            {
                // Scales the raw count linearly: NamerenoRaw * Digit + Offset. With Digit 0.1 and
                // Offset -50, a raw 700 reads as 20.
                get
                {
                    return NamerenoRaw * Digit + Offset;
                }
                // Inverts the scaling and truncates toward zero in the UInt16 cast. For example,
                // 20.05 with Digit 0.1 and Offset -50 gives 700.5 and stores 700, so a set
                // followed by a get can return a slightly smaller value. Digit must be nonzero for
                // the division to give a count.
                set
                {
                    NamerenoRaw = (UInt16)((value - Offset) / Digit);
                }
            }

            /// <summary>
            /// Calls Align so that a new module has every raw array at its wire length and can be
            /// serialized straight away.
            /// </summary>
            public PARAMTLAKTEPLOTA()
            {
                Align();
            }

            /// <summary>
            /// Fills the module from the stream's current position and leaves the stream just past
            /// the last field read.
            /// </summary>
            public PARAMTLAKTEPLOTA(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            public override String ToString()
            {
                // Summary text for logs: versions, serial number, and the scaled Namereno followed
                // by its Jednotky unit.
                return "VerzeHW=" + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo.ToString() + ", Namerane = " + Namereno.ToString() + " " + Jednotky.ToString();
            }

            public override void ClearKanaly()
            {
                // nepouziva se
            }

            /// <summary>
            /// The module has a single measured value, so the analog argument is not consulted. The
            /// module-wide Digit and Offset that Namereno uses are returned.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref Single _digit, ref Single _offset)
            {
                _digit = Digit;
                _offset = Offset;
            }

            /// <summary>
            /// Replaces the scaling that Namereno uses. A count already held in NamerenoRaw is read
            /// with the new scaling afterwards.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, Single _digit, Single _offset)
            {
                Digit = _digit;
                Offset = _offset;
            }

            /// <summary>
            /// Serializes the module and returns the 8 bytes at offset 108, which in this layout
            /// are Offset followed by Digit, 4 bytes each. AdresaRAM is set to that offset so the
            /// caller gets the address along with the data. The position is absolute, so the image
            /// must start at the beginning of the stream that Serialize() returns.
            /// </summary>
            public override byte[] KalibData(PARAM.VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                BinaryReader memReader = new BinaryReader(Serialize());
                // 108 = 4 version bytes + 4 serial + 2 sensor type + 2 Nevyuzito + 2 units + 16
                // for four limits + 2 single bytes + 4 for two offsets + 68 for KalibKoef + 2
                // FormatKoef + 2 Nevyuzito3.
                AdresaRAM = 108;
                memReader.BaseStream.Position = AdresaRAM;
                // ReadBytes returns fewer than 8 bytes only if the stream ends before offset 116.
                return memReader.ReadBytes(8);
            }

            /// <summary>
            /// A single address covers the whole module, so the analog argument is not consulted.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                return AdresaModulu;
            }

            /// <summary>
            /// 162 is the offset of NamerenoRaw in the image: the 126 fixed bytes plus RezimMereni
            /// 2, Nevyuzito5 4, Heslo 4, Nevyuzito6 6, two corrections 8 and AKalibKoef 12.
            /// </summary>
            public override UInt32 AdresaActual(VELICINADATA analog)
            {
                return 162;
            }

            /// <summary>
            /// Brings every array back to the length the binary layout needs; after an XML load
            /// these arrays can arrive with other lengths. EntityFabric.Align is given each byte
            /// array's required length. The Array.Resize calls truncate longer arrays, pad shorter
            /// ones with zeros, and create the array when the field is null.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 4);
                EntityFabric.Align(ref Nevyuzito6, 6);
                EntityFabric.Align(ref Nevyuzito7, 2);
                // KalibKoef and AKalibKoef are read and written element by element, so their
                // lengths, 17 and 3, decide how many 4-byte values Deserialize and Serialize move.
                Array.Resize(ref KalibKoef, 17);
                Array.Resize(ref AKalibKoef, 3);
            }

            /// <summary>
            /// Reads the fields in wire order from the stream's current position and returns the
            /// position after the last read. Multi-byte integers go through ProhodShort or
            /// ProhodLong, and floats through a 4-byte converter, the reverse of what Serialize
            /// applies. Align runs before any read because each ReadBytes(X.Length) takes its byte
            /// count from the current array length.
            /// </summary>
            public override Int64 Deserialize(MemoryStream memStream)
            {
                BinaryReader memReader = new BinaryReader(memStream);
                // StartPosition records where this module's image begins in the stream. TimeStamp
                // marks when the module was last read or written.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                VerzeHWRaw = memReader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = memReader.ReadBytes(VerzeHWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(memReader.ReadUInt32());
                TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                Nevyuzito = memReader.ReadBytes(Nevyuzito.Length);
                Jednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                DolniMezPrac = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                HorniMezPrac = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                DolniMezMer = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                HorniMezMer = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                // TeplotaOkoli and TridaPresnosti are read as single bytes, with no conversion.
                TeplotaOkoli = (Enums.EDTTeplotaOkoli)memReader.ReadByte();
                TridaPresnosti = (Enums.EDTTrida)memReader.ReadByte();
                PrimarniOffset = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                PomocnyOffset = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                // Reads KalibKoef.Length values, 17 after Align, which is 68 bytes starting at
                // offset 36.
                for (Int32 i = 0; i < KalibKoef.Length; i++)
                {
                    KalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                }
                FormatKoef = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                Nevyuzito3 = memReader.ReadBytes(Nevyuzito3.Length);
                // Offset and Digit sit at offsets 108 and 112; these are the 8 bytes KalibData
                // returns.
                Offset = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                Digit = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                // Only the index into Constants.DobaMereni is stored; the DobaMereni property maps
                // it to the real time.
                DobaMereniRaw = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                Nevyuzito4 = memReader.ReadBytes(Nevyuzito4.Length);
                // AdresaModulu and Skupina take two bytes each on the wire but are kept as bytes,
                // so the cast keeps only the low byte of the converted value.
                AdresaModulu = (Byte)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                Skupina = (Byte)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                // The image may end right after Skupina, 126 bytes into the module. In that case
                // the block from RezimMereni to PocetVzorku is skipped, and those fields keep
                // their current values. The check only asks whether any byte is left, so a tail
                // shorter than 48 bytes runs later reads past the end of the stream.
                if (memStream.Position < memStream.Length)
                {
                    // RezimMereni starts the tail at offset 126 from StartPosition.
                    RezimMereni = (Enums.EDTRezimPoZap)PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                    Nevyuzito5 = memReader.ReadBytes(Nevyuzito5.Length);
                    Heslo = PelmelioConvert.ProhodLong(memReader.ReadUInt32());
                    Nevyuzito6 = memReader.ReadBytes(Nevyuzito6.Length);
                    PrimarniKorekce = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                    PomocnyKorekce = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                    for (Int32 i = 0; i < AKalibKoef.Length; i++)
                    {
                        AKalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(memReader.ReadBytes(4), 0);
                    }
                    // NamerenoRaw lands at offset 162, the value AdresaActual reports.
                    NamerenoRaw = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                    Status = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                    Nevyuzito7 = memReader.ReadBytes(Nevyuzito7.Length);
                    Podleva = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                    Perioda = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                    PocetVzorku = PelmelioConvert.ProhodShort(memReader.ReadUInt16());
                }
                // With a whole image in the stream, the result is StartPosition plus 174, or plus
                // 126 when the tail is absent.
                return memStream.Position;
            }

            /// <summary>
            /// Writes every field in the same order, and with the matching conversions, as
            /// Deserialize, starting at the stream's current position. Unlike Deserialize, it
            /// always writes the tail block, so a module read without its tail is still written out
            /// as a full image, with the tail fields at their current values. Changing the order or
            /// a size here requires the same change in Deserialize, Delka, KalibData and
            /// AdresaActual.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter memWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align runs first so every raw array is written at its layout length, which keeps
                // the offsets used by KalibData and AdresaActual valid.
                Align();
                memWriter.Write(VerzeHWRaw);
                memWriter.Write(VerzeSWRaw);
                memWriter.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)TypSnimace));
                memWriter.Write(Nevyuzito);
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)Jednotky));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezPrac));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezPrac));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezMer));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezMer));
                memWriter.Write((byte)TeplotaOkoli);
                memWriter.Write((byte)TridaPresnosti);
                memWriter.Write(PelmelioConvert.ProhodShort(PrimarniOffset));
                memWriter.Write(PelmelioConvert.ProhodShort(PomocnyOffset));
                for (Int32 i = 0; i < KalibKoef.Length; i++)
                {
                    memWriter.Write(PelmelioConvert.FloatToHonzaFloat(KalibKoef[i]));
                }
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)FormatKoef));
                memWriter.Write(Nevyuzito3);
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(Offset));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(Digit));
                // Writes the table index, not the time that DobaMereni returns.
                memWriter.Write(PelmelioConvert.ProhodShort(DobaMereniRaw));
                memWriter.Write(Nevyuzito4);
                // AdresaModulu and Skupina widen to UInt16, so each fills the two bytes that
                // Deserialize reads back.
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)AdresaModulu));
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)Skupina));
                // Start of the tail block, which Deserialize reads only when the stream has bytes
                // left after Skupina.
                memWriter.Write(PelmelioConvert.ProhodShort((UInt16)RezimMereni));
                memWriter.Write(Nevyuzito5);
                memWriter.Write(PelmelioConvert.ProhodLong(Heslo));
                memWriter.Write(Nevyuzito6);
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(PrimarniKorekce));
                memWriter.Write(PelmelioConvert.FloatToHonzaFloat(PomocnyKorekce));
                for (Int32 i = 0; i < AKalibKoef.Length; i++)
                {
                    memWriter.Write(PelmelioConvert.FloatToHonzaFloat(AKalibKoef[i]));
                }
                memWriter.Write(PelmelioConvert.ProhodShort(NamerenoRaw));
                memWriter.Write(PelmelioConvert.ProhodShort(Status));
                memWriter.Write(Nevyuzito7);
                memWriter.Write(PelmelioConvert.ProhodShort(Podleva));
                memWriter.Write(PelmelioConvert.ProhodShort(Perioda));
                memWriter.Write(PelmelioConvert.ProhodShort(PocetVzorku));
                // The stream comes back positioned after the last field, not rewound; a caller
                // that reads it back must set Position first, as KalibData does.
                return memStream;
            }
        }
        /// <summary>
        /// Parametry beziciho zarizeni
        /// </summary>
        public partial class PARAMZarizeni : EntityModul
        {
            /// <summary>
            /// Vyrobni cislo zarizeni
            /// </summary>
            public UInt32 VyrobniCislo;
            /// <summary>
            /// Verze HW zarizeni
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];
            /// <summary>
            /// Verze SW zarizeni
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];
            /// <summary>
            /// Verze HW zarizeni
            /// </summary>
            public string VerzeHW
            {
                // The bytes 0xFF 0xFF read as an empty string; any other pair gives the usual
                // major.minor form, e.g. {3, 7} gives "3.07".
                get
                {
                    if (VerzeHWRaw[0] == 0xFF && VerzeHWRaw[1] == 0xFF)
                    {
                        return "";
                    }
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2");
                }
                // An empty value, as the getter gives for 0xFF 0xFF, sets both bytes back to 0xFF.
                // Any other value needs a '.', otherwise arr[1] throws.
                set
                {
                    if (value == "")
                    {
                        VerzeHWRaw[0] = 0xFF;
                        VerzeHWRaw[1] = 0xFF;
                        return;
                    }
                    var arr = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }
            /// <summary>
            /// Verze SW zarizeni
            /// </summary>
            public string VerzeSW
            {
                // The bytes 0xFF 0xFF read as an empty string, as in VerzeHW.
                get
                {
                    if (VerzeSWRaw[0] == 0xFF && VerzeSWRaw[1] == 0xFF)
                    {
                        return "";
                    }
                    return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2");
                }
                // Every value, including an empty one, goes through Split here, so it needs a '.'
                // or arr[1] throws.
                set
                {
                    var arr = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }

            /// <summary>
            /// Numeric view of VerzeHW through GetDoubleSafe; when the bytes are 0xFF 0xFF it
            /// receives the empty string.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeHW);
                }
            }

            /// <summary>
            /// Numeric view of VerzeSW, built the same way as iVerzeHW.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeSW);
                }
            }

            /// <summary>
            /// Crc programu
            /// </summary>
            public UInt16 CRCProgramu;
            /// <summary>
            /// Offset interni teploty
            /// </summary>
            public Int16 OffsetInterniTeploty;
            /// <summary>
            /// Smer toku primary
            /// </summary>
            public byte Direction;
            /// <summary>
            /// Perioda probouzeni
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte PeriodaProbouzeni;
            /// <summary>
            /// Konfigurace diskretnich vystupu
            /// </summary>
            public byte DOKonfig;
            /// <summary>
            /// Konfigurace diskretnich vstupu
            /// </summary>
            public byte DIKonfig;
            /// <summary>
            /// Rezim podswitche
            /// </summary>
            public byte Encoder;
            /// <summary>
            /// Konfigurace Impulsniho vstupu DI2 a Namur vstupu DI1
            /// </summary>
            public byte DIImpKonfig_Namur;
            /// <summary>
            /// Realny proud na vystupu
            /// </summary>
            public byte ProudVystup;
            public byte IMP_INF_Smer;
            public byte BI_AktivniUroven;
            /// <summary>
            /// Stored as an index; PeriodaMereniSekund carries it in seconds, and that is the form
            /// that appears in XML.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte PeriodaMereni;
            /// <summary>
            /// Typ encoderu na divce
            /// </summary>
            public Enums.TYPENKODERU TypEncoderu;
            public byte AnalogKonfig;
            public byte DatovyVstup;
            public byte SFImpVstup;
            /// <summary>
            /// Stored as an index; PeriodaMereniEncoderuSekund carries it in seconds for XML and
            /// callers.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte PeriodaMereniEncoderu;
            public byte Stav_BinOut;
            public byte Stav_BinIn;
            /// <summary>
            /// Stavovy kod zarizeni
            /// </summary>
            public ushort Status;
            public byte StatusBI_souctovy;
            public byte StatusBI_okamzity;
            /// <summary>
            /// Pocet zaznamu v binarnim archivu
            /// </summary>
            public byte PocetZaznamu;
            public byte PricinaProbuzeni;
            /// <summary>
            /// Stav pocitadla 1
            /// </summary>
            public UInt32 StavPocitadla1;
            /// <summary>
            /// Temp vaha vystupnich pulzu 1
            /// </summary>
            public UInt32 TempStavVFPocitadla1;
            /// <summary>
            /// Prutok 1
            /// </summary>
            public Single Prutok1;
            /// <summary>
            /// Stav pocitadla 2
            /// </summary>
            public UInt32 StavPocitadla2;
            /// <summary>
            /// Temp vaha vystupnich pulzu 2
            /// </summary>
            public UInt32 TempStavVFPocitadla2;
            /// <summary>
            /// Prutok 2
            /// </summary>
            public Single Prutok2;
            /// <summary>
            /// Stav pocitadla 3
            /// </summary>
            public UInt32 StavPocitadla3;
            /// <summary>
            /// Temp vaha vystupnich pulzu 3
            /// </summary>
            public UInt32 TempStavVFPocitadla3;
            /// <summary>
            /// Prutok 3
            /// </summary>
            public Single Prutok3;
            /// <summary>
            /// Stav pocitadla 4
            /// </summary>
            public UInt32 StavPocitadla4;
            /// <summary>
            /// Temp vaha vystupnich pulzu 4
            /// </summary>
            public UInt32 TempStavVFPocitadla4;
            /// <summary>
            /// Prutok 4
            /// </summary>
            public Single Prutok4;
            /// <summary>
            /// Interni teplota
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public UInt16 InterniTeplotaRaw;
            /// <summary>
            /// Komunikacni heslo
            /// </summary>
            public UInt32 KomunikacniHeslo;
            /// <summary>
            /// Adresa modulu
            /// </summary>
            public Byte AdresaModulu;
            // DO Perioda + CelkovaPerioda
            /// <summary>
            /// Perioda pro odesilani dat z DO
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("DOImpTime")]
            public DO_IMP_TIME[] DOImpTime = new DO_IMP_TIME[4];
            // KonstantaVFPretoceni
            /// <summary>
            /// Konstantni vaha
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("KonstantaVFPretoceni")]
            public KONSTANTAVFPRETOCENI[] KonstantaVFPretoceni = new KONSTANTAVFPRETOCENI[4];
            // Cas
            /// <summary>
            /// Raw data casu
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Byte[] CasRaw = new byte[8];
            /// <summary>
            /// Cas zarizeni
            /// </summary>
            public DateTime Cas
            {
                // Decodes the 8 raw bytes with ProhodModbusToDateTime. CasNulovani uses
                // ModbusToDateTime instead, so each raw buffer must stay paired with its own
                // converter pair.
                get
                {
                    return PelmelioConvert.ProhodModbusToDateTime(CasRaw);
                }
                // Replaces CasRaw with the array the converter returns, rather than copying into
                // the existing one.
                set
                {
                    CasRaw = PelmelioConvert.ProhodDateTimeToModbus(value);
                }
            }

            /// <summary>
            /// Cas nulovani datumu
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public Byte[] CasNulovaniRaw = new byte[8];
            /// <summary>
            /// Kept as 8 raw bytes in CasNulovaniRaw, which is XmlIgnore, so XML carries only this
            /// DateTime form.
            /// </summary>
            public DateTime CasNulovani
            {
                get
                {
                    return PelmelioConvert.ModbusToDateTime(CasNulovaniRaw);
                }
                // Replaces CasNulovaniRaw with the converter's array; DateTimeToModbus is the
                // reverse of the ModbusToDateTime used by the getter.
                set
                {
                    CasNulovaniRaw = PelmelioConvert.DateTimeToModbus(value);
                }
            }

            // Binarni archiv
            /// <summary>
            /// Binarni archiv
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] BinArchiv = new byte[72];

            /// <summary>
            /// Binarni archiv string
            /// </summary>
            public string BinArchivStr
            {
                // Hex dump of BinArchiv with BitConverter's dashes removed. Bytes {0x0A, 0xFF}
                // give "0AFF", and the 72-byte archive gives 144 characters.
                get
                {
                    return BitConverter.ToString(BinArchiv).Replace("-", "");
                }
                // The empty setter lets XmlSerializer, which writes only public read/write
                // properties, put the hex string into XML. A value assigned during loading is
                // discarded, and BinArchiv keeps its bytes.
                set
                {
                }
            }

            /// <summary>
            /// Pocet zaznamu binarniho archivu
            /// </summary>
            public byte BinarniPocetZaznamu;

            [System.Xml.Serialization.XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 3;

            /// <summary>
            /// Calls Align so that the four DOImpTime slots and the four KonstantaVFPretoceni slots
            /// hold objects from the start.
            /// </summary>
            public PARAMZarizeni()
            {
                Align();
            }

            public PARAMZarizeni(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            public override String ToString()
            {
                return "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", VyrobniCislo=" + VyrobniCislo.ToString() + ", Teplota=" + InterniTeplota.ToString() + ", Status=" + String.Join(", ", StatusList);
            }

            /// <summary>
            /// All six of these overrides throw a plain Exception carrying the class name. Code
            /// that works over EntityModul in general must not call them on this module.
            /// </summary>
            public override void ClearKanaly()
            {
                throw new Exception("Function ClearKanaly is not implemented in class " + GetType().Name);
            }

            public override void GetDigitOffset(VELICINADATA analog, ref Single _digit, ref Single _offset)
            {
                throw new Exception("Function GetDigitOffset is not implemented in class " + GetType().Name);
            }

            public override void SetDigitOffset(VELICINADATA analog, Single _digit, Single _offset)
            {
                throw new Exception("Function SetDigitOffset is not implemented in class " + GetType().Name);
            }

            public override byte[] KalibData(PARAM.VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                throw new Exception("Function KalibData is not implemented in class " + GetType().Name);
            }

            public override byte AdresaCidla(VELICINADATA analog)
            {
                throw new Exception("Function AdresaCidla is not implemented in class " + GetType().Name);
            }

            public override UInt32 AdresaActual(VELICINADATA analog)
            {
                throw new Exception("Function AdresaActual is not implemented in class " + GetType().Name);
            }

            /// <summary>
            /// Perioda probouzeni v sekundach
            /// </summary>
            public UInt16 PeriodaProbouzeniSekund { get => DejPerioduSekund(PeriodaProbouzeni); set => PeriodaProbouzeni = DejPerioduIndex(value); }
            /// <summary>
            /// Perioda mereni v sekundach
            /// </summary>
            public UInt16 PeriodaMereniSekund { get => DejPerioduMereniSekund2(PeriodaMereni); set => PeriodaMereni = DejPerioduMereniIndex2(value); }
            /// <summary>
            /// Perioda mereni encoderu sekunda
            /// </summary>
            public UInt16 PeriodaMereniEncoderuSekund { get => DejPerioduMereniSekund2(PeriodaMereniEncoderu); set => PeriodaMereniEncoderu = DejPerioduMereniIndex2(value); }
            /// <summary>
            /// Interni teplota modulu
            /// </summary>
            public Single InterniTeplota
            {
                // Linear conversion of the raw count, at 0.012895 per count with -277.75 at zero.
                // Raw 24000 gives 309.48 - 277.75 = 31.73.
                get
                {
                    return Convert.ToSingle(0.012895 * InterniTeplotaRaw - 277.75);
                }
                // Inverse of the getter, truncated toward zero by the UInt16 cast, so a value can
                // map to the count just below the one that produced it.
                set
                {
                    InterniTeplotaRaw = (UInt16)((value + 277.75) / 0.012895);
                }
            }

            /// <summary>
            /// Brings the raw byte arrays to their layout lengths and resizes DOImpTime and
            /// KonstantaVFPretoceni to four entries each. Array.Resize also creates an array when
            /// the field is null. The loops then fill null slots, so code that indexes 0 to 3 needs
            /// no null checks.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref CasRaw, 8);
                EntityFabric.Align(ref CasNulovaniRaw, 8);
                EntityFabric.Align(ref BinArchiv, 72);
                Array.Resize(ref DOImpTime, 4);
                // Existing objects stay; only null entries, including any added when the array
                // grew, get a new DO_IMP_TIME.
                for (Int32 i = 0; i < DOImpTime.Length; i++)
                {
                    if (DOImpTime[i] == null)
                    {
                        DOImpTime[i] = new DO_IMP_TIME();
                    }
                }
                Array.Resize(ref KonstantaVFPretoceni, 4);
                // Same treatment as DOImpTime: every one of the four slots ends up holding a
                // KONSTANTAVFPRETOCENI.
                for (Int32 i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    if (KonstantaVFPretoceni[i] == null)
                    {
                        KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
                    }
                }
            }
        }

        /// <summary>
        /// Rozsirene parametry telefonie
        /// </summary>
        public partial class PARAM_EXT1 : EntityModul
        {
            /// <summary>
            /// Verze HW modulu
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];
            /// <summary>
            /// Verze SW modulu
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];
            /// <summary>
            /// Vyrobni cislo modulu
            /// </summary>
            public UInt32 VyrobniCislo;
            /// <summary>
            /// Ulozene CRC zavadece
            /// </summary>
            public UInt16 CRC_LDR_Ulozene;
            /// <summary>
            /// Vypoctene CRC zavadece
            /// </summary>
            public UInt16 CRC_LDR_Vypoctene;
            /// <summary>
            /// Ulozene CRC aplikace
            /// </summary>
            public UInt16 CRC_APP_Ulozene;
            /// <summary>
            /// Vypoctene CRC aplikace
            /// </summary>
            public UInt16 CRC_APP_Vypoctene;
            /// <summary>
            /// Maximalni vyuziti stacku
            /// </summary>
            public UInt16 MaxVyuzitiStacku;
            /// <summary>
            /// Klidovy naboj
            /// </summary>
            public Single NabojKlidovy;
            /// <summary>
            /// Naboj za den
            /// </summary>
            public Single NabojZaDen;
            /// <summary>
            /// Kalibrace teploty
            /// </summary>
            public Single KalibTeploty;
            /// <summary>
            /// LF filtr 0
            /// </summary>
            public UInt16 LF_Filtr0;
            /// <summary>
            /// LF filtr 1
            /// </summary>
            public UInt16 LF_Filtr1;
            /// <summary>
            /// Vychozi nastaveni
            /// </summary>
            public UInt16 DefaultSetup;
            /// <summary>
            /// Komunikacni heslo
            /// </summary>
            public UInt32 KomunikacniHeslo;
            /// <summary>
            /// Adresa modulu
            /// </summary>
            public Byte AdresaModulu;
            /// <summary>
            /// Status
            /// </summary>
            public UInt64 Status;
            /// <summary>
            /// Cas modulu
            /// </summary>
            public UInt32 CasModulu;
            /// <summary>
            /// Stavy vstupu
            /// </summary>
            public UInt16 StavyVstupu;
            /// <summary>
            /// Stavy vystupu
            /// </summary>
            public UInt16 StavyVystupu;
            /// <summary>
            /// Verze HW modulu
            /// </summary>
            public string VerzeHW
            {
                get
                {
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2");
                }
                set
                {
                    var arr = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }
            /// <summary>
            /// Verze SW modulu
            /// </summary>
            public string VerzeSW
            {
                get
                {
                    return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2");
                }
                set
                {
                    var arr = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(arr[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(arr[1]);
                }
            }

            /// <summary>
            /// Numeric view of VerzeHW made by GetDoubleSafe; it has only a getter and is kept out
            /// of XML.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeHW);
                }
            }

            /// <summary>
            /// Numeric view of VerzeSW, built the same way as iVerzeHW.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeSW);
                }
            }

            /// <summary>
            /// Korekce maximalniho objemu v m3 na DI = [ DI1, DI2 ] * 0.001
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("NabojOdmer_DI")]
            public float[] NabojOdmer_DI = new float[2];
            /// <summary>
            /// Korekcni konstanta offsetu na AI = [ AI1, AI2, AI3, AI4 ]
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("KorekceOffset_AI")]
            public float[] KorekceOffset_AI = new float[4];
            /// <summary>
            /// Korekcni konstanta zisku na AI = [ AI1, AI2, AI3, AI4 ]
            /// <para>X_skut = (X_odmer[RAW] * KorekceZisk_AI) / KOREKCE_ZESILENI - KorekceOffset_AI</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("KorekceZisk_AI")]
            public float[] KorekceZisk_AI = new float[4];
            /// <summary>
            /// Nevyuzito
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nevyuzito = new byte[58];
            /// <summary>
            /// Konfigurace vstupu (DI1, DI2)
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Kanal_DI")]
            public KANAL_DI[] Kanal_DI = new KANAL_DI[10];
            /// <summary>
            /// Perioda odmerovani vsupu (DI1, DI2) v ms
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("PeriodaMereniDI")]
            public UInt16[] PeriodaMereniDI = new UInt16[2];
            /// <summary>
            /// Raw korekcni tabulka DI1 
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] KorekcniTabulkaDI0 = new byte[130];
            /// <summary>
            /// Raw korekcni tabulka DI2 
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] KorekcniTabulkaDI1 = new byte[130];
            /// <summary>
            /// Nastaveni vystupu (DO1, DO2 a DO3)
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Kanal_DO")]
            public KANAL_DO[] Kanal_DO = new KANAL_DO[3];
            /// <summary>
            /// Typ vstupu AI1, AI2, AI3, AI4
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Kanal_AI")]
            public KANAL_AI[] Kanal_AI = new KANAL_AI[4];
            /// <summary>
            /// Typ vystupu AO1, AO2
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Kanal_AO")]
            public KANAL_AO[] Kanal_AO = new KANAL_AO[2];
            /// <summary>
            /// Nevyuzito
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nevyuzito2 = new byte[10];
            /// <summary>
            /// Nevyuzito
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Nevyuzito3 = new byte[10];

            /// <summary>
            /// Pulsy pro DO 
            /// <para>Pulsy0 určují počet pulsů pro daný vstup, při žádosti o zálohu jsou načteny 
            /// a vynulovány, v případě, že je na DO generován tento pulz pak se snižuje. Při nastavení na 0 jak 
            /// žádost o pulz tak generování pulzů ignorováno. Nastavení pulsů 0 odpovídá vypnutí kanálu.</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Pulsy_DO")]
            public UInt32[] Pulsy_DO = new UInt32[3];

            /// <summary>
            /// Okamzite AI
            /// <para>Hodnoty okamžitého průtoku, AI[0] = AI1, AI[1] = AI2, AI[2] = AI3, AI[3] = AI4
            /// Počítány v každém cyklu řídicího systému, podle nastavení v konfiguraci</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Okamzite_AI")]
            public UInt16[] Okamzite_AI =  new UInt16[4];
            /// <summary>
            /// StavVystupu_AO
            /// <para>Hodnota aktuálně odeslané hodnoty na AO1, AO2</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("StavVystupu_AO")]
            public UInt16[] StavVystupu_AO = new UInt16[2];

            /// <summary>
            /// Objem v mereni (DI1, DI2)
            /// <para>Obsahuje odměřenou hodnotu v daném kanálu Vm1[1] pro DI1, Vm1[2] pro (DI2).</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Vm1")]
            public Double[] Vm1 = new Double[10];
            /// <summary>
            /// Podil prutoku (DI1, DI2)
            /// <para>Obsahuje podíl průtoku QoVm1[1] pro DI1, QoVm1[2] pro DI2.</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Qm1")]
            public Single[] Qm1 = new Single[10];
            /// <summary>
            /// Objem v cyklu (DI1, DI2)
            /// <para>Obsahuje měření v cyklu Vc1[1] pro DI1, Vm1[2] pro DI2.</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Vc1")]
            public Double[] Vc1 = new Double[2];
            /// <summary>
            /// Podil prutoku (DI1, DI2)
            /// <para>Obsahuje podíl průtoku QoVm1[1] pro DI1, QoVm1[2] pro DI2.</para>
            /// </summary>
            [System.Xml.Serialization.XmlArrayItem("Qc1")]
            public Single[] Qc1 = new Single[2];

            [System.Xml.Serialization.XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 948;

            /// <summary>
            /// Unlike the other modules, the constructor does not call Align. VerzeHWRaw and
            /// VerzeSWRaw start as 2-byte arrays from their field initializers.
            /// </summary>
            public PARAM_EXT1()
            {
            }

            public PARAM_EXT1(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            public override String ToString()
            {
                return "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", LF_Filtr0=" + LF_Filtr0.ToString() + ", LF_Filtr1=" + LF_Filtr1.ToString() + ", DefaultSetup=" + DefaultSetup.ToString();
            }

            /// <summary>
            /// After the base class links this module to its parent, points every channel object
            /// back at this module. The ?. on each array makes a null array skip its loop, because
            /// i &lt; null is false for a nullable int. The ?. on each element skips empty slots,
            /// so the method also works before Align has filled the arrays.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (Int32 i = 0; i < Kanal_DI?.Length; i++)
                {
                    Kanal_DI[i]?.RebuildParent(this);
                }
                for (Int32 i = 0; i < Kanal_DO?.Length; i++)
                {
                    Kanal_DO[i]?.RebuildParent(this);
                }
                for (Int32 i = 0; i < Kanal_AI?.Length; i++)
                {
                    Kanal_AI[i]?.RebuildParent(this);
                }
                for (Int32 i = 0; i < Kanal_AO?.Length; i++)
                {
                    Kanal_AO[i]?.RebuildParent(this);
                }
            }

            /// <summary>
            /// Resets the channel setup. Kanal_DI, Kanal_DO and PeriodaMereniDI are dropped, and
            /// Align rebuilds them as 10 new KANAL_DI, 3 new KANAL_DO and two zero periods. The AI
            /// and AO channel objects are kept; only their type, and for AO the KlidovyStav, is set
            /// to 0.
            /// </summary>
            public override void ClearKanaly()
            {
                Kanal_DI = null;
                Kanal_DO = null;
                PeriodaMereniDI = null;
                // Align must run before the loops. It recreates the arrays set to null above, and
                // it ensures that Kanal_AI and Kanal_AO are non-null and hold no null entries,
                // which the foreach loops dereference.
                Align();
                foreach (var AI in Kanal_AI)
                {
                    AI.TypVstupu = 0;
                }
                foreach (var AO in Kanal_AO)
                {
                    AO.TypVystupu = 0;
                    AO.KlidovyStav = 0;
                }
            }

            /// <summary>
            /// For the AI channel at index analog.Vstup, the gain correction is returned as the
            /// digit and the offset correction as the offset. An index outside the four channels
            /// throws IndexOutOfRangeException.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref Single _digit, ref Single _offset)
            {
                _digit = Kanal_AI[analog.Vstup].KorekceZisku;
                _offset = Kanal_AI[analog.Vstup].KorekceOfsetu;
            }

            /// <summary>
            /// Writes the pair into the same channel that GetDigitOffset reads, so a get followed
            /// by a set with the same values changes nothing.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, Single _digit, Single _offset)
            {
                Kanal_AI[analog.Vstup].KorekceZisku = _digit;
                Kanal_AI[analog.Vstup].KorekceOfsetu = _offset;
            }

            /// <summary>
            /// Returns 8 bytes of the selected AI channel's block from the serialized image and
            /// reports the block's offset in AdresaRAM. Blocks start at 668, and the step is the
            /// selected channel's Delka. With a Delka of 20, for example, input 2 starts at 708.
            /// This requires all AI channels to share one Delka, and the offset is absolute within
            /// the stream that Serialize() returns.
            /// </summary>
            public override byte[] KalibData(PARAM.VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                BinaryReader memReader = new BinaryReader(Serialize());
                // The UInt16 cast keeps only the low 16 bits if the sum goes above 65535.
                AdresaRAM = (UInt16)(668 + analog.Vstup * Kanal_AI[analog.Vstup].Delka);
                memReader.BaseStream.Position = AdresaRAM;
                return memReader.ReadBytes(8);
            }

            /// <summary>
            /// A single address covers the whole module; the analog argument is not consulted.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                return AdresaModulu;
            }

            /// <summary>
            /// Consecutive inputs map to consecutive addresses from 792: input 0 gives 792, and
            /// input 3 gives 795.
            /// </summary>
            public override UInt32 AdresaActual(VELICINADATA analog)
            {
                return 792u + analog.Vstup;
            }

            /// <summary>
            /// Brings every array back to its set count. Byte arrays go through EntityFabric.Align,
            /// and the rest through Array.Resize, which truncates, pads with default values, or
            /// creates the array when the field is null. The channel loops then put new objects in
            /// null slots. After that, GetDigitOffset, KalibData and ClearKanaly can index Kanal_AI
            /// and Kanal_AO without null checks.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref KorekcniTabulkaDI0, 130);
                EntityFabric.Align(ref KorekcniTabulkaDI1, 130);
                EntityFabric.Align(ref Nevyuzito, 58);
                EntityFabric.Align(ref Nevyuzito2, 10);
                EntityFabric.Align(ref Nevyuzito3, 10);
                // Numeric arrays come back from XML with whatever count was stored. Resizing holds
                // them at 2, 4, 4, 3, 10, 10, 2 and 2 entries, in the order of these lines.
                Array.Resize(ref NabojOdmer_DI, 2);
                Array.Resize(ref KorekceOffset_AI, 4);
                Array.Resize(ref KorekceZisk_AI, 4);
                Array.Resize(ref Pulsy_DO, 3);
                Array.Resize(ref Vm1, 10);
                Array.Resize(ref Qm1, 10);
                Array.Resize(ref Vc1, 2);
                Array.Resize(ref Qc1, 2);
                Array.Resize(ref PeriodaMereniDI, 2);
                Array.Resize(ref Kanal_DI, 10);
                Array.Resize(ref Kanal_DO, 3);
                Array.Resize(ref Kanal_AI, 4);
                Array.Resize(ref Kanal_AO, 2);
                Array.Resize(ref Okamzite_AI, 4);
                Array.Resize(ref StavVystupu_AO, 2);
                // Existing channel objects are kept. Only null entries get new instances,
                // including those added when Array.Resize grew the array.
                for (Int32 i = 0; i < Kanal_DI.Length; i++)
                {
                    if (Kanal_DI[i] == null)
                    {
                        Kanal_DI[i] = new KANAL_DI();
                    }
                }
                for (Int32 i = 0; i < Kanal_DO.Length; i++)
                {
                    if (Kanal_DO[i] == null)
                    {
                        Kanal_DO[i] = new KANAL_DO();
                    }
                }
                for (Int32 i = 0; i < Kanal_AI.Length; i++)
                {
                    if (Kanal_AI[i] == null)
                    {
                        Kanal_AI[i] = new KANAL_AI();
                    }
                }
                for (Int32 i = 0; i < Kanal_AO.Length; i++)
                {
                    if (Kanal_AO[i] == null)
                    {
                        Kanal_AO[i] = new KANAL_AO();
                    }
                }
            }
        }

    }
}
