/*
 * Holds one PARAMDIO8 parameter record and converts it to and from a fixed binary frame in a
 * MemoryStream. Align sizes every byte block and makes sure the two child arrays, DOImpTime and
 * KonstantaVFPretoceni, each hold four objects. The constructors, ClearKanaly, Deserialize and
 * Serialize call it before relying on those sizes. Deserialize and Serialize walk the same field
 * order and hand the stream to each child object partway through, so the parent and its children
 * share one stream position. RebuildParent passes this object to every child as its parent.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public class PARAMDIO8 : PARAMZarizeni
        {
            /// <summary>
            /// KorekceCasu fills the signed 16-bit slot right after OffsetInterniTeploty in the
            /// frame.
            /// </summary>
            public short KorekceCasu;
            /// <summary>
            /// The XmlIgnore Nevyuzito blocks are padding in the binary frame. They are kept so
            /// Serialize writes the same bytes back, and XmlSerializer leaves them out.
            /// </summary>
            [XmlIgnore]
            public byte[] Nevyuzito1 = new byte[6];
            [XmlIgnore]
            public byte[] Nevyuzito2 = new byte[4]; 
            [XmlIgnore]
            public byte[] Nevyuzito3 = new byte[2]; 
            /// <summary>
            /// The four 16-bit values DO5 to DO8 lie back to back after the fourth counter group
            /// and before InterniTeplotaRaw.
            /// </summary>
            public ushort DO5_imp_dluh;
            public ushort DO6_imp_dluh;
            public ushort DO7_imp_dluh;
            public ushort DO8_imp_dluh;
            [XmlIgnore]
            public byte[] Nevyuzito4 = new byte[4];
            [XmlIgnore]
            public byte Nevyuzito5; 
            [XmlIgnore]
            public byte[] Nevyuzito6 = new byte[4];
            [XmlIgnore]
            public byte Nevyuzito7;
            [XmlIgnore]
            public byte[] Nevyuzito8 = new byte[30];

            /// <summary>
            /// 270 is the default frame length. The fixed fields outside the two child arrays add
            /// up to 238 bytes, so a 270-byte frame leaves 32 bytes for the eight child records.
            /// Deserialize overwrites this value with the bytes actually consumed.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 270;

            /// <summary>
            /// Align gives a new instance byte blocks of frame size and four default objects in
            /// each child array, ready for Serialize.
            /// </summary>
            public PARAMDIO8()
            {
                Align();
            }

            /// <summary>
            /// Builds the object straight from the stream at its current position; Deserialize
            /// calls Align itself before any read.
            /// </summary>
            public PARAMDIO8(MemoryStream memStream)
            {
                Deserialize(memStream);
            }

            /// <summary>
            /// CRCProgramu is shown as four upper-case hex digits, so 4660 appears as 0x1234.
            /// </summary>
            public override string ToString()
            {
                string ss = "VerzeHW=" + VerzeHW + ", VerzeSW=" + VerzeSW + ", VyrobniCislo=" + VyrobniCislo.ToString() + ", CRC=0x" + CRCProgramu.ToString("X4") + ", Cas=" + Cas.ToString()
                    + ", Teplota=" + InterniTeplota.ToString();
                return ss;
            }

            /// <summary>
            /// The base wiring runs first, then every non-null entry in the two child arrays gets
            /// this object as its parent.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);

                // When the array is null, DOImpTime?.Length is null and i < null evaluates to
                // false, so the loop body never runs instead of throwing.
                for (int i = 0; (i < DOImpTime?.Length); i += 1)
                {
                    if ((DOImpTime[i] != null))
                        DOImpTime[i].RebuildParent(this);
                }

                for (int i = 0; (i < KonstantaVFPretoceni?.Length); i += 1)
                {
                    if ((KonstantaVFPretoceni[i] != null))
                        KonstantaVFPretoceni[i].RebuildParent(this);
                }
            }

            /// <summary>
            /// projde vsechny kanaly a nuluje vsechny jejich parametry
            /// </summary>
            public override void ClearKanaly()
            {
                // Resets the settings listed here to zero. Other fields, such as TypEncoderu,
                // DatovyVstup and SFImpVstup, keep their values.
                Direction = 0;
                PeriodaProbouzeni = 0;
                DOKonfig = 0;
                DIKonfig = 0;
                Encoder = 0;
                DIImpKonfig_Namur = 0;
                BI_AktivniUroven = 0;
                // Nulling the arrays discards the existing child objects. The Align call at the
                // end builds four fresh default ones for each array, so the arrays are not left
                // null.
                DOImpTime = null;
                KonstantaVFPretoceni = null;
                ProudVystup = 0;
                IMP_INF_Smer = 0;

                Align();
            }

            /// <summary>
            /// Sizes each byte block to its frame length and makes sure both child arrays hold
            /// exactly four non-null objects. Child objects already in the first four slots are
            /// kept.
            /// </summary>
            public void Align()
            {
                // The base version runs first. This method has no override modifier, so it hides
                // the base one, and a call made through a PARAMZarizeni reference reaches only the
                // base version.
                base.Align();
                // These sizes must match the counts that Deserialize reads and Serialize writes:
                // 2, 2, 6, 4, 2, 4, 4, 30, 8, 8 and 72 bytes.
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Nevyuzito1, 6);
                EntityFabric.Align(ref Nevyuzito2, 4);
                EntityFabric.Align(ref Nevyuzito3, 2);
                EntityFabric.Align(ref Nevyuzito4, 4);
                EntityFabric.Align(ref Nevyuzito6, 4);
                EntityFabric.Align(ref Nevyuzito8, 30);
                EntityFabric.Align(ref CasRaw, 8);
                EntityFabric.Align(ref CasNulovaniRaw, 8);
                EntityFabric.Align(ref BinArchiv, 72);

                // Array.Resize creates a new four-slot array when the field is null, cuts a longer
                // one to its first four entries, and pads a shorter one with nulls, which the
                // loops below then fill.
                Array.Resize(ref DOImpTime, 4);
                Array.Resize(ref KonstantaVFPretoceni, 4);
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    if (DOImpTime[i] == null)
                    {
                        DOImpTime[i] = new DO_IMP_TIME();
                    }
                }
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    if (KonstantaVFPretoceni[i] == null)
                    {
                        KonstantaVFPretoceni[i] = new KONSTANTAVFPRETOCENI();
                    }
                }
            }

            /// <summary>
            /// Reads the frame from the current position in the order Serialize writes it and
            /// returns the position after the last byte. Delka records the bytes consumed, so a
            /// read from 0 to 270 sets it to 270.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binaryReader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align must come first. The child loops below call Deserialize on each array
                // entry and need the four objects Align supplies, and every ReadBytes takes its
                // count from the current array length.
                Align();

                VerzeHWRaw = binaryReader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = binaryReader.ReadBytes(VerzeSWRaw.Length);
                VyrobniCislo = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                CRCProgramu = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                OffsetInterniTeploty = PelmelioConvert.ProhodShort(binaryReader.ReadInt16());
                KorekceCasu = PelmelioConvert.ProhodShort(binaryReader.ReadInt16());
                Nevyuzito1 = binaryReader.ReadBytes(Nevyuzito1.Length);
                Direction = binaryReader.ReadByte();
                PeriodaProbouzeni = binaryReader.ReadByte();
                DOKonfig = binaryReader.ReadByte();
                DIKonfig = binaryReader.ReadByte();
                Encoder = binaryReader.ReadByte();
                DIImpKonfig_Namur = binaryReader.ReadByte();
                // The byte is cast to the enum without a range check, so a value with no named
                // member is stored as it is, and Serialize writes it back the same way.
                TypEncoderu = (Enums.TYPENKODERU)binaryReader.ReadByte();
                BI_AktivniUroven = binaryReader.ReadByte();
                // Each child reads its own bytes from memStream, moving the shared position
                // forward. BinaryReader reads only the bytes each call needs, so its reads and the
                // children's reads stay in sequence.
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    DOImpTime[i].Deserialize(memStream);
                }
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    KonstantaVFPretoceni[i].Deserialize(memStream);
                }
                // These four single bytes come right after the last KonstantaVFPretoceni record,
                // so a change in a child's size moves every field from here on.
                ProudVystup = binaryReader.ReadByte();
                IMP_INF_Smer = binaryReader.ReadByte();
                DatovyVstup = binaryReader.ReadByte();
                SFImpVstup = binaryReader.ReadByte();
                Nevyuzito2 = binaryReader.ReadBytes(Nevyuzito2.Length);
                CasRaw = binaryReader.ReadBytes(CasRaw.Length);
                Stav_BinOut = binaryReader.ReadByte();
                Stav_BinIn = binaryReader.ReadByte();
                Status = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito3 = binaryReader.ReadBytes(Nevyuzito3.Length);
                StatusBI_souctovy = binaryReader.ReadByte();
                StatusBI_okamzity = binaryReader.ReadByte();
                PocetZaznamu = binaryReader.ReadByte();
                PricinaProbuzeni = binaryReader.ReadByte();
                // Four counter groups of two 32-bit values and one 4-byte float each, 48 bytes in
                // all, in the same layout as the other parameter records.
                StavPocitadla1 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Prutok1 = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                StavPocitadla2 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                TempStavVFPocitadla2 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Prutok2 = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                StavPocitadla3 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                TempStavVFPocitadla3 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Prutok3 = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                StavPocitadla4 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                TempStavVFPocitadla4 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Prutok4 = PelmelioConvert.HonzaFloatToFloat(binaryReader.ReadBytes(4));
                DO5_imp_dluh = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                DO6_imp_dluh = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                DO7_imp_dluh = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                DO8_imp_dluh = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                InterniTeplotaRaw = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito4 = binaryReader.ReadBytes(Nevyuzito4.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Nevyuzito5 = binaryReader.ReadByte();
                AdresaModulu = binaryReader.ReadByte();
                Nevyuzito6 = binaryReader.ReadBytes(Nevyuzito6.Length);
                BinarniPocetZaznamu = binaryReader.ReadByte();
                Nevyuzito7 = binaryReader.ReadByte();
                CasNulovaniRaw = binaryReader.ReadBytes(CasNulovaniRaw.Length);
                BinArchiv = binaryReader.ReadBytes(BinArchiv.Length);
                Nevyuzito8 = binaryReader.ReadBytes(Nevyuzito8.Length);
                // Delka is the span from StartPosition to the current position, including the
                // bytes the child objects read.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// Writes the frame at the current stream position in the same order Deserialize reads
            /// it, with each child writing its own bytes in between. It returns the same stream,
            /// positioned after the last byte, and does not update Delka.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align runs before writing so the byte blocks go out at their frame sizes and
                // both child loops find four non-null entries.
                Align();

                binaryWriter.Write(VerzeHWRaw);
                binaryWriter.Write(VerzeSWRaw);
                binaryWriter.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                binaryWriter.Write(PelmelioConvert.ProhodShort(CRCProgramu));
                binaryWriter.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
                binaryWriter.Write(PelmelioConvert.ProhodShort(KorekceCasu));
                binaryWriter.Write(Nevyuzito1);
                binaryWriter.Write(Direction);
                binaryWriter.Write(PeriodaProbouzeni);
                binaryWriter.Write(DOKonfig);
                binaryWriter.Write(DIKonfig);
                binaryWriter.Write(Encoder);
                binaryWriter.Write(DIImpKonfig_Namur);
                // The enum is narrowed to the single byte that Deserialize reads for it.
                binaryWriter.Write((byte)TypEncoderu);
                binaryWriter.Write(BI_AktivniUroven);
                // The children are written in the same order Deserialize reads them: all four
                // DOImpTime entries, then all four KonstantaVFPretoceni entries.
                for (int i = 0; i < DOImpTime.Length; i++)
                {
                    DOImpTime[i].Serialize(memStream);
                }
                for (int i = 0; i < KonstantaVFPretoceni.Length; i++)
                {
                    KonstantaVFPretoceni[i].Serialize(memStream);
                }
                binaryWriter.Write(ProudVystup);
                binaryWriter.Write(IMP_INF_Smer);
                binaryWriter.Write(DatovyVstup);
                binaryWriter.Write(SFImpVstup);
                binaryWriter.Write(Nevyuzito2);
                binaryWriter.Write(CasRaw);
                binaryWriter.Write(Stav_BinOut);
                binaryWriter.Write(Stav_BinIn);
                binaryWriter.Write(PelmelioConvert.ProhodShort(Status));
                binaryWriter.Write(Nevyuzito3);
                binaryWriter.Write(StatusBI_souctovy);
                binaryWriter.Write(StatusBI_okamzity);
                binaryWriter.Write(PocetZaznamu);
                binaryWriter.Write(PricinaProbuzeni);
                binaryWriter.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
                binaryWriter.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Prutok1));
                binaryWriter.Write(PelmelioConvert.ProhodLong(StavPocitadla2));
                binaryWriter.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla2));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Prutok2));
                binaryWriter.Write(PelmelioConvert.ProhodLong(StavPocitadla3));
                binaryWriter.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla3));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Prutok3));
                binaryWriter.Write(PelmelioConvert.ProhodLong(StavPocitadla4));
                binaryWriter.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla4));
                binaryWriter.Write(PelmelioConvert.FloatToHonzaFloat(Prutok4));
                binaryWriter.Write(PelmelioConvert.ProhodShort(DO5_imp_dluh));
                binaryWriter.Write(PelmelioConvert.ProhodShort(DO6_imp_dluh));
                binaryWriter.Write(PelmelioConvert.ProhodShort(DO7_imp_dluh));
                binaryWriter.Write(PelmelioConvert.ProhodShort(DO8_imp_dluh));
                binaryWriter.Write(PelmelioConvert.ProhodShort(InterniTeplotaRaw));
                binaryWriter.Write(Nevyuzito4);
                binaryWriter.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                binaryWriter.Write(Nevyuzito5);
                binaryWriter.Write(AdresaModulu);
                binaryWriter.Write(Nevyuzito6);
                binaryWriter.Write(BinarniPocetZaznamu);
                binaryWriter.Write(Nevyuzito7);
                binaryWriter.Write(CasNulovaniRaw);
                binaryWriter.Write(BinArchiv);
                // With the default sizes, the frame ends in the 30 bytes of Nevyuzito8.
                binaryWriter.Write(Nevyuzito8);

                // The caller gets the same stream back, positioned after the frame; the writer is
                // not disposed, so the stream stays open.
                return memStream;
            }
        }
    }
}
