/*
 * Maps a 30-byte barometric calibration record onto coefficient, sensor-type, flag, offset and sum
 * fields. Deserialize reads a ushort byte count and keeps that many raw bytes in Data. It then
 * rewinds and parses the fields from those same bytes. JePlatna checks Data against SUM, and
 * ToString uses it to mark invalid records. Serialize writes the fields alone, without the count
 * prefix.
 */
using System;
using System.IO;
using Obvivo.Comms.Core.DataFabric;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  [Serializable()]
  public class FLASHBAROM : EntityFabric
  {
    [XmlIgnore]
    public static byte DelkaPole = 30;
    public ushort koefC0;
    public ushort koefC1;
    public ushort koefC2;
    public ushort koefC3;
    public ushort koefC4;
    public ushort koefC5;
    public ushort koefC6;
    public ushort koefCRC;
    public byte TypCidla;
    public byte free;
    public byte flags;
    public byte TabulkaPlatna;
    public float Offset;
    public float Digit;
    public ushort SUM;
    public ushort AdresaOkamzitychHodnot;
    public byte[] Data;
    /// <summary>
    /// The default of 32 is the 2-byte count prefix plus the 30 field bytes; Deserialize replaces
    /// it with the bytes actually consumed.
    /// </summary>
    int lz = 32;
    [XmlIgnore]
    public override int Length { get => lz; internal set => lz = value; }

    public FLASHBAROM() : base()
    {

    }

    public FLASHBAROM(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase)
    {

    }

    public FLASHBAROM(byte[] Buffer, int Offset, uint AdresaDatBase = 0) : base(Buffer, Offset, AdresaDatBase)
    {

    }

    public override string ToString()
    {
      string flag = string.Empty;

      if ((this.flags & 0b00000001) == 0b00000001) flag += "Individ";
      if ((this.flags & 0b00000010) == 0b00000010) flag += " Tovar";
      if ((this.flags & 0b00000100) == 0b00000100) flag += " Export";

      // The record is marked "!!!" when JePlatna fails, so this needs Data set by Deserialize.
      return (JePlatna() == false ? "!!!" : string.Empty) + "0x" + koefC0.ToString() + "," + koefC1.ToString() + "," + koefC2.ToString() + "," + koefC3.ToString() + "," + koefC4.ToString() + "," + koefC5.ToString() + "," + koefC6.ToString() + " Platna: " + flags.ToString("X2") + "," + flag + "]";
    }

    public override long Deserialize(MemoryStream memStream)
    {
      var w = new BinaryReader(memStream);

      StartPosition = memStream.Position;
      TimeStamp = DateTime.Now;

      Data = w.ReadBytes(w.ReadUInt16());
      // Rewinding by the number of bytes actually returned puts the reader on the first field, so
      // the fields are parsed from the start of Data even if the stream ended early.
      memStream.Position -= this.Data.Length;

      koefC0 = w.ReadUInt16();
      koefC1 = w.ReadUInt16();
      koefC2 = w.ReadUInt16();
      koefC3 = w.ReadUInt16();
      koefC4 = w.ReadUInt16();
      koefC5 = w.ReadUInt16();
      koefC6 = w.ReadUInt16();
      koefCRC = w.ReadUInt16();

      TypCidla = w.ReadByte();
      free = w.ReadByte();
      flags = w.ReadByte();
      TabulkaPlatna = w.ReadByte();
      Offset = w.ReadSingle();
      Digit = w.ReadSingle();
      SUM = w.ReadUInt16();

      Length = (int)(memStream.Position - StartPosition);

      return memStream.Position;
    }


    public override MemoryStream Serialize(MemoryStream memStream)
    {
      var w = new BinaryWriter(memStream);

      TimeStamp = DateTime.Now;

      w.Write(koefC0);
      w.Write(koefC1);
      w.Write(koefC2);
      w.Write(koefC3);
      w.Write(koefC4);
      w.Write(koefC5);
      w.Write(koefC6);
      w.Write(koefCRC);

      w.Write(TypCidla);
      w.Write(free);
      w.Write(flags);
      w.Write(TabulkaPlatna);
      w.Write(Offset);
      w.Write(Digit);
      w.Write(SUM);

      w.Flush();

      return memStream;
    }

    public bool JePlatna()
    {
      // Adds every byte but the last two, which in a full record are SUM itself, and truncates the
      // total to 16 bits: a byte total of 70000 gives 4464.
      ushort suma = (ushort)this.Data.Take(this.Data.Length - 2).Sum(x => x);

      // Both must hold: the marker byte must be 0xA5 and the truncated sum must equal SUM.
      return (this.TabulkaPlatna == 0xA5) && (this.SUM == suma);
    }
  }
}
