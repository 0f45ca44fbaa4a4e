/*
 * Reads and writes parameter records for several device types, plus one sensor record, as fixed
 * binary layouts in a MemoryStream. Each Deserialize and Serialize saves the stream position and
 * the time, then calls Align so every raw buffer and fixed array has the width the layout uses. It
 * then walks the fields in one fixed order, converting multi-byte numbers through PelmelioConvert.
 * The sensor record also writes a 16-bit byte sum in the middle of its layout, and CheckSignCRC
 * compares the stored sum with a fresh one. The device records own nested sub-records that Align
 * creates on demand, RebuildParent hands the owner to, and ClearKanaly drops and lets Align
 * rebuild.
 */
using System.Diagnostics;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class PARAMEDT92 : EntityModul
        {
            /// <summary>
            /// Adds each byte from start up to the stream's current position into a 16-bit sum that
            /// wraps on overflow. For example, bytes 0x01 and 0xFF give 0x0100. 258 bytes of 0xFF
            /// give 65790, which wraps to 0x00FE. If start equals the position, count is zero and
            /// the result is 0.
            /// </summary>
            public UInt16 ComputeSUM(MemoryStream memStream, long start)
            {
                UInt16 SUM = 0;
                // In Serialize this is the number of bytes written since StartPosition, which is
                // 302 when the sum is taken.
                long count = memStream.Position - start;
                // Rewinding and then reading exactly count bytes leaves the position where it was
                // on entry, so the caller's next write lands right after the summed bytes.
                memStream.Position = start;
                while (count-- > 0)
                {
                    // UInt16 compound addition with a byte wraps modulo 65536 in C#'s default
                    // unchecked context instead of throwing.
                    SUM += (Byte)memStream.ReadByte();
                }
                return SUM;
            }
            /// <summary>
            /// Returns true when the stored SUM equals whatever SUM holds after Serialize() runs
            /// again over the current field values.
            /// </summary>
            public bool CheckSignCRC()
            {
                // The stored value is kept first because serializing overwrites SUM with the
                // recomputed sum.
                UInt16 CRC = SUM;
                Serialize();
                bool ret = CRC == SUM;
                // Restoring the stored value means the check leaves SUM as it found it, whatever
                // the result.
                SUM = CRC;
                return ret;
            }

            /// <summary>
            /// Called before every read and write so the raw buffers and coefficient arrays have
            /// the widths the 318-byte layout needs.
            /// </summary>
            public void Align()
            {
                Align(ref VerzeHWRaw, 2);
                Align(ref VerzeSWRaw, 2);
                Align(ref Nevyuzito, 2);
                Align(ref Nevyuzito2, 8);
                Align(ref Nevyuzito3, 12);
                Align(ref Nevyuzito4, 20);
                Align(ref Nevyuzito5, 6);
                Align(ref DatumCasRaw, 8);
                Align(ref KategorieRaw, 2);
                Align(ref KategorieUpravenaRaw, 2);
                // Array.Resize keeps existing coefficients, drops any beyond the new size, pads
                // missing ones with 0, and creates a zeroed array when the field is null. The 25
                // and 15 entries take 100 and 60 bytes of the record.
                Array.Resize(ref TlakKalibKoef, 25);
                Array.Resize(ref TeplotaKalibKoef, 15);
            }
            

            /// <summary>
            /// Reads the record from the current stream position and returns the position just
            /// after it. Counting the widths it reads gives 318 bytes, the same as _Delka.
            /// ReadUInt16 and ReadUInt32 throw EndOfStreamException on a short stream, while
            /// ReadBytes returns a shorter array.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align must run first because the ReadBytes calls below take their counts from
                // the current array lengths.
                Align();
                VerzeHWRaw = reader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = reader.ReadBytes(VerzeHWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                // The 2-byte field is converted and then cast to EDTSnimac without a range check.
                TypSnimace = (EDTSnimac)PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Nevyuzito = reader.ReadBytes(Nevyuzito.Length);
                // Each float takes 4 bytes, converted from offset 0 of the array just read.
                TlakDolniPrac = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TlakHorniPrac = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaDolniPrac = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaHorniPrac = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Nevyuzito2 = reader.ReadBytes(Nevyuzito2.Length);
                TlakDolniMer = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TlakHorniMer = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaDolniMer = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaHorniMer = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Upmin = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Upmax = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Utmin = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Utmax = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Umin = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Umax = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                DatumCasRaw = reader.ReadBytes(DatumCasRaw.Length);
                KategorieRaw = reader.ReadBytes(KategorieRaw.Length);
                KategorieUpravenaRaw = reader.ReadBytes(KategorieUpravenaRaw.Length);
                Nevyuzito3 = reader.ReadBytes(Nevyuzito3.Length);
                // The loop counts come from the lengths Align set, so these loops consume 100 and
                // then 60 bytes.
                for (int i = 0; i < TlakKalibKoef.Length; i++)
                {
                    TlakKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                }
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    TeplotaKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                }
                Nevyuzito4 = reader.ReadBytes(Nevyuzito4.Length);
                TlakOffset = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TlakDigit = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaOffset = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaDigit = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Nevyuzito5 = reader.ReadBytes(Nevyuzito5.Length);
                // The sum sits at offset 302 of the record and is only stored here. Comparing it
                // with recomputed data is left to CheckSignCRC.
                SUM = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                // The fields from here to the end follow the sum and are not included in it.
                TlakRaw = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaRaw = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Up = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Ut = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Ur = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                // For a complete record this is StartPosition plus 318.
                return memStream.Position;
            }

            /// <summary>
            /// Writes the same layout Deserialize reads, at the current stream position. Partway
            /// through it computes the byte sum of everything written so far, stores it in SUM and
            /// writes it, then appends the trailing fields.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align fixes every buffer's width, so the written length does not depend on what
                // callers assigned to the raw arrays.
                Align();
                writer.Write(VerzeHWRaw);
                writer.Write(VerzeSWRaw);
                writer.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                // The zero byte comes first and the TypSnimace byte second, together filling the
                // same 2 bytes Deserialize reads for TypSnimace.
                writer.Write((byte)0);
                writer.Write((byte)TypSnimace);
                writer.Write(Nevyuzito);
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniPrac));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniPrac));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniPrac));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniPrac));
                writer.Write(Nevyuzito2);
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniMer));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniMer));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniMer));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniMer));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Upmin));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Upmax));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Utmin));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Utmax));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Umin));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Umax));
                writer.Write(DatumCasRaw);
                writer.Write(KategorieRaw);
                writer.Write(KategorieUpravenaRaw);
                writer.Write(Nevyuzito3);
                // These loops write as many coefficients as Align left, 25 and then 15, each
                // converted to 4 bytes.
                for (int i = 0; i < TlakKalibKoef.Length; i++)
                {
                    writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakKalibKoef[i]));
                }
                for (int i = 0; i < TeplotaKalibKoef.Length; i++)
                {
                    writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaKalibKoef[i]));
                }
                writer.Write(Nevyuzito4);
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakOffset));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakDigit));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaOffset));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDigit));
                writer.Write(Nevyuzito5);
                // ComputeSUM rewinds to StartPosition and re-reads the 302 bytes just written,
                // leaving the position at their end. The stream must therefore be readable as well
                // as writable.
                SUM = ComputeSUM(memStream, StartPosition);
                // The sum must be written right after Nevyuzito5 so that it lands at the offset
                // Deserialize reads it from.
                writer.Write(PelmelioConvert.ProhodShort(SUM));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TlakRaw));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaRaw));
                writer.Write(PelmelioConvert.ProhodShort(Up));
                writer.Write(PelmelioConvert.ProhodShort(Ut));
                writer.Write(PelmelioConvert.ProhodShort(Ur));
                // Set from the bytes actually written, 318 for this layout.
                Delka = (UInt16)(memStream.Position - StartPosition);
                return memStream;
            }
            /// <summary>
            /// DebuggerBrowsable Never hides this field from debugger variable windows. The value
            /// 318 equals the byte count of the layout above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            UInt16 _Delka = 318;
        }

        /// <summary>
        /// Parameter record for one device type with its own fixed layout. The Nevyuzito fields
        /// hold bytes the class does not interpret. They are read and written back unchanged and
        /// are kept out of XML.
        /// </summary>
        public class PARAMELCOR2 : PARAMZarizeni
        {
            /// <summary>
            /// Signed value stored as 2 bytes directly after OffsetInterniTeploty.
            /// </summary>
            public Int16 KorekceCasu;
            [XmlIgnore]
            public byte Nevyuzito2;
            /// <summary>
            /// Four 16-bit counters, 2 bytes each, placed after the four counter and flow groups.
            /// </summary>
            public UInt16 DO5_imp_dluh;
            public UInt16 DO6_imp_dluh;
            public UInt16 DO7_imp_dluh;
            public UInt16 DO8_imp_dluh;
            [XmlIgnore]
            public byte Nevyuzito6;
            [XmlIgnore]
            public byte Nevyuzito8;

            /// <summary>
            /// The initial sizes equal those Align enforces, so a new instance already has its
            /// layout widths.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito1 = new byte[6];
            [XmlIgnore]
            public byte[] Nevyuzito3 = new byte[6];
            [XmlIgnore]
            public byte[] Nevyuzito4 = new byte[2];
            [XmlIgnore]
            public byte[] Nevyuzito5 = new byte[4];
            [XmlIgnore]
            public byte[] Nevyuzito7 = new byte[4];
            [XmlIgnore]
            public byte[] Nevyuzito9 = new byte[30];
            /// <summary>
            /// Defaults to 270 and is replaced by the byte count Deserialize actually consumes.
            /// XmlIgnore keeps it out of XML.
            /// </summary>
            [XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 270;

            /// <summary>
            /// Align builds the buffers and the four entries in each sub-record array, so Serialize
            /// can run on a fresh instance.
            /// </summary>
            public PARAMELCOR2()
            {
                Align();
            }

            /// <summary>
            /// No separate Align call is needed because Deserialize calls it before reading.
            /// </summary>
            public PARAMELCOR2(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// CRCProgramu is shown as four hex digits, so 0xAB prints as CRC=0x00AB.
            /// </summary>
            public override string ToString()
            {
                return "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", VyrobniCislo=" + VyrobniCislo + ", CRC=0x" + CRCProgramu.ToString("X4") + ", Cas=" + Cas.ToString()+ ", Teplota="+InterniTeplota;
            }
            /// <summary>
            /// Safe when either array is null, because comparing i with a null Length is false and
            /// the loop does not run. Null slots are skipped by the null-conditional call.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (int i = 0; i < DOImpTime?.Length; i++)
                {
                    DOImpTime[i]?.RebuildParent(this);
                }
                for (int i = 0; i < KonstantaVFPretoceni?.Length; i++)
                {
                    KonstantaVFPretoceni[i]?.RebuildParent(this);
                }
            }
            /// <summary>
            /// Zeroes the channel settings and drops both sub-record arrays. The final Align
            /// recreates four default entries in each, so a later Serialize still writes the full
            /// layout.
            /// </summary>
            public override void ClearKanaly()
            {
                Direction = 0;
                PeriodaProbouzeni = 0;
                DOKonfig = 0;
                DIKonfig = 0;
                Encoder = 0;
                DIImpKonfig_Namur = 0;
                DOImpTime = null;
                KonstantaVFPretoceni = null;
                ProudVystup = 0;
                IMP_INF_Smer = 0;
                Align();
            }
            /// <summary>
            /// Fixes the raw buffer widths, then makes both sub-record arrays exactly four long.
            /// Existing entries are kept, entries past four are dropped, and empty slots get
            /// default instances.
            /// </summary>
            public void Align()
            {
                Align(ref VerzeHWRaw, 2);
                Align(ref VerzeSWRaw, 2);
                Align(ref Nevyuzito1, 6);
                Align(ref Nevyuzito3, 6);
                Align(ref Nevyuzito4, 2);
                Align(ref Nevyuzito5, 4);
                Align(ref Nevyuzito7, 4);
                Align(ref Nevyuzito9, 30);
                Align(ref CasRaw, 8);
                Align(ref CasNulovaniRaw, 8);
                Align(ref BinArchiv, 72);

                // Resizing a null array yields four null slots, which the loop then fills.
                Array.Resize(ref DOImpTime, 4);
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    if (DOImpTime[i] == null) DOImpTime[i] = new DO_IMP_TIME();
                }
                Array.Resize(ref KonstantaVFPretoceni, 4);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    if (KonstantaVFPretoceni[i] == null) KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
                }
            }

            /// <summary>
            /// Reads the record at the current position. The nested sub-records read themselves
            /// from the same stream between the scalar fields. Delka is set to the total consumed,
            /// and the end position is returned.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align is needed before reading so every sub-record slot exists; a null slot
                // would throw in the loops below.
                Align();
                VerzeHWRaw = reader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = reader.ReadBytes(VerzeSWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                CRCProgramu = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                OffsetInterniTeploty = (Int16)PelmelioConvert.ProhodShort(reader.ReadInt16());
                KorekceCasu = (Int16)PelmelioConvert.ProhodShort(reader.ReadInt16());
                Nevyuzito1 = reader.ReadBytes(Nevyuzito1.Length);
                Direction = reader.ReadByte();
                PeriodaProbouzeni = reader.ReadByte();
                DOKonfig = reader.ReadByte();
                DIKonfig = reader.ReadByte();
                Encoder = reader.ReadByte();
                DIImpKonfig_Namur = reader.ReadByte();
                Nevyuzito2 = reader.ReadByte();
                BI_AktivniUroven = reader.ReadByte();
                // Each sub-record advances memStream itself. BinaryReader reads at the stream's
                // current position, so the next ReadByte continues right after the last
                // sub-record.
                for(int i=0;i<DOImpTime.Length; i++)
                {
                    DOImpTime[i].Deserialize(memStream);
                }
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    KonstantaVFPretoceni[i].Deserialize(memStream);
                }
                ProudVystup = reader.ReadByte();
                IMP_INF_Smer = reader.ReadByte();
                Nevyuzito3 = reader.ReadBytes(Nevyuzito3.Length);
                CasRaw = reader.ReadBytes(CasRaw.Length);
                Stav_BinOut = reader.ReadByte();
                Stav_BinIn = reader.ReadByte();
                Status = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Nevyuzito4 = reader.ReadBytes(Nevyuzito4.Length);
                StatusBI_souctovy = reader.ReadByte();
                StatusBI_okamzity = reader.ReadByte();
                PocetZaznamu = reader.ReadByte();
                PricinaProbuzeni = reader.ReadByte();
                // Four groups of counter, VF counter and flow follow, 12 bytes each, 48 bytes in
                // all.
                StavPocitadla1 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Prutok1 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                StavPocitadla2 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TempStavVFPocitadla2 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Prutok2 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                StavPocitadla3 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TempStavVFPocitadla3 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Prutok3 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                StavPocitadla4 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TempStavVFPocitadla4 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Prutok4 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                DO5_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO6_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO7_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO8_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                InterniTeplotaRaw = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Nevyuzito5 = reader.ReadBytes(Nevyuzito5.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Nevyuzito6 = reader.ReadByte();
                AdresaModulu = reader.ReadByte();
                Nevyuzito7 = reader.ReadBytes(Nevyuzito7.Length);
                BinarniPocetZaznamu = reader.ReadByte();
                Nevyuzito8 = reader.ReadByte();
                CasNulovaniRaw = reader.ReadBytes(CasNulovaniRaw.Length);
                // The 72-byte archive block is kept raw and not decoded here.
                BinArchiv = reader.ReadBytes(BinArchiv.Length);
                Nevyuzito9 = reader.ReadBytes(Nevyuzito9.Length);
                // Outside the nested sub-records the layout is 238 bytes, so the result equals the
                // 270 default only when the eight sub-records take 32 bytes together.
                Delka = (UInt16)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// Writes the fields in the same order Deserialize reads them, including the nested
            /// sub-records. It returns the same stream, positioned after the record.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align guarantees non-null sub-record slots for the Serialize loops below.
                Align();
                writer.Write(VerzeHWRaw);
                writer.Write(VerzeSWRaw);
                writer.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                writer.Write(PelmelioConvert.ProhodShort(CRCProgramu));
                writer.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
                writer.Write(PelmelioConvert.ProhodShort(KorekceCasu));
                writer.Write(Nevyuzito1);
                writer.Write(Direction);
                writer.Write(PeriodaProbouzeni);
                writer.Write(DOKonfig);
                writer.Write(DIKonfig);
                writer.Write(Encoder);
                writer.Write(DIImpKonfig_Namur);
                writer.Write(Nevyuzito2);
                writer.Write(BI_AktivniUroven);
                // The sub-records write straight into memStream. The writer shares that stream, so
                // the byte order matches the reading order.
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    DOImpTime[i].Serialize(memStream);
                }
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    KonstantaVFPretoceni[i].Serialize(memStream);
                }
                writer.Write(ProudVystup);
                writer.Write(IMP_INF_Smer);
                writer.Write(Nevyuzito3);
                writer.Write(CasRaw);
                writer.Write(Stav_BinOut);
                writer.Write(Stav_BinIn);
                writer.Write(PelmelioConvert.ProhodShort(Status));
                writer.Write(Nevyuzito4);
                writer.Write(StatusBI_souctovy);
                writer.Write(StatusBI_okamzity);
                writer.Write(PocetZaznamu);
                writer.Write(PricinaProbuzeni);
                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
                writer.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Prutok1));
                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla2));
                writer.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla2));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Prutok2));
                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla3));
                writer.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla3));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Prutok3));
                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla4));
                writer.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla4));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Prutok4));
                writer.Write(PelmelioConvert.ProhodShort(DO5_imp_dluh));
                writer.Write(PelmelioConvert.ProhodShort(DO6_imp_dluh));
                writer.Write(PelmelioConvert.ProhodShort(DO7_imp_dluh));
                writer.Write(PelmelioConvert.ProhodShort(DO8_imp_dluh));
                writer.Write(PelmelioConvert.ProhodShort(InterniTeplotaRaw));
                writer.Write(Nevyuzito5);
                writer.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                writer.Write(Nevyuzito6);
                writer.Write(AdresaModulu);
                writer.Write(Nevyuzito7);
                writer.Write(BinarniPocetZaznamu);
                writer.Write(Nevyuzito8);
                writer.Write(CasNulovaniRaw);
                writer.Write(BinArchiv);
                writer.Write(Nevyuzito9);
                return memStream;
            }
        }
        /// <summary>
        /// Uses the PARAMMINIELCOR fields and layout unchanged. Both constructors first run the
        /// base parameterless constructor, which already calls Align. Calling Align again changes
        /// nothing, because it only resizes to the same widths and fills slots that are still null.
        /// </summary>
        public class PARAMMAXIELCOR : PARAMMINIELCOR
        {
            public PARAMMAXIELCOR()
            {
                Align();
            }

            public PARAMMAXIELCOR(MemoryStream memStream)
            {
                Deserialize(memStream);
            }
        }
        public partial class PARAMMINIELCOR : PARAMZarizeni
        {
            /// <summary>
            /// Correction and configuration values of this device record. KorekceCasu is signed
            /// 16-bit, as in PARAMELCOR2.
            /// </summary>
            public Int16 KorekceCasu;
            public float KorekcePT1000_AI11;
            public float KorekceVstupuAI12;
            public float KorekceVstupuAI13;
            public float KorekceTlakuUp_AI10;
            public float KorekceTlakuUt;
            public Int32 KorekceBaromTlaku;
            public byte NFSmerKonfig;
            public byte Nevyuzito1;
            public UInt16 DO_imp_stime;
            public byte DO_imp_alevel;
            public byte DO_imp_type;
            public UInt16 Status_Hi;
            public UInt16 DO5_imp_dluh;
            public UInt16 DO6_imp_dluh;
            public UInt16 DO7_imp_dluh;
            public UInt16 DO8_imp_dluh;
            public UInt16 StatusAnalogovehoMereni;
            /// <summary>
            /// Measured values, kept as floats or unsigned integers as declared.
            /// </summary>
            public float Tlak;
            public float TeplotaTlakovehoCidla;
            public float TeplotaPt1000;
            public float AnalogVstupAI12;
            public float AnalogVstupAI13;
            public UInt32 BaromTlak;
            public UInt32 TeplotaBaromSnimace;
            public UInt16 AnalogDatovehoVstupu;

            /// <summary>
            /// The value lives only in the 6-byte raw array and is converted on every get and set.
            /// XmlSerializer writes this property while the raw array is XmlIgnore'd, so XML
            /// carries the DateTime form.
            /// </summary>
            public DateTime CasPoslednihoTvrdehoResetu
            {
                set { CasPoslednihoTvrdehoResetuRaw = PelmelioConvert.DateTimeToModbusKratky(value); }
                get { return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoTvrdehoResetuRaw); }
            }
            public DateTime CasPoslednihoPrechoduNaZalohu
            {
                set { CasPoslednihoPrechoduNaZalohuRaw = PelmelioConvert.DateTimeToModbusKratky(value); }
                get { return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoPrechoduNaZalohuRaw); }
            }
            public DateTime CasPoslednihoNadproudu
            {
                set { CasPoslednihoNadprouduRaw = PelmelioConvert.DateTimeToModbusKratky(value); }
                get { return PelmelioConvert.ModbusKratkyToDateTime(CasPoslednihoNadprouduRaw); }
            }

            /// <summary>
            /// These single bytes are not interpreted and are kept out of XML.
            /// </summary>
            [XmlIgnore]
            public byte Nevyuzito5;
            [XmlIgnore]
            public byte Nevyuzito7;
            public UInt16 DobaBehuZeZalozniBaterie;
            public byte PocetTvrdychResetu;
            public byte PocetPrechoduNaZalohu;
            public byte PocetPrechodemNaZalohu;
            public byte PocetNadprouduFlagem;
            public byte ChyboveBity;
            [XmlIgnore]
            public byte Nevyuzito9;

            /// <summary>
            /// The initial widths match those Align enforces.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito = new byte[8];
            [XmlIgnore]
            public byte[] Nevyuzito2 = new byte[12];
            [XmlIgnore]
            public byte[] Nevyuzito3 = new byte[4];
            [XmlIgnore]
            public byte[] Nevyuzito4 = new byte[16];
            [XmlIgnore]
            public byte[] Nevyuzito6 = new byte[4];
            [XmlIgnore]
            public byte[] CasPoslednihoTvrdehoResetuRaw = new byte[6];
            [XmlIgnore]
            public byte[] CasPoslednihoPrechoduNaZalohuRaw = new byte[6];
            [XmlIgnore]
            public byte[] CasPoslednihoNadprouduRaw = new byte[6];
            [XmlIgnore]
            public byte[] Nevyuzito8 = new byte[2];
            /// <summary>
            /// Defaults to 358 and is excluded from XML.
            /// </summary>
            [XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 358;

            /// <summary>
            /// Align sizes the buffers and creates four entries in each sub-record array.
            /// </summary>
            public PARAMMINIELCOR()
            {
                Align();
            }

            /// <summary>
            /// Deserialize is relied on to size and fill the fields from the stream.
            /// </summary>
            public PARAMMINIELCOR(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// Same format as PARAMELCOR2.ToString. For example, CRCProgramu 0x1A2B prints as
            /// CRC=0x1A2B.
            /// </summary>
            public override string ToString()
            {
                return "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", VyrobniCislo=" + VyrobniCislo + ", CRC=0x" + CRCProgramu.ToString("X4") + ", Cas=" + Cas.ToString() + ", Teplota=" + InterniTeplota;
            }
            /// <summary>
            /// Null-safe in the same way as PARAMELCOR2.RebuildParent: a null array skips its loop
            /// and null slots are passed over.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (int i = 0; i < DOImpTime?.Length; i++)
                {
                    DOImpTime[i]?.RebuildParent(this);
                }
                for (int i = 0; i < KonstantaVFPretoceni?.Length; i++)
                {
                    KonstantaVFPretoceni[i]?.RebuildParent(this);
                }
            }
            /// <summary>
            /// Resets the channel settings, including the encoder type set to TYPENKODERU.NENI and
            /// the DO impulse settings. Both sub-record arrays are dropped, then Align recreates
            /// four default entries in each.
            /// </summary>
            public override void ClearKanaly()
            {
                Direction = 0;
                PeriodaProbouzeni = 0;
                DOKonfig = 0;
                DIKonfig = 0;
                Encoder = 0;
                DIImpKonfig_Namur = 0;
                TypEncoderu = TYPENKODERU.NENI;
                BI_AktivniUroven = 0;
                DOImpTime = null;
                KonstantaVFPretoceni = null;
                ProudVystup = 0;
                NFSmerKonfig = 0;
                PeriodaMereni = 0;
                AnalogKonfig = 0;
                DatovyVstup = 0;
                SFImpVstup = 0;
                PeriodaMereniEncoderu = 0;
                DO_imp_stime = 0;
                DO_imp_alevel = 0;
                DO_imp_type = 0;

                Align();
            }
            /// <summary>
            /// Same rules as PARAMELCOR2.Align, plus the three 6-byte time buffers behind the
            /// last-event DateTime properties.
            /// </summary>
            public void Align()
            {
                Align(ref VerzeHWRaw, 2);
                Align(ref VerzeSWRaw, 2);
                Align(ref Nevyuzito, 8);
                Align(ref Nevyuzito2, 12);
                Align(ref Nevyuzito3, 4);
                Align(ref Nevyuzito4, 16);
                Align(ref Nevyuzito6, 4);
                Align(ref Nevyuzito8, 2);
                Align(ref CasRaw, 8);
                Align(ref CasNulovaniRaw, 8);
                Align(ref BinArchiv, 72);
                Align(ref CasPoslednihoTvrdehoResetuRaw, 6);
                Align(ref CasPoslednihoPrechoduNaZalohuRaw, 6);
                Align(ref CasPoslednihoNadprouduRaw, 6);

                Array.Resize(ref DOImpTime, 4);
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    if (DOImpTime[i] == null) DOImpTime[i] = new DO_IMP_TIME();
                }
                Array.Resize(ref KonstantaVFPretoceni, 4);
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    if (KonstantaVFPretoceni[i] == null) KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
                }
            }
        }
    }
}
