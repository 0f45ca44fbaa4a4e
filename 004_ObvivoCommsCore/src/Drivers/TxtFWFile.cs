/*
 * Loads and saves a text firmware image, in which a line starting with '@' gives a hex start
 * address and the lines after it hold that block's hex bytes. Loading splits the text into
 * address-tagged blocks, drops empty ones and sorts them by address. A shared read pointer then
 * lets callers pull the image out piece by piece, starting after Reset, until IsEOF reports the
 * end.
 */
using System;
using Obvivo.Comms.Core.DataFabric;

using System.IO;
using System.Linq;
using Obvivo.Comms.Core.Devices;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using System.Collections.Generic;

namespace Obvivo.Comms.Core.Drivers
{
  public class TxtFWFile
  {
    public class FWBlock
    {
      public List<byte> Block = new List<byte>();
      public UInt32 Address;
      public FWBlock(UInt32 addresa, String hexByte)
      {
        this.Address = addresa;
        HexDecode(hexByte);
      }
      /// <summary>
      /// Exclusive end address: a block at 0x100 holding 0x20 bytes ends at 0x120.
      /// </summary>
      public UInt32 Address_End { get { return (UInt32)(Address + Block.Count); } }
      public override String ToString()
      {
        return "@" + Address.ToString("X4") + " " + BitConverter.ToString(Block.Take<byte>(10).ToArray());
      }
      public void Clear()
      {
        Block = new List<byte>();
      }
      public void HexDecode(String hexByte)
      {
        // Spaces are removed so every two characters form one byte, e.g. "0A 1B" becomes 0x0A,
        // 0x1B.
        hexByte = hexByte.Replace(" ", String.Empty);
        // tady převést HEX na byte a ty uložit do Block
        for (int i = 0; i < hexByte?.Length; i += 2)
          Block.Add(Convert.ToByte(hexByte.Substring(i, 2), 16));
      }
    }

    /// <summary>
    /// Absolute address of the next byte that GetBlok will return.
    /// </summary>
    public UInt32 AdresaUkazovatka;
    public List<FWBlock> bloky = new List<FWBlock>();

    public TxtFWFile() { }
    public TxtFWFile(String FileNameDownloadSW)
    {
      NactiTxtFW(FileNameDownloadSW);
    }
    public TxtFWFile(Object FileDownloadSW)
    {
      NactiTxtFW(FileDownloadSW);
    }

    /// <summary>
    /// Because loading sorts the blocks, the first block has the lowest address.
    /// </summary>
    public void Reset()
    {
      AdresaUkazovatka = 0;
      if (bloky.Count > 0)
        AdresaUkazovatka = bloky[0].Address;
    }
    public Boolean IsEOF()
    {
      if (bloky.Count == 0)
        return true;
      FWBlock b = bloky.Last<FWBlock>();
      // The last block in sorted order ends highest, so the pointer is past all data once it
      // reaches that block's end.
      return AdresaUkazovatka >= b.Address_End;
    }

    /// <summary>
    /// Returns bytes from just one block and never crosses into the next. Example: the pointer is
    /// at 0x110 in a block spanning 0x100 to 0x120, and MaxDlzka is 64. The length becomes min(64,
    /// 16) = 16, so the bytes at offset 0x10 are returned and the pointer moves to 0x120. Past the
    /// end, it returns an empty array.
    /// </summary>
    public Byte[] GetBlok(Int32 MaxDlzka)
    {
      var data = new List<byte>();
      foreach (FWBlock b in bloky)
      {
        if (AdresaUkazovatka >= b.Address_End)
          continue;
        // A pointer sitting in a gap between blocks jumps to the next block's start.
        AdresaUkazovatka = Math.Max(AdresaUkazovatka, b.Address);
        MaxDlzka = (Int32)Math.Min(MaxDlzka, (Int64)(b.Address_End - AdresaUkazovatka));
        data = b.Block.GetRange((Int32)(AdresaUkazovatka - b.Address), MaxDlzka);
        AdresaUkazovatka += (UInt32)MaxDlzka;
        break;
      }
      return data.ToArray();
    }
    public Byte[] GetBlok(UInt32 Ukazovatko, Int32 MaxDlzka)
    {
      this.AdresaUkazovatka = Ukazovatko;
      return GetBlok(MaxDlzka);
    }

    /// <summary>
    /// Counts only stored bytes, so the gaps between blocks are not included.
    /// </summary>
    public UInt32 CistaDelka()
    {
      return (UInt32)bloky.Sum<TxtFWFile.FWBlock>((TxtFWFile.FWBlock b) => b.Block.Count);
    }

    public void UlozTxtFW(String FileNameDownloadSW)
    {
      var data = new List<String>();
      foreach (FWBlock b in bloky)
      {
        data.Add(@"@" + b.Address.ToString("X4"));
        String txt = BitConverter.ToString(b.Block.ToArray()).Trim().Replace('-', ' ');
        // 48 characters of "XX " text hold 16 bytes, so each output line carries 16 bytes.
        while (txt.Length > 48)
        {
          data.Add(txt.Substring(0, 48).Trim());
          txt = txt.Remove(0, 48).Trim();
        }
        // Any remainder, even a single byte of two characters, is written as the block's last line.
        if (txt.Length > 0)
          data.Add(txt);
      }
      File.WriteAllLines(FileNameDownloadSW, data.ToArray());
    }
    public void NactiTxtFW(Object FileTxtFW)
    {
      bloky = new List<FWBlock>();
      UInt32 Address = 0;
      String hexByte = String.Empty;
      foreach (String txtLine in new FileMemory(FileTxtFW).ReadAllLines())
      {
        if (txtLine.Length < 2)
          continue;
        if (txtLine[0] == '@') // je to adresa
        {
          // Bytes read before the first '@' line are stored at address 0. Empty blocks produced
          // here are removed below.
          bloky.Add(new FWBlock(Address, hexByte));
          Address = UInt32.Parse(txtLine.Substring(1, txtLine.Length - 1), System.Globalization.NumberStyles.AllowHexSpecifier);
          hexByte = String.Empty;
        }
        else
          hexByte += txtLine;
      }
      bloky.Add(new FWBlock(Address, hexByte));
      // pak je potřeba vyhodit prázdné bloky
      bloky.RemoveAll(blok => blok.Block.Count == 0);
      // Sorting keeps Reset, IsEOF and GetBlok working when the file lists blocks out of address
      // order.
      bloky.Sort((prvni, druhy) => prvni.Address.CompareTo(druhy.Address));
    }
  }
}
