/*
 * Maps the fixed binary parameter blocks of three module types onto public fields, so that a block
 * can be read from or written to a byte stream and also passed through XmlSerializer. In the first
 * two classes, Deserialize reads and Serialize writes every field in one fixed order. Both call
 * Align first so that the padding buffers and coefficient arrays have the lengths the layout
 * needs, and the total they write equals Delka. Scaled readings come from a raw count as raw ×
 * Digit + Offset. Get/SetDigitOffset, KalibData and AdresaActual expose those factors and their
 * byte offsets per channel number, with 0 meaning pressure and 1 meaning temperature.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// PTLAKD5K, PTLAKI10E
		/// </summary>
		public class PARAMEDT129 : EntityModul
		{
			/// <summary>
			/// Two bytes, major then minor, exposed as text through VerzeHW. XmlIgnore keeps this
			/// raw form out of XML, and the string property carries the value there instead.
			/// </summary>
			[XmlIgnore]
			public byte[] VerzeHWRaw;
			[XmlIgnore]
			public byte[] VerzeSWRaw;
			public uint VyrobniCislo;
			public Enums.EDTSnimac TypSnimace;
			/// <summary>
			/// Padding buffers such as this one are read into and written back byte for byte, so a
			/// round trip keeps whatever the block held in them.
			/// </summary>
			[XmlIgnore]
			public byte[] Nevyuzito;
			public Enums.UNIT TlakJednotky;
			public float TlakDolniPrac;
			public float TlakHorniPrac;
			public float TlakDolniMer;
			public float TlakHorniMer;
			public Enums.UNIT TeplotaJednotky;
			public float TeplotaDolniPrac;
			public float TeplotaHorniPrac;
			public float TeplotaDolniMer;
			public float TeplotaHorniMer;
			[XmlIgnore]
			public byte[] Nevyuzito2;
			public Enums.EDTFormatKoef TlakVypocet;
			public Enums.EDTFormatKoef TeplotaVypocet;
			/// <summary>
			/// Align resizes this array to exactly 25 entries, so a list loaded from XML with a
			/// different count is cut or zero-padded before the block is written.
			/// </summary>
			[XmlArrayItem("TlakKalibKoef")]
			public float[] TlakKalibKoef = new float[25];
			[XmlArrayItem("TeplotaKalibKoef")]
			public float[] TeplotaKalibKoef = new float[15];
			/// <summary>
			/// Declared before TlakOffset, but in the block the Offset comes first. The order in
			/// Deserialize and Serialize is what decides the layout, not the order of the field
			/// declarations.
			/// </summary>
			public float TlakDigit;
			public float TlakOffset;
			public float TeplotaDigit;
			public float TeplotaOffset;
			public byte AdresaModulu;
			/// <summary>
			/// This is the only 16-bit value that is read and written without ProhodShort. It
			/// therefore stays in BinaryReader/BinaryWriter's little-endian order, and it does so
			/// on both sides.
			/// </summary>
			public ushort Skupina;
			public Enums.EDTRezimPoZap Rezim;
			[XmlIgnore]
			public byte[] Nevyuzito4;
			public uint KomunikacniHeslo;
			[XmlIgnore]
			public byte[] Nevyuzito5;
			public ushort Up;
			public ushort Ut;
			public ushort Ur;
			[XmlIgnore]
			public byte[] Nevyuzito6;
			/// <summary>
			/// Unscaled count near the end of the block, at byte 278. Tlak turns it into a reading.
			/// </summary>
			[XmlIgnore]
			public ushort TlakRaw;
			[XmlIgnore]
			public ushort TeplotaRaw;
			public ushort Status;

			/// <summary>
			/// With raw bytes {1, 5}, the getter gives "1.05", because the minor part is padded to
			/// two digits. The setter needs text containing a dot. Without one, _split[1] is out of
			/// range and throws.
			/// </summary>
			public string VerzeHW
			{
				get { return $"{VerzeHWRaw[0]}.{VerzeHWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeHWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeHWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			public string VerzeSW
			{
				get { return $"{VerzeSWRaw[0]}.{VerzeSWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeSWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeSWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			/// <summary>
			/// Numeric form of the VerzeHW text as GetDoubleSafe parses it. It is computed, so it
			/// is left out of XML.
			/// </summary>
			[XmlIgnore]
			public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
			[XmlIgnore]
			public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }
			/// <summary>
			/// Equals the byte count Serialize writes. That count ends with Status at bytes
			/// 282–283, and Deserialize reads back the same count.
			/// </summary>
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 284;

			/// <summary>
			/// Runs Align so that the raw buffers exist before anything writes into them. For
			/// example, XmlSerializer builds objects through this parameterless constructor and
			/// then calls setters such as VerzeHW.
			/// </summary>
			public PARAMEDT129()
			{
				Align();
			}

			/// <summary>
			/// Deserialize runs Align itself, so the buffers are sized before the first read.
			/// </summary>
			public PARAMEDT129(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			public override string ToString()
			{
				return $"VerzeHW={VerzeHW}, VerzeSW = {VerzeSW}, VyrobniCislo = {VyrobniCislo}";
			}

			/// <summary>
			/// The getter scales linearly: raw 1000 with TlakDigit 0.01 and TlakOffset -5 gives
			/// 1000 × 0.01 − 5 = 5.0.
			/// </summary>
			public double Tlak
			{
				get { return TlakRaw * TlakDigit + TlakOffset; }
				// The reverse step casts to ushort, which drops the fraction. With the same
				// factors, 5.004 gives (5.004 + 5) / 0.01 = 1000.4, so 1000 is stored, and the
				// getter then returns 5.0.
				set { TlakRaw = (ushort)((value - TlakOffset) / TlakDigit); }
			}

			public double Teplota
			{
				get { return TeplotaRaw * TeplotaDigit + TeplotaOffset; }
				set { TeplotaRaw = (ushort)((value - TeplotaOffset) / TeplotaDigit); }
			}

			public override void ClearKanaly()
			{
			}

			/// <summary>
			/// Channel 0 selects the pressure factors and channel 1 the temperature factors. For
			/// any other number, both ref arguments keep the values the caller passed in.
			/// </summary>
			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				if (analog.Cislo == 0)
				{
					_digit = TlakDigit;
					_offset = TlakOffset;
				}
				if (analog.Cislo == 1)
				{
					_digit = TeplotaDigit;
					_offset = TeplotaOffset;
				}
			}

			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				if (analog.Cislo == 0)
				{
					TlakDigit = _digit;
					TlakOffset = _offset;
				}
				if (analog.Cislo == 1)
				{
					TeplotaDigit = _digit;
					TeplotaOffset = _offset;
				}
			}

			/// <summary>
			/// Serializes the whole block and returns the 8 bytes at the channel's offset. Tracing
			/// the write order, the pressure TlakOffset starts at 236 (0xEC) and is followed by
			/// TlakDigit. The temperature pair starts at 244 (0xF4). AdresaRAM reports the offset
			/// that was used. For another channel number, the offset passed in by the caller is
			/// used as it is.
			/// </summary>
			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				var memStream = Serialize();
				var br = new BinaryReader(memStream);
				if (analog.Cislo == 0)
				{
					AdresaRAM = 0xEC;
				}
				if (analog.Cislo == 1)
				{
					AdresaRAM = 0xF4;
				}
				// The offset counts from the start of the stream that Serialize() returns.
				br.BaseStream.Position = AdresaRAM;
				return br.ReadBytes(8);
			}

			/// <summary>
			/// A single module address serves both channels, so the channel is ignored.
			/// </summary>
			public override byte AdresaCidla(VELICINADATA analog)
			{
				return AdresaModulu;
			}

			/// <summary>
			/// These are the byte offsets of TlakRaw (278 = 0x116) and TeplotaRaw (280 = 0x118) in
			/// the block. Any other channel gives 0.
			/// </summary>
			public override uint AdresaActual(VELICINADATA analog)
			{
				if (analog.Cislo == 0)
				{
					return 0x116;
				}
				if (analog.Cislo == 1)
				{
					return 0x118;
				}
				return 0;
			}


			/// <summary>
			/// Gives every buffer its size on the wire. Deserialize takes its read counts from
			/// these lengths, and Serialize writes the arrays whole, so both depend on this step.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref this.VerzeHWRaw, 2);
				EntityFabric.Align(ref this.VerzeSWRaw, 2);
				EntityFabric.Align(ref this.Nevyuzito, 2);
				EntityFabric.Align(ref this.Nevyuzito2, 24);
				EntityFabric.Align(ref this.Nevyuzito4, 4);
				EntityFabric.Align(ref this.Nevyuzito5, 4);
				EntityFabric.Align(ref this.Nevyuzito6, 2);
				// Array.Resize creates the array when it is null and otherwise cuts it or pads it
				// with zeros, so there are always exactly 25 and 15 coefficients.
				Array.Resize(ref this.TlakKalibKoef, 25);
				Array.Resize(ref this.TeplotaKalibKoef, 15);
			}

			/// <returns>konec čtěení v <paramref name="memStream"/></returns>
			public override long Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);
				// StartPosition and TimeStamp record where the block began in the stream and when
				// it was read.
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				// Must run before the reads below, because each ReadBytes call takes its count
				// from an array's Length, and a fresh object's arrays may still be null.
				Align();

				VerzeHWRaw = br.ReadBytes(this.VerzeHWRaw.Length);
				VerzeSWRaw = br.ReadBytes(this.VerzeHWRaw.Length);
				// Each 32-bit value goes through ProhodLong. ReadUInt32 throws
				// EndOfStreamException when fewer than 4 bytes remain.
				VyrobniCislo = PelmelioConvert.ProhodLong(br.ReadUInt32());
				TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito = br.ReadBytes(this.Nevyuzito.Length);
				TlakJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
				// Floats are taken as 4 raw bytes and converted by MidaraFloatToFloat, not read
				// with ReadSingle. Serialize mirrors this with FloatToMidaraFloat.
				TlakDolniPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TlakHorniPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TlakDolniMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TlakHorniMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
				TeplotaDolniPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaHorniPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaDolniMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaHorniMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				Nevyuzito2 = br.ReadBytes(this.Nevyuzito2.Length);
				TlakVypocet = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
				// The loop reads 25 coefficients of 4 bytes each, so bytes 74 to 173 of the block.
				for (int i = 0; i < TlakKalibKoef.Length; i++)
				{
					TlakKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				}
				TeplotaVypocet = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
				for (int i = 0; i < TeplotaKalibKoef.Length; i++)
				{
					TeplotaKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				}

				// These four floats sit at 236, 240, 244 and 248. KalibData returns the
				// Offset/Digit pairs starting at 236 and 244.
				TlakOffset = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TlakDigit = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaOffset = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				TeplotaDigit = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));

				// This byte is discarded, and Serialize writes zero in its place, so any value
				// stored there does not survive a round trip.
				br.ReadByte();
				AdresaModulu = br.ReadByte();
				Skupina = br.ReadUInt16();
				// Rezim fills a single byte after another discarded byte. Serialize writes that
				// byte as zero.
				br.ReadByte();
				Rezim = (Enums.EDTRezimPoZap)br.ReadByte();
				Nevyuzito4 = br.ReadBytes(this.Nevyuzito4.Length);
				KomunikacniHeslo = PelmelioConvert.ProhodLong(br.ReadUInt32());
				Nevyuzito5 = br.ReadBytes(this.Nevyuzito5.Length);
				Up = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Ut = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Ur = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito6 = br.ReadBytes(this.Nevyuzito6.Length);
				// TlakRaw and TeplotaRaw sit at offsets 278 and 280, the values AdresaActual
				// reports.
				TlakRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
				TeplotaRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Status = PelmelioConvert.ProhodShort(br.ReadUInt16());

				// For a block read from position 0, this returns 284, the value of Delka.
				return memStream.Position;
			}

			/// <summary>
			/// Vrátí paměťový proud s kopíí dat
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				// Align guarantees the buffer and array lengths, so the bytes written always add
				// up to Delka, whatever the XML load or the caller left in them.
				Align();

				bw.Write(VerzeHWRaw);
				bw.Write(VerzeSWRaw);
				bw.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
				// TypSnimace fills two bytes, with a zero byte first. Only the low byte of the
				// enum value is kept, and Deserialize reads the two bytes back as one 16-bit
				// value.
				bw.Write((byte)0);
				bw.Write((byte)TypSnimace);
				bw.Write(this.Nevyuzito);
				bw.Write(PelmelioConvert.ProhodShort((ushort)TlakJednotky));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniMer));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniMer));
				bw.Write(PelmelioConvert.ProhodShort((ushort)TeplotaJednotky));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniMer));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniMer));
				bw.Write(this.Nevyuzito2);
				bw.Write(PelmelioConvert.ProhodShort((ushort)this.TlakVypocet));
				for (int i = 0; i < TlakKalibKoef.Length; i++)
				{
					bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakKalibKoef[i]));
				}
				bw.Write(PelmelioConvert.ProhodShort((ushort)this.TeplotaVypocet));
				for (int i = 0; i < TeplotaKalibKoef.Length; i++)
				{
					bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaKalibKoef[i]));
				}
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakOffset));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TlakDigit));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaOffset));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDigit));
				// Zero bytes fill the two positions that Deserialize skips.
				bw.Write((byte)0);
				bw.Write(AdresaModulu);
				bw.Write(Skupina);
				bw.Write((byte)0);
				bw.Write((byte)Rezim);
				bw.Write(this.Nevyuzito4);
				bw.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
				bw.Write(this.Nevyuzito5);
				bw.Write(PelmelioConvert.ProhodShort(Up));
				bw.Write(PelmelioConvert.ProhodShort(Ut));
				bw.Write(PelmelioConvert.ProhodShort(Ur));
				bw.Write(this.Nevyuzito6);
				bw.Write(PelmelioConvert.ProhodShort(TlakRaw));
				bw.Write(PelmelioConvert.ProhodShort(TeplotaRaw));
				bw.Write(PelmelioConvert.ProhodShort(Status));

				// The same stream is returned, now positioned just after the block.
				return memStream;
			}
		}

		/// <summary>
		/// PT4S3/4S7/6S7, PTX2
		/// </summary>
		public class PARAMEDT34 : EntityModul
		{
			[XmlIgnore]
			public byte[] VerzeHWRaw;
			[XmlIgnore]
			public byte[] VerzeSWRaw;
			public uint VyrobniCislo;
			public Enums.EDTSnimac TypSnimace;
			[XmlIgnore]
			public byte[] Nevyuzito;
			public Enums.UNIT Jednotky;
			public float DolniMezPrac;
			public float HorniMezPrac;
			public float DolniMezMer;
			public float HorniMezMer;
			[XmlIgnore]
			public byte[] Nevyuzito2;
			public ushort UpDigitOffset;
			public ushort UtDigitOffset;
			[XmlArrayItem("KalibKoef")]
			public float[] KalibKoef = new float[17];
			public Enums.EDTFormatKoef FormatKoef;
			[XmlIgnore]
			public byte[] Nevyuzito3;
			public float Offset;
			public float Digit;
			/// <summary>
			/// Stores an index into Constants.DobaMereni, not a time value. DobaMereni converts
			/// between the two.
			/// </summary>
			[XmlIgnore]
			public ushort DobaMereniRaw;
			[XmlIgnore]
			public byte[] Nevyuzito4;
			public byte AdresaModulu;
			public ushort Skupina;
			public Enums.EDTRezimPoZap Rezim;
			[XmlIgnore]
			public byte[] Nevyuzito5;
			public uint KomunikacniHeslo;
			[XmlIgnore]
			public byte[] Nevyuzito6;
			public ushort Up;
			public ushort Ut;
			/// <summary>
			/// Align keeps this array at 3 entries, which take 12 bytes just before NamerenoRaw.
			/// </summary>
			[XmlArrayItem("AKalibKoef")]
			public float[] AKalibKoef = new float[3];
			[XmlIgnore]
			public ushort NamerenoRaw;
			public ushort Status;

			public string VerzeHW
			{
				get { return $"{VerzeHWRaw[0]}.{VerzeHWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeHWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeHWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			public string VerzeSW
			{
				get { return $"{VerzeSWRaw[0]}.{VerzeSWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeSWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeSWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			[XmlIgnore]
			public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
			[XmlIgnore]
			public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }
			/// <summary>
			/// The getter looks up the table entry at the stored index and returns 0 when the index
			/// is past the table's end.
			/// </summary>
			public ushort DobaMereni
			{
				get {
					if (DobaMereniRaw >= 0 && DobaMereniRaw < Constants.DobaMereni.Length)
					{
						return Constants.DobaMereni[DobaMereniRaw];
					}
					return 0;
				}
				set {
					// The setter scans the whole table and keeps the last matching index. If no
					// entry equals the value, DobaMereniRaw is left unchanged.
					for (ushort i = 0; i < Constants.DobaMereni.Length; i++)
					{
						if (Constants.DobaMereni[i] == value)
						{
							DobaMereniRaw = i;
						}
					}
				}
			}
			/// <summary>
			/// Equals the byte count Serialize writes, which ends with Status at bytes 160–161.
			/// </summary>
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 162;

			public PARAMEDT34()
			{
				Align();
			}

			public PARAMEDT34(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			public override string ToString()
			{
				return $"VerzeHW={VerzeHW}, VerzeSW = {VerzeSW}, VyrobniCislo = {VyrobniCislo}, Namerane = {Namereno} {Jednotky}";
			}

			/// <summary>
			/// Uses the same linear scaling as the pressure channel in PARAMEDT129: raw 500, Digit
			/// 0.1, Offset 0 gives 50.0. The setter drops the fraction when it casts back to
			/// ushort.
			/// </summary>
			public double Namereno  // MTakt prevody
			{
				get { return NamerenoRaw * Digit + Offset; }
				set { NamerenoRaw = (ushort)((value - Offset) / Digit); }
			}

			public override void ClearKanaly()
			{
			}


			/// <summary>
			/// With only one channel, the analog argument plays no part, and every channel shares
			/// one Digit/Offset pair.
			/// </summary>
			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				_digit = Digit;
				_offset = Offset;
			}

			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				Digit = _digit;
				Offset = _offset;
			}

			/// <summary>
			/// The Offset/Digit pair starts at byte 108 (0x6C), according to the write order. Every
			/// channel gets the same 8 bytes.
			/// </summary>
			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				var memStream = Serialize();
				var br = new BinaryReader(memStream);
				AdresaRAM = 0x6C;
				br.BaseStream.Position = AdresaRAM;
				return br.ReadBytes(8);
			}

			public override byte AdresaCidla(VELICINADATA analog)
			{
				return AdresaModulu;
			}

			/// <summary>
			/// This is the offset of NamerenoRaw, byte 158 (0x9E), for every channel.
			/// </summary>
			public override uint AdresaActual(VELICINADATA analog)
			{
				return 0x9E;
			}

			/// <summary>
			/// Nevyuzito6 is six bytes in this layout, against two in PARAMEDT129, so the two Align
			/// methods are not interchangeable.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref this.VerzeHWRaw, 2);
				EntityFabric.Align(ref this.VerzeSWRaw, 2);
				EntityFabric.Align(ref this.Nevyuzito, 2);
				EntityFabric.Align(ref this.Nevyuzito2, 2);
				EntityFabric.Align(ref this.Nevyuzito3, 2);
				EntityFabric.Align(ref this.Nevyuzito4, 4);
				EntityFabric.Align(ref this.Nevyuzito5, 4);
				EntityFabric.Align(ref this.Nevyuzito6, 6);
				Array.Resize(ref this.KalibKoef, 17);
				Array.Resize(ref this.AKalibKoef, 3);
			}

			/// <returns>konec čtěení v <paramref name="memStream"/></returns>
			public override long Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				// Must run before the reads, which take their counts from the array lengths that
				// Align sets.
				Align();

				VerzeHWRaw = br.ReadBytes(this.VerzeHWRaw.Length);
				VerzeSWRaw = br.ReadBytes(this.VerzeHWRaw.Length);
				VyrobniCislo = PelmelioConvert.ProhodLong(br.ReadUInt32());
				TypSnimace = (Enums.EDTSnimac)PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito = br.ReadBytes(this.Nevyuzito.Length);
				Jednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(br.ReadUInt16());
				DolniMezPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				HorniMezPrac = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				DolniMezMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				HorniMezMer = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				Nevyuzito2 = br.ReadBytes(this.Nevyuzito2.Length);
				// Pokud je tu pred UpDigitOffset float, musel jsem prehodit byty v UpDigitOffset
				UpDigitOffset = PelmelioConvert.ProhodShort(br.ReadUInt16());
				UtDigitOffset = PelmelioConvert.ProhodShort(br.ReadUInt16());
				for (int i = 0; i < KalibKoef.Length; i++)
				{
					KalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				}
				FormatKoef = (Enums.EDTFormatKoef)PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito3 = br.ReadBytes(this.Nevyuzito3.Length);
				Offset = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				Digit = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				// The index is stored as it appears in the block. DobaMereni maps it through the
				// table only when the value is read.
				DobaMereniRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito4 = br.ReadBytes(this.Nevyuzito4.Length);
				br.ReadByte();
				AdresaModulu = br.ReadByte();
				Skupina = br.ReadUInt16();
				// Rezim is read here as a two-byte value. Serialize writes the same two bytes as a
				// zero followed by the low byte of the value.
				Rezim = (Enums.EDTRezimPoZap)PelmelioConvert.ProhodShort(br.ReadUInt16());
				Nevyuzito5 = br.ReadBytes(this.Nevyuzito5.Length);
				KomunikacniHeslo = PelmelioConvert.ProhodLong(br.ReadUInt32());
				Nevyuzito6 = br.ReadBytes(this.Nevyuzito6.Length);
				Up = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Ut = PelmelioConvert.ProhodShort(br.ReadUInt16());
				for (int i = 0; i < AKalibKoef.Length; i++)
				{
					AKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(br.ReadBytes(4));
				}
				NamerenoRaw = PelmelioConvert.ProhodShort(br.ReadUInt16());
				Status = PelmelioConvert.ProhodShort(br.ReadUInt16());

				return memStream.Position;
			}

			/// <summary>
			/// Vrátí paměťový proud s kopíí dat
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				Align();

				bw.Write(VerzeHWRaw);
				bw.Write(VerzeSWRaw);
				bw.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
				// Here TypSnimace is written as a full 16-bit value through ProhodShort, unlike
				// the zero-plus-byte form in PARAMEDT129.
				bw.Write(PelmelioConvert.ProhodShort((ushort)TypSnimace));
				bw.Write(this.Nevyuzito);
				bw.Write(PelmelioConvert.ProhodShort((ushort)Jednotky));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezPrac));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(DolniMezMer));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(HorniMezMer));
				bw.Write(this.Nevyuzito2);
				// Pokud je tu pred UpDigitOffset float, musel jsem prehodit byty v UpDigitOffset
				bw.Write(PelmelioConvert.ProhodShort(UpDigitOffset));
				bw.Write(PelmelioConvert.ProhodShort(UtDigitOffset));
				for (int i = 0; i < KalibKoef.Length; i++)
				{
					bw.Write(PelmelioConvert.FloatToMidaraFloat(KalibKoef[i]));
				}
				bw.Write(PelmelioConvert.ProhodShort((ushort)FormatKoef));
				bw.Write(this.Nevyuzito3);
				bw.Write(PelmelioConvert.FloatToMidaraFloat(Offset));
				bw.Write(PelmelioConvert.FloatToMidaraFloat(Digit));
				bw.Write(PelmelioConvert.ProhodShort(DobaMereniRaw));
				bw.Write(this.Nevyuzito4);
				bw.Write((byte)0);
				bw.Write(AdresaModulu);
				bw.Write(Skupina);
				bw.Write((byte)0);
				bw.Write((byte)Rezim);
				bw.Write(this.Nevyuzito5);
				bw.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
				bw.Write(this.Nevyuzito6);
				bw.Write(PelmelioConvert.ProhodShort(Up));
				bw.Write(PelmelioConvert.ProhodShort(Ut));
				for (int i = 0; i < AKalibKoef.Length; i++)
				{
					bw.Write(PelmelioConvert.FloatToMidaraFloat(AKalibKoef[i]));
				}
				bw.Write(PelmelioConvert.ProhodShort(NamerenoRaw));
				bw.Write(PelmelioConvert.ProhodShort(Status));

				// The same stream is returned, positioned after the 162 bytes.
				return memStream;
			}
		}
	
		public partial class PARAMEDT92 : EntityModul
		{
			[XmlIgnore]
			public byte[] VerzeHWRaw;
			[XmlIgnore]
			public byte[] VerzeSWRaw;
			public uint VyrobniCislo;
			public Enums.EDTSnimac TypSnimace;
			[XmlIgnore]
			public byte[] Nevyuzito;
			public float TlakDolniPrac;
			public float TlakHorniPrac;
			public float TeplotaDolniPrac;
			public float TeplotaHorniPrac;
			[XmlIgnore]
			public byte[] Nevyuzito2;
			public float TlakDolniMer;
			public float TlakHorniMer;
			public float TeplotaDolniMer;
			public float TeplotaHorniMer;
			public float Upmin;
			public float Upmax;
			public float Utmin;
			public float Utmax;
			public float Umin;
			public float Umax;
			/// <summary>
			/// Six bytes in this order: year modulo 100, month, day, hour, minute, second.
			/// </summary>
			[XmlIgnore]
			public byte[] DatumCasRaw;
			[XmlIgnore]
			public byte[] KategorieRaw;
			[XmlIgnore]
			public byte[] KategorieUpravenaRaw;
			[XmlIgnore]
			public byte[] Nevyuzito3;
			[XmlIgnore]
			public byte[] Nevyuzito4;
			[XmlArrayItem("TlakKalibKoef")]
			public float[] TlakKalibKoef = new float[25];
			[XmlArrayItem("TeplotaKalibKoef")]
			public float[] TeplotaKalibKoef = new float[15];
			public float TlakOffset;
			public float TlakDigit;
			public float TeplotaOffset;
			public float TeplotaDigit;
			[XmlIgnore]
			public byte[] Nevyuzito5;
			public ushort SUM;
			/// <summary>
			/// The raw readings are floats here, but the Tlak and Teplota setters still pass
			/// through a ushort cast. Values set that way are therefore whole numbers from 0 to
			/// 65535.
			/// </summary>
			[XmlIgnore]
			public float TlakRaw;
			[XmlIgnore]
			public float TeplotaRaw;
			public ushort Up;
			public ushort Ut;
			public ushort Ur;

			public string VerzeHW
			{
				get { return $"{VerzeHWRaw[0]}.{VerzeHWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeHWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeHWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			public string VerzeSW
			{
				get { return $"{VerzeSWRaw[0]}.{VerzeSWRaw[1].ToString("D2")}"; }
				set {
					var _split = value.Split('.');
					VerzeSWRaw[0] = EntityFabric.GetByteSafe(_split[0]);
					VerzeSWRaw[1] = EntityFabric.GetByteSafe(_split[1]);
				}
			}
			[XmlIgnore]
			public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
			[XmlIgnore]
			public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }
			/// <summary>
			/// The setter passes the existing KategorieRaw buffer to StringToArray rather than
			/// replacing it, so the buffer must already exist.
			/// </summary>
			public string Kategorie
			{
				get { return EntityFabric.GetString(KategorieRaw); }
				set { EntityFabric.StringToArray(value, KategorieRaw); }
			}
			public string KategorieUpravena
			{
				get { return EntityFabric.GetString(KategorieUpravenaRaw); }
				set { EntityFabric.StringToArray(value, KategorieUpravenaRaw); }
			}
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 318;

			public double Tlak
			{
				get { return TlakRaw * TlakDigit + TlakOffset; }
				set { TlakRaw = (ushort)((value - TlakOffset) / TlakDigit); }
			}

			public double Teplota
			{
				get { return TeplotaRaw * TeplotaDigit + TeplotaOffset; }
				set { TeplotaRaw = (ushort)((value - TeplotaOffset) / TeplotaDigit); }
			}

			/// <summary>
			/// A stored hour above 23, or a day past the end of its month, makes the getter's
			/// DateTime constructor throw ArgumentOutOfRangeException.
			/// </summary>
			public DateTime DatumCas  // MTakt prevody
			{
				// Only two year digits are stored, so the setter keeps Year % 100 and the getter
				// adds 2000; a year of 1999 reads back as 2099. A zero month or day, as in a blank
				// block, gives DateTime.MinValue, which the setter stores back as zero bytes.
				get { return DatumCasRaw[1] == 0 || DatumCasRaw[2] == 0 ? DateTime.MinValue : new DateTime(2000 + DatumCasRaw[0], DatumCasRaw[1], DatumCasRaw[2], DatumCasRaw[3], DatumCasRaw[4], DatumCasRaw[5]); }
				set {
					if (value == DateTime.MinValue) { Array.Clear(DatumCasRaw, 0, 6); return; }
					DatumCasRaw[0] = (byte)(value.Year % 100);
					DatumCasRaw[1] = (byte)value.Month;
					DatumCasRaw[2] = (byte)value.Day;
					DatumCasRaw[3] = (byte)value.Hour;
					DatumCasRaw[4] = (byte)value.Minute;
					DatumCasRaw[5] = (byte)value.Second;
				}
			}

			/// <summary>
			/// Runs Align so the raw buffers used by the property setters exist before
			/// XmlSerializer or a caller writes into them.
			/// </summary>
			public PARAMEDT92()
			{
				Align();
			}

			public PARAMEDT92(MemoryStream memStream)
			{
				this.Deserialize(memStream);
			}

			public override string ToString()
			{
				return $"VerzeHW={VerzeHW}, VerzeSW = {VerzeSW}, VyrobniCislo = {VyrobniCislo}, Tlak = {Tlak}, Teplota = {Teplota}";
			}

			public override void ClearKanaly()
			{
			}

			/// <summary>
			/// Channel 0 selects pressure and channel 1 temperature. Any other channel number
			/// leaves both ref arguments unchanged.
			/// </summary>
			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				if (analog.Cislo == 0)
				{
					_digit = TlakDigit;
					_offset = TlakOffset;
				}
				if (analog.Cislo == 1)
				{
					_digit = TeplotaDigit;
					_offset = TeplotaOffset;
				}
			}

			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				if (analog.Cislo == 0)
				{
					TlakDigit = _digit;
					TlakOffset = _offset;
				}
				if (analog.Cislo == 1)
				{
					TeplotaDigit = _digit;
					TeplotaOffset = _offset;
				}
			}

			/// <summary>
			/// Returns 8 bytes at 0x118 (280) for channel 0 or at 0x120 (288) for channel 1, eight
			/// bytes apart. Another channel number uses the AdresaRAM value the caller passed in.
			/// </summary>
			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				var memStream = Serialize();
				var br = new BinaryReader(memStream);
				if (analog.Cislo == 0)
				{
					AdresaRAM = 0x118;
				}
				if (analog.Cislo == 1)
				{
					AdresaRAM = 0x120;
				}
				br.BaseStream.Position = AdresaRAM;
				return br.ReadBytes(8);
			}

			/// <summary>
			/// Always returns 0: this block has no module address field to report.
			/// </summary>
			public override byte AdresaCidla(VELICINADATA analog)
			{
				return 0;
			}

			/// <summary>
			/// Channel 0 maps to 0x130 and channel 1 to 0x134, four bytes apart. Any other channel
			/// gives 0.
			/// </summary>
			public override uint AdresaActual(VELICINADATA analog)
			{
				if (analog.Cislo == 0)
				{
					return 0x130;
				}
				if (analog.Cislo == 1)
				{
					return 0x134;
				}
				return 0;
			}
		}
	}
}
