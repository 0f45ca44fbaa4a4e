/*
 * Maps a 256-byte parameter block of one module entity onto public fields and back. Deserialize
 * reads the block field by field from a MemoryStream, passing 16- and 32-bit values through
 * PelmelioConvert.ProhodShort/ProhodLong and floats through HonzaFloatToFloat. Serialize writes
 * the same layout in the same order, then computes CRC16 over part of what it wrote and patches it
 * in place. Align must run before either, because both use the byte arrays' lengths, and both
 * constructors reach it. KalibData and CheckSignCRC build on Serialize, and the offsets 32, 192
 * and 194 that they and ComputeCRC16 use are tied to the field order below.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Teploměr bez displeje
        /// </summary>
        public class PARAMEDT124 : PARAM.EntityModul
        {
            #region Konstruktory

            /// <summary>
            /// Inicializace
            /// </summary>
            public PARAMEDT124()
            {
                // Align allocates the byte and float arrays so that the VerzeHW setter and
                // serialization can index them; XmlSerializer also creates objects through this
                // parameterless constructor before it sets VerzeHW.
                Align();
            }

            /// <summary>
            /// Inicializace
            /// </summary>
            /// <param name="memStream"></param>
            public PARAMEDT124(MemoryStream memStream)
            {
                // Deserialize calls Align itself, so the arrays are sized before their lengths
                // drive the reads; the stream is left just after the 256-byte block.
                Deserialize(memStream);
            }
            #endregion Konstruktory

            #region Public fields
            /// <summary>
            /// Offset 0 of the block; the fields are declared in the order they are read and
            /// written, and the offsets given below are relative to the block start.
            /// </summary>
            public ushort DataFrameID;

            /// <summary>
            /// Bytes 2-31, read into this array and written back from it; XmlIgnore keeps this and
            /// the other raw byte arrays out of the XML form.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito;

            /// <summary>
            /// Offset 32, where the first CRC16 range begins (Serialize passes StartPosition + 32).
            /// </summary>
            public ushort IdStruktury;

            /// <summary>
            /// Offsets 34-35, the two version bytes, which reach XML only as the VerzeHW text.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw;

            [XmlIgnore]
            public byte[] Nevyuzito2;

            public uint VyrobniCislo;
            /// <summary>
            /// Offset 42; read as a 16-bit value, but Serialize writes a zero byte followed by the
            /// enum cast to byte.
            /// </summary>
            public Enums.EDTSnimac TypSnimace;

            [XmlIgnore]
            public byte[] Nevyuzito3;

            /// <summary>
            /// Offset 46, with the same two-byte handling as TypSnimace.
            /// </summary>
            public Enums.UNIT TeplotaJednotky;

            /// <summary>
            /// Offsets 48-63: four four-byte floats converted with HonzaFloatToFloat and
            /// FloatToHonzaFloat.
            /// </summary>
            public float TeplotaDolniPrac;
            public float TeplotaHorniPrac;
            public float TeplotaDolniMer;
            public float TeplotaHorniMer;
            /// <summary>
            /// Offsets 64 and 65 are single bytes, cast straight to and from their enums.
            /// </summary>
            public Enums.EDTTeplotaOkoli TeplotaOkoli;
            public Enums.EDTTrida TridaPresnosti;
            public ushort UpDigitOffset;
            public ushort UtDigitOffset;

            /// <summary>
            /// Offsets 70-137: 17 four-byte coefficients; Align resizes the array to 17, so an
            /// XML-loaded array of another length still writes exactly 68 bytes.
            /// </summary>
            [XmlArrayItem("TeplotaKalibKoef")]
            public float[] TeplotaKalibKoef = new float[17];
            /// <summary>
            /// Offset 138, written as a zero byte plus the enum byte.
            /// </summary>
            public Enums.EDTFormatKoef FormatKoef;

            [XmlIgnore]
            public byte[] Nevyuzito4;

            /// <summary>
            /// Offsets 144-159, followed by FactoryConfDigitalSignature at 160-191; both lie
            /// between the two CRC ranges and are left out of CRC16.
            /// </summary>
            [XmlIgnore]
            public byte[] TempSensorID;

            [XmlIgnore]
            public byte[] FactoryConfDigitalSignature;

            /// <summary>
            /// Offset 192; Serialize computes it over block bytes 32-143 and 194-201.
            /// </summary>
            public ushort CRC16;
            /// <summary>
            /// Offset 194, with Digit following at 198; these 8 bytes form the second CRC range and
            /// are what KalibData returns.
            /// </summary>
            public float Offset;
            public float Digit;

            /// <summary>
            /// Offsets 202-223, then ConfDigitalSign at 224-255; both are written after the CRC
            /// patch and are not covered by it.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito5;

            [XmlIgnore]
            public byte[] ConfDigitalSign;
            #endregion Public fields

            #region Properties
            public string VerzeHW
            {
                // Formats the two raw bytes as major.minor with the minor part padded to two
                // digits, e.g. bytes {1, 5} give "1.05".
                get { return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("00"); }
                set
                {
                    // The value must contain a '.', otherwise vers[1] is out of range; each part
                    // goes through EntityFabric.GetByteSafe, and anything after a second '.' is
                    // ignored.
                    string[] vers = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(vers[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(vers[1]);
                }
            }

            [XmlIgnore]
            public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
            #endregion Properties

            #region Inherited members

            /// <summary>
            /// Field sizes in layout order add up to 256, the number of bytes that Deserialize
            /// reads and Serialize writes.
            /// </summary>
            ushort _Delka = 2 + 30 + 2 + 2 + 2 + 4 + 2 + 2 + 2 + 16 + 1 + 1 + 2 + 2 + 17 * 4 + 2 + 4 + 16 + 32 + 2 + 4 + 4 + 22 + 32;
            /// <summary>
            /// RAM délka entity
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get { return _Delka; } internal set { _Delka = value; } }

            /// <summary>
            /// Zobrazení
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return "EDT124 HW " + VerzeHW + " SN " + VyrobniCislo.ToString();
            }

            /// <summary>
            /// Vymazání kanálové dat (tarify a zásobníky)
            /// </summary>
            public override void ClearKanaly()
            {
            }

            /// <summary>
            /// Ziska koeficient a offset dle veličiny
            /// </summary>
            /// <param name="analog"></param>
            /// <param name="_digit"></param>
            /// <param name="_offset"></param>
            public override void GetDigitOffset(PARAM.VELICINADATA analog, ref float _digit, ref float _offset)
            {
                // This layout has a single Digit/Offset pair, so the analog argument is not
                // consulted here or in SetDigitOffset.
                _digit = Digit;
                _offset = Offset;
            }

            public override void SetDigitOffset(PARAM.VELICINADATA analog, float _digit, float _offset)
            {
                Digit = _digit;
                Offset = _offset;
            }

            public override byte[] KalibData(PARAM.VELICINADATA analog, ref ushort AdresaRAM)
            {
                // Serializes the current field values and reads back 8 bytes at position 194,
                // which in this layout are Offset and then Digit in their stored encoding; the
                // address is also handed to the caller through the ref argument.
                BinaryReader br = new BinaryReader(this.Serialize());
                AdresaRAM = 194;
                br.BaseStream.Position = AdresaRAM;
                byte[] answer = br.ReadBytes(8);
                return answer;
            }

            public override byte AdresaCidla(PARAM.VELICINADATA analog)
            {
                // This entity reports 0 here and in AdresaActual, whatever the analog argument.
                return 0;
            }

            /// <summary>
            /// Adresa ram aktualni hodnoty daneho cidla
            /// </summary>
            /// <param name="analog"></param>
            /// <returns></returns>
            public override uint AdresaActual(PARAM.VELICINADATA analog)
            {
                return 0;
            }

            /// <summary>
            /// Spocita CRC16
            /// </summary>
            /// <param name="memStream"></param>
            /// <param name="start"></param>
            /// <returns></returns>
            public ushort ComputeCRC16(MemoryStream memStream, long start)
            {
                // 120 bytes: 112 from the first range plus 8 from the second.
                byte[] hliste = new byte[120]; // 128-8
                while (true)
                {
                    byte[] liste = hliste;
                    // With start at block offset 32, the first read takes offsets 32-143,
                    // IdStruktury through Nevyuzito4.
                    memStream.Position = start;
                    memStream.Read(liste, 0, liste.Length - 8);
                    // The position is now at offset 144; skipping 50 bytes passes TempSensorID,
                    // FactoryConfDigitalSignature and CRC16 and lands on Offset at 194.
                    memStream.Position += 50;
                    // Reads Offset and Digit (194-201) into the last 8 bytes and leaves the stream
                    // at offset 202, which Serialize relies on.
                    memStream.Read(liste, liste.Length - 8, 8);
                    return CRCCompute.GetCRC(new MemoryStream(liste), liste.Length);
                }
            }

            /// <summary>
            /// Kontroluje CRC
            /// </summary>
            /// <returns></returns>
            public bool CheckSignCRC()
            {
                // Saved because Serialize overwrites CRC16 with a freshly computed value.
                ushort OrigCRC = CRC16;
                bool result = false;
                Serialize();
                // True only when the stored value equals the CRC of the current field values.
                result = (OrigCRC == CRC16);
                // Restoring the stored value keeps a mismatching CRC visible after the check.
                CRC16 = OrigCRC;
                return result;
            }

            public void Align()
            {
                // Sizes match the layout: 2 version bytes; 30, 2, 2, 4 and 22 spare bytes; 17
                // coefficients; a 16-byte sensor ID; and two 32-byte signatures.
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 30);
                EntityFabric.Align(ref Nevyuzito2, 2);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito5, 22);
                Array.Resize<float>(ref TeplotaKalibKoef, 17);
                EntityFabric.Align(ref TempSensorID, 16);
                EntityFabric.Align(ref FactoryConfDigitalSignature, 32);
                EntityFabric.Align(ref ConfDigitalSign, 32);
            }

            /// <summary>
            /// Inicializace z pole bytu
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // StartPosition anchors the CRC offsets in a shared stream; TimeStamp records when
                // the block was read.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Must come before the reads, because each byte field is read with its array's
                // current Length.
                Align();
                DataFrameID = PelmelioConvert.ProhodShort(br.ReadUInt16());
                // ReadBytes replaces the array and returns fewer bytes near the end of the stream,
                // while ReadUInt16 and the other fixed-size reads throw EndOfStreamException.
                Nevyuzito = br.ReadBytes(Nevyuzito.Length);
                IdStruktury = PelmelioConvert.ProhodShort(br.ReadUInt16());
                VerzeHWRaw = br.ReadBytes(VerzeHWRaw.Length);
                Nevyuzito2 = br.ReadBytes(Nevyuzito2.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(br.ReadUInt32());
                TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(br.ReadUInt16());
                Nevyuzito3 = br.ReadBytes(Nevyuzito3.Length);
                TeplotaJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
                TeplotaDolniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaHorniPrac = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaDolniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaHorniMer = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                TeplotaOkoli = (Enums.EDTTeplotaOkoli)br.ReadByte();
                TridaPresnosti = (Enums.EDTTrida)br.ReadByte();
                UpDigitOffset = PelmelioConvert.ProhodShort(br.ReadUInt16());
                UtDigitOffset = PelmelioConvert.ProhodShort(br.ReadUInt16());
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    TeplotaKalibKoef[i] = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                }
                FormatKoef = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
                Nevyuzito4 = br.ReadBytes(Nevyuzito4.Length);
                TempSensorID = br.ReadBytes(TempSensorID.Length);
                FactoryConfDigitalSignature = br.ReadBytes(FactoryConfDigitalSignature.Length);
                CRC16 = PelmelioConvert.ProhodShort(br.ReadUInt16());
                Offset = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                Digit = PelmelioConvert.HonzaFloatToFloat(br.ReadBytes(4), 0);
                Nevyuzito5 = br.ReadBytes(Nevyuzito5.Length);
                ConfDigitalSign = br.ReadBytes(ConfDigitalSign.Length);
                // For a complete read this is start + 256, so a caller can continue with the next
                // entity.
                long result = memStream.Position;
                return result;
            }

            /// <summary>
            /// Serializace do pole bytu
            /// </summary>
            /// <param name="memStream"></param>
            /// <returns></returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter br = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Restores array sizes changed from outside, e.g. by XML loading, so the block
                // stays 256 bytes.
                Align();
                br.Write(PelmelioConvert.ProhodShort(DataFrameID));
                br.Write(Nevyuzito);
                br.Write(PelmelioConvert.ProhodShort(IdStruktury));
                br.Write(VerzeHWRaw);
                br.Write(Nevyuzito2);
                br.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                br.Write((byte)0);
                br.Write((byte)TypSnimace);
                br.Write(Nevyuzito3);
                br.Write((byte)0);
                br.Write((byte)TeplotaJednotky);
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniPrac));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaDolniMer));
                br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaHorniMer));
                br.Write((byte)TeplotaOkoli);
                br.Write((byte)TridaPresnosti);
                br.Write(PelmelioConvert.ProhodShort(UpDigitOffset));
                br.Write(PelmelioConvert.ProhodShort(UtDigitOffset));
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    br.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaKalibKoef[i]));
                }
                br.Write((byte)0);
                br.Write((byte)FormatKoef);
                br.Write(Nevyuzito4);
                br.Write(TempSensorID);
                br.Write(FactoryConfDigitalSignature);
                // Writes the previous CRC16 as a placeholder so that Offset and Digit are in the
                // stream before the CRC over them is computed.
                br.Write(PelmelioConvert.ProhodShort(CRC16));
                br.Write(PelmelioConvert.FloatToHonzaFloat(Offset));
                br.Write(PelmelioConvert.FloatToHonzaFloat(Digit));
                // ComputeCRC16 moves the stream position and leaves it at start + 202, right after
                // Digit.
                CRC16 = ComputeCRC16(memStream, StartPosition + 32);
                // Steps back over Digit, Offset and CRC16 (4 + 4 + 2 = 10 bytes) to offset 192, so
                // the next three writes replace them with the new CRC and the same two floats.
                memStream.Position -= 10;
                br.Write(PelmelioConvert.ProhodShort(CRC16));
                br.Write(PelmelioConvert.FloatToHonzaFloat(Offset));
                br.Write(PelmelioConvert.FloatToHonzaFloat(Digit));
                br.Write(Nevyuzito5);
                br.Write(ConfDigitalSign);
                // Returns the caller's stream, positioned after the block.
                return memStream;
            }
            #endregion Inherited members
        }
    }
}
