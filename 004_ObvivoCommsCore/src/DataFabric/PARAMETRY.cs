/*
 * Reads and writes fixed-layout binary parameter records for several SCADA item kinds, each a
 * nested class of PARAM that maps named fields onto a byte sequence in a MemoryStream. Each
 * Deserialize and Serialize first calls Align to size the raw byte arrays and nested record
 * arrays, then moves the fields in the same order in both directions, usually after the shared
 * header handled by the SCADA_item base. The modem record handles its header fields itself. Text
 * fields are kept as fixed-size byte arrays, decoded and encoded by string properties through
 * EntityFabric helpers, and records of varying length read a count before they size and read their
 * rows.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public partial class SCADA_KOEFPREPDATA : PARAM.SCADA_item
		{
			/// <summary>
			/// Align must run before any ReadBytes that takes its count from NazevRaw.Length,
			/// because the array's current length decides how many name bytes are consumed. Returns
			/// the stream position after the last byte read, so a caller can continue with the next
			/// record.
			/// </summary>
			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);
				Align();
				// base.Deserialize reads the shared SCADA_item header, and the record's own fields
				// follow it directly, so this call must come before the field reads.
				base.Deserialize(memStream);
				this.IDVDatabazi = br.ReadUInt16();
				this.AdrOkam = br.ReadUInt16();
				this.AdrArchiv = br.ReadUInt16();
				this.BitControl = br.ReadByte();
				// The name takes exactly as many bytes as NazevRaw held after Align; near the end
				// of the stream ReadBytes returns fewer bytes and the array shrinks.
				this.NazevRaw = br.ReadBytes(this.NazevRaw.Length);
				this.PoradiAnaloguTlaku = br.ReadByte();
				this.PoradiAnaloguTeploty = br.ReadByte();
				this.ZpusobVypoctu = br.ReadByte();
				// These three fields are read as 4-byte single-precision floats.
				this.NahradniTlak = br.ReadSingle();
				this.NahradniTeplota = br.ReadSingle();
				this.NahradniKompresibilita = br.ReadSingle();
				this.AdrDen = br.ReadUInt16();
				this.AdrMesic = br.ReadUInt16();
				this.Desetiny = br.ReadByte();
				var location = memStream.Position;
				return location;
			}

			/// <summary>
			/// Writes the fields in the same order and widths that Deserialize reads them, so the
			/// two methods must change together. Returns the same stream, now positioned after the
			/// record.
			/// </summary>
			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(this.IDVDatabazi);
				bw.Write(this.AdrOkam);
				bw.Write(this.AdrArchiv);
				bw.Write(this.BitControl);
				// Writes the whole array, so its length after Align sets the field's width in the
				// stream.
				bw.Write(this.NazevRaw);
				bw.Write(this.PoradiAnaloguTlaku);
				bw.Write(this.PoradiAnaloguTeploty);
				bw.Write(this.ZpusobVypoctu);
				bw.Write(this.NahradniTlak);
				bw.Write(this.NahradniTeplota);
				bw.Write(this.NahradniKompresibilita);
				bw.Write(this.AdrDen);
				bw.Write(this.AdrMesic);
				bw.Write(this.Desetiny);
				return memStream;
			}
		}


		/// <summary>
		/// Record that shares the leading layout of SCADA_KOEFPREPDATA up to the name, followed by
		/// an ordering byte, two addresses and a decimals byte. With NazevRaw at 23 bytes, the
		/// fields after the base header total 2+2+2+1+23+1+2+2+1 = 36 bytes.
		/// </summary>
		public class SCADA_KOMPRESDATA : PARAM.SCADA_item
		{
			public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;

			public byte BitControl;
			/// <summary>
			/// The raw name is hidden from XmlSerializer, so XML output carries the Nazev string
			/// property instead.
			/// </summary>
			[XmlIgnore]
			public Byte[] NazevRaw;
			public byte PoradiPrepoctu;
			public ushort AdrDen;
			public ushort AdrMesic;

			public byte Desetiny;
			/// <summary>
			/// Default record length, returned by Delka; only code in the same assembly can change
			/// it through the internal setter.
			/// </summary>
			private UInt16 _Delka = 41;

			public SCADA_KOMPRESDATA() : base()
			{
			}
			public SCADA_KOMPRESDATA(MemoryStream memStream) : base(memStream)
			{
			}

			/// <summary>
			/// The getter decodes NazevRaw through EntityFabric.GetString. The setter passes the
			/// current array to StringToArray, which cannot replace the field, so a value only
			/// lands once NazevRaw has been allocated, for example by Align.
			/// </summary>
			public string Nazev
			{
				get
				{
					var s = EntityFabric.GetString(NazevRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, NazevRaw, null);
				}
			}

			[XmlIgnore]
			public override UInt16 Delka
			{
				get
				{
					return this._Delka;
				}
				internal set
				{
					this._Delka = value;
				}
			}

			public override string ToString()
			{
				// The label joins Typ and Cislo with an underscore and appends the decoded name
				// after a hyphen.
				var s = "{" + this.Typ.ToString() + "_" + this.Cislo.ToString() + "-" + this.Nazev;
				return s;
			}

			public void Align()
			{
				// Replaces NazevRaw with the array that EntityFabric.Align returns for width 23;
				// its length sets how many bytes Deserialize reads and Serialize writes.
				this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
			}

			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);

				// Without this call NazevRaw could still be null, and reading its Length below
				// would throw.
				Align();
				base.Deserialize(memStream);
				this.IDVDatabazi = br.ReadUInt16();
				this.AdrOkam = br.ReadUInt16();
				this.AdrArchiv = br.ReadUInt16();

				this.BitControl = br.ReadByte();
				this.NazevRaw = br.ReadBytes(this.NazevRaw.Length);
				this.PoradiPrepoctu = br.ReadByte();
				this.AdrDen = br.ReadUInt16();
				this.AdrMesic = br.ReadUInt16();
				this.Desetiny = br.ReadByte();
				var location = memStream.Position;
				return location;
			}

			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);

				Align();
				base.Serialize(memStream);
				bw.Write(this.IDVDatabazi);
				bw.Write(this.AdrOkam);
				bw.Write(this.AdrArchiv);
				bw.Write(this.BitControl);
				bw.Write(this.NazevRaw);
				bw.Write(this.PoradiPrepoctu);
				bw.Write(this.AdrDen);
				bw.Write(this.AdrMesic);
				bw.Write(this.Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// Modem configuration record, 333 bytes by default. With every array at its Align width,
		/// the bytes Serialize writes add up to
		/// 2+1+1+1+7+1+32+32+8+80+4+4+4+1+1+2+2+32+49+33+4+2+8+9+17 = 333.
		/// </summary>
		public class SCADA_MODEMDATA : PARAM.SCADA_item
		{
			public byte BitControl0;
			[XmlIgnore]
			public Byte[] OznaceniRaw;
			public Enums.TYPMODEMU TypModemu;
			[XmlIgnore]
			public Byte[] ModemInicializaceRaw;
			[XmlIgnore]
			public Byte[] ModemVytoceniRaw;
			[XmlIgnore]
			public Byte[] ModemZaveseniRaw;
			[XmlIgnore]
			public Byte[] SpecialInicializaceRaw;
			[XmlIgnore]
			public Byte[] IPAdresaRegistraceRaw;
			/// <summary>
			/// IPAdresaAlarm and IPAdresaPing are four-byte arrays with no string property, so they
			/// never appear in XML output.
			/// </summary>
			[XmlIgnore]
			public Byte[] IPAdresaAlarm;
			public byte PeriodaPosilaniRegistrDiagn;
			public Enums.TYPAUTHENTIC ModAutentizace;
			public ushort SWPortRegistrace;
			public ushort SWPortAlarm;
			[XmlIgnore]
			public Byte[] CislaSMSRaw;
			[XmlIgnore]
			public Byte[] UzivatelskeJmenoRaw;
			[XmlIgnore]
			public Byte[] HesloRaw;

			[XmlIgnore]
			public Byte[] IPAdresaPing;
			public UInt16 PeriodaPing;

			[XmlIgnore]
			public Byte[] ModemPrikazovyRezimRaw;
			[XmlIgnore]
			public Byte[] PINRaw;
			[XmlIgnore]
			public Byte[] ModemCisloSIMRaw;
			private UInt16 _Delka = 333;

			public SCADA_MODEMDATA() : base()
			{
			}
			public SCADA_MODEMDATA(MemoryStream memStream) : base(memStream)
			{
			}

			/// <summary>
			/// Every string property in this class follows one pattern: GetString decodes the Raw
			/// array, and StringToArray encodes into the existing array, which must already be
			/// allocated.
			/// </summary>
			public string Oznaceni
			{
				get
				{
					var s = EntityFabric.GetString(this.OznaceniRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.OznaceniRaw, null);
				}
			}

			public string CislaSMS
			{
				get
				{
					var s = EntityFabric.GetString(this.CislaSMSRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.CislaSMSRaw, null);
				}
			}

			public string ModemInicializace
			{
				get
				{
					var s = EntityFabric.GetString(this.ModemInicializaceRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.ModemInicializaceRaw, null);
				}
			}

			public string ModemVytoceni
			{
				get
				{
					var s = EntityFabric.GetString(this.ModemVytoceniRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.ModemVytoceniRaw, null);
				}
			}

			public string ModemZaveseni
			{
				get
				{
					var s = EntityFabric.GetString(this.ModemZaveseniRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.ModemZaveseniRaw, null);
				}
			}

			public string SpecialInicializace
			{
				get
				{
					var s = EntityFabric.GetString(this.SpecialInicializaceRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.SpecialInicializaceRaw, null);
				}
			}

			public string UzivatelskeJmeno
			{
				get
				{
					var s = EntityFabric.GetString(this.UzivatelskeJmenoRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.UzivatelskeJmenoRaw, null);
				}
			}

			/// <summary>
			/// Both Heslo and HesloRaw are XmlIgnore, so the text is left out of XML output
			/// entirely; PIN is handled the same way.
			/// </summary>
			[XmlIgnore]
			public string Heslo
			{
				get
				{
					var s = EntityFabric.GetString(this.HesloRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.HesloRaw, null);
				}
			}

			public string ModemPrikazovyRezim
			{
				get
				{
					var s = EntityFabric.GetString(this.ModemPrikazovyRezimRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.ModemPrikazovyRezimRaw, null);
				}
			}

			public string ModemCisloSIM
			{
				get
				{
					var s = EntityFabric.GetString(this.ModemCisloSIMRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.ModemCisloSIMRaw, null);
				}
			}

			[XmlIgnore]
			public string PIN
			{
				get
				{
					var s = EntityFabric.GetString(this.PINRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.PINRaw, null);
				}
			}

			/// <summary>
			/// Deserialize overwrites this with the length read from the stream, so after a read it
			/// holds the received value rather than 333.
			/// </summary>
			[XmlIgnore]
			public override UInt16 Delka
			{
				get
				{
					return this._Delka;
				}
				internal set
				{
					this._Delka = value;
				}
			}

			public override string ToString()
			{
				var s = "{" + this.Typ.ToString() + "_" + this.Cislo.ToString() + "-" + this.Oznaceni;
				return s;
			}

			/// <summary>
			/// These widths define the wire layout: changing one shifts every later field and has
			/// to go with a matching change to _Delka.
			/// </summary>
			public void Align()
			{
				this.OznaceniRaw = EntityFabric.Align(this.OznaceniRaw, 7);
				this.ModemInicializaceRaw = EntityFabric.Align(this.ModemInicializaceRaw, 32);
				this.ModemVytoceniRaw = EntityFabric.Align(this.ModemVytoceniRaw, 32);
				this.ModemZaveseniRaw = EntityFabric.Align(this.ModemZaveseniRaw, 8);
				this.SpecialInicializaceRaw = EntityFabric.Align(this.SpecialInicializaceRaw, 80);
				this.UzivatelskeJmenoRaw = EntityFabric.Align(this.UzivatelskeJmenoRaw, 49);
				this.HesloRaw = EntityFabric.Align(this.HesloRaw, 33);
				this.ModemPrikazovyRezimRaw = EntityFabric.Align(this.ModemPrikazovyRezimRaw, 8);
				this.PINRaw = EntityFabric.Align(this.PINRaw, 9);
				this.CislaSMSRaw = EntityFabric.Align(this.CislaSMSRaw, 32);
				this.IPAdresaRegistraceRaw = EntityFabric.Align(this.IPAdresaRegistraceRaw, 4);
				this.IPAdresaAlarm = EntityFabric.Align(this.IPAdresaAlarm, 4);
				this.IPAdresaPing = EntityFabric.Align(this.IPAdresaPing, 4);
				this.ModemCisloSIMRaw = EntityFabric.Align(this.ModemCisloSIMRaw, 17);
			}

			/// <summary>
			/// Does not call base.Deserialize. It records StartPosition and TimeStamp, fills Data
			/// through DejData, and then reads the Delka, Typ and Cislo header fields itself before
			/// the modem fields.
			/// </summary>
			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);
				this.StartPosition = memStream.Position;
				this.TimeStamp = DateTime.Now;

				Align();
				this.Data = this.DejData(memStream);

				this.Delka = br.ReadUInt16();
				this.Typ = (Enums.TYP)br.ReadByte();
				this.Cislo = br.ReadByte();
				this.BitControl0 = br.ReadByte();
				this.OznaceniRaw = br.ReadBytes(this.OznaceniRaw.Length);
				this.TypModemu = (Enums.TYPMODEMU)br.ReadByte();
				this.ModemInicializaceRaw = br.ReadBytes(this.ModemInicializaceRaw.Length);
				this.ModemVytoceniRaw = br.ReadBytes(this.ModemVytoceniRaw.Length);
				this.ModemZaveseniRaw = br.ReadBytes(this.ModemZaveseniRaw.Length);
				this.SpecialInicializaceRaw = br.ReadBytes(this.SpecialInicializaceRaw.Length);
				this.IPAdresaRegistraceRaw = br.ReadBytes(this.IPAdresaRegistraceRaw.Length);
				this.IPAdresaAlarm = br.ReadBytes(this.IPAdresaAlarm.Length);
				this.PeriodaPosilaniRegistrDiagn = br.ReadByte();
				this.ModAutentizace = (Enums.TYPAUTHENTIC)br.ReadByte();
				this.SWPortRegistrace = br.ReadUInt16();
				this.SWPortAlarm = br.ReadUInt16();
				this.CislaSMSRaw = br.ReadBytes(this.CislaSMSRaw.Length);
				this.UzivatelskeJmenoRaw = br.ReadBytes(this.UzivatelskeJmenoRaw.Length);
				this.HesloRaw = br.ReadBytes(this.HesloRaw.Length);
				this.IPAdresaPing = br.ReadBytes(this.IPAdresaPing.Length);
				this.PeriodaPing = br.ReadUInt16();
				this.ModemPrikazovyRezimRaw = br.ReadBytes(this.ModemPrikazovyRezimRaw.Length);
				this.PINRaw = br.ReadBytes(this.PINRaw.Length);
				this.ModemCisloSIMRaw = br.ReadBytes(this.ModemCisloSIMRaw.Length);
				// The Heslo and PIN bytes pass through XorujUZIVATELSKE after they are read, so
				// these fields hold the transformed form of what arrived in the stream.
				XorujUZIVATELSKE(this.HesloRaw, this.HesloRaw.Length);
				XorujUZIVATELSKE(this.PINRaw, this.PINRaw.Length);
				var location = memStream.Position;
				return location;
			}

			/// <summary>
			/// Writes the Delka, Typ and Cislo header fields itself, mirroring Deserialize, instead
			/// of calling base.Serialize.
			/// </summary>
			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);

				Align();
				// The Heslo and PIN buffers are transformed in place before writing, so the stream
				// receives the transformed bytes.
				XorujUZIVATELSKE(this.HesloRaw, this.HesloRaw.Length);
				XorujUZIVATELSKE(this.PINRaw, this.PINRaw.Length);

				bw.Write(this.Delka);
				bw.Write((Byte)this.Typ);
				bw.Write((Byte)this.Cislo);
				bw.Write(this.BitControl0);
				bw.Write(this.OznaceniRaw);
				bw.Write((Byte)this.TypModemu);
				bw.Write(this.ModemInicializaceRaw);
				bw.Write(this.ModemVytoceniRaw);
				bw.Write(this.ModemZaveseniRaw);
				bw.Write(this.SpecialInicializaceRaw);
				bw.Write(this.IPAdresaRegistraceRaw);
				bw.Write(this.IPAdresaAlarm);
				bw.Write(this.PeriodaPosilaniRegistrDiagn);
				bw.Write((Byte)this.ModAutentizace);
				bw.Write(this.SWPortRegistrace);
				bw.Write(this.SWPortAlarm);
				bw.Write(this.CislaSMSRaw);
				bw.Write(this.UzivatelskeJmenoRaw);
				bw.Write(this.HesloRaw);
				bw.Write(this.IPAdresaPing);
				bw.Write(this.PeriodaPing);
				bw.Write(this.ModemPrikazovyRezimRaw);
				bw.Write(this.PINRaw);
				bw.Write(this.ModemCisloSIMRaw);
				// The same call runs again after writing, so the buffers pass through the
				// transform a second time; whether they end in their pre-Serialize form depends on
				// the call reversing itself.
				XorujUZIVATELSKE(this.HesloRaw, this.HesloRaw.Length);
				XorujUZIVATELSKE(this.PINRaw, this.PINRaw.Length);
				return memStream;
			}
		}

		/// <summary>
		/// Record of varying length: PocetRadkuOken gives the number of RADKYOKEN rows that follow
		/// it, and each row is read and written through its own Deserialize and Serialize.
		/// </summary>
		public class SCADA_OKNODATA : PARAM.SCADA_item
		{
			public ushort IDVDatabazi;
			public ushort PoradiBituOkam;
			public ushort PoradiBituArchiv;
			public ushort PoradiBituBinar;
			public byte BitControl;
			[XmlIgnore]
			public Byte[] NazevRaw;
			public byte PocetRadkuOken;
			[XmlIgnore]
			public PARAM.RADKYOKEN[] RadkyOkenTarif;
			public byte AkcePriZmene;
			[XmlIgnore]
			public Byte[] TextProLog0Raw;
			[XmlIgnore]
			public Byte[] TextProLog1Raw;
			private UInt16 _Delka = 75;

			public SCADA_OKNODATA() : base()
			{
			}
			public SCADA_OKNODATA(MemoryStream memStream) : base(memStream)
			{
			}

			public string Nazev
			{
				get
				{
					var s = EntityFabric.GetString(this.NazevRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.NazevRaw, null);
				}
			}

			public string TextProLog0
			{
				get
				{
					var s = EntityFabric.GetString(this.TextProLog0Raw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.TextProLog0Raw, null);
				}
			}

			public string TextProLog1
			{
				get
				{
					var s = EntityFabric.GetString(this.TextProLog1Raw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.TextProLog1Raw, null);
				}
			}

			[XmlIgnore]
			public override UInt16 Delka
			{
				get
				{
					return this._Delka;
				}
				internal set
				{
					this._Delka = value;
				}
			}

			public override string ToString()
			{
				var s = "{" + this.Typ.ToString() + "_" + this.Cislo.ToString() + "-" + this.Nazev;
				return s;
			}

			public void Align()
			{
				this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
				this.TextProLog0Raw = EntityFabric.Align(this.TextProLog0Raw, 13);
				this.TextProLog1Raw = EntityFabric.Align(this.TextProLog1Raw, 13);
				// Array.Resize creates the array when it is null and keeps existing rows up to the
				// new size. A count of 0 leaves an empty array, so no rows are read or written.
				Array.Resize(ref this.RadkyOkenTarif, (Int32)this.PocetRadkuOken);
				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					// Only empty slots get a new row, so rows that are already filled survive
					// repeated Align calls.
					if(this.RadkyOkenTarif[i] == null)
					{
						this.RadkyOkenTarif[i] = new PARAM.RADKYOKEN();
					}
				}
			}

			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);

				// This first Align sizes the text buffers; the row array is sized from the old
				// PocetRadkuOken and is sized again below.
				Align();
				base.Deserialize(memStream);
				this.IDVDatabazi = br.ReadUInt16();
				this.PoradiBituOkam = br.ReadUInt16();
				this.PoradiBituArchiv = br.ReadUInt16();
				this.PoradiBituBinar = br.ReadUInt16();
				this.BitControl = br.ReadByte();
				this.NazevRaw = br.ReadBytes(this.NazevRaw.Length);
				this.PocetRadkuOken = br.ReadByte();
				// The second Align resizes RadkyOkenTarif to the count just read. For example,
				// PocetRadkuOken = 3 gives three rows, and the loop reads their bytes one row
				// after another.
				Align();
				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					this.RadkyOkenTarif[i].Deserialize(memStream);
				}
				this.AkcePriZmene = br.ReadByte();
				this.TextProLog0Raw = br.ReadBytes(this.TextProLog0Raw.Length);
				this.TextProLog1Raw = br.ReadBytes(this.TextProLog1Raw.Length);
				var location = memStream.Position;
				return location;
			}

			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);

				// Align trims or grows RadkyOkenTarif to PocetRadkuOken, so the count byte written
				// below matches the number of rows written. With a count of 2 and four rows in
				// memory, only the first two are kept.
				Align();

				base.Serialize(memStream);
				bw.Write(this.IDVDatabazi);
				bw.Write(this.PoradiBituOkam);
				bw.Write(this.PoradiBituArchiv);
				bw.Write(this.PoradiBituBinar);
				bw.Write(this.BitControl);
				bw.Write(this.NazevRaw);
				bw.Write(this.PocetRadkuOken);
				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					this.RadkyOkenTarif[i].Serialize(memStream);
				}
				bw.Write(this.AkcePriZmene);
				bw.Write(this.TextProLog0Raw);
				bw.Write(this.TextProLog1Raw);
				return memStream;
			}
		}

		/// <summary>
		/// Record holding two TARIF_NOVY blocks, followed by window rows whose number is derived
		/// from counts inside those blocks.
		/// </summary>
		public class SCADA_OKNOTARIFDATA : PARAM.SCADA_item
		{
			public ushort IDVDatabazi;
			public ushort AdrOkam;
			public ushort AdrArchiv;
			public byte BitControl;
			[XmlIgnore]
			public Byte[] NazevRaw;
			public ushort AdrDen;
			public ushort AdrMesic;
			[XmlIgnore]
			public PARAM.RADKYOKENTARIF[] RadkyOkenTarif;
			[XmlIgnore]
			public PARAM.TARIF_NOVY[] Tarif = new PARAM.TARIF_NOVY[2];
			private UInt16 _Delka = 493;

			public SCADA_OKNOTARIFDATA() : base()
			{
			}
			public SCADA_OKNOTARIFDATA(MemoryStream memStream) : base(memStream)
			{
			}

			public string Nazev
			{
				get
				{
					var s = EntityFabric.GetString(this.NazevRaw, null);
					return s;
				}
				set
				{
					EntityFabric.StringToArray(value, this.NazevRaw, null);
				}
			}

			[XmlIgnore]
			public override UInt16 Delka
			{
				get
				{
					return this._Delka;
				}
				internal set
				{
					this._Delka = value;
				}
			}

			public override string ToString()
			{
				var s = "{" + this.Typ.ToString() + "_" + this.Cislo.ToString() + "-" + this.Nazev;
				return s;
			}

			public void Align()
			{
				this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
				Array.Resize(ref this.Tarif, 2);
				for(Int32 i = 0; i < this.Tarif.Length; i++)
				{
					if(this.Tarif[i] == null)
					{
						this.Tarif[i] = new PARAM.TARIF_NOVY();
					}
				}
				// The row count is the sum of both counts in each tariff. For example, Tarif[0]
				// with 2 and 1 and Tarif[1] with 0 and 3 gives 6 rows.
				Array.Resize(ref this.RadkyOkenTarif, (Int32)(this.Tarif[0].PocetRadkuOken + this.Tarif[0].PocetRadkuOken1 + this.Tarif[1].PocetRadkuOken + this.Tarif[1].PocetRadkuOken1));

				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					if(this.RadkyOkenTarif[i] == null)
					{
						this.RadkyOkenTarif[i] = new PARAM.RADKYOKENTARIF();
					}
				}
			}

			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);

				Align();
				base.Deserialize(memStream);
				this.IDVDatabazi = br.ReadUInt16();
				this.AdrOkam = br.ReadUInt16();
				this.AdrArchiv = br.ReadUInt16();
				this.BitControl = br.ReadByte();
				this.NazevRaw = br.ReadBytes(this.NazevRaw.Length);
				this.AdrDen = br.ReadUInt16();
				this.AdrMesic = br.ReadUInt16();
				this.Tarif[0].Deserialize(memStream);
				this.Tarif[1].Deserialize(memStream);
				// Runs Align again so the row array follows the counts just read in the two tariff
				// blocks, not the counts held before the read.
				Align();
				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					this.RadkyOkenTarif[i].Deserialize(memStream);
				}
				var location = memStream.Position;
				return location;
			}

			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);

				// Align recomputes the row count from the current tariffs, so the rows written
				// match the counts serialized inside the tariff blocks.
				Align();
				base.Serialize(memStream);
				bw.Write(this.IDVDatabazi);
				bw.Write(this.AdrOkam);
				bw.Write(this.AdrArchiv);
				bw.Write(this.BitControl);
				bw.Write(this.NazevRaw);
				bw.Write(this.AdrDen);
				bw.Write(this.AdrMesic);
				this.Tarif[0].Serialize(memStream);
				this.Tarif[1].Serialize(memStream);
				for(Int32 i = 0; i < this.RadkyOkenTarif.Length; i++)
				{
					this.RadkyOkenTarif[i].Serialize(memStream);
				}
				return memStream;
			}
		}

		/// <summary>
		/// Plain six-byte record of three 16-bit values. It derives from EntityFabric directly, so
		/// no SCADA_item header is read or written and no Align step is needed.
		/// </summary>
		public class SCADA_PORADICHYB : EntityFabric
		{
			public ushort PoradiChybyVOkam;
			public ushort PoradiChybyVBin;
			public ushort PoradiChybyVDat;
			private UInt16 _Delka = 6;

			public SCADA_PORADICHYB() : base()
			{
			}

			public override string ToString()
			{
				var s = "{PoradiChybyVOkam:" + this.PoradiChybyVOkam.ToString() + " PoradiChybyVBin:" + this.PoradiChybyVBin.ToString() + " PoradiChybyVDat:" + this.PoradiChybyVDat.ToString() + "}";
				return s;
			}

			[XmlIgnore]
			public override UInt16 Delka
			{
				get
				{
					return this._Delka;
				}
				internal set
				{
					this._Delka = value;
				}
			}

			/// <summary>
			/// Returns the stream position after the three values, six bytes past where the read
			/// started.
			/// </summary>
			public override Int64 Deserialize(MemoryStream memStream)
			{
				var br = new BinaryReader(memStream);

				this.PoradiChybyVOkam = br.ReadUInt16();
				this.PoradiChybyVBin = br.ReadUInt16();
				this.PoradiChybyVDat = br.ReadUInt16();
				var location = memStream.Position;
				return location;
			}

			public override System.IO.MemoryStream Serialize(MemoryStream memStream)
			{
				var bw = new BinaryWriter(memStream);

				bw.Write(this.PoradiChybyVOkam);
				bw.Write(this.PoradiChybyVBin);
				bw.Write(this.PoradiChybyVDat);
				return memStream;
			}
		}
	}
}
