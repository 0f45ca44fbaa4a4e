/*
 * Reads and writes a HeslaFabric and a CryptKeysFabric packed behind a fixed header. Deserialize
 * needs a stream of at least 512 bytes whose first UInt32 is 0x204400 and whose
 * AHoHASP.HASP.HaspInfo.Je_VYVOJ_CELY flag is true. It then skips 21 bytes and branches on a type
 * byte. Type 0xff is a length-prefixed buffer passed through DecryptAES_ECB. Type 0xfe is a fixed
 * 488-byte block passed through DekryptujHWKlicAutorizacni. Serialize writes only the 0xfe form.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  [Serializable]
  public class ContentHeslaKlice : EntityFabric
  {
    public HeslaFabric Password = new HeslaFabric();
    public CryptKeysFabric Keys = new CryptKeysFabric();

    private ushort delkaValue = 302;

    [XmlIgnore]
    public override ushort Delka
    {
      get { return delkaValue; }
      internal set { delkaValue = value; }
    }


    public ContentHeslaKlice() { }
    public ContentHeslaKlice(MemoryStream memStream) : base(memStream) { }

    public override string ToString()
    {
      return "Password " + (Password?.Heslo?[0]??"") + "   " + (Password?.Heslo?[1] ?? "") + " " + Password?.Heslo?[2] + " " + Password?.Heslo?[3] + " " + Password?.Heslo?[4] + " " + Password?.Heslo?[5] + "   Keys ";
    }
    public void Align()
    {
      Password?.Align();
      Keys?.Align();
    }

    public override long  Deserialize(MemoryStream memStream)
    {
      BinaryReader br;
      MemoryStream tmpMS = new MemoryStream();
      byte[] buffer;
      AHoHASP.ClassCryptKeys m_crypt = new AHoHASP.ClassCryptKeys();

      br = new BinaryReader(memStream);

      this.StartPosition = memStream.Position;
      this.TimeStamp = DateTime.Now;

      // Both parts are reset first, so a stream that fails any header check leaves them as Clear
      // left them, not holding earlier values.
      this.Align();
      Password.Clear();
      Keys.Clear();


      if (memStream.Length >= 512)
      {
        if (br.ReadUInt32() == 0x204400)
        {
          br.ReadBytes(21);
          byte typ = br.ReadByte();
          if (AHoHASP.HASP.HaspInfo.Je_VYVOJ_CELY)
          {
            if (typ == 0xff)
            {
              UInt16 delka = br.ReadUInt16();
              buffer = br.ReadBytes(delka);

              if (delka != 0)
                buffer = m_crypt.DecryptAES_ECB(buffer);

              tmpMS = new MemoryStream(buffer);
              br = new BinaryReader(tmpMS);
              br.ReadUInt16();
              br.ReadBytes(8);
              Password.Deserialize(tmpMS);
              // Each part's Deserialize ends after its two-byte CRC. Stepping back two bytes makes
              // the next part start over that CRC, the same overlap Serialize produces.
              tmpMS.Position -= 2;
              Keys.Deserialize(tmpMS);
              tmpMS.Position -= 2;

              // This branch skips CRC checking, zeroing both CRCs and flagging them as matching.
              Password.CRC = Keys.CRC = 0;
              Password.isOK_CRC = Keys.IsOK_CRC = true;
            }
            if (typ == 0xfe)
            {
              MemoryStream ms_pass = new MemoryStream();
              MemoryStream ms_keys = new MemoryStream();
              BinaryWriter bw_pass = new BinaryWriter(ms_pass);
              BinaryWriter bw_keys = new BinaryWriter(ms_keys);

              //Delka
              br.ReadUInt16();

              tmpMS = new MemoryStream(m_crypt.DekryptujHWKlicAutorizacni(br.ReadBytes(488)));

              br = new BinaryReader(tmpMS);

              // Each part's stream is rebuilt as its Delka - 2 data bytes plus a two-byte CRC. The
              // stored CRCs follow marker 23205; without the marker both get zero, which their
              // Deserialize compares with the recomputed value.
              bw_pass.Write(br.ReadBytes(Password.Delka - 2));
              bw_keys.Write(br.ReadBytes(Keys.Delka - 2));
              if (br.ReadUInt16() == 23205)
              {
                bw_pass.Write(br.ReadBytes(2));
                bw_keys.Write(br.ReadBytes(2));
              }
              else
              {
                bw_pass.Write(new byte[2]);
                bw_keys.Write(new byte[2]);
              }
              // Rewinds so each part reads from its own start.
              ms_pass.Position = 0;
              ms_keys.Position = 0;

              Password.Deserialize(ms_pass);
              Keys.Deserialize(ms_keys);
            }
          }
        }
      }

      return memStream.Position;
    }


    public override MemoryStream Serialize(MemoryStream memStream)
    {
      AHoHASP.ClassCryptKeys m_crypt = new AHoHASP.ClassCryptKeys();
      BinaryWriter bw = new BinaryWriter(memStream);

      this.StartPosition = memStream.Position;
      this.Align();

      MemoryStream tmpMS = new MemoryStream();
      BinaryWriter tmp_bw = new BinaryWriter(tmpMS);

      Password.Serialize(tmpMS);
      // Backs up over each part's CRC so the next write overwrites it. The CRCs are instead
      // written together after marker 23205, where the 0xfe read path looks for them.
      tmpMS.Position -= 2;

      Keys.Serialize(tmpMS);
      tmpMS.Position -= 2;

      tmp_bw.Write((UInt16)23205);
      tmp_bw.Write(Password.CRC);
      tmp_bw.Write(Keys.CRC);
      tmp_bw.Write(new byte[70]);

      bw.Write((UInt32)0x204400);
      bw.Write(new byte[21]);
      bw.Write((byte)0xfe);

      // The length field counts only the two parts' data bytes, not the marker, CRCs or 70-byte
      // padding that go into the block passed to KryptujHWKlicAutorizacni.
      bw.Write((UInt16)(Password.Delka - 2 + Keys.Delka - 2));
      bw.Write(m_crypt.KryptujHWKlicAutorizacni(tmpMS.ToArray()));

      return memStream;
    }
  }
}
