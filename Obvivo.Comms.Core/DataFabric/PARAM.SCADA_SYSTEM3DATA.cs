/*
 * Converts one device configuration record between its fixed-order binary form and typed fields:
 * identity and versions, archive settings, reference conditions, a 23-value gas composition,
 * serial port settings, default unit names and checksums. Deserialize first notes the start
 * position and the time and calls Align. It then reads the Delka and Typ header itself and every
 * field in declared order, handing the six error-count bytes to the nested Chyby record on the
 * same stream. The trailing four fields are read only when Delka says more bytes remain. Serialize
 * writes the same order, always including that tail, then seeks back and patches Delka with the
 * byte count actually written.
 */
using System;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        ///     /* datovy typ SCADA_SYSTEM3DATA */
        ///     typedef struct _scada_System3Data_pamet {
        ///         WORD Delka; /* delka struktury v bajtech */
        ///         BYTE Typ;
        ///         BYTE TypPristroje;
        ///         DWORD VyrobniCisloPristroje;
        ///         BYTE VerzeSW[];
        ///         BYTE VerzeProtokolu;
        ///         BYTE RegionPouziti;
        ///         BYTE NazevStanice[];
        ///         BYTE PristupNaData;
        ///         WORD CRCPARAMETRU;
        ///         BYTE NejmensiPerioda; /* nejmensi perioda v archivech */
        ///         WORD PeriodaArchivu;
        ///         REAL VztaznyTlak;
        ///         REAL VztaznaTeplota;
        ///         BYTE PrepocetPodleNormy;
        ///         REAL CO2;
        ///         REAL N2_H2;
        ///         REAL SpalneTeplo;
        ///         REAL Hutnota;
        ///         REAL H2;
        ///         REAL H2S;
        ///         REAL He;
        ///         REAL H2O;
        ///         REAL O2;
        ///         REAL Ar;
        ///         REAL CO;
        ///         REAL C1H4; /* Methan */
        ///         REAL C2H6; /* Ethan */
        ///         REAL C3H8; /* Propan */
        ///         REAL iC4H10; /* iso-Butan */
        ///         REAL nC4H10; /* n-Butan */
        ///         REAL iC5H12; /* iso-Pentan */
        ///         REAL nC5H12; /* n-Pentan */
        ///         REAL C6H14; /* Hexan */
        ///         REAL C7H16; /* Heptan */
        ///         REAL C8H18; /* Oktan */
        ///         REAL C9H20; /* Nonan */
        ///         REAL C10H22; /* Dekan */
        ///         WORD DelkaZaznamuArchivuDat;
        ///         WORD DelkaZaznamuArchivuBin;
        ///         WORD DelkaZaznamuArchivuDen;
        ///         WORD DelkaZaznamuArchivuMesic;
        ///         HASP_PARAM_SCADA_PORADICHYB Chyby; /* statistika chyb: pocty jednotlivych chyb */
        ///         BYTE RychlostIRHlavice;
        ///         BYTE ProtokolIRHlavice;
        ///         BYTE BitControlIRHlavice;
        ///         BYTE Rychlost_0;
        ///         BYTE Protokol_0;
        ///         BYTE BitControl_0;
        ///         BYTE Rychlost_1;
        ///         BYTE Protokol_1;
        ///         BYTE BitControl_1;
        ///         BYTE Rychlost_2;
        ///         BYTE Protokol_2;
        ///         BYTE BitControl_2;
        ///         BYTE PlynarenskaHodina;
        ///         REAL BarometrickyTlak;
        ///         REAL Vyska;
        ///         BYTE Volne1[17]; /* pro pozdejsi pouziti */
        ///         WORD DelkaZaznamuArchivuStatusu;
        ///         BYTE TypTlakDefaultJednotka;
        ///         BYTE TlakDefaultJednotka[8];
        ///         BYTE TypTeplotaDefaultJednotka;
        ///         BYTE TeplotaDefaultJednotka[8];
        ///         BYTE TypVyskaDefaultJednotka;
        ///         BYTE VyskaDefaultJednotka[8];
        ///         BYTE TypSpalneTeploDefaultJednotka;
        ///         BYTE SpalneTeploDefaultJednotka[8];
        ///         BYTE RegionDST;
        ///         SBYTE PosunGMT;
        ///         WORD DelkaZaznamuArchivuFakturacni;
        ///         BYTE PodminkyProSpalneTeplo;
        ///         BYTE VariantaPristroje;
        ///         BYTE volne4;
        ///         BYTE BitControl;
        ///         SBYTE PocetCelychMistObjemPrep;
        ///         BYTE PocetBituVlastnostiPristroje; /* delka pole VlastnostiPristroje */
        ///         BYTE VlastnostiPristroje[16];
        ///         BYTE VerzeMetrolog[];
        ///         WORD CRCMetrolog;
        ///         DWORD CRC32Metrolog;
        ///         DWORD CRC32App;
        ///         /* nasledujici polozky jen pokud to Delka dovoli */
        ///         REAL MinMezTeploty;
        ///         BYTE PodminkyProHutnotu;
        ///         BYTE TypHutnotaDefaultJednotka;
        ///         BYTE HutnotaDefaultJednotka[8];
        ///     } SCADA_SYSTEM3DATA_PAMET_t;
        /// </summary>
        public class SCADA_SYSTEM3DATA : SCADA_item
        {
            /// <summary>
            /// Read from a single byte and cast to the same Enums.TYP as Typ. The cast accepts any
            /// value 0 to 255, including ones the enum does not name, and Serialize writes it back
            /// as one byte.
            /// </summary>
            public Enums.TYP TypPristroje;
            /// <summary>
            /// Read and written as four little-endian bytes, the order BinaryReader and
            /// BinaryWriter always use.
            /// </summary>
            public uint VyrobniCisloPristroje;
            /// <summary>
            /// Raw byte fields are hidden from XmlSerializer and reach XML through the matching
            /// string properties below; this one is sized to 5 bytes by Align.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeSWRaw;
            public byte VerzeProtokolu;
            public byte RegionPouziti;
            /// <summary>
            /// Station name buffer, sized to 17 bytes by Align and exposed as NazevStanice.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] NazevStaniceRaw;

            public byte PristupNaData;
            /// <summary>
            /// This checksum and CRCMetrolog, CRC32Metrolog and CRC32App are only copied in and
            /// out; nothing in this class computes or checks them.
            /// </summary>
            public ushort CRCPARAMETRU;
            public byte NejmensiPerioda;
            public ushort PeriodaArchivu;
            public float VztaznyTlak;
            public float VztaznaTeplota;
            public byte PrepocetPodleNormy;
            /// <summary>
            /// The 23 composition floats from CO2 to C10H22 take 4 bytes each, 92 bytes in all.
            /// They must stay in this exact order in both Deserialize and Serialize, because the
            /// binary layout carries no field tags.
            /// </summary>
            public float CO2;
            public float N2_H2;
            public float SpalneTeplo;
            public float Hutnota;
            public float H2;
            public float H2S;
            public float He;
            public float H2O;
            public float O2;
            public float Ar;
            public float CO;
            public float C1H4;
            public float C2H6;
            public float C3H8;
            public float iC4H10;
            public float nC4H10;
            public float iC5H12;
            public float nC5H12;
            public float C6H14;
            public float C7H16;
            public float C8H18;
            public float C9H20;
            public float C10H22;
            /// <summary>
            /// Four archive record lengths, 8 bytes. In the binary layout Chyby comes right after
            /// them, not at the end where its field is declared.
            /// </summary>
            public ushort DelkaZaznamuArchivuDat;
            public ushort DelkaZaznamuArchivuBin;
            public ushort DelkaZaznamuArchivuDen;
            public ushort DelkaZaznamuArchivuMesic;
            /// <summary>
            /// Twelve port bytes in speed, protocol and control triples: the infrared head first,
            /// then ports 0, 1 and 2.
            /// </summary>
            public byte RychlostIRHlavice;
            public byte ProtokolIRHlavice;
            public byte BitControlIRHlavice;
            public byte Rychlost_0;
            public byte Protokol_0;
            public byte BitControl_0;
            public byte Rychlost_1;
            public byte Protokol_1;
            public byte BitControl_1;
            public byte Rychlost_2;
            public byte Protokol_2;
            public byte BitControl_2;
            public byte PlynarenskaHodina;
            public float BarometrickyTlak;
            public float Vyska;
            /// <summary>
            /// Seventeen reserved bytes, hidden from XML and exposed by no property. Deserialize
            /// and Serialize carry them through unchanged, so a read-modify-write keeps their
            /// content.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Volne1;
            public ushort DelkaZaznamuArchivuStatusu;
            /// <summary>
            /// Each default unit is a type byte followed by an 8-byte name. That makes 9 bytes per
            /// pair and 36 for the four pairs up to SpalneTeploDefaultJednotkaRaw.
            /// </summary>
            public byte TypTlakDefaultJednotka;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TlakDefaultJednotkaRaw;
            public byte TypTeplotaDefaultJednotka;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] TeplotaDefaultJednotkaRaw;
            public byte TypVyskaDefaultJednotka;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyskaDefaultJednotkaRaw;
            public byte TypSpalneTeploDefaultJednotka;
            [System.Xml.Serialization.XmlIgnore]
            public byte[] SpalneTeploDefaultJednotkaRaw;
            public byte RegionDST;
            /// <summary>
            /// Signed single byte, so the offset covers -128 to 127 and keeps its sign through
            /// ReadSByte and Write(sbyte).
            /// </summary>
            public sbyte PosunGMT;
            public ushort DelkaZaznamuArchivuFakturacni;
            public byte PodminkyProSpalneTeplo;
            public byte VariantaPristroje;
            public byte volne4;
            public byte BitControl;
            public sbyte PocetCelychMistObjemPrep;
            public byte PocetBituVlastnostiPristroje;
            /// <summary>
            /// Not marked XmlIgnore, so XmlSerializer writes it as base64 text, as it does
            /// HutnotaDefaultJednotka. Its length comes from Align (16), never from
            /// PocetBituVlastnostiPristroje.
            /// </summary>
            public byte[] VlastnostiPristroje;//[16];
            [System.Xml.Serialization.XmlIgnore]
            public byte[] VerzeMetrologRaw;
            public ushort CRCMetrolog;
            public uint CRC32Metrolog;
            public uint CRC32App;
            /// <summary>
            /// MinMezTeploty through HutnotaDefaultJednotka form a 14-byte tail that Deserialize
            /// reads only when Delka covers it. When the tail is skipped, these fields keep their
            /// earlier values.
            /// </summary>
            public float MinMezTeploty;
            public byte PodminkyProHutnotu;
            public byte TypHutnotaDefaultJednotka;
            public byte[] HutnotaDefaultJednotka;
            /// <summary>
            /// Nested six-byte error counts. Its Deserialize and Serialize use their own reader and
            /// writer on the same stream, so they consume exactly its bytes at the shared position.
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 6;

            /// <summary>
            /// Leaves every byte array null until Align runs, which Deserialize and Serialize each
            /// do first.
            /// </summary>
            public SCADA_SYSTEM3DATA()
            {

            }

            public SCADA_SYSTEM3DATA(System.IO.MemoryStream memStream) : base(memStream)
            {

            }

            /// <summary>
            /// Each string property reads through GetString and writes through StringToArray into
            /// the array the field holds at that moment. The setter passes the current array, so it
            /// cannot replace that array or change its length. A value set before Deserialize is
            /// lost when ReadBytes assigns a fresh array.
            /// </summary>
            public string VerzeSW
            {
                get => GetString(VerzeSWRaw);
                set => StringToArray(value, VerzeSWRaw);
            }

            public string NazevStanice
            {
                get => GetString(NazevStaniceRaw);
                set => StringToArray(value, NazevStaniceRaw);
            }

            public string TlakDefaultJednotka
            {
                get => GetString(TlakDefaultJednotkaRaw);
                set => StringToArray(value, TlakDefaultJednotkaRaw);
            }

            public string TeplotaDefaultJednotka
            {
                get => GetString(TeplotaDefaultJednotkaRaw);
                set => StringToArray(value, TeplotaDefaultJednotkaRaw);
            }

            public string VyskaDefaultJednotka
            {
                get => GetString(VyskaDefaultJednotkaRaw);
                set => StringToArray(value, VyskaDefaultJednotkaRaw);
            }

            public string SpalneTeploDefaultJednotka
            {
                get => GetString(SpalneTeploDefaultJednotkaRaw);
                set => StringToArray(value, SpalneTeploDefaultJednotkaRaw);
            }

            public string VerzeMetrolog
            {
                get => GetString(VerzeMetrologRaw);
                set => StringToArray(value, VerzeMetrologRaw);
            }

            /// <summary>
            /// Shows NazevStanice under the label Nazev, keeping the same text shape as the other
            /// SCADA records.
            /// </summary>
            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Nazev=" + NazevStanice;
            }

            /// <summary>
            /// Sets every fixed-size array to its layout length. Deserialize reads exactly Length
            /// bytes for each array and Serialize writes each one whole, so these numbers define
            /// the layout. With these sizes the fixed part of a record is 270 bytes and the
            /// optional tail 14, 284 in all.
            /// </summary>
            public void Align()
            {
                VerzeSWRaw = EntityFabric.Align(VerzeSWRaw, 5);
                NazevStaniceRaw = EntityFabric.Align(NazevStaniceRaw, 17);
                Volne1 = EntityFabric.Align(Volne1, 17);
                TlakDefaultJednotkaRaw = EntityFabric.Align(TlakDefaultJednotkaRaw, 8);
                TeplotaDefaultJednotkaRaw = EntityFabric.Align(TeplotaDefaultJednotkaRaw, 8);
                VyskaDefaultJednotkaRaw = EntityFabric.Align(VyskaDefaultJednotkaRaw, 8);
                SpalneTeploDefaultJednotkaRaw = EntityFabric.Align(SpalneTeploDefaultJednotkaRaw, 8);
                VlastnostiPristroje = EntityFabric.Align(VlastnostiPristroje, 16);
                VerzeMetrologRaw = EntityFabric.Align(VerzeMetrologRaw, 5);
                HutnotaDefaultJednotka = EntityFabric.Align(HutnotaDefaultJednotka, 8);
            }

            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // The reader is left undisposed because disposing a BinaryReader also closes its
                // stream, which Chyby and the caller still use.
                System.IO.BinaryReader br = new System.IO.BinaryReader(memStream);
                // StartPosition marks the first byte of the record, where Delka sits, so the tail
                // check below counts bytes consumed including the Delka and Typ header.
                StartPosition = memStream.Position;
                // Local wall-clock time of parsing, not a value taken from the record.
                TimeStamp = DateTime.Now;
                // Must come before the reads: each ReadBytes takes its count from the array Length
                // that Align sets, and a null array would throw a NullReferenceException.
                Align();
                Data = DejData(memStream);

                // Delka from the stream replaces the property's prior value and is the total
                // record length counted from StartPosition. Only the tail check uses it, so the
                // fixed fields are read even when Delka is smaller than they are.
                Delka = br.ReadUInt16();
                Typ = (Enums.TYP)br.ReadByte();
                /* System3 */
                TypPristroje = (Enums.TYP)br.ReadByte();
                VyrobniCisloPristroje = br.ReadUInt32();
                VerzeSWRaw = br.ReadBytes(VerzeSWRaw.Length);
                VerzeProtokolu = br.ReadByte();
                RegionPouziti = br.ReadByte();
                NazevStaniceRaw = br.ReadBytes(NazevStaniceRaw.Length);
                PristupNaData = br.ReadByte();
                CRCPARAMETRU = br.ReadUInt16();
                NejmensiPerioda = br.ReadByte();
                PeriodaArchivu = br.ReadUInt16();
                VztaznyTlak = br.ReadSingle();
                VztaznaTeplota = br.ReadSingle();
                PrepocetPodleNormy = br.ReadByte();
                CO2 = br.ReadSingle();
                N2_H2 = br.ReadSingle();
                SpalneTeplo = br.ReadSingle();
                Hutnota = br.ReadSingle();
                H2 = br.ReadSingle();
                H2S = br.ReadSingle();
                He = br.ReadSingle();
                H2O = br.ReadSingle();
                O2 = br.ReadSingle();
                Ar = br.ReadSingle();
                CO = br.ReadSingle();
                C1H4 = br.ReadSingle();
                C2H6 = br.ReadSingle();
                C3H8 = br.ReadSingle();
                iC4H10 = br.ReadSingle();
                nC4H10 = br.ReadSingle();
                iC5H12 = br.ReadSingle();
                nC5H12 = br.ReadSingle();
                C6H14 = br.ReadSingle();
                C7H16 = br.ReadSingle();
                C8H18 = br.ReadSingle();
                C9H20 = br.ReadSingle();
                C10H22 = br.ReadSingle();
                DelkaZaznamuArchivuDat = br.ReadUInt16();
                DelkaZaznamuArchivuBin = br.ReadUInt16();
                DelkaZaznamuArchivuDen = br.ReadUInt16();
                DelkaZaznamuArchivuMesic = br.ReadUInt16();
                // The six error-count bytes sit between the archive lengths and the port settings;
                // Chyby reads them at the current shared position.
                Chyby.Deserialize(memStream);
                RychlostIRHlavice = br.ReadByte();
                ProtokolIRHlavice = br.ReadByte();
                BitControlIRHlavice = br.ReadByte();
                Rychlost_0 = br.ReadByte();
                Protokol_0 = br.ReadByte();
                BitControl_0 = br.ReadByte();
                Rychlost_1 = br.ReadByte();
                Protokol_1 = br.ReadByte();
                BitControl_1 = br.ReadByte();
                Rychlost_2 = br.ReadByte();
                Protokol_2 = br.ReadByte();
                BitControl_2 = br.ReadByte();
                PlynarenskaHodina = br.ReadByte();
                BarometrickyTlak = br.ReadSingle();
                Vyska = br.ReadSingle();
                /* Rozhrani System3 */
                Volne1 = br.ReadBytes(Volne1.Length);
                DelkaZaznamuArchivuStatusu = br.ReadUInt16();
                TypTlakDefaultJednotka = br.ReadByte();
                TlakDefaultJednotkaRaw = br.ReadBytes(TlakDefaultJednotkaRaw.Length);
                TypTeplotaDefaultJednotka = br.ReadByte();
                TeplotaDefaultJednotkaRaw = br.ReadBytes(TeplotaDefaultJednotkaRaw.Length);
                TypVyskaDefaultJednotka = br.ReadByte();
                VyskaDefaultJednotkaRaw = br.ReadBytes(VyskaDefaultJednotkaRaw.Length);
                TypSpalneTeploDefaultJednotka = br.ReadByte();
                SpalneTeploDefaultJednotkaRaw = br.ReadBytes(SpalneTeploDefaultJednotkaRaw.Length);
                RegionDST = br.ReadByte();
                PosunGMT = br.ReadSByte();

                DelkaZaznamuArchivuFakturacni = br.ReadUInt16();
                PodminkyProSpalneTeplo = br.ReadByte();
                VariantaPristroje = br.ReadByte();
                volne4 = br.ReadByte();
                BitControl = br.ReadByte();
                PocetCelychMistObjemPrep = br.ReadSByte();
                PocetBituVlastnostiPristroje = br.ReadByte();
                // Reads Align's 16 bytes whatever PocetBituVlastnostiPristroje says, so the count
                // byte just read does not change how much is consumed.
                VlastnostiPristroje = br.ReadBytes(VlastnostiPristroje.Length);
                VerzeMetrologRaw = br.ReadBytes(VerzeMetrologRaw.Length);
                CRCMetrolog = br.ReadUInt16();
                CRC32Metrolog = br.ReadUInt32();
                CRC32App = br.ReadUInt32();

                // With Align's sizes, 270 bytes have been consumed here. Delka 284 gives 270 <
                // 284, so the 14-byte tail is read; Delka 270 skips it and leaves MinMezTeploty
                // and the rest unchanged. Past the stream end, ReadSingle and ReadByte throw
                // EndOfStreamException, while ReadBytes returns fewer bytes.
                if (memStream.Position - StartPosition < Delka)
                {
                    MinMezTeploty = br.ReadSingle();
                    PodminkyProHutnotu = br.ReadByte();
                    TypHutnotaDefaultJednotka = br.ReadByte();
                    HutnotaDefaultJednotka = br.ReadBytes(HutnotaDefaultJednotka.Length);
                }
                // Returns the absolute stream position after the record, not the number of bytes
                // read, so a caller can continue with the next record from there.
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Left undisposed like the reader, since disposing a BinaryWriter also closes
                // memStream.
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(memStream);
                // Align first, so every array is written at its layout length and no null array
                // makes Write throw.
                Align();

                // Delka is rewritten below with the written length, and a reader uses it to decide
                // whether the tail fields are present.
                long start = memStream.Position;
                bw.Write(Delka);
                bw.Write((byte)Typ);

                bw.Write((byte)TypPristroje);
                bw.Write(VyrobniCisloPristroje);
                bw.Write(VerzeSWRaw);
                bw.Write(VerzeProtokolu);
                bw.Write(RegionPouziti);
                bw.Write(NazevStaniceRaw);
                bw.Write(PristupNaData);
                bw.Write(CRCPARAMETRU);
                bw.Write(NejmensiPerioda);
                bw.Write(PeriodaArchivu);
                bw.Write(VztaznyTlak);
                bw.Write(VztaznaTeplota);
                bw.Write(PrepocetPodleNormy);
                bw.Write(CO2);
                bw.Write(N2_H2);
                bw.Write(SpalneTeplo);
                bw.Write(Hutnota);
                bw.Write(H2);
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
                bw.Write(DelkaZaznamuArchivuDat);
                bw.Write(DelkaZaznamuArchivuBin);
                bw.Write(DelkaZaznamuArchivuDen);
                bw.Write(DelkaZaznamuArchivuMesic);
                Chyby.Serialize(memStream);
                bw.Write(RychlostIRHlavice);
                bw.Write(ProtokolIRHlavice);
                bw.Write(BitControlIRHlavice);
                bw.Write(Rychlost_0);
                bw.Write(Protokol_0);
                bw.Write(BitControl_0);
                bw.Write(Rychlost_1);
                bw.Write(Protokol_1);
                bw.Write(BitControl_1);
                bw.Write(Rychlost_2);
                bw.Write(Protokol_2);
                bw.Write(BitControl_2);
                bw.Write(PlynarenskaHodina);
                bw.Write(BarometrickyTlak);
                bw.Write(Vyska);
                /* Rozhrani System3 */
                bw.Write(Volne1);
                bw.Write(DelkaZaznamuArchivuStatusu);
                bw.Write(TypTlakDefaultJednotka);
                bw.Write(TlakDefaultJednotkaRaw);
                bw.Write(TypTeplotaDefaultJednotka);
                bw.Write(TeplotaDefaultJednotkaRaw);
                bw.Write(TypVyskaDefaultJednotka);
                bw.Write(VyskaDefaultJednotkaRaw);
                bw.Write(TypSpalneTeploDefaultJednotka);
                bw.Write(SpalneTeploDefaultJednotkaRaw);
                bw.Write(RegionDST);

                bw.Write(PosunGMT);
                bw.Write(DelkaZaznamuArchivuFakturacni);
                bw.Write(PodminkyProSpalneTeplo);
                bw.Write(VariantaPristroje);
                bw.Write(volne4);
                bw.Write(BitControl);
                bw.Write(PocetCelychMistObjemPrep);
                bw.Write(PocetBituVlastnostiPristroje);
                bw.Write(VlastnostiPristroje);
                bw.Write(VerzeMetrologRaw);
                bw.Write(CRCMetrolog);
                bw.Write(CRC32Metrolog);
                bw.Write(CRC32App);
                // The tail is written unconditionally, so every record from Serialize has the full
                // 284-byte form and Deserialize on it reads the tail back.
                bw.Write(MinMezTeploty);
                bw.Write(PodminkyProHutnotu);
                bw.Write(TypHutnotaDefaultJednotka);
                bw.Write(HutnotaDefaultJednotka);
                long end = memStream.Position;
                // Example: start 100 and end 384 give Delka 284, a count that includes the two
                // Delka bytes themselves. The ushort cast would wrap only past 65535 bytes.
                Delka = (ushort)(end - start);
                // Seek back to the two Delka bytes written first and overwrite them in place,
                // which works because MemoryStream is seekable.
                memStream.Position = start;
                bw.Write(Delka);
                // Flush hands any pending writer bytes to memStream before the position is moved
                // again.
                bw.Flush();
                // Restore the end position so the caller, or a following record, continues after
                // this one instead of overwriting it.
                memStream.Position = end;
                return memStream;
            }
        }
    }
}
