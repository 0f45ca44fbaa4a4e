/*
 * Writes a SYSTEMDATA parameter block into a MemoryStream in a fixed binary order and resets its
 * fields to defaults that depend on the device type. It also declares SYSTEMDATAKONST, a block of
 * fixed device values with computed views over them. Serialize picks one of two layouts from the
 * UmiNovaGeneracePristrojuELCOR3 flag on OwnerTreeStructure.ConstParam. Its own BinaryWriter
 * writes are interleaved with base.Serialize and nested Serialize calls on the same stream, so the
 * order of writes is the byte layout. In SYSTEMDATAKONST, capability flags are bits of
 * VlastnostiPristroje bounded by PocetBituVlastnostiPristroje, and the UmiFWCRC32 bit decides how
 * the split CRC halves combine and print.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class SYSTEMDATA : OBJEKTDATA
		{
			/// <summary>
			/// Returns the same stream it was given, with the block appended at the stream's
			/// current position. Fields are written in a set order with no tags, so inserting,
			/// removing or moving a write shifts every later byte; the trailing dw comments mark
			/// positions in that layout. In the older layout (flag false) the password and PIN
			/// fields get a pass of XorujUZIVATELSKE before writing and the same pass again after.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				// The writer is never disposed, so memStream stays open for the caller.
				// BinaryWriter passes its bytes straight to memStream, which lets its writes
				// interleave in order with base.Serialize and the nested Serialize calls below.
				var bw = new BinaryWriter(memStream);
				Align();
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					// Heslo1Raw and Heslo2Raw get offsets equal to the combined length of the
					// arrays before them, as if the three were one run: with a 16-byte HesloRaw
					// and a 16-byte Heslo1Raw, Heslo2Raw starts at 32. PINRaw uses the overload
					// without an offset.
					XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
					XorujUZIVATELSKE(Heslo1Raw, Heslo1Raw.Length, HesloRaw.Length);
					XorujUZIVATELSKE(Heslo2Raw, Heslo2Raw.Length, HesloRaw.Length + Heslo1Raw.Length);
					XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				}
				// The base block goes into the stream ahead of every SYSTEMDATA field.
				base.Serialize(memStream);
				//dB
				bw.Write(NazevStaniceRaw);

				bw.Write(Adresa1);
				bw.Write(Adresa2);

				bw.Write(NejmensiPerioda);
				bw.Write(PeriodaArchivuSekund);

				// Rychlost_0 sits here only in the older layout; the newer layout writes it
				// further on, grouped with its protocol and bit-control values.
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					bw.Write(Rychlost_0);
				}


				bw.Write(PlynarenskaHodina);

				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					// Enum values are cast to byte, so each takes exactly one byte in the stream
					// whatever its underlying type.
					bw.Write((byte)Protokol);
				}
				else
				{
					// Newer layout: four groups of speed, protocol byte and bit-control, in this
					// order: IR head, then 0, 1 and 2.
					bw.Write(Rychlost_IRHlavice);
					bw.Write((byte)Protokol_IRHlavice);
					bw.Write(BitControl_IRHlavice);

					bw.Write(Rychlost_0);
					bw.Write((byte)Protokol_0);
					bw.Write(BitControl_0);

					bw.Write(Rychlost_1);
					bw.Write((byte)Protokol_1);
					bw.Write(BitControl_1);

					bw.Write(Rychlost_2);
					bw.Write((byte)Protokol_2);
					bw.Write(BitControl_2);
				}

				bw.Write(PocetZakladnichVelicin);

				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					bw.Write(BitControl0);

					bw.Write(ModemInicializaceRaw);
					bw.Write(ModemVytoceniRaw);
					bw.Write(ModemZaveseniRaw);
				}

				bw.Write(VztaznyTlak);
				bw.Write(VztaznaTeplota);
				bw.Write((byte)PrepocetPodleNormy);
				bw.Write(CO2);
				bw.Write(N2_H2);	//dw 52
				bw.Write(SpalneTeplo);
				bw.Write(Hutnota);	//dw58
				bw.Write(BarometrickyTlak);	//dw 60	
				bw.Write(Vyska);

				// The bit address writes itself into the same stream between the surrounding
				// writer calls, so its bytes land between Vyska and JazykPristroje.
				AdresaBituChybaSite.Serialize(memStream);

				bw.Write(JazykPristroje);
				bw.Write(DelkaOkamzitychDat);	//09 09 - dw 66
				bw.Write(AdrOkamBinaruStatusu);	//dw 68
				bw.Write(AdrOkamStatusuZarizeni);
				bw.Write(DelkaZaznamuArchivuDat);   //0D 0D - dw 72
				bw.Write(DelkaZaznamuArchivuDen);
				bw.Write(DelkaZaznamuArchivuMesic);
				bw.Write(DelkaZaznamuArchivuExtrem);	//dw76
				bw.Write(PocetZaznamuArchivuDen);
				bw.Write(PocetZaznamuArchivuMesic); //dw 80
				bw.Write(PocetZaznamuArchivuBinar);	//0C 0C
				bw.Write(CasIRHlavice);		//dw 84
				bw.Write(CasHlavnihoMenu);
				bw.Write(BitControl);		//0F 0F
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					//MODEM
					bw.Write((byte)TypModemu);	//dw 88
					// This modem and network block exists only in the older layout; HesloRaw is
					// written at its end, after the pre-pass has been applied to it.
					AdresaVstBituOvlModemu.Serialize(memStream);
					AdresaVystBituOvlModemu.Serialize(memStream);
					bw.Write(SpecialInicializaceRaw);
					bw.Write(IPAdresaRegistraceRaw);			//dw 100
					bw.Write(IPAdresaAlarmRaw);
					bw.Write(PeriodaPosilaniRegistrDiagn);
					bw.Write((byte)ModAutentizace);
					bw.Write(SWPortRegistrace);
					bw.Write(SWPortAlarm);
					bw.Write(UzivatelskeJmenoRaw);
					bw.Write(HesloRaw);			//dw108
				}
				bw.Write((byte)RegionPouziti);	//dw116
				bw.Write(PocetCelychMistObjemPrep);
				// In the older layout Rychlost_IRHlavice is written here, after
				// PocetCelychMistObjemPrep; the newer layout already wrote it in the speed groups.
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3) bw.Write(Rychlost_IRHlavice);

				// PARAMETRY SLOZENI
				bw.Write(H2);
				// The composition values follow in the same order in both layouts.
				bw.Write(H2S);
				bw.Write(He);
				bw.Write(H2O);
				bw.Write(O2);
				bw.Write(Ar);
				bw.Write(CO);
				bw.Write(C1H4);
				bw.Write(C2H6);
				bw.Write(C3H8);
				bw.Write(iC4H10);
				bw.Write(nC4H10);
				bw.Write(iC5H12);
				bw.Write(nC5H12);
				bw.Write(C6H14);
				bw.Write(C7H16);
				bw.Write(C8H18);
				bw.Write(C9H20);
				bw.Write(C10H22);
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					// CONFIGURACE PRISTROJE
					bw.Write(IPAdresaPingRaw);
					bw.Write(PeriodaPing);
				}
				// VerzeTelvesuRaw is written in both layouts, between the two older-layout-only
				// blocks.
				bw.Write(VerzeTelvesuRaw);      //dw
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					bw.Write(ModemPrikazovyRezimRaw);
					bw.Write(PINRaw);
				}
				bw.Write(DelkaZaznamuArchivuStatusu);	//196,197

				bw.Write((byte)TypTlakDefaultJednotka);
				bw.Write(TlakDefaultJednotkaRaw);
				bw.Write((byte)TypTeplotaDefaultJednotka);
				bw.Write(TeplotaDefaultJednotkaRaw);
				bw.Write((byte)TypVyskaDefaultJednotka);	//dw 200
				bw.Write(VyskaDefaultJednotkaRaw);
				bw.Write((byte)TypSpalneTeploDefaultJednotka);
				bw.Write(SpalneTeploDefaultJednotkaRaw);
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{//212 - CisloSMS
					bw.Write(CislaSMSRaw);
				}
				//210,211
				bw.Write((byte)RegionDST);
				bw.Write(PosunGMT);
				bw.Write(DelkaZaznamuArchivuFakturacni);	//dw 212
				bw.Write(PocetZaznamuArchivuFakturacni);	//214
				bw.Write(ArchivFakturaceDenRaw);
				bw.Write(ArchivFakturaceMesicRaw);
				bw.Write(ArchivFakturacePerioda);
				bw.Write(CasPrepnutiFakturaceRaw);      //dw
				bw.Write((byte)PricinaPrepnutiFakturace);
				bw.Write(PodminkyProSpalneTeplo);
				// The layouts diverge here. Both write BitControl1, but the older one puts it
				// last, after the alarm fields, while the newer one puts it first, so its byte
				// position differs between them.
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					bw.Write(UzivatelskeJmeno1Raw); //228 - dw      //dw             
					bw.Write(Heslo1Raw);
					bw.Write(ModemCisloSIMRaw);
					bw.Write(SpecialInicializace1Raw);	//dw 244 
					bw.Write(Heslo2Raw);
					bw.Write(TimeoutOpakovaniAlarmu);		//268,269 - dw
					bw.Write(PocetOpakovaniAlarmu);
					bw.Write(BitControl1);
				}
				else
				{//228 - dw      
					bw.Write(BitControl1);
					bw.Write(MaxMezTlaku);
					bw.Write(MinMezTeploty);
					bw.Write(PodminkyProHutnotu);
					bw.Write((byte)TypHutnotaDefaultJednotka);
					bw.Write(HutnotaDefaultJednotkaRaw);
					bw.Write(VztaznaTeplota1);
					bw.Write(VztaznaTeplota2);
				}
				// Jen pro zobrazeni v Memory area window!
				if (!OwnerTreeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
				{
					// Repeats the pre-pass calls with the same lengths and offsets after every
					// field has been written. The stream keeps the bytes as written after the
					// first pass, while the fields get the second pass applied.
					XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
					XorujUZIVATELSKE(Heslo1Raw, Heslo1Raw.Length, HesloRaw.Length);
					XorujUZIVATELSKE(Heslo2Raw, Heslo2Raw.Length, HesloRaw.Length + Heslo1Raw.Length);
					XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				}
				// ZapisDelku runs last, once every byte of the block is in the stream.
				ZapisDelku(memStream);
				return memStream;
			}

			/// <summary>
			/// Resets fields in steps whose order matters: generic values first, then Typ-specific
			/// overrides that replace them. A field set in only one branch keeps its previous value
			/// in the other. With Umi_ELCOR3 false, Rychlost_1Baud, Rychlost_2Baud, MaxMezTlaku and
			/// MinMezTeploty are left untouched.
			/// </summary>
			public virtual void ToDefault()
			{
				// Overridden to 1 at the end for SYSTEMDATCOMRTU, SYSTEMDATCOMAMR2,
				// SYSTEMDATCOMAMR3 and SYSTEMSIO.
				NejmensiPerioda = 15;
				PeriodaArchivuSekund = 3600;
				AdresaBituChybaSite.Update(null);
				AdresaVstBituOvlModemu.Update(null);
				AdresaVystBituOvlModemu.Update(null);
				if (Umi_ELCOR3)
				{
					Rychlost_IRHlaviceBaud = 38400;
					Rychlost_0Baud = 57600;
					Rychlost_1Baud = 38400;
					Rychlost_2Baud = 38400;
					MaxMezTlaku = 13000f;
					MinMezTeploty = -40f;
				}
				else
				{
					Rychlost_IRHlaviceBaud = 9600;
					Rychlost_0Baud = 38400;

				}
				PlynarenskaHodina = 6;
				PocetZaznamuArchivuDen = 400;
				JazykPristroje = 0;
				NazevStanice = ResourceString.GetString("SNazevStanice");
				ModemInicializace = "AT E0 Q0 V1";
				ModemVytoceni = "ATD ..";
				ModemZaveseni = "ATH";
				ModemPrikazovyRezim = "+++";
				SpecialInicializace = "AT+CGDCONT=1,\"IP\",\"internet\"";
				VztaznyTlak = 101.325F;
				VztaznaTeplota = 15.0F;
				VztaznaTeplota1 = 25.0F;
				VztaznaTeplota2 = 15.0F;
				BarometrickyTlak = 100;
				CO2 = 0.18F;
				N2_H2 = 0.84F;
				Hutnota = 0.569F;
				SpalneTeplo = 35.0F;
				// Each unit type is set before its text, because the text is looked up from that
				// type through ResourceString.GetJednotky.
				TypTlakDefaultJednotka = Enums.UNIT.kPa;
				TlakDefaultJednotka = ResourceString.GetJednotky(TypTlakDefaultJednotka);
				TypTeplotaDefaultJednotka = Enums.UNIT.C;
				TeplotaDefaultJednotka = ResourceString.GetJednotky(TypTeplotaDefaultJednotka);
				TypSpalneTeploDefaultJednotka = Enums.UNIT.MJm3;
				SpalneTeploDefaultJednotka = ResourceString.GetJednotky(TypSpalneTeploDefaultJednotka);
				TypVyskaDefaultJednotka = Enums.UNIT.m;
				VyskaDefaultJednotka = ResourceString.GetJednotky(TypVyskaDefaultJednotka);
				TypHutnotaDefaultJednotka = Enums.UNIT.kgm3;
				HutnotaDefaultJednotka = ResourceString.GetJednotky(TypHutnotaDefaultJednotka);
				ArchivFakturaceDen = 1;
				ArchivFakturaceMesic = 1;
				ArchivFakturacePerioda = 2;
				// Fills the first five bytes in place, so CasPrepnutiFakturaceRaw must already
				// hold at least five elements or this throws IndexOutOfRangeException.
				CasPrepnutiFakturaceRaw[0] = 0;
				CasPrepnutiFakturaceRaw[1] = 255;
				CasPrepnutiFakturaceRaw[2] = 1;
				CasPrepnutiFakturaceRaw[3] = 1;
				CasPrepnutiFakturaceRaw[4] = 255;
				Heslo = "";
				PIN = "";
				PrepocetPodleNormy = Enums.PREPOCETPODLENORMY.PREPOCETKONST;
				// RegionPouziti ends as CMI_MID unless the variant check below applies. For
				// example, SYSTEMMAXELCOR2 with VariantaPristroje 3 ends as Generic, while the
				// same type with VariantaPristroje 1 stays CMI_MID.
				RegionPouziti = Enums.REGIONPOUZITI.CMI_MID;
				if (Enums.In(Typ, Enums.TYP.SYSTEMELCOR2, Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2, Enums.TYP.SYSTEMNANOELCOR, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM, Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3, Enums.TYP.SYSTEMMELCOR3, Enums.TYP.SYSTEMLITEELCOR3))
				{
					// Assigned only for the listed types; any other type keeps its current
					// Bit_VyznamPrepinace.
					Bit_VyznamPrepinace = Enums.PREPINAC.OCHRANAUPLNA;
				}
				if (Enums.In(Typ, Enums.TYP.SYSTEMMELCOR2, Enums.TYP.SYSTEMMAXELCOR2, Enums.TYP.SYSTEMNANOELCOR, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM, Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3, Enums.TYP.SYSTEMMELCOR3, Enums.TYP.SYSTEMLITEELCOR3))
				{
					RegionPouziti = Enums.REGIONPOUZITI.CMI_MID;
				}
				if (((Typ == Enums.TYP.SYSTEMNANOELCOR) && (OwnerTreeStructure.ConstParam.VariantaPristroje == 1)) ||
					((Typ == Enums.TYP.SYSTEMMELCOR2) && (OwnerTreeStructure.ConstParam.VariantaPristroje == 2)) ||
					((Typ == Enums.TYP.SYSTEMMAXELCOR2) &&
					 ((OwnerTreeStructure.ConstParam.VariantaPristroje == 2) ||
					  (OwnerTreeStructure.ConstParam.VariantaPristroje == 3))))
				{
					RegionPouziti = Enums.REGIONPOUZITI.Generic;
				}
				if (Enums.In(Typ, Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMAMR3))
				{
					// These modem flags are only ever set to true here, never cleared, so a type
					// outside a list keeps whatever value it had.
					Bit0_VypinatModem = true;
				}
				if (Enums.In(Typ, Enums.TYP.SYSTEMPICOELCOR, Enums.TYP.SYSTEMPICODATCOM, Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.SYSTEMULTRAPICOELCOR3))
				{
					Bit0_InterniModem = true;
				}
				if (Enums.In(Typ, Enums.TYP.SYSTEMDATCOMRTU, Enums.TYP.SYSTEMDATCOMAMR2, Enums.TYP.SYSTEMDATCOMAMR3, Enums.TYP.SYSTEMSIO))
				{
					NejmensiPerioda = 1;
				}
				return;

			}
		}

		public partial class SYSTEMDATAKONST : OBJEKTDATA
		{
			//dw
			public UInt32 VyrobniCisloPristroje;
			public UInt32 Pamet;
			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCSW_Lo;
			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCLOADER_Lo;
			[System.Xml.Serialization.XmlIgnore]
			public Byte PristupNaData;
			public UInt32 OffsetAdresy;
			public UInt16 CRCPARAMETRU;
			public Byte SadaOznaceni;
			public float ZbyvaKapacitaBaterie;
			public Byte FunkceServisnihoPrepinace;
			public UInt32 AdresaArchivu;
			[System.Xml.Serialization.XmlIgnore]
			public DIAGNOSTIKA Diagnostika;
			/// <summary>
			/// The setter uses UInt32.Parse with the current culture, so null, non-digit text or a
			/// value above 4294967295 throws and nothing is stored.
			/// </summary>
			public string VyrobniCisloPristrojeText
			{
				get
				{
					return VyrobniCisloPristroje.ToString();
				}
				set
				{
					VyrobniCisloPristroje = UInt32.Parse(value);
				}

			}
			public string IdentifikacniCislo
			{
				get
				{
					return EntityFabric.GetString(IdentifikacniCisloRaw);
				}
				set
				{
					EntityFabric.StringToArray(value, IdentifikacniCisloRaw);
				}
			}
			public UInt16 SadaJazyku;
			public Byte VerzeHW;
			public UInt32 VyrobniCisloDesky;

			/// <summary>
			/// Each get builds a new DATETIMEFabric from the raw number, so changing the returned
			/// object does not change BuildSWRaw; the property has to be assigned for the change to
			/// be stored.
			/// </summary>
			public DATETIMEFabric BuildSW
			{
				get { return new DATETIMEFabric(BuildSWRaw); }
				set { BuildSWRaw = value.PelmelioUnixTime(); }
			}
			public DATETIMEFabric BuildMetrolog
			{
				get { return new DATETIMEFabric(BuildMetrologRaw); }
				set { BuildMetrologRaw = value.PelmelioUnixTime(); }
			}
			public DATETIMEFabric BuildLOADER
			{
				get { return new DATETIMEFabric(BuildLOADERRaw); }
				set { BuildLOADERRaw = value.PelmelioUnixTime(); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeSW
			{
				// Decodes the bytes as UTF-8 and trims NUL characters from both ends, so a
				// zero-padded buffer yields only its text.
				get { return System.Text.Encoding.UTF8.GetString(VerzeSWRaw).Trim('\0'); }
				set { EntityFabric.StringToArray(value, VerzeSWRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeSW_Metrolog
			{
				get { return System.Text.Encoding.UTF8.GetString(VerzeSW_MetrologRaw).Trim('\0'); }
				set { EntityFabric.StringToArray(value, VerzeSW_MetrologRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeLoader
			{
				get { return System.Text.Encoding.UTF8.GetString(VerzeLOADERRaw).Trim('\0'); }
				set { EntityFabric.StringToArray(value, VerzeLOADERRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeSWName
			{
				// Padded through AppendSpaces and then cut by Substring(0, 12) to its first 12
				// characters; TypSW compares exactly this string.
				get { return EntityFabric.AppendSpaces(VerzeSW, 12).Substring(0, 12); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeSW_MetrologName
			{
				get { return EntityFabric.AppendSpaces(VerzeSW_Metrolog, 12).Substring(0, 12); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public String VerzeLOADERName
			{
				get { return EntityFabric.AppendSpaces(VerzeLoader, 12).Substring(0, 12); }
			}
			public TYPSW TypSW
			{
				get
				{
					string strVerze = VerzeSWName;
					// The position of VerzeSWName in Constants.TypySW becomes the enum value, so
					// the array order fixes the numbering. With no match, Array.FindIndex returns
					// -1, which is cast unchanged. The setter ignores any assigned value.
					return (TYPSW)Array.FindIndex(Constants.TypySW, val => val.Equals(strVerze));
				}
				set { }
			}

			public TypLoadru TypLOADER
			{
				get
				{
					string strVerze = VerzeLOADERName;
					return (TypLoadru)Array.FindIndex(Constants.TypyLoaderu, val => val.Equals(strVerze));
				}
				set { }
			}
			[System.Xml.Serialization.XmlIgnore]
			public double iVerzeSW
			{
				get { return EntityFabric.GetDoubleSafe(VerzeSW, 19, 4); }
				// Keeps the current 12-character name and appends "   ver." and the value with two
				// decimals, so the number starts at index 19 (12 + 7), the offset the getter reads
				// from. For example, 1.5 gives the name followed by "   ver.1.50". The en-US
				// culture keeps a dot as the separator on any machine.
				set { EntityFabric.StringToArray(VerzeSWName + "   ver." + value.ToString("0.00", new System.Globalization.CultureInfo("en-US")), VerzeSWRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public double iVerzeSW_Metrolog
			{
				get { return EntityFabric.GetDoubleSafe(VerzeSW_Metrolog, 19, 4); }
				set { EntityFabric.StringToArray(VerzeSW_MetrologName + "   ver." + value.ToString("0.00", new System.Globalization.CultureInfo("en-US")), VerzeSW_MetrologRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public double iVerzeLOADER
			{
				get { return EntityFabric.GetDoubleSafe(VerzeLoader, 19, 4); }
				set { EntityFabric.StringToArray(VerzeLOADERName + "   ver." + value.ToString("0.00", new System.Globalization.CultureInfo("en-US")), VerzeLOADERRaw); }
			}
			[System.Xml.Serialization.XmlIgnore]
			public double iVerzeMetrolog
			{
				// Unlike the three above, VerzeMetrologRaw holds only the number, read from offset
				// 0 and written without a name prefix.
				get { return EntityFabric.GetDoubleSafe(VerzeMetrologRaw, 0, 4); }
				set { EntityFabric.StringToArray(value.ToString("0.00", new System.Globalization.CultureInfo("en-US")), VerzeMetrologRaw); }
			}
			/// <summary>
			/// The CRC prints as 8 hex digits when UmiFWCRC32 is set and as 4 otherwise: 0x1A2B
			/// shows as 00001A2B or as 1A2B.
			/// </summary>
			public string VerzeAppFW { get { return VerzeSW + ", " + CRCSW.ToString((UmiFWCRC32 ? "X8" : "X4")); } set { } }
			public string VerzeMetrFW { get { return EntityFabric.GetString(VerzeMetrologRaw) + ", " + CRCMetrolog.ToString((UmiFWCRC32 ? "X8" : "X4")); } }
			public string VerzeMetrFW_E3 { get { return VerzeSW_Metrolog + ", " + CRCMetrolog.ToString((UmiFWCRC32 ? "X8" : "X4")); } set { } }
			public string VerzeLoaderFW { get { return VerzeLoader + ", " + CRCLOADER.ToString((UmiFWCRC32 ? "X8" : "X4")); } set { } }
			public UInt32 CRCSW
			{
				// With UmiFWCRC32 set, the halves join as Lo + (Hi << 16): Lo 0x1234 and Hi 0xABCD
				// give 0xABCD1234. Without the flag, Hi is ignored. The setter always splits the
				// value into both halves, storing Hi even when the flag is off.
				get { return UmiFWCRC32 ? (UInt32)CRCSW_Lo + ((UInt32)CRCSW_Hi << 16) : CRCSW_Lo; }
				set { CRCSW_Lo = (UInt16)(value & 0xFFFF); CRCSW_Hi = (UInt16)(value >> 16); }
			}

			public UInt32 CRCLOADER
			{
				get { return UmiFWCRC32 ? (UInt32)CRCLOADER_Lo + ((UInt32)CRCLOADER_Hi << 16) : CRCLOADER_Lo; }
				set { CRCLOADER_Lo = (UInt16)(value & 0xFFFF); CRCLOADER_Hi = (UInt16)(value >> 16); }
			}

			public UInt32 CRCMetrolog
			{
				get { return UmiFWCRC32 ? (UInt32)CRCMetrolog_Lo + ((UInt32)CRCMetrolog_Hi << 16) : CRCMetrolog_Lo; }
				set { CRCMetrolog_Lo = (UInt16)(value & 0xFFFF); CRCMetrolog_Hi = (UInt16)(value >> 16); }
			}
			public Enums.OEM_Version oem;
			public Byte display;
			public UInt32 VyrobniCisloBaterie;
			public Byte VariantaPristroje;
			public Byte PocetBituVlastnostiPristroje;
			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCMetrolog_Lo;
			/// <summary>
			/// These flags read PristupNaData through EntityFabric.GetBool with the values 8, 4, 2
			/// and 1 here and 32 and 64 below. Only PrepinacMetrologicky writes back, through
			/// SetBool; the other setters discard the value.
			/// </summary>
			public Boolean PrepinacServisni { get { return EntityFabric.GetBool(PristupNaData, 8); } set { } }
			public Boolean PrepinacMetrologicky { get { return EntityFabric.GetBool(PristupNaData, 4); } set { PristupNaData = EntityFabric.SetBool(PristupNaData, 4, value); } }
			public Boolean HesloProCteni { get { return EntityFabric.GetBool(PristupNaData, 2); } set { } }
			public Boolean HesloProZapis { get { return EntityFabric.GetBool(PristupNaData, 1); } set { } }

			public Boolean SitoveNapajeniAMR3
			{
				get { return EntityFabric.GetBool(PristupNaData, 32);
			}
				set { }
			}
			public Boolean PrekrocenPocetAtaku
			{
				get
				{
					return EntityFabric.GetBool(PristupNaData, 64);
				}
				set { }
			}


			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCSW_Hi;
			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCMetrolog_Hi;
			[System.Xml.Serialization.XmlIgnore]
			public UInt16 CRCLOADER_Hi;
			[System.Xml.Serialization.XmlIgnore]
			public UInt32 BuildSWRaw;
			[System.Xml.Serialization.XmlIgnore]
			public UInt32 BuildMetrologRaw;
			[System.Xml.Serialization.XmlIgnore]
			public UInt32 BuildLOADERRaw;
			public Byte TypBaterie;
			public Byte TypBaterieModemu;
			public Byte outOfFactoryAssembly;
			public UInt32 VyrobniCisloBaterieModemu;
			public Char Modifikace;
			public UInt32 Periferie;
			private void SetUmi_Vlastnost(int UmiProtokol)
			{
				// Sets bit UmiProtokol % 8 of byte UmiProtokol / 8 and raises
				// PocetBituVlastnostiPristroje to at least UmiProtokol + 1. For 38 that is byte 4,
				// bit 6, with a count of at least 39.
				VlastnostiPristroje[UmiProtokol / 8] |= (byte)(1 << (UmiProtokol % 8));
				PocetBituVlastnostiPristroje = (byte)Math.Max(PocetBituVlastnostiPristroje, UmiProtokol + 1);
			}
			private void ClearUmi_Vlastnost(int UmiProtokol)
			{
				// Raises the count as well, so the bit counts as reported even though it is now
				// zero.
				VlastnostiPristroje[UmiProtokol / 8] &= (byte)~(1 << (UmiProtokol % 8));
				PocetBituVlastnostiPristroje = (byte)Math.Max(PocetBituVlastnostiPristroje, UmiProtokol + 1);
			}
			public bool Umi_Vlastnost(int Vlastnost)
			{
				// Any index at or above PocetBituVlastnostiPristroje reads false before the array
				// is touched. A device reporting 39 bits answers false for bit 48 even if that bit
				// is set, and no byte past the array is read.
				return ((PocetBituVlastnostiPristroje > Vlastnost) && ((VlastnostiPristroje[Vlastnost / 8] & (1 << (Vlastnost % 8))) > 0));
			}
			/// <summary>
			/// Each capability property reads one fixed bit index, and its setter discards the
			/// value, so capabilities change through VlastnostiPristroje and not through these
			/// properties.
			/// </summary>
			public bool UmiProtokolQMD { get { return Umi_Vlastnost(0); } set { } }
			public bool UmiProtokolDMB { get { return Umi_Vlastnost(1); } set { } }
			public bool UmiProtokolDLMS { get { return Umi_Vlastnost(2); } set { } }
			public bool UmiProtokolCTR { get { return Umi_Vlastnost(3); } set { } }
			public bool UmiProtokolM900 { get { return Umi_Vlastnost(4); } set { } }
			public bool UmiZakaznickeKlavObraz { get { return Umi_Vlastnost(5); } set { } }
			public bool UmiTarifNovy { get { return Umi_Vlastnost(9); } set { } }
			public bool UmiViceCitacuDif { get { return Umi_Vlastnost(10); } set { } }
			public bool UmiDiagResetArchivNast { get { return Umi_Vlastnost(11); } set { } }
			public bool UmiDiagCRCTabulek { get { return Umi_Vlastnost(12); } set { } }
			public bool UmiPocetMistObjemuPrep { get { return Umi_Vlastnost(13); } set { } }
			public bool UmiDelsiUzivatelskeJmenoHeslo { get { return Umi_Vlastnost(14); } set { } }
			public bool UmiFTPklient { get { return Umi_Vlastnost(15); } set { } }
			public bool UmiSpinPlynTarif { get { return Umi_Vlastnost(16); } set { } }
			public bool UmiOdesilaniRozsirene { get { return Umi_Vlastnost(17); } set { } }
			public bool UmiBaromSnimac { get { return Umi_Vlastnost(18); } set { } }
			public bool UmiParamVoluntary { get { return Umi_Vlastnost(19); } set { } }
			public bool UmiModbusIGD { get { return Umi_Vlastnost(20); } set { } }
			public bool UmiPocetMistObjemuProv { get { return Umi_Vlastnost(21); } set { } }
			public bool UmiCitaceDouble { get { return Umi_Vlastnost(22); } set { } }
			public bool UmiBytPlynomer { get { return Umi_Vlastnost(23); } set { } }
			public bool UmiDelsiSpecialInicializace { get { return Umi_Vlastnost(24); } set { } }
			public bool UmiBytCORTEX { get { return Umi_Vlastnost(25); } set { } }
			public bool UmiCistREGISTRACEGPRSDATA { get { return Umi_Vlastnost(26); } set { } }
			public bool UmiNovyCitacRozdil { get { return Umi_Vlastnost(27); } set { } }
			public bool UmiProgramovatKlavesnici { get { return Umi_Vlastnost(28); } set { } }
			public bool UmiKorigovanyPrutok { get { return Umi_Vlastnost(29); } set { } }
			public bool UmiHTTPklient { get { return Umi_Vlastnost(30); } set { } }
			public bool UmiSMSCTRaSMSTXT { get { return Umi_Vlastnost(31); } set { } }
			public bool UmiOkamHodnotuCitacStat { get { return Umi_Vlastnost(32); } set { } }
			public bool UmiMinMaxCitacStat { get { return Umi_Vlastnost(33); } set { } }
			public bool UmiChranitMenuHeslem { get { return Umi_Vlastnost(34); } set { } }
			public bool UmiOpakovatVolani { get { return Umi_Vlastnost(35); } set { } }
			public bool UmiPouzitBarRefProC { get { return Umi_Vlastnost(36); } set { } }
			public bool UmiPocetZaznamuArchivuDatULONG { get { return Umi_Vlastnost(37); } set { } }
			/// <summary>
			/// Bit 38; a flag of this name picks the byte layout in SYSTEMDATA.Serialize.
			/// </summary>
			public bool UmiNovaGeneracePristrojuELCOR3 { get { return Umi_Vlastnost(38); } set { } }
			public bool UmiBuildMiniMaxi { get { return Umi_Vlastnost(39); } set { } }
			public bool UmiLoRa { get { return Umi_Vlastnost(40); } set { } }
			public bool UmiArchivKomunikace { get { return Umi_Vlastnost(41); } set { } }
			public bool UmiArchivyCRC { get { return Umi_Vlastnost(42); } set { } }
			public bool UmiCyvazaKlient { get { return Umi_Vlastnost(43); } set { } }
			public bool UmiProtokolGazModem { get { return Umi_Vlastnost(44); } set { } }
			public bool UmiKriteriumSetpointu { get { return Umi_Vlastnost(45); } set { } }
			public bool UmiRychlostPodsystemu { get { return Umi_Vlastnost(46); } set { } }
			public bool UmiCitatJenImpulsyZpet { get { return Umi_Vlastnost(47); } set { } }
			/// <summary>
			/// Bit 48 decides whether the CRC properties add their Hi halves and print 8 hex digits
			/// instead of 4.
			/// </summary>
			public bool UmiFWCRC32 { get { return Umi_Vlastnost(48); } set { } }
			public bool UmiKontroluDelkyTabulekPodminek { get { return Umi_Vlastnost(49); } set { } }
			public bool UmiKontroluDelkyTabulekPodminek1 { get { return Umi_Vlastnost(53); } set { } }
			public UInt16 FlagsZbytek;
			public UInt16 CRC_KonfiguraceModulu;
			[System.Xml.Serialization.XmlIgnore]
			public Enums.TYPDLMSDIAG StatusType;
			public UInt16 inputBoardID;
		}
	}
}
