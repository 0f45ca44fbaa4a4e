/*
 * Reads and writes binary SCADA parameter records for the types nested in PARAM, each converting
 * between typed fields and a MemoryStream. Every Deserialize and Serialize here first calls Align
 * to size the text buffers, lets the SCADA_item base handle its part at the current stream
 * position, then reads or writes this type's fields in one fixed order. Both directions must keep
 * that order, or written records will not read back. Where text fields are declared here, they are
 * XmlIgnore byte arrays with string properties over them that go through EntityFabric, so XML
 * carries the strings and the binary form carries the arrays.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// The parameter file definition for SCADA (not complete).
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// SCADA_ANALOGSTATDATA
        /// </summary>
        public partial class SCADA_ANALOGSTATDATA : SCADA_item
        {
            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                // Joins the base Typ and Cislo with Nazev and Jednotky into one
                // semicolon-separated line; the two texts reflect whatever bytes the raw arrays
                // hold at the time of the call.
                string s = "";
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // The lengths EntityFabric.Align leaves for JednotkyRaw (asked for 8) and NazevRaw
                // (asked for 23) decide how many bytes Deserialize reads and Serialize writes for
                // these two fields.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed; disposing a BinaryReader closes its stream, and
                // memStream is still used by base.Deserialize and by the caller.
                BinaryReader br = new BinaryReader(memStream);
                // Align must come before the reads below, because each raw read takes its byte
                // count from the array's current Length.
                Align();

                // The base part is read first from the same stream, so IDVDatabazi starts right
                // after whatever the base consumed; br and base share the stream position.
                base.Deserialize(memStream);

                // The order here is the record layout and Serialize mirrors it; ushort values take
                // 2 bytes each in little-endian order, and BitControl takes 1 byte.
                IDVDatabazi = br.ReadUInt16();
                this.AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // ReadBytes returns a shorter array instead of throwing when the stream ends
                // early, while the numeric reads throw EndOfStreamException in that case.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // In this type Digit and Offset are 4-byte floats read with ReadSingle, unlike the
                // 8-byte double Digit of the counter records.
                Digit = br.ReadSingle();
                Offset = br.ReadSingle();
                TypVeliciny = br.ReadByte();
                PoradVeliciny = br.ReadByte();
                TypStatistiky = br.ReadByte();
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                Desetiny = br.ReadByte();

                // Returns the absolute stream position after the record, not a byte count: a
                // record that starts at 100 and ends at 170 returns 170.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Not disposed, for the same reason as the reader in Deserialize: disposing would
                // close memStream.
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligning before writing makes the text arrays go out at the same widths that
                // Deserialize reads back.
                Align();

                base.Serialize(memStream);

                // Write order matches Deserialize field by field; moving one field on only one
                // side shifts every later field. BinaryWriter picks the overload from the declared
                // type, so changing a field's type changes its width on the stream.
                bw.Write(IDVDatabazi);
                bw.Write(this.AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                // Digit and Offset go out through the float overload, 4 bytes each, matching
                // ReadSingle.
                bw.Write(Digit);
                bw.Write(Offset);
                bw.Write(TypVeliciny);
                bw.Write(PoradVeliciny);
                bw.Write(TypStatistiky);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(Desetiny);

                // Returns the same stream, now positioned after this record, so calls can be
                // chained.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_BINSTAVDATA
        /// </summary>
        public class SCADA_BINSTAVDATA : SCADA_item
        {
            /// <summary>IDVDatabazi</summary>
            public ushort IDVDatabazi;

            /// <summary>
            /// Poradi bitu v 'Stav bytů actual'
            /// </summary>
            public ushort PoradiBituOkam;

            /// <summary>
            /// Poradi bitu v 'Stav bytů archív'
            /// </summary>
            public ushort PoradiBituArchiv;

            /// <summary>
            /// Poradi bitu v 'Stav bytů binární'
            /// </summary>
            public ushort PoradiBituBinar;

            /// <summary>
            /// Control of data
            /// </summary>
            public byte BitControl;

            /// <summary>Raw Array for Nazev</summary>
            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Nazev</summary>
            public string Nazev
            {
                // Decodes NazevRaw on every get instead of caching, so the string follows any
                // change to the array.
                get
                {
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set
                {
                    // The setter passes the existing NazevRaw to EntityFabric and never assigns
                    // the field, so any change stays inside the current array, and its length
                    // remains what Align or the last read left.
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            /// <summary>
            /// Poradi chyb
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

            /// <summary>
            /// Akce pri zmene 0 … nic
            /// 1 … hlášení (formátu “<Nazev_Binarni_Stav> <Text_pro_Log_0/1>”)
            /// </summary>
            public byte AkcePriZmene;

            /// <summary>Raw Array for TextProLog0</summary>
            [XmlIgnore]
            public byte[] TextProLog0Raw;

            /// <summary>TextProLog0</summary>
            public string TextProLog0
            {
                get
                {
                    // Decoded from TextProLog0Raw on each get, like Nazev.
                    return EntityFabric.GetString(TextProLog0Raw, null);
                }
                set
                {
                    // Works inside the existing TextProLog0Raw; the field reference itself is not
                    // replaced.
                    EntityFabric.StringToArray(value, TextProLog0Raw, null);
                }
            }

            /// <summary>Raw Array for TextProLog1</summary>
            [XmlIgnore]
            public byte[] TextProLog1Raw;

            /// <summary>TextProLog1</summary>
            public string TextProLog1
            {
                get
                {
                    // Decoded from TextProLog1Raw on each get.
                    return EntityFabric.GetString(TextProLog1Raw, null);
                }
                set
                {
                    // Works inside the existing TextProLog1Raw without replacing it.
                    EntityFabric.StringToArray(value, TextProLog1Raw, null);
                }
            }

            /// <summary>Store deserealized lenght of structure (may be different).</summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8 + 2 + 2 + 2 + 1 + 23 + 5 + 1 + 13 + 13;

            /// <summary>
            /// A parameterless constructor is required by XmlSerializer. Delka starts at its
            /// initializer, 8+2+2+2+1+23+5+1+13+13 = 70.
            /// </summary>
            public SCADA_BINSTAVDATA()
            {
            }

            /// <summary>
            /// Hands the stream to the SCADA_item constructor. C# runs field and property
            /// initializers such as Chyby and Delka before that base call, so they are already set
            /// whatever the base constructor does with the stream.
            /// </summary>
            public SCADA_BINSTAVDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                // The summary has no units part here, because this type holds no Jednotky text.
                string s = "";
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Nazev is asked for 23 bytes and both log texts for 13; these lengths set the
                // widths that the reads and writes below use.
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
                TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13);
                TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // Left undisposed so memStream stays open for base.Deserialize, Chyby and the
                // caller.
                BinaryReader br = new BinaryReader(memStream);
                // Must precede the reads, because the three raw reads size themselves from the
                // arrays Align prepares.
                Align();

                // The base consumes its bytes first; the four ushort bit-order fields follow at
                // the position it leaves.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                PoradiBituOkam = br.ReadUInt16();
                PoradiBituArchiv = br.ReadUInt16();
                PoradiBituBinar = br.ReadUInt16();
                BitControl = br.ReadByte();
                // A short stream yields a shorter NazevRaw here rather than an exception.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                // Chyby reads its own bytes from the middle of the record at the current position,
                // so its layout is part of this record's layout: whatever it consumes shifts
                // AkcePriZmene and both log texts.
                Chyby.Deserialize(memStream);
                AkcePriZmene = br.ReadByte();
                // The two log texts are read back to back, each with the width Align gave its
                // array.
                TextProLog0Raw = br.ReadBytes(TextProLog0Raw.Length);
                TextProLog1Raw = br.ReadBytes(TextProLog1Raw.Length);

                // Absolute position after the second log text, where the next record would begin.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligning first keeps the three text arrays at the widths Deserialize expects.
                Align();

                // Base part first, mirroring Deserialize.
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(PoradiBituOkam);
                bw.Write(PoradiBituArchiv);
                bw.Write(PoradiBituBinar);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                // Chyby writes itself at the same spot where Deserialize reads it, between
                // NazevRaw and AkcePriZmene.
                Chyby.Serialize(memStream);
                bw.Write(AkcePriZmene);
                bw.Write(TextProLog0Raw);
                bw.Write(TextProLog1Raw);

                // The same stream is returned, positioned after TextProLog1Raw.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_CITACDATA
        /// </summary>
        public class SCADA_CITACDATA : SCADA_item
        {
            public ushort IDVDatabazi;

            /// <summary>Address in RAM of actual data.</summary>
            public ushort AdrOkam;

            public ushort AdrArchiv;

            public byte BitControl;

            /// <summary>
            /// Kept out of XML; there the Nazev property carries the text, while the binary form
            /// writes this array.
            /// </summary>
            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Name</summary>
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            /// <summary>
            /// Excluded from XML in the same way; Jednotky carries its text.
            /// </summary>
            [XmlIgnore]
            public byte[] JednotkyRaw;

            /// <summary>Jednotky</summary>
            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(JednotkyRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, JednotkyRaw, null);
                }
            }

            /// <summary>
            /// An 8-byte double in this record, read with ReadDouble and written through the double
            /// overload.
            /// </summary>
            public double Digit;

            /// <summary>
            /// Výrobní cislo elektroměru – pomocná velicina pro integraci
            /// </summary>
            public uint VyrobniCislo;

            /// <summary>
            /// Poradi chyb
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();

            public ushort AdrDen;

            public ushort AdrMesic;

            public ushort AdrFakturacni;

            /// <summary>
            /// Výrobní cislo plynoměru
            /// </summary>
            [XmlIgnore]
            public byte[] VyrobniCisloPlynomeruTextRaw;

            /// <summary>
            /// Výrobní cislo plynoměru
            /// </summary>
            public string VyrobniCisloPlynomeruText
            {
                get
                {
                    // Decoded from the raw array on every get.
                    return EntityFabric.GetString(VyrobniCisloPlynomeruTextRaw, null);
                }
                set
                {
                    // Writes inside the existing array; after Align its width is whatever
                    // EntityFabric.Align returned for the requested 17.
                    EntityFabric.StringToArray(value, VyrobniCisloPlynomeruTextRaw, null);
                }
            }

            public byte Desetiny;

            public uint Pretoceni;

            /// <summary>
            /// Store deserealized lenght of structure (may be different).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 89;

            /// <summary>
            /// Used by XmlSerializer; here Delka starts at the literal 89 rather than at a sum.
            /// </summary>
            public SCADA_CITACDATA()
            {
            }

            /// <summary>
            /// Passes the stream to the base constructor; Chyby and Delka are initialized before
            /// that call runs.
            /// </summary>
            public SCADA_CITACDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                string s = "";
                // Besides the common parts, the summary adds VyrobniCislo and the decoded
                // VyrobniCisloPlynomeruText.
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky + ";Výrobní čislo: " + VyrobniCislo.ToString() + ";Výr. čislo plyn.: " + VyrobniCisloPlynomeruText;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Three text buffers are sized here: Jednotky to 8, Nazev to 23 and the gas meter
                // text to 17; all three widths drive the raw reads and writes below.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
                VyrobniCisloPlynomeruTextRaw = EntityFabric.Align(VyrobniCisloPlynomeruTextRaw, 17);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // Align has to run first, since three ReadBytes calls below take their counts from
                // these arrays.
                Align();

                // The base part comes first on the stream.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                this.AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // Eight bytes as a double, unlike ReadSingle for Digit in SCADA_ANALOGSTATDATA.
                Digit = br.ReadDouble();
                VyrobniCislo = br.ReadUInt32();
                // Chyby is read in place between VyrobniCislo and AdrDen, and everything after it
                // depends on how many bytes it takes.
                Chyby.Deserialize(memStream);
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                AdrFakturacni = br.ReadUInt16();
                // The gas meter text comes after the three address fields, not with the other
                // texts.
                VyrobniCisloPlynomeruTextRaw = br.ReadBytes(VyrobniCisloPlynomeruTextRaw.Length);
                Desetiny = br.ReadByte();
                // Pretoceni is the last field, a 4-byte uint.
                Pretoceni = br.ReadUInt32();

                // Absolute position after Pretoceni.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligns so the three text arrays are written at the widths Deserialize reads.
                Align();

                // Base part first, as in Deserialize.
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(this.AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                // The double overload writes 8 bytes.
                bw.Write(Digit);
                bw.Write(VyrobniCislo);
                // Written at the same point where Deserialize reads Chyby.
                Chyby.Serialize(memStream);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(AdrFakturacni);
                // Written after AdrFakturacni, matching the read order.
                bw.Write(VyrobniCisloPlynomeruTextRaw);
                bw.Write(Desetiny);
                bw.Write(Pretoceni);

                // Returns the caller's stream after Pretoceni.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_CITACNAHRDATA
        /// </summary>
        public class SCADA_CITACNAHRDATA : SCADA_item
        {
            public ushort IDVDatabazi;

            /// <summary>Address in RAM of actual data.</summary>
            public ushort AdrOkam;

            public ushort AdrArchiv;

            public byte BitControl;

            /// <summary>
            /// Not serialized to XML; Nazev stands in for it.
            /// </summary>
            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Name</summary>
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            [XmlIgnore]
            public byte[] JednotkyRaw;

            /// <summary>Jednotky</summary>
            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(JednotkyRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, JednotkyRaw, null);
                }
            }

            /// <summary>
            /// An 8-byte double, read with ReadDouble.
            /// </summary>
            public double Digit;

            /// <summary>
            /// A single byte on the stream, read between Digit and AdrDen.
            /// </summary>
            public byte PoradiCitace;

            public ushort AdrDen;

            public ushort AdrMesic;

            public ushort AdrFakturacni;

            public byte Desetiny;

            public uint Pretoceni;

            /// <summary>
            /// Store deserealized lenght of structure (may be different).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8 + 2 + 2 + 2 + 1 + 23 + 5 + 8 + 1 + 2 + 2 +2 + 1 + 4;

            /// <summary>
            /// Delka starts at 8+2+2+2+1+23+5+8+1+2+2+2+1+4 = 63.
            /// </summary>
            public SCADA_CITACNAHRDATA()
            {
            }

            /// <summary>
            /// The stream goes to the base constructor; initializers in this class run before it.
            /// </summary>
            public SCADA_CITACNAHRDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                string s = "";
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Only the two text buffers need sizing in this record: Jednotky to 8 and Nazev to
                // 23.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // Precedes the reads so that NazevRaw.Length and JednotkyRaw.Length are the
                // aligned widths.
                Align();

                // The base part is consumed before IDVDatabazi.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                this.AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // Nazev is read before Jednotky, the same order Serialize writes them.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // Digit is 8 bytes here, then PoradiCitace is 1 byte.
                Digit = br.ReadDouble();
                PoradiCitace = br.ReadByte();
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                AdrFakturacni = br.ReadUInt16();
                Desetiny = br.ReadByte();
                // Pretoceni closes this record as a 4-byte uint.
                Pretoceni = br.ReadUInt32();

                // Position after the record, not its length.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligns before writing so the text widths match what Deserialize reads.
                Align();

                // Base part first.
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(this.AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                // Double overload, 8 bytes, matching ReadDouble.
                bw.Write(Digit);
                bw.Write(PoradiCitace);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(AdrFakturacni);
                bw.Write(Desetiny);
                bw.Write(Pretoceni);

                // The caller's stream, positioned after Pretoceni.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_CITACPREPDATA
        /// </summary>
        public class SCADA_CITACPREPDATA : SCADA_item
        {
            public ushort IDVDatabazi;

            /// <summary>Address in RAM of actual data.</summary>
            public ushort AdrOkam;

            public ushort AdrArchiv;

            public byte BitControl;

            /// <summary>
            /// Raw Array of bytes for Nazev
            /// </summary>
            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Nazev</summary>
            public string Nazev
            {
                // Decoded from NazevRaw on every get.
                get {
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set {
                    // Changes the existing NazevRaw in place; the field reference stays the same.
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            [XmlIgnore]
            public byte[] JednotkyRaw;

            /// <summary>Jednotky</summary>
            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(JednotkyRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, JednotkyRaw, null);
                }
            }

            /// <summary>
            /// One byte, read directly after JednotkyRaw; this record has no Digit between the
            /// texts and the order bytes.
            /// </summary>
            public byte PoradiCitace;

            /// <summary>
            /// A second order byte that follows PoradiCitace.
            /// </summary>
            public byte PoradiPrepoctu;

            public ushort AdrDen;

            public ushort AdrMesic;

            public ushort AdrFakturacni;

            public byte Desetiny;

            /// <summary>
            /// Store deserealized lenght of structure (may be different).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8 + 2 + 2 + 2 + 1 + 23 + 5 + 1 + 1 + 2 + 2 + 2 + 1;

            /// <summary>
            /// Delka starts at 8+2+2+2+1+23+5+1+1+2+2+2+1 = 52.
            /// </summary>
            public SCADA_CITACPREPDATA()
            {
            }

            /// <summary>
            /// Delegates to the base constructor with the stream.
            /// </summary>
            public SCADA_CITACPREPDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                string s = "";
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Jednotky is sized to 8 and Nazev to 23, as in the other counter records.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // Align has to run before the raw reads size themselves from these arrays.
                Align();

                // The base part is read first.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                this.AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // Both texts are read at their aligned widths, Nazev first.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // PoradiCitace and PoradiPrepoctu are one byte each and follow the texts directly.
                PoradiCitace = br.ReadByte();
                PoradiPrepoctu = br.ReadByte();
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                AdrFakturacni = br.ReadUInt16();
                // Desetiny is the last field in this record.
                Desetiny = br.ReadByte();

                // Absolute position after Desetiny.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligns so that the written widths match the reads.
                Align();

                // Base part first.
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(this.AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                // Nazev then Jednotky, the same order as the reads.
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                // The two order bytes follow, as in Deserialize.
                bw.Write(PoradiCitace);
                bw.Write(PoradiPrepoctu);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(AdrFakturacni);
                bw.Write(Desetiny);

                // Returns the same stream after Desetiny.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_CITACPREPNAHRDATA
        /// </summary>
        public class SCADA_CITACPREPNAHRDATA : SCADA_item
        {
            public ushort IDVDatabazi;

            /// <summary>Address in RAM of actual data.</summary>
            public ushort AdrOkam;

            public ushort AdrArchiv;

            public byte BitControl;

            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Nazev</summary>
            public string Nazev
            {
                get
                {
                    // Decoded from NazevRaw on each get.
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set
                {
                    // Writes inside the current array without replacing it.
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            [XmlIgnore]
            public byte[] JednotkyRaw;

            /// <summary>Jednotky</summary>
            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(JednotkyRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, JednotkyRaw, null);
                }
            }

            /// <summary>
            /// A single order byte that takes the place of the two in SCADA_CITACPREPDATA.
            /// </summary>
            public byte PoradiCitacePrep;

            public ushort AdrDen;

            public ushort AdrMesic;

            public ushort AdrFakturacni;

            public byte Desetiny;

            /// <summary>
            /// Store deserealized lenght of structure (may be different).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8 + 2 + 2 + 2 + 1 + 23 + 5 + 1 + 2 + 2 +2 + 1;

            /// <summary>
            /// Delka starts at 8+2+2+2+1+23+5+1+2+2+2+1 = 51, one less than SCADA_CITACPREPDATA.
            /// </summary>
            public SCADA_CITACPREPNAHRDATA()
            {
            }

            /// <summary>
            /// Passes the stream to the base constructor.
            /// </summary>
            public SCADA_CITACPREPNAHRDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                string s = "";
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Sizes the two text buffers to 8 and 23 before any stream access.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }

            /// <summary>
            /// Deserialize
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                // Must run before the raw reads below use the array lengths.
                Align();

                // The base part comes first.
                base.Deserialize(memStream);

                IDVDatabazi = br.ReadUInt16();
                this.AdrOkam = br.ReadUInt16();
                AdrArchiv = br.ReadUInt16();
                BitControl = br.ReadByte();
                // Texts at their aligned widths, Nazev before Jednotky.
                NazevRaw = br.ReadBytes(NazevRaw.Length);
                JednotkyRaw = br.ReadBytes(JednotkyRaw.Length);
                // One byte, read directly after the texts.
                PoradiCitacePrep = br.ReadByte();
                AdrDen = br.ReadUInt16();
                AdrMesic = br.ReadUInt16();
                AdrFakturacni = br.ReadUInt16();
                Desetiny = br.ReadByte();

                // Absolute position after Desetiny.
                return memStream.Position;
            }

            /// <summary>
            /// Serialize
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter bw = new BinaryWriter(memStream);
                // Aligns so that the writes use the same widths as the reads.
                Align();

                // Base part first.
                base.Serialize(memStream);

                bw.Write(IDVDatabazi);
                bw.Write(this.AdrOkam);
                bw.Write(AdrArchiv);
                bw.Write(BitControl);
                bw.Write(NazevRaw);
                bw.Write(JednotkyRaw);
                // One byte, at the same point where Deserialize reads it.
                bw.Write(PoradiCitacePrep);
                bw.Write(AdrDen);
                bw.Write(AdrMesic);
                bw.Write(AdrFakturacni);
                bw.Write(Desetiny);

                // The caller's stream after Desetiny.
                return memStream;
            }
        }

        /// <summary>
        /// SCADA_CITACPREPTARIFDATA
        /// </summary>
        public partial class SCADA_CITACPREPTARIFDATA : SCADA_item
        {
            public ushort IDVDatabazi;

            /// <summary>Address in RAM of actual data.</summary>
            public ushort AdrOkam;

            public ushort AdrArchiv;

            public byte BitControl;

            [XmlIgnore]
            public byte[] NazevRaw;

            /// <summary>Nazev</summary>
            public string Nazev
            {
                get
                {
                    // Decoded from NazevRaw on every get.
                    return EntityFabric.GetString(NazevRaw, null);
                }
                set
                {
                    // Changes the existing array in place.
                    EntityFabric.StringToArray(value, NazevRaw, null);
                }
            }

            [XmlIgnore]
            public byte[] JednotkyRaw;

            /// <summary>Jednotky</summary>
            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(JednotkyRaw, null);
                }
                set
                {
                    EntityFabric.StringToArray(value, JednotkyRaw, null);
                }
            }

            /// <summary>
            /// One order byte, the same as in SCADA_CITACPREPNAHRDATA.
            /// </summary>
            public byte PoradiCitacePrep;

            /// <summary>
            /// Tarif is one more byte, which brings Delka back to the 52 of SCADA_CITACPREPDATA.
            /// </summary>
            public byte Tarif;

            public ushort AdrDen;

            public ushort AdrMesic;

            public ushort AdrFakturacni;

            public byte Desetiny;

            /// <summary>
            /// Store deserealized lenght of structure (may be different).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8 + 2 + 2 + 2 + 1 + 23 + 5 + 1 + 1 + 2 + 2 + 2 + 1;

            /// <summary>
            /// Delka starts at 8+2+2+2+1+23+5+1+1+2+2+2+1 = 52.
            /// </summary>
            public SCADA_CITACPREPTARIFDATA()
            {
            }

            /// <summary>
            /// Hands the stream to the base constructor after the initializers have run.
            /// </summary>
            public SCADA_CITACPREPTARIFDATA(MemoryStream memStream) : base(memStream) { }

            /// <summary>Returns a String that represents the current Object.</summary>
            public override string ToString()
            {
                string s = "";
                // Same summary shape as the other counter records; Tarif is not included.
                s = "Typ:" + Typ.ToString() + ";Cislo:" + Cislo.ToString() + ";Nazev: " + Nazev + ";Jednotky:" + Jednotky;
                return s;
            }

            /// <summary>
            /// Align
            /// </summary>
            public void Align()
            {
                // Sizes Jednotky to 8 and Nazev to 23; the string properties above decode whatever
                // these arrays hold.
                JednotkyRaw = EntityFabric.Align(JednotkyRaw, 8);
                NazevRaw = EntityFabric.Align(NazevRaw, 23);
            }
        }
    }
}
