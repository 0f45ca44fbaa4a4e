/*
 * Converts the PARAMMINIELCOR parameter and measurement block between its binary image and the
 * object's fields. Deserialize consumes the image from a MemoryStream in a fixed order. It swaps
 * multi-byte integers and correction floats with Prohod* helpers, decodes flow and analog readings
 * from the MidaraFloat format, and hands the DOImpTime and KonstantaVFPretoceni entries to their
 * own Deserialize. Serialize writes the same sequence back with the matching encodings. Both
 * methods record StartPosition and TimeStamp and call Align first, and only Deserialize sets
 * Delka.
 */
using System;
using System.IO;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class PARAMMINIELCOR : PARAMZarizeni
        {
            /// <summary>
            /// Reads one parameter block from the current stream position; fields are consumed
            /// strictly in device memory order, so reordering or resizing any read shifts every
            /// later field. Returns the stream position just past the block.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed because disposing a BinaryReader also closes
                // memStream, which the caller keeps reading after this method.
                BinaryReader reader = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Align runs before the reads because each raw array's current Length decides how
                // many bytes ReadBytes takes.
                Align();

                // Version bytes are taken raw, with no swapping.
                VerzeHWRaw = reader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = reader.ReadBytes(VerzeSWRaw.Length);
                // Multi-byte values are stored big-endian on the device, so each integer and float
                // read is passed through a Prohod* swap before use.
                VyrobniCislo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                CRCProgramu = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                // Read as a signed Int16 so that negative values survive: image bytes FF FE are
                // read little-endian as 0xFEFF, swapped to 0xFFFE, and give -2.
                OffsetInterniTeploty = PelmelioConvert.ProhodShort(reader.ReadInt16());
                KorekceCasu = PelmelioConvert.ProhodShort(reader.ReadInt16());
                KorekcePT1000_AI11 = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                KorekceVstupuAI12 = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                KorekceVstupuAI13 = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                KorekceTlakuUp_AI10 = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                KorekceTlakuUt = PelmelioConvert.ProhodFloat(reader.ReadSingle());
                // The only Int32 in the block, swapped with ProhodInt32 so that its sign is kept.
                KorekceBaromTlaku = PelmelioConvert.ProhodInt32(reader.ReadInt32());
                // Unused gaps are still read and kept so that a later Serialize writes the image
                // back with the same length and contents.
                Nevyuzito = reader.ReadBytes(Nevyuzito.Length);

                // Single bytes need no swapping and are assigned exactly as read.
                Direction = reader.ReadByte();
                PeriodaProbouzeni = reader.ReadByte();
                DOKonfig = reader.ReadByte();
                DIKonfig = reader.ReadByte();
                Encoder = reader.ReadByte();
                DIImpKonfig_Namur = reader.ReadByte();
                // Read as one raw byte and cast; a value outside the enum still casts without
                // error and writes back unchanged.
                TypEncoderu = (Enums.TYPENKODERU)reader.ReadByte();
                BI_AktivniUroven = reader.ReadByte();

                // Nested entries deserialize from the same stream and advance it themselves, so
                // the element counts of these arrays are part of the layout.
                for (int a = 0; a < DOImpTime.Length; a++)
                {
                    // Each element must already exist, because the loop calls Deserialize on the
                    // element in the array rather than creating a new one.
                    DOImpTime[a].Deserialize(memStream);
                }

                for (int a = 0; a < KonstantaVFPretoceni.Length; a++)
                {
                    KonstantaVFPretoceni[a].Deserialize(memStream);
                }

                ProudVystup = reader.ReadByte();
                NFSmerKonfig = reader.ReadByte();
                PeriodaMereni = reader.ReadByte();
                AnalogKonfig = reader.ReadByte();
                DatovyVstup = reader.ReadByte();
                SFImpVstup = reader.ReadByte();
                PeriodaMereniEncoderu = reader.ReadByte();
                Nevyuzito1 = reader.ReadByte();

                // The only multi-byte value in this group, so it is the only one swapped.
                DO_imp_stime = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO_imp_alevel = reader.ReadByte();
                DO_imp_type = reader.ReadByte();

                Nevyuzito2 = reader.ReadBytes(Nevyuzito2.Length);

                // CasRaw is kept as raw bytes, and its length is taken from the array after Align.
                CasRaw = reader.ReadBytes(CasRaw.Length);

                Stav_BinOut = reader.ReadByte();
                Stav_BinIn = reader.ReadByte();
                Status = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Status_Hi = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                StatusBI_souctovy = reader.ReadByte();
                StatusBI_okamzity = reader.ReadByte();
                PocetZaznamu = reader.ReadByte();
                PricinaProbuzeni = reader.ReadByte();

                // Each of the four channels contributes the same 12-byte group: a counter, a
                // temporary VF counter and a 4-byte MidaraFloat flow.
                StavPocitadla1 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                // Flows and the measured analog values use the MidaraFloat byte format, not a
                // plain swapped IEEE float like the Korekce values above.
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

                // Six ushort values, 12 bytes in all, each swapped.
                DO5_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO6_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO7_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                DO8_imp_dluh = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                InterniTeplotaRaw = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                StatusAnalogovehoMereni = PelmelioConvert.ProhodShort(reader.ReadUInt16());

                // Five MidaraFloat readings of 4 bytes each (20 bytes), each decoded from offset 0
                // of its freshly read array.
                Tlak = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaTlakovehoCidla = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                TeplotaPt1000 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                AnalogVstupAI12 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                AnalogVstupAI13 = PelmelioConvert.MidaraFloatToFloat(reader.ReadBytes(4), 0);
                Nevyuzito3 = reader.ReadBytes(Nevyuzito3.Length);

                // Read as unsigned 32-bit values, unlike the float and Int32 corrections earlier
                // in the block.
                BaromTlak = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                TeplotaBaromSnimace = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                AnalogDatovehoVstupu = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                Nevyuzito4 = reader.ReadBytes(Nevyuzito4.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(reader.ReadUInt32());
                Nevyuzito5 = reader.ReadByte();
                AdresaModulu = reader.ReadByte();
                Nevyuzito6 = reader.ReadBytes(Nevyuzito6.Length);
                BinarniPocetZaznamu = reader.ReadByte();
                Nevyuzito7 = reader.ReadByte();

                // CasNulovaniRaw and BinArchiv are taken whole at their aligned lengths and are
                // not interpreted in this method.
                CasNulovaniRaw = reader.ReadBytes(CasNulovaniRaw.Length);
                BinArchiv = reader.ReadBytes(BinArchiv.Length);

                // This tail holds 3 timestamp arrays, one ushort, four counters, an unused block
                // and two bytes; it is only read when at least 28 bytes remain, so a shorter image
                // leaves these fields with their previous values.
                if ((memStream.Position + 28) <= memStream.Length)
                {
                    // With a stream Length of 600, Position 572 passes the check (572 + 28 = 600)
                    // and these reads run; Position 575 gives 603, and the tail is skipped as a
                    // whole, never partly.
                    CasPoslednihoTvrdehoResetuRaw = reader.ReadBytes(CasPoslednihoTvrdehoResetuRaw.Length);
                    CasPoslednihoPrechoduNaZalohuRaw = reader.ReadBytes(CasPoslednihoPrechoduNaZalohuRaw.Length);
                    CasPoslednihoNadprouduRaw = reader.ReadBytes(CasPoslednihoNadprouduRaw.Length);
                    DobaBehuZeZalozniBaterie = PelmelioConvert.ProhodShort(reader.ReadUInt16());
                    PocetTvrdychResetu = reader.ReadByte();
                    PocetPrechoduNaZalohu = reader.ReadByte();
                    PocetPrechodemNaZalohu = reader.ReadByte();
                    PocetNadprouduFlagem = reader.ReadByte();
                    Nevyuzito8 = reader.ReadBytes(Nevyuzito8.Length);
                    ChyboveBity = reader.ReadByte();
                    Nevyuzito9 = reader.ReadByte();
                }

                // Delka records how many bytes this read actually consumed, which differs
                // depending on whether the tail was present.
                Delka = (ushort)(memStream.Position - StartPosition);

                // Callers can read the next block from this returned position.
                return memStream.Position;
            }


            /// <summary>
            /// Writes the block in the same order Deserialize reads it, swapping multi-byte values
            /// back to big-endian.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The writer stays undisposed for the same reason as the reader in Deserialize.
                BinaryWriter writer = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                // Align first so every raw array written has its fixed length, keeping later
                // fields at their offsets.
                Align();

                writer.Write(VerzeHWRaw);
                writer.Write(VerzeSWRaw);
                // Each value is swapped with the same Prohod* helper its read used, including
                // ProhodInt32 for KorekceBaromTlaku, so widths and signs match the layout.
                writer.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                writer.Write(PelmelioConvert.ProhodShort(CRCProgramu));
                writer.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
                writer.Write(PelmelioConvert.ProhodShort(KorekceCasu));
                writer.Write(PelmelioConvert.ProhodFloat(KorekcePT1000_AI11));
                writer.Write(PelmelioConvert.ProhodFloat(KorekceVstupuAI12));
                writer.Write(PelmelioConvert.ProhodFloat(KorekceVstupuAI13));
                writer.Write(PelmelioConvert.ProhodFloat(KorekceTlakuUp_AI10));
                writer.Write(PelmelioConvert.ProhodFloat(KorekceTlakuUt));
                writer.Write(PelmelioConvert.ProhodInt32(KorekceBaromTlaku));
                writer.Write(Nevyuzito);

                writer.Write(Direction);
                writer.Write(PeriodaProbouzeni);
                writer.Write(DOKonfig);
                writer.Write(DIKonfig);
                writer.Write(Encoder);
                writer.Write(DIImpKonfig_Namur);
                writer.Write((byte)TypEncoderu);
                writer.Write(BI_AktivniUroven);

                for (int a = 0; a < DOImpTime.Length; a++)
                {
                    // Each nested entry writes itself into the same stream, in the same index
                    // order in which it was read.
                    DOImpTime[a].Serialize(memStream);
                }

                for (int a = 0; a < KonstantaVFPretoceni.Length; a++)
                {
                    KonstantaVFPretoceni[a].Serialize(memStream);
                }

                writer.Write(ProudVystup);
                writer.Write(NFSmerKonfig);
                writer.Write(PeriodaMereni);
                writer.Write(AnalogKonfig);
                writer.Write(DatovyVstup);
                writer.Write(SFImpVstup);
                writer.Write(PeriodaMereniEncoderu);
                writer.Write(Nevyuzito1);

                writer.Write(PelmelioConvert.ProhodShort(DO_imp_stime));
                writer.Write(DO_imp_alevel);
                writer.Write(DO_imp_type);

                writer.Write(Nevyuzito2);
                writer.Write(CasRaw);

                writer.Write(Stav_BinOut);
                writer.Write(Stav_BinIn);
                writer.Write(PelmelioConvert.ProhodShort(Status));
                writer.Write(PelmelioConvert.ProhodShort(Status_Hi));
                writer.Write(StatusBI_souctovy);
                writer.Write(StatusBI_okamzity);
                writer.Write(PocetZaznamu);
                writer.Write(PricinaProbuzeni);

                writer.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
                writer.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
                // Flows are converted back to MidaraFloat, the counterpart of the 4-byte
                // MidaraFloatToFloat reads, rather than written as swapped IEEE floats.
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
                writer.Write(PelmelioConvert.ProhodShort(StatusAnalogovehoMereni));

                // The analog readings likewise go back to MidaraFloat form, matching the five
                // 4-byte reads in Deserialize.
                writer.Write(PelmelioConvert.FloatToMidaraFloat(Tlak));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaTlakovehoCidla));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaPt1000));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(AnalogVstupAI12));
                writer.Write(PelmelioConvert.FloatToMidaraFloat(AnalogVstupAI13));
                writer.Write(Nevyuzito3);

                writer.Write(PelmelioConvert.ProhodLong(BaromTlak));
                writer.Write(PelmelioConvert.ProhodLong(TeplotaBaromSnimace));
                writer.Write(PelmelioConvert.ProhodShort(AnalogDatovehoVstupu));
                writer.Write(Nevyuzito4);
                writer.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));

                writer.Write(Nevyuzito5);
                writer.Write(AdresaModulu);
                writer.Write(Nevyuzito6);
                writer.Write(BinarniPocetZaznamu);
                writer.Write(Nevyuzito7);

                // The raw time and archive arrays are written at their aligned lengths, which
                // keeps the following tail at the offset Deserialize expects.
                writer.Write(CasNulovaniRaw);
                writer.Write(BinArchiv);

                // Unlike Deserialize, the tail is always written, so a block read without it grows
                // when serialized again.
                writer.Write(CasPoslednihoTvrdehoResetuRaw);
                writer.Write(CasPoslednihoPrechoduNaZalohuRaw);
                writer.Write(CasPoslednihoNadprouduRaw);
                writer.Write(PelmelioConvert.ProhodShort(DobaBehuZeZalozniBaterie));
                writer.Write(PocetTvrdychResetu);
                writer.Write(PocetPrechoduNaZalohu);
                writer.Write(PocetPrechodemNaZalohu);
                writer.Write(PocetNadprouduFlagem);
                writer.Write(Nevyuzito8);
                writer.Write(ChyboveBity);
                writer.Write(Nevyuzito9);

                // The stream is returned positioned after the block, tail included; Serialize does
                // not update Delka.
                return memStream;
            }
        }
    }
}
