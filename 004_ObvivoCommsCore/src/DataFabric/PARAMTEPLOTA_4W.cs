/*
 * Defines PARAMTLAKTEPLOTA, a single-channel module parameter block with its fields, display
 * properties and binary serialization. Deserialize and Serialize walk the same sequence of fields,
 * and Align runs first in both and in the default constructor so the padding and coefficient
 * arrays have their expected sizes. Counting 4 bytes per float and the widths passed to Align,
 * Serialize always writes 174 bytes, matching Delka. Deserialize also accepts a block that ends
 * after Skupina, in which case the later fields keep their previous values. Namereno turns the raw
 * reading into a value using Digit and Offset, and the calibration methods expose that pair and
 * its byte position.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        #region PARAMTLAKTEPLOTA

        /// <summary>
        /// c.4 
        /// </summary>
        public class PARAMTLAKTEPLOTA : EntityModul
        {

            /// <summary>
            /// The two bytes are a major and a minor number, shown as major.minor by VerzeHW. XML
            /// carries that string property instead of this array.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;       //organizace = 0000RRΥΥSSpp, XX.YY, single, 4B

            [XmlIgnore]
            public byte[] VerzeSWRaw;       //organizace = 000SSMMpp, SS.MM, single, 4B

            public UInt32 VyrobniCislo;     //UInt32 , 4B
            
            public Enums.EDTSnimac TypSnimace;       //MERENÍ :0 - PT100, RMODUL: 0 - PTBN, 1 - Pn16, 1 - UNI1

            /// <summary>
            /// Padding kept as read, so Serialize writes the same bytes back. Its width comes from
            /// Align.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito;

            public Enums.UNIT Jednotky;              //4B

            public float DolniMezPrac;      //4B

            public float HorniMezPrac;      //4B

            public float DolniMezMer;      //4B

            public float HorniMezMer;      //4B

            public Enums.EDTTeplotaOkoli TeplotaOkoli; //1B

            public Enums.EDTTrida TridaPresnosti; //1B

            public UInt16 PrimarniOffset;            // 2B

            public UInt16 PomocnyOffset;            // 2B

            [XmlArrayItem("KalibKoef")]
            public float[] KalibKoef = new float[17]; //4B * 17

            public Enums.EDTFormatKoef FormatKoef;    //2B

            [XmlIgnore]
            public byte[] Nevyuzito3;

            public float Offset;            //first,4B

            public float Digit;            //first,4B

            /// <summary>
            /// This is an index into Constants.DobaMereni, not a duration itself. XML carries the
            /// DobaMereni property instead.
            /// </summary>
            [XmlIgnore]
            public ushort DobaMereniRaw;

            [XmlIgnore]
            public byte[] Nevyuzito4;

            public byte AdresaModulu;       //Char,1B         

            public byte Skupina;            //Char,1B         

            public Enums.EDTRezimPoZap RezimMereni;//Char,1B   

            [XmlIgnore]
            public byte[] Nevyuzito5;

            public uint Heslo;

            [XmlIgnore]
            public byte[] Nevyuzito6;

            public float PrimarniKorekce;    //100

            public float PomocnyKorekce;   //104


            [XmlArrayItem("AKalibKoef")]
            public float[] AKalibKoef = new float[3];


            /// <summary>
            /// The raw 16-bit reading at byte 162 of the block. Namereno scales it with Digit and
            /// Offset.
            /// </summary>
            [XmlIgnore]
            public ushort NamerenoRaw;

            public ushort Status;

            [XmlIgnore]
            public byte[] Nevyuzito7;

            public UInt16 Podleva;

            public UInt16 Perioda;  //kolik vterin pro jedno mereni

            public UInt16 PocetVzorku;

            /// <summary>
            /// The byte-array fields have no initializer, so Align must run before any of their
            /// Length values is used or any array is written.
            /// </summary>
            public PARAMTLAKTEPLOTA() 
            {
                this.Align();
            }

            /// <summary>
            /// Deserialize calls Align itself and reads from the stream's current position, so no
            /// separate Align call is needed here.
            /// </summary>
            public PARAMTLAKTEPLOTA(MemoryStream memStream)
            {
                this.Deserialize(memStream);
            }
     
            public string VerzeHW
            {
                get
                {
                    // The minor part is padded to two digits, so bytes {2, 5} give "2.05".
                    string retVal = this.VerzeHWRaw[0].ToString() + "." + this.VerzeHWRaw[1].ToString("00");
                    return retVal;
                }
                set
                {
                    // The value needs a '.', otherwise split[1] throws IndexOutOfRangeException.
                    // Any parts after a second dot are ignored.
                    string[] split = value.Split('.');
                    this.VerzeHWRaw[0] = EntityFabric.GetByteSafe(split[0]);
                    this.VerzeHWRaw[1] = EntityFabric.GetByteSafe(split[1]);
                }
            }

            public string VerzeSW
            {
                get
                {
                    string retVal = this.VerzeSWRaw[0].ToString() + "." + this.VerzeSWRaw[1].ToString("00");
                    return retVal;
                }
                set
                {
                    string[] split = value.Split('.');
                    this.VerzeSWRaw[0] = EntityFabric.GetByteSafe(split[0]);
                    this.VerzeSWRaw[1] = EntityFabric.GetByteSafe(split[1]);
                }
            }

            [XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    // Parses the dotted VerzeHW text through GetDoubleSafe, so the result depends
                    // on that string form rather than on the raw bytes directly.
                    double retVal = EntityFabric.GetDoubleSafe(this.VerzeHW);
                    return retVal;
                }
            }

            [XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    double retVal = EntityFabric.GetDoubleSafe(this.VerzeSW);
                    return retVal;
                }
            }

            public UInt16 DobaMereni
            {
                get
                {
                    // An index outside the Constants.DobaMereni table returns 0 instead of
                    // throwing.
                    if (this.DobaMereniRaw >= 0 && this.DobaMereniRaw < Constants.DobaMereni.Length)
                    {
                        return Constants.DobaMereni[this.DobaMereniRaw];
                    }
                    else
                    {
                        return 0;
                    }
                }
                set
                {
                    // The loop does not stop at the first match, so if a value appears twice the
                    // last index wins. A value not in the table leaves DobaMereniRaw unchanged.
                    for (ushort i = 0; i < Constants.DobaMereni.Length; i++)
                    {
                        if (Constants.DobaMereni[i] == value)
                        {
                            this.DobaMereniRaw = i;
                        }
                    }
                }
            }

            public double Namereno
            {
                get
                {
                    // This is a linear scale. For example, raw 1000 with Digit 0.1 and Offset -50
                    // gives 1000 × 0.1 − 50 = 50.
                    double retVal = this.NamerenoRaw * this.Digit + this.Offset;

                    return retVal;
                }
                set
                {
                    // Digit must be nonzero. The cast truncates, so with float Digit 0.1 and
                    // Offset -50, a value of 50 gives 100 / 0.100000001 ≈ 999.99998, which is
                    // stored as 999.
                    this.NamerenoRaw = (UInt16)((value - this.Offset) / this.Digit);
                }
            }

            /// <summary>
            /// 174 is the byte count Serialize produces. The last field, PocetVzorku, starts at
            /// byte 172 and is 2 bytes wide.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 174;

            #region REST
            /// <summary>
            /// Vraci textovou podobu retezce pouzivaneho u RESTu
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Namereno is computed at call time. The result looks like
                // "VerzeHW:1.02,VerzeSW:2.10,VyrobniCislo:123,Namereno:50,Jednotky:…", with pairs
                // separated by commas and no spaces.
                double retVal = this.Namereno;
                string retValStr =
                   "VerzeHW:" + this.VerzeHW +
                   ",VerzeSW:" + this.VerzeSW +
                   ",VyrobniCislo:" + this.VyrobniCislo.ToString() +
                   ",Namereno:" + retVal.ToString() +
                   ",Jednotky:" + this.Jednotky.ToString();

                return retValStr;
            }
            #endregion
           


            #region kalibrace

            public override void ClearKanaly()
            {
            }

            /// <summary>
            /// There is only one channel, so analog is ignored and the pair always comes from Digit
            /// and Offset.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                _digit = this.Digit;
                _offset = this.Offset;
            }

            /// <summary>
            /// Changes only this object. The new pair reaches the byte block on the next Serialize,
            /// which KalibData performs.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                this.Digit = _digit;
                this.Offset = _offset;
            }

            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                // Serializing afresh means the returned bytes include any pair just set with
                // SetDigitOffset.
                System.IO.BinaryReader stream = new System.IO.BinaryReader(this.Serialize());
                // 108 is where Offset starts in the serialized block. The fields before KalibKoef
                // take 36 bytes, the 17 coefficients take 68, and FormatKoef and Nevyuzito3 take 2
                // each, so 36 + 68 + 4 = 108. Digit follows at 112.
                AdresaRAM = 108;
                stream.BaseStream.Position = AdresaRAM;
                byte[] retVal = stream.ReadBytes(8); //digit+offset = 2 * 4B

                return retVal;
            }

            public override byte AdresaCidla(VELICINADATA analog)
            {
                // The single channel uses the module address, whatever analog holds.
                byte retVal = this.AdresaModulu;
                return retVal;
            }


            public override uint AdresaActual(VELICINADATA analog)
            {
                // 162 is the offset of NamerenoRaw in the serialized block, directly after the
                // three AKalibKoef values that end at byte 161.
                return 162; //c.28
            }
            #endregion

            /// <summary>
            /// Sizes the padding arrays, whose widths here are 2, 2, 2, 2, 4, 4, 6 and 2. It also
            /// fixes the coefficient counts, because both directions loop over the arrays' Length.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 2);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);//41K
                EntityFabric.Align(ref Nevyuzito5, 4);//41K
                EntityFabric.Align(ref Nevyuzito6, 6);
                EntityFabric.Align(ref Nevyuzito7, 2);
                // Array.Resize drops extra items or pads with 0, so the binary block always
                // carries exactly 17 and 3 coefficients, even if XML supplied a different count.
                Array.Resize(ref KalibKoef, 17);//41K
                Array.Resize(ref AKalibKoef, 3);
            }

            /// <summary>
            /// Prevod z byte[] na objekt
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // The reader is never disposed here, so memStream is left open for the caller.
                System.IO.BinaryReader stream = new System.IO.BinaryReader(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.Align();

                // Each ReadBytes count comes from the array Align has just sized, so the bytes
                // consumed follow Align's widths.
                VerzeHWRaw = stream.ReadBytes(this.VerzeHWRaw.Length);
                VerzeSWRaw = stream.ReadBytes(this.VerzeHWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(stream.ReadUInt32());
                // Enum fields are read as 16-bit numbers and cast without a check, so an unknown
                // number becomes an enum value with no named member.
                TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(stream.ReadUInt16());

                Nevyuzito = stream.ReadBytes(this.Nevyuzito.Length);
                Jednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(stream.ReadUInt16());
                DolniMezPrac = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                HorniMezPrac = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                DolniMezMer = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                HorniMezMer = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);

                // These two enums take one byte each, unlike the 16-bit enums around them.
                // Serialize matches this with byte casts.
                TeplotaOkoli = (Enums.EDTTeplotaOkoli)stream.ReadByte();
                TridaPresnosti = (Enums.EDTTrida)stream.ReadByte();

                PrimarniOffset = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                PomocnyOffset = PelmelioConvert.ProhodShort(stream.ReadUInt16());

                for (int i = 0; i < this.KalibKoef.Length; i++)
                {
                    this.KalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                }


                FormatKoef = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(stream.ReadUInt16());

                Nevyuzito3 = stream.ReadBytes(this.Nevyuzito3.Length);

                Offset = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                Digit = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);


                DobaMereniRaw = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                Nevyuzito4 = stream.ReadBytes(this.Nevyuzito4.Length);

                // AdresaModulu and Skupina occupy 16 bits each, and the cast keeps only the low 8
                // bits of the converted value.
                AdresaModulu = (byte)PelmelioConvert.ProhodShort(stream.ReadUInt16());
                Skupina = (byte)PelmelioConvert.ProhodShort(stream.ReadUInt16());
                // A block that ends after Skupina, 126 bytes from its start, is accepted. The
                // fields from RezimMereni on then keep the values they already had. The check only
                // requires that at least one more byte remains.
                if (memStream.Position < memStream.Length)
                {
                    RezimMereni = (Enums.EDTRezimPoZap)PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    Nevyuzito5 = stream.ReadBytes(this.Nevyuzito5.Length);
                    Heslo = PelmelioConvert.ProhodLong(stream.ReadUInt32());
                    Nevyuzito6 = stream.ReadBytes(this.Nevyuzito6.Length);

                    PrimarniKorekce = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                    PomocnyKorekce = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);

                    for (int i = 0; i < this.AKalibKoef.Length; i++)
                    {
                        this.AKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(stream.ReadBytes(4), 0);
                    }

                    NamerenoRaw = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    Status = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    Nevyuzito7 = stream.ReadBytes(this.Nevyuzito7.Length);

                    Podleva = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    Perioda = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    PocetVzorku = PelmelioConvert.ProhodShort(stream.ReadUInt16());
                    
                }
                // The return value is the position after the last field read, which is
                // StartPosition + 174 for a full block or + 126 for a short one.
                long cast = memStream.Position;
                return cast;
            }

            /// <summary>
            /// Prevod z objektu na byte[]
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
            {
                System.IO.BinaryWriter stream = new System.IO.BinaryWriter(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                // Align runs first so no padding array is null or the wrong width when written
                // whole.
                this.Align();
                
                stream.Write(VerzeHWRaw);
                stream.Write(VerzeSWRaw);
                stream.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                stream.Write(PelmelioConvert.ProhodShort((UInt16)TypSnimace));
                stream.Write(Nevyuzito);
                stream.Write(PelmelioConvert.ProhodShort((UInt16)Jednotky));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezPrac));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezPrac));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer));

                // One byte each, mirroring the single ReadByte calls in Deserialize.
                stream.Write((byte)TeplotaOkoli);
                stream.Write((byte)TridaPresnosti);

                stream.Write(PelmelioConvert.ProhodShort(PrimarniOffset));
                stream.Write(PelmelioConvert.ProhodShort(PomocnyOffset));


                for (int i = 0; i < this.KalibKoef.Length; i++)
                {
                    stream.Write(PelmelioConvert.FloatToMidaraFloat((float)this.KalibKoef[i]));
                }

                stream.Write(PelmelioConvert.ProhodShort((UInt16)FormatKoef));
                stream.Write(this.Nevyuzito3);

                stream.Write(PelmelioConvert.FloatToMidaraFloat(Offset));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(Digit));

                stream.Write(PelmelioConvert.ProhodShort(DobaMereniRaw));
                stream.Write(this.Nevyuzito4);

                // Both byte fields are widened to 16 bits, the width Deserialize reads back.
                stream.Write(PelmelioConvert.ProhodShort((ushort)AdresaModulu));
                stream.Write(PelmelioConvert.ProhodShort((ushort)Skupina));
                // The tail fields from RezimMereni on are always written, even when Deserialize
                // skipped them, so the output is the full block.
                stream.Write(PelmelioConvert.ProhodShort((UInt16)RezimMereni));
                stream.Write(this.Nevyuzito5);
                stream.Write(PelmelioConvert.ProhodLong(Heslo));
                stream.Write(this.Nevyuzito6);

                stream.Write(PelmelioConvert.FloatToMidaraFloat(PrimarniKorekce));
                stream.Write(PelmelioConvert.FloatToMidaraFloat(PomocnyKorekce));

                for (int i = 0; i < this.AKalibKoef.Length; i++)
                {
                    stream.Write(PelmelioConvert.FloatToMidaraFloat((float)this.AKalibKoef[i]));
                }
                stream.Write(PelmelioConvert.ProhodShort(NamerenoRaw));
                stream.Write(PelmelioConvert.ProhodShort(Status));
                stream.Write(this.Nevyuzito7);

                stream.Write(PelmelioConvert.ProhodShort(Podleva));
                stream.Write(PelmelioConvert.ProhodShort(Perioda));
                stream.Write(PelmelioConvert.ProhodShort(PocetVzorku));

                // The stream is returned positioned after the data, so callers must rewind it
                // before reading, as KalibData does by setting Position.
                return memStream;
            }
        }
        #endregion
    }
}
