/*
 * Converts one PARAMDATCOMAMR2 record between a flat binary frame in a MemoryStream and its
 * fields. Deserialize and Serialize walk the same field sequence in the same order, so the byte
 * layout is written down twice: any field added, removed or resized must change both methods at
 * the same spot. Both methods first note the start position and a time stamp and call Align before
 * touching any field. Each byte array is read with its current Length as the count, so those
 * lengths fix where every later field lands. Only Deserialize updates Delka, with the number of
 * bytes it consumed.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Parametry zarizeni 
        /// </summary>
        public partial class PARAMDATCOMAMR2 : PARAMZarizeni
        {
            /// <summary>
            /// Reads fields one after another from the current stream position and returns the
            /// position just past the record, so several records can be parsed back to back from
            /// one stream.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed, which leaves memStream open; disposing a
                // BinaryReader would close the stream the caller still uses.
                var binaryReader = new BinaryReader(memStream);
                // StartPosition is the base from which Delka is computed at the end.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align must run before the reads, because each ReadBytes below takes its count
                // from the array's current Length and a different length would shift every later
                // field.
                Align();

                // ReadBytes replaces the array with a new one. At the end of the stream it returns
                // fewer bytes instead of throwing, while the integer and single-byte reads below
                // throw EndOfStreamException.
                VerzeHWRaw = binaryReader.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = binaryReader.ReadBytes(VerzeSWRaw.Length);
                // Multi-byte integers are read in the reader's native order and then passed
                // through the conversion helper. Serialize calls the matching helper for the same
                // field at the same position.
                VyrobniCislo = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                CRCProgramu = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                OffsetInterniTeploty = PelmelioConvert.ProhodShort(binaryReader.ReadInt16());
                KalibraceCasu = PelmelioConvert.ProhodShort(binaryReader.ReadInt16());
                KalibraceNapeti = PelmelioConvert.ProhodShort(binaryReader.ReadInt16());
                // Padding blocks are read and kept rather than skipped, so Serialize writes back
                // exactly the bytes that were received in them.
                Nevyuzito1 = binaryReader.ReadBytes(Nevyuzito1.Length);
                Direction = binaryReader.ReadByte();
                PeriodaProbouzeni = binaryReader.ReadByte();
                DOKonfig = binaryReader.ReadByte();
                DIKonfig = binaryReader.ReadByte();
                Nevyuzito2 = binaryReader.ReadBytes(Nevyuzito2.Length);
                BI_AktivniUroven = binaryReader.ReadByte();
                DO1_Pulz = binaryReader.ReadByte();
                DO1_ImpTime = binaryReader.ReadByte();
                Nevyuzito3 = binaryReader.ReadBytes(Nevyuzito3.Length);
                PracovniRezim = binaryReader.ReadByte();
                PeriodaMereni = binaryReader.ReadByte();
                AnalogKonfig = binaryReader.ReadByte();
                Nevyuzito4 = binaryReader.ReadBytes(Nevyuzito4.Length);
                // CasRaw is copied byte for byte, with no conversion while reading.
                CasRaw = binaryReader.ReadBytes(CasRaw.Length);
                Nevyuzito5 = binaryReader.ReadByte();
                Stav_BinIn = binaryReader.ReadByte();
                Status = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Status_AMR = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                StatusBI_souctovy = binaryReader.ReadByte();
                StatusBI_okamzity = binaryReader.ReadByte();
                PocetZaznamu = binaryReader.ReadByte();
                PricinaProbuzeni = binaryReader.ReadByte();
                // Four identical groups follow, one per counter: two 32-bit values and a 4-byte
                // floating value, 12 bytes per group and 48 bytes in all.
                StavPocitadla1 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                // The float is taken as four raw bytes and decoded by the conversion helper, not
                // by BinaryReader.ReadSingle, so its wire encoding is whatever that helper
                // expects.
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
                DO1_imp_dluh = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito6 = binaryReader.ReadBytes(Nevyuzito6.Length);
                InterniTeplotaRaw = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Device_Reg = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                NapajeciNapeti = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                KapacitaAkumulatoru = PelmelioConvert.ProhodShort(binaryReader.ReadUInt16());
                Nevyuzito7 = binaryReader.ReadBytes(Nevyuzito7.Length);
                KomunikacniHeslo = PelmelioConvert.ProhodLong(binaryReader.ReadUInt32());
                Nevyuzito8 = binaryReader.ReadByte();
                AdresaModulu = binaryReader.ReadByte();
                Nevyuzito9 = binaryReader.ReadBytes(Nevyuzito9.Length);
                BinarniPocetZaznamu = binaryReader.ReadByte();
                Nevyuzito10 = binaryReader.ReadByte();
                CasNulovaniRaw = binaryReader.ReadBytes(CasNulovaniRaw.Length);
                BinArchiv = binaryReader.ReadBytes(BinArchiv.Length);
                Nevyuzito11 = binaryReader.ReadBytes(Nevyuzito11.Length);
                // Delka becomes the number of bytes actually consumed: a start at 100 and an end
                // at 370 gives 270. The cast to ushort keeps only the low 16 bits, so a span above
                // 65535 bytes would wrap.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// Writes the fields in exactly the order Deserialize reads them, starting at the
            /// stream's current position.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binaryWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align runs first, as in Deserialize. BinaryWriter.Write(byte[]) emits each array
                // at whatever Length it has, so the array lengths decide where later fields land.
                Align();

                binaryWriter.Write(VerzeHWRaw);
                binaryWriter.Write(VerzeSWRaw);
                // Each integer goes through the conversion helper first. The Write overload chosen
                // follows the helper's return type, and that type decides how many bytes are
                // written.
                binaryWriter.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                binaryWriter.Write(PelmelioConvert.ProhodShort(CRCProgramu));
                binaryWriter.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
                binaryWriter.Write(PelmelioConvert.ProhodShort(KalibraceCasu));
                binaryWriter.Write(PelmelioConvert.ProhodShort(KalibraceNapeti));
                binaryWriter.Write(Nevyuzito1);
                // Single-byte settings go out unchanged, with no conversion.
                binaryWriter.Write(Direction);
                binaryWriter.Write(PeriodaProbouzeni);
                binaryWriter.Write(DOKonfig);
                binaryWriter.Write(DIKonfig);
                binaryWriter.Write(Nevyuzito2);
                binaryWriter.Write(BI_AktivniUroven);
                binaryWriter.Write(DO1_Pulz);
                binaryWriter.Write(DO1_ImpTime);
                binaryWriter.Write(Nevyuzito3);
                binaryWriter.Write(PracovniRezim);
                binaryWriter.Write(PeriodaMereni);
                binaryWriter.Write(AnalogKonfig);
                binaryWriter.Write(Nevyuzito4);
                binaryWriter.Write(CasRaw);
                binaryWriter.Write(Nevyuzito5);
                binaryWriter.Write(Stav_BinIn);
                binaryWriter.Write(PelmelioConvert.ProhodShort(Status));
                binaryWriter.Write(PelmelioConvert.ProhodShort(Status_AMR));
                binaryWriter.Write(StatusBI_souctovy);
                binaryWriter.Write(StatusBI_okamzity);
                binaryWriter.Write(PocetZaznamu);
                binaryWriter.Write(PricinaProbuzeni);
                binaryWriter.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
                binaryWriter.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
                // The float is encoded by the conversion helper into the same four-byte form that
                // Deserialize decodes.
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
                binaryWriter.Write(PelmelioConvert.ProhodShort(DO1_imp_dluh));
                binaryWriter.Write(Nevyuzito6);
                binaryWriter.Write(PelmelioConvert.ProhodShort(InterniTeplotaRaw));
                binaryWriter.Write(PelmelioConvert.ProhodShort(Device_Reg));
                binaryWriter.Write(PelmelioConvert.ProhodShort(NapajeciNapeti));
                binaryWriter.Write(PelmelioConvert.ProhodShort(KapacitaAkumulatoru));
                binaryWriter.Write(Nevyuzito7);
                binaryWriter.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
                binaryWriter.Write(Nevyuzito8);
                binaryWriter.Write(AdresaModulu);
                binaryWriter.Write(Nevyuzito9);
                binaryWriter.Write(BinarniPocetZaznamu);
                binaryWriter.Write(Nevyuzito10);
                binaryWriter.Write(CasNulovaniRaw);
                binaryWriter.Write(BinArchiv);
                // Delka is not touched here, so after writing it still holds whatever value it had
                // before.
                binaryWriter.Write(Nevyuzito11);

                // The same stream instance is returned, positioned after the record, and the
                // writer is not disposed, so the stream stays open.
                return memStream;
            }
        }
    }
}
