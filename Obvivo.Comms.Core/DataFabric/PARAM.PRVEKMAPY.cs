/*
 * Reads and writes several binary parameter records: a window schedule, tariff windows in two
 * layouts, two flow records, and Modbus map entries. Each Serialize calls Align before writing. It
 * then writes the base record followed by the record's own fields in a fixed order. The tariff and
 * flow classes read fields back in the same order they write them, so a change to one side must be
 * mirrored in the other. The tariff classes read their two tariff headers first, and the row
 * counts in those headers decide how many row and special-day entries are read after them.
 */
using KeyManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class OKNODATA : VELICINABINDATA
		{
			/// <summary>
			/// Writes the base record, then the window-row count and that many rows from RadkyOken,
			/// then the label, day mask, on and off times and mod. The loop indexes RadkyOken up to
			/// PocetRadkuOken, so the array must hold at least that many entries.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				Align();
				// Packs one bit per day: a nonzero byte at index i sets bit i, so {1, 0, 1} gives
				// 0b101 = 5. The raw value is rebuilt on every write, so edits to VyberDneVMesici
				// reach the stream without anyone touching VyberDneVMesiciRaw.
				VyberDneVMesiciRaw = VyberDneVMesici.Select((byte bit, int i) => (uint)((bit == 0) ? 0 : (1 << i))).Aggregate(0u, (uint acc, uint v) => acc | v);
				base.Serialize(memStream);
				binaryWriter.Write(PocetRadkuOken);
				for (int i = 0; i < PocetRadkuOken; i++)
				{
					RadkyOken[i].Serialize(memStream);
				}
				binaryWriter.Write(OznaceniRaw);
				binaryWriter.Write(VyberDneVMesiciRaw);
				binaryWriter.Write(CasONRaw);
				binaryWriter.Write(CasOFFRaw);
				binaryWriter.Write(mod);
				ZapisDelku(memStream);
				return memStream;
			}
		}

		/// <summary>
		/// Tariff-window record in the older layout: two TARIF headers, then as many RADKYOKENTARIF
		/// and SPECIALDAYS entries as their counts add up to, with the raw label written last.
		/// </summary>
		public class OKNOTARIFDATA : VELICINADATA
		{
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 62;

			/// <summary>
			/// Uses position 16 of BitControl. ToDefault clears it in this class, whereas
			/// OKNOTARIFNOVYDATA.ToDefault sets it.
			/// </summary>
			public bool TypOknaTarifNovy
			{
				get
				{
					return EntityFabric.GetBool(BitControl, 16);
				}
				set
				{
					BitControl = EntityFabric.SetBool(BitControl, 16, value);
				}
			}

			public TARIF[] Tarif = new TARIF[2];

			/// <summary>
			/// The length equals Tarif[0].PocetRadkuOken + Tarif[1].PocetRadkuOken only after Align
			/// has run; changing a count alone leaves this array at its old size.
			/// </summary>
			public RADKYOKENTARIF[] RadkyOkenTarif;

			public SPECIALDAYS[] SpecialDays;

			public OKNOTARIFDATA()
			{
			}

			public OKNOTARIFDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				: base(memStream, parent, treeStructure)
			{
			}

			/// <summary>
			/// The loop condition compares against a null-propagated length, so a null Tarif array
			/// runs no iterations, and null entries are skipped by the ?. call.
			/// </summary>
			public override void RebuildParent(OBJEKTDATA parent)
			{
				base.RebuildParent(parent);
				for (int i = 0; i < Tarif?.Length; i++)
				{
					Tarif[i]?.RebuildParent(this);
				}
			}

			public override double GetValueFull(BinaryReader reader)
			{
				// The byte is stored minus one: 0 reads as 1 and 255 as 256.
				return reader.ReadByte() + 1;
			}

			/// <summary>
			/// Array.Resize keeps the existing prefix and pads with nulls, which are then filled
			/// with fresh instances. Existing rows therefore survive a count change, and rows past
			/// the new total are dropped. Example: counts 3 and 2 give five rows; lowering the
			/// second count to 0 keeps the first three.
			/// </summary>
			public void Align()
			{
				Array.Resize(ref Tarif, 2);
				for (int i = 0; i < Tarif.Length; i++)
				{
					if (Tarif[i] == null)
					{
						Tarif[i] = new TARIF();
					}
				}
				// Both tariffs are guaranteed non-null by the loop above, which is why they are
				// filled before their counts are read.
				Array.Resize(ref RadkyOkenTarif, Tarif[0].PocetRadkuOken + Tarif[1].PocetRadkuOken);
				for (int j = 0; j < RadkyOkenTarif.Length; j++)
				{
					if (RadkyOkenTarif[j] == null)
					{
						RadkyOkenTarif[j] = new RADKYOKENTARIF();
					}
				}
				Array.Resize(ref SpecialDays, Tarif[0].PocetRadkuSpecialDays + Tarif[1].PocetRadkuSpecialDays);
				for (int k = 0; k < SpecialDays.Length; k++)
				{
					if (SpecialDays[k] == null)
					{
						SpecialDays[k] = new SPECIALDAYS();
					}
				}
			}

			/// <summary>
			/// Both tariff headers are read straight from the stream first; Align then sizes the
			/// arrays from their counts before the rows are read. Example: row counts 4 and 1 with
			/// special-day counts 2 and 0 read five rows, then two special days.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				base.Deserialize(memStream);
				Tarif[0] = new TARIF(memStream, this, OwnerTreeStructure);
				Tarif[1] = new TARIF(memStream, this, OwnerTreeStructure);
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Deserialize(memStream);
				}
				for (int j = 0; j < SpecialDays.Length; j++)
				{
					SpecialDays[j].Deserialize(memStream);
				}
				// The byte count comes from the current OznaceniRaw length, so that array must
				// already have the wire length when this runs.
				OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				// Aligning first makes the array lengths equal the tariff counts, so the stream
				// holds exactly as many rows as the headers written next declare.
				Align();
				base.Serialize(memStream);
				Tarif[0].Serialize(memStream);
				Tarif[1].Serialize(memStream);
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Serialize(memStream);
				}
				for (int j = 0; j < SpecialDays.Length; j++)
				{
					SpecialDays[j].Serialize(memStream);
				}
				binaryWriter.Write(OznaceniRaw);
				ZapisDelku(memStream);
				return memStream;
			}

			/// <summary>
			/// The first Align makes sure both tariffs exist before they are reset. The second
			/// Align resizes the row and special-day arrays to the counts the tariffs hold after
			/// their ToDefault, and only then are all rows set to weekly.
			/// </summary>
			public void ToDefault()
			{
				TypOknaTarifNovy = false;
				Bit_Zobrazovat = true;
				Align();
				Tarif[0].ToDefault();
				Tarif[1].ToDefault();
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Period = Enums.OKNO_PERIOD.Weekly;
				}
			}
		}

		/// <summary>
		/// Same record as OKNOTARIFDATA but with TARIF_NOVY headers that each carry two row counts,
		/// four in total. The raw label is written right after the base record instead of at the
		/// end.
		/// </summary>
		public class OKNOTARIFNOVYDATA : VELICINADATA
		{
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 72;

			public bool TypOknaTarifNovy
			{
				get
				{
					return EntityFabric.GetBool(BitControl, 16);
				}
				set
				{
					BitControl = EntityFabric.SetBool(BitControl, 16, value);
				}
			}

			public TARIF_NOVY[] Tarif = new TARIF_NOVY[2];

			public RADKYOKENTARIF[] RadkyOkenTarif;

			public SPECIALDAYS[] SpecialDays;

			/// <summary>
			/// Sum of all four row counts, cast to byte; it matches the RadkyOkenTarif length that
			/// Align produces while the sum stays under 256.
			/// </summary>
			public byte pocetPrvkuMapy => (byte)(Tarif[0].PocetRadkuOken + Tarif[0].PocetRadkuOken1 + Tarif[1].PocetRadkuOken + Tarif[1].PocetRadkuOken1);

			/// <summary>
			/// This and the next three properties pass through to the four counts: Tarif[0] first
			/// and second, then Tarif[1] first and second. They need both tariffs present, and a
			/// new value reaches the arrays only at the next Align.
			/// </summary>
			public byte pocetPrvkuMapy0
			{
				get
				{
					return Tarif[0].PocetRadkuOken;
				}
				set
				{
					Tarif[0].PocetRadkuOken = value;
				}
			}

			public byte pocetPrvkuMapy1
			{
				get
				{
					return Tarif[0].PocetRadkuOken1;
				}
				set
				{
					Tarif[0].PocetRadkuOken1 = value;
				}
			}

			public byte pocetPrvkuMapy2
			{
				get
				{
					return Tarif[1].PocetRadkuOken;
				}
				set
				{
					Tarif[1].PocetRadkuOken = value;
				}
			}

			public byte pocetPrvkuMapy3
			{
				get
				{
					return Tarif[1].PocetRadkuOken1;
				}
				set
				{
					Tarif[1].PocetRadkuOken1 = value;
				}
			}

			public OKNOTARIFNOVYDATA()
			{
			}

			public OKNOTARIFNOVYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				: base(memStream, parent, treeStructure)
			{
			}

			public override void RebuildParent(OBJEKTDATA parent)
			{
				base.RebuildParent(parent);
				for (int i = 0; i < Tarif?.Length; i++)
				{
					Tarif[i]?.RebuildParent(this);
				}
			}

			/// <summary>
			/// Reads a two-byte unsigned value with no offset or scaling.
			/// </summary>
			public double GetValueFA(BinaryReader reader)
			{
				return reader.ReadUInt16();
			}

			public override double GetValueFull(BinaryReader reader)
			{
				return reader.ReadByte() + 1;
			}

			public void Align()
			{
				Array.Resize(ref Tarif, 2);
				for (int i = 0; i < Tarif.Length; i++)
				{
					if (Tarif[i] == null)
					{
						Tarif[i] = new TARIF_NOVY();
					}
				}
				Array.Resize(ref RadkyOkenTarif, Tarif[0].PocetRadkuOken + Tarif[0].PocetRadkuOken1 + Tarif[1].PocetRadkuOken + Tarif[1].PocetRadkuOken1);
				for (int j = 0; j < RadkyOkenTarif.Length; j++)
				{
					if (RadkyOkenTarif[j] == null)
					{
						RadkyOkenTarif[j] = new RADKYOKENTARIF();
					}
				}
				Array.Resize(ref SpecialDays, Tarif[0].PocetRadkuSpecialDays + Tarif[1].PocetRadkuSpecialDays);
				for (int k = 0; k < SpecialDays.Length; k++)
				{
					if (SpecialDays[k] == null)
					{
						SpecialDays[k] = new SPECIALDAYS();
					}
				}
			}

			/// <summary>
			/// Unlike the older class, the label sits between the base record and the tariff
			/// headers; Serialize writes it in the same place.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				base.Deserialize(memStream);
				OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
				Tarif[0] = new TARIF_NOVY(memStream, this, OwnerTreeStructure);
				Tarif[1] = new TARIF_NOVY(memStream, this, OwnerTreeStructure);
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Deserialize(memStream);
				}
				for (int j = 0; j < SpecialDays.Length; j++)
				{
					SpecialDays[j].Deserialize(memStream);
				}
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				binaryWriter.Write(OznaceniRaw);
				Tarif[0].Serialize(memStream);
				Tarif[1].Serialize(memStream);
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Serialize(memStream);
				}
				for (int j = 0; j < SpecialDays.Length; j++)
				{
					SpecialDays[j].Serialize(memStream);
				}
				ZapisDelku(memStream);
				return memStream;
			}

			/// <summary>
			/// Same two-step Align as OKNOTARIFDATA.ToDefault, but this class marks the record with
			/// TypOknaTarifNovy = true.
			/// </summary>
			public void ToDefault()
			{
				TypOknaTarifNovy = true;
				Bit_Zobrazovat = true;
				Align();
				Tarif[0].ToDefault();
				Tarif[1].ToDefault();
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Period = Enums.OKNO_PERIOD.Weekly;
				}
			}
		}

		/// <summary>
		/// Flow record: after the base record it stores the PeriodaMereni byte, the encoder byte,
		/// the raw label and a unit byte.
		/// </summary>
		public class PRUTOKDATA : VELICINADIGITYFLOATDATA
		{
			/// <summary>
			/// Raw wire byte; PeriodaMereniSekund converts it to and from seconds through
			/// DejPerioduMereniSekund and DejPerioduMereniIndex.
			/// </summary>
			[XmlIgnore]
			public byte PeriodaMereni;

			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 62;


			public Enums.TYPENKODERU TypEncoderu { get; set; }

			/// <summary>
			/// Set in Deserialize when the unit byte was Default and Typ is not ZADNY. Serialize
			/// then writes zero instead of TypJednotky, unless ConstParam.UmiUpravyUS_JednoTlacitko
			/// is true.
			/// </summary>
			public bool TypJednotkyDefault;

			public Enums.UNIT TypJednotky { get; set; }

			public ushort PeriodaMereniSekund
			{
				get
				{
					return DejPerioduMereniSekund(PeriodaMereni, 60);
				}
				set
				{
					PeriodaMereni = DejPerioduMereniIndex(value, 30);
				}
			}

			[XmlIgnore]
			[Obsolete("This property is Deprecated. Use TypEncoderu instant typEncoderu.")]
			public Enums.TYPENKODERU typEncoderu
			{
				get
				{
					if (!Bit_VFVstup && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return Enums.TYPENKODERU.NENI;
					}
					if (Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return Enums.TYPENKODERU.GWF_SCR;
					}
					if (Bit_VFVstup && Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return Enums.TYPENKODERU.HF_DESKA;
					}
					return TypEncoderu + 2;
				}
				set
				{
					// The four early returns skip all work when the requested value already
					// matches the stored state, so the recalculations at the end run only on a
					// real change.
					if (value == Enums.TYPENKODERU.NENI && !Bit_VFVstup && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return;
					}
					if (value == Enums.TYPENKODERU.GWF_SCR && Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return;
					}
					if (value == Enums.TYPENKODERU.HF_DESKA && Bit_VFVstup && Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
					{
						return;
					}
					if (value > Enums.TYPENKODERU.HF_DESKA && !Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == value - 2)
					{
						return;
					}
					switch (value)
					{
					case Enums.TYPENKODERU.NENI:
						Bit_VFVstup = false;
						Bit_SmerWiegand = false;
						TypEncoderu = Enums.TYPENKODERU.NENI;
						break;
					case Enums.TYPENKODERU.GWF_SCR:
						Bit_VFVstup = true;
						Bit_SmerWiegand = false;
						TypEncoderu = Enums.TYPENKODERU.NENI;
						break;
					case Enums.TYPENKODERU.HF_DESKA:
						Bit_VFVstup = true;
						Bit_SmerWiegand = true;
						TypEncoderu = Enums.TYPENKODERU.NENI;
						break;
					// Values above HF_DESKA are stored two steps lower; any other value outside
					// the three named cases collapses to NENI with both bits cleared.
					default:
						Bit_VFVstup = false;
						Bit_SmerWiegand = false;
						if (value > Enums.TYPENKODERU.HF_DESKA)
						{
							TypEncoderu = value - 2;
						}
						else
						{
							TypEncoderu = Enums.TYPENKODERU.NENI;
						}
						break;
					}
					// After a change, VypoctiCitacDigit, ExistujeParovyCitacSmerPrutok and
					// PrepisDoOdvozeneVeliciny are rerun. OwnerTreeStructure is used without a
					// null check, so it must be set before a changing assignment.
					VypoctiCitacDigit(this);
					ExistujeParovyCitacSmerPrutok(this);
					OwnerTreeStructure.PrepisDoOdvozeneVeliciny(this, true);
				}
			}

			[XmlIgnore]
			[Obsolete("This property is Deprecated. Use PeriodaMereniSekund and function PeriodMeasureChange().")]
			public ushort _PeriodaMereni
			{
				get
				{
					return PeriodaMereniSekund;
				}
				// The setter goes through PeriodMeasureChange rather than assigning
				// PeriodaMereniSekund directly.
				set
				{
					PeriodMeasureChange(this, value);
				}
			}

			public PRUTOKDATA()
			{
			}

			public PRUTOKDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				: base(memStream, parent, treeStructure)
			{
			}

			public override double GetValueFull(BinaryReader reader)
			{
				return reader.ReadSingle();
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				PeriodaMereni = binaryReader.ReadByte();
				TypEncoderu = (Enums.TYPENKODERU)binaryReader.ReadByte();
				OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
				// On Default, the unit is taken from the Jednotky text through
				// ResourceString.GetIdJednotky, and TypJednotkyDefault records this unless Typ is
				// ZADNY.
				TypJednotky = (Enums.UNIT)memStream.ReadByte();
				if (TypJednotky == Enums.UNIT.Default)
				{
					TypJednotkyDefault = Typ != Enums.TYP.ZADNY;
					TypJednotky = ResourceString.GetIdJednotky(Jednotky);
				}
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				binaryWriter.Write(PeriodaMereni);
				binaryWriter.Write((byte)TypEncoderu);
				binaryWriter.Write(OznaceniRaw);
				// The unit is written only when the ConstParam flag is true or the unit was not
				// derived; otherwise zero is written, so a unit read as Default goes back out as
				// zero. A null OwnerTreeStructure or ConstParam counts as false.
				binaryWriter.Write((OwnerTreeStructure?.ConstParam?.UmiUpravyUS_JednoTlacitko == true || !TypJednotkyDefault) ? ((byte)TypJednotky) : ((byte)0));
				ZapisDelku(memStream);
				return memStream;
			}
		}

		/// <summary>
		/// Flow record with two data addresses. While Bit_PrutokUNI is set, every address operation
		/// ignores AdresaDatPrepoctu, yet both addresses are always read and written on the wire.
		/// </summary>
		public class PRUTOKPREPDATA : VELICINADIGITYFLOATDATA
		{
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 69;


			public ADRESATYPCISLO AdresaDatPrepoctu;

			public ADRESATYPCISLO AdresaDatPrutoku_CitacePrep;

			public byte PoradiPrutokUNI;

			public bool TypJednotkyDefault;

			public Enums.UNIT TypJednotky { get; set; }

			public bool Bit_PrutokUNI
			{
				get
				{
					return EntityFabric.GetBool(BitControl, 16);
				}
				set
				{
					BitControl = EntityFabric.SetBool(BitControl, 16, value);
				}
			}

			public PRUTOKPREPDATA()
			{
			}

			/// <summary>
			/// After the base constructor has run, both address objects are pointed back at this
			/// instance as their parent.
			/// </summary>
			public PRUTOKPREPDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
				: base(memStream, parent, treeStructure)
			{
				AdresaDatPrepoctu.RebuildParent(this);
				AdresaDatPrutoku_CitacePrep.RebuildParent(this);
			}

			/// <summary>
			/// This and the next three methods skip AdresaDatPrepoctu when Bit_PrutokUNI is set and
			/// always handle AdresaDatPrutoku_CitacePrep.
			/// </summary>
			public override void AdresaDatDoOBJEKTDATA()
			{
				if (!Bit_PrutokUNI)
				{
					AdresaDatPrepoctu.AdresaDatDoOBJEKTDATA();
				}
				AdresaDatPrutoku_CitacePrep.AdresaDatDoOBJEKTDATA();
			}

			public override void OBJEKTDATADoAdresaDat()
			{
				if (!Bit_PrutokUNI)
				{
					AdresaDatPrepoctu.OBJEKTDATADoAdresaDat();
				}
				AdresaDatPrutoku_CitacePrep.OBJEKTDATADoAdresaDat();
			}

			public override void TypCisloDoOBJEKTDATA()
			{
				if (!Bit_PrutokUNI)
				{
					AdresaDatPrepoctu.TypCisloDoOBJEKTDATA();
				}
				AdresaDatPrutoku_CitacePrep.TypCisloDoOBJEKTDATA();
			}

			public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
			{
				if (!Bit_PrutokUNI)
				{
					AdresaDatPrepoctu.Replace(TypCisloObjekt, TypCisloObjektNew);
				}
				AdresaDatPrutoku_CitacePrep.Replace(TypCisloObjekt, TypCisloObjektNew);
			}

			/// <summary>
			/// Each address is named with its field name before the list is returned.
			/// AdresaDatPrutoku_CitacePrep is always first; AdresaDatPrepoctu is appended only when
			/// Bit_PrutokUNI is clear, so the list has one or two entries.
			/// </summary>
			public override List<ADRESATYPCISLO> AdresaDatList()
			{
				List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
				AdresaDatPrepoctu.Meno = "AdresaDatPrepoctu";
				AdresaDatPrutoku_CitacePrep.Meno = "AdresaDatPrutoku_CitacePrep";
				list.Add(AdresaDatPrutoku_CitacePrep);
				if (!Bit_PrutokUNI)
				{
					list.Add(AdresaDatPrepoctu);
				}
				return list;
			}

			public override double GetValueFull(BinaryReader reader)
			{
				// Scales the stored float by Digit: 2.5 with Digit 10 gives 25.
				return reader.ReadSingle() * Digit;
			}

			/// <summary>
			/// Reads both addresses whatever Bit_PrutokUNI holds, then PoradiPrutokUNI, the label
			/// and the unit byte, with the same Default fallback as PRUTOKDATA.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				AdresaDatPrepoctu.Deserialize(memStream);
				AdresaDatPrutoku_CitacePrep.Deserialize(memStream);
				PoradiPrutokUNI = binaryReader.ReadByte();
				OznaceniRaw = binaryReader.ReadBytes(OznaceniRaw.Length);
				TypJednotky = (Enums.UNIT)memStream.ReadByte();
				if (TypJednotky == Enums.UNIT.Default)
				{
					TypJednotkyDefault = Typ != Enums.TYP.ZADNY;
					TypJednotky = ResourceString.GetIdJednotky(Jednotky);
				}
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter binaryWriter = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				AdresaDatPrepoctu.Serialize(memStream);
				AdresaDatPrutoku_CitacePrep.Serialize(memStream);
				binaryWriter.Write(PoradiPrutokUNI);
				binaryWriter.Write(OznaceniRaw);
				// Same unit rule as PRUTOKDATA: zero is written unless the ConstParam flag is true
				// or the unit was not derived.
				binaryWriter.Write((OwnerTreeStructure?.ConstParam?.UmiUpravyUS_JednoTlacitko == true || !TypJednotkyDefault) ? ((byte)TypJednotky) : ((byte)0));
				ZapisDelku(memStream);
				return memStream;
			}
		}

		public partial class PRVEKMAPY : OBJEKTDATA
		{
			/// <summary>
			/// Holds Bit_TypPrvku, which selects the shape of the tail that Deserialize reads, and
			/// Bit_Mod.
			/// </summary>
			[XmlIgnore]
			public byte TypPrvku;

			/// <summary>
			/// Holds Bit_Velicina, Bit_Cteni, Bit_Zapis and Bit_TypZdroje.
			/// </summary>
			[XmlIgnore]
			public byte TypDat;

			public ADRESATYPCISLO AdresaDat;

			public ushort ModbusAdresa;

			public Enums.TYPMODBUS ModbusDatovyTyp;

			public byte IdParametruVeliciny;

			/// <summary>
			/// Digit and Ofset are filled only when Bit_TypPrvku is 2, DigitDouble only at 3,
			/// PoradiBitu at 4 and HodnotaKonstanty at 5; in other cases Deserialize leaves them
			/// unchanged.
			/// </summary>
			public float Digit;

			public float Ofset;

			public double DigitDouble;

			public byte PoradiBitu;

			public uint HodnotaKonstanty;

			public object Tag;


			/// <summary>
			/// Initial value only; Deserialize replaces it with the byte count actually consumed.
			/// </summary>
			[XmlIgnore]
			public override ushort Delka { get; internal set; } = 16;


			public byte Bit_TypPrvku
			{
				get
				{
					return (byte)EntityFabric.GetBit(TypPrvku, 31);
				}
				set
				{
					TypPrvku = (byte)EntityFabric.SetBit(TypPrvku, 31, value);
				}
			}

			public byte Bit_Mod
			{
				get
				{
					return (byte)EntityFabric.GetBit(TypPrvku, 224);
				}
				set
				{
					TypPrvku = (byte)EntityFabric.SetBit(TypPrvku, 224, value);
				}
			}

			/// <summary>
			/// Enum view of Bit_Mod; the setter writes the same bits through the same mask
			/// argument.
			/// </summary>
			public Enums.PRVEKMAPY_MOD eBit_Mod
			{
				get
				{
					return (Enums.PRVEKMAPY_MOD)Bit_Mod;
				}
				set
				{
					TypPrvku = (byte)EntityFabric.SetBit(TypPrvku, 224, (byte)value);
				}
			}

			public Enums.TypDat Bit_Velicina
			{
				get
				{
					return (Enums.TypDat)EntityFabric.GetBit(TypDat, 15);
				}
				set
				{
					TypDat = (byte)EntityFabric.SetBit(TypDat, 15, (byte)value);
				}
			}

			public bool Bit_Cteni
			{
				get
				{
					return EntityFabric.GetBit(TypDat, 16) != 0;
				}
				set
				{
					TypDat = (byte)EntityFabric.SetBit(TypDat, 16, (byte)(value ? 1u : 0u));
				}
			}

			public bool Bit_Zapis
			{
				get
				{
					return EntityFabric.GetBit(TypDat, 32) != 0;
				}
				set
				{
					TypDat = (byte)EntityFabric.SetBit(TypDat, 32, (byte)(value ? 1u : 0u));
				}
			}

			public Enums.TYPVAL Bit_TypZdroje
			{
				get
				{
					return (Enums.TYPVAL)EntityFabric.GetBit(TypDat, 192);
				}
				set
				{
					TypDat = (byte)EntityFabric.SetBit(TypDat, 192, (byte)value);
				}
			}

			public PRVEKMAPY()
			{
			}

			/// <summary>
			/// IsShort is set before RebuildParent, ahead of any read of AdresaDat.
			/// </summary>
			public PRVEKMAPY(OBJEKTDATA parent)
				: base(parent)
			{
				AdresaDat.IsShort = true;
				AdresaDat.RebuildParent(this);
			}

			/// <summary>
			/// Takes the size from Constants.DelkaTypuModbus when ModbusDatovyTyp has an entry
			/// there. It falls back to the source type only when the entry is missing or 0: BIT
			/// gives 1, FLOAT and LONG 2, DOUBLE 4, anything else 0.
			/// </summary>
			public byte ModbusDelka(Enums.TypMapa Bit_TypMapa)
			{
				byte b = 0;
				if (Constants.DelkaTypuModbus.ContainsKey(ModbusDatovyTyp))
				{
					b = Constants.DelkaTypuModbus[ModbusDatovyTyp];
				}
				if (b == 0)
				{
					switch (Bit_TypZdroje)
					{
					case Enums.TYPVAL.BIT:
						b = 1;
						break;
					case Enums.TYPVAL.FLOAT:
					case Enums.TYPVAL.LONG:
						b = 2;
						break;
					case Enums.TYPVAL.DOUBLE:
						b = 4;
						break;
					}
				}
				// Sizes above 1 are halved, using integer division, in the NATURGAS map and in the
				// ENRON map from address 5000 up. Example: DOUBLE with no table entry gives 4,
				// which becomes 2 at ModbusAdresa 5000 in NOVAMAPAENRON but stays 4 at 4999.
				if ((Bit_TypMapa == Enums.TypMapa.NOVAMAPAENRON && ModbusAdresa >= 5000) || Bit_TypMapa == Enums.TypMapa.NOVAMAPANATURGAS)
				{
					if (b > 1)
					{
						b /= 2;
					}
				}
				return b;
			}

			/// <summary>
			/// Both lookups use keys 0 to 7. Bit_TypPrvku is masked with 7, so 9 shows as key 1,
			/// while Bit_Mod is used unmasked, and a value above 7 throws KeyNotFoundException.
			/// </summary>
			public override string ToString()
			{
				Dictionary<int, string> dictionary = new Dictionary<int, string>
				{
					{
						0,
						"ModbusDatovyTyp"
					},
					{
						1,
						"IdParametruVeliciny"
					},
					{
						2,
						"all (Digit, Ofset is float)"
					},
					{
						3,
						"all (Digit, Ofset is double)"
					},
					{
						4,
						"IdParametruVeliciny + Poradi bitu"
					},
					{
						5,
						"IdParametruVeliciny + konstanty"
					},
					{
						6,
						"6"
					},
					{
						7,
						"7"
					}
				};
				Dictionary<int, string> dictionary2 = new Dictionary<int, string>
				{
					{
						0,
						"actual values"
					},
					{
						1,
						"data archiv"
					},
					{
						2,
						"bin archiv"
					},
					{
						3,
						"daily archiv"
					},
					{
						4,
						"monthly archiv"
					},
					{
						5,
						"actual bin status"
					},
					{
						6,
						"status archiv"
					},
					{
						7,
						"factur archiv"
					}
				};
				// AdresaDat.TypCisloObjekt is null-propagated, so an unresolved address leaves the
				// Oznaceni part empty.
				return dictionary[Bit_TypPrvku & 7] + ", " + dictionary2[Bit_Mod] + ", " + Bit_Velicina.ToString() + ", " + (Bit_Cteni ? "read, " : "") + (Bit_Zapis ? "write, " : "") + "Source=" + Bit_TypZdroje.ToString() + ", Oznaceni=" + AdresaDat.TypCisloObjekt?.Oznaceni + ", ModbusAdresa=" + ModbusAdresa + ", ModbusDatovyTyp=" + ModbusDatovyTyp.ToString() + ", HodnotaKonstanty=" + HodnotaKonstanty;
			}

			/// <summary>
			/// The address is synchronised only when the parent is a PRISTROJMODBUS or Bit_Velicina
			/// is one of the six TYPCISLO or VIZADR kinds; other entries keep AdresaDat untouched.
			/// The same test guards the next three methods.
			/// </summary>
			public override void AdresaDatDoOBJEKTDATA()
			{
				if (Parent?.Typ == Enums.TYP.PRISTROJMODBUS || Bit_Velicina.In(Enums.TypDat.VELICINYTYPCISLO, Enums.TypDat.TIMEVELICINYTYPCISLO, Enums.TypDat.PARAMVELICINYTYPCISLO) || Bit_Velicina.In(Enums.TypDat.VELICINYVIZADR, Enums.TypDat.TIMEVELICINYVIZADR, Enums.TypDat.PARAMVELICINYVIZADR))
				{
					AdresaDat.AdresaDatDoOBJEKTDATA();
				}
			}

			public override void OBJEKTDATADoAdresaDat()
			{
				if (Parent?.Typ == Enums.TYP.PRISTROJMODBUS || Bit_Velicina.In(Enums.TypDat.VELICINYTYPCISLO, Enums.TypDat.TIMEVELICINYTYPCISLO, Enums.TypDat.PARAMVELICINYTYPCISLO) || Bit_Velicina.In(Enums.TypDat.VELICINYVIZADR, Enums.TypDat.TIMEVELICINYVIZADR, Enums.TypDat.PARAMVELICINYVIZADR))
				{
					AdresaDat.OBJEKTDATADoAdresaDat();
				}
			}

			public override void TypCisloDoOBJEKTDATA()
			{
				if (Parent?.Typ == Enums.TYP.PRISTROJMODBUS || Bit_Velicina.In(Enums.TypDat.VELICINYTYPCISLO, Enums.TypDat.TIMEVELICINYTYPCISLO, Enums.TypDat.PARAMVELICINYTYPCISLO) || Bit_Velicina.In(Enums.TypDat.VELICINYVIZADR, Enums.TypDat.TIMEVELICINYVIZADR, Enums.TypDat.PARAMVELICINYVIZADR))
				{
					AdresaDat.TypCisloDoOBJEKTDATA();
				}
			}

			public void IdVDatabaziDoOBJEKTDATA()
			{
				if (Parent?.Typ == Enums.TYP.PRISTROJMODBUS || Bit_Velicina.In(Enums.TypDat.VELICINYTYPCISLO, Enums.TypDat.TIMEVELICINYTYPCISLO, Enums.TypDat.PARAMVELICINYTYPCISLO) || Bit_Velicina.In(Enums.TypDat.VELICINYVIZADR, Enums.TypDat.TIMEVELICINYVIZADR, Enums.TypDat.PARAMVELICINYVIZADR))
				{
					// Adresa is rebuilt from Cislo and Typ before the call: Cislo 3 and Typ 5 give
					// 3 * 256 + 5 = 773.
					AdresaDat.Adresa = AdresaDat.Cislo * 256u + (uint)AdresaDat.Typ;
					AdresaDat.IdVDatabaziDoOBJEKTDATA();
				}
			}

			public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
			{
				// Unlike the other address methods, replacement is not gated by the parent type or
				// by Bit_Velicina.
				AdresaDat.Replace(TypCisloObjekt, TypCisloObjektNew);
			}

			public override List<ADRESATYPCISLO> AdresaDatList()
			{
				AdresaDat.Meno = "AdresaDat";
				return new List<ADRESATYPCISLO> { AdresaDat };
			}

			/// <summary>
			/// Reads the header bytes itself rather than through a base Deserialize, and TimeStamp
			/// takes local time. The tail after ModbusDatovyTyp depends on Bit_TypPrvku: nothing
			/// for 0, nine bytes for 2 and 3, two for 4, five for 5 and one for any other value.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader binaryReader = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				TypPrvku = binaryReader.ReadByte();
				TypDat = binaryReader.ReadByte();
				AdresaDat.Deserialize(memStream);
				ModbusAdresa = binaryReader.ReadUInt16();
				ModbusDatovyTyp = (Enums.TYPMODBUS)binaryReader.ReadByte();
				switch (Bit_TypPrvku)
				{
				case 0:
					IdParametruVeliciny = 0;
					break;
				case 1:
					IdParametruVeliciny = binaryReader.ReadByte();
					break;
				case 2:
					IdParametruVeliciny = binaryReader.ReadByte();
					Digit = binaryReader.ReadSingle();
					Ofset = binaryReader.ReadSingle();
					break;
				case 3:
					IdParametruVeliciny = binaryReader.ReadByte();
					DigitDouble = binaryReader.ReadDouble();
					break;
				case 4:
					IdParametruVeliciny = binaryReader.ReadByte();
					PoradiBitu = binaryReader.ReadByte();
					break;
				case 5:
					IdParametruVeliciny = binaryReader.ReadByte();
					HodnotaKonstanty = binaryReader.ReadUInt32();
					break;
				default:
					IdParametruVeliciny = binaryReader.ReadByte();
					break;
				}
				// Delka becomes the bytes consumed since StartPosition, so it includes the
				// AdresaDat part and the variable tail.
				Delka = (ushort)(memStream.Position - StartPosition);
				return memStream.Position;
			}
		}
	}
}
