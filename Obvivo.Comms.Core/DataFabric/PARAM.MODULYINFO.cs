/*
 * Binary record types for device parameter data, nested in PARAM. Each class reads its fields from
 * a MemoryStream in a fixed order in Deserialize and writes them back in the same order in
 * Serialize, recording StartPosition and TimeStamp at the start of each call. Most multi-byte
 * values pass through PelmelioConvert helpers on both read and write, so the conversion used when
 * reading must match the one used when writing. MODULYINFO holds a length-prefixed list of
 * T_moduleInfo entries, each a port byte, an address byte and a T_moduleInfo_ID record, and
 * formats them as a module table whose slot labels depend on the whole list. PARAMAI7 groups seven
 * PARAMAI channel records and serves calibration gain and offset per channel. The PARAMDATCOMAMR
 * classes describe fixed-size device records whose unused byte runs are kept so that later offsets
 * stay right.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// Channel settings record of six 16-bit words (Delka 12): Rezerva, the Vlastnosti flags,
		/// two pulse widths, a measuring period and an output type. Rezerva is left out of XML and
		/// is always written as zero.
		/// </summary>
		public class KANAL_DO : OBJEKTDATA
		{
			[XmlIgnore]
			public ushort Rezerva;
			public ushort Vlastnosti;
			public ushort SirkaNeaktivnihoPulsu;
			public ushort SirkaAktivnihoPulsu;
			public ushort MericiPerioda;
			public ushort TypVystupu;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 12;

			#region Constructors

			public KANAL_DO() { }

			/// <summary>
			/// Reads the record at the stream's current position and leaves the stream 12 bytes
			/// further on.
			/// </summary>
			public KANAL_DO(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			#endregion

			#region Masks
			/// <summary>
			/// Flag views over Vlastnosti: Bit_Aktivni uses mask 0x0001 and Bit_KratkyPuls uses
			/// mask 0x0002. Setting one stores the result of SetBool back into Vlastnosti, so the
			/// XML-serialized Vlastnosti value carries the flags.
			/// </summary>
			public bool Bit_Aktivni
			{
				get { return GetBool(Vlastnosti, 0x0001); }
				set { this.Vlastnosti = SetBool(this.Vlastnosti, 0x0001, value); }
			}
			public bool Bit_KratkyPuls
			{
				get { return GetBool(Vlastnosti, 0x0002); }
				set { this.Vlastnosti = SetBool(this.Vlastnosti, 0x0002, value); }
			}
			#endregion

			public override string ToString()
			{
				return $"Vlastnosti={this.Vlastnosti}, SirkaNeaktivnihoPulsu={this.SirkaNeaktivnihoPulsu}, SirkaAktivnihoPulsu={this.SirkaAktivnihoPulsu}, MericiPerioda={this.MericiPerioda}, TypVystupu={this.TypVystupu}";
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binReader = new BinaryReader(memStream);

				// StartPosition and TimeStamp are set before any bytes are read, so StartPosition
				// marks the first byte of this record.
				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// The six words are read in the same order Serialize writes them, each passed
				// through PelmelioConvert.ProhodShort to match the conversion used in Serialize.
				this.Rezerva = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.Vlastnosti = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.SirkaNeaktivnihoPulsu = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.SirkaAktivnihoPulsu = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.MericiPerioda = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.TypVystupu = PelmelioConvert.ProhodShort(binReader.ReadUInt16());

				// Returns the position after the record, StartPosition plus 12, so a caller can go
				// straight on to the next record.
				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Rezerva is reset before writing, so the object's own Rezerva also becomes zero
				// after a Serialize call.
				Rezerva = 0;
				binWriter.Write(PelmelioConvert.ProhodShort(Rezerva));
				binWriter.Write(PelmelioConvert.ProhodShort(this.Vlastnosti));
				binWriter.Write(PelmelioConvert.ProhodShort(this.SirkaNeaktivnihoPulsu));
				binWriter.Write(PelmelioConvert.ProhodShort(this.SirkaAktivnihoPulsu));
				binWriter.Write(PelmelioConvert.ProhodShort(this.MericiPerioda));
				binWriter.Write(PelmelioConvert.ProhodShort(this.TypVystupu));

				return memStream;
			}
		}

		/// <summary>
		/// Six-byte record of a firmware word, a CRC word and an Id word. Unlike the other records
		/// here, it reads and writes the three words with BinaryReader and BinaryWriter directly,
		/// without PelmelioConvert, so they are little-endian.
		/// </summary>
		public class KLAVESNICE : OBJEKTDATA
		{
			[XmlIgnore]
			public ushort FW_Raw;
			/// <summary>
			/// Shows FW_Raw as high byte, dot, low byte; for example, 0x0203 gives "2.3". The
			/// setter splits on '.', so "2.3" gives (2 &lt;&lt; 8) + 3 = 515. The setter indexes
			/// d[1], so the text needs at least one dot.
			/// </summary>
			public string FW
			{
				get
				{
					int hi = FW_Raw >> 8;
					int lo = FW_Raw & 0xff;
					return hi.ToString() + '.' + lo.ToString();
				}
				set
				{
					var d = value.Split('.');
					this.FW_Raw = (ushort)((GetByteSafe(d[0]) << 8) +
										   GetByteSafe(d[1]));
				}
			}
			public ushort CRC;
			public ushort Id;
			[XmlIgnore]
			public byte[] Data;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 6;

			#region Constructors

			public KLAVESNICE() { }

			public KLAVESNICE(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			/// <summary>
			/// Seeks to the absolute offset before reading, which also moves the caller's stream
			/// position.
			/// </summary>
			public KLAVESNICE(MemoryStream memStream, int offset)
			{
				memStream.Position = offset;
				this.Deserialize(memStream);
			}

			#endregion

			/// <see cref="EntityFabric.ToString()"/>
			public override string ToString()
			{
				return "FW=" + this.FW + ", CRC=" + this.CRC.ToString("X") + ", Id=0x" + this.Id.ToString("X");
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				this.FW_Raw = binReader.ReadUInt16();
				this.CRC = binReader.ReadUInt16();
				this.Id = binReader.ReadUInt16();

				// Delka becomes the number of bytes just consumed (6). The stream then rewinds so
				// that the same six raw bytes are copied into Data, which leaves the position once
				// more at StartPosition + 6.
				this.Delka = (ushort)(memStream.Position - StartPosition);
				memStream.Position = StartPosition;
				this.Data = binReader.ReadBytes(this.Delka);

				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Data is not written here; only the three fields go to the stream.
				binWriter.Write(this.FW_Raw);
				binWriter.Write(this.CRC);
				binWriter.Write(this.Id);

				return memStream;
			}
		}

		/// <summary>
		/// Six-byte record: a 16-bit KonstantaVF followed by a 32-bit PretoceniVF, converted with
		/// ProhodShort and ProhodLong respectively. Only a parameterless constructor exists, so
		/// callers must call Deserialize explicitly.
		/// </summary>
		public class KONSTANTAVFPRETOCENI : OBJEKTDATA
		{
			public ushort KonstantaVF;
			public uint PretoceniVF;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 6;

			#region Constructors

			public KONSTANTAVFPRETOCENI() { }

			#endregion

			public override string ToString()
			{
				return $"KonstantaVF={KonstantaVF}, PretoceniVF={PretoceniVF}";
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				this.KonstantaVF = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.PretoceniVF = PelmelioConvert.ProhodLong(binReader.ReadUInt32());

				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				binWriter.Write(PelmelioConvert.ProhodShort(this.KonstantaVF));
				binWriter.Write(PelmelioConvert.ProhodLong(this.PretoceniVF));

				return memStream;
			}
		}

		/// <summary>
		/// One entry of the module list: the port Typ and the Address come from the two bytes
		/// before a T_moduleInfo_ID record. Because this is a struct, an entry taken from a List is
		/// a copy, and changing a field on that copy does not change the list.
		/// </summary>
		public struct T_moduleInfo
		{
			public Enums.ZARIZENIPORT Typ;
			public byte Address;
			public PARAM.T_moduleInfo_ID modul;
			/// <summary>
			/// Battery ID the module reports (Prepare_Battery_EEPROM matches it); the module record
			/// read here carries none, so it stays null.
			/// </summary>
			public string moduleBatteryID;

			public string AddressStr()
			{
				// A numeric Typ value of 2 or less shows the address; any higher value shows an
				// empty string.
				if ((int)Typ <= 2)
					return Address.ToString();
				return "";
			}

			/// <summary>
			/// Maps port and address to a slot label. IB0, IB1 and COM1 have fixed labels, while on
			/// I2C1 the address picks the slot. Address 170 becomes SLOT5 when the list holds a
			/// module at I2C1 address 162 (which is itself SLOT4) and SLOT4 otherwise. Unknown
			/// addresses and unlisted ports give an empty string.
			/// </summary>
			public string LinkaStr(bool JePWR2, Enums.TYP TypConstParam)
			{
				string result = "";
				switch (Typ)
				{
					case Enums.ZARIZENIPORT.IB0:
						result = "IB0";
						break;
					case Enums.ZARIZENIPORT.IB1:
						result = "IB1";
						break;
					case Enums.ZARIZENIPORT.COM1:
						result = "SLOT1";
						break;
					case Enums.ZARIZENIPORT.I2C1:
						switch (Address)
						{
							case 168:
								result = "SLOT0";
								break;
							case 164:
								result = "SLOT1";
								break;
							case 166:
								result = "SLOT2";
								break;
							case 174:
								result = "SLOT3";
								break;
							case 162:
								result = "SLOT4";
								break;
							case 170:
								result = JePWR2 ? "SLOT5" : "SLOT4";
								break;
						}
						// For the KONSTNANOELCOR3 and KONSTLITEELCOR3 parameter types, only
						// address 168 (SLOT0) keeps its label. For example, address 164 becomes ""
						// instead of SLOT1.
						if (Address != 168 && Enums.In(TypConstParam, new Enums.TYP[] { Enums.TYP.KONSTNANOELCOR3, Enums.TYP.KONSTLITEELCOR3 }))
							result = "";
						break;
					case Enums.ZARIZENIPORT.COM2:
					case Enums.ZARIZENIPORT.NoBus:
					case Enums.ZARIZENIPORT.I2C2:
						result = "";
						break;
				}
				return result;
			}

			public override string ToString()
			{
				// Because of modul?., a null modul prints as empty brackets instead of throwing.
				return "Typ=" + Typ.ToString() + ", Address=" + Address.ToString() + ", [" + modul?.ToString() + "]";
			}
		}

		/// <summary>
		/// Module list record: a 16-bit length prefix, counted from StartPosition and including its
		/// own two bytes, followed by entries until that length is used up. Data keeps the raw
		/// entry bytes without the prefix.
		/// </summary>
		public class MODULYINFO : EntityFabric
		{
			public List<PARAM.T_moduleInfo> Moduly = new List<PARAM.T_moduleInfo>();

			/// <summary>
			/// True when any module sits on I2C1 at address 162; LinkaStr uses this to label
			/// address 170 as SLOT5.
			/// </summary>
			public bool JePWR2
			{
				get
				{
					return this.Moduly.Exists(t => t.Typ == Enums.ZARIZENIPORT.I2C1 && t.Address == 162);
				}
			}

			/// <summary>
			/// Raw bytes after the length prefix; Deserialize, Append and Serialize each refresh
			/// this array.
			/// </summary>
			[XmlIgnore]
			public byte[] Data = new byte[0];
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 2;

			#region Constructors

			public MODULYINFO() { }

			public MODULYINFO(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			public MODULYINFO(MemoryStream memStream, int offset)
			{
				memStream.Position = offset;
				this.Deserialize(memStream);
			}

			#endregion

			/// <summary>
			/// Assumes each entry has a non-null modul.
			/// </summary>
			public override string ToString()
			{
				string result = string.Empty;

				foreach (var modul in this.Moduly)
				{
					result += '[' + modul.modul.serialNo.ToString() + ", " + modul.modul.moduleName.Trim() + "], ";
				}
				return result;
			}

			public string ToString(Enums.TYP TypConstParam)
			{
				// The header row appears only when there is at least one module. Data rows use the
				// same column widths so the table lines up, with serialNo zero-padded to ten
				// digits and moduleID shown as four hex digits.
				string result = ResourceString.GetString("SKonfiguraceModulu");
				if (this.Moduly.Count > 0)
					result += String.Format("{0,-8} {1,-5} {2,-16} {3,-10}   {4,-16} {5,-5} {6,-4}",
									ResourceString.GetString("sConfModulesCol1"),
									ResourceString.GetString("sConfModulesCol2"),
									ResourceString.GetString("sConfModulesCol3"),
									ResourceString.GetString("sConfModulesCol4"),
									ResourceString.GetString("sConfModulesCol5"),
									ResourceString.GetString("sConfModulesCol6"),
									ResourceString.GetString("sConfModulesCol7")) + Environment.NewLine;
				// JePWR2 scans the whole list again for every row, and a null modul on any entry
				// throws here.
				foreach (var modul in this.Moduly)
				{
					result += String.Format("{0,-8} {1,-5} {2,-16} {3:D10}   {4,-16} {5,-5} {6:X4}",
						modul.LinkaStr(this.JePWR2, TypConstParam),   //Alokace
						modul.AddressStr(),                           //Slot
						modul.modul.moduleName,                   //Název
						modul.modul.serialNo,                     //Série
						modul.modul.customersMod,                 //Varianta
						modul.modul.PCBver,                       //PCB
						modul.modul.moduleID) + Environment.NewLine;   //ID
				}
				return result;
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				var binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Starts a fresh list, so a second Deserialize replaces the entries instead of
				// extending them; Append is the path that extends.
				this.Moduly = new List<T_moduleInfo>();
				this.Delka = binReader.ReadUInt16();
				// If the prefix claims more bytes than remain from StartPosition, Delka is clamped
				// to the stream's remainder and the position rewinds to StartPosition. For
				// example, a stream of length 50 with start 0 and prefix 80 gives Delka 50, and
				// reading restarts at offset 0.
				if (this.Delka > memStream.Length - StartPosition)
				{
					memStream.Position = StartPosition;
					this.Delka = (ushort)(memStream.Length - StartPosition);
				}

				// Loops while the bytes consumed since StartPosition are fewer than Delka. After
				// the prefix the count is already 2, so a prefix of 2 yields no entries. Each
				// T_moduleInfo_ID consumes its own bytes from the same stream.
				while (memStream.Position - StartPosition < this.Delka)
				{
					T_moduleInfo tmpModul = new T_moduleInfo() {
						Typ = (Enums.ZARIZENIPORT)binReader.ReadByte(),
						Address = binReader.ReadByte(),
						modul = new T_moduleInfo_ID(memStream)
					};
					this.Moduly.Add(tmpModul);
				}
				// Delka is reset to what was actually consumed, which can exceed the prefix if the
				// last entry ran past it. Data then re-reads Delka - 2 bytes from just after the
				// prefix, leaving the position at the end of the entries.
				this.Delka = (ushort)(memStream.Position - StartPosition);
				memStream.Position = StartPosition + 0x02;
				this.Data = binReader.ReadBytes(this.Delka - 2);

				return memStream.Position;
			}

			/// <summary>
			/// Adds entries from a follow-up stream, reading from the current position to the
			/// stream end, adding to Moduly and concatenating onto Data.
			/// </summary>
			public long Append(MemoryStream memStream)
			{
				var binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Reads entries until the stream ends; this path expects no length prefix.
				while (memStream.Position < memStream.Length)
				{
					T_moduleInfo tmpModul = new T_moduleInfo();
					tmpModul.Typ = (Enums.ZARIZENIPORT)binReader.ReadByte();
					tmpModul.Address = binReader.ReadByte();
					tmpModul.modul = new PARAM.T_moduleInfo_ID(memStream);
					this.Moduly.Add(tmpModul);
				}
				// Delka grows by the bytes read in this call. The stream then rewinds to where
				// this call began so the raw bytes can be concatenated onto Data.
				this.Delka = (ushort)(this.Delka + (ushort)(memStream.Position - StartPosition));
				memStream.Position = this.StartPosition;
				this.Data = Enumerable.Concat(this.Data, binReader.ReadBytes(this.Delka)).ToArray();

				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				var binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Writes the current Delka as the prefix, then the entries, each of which needs a
				// non-null modul. ZapisDelku runs after the entries, and Data is read back as
				// Delka - 2 bytes starting after the prefix.
				binWriter.Write(this.Delka);
				foreach (var modul in this.Moduly)
				{
					binWriter.Write((byte)modul.Typ);
					binWriter.Write(modul.Address);
					modul.modul.Serialize(memStream);
				}
				this.ZapisDelku(memStream, 0);
				memStream.Position = StartPosition + 0x02;
				this.Data = new byte[this.Delka - 2];
				memStream.Read(this.Data, 0, this.Data.Length);

				return memStream;
			}
		}

		/// <summary>
		/// Analog input channel record of 16 bytes: TypKanalu, an unused word, gain and offset
		/// corrections as two 4-byte floats converted by HonzaFloatToFloat and FloatToHonzaFloat,
		/// and two unused words. The unused words are still read and written so the record keeps
		/// its size.
		/// </summary>
		public class PARAMAI : PARAM.OBJEKTDATA
		{
			public ushort TypKanalu;
			[XmlIgnore]
			public ushort Nevyuzito1;
			public float KorekceZesileni;
			public float KorekceOfset;
			[XmlIgnore]
			public ushort Nevyuzito2;
			[XmlIgnore]
			public ushort Nevyuzito3;
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 16;

			#region Constructors

			public PARAMAI() { }

			public PARAMAI(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			#endregion

			public override string ToString()
			{
				return $"TypKanalu={this.TypKanalu}, KorekceZesileni={KorekceZesileni}, KorekceOfset={KorekceOfset}";
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				this.TypKanalu = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.Nevyuzito1 = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				// Each float is read as four raw bytes and converted starting at index 0 of that
				// array.
				this.KorekceZesileni = PelmelioConvert.HonzaFloatToFloat(binReader.ReadBytes(0x04), 0);
				this.KorekceOfset = PelmelioConvert.HonzaFloatToFloat(binReader.ReadBytes(0x04), 0);
				this.Nevyuzito2 = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.Nevyuzito3 = PelmelioConvert.ProhodShort(binReader.ReadUInt16());

				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				binWriter.Write(PelmelioConvert.ProhodShort(this.TypKanalu));
				binWriter.Write(PelmelioConvert.ProhodShort(this.Nevyuzito1));
				binWriter.Write(PelmelioConvert.FloatToHonzaFloat(this.KorekceZesileni));
				binWriter.Write(PelmelioConvert.FloatToHonzaFloat(this.KorekceOfset));
				binWriter.Write(PelmelioConvert.ProhodShort(this.Nevyuzito2));
				binWriter.Write(PelmelioConvert.ProhodShort(this.Nevyuzito3));

				return memStream;
			}
		}

		/// <summary>
		/// Seven PARAMAI channels back to back (7 × 16 = 112 bytes), plus a JeMeren flag per
		/// channel that is not part of the binary record.
		/// </summary>
		public class PARAMAI7 : PARAM.EntityModul
		{
			[XmlArrayItem("ParamAI")]
			public PARAM.PARAMAI[] ParamAI = new PARAMAI[7];
			[XmlArrayItem("JeMeren")]
			public bool[] JeMeren = new bool[7];
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 112;

			#region Constructors

			/// <summary>
			/// Align fills all seven slots, so indexing a channel does not hit null after
			/// construction.
			/// </summary>
			public PARAMAI7()
			{
				Align();
			}

			#endregion

			public override string ToString()
			{
				// Only the first three channels and flags appear in the text.
				return string.Concat("[", this.ParamAI?[0]?.ToString(), ", ", this.ParamAI?[1]?.ToString(), ", ", this.ParamAI?[2]?.ToString(), "][",
					this.JeMeren[0].ToString(), ", ", this.JeMeren[1].ToString(), ", ", this.JeMeren[2].ToString(), "]");
			}

			public override void ClearKanaly()
			{
				// Dropping the array and then aligning creates seven new default channels. JeMeren
				// keeps its values, because Array.Resize preserves existing elements.
				this.ParamAI = null;
				this.Align();
			}

			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				// analog.Vstup is the channel index and must be from 0 to 6.
				_digit = ParamAI[analog.Vstup].KorekceZesileni;
				_offset = ParamAI[analog.Vstup].KorekceOfset;
			}

			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				ParamAI[analog.Vstup].KorekceZesileni = _digit;
				ParamAI[analog.Vstup].KorekceOfset = _offset;
			}

			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				// Serializes the whole object and reads eight bytes at 0x0008 + Vstup ×
				// ParamAI[0].Delka. For example, Vstup 2 gives 8 + 2 × 16 = 40, and that offset is
				// also returned through AdresaRAM.
				var binReader = new BinaryReader(this.Serialize());

				AdresaRAM = (ushort)(0x0008 + analog.Vstup * (ParamAI[0].Delka));
				binReader.BaseStream.Position = AdresaRAM;
				return binReader.ReadBytes(0x0008);
			}

			public override byte AdresaCidla(PARAM.VELICINADATA analog)
			{
				// Under an HWOPTIONMELCOR2 parent, the sensor address is the input plus two; for
				// example, Vstup 1 gives 3. Otherwise, including when Parent is null, it is Vstup
				// itself.
				if (analog.Parent?.Typ == Enums.TYP.HWOPTIONMELCOR2)
				{
					return (byte)(analog.Vstup + 0x02);
				}
				return analog.Vstup;
			}

			public override uint AdresaActual(VELICINADATA analog)
			{
				throw new Exception("Function AdresaActual is not implemented in class " + this.GetType().Name);
			}

			public void Align()
			{
				// Array.Resize trims or extends each array to seven elements, creating it if it is
				// null. Empty slots are then filled with default PARAMAI objects, while existing
				// channels are kept.
				Array.Resize(ref this.ParamAI, 0x0007);
				Array.Resize(ref this.JeMeren, 0x0007);
				for (int i = 0; i < this.ParamAI.Length; i++)
				{
					if (this.ParamAI[i] == null)
						this.ParamAI[i] = new PARAMAI();
				}
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Align runs first so all seven channel objects exist. Each one then reads its 16
				// bytes in order, reusing the existing objects.
				this.Align();
				for (int i = 0; i < this.ParamAI.Length; i++)
				{
					this.ParamAI[i].Deserialize(memStream);
				}

				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Aligning before writing makes sure no channel is missing, so every one of the
				// seven is written in order.
				this.Align();
				for (int i = 0; i < this.ParamAI.Length; i++)
				{
					this.ParamAI[i].Serialize(memStream);
				}
				return memStream;
			}
		}

		/// <summary>
		/// Fixed device record read and written field by field. The Nevyuzito runs are kept so that
		/// every later field stays at its offset. The fixed parts total 100 bytes plus CasRaw, so
		/// an eight-byte CasRaw matches Delka 108.
		/// </summary>
		public class PARAMDATCOMAMR1 : PARAM.PARAMZarizeni
		{
			[XmlIgnore]
			public byte[] Nevyuzito1 = new byte[0x0a];
			public ushort TypBaterie;
			public uint MaxKapacitaTyp1;
			public uint MaxKapacitaTyp2;
			public uint MinKapacita;
			public ushort SamovybijeniTyp1;
			public ushort SamovybijeniTyp2;
			[XmlIgnore]
			public byte[] Nevyuzito2 = new byte[0x0c];
			public float KapacitaBateriePercent;
			public ushort NapajeciNapeti;
			public ushort OkamzityProud;
			public ushort PrumernyProud;
			public uint KapacitaBaterie;
			[XmlIgnore]
			public byte Nevyuzito3;
			public byte StatusDS2756;
			[XmlIgnore]
			public byte[] Nevyuzito4 = new byte[0x14];
			[XmlIgnore]
			public byte Nevyuzito5;
			[XmlIgnore]
			public byte[] Nevyuzito6 = new byte[0x04];
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 108;

			#region Constructors

			public PARAMDATCOMAMR1()
			{
				this.Align();
			}

			public PARAMDATCOMAMR1(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			#endregion

			public override string ToString()
			{
				return "VerzeSW=" + this.VerzeSW + ", CRC=0x" + this.CRCProgramu.ToString("X4") + ", Cas=" + this.Cas.ToString() + ", Teplota=" + this.InterniTeplota.ToString();
			}

			public override void RebuildParent(OBJEKTDATA parent)
			{
				base.RebuildParent(parent);
			}

			/// <summary>
			/// Clears only the battery type, capacity and self-discharge settings; all other fields
			/// keep their values.
			/// </summary>
			public override void ClearKanaly()
			{
				this.TypBaterie = 0;
				this.MaxKapacitaTyp1 = 0;
				this.MaxKapacitaTyp2 = 0;
				this.MinKapacita = 0;
				this.SamovybijeniTyp1 = 0;
				this.SamovybijeniTyp2 = 0;
			}

			/// <summary>
			/// Deserialize sizes its reads by each array's current Length, so Align runs first to
			/// give those arrays their layout lengths.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref this.VerzeHWRaw, 2);
				EntityFabric.Align(ref this.VerzeSWRaw, 2);
				EntityFabric.Align(ref this.Nevyuzito1, 0x0a);
				EntityFabric.Align(ref this.Nevyuzito2, 0x0c);
				EntityFabric.Align(ref this.Nevyuzito4, 0x14);
				EntityFabric.Align(ref this.Nevyuzito6, 0x04);
				EntityFabric.Align(ref this.CasNulovaniRaw, 8);
			}

			/// <see cref="EntityFabric.Deserialize(MemoryStream)"/>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binReader = new BinaryReader(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// The field order here must match Serialize exactly; moving or resizing any entry
				// shifts every field after it.
				this.Align();
				this.VerzeHWRaw = binReader.ReadBytes(this.VerzeHWRaw.Length);
				this.VerzeSWRaw = binReader.ReadBytes(this.VerzeSWRaw.Length);
				this.VyrobniCislo = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.CRCProgramu = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.Nevyuzito1 = binReader.ReadBytes(this.Nevyuzito1.Length);

				this.TypBaterie = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.MaxKapacitaTyp1 = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.MaxKapacitaTyp2 = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.MinKapacita = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.SamovybijeniTyp1 = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.SamovybijeniTyp2 = PelmelioConvert.ProhodShort(binReader.ReadUInt16());

				this.Nevyuzito2 = binReader.ReadBytes(this.Nevyuzito2.Length);
				// CasRaw is read by its current Length, like the padding arrays.
				this.CasRaw = binReader.ReadBytes(this.CasRaw.Length);
				this.Status = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.KapacitaBateriePercent = PelmelioConvert.HonzaFloatToFloat(binReader.ReadBytes(0x04), 0);

				this.NapajeciNapeti = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				// InterniTeplotaRaw sits between the supply voltage and the currents; ToString
				// shows it through InterniTeplota.
				this.InterniTeplotaRaw = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.OkamzityProud = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.PrumernyProud = PelmelioConvert.ProhodShort(binReader.ReadUInt16());
				this.KapacitaBaterie = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.Nevyuzito3 = binReader.ReadByte();
				this.StatusDS2756 = binReader.ReadByte();

				this.Nevyuzito4 = binReader.ReadBytes(this.Nevyuzito4.Length);
				this.KomunikacniHeslo = PelmelioConvert.ProhodLong(binReader.ReadUInt32());
				this.Nevyuzito5 = binReader.ReadByte();
				this.AdresaModulu = binReader.ReadByte();
				this.Nevyuzito6 = binReader.ReadBytes(this.Nevyuzito6.Length);

				// Delka is set to the number of bytes actually consumed.
				this.Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}

			/// <see cref="EntityFabric.Serialize(MemoryStream)"/>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binWriter = new BinaryWriter(memStream);

				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				// Align runs before writing, as in Deserialize, so the arrays written whole have
				// the sizes Deserialize reads.
				this.Align();
				binWriter.Write(this.VerzeHWRaw);
				binWriter.Write(this.VerzeSWRaw);
				binWriter.Write(PelmelioConvert.ProhodLong(this.VyrobniCislo));
				binWriter.Write(PelmelioConvert.ProhodShort(this.CRCProgramu));
				binWriter.Write(this.Nevyuzito1);
				binWriter.Write(PelmelioConvert.ProhodShort(this.TypBaterie));
				binWriter.Write(PelmelioConvert.ProhodLong(this.MaxKapacitaTyp1));
				binWriter.Write(PelmelioConvert.ProhodLong(this.MaxKapacitaTyp2));
				binWriter.Write(PelmelioConvert.ProhodLong(this.MinKapacita));
				binWriter.Write(PelmelioConvert.ProhodShort(this.SamovybijeniTyp1));
				binWriter.Write(PelmelioConvert.ProhodShort(this.SamovybijeniTyp2));
				binWriter.Write(this.Nevyuzito2);
				binWriter.Write(this.CasRaw);
				binWriter.Write(PelmelioConvert.ProhodShort(this.Status));
				binWriter.Write(PelmelioConvert.FloatToHonzaFloat(this.KapacitaBateriePercent));

				binWriter.Write(PelmelioConvert.ProhodShort(this.NapajeciNapeti));
				binWriter.Write(PelmelioConvert.ProhodShort(this.InterniTeplotaRaw));
				binWriter.Write(PelmelioConvert.ProhodShort(this.OkamzityProud));
				binWriter.Write(PelmelioConvert.ProhodShort(this.PrumernyProud));
				binWriter.Write(PelmelioConvert.ProhodLong(this.KapacitaBaterie));
				binWriter.Write(this.Nevyuzito3);
				binWriter.Write(this.StatusDS2756);

				binWriter.Write(this.Nevyuzito4);
				binWriter.Write(PelmelioConvert.ProhodLong(this.KomunikacniHeslo));
				binWriter.Write(this.Nevyuzito5);
				binWriter.Write(this.AdresaModulu);
				binWriter.Write(this.Nevyuzito6);
				return memStream;
			}
		}

		public partial class PARAMDATCOMAMR2 : PARAM.PARAMZarizeni
		{
			/// <summary>
			/// Fields of a 288-byte record (Delka); the Nevyuzito arrays are XML-ignored padding
			/// whose lengths Align sets.
			/// </summary>
			public short KalibraceCasu;
			public short KalibraceNapeti;
			[XmlIgnore]
			public byte[] Nevyuzito1 = new byte[4];
			[XmlIgnore]
			public byte[] Nevyuzito2 = new byte[3];
			[XmlIgnore]
			public byte[] Nevyuzito3 = new byte[31];
			[XmlIgnore]
			public byte[] Nevyuzito4 = new byte[4];
			public byte DO1_Pulz;
			public byte DO1_ImpTime;
			public byte PracovniRezim;
			[XmlIgnore]
			public byte Nevyuzito5;
			[XmlIgnore]
			public byte[] Nevyuzito6 = new byte[6];
			public ushort Status_AMR;
			[XmlIgnore]
			public byte[] Nevyuzito7 = new byte[16];
			public ushort DO1_imp_dluh;
			public ushort Device_Reg;
			public ushort NapajeciNapeti;
			public ushort KapacitaAkumulatoru;
			[XmlIgnore]
			public byte Nevyuzito8;
			[XmlIgnore]
			public byte[] Nevyuzito9 = new byte[4];
			[XmlIgnore]
			public byte Nevyuzito10;
			[XmlIgnore]
			public byte[] Nevyuzito11 = new byte[30];
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 288;

			#region Constructors

			/// <summary>
			/// Align runs in the parameterless constructor so every padding array, along with the
			/// inherited CasRaw, CasNulovaniRaw and BinArchiv arrays, has its layout length before
			/// use. The stream constructor relies on Deserialize instead.
			/// </summary>
			public PARAMDATCOMAMR2()
			{
				this.Align();
			}

			public PARAMDATCOMAMR2(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			#endregion

			public override string ToString()
			{
				return "VerzeSW=" + this.VerzeSW + ", CRC=0x" + this.CRCProgramu.ToString("X4") + ", Cas=" + this.Cas.ToString() + ", Teplota=" + this.InterniTeplota.ToString();
			}

			public override void RebuildParent(OBJEKTDATA parent)
			{
				base.RebuildParent(parent);
			}

			/// <summary>
			/// Resets the I/O configuration to zero: the inherited Direction, PeriodaProbouzeni,
			/// DOKonfig, DIKonfig and BI_AktivniUroven, and the local DO1_Pulz, DO1_ImpTime and
			/// PracovniRezim.
			/// </summary>
			public override void ClearKanaly()
			{
				this.Direction = 0;
				this.PeriodaProbouzeni = 0;
				this.DOKonfig = 0;
				this.DIKonfig = 0;
				this.BI_AktivniUroven = 0;
				this.DO1_Pulz = 0;
				this.DO1_ImpTime = 0;
				this.PracovniRezim = 0;
			}

			/// <summary>
			/// Each array is passed with its layout length, among them BinArchiv at 72 bytes and
			/// CasRaw and CasNulovaniRaw at 8 bytes each.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref this.VerzeHWRaw, 2);
				EntityFabric.Align(ref this.VerzeSWRaw, 2);
				EntityFabric.Align(ref this.Nevyuzito1, 4);
				EntityFabric.Align(ref this.Nevyuzito2, 3);
				EntityFabric.Align(ref this.Nevyuzito3, 31);
				EntityFabric.Align(ref this.Nevyuzito4, 4);
				EntityFabric.Align(ref this.CasRaw, 8);
				EntityFabric.Align(ref this.Nevyuzito6, 6);
				EntityFabric.Align(ref this.Nevyuzito7, 16);
				EntityFabric.Align(ref this.Nevyuzito9, 4);
				EntityFabric.Align(ref this.CasNulovaniRaw, 8);
				EntityFabric.Align(ref this.BinArchiv, 72);
				EntityFabric.Align(ref this.Nevyuzito11, 30);
			}
		}
	}
}
