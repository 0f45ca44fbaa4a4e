/*
 * Holds one record as public fields and converts it to and from a fixed little-endian binary
 * layout on a MemoryStream. Align gives each raw byte array its width. Deserialize reads the
 * fields after it, and Serialize writes them back in exactly the same order, so the two methods
 * must change together. Text fields are stored in raw arrays marked XmlIgnore and are exposed to
 * XML through string properties that decode them. Delka starts at 224 and is replaced by the value
 * read from the stream, but it never limits what is read or written.
 */
using System;


using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		public class SCADA_SYSTEMDATA : SCADA_item
		{
			
         public Enums.TYP TypPristroje;								//!< 1B
         public uint VyrobniCisloPristroje;							//!< 4B
         /// <summary>
         /// The raw bytes are left out of XML; the VerzeSW property below supplies the text form.
         /// </summary>
         [XmlIgnore]
         public byte[] VerzeSWRaw;						//!< 5B
         public byte VerzeProtokolu;									//!< 1B
         public byte RegionPouziti;									//!< 1B
         [XmlIgnore]
         public byte[] NazevStaniceRaw;						//!< 17B
         public byte PristupNaData;									//!< 1B
         public ushort CRCPARAMETRU;									//!< 2B
         public byte NejmensiPerioda;								//!< 1B
         public ushort PeriodaArchivu;								//!< 2B
         public float VztaznyTlak;									//!< 4B
         public float VztaznaTeplota;								//!< 4B
         public byte PrepocetPodleNormy;								//!< 1B
         public float CO2;											//!< 4B
         public float N2_H2;											//!< 4B
         public float SpalneTeplo;									//!< 4B
         public float Hutnota;										//!< 4B
         public float H2;											//!< 4B
         public float H2S;											//!< 4B
         public float He;											//!< 4B
         public float H2O;											//!< 4B
         public float O2;											//!< 4B
         public float Ar;											//!< 4B
         public float CO;											//!< 4B
         public float C1H4;											//!< 4B
         public float C2H6;											//!< 4B
         public float C3H8;											//!< 4B
         public float iC4H10;										//!< 4B
         public float nC4H10;										//!< 4B
         public float iC5H12;										//!< 4B
         public float nC5H12;										//!< 4B
         public float C6H14;											//!< 4B
         public float C7H16;											//!< 4B
         public float C8H18;											//!< 4B
         public float C9H20;											//!< 4B
         public float C10H22;										//!< 4B
         public ushort DelkaZaznamuArchivuDat;						//!< 2B
         public ushort DelkaZaznamuArchivuBin;						//!< 2B
         public ushort DelkaZaznamuArchivuDen;						//!< 2B
         public ushort DelkaZaznamuArchivuMesic;						//!< 2B
         /// <summary>
         /// Chyby is created when the object is built, so both Deserialize and Serialize can call
         /// it directly; it reads and writes its own bytes on the shared stream.
         /// </summary>
         public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();		//!< 4B
         [XmlIgnore]
         public byte[] ModemVytoceniRaw;					//!< 32B
         [XmlIgnore]
         public byte[] IPAdresaAlarm;						//!< 4B
         public ushort SWPortAlarm;									//!< 2B
         public ushort DelkaZaznamuArchivuStatusu;					//!< 2B
         public byte TypTlakDefaultJednotka;							//!< 1B
         [XmlIgnore]
         public byte[] TlakDefaultJednotkaRaw;					//!< 8B
         public byte TypTeplotaDefaultJednotka;						//!< 1B
         [XmlIgnore]
         public byte[] TeplotaDefaultJednotkaRaw;					//!< 8B
         public byte TypVyskaDefaultJednotka;						//!< 1B
         [XmlIgnore]
         public byte[] VyskaDefaultJednotkaRaw;					//!< 8B
         public byte TypSpalneTeploDefaultJednotka;					//!< 1B
         [XmlIgnore]
         public byte[] SpalneTeploDefaultJednotkaRaw;				//!< 8B
         public byte RegionDST;										//!< 1B
         public sbyte PosunGMT;										//!< 1B
         public ushort DelkaZaznamuArchivuFakturacni;					//!< 2B
         public byte PodminkyProSpalneTeplo;							//!< 1B
         public byte VariantaPristroje;								//!< 1B
         public byte BitControl0;									//!< 1B
         public byte BitControl;										//!< 1B
         public sbyte PocetCelychMistObjemPrep;						//capacity digits count	!< 1B
         public byte PocetBituVlastnostiPristroje;					//!< 1B
         /// <summary>
         /// This field has no XmlIgnore, so XmlSerializer writes it as base64 text.
         /// </summary>
         public byte[] VlastnostiPristroje;					//!< 16B
         [XmlIgnore]
         public byte[] VerzeMetrologRaw;					//!< 5B
         public ushort CRCMetrolog;									//!< 2B

         public SCADA_SYSTEMDATA() : base() { }

         public SCADA_SYSTEMDATA(MemoryStream memStream) : base(memStream) { }

         /// <summary>
         /// Each text property decodes its raw array on every get. The setter passes the existing
         /// array to StringToArray and never assigns a new one, so the array keeps the width that
         /// Align or the last Deserialize gave it.
         /// </summary>
         public string VerzeSW
         {
             get { return GetString(VerzeSWRaw); }
             set { StringToArray(value, VerzeSWRaw); }
         }
         public string NazevStanice
         {
             get { return GetString(NazevStaniceRaw); }
             set { StringToArray(value, NazevStaniceRaw); }
         }
         public string ModemVytoceni
         {
             get { return GetString(ModemVytoceniRaw); }
             set { StringToArray(value, ModemVytoceniRaw); }
         }
         public string TlakDefaultJednotka
         {
             get { return GetString(TlakDefaultJednotkaRaw); }
             set { StringToArray(value, TlakDefaultJednotkaRaw); }
         }
         public string TeplotaDefaultJednotka
         {
             get { return GetString(TeplotaDefaultJednotkaRaw); }
             set { StringToArray(value, TeplotaDefaultJednotkaRaw); }
         }
         public string VyskaDefaultJednotka
         {
             get { return GetString(VyskaDefaultJednotkaRaw); }
             set { StringToArray(value, VyskaDefaultJednotkaRaw); }
         }
         public string SpalneTeploDefaultJednotka
         {
             get { return GetString(SpalneTeploDefaultJednotkaRaw); }
             set { StringToArray(value, SpalneTeploDefaultJednotkaRaw); }
         }
         public string VerzeMetrolog
         {
             get { return GetString(VerzeMetrologRaw); }
             set { StringToArray(value, VerzeMetrologRaw); }
         }

			
         /// <summary>
         /// The field is hidden from the debugger so that only Delka shows; 224 is used until
         /// Deserialize reads a length from the stream.
         /// </summary>
         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
         private ushort delka = 224;

         /// <summary>
         /// XmlIgnore keeps Delka out of XML, and the internal setter means only code in this
         /// assembly can change it.
         /// </summary>
         [XmlIgnore]
         public override ushort Delka
         {
             get { return delka; }
             internal set { delka = value; }
         } //!< 2B

				
			public override string ToString()
			{
				return "Type: " + Typ.ToString() + ",ID:" + Cislo.ToString() + ",Názov:" + NazevStanice;
			}
			

         /// <summary>
         /// The widths here equal the byte counts noted on the fields. Deserialize and Serialize
         /// take each array's length from these widths, so changing one moves every later field in
         /// the binary layout.
         /// </summary>
         public void Align()
         {
             VerzeSWRaw = EntityFabric.Align(VerzeSWRaw, 5);
             NazevStaniceRaw = EntityFabric.Align(NazevStaniceRaw, 17);
             ModemVytoceniRaw = EntityFabric.Align(ModemVytoceniRaw, 32);
             IPAdresaAlarm = EntityFabric.Align(IPAdresaAlarm, 4);
             TlakDefaultJednotkaRaw = EntityFabric.Align(TlakDefaultJednotkaRaw, 8);
             TeplotaDefaultJednotkaRaw = EntityFabric.Align(TeplotaDefaultJednotkaRaw, 8);
             VyskaDefaultJednotkaRaw = EntityFabric.Align(VyskaDefaultJednotkaRaw, 8);
             SpalneTeploDefaultJednotkaRaw = EntityFabric.Align(SpalneTeploDefaultJednotkaRaw, 8);
             VlastnostiPristroje = EntityFabric.Align(VlastnostiPristroje, 16);
             VerzeMetrologRaw = EntityFabric.Align(VerzeMetrologRaw, 5);
         }
					
			/// <summary>
			/// This layout has no optional tail, unlike SCADA_SYSTEM3DATA: every field after Delka
			/// is read whatever Delka says. The method returns the absolute stream position after
			/// CRCMetrolog.
			/// </summary>
			public override long Deserialize(MemoryStream memStream)
			{
				var reader = new BinaryReader(memStream);
				// Records where this record starts in the stream and when it was decoded, by the
				// local clock.
				StartPosition = memStream.Position;
				TimeStamp = DateTime.Now;
				// Align must run first, because each ReadBytes below asks for as many bytes as the
				// current array holds.
				Align();
				Data = DejData(memStream);
				// The value read here replaces the 224 default but does not limit how many bytes
				// are read.
				Delka = reader.ReadUInt16();
				// The enum cast is unchecked, so any byte value is accepted.
				Typ = (Enums.TYP)reader.ReadByte();
				TypPristroje = (Enums.TYP)reader.ReadByte();
				VyrobniCisloPristroje = reader.ReadUInt32();
				VerzeSWRaw = reader.ReadBytes(VerzeSWRaw.Length);
				VerzeProtokolu = reader.ReadByte();
				RegionPouziti = reader.ReadByte();
				NazevStaniceRaw = reader.ReadBytes(NazevStaniceRaw.Length);
				PristupNaData = reader.ReadByte();
				CRCPARAMETRU = reader.ReadUInt16();
				NejmensiPerioda = reader.ReadByte();
				PeriodaArchivu = reader.ReadUInt16();
				VztaznyTlak = reader.ReadSingle();
				VztaznaTeplota = reader.ReadSingle();
				PrepocetPodleNormy = reader.ReadByte();
				CO2 = reader.ReadSingle();
				N2_H2 = reader.ReadSingle();
				SpalneTeplo = reader.ReadSingle();
				Hutnota = reader.ReadSingle();
				H2 = reader.ReadSingle();
				H2S = reader.ReadSingle();
				He = reader.ReadSingle();
				H2O = reader.ReadSingle();
				O2 = reader.ReadSingle();
				Ar = reader.ReadSingle();
				CO = reader.ReadSingle();
				C1H4 = reader.ReadSingle();
				C2H6 = reader.ReadSingle();
				C3H8 = reader.ReadSingle();
				iC4H10 = reader.ReadSingle();
				nC4H10 = reader.ReadSingle();
				iC5H12 = reader.ReadSingle();
				nC5H12 = reader.ReadSingle();
				C6H14 = reader.ReadSingle();
				C7H16 = reader.ReadSingle();
				C8H18 = reader.ReadSingle();
				C9H20 = reader.ReadSingle();
				C10H22 = reader.ReadSingle();
				DelkaZaznamuArchivuDat = reader.ReadUInt16();
				DelkaZaznamuArchivuBin = reader.ReadUInt16();
				DelkaZaznamuArchivuDen = reader.ReadUInt16();
				DelkaZaznamuArchivuMesic = reader.ReadUInt16();
				// Chyby reads its own bytes from the same stream, so the number of bytes it takes
				// decides where DelkaZaznamuArchivuStatusu starts.
				Chyby.Deserialize(memStream);
				DelkaZaznamuArchivuStatusu = reader.ReadUInt16();
				TypTlakDefaultJednotka = reader.ReadByte();
				TlakDefaultJednotkaRaw = reader.ReadBytes(TlakDefaultJednotkaRaw.Length);
				TypTeplotaDefaultJednotka = reader.ReadByte();
				TeplotaDefaultJednotkaRaw = reader.ReadBytes(TeplotaDefaultJednotkaRaw.Length);
				TypVyskaDefaultJednotka = reader.ReadByte();
				VyskaDefaultJednotkaRaw = reader.ReadBytes(VyskaDefaultJednotkaRaw.Length);
				TypSpalneTeploDefaultJednotka = reader.ReadByte();
				SpalneTeploDefaultJednotkaRaw = reader.ReadBytes(SpalneTeploDefaultJednotkaRaw.Length);
				RegionDST = reader.ReadByte();
				// The byte is read as signed; a stored 255 comes out as -1.
				PosunGMT = reader.ReadSByte();
				DelkaZaznamuArchivuFakturacni = reader.ReadUInt16();
				PodminkyProSpalneTeplo = reader.ReadByte();
				VariantaPristroje = reader.ReadByte();
				BitControl0= reader.ReadByte();
				BitControl = reader.ReadByte();
				PocetCelychMistObjemPrep = reader.ReadSByte();
				PocetBituVlastnostiPristroje = reader.ReadByte();
				// If the stream runs out, ReadBytes returns a shorter array instead of throwing,
				// while the numeric reads throw EndOfStreamException.
				VlastnostiPristroje = reader.ReadBytes(VlastnostiPristroje.Length);
				VerzeMetrologRaw = reader.ReadBytes(VerzeMetrologRaw.Length);
				CRCMetrolog = reader.ReadUInt16();
				return memStream.Position;
			}
			/// <summary>
			/// Delka is written as it is stored, not recomputed from the bytes that follow, and no
			/// field depends on it here.
			/// </summary>
			public override MemoryStream Serialize(MemoryStream memStream)
			{
				// The writer is never disposed, because that would close memStream for the caller.
				BinaryWriter writer = new BinaryWriter(memStream);
				Align();
				writer.Write(Delka);
				writer.Write((byte)Typ);
				writer.Write((byte)TypPristroje);
				writer.Write(VyrobniCisloPristroje);
				// Arrays are written without a length prefix, so the widths from Align are all
				// that keep each later field at the offset Deserialize expects.
				writer.Write(VerzeSWRaw);
				writer.Write(VerzeProtokolu);
				writer.Write(RegionPouziti);
				writer.Write(NazevStaniceRaw);
				writer.Write(PristupNaData);
				writer.Write(CRCPARAMETRU);
				writer.Write(NejmensiPerioda);
				writer.Write(PeriodaArchivu);
				writer.Write(VztaznyTlak);
				writer.Write(VztaznaTeplota);
				writer.Write(PrepocetPodleNormy);
				writer.Write(CO2);
				writer.Write(N2_H2);
				writer.Write(SpalneTeplo);
				writer.Write(Hutnota);
				writer.Write(H2);
				writer.Write(H2S);
				writer.Write(He);
				writer.Write(H2O);
				writer.Write(O2);
				writer.Write(Ar);
				writer.Write(CO);
				writer.Write(C1H4);
				writer.Write(C2H6);
				writer.Write(C3H8);
				writer.Write(iC4H10);
				writer.Write(nC4H10);
				writer.Write(iC5H12);
				writer.Write(nC5H12);
				writer.Write(C6H14);
				writer.Write(C7H16);
				writer.Write(C8H18);
				writer.Write(C9H20);
				writer.Write(C10H22);
				writer.Write(DelkaZaznamuArchivuDat);
				writer.Write(DelkaZaznamuArchivuBin);
				writer.Write(DelkaZaznamuArchivuDen);
				writer.Write(DelkaZaznamuArchivuMesic);
				// BinaryWriter puts each value straight into memStream, so the bytes Chyby writes
				// land between the monthly archive length and the status archive length.
				Chyby.Serialize(memStream);
				writer.Write(DelkaZaznamuArchivuStatusu);
				writer.Write(TypTlakDefaultJednotka);
				writer.Write(TlakDefaultJednotkaRaw);
				writer.Write(TypTeplotaDefaultJednotka);
				writer.Write(TeplotaDefaultJednotkaRaw);
				writer.Write(TypVyskaDefaultJednotka);
				writer.Write(VyskaDefaultJednotkaRaw);
				writer.Write(TypSpalneTeploDefaultJednotka);
				writer.Write(SpalneTeploDefaultJednotkaRaw);
				writer.Write(RegionDST);
				writer.Write(PosunGMT);
				writer.Write(DelkaZaznamuArchivuFakturacni);
				writer.Write(PodminkyProSpalneTeplo);
				writer.Write(VariantaPristroje);
				writer.Write(BitControl0);
				writer.Write(BitControl);
				writer.Write(PocetCelychMistObjemPrep);
				writer.Write(PocetBituVlastnostiPristroje);
				writer.Write(VlastnostiPristroje);
				writer.Write(VerzeMetrologRaw);
				writer.Write(CRCMetrolog);
				// Returns the same stream, positioned after CRCMetrolog.
				return memStream;
			}
		}

	}
}
