/*
 * Maps a 256-byte temperature sensor record onto fields and back; the record holds versions,
 * serial number, ranges, 17 float coefficients, adjustment values and two 32-byte signatures.
 * Deserialize reads a ushort count and keeps that many raw bytes in Data. It then rewinds and
 * parses the fields from them, and CheckSignCRC checks a CRC and two signatures over slices of
 * Data. The three results go into CRC_OK, SignFactory_OK and SignService_OK. Align runs first in
 * both directions because the array lengths decide how many bytes each block reads or writes.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  [Serializable()]
  public class FLASHTEPLOTALITEELCOR3 : EntityFabric
  {
    [XmlIgnore]
    public static ushort constLength = 256;
    public ushort IdStruktury;
    public byte[] Rezerva0 = new byte[30];

    public ushort Rezerva1;
    public ushort VerzeHW;
    public ushort VerzeSW;
    public UInt32 VyrobniCisloTeploty;
    public ushort SenzorType;
    public ushort Rezerva2;
    public ushort Jednotka;
    public float MinPracovniRozsah;
    public float MaxPracovniRozsah;
    public float MinMericiRozsah;
    public float MaxMericiRozsah;
    public ushort Rezerva3;
    public byte PrimaryOffset;
    public byte PrimaryDigit;
    public byte AuxilaryOffset;
    public byte AuxilaryDigit;
    public float[] Koef = new float[17];
    public ushort KoeficientFormat;
    public byte[] Rezerva4 = new byte[4];
    public byte[] IdTeplotnihoSenzoru = new byte[16];
    public byte[] FactorySignature = new byte[32];

    public ushort CRC16;
    public float OfsetDostaveni;
    public float DigitDostaveni;
    public byte[] Rezerva5 = new byte[22];
    public byte[] ServiceSignature = new byte[32];
    public ushort AdresaOkamzitychHodnot;
    public byte[] Data;
    public bool CRC_OK;
    public bool SignFactory_OK;
    public bool SignService_OK;
    /// <summary>
    /// The default of 258 is the 2-byte prefix plus the 256 field bytes; Deserialize replaces it
    /// with the bytes actually consumed.
    /// </summary>
    int lz = 258;
    [XmlIgnore]
    public override int Length { get => lz; internal set => lz = value; }

    public FLASHTEPLOTALITEELCOR3() : base()
    {

    }

    public FLASHTEPLOTALITEELCOR3(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase)
    {

    }

    public FLASHTEPLOTALITEELCOR3(byte[] Buffer, int Offset, uint AdresaDatBase = 0) : base(Buffer, Offset, AdresaDatBase)
    {

    }
    public override string ToString()
    {
      return "S/N:" + this.VyrobniCisloTeploty.ToString() + " min.pr.:" + this.MinMericiRozsah.ToString() + " max.pr.:" + this.MaxMericiRozsah.ToString() + " min.m.:" + this.MinPracovniRozsah.ToString() + " max.pr.:" + this.MaxPracovniRozsah.ToString() + " HW:" + VerzeHW.ToString() + " SW:" + VerzeSW.ToString() + " SignFactory:" + this.SignFactory_OK.ToString() + "," + this.SignService_OK.ToString() + "]";
    }
    public void Align()
    {

      // This also covers a null Koef, since Array.Resize then creates a new array; the loops in
      // Deserialize and Serialize take their count from this length.
      if (Koef?.Length != 17) Array.Resize<float>(ref Koef, 17);

      // Each call passes a byte block together with its layout size; Deserialize uses that array
      // length as the read count and Serialize writes the array whole.
      EntityFabric.Align(ref Rezerva0, 30);
      EntityFabric.Align(ref Rezerva4, 4);
      EntityFabric.Align(ref IdTeplotnihoSenzoru, 16);
      EntityFabric.Align(ref FactorySignature, 32);
      EntityFabric.Align(ref Rezerva5, 22);
      EntityFabric.Align(ref ServiceSignature, 32);
    }
    public override long Deserialize(MemoryStream memStream)
    {
      var w = new BinaryReader(memStream);

      this.StartPosition = memStream.Position;
      this.TimeStamp = DateTime.Now;

      this.Align();

      this.Data = w.ReadBytes(w.ReadUInt16());
      // Rewinding by the bytes actually returned puts the reader back on the first field, so Data
      // offsets equal field offsets, which CheckSignCRC relies on.
      memStream.Position -= this.Data.Length;

      this.IdStruktury = w.ReadUInt16();

      this.Rezerva0 = w.ReadBytes(this.Rezerva0.Length);

      this.Rezerva1 = w.ReadUInt16();
      this.VerzeHW = w.ReadUInt16();
      this.VerzeSW = w.ReadUInt16();
      this.VyrobniCisloTeploty = w.ReadUInt32();
      this.SenzorType = w.ReadUInt16();
      this.Rezerva2 = w.ReadUInt16();
      this.Jednotka = w.ReadUInt16();
      this.MinPracovniRozsah = w.ReadSingle();
      this.MaxPracovniRozsah = w.ReadSingle();
      this.MinMericiRozsah = w.ReadSingle();
      this.MaxMericiRozsah = w.ReadSingle();
      this.Rezerva3 = w.ReadUInt16();
      this.PrimaryOffset = w.ReadByte();
      this.PrimaryDigit = w.ReadByte();
      this.AuxilaryOffset = w.ReadByte();
      this.AuxilaryDigit = w.ReadByte();

      for (int i = 0; i < this.Koef.Length; i++)
        this.Koef[i] = w.ReadSingle();

      this.KoeficientFormat = w.ReadUInt16();

      this.Rezerva4 = w.ReadBytes(this.Rezerva4.Length);

      this.IdTeplotnihoSenzoru = w.ReadBytes(this.IdTeplotnihoSenzoru.Length);

      this.FactorySignature = w.ReadBytes(this.FactorySignature.Length);

      this.CRC16 = w.ReadUInt16();
      this.OfsetDostaveni = w.ReadSingle();
      this.DigitDostaveni = w.ReadSingle();

      this.Rezerva5 = w.ReadBytes(this.Rezerva5.Length);
      this.ServiceSignature = w.ReadBytes(this.ServiceSignature.Length);
      this.Length = (int)(memStream.Position - this.StartPosition);

      CheckSignCRC();

      return memStream.Position;
    }
    public override MemoryStream Serialize(MemoryStream memStream)
    {
      var w = new BinaryWriter(memStream);

      this.TimeStamp = DateTime.Now;

      this.Align();

      // The prefix is Data.Length, not the 256 field bytes written below, so Data must be non-null
      // and its length sets the count a later Deserialize reads.
      w.Write((ushort)this.Data.Length);
      w.Write(this.IdStruktury);

      w.Write(this.Rezerva0);
      w.Write(this.Rezerva1);
      w.Write(this.VerzeHW);
      w.Write(this.VerzeSW);
      w.Write(this.VyrobniCisloTeploty);
      w.Write(this.SenzorType);
      w.Write(this.Rezerva2);
      w.Write(this.Jednotka);
      w.Write(this.MinPracovniRozsah);
      w.Write(this.MaxPracovniRozsah);
      w.Write(this.MinMericiRozsah);
      w.Write(this.MaxMericiRozsah);
      w.Write(this.Rezerva3);
      w.Write(this.PrimaryOffset);
      w.Write(this.PrimaryDigit);
      w.Write(this.AuxilaryOffset);
      w.Write(this.AuxilaryDigit);

      for (int i = 0; i < this.Koef.Length; i++)
        w.Write(this.Koef[i]);

      w.Write(this.KoeficientFormat);
      w.Write(this.Rezerva4);
      w.Write(this.IdTeplotnihoSenzoru);
      w.Write(this.FactorySignature);

      w.Write(this.CRC16);
      w.Write(this.OfsetDostaveni);
      w.Write(this.DigitDostaveni);

      w.Write(this.Rezerva5);
      w.Write(this.ServiceSignature);

      w.Flush();

      return memStream;
    }
    public bool CheckSignCRC()
    { 
      // The slices below reach offset 256, so a shorter record sets all three flags false and
      // returns false instead of failing on the copies.
      if (this.Data.Length < 256)
      {
        CRC_OK = SignFactory_OK = SignService_OK = false;
        return CRC_OK && SignFactory_OK && SignService_OK;
      }

      byte[] sign = new byte[32];

      //pro CRC
      byte[] _dataCRC = new byte[112 + 8];
      // Offsets 32..143 run from Rezerva1 through Rezerva4, and offsets 194..201 are
      // OfsetDostaveni and DigitDostaveni. CRC16 itself at 192 is left out, as are the identity
      // and signature blocks.
      System.Buffer.BlockCopy(this.Data, 32, _dataCRC, 0, 112);
      System.Buffer.BlockCopy(this.Data, 194, _dataCRC, 112, 8);

      ushort CRC = 0x00;

      CRCCompute.GetCRC((ushort)_dataCRC.Length, _dataCRC, -1, ref CRC, true);

      CRC_OK = CRC == this.CRC16;

      //pro Sign Factory

      byte[] _dataSignFactory = new byte[160];
      byte[] _dataSignService = new byte[224];

      // The factory signature covers offsets 0..159, everything before FactorySignature, which
      // starts at 160.
      System.Buffer.BlockCopy(this.Data, 0, _dataSignFactory, 0, _dataSignFactory.Length);
      System.Buffer.BlockCopy(this.Data, 160, sign, 0, sign.Length);

      SignFactory_OK = new KeyManager.ClassAppSign().RSAHashVerify(_dataSignFactory, sign, AHoHASP.HASP.DEF_KEY.Sign_PP);

      //pro Sign Service

      System.Buffer.BlockCopy(this.Data, 0, _dataSignService, 0, _dataSignService.Length);
      // This reuses sign and overwrites all 32 bytes with ServiceSignature at 224. That signature
      // covers offsets 0..223, which include the factory signature, CRC16, the adjustment values
      // and Rezerva5.
      System.Buffer.BlockCopy(this.Data, 224, sign, 0, sign.Length);

      SignService_OK = new KeyManager.ClassAppSign().RSAHashVerify(_dataSignService, sign, AHoHASP.HASP.DEF_KEY.Sign_Service);

      // True only when the CRC and both signatures match; the three flags stay set for ToString
      // and callers.
      return CRC_OK && SignFactory_OK && SignService_OK;
    } 
  }
}
