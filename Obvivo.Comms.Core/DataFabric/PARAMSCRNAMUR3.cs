/*
 * Converts device parameter blocks between raw byte images in a MemoryStream and public fields.
 * PARAMSCRNAMUR3 and PARAMTEPLOTA_4W each pair a Deserialize that reads fields one after another
 * with a BinaryReader with a Serialize that writes the same fields in the same order with a
 * BinaryWriter, so the field order in both methods is the byte layout. Both call Align first,
 * which gives the raw and unused byte arrays their widths before any of them is read or written,
 * and both refresh StartPosition and TimeStamp on every call. PARAMTEPLOTA_4W also answers
 * per-channel calibration queries from its two channel field sets and can emit one channel's block
 * on its own, while PARAMSCRNAMUR3 throws from those queries. PARAMTLAKTEPLOTA only declares its
 * fields.
 */
using System;
using System.IO;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;
using System.Xml.Serialization;
using System.Globalization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		#region -------------------------  <summary>Struktura pro parametry SCRNAMUR3  a USS3</summary> --------------------------
		public partial class PARAMSCRNAMUR3 : EntityModul
		{
			#region zalohovane pole
			/// <summary>
			/// Byte width of each of the two correction tables. Align passes it for both
			/// KorekcniTabulka and KorekcniTabulka2, and it is a writable static, so a change
			/// affects every instance and moves every field read after the first table.
			/// </summary>
			[XmlIgnore] public static int LengthKorekcniTabulka=130;		//2*(64+1) = 130
			#endregion

			#region public properties
			/// <summary>
			/// Setting formats the value with two decimals and a period separator whatever the
			/// current culture, so 1.5 is stored in VerzeHW as "1.50"; reading parses VerzeHW back
			/// through EntityFabric.GetDoubleSafe. XmlIgnore keeps this numeric view out of XML
			/// output.
			/// </summary>
			[XmlIgnore]
			public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } set { VerzeHW = value.ToString("0.00", new CultureInfo("en-US")); } }
			[XmlIgnore]
			public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } set { VerzeSW = value.ToString("0.00", new CultureInfo("en-US")); } }
			#endregion

			#region nezalohovane pole
			/// <summary>
			/// Deserialize does not read this property: its tail check uses its own literal 512, so
			/// changing this value does not change how much is read. With the widths Align sets,
			/// the reads in Deserialize add up to 490 bytes before the tail and 512 with it.
			/// </summary>
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 512;	   // realna delka struktury
			#endregion
			#region konstruktory
			public PARAMSCRNAMUR3()
			{
				Align();
			}

			/// <summary>
			/// Builds the object straight from a byte image. Deserialize calls Align itself, and
			/// its returned end position is discarded here, so a caller that needs to know how far
			/// the stream advanced reads memStream.Position afterwards.
			/// </summary>
			public PARAMSCRNAMUR3(MemoryStream memStream)
			{
				Deserialize(memStream);
			}
			#endregion

			#region public metody
			public override String ToString()
			{
				return "VerzeHW=" + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo;
			}

			/// <summary>
			/// Zeroes KonstantaVF2, PretoceniVF2, both encoder type bytes, both NAMUR configuration
			/// bytes and KonfigBinar1. KonstantaVF, PretoceniVF, KonfigBinar2 and every other field
			/// keep their values.
			/// </summary>
			public override void ClearKanaly()
			{
				KonstantaVF2 = 0.0;
				PretoceniVF2 = 0.0;
				TypEncoderuSCRRaw = 0;
				TypEncoderuSCRRaw2 = 0;
				KonfigBinarNAMUR2 = 0;
				KonfigBinarNAMUR = 0;
				KonfigBinar1 = 0;
			}

			/// <summary>
			/// This override and the four after it have no mapping for this structure: each call
			/// ends in an Exception whose message names the runtime type, so any caller reaching
			/// them for this class must handle that exception.
			/// </summary>
			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				throw new Exception("Function GetDigitOffset is not implemented in class " + GetType().Name);
			}

			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				throw new Exception("Function SetDigitOffset is not implemented in class " + GetType().Name);
			}

			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				throw new Exception("Function KalibData is not implemented in class " + GetType().Name);
			}

			public override byte AdresaCidla(VELICINADATA analog)
			{
				throw new Exception("Function AdresaCidla is not implemented in class " + GetType().Name); ;
			}

			public override uint AdresaActual(VELICINADATA analog)
			{
				throw new Exception("Function AdresaActual is not implemented in class " + GetType().Name);
			}
			#endregion
			/// <summary>
			/// Hands each raw or unused block its byte width through EntityFabric.Align.
			/// Deserialize reads exactly as many bytes as each array's Length holds after this
			/// call, and Serialize writes each array whole, so these counts are part of the layout:
			/// 2 and 2 for the versions, 6, 2, 4, 4, 10, 10 and 2 for the unused blocks, and
			/// LengthKorekcniTabulka for each table.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref VerzeHWRaw, 2);
				EntityFabric.Align(ref VerzeSWRaw, 2);
				EntityFabric.Align(ref Nevyuzito, 6);
				EntityFabric.Align(ref Nevyuzito2, 2);
				EntityFabric.Align(ref Nevyuzito3, 4);
				EntityFabric.Align(ref Nevyuzito4, 4);
				EntityFabric.Align(ref Nevyuzito5, 10);
				EntityFabric.Align(ref Nevyuzito6, 10);
				EntityFabric.Align(ref Nevyuzito7, 2);
				EntityFabric.Align(ref KorekcniTabulka, LengthKorekcniTabulka);
				EntityFabric.Align(ref KorekcniTabulka2, LengthKorekcniTabulka);
			}
			#region deserializace, serializace
			///<summary>
			///surove data z pole -> struktura
			///</summary>
			public override long Deserialize(MemoryStream memStream)
			{
				// The reader is not disposed, so memStream stays open for the caller.
				// StartPosition marks where this structure begins, and the tail check below
				// measures from it.
				BinaryReader to = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				// Must come before the reads, because every ReadBytes below takes its count from
				// an array's Length.
				Align();

				VerzeHWRaw = to.ReadBytes(VerzeHWRaw.Length);
				VerzeSWRaw = to.ReadBytes(VerzeSWRaw.Length);
				// Each multi-byte value goes through the PelmelioConvert call matching its width,
				// and Serialize applies the same call on the way out. A stream that ends early
				// makes ReadUInt32 and the other fixed-width reads throw EndOfStreamException.
				VyrobniCislo = PelmelioConvert.ProhodLong(to.ReadUInt32());
				CRC_LDR_Ulozene = PelmelioConvert.ProhodShort(to.ReadUInt16());
				CRC_LDR_Vypoctene = PelmelioConvert.ProhodShort(to.ReadUInt16());
				CRC_APP_Ulozene = PelmelioConvert.ProhodShort(to.ReadUInt16());
				CRC_APP_Vypoctene = PelmelioConvert.ProhodShort(to.ReadUInt16());
				MaxVyuzitiStacku = PelmelioConvert.ProhodShort(to.ReadUInt16());
				TypFirmware = PelmelioConvert.ProhodShort(to.ReadUInt16());

				Nevyuzito = to.ReadBytes(Nevyuzito.Length);
				NabojMereni = PelmelioConvert.ProhodFloat(to.ReadSingle());
				NabojKlidovy = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Nevyuzito2 = to.ReadBytes(Nevyuzito2.Length);

				LPFiltr = PelmelioConvert.ProhodShort(to.ReadUInt16());
				KonstantaVF = PelmelioConvert.ProhodDouble(to.ReadDouble());
				PretoceniVF = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Direction = PelmelioConvert.ProhodShort(to.ReadUInt16());
				// Both correction tables are kept as raw bytes, LengthKorekcniTabulka each, with
				// no conversion, unlike the numeric fields around them.
				KorekcniTabulka = to.ReadBytes(KorekcniTabulka.Length);

				PeriodaMereniSCR = PelmelioConvert.ProhodShort(to.ReadUInt16());
				DesetinySCR = to.ReadByte();
				DobaSyncronizaceSCR = to.ReadByte();
				KonfigBinarNAMUR = to.ReadByte();
				TypEncoderuSCRRaw = to.ReadByte();
				Nevyuzito3 = to.ReadBytes(Nevyuzito3.Length);

				LPFiltr2 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				KonstantaVF2 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				PretoceniVF2 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Direction2 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				KorekcniTabulka2 = to.ReadBytes(KorekcniTabulka2.Length);

				PeriodaMereniSCR2 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				DesetinySCR2 = to.ReadByte();
				DobaSyncronizaceSCR2 = to.ReadByte();
				KonfigBinarNAMUR2 = to.ReadByte();
				TypEncoderuSCRRaw2 = to.ReadByte();
				Nevyuzito4 = to.ReadBytes(Nevyuzito4.Length);

				ZdrojVystImpulsu = PelmelioConvert.ProhodShort(to.ReadUInt16());
				LPFiltr3 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				KorigovanyVystup = PelmelioConvert.ProhodShort(to.ReadUInt16());
				KonstantaVFOut = PelmelioConvert.ProhodDouble(to.ReadDouble());

				Nevyuzito5 = to.ReadBytes(Nevyuzito5.Length);

				KomunikacniHeslo = PelmelioConvert.ProhodLong(to.ReadUInt32());
				// The module address occupies a 2-byte word. After conversion only the low 8 bits
				// are kept, so a converted word of 0x0105 gives 5. Serialize writes it back as a
				// full word.
				AdresaModulu = (byte)PelmelioConvert.ProhodShort(to.ReadUInt16());
				Nevyuzito6 = to.ReadBytes(Nevyuzito6.Length);

				Status = PelmelioConvert.ProhodShort(to.ReadUInt16());

				CasModulu = PelmelioConvert.ProhodLong(to.ReadUInt32());
				CasOdmeru = PelmelioConvert.ProhodLong(to.ReadUInt32());
				Vm1 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Qm1 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Qc1 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Errors1 = PelmelioConvert.ProhodLong(to.ReadUInt32());
				Vc1 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Qmc1 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Qcc1 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				KonfigBinar1 = PelmelioConvert.ProhodShort(to.ReadUInt16());

				Vm2Long = PelmelioConvert.ProhodLong(to.ReadUInt32());
				Vc2Long = PelmelioConvert.ProhodLong(to.ReadUInt32());
				Vm2 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Qm2 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Qc2 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Errors2 = PelmelioConvert.ProhodLong(to.ReadUInt32());
				Vc2 = PelmelioConvert.ProhodDouble(to.ReadDouble());
				Qmc2 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				Qcc2 = PelmelioConvert.ProhodFloat(to.ReadSingle());
				KonfigBinar2 = PelmelioConvert.ProhodShort(to.ReadUInt16());

				// The tail is read only when the stream holds at least 512 bytes from
				// StartPosition onward. For a
				// shorter stream the tail fields keep their previous values, while Serialize below
				// always writes them.
				if (memStream.Length - StartPosition >= 512)
				{
					// Up to KonfigBinar2 Deserialize consumes 490 bytes and this block takes 22
					// more. So a stream with 490 bytes from StartPosition stops after
					// KonfigBinar2, and one with 512 is read in full.
					Pulsy = PelmelioConvert.ProhodShort(to.ReadUInt16());
					GPIO = PelmelioConvert.ProhodShort(to.ReadUInt16());
					VstupniPulsy = PelmelioConvert.ProhodFloat(to.ReadSingle());
					HFInRTC = PelmelioConvert.ProhodFloat(to.ReadSingle());
					SmyslOtaceni = PelmelioConvert.ProhodShort(to.ReadUInt16());
					PulsyLED = PelmelioConvert.ProhodShort(to.ReadUInt16());
					NabojSpotrebaDen = PelmelioConvert.ProhodFloat(to.ReadSingle());
					Nevyuzito7 = to.ReadBytes(Nevyuzito7.Length);
				}
				// Returns the position just past the last byte consumed, so a caller holding
				// several structures in one stream can continue from there. With the tail skipped
				// this is StartPosition plus 490.
				return memStream.Position;

			}

			/// <summary>
			///   prevedeni surovych dat struktury SCRNAMUR3 do cisle memStream
			/// <param name="memStream"> do kam zapsano</param>
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				// As in Deserialize, the writer is left undisposed so memStream stays usable.
				// Align runs first so every raw block is written at its full width.
				BinaryWriter to = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				Align();

				// Write order must match the read order in Deserialize field for field. Moving,
				// adding or removing a write here without the matching read shifts every later
				// field for whoever reads this image back.
				to.Write(VerzeHWRaw);
				to.Write(VerzeSWRaw);
				to.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
				to.Write(PelmelioConvert.ProhodShort(CRC_LDR_Ulozene));
				to.Write(PelmelioConvert.ProhodShort(CRC_LDR_Vypoctene));
				to.Write(PelmelioConvert.ProhodShort(CRC_APP_Ulozene));
				to.Write(PelmelioConvert.ProhodShort(CRC_APP_Vypoctene));
				to.Write(PelmelioConvert.ProhodShort(MaxVyuzitiStacku));
				to.Write(PelmelioConvert.ProhodShort(TypFirmware));

				to.Write(Nevyuzito);
				to.Write(PelmelioConvert.ProhodFloat(NabojMereni));
				to.Write(PelmelioConvert.ProhodFloat(NabojKlidovy));
				to.Write(Nevyuzito2);

				to.Write(PelmelioConvert.ProhodShort(LPFiltr));
				to.Write(PelmelioConvert.ProhodDouble(KonstantaVF));
				to.Write(PelmelioConvert.ProhodDouble(PretoceniVF));
				to.Write(PelmelioConvert.ProhodShort(Direction));
				to.Write(KorekcniTabulka);

				to.Write(PelmelioConvert.ProhodShort(PeriodaMereniSCR));
				to.Write(DesetinySCR);
				to.Write(DobaSyncronizaceSCR);
				to.Write(KonfigBinarNAMUR);
				to.Write(TypEncoderuSCRRaw);
				to.Write(Nevyuzito3);

				to.Write(PelmelioConvert.ProhodShort(LPFiltr2));
				to.Write(PelmelioConvert.ProhodDouble(KonstantaVF2));
				to.Write(PelmelioConvert.ProhodDouble(PretoceniVF2));
				to.Write(PelmelioConvert.ProhodShort(Direction2));
				to.Write(KorekcniTabulka2);

				to.Write(PelmelioConvert.ProhodShort(PeriodaMereniSCR2));
				to.Write(DesetinySCR2);
				to.Write(DobaSyncronizaceSCR2);
				to.Write(KonfigBinarNAMUR2);
				to.Write(TypEncoderuSCRRaw2);
				to.Write(Nevyuzito4);

				to.Write(PelmelioConvert.ProhodShort(ZdrojVystImpulsu));
				to.Write(PelmelioConvert.ProhodShort(LPFiltr3));
				to.Write(PelmelioConvert.ProhodShort(KorigovanyVystup));
				to.Write(PelmelioConvert.ProhodDouble(KonstantaVFOut));

				to.Write(Nevyuzito5);

				to.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
				// AdresaModulu is widened back to a 2-byte word, matching the word Deserialize
				// reads it from.
				to.Write(PelmelioConvert.ProhodShort((short)AdresaModulu));
				to.Write(Nevyuzito6);

				to.Write(PelmelioConvert.ProhodShort(Status));

				to.Write(PelmelioConvert.ProhodLong(CasModulu));
				to.Write(PelmelioConvert.ProhodLong(CasOdmeru));
				to.Write(PelmelioConvert.ProhodDouble(Vm1));
				to.Write(PelmelioConvert.ProhodFloat(Qm1));
				to.Write(PelmelioConvert.ProhodFloat(Qc1));
				to.Write(PelmelioConvert.ProhodLong(Errors1));
				to.Write(PelmelioConvert.ProhodDouble(Vc1));
				to.Write(PelmelioConvert.ProhodFloat(Qmc1));
				to.Write(PelmelioConvert.ProhodFloat(Qcc1));
				to.Write(PelmelioConvert.ProhodShort(KonfigBinar1));

				to.Write(PelmelioConvert.ProhodLong(Vm2Long));
				to.Write(PelmelioConvert.ProhodLong(Vc2Long));
				to.Write(PelmelioConvert.ProhodDouble(Vm2));
				to.Write(PelmelioConvert.ProhodFloat(Qm2));
				to.Write(PelmelioConvert.ProhodFloat(Qc2));
				to.Write(PelmelioConvert.ProhodLong(Errors2));
				to.Write(PelmelioConvert.ProhodDouble(Vc2));
				to.Write(PelmelioConvert.ProhodFloat(Qmc2));
				to.Write(PelmelioConvert.ProhodFloat(Qcc2));
				to.Write(PelmelioConvert.ProhodShort(KonfigBinar2));

				to.Write(PelmelioConvert.ProhodShort(Pulsy));
				to.Write(PelmelioConvert.ProhodShort(GPIO));
				to.Write(PelmelioConvert.ProhodFloat(VstupniPulsy));
				to.Write(PelmelioConvert.ProhodFloat(HFInRTC));
				to.Write(PelmelioConvert.ProhodShort(SmyslOtaceni));
				to.Write(PelmelioConvert.ProhodShort(PulsyLED));
				to.Write(PelmelioConvert.ProhodFloat(NabojSpotrebaDen));
				to.Write(Nevyuzito7);

				// The same stream is returned with Position at the end of the written block, so a
				// caller reading it back must rewind first.
				return memStream;
			}
			#endregion

		}
		#endregion
		// **********************************************************************************
		#region -------------------------  <summary>Struktura pro parametry TEPLOTA_4W</summary> --------------------------

		public class PARAMTEPLOTA_4W : EntityModul
		{
			#region zalohovane pole
			/// <summary>
			/// The version bytes are kept out of XML. The VerzeHW and VerzeSW string properties
			/// below carry them instead, since XmlSerializer writes public read-write properties.
			/// </summary>
			[XmlIgnore]
			public byte[] VerzeHWRaw;
			[XmlIgnore]
			public byte[] VerzeSWRaw;
			public uint VyrobniCislo;

			public ushort TypSnimace;
			/// <summary>
			/// Unused blocks are read into these arrays and written back unchanged, so whatever the
			/// image holds there survives a Deserialize then Serialize round trip. Their widths
			/// come from Align.
			/// </summary>
			[XmlIgnore]
			public byte[] Nevyuzito;
			public float VyrobniKorekce1;
			public float VyrobniKorekce2;
			[XmlIgnore]
			public byte[] Nevyuzito2;

			public Enums.UNIT Jednotky;
			public float DolniMezPrac;
			public float HorniMezPrac;

			public uint VyrobniCisloCidla1;
			public float DolniMezMer1;
			public float HorniMezMer1;
			[XmlArrayItem("KalibKoef1")]
			public float[] KalibKoef1 = new float[5];
			public float Offset1;
			public float Digit1;

			public uint VyrobniCisloCidla2;
			public float DolniMezMer2;
			public float HorniMezMer2;
			[XmlArrayItem("KalibKoef2")]
			public float[] KalibKoef2 = new float[5];
			public float Offset2;
			public float Digit2;
			[XmlIgnore]
			public byte[] Nevyuzito3;
			public byte AdresaModulu;
			public byte Skupina;
			public byte RezimMereni;
			[XmlIgnore]
			public byte[] Nevyuzito4;
			public uint Heslo;

			[XmlIgnore]
			public byte[] Nevyuzito5;
			public float PrimarniKorekce;
			public float PomocnyKorekce;
			[XmlIgnore]
			public byte[] Nevyuzito6;

			public ushort Teplota1;
			public ushort Teplota2;
			public ushort Status;
			[XmlIgnore]
			public byte[] Nevyuzito7;
			#endregion

			#region public properties
			/// <summary>
			/// Renders the two raw bytes as major.minor with the second byte padded to two digits,
			/// so bytes 1 and 5 give "1.05", and 2 and 12 give "2.12".
			/// </summary>
			public string VerzeHW
			{
				get { return VerzeHWRaw[0] + "." + String.Format("{0:d2}", VerzeHWRaw[1]); }
				set
				{
					// Splits on the period and uses the first two parts. A value with no period
					// leaves tmp with one element, so tmp[1] throws IndexOutOfRangeException, and
					// any third part is ignored.
					string[] tmp = value.Split('.');
					VerzeHWRaw[0] = EntityFabric.GetByteSafe(tmp[0]);
					VerzeHWRaw[1] = EntityFabric.GetByteSafe(tmp[1]);
				}
			}

			public string VerzeSW
			{
				get { return VerzeSWRaw[0] + "." + String.Format("{0:d2}", VerzeSWRaw[1]); }
				set
				{
					string[] tmp = value.Split('.');
					VerzeSWRaw[0] = EntityFabric.GetByteSafe(tmp[0]);
					VerzeSWRaw[1] = EntityFabric.GetByteSafe(tmp[1]);
				}
			}

			/// <summary>
			/// Read-only numeric views parsed from the version strings by
			/// EntityFabric.GetDoubleSafe. Unlike PARAMSCRNAMUR3 there is no setter.
			/// </summary>
			[XmlIgnore]
			public double iVerzeHW { get { return EntityFabric.GetDoubleSafe(VerzeHW); } }
			[XmlIgnore]
			public double iVerzeSW { get { return EntityFabric.GetDoubleSafe(VerzeSW); } }
			#endregion

			#region nezalohovane pole
			/// <summary>
			/// Deserialize does not consult this value. With the widths Align sets, the reads below
			/// consume 170 bytes.
			/// </summary>
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 274;	   // realna delka struktury
			#endregion

			#region konstruktory
			public PARAMTEPLOTA_4W()
			{
				Align();
			}

			public PARAMTEPLOTA_4W(MemoryStream memStream)
			{
				Deserialize(memStream);
			}

			/// <summary>
			/// Fills one channel from a FLASHTEPLOTYMELCOR2 built from the file name and the
			/// resistance value. Align is not called here, but Serialize and ToEEPROM call it
			/// themselves before writing.
			/// </summary>
			public PARAMTEPLOTA_4W(string fileName, byte kanal, double normalovyOdporRN)
			{
				FLASHTEPLOTYMELCOR2 flash = new FLASHTEPLOTYMELCOR2(fileName, normalovyOdporRN);
				// kanal 0 fills the first sensor's fields and 1 the second's; any other value
				// leaves every field at its default. The working limits DolniMezPrac and
				// HorniMezPrac are shared by both channels rather than kept per sensor.
				switch (kanal)
				{
					case 0:
						VyrobniCisloCidla1 = flash.VyrobniCisloTeploty;
						DolniMezPrac = flash.MinPracovniRozsah;
						HorniMezPrac = flash.MaxPracovniRozsah;
						DolniMezMer1 = flash.MinMericiRozsah;
						HorniMezMer1 = flash.MaxMericiRozsah;
						// Copies flash.Koef element by element into the five-slot array. Four
						// values fill slots 0 to 3, and more than five throw
						// IndexOutOfRangeException.
						for (int i = 0; i < flash.Koef.Length; ++i)
						{
							KalibKoef1[i] = flash.Koef[i];
						}
						// Slot 4 is zeroed after the copy, so even a five-element Koef ends with 0
						// there.
						KalibKoef1[4] = 0;
						Offset1 = flash.Offset;
						Digit1 = flash.Digit;
						break;

					case 1:
						VyrobniCisloCidla2 = flash.VyrobniCisloTeploty;
						DolniMezPrac = flash.MinPracovniRozsah;
						HorniMezPrac = flash.MaxPracovniRozsah;
						DolniMezMer2 = flash.MinMericiRozsah;
						HorniMezMer2 = flash.MaxMericiRozsah;
						for (int i = 0; i < flash.Koef.Length; ++i)
						{
							KalibKoef2[i] = flash.Koef[i];
						}
						KalibKoef2[4] = 0;
						Offset2 = flash.Offset;
						Digit2 = flash.Digit;
						break;
				}
			}
			#endregion

			#region public metody
			public override String ToString()
			{
				return "VerzeHW=" + VerzeHW + ", VerzeSW = " + VerzeSW + ", VyrobniCislo = " + VyrobniCislo + ", VC_cidla1 = " + VyrobniCisloCidla1 + ", VC_cidla2 = " + VyrobniCisloCidla2;
			}

			/// <summary>
			/// Nothing is cleared for this structure; the call returns at once.
			/// </summary>
			public override void ClearKanaly()
			{
				return;
			}

			/// <summary>
			/// Vstup 0 selects Digit1 and Offset1. Every other value, 1 or 7 alike, selects the
			/// second channel.
			/// </summary>
			public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
			{
				if (analog.Vstup == 0)
				{
					_digit = Digit1;
					_offset = Offset1;
					return;
				}
				_digit = Digit2;
				_offset = Offset2;
			}

			/// <summary>
			/// Uses the same channel choice as GetDigitOffset: Vstup 0 writes the first channel,
			/// anything else the second.
			/// </summary>
			public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
			{
				if (analog.Vstup == 0)
				{
					Digit1 = _digit;
					Offset1 = _offset;
					return;
				}
				Digit2 = _digit;
				Offset2 = _offset;
			}

			/// <summary>
			/// Serializes the whole structure and returns 8 bytes from a channel-specific offset,
			/// also handing that offset back through AdresaRAM. In the layout Deserialize reads,
			/// byte 52 is where KalibKoef1 starts and 92 where KalibKoef2 starts. So if Serialize()
			/// writes the same widths from position 0, the 8 bytes are that channel's first two
			/// coefficients.
			/// </summary>
			public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
			{
				BinaryReader to = new BinaryReader(this.Serialize());
				if (analog.Vstup == 0)
					AdresaRAM = 52;
				else
					AdresaRAM = 92;
				to.BaseStream.Position = AdresaRAM;
				return to.ReadBytes(8);
			}

			/// <summary>
			/// Every channel shares the module address, and analog is not consulted.
			/// </summary>
			public override byte AdresaCidla(VELICINADATA analog)
			{
				return AdresaModulu;
			}

			public override uint AdresaActual(VELICINADATA analog)
			{
				// In the read layout Teplota1 sits at byte 162 and Teplota2 at 164, so Vstup 0
				// gives 162 and Vstup 1 gives 164. Vstup 2 would give 166, which is Status.
				return (uint)(162 + 2 * analog.Vstup);
			}
			#endregion

			/// <summary>
			/// Widths of the raw and unused blocks. With them, the layout read by Deserialize
			/// totals 170 bytes.
			/// </summary>
			public void Align()
			{
				EntityFabric.Align(ref VerzeHWRaw, 2);
				EntityFabric.Align(ref VerzeSWRaw, 2);
				EntityFabric.Align(ref Nevyuzito, 4);
				EntityFabric.Align(ref Nevyuzito2, 8);
				EntityFabric.Align(ref Nevyuzito3, 4);
				EntityFabric.Align(ref Nevyuzito4, 4);
				EntityFabric.Align(ref Nevyuzito5, 6);
				EntityFabric.Align(ref Nevyuzito6, 10);
				EntityFabric.Align(ref Nevyuzito7, 2);
			}

			#region deserializace, serializace
			///<summary>
			///surove data z pole -> struktura
			///</summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader to = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				// These arrays are declared without initializers and start out null, so Align must
				// run before the first ReadBytes takes their Length.
				Align();

				VerzeHWRaw = to.ReadBytes(VerzeHWRaw.Length);
				VerzeSWRaw = to.ReadBytes(VerzeHWRaw.Length);

				VyrobniCislo = PelmelioConvert.ProhodLong(to.ReadUInt32());
				TypSnimace = PelmelioConvert.ProhodShort(to.ReadUInt16());
				Nevyuzito = to.ReadBytes(Nevyuzito.Length);
				// Floats in this structure are taken as 4 raw bytes and converted by
				// PelmelioConvert.HonzaFloatToFloat, and Serialize uses FloatToHonzaFloat for the
				// reverse. This differs from the ReadSingle path of PARAMSCRNAMUR3.
				VyrobniKorekce1 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				VyrobniKorekce2 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				Nevyuzito2 = to.ReadBytes(Nevyuzito2.Length);

				// The unit word is cast to Enums.UNIT with no range check, so a number with no
				// matching enum member is kept as it is.
				Jednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(to.ReadUInt16());
				DolniMezPrac = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				HorniMezPrac = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));

				VyrobniCisloCidla1 = PelmelioConvert.ProhodLong(to.ReadUInt32());
				DolniMezMer1 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				HorniMezMer1 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				for (int i = 0; i < KalibKoef1.Length; ++i)
				{
					KalibKoef1[i] = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				}
				Offset1 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				Digit1 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));

				VyrobniCisloCidla2 = PelmelioConvert.ProhodLong(to.ReadUInt32());
				DolniMezMer2 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				HorniMezMer2 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				for (int i = 0; i < KalibKoef2.Length; ++i)
				{
					KalibKoef2[i] = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				}
				Offset2 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				Digit2 = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));

				Nevyuzito3 = to.ReadBytes(Nevyuzito3.Length);
				// AdresaModulu, Skupina and RezimMereni each sit in the second byte of a 2-byte
				// slot. The first byte is read and dropped here, and Serialize writes 0 in its
				// place.
				to.ReadByte();
				AdresaModulu = to.ReadByte();
				to.ReadByte();
				Skupina = to.ReadByte();
				to.ReadByte();
				RezimMereni = to.ReadByte();
				Nevyuzito4 = to.ReadBytes(Nevyuzito4.Length);
				Heslo = PelmelioConvert.ProhodLong(to.ReadUInt32());

				Nevyuzito5 = to.ReadBytes(Nevyuzito5.Length);
				PrimarniKorekce = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				PomocnyKorekce = PelmelioConvert.HonzaFloatToFloat(to.ReadBytes(4));
				Nevyuzito6 = to.ReadBytes(Nevyuzito6.Length);

				Teplota1 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				Teplota2 = PelmelioConvert.ProhodShort(to.ReadUInt16());
				Status = PelmelioConvert.ProhodShort(to.ReadUInt16());
				Nevyuzito7 = to.ReadBytes(Nevyuzito7.Length);
				// Returns the stream position after the last field, StartPosition plus 170 for a
				// complete image.
				return memStream.Position;
			}

			/// <summary>
			///   prevedeni surovych dat struktury TEPLOTA_4W do cisle memStream
			/// <param name="memStream"> do kam zapsano</param>
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter to = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;

				Align();

				to.Write(VerzeHWRaw);
				to.Write(VerzeSWRaw);

				to.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
				to.Write(PelmelioConvert.ProhodShort(TypSnimace));
				to.Write(Nevyuzito);
				to.Write(PelmelioConvert.FloatToHonzaFloat(VyrobniKorekce1));
				to.Write(PelmelioConvert.FloatToHonzaFloat(VyrobniKorekce2));
				to.Write(Nevyuzito2);

				to.Write(PelmelioConvert.ProhodShort((ushort)Jednotky));
				to.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezPrac));
				to.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezPrac));

				to.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla1));
				to.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezMer1));
				to.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezMer1));
				for (int i = 0; i < KalibKoef1.Length; ++i)
				{
					to.Write(PelmelioConvert.FloatToHonzaFloat(KalibKoef1[i]));
				}
				to.Write(PelmelioConvert.FloatToHonzaFloat(Offset1));
				to.Write(PelmelioConvert.FloatToHonzaFloat(Digit1));

				to.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla2));
				to.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezMer2));
				to.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezMer2));
				for (int i = 0; i < KalibKoef2.Length; ++i)
				{
					to.Write(PelmelioConvert.FloatToHonzaFloat(KalibKoef2[i]));
				}
				to.Write(PelmelioConvert.FloatToHonzaFloat(Offset2));
				to.Write(PelmelioConvert.FloatToHonzaFloat(Digit2));

				to.Write(Nevyuzito3);
				// Zero filler bytes that pair with the bytes Deserialize discards before
				// AdresaModulu, Skupina and RezimMereni.
				to.Write((byte)0);
				to.Write(AdresaModulu);
				to.Write((byte)0);
				to.Write((byte)Skupina);
				to.Write((byte)0);
				to.Write(RezimMereni);
				to.Write(Nevyuzito4);
				to.Write(PelmelioConvert.ProhodLong(Heslo));

				to.Write(Nevyuzito5);
				to.Write(PelmelioConvert.FloatToHonzaFloat(PrimarniKorekce));
				to.Write(PelmelioConvert.FloatToHonzaFloat(PomocnyKorekce));
				to.Write(Nevyuzito6);

				to.Write(PelmelioConvert.ProhodShort(Teplota1));
				to.Write(PelmelioConvert.ProhodShort(Teplota2));
				to.Write(PelmelioConvert.ProhodShort(Status));
				to.Write(Nevyuzito7);
				return memStream;
			}
			#endregion

			/// <summary>
			/// Builds a fresh stream holding one channel's sensor block: serial number, measuring
			/// limits and the five coefficients. It then writes a fixed offset 0 and digit 1 in
			/// place of the stored Offset and Digit. These are the same fields Deserialize reads at
			/// bytes 44 to 83 for the first channel and 84 to 123 for the second.
			/// </summary>
			public MemoryStream ToEEPROM(byte kanal)
			{
				MemoryStream ms = new MemoryStream();
				BinaryWriter to = new BinaryWriter(ms);
				Align();
				// Only kanal 0 and 1 write anything; any other value returns an empty stream.
				switch (kanal)
				{
					case 0:
						to.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla1));
						to.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezMer1));
						to.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezMer1));
						for (int i = 0; i < KalibKoef1.Length; ++i)
						{
							to.Write(PelmelioConvert.FloatToHonzaFloat(KalibKoef1[i]));
						}
						to.Write(PelmelioConvert.FloatToHonzaFloat(0));
						to.Write(PelmelioConvert.FloatToHonzaFloat(1));
						break;

					case 1:
						to.Write(PelmelioConvert.ProhodLong(VyrobniCisloCidla2));
						to.Write(PelmelioConvert.FloatToHonzaFloat(DolniMezMer2));
						to.Write(PelmelioConvert.FloatToHonzaFloat(HorniMezMer2));
						for (int i = 0; i < KalibKoef2.Length; ++i)
						{
							to.Write(PelmelioConvert.FloatToHonzaFloat(KalibKoef2[i]));
						}
						to.Write(PelmelioConvert.FloatToHonzaFloat(0));
						to.Write(PelmelioConvert.FloatToHonzaFloat(1));
						break;
				}
				// Position is left at the end of the written data, so a caller reading the stream
				// must rewind it first.
				return ms;
			}
		}
		#endregion
		// **********************************************************************************
		#region -------------------------  <summary>Struktura pro parametry TLAKTEPLOTA</summary> --------------------------
		public partial class PARAMTLAKTEPLOTA : EntityModul
		{
			#region zalohovane pole
			/// <summary>
			/// XmlIgnore keeps the version bytes, the unused blocks and the DobaMereniRaw and
			/// NamerenoRaw words out of XML output. XmlSerializer writes the enum-typed fields,
			/// such as TypSnimace and RezimMereni, by their enum member names.
			/// </summary>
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

			public Enums.EDTTeplotaOkoli TeplotaOkoli;
			public Enums.EDTTrida TridaPresnosti;
			public ushort PrimarniOffset;
			public ushort PomocnyOffset;
			public Enums.EDTFormatKoef FormatKoef;
			[XmlIgnore]
			public byte[] Nevyuzito3;
			public float Offset;
			public float Digit;

			[XmlIgnore]
			public ushort DobaMereniRaw;
			[XmlIgnore]
			public byte[] Nevyuzito4;
			public byte AdresaModulu;
			public byte Skupina;
			public Enums.EDTRezimPoZap RezimMereni;
			[XmlIgnore]
			public byte[] Nevyuzito5;
			public uint Heslo;
			[XmlIgnore]
			public byte[] Nevyuzito6;
			public float PrimarniKorekce;
			public float PomocnyKorekce;
			[XmlIgnore]
			public ushort NamerenoRaw;
			public ushort Status;
			[XmlIgnore]
			public byte[] Nevyuzito7;
			public ushort Podleva;
			public ushort Perioda;
			public ushort PocetVzorku;

			#endregion

		}
		#endregion
	}
}
