/*
 * Holds fixed-layout binary records for battery settings and encryption keys, plus a lookup table
 * of sensor ranges. Battery_Info and CryptKeysFabric call Align before reading or writing so their
 * buffers have fixed sizes, then move fields in a set order through BinaryReader/BinaryWriter.
 * CryptKeysFabric has two stream forms: one with a numbering byte before each key block and one
 * with a trailing CRC. It also has an array form that carries the main key. CIDLADATA copies the
 * matching table row into its own fields when built from a type byte.
 */
using System;
using System.IO;


namespace Obvivo.Comms.Core.DataFabric
{
	/// <summary>
	/// Informace o fyzikalních modulech moduly
	/// </summary>
	[Serializable]
	public class Battery_Info : EntityFabric
	{
		/// <summary>
		/// Raw text buffer behind customersMod, sized by Align; its length decides how many bytes
		/// Deserialize reads and Serialize writes.
		/// </summary>
		public byte[] customersModRaw;
		public float moduleDailyChrg;
		public float maxCapacity;
		public float batVoltageWarning;
		public float batVoltageError;
		public float batNomVoltage;
		public Enums.BATT_TYPE batType;

		/// <summary>
		/// 37 bytes: 16 for the text buffer (the size passed to Align) plus five 4-byte floats plus
		/// one type byte.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public override ushort Delka { get; internal set; } = 37;

		public Battery_Info()
			: base()
		{
        }

        public Battery_Info(MemoryStream memStream)
            : base(memStream, 0)
        {
        }

		public Battery_Info(
			string _customersMod,
			float _moduleDailyChrg,
			float _MaxCapacity,
			float _batVoltageWarning,
			float _batVoltageError,
			float _batNomVoltage,
			Enums.BATT_TYPE _batType
		)
			: base()
		{
			// Must run before customersMod is assigned, because the setter passes the existing
			// customersModRaw to StringToArray, which cannot replace the array, so the buffer has
			// to exist already.
			this.Align();
			this.customersMod = _customersMod;
			this.moduleDailyChrg = _moduleDailyChrg;
			this.maxCapacity = _MaxCapacity;
			this.batVoltageWarning = _batVoltageWarning;
			this.batVoltageError = _batVoltageError;
			this.batNomVoltage = _batNomVoltage;
			this.batType = _batType;
		}

		public override string ToString()
		{
			return
				this.customersMod.Trim() + ", " +
				"moduleDailyChrg=" + this.moduleDailyChrg.ToString() + ", " +
				"MaxCapacity=" + this.maxCapacity.ToString() + ", " +
				"batVoltageWarning=" + this.batVoltageWarning.ToString() + ", " +
				"batVoltageError=" + this.batVoltageError.ToString() + ", " +
				"batNomVoltage=" + this.batNomVoltage.ToString() + ", " +
				"Type=" + this.batType.ToString();
		}

		public string customersMod
		{
			get
			{
				return GetString(this.customersModRaw);
			}
			set
			{
				StringToArray(value, this.customersModRaw);
			}
		}

		public void Align()
		{
			Align(ref this.customersModRaw, 16);
		}

		public override long Deserialize(MemoryStream memStream)
		{
			BinaryReader BR = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			// Align sizes customersModRaw first, and ReadBytes then reads up to that many bytes;
			// the field order below must match Serialize.
			this.Align();

			this.customersModRaw = BR.ReadBytes(this.customersModRaw.Length);
			this.moduleDailyChrg = BR.ReadSingle();
			this.maxCapacity = BR.ReadSingle();
			this.batVoltageWarning = BR.ReadSingle();
			this.batVoltageError = BR.ReadSingle();
			this.batNomVoltage = BR.ReadSingle();
			// The battery type is one byte in the stream, and any byte value is cast to BATT_TYPE
			// without a range check.
			this.batType = (Enums.BATT_TYPE)BR.ReadByte();

			return memStream.Position;
		}
		
