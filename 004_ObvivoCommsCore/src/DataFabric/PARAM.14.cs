/*
 * Two binary parameter records, PARAMEDT34 and PARAMEDT92, map a fixed byte block to typed fields
 * and back. Each Deserialize first calls Align so every raw buffer and coefficient array has its
 * block length, then reads the fields in a fixed order, passing multi-byte values and four-byte
 * floats through PelmelioConvert. PARAMEDT34.Serialize writes the same order. Scaled readings are
 * a raw count times Digit plus Offset. KalibData and AdresaActual return hard-coded byte offsets
 * into that layout, so any change to field order or buffer sizes must be matched in those
 * constants.
 */
using System;
using System.Diagnostics;
using System.Text;

using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class PARAMEDT34 : EntityModul
        {
            /// <summary>
            /// Numeric form of VerzeHW, parsed with EntityFabric.GetDoubleSafe.
            /// </summary>
            [XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    double result = EntityFabric.GetDoubleSafe(VerzeHW);
                    return result;
                }
            }
            /// <summary>
            /// Built from the two VerzeSWRaw bytes as major, a dot, then minor padded to two
            /// digits, so raw {1, 5} reads "1.05". The setter splits on the dot and stores each
            /// part as a byte: "2.3" stores {2, 3}, which reads back as "2.03", so the minor part
            /// is a count, not a decimal fraction.
            /// </summary>
            public string VerzeSW
            {
                get
                {
                    string result = VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("00");
                    return result;
                }
                set
                {
                    string[] part = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(part[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(part[1]);
                }
            }
            [XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    double result = EntityFabric.GetDoubleSafe(VerzeSW);
                    return result;
                }
            }
            /// <summary>
            /// DobaMereniRaw holds an index into the Constants.DobaMereni table, not the value
            /// itself. An index past the end of the table reads as 0.
            /// </summary>
            public UInt16 DobaMereni
            {
                get
                {
                    ushort result = (DobaMereniRaw >= 0 && DobaMereniRaw < Constants.DobaMereni.Length) ?
                        Constants.DobaMereni[DobaMereniRaw] : (ushort)0;
                    return result;
                }
                // Scans the table for an entry equal to value and stores its index. If several
                // entries match, the last one wins; a value not in the table leaves DobaMereniRaw
                // unchanged.
                set
                {
                    for (UInt16 i = 0; i < Constants.DobaMereni.Length; i++)
                        if (Constants.DobaMereni[i] == value)
                            DobaMereniRaw = i;
                }
            }
            /// <summary>
            /// Scaled reading: NamerenoRaw times Digit plus Offset, so raw 500 with Digit 0.1 and
            /// Offset -10 gives 40.
            /// </summary>
            public double Namereno
            {
                get
                {
                    double result = NamerenoRaw * Digit + Offset;
                    return result;
                }
                set
                {
                    // The inverse drops the fraction in the UInt16 cast: with the same Digit and
                    // Offset, 40.05 gives about 500.5 and stores 500.
                    NamerenoRaw = (UInt16)((value - Offset) / Digit);
                }
            }

            /// <summary>
            /// Backed by a private field; the internal setter limits changes to this assembly.
            /// </summary>
            [XmlIgnore]
            public override UInt16 Delka
            {
                get
                {
                    return dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd;
                }
                internal set
                {
                    dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd = value;
                }
            }

            public override string ToString()
            {
                string result = "VerzeHW = " + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo.ToString() +
                    ", Hodnota = " + Namereno.ToString() + ", Jednotky = " + Jednotky.ToString();
                return result;
            }
            public override void ClearKanaly()
            {
            }
            /// <summary>
            /// This record has one channel, so analog is ignored and its own Digit and Offset are
            /// returned.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                PARAMEDT34 anal = this;
                _digit = anal.Digit;
                _offset = Offset;
            }
            /// <summary>
            /// analog is ignored; the new pair changes what Namereno reads and how its setter
            /// converts.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                Digit = _digit;
                Offset = _offset;
            }
            /// <summary>
            /// Serializes the whole record and returns the 8 bytes at offset 108, also handed back
            /// through AdresaRAM. Counting the widths Serialize(MemoryStream) writes from the
            /// record's start (2+2+4+2+2+2+16+2+2+2+68+2+2), byte 108 is where Offset begins,
            /// followed by Digit. The slice is therefore that calibration pair, provided the stream
            /// starts with this record.
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                BinaryReader reader = new BinaryReader(Serialize());
                AdresaRAM = 108;
                reader.BaseStream.Position = AdresaRAM;
                byte[] result = reader.ReadBytes(8);
                return result;
            }
            /// <summary>
            /// Every channel reports the module address read from the block.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                byte result = AdresaModulu;
                return result;
            }
            /// <summary>
            /// 158 is where Serialize writes NamerenoRaw, counted from the record's start. That is
            /// the raw reading Namereno scales.
            /// </summary>
            public override uint AdresaActual(VELICINADATA analog)
            {
                return 158;
            }
            /// <summary>
            /// Fixes the lengths of the raw buffers and coefficient arrays. Deserialize reads
            /// exactly Length bytes or items for each, so these numbers define the block layout.
            /// Array.Resize keeps existing coefficients and pads or cuts to 17 and 3.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito2, 2);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 4);
                EntityFabric.Align(ref Nevyuzito6, 6);
                Array.Resize(ref KalibKoef, 17);
                Array.Resize(ref AKalibKoef, 3);
            }
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader lBinReader = new BinaryReader(memStream);
                // Keeps where this record began in the stream.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Must run before the reads below, because each ReadBytes takes its count from the
                // current buffer length.
                Align();

                VerzeHWRaw = lBinReader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = lBinReader.ReadBytes(VerzeSWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(lBinReader.ReadUInt32());
                TypSnimace = (Enums.EDTSnimac)(PelmelioConvert.ProhodShort(lBinReader.ReadUInt16()));
                Nevyuzito = lBinReader.ReadBytes(Nevyuzito.Length);
                Jednotky = (Enums.UNIT)(PelmelioConvert.ProhodShort(lBinReader.ReadUInt16()));
                DolniMezPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                HorniMezPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                DolniMezMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                HorniMezMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Nevyuzito2 = lBinReader.ReadBytes(Nevyuzito2.Length);
                UpDigitOffset = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                UtDigitOffset = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                for (int i = 0; i < KalibKoef.Length; i++)
                {
                    KalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                }
                FormatKoef = (Enums.EDTFormatKoef)(PelmelioConvert.ProhodShort(lBinReader.ReadUInt16()));
                Nevyuzito3 = lBinReader.ReadBytes(Nevyuzito3.Length);
                Offset = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Digit = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                DobaMereniRaw = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                Nevyuzito4 = lBinReader.ReadBytes(Nevyuzito4.Length);
                // This byte shares a 16-bit slot with AdresaModulu. Serialize writes it as 0, and
                // here it is read and dropped.
                lBinReader.ReadByte();
                AdresaModulu = lBinReader.ReadByte();
                // Read without ProhodShort, matching Serialize, which also writes Skupina
                // unswapped.
                Skupina = lBinReader.ReadUInt16();
                // Serialize writes Rezim as a zero byte followed by its value; these are the same
                // two bytes read as one 16-bit value.
                Rezim = (Enums.EDTRezimPoZap)(PelmelioConvert.ProhodShort(lBinReader.ReadUInt16()));
                Nevyuzito5 = lBinReader.ReadBytes(Nevyuzito5.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(lBinReader.ReadUInt32());
                Nevyuzito6 = lBinReader.ReadBytes(Nevyuzito6.Length);
                Up = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                Ut = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                for (int i = 0; i < AKalibKoef.Length; i++)
                {
                    AKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                }
                NamerenoRaw = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                Status = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());

                // This is the stream's absolute position after the record, not a length counted
                // from StartPosition. The two agree only when the record starts at 0.
                long nBytes = memStream.Position;
                return nBytes;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter lBinWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Align runs first so the buffers and coefficient arrays have the lengths
                // Deserialize reads back.
                Align();

                lBinWriter.Write(VerzeHWRaw);
                lBinWriter.Write(VerzeSWRaw);
                lBinWriter.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                lBinWriter.Write(PelmelioConvert.ProhodShort((UInt16)(TypSnimace)));
                lBinWriter.Write(Nevyuzito);
                lBinWriter.Write(PelmelioConvert.ProhodShort((UInt16)(Jednotky)));
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezPrac));
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezPrac));
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer));
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer));
                lBinWriter.Write(Nevyuzito2);
                lBinWriter.Write(PelmelioConvert.ProhodShort(UpDigitOffset));
                lBinWriter.Write(PelmelioConvert.ProhodShort(UtDigitOffset));
                for (int i = 0; i < KalibKoef.Length; i++)
                {
                    lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(KalibKoef[i]));
                }
                lBinWriter.Write(PelmelioConvert.ProhodShort((UInt16)(FormatKoef)));
                lBinWriter.Write(Nevyuzito3);
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(Offset));
                lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(Digit));
                lBinWriter.Write(PelmelioConvert.ProhodShort(DobaMereniRaw));
                lBinWriter.Write(Nevyuzito4);
                // Zero pad byte ahead of AdresaModulu, the byte Deserialize skips.
                lBinWriter.Write((Byte)0);
                lBinWriter.Write((AdresaModulu));
                lBinWriter.Write(Skupina);
                lBinWriter.Write((byte)0);
                lBinWriter.Write((byte)(Rezim));
                lBinWriter.Write(Nevyuzito5);
                lBinWriter.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                lBinWriter.Write(Nevyuzito6);
                lBinWriter.Write(PelmelioConvert.ProhodShort(Up));
                lBinWriter.Write(PelmelioConvert.ProhodShort(Ut));
                for (int i = 0; i < AKalibKoef.Length; i++)
                {
                    lBinWriter.Write(PelmelioConvert.FloatToMidaraFloat(AKalibKoef[i]));
                }
                lBinWriter.Write(PelmelioConvert.ProhodShort(NamerenoRaw));
                lBinWriter.Write(PelmelioConvert.ProhodShort(Status));

                // The same stream is returned, left positioned just past the record, so a caller
                // must rewind it before reading.
                return memStream;
            }
        }
        public partial class PARAMEDT92 : EntityModul
        {
            /// <summary>
            /// Raw version bytes, major then minor; Align sizes this buffer to 2.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;
            /// <summary>
            /// Same major.minor text form as VerzeSW, so {3, 12} reads "3.12".
            /// </summary>
            public string VerzeHW
            {
                get
                {
                    string result = VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("00");
                    return result;
                }
                set
                {
                    string[] part = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(part[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(part[1]);
                }
            }
            [XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    double result = EntityFabric.GetDoubleSafe(VerzeHW);
                    return result;
                }
            }
            [XmlIgnore]
            public byte[] VerzeSWRaw;
            public string VerzeSW
            {
                get
                {
                    string result = VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("00");
                    return result;
                }
                set
                {
                    string[] part = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(part[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(part[1]);
                }
            }
            [XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    double result = EntityFabric.GetDoubleSafe(VerzeSW);
                    return result;
                }
            }
            public uint VyrobniCislo;
            public Enums.EDTSnimac TypSnimace;
            [XmlIgnore]
            public byte[] Nevyuzito;
            public float TlakDolniPrac;
            public float TlakHorniPrac;
            public float TeplotaDolniPrac;
            public float TeplotaHorniPrac;
            [XmlIgnore]
            public byte[] Nevyuzito2;
            public float TlakDolniMer;
            public float TlakHorniMer;
            public float TeplotaDolniMer;
            public float TeplotaHorniMer;
            public float Upmin, Upmax;
            public float Utmin, Utmax;
            public float Umin, Umax;
            [XmlArrayItem("TlakKalibKoef")]
            public float[] TlakKalibKoef = new float[25];
            [XmlArrayItem("TeplotaKalibKoef")]
            public float[] TeplotaKalibKoef = new float[15];
            /// <summary>
            /// Eight raw date bytes decoded by DatumCas.
            /// </summary>
            [XmlIgnore]
            public byte[] DatumCasRaw;
            [XmlIgnore]
            public byte[] KategorieRaw;
            [XmlIgnore]
            public byte[] KategorieUpravenaRaw;
            [XmlIgnore]
            public byte[] Nevyuzito3;
            /// <summary>
            /// Text view of KategorieRaw, which Align sizes to 2 bytes, converted both ways through
            /// EntityFabric. KategorieUpravena works the same way on its own buffer.
            /// </summary>
            public string Kategorie
            {
                get
                {
                    string result = EntityFabric.GetString(KategorieRaw, null);
                    return result;
                }
                set
                {
                    EntityFabric.StringToArray(value, KategorieRaw, null);
                }
            }
            public string KategorieUpravena
            {
                get
                {
                    string result = EntityFabric.GetString(KategorieUpravenaRaw, null);
                    return result;
                }
                set
                {
                    EntityFabric.StringToArray(value, KategorieUpravenaRaw, null);
                }
            }
            [XmlIgnore]
            public byte[] Nevyuzito4;
            public float TlakOffset, TlakDigit;
            /// <summary>
            /// Unscaled reading, stored as the four-byte float read from the block.
            /// </summary>
            [XmlIgnore]
            public float TlakRaw;
            /// <summary>
            /// TlakRaw times TlakDigit plus TlakOffset. The setter casts the inverse to ushort
            /// before storing it in the float field, so fractions are dropped: with TlakDigit 0.5
            /// and TlakOffset 0, setting 10.3 stores 20 and reads back 10.
            /// </summary>
            public double Tlak
            {
                get
                {
                    double result = TlakRaw * TlakDigit + TlakOffset;
                    return result;
                }
                set
                {
                    TlakRaw = (ushort)((value - TlakOffset) / TlakDigit);
                }
            }
            public float TeplotaOffset, TeplotaDigit;
            [XmlIgnore]
            public float TeplotaRaw;
            /// <summary>
            /// Same scaling and truncation as Tlak, using TeplotaRaw, TeplotaDigit and
            /// TeplotaOffset.
            /// </summary>
            public double Teplota
            {
                get
                {
                    double result = TeplotaRaw * TeplotaDigit + TeplotaOffset;
                    return result;
                }
                set
                {
                    TeplotaRaw = (ushort)((value - TeplotaOffset) / TeplotaDigit);
                }
            }
            public ushort Up;
            public ushort Ut;
            public ushort Ur;
            [XmlIgnore]
            public byte[] Nevyuzito5;
            public DateTime DatumCas
            {
                // The year is stored as an offset from 2000 in one byte. Bytes 6 and 7 of the
                // 8-byte DatumCasRaw are not used here. A zero month or day, as in a blank block,
                // gives DateTime.MinValue, which the setter stores back as zero bytes.
                get
                {
                    if (DatumCasRaw[1] == 0 || DatumCasRaw[2] == 0)
                        return DateTime.MinValue;
                    DateTime result = new DateTime(2000 + DatumCasRaw[0], DatumCasRaw[1],
                        DatumCasRaw[2], DatumCasRaw[3], DatumCasRaw[4], DatumCasRaw[5]);
                    return result;
                }
                set
                {
                    if (value == DateTime.MinValue)
                    {
                        Array.Clear(DatumCasRaw, 0, 6);
                        return;
                    }
                    DatumCasRaw[0] = (byte)(value.Year % 100);
                    DatumCasRaw[1] = (byte)value.Month;
                    DatumCasRaw[2] = (byte)value.Day;
                    DatumCasRaw[3] = (byte)value.Hour;
                    DatumCasRaw[4] = (byte)value.Minute;
                    DatumCasRaw[5] = (byte)value.Second;
                }
            }
            /// <summary>
            /// Checksum word read from the block right after Nevyuzito5. CheckSignCRC compares this
            /// stored value with what Serialize() leaves in it.
            /// </summary>
            public ushort SUM;

            [XmlIgnore]
            public override UInt16 Delka
            {
                get
                {
                    return _Delka;
                }
                internal set
                {
                    _Delka = value;
                }
            }

            /// <summary>
            /// Runs Align so a new record starts with the buffer and array sizes that the
            /// properties and Deserialize expect.
            /// </summary>
            public PARAMEDT92()
            {
                Align();
            }
            /// <summary>
            /// Fills the record from memStream at its current position, leaving the stream just
            /// past the record.
            /// </summary>
            public PARAMEDT92(MemoryStream memStream)
            {
                Deserialize(memStream);
            }
            public override string ToString()
            {
                string result = "VerzeHW = " + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo.ToString() +
                    ", Tlak = " + Tlak.ToString() + ", Teplota = " + Teplota.ToString();
                return result;
            }
            public override void ClearKanaly()
            {
            }
            /// <summary>
            /// Cislo selects the channel: 0 gives the Tlak pair and 1 the Teplota pair. Any other
            /// number leaves _digit and _offset as the caller passed them.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                if (analog.Cislo == 0)
                {
                    _digit = TlakDigit;
                    _offset = TlakOffset;
                }
                if (analog.Cislo == 1)
                {
                    _digit = TeplotaDigit;
                    _offset = TeplotaOffset;
                }
            }
            /// <summary>
            /// Same channel choice as GetDigitOffset; any Cislo other than 0 or 1 changes nothing.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                if (analog.Cislo == 0)
                {
                    TlakDigit = _digit;
                    TlakOffset = _offset;
                }
                if (analog.Cislo == 1)
                {
                    TeplotaDigit = _digit;
                    TeplotaOffset = _offset;
                }
            }
            /// <summary>
            /// In the layout Deserialize reads, the fields before TlakOffset add up to 280 bytes.
            /// TlakOffset and TlakDigit sit at 280 and 284, and TeplotaOffset and TeplotaDigit at
            /// 288 and 292, so the 8 bytes returned are the chosen channel's Offset and Digit pair.
            /// For any other Cislo, AdresaRAM keeps the caller's value and the read starts there.
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                BinaryReader reader = new BinaryReader(Serialize());
                if (analog.Cislo == 0)
                {
                    AdresaRAM = 280;
                }
                if (analog.Cislo == 1)
                {
                    AdresaRAM = 288;
                }
                reader.BaseStream.Position = AdresaRAM;
                byte[] result = reader.ReadBytes(8);
                return result;
            }
            /// <summary>
            /// Every channel reports sensor address 0.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                return 0;
            }
            /// <summary>
            /// 304 and 308 are the offsets of TlakRaw and TeplotaRaw in the layout Deserialize
            /// reads, right after the SUM word at 302. Other channels get 0.
            /// </summary>
            public override uint AdresaActual(VELICINADATA analog)
            {
                return analog.Cislo == 0 ? (uint)304 : analog.Cislo == 1 ? (uint)308 : 0;
            }
            /// <summary>
            /// Adds every byte from start up to the stream's current position into a 16-bit total
            /// that wraps on overflow, so bytes 0xFF and 0x02 give 0x0101. The reads bring the
            /// position back to where it was on entry. If start is at or past that position, the
            /// loop never runs and the result is 0.
            /// </summary>
            public ushort ComputeSUM(MemoryStream memStream, long start)
            {
                ushort result = 0;
                long length = memStream.Position - start;
                memStream.Position = start;
                while (length-- > 0)
                    result += (byte)(memStream.ReadByte());
                return result;
            }
            /// <summary>
            /// Saves SUM, runs Serialize(), and reports whether SUM is unchanged afterwards. The
            /// answer can only be false if Serialize() alters SUM. The saved value is put back
            /// either way, so the stored checksum is not changed by the check.
            /// </summary>
            public bool CheckSignCRC()
            {
                ushort oldCRC = SUM;
                bool result = false;
                Serialize();
                result = (oldCRC == SUM);
                SUM = oldCRC;
                return result;
            }
            /// <summary>
            /// Sets the block length of each raw buffer; Nevyuzito2 is 8 bytes. The coefficient
            /// arrays are resized to 25 and 15, matching their initializers, so Deserialize reads
            /// 100 and 60 bytes for them.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito2, 4 * 2);
                EntityFabric.Align(ref Nevyuzito3, 12);
                EntityFabric.Align(ref Nevyuzito4, 20);
                EntityFabric.Align(ref Nevyuzito5, 6);
                EntityFabric.Align(ref DatumCasRaw, 8);
                EntityFabric.Align(ref KategorieRaw, 2);
                EntityFabric.Align(ref KategorieUpravenaRaw, 2);
                Array.Resize(ref TlakKalibKoef, 25);
                Array.Resize(ref TeplotaKalibKoef, 15);
            }
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader lBinReader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Align first, as in PARAMEDT34; each ReadBytes below takes its count from a
                // buffer length that Align sets.
                Align();

                VerzeHWRaw = lBinReader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = lBinReader.ReadBytes(VerzeSWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(lBinReader.ReadUInt32());
                TypSnimace = (Enums.EDTSnimac)(PelmelioConvert.ProhodShort(lBinReader.ReadUInt16()));
                Nevyuzito = lBinReader.ReadBytes(Nevyuzito.Length);
                TlakDolniPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TlakHorniPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaDolniPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaHorniPrac = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Nevyuzito2 = lBinReader.ReadBytes(Nevyuzito2.Length);
                TlakDolniMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TlakHorniMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaDolniMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaHorniMer = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Upmin = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Upmax = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Utmin = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Utmax = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Umin = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Umax = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                // The date and both category buffers come in as raw bytes and are decoded only
                // when their properties are read.
                DatumCasRaw = lBinReader.ReadBytes(DatumCasRaw.Length);
                KategorieRaw = lBinReader.ReadBytes(KategorieRaw.Length);
                KategorieUpravenaRaw = lBinReader.ReadBytes(KategorieUpravenaRaw.Length);
                Nevyuzito3 = lBinReader.ReadBytes(Nevyuzito3.Length);
                for (int i = 0; i < TlakKalibKoef.Length; i++)
                {
                    TlakKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                }
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    TeplotaKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                }
                Nevyuzito4 = lBinReader.ReadBytes(Nevyuzito4.Length);
                TlakOffset = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TlakDigit = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaOffset = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaDigit = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Nevyuzito5 = lBinReader.ReadBytes(Nevyuzito5.Length);
                // SUM sits between the calibration block and the live readings, at offset 302.
                SUM = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                // The live readings here are four-byte floats, unlike the 16-bit NamerenoRaw in
                // PARAMEDT34.
                TlakRaw = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                TeplotaRaw = PelmelioConvert.MidaraFloatToFloat(lBinReader.ReadBytes(4));
                Up = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                Ut = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());
                Ur = PelmelioConvert.ProhodShort(lBinReader.ReadUInt16());

                // As in PARAMEDT34, the result is the absolute stream position after the record,
                // which is 318 bytes long in this layout.
                long nBytes = memStream.Position;
                return nBytes;
            }
        }
    }
}
