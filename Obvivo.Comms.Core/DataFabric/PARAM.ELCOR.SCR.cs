/*
 * Maps the fixed binary parameter image of an SCR module to typed fields and back. Deserialize
 * reads the image field by field from a MemoryStream, and Serialize writes the same fields in the
 * same order. Multi-byte numbers pass through PelmelioConvert swaps in both directions, and both
 * methods call Align first so each raw array has its declared length. Raw bytes for the versions,
 * measuring period, encoder bit and date are kept in XmlIgnore fields. The wrapper properties
 * VerzeHW, VerzeSW, PeriodaMereniSCRSekund, TypEncoderuSCR and DatumCas convert them to readable
 * values, and those wrappers are what XmlSerializer writes instead.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /** <summary>SCR modul k ELCORU </summary> */
        public class PARAMSCR : EntityModul
        {
            /// <summary>
            /// Byte 0 is the major part and byte 1 the minor part; VerzeHW and iVerzeHW read and
            /// write these two bytes, and VerzeSWRaw uses the same layout.
            /// </summary>
            [XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];
            [XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];

            /// <summary>
            /// Written to XML as a plain field, while in the binary image its four bytes pass
            /// through ProhodLong in both directions.
            /// </summary>
            public uint VyrobniCislo;
            public ushort CRC;

            /// <summary>
            /// The Nevyuzito fields have no wrapper property; Deserialize reads them and Serialize
            /// writes them back as they are, which keeps each later field at its offset.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito = new byte[4];
            [XmlIgnore]
            public byte Nevyuzito2;

            /// <summary>
            /// Holds an index into Constants.PeriodaCasSCR rather than a time;
            /// PeriodaMereniSCRSekund converts it to and from seconds.
            /// </summary>
            [XmlIgnore]
            public byte PeriodaMereniSCR;

            [XmlIgnore]
            public byte Nevyuzito3;

            /// <summary>
            /// Whole byte as stored in the image; only bit 7 is interpreted, by TypEncoderuSCR.
            /// </summary>
            [XmlIgnore]
            public byte TypEncoderuRaw;

            [XmlIgnore]
            public byte[] Nevyuzito4 = new byte[10];

            /// <summary>
            /// Eight raw date-time bytes exposed as DatumCas; the DatumCas setter replaces the
            /// whole array with the converter's result instead of filling it in place.
            /// </summary>
            [XmlIgnore]
            public byte[] DatumCasRaw = new byte[8];

            public ushort Status;
            public uint StavPocitadla;
            public float Qm;
            [XmlIgnore]
            public byte[] Nevyuzito5 = new byte[20];
            /// <summary>
            /// Swapped by ProhodLong like the other integers and, unlike the Nevyuzito fields,
            /// included in XML output.
            /// </summary>
            public uint KomunikacniHeslo;
            [XmlIgnore]
            public byte Nevyuzito6;
            public byte AdresaModulu;
            [XmlIgnore]
            public byte[] Nevyuzito7 = new byte[4];
            /// <summary>
            /// AsynchronData and SynchronData are 130 and 30 bytes at the end of the image, read
            /// and written as blocks with no interpretation in this class.
            /// </summary>
            [XmlIgnore]
            public byte[] AsynchronData = new byte[130];
            [XmlIgnore]
            public byte[] SynchronData = new byte[30];

            // ======================================================
            // encoder
            // [modbus] 0 = vystupni pulzy, 1 = expanznik
            public Enums.TYPENKODERU TypEncoderuSCR
            {
                get
                {
                    // Only bit 7 of the raw byte carries the encoder type; the setter keeps the
                    // other bits of the byte.
                    return (Enums.TYPENKODERU)EntityFabric.GetBit(TypEncoderuRaw, 7);
                }
                set
                {
                    TypEncoderuRaw = (byte)EntityFabric.SetBit(TypEncoderuRaw, 7, (byte)value);
                }
            }
            //---------------------------
            public string VerzeHW
            {
                get
                {
                    // Minor part is padded to two digits, so bytes 1 and 5 give "1.05".
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2"); // D2 == XX
                }
                set
                {
                    // Expects "major.minor"; a string without a dot leaves temp with one element
                    // and temp[1] throws.
                    string[] temp = value.Split('.');

                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(temp[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(temp[1]);
                }
            }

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

            //-----------------------------------
            [XmlIgnore]
            public double iVerzeHW
            {
                get
                {
                    // Goes through the "major.minor" text built by VerzeHW, so the number depends
                    // on the two-digit minor formatting there.
                    return EntityFabric.GetDoubleSafe(VerzeHW);
                }
                set
                {
                    // Formatting with en-US forces a dot separator so the Split in VerzeHW works
                    // on any system culture, e.g. 1.5 becomes "1.50" and then bytes 1 and 50.
                    VerzeHW = value.ToString("0.00", new CultureInfo("en-US"));
                }
            }

            [XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    return EntityFabric.GetDoubleSafe(VerzeSW);
                }
                set
                {
                    // Same two-decimal formatting as iVerzeHW, so 2.1 becomes "2.10" and is stored
                    // as bytes 2 and 10.
                    VerzeSW = value.ToString("0.00", new CultureInfo("en-US"));
                }
            }

            public ushort PeriodaMereniSCRSekund
            {
                get
                {
                    // An index past the table falls back to the first period instead of throwing.
                    if (PeriodaMereniSCR >= Constants.PeriodaCasSCR.Length) return Constants.PeriodaCasSCR[0];

                    return Constants.PeriodaCasSCR[PeriodaMereniSCR];
                }
                set
                {
                    // A value not found in the table stores index 0, the same default the getter
                    // uses.
                    byte index = 0;

                    // Linear search that stops at the first match, so if the table holds a value
                    // twice the lower index is stored. Example: a value equal to PeriodaCasSCR[3]
                    // stores 3, and the getter then returns that same entry.
                    for (byte b = 0; b < Constants.PeriodaCasSCR.Length; b++)
                    {
                        if (Constants.PeriodaCasSCR[b] == value)
                        {
                            index = b;
                            break;
                        }
                    }

                    PeriodaMereniSCR = index;
                }
            }

            public DateTime DatumCas
            {
                get
                {
                    // DatumCasRaw holds the 8-byte date and time in the module's own byte layout;
                    // conversion in both directions goes through PelmelioConvert.
                    return PelmelioConvert.ProhodModbusToDateTime(DatumCasRaw);
                }
                set
                {
                    DatumCasRaw = PelmelioConvert.ProhodDateTimeToModbus(value);
                }
            }

            [XmlIgnore]
            public override ushort Delka
            {
                // 236 is the sum of all field sizes read by Deserialize:
                // 2+2+4+2+4+1+1+1+1+10+8+2+4+4+20+4+1+1+4+130+30.
                get;
                internal set;
            } = 236;
            //==============
            public PARAMSCR()
            {
                // Ensures raw arrays have their fixed sizes even before any data is read.
                Align();
            }

            /// <summary>
            /// Fills the object straight from the stream, starting at its current position;
            /// Deserialize calls Align itself, so this constructor needs no separate Align call.
            /// </summary>
            public PARAMSCR(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            public override string ToString()
            {
                // Shows the formatted versions, for example "1.05", rather than the raw bytes.
                return "VerzeHW=" + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo.ToString();
            }

            public override void ClearKanaly()
            {
            }

            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                throw new Exception("Function GetDigitOffset is not implemented in class " + GetType().Name);
            }

            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                throw new Exception("Function SetDigitOffset is not implemented in class " + GetType().Name);
            }

            public override byte[] KalibData(VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                throw new Exception("Function KalibData is not implemented in class " + GetType().Name);
            }

            public override byte AdresaCidla(VELICINADATA analog)
            {
                throw new Exception("Function AdresaCidla is not implemented in class " + GetType().Name);
            }

            public override uint AdresaActual(VELICINADATA analog)
            {
                throw new Exception("Function AdresaActual is not implemented in class " + GetType().Name);
            }

            /// <summary>
            /// Covers every array field of the class with the same lengths as their initializers;
            /// single-byte fields need no alignment. Both Deserialize and Serialize rely on these
            /// lengths to keep the offsets of later fields.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito, 4);
                EntityFabric.Align(ref Nevyuzito4, 10);
                EntityFabric.Align(ref Nevyuzito5, 20);
                EntityFabric.Align(ref Nevyuzito7, 4);
                EntityFabric.Align(ref DatumCasRaw, 8);
                EntityFabric.Align(ref AsynchronData, 130);
                EntityFabric.Align(ref SynchronData, 30);
            }

            /// <summary>
            /// Reads all fields in device order; a read past the stream end throws from
            /// BinaryReader or yields shorter arrays.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed because disposing a BinaryReader also closes the
                // underlying stream, which the caller keeps using after this method returns.
                BinaryReader reader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                // TimeStamp records when this object last read or wrote the block, not a time
                // taken from the image.
                TimeStamp = DateTime.Now;

                // Align runs before the reads because each ReadBytes call below uses the current
                // array length as its count.
                Align();

                VerzeHWRaw = reader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = reader.ReadBytes(VerzeSWRaw.Length);
                // BinaryReader reads little-endian, and the Prohod* calls reorder the bytes of
                // each multi-byte number to and from the image's byte order.
                VyrobniCislo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                CRC = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Nevyuzito = reader.ReadBytes(Nevyuzito.Length);
                Nevyuzito2 = reader.ReadByte();
                // Stored as read even when it lies outside Constants.PeriodaCasSCR; only
                // PeriodaMereniSCRSekund checks the bounds.
                PeriodaMereniSCR = reader.ReadByte();
                Nevyuzito3 = reader.ReadByte();
                TypEncoderuRaw = reader.ReadByte();
                Nevyuzito4 = reader.ReadBytes(Nevyuzito4.Length);
                DatumCasRaw = reader.ReadBytes(DatumCasRaw.Length);
                Status = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                StavPocitadla = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                // Qm here is a swapped IEEE float, not the MidaraFloat format.
                Qm = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                Nevyuzito5 = reader.ReadBytes(Nevyuzito5.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Nevyuzito6 = reader.ReadByte();
                AdresaModulu = reader.ReadByte();
                Nevyuzito7 = reader.ReadBytes(Nevyuzito7.Length);
                AsynchronData = reader.ReadBytes(AsynchronData.Length);
                SynchronData = reader.ReadBytes(SynchronData.Length);

                // For a complete image starting at position 0, this returns 236, matching Delka.
                return memStream.Position;
            }

            /// <summary>
            /// Mirror of Deserialize; field order and array lengths must stay identical.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The writer is left undisposed for the same reason as the reader in Deserialize.
                BinaryWriter writer = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Align brings arrays replaced since construction back to their declared lengths,
                // for example DatumCasRaw after a DatumCas assignment, so the written image keeps
                // its 236-byte layout.
                Align();

                writer.Write(VerzeHWRaw);
                writer.Write(VerzeSWRaw);
                // Values are swapped back to the image's byte order with the same Prohod* helpers
                // used when reading.
                writer.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                writer.Write(PelmelioConvert.ProhodShort(CRC));
                writer.Write(Nevyuzito);
                writer.Write(Nevyuzito2);
                writer.Write(PeriodaMereniSCR);
                writer.Write(Nevyuzito3);
                // The whole raw byte is written, including the bits besides bit 7, which
                // TypEncoderuSCR never changes.
                writer.Write(TypEncoderuRaw);
                writer.Write(Nevyuzito4);
                writer.Write(DatumCasRaw);
                writer.Write(PelmelioConvert.ProhodShort(Status));
                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla));
                writer.Write(PelmelioConvert.ProhodFloat(Qm));
                writer.Write(Nevyuzito5);
                writer.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                writer.Write(Nevyuzito6);
                writer.Write(AdresaModulu);
                writer.Write(Nevyuzito7);
                writer.Write(AsynchronData);
                writer.Write(SynchronData);

                // Returns the same stream, now positioned just after the written block.
                return memStream;
            }
        }
    }
}