		public override MemoryStream Serialize(MemoryStream memStream)
		{
			BinaryWriter BW = new BinaryWriter(memStream);

			// Aligning here keeps the written text block the same length Deserialize expects to
			// read back.
			this.Align();

			BW.Write(this.customersModRaw, 0, this.customersModRaw.Length);
			BW.Write(this.moduleDailyChrg);
			BW.Write(this.maxCapacity);
			BW.Write(this.batVoltageWarning);
			BW.Write(this.batVoltageError);
			BW.Write(this.batNomVoltage);
			BW.Write((byte)this.batType);

			return memStream;
		}
	}

	/// <summary>
	/// Info o klíčích pro šifrování komunikace (a zápis PCB)
	/// </summary>
	[Serializable]
	public class CryptKeysFabric : EntityFabric
	{
		/// <summary>
		/// Surová data hlavého klíče. Binárně serializované v prostém pořadí.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public byte[] CryptKeysMainRaw;
		/// <summary>
		/// Surová data klíčů SBOX
		/// </summary>
		 [System.Xml.Serialization.XmlIgnore]
		public byte[][] CryptKeysRaw;
		/// <summary>
		/// True pokud sedí CRC16
		/// </summary>
		public bool IsOK_CRC;
		/// <summary>
		/// CRC16 last read or written by DeserializeDT / SerializeDT
		/// </summary>
		public UInt16 CRC;
	
		/// <summary>
		/// Počet uložených klíčů KeyBloků.
		/// </summary>
		public int Length
		{
			// Counts the SBOX subkey blocks, 7 after Align, Clear or DeserializeArray; the main
			// key is not included.
			get
			{
				return CryptKeysRaw.Length;
			}
		}

		/// <summary>
		/// Hlavní klíč (ladicí)
		/// </summary>
		public string CryptKeysMain
		{
			get
			{
				return BitConverter.ToString(this.CryptKeysMainRaw).Replace("-", "");
			}
			set
			{
				// Appends "0" to the text before hex conversion, then Array.Resize trims or
				// zero-pads the result to 16 bytes.
				this.CryptKeysMainRaw = HexStringToByteArray(value + "0");
				Array.Resize(ref this.CryptKeysMainRaw, 16);
			}
		}

		/// <summary>
		/// Podklíč (SBOX)
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public string this[int index]
		{
			get
			{
				// Out-of-range indexes and blocks not yet set yield an empty string instead of a
				// key.
				if (index < CryptKeysRaw.Length && CryptKeysRaw[index] != null)
				{
					return BitConverter.ToString(CryptKeysRaw[index]).Replace("-", "");
				}
				return "";
			}
			set
			{
				// Writes past the last block are ignored, and each stored key is forced to 16
				// bytes like the main key.
				if (index < CryptKeysRaw.Length)
				{
					CryptKeysRaw[index] = HexStringToByteArray(value + "0");
					Array.Resize(ref CryptKeysRaw[index], 16);
				}
			}
		}

		/// <summary>
		/// Bajt podklíče daného indexu podklíče a indexu bajtu
		/// </summary>
		/// <param name="keyIndex"></param>
		/// <param name="byteIndex"></param>
		/// <returns></returns>
		public byte this[int keyIndex, int byteIndex]
		{
			get
			{
				// No bounds checks here; after Align the valid ranges are keyIndex 0–6 and
				// byteIndex 0–15, and anything else throws from the array access.
				return this.CryptKeysRaw[keyIndex][byteIndex];
			}
			set
			{
				this.CryptKeysRaw[keyIndex][byteIndex] = value;
			}
		}

		/// <summary>
		/// 119 = 7 blocks × (1 numbering byte + 16 key bytes), the layout of Deserialize and
		/// Serialize; both overwrite it with the bytes actually moved.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public override ushort Delka { get; internal set; } = 119;

		/// <summary>
		/// 114 = 7 blocks × 16 bytes + a 2-byte CRC, the layout of DeserializeDT and SerializeDT.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public ushort DelkaDT { get; internal set; } = 114;

		public CryptKeysFabric()
			: base()
		{
        }

        public CryptKeysFabric(MemoryStream memStream)
            : base(memStream, 0)
        {
        }

		/// <summary>
		/// Loads keys from the array form, where klice[0] is the main key and klice[1..7] are the
		/// subkeys.
		/// </summary>
		public CryptKeysFabric(byte[][] klice)
		{
			DeserializeArray(klice);
		}

