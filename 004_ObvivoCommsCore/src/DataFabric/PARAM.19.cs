/*
 * Defines the binary layouts of five record classes nested in PARAM, each derived from SCADA_item.
 * Each class keeps its text fields as fixed-size byte arrays and exposes them as strings converted
 * by EntityFabric. Align gives those arrays their lengths, and every Serialize and Deserialize
 * here calls it before touching the stream, so the lengths fix the record layout. The base
 * SCADA_item part comes first, then the class's own fields in one fixed order. Deserialize and
 * Serialize mirror each other field by field, so any change to one must be made in the other as
 * well.
 */
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System;
using System.Diagnostics;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Fields written after the base part are 2+2+2+1 bytes, a 23-byte name, an 8-byte unit
        /// text, the Chyby block, then 2+2+1 bytes: 43 bytes plus Chyby.
        /// </summary>
        public class SCADA_PRUTOKDATA : SCADA_item
        {
            public UInt16 IDVDatabazi;
            public UInt16 AdrOkam;
            public UInt16 AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            public UInt16 AdrDen;
            public UInt16 AdrMesic;
            public byte Desetiny;
            /// <summary>
            /// Created with the object so Serialize and Deserialize can call into it directly; it
            /// sits in the stream between JednotkyRaw and AdrDen.
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            /// <summary>
            /// Backing value for Delka, hidden in the debugger; code in the same assembly can
            /// change it through the internal setter.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private UInt16 delka = 54;

            /// <summary>
            /// The getter decodes the current bytes; the setter hands the existing array to
            /// StringToArray and never assigns the field, so it writes into whatever array Align or
            /// an earlier Deserialize left there.
            /// </summary>
            public string Nazev { get { return EntityFabric.GetString(NazevRaw); } set { EntityFabric.StringToArray(value, NazevRaw); } }
            public string Jednotky { get { return EntityFabric.GetString(JednotkyRaw); } set { EntityFabric.StringToArray(value, JednotkyRaw); } }

            /// <summary>
            /// Excluded from XML, so XML round trips keep the value set by the field initializer.
            /// </summary>
            [XmlIgnore]
            public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
            public override string ToString() { return @"Typ pro Okam:" + Typ.ToString() + @" Řádek:" + Cislo.ToString() + @" Popis:" + Nazev + @" Mj:" + Jednotky; }
            /// <summary>
            /// Replaces both text arrays with EntityFabric.Align's result for lengths 8 and 23;
            /// both stream methods run it first.
            /// </summary>
            public void Align() { JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8); NazevRaw = EntityFabric.Align(NazevRaw, 23); }
            public override Int64 Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed; disposing a BinaryReader closes its stream, which
                // the base class and the caller still use.
                var reader = new BinaryReader(memStream);
                // Must precede the ReadBytes calls below, which take their counts from
                // NazevRaw.Length and JednotkyRaw.Length; a null array there would throw.
                Align();
                // The base part is read first; the reader shares memStream's position, so the
                // field reads continue right after it.
                base.Deserialize(memStream);
                IDVDatabazi = reader.ReadUInt16();
                AdrOkam = reader.ReadUInt16();
                AdrArchiv = reader.ReadUInt16();
                BitControl = reader.ReadByte();
                // If the stream ends early, ReadBytes returns a shorter array that replaces the
                // aligned one, while the UInt16 and byte reads throw EndOfStreamException instead.
                NazevRaw = reader.ReadBytes(NazevRaw.Length);
                JednotkyRaw = reader.ReadBytes(JednotkyRaw.Length);
                // Chyby reads from the same stream, so its size shifts the offsets of AdrDen,
                // AdrMesic and Desetiny.
                Chyby.Deserialize(memStream);
                AdrDen = reader.ReadUInt16();
                AdrMesic = reader.ReadUInt16();
                Desetiny = reader.ReadByte();
                // The position just past this record, so a caller can go on reading the next
                // record from the same stream.
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var writer = new BinaryWriter(memStream);
                // Run before writing so the text fields go out at the lengths Align sets, whatever
                // the setters or XML left in them.
                Align();
                base.Serialize(memStream);
                // BinaryWriter writes little-endian: 2 bytes per UInt16 and 1 per byte, and byte
                // arrays raw with no length prefix, so the reader must know the lengths in
                // advance.
                writer.Write(IDVDatabazi);
                writer.Write(AdrOkam);
                writer.Write(AdrArchiv);
                writer.Write(BitControl);
                writer.Write(NazevRaw);
                writer.Write(JednotkyRaw);
                Chyby.Serialize(memStream);
                writer.Write(AdrDen);
                writer.Write(AdrMesic);
                writer.Write(Desetiny);
                // The same stream is returned, positioned after the record, so calls can be
                // chained.
                return memStream;
            }
            /// <summary>
            /// A public parameterless constructor is what XmlSerializer needs to create the object.
            /// </summary>
            public SCADA_PRUTOKDATA() : base() { }
            public SCADA_PRUTOKDATA(MemoryStream memStream) : base(memStream) { } 
        }

        /// <summary>
        /// Same header and text layout as SCADA_PRUTOKDATA, with two bytes in place of Chyby:
        /// 2+2+2+1+23+8+1+1+2+2+1 = 45 bytes after the base part, 5 fewer than the delka of 50.
        /// </summary>
        public class SCADA_PRUTOKPREPDATA : SCADA_item
        {
            public UInt16 IDVDatabazi;
            public UInt16 AdrOkam;
            public UInt16 AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            public byte PoradiPrutoku;
            public byte PoradiPrepoctu;
            public UInt16 AdrDen;
            public UInt16 AdrMesic;
            public byte Desetiny;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private UInt16 delka = 50;

            public string Nazev { get { return EntityFabric.GetString(NazevRaw); } set { EntityFabric.StringToArray(value, NazevRaw); } }
            public string Jednotky { get { return EntityFabric.GetString(JednotkyRaw); } set { EntityFabric.StringToArray(value, JednotkyRaw); } }
            [XmlIgnore]
            public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
            public override string ToString() { return @"Typ pro Okam:" + Typ.ToString() + @" Řádek:" + Cislo.ToString() + @" Popis:" + Nazev + @" Mj:" + Jednotky; }
            /// <summary>
            /// Same lengths as in SCADA_PRUTOKDATA: 8 for the unit text and 23 for the name.
            /// </summary>
            public void Align() { JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8); NazevRaw = EntityFabric.Align(NazevRaw, 23); }
            public override Int64 Deserialize(MemoryStream memStream)
            {
                var reader = new BinaryReader(memStream);
                // Must run before the ReadBytes calls below, which size themselves from the
                // aligned arrays.
                Align();
                base.Deserialize(memStream);
                IDVDatabazi = reader.ReadUInt16();
                AdrOkam = reader.ReadUInt16();
                AdrArchiv = reader.ReadUInt16();
                BitControl = reader.ReadByte();
                NazevRaw = reader.ReadBytes(NazevRaw.Length);
                JednotkyRaw = reader.ReadBytes(JednotkyRaw.Length);
                // These two bytes occupy the slot where SCADA_PRUTOKDATA reads its Chyby block.
                PoradiPrutoku = reader.ReadByte();
                PoradiPrepoctu = reader.ReadByte();
                AdrDen = reader.ReadUInt16();
                AdrMesic = reader.ReadUInt16();
                Desetiny = reader.ReadByte();
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var writer = new BinaryWriter(memStream);
                // Keeps the written text fields at the aligned lengths so the output matches what
                // Deserialize expects.
                Align();
                base.Serialize(memStream);
                writer.Write(IDVDatabazi);
                writer.Write(AdrOkam);
                writer.Write(AdrArchiv);
                writer.Write(BitControl);
                writer.Write(NazevRaw);
                writer.Write(JednotkyRaw);
                // Written in the same order Deserialize reads them; swapping them would swap their
                // values on the next read.
                writer.Write(PoradiPrutoku);
                writer.Write(PoradiPrepoctu);
                writer.Write(AdrDen);
                writer.Write(AdrMesic);
                writer.Write(Desetiny);
                return memStream;
            }
            public SCADA_PRUTOKPREPDATA() : base() { }
            public SCADA_PRUTOKPREPDATA(MemoryStream memStream) : base(memStream) { }
        }

        /// <summary>
        /// After the base part: four UInt16 (8 bytes), 1 byte, a 23-byte name, a 4-byte float,
        /// three bytes and two 13-byte texts, which is 65 bytes, 5 fewer than the delka of 70.
        /// </summary>
        public class SCADA_SETPOINTDATA : SCADA_item
        {
            public UInt16 IDVDatabazi;
            public UInt16 PoradiBituOkam;
            public UInt16 PoradiBituArchiv;
            public UInt16 PoradiBituBinar;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            public float HodnotaMeze;
            public byte TypVeliciny;
            public byte PoradVeliciny;
            public byte AkcePriZmene;
            [XmlIgnore]
            public byte[] TextProLog0Raw;
            [XmlIgnore]
            public byte[] TextProLog1Raw;
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private UInt16 delka = 70;

            public string Nazev { get { return EntityFabric.GetString(NazevRaw); } set { EntityFabric.StringToArray(value, NazevRaw); } }
            /// <summary>
            /// Same pattern as Nazev: decoding from and writing into the existing fixed-size array.
            /// </summary>
            public string TextProLog0 { get { return EntityFabric.GetString(TextProLog0Raw); } set { EntityFabric.StringToArray(value, TextProLog0Raw); } }
            public string TextProLog1 { get { return EntityFabric.GetString(TextProLog1Raw); } set { EntityFabric.StringToArray(value, TextProLog1Raw); } }
            [XmlIgnore]
            public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
            public override string ToString() { return @"Typ pro Okam:" + Typ.ToString() + @" Řádek:" + Cislo.ToString() + @" Popis:" + Nazev; }
            /// <summary>
            /// Sets the name to 23 bytes and both log texts to 13; the two log texts must keep
            /// equal and matching lengths in both stream methods.
            /// </summary>
            public void Align() { NazevRaw = EntityFabric.Align(NazevRaw, 23); TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13); TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13); }
            public override Int64 Deserialize(MemoryStream memStream)
            {
                var reader = new BinaryReader(memStream);
                // Needed first because the three ReadBytes counts come from the aligned array
                // lengths.
                Align();
                base.Deserialize(memStream);
                IDVDatabazi = reader.ReadUInt16();
                PoradiBituOkam = reader.ReadUInt16();
                PoradiBituArchiv = reader.ReadUInt16();
                PoradiBituBinar = reader.ReadUInt16();
                BitControl = reader.ReadByte();
                NazevRaw = reader.ReadBytes(NazevRaw.Length);
                // ReadSingle reads a 4-byte IEEE 754 float in little-endian order, matching
                // writer.Write(float) in Serialize.
                HodnotaMeze = reader.ReadSingle();
                TypVeliciny = reader.ReadByte();
                PoradVeliciny = reader.ReadByte();
                AkcePriZmene = reader.ReadByte();
                TextProLog0Raw = reader.ReadBytes(TextProLog0Raw.Length);
                TextProLog1Raw = reader.ReadBytes(TextProLog1Raw.Length);
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var writer = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                writer.Write(IDVDatabazi);
                writer.Write(PoradiBituOkam);
                writer.Write(PoradiBituArchiv);
                writer.Write(PoradiBituBinar);
                writer.Write(BitControl);
                writer.Write(NazevRaw);
                // A float is written as 4 bytes, which puts TypVeliciny at offset 31 from the
                // start of this class's fields (8+1+23+4 = 36 would be its end; it begins at 36,
                // after the float ends).
                writer.Write(HodnotaMeze);
                writer.Write(TypVeliciny);
                writer.Write(PoradVeliciny);
                writer.Write(AkcePriZmene);
                writer.Write(TextProLog0Raw);
                writer.Write(TextProLog1Raw);
                return memStream;
            }
            public SCADA_SETPOINTDATA() : base() { }
            public SCADA_SETPOINTDATA(MemoryStream memStream) : base(memStream) { }
        }

        /// <summary>
        /// Like SCADA_SETPOINTDATA without the float and two of its bytes: 8+1+23+1+13+13 = 59
        /// bytes after the base part, 5 fewer than the delka of 64.
        /// </summary>
        public class SCADA_SUMAALARMUDATA : SCADA_item
        {
            public UInt16 IDVDatabazi;
            public UInt16 PoradiBituOkam;
            public UInt16 PoradiBituArchiv;
            public UInt16 PoradiBituBinar;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            public byte AkcePriZmene;
            [XmlIgnore]
            public byte[] TextProLog0Raw;
            [XmlIgnore]
            public byte[] TextProLog1Raw;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private UInt16 delka = 64;

            public string Nazev { get { return EntityFabric.GetString(NazevRaw); } set { EntityFabric.StringToArray(value, NazevRaw); } }
            public string TextProLog0 { get { return EntityFabric.GetString(TextProLog0Raw); } set { EntityFabric.StringToArray(value, TextProLog0Raw); } }
            public string TextProLog1 { get { return EntityFabric.GetString(TextProLog1Raw); } set { EntityFabric.StringToArray(value, TextProLog1Raw); } }
            [XmlIgnore]
            public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
            public override string ToString() { return @"Typ pro Okam:" + Typ.ToString() + @" Řádek:" + Cislo.ToString() + @" Popis:" + Nazev; }
            public void Align() { NazevRaw = EntityFabric.Align(NazevRaw, 23); TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13); TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13); }
            public override Int64 Deserialize(MemoryStream memStream)
            {
                var reader = new BinaryReader(memStream);
                // Fixes the array lengths that the ReadBytes calls below depend on.
                Align();
                base.Deserialize(memStream);
                IDVDatabazi = reader.ReadUInt16();
                PoradiBituOkam = reader.ReadUInt16();
                PoradiBituArchiv = reader.ReadUInt16();
                PoradiBituBinar = reader.ReadUInt16();
                BitControl = reader.ReadByte();
                NazevRaw = reader.ReadBytes(NazevRaw.Length);
                // Here AkcePriZmene directly follows the name, whereas SCADA_SETPOINTDATA places a
                // float and two bytes between them.
                AkcePriZmene = reader.ReadByte();
                TextProLog0Raw = reader.ReadBytes(TextProLog0Raw.Length);
                TextProLog1Raw = reader.ReadBytes(TextProLog1Raw.Length);
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var writer = new BinaryWriter(memStream);
                // Ensures the three text arrays are written at 23, 13 and 13 bytes.
                Align();
                base.Serialize(memStream);
                writer.Write(IDVDatabazi);
                writer.Write(PoradiBituOkam);
                writer.Write(PoradiBituArchiv);
                writer.Write(PoradiBituBinar);
                writer.Write(BitControl);
                writer.Write(NazevRaw);
                writer.Write(AkcePriZmene);
                writer.Write(TextProLog0Raw);
                writer.Write(TextProLog1Raw);
                return memStream;
            }
            public SCADA_SUMAALARMUDATA() : base() { }
            public SCADA_SUMAALARMUDATA(MemoryStream memStream) : base(memStream) { }
        }
        public partial class SCADA_SYSTEM3DATA : SCADA_item
        {
            /// <summary>
            /// Holds a large set of fields, with each text kept as a fixed-size byte array behind a
            /// string property; the class is declared partial.
            /// </summary>
            public Enums.TYP TypPristroje;
            public UInt32 VyrobniCisloPristroje;
            [XmlIgnore]
            public byte[] VerzeSWRaw;
            public byte VerzeProtokolu;
            public byte RegionPouziti;
            [XmlIgnore]
            public byte[] NazevStaniceRaw;
            public byte PristupNaData;
            public UInt16 CRCPARAMETRU;
            public byte NejmensiPerioda;
            public UInt16 PeriodaArchivu;
            public float VztaznyTlak;
            public float VztaznaTeplota;
            public byte PrepocetPodleNormy;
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
            public UInt16 DelkaZaznamuArchivuDat;
            public UInt16 DelkaZaznamuArchivuBin;
            public UInt16 DelkaZaznamuArchivuDen;
            public UInt16 DelkaZaznamuArchivuMesic;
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
            /// Has XmlIgnore and no string wrapper, so it is left out of XML entirely; Align still
            /// sizes it to 17 bytes.
            /// </summary>
            [XmlIgnore]
            public byte[] Volne1;
            public UInt16 DelkaZaznamuArchivuStatusu;
            public byte TypTlakDefaultJednotka;
            [XmlIgnore]
            public byte[] TlakDefaultJednotkaRaw;
            public byte TypTeplotaDefaultJednotka;
            [XmlIgnore]
            public byte[] TeplotaDefaultJednotkaRaw;
            public byte TypVyskaDefaultJednotka;
            [XmlIgnore]
            public byte[] VyskaDefaultJednotkaRaw;
            public byte TypSpalneTeploDefaultJednotka;
            [XmlIgnore]
            public byte[] SpalneTeploDefaultJednotkaRaw;
            public byte RegionDST;
            /// <summary>
            /// Signed byte, so it can hold values from -128 to 127.
            /// </summary>
            public sbyte PosunGMT;
            public UInt16 DelkaZaznamuArchivuFakturacni;
            public byte PodminkyProSpalneTeplo;
            public byte VariantaPristroje;
            public byte volne4;
            public byte BitControl;
            /// <summary>
            /// Also signed, with the same -128 to 127 range.
            /// </summary>
            public sbyte PocetCelychMistObjemPrep;
            public byte PocetBituVlastnostiPristroje;
            /// <summary>
            /// Has no XmlIgnore, so XmlSerializer writes it as base64 text; Align sizes it to 16
            /// bytes.
            /// </summary>
            public byte[] VlastnostiPristroje;
            [XmlIgnore]
            public byte[] VerzeMetrologRaw;
            public UInt16 CRCMetrolog;
            public UInt32 CRC32Metrolog;
            public UInt32 CRC32App;
            public float MinMezTeploty;
            public byte PodminkyProHutnotu;
            public byte TypHutnotaDefaultJednotka;
            /// <summary>
            /// Unlike the other unit arrays it has no XmlIgnore and no string property, so XML
            /// carries it as base64; Align sizes it to 8 bytes.
            /// </summary>
            public byte[] HutnotaDefaultJednotka;
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private UInt16 delka = 0x06;

            /// <summary>
            /// Same conversion pattern as in the other classes: the setter writes into the existing
            /// array rather than replacing it.
            /// </summary>
            public string VerzeSW { get { return EntityFabric.GetString(VerzeSWRaw); } set { EntityFabric.StringToArray(value, VerzeSWRaw); } }
            public string NazevStanice { get { return EntityFabric.GetString(NazevStaniceRaw); } set { EntityFabric.StringToArray(value, NazevStaniceRaw); } }
            public string TlakDefaultJednotka { get { return EntityFabric.GetString(TlakDefaultJednotkaRaw); } set { EntityFabric.StringToArray(value, TlakDefaultJednotkaRaw); } }
            public string TeplotaDefaultJednotka { get { return EntityFabric.GetString(TeplotaDefaultJednotkaRaw); } set { EntityFabric.StringToArray(value, TeplotaDefaultJednotkaRaw); } }
            public string VyskaDefaultJednotka { get { return EntityFabric.GetString(VyskaDefaultJednotkaRaw); } set { EntityFabric.StringToArray(value, VyskaDefaultJednotkaRaw); } }
            public string SpalneTeploDefaultJednotka { get { return EntityFabric.GetString(SpalneTeploDefaultJednotkaRaw); } set { EntityFabric.StringToArray(value, SpalneTeploDefaultJednotkaRaw); } }
            public string VerzeMetrolog { get { return EntityFabric.GetString(VerzeMetrologRaw); } set { EntityFabric.StringToArray(value, VerzeMetrologRaw); } }

            [XmlIgnore]
            public override UInt16 Delka { get { return delka; } internal set { delka = value; } }
            /// <summary>
            /// Uses NazevStanice as the description, where the other classes use Nazev.
            /// </summary>
            public override string ToString() { return @"Typ pro Okam:" + Typ.ToString() + @" Řádek:" + Cislo.ToString() + @" Popis:" + NazevStanice; }
            /// <summary>
            /// Sizes ten arrays: 5, 17, 17, four of 8, 16, 5 and 8 bytes. Any code that reads or
            /// writes these arrays at fixed lengths relies on these values.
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
            public SCADA_SYSTEM3DATA() : base() { }
            public SCADA_SYSTEM3DATA(MemoryStream memStream) : base(memStream) { }
        }
    }
}
