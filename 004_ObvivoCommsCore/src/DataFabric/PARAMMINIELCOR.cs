/*
 * Reads and writes one binary device record that holds parameters, calibration corrections,
 * counter states and measured values, mapping each field of the record to a member in a fixed
 * order. Deserialize takes the record from the current position of a MemoryStream, and Serialize
 * writes the members back in that same order, so the two methods must change together. Both
 * methods set StartPosition and TimeStamp and call Align before touching any field. Only
 * Deserialize sets Delka, and only Deserialize treats the last block of diagnostic fields as
 * optional.
 */
using System;
using System.Text;
using System.IO;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {

    public partial class PARAMMINIELCOR : PARAM.PARAMZarizeni
    {
      /// <summary>
      /// Reads the record in the fixed field order of the device memory, starting at the stream's
      /// current position. Serialize must write the same order. Multi-byte values go through
      /// PelmelioConvert for byte order, and single bytes are taken as they are.
      /// </summary>
      public override long Deserialize(System.IO.MemoryStream memStream)
      {
        // The reader wraps the caller's stream and is never disposed, so the stream stays open.
        // Its position after the call marks the end of this record.
        BinaryReader f = new BinaryReader(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        // Each ReadBytes below takes as many bytes as the target array already holds, so the
        // arrays must have their layout sizes before reading starts. If ReadBytes reaches the end
        // of the stream it returns a shorter array instead of failing, while the fixed-size reads
        // throw EndOfStreamException.
        Align();
        VerzeHWRaw = f.ReadBytes(VerzeHWRaw.Length);
        VerzeSWRaw = f.ReadBytes(VerzeSWRaw.Length);
        // BinaryReader always decodes integers and floats as little-endian, so each value is read
        // in that order first and only then passed to the matching PelmelioConvert method.
        VyrobniCislo = PelmelioConvert.ProhodLong(f.ReadUInt32());
        CRCProgramu = PelmelioConvert.ProhodShort(f.ReadUInt16());
        OffsetInterniTeploty = PelmelioConvert.ProhodShort(f.ReadInt16());
        KorekceCasu = PelmelioConvert.ProhodShort(f.ReadInt16());
        KorekcePT1000_AI11 = PelmelioConvert.ProhodFloat(f.ReadSingle());
        KorekceVstupuAI12 = PelmelioConvert.ProhodFloat(f.ReadSingle());
        KorekceVstupuAI13 = PelmelioConvert.ProhodFloat(f.ReadSingle());
        KorekceTlakuUp_AI10 = PelmelioConvert.ProhodFloat(f.ReadSingle());
        KorekceTlakuUt = PelmelioConvert.ProhodFloat(f.ReadSingle());
        KorekceBaromTlaku = PelmelioConvert.ProhodInt32(f.ReadInt32());
        Nevyuzito = f.ReadBytes(Nevyuzito.Length);
        Direction = f.ReadByte();
        PeriodaProbouzeni = f.ReadByte();
        DOKonfig = f.ReadByte();
        DIKonfig = f.ReadByte();
        Encoder = f.ReadByte();
        DIImpKonfig_Namur = f.ReadByte();
        // The byte is cast to the enum with no range check, so a value outside the named members
        // is kept as it is and written back unchanged by Serialize.
        TypEncoderu = (Enums.TYPENKODERU)f.ReadByte();
        BI_AktivniUroven = f.ReadByte();
        // Each element deserializes itself from the same stream, continuing where the reader
        // stopped, and the reader then resumes after the bytes the elements consumed. The element
        // count comes from the array lengths, not from the data.
        for (int i = 0; i < DOImpTime.Length; i++) { DOImpTime[i].Deserialize(memStream); }
        for (int i = 0; i < KonstantaVFPretoceni.Length; i++) { KonstantaVFPretoceni[i].Deserialize(memStream); }
        ProudVystup = f.ReadByte();
        NFSmerKonfig = f.ReadByte();
        PeriodaMereni = f.ReadByte();
        AnalogKonfig = f.ReadByte();
        DatovyVstup = f.ReadByte();
        SFImpVstup = f.ReadByte();
        PeriodaMereniEncoderu = f.ReadByte();
        Nevyuzito1 = f.ReadByte();
        DO_imp_stime = PelmelioConvert.ProhodShort(f.ReadUInt16());
        DO_imp_alevel = f.ReadByte();
        DO_imp_type = f.ReadByte();
        Nevyuzito2 = f.ReadBytes(Nevyuzito2.Length);
        CasRaw = f.ReadBytes(CasRaw.Length);
        Stav_BinOut = f.ReadByte();
        Stav_BinIn = f.ReadByte();
        Status = PelmelioConvert.ProhodShort(f.ReadUInt16());
        Status_Hi = PelmelioConvert.ProhodShort(f.ReadUInt16());
        StatusBI_souctovy = f.ReadByte();
        StatusBI_okamzity = f.ReadByte();
        PocetZaznamu = f.ReadByte();
        PricinaProbuzeni = f.ReadByte();
        StavPocitadla1 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        TempStavVFPocitadla1 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        // Flow values go through HonzaFloatToFloat on their four raw bytes rather than through
        // ProhodFloat, so they use a different float form on the wire than the correction values
        // near the top. Serialize uses FloatToHonzaFloat for the same fields.
        Prutok1 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);

        StavPocitadla2 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        TempStavVFPocitadla2 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        Prutok2 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);

        StavPocitadla3 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        TempStavVFPocitadla3 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        Prutok3 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);

        StavPocitadla4 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        TempStavVFPocitadla4 = PelmelioConvert.ProhodLong(f.ReadUInt32());
        Prutok4 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);

        DO5_imp_dluh = PelmelioConvert.ProhodShort(f.ReadUInt16());
        DO6_imp_dluh = PelmelioConvert.ProhodShort(f.ReadUInt16());
        DO7_imp_dluh = PelmelioConvert.ProhodShort(f.ReadUInt16());
        DO8_imp_dluh = PelmelioConvert.ProhodShort(f.ReadUInt16());
        InterniTeplotaRaw = PelmelioConvert.ProhodShort(f.ReadUInt16());
        StatusAnalogovehoMereni = PelmelioConvert.ProhodShort(f.ReadUInt16());

        Tlak = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);
        TeplotaTlakovehoCidla = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);
        TeplotaPt1000 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);
        AnalogVstupAI12 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);
        AnalogVstupAI13 = PelmelioConvert.HonzaFloatToFloat(f.ReadBytes(4), 0);
        Nevyuzito3 = f.ReadBytes(Nevyuzito3.Length);
        // BaromTlak and TeplotaBaromSnimace are read as unsigned 32-bit values, while the related
        // KorekceBaromTlaku above is read as a signed 32-bit value.
        BaromTlak = PelmelioConvert.ProhodLong(f.ReadUInt32());
        TeplotaBaromSnimace = PelmelioConvert.ProhodLong(f.ReadUInt32());
        AnalogDatovehoVstupu = PelmelioConvert.ProhodShort(f.ReadUInt16());

        Nevyuzito4 = f.ReadBytes(Nevyuzito4.Length);
        KomunikacniHeslo = PelmelioConvert.ProhodLong(f.ReadUInt32());
        Nevyuzito5 = f.ReadByte();
        AdresaModulu = f.ReadByte();
        Nevyuzito6 = f.ReadBytes(Nevyuzito6.Length);
        BinarniPocetZaznamu = f.ReadByte();
        Nevyuzito7 = f.ReadByte();

        CasNulovaniRaw = f.ReadBytes(CasNulovaniRaw.Length);
        BinArchiv = f.ReadBytes(BinArchiv.Length);
        // The trailing diagnostic block is read only when at least 28 bytes remain. For example,
        // with 20 bytes left after BinArchiv the block is skipped, those members keep their
        // earlier values, and Delka does not count them.
        if ((memStream.Position + 28) <= memStream.Length)
        {
          CasPoslednihoTvrdehoResetuRaw = f.ReadBytes(CasPoslednihoTvrdehoResetuRaw.Length);
          CasPoslednihoPrechoduNaZalohuRaw = f.ReadBytes(CasPoslednihoPrechoduNaZalohuRaw.Length);
          CasPoslednihoNadprouduRaw = f.ReadBytes(CasPoslednihoNadprouduRaw.Length);
          DobaBehuZeZalozniBaterie = PelmelioConvert.ProhodShort(f.ReadUInt16());
          PocetTvrdychResetu = f.ReadByte();
          PocetPrechoduNaZalohu = f.ReadByte();
          PocetPrechodemNaZalohu = f.ReadByte();
          PocetNadprouduFlagem = f.ReadByte();
          Nevyuzito8 = f.ReadBytes(Nevyuzito8.Length);

          ChyboveBity = f.ReadByte();
          Nevyuzito9 = f.ReadByte();
        }
        // Delka is the number of bytes this call consumed, including those read by the nested
        // elements, cast to ushort. The return value is the absolute stream position, not that
        // length.
        Delka = (ushort)(memStream.Position - StartPosition) ;
        return memStream.Position;
      }

      public override MemoryStream Serialize(System.IO.MemoryStream memStream)
      {
        // The writer is neither flushed nor disposed, and the stream is returned positioned just
        // after the written record.
        BinaryWriter f = new BinaryWriter(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        // Align runs before writing so that every array field has its layout size and the output
        // has the length Deserialize expects to read.
        Align();
        f.Write(VerzeHWRaw);
        f.Write(VerzeSWRaw);
        f.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
        f.Write(PelmelioConvert.ProhodShort(CRCProgramu));
        f.Write(PelmelioConvert.ProhodShort(OffsetInterniTeploty));
        f.Write(PelmelioConvert.ProhodShort(KorekceCasu));
        f.Write(PelmelioConvert.ProhodFloat(KorekcePT1000_AI11));
        f.Write(PelmelioConvert.ProhodFloat(KorekceVstupuAI12));
        f.Write(PelmelioConvert.ProhodFloat(KorekceVstupuAI13));
        f.Write(PelmelioConvert.ProhodFloat(KorekceTlakuUp_AI10));
        f.Write(PelmelioConvert.ProhodFloat(KorekceTlakuUt));
        f.Write(PelmelioConvert.ProhodInt32(KorekceBaromTlaku));

        f.Write(Nevyuzito);
        f.Write(Direction);
        f.Write(PeriodaProbouzeni);
        f.Write(DOKonfig);
        f.Write(DIKonfig);
        f.Write(Encoder);
        f.Write(DIImpKonfig_Namur);
        f.Write((byte)TypEncoderu);
        f.Write(BI_AktivniUroven);
        // Nested elements write to the same stream at its current position, which keeps the record
        // order in step with the reads in Deserialize.
        for (int i = 0; i < DOImpTime.Length; i++) { DOImpTime[i].Serialize(memStream);  }
        for (int i = 0; i < KonstantaVFPretoceni.Length; i++) { KonstantaVFPretoceni[i].Serialize(memStream); }
        f.Write(ProudVystup);
        f.Write(NFSmerKonfig);
        f.Write(PeriodaMereni);
        f.Write(AnalogKonfig);
        f.Write(DatovyVstup);
        f.Write(SFImpVstup);
        f.Write(PeriodaMereniEncoderu);
        f.Write(Nevyuzito1);
        f.Write(PelmelioConvert.ProhodShort(DO_imp_stime));
        f.Write(DO_imp_alevel);
        f.Write(DO_imp_type);
        f.Write(Nevyuzito2);
        f.Write(CasRaw);
        f.Write(Stav_BinOut);
        f.Write(Stav_BinIn);

        f.Write(PelmelioConvert.ProhodShort(Status));
        f.Write(PelmelioConvert.ProhodShort(Status_Hi));
        f.Write(StatusBI_souctovy);
        f.Write(StatusBI_okamzity);
        f.Write(PocetZaznamu);
        f.Write(PricinaProbuzeni);
        f.Write(PelmelioConvert.ProhodLong(StavPocitadla1));
        f.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla1));
        f.Write(PelmelioConvert.FloatToHonzaFloat(Prutok1));
        f.Write(PelmelioConvert.ProhodLong(StavPocitadla2));
        f.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla2));
        f.Write(PelmelioConvert.FloatToHonzaFloat(Prutok2));
        f.Write(PelmelioConvert.ProhodLong(StavPocitadla3));
        f.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla3));
        f.Write(PelmelioConvert.FloatToHonzaFloat(Prutok3));
        f.Write(PelmelioConvert.ProhodLong(StavPocitadla4));
        f.Write(PelmelioConvert.ProhodLong(TempStavVFPocitadla4));
        f.Write(PelmelioConvert.FloatToHonzaFloat(Prutok4));
        f.Write(PelmelioConvert.ProhodShort(DO5_imp_dluh));
        f.Write(PelmelioConvert.ProhodShort(DO6_imp_dluh));
        f.Write(PelmelioConvert.ProhodShort(DO7_imp_dluh));
        f.Write(PelmelioConvert.ProhodShort(DO8_imp_dluh));
        f.Write(PelmelioConvert.ProhodShort(InterniTeplotaRaw));
        f.Write(PelmelioConvert.ProhodShort(StatusAnalogovehoMereni));
        f.Write(PelmelioConvert.FloatToHonzaFloat(Tlak));
        f.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaTlakovehoCidla));
        f.Write(PelmelioConvert.FloatToHonzaFloat(TeplotaPt1000));
        f.Write(PelmelioConvert.FloatToHonzaFloat(AnalogVstupAI12));
        f.Write(PelmelioConvert.FloatToHonzaFloat(AnalogVstupAI13));
        f.Write(Nevyuzito3);
        f.Write(PelmelioConvert.ProhodLong(BaromTlak));
        f.Write(PelmelioConvert.ProhodLong(TeplotaBaromSnimace));
        f.Write(PelmelioConvert.ProhodShort(AnalogDatovehoVstupu));

        f.Write(Nevyuzito4);
        f.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
        f.Write(Nevyuzito5);
        f.Write(AdresaModulu);
        f.Write(Nevyuzito6);
        f.Write(BinarniPocetZaznamu);
        f.Write(Nevyuzito7);
        f.Write(CasNulovaniRaw);
        f.Write(BinArchiv);
        // Unlike Deserialize, Serialize writes the trailing diagnostic block every time. A record
        // that was read without it is written with those members at whatever values they held.
        f.Write(CasPoslednihoTvrdehoResetuRaw);
        f.Write(CasPoslednihoPrechoduNaZalohuRaw);
        f.Write(CasPoslednihoNadprouduRaw);
        f.Write(PelmelioConvert.ProhodShort(DobaBehuZeZalozniBaterie));
        f.Write(PocetTvrdychResetu);
        f.Write(PocetPrechoduNaZalohu);
        f.Write(PocetPrechodemNaZalohu);
        f.Write(PocetNadprouduFlagem);
        f.Write(Nevyuzito8);

        f.Write(ChyboveBity);
        f.Write(Nevyuzito9);

        // Serialize leaves Delka as it was; only Deserialize sets it.
        return memStream;
      }
    }
  }
}
