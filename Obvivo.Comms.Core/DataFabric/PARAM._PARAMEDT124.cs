/*
 * Represents a 256-byte module record and converts it to and from its binary form in a
 * MemoryStream. Align sizes all byte blocks and the 17-element coefficient array; the
 * parameterless constructor, Deserialize and Serialize call it before using those sizes. Serialize
 * writes the whole block, computes CRC16 over chosen ranges through ComputeCRC16, and rewrites the
 * CRC, Offset and Digit fields in place. CheckSignCRC reuses that path to compare the stored CRC
 * with a freshly computed one. Digit and Offset also back the calibration methods GetDigitOffset,
 * SetDigitOffset and KalibData.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class PARAMEDT124 : EntityModul
        {
            /// <summary>
            /// DataFrameID and the 30-byte Nevyuzito block that follows are the first 32 bytes of
            /// the frame, which the CRC range leaves out.
            /// </summary>
            public ushort DataFrameID;
            [XmlIgnore]
            public byte[] Nevyuzito;

            public ushort IdStruktury;
            /// <summary>
            /// The hardware version is two raw bytes, first and second part, shown as text through
            /// VerzeHW. XmlIgnore keeps the raw form out of XML, and the VerzeHW string is
            /// serialized instead.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;      // Verze HW modulu
            [XmlIgnore]
            public byte[] Nevyuzito2;

            public uint VyrobniCislo;
            public Enums.EDTSnimac TypSnimace;
            [XmlIgnore]
            public byte[] Nevyuzito3;

            public Enums.UNIT TeplotaJednotky;
            public float TeplotaDolniPrac;
            public float TeplotaHorniPrac;
            public float TeplotaDolniMer;
            public float TeplotaHorniMer;
            public Enums.EDTTeplotaOkoli TeplotaOkoli;
            public Enums.EDTTrida TridaPresnosti;
            public ushort UpDigitOffset;
            public ushort UtDigitOffset;
            /// <summary>
            /// XmlArrayItem names each XML element TeplotaKalibKoef. Align resizes the array to 17
            /// and the frame holds 17 four-byte slots, 68 bytes.
            /// </summary>
            [XmlArrayItem("TeplotaKalibKoef")]
            public float[] TeplotaKalibKoef = new float[17];
            public Enums.EDTFormatKoef FormatKoef;
            [XmlIgnore]
            public byte[] Nevyuzito4;
            [XmlIgnore]
            public byte[] TempSensorID;
            [XmlIgnore]
            public byte[] FactoryConfDigitalSignature;
            /// <summary>
            /// CRC16 sits at frame offset 192, right after FactoryConfDigitalSignature. Serialize
            /// overwrites both this field and those two frame bytes with the computed value.
            /// </summary>
            public ushort CRC16;
            public float Offset;
            public float Digit;
            [XmlIgnore]
            public byte[] Nevyuzito5;
            [XmlIgnore]
            public byte[] ConfDigitalSign;
            /// <summary>
            /// The fields from DataFrameID through ConfDigitalSign add up to exactly 256 bytes.
            /// Deserialize here leaves this value unchanged.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 256;

            public string VerzeHW
            {
                get
                {
                    // Raw bytes {1, 5} give "1.05": the first byte is printed plainly and the
                    // second is padded to two digits by D2.
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2");
                }
                set
                {
                    // The value must contain a dot. "2.3" stores bytes 2 and 3, which the getter
                    // then shows as "2.03". Without a dot, p[1] throws IndexOutOfRangeException,
                    // and any parts after a second dot are ignored.
                    var p = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(p[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(p[1]);
                }
            }
            /// <summary>
            /// Left out of XML because it is derived from VerzeHW each time it is read.
            /// </summary>
            [XmlIgnore]
            public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }

            public PARAMEDT124()
            {
                Align();
            }

            /// <summary>
            /// Builds the object directly from the stream; Deserialize calls Align itself before
            /// reading.
            /// </summary>
            public PARAMEDT124(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            public override string ToString()
            {
                string ss = "VerzeHW=" + VerzeHW;
                ss += ", VyrobniCislo = " + VyrobniCislo.ToString();
                return ss;
            }

            public override void ClearKanaly()
            {
            }

            /// <summary>
            /// The analog argument is not used: every quantity gets the same module-wide Digit and
            /// Offset.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                _digit = Digit;
                _offset = Offset;
            }

            /// <summary>
            /// The new values stay in memory until the next Serialize writes them to frame offsets
            /// 194 to 201, where they also enter the CRC.
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                Digit = _digit;
                Offset = _offset;
            }

            /// <summary>
            /// Serializes the whole record into a new stream through the parameterless Serialize
            /// overload and returns the 8 bytes at offset 194, also reporting that offset through
            /// AdresaRAM. In the layout Serialize writes, offset 194 is where the encoded Offset
            /// begins. So, if the record starts at position 0 of that stream, the 8 bytes are
            /// Offset followed by Digit.
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                BinaryReader binaryReader = new BinaryReader(Serialize());
                AdresaRAM = 194;
                binaryReader.BaseStream.Position = AdresaRAM;
                return binaryReader.ReadBytes(8);

            }

            /// <summary>
            /// adresa cidla v EDTu
            /// </summary>
            /// <param name="analog"></param>
            /// <returns></returns>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                return 0;
            }

            /// <summary>
            /// adresa hodnoty v EDTu
            /// </summary>
            /// <param name="analog"></param>
            /// <returns></returns>
            public override uint AdresaActual(VELICINADATA analog)
            {
                // new uint() is the default value 0, so every quantity gets address 0.
                return new uint();
            }

            /// <summary>
            /// Fills a 120-byte buffer from two ranges of the serialized frame and returns its CRC.
            /// With start at frame offset 32, it takes the 112 bytes from 32 to 143 (IdStruktury
            /// through Nevyuzito4). It skips the 50 bytes from 144 to 193 (TempSensorID,
            /// FactoryConfDigitalSignature and CRC16) and takes the 8 bytes from 194 to 201 (Offset
            /// and Digit). The stream is left at frame offset 202.
            /// </summary>
            public ushort ComputeCRC16(MemoryStream memStream, long start)
            {
                var crcBuff = new byte[120];
                memStream.Position = start;
                // MemoryStream.Read can return fewer bytes than asked if the stream ends early;
                // the unfilled part of the buffer stays zero and still enters the CRC.
                memStream.Read(crcBuff, 0, crcBuff.Length - 8);
                // The jump of 50 bytes moves past the fields that must not affect the CRC,
                // including the CRC16 slot itself.
                memStream.Position = memStream.Position + 50;
                memStream.Read(crcBuff, crcBuff.Length - 8, 8);
                return CRCCompute.GetCRC(new MemoryStream(crcBuff), crcBuff.Length);
            }

            /// <summary>
            /// Returns true only when the stored CRC16 equals the value computed from the fields as
            /// they are now.
            /// </summary>
            public bool CheckSignCRC()
            {
                // The stored value is saved, because Serialize below replaces CRC16 with the value
                // it computes.
                var crc = this.CRC16;
                var s = Serialize();
                var ret = crc == CRC16;
                // Putting the saved value back keeps a failed check from replacing the stored CRC
                // with the computed one.
                CRC16 = crc;
                return ret;
            }

            /// <summary>
            /// Sizes each byte block to its slot in the frame; these counts, together with the
            /// fixed fields, add up to Delka's 256 bytes.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 30);
                EntityFabric.Align(ref Nevyuzito2, 2);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 22);
                // Array.Resize keeps the first 17 coefficients, drops any beyond them and pads a
                // shorter array with 0, so the loops always handle exactly 17.
                Array.Resize(ref TeplotaKalibKoef, 17);
                EntityFabric.Align(ref TempSensorID, 16);
                EntityFabric.Align(ref FactoryConfDigitalSignature, 32);
                EntityFabric.Align(ref ConfDigitalSign, 32);
            }

            /// <summary>
            /// Reads the 256-byte frame from the current position in the order Serialize writes it
            /// and returns the position after ConfDigitalSign.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align comes first so that each ReadBytes below has the right count from its
                // array's Length.
                Align();
                DataFrameID = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito = binaryReader.ReadBytes(Nevyuzito.Length);
                IdStruktury = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                VerzeHWRaw = binaryReader.ReadBytes(VerzeHWRaw.Length);
                Nevyuzito2 = binaryReader.ReadBytes(Nevyuzito2.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                // Enum fields take two bytes in the frame and are read as one 16-bit value through
                // the conversion helper before the cast.
                TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito3 = binaryReader.ReadBytes(Nevyuzito3.Length);
                TeplotaJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                TeplotaDolniPrac = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                TeplotaHorniPrac = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                TeplotaDolniMer = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                TeplotaHorniMer = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                TeplotaOkoli = (Enums.EDTTeplotaOkoli)binaryReader.ReadByte();
                TridaPresnosti = (Enums.EDTTrida)binaryReader.ReadByte();
                UpDigitOffset = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                UtDigitOffset = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                // 17 coefficients of 4 bytes each, 68 bytes from frame offset 70 to 137.
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    TeplotaKalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                }
                FormatKoef = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito4 = binaryReader.ReadBytes(Nevyuzito4.Length);
                TempSensorID = binaryReader.ReadBytes(TempSensorID.Length);
                FactoryConfDigitalSignature = binaryReader.ReadBytes(FactoryConfDigitalSignature.Length);
                // The stored CRC16 is kept as read; comparing it with the fields is left to
                // CheckSignCRC.
                CRC16 = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Offset = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                Digit = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                Nevyuzito5 = binaryReader.ReadBytes(Nevyuzito5.Length);
                ConfDigitalSign = binaryReader.ReadBytes(ConfDigitalSign.Length);

                return memStream.Position;
            }

            /// <summary>
            /// Writes the frame at the current position, then goes back to patch in the computed
            /// CRC, and returns the same stream positioned after ConfDigitalSign.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();

                binaryWriter.Write(PelmelioConvert.ProhodShort(DataFrameID));
                binaryWriter.Write(Nevyuzito);
                binaryWriter.Write(PelmelioConvert.ProhodShort(IdStruktury));
                binaryWriter.Write(VerzeHWRaw);
                binaryWriter.Write(Nevyuzito2);
                binaryWriter.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                // The zero byte and the enum byte fill the two-byte slot that Deserialize reads as
                // one 16-bit value; TypSnimace is the second of the two bytes.
                binaryWriter.Write((byte)0);
                binaryWriter.Write((byte)TypSnimace);
                binaryWriter.Write(Nevyuzito3);
                binaryWriter.Write((byte)0);
                binaryWriter.Write((byte)TeplotaJednotky);
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniPrac));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniPrac));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniMer));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniMer));
                binaryWriter.Write((byte)TeplotaOkoli);
                binaryWriter.Write((byte)TridaPresnosti);
                binaryWriter.Write(PelmelioConvert.ProhodShort(UpDigitOffset));
                binaryWriter.Write(PelmelioConvert.ProhodShort(UtDigitOffset));
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaKalibKoef[i]));
                }
                binaryWriter.Write((byte)0);
                binaryWriter.Write((byte)FormatKoef);
                binaryWriter.Write(Nevyuzito4);
                binaryWriter.Write(TempSensorID);
                binaryWriter.Write(FactoryConfDigitalSignature);
                // CRC16 is first written with its old value as a placeholder. The real value can
                // only be computed once Offset and Digit are in the stream, because they lie
                // inside the checked range.
                binaryWriter.Write(PelmelioConvert.ProhodShort(CRC16));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Offset));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Digit));

                // StartPosition + 32 starts the CRC range at IdStruktury, past DataFrameID and the
                // 30-byte Nevyuzito block. ComputeCRC16 leaves the stream at frame offset 202,
                // just after Digit.
                CRC16 = ComputeCRC16(memStream, StartPosition + 32);

                // Stepping back 10 bytes (2 for CRC16, 4 for Offset, 4 for Digit) returns to frame
                // offset 192, so the three fields are rewritten in place with the computed CRC.
                memStream.Position -= 10;

                binaryWriter.Write(PelmelioConvert.ProhodShort(CRC16));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Offset));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Digit));
                // Nevyuzito5 and ConfDigitalSign are written after the CRC pass, at offsets 202 to
                // 255, outside the checked range, so their content never affects CRC16.
                binaryWriter.Write(Nevyuzito5);
                binaryWriter.Write(ConfDigitalSign);



                // The same stream is returned, positioned after the last byte, and the writer is
                // not disposed, so the stream stays open.
                return memStream;
            }
        }

    }
}
