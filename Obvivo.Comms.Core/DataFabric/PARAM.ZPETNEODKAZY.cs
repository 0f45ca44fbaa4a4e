/*
 * Parses device memory blocks and fixed-layout binary records. DeserializeRamModulu takes a memory
 * block chosen by its group and turns it into one of the parsed objects on a ZARIZENIDATA. For
 * port RAM groups it parses module parameters according to the device type, keeps them only when
 * the module address matches the device, and then cuts encoder and correction tables out of the
 * stored RAM. ZPETNEODKAZY reads and writes a length-prefixed list of 32-bit references relative
 * to a base address, fills in each entry's type and number, and sorts the entries by a type rank
 * table. PRVEKDIAGNOSTIKY and the three SCADA classes read and write their fields in one fixed
 * order, and the SCADA classes call Align first so that their text fields have set widths.
 */
using System.Collections.Generic;
using System.IO;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// 	Zarizeni
		/// </summary>
		public partial class ZARIZENIDATA : PARAM.DISPLAYDATA
		{
			/// <summary>
			/// 	Deserialize Ram Modulu
			/// </summary>
			public void DeserializeRamModulu(Enums.ID_Group group, MemoryStream ramStream, long len = 0)
			{
				// This reader is used only by the cases that copy raw bytes (GWF and the port RAM
				// groups); most other cases hand the stream itself to a parser.
				var binaryReader = new BinaryReader(ramStream);

				// A len of 0 means "everything left in the stream". For example, Length 300 and
				// Position 44 give len 256.
				if (len == 0)
				{
					len = ramStream.Length - ramStream.Position;
				}

				switch (group)
				{
					// Several of these cases give their parser the result of StreamZarizeni for
					// the same stream and length.
					case ID_Group.ID_EepromTlak:
						AnalogEepromTlak = new ANALOGEEPROMTLAK(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_EepromTeplota:
						// If there is no owner tree, the ?? false fallback picks the ELCOR2
						// temperature layout.
						if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
						{
							FlashTeplotaLiteELCOR3 = new FLASHTEPLOTALITEELCOR3(StreamZarizeni(ramStream, len));
						}
						else
						{
							AnalogFlashTeplota = new FLASHTEPLOTYMELCOR2(StreamZarizeni(ramStream, len));
						}

						break;

					case ID_Group.ID_EepromTlakTeplotaPico:
						AnalogEepromTlakTeplota = new ANALOGEEPROMTLAKTEPLOTA(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_FlashBaromTlak:
						FlashBaromTlak = new FLASHBAROM(StreamZarizeni(ramStream, len));
						break;

					// Here len only chooses the layout, since both correction-table classes read
					// from ramStream directly. For example, len 129 picks the _1 layout and len
					// 130 picks the _2 layout.
					case ID_Group.ID_FlashKorekcniCitac1:
						if (len <= 129)
						{
							var n = new FLASHKOREKCEPLYNOMERU_1(ramStream);
							// A freshly parsed table replaces an existing one only when its
							// TabulkaPlatna equals 0xA5, so a later read without that marker keeps
							// the earlier table. The first read is always stored.
							if (FlashKorekcniCitac1 == null || n.TabulkaPlatna == 0xA5)
							{
								FlashKorekcniCitac1 = n;
							}
						}
						else
						{
							var n = new FLASHKOREKCEPLYNOMERU_2(ramStream);
							if (FlashKorekcniCitac1 == null || n.TabulkaPlatna == 0xA5)
							{
								FlashKorekcniCitac1 = n;
							}
						}

						break;

					case ID_Group.ID_FlashKorekcniCitac2:
						// Unlike counter 1, counter 2 is replaced on every read whatever
						// TabulkaPlatna holds.
						if (len <= 129)
						{
							FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_1(ramStream);
						}
						else
						{
							FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_2(ramStream);
						}

						break;

					case ID_Group.ID_AnalogFlashProud1:
						AnalogFlashProud1 = new FLASHPROUDMELCOR2(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_AnalogFlashProud2:
						AnalogFlashProud2 = new FLASHPROUDMELCOR2(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_AnalogFlashProud3:
						AnalogFlashProud3 = new FLASHPROUDMELCOR2(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_AnalogFlashProud4:
						AnalogFlashProud4 = new FLASHPROUDMELCOR2(StreamZarizeni(ramStream, len));
						break;

					// The keyboard record is parsed straight from the stream, and len is not used.
					case ID_Group.ID_VerzeFW_Klavesnice:
						Klavesnice = new KLAVESNICE(ramStream);
						break;

					case ID_Group.ID_KonfiguraceModulu:
						KonfiguraceModulu = new MODULYINFO(StreamZarizeni(ramStream, len));
						break;

					case ID_Group.ID_FlashEncoderGWF:
						// The whole block becomes RamEncoder, and the first GWF block is parsed
						// from offset 0. The flags passed are the ELCOR3 capability, whether this
						// device is ENCODER_NAMUR, and the double-counter capability.
						RamEncoder = binaryReader.ReadBytes((int)len);
						Namur1 = new PARAM_GWF(RamEncoder, 0, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
							this.Typ == Enums.TYP.ENCODER_NAMUR, OwnerTreeStructure.ConstParam.UmiCitaceDouble);
						break;

					default:
						// Every group not handled above is treated as a port RAM block. Because
						// porttype starts at IB0, a group missing from the inner switch behaves
						// like ID_RAM_IB0.
						ZARIZENIPORT porttype = ZARIZENIPORT.IB0;
						switch (group)
						{
							case ID_Group.ID_RAM_IB0:
								porttype = ZARIZENIPORT.IB0;
								break;

							case ID_Group.ID_RAM_IB1:
								porttype = ZARIZENIPORT.IB1;
								break;

							case ID_Group.ID_RAM_SLOT1:
								porttype = ZARIZENIPORT.COM1;
								break;

							case ID_Group.ID_RAM_SLOT2:
								porttype = ZARIZENIPORT.COM2;
								break;
						}

						// The block is consumed only when this device sits on that port. Otherwise
						// nothing is read and the stream position stays where it was.
						if (Bit_PORT == porttype)
						{
							// For a Typ not listed in the switch below, adr stays 0xff and
							// paramInfo stays null. Such a block is then stored only if the
							// device's own Adresa equals 0xff.
							byte adr = 0xff;
							// The block is read once. Each parser gets its own MemoryStream over
							// this copy, so parsing starts at offset 0 whatever the position of
							// ramStream.
							var ramArray = binaryReader.ReadBytes((int)len);
							EntityModul paramInfo = null;
							// The device type picks the parameter layout, and several types share
							// one layout. Each layout exposes AdresaModulu, which is used below to
							// confirm that the block belongs to this device.
							switch (Typ)
							{
								case Enums.TYP.TLAKELGAS:
								case Enums.TYP.TEPLOTAELGAS:
									paramInfo = new PARAMTLAKTEPLOTA(new MemoryStream(ramArray));
									adr = ((PARAMTLAKTEPLOTA)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.TEPLOTA_4W:
									paramInfo = new PARAMTEPLOTA_4W(new MemoryStream(ramArray));
									adr = ((PARAMTEPLOTA_4W)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.KOMBICIDLOELGAS:
									paramInfo = new PARAMEDT129(new MemoryStream(ramArray));
									adr = ((PARAMEDT129)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.ENCODER_SCR:
									paramInfo = new PARAMSCR(new MemoryStream(ramArray));
									adr = ((PARAMSCR)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.INDEXER:
								case Enums.TYP.ENCODER_NAMUR3:
								case Enums.TYP.ENCODER_SCR3:
								case Enums.TYP.TMR:
									paramInfo = new PARAMSCRNAMUR3(new MemoryStream(ramArray));
									adr = ((PARAMSCRNAMUR3)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.EXT1:
								case Enums.TYP.AI_ELCOR3:
								case Enums.TYP.AO_ELCOR3:
								case Enums.TYP.SRM:
								case Enums.TYP.EXT2:
									paramInfo = new PARAM_EXT1(new MemoryStream(ramArray));
									adr = ((PARAM_EXT1)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.HWELCOR2:
								case Enums.TYP.HWDATCOM2:
								case Enums.TYP.DIO8:
									paramInfo = new PARAMELCOR2(new MemoryStream(ramArray));
									adr = ((PARAMELCOR2)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.HWDATCOMAMR2:
								case Enums.TYP.HWDATCOMAMR3:
									paramInfo = new PARAMDATCOMAMR2(new MemoryStream(ramArray));
									adr = ((PARAMDATCOMAMR2)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.HWMELCOR2:
									paramInfo = new PARAMMINIELCOR(new MemoryStream(ramArray));
									adr = ((PARAMMINIELCOR)paramInfo).AdresaModulu;
									break;

								case Enums.TYP.HWOPTIONMELCOR2:
								case Enums.TYP.HWMAXELCOR2:
								case Enums.TYP.HWNANOELCOR:
								case Enums.TYP.HWOPTION2:
								case Enums.TYP.ENCODER_NAMUR:
									paramInfo = new PARAMMAXIELCOR(new MemoryStream(ramArray));
									adr = ((PARAMMAXIELCOR)paramInfo).AdresaModulu;
									break;

								// Originalni encoder HF nema vyhrazen prostor v modulrame
								case Enums.TYP.ENCODER_HF:
									// The correction table runs from byte 40 to the end of the
									// block. Setting adr to the device's own address makes the
									// check below pass, and since paramInfo is null, ModulInfo
									// becomes null.
									FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(ramArray, 40, ramArray.Length - 40);
									adr = this.Adresa;
									break;
							}

							// The RAM copy and parsed info are stored, and encoder data extracted,
							// only when the module address in the block matches this device's
							// address.
							if (Adresa == adr)
							{
								RamModulu = ramArray;
								ModulInfo = paramInfo;

								// This second switch cuts encoder data out of the stored RAM.
								// Types not listed here, including EXT2 and the layouts without
								// encoders, keep their previous RamEncoder, SCR and Namur values.
								switch (Typ)
								{
									case Enums.TYP.ENCODER_SCR:
										// For ENCODER_SCR the slice is taken with arguments 76 and
										// 160. ENCODER_SCR3 below uses 512 and 160 with the same
										// SCR parser.
										RamEncoder = Enums.SubArray(RamModulu, 76, 160);
										SCR = new PARAM_SCR(RamEncoder, 0, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
											OwnerTreeStructure.ConstParam.UmiCitaceDouble);
										break;
									case Enums.TYP.ENCODER_SCR3:
										RamEncoder = Enums.SubArray(RamModulu, 512, 160);
										SCR = new PARAM_SCR(RamEncoder, 0, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
											OwnerTreeStructure.ConstParam.UmiCitaceDouble);
										break;
									case Enums.TYP.ENCODER_NAMUR3:
									case Enums.TYP.HWMELCOR2:
									case Enums.TYP.HWMAXELCOR2:
									case Enums.TYP.ENCODER_NAMUR:
									case Enums.TYP.TMR:
										// These five types share the slice taken with 512 and 60,
										// plus a correction table built from arguments 56 and 130.
										// Only ENCODER_NAMUR passes true as the NAMUR flag.
										RamEncoder = Enums.SubArray(RamModulu, 512, 60);
										Namur1 = new PARAM_GWF(RamEncoder, 0, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
											this.Typ == Enums.TYP.ENCODER_NAMUR, OwnerTreeStructure.ConstParam.UmiCitaceDouble);
										FlashKorekcniCitac1 =
											new FLASHKOREKCEPLYNOMERU_1(RamModulu, 56, 130); //44 + 12
										break;
									case Enums.TYP.EXT1:
										// EXT1 carries two GWF blocks in one slice, parsed at
										// offsets 0 and 160. It also carries two correction tables
										// built at offsets 372 and 502, which are 130 apart and so
										// match the length argument.
										RamEncoder = Enums.SubArray(RamModulu, 1024, 320);
										Namur1 = new PARAM_GWF(RamEncoder, 0, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
											this.Typ == Enums.TYP.ENCODER_NAMUR, OwnerTreeStructure.ConstParam.UmiCitaceDouble);
										Namur2 = new PARAM_GWF(RamEncoder, 160, OwnerTreeStructure.ConstParam.Umi_ELCOR3,
											this.Typ == Enums.TYP.ENCODER_NAMUR, OwnerTreeStructure.ConstParam.UmiCitaceDouble);
										FlashKorekcniCitac1 =
											new FLASHKOREKCEPLYNOMERU_1(RamModulu, 372, 130);
										FlashKorekcniCitac2 =
											new FLASHKOREKCEPLYNOMERU_1(RamModulu, 502, 130);
										break;
								}
							}
						}
						break;
				}
			}
		}
		/// <summary>
		/// 	Zpetne Odkazy
		/// </summary>
		[System.Serializable]
		public class ZPETNEODKAZY : EntityFabric
		{
			/// <summary>
			/// 	Odkazy
			/// </summary>
			public ZPETNEODKAZYNODE[] Odkazy;

			/// <summary>
			/// 	Vazby Nejsou Adresy
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public bool VazbyNejsouAdresy;

			/// <summary>
			/// 	Gets or sets the Delka
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 2;

			/// <summary>
			/// 	Zpetne Odkazy
			/// </summary>
			public ZPETNEODKAZY()
			{
			}

			/// <summary>
			/// 	Zpetne Odkazy
			/// </summary>
			public ZPETNEODKAZY(MemoryStream memStream, uint AdresaDatBase, bool VazbyNejsou)
			{
				// The base and the flag must be set before Deserialize runs, because Deserialize
				// subtracts AdresaBase and passes VazbyNejsouAdresy on to DoplnTypCislo.
				AdresaBase = AdresaDatBase;
				VazbyNejsouAdresy = VazbyNejsou;
				Deserialize(memStream);
			}

			/// <summary>
			/// 	Count
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public int Count { get { return Odkazy.Length; } set { System.Array.Resize(ref Odkazy, value); } }

			/// <summary>
			/// 	Deserialize
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				// StartPosition marks where this record began in the stream.
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;
				// Delka is the record's total byte length, including this 2-byte length field.
				Delka = binaryReader.ReadUInt16();
				// Each entry takes 4 bytes. Delka 14 gives 3 entries, and Delka 15 also gives 3
				// because integer division drops the remainder. Delka 0 or 1 gives 0 entries,
				// since -2/4 and -1/4 truncate to 0.
				Odkazy = new ZPETNEODKAZYNODE[(Delka - 2) / 4];
				for (int i = 0; i < Odkazy.Length; i++)
				{
					// ZPETNEODKAZYNODE is a struct, so assigning through the array index updates
					// the stored element. Changing a copy held in a local would not.
					Odkazy[i].Adresa = binaryReader.ReadUInt32() - AdresaBase;
				}

				// Type and number can only be filled after all addresses are known. DoplnTypCislo
				// restores the position, so the value returned is the end of the address list.
				DoplnTypCislo(memStream, VazbyNejsouAdresy);
				return memStream.Position;
			}

			/// <summary>
			/// 	Serialize
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				StartPosition = memStream.Position;
				// Sorting happens before writing, so the output follows rank order rather than the
				// order the entries were read in.
				Sort();
				// The length is recomputed from the entry count. For example, 3 entries give 3 * 4
				// + 2 = 14.
				Delka = (ushort)(Odkazy.Length * 4 + 2);
				binaryWriter.Write(Delka);
				for (int i = 0; i < Odkazy.Length; i++)
				{
					// Adding AdresaBase undoes the subtraction in Deserialize. Typ and Cislo are
					// not written, because this record holds only addresses.
					binaryWriter.Write(Odkazy[i].Adresa + AdresaBase);
				}

				return memStream;
			}

			/// <summary>
			/// 	Do Pln Typ Cislo
			/// </summary>
			public void DoplnTypCislo(MemoryStream memStream, bool VazbyNejsouAdresy)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				// The caller's stream position is saved here because the offset-based branch seeks
				// around the stream.
				long position = memStream.Position;
				for (int i = 0; i < Odkazy.Length; i++)
				{
					if (VazbyNejsouAdresy)
					{
						// With VazbyNejsouAdresy set, the entries are packed codes rather than
						// offsets. The low byte of Adresa is the type and the
						// next byte is the number, so 0x0305 gives Typ 5 and Cislo 3. Bits above
						// 15 are dropped.
						Odkazy[i].Typ = (TYP)(int)(Odkazy[i].Adresa & 0xFF);
						Odkazy[i].Cislo = (byte)((Odkazy[i].Adresa & 0xFF00) >> 8);
					}
					else
					{
						// In offset mode, Adresa (already made relative to the base) points at
						// another record in this stream. Its type byte is 2 bytes in and its
						// number byte follows. For example, Adresa 0x40 reads the bytes at 0x42
						// and 0x43.
						memStream.Position = Odkazy[i].Adresa + 2;
						Odkazy[i].Typ = (TYP)binaryReader.ReadByte();
						Odkazy[i].Cislo = binaryReader.ReadByte();
					}
				}

				memStream.Position = position;
			}

			/// <summary>
			/// 	Sort
			/// </summary>
			public void Sort()
			{
				// The array is sorted in place, so any index held into Odkazy refers to a
				// different entry afterwards.
				System.Array.Sort(Odkazy, new ZPETNEODKAZY.SortZpetneOdkazy());
			}

			/// <summary>
			/// 	Zpetne Odkazy Node
			/// </summary>
			public struct ZPETNEODKAZYNODE
			{
				/// <summary>
				/// 	Typ
				/// </summary>
				public Enums.TYP Typ;

				/// <summary>
				/// 	Cislo
				/// </summary>
				public byte Cislo;

				/// <summary>
				/// 	Adresa
				/// </summary>
				public uint Adresa;

				/// <summary>
				/// 	To String
				/// </summary>
				public override string ToString()
				{
					// Adresa is printed with at least six hex digits, for example 0x000040.
					return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Adresa=0x" + Adresa.ToString("X6");
				}
			}

			/// <summary>
			/// 	Sort Zpetne Odkazy
			/// </summary>
			public class SortZpetneOdkazy : IComparer<ZPETNEODKAZY.ZPETNEODKAZYNODE>
			{
				/// <summary>
				/// 	Compares the x
				/// </summary>
				public int Compare(ZPETNEODKAZY.ZPETNEODKAZYNODE x, ZPETNEODKAZY.ZPETNEODKAZYNODE y)
				{
					// Types found in the table get their rank. Any other type gets 255 plus its
					// enum value, so for non-negative enum values it sorts after every listed
					// type, since the highest rank in the table is 49.
					var xv = indexType.ContainsKey(x.Typ) ? indexType[x.Typ] : 255 + (int)x.Typ;
					var yv = indexType.ContainsKey(y.Typ) ? indexType[y.Typ] : 255 + (int)y.Typ;

					int cb = 0;
					cb = xv.CompareTo(yv);
					// Types that share a rank are ordered by Cislo. For example, ANALOGVYSTUP with
					// Cislo 1 sorts before ANALOG with Cislo 2, because both have rank 0.
					if (cb == 0)
					{
						cb = x.Cislo.CompareTo(y.Cislo);
					}

					// Address is the last tie-breaker, so entries with equal rank and number keep
					// a stable order between runs.
					if (cb == 0)
					{
						cb = x.Adresa.CompareTo(y.Adresa);
					}

					return cb;
				}

				/// <summary>
				/// 	Index Type
				/// </summary>
				private System.Collections.Generic.Dictionary<TYP, int> indexType = new Dictionary<TYP, int>()
					{
						{TYP.ANALOG,0},
						{TYP.ANALOGVYSTUP,0},
						{TYP.ANALOGINT,0},
						{TYP.ANALOGINTDOUBLE,1},
						{TYP.ANALOGTIMESTAT,2},
						{TYP.ANALOGSTAT,2},
						{TYP.BINSTAV,3},
						{TYP.BINARVYSTUP,3},
						{TYP.BINARINT,3},
						{TYP.CHYBAZARIZENI,3},
						{TYP.SUMAALARMU,3},
						{TYP.SUMAVOLANI,3},
						{TYP.OKNO,3},
						{TYP.CITAC,4},
						{TYP.CITACINT,4},
						{TYP.IMPULSVYSTUP,4},
						{TYP.CITACDOUBLE,4},
						{TYP.CITACKOR,5},
						{TYP.CITACNAHR,6},
						{TYP.CITACNAHRDOUBLE,7},
						{TYP.CITACSTAT,8},
						{TYP.CITACSTATDOUBLE,9},
						{TYP.TIMER,10},
						{TYP.CITACPREP,11},
						{TYP.CITACPREPNAHR,12},
						{TYP.CITACPREPSTAT,13},
						{TYP.CITACROZDIL,14},
						{TYP.CITACPREPROZDIL,15},
						{TYP.CITACTARIF,16},
						{TYP.CITACTARIFDOUBLE,17},
						{TYP.CITACPREPTARIF,18},
						{TYP.ENERGIE,19},
						{TYP.ENERGIENAHR,20},
						{TYP.KODVSTUPU,21},
						{TYP.PRUTOK,22},
						{TYP.PRUTOKKOR,23},
						{TYP.PRUTOKTIMESTAT,24},
						{TYP.PRUTOKSTAT,24},
						{TYP.PRUTOKPREP,25},
						{TYP.SETPOINT,26},
						{TYP.ROVNICE,27},
						{TYP.KONTROLAVSTUPU,28},
						{TYP.KOEFPREP,29},
						{TYP.KOMPRES,30},
						{TYP.KOMPRES_Z,31},
						{TYP.KOMPRES_ZB,32},
						{TYP.VYHREVNOST,33},
						{TYP.HUSTOTA,34},
						{TYP.OKNOTARIF,35},
						{TYP.MODBUSMAPA,36},
						{TYP.MODBUSMAPA_E3,37},
						{TYP.QUICKBUTTONMAPA,38},
						{TYP.RYCHLYARCHIV,39},
						{TYP.FTPKLIENT,40},
						{TYP.VOLANIMAPA,41},
						{TYP.DIAGNOSTIKA,42},
						{TYP.HTTPKLIENT,43},
						{TYP.SMSCTRMAPA,44},
						{TYP.SMSTXTMAPA,45},
						{TYP.SYNCHRCASU,46},
						{TYP.MODEM,47},
						{TYP.CYVAZAKLIENT,48},
						{TYP.DSFGKLIENT,49},
					};
			}
		}

		/// <summary>
		/// 	Prvek Diagnostiky
		/// </summary>
		[System.Serializable]
		public class PRVEKDIAGNOSTIKY : EntityFabric
		{
			/// <summary>
			/// 	Pocet
			/// </summary>
			public uint Pocet;

			/// <summary>
			/// 	Cas Vyskytu
			/// </summary>
			public uint CasVyskytu;

			/// <summary>
			/// 	Gets or sets the Delka
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 8;

			/// <summary>
			/// 	Prvek Diagnostiky
			/// </summary>
			public PRVEKDIAGNOSTIKY()
			{
			}

			/// <summary>
			/// 	Prvek Diagnostiky
			/// </summary>
			public PRVEKDIAGNOSTIKY(MemoryStream memStream, uint AdresaDatBase = 0)
				: base(memStream, AdresaDatBase)
			{
			}

			/// <summary>
			/// 	To String
			/// </summary>
			public override string ToString()
			{
				return
					"Pocet:" + Pocet.ToString() +
					", CasVyskytu:" + CasVyskytu.ToString();
			}

			/// <summary>
			/// 	Deserialize
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = System.DateTime.Now;
				// Pocet and CasVyskytu are read as two 32-bit values in this order, and the
				// returned position lies 8 bytes past the start, which matches Delka.
				Pocet = binaryReader.ReadUInt32();
				CasVyskytu = binaryReader.ReadUInt32();
				return memStream.Position;
			}

			/// <summary>
			/// 	Serialize
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				// The write order must match Deserialize, or reading the record back would swap
				// the two fields.
				bw.Write(Pocet);
				bw.Write(CasVyskytu);
				return memStream;
			}
		}
		/// <summary>
		/// 	SCADA Analog Data
		/// </summary>
		public class SCADA_ANALOGDATA : PARAM.SCADA_item
		{
			/// <summary>
			/// 	IDV Databazi
			/// </summary>
			public ushort IDVDatabazi;

			/// <summary>
			/// 	Adr Okam
			/// </summary>
			public ushort AdrOkam;

			/// <summary>
			/// 	Adr Archiv
			/// </summary>
			public ushort AdrArchiv;

			/// <summary>
			/// 	Bit Control
			/// </summary>
			public byte BitControl;

			/// <summary>
			/// 	Nazev Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;

			/// <summary>
			/// 	Jednotky Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] JednotkyRaw;

			/// <summary>
			/// 	Digit
			/// </summary>
			public float Digit;

			/// <summary>
			/// 	Offset
			/// </summary>
			public float Offset;

			/// <summary>
			/// 	Min Merici Rozsah
			/// </summary>
			public float MinMericiRozsah;

			/// <summary>
			/// 	Max Merici Rozsah
			/// </summary>
			public float MaxMericiRozsah;

			/// <summary>
			/// 	Vyrobni Cislo
			/// </summary>
			public uint VyrobniCislo;

			/// <summary>
			/// 	Adr Den
			/// </summary>
			public ushort AdrDen;

			/// <summary>
			/// 	Adr Mesic
			/// </summary>
			public ushort AdrMesic;

			/// <summary>
			/// 	Pocet Vzork uRych Arch
			/// </summary>
			public byte PocetVzorkuRychArch;

			/// <summary>
			/// 	Desetiny
			/// </summary>
			public byte Desetiny;

			/// <summary>
			/// 	Chyby
			/// </summary>
			public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

			/// <summary>
			/// 	Gets or sets the Delka
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 75;

			/// <summary>
			/// 	SCADA Analog Data
			/// </summary>
			public SCADA_ANALOGDATA()
			{
			}

			/// <summary>
			/// 	SCADA Analog Data
			/// </summary>
			public SCADA_ANALOGDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			/// <summary>
			/// 	Nazev
			/// </summary>
			public string Nazev { get { return GetString(NazevRaw); } set { StringToArray(value, NazevRaw); } }

			/// <summary>
			/// 	Jednotky
			/// </summary>
			public string Jednotky { get { return GetString(JednotkyRaw); } set { StringToArray(value, JednotkyRaw); } }

			/// <summary>
			/// 	To String
			/// </summary>
			public override string ToString()
			{
				// The Nazev and Jednotky text is decoded from the raw arrays on every call.
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() +
					", Nazev=" + Nazev +
					", Jednotky=" + Jednotky +
					", VyrobniCislo=" + VyrobniCislo.ToString() +
					", MinMericiRozsah=" + MinMericiRozsah.ToString() +
					", MaxMericiRozsah=" + MaxMericiRozsah.ToString();
			}

			/// <summary>
			/// 	Align
			/// </summary>
			public void Align()
			{
				// Align is called with widths 8 and 23. The reads and writes below use the lengths
				// of the arrays it returns, so these widths set the record layout.
				JednotkyRaw = Align(JednotkyRaw, 8);
				NazevRaw = Align(NazevRaw, 23);
			}

			/// <summary>
			/// 	Deserialize
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				// Align has to run before the reads, because ReadBytes takes its counts from
				// NazevRaw.Length and JednotkyRaw.Length.
				Align();
				// The common SCADA_item part is read first, and the fields below follow it in the
				// stream.
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
				Digit = br.ReadSingle();
				Offset = br.ReadSingle();
				MinMericiRozsah = br.ReadSingle();
				MaxMericiRozsah = br.ReadSingle();
				VyrobniCislo = br.ReadUInt32();
				// The error ordering block reads its own bytes from the middle of the record, so
				// the position moves on by its size before AdrDen is read.
				Chyby.Deserialize(memStream);
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				PocetVzorkuRychArch = br.ReadByte();
				Desetiny = br.ReadByte();
				return memStream.Position;
			}

			/// <summary>
			/// 	Serialize
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				// Align runs before writing, so the text fields are written with the widths Align
				// gives. Every field after the base part is then written in the same order
				// Deserialize reads them.
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(Offset);
				bw.Write(MinMericiRozsah);
				bw.Write(MaxMericiRozsah);
				bw.Write(VyrobniCislo);
				// The error block is written at the same point in the record where Deserialize
				// reads it.
				Chyby.Serialize(memStream);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(PocetVzorkuRychArch);
				bw.Write(Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// 	SCADA Analog Stat Data
		/// </summary>
		public class SCADA_ANALOGSTATDATA : PARAM.SCADA_item
		{
			/// <summary>
			/// 	IDV Databazi
			/// </summary>
			public ushort IDVDatabazi;

			/// <summary>
			/// 	Adr Okam
			/// </summary>
			public ushort AdrOkam;

			/// <summary>
			/// 	Adr Archiv
			/// </summary>
			public ushort AdrArchiv;

			/// <summary>
			/// 	Bit Control
			/// </summary>
			public byte BitControl;

			/// <summary>
			/// 	Nazev Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;

			/// <summary>
			/// 	Jednotky Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] JednotkyRaw;

			/// <summary>
			/// 	Digit
			/// </summary>
			public float Digit;

			/// <summary>
			/// 	Offset
			/// </summary>
			public float Offset;

			/// <summary>
			/// 	Typ Veliciny
			/// </summary>
			public byte TypVeliciny;

			/// <summary>
			/// 	Porad Veliciny
			/// </summary>
			public byte PoradVeliciny;

			/// <summary>
			/// 	Typ Statistiky
			/// </summary>
			public byte TypStatistiky;

			/// <summary>
			/// 	Adr Den
			/// </summary>
			public ushort AdrDen;

			/// <summary>
			/// 	Adr Mesic
			/// </summary>
			public ushort AdrMesic;

			/// <summary>
			/// 	Desetiny
			/// </summary>
			public byte Desetiny;

			/// <summary>
			/// 	Gets or sets the Delka
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 59;

			/// <summary>
			/// 	SCADA Analog Stat Data
			/// </summary>
			public SCADA_ANALOGSTATDATA()
			{
			}

			/// <summary>
			/// 	SCADA Analog Stat Data
			/// </summary>
			public SCADA_ANALOGSTATDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			/// <summary>
			/// 	Nazev
			/// </summary>
			public string Nazev { get { return GetString(NazevRaw); } set { StringToArray(value, NazevRaw); } }

			/// <summary>
			/// 	Jednotky
			/// </summary>
			public string Jednotky { get { return GetString(JednotkyRaw); } set { StringToArray(value, JednotkyRaw); } }

			/// <summary>
			/// 	To String
			/// </summary>
			public override string ToString()
			{
				// Only identity and text fields appear in this text; the scaling and address
				// fields are left out.
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() +
					", Nazev=" + Nazev +
					", Jednotky=" + Jednotky;
			}

			/// <summary>
			/// 	Align
			/// </summary>
			public void Align()
			{
				// The statistic record uses the same text widths as the analog record, 8 for units
				// and 23 for the name.
				JednotkyRaw = Align(JednotkyRaw, 8);
				NazevRaw = Align(NazevRaw, 23);
			}

			/// <summary>
			/// 	Deserialize
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				// As in the analog record, Align must come before ReadBytes, which sizes the text
				// reads from the arrays.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
				Digit = br.ReadSingle();
				Offset = br.ReadSingle();
				// Unlike the analog record, this one has no error block, measuring range or serial
				// number. Instead it has three single-byte fields between Offset and AdrDen.
				TypVeliciny = br.ReadByte();
				PoradVeliciny = br.ReadByte();
				TypStatistiky = br.ReadByte();
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				Desetiny = br.ReadByte();
				return memStream.Position;
			}

			/// <summary>
			/// 	Serialize
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				// The write order below mirrors Deserialize field for field, so any new field must
				// be added in both places.
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(Digit);
				bw.Write(Offset);
				bw.Write(TypVeliciny);
				bw.Write(PoradVeliciny);
				bw.Write(TypStatistiky);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// 	SCADA Bin Stav Data
		/// </summary>
		public class SCADA_BINSTAVDATA : PARAM.SCADA_item
		{
			/// <summary>
			/// 	IDV Databazi
			/// </summary>
			public ushort IDVDatabazi;

			/// <summary>
			/// 	Poradi Bitu Okam
			/// </summary>
			public ushort PoradiBituOkam;

			/// <summary>
			/// 	Poradi Bitu Archiv
			/// </summary>
			public ushort PoradiBituArchiv;

			/// <summary>
			/// 	Poradi Bitu Binar
			/// </summary>
			public ushort PoradiBituBinar;

			/// <summary>
			/// 	Bit Control
			/// </summary>
			public byte BitControl;

			/// <summary>
			/// 	Nazev Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;

			/// <summary>
			/// 	Akce Pri Zmene
			/// </summary>
			public byte AkcePriZmene;

			/// <summary>
			/// 	Text Pro Log0Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TextProLog0Raw;

			/// <summary>
			/// 	Text Pro Log1Raw
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TextProLog1Raw;

			/// <summary>
			/// 	Chyby
			/// </summary>
			public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

			/// <summary>
			/// 	Gets or sets the Delka
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 70;

			/// <summary>
			/// 	SCADA Bin Stav Data
			/// </summary>
			public SCADA_BINSTAVDATA()
			{
			}

			/// <summary>
			/// 	SCADA Bin Stav Data
			/// </summary>
			public SCADA_BINSTAVDATA(MemoryStream memStream)
				: base(memStream)
			{
			}

			/// <summary>
			/// 	Nazev
			/// </summary>
			public string Nazev
			{
				// The setter writes into the existing NazevRaw array rather than replacing it, so
				// the array's length stays as Align set it.
				get { return GetString(NazevRaw); }
				set { StringToArray(value, NazevRaw); }
			}

			/// <summary>
			/// 	Text Pro Log 0
			/// </summary>
			public string TextProLog0
			{
				// Like Nazev, the log texts write into their existing arrays, which Align sets to
				// 13 bytes each.
				get { return GetString(TextProLog0Raw); }
				set { StringToArray(value, TextProLog0Raw); }
			}

			/// <summary>
			/// 	Text Pro Log 1
			/// </summary>
			public string TextProLog1
			{
				get { return GetString(TextProLog1Raw); }
				set { StringToArray(value, TextProLog1Raw); }
			}

			/// <summary>
			/// 	To String
			/// </summary>
			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() +
					", Nazev=" + Nazev;
			}

			/// <summary>
			/// 	Align
			/// </summary>
			public void Align()
			{
				// The name field is 23 bytes wide and each log text is 13 bytes wide, and these
				// widths govern the reads and writes below.
				NazevRaw = Align(NazevRaw, 23);
				TextProLog0Raw = Align(TextProLog0Raw, 13);
				TextProLog1Raw = Align(TextProLog1Raw, 13);
			}

			/// <summary>
			/// 	Deserialize
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				// Align must come before the reads, since three ReadBytes calls take their counts
				// from the aligned arrays.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				PoradiBituOkam = br.ReadUInt16();
				PoradiBituArchiv = br.ReadUInt16();
				PoradiBituBinar = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				// In this record the error block comes straight after the name, before
				// AkcePriZmene and the two log texts.
				Chyby.Deserialize(memStream);
				AkcePriZmene = br.ReadByte();
				TextProLog0Raw = br.ReadBytes(TextProLog0Raw.Length);
				TextProLog1Raw = br.ReadBytes(TextProLog1Raw.Length);
				return memStream.Position;
			}

			/// <summary>
			/// 	Serialize
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				// Aligning first makes the three text fields come out at fixed widths, and the
				// field order matches Deserialize.
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(PoradiBituOkam);
				bw.Write(PoradiBituArchiv);
				bw.Write(PoradiBituBinar);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				// The error block is written between the name and AkcePriZmene, matching the read
				// order.
				Chyby.Serialize(memStream);
				bw.Write(AkcePriZmene);
				bw.Write(TextProLog0Raw);
				bw.Write(TextProLog1Raw);
				return memStream;
			}
		}
	}
}
