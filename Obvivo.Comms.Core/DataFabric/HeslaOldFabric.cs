/*
 * Holds two one-byte identifiers, each paired with a string, laid out as the ident byte and then 7
 * string bytes, twice over. That makes 16 bytes, matching Delka. Align trims both strings to 6
 * characters, which Serialize relies on before converting them. The record has no CRC field;
 * Deserialize only reads the four values in order and returns the position after them.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  [Serializable]
  public class HeslaOldFabric : EntityFabric
  {
    public string HesloCteni = String.Empty;
    public byte IdentCteni;

    public string HesloZapis = String.Empty;
    public byte IdentZapis;

    private ushort delkaValue = 16;

    public HeslaOldFabric() { }
    public HeslaOldFabric(MemoryStream memStream) : base(memStream) { }

    [XmlIgnore]
    public override ushort Delka
    {
      get { return delkaValue; }
      internal set { delkaValue = value; }
    }

    public override string ToString()
    {
      return "Hesla: " + HesloCteni + "   " + HesloZapis;
    }
    public void Align()
    {
      // Substring keeps the first 6 characters, so "abcdefgh" becomes "abcdef"; shorter strings
      // are left as they are.
      if (HesloCteni.Length > 6)
        HesloCteni = HesloCteni.Substring(0, 6);

      if (HesloZapis.Length > 6)
        HesloZapis = HesloZapis.Substring(0, 6);
    }

    private UInt16 ComputeCRC(MemoryStream ms, long startPos, long konec)
    {
      UInt16 crc = CRCCompute.CRC16_FW(ms.ToArray(), (int)startPos, (int)konec);
      return (UInt16)(((crc >> 8) & 0xff) + ((crc & 0xff) << 8));
    }
    public override long Deserialize(MemoryStream memStream)
    {
      BinaryReader br = new BinaryReader(memStream);

      this.StartPosition = memStream.Position;
      this.TimeStamp = DateTime.Now;

      this.Align();

      // Field order must match Serialize: the ident byte comes before its string, for reading
      // first and then writing.
      IdentCteni = br.ReadByte();
      HesloCteni = GetString(br.ReadBytes(7));

      IdentZapis = br.ReadByte();
      HesloZapis = GetString(br.ReadBytes(7));

      return memStream.Position;
    }
    public override MemoryStream Serialize(MemoryStream memStream)
    {
      BinaryWriter bw = new BinaryWriter(memStream);

      this.StartPosition = memStream.Position;
      this.Align();
      byte[] m;

      // One 7-byte buffer is reused for both strings, and all 7 bytes of it are written after each
      // ident byte, keeping the record at 16 bytes.
      m = new byte[7];
      StringToArray(HesloCteni,m);
      bw.Write(IdentCteni);
      bw.Write(m, 0, m.Length);

      StringToArray(HesloZapis,m);
      bw.Write(IdentZapis);
      bw.Write(m, 0, m.Length);

      return memStream;
    }
  }
}