		public override string ToString()
		{
			return "[]";
		}

		/// <summary>
		/// Provede sjednocení délkek pole vektorů podklíčů
		/// </summary>
		public void Align()
		{
			// Array.Resize truncates longer arrays, zero-pads shorter ones and creates a
			// zero-filled array for a null element, so afterwards there are 7 blocks of 16 bytes
			// and a 16-byte main key.
			Array.Resize(ref this.CryptKeysRaw, 7);

			Array.Resize(ref this.CryptKeysMainRaw, 16);

			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				Array.Resize(ref this.CryptKeysRaw[i], 16);
			}
		}

		/// <summary>
		/// Vynuluje slíče
		/// </summary>
		public void Clear()
		{
			// Goes through the CryptKeysMain setter, so the main key also ends up as a 16-byte
			// array.
			this.CryptKeysMain = "";
			this.CryptKeysRaw = new byte[7][];
			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				this.CryptKeysRaw[i] = new byte[16];
			}
		}

		/// <summary>
		/// Start and end are absolute positions in the stream, passed to CRC16_FW together with the
		/// whole buffer from memStream.ToArray().
		/// </summary>
		private UInt16 GetCRC(MemoryStream memStream, long StartPosition, long EndPosition)
		{
			UInt16 crc = CRCCompute.CRC16_FW(memStream.ToArray(), (int)StartPosition, (int)EndPosition);

			// Swaps the two bytes of the result, so 0x1234 becomes 0x3412. Written little-endian
			// by BinaryWriter, that puts 0x12 and then 0x34 in the stream.
			return (UInt16)((crc >> 8) + ((crc & 0xFF) << 8));
		}

		/// <summary>
		/// Deserializet paketu
		/// </summary>
		/// <param name="memStream"></param>
		/// <returns></returns>
		public override long Deserialize(MemoryStream memStream)
		{
			BinaryReader BR = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Align();

			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				// Skips the numbering byte that Serialize writes before each block, without
				// checking its value.
				BR.ReadByte();
				this.CryptKeysRaw[i] = BR.ReadBytes(16);
			}

			// This form carries no CRC, so the flag is set true unconditionally.
			this.IsOK_CRC = true;

			// Records the bytes actually consumed, which is 119 for a full read.
			this.Delka = (UInt16)(memStream.Position - this.StartPosition);

			return memStream.Position;
		}

		public override MemoryStream Serialize(MemoryStream memStream)
		{
			BinaryWriter BW = new BinaryWriter(memStream);

			this.StartPosition = memStream.Position;

			Align();

			for (byte i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				// Numbers the blocks 1 to 7, so CryptKeysRaw[0] goes out with the byte 1.
				BW.Write((byte)(i + 1));
				BW.Write(this.CryptKeysRaw[i]);
			}

			this.Delka = (UInt16)(memStream.Position - this.StartPosition);

			return memStream;
		}

		/// <summary>
		/// U dataticketú je 8ué = 0
		/// </summary>
		/// <returns></returns>
		public long DeserializeDT(MemoryStream memStream)
		{
			BinaryReader BR = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Align();

			// The DT form carries no main key, so it is reset here rather than kept from earlier
			// data.
			this.CryptKeysMain = "";

			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				this.CryptKeysRaw[i] = BR.ReadBytes(16);
			}

			// The CRC sits right after the 112 key bytes and is read as a little-endian ushort,
			// mirroring BW.Write in SerializeDT.
			CRC = BR.ReadUInt16();

			// Recomputes over the key bytes only, ending two bytes before the current position so
			// the CRC field itself is excluded.
			this.IsOK_CRC = CRC == GetCRC(memStream, this.StartPosition, memStream.Position - 2);

			this.Delka = (UInt16)(memStream.Position - this.StartPosition);

			return memStream.Position;
		}

		/// <summary>
		/// U dataticketú je 8ué = 0
		/// </summary>
		public MemoryStream SerializeDT(MemoryStream memStream)
		{
			BinaryWriter BW = new BinaryWriter(memStream);

			this.StartPosition = memStream.Position;

			Align();

			//zbytek klíčů přesně takto
			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				// Only the 7 subkey blocks are written, with no numbering byte and no main key.
				BW.Write(this.CryptKeysRaw[i]);
			}

			//crc
			CRC = GetCRC(memStream, this.StartPosition, memStream.Position);
			// The CRC computed above covers only the key bytes written since StartPosition, the
			// same range DeserializeDT checks.
			BW.Write(CRC);

			// A complete write gives 114 here, matching DelkaDT.
			this.Delka = (UInt16)(memStream.Position - this.StartPosition);

			return memStream;
		}

		/// <summary>
		/// Deserializace pole klíčů 
		/// </summary>
		/// <param name="klice">klice[0] hlavní klíč, klice[1..] podklíče</param>
		public void DeserializeArray(byte[][] klice)
		{
			// Existing subkeys are discarded, and blocks with no source entry stay null until
			// Align turns them into zero-filled 16-byte arrays.
			this.CryptKeysRaw = new byte[7][];//1 hlavní + 7 pod-blok (SBOX)

			if (klice != null)
			{
				// A null first entry falls back to a zero-filled 16-byte main key; when klice
				// itself is null, the previous main key is kept and only resized by Align.
				this.CryptKeysMainRaw = klice?[0] ?? new byte[16];

				// Copies at most 7 subkeys, so a 10-entry array uses klice[1] to klice[7] and
				// ignores the rest. The entries are stored by reference, not copied.
				for (int i = 1; i < klice.Length && i - 1 < this.CryptKeysRaw.Length; i++)
				{
					//délka 16 již korunována v různých formách načítaní klíčů
					this.CryptKeysRaw[i - 1] = klice[i];
				}
			}
			this.Align();

			// The array form has no CRC to check, so it counts as valid.
			this.IsOK_CRC = true;
		}

		/// <summary>
		/// Serializace pole klíčů 
		/// </summary>
		/// <returns>klice[0] hlavní klíč, klice[1..] podklíče</returns>
		public byte[][] SerializeArray()
		{
			this.Align();

			// Returns 8 entries: the main key followed by the 7 subkeys.
			byte[][] klice = new byte[this.CryptKeysRaw.Length + 1][];
			klice[0] = this.CryptKeysMainRaw;

			for (int i = 0; i < this.CryptKeysRaw.Length; i++)
			{
				// The entries are this object's own arrays, not copies, so changing a returned key
				// changes this object.
				klice[i + 1] = this.CryptKeysRaw[i];
			}

			return klice;
		}
	}

	/// <summary>
	/// Resolves a sensor type byte to its working range, measured range and absolute flag by
	/// copying a row of the Cidla table into public fields.
	/// </summary>
	public class CIDLADATA
	{
		/// <summary>
		/// One row of the lookup table, with the same fields as the outer class.
		/// </summary>
		public class CIDLO
		{
			public int Typ;
			public double PracovniRozsahOd;
			public double PracovniRozsahDo;
			public double MerenyRozsahOd;
			public double MerenyRozsahDo;
			public bool Absolutni;

			public CIDLO(
				int _Typ,
				double _PracovniRozsahOd,
				double _PracovniRozsahDo,
				double _MerenyRozsahOd,
				double _MerenyRozsahDo,
				bool _Absolutni
			)
			{
				this.Typ = _Typ;
				this.PracovniRozsahOd = _PracovniRozsahOd;
				this.PracovniRozsahDo = _PracovniRozsahDo;
				this.MerenyRozsahOd = _MerenyRozsahOd;
				this.MerenyRozsahDo = _MerenyRozsahDo;
				this.Absolutni = _Absolutni;
			}

			public override string ToString()
			{
				return
					"Typ=" + this.Typ.ToString()+", "+
					"Prac.rozsah=" + this.PracovniRozsahOd.ToString() + " ~ " + this.PracovniRozsahDo.ToString()+", "+
					"Mer.rozsah=" + this.MerenyRozsahOd.ToString() + " ~ " + this.MerenyRozsahDo.ToString()+(
					this.Absolutni ? ", Absolutni" : ""
					);
			}
		}

		/// <summary>
		/// Table searched by Find; each instance builds its own copy. Rows follow constructor
		/// order: type, working range from/to, measured range from/to, absolute flag.
		/// </summary>
		private readonly CIDLO[] Cidla = new CIDLO[] {
			new CIDLO(0x00, -45, 85, -40, 80, false),
			new CIDLO(0x01, 78, 130, 80, 120, true),
			new CIDLO(0x2A, -125, 3125, 0, 2500, false),
			new CIDLO(0x2C, -200, 5000, 0, 4000, false),
			new CIDLO(0x32, -200, 5000, 0, 4000, false),
			new CIDLO(0x35, -350, 8750, 0, 7000, false),
			new CIDLO(0x3C, -0.5, 12.5, 0, 10, false),
			new CIDLO(0x3D, -5, 125, 0, 100, false),
			new CIDLO(0x3E, -0.5, 12.5, 0, 10, false),
			new CIDLO(0x46, -8, 200, 0, 160, false),
			new CIDLO(0x50, -30, 750, 0, 600, false),
			new CIDLO(0x52, -20, 500, 0, 400, false),
			new CIDLO(0x5A, -50, 1250, 0, 1000, false),
			new CIDLO(0x78, -0.3, 7.5, 0, 6, false),
			new CIDLO(0x79, -0.5, 12.5, 0, 10, false),
			new CIDLO(0x7A, -5, 125, 0, 100, false),
			new CIDLO(0x7B, -8, 200, 0, 160, false),
			new CIDLO(0x7C, -20, 500, 0, 400, false),
			new CIDLO(0x7D, -30, 750, 0, 600, false),
			new CIDLO(0x7E, -50, 1250, 0, 1000, false),
			new CIDLO(0x7F, -125, 3125, 0, 2500, true),
			new CIDLO(0x80, -200, 5000, 0, 4000, false),
			new CIDLO(0x81, -350, 8750, 0, 7000, false),
			new CIDLO(0x82, -0.3, 7.5, 0, 6, false),
			new CIDLO(0x83, -0.5, 12.5, 0, 10, false),
			new CIDLO(0x91, 0, 2.5, 0, 2.5, false),
			new CIDLO(0x92, 0, 2.5, 0, 2.5, true),
			new CIDLO(0x93, 0, 2.5, 0, 2.5, false),
			new CIDLO(0x94, 0, 2.5, 0, 2.5, true),
			new CIDLO(0x95, 0, 2.5, 0, 2.5, false),
			new CIDLO(0x96, 0, 2.5, 0.1, 2.4, false),
			new CIDLO(0x97, -105, 5, -100, 0, false),
			new CIDLO(0x98, -1.25, 26.25, 0, 25, false),
			new CIDLO(0x99, -1.25, 26.25, 0, 25, true),
			new CIDLO(0x9A, -2, 42, 0, 40, false),
			new CIDLO(0x9B, -2, 42, 0, 40, true),
			new CIDLO(0x9C, -3, 63, 0, 60, false),
			new CIDLO(0x9D, -3, 63, 0, 60, true),
			new CIDLO(0x9E, -5, 105, 0, 100, false),
			new CIDLO(0x9F, -5, 105, 0, 100, true),
			new CIDLO(0xA0, -8, 168, 0, 160, false),
			new CIDLO(0xA1, -8, 168, 0, 160, true),
			new CIDLO(0xA2, -12.5, 262.5, 0, 250, false),
			new CIDLO(0xA3, -12.5, 262.5, 0, 250, true),
			new CIDLO(0xA4, -20, 420, 0, 400, false),
			new CIDLO(0xA5, -20, 420, 0, 400, true),
			new CIDLO(0xA6, -30, 630, 0, 600, false),
			new CIDLO(0xA7, -30, 630, 0, 600, true),
			new CIDLO(0xA8, -50, 1050, 0, 1000, false),
			new CIDLO(0xA9, -50, 1050, 0, 1000, true),
			new CIDLO(0xAA, -80, 1680, 0, 1600, false),
			new CIDLO(0xAB, -80, 1680, 0, 1600, true),
			new CIDLO(0xAC, -125, 2625, 0, 2500, false),
			new CIDLO(0xAD, -125, 2625, 0, 2500, true),
			new CIDLO(0xAE, -200, 4200, 0, 4000, false),
			new CIDLO(0xAF, -200, 4200, 0, 4000, true),
			new CIDLO(0xB0, -300, 6300, 0, 6000, false),
			new CIDLO(0xB1, -300, 6300, 0, 6000, true),
			new CIDLO(0xB2, -500, 10500, 0, 10000, false),
			new CIDLO(0xB3, -500, 10500, 0, 10000, true),
			new CIDLO(0xB4, -800, 16800, 0, 16000, false),
			new CIDLO(0xB5, -800, 16800, 0, 16000, true),
			new CIDLO(0xB6, -1250, 26250, 0, 25000, false),
			new CIDLO(0xB7, -1250, 26250, 0, 25000, true),
			new CIDLO(0xB8, -1600, 33600, 0, 32000, false),
			new CIDLO(0xB9, -1600, 33600, 0, 32000, true),
			new CIDLO(0xBA, -2000, 42000, 0, 40000, false),
			new CIDLO(0xBB, -2000, 42000, 0, 40000, true),
			new CIDLO(0xBC, -24, 26, -20, 20, false),
			new CIDLO(0xBD, -72, 78, -60, 60, false),
			new CIDLO(0xBE, -72, 78, -60, 60, false),
			new CIDLO(0xFA, -24, 26, -20, 20, false),
			new CIDLO(0xFB, -72, 78, -60, 60, false),
			new CIDLO(0xFC, -36, 106, -30, 100, false),
			new CIDLO(0xFD, -72, 78, -60, 60, false),
			new CIDLO(0xFE, -30, 65, -25, 60, false),
			new CIDLO(0xFF, -45, 85, -40, 80, false)
			};

		public int Typ;
		public double PracovniRozsahOd;
		public double PracovniRozsahDo;
		public double MerenyRozsahOd;
		public double MerenyRozsahDo;
		public bool Absolutni;

		/// <summary>
		/// The fields are filled only through Find, so an unknown type leaves the values Clear
		/// sets.
		/// </summary>
		public CIDLADATA(byte typ)
		{
			Find(typ);
		}

		public override string ToString()
		{
			return
				"Typ=" + this.Typ.ToString()+", "+
				"Prac.rozsah=" + this.PracovniRozsahOd.ToString() + " ~ " + this.PracovniRozsahDo.ToString() + ", " +
				"Mer.rozsah=" + this.MerenyRozsahOd.ToString() + " ~ " + this.MerenyRozsahDo.ToString() + (
				this.Absolutni ? ", Absolutni" : ""
				);
		}

		/// <summary>
		/// Nuluje informace o čidlu
		/// </summary>
		public void Clear()
		{
			this.Typ = 0;
			this.PracovniRozsahOd = 0;
			this.PracovniRozsahDo = 0;
			this.MerenyRozsahOd = 0.0f;
			this.MerenyRozsahDo = 0.0f;
			// A type with no matching row ends in this cleared state: Typ 0, all ranges 0 and
			// Absolutni true. The table's own 0x00 row has Absolutni false instead.
			this.Absolutni = true;
		}

		/// <summary>
		/// Vyhledá čidlo ve slovníku
		/// </summary>
		/// <param name="typ"></param>
		public void Find(byte typ)
		{
			// Clearing first means a lookup miss leaves cleared values rather than the previous
			// sensor's.
			this.Clear();
			foreach (CIDLO cidlo in this.Cidla)
			{
				// The byte is compared with the int Typ; for 0x3D this copies working range -5 to
				// 125, measured range 0 to 100 and Absolutni false. The loop keeps going after a
				// match, so a later row with the same Typ would override it.
				if (cidlo.Typ == typ)
				{
					this.Typ = cidlo.Typ;
					this.PracovniRozsahOd = cidlo.PracovniRozsahOd;
					this.PracovniRozsahDo = cidlo.PracovniRozsahDo;
					this.MerenyRozsahOd = cidlo.MerenyRozsahOd;
					this.MerenyRozsahDo = cidlo.MerenyRozsahDo;
					this.Absolutni = cidlo.Absolutni;
				}
			}
		}
	}

}
