/*
 * Reads and writes the fixed binary records of the SCADA part of a parameter set. Each record
 * starts with a little-endian 2-byte length, a 1-byte type and a number. SCADA_item handles that
 * header and keeps a raw copy of the record. Each record class calls Align to size its fixed-width
 * byte buffers and sub-record arrays, then reads or writes the header through the base and its own
 * fields in one fixed order. Only field order locates a value, so each Deserialize and Serialize
 * must stay mirror images. Window rows are sized from counts read earlier in the same record, so
 * Align runs again partway through a read.
 */
#nullable disable

using System;
using System.IO;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// Base for the record classes below. Its Deserialize leaves the stream just past the
		/// 5-byte header, and each subclass goes on reading its own fields from that point.
		/// </summary>
		public class SCADA_item : EntityFabric
		{
			/// <summary>
			/// Read from a single byte and cast, so any byte value is accepted, including values
			/// with no named member.
			/// </summary>
			public Enums.TYP Typ;
			public ushort Cislo;
			public SCADA_item() { }
			public SCADA_item(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Delka=" + Delka.ToString() + ", Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString();
			}

			/// <summary>
			/// Defaults to the 5-byte header size. Deserialize replaces it with the length found in
			/// the stream, and Serialize writes whatever value it holds, so a subclass's default is
			/// the length written for a newly built record.
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 5;
			/// <summary>
			/// Raw bytes of the last record read, filled by DejData. It stays empty until a read,
			/// and Serialize never writes it.
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public byte[] Data = new byte[0];


			/// <summary>
			/// Returns a new stream holding a copy of Data followed by 1024 zero bytes, rewound to
			/// 0. BinaryReader.ReadUInt16 and similar calls throw at end of stream, so the padding
			/// lets a record shorter than its class expects still be parsed, with zeros for the
			/// missing part. For example, 30 bytes of Data read as a 55-byte KOEFPREPDATA gives
			/// zeros for the last 25 bytes.
			/// </summary>
			public MemoryStream DataStream()
			{
				BinaryWriter bw = new BinaryWriter(new MemoryStream());
				bw.Write(Data);
				bw.Write(new byte[1024]);
				// The writer is left undisposed, because disposing a BinaryWriter closes its
				// stream, which is returned here.
				bw.BaseStream.Position = 0;
				return (MemoryStream)bw.BaseStream;
			}

			/// <summary>
			/// Peeks the length field, then reads that many bytes from the same start. The returned
			/// array therefore includes the 2-byte length itself: a length of 55 yields 55 bytes,
			/// header included. It also sets Delka and restores the stream position. If fewer bytes
			/// remain, ReadBytes returns a shorter array rather than throwing.
			/// </summary>
			public byte[] DejData(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				long pos = memStream.Position;
				this.Delka = br.ReadUInt16();
				// Rewind so the byte count is taken from the length field onward, not after it.
				memStream.Position = pos;
				byte[] data = br.ReadBytes(this.Delka);
				// Rewind again so the caller parses the header from the record start.
				memStream.Position = pos;
				return data;
			}

			/// <summary>
			/// Records where the record began and the local time of the read, snapshots the raw
			/// bytes, then parses the 5-byte header. The returned position is just past the header.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				Data = DejData(memStream);
				// Reads the same length value DejData already stored, advancing past it.
				Delka = br.ReadUInt16();
				Typ = (Enums.TYP)br.ReadByte();
				// Two bytes here; SCADA_MODEMDATA reads its number as one byte instead.
				Cislo = br.ReadUInt16();
				return memStream.Position;
			}

			/// <summary>
			/// Writes only the 5-byte header at the current position and returns the same stream;
			/// Data is not written.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				bw.Write(Delka);
				bw.Write((byte)Typ);
				bw.Write(Cislo);
				return memStream;
			}
		}

		/// <summary>
		/// List header, not derived from SCADA_item and without a length prefix. The long form is
		/// Item, Pocet and Finish, 2 + 2 + 1 bytes; the short form is Pocet alone, 2 bytes.
		/// </summary>
		public class SCADA_head : EntityFabric	//5B
        {
			public ushort Item;
			public ushort Pocet;
			public byte Finish;

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 5;

			public SCADA_head()
			{

			}

			public override string ToString()
			{
				return "Item=" + Item.ToString() + ", Pocet=" + Pocet.ToString() + ", Finish=" + Finish.ToString();
			}

			/// <summary>
			/// The short form consumes 2 bytes and sets Item to 0 and Finish to 1, whatever the
			/// stream or the previous values held.
			/// </summary>
			public long Deserialize(MemoryStream memStream, bool shortHead)
			{
				BinaryReader br = new BinaryReader(memStream);
				if (shortHead == true)
				{
					Item = 0;
					Pocet = br.ReadUInt16();
					Finish = 1;
				}
				else
				{
					Item = br.ReadUInt16();
					Pocet = br.ReadUInt16();
					Finish = br.ReadByte();
				}
				return memStream.Position;
			}

			/// <summary>
			/// The short form writes only Pocet. Item and Finish are dropped, so after a short
			/// round trip they come back as 0 and 1.
			/// </summary>
			public MemoryStream Serialize(MemoryStream memStream, bool shortHead)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				if (shortHead == true)
				{
					bw.Write(Pocet);
				}
				else
				{
					bw.Write(Item);
					bw.Write(Pocet);
					bw.Write(Finish);
				}
				return memStream;
			}

			/// <summary>
			/// The EntityFabric overrides always use the long 5-byte form.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				return Deserialize(memStream, false);
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				return Serialize(memStream, false);
			}
		}

		public partial class SCADA_ENERGIEDATA : SCADA_item
		{
			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev + ", Jednotky=" + Jednotky;
			}

			/// <summary>
			/// The widths 8 and 23 matter beyond display: Deserialize reads each raw field with its
			/// array's Length, so they fix how many bytes those fields take on the wire.
			/// </summary>
			public void Align()
			{
				JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
			}

			/// <summary>
			/// Align must come before any read, because the name and units reads take their byte
			/// counts from the buffers. With widths 23 and 8, the bytes read here total 5 header +
			/// 48 field bytes = 53.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
				PoradiCitace = br.ReadByte();
				PoradiVyhrevnosti = br.ReadByte();
				PoradiPrepoctu = br.ReadByte();
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				AdrFakturacni = br.ReadUInt16();
				Desetiny = br.ReadByte();
				return memStream.Position;
			}

			/// <summary>
			/// Same order as Deserialize, with Align first, so both directions use buffers from the
			/// same width calls.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(JednotkyRaw);
				bw.Write(PoradiCitace);
				bw.Write(PoradiVyhrevnosti);
				bw.Write(PoradiPrepoctu);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(AdrFakturacni);
				bw.Write(Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// Header plus fixed fields come to 5 + 2 + 2 + 1 + 23 = 33 bytes. The Chyby block follows
		/// at the end, and it reads and writes its own bytes.
		/// </summary>
		public class SCADA_KODVSTUPUDATA : SCADA_item //39B
		{
			///Database Subindex;
			public ushort IDVDatabazi;
			///Binary Order, Up And Down;
			public ushort PoradiBytuBinar;
			///Control Bite/0x00;
			public byte BitControl;
			///Override of the name;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;
			///Over error Corrupted data;
			public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 39;

			/// <summary>
			/// Text view of NazevRaw. The setter passes the existing array to the helper and never
			/// assigns a new one, so the field keeps its buffer.
			/// </summary>
			public string Nazev
			{
				get { return EntityFabric.GetString(NazevRaw); }
				set { EntityFabric.StringToArray(value, NazevRaw); }
			}

			public SCADA_KODVSTUPUDATA() { }
			public SCADA_KODVSTUPUDATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
			}

			/// <summary>
			/// Width 23 becomes the byte count used for the name in both directions.
			/// </summary>
			public void Align()
			{
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
			}

			/// <summary>
			/// The name comes after the base header and 5 bytes of numeric fields; Chyby is parsed
			/// last from wherever the name ends.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				PoradiBytuBinar = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				Chyby.Deserialize(memStream);
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(PoradiBytuBinar);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				Chyby.Serialize(memStream);
				return memStream;
			}
		}

		/// <summary>
		/// Worked size: 5 header + 2 + 2 + 2 + 1 + 23 name + 3 single bytes + 3 × 4 floats + 2 + 2
		/// + 1 = 55, matching the Delka default.
		/// </summary>
		public class SCADA_KOEFPREPDATA : SCADA_item //55B
		{
			///Database Subindex;
			public ushort IDVDatabazi;
			///Oamp Main Byte Address;
			public ushort AdrOkam;
			///Oamp Archives Byte Address;
			public ushort AdrArchiv;
			///Control Bite/0x00;
			public byte BitControl;
			///Override of the Name;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;
			///Order of analog pressure inputs, if ANALOG2-ANALYSIS2;
			public byte PoradiAnaloguTlaku;
			///Order of analog temperature inputs, if ANALOG2-ANALOG2;
			public byte PoradiAnaloguTeploty;
			///Method of calculating, 0x01;
			public byte ZpusobVypoctu;
			///Substitute Pressure;
			public float NahradniTlak;
			///Substitute The Temperature;
			public float NahradniTeplota;
			///Substitutable Compressibility;
			public float NahradniKompresibilita;
			///Daily values determine the address, value stored as a time stamp;
			public ushort AdrDen;
			///Monthly Baseline Address, value stored as a time stamp;
			public ushort AdrMesic;
			///Number of decimal places, such as 000.0000/0x04;
			public byte Desetiny;

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 55;

			public string Nazev
			{
				get { return EntityFabric.GetString(NazevRaw); }
				set { EntityFabric.StringToArray(value, NazevRaw); }
			}

			public SCADA_KOEFPREPDATA() { }
			public SCADA_KOEFPREPDATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
			}

			public void Align()
			{
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				PoradiAnaloguTlaku = br.ReadByte();
				PoradiAnaloguTeploty = br.ReadByte();
				ZpusobVypoctu = br.ReadByte();
				// Each float is a 4-byte IEEE single in BinaryReader's little-endian order.
				NahradniTlak = br.ReadSingle();
				NahradniTeplota = br.ReadSingle();
				NahradniKompresibilita = br.ReadSingle();
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				Desetiny = br.ReadByte();
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(PoradiAnaloguTlaku);
				bw.Write(PoradiAnaloguTeploty);
				bw.Write(ZpusobVypoctu);
				bw.Write(NahradniTlak);
				bw.Write(NahradniTeplota);
				bw.Write(NahradniKompresibilita);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// Worked size: 5 header + 2 + 2 + 2 + 1 + 23 name + 1 + 2 + 2 + 1 = 41, matching the Delka
		/// default.
		/// </summary>
		public class SCADA_KOMPRESDATA : SCADA_item //41B
		{
			///Database Subindex;
			public ushort IDVDatabazi;
			///Oamp Main Byte Address;
			public ushort AdrOkam;
			///Oamp Archives Byte Address;
			public ushort AdrArchiv;
			///Control Bite/0x00;
			public byte BitControl;
			///Override of the Name;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;
			///Analog inputs of calorific value SCALAR1-ANALYSIS1;
			public byte PoradiPrepoctu;
			///Daily values determine the address, value stored as a time stamp;
			public ushort AdrDen;
			///Monthly baseline address stored as a time stamp;
			public ushort AdrMesic;
			///Number of decimal places, such as 000.0000/0x04;
			public byte Desetiny;

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 41;

			public string Nazev
			{
				get { return EntityFabric.GetString(NazevRaw); }
				set { EntityFabric.StringToArray(value, NazevRaw); }
			}

			public SCADA_KOMPRESDATA() { }
			public SCADA_KOMPRESDATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
			}

			public void Align()
			{
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				PoradiPrepoctu = br.ReadByte();
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				Desetiny = br.ReadByte();
				return memStream.Position;
			}

			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(PoradiPrepoctu);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				bw.Write(Desetiny);
				return memStream;
			}
		}

		/// <summary>
		/// Its header is 4 bytes, because the number is one byte. The fields then add 329, matching
		/// the Delka default of 333: for example 7 + 1 + 32 + 32 + 8 + 80 covers the bytes up to
		/// the special initialisation text, and the username alone takes 49.
		/// </summary>
		public class SCADA_MODEMDATA : SCADA_item //333B
		{
			///Control Bite/0x00;
			public byte BitControl0;
			///Description;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] OznaceniRaw;//7B
			///Type Of Modem;
			public Enums.TYPMODEMU TypModemu;//0xE0-0xE3
			///Modem Initializes;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] ModemInicializaceRaw;//32B
			///Modem Dialing;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] ModemVytoceniRaw;//32B
			///Modem Postponement;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] ModemZaveseniRaw;//8B;
			///Special Initialization;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] SpecialInicializaceRaw;//80B
			///IP Address For Registration;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] IPAdresaRegistraceRaw;//4B
			///IP Address For Alarm Transmission;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] IPAdresaAlarm;//4B
			///Registration Period, Common Status, Or Diagnostic Operation;
			public byte PeriodaPosilaniRegistrDiagn;
			///Authentication Mode;
			public Enums.TYPAUTHENTIC ModAutentizace;//0xF0-0xF1;
			///SW Port For Registration;
			public ushort SWPortRegistrace;
			///SW Port Alarm;
			public ushort SWPortAlarm;
			///Phone Numbers For SMS Services;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] CislaSMSRaw;//32B;
			///Username;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] UzivatelskeJmenoRaw;//17+32 B
											  ///Password;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] HesloRaw;//33B
								   ///IP Address For Sending PINGS;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] IPAdresaPing;//4B
									   ///Period For Sending PINGS;
			public ushort PeriodaPing;
			///Command Mode;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] ModemPrikazovyRezimRaw;//8B;
			///Pin Code;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] PINRaw;//9B
								 ///SIM Card Phone Number - Only An Indication;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] ModemCisloSIMRaw; //17B

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 333;

			public string Oznaceni
			{
				get { return EntityFabric.GetString(OznaceniRaw); }
				set { EntityFabric.StringToArray(value, OznaceniRaw); }
			}
			public string CislaSMS
			{
				get { return EntityFabric.GetString(CislaSMSRaw); }
				set { EntityFabric.StringToArray(value, CislaSMSRaw); }
			}
			public string ModemInicializace
			{
				get { return EntityFabric.GetString(ModemInicializaceRaw); }
				set { EntityFabric.StringToArray(value, ModemInicializaceRaw); }
			}
			public string ModemVytoceni
			{
				get { return EntityFabric.GetString(ModemVytoceniRaw); }
				set { EntityFabric.StringToArray(value, ModemVytoceniRaw); }
			}
			public string ModemZaveseni
			{
				get { return EntityFabric.GetString(ModemZaveseniRaw); }
				set { EntityFabric.StringToArray(value, ModemZaveseniRaw); }
			}
			public string SpecialInicializace
			{
				get { return EntityFabric.GetString(SpecialInicializaceRaw); }
				set { EntityFabric.StringToArray(value, SpecialInicializaceRaw); }
			}

			public string UzivatelskeJmeno
			{
				get { return EntityFabric.GetString(UzivatelskeJmenoRaw); }
				set { EntityFabric.StringToArray(value, UzivatelskeJmenoRaw); }
			}

			/// <summary>
			/// Unlike the other text views, this one and PIN are excluded from XML serialization,
			/// and their raw arrays are too.
			/// </summary>
			[System.Xml.Serialization.XmlIgnore]
			public string Heslo
			{
				get { return EntityFabric.GetString(HesloRaw); }
				set { EntityFabric.StringToArray(value, HesloRaw); }
			}

			public string ModemPrikazovyRezim
			{
				get { return EntityFabric.GetString(ModemPrikazovyRezimRaw); }
				set { EntityFabric.StringToArray(value, ModemPrikazovyRezimRaw); }
			}

			public string ModemCisloSIM
			{
				get { return EntityFabric.GetString(ModemCisloSIMRaw); }
				set { EntityFabric.StringToArray(value, ModemCisloSIMRaw); }
			}

			[System.Xml.Serialization.XmlIgnore]
			public string PIN
			{
				get { return EntityFabric.GetString(PINRaw); }
				set { EntityFabric.StringToArray(value, PINRaw); }
			}

			public SCADA_MODEMDATA() { }
			public SCADA_MODEMDATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Oznaceni=" + Oznaceni;
			}

			/// <summary>
			/// Each width here becomes a read and write byte count. The username width 49 is the
			/// 17+32 noted on its field, and the three address buffers are 4 bytes each.
			/// </summary>
			public void Align()
			{
				OznaceniRaw = EntityFabric.Align(OznaceniRaw, 7);
				ModemInicializaceRaw = EntityFabric.Align(ModemInicializaceRaw, 32);
				ModemVytoceniRaw = EntityFabric.Align(ModemVytoceniRaw, 32);
				ModemZaveseniRaw = EntityFabric.Align(ModemZaveseniRaw, 8);
				SpecialInicializaceRaw = EntityFabric.Align(SpecialInicializaceRaw, 80);
				UzivatelskeJmenoRaw = EntityFabric.Align(UzivatelskeJmenoRaw, 49);
				HesloRaw = EntityFabric.Align(HesloRaw, 33);
				ModemPrikazovyRezimRaw = EntityFabric.Align(ModemPrikazovyRezimRaw, 8);
				PINRaw = EntityFabric.Align(PINRaw, 9);
				CislaSMSRaw = EntityFabric.Align(CislaSMSRaw, 32);
				IPAdresaRegistraceRaw = EntityFabric.Align(IPAdresaRegistraceRaw, 4);
				IPAdresaAlarm = EntityFabric.Align(IPAdresaAlarm, 4);
				IPAdresaPing = EntityFabric.Align(IPAdresaPing, 4);
				ModemCisloSIMRaw = EntityFabric.Align(ModemCisloSIMRaw, 17);
			}

			/// <summary>
			/// Does not call base.Deserialize. It repeats the start position, timestamp and raw
			/// snapshot itself so it can read the number as one byte. Align runs before DejData so
			/// every buffer has its read width.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				Align();
				Data = DejData(memStream);
				Delka = br.ReadUInt16();
				Typ = (Enums.TYP)br.ReadByte();
				// One byte here, unlike the two-byte number in SCADA_item.
				Cislo = br.ReadByte();
				BitControl0 = br.ReadByte();
				OznaceniRaw = br.ReadBytes(OznaceniRaw.Length);
				TypModemu = (Enums.TYPMODEMU)br.ReadByte();
				ModemInicializaceRaw = br.ReadBytes(ModemInicializaceRaw.Length);
				ModemVytoceniRaw = br.ReadBytes(ModemVytoceniRaw.Length);
				ModemZaveseniRaw = br.ReadBytes(ModemZaveseniRaw.Length);
				SpecialInicializaceRaw = br.ReadBytes(SpecialInicializaceRaw.Length);
				IPAdresaRegistraceRaw = br.ReadBytes(IPAdresaRegistraceRaw.Length);
				IPAdresaAlarm = br.ReadBytes(IPAdresaAlarm.Length);
				PeriodaPosilaniRegistrDiagn = br.ReadByte();
				ModAutentizace = (Enums.TYPAUTHENTIC)br.ReadByte();
				SWPortRegistrace = br.ReadUInt16();
				SWPortAlarm = br.ReadUInt16();
				CislaSMSRaw = br.ReadBytes(CislaSMSRaw.Length);
				UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
				HesloRaw = br.ReadBytes(HesloRaw.Length);
				IPAdresaPing = br.ReadBytes(IPAdresaPing.Length);
				PeriodaPing = br.ReadUInt16();
				ModemPrikazovyRezimRaw = br.ReadBytes(ModemPrikazovyRezimRaw.Length);
				PINRaw = br.ReadBytes(PINRaw.Length);
				ModemCisloSIMRaw = br.ReadBytes(ModemCisloSIMRaw.Length);
				// The password and PIN arrays go through XorujUZIVATELSKE after reading. The Heslo
				// and PIN properties see the arrays as left by these calls.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);

				return memStream.Position;
			}

			/// <summary>
			/// Field order mirrors Deserialize, including the one-byte number. The password and PIN
			/// arrays pass through XorujUZIVATELSKE around the writes.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				// Applied before the writes, so the bytes written for these two fields are the
				// arrays as these calls leave them.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				bw.Write(Delka);
				bw.Write((byte)Typ);
				// Only the low byte is written: a Cislo of 300 goes out as 44 and reads back as
				// 44.
				bw.Write((byte)Cislo);
				bw.Write(BitControl0);
				bw.Write(OznaceniRaw);
				bw.Write((byte)TypModemu);
				bw.Write(ModemInicializaceRaw);
				bw.Write(ModemVytoceniRaw);
				bw.Write(ModemZaveseniRaw);
				bw.Write(SpecialInicializaceRaw);
				bw.Write(IPAdresaRegistraceRaw);
				bw.Write(IPAdresaAlarm);
				bw.Write(PeriodaPosilaniRegistrDiagn);
				bw.Write((byte)ModAutentizace);
				bw.Write(SWPortRegistrace);
				bw.Write(SWPortAlarm);
				bw.Write(CislaSMSRaw);
				bw.Write(UzivatelskeJmenoRaw);
				bw.Write(HesloRaw);
				bw.Write(IPAdresaPing);
				bw.Write(PeriodaPing);
				bw.Write(ModemPrikazovyRezimRaw);
				bw.Write(PINRaw);
				bw.Write(ModemCisloSIMRaw);
				// The same two calls are made again after writing, so each array passes through
				// XorujUZIVATELSKE twice during one Serialize.
				XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
				XorujUZIVATELSKE(PINRaw, PINRaw.Length);
				return memStream;
			}
		}

		/// <summary>
		/// The fixed part is 5 + 8 + 1 + 23 + 1 bytes before the rows, and 1 + 13 + 13 after them,
		/// 65 in all. The rows in between have a count taken from PocetRadkuOken.
		/// </summary>
		public class SCADA_OKNODATA : SCADA_item //75B
		{
			///Database Subindex;
			public ushort IDVDatabazi;
			///Oams Main Byte Address;
			public ushort PoradiBituOkam;
			///Oams Byte Address Archives;
			public ushort PoradiBituArchiv;
			///Oams Bit Of Mistakes;
			public ushort PoradiBituBinar;
			///Control Bite;
			public byte BitControl;
			///Override of the Name;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;
			///Number Of Display Lines;
			public byte PocetRadkuOken;
			///Strings Can Not Be Written At Once;
			[System.Xml.Serialization.XmlIgnore]
			public RADKYOKEN[] RadkyOkenTarif;//1-14;
											  ///Actions On Value Change;
			public byte AkcePriZmene;
			///Displays Text On LOG ON;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TextProLog0Raw;
			//On LOG ON Displays Text On OFF;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] TextProLog1Raw;

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 75;

			public string Nazev
			{
				get { return EntityFabric.GetString(NazevRaw); }
				set { EntityFabric.StringToArray(value, NazevRaw); }
			}
			public string TextProLog0
			{
				get { return EntityFabric.GetString(TextProLog0Raw); }
				set { EntityFabric.StringToArray(value, TextProLog0Raw); }
			}

			public string TextProLog1
			{
				get { return EntityFabric.GetString(TextProLog1Raw); }
				set { EntityFabric.StringToArray(value, TextProLog1Raw); }
			}

			public SCADA_OKNODATA() { }
			public SCADA_OKNODATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
			}

			/// <summary>
			/// Sizes the row array to PocetRadkuOken. Array.Resize keeps existing rows, creates the
			/// array if it is null, and drops rows past the count. New slots get fresh RADKYOKEN
			/// objects. For example, 2 held rows with a count of 4 keeps both and adds 2 new ones;
			/// a count of 0 leaves an empty array.
			/// </summary>
			public void Align()
			{
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
				TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13);
				TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13);
				Array.Resize(ref RadkyOkenTarif, PocetRadkuOken);
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					if (RadkyOkenTarif[i] == null)
						RadkyOkenTarif[i] = new RADKYOKEN();
				}
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				// This first Align uses the count held before the read; it mainly gives the text
				// buffers their widths.
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				PoradiBituOkam = br.ReadUInt16();
				PoradiBituArchiv = br.ReadUInt16();
				PoradiBituBinar = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				PocetRadkuOken = br.ReadByte();
				// Resizes the rows to the count just read. A count of 3 means three rows are
				// parsed next; 0 means none, and AkcePriZmene follows the count directly.
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Deserialize(memStream);
				}
				AkcePriZmene = br.ReadByte();
				TextProLog0Raw = br.ReadBytes(TextProLog0Raw.Length);
				TextProLog1Raw = br.ReadBytes(TextProLog1Raw.Length);

				return memStream.Position;
			}

			/// <summary>
			/// Align first makes the rows written equal PocetRadkuOken, which is written just
			/// before them. To change the number of rows, set that count, since rows beyond it are
			/// dropped.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(PoradiBituOkam);
				bw.Write(PoradiBituArchiv);
				bw.Write(PoradiBituBinar);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(PocetRadkuOken);
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Serialize(memStream);
				}
				bw.Write(AkcePriZmene);
				bw.Write(TextProLog0Raw);
				bw.Write(TextProLog1Raw);
				return memStream;
			}
		}

		/// <summary>
		/// Fixed fields take 5 + 2 + 2 + 2 + 1 + 23 + 2 + 2 = 39 bytes. Then come exactly two
		/// tariff blocks, then the rows whose count those blocks carry.
		/// </summary>
		public class SCADA_OKNOTARIFDATA : SCADA_item //493B
		{
			///**Database Subindex*/
			public ushort IDVDatabazi;
			///Oams Main Byte Address;
			public ushort AdrOkam;
			///Oams Byte Address Archives;
			public ushort AdrArchiv;
			///Control Bite/0x00;
			public byte BitControl;
			///Override of the Name;
			[System.Xml.Serialization.XmlIgnore]
			public byte[] NazevRaw;
			///Daily values determine the address, value stored as a time stamp;
			public ushort AdrDen;
			///Monthly baseline address stored as a time stamp;
			public ushort AdrMesic;
			///Strings Can Not Be Written At Once;
			[System.Xml.Serialization.XmlIgnore]
			public RADKYOKENTARIF[] RadkyOkenTarif;//1-26;
												   ///Tariff Settings;
			[System.Xml.Serialization.XmlIgnore]
			public TARIF_NOVY[] Tarif = new TARIF_NOVY[2];

			[System.Xml.Serialization.XmlIgnore]
			public override ushort Delka { get; internal set; } = 493;

			public string Nazev
			{
				get { return EntityFabric.GetString(NazevRaw); }
				set { EntityFabric.StringToArray(value, NazevRaw); }
			}

			public SCADA_OKNOTARIFDATA() { }
			public SCADA_OKNOTARIFDATA(MemoryStream memStream) : base(memStream) { }

			public override string ToString()
			{
				return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + Nazev;
			}

			/// <summary>
			/// Tarif is always resized to two entries and null entries are filled. The row array is
			/// then sized from both tariffs' counts, keeping existing rows and creating new ones
			/// for empty slots.
			/// </summary>
			public void Align()
			{
				NazevRaw = EntityFabric.Align(NazevRaw, 23);
				Array.Resize(ref Tarif, 2);
				for (int i = 0; i < Tarif.Length; i++)
				{
					if (Tarif[i] == null)
						Tarif[i] = new TARIF_NOVY();
				}
				// Row count is the sum of all four counts. For example, tariff 0 with 2 and 1 and
				// tariff 1 with 3 and 0 gives 6 rows.
				Array.Resize(ref RadkyOkenTarif, (Tarif[0].PocetRadkuOken + Tarif[0].PocetRadkuOken1) + (Tarif[1].PocetRadkuOken + Tarif[1].PocetRadkuOken1));
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					if (RadkyOkenTarif[i] == null)
						RadkyOkenTarif[i] = new RADKYOKENTARIF();
				}
			}

			public override long Deserialize(MemoryStream memStream)
			{
				BinaryReader br = new BinaryReader(memStream);
				Align();
				base.Deserialize(memStream);
				IDVDatabazi = br.ReadUInt16();
				AdrOkam = br.ReadUInt16();
				AdrArchiv = br.ReadUInt16();
				BitControl = br.ReadByte();
				NazevRaw = br.ReadBytes(NazevRaw.Length);
				AdrDen = br.ReadUInt16();
				AdrMesic = br.ReadUInt16();
				Tarif[0].Deserialize(memStream);
				Tarif[1].Deserialize(memStream);
				// Runs after both tariff blocks are read, so the rows are sized from the counts
				// just received before they are parsed.
				Align();
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Deserialize(memStream);
				}

				return memStream.Position;
			}

			/// <summary>
			/// The number of rows written comes from the counts in Tarif through Align, so changing
			/// the rows means changing those counts first.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				BinaryWriter bw = new BinaryWriter(memStream);
				Align();
				base.Serialize(memStream);
				bw.Write(IDVDatabazi);
				bw.Write(AdrOkam);
				bw.Write(AdrArchiv);
				bw.Write(BitControl);
				bw.Write(NazevRaw);
				bw.Write(AdrDen);
				bw.Write(AdrMesic);
				Tarif[0].Serialize(memStream);
				Tarif[1].Serialize(memStream);
				for (int i = 0; i < RadkyOkenTarif.Length; i++)
				{
					RadkyOkenTarif[i].Serialize(memStream);
				}
				return memStream;
			}
		}
	}
}
