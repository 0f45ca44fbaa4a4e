/*
 * Stores a table of strings as 6-byte fields followed by a UInt16 CRC over those bytes. Align
 * fixes the array at 50 entries before both reading and writing, so the record is 50 * 6 + 2 = 302
 * bytes, matching Delka. Both directions compute the CRC over the span from StartPosition to the
 * CRC field.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  [Serializable]
  public class HeslaFabric : EntityFabric
  {
    public string[] Heslo;
    public UInt16 CRC;

    public bool isOK_CRC;

    private ushort delkaValue = 302;


    public HeslaFabric() { }
    public HeslaFabric(MemoryStream memStream) : base(memStream) { }

    [XmlIgnore]
    public override ushort Delka
    {
      get { return delkaValue; }
      internal set { delkaValue = value; }
    }

    public override string ToString()
    {
      return "Password " + (Heslo?[0] ?? "") + "   " + (Heslo?[1] ?? "") + " " + Heslo?[2] + " " + Heslo?[3] + " " + Heslo?[4] + " " + Heslo?[5] + "   ";
    }
    public void Align()
    {
      Array.Resize(ref Heslo, 50);
    }

    private UInt16 ComputeCRC(MemoryStream ms, long startPos, long konec)
    {
      UInt16 crc = CRCCompute.CRC16_FW(ms.ToArray(), (int)startPos, (int)konec);
      // Swaps the two bytes of the CRC16_FW result, so 0x1234 is stored as 0x3412.
      return (UInt16)(((crc >> 8) & 0xff) + ((crc & 0xff) << 8));
    }
    public override long Deserialize(MemoryStream memStream)
    {
      BinaryReader br = new BinaryReader(memStream);

      this.StartPosition = memStream.Position;
      this.TimeStamp = DateTime.Now;

      this.Align();

      for (int i = 0; i < Heslo.Length; i++)
        Heslo[i] = GetString(br.ReadBytes(6));

      CRC = br.ReadUInt16();
      // isOK_CRC is true when the stored value equals the CRC of the bytes just read, from
      // StartPosition up to the CRC field.
      isOK_CRC = CRC == ComputeCRC(memStream, StartPosition, memStream.Position - 2);

      return memStream.Position;
    }
    public override MemoryStream Serialize(MemoryStream memStream)
    {
      BinaryWriter bw = new BinaryWriter(memStream);

      this.StartPosition = memStream.Position;
      this.Align();
      // Only the first 6 bytes of this 7-byte buffer are written for each entry.
      byte[] m = new byte[7];

      for (int i = 0; i < Heslo.Length; i++)
      {
        StringToArray(Heslo[i], m);
        bw.Write(m, 0, 6);
      }
      CRC = ComputeCRC(memStream,StartPosition,memStream.Position);
      bw.Write(CRC);

      return memStream;
    }
  }
}
