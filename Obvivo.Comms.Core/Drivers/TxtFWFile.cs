/*
 * Loads a text firmware image made of "@hex address" lines followed by lines of hex bytes into
 * blocks sorted by address, and writes it back in the same layout. NactiTxtFW reads the lines
 * through FileMemory, builds one FWBlock per address line, then drops empty blocks and sorts the
 * rest. Reset moves the shared cursor AdresaUkazovatka to the first block. Each GetBlok call then
 * returns bytes from the block holding or following the cursor and advances the cursor, until
 * IsEOF reports that the cursor has passed the last block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Obvivo.Comms.Core.Drivers
{
	public class TxtFWFile
	{
		public List<FWBlock> bloky = new List<FWBlock>();
		public uint AdresaUkazovatka;

		public TxtFWFile()
		{
		}
		
		public TxtFWFile(string FileNameDownloadSW)
		{
			NactiTxtFW(FileNameDownloadSW);
		}
		

		public TxtFWFile(object FileDownloadSW)
		{
			NactiTxtFW(FileDownloadSW);
		}
		public class FWBlock
			{
				public uint Address;

				/// <summary>
				/// The end address is exclusive, so a block at 0x100 with 16 bytes ends at 0x110.
				/// </summary>
				public uint Address_End
				{
					get
					{
						return this.Address + (uint)this.Block.Count;
					}
				}

				public List<byte> Block = new List<byte>();

				public FWBlock(uint addresa, string hexByte)
				{
					this.Address = addresa;
					this.HexDecode(hexByte);
				}

				public override string ToString()
				{
					return "@" + this.Address.ToString("X") + ": " + BitConverter.ToString(this.Block.Take(10).ToArray<byte>());
				}

				public void Clear()
				{
					this.Block = new List<byte>();
				}

				/// <summary>
				/// Spaces are removed first, then each pair of characters is parsed as one hex
				/// byte, so "0A 1F" yields 0x0A and 0x1F.
				/// </summary>
				public void HexDecode(string hexByte)
				{
					hexByte = hexByte.Replace(" ", "");
					int pos = 0;
					while (pos < hexByte?.Length)
					{
						this.Block.Add(Convert.ToByte(hexByte.Substring(pos, 2), 16));
						pos += 2;
					}
				}
			}
		
		public void Reset()
		{
			this.AdresaUkazovatka = 0U;
			if (this.bloky.Count > 0)
			{
				this.AdresaUkazovatka = this.bloky[0].Address;
			}
		}

		public bool IsEOF()
		{
			if (this.bloky.Count == 0)
			{
				return true;
			}
			TxtFWFile.FWBlock fwblock = this.bloky.Last<TxtFWFile.FWBlock>();
			return this.AdresaUkazovatka >= fwblock.Address_End;
		}

		public byte[] GetBlok(int MaxDlzka)
		{
			List<byte> list = new List<byte>();
			foreach (TxtFWFile.FWBlock fwblock in this.bloky)
			{
				if (this.AdresaUkazovatka < fwblock.Address_End)
				{
					// If the cursor sits in a gap before this block, it jumps to the block's start
					// address.
					this.AdresaUkazovatka = Math.Max(this.AdresaUkazovatka, fwblock.Address);
					// The length is capped at the bytes left in this block, so one call never
					// spans two blocks: a cursor at 0x108 in a block ending at 0x110 with MaxDlzka
					// 32 returns 8 bytes.
					MaxDlzka = (int)Math.Min((long)MaxDlzka, (long)((ulong)fwblock.Address_End - (ulong)this.AdresaUkazovatka));
					list = fwblock.Block.GetRange((int)(this.AdresaUkazovatka - fwblock.Address), MaxDlzka);
					this.AdresaUkazovatka += (uint)MaxDlzka;
					break;
				}
			}
			return list.ToArray();
		}

		public byte[] GetBlok(uint Ukazovatko, int MaxDlzka)
		{
			this.AdresaUkazovatka = Ukazovatko;
			return this.GetBlok(MaxDlzka);
		}

		public uint CistaDelka()
		{
			return (uint)this.bloky.Sum((TxtFWFile.FWBlock t) => t.Block.Count);
		}

		public void UlozTxtFW(string FileNameDownloadSW)
		{
			List<string> list = new List<string>();
			foreach (TxtFWFile.FWBlock fwblock in this.bloky)
			{
				list.Add("@" + fwblock.Address.ToString("X4"));
				string text = BitConverter.ToString(fwblock.Block.ToArray()).Trim().Replace("-", " ");
				// Each 48-character slice is 16 "XX " groups, and the trailing space is trimmed
				// off.
				while (text.Length > 48)
				{
					list.Add(text.Substring(0, 48).Trim());
					text = text.Remove(0, 48).Trim();
				}
				if (text.Length > 0)
				{
					list.Add(text);
				}
			}
			File.WriteAllLines(FileNameDownloadSW, list.ToArray());
		}

		public void NactiTxtFW(object FileTxtFW)
		{
			this.bloky = new List<TxtFWFile.FWBlock>();
			uint addresa = 0U;
			string text = string.Empty;
			foreach (string line in new FileMemory(FileTxtFW).ReadAllLines())
			{
				if (line.Length >= 2)
				{
					if (line[0] == '@')
					{
						// An '@' line closes the bytes gathered so far under the previous address,
						// so data before the first '@' goes to address 0; the empty blocks this
						// creates are removed after the loop.
						this.bloky.Add(new TxtFWFile.FWBlock(addresa, text));
						addresa = uint.Parse(line.Substring(1, line.Length - 1), NumberStyles.AllowHexSpecifier);
						text = string.Empty;
					}
					else
					{
						// Lines shorter than two characters are skipped, and data lines are
						// concatenated, so one block may span many lines.
						text += line;
					}
				}
			}
			this.bloky.Add(new TxtFWFile.FWBlock(addresa, text));
			this.bloky.RemoveAll((TxtFWFile.FWBlock t) => t.Block.Count == 0);
			// Sorting lets Reset and IsEOF treat the first and last blocks as those with the
			// lowest and highest start addresses.
			this.bloky.Sort((TxtFWFile.FWBlock x, TxtFWFile.FWBlock y) => x.Address.CompareTo(y.Address));
		}
	}
}
