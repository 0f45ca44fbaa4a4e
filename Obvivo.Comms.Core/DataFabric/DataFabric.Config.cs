/*
 * Decodes the parameter and identity blocks of a device, each nested in the partial class PARAM.
 * PARAM_EXT1 and PARAM_HF read and write fixed binary layouts field by field, and Serialize
 * repeats the exact order of Deserialize. Both pass each numeric field through a matching
 * PelmelioConvert.Prohod call in each direction, record StartPosition and TimeStamp, and return
 * the stream position after the block. PARAM_GWF and PARAM_SCR read a fixed-size ASCII block, undo
 * byte-pair swapping, split it into records, and derive a reading, decimals, rollover, unit and
 * serial number; both clear earlier state first. T_moduleInfo_ID exposes fixed 16-byte name arrays
 * as strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class PARAM_EXT1 : EntityModul
        {
            /// <summary>
            /// Reads one record at the stream's current position and returns the position just
            /// after it, so a caller can continue from there. Serialize writes the same sequence,
            /// so adding, removing or reordering a field here needs the same change there, or every
            /// later offset will disagree.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                // StartPosition keeps this record's offset in the stream; TimeStamp marks when it
                // was last read or written.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // ReadBytes below takes the current lengths of the raw arrays, so those arrays
                // must already have their sizes when it runs; Align is called first for that
                // reason.
                Align();
                VerzeHWRaw = r.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = r.ReadBytes(VerzeSWRaw.Length);
                // The value read passes through ProhodLong and is cast back to UInt32; every
                // numeric field here goes through the matching Prohod call, which Serialize
                // repeats on the way out.
                VyrobniCislo = (UInt32)PelmelioConvert.ProhodLong(r.ReadUInt32());
                CRC_LDR_Ulozene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                CRC_LDR_Vypoctene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                CRC_APP_Ulozene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                CRC_APP_Vypoctene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                MaxVyuzitiStacku = PelmelioConvert.ProhodShort(r.ReadUInt16());

                NabojKlidovy = PelmelioConvert.ProhodFloat(r.ReadSingle());
                NabojZaDen = PelmelioConvert.ProhodFloat(r.ReadSingle());
                // The fixed indices need at least 2 NabojOdmer_DI entries and at least 4 entries
                // in each AI correction array; offset and gain alternate per input (offset0,
                // gain0, offset1, gain1, ...).
                NabojOdmer_DI[0] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                NabojOdmer_DI[1] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceOffset_AI[0] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceZisk_AI[0] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceOffset_AI[1] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceZisk_AI[1] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceOffset_AI[2] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceZisk_AI[2] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceOffset_AI[3] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KorekceZisk_AI[3] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                KalibTeploty = PelmelioConvert.ProhodFloat(r.ReadSingle());
                // Reserved bytes are kept as read so Serialize writes them back unchanged.
                Nevyuzito = r.ReadBytes(Nevyuzito.Length);

                // Each channel object reads its own bytes from the same stream at its current
                // position, so the length of each channel array fixes where the following fields
                // start.
                for (int i = 0; i < Kanal_DI.Length; i++) Kanal_DI[i] = new KANAL_DI(memStream);

                PeriodaMereniDI[0] = PelmelioConvert.ProhodShort(r.ReadUInt16());
                PeriodaMereniDI[1] = PelmelioConvert.ProhodShort(r.ReadUInt16());
                KorekcniTabulkaDI0 = r.ReadBytes(KorekcniTabulkaDI0.Length);
                KorekcniTabulkaDI1 = r.ReadBytes(KorekcniTabulkaDI1.Length);

                for (int i = 0; i < Kanal_DO.Length; i++) Kanal_DO[i] = new KANAL_DO(memStream);
                for (int i = 0; i < Kanal_AI.Length; i++) Kanal_AI[i] = new KANAL_AI(memStream);
                for (int i = 0; i < Kanal_AO.Length; i++) Kanal_AO[i] = new KANAL_AO(memStream);

                LF_Filtr0 = PelmelioConvert.ProhodShort(r.ReadUInt16());
                LF_Filtr1 = PelmelioConvert.ProhodShort(r.ReadUInt16());
                DefaultSetup = PelmelioConvert.ProhodShort(r.ReadUInt16());
                Nevyuzito2 = r.ReadBytes(Nevyuzito2.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(r.ReadUInt32());
                // The address takes 16 bits on the wire but is kept as a byte, so the cast keeps
                // only the low eight bits of the converted value.
                AdresaModulu = (byte)PelmelioConvert.ProhodShort(r.ReadUInt16());
                Nevyuzito3 = r.ReadBytes(Nevyuzito3.Length);
                // Status is read as a 64-bit value through ProhodUInt64; the module time and the
                // two state words follow directly.
                Status = PelmelioConvert.ProhodUInt64(r.ReadUInt64());
                CasModulu = PelmelioConvert.ProhodLong(r.ReadUInt32());
                StavyVstupu = PelmelioConvert.ProhodShort(r.ReadUInt16());
                StavyVystupu = PelmelioConvert.ProhodShort(r.ReadUInt16());

                Pulsy_DO[0] = PelmelioConvert.ProhodLong(r.ReadUInt32());
                Pulsy_DO[1] = PelmelioConvert.ProhodLong(r.ReadUInt32());
                Pulsy_DO[2] = PelmelioConvert.ProhodLong(r.ReadUInt32());

                // These loops run over the whole arrays, so their lengths belong to the layout
                // just like the channel arrays.
                for (int i = 0; i < Okamzite_AI.Length; i++) Okamzite_AI[i] = PelmelioConvert.ProhodShort(r.ReadUInt16());
                for (int i = 0; i < StavVystupu_AO.Length; i++) StavVystupu_AO[i] = PelmelioConvert.ProhodShort(r.ReadUInt16());

                // The V/Q table is stored out of index order: Vm1/Qm1 entries 0 and 1, then
                // Vc1/Qc1 entries 0 and 1, then Vm1/Qm1 entries 2 to 9. Each entry is an 8-byte
                // double followed by a 4-byte float, so the three loops cover 14 × 12 = 168 bytes.
                // Vm1 and Qm1 need at least 10 entries, Vc1 and Qc1 at least 2.
                for (int i = 0; i < 2; i++)
                {
                    Vm1[i] = (double)PelmelioConvert.ProhodDouble(r.ReadDouble());
                    Qm1[i] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                }

                for (int i = 0; i < 2; i++)
                {
                    Vc1[i] = (double)PelmelioConvert.ProhodDouble(r.ReadDouble());
                    Qc1[i] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                }

                for (int i = 2; i < 10; i++)
                {
                    Vm1[i] = (double)PelmelioConvert.ProhodDouble(r.ReadDouble());
                    Qm1[i] = PelmelioConvert.ProhodFloat(r.ReadSingle());
                }

                return memStream.Position;
            }
            /// <summary>
            /// Writes the record at the current position in the order Deserialize reads it and
            /// returns the same stream. BinaryWriter picks its overload from the type each Prohod
            /// call returns, so those types decide how many bytes each field takes.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter r = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Writing a byte array writes its full length, so Align must give the raw arrays
                // their sizes first or every later field would shift.
                Align();
                r.Write(VerzeHWRaw);
                r.Write(VerzeSWRaw);
                r.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                r.Write(PelmelioConvert.ProhodShort(CRC_LDR_Ulozene));
                r.Write(PelmelioConvert.ProhodShort(CRC_LDR_Vypoctene));
                r.Write(PelmelioConvert.ProhodShort(CRC_APP_Ulozene));
                r.Write(PelmelioConvert.ProhodShort(CRC_APP_Vypoctene));
                r.Write(PelmelioConvert.ProhodShort(MaxVyuzitiStacku));

                r.Write(PelmelioConvert.ProhodFloat(NabojKlidovy));
                r.Write(PelmelioConvert.ProhodFloat(NabojZaDen));
                r.Write(PelmelioConvert.ProhodFloat(NabojOdmer_DI[0]));
                r.Write(PelmelioConvert.ProhodFloat(NabojOdmer_DI[1]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceOffset_AI[0]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceZisk_AI[0]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceOffset_AI[1]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceZisk_AI[1]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceOffset_AI[2]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceZisk_AI[2]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceOffset_AI[3]));
                r.Write(PelmelioConvert.ProhodFloat(KorekceZisk_AI[3]));
                r.Write(PelmelioConvert.ProhodFloat(KalibTeploty));
                r.Write(Nevyuzito);

                // Each channel writes itself into the same stream; the array elements must be
                // non-null, which Deserialize ensures by creating them.
                for (int i = 0; i < Kanal_DI.Length; i++) Kanal_DI[i].Serialize(memStream);

                r.Write(PelmelioConvert.ProhodShort(PeriodaMereniDI[0]));
                r.Write(PelmelioConvert.ProhodShort(PeriodaMereniDI[1]));
                r.Write(KorekcniTabulkaDI0);
                r.Write(KorekcniTabulkaDI1);

                for (int i = 0; i < Kanal_DO.Length; i++) Kanal_DO[i].Serialize(memStream);
                for (int i = 0; i < Kanal_AI.Length; i++) Kanal_AI[i].Serialize(memStream);
                for (int i = 0; i < Kanal_AO.Length; i++) Kanal_AO[i].Serialize(memStream);

                r.Write(PelmelioConvert.ProhodShort(LF_Filtr0));
                r.Write(PelmelioConvert.ProhodShort(LF_Filtr1));
                r.Write(PelmelioConvert.ProhodShort(DefaultSetup));
                r.Write(Nevyuzito2);
                r.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                // The byte address is widened to 16 bits, so its upper byte is zero before
                // ProhodShort.
                r.Write(PelmelioConvert.ProhodShort((ushort)AdresaModulu));
                r.Write(Nevyuzito3);
                r.Write(PelmelioConvert.ProhodUInt64(Status));
                r.Write(PelmelioConvert.ProhodLong(CasModulu));
                r.Write(PelmelioConvert.ProhodShort(StavyVstupu));
                r.Write(PelmelioConvert.ProhodShort(StavyVystupu));

                r.Write(PelmelioConvert.ProhodLong(Pulsy_DO[0]));
                r.Write(PelmelioConvert.ProhodLong(Pulsy_DO[1]));
                r.Write(PelmelioConvert.ProhodLong(Pulsy_DO[2]));

                for (int i = 0; i < Okamzite_AI.Length; i++) r.Write(PelmelioConvert.ProhodShort(Okamzite_AI[i]));
                for (int i = 0; i < StavVystupu_AO.Length; i++) r.Write(PelmelioConvert.ProhodShort(StavVystupu_AO[i]));

                // Same interleaving as in Deserialize: Vm1/Qm1 0–1, Vc1/Qc1 0–1, then Vm1/Qm1 2–9.
                for (int i = 0; i < 2; i++)
                {
                    r.Write(PelmelioConvert.ProhodDouble(Vm1[i]));
                    r.Write(PelmelioConvert.ProhodFloat(Qm1[i]));
                }

                for (int i = 0; i < 2; i++)
                {
                    r.Write(PelmelioConvert.ProhodDouble(Vc1[i]));
                    r.Write(PelmelioConvert.ProhodFloat(Qc1[i]));
                }

                for (int i = 2; i < 10; i++)
                {
                    r.Write(PelmelioConvert.ProhodDouble(Vm1[i]));
                    r.Write(PelmelioConvert.ProhodFloat(Qm1[i]));
                }

                return memStream;
            }
        }

        /// <summary>
        /// Parses a text block of separated records; only records starting with 'a' or 'b' set
        /// fields, and every record, recognized or not, is kept in InformaceEnkoderList.
        /// </summary>
        [Serializable]
        public class PARAM_GWF : OBJEKTDATA
        {
            /// <summary>
            /// Each record as read, with the 0x1F separators turned into spaces; ToString shows the
            /// first entry as VerzeHW.
            /// </summary>
            [XmlArrayItem("InformaceEnkoderList")]
            public List<String> InformaceEnkoderList = new List<string>();
            public double Objem = 0;
            public double Digit = 0;
            public byte Desetiny = 0;
            public UInt32 Pretoceni = 0;
            public string Jednotka = "";
            public string VyrobniCisloPlynomeru = "";
            /// <summary>
            /// These three flags steer how Pretoceni is derived; they are stored so the
            /// one-argument Deserialize override can reuse them.
            /// </summary>
            public bool _JeELCOR3 = true;
            public bool _JeZarizeniEncoderNAMUR = true;
            public bool _CitaceJsouDouble = true;
            /// <summary>
            /// Delka is the declared block length; Deserialize itself reads 80 bytes.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 128;
            /// <summary>
            /// Holds the bytes last read, after any byte-pair swap; Clear resets it to an empty
            /// array.
            /// </summary>
            [XmlIgnore]
            public byte[] Data = new byte[0];

            /// <summary>
            /// Leaves all fields at their defaults, including the three flags set to true;
            /// XmlSerializer needs such a constructor.
            /// </summary>
            public PARAM_GWF()
            {
            }

            public PARAM_GWF(MemoryStream memStream, bool JeELCOR3, bool JeZarizeniEncoderNAMUR, bool CitaceJsouDouble)
            {
                this._JeELCOR3 = JeELCOR3;
                this._JeZarizeniEncoderNAMUR = JeZarizeniEncoderNAMUR;
                this._CitaceJsouDouble = CitaceJsouDouble;
                Deserialize(memStream, JeELCOR3, JeZarizeniEncoderNAMUR, CitaceJsouDouble);
            }

            /// <summary>
            /// Wraps the given array in a MemoryStream and starts parsing at offset start; the
            /// parameter shadows the Data field, which Deserialize later overwrites with the bytes
            /// it reads.
            /// </summary>
            public PARAM_GWF(Byte[] Data, int start, bool JeELCOR3, bool JeZarizeniEncoderNAMUR, bool CitaceJsouDouble)
            {
                MemoryStream memStream = new MemoryStream(Data);
                this._JeELCOR3 = JeELCOR3;
                this._JeZarizeniEncoderNAMUR = JeZarizeniEncoderNAMUR;
                this._CitaceJsouDouble = CitaceJsouDouble;
                memStream.Position = start;
                Deserialize(memStream, JeELCOR3, JeZarizeniEncoderNAMUR, CitaceJsouDouble);

            }

            public override string ToString()
            {
                return "VerzeHW=" + ((InformaceEnkoderList.Count > 0) ? InformaceEnkoderList[0] : "") +
                    ", VyrobniCislo=" + VyrobniCisloPlynomeru + ", Digit=" + Digit.ToString() +
                    ", Desetiny=" + Desetiny.ToString() + ", Pretoceni=" + Pretoceni.ToString() + ", Jednotka=" + Jednotka;
            }

            /// <summary>
            /// Uses the stored flags, which are all true when the parameterless constructor was
            /// used.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                return Deserialize(memStream, this._JeELCOR3, this._JeZarizeniEncoderNAMUR, this._CitaceJsouDouble);
            }

            /// <summary>
            /// Reads 80 bytes, splits them into records and derives volume, Digit, decimals,
            /// rollover, unit and serial number from the 'a' and 'b' records; returns the position
            /// after those bytes.
            /// </summary>
            public long Deserialize(MemoryStream memStream, bool JeELCOR3, bool JeZarizeniEncoderNAMUR, bool CitaceJsouDouble)
            {

                BinaryReader r = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Clearing first keeps a repeated call from appending to the old list or keeping
                // values from a record missing in this block.
                Clear();

                // Near the end of the stream ReadBytes returns fewer than 80 bytes, or none; the
                // length check below covers a short result.
                Data = r.ReadBytes(80);
                // The second byte is expected to be the 0x1F field separator; when it is not, the
                // block is taken as byte-pair swapped and each pair is exchanged in place.
                if (Data.Length > 1 && Data[1] != (byte)0x1F) SwapEndian(Data);

                // Leading and trailing NULs are removed, then records are split on CR, LF, 0x1C
                // and '@'; RemoveEmptyEntries drops empty pieces, so item[0] below always exists.
                string[] Infs = Encoding.ASCII.GetString(Data).Trim(new char[] { '\0' }).Split(new char[] { '\r', '\n', (char)0x1c, '@' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in Infs)
                {
                    // Fields within a record are separated by 0x1F; si[0] is the field that starts
                    // with the record letter.
                    string[] si = item.Split((char)0x1F);
                    InformaceEnkoderList.Add(item.Replace((char)0x1F, ' '));
                    switch (item[0])
                    {
                        case 'a':
                            // For an 'a' record, field 3 is the unit, field 2 a signed power of
                            // ten, and field 1 the counter reading.
                            if (si.Length > 3) Jednotka = si[3].Trim();
                            if (si.Length > 2)
                            {
                                // Convert.ToSByte throws on text that is not an integer from −128
                                // to 127, which ends the whole parse. Example: "-3" gives Digit =
                                // 1 / 10^-3 = 1000 and Desetiny = 3; "2" gives Digit = 0.01 and
                                // Desetiny = 0.
                                Digit = 1.0 / Math.Pow(10, Convert.ToSByte(si[2]));
                                if (Convert.ToSByte(si[2]) < 0) Desetiny = (byte)(-Convert.ToSByte(si[2]));
                                else Desetiny = 0;
                            }
                            if (si.Length > 1)
                            {
                                // Objem is taken from the reading before its separators are
                                // stripped; only the digit count is used after that.
                                Objem = EntityFabric.GetDoubleSafe(si[1]);
                                si[1] =
                                    si[1].Replace(".", "").Replace(",", "");
                                // Pretoceni is the digit count, minus the decimals when
                                // CitaceJsouDouble is set. Example: "12345.678" becomes
                                // "12345678", 8 digits; minus Desetiny 3 gives 5. JeELCOR3 then
                                // stores 5, otherwise 10^5 = 100000.
                                if (JeELCOR3) Pretoceni = (UInt32)(si[1].Length - ((CitaceJsouDouble) ? Desetiny : 0));
                                else Pretoceni = (UInt32)Math.Pow(10.0, si[1].Length - ((CitaceJsouDouble) ? Desetiny : 0));
                                // Dividing by Digit rescales the rollover; with Digit 1000, the
                                // 100000 above becomes 100.
                                if (JeZarizeniEncoderNAMUR) Pretoceni = (UInt32)(Pretoceni / Digit);
                            }
                            break;
                        case 'b':
                            // For a 'b' record, field 3 is kept as the serial number without
                            // trimming.
                            if (si.Length > 3) VyrobniCisloPlynomeru = si[3];
                            break;
                    }
                }
                 // A block without a usable 'a' record leaves Digit at 1 instead of 0.
                 if (Digit == 0) Digit = 1.0;

                return memStream.Position;
            }
            /// <summary>
            /// Exchanges each pair of bytes in place; with an odd length the last byte stays where
            /// it is.
            /// </summary>
            void SwapEndian(Byte[] Data) {
                for (int i = 0; i < Data.Length-1; i+=2)
                {
                    Byte pom = Data[i];
                    Data[i] = Data[i+1];
                    Data[i+1] = pom;
                }
            }

            /// <summary>
            /// Replaces the list and Data with new empty instances rather than emptying them, so
            /// references held elsewhere to the old list keep its contents.
            /// </summary>
            public void Clear()
            {
                InformaceEnkoderList = new List<String>();
                Objem = 0;
                Digit = 0;
                Desetiny = 0;
                Pretoceni = 0;
                Jednotka = "";
                VyrobniCisloPlynomeru = "";
                Data = new byte[0];
            }

            /// <summary>
            /// Checks only the derived values and strings; Digit, Data and the record list are
            /// ignored, so an object holding only unrecognized records counts as empty.
            /// </summary>
            public bool IsEmpty()
            {
                return Objem == 0 && Desetiny == 0 && Pretoceni == 0 && string.IsNullOrEmpty(Jednotka) && string.IsNullOrEmpty(VyrobniCisloPlynomeru);
            }
        }

        /// <summary>
        /// A fixed 40-byte record: 2 + 2 version bytes, a 4-byte serial number, three 2-byte words,
        /// 6 reserved bytes, a 2-byte LPF setting, two 8-byte doubles and a final 2-byte word,
        /// which adds up to the Delka of 40.
        /// </summary>
        [Serializable]
        public class PARAM_HF : EntityModul
        {
            /// <summary>Verze HW - 2 Bajty<br>Verze SW - 2 Bajty</summary>
            [XmlIgnore]
            public Byte[] VerzeHWRaw;
            [XmlIgnore]
            public Byte[] VerzeSWRaw;
            /// <summary>Výrobní číslo - 4 Byty</summary>
            public UInt32 VyrobniCislo;
            /// <summary>CRC application bloku - 2 Byty</summary>
            public UInt16 CRC_FW_Ulozene;
            /// <summary>CRC application bloku - 2 Byty</summary>
            public UInt16 CRC_FW_Vypoctene;

            /// <summary>Maximální využití stacku</summary>
            public UInt16 MaxVyuzitiStacku;
            /// <summary>Nejsme schopni zjistit jestli je to TRUE nebo false (0x0000)</summary>
            public UInt16 BezKorekce;
            /// <summary>Nevyužito</summary>
            [XmlIgnore]
            public Byte[] Nevyuzito1 = new byte[6];
            /// <summary>Nastavení LPF</summary>
            public UInt16 NastaveniLPF;
            /// <summary>Konstanta vstupního čítače</summary>
            public double KonstantaVstupnihoCitace;
            /// <summary>Přetočení vstupního čítače</summary>
            public double PretoceniVstupnihoCitace;
            /// <summary>Délka dat v byte </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 40;

            /// <summary>
            /// Formats the two raw bytes as major.minor with the minor padded to two digits: {3, 5}
            /// gives "3.05" and {1, 12} gives "1.12".
            /// </summary>
            public string VerzeHW
            {
                get
                {
                    return VerzeHWRaw[0].ToString() + "." + ((VerzeHWRaw[1] < 10) ? "0" : "") + VerzeHWRaw[1].ToString();
                }
                // Splits on '.' and writes both parts through GetByteSafe into the existing array;
                // a value without a dot has no second part and throws IndexOutOfRangeException.
                set
                {
                    var splited = value.Split('.');
                    VerzeHWRaw[0] = EntityFabric.GetByteSafe(splited[0]);
                    VerzeHWRaw[1] = EntityFabric.GetByteSafe(splited[1]);
                }
            }
            public string VerzeSW
            {
                get
                {
                    return VerzeSWRaw[0].ToString() + "." + ((VerzeSWRaw[1] < 10) ? "0" : "") + VerzeSWRaw[1].ToString();
                }
                set
                {
                    var splited = value.Split('.');
                    VerzeSWRaw[0] = EntityFabric.GetByteSafe(splited[0]);
                    VerzeSWRaw[1] = EntityFabric.GetByteSafe(splited[1]);
                }
            }

            /// <summary>
            /// The version strings converted to double through GetDoubleSafe, so "3.05" is read as
            /// a number.
            /// </summary>
            [XmlIgnore]
            public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
            [XmlIgnore]
            public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }
            public override void ClearKanaly()
            {
            }
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                throw new Exception($"Function {nameof(GetDigitOffset)} is not implemented in class {GetType().Name}");
            }

            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                throw new Exception($"Function {nameof(SetDigitOffset)} is not implemented in class {GetType().Name}");
            }

            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                throw new Exception($"Function {nameof(KalibData)} is not implemented in class {GetType().Name}");
            }

            public override byte AdresaCidla(VELICINADATA analog)
            {
                throw new Exception($"Function {nameof(AdresaCidla)} is not implemented in class {GetType().Name}");
            }

            public override uint AdresaActual(VELICINADATA analog)
            {
                throw new Exception($"Function {nameof(AdresaActual)} is not implemented in class {GetType().Name}");
            }

            /// <summary>
            /// Align gives the raw arrays their lengths, so the version properties and Serialize
            /// work on a new object.
            /// </summary>
            public PARAM_HF()
            {
                Align();
            }

            public override string ToString()
            {
                return "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", VyrobniCislo=" + VyrobniCislo.ToString() +
                    ", CRC_FW_Ulozene=" + CRC_FW_Ulozene.ToString() + ", CRC_FW_Vypoctene=" + CRC_FW_Vypoctene.ToString() +
                    ", MaxVyuzitiStacku=" + MaxVyuzitiStacku.ToString() + ", NastaveniLPF=" + NastaveniLPF.ToString() +
                    ", PretoceniVstupnihoCitace=" + PretoceniVstupnihoCitace.ToString() +
                    ", BezKorekce=" + BezKorekce.ToString() ;
            }

            /// <summary>Funkce zarovná pole PARAM_HF na jejich délky - HW, SW, Nevyuzito1
            /// </summary>
            public void Align()
            {
                // These lengths must match the byte counts Deserialize and Serialize expect: 2, 2
                // and 6.
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito1, 6);
            }
            /// <summary>
            /// Reads the 40-byte layout at the current position and returns the position after it;
            /// BezKorekce comes last on the wire although it is declared earlier in the class.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // ReadBytes uses the lengths Align sets, so Align must run before the reads.
                Align();

                VerzeHWRaw = r.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = r.ReadBytes(VerzeSWRaw.Length);
                VyrobniCislo = (UInt32)PelmelioConvert.ProhodLong(r.ReadUInt32());
                CRC_FW_Ulozene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                CRC_FW_Vypoctene = PelmelioConvert.ProhodShort(r.ReadUInt16());
                MaxVyuzitiStacku = PelmelioConvert.ProhodShort(r.ReadUInt16());
                Nevyuzito1 = r.ReadBytes(Nevyuzito1.Length);
                NastaveniLPF = PelmelioConvert.ProhodShort(r.ReadUInt16());
                KonstantaVstupnihoCitace = PelmelioConvert.ProhodDouble(r.ReadDouble());
                PretoceniVstupnihoCitace = PelmelioConvert.ProhodDouble(r.ReadDouble());
                BezKorekce = PelmelioConvert.ProhodShort(r.ReadUInt16());

                return memStream.Position;
            }
            /// <summary>
            /// Writes the fields in exactly the order Deserialize reads them and returns the same
            /// stream.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter r = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                Align();
                r.Write(VerzeHWRaw);
                r.Write(VerzeSWRaw);
                r.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                r.Write(PelmelioConvert.ProhodShort(CRC_FW_Ulozene));
                r.Write(PelmelioConvert.ProhodShort(CRC_FW_Vypoctene));
                r.Write(PelmelioConvert.ProhodShort(MaxVyuzitiStacku));
                r.Write(Nevyuzito1);
                r.Write(PelmelioConvert.ProhodShort(NastaveniLPF));
                r.Write(PelmelioConvert.ProhodDouble(KonstantaVstupnihoCitace));
                r.Write(PelmelioConvert.ProhodDouble(PretoceniVstupnihoCitace));
                r.Write(PelmelioConvert.ProhodShort(BezKorekce));
                return memStream;
            }
        }

        /// <summary>
        /// Parses lines of the form key(value) into OBISList and derives the reading, decimals,
        /// rollover, unit and serial number from selected keys; a second block read from a fixed
        /// offset fills ActualList.
        /// </summary>
        [Serializable]
        public class PARAM_SCR : OBJEKTDATA
        {
            [XmlArrayItem("InformaceEnkoderList")]
            public List<String> InformaceEnkoderList = new List<string>();
            [XmlArrayItem("ActualList")]
            public List<String> ActualList = new List<string>();
            /// <summary>
            /// XmlSerializer skips this dictionary; each Deserialize rebuilds it, and a repeated
            /// key keeps the last value.
            /// </summary>
            [XmlIgnore]
            public Dictionary<String, String> OBISList = new Dictionary<String, String>();
            public double Objem = 0;
            public double Digit = 0;
            public byte Desetiny = 0;
            public UInt32 Pretoceni = 0;
            public string Jednotka = "";
            public string VyrobniCisloPlynomeru = "";
           
            public bool _JeELCOR3 = true;
            public bool _CitaceJsouDouble = true;
            /// <summary>
            /// Delka matches the 120 bytes of the main block, but Deserialize leaves the stream at
            /// StartPosition + 160.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 120;
            [XmlIgnore]
            public byte[] Data = new byte[0];


            public PARAM_SCR()
            {
            }

            public PARAM_SCR(MemoryStream memStream, bool JeELCOR3, bool CitaceJsouDouble)
            {
                this._JeELCOR3 = JeELCOR3;
                this._CitaceJsouDouble = CitaceJsouDouble;
                Deserialize(memStream, JeELCOR3, CitaceJsouDouble);
            }

            /// <summary>
            /// Starts parsing at offset start in the given array; the parameter shadows the Data
            /// field.
            /// </summary>
            public PARAM_SCR(Byte[] Data, int start, bool JeELCOR3, bool CitaceJsouDouble)
            {
                MemoryStream memStream = new MemoryStream(Data);
                this._JeELCOR3 = JeELCOR3;
                this._CitaceJsouDouble = CitaceJsouDouble;
                memStream.Position = start;
                Deserialize(memStream, JeELCOR3, CitaceJsouDouble);
            }

            public override string ToString()
            {
                return "VerzeHW=" + ((InformaceEnkoderList.Count > 0)?InformaceEnkoderList[0]:"") +
                     ", VyrobniCislo=" + VyrobniCisloPlynomeru +
                     ", Digit=" + Digit.ToString() + ", Desetiny=" + Desetiny.ToString() + ", Pretoceni=" + Pretoceni.ToString() +
                     ", Jednotka=" + Jednotka + ", OBIS=" + OBISList.Count.ToString();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                return Deserialize(memStream, this._JeELCOR3, this._CitaceJsouDouble);
            }
            /// <summary>
            /// Reads the 120-byte main block at the current position, then a 30-byte block at
            /// StartPosition + 130, and returns the position after it, StartPosition + 160.
            /// </summary>
            public long Deserialize(MemoryStream memStream, bool JeELCOR3, bool CitaceJsouDouble)
            {

                BinaryReader r = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Clearing first keeps the lists and OBISList from holding entries of an earlier
                // call.
                Clear();

                Data = r.ReadBytes(120);
                // This block is always byte-pair swapped before parsing, with no marker check as
                // in PARAM_GWF.
                SwapEndian(Data);
                // Everything after the first '!' byte is cut off; the '!' itself is kept.
                int index = Array.IndexOf(Data, (byte)0x21);
                if (index >= 0) Data = Data.Take(index+1).ToArray();

                // STX (0x02) becomes a line break, only the text before the first ETX (0x03) is
                // kept, and the rest is split into lines on CR, LF and NUL with empty lines
                // dropped; the result replaces the list Clear created.
                InformaceEnkoderList = Encoding.ASCII.GetString(Data).Trim(new char[] { '\0' }).Replace('\x0002','\r').Split(new char[]{'\x0003'})[0].Split(new char[] { '\r', '\n', '\0'}, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (var item in InformaceEnkoderList)
                {
                    // GetOBIS returns an empty array for lines without a key before '(', which the
                    // length check skips.
                    string[] si = GetOBIS(item);
                    if (si.Length > 1)
                    {
                        OBISList[si[0]] = si[1];
                        // Keys containing "7-" or "7.0" hold the reading as value*unit. Example:
                        // "012345.67*m3" gives Desetiny 2 and digits "01234567" (8); 8 − 2 = 6, so
                        // Pretoceni is 6 with JeELCOR3 and 10^6 = 1000000 otherwise; Jednotka is
                        // "m3".
                        if (si[0].Contains("7-")|| si[0].Contains("7.0"))
                        {
                            var ss = si[1].Split('*');
                            if (ss.Length > 0)
                            {
                                Objem = EntityFabric.GetDoubleSafe(ss[0]);

                                Desetiny = 0;
                                string[] objs = ss[0].Split('.', ',');
                                // Only the first '.' or ',' counts; with more than one separator,
                                // the parts after objs[1] are left out of the digit string.
                                if (objs.Length > 1) { Desetiny = (byte)(objs[1].Length); ss[0] = objs[0] + objs[1]; }

                                if (JeELCOR3) Pretoceni = (UInt32)(ss[0].Length - ((CitaceJsouDouble) ? Desetiny : 0));
                                else Pretoceni = (UInt32)Math.Pow(10.0, ss[0].Length - ((CitaceJsouDouble) ? Desetiny : 0));
                            }
                            if (ss.Length>1)Jednotka = ss[1].Trim();
                            // Digit is 10^Desetiny: 2 decimals give 100, none give 1.
                            Digit = Math.Pow(10.0, Desetiny);
                        }
                        // Keys containing "0.0.1" or "0.00" give the serial number, stored
                        // untrimmed; a later matching line overwrites an earlier one.
                        if (si[0].Contains("0.0.1") || si[0].Contains("0.00"))
                        {
                            VyrobniCisloPlynomeru = si[1];
                        }
                    }
                }
                 // Digit is never 0 once a reading line was found; this fallback covers blocks
                 // without one.
                 if (Digit == 0) Digit = 1.0;
                // Swapping again puts the bytes kept in Data back in stream order, except a
                // trailing odd byte, which SwapEndian never moves.
                SwapEndian(Data);

                // The second block starts 130 bytes after the record start, skipping the 10 bytes
                // after the main block.
                memStream.Position = StartPosition+130;
                // The second block's lines are added to InformaceEnkoderList as well as kept in
                // ActualList.
                InformaceEnkoderList.AddRange(GetActual(memStream));
                return memStream.Position;
            }

            /// <summary>
            /// Exchanges each pair of bytes in place; an odd trailing byte stays put.
            /// </summary>
            void SwapEndian(Byte[] Data) {
                for (int i = 0; i < Data.Length-1; i+=2)
                {
                    Byte pom = Data[i];
                    Data[i] = Data[i+1];
                    Data[i+1] = pom;
                }
            }

            /// <summary>
            /// Splits "key(value)..." into the key and the text between the first '(' and the next
            /// ')': "A(12*m3)" gives ["A", "12*m3"]. With '(' at position 0 or no '(' at all, it
            /// returns an empty array; pieces after further '(' stay in the array past index 1.
            /// </summary>
            public String[] GetOBIS(String value) {
                String[] ret = new string[0];
                if (value.IndexOf('(') > 0)
                {
                    ret = value.Split('(');
                    ret[1] = ret[1].Split(')')[0];
                }
                    
                return ret;
                    
            }

            /// <summary>
            /// Reads 30 bytes from the current position, swaps byte pairs and splits the text the
            /// same way as the main block; the result replaces ActualList and is also returned.
            /// </summary>
            public List<string> GetActual(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                var Data = r.ReadBytes(30);
                SwapEndian(Data);
                ActualList = Encoding.ASCII.GetString(Data).Trim(new char[] { '\0' }).Replace('\x0002', '\r').Split(new char[] { '\x0003' })[0].Split(new char[] { '\r', '\n', '\0' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                return ActualList;
            }
            /// <summary>
            /// Replaces every collection with a new empty one and resets the derived values; the
            /// two flags keep their values.
            /// </summary>
            public void Clear()
            {
                InformaceEnkoderList = new List<String>();
                ActualList = new List<String>();
                OBISList = new Dictionary<String, String>();
                Objem = 0;
                Digit = 0;
                Desetiny = 0;
                Pretoceni = 0;
                Jednotka = "";
                VyrobniCisloPlynomeru = "";
                Data = new byte[0];
            }

            /// <summary>
            /// Ignores Digit, the lists and OBISList, so a block with only unmatched keys counts as
            /// empty.
            /// </summary>
            public bool IsEmpty()
            {
                return Objem == 0 && Desetiny == 0 && Pretoceni == 0 && string.IsNullOrEmpty(Jednotka) && string.IsNullOrEmpty(VyrobniCisloPlynomeru);
            }
        }

        public partial class T_moduleInfo_ID : EntityFabric
        {
            /// <summary>cislo 0 - kvuli zpetne kompatibilite se strukturou T_moduleInfo</summary>
            public Byte structID;
            /// <summary>Identifikace modulu</summary>
            public UInt16 moduleID;
            /// <summary>nazev modulu (16 zn)</summary>
            [XmlIgnore]
            public Byte[] moduleNameRaw;
            /// <summary>kod zakaznika (16 zn)</summary>
            [XmlIgnore]
            public Byte[] customersModRaw;
            /// <summary>4B sn vyrobku</summary>
            public UInt32 serialNo;
            /// <summary>Verze PCB desky (2)</summary>
            public UInt16 PCBver;
            /// <summary>Denní náboj modulu (float)</summary>
            public float moduleDailyChrg;
            /// <summary>Modulem zadaný naboj za sekundu</summary>
            public float moduleChrgPerSec;
            /// <summary>CRC tabulky</summary>
            public UInt16 CRC;
            /// <summary>It has passed a CRC test</summary>
            public bool IsOK;
            /// <summary>
            /// The setter writes into the existing 16-byte array through StringToArray, so Align
            /// must have given the array its length first.
            /// </summary>
            public string moduleName {
            get { 
                    return EntityFabric.GetString(moduleNameRaw); 
                }
            set { 
                 EntityFabric.StringToArray(value, moduleNameRaw);
                }
            }
            /// <summary>
            /// Same scheme as moduleName, for the 16-byte customersModRaw array.
            /// </summary>
            public string customersMod { 
                get { 
                    return EntityFabric.GetString(customersModRaw); 
                }
                set { 
                 EntityFabric.StringToArray(value, customersModRaw);
                }
            }
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 50;
            /// <summary>
            /// Align gives both name arrays their 16-byte length so the string setters have a
            /// target.
            /// </summary>
            public T_moduleInfo_ID()
            {
                Align();
            }
            /// <summary>
            /// Parses at the stream's current position; unlike the parameterless constructor, it
            /// does not call Align first.
            /// </summary>
            public T_moduleInfo_ID(MemoryStream memStream)
            {
                Deserialize(memStream);
            }
            public void Align()
            {
                // This Align overload returns the array instead of taking it by ref, so the result
                // is assigned back.
                moduleNameRaw = EntityFabric.Align(moduleNameRaw,16);
                customersModRaw = EntityFabric.Align(customersModRaw, 16);
            }
            public override string ToString()
            {
                // moduleID is shown as four hex digits, e.g. 0x00A3; both names are trimmed of
                // surrounding whitespace.
                return "SerialNo=" + serialNo.ToString() + ", PCBVer=" + PCBver.ToString() + ", Module ID=0x" + moduleID.ToString("X4") + ", Name='" + moduleName.Trim() + "', Customer='" + customersMod.Trim() + "'";
            }
        }
    }
}
