/*
 * Converts several SCADA_item record types between their public fields and a fixed-width binary
 * block in a MemoryStream, and also exposes them to XmlSerializer. Each Deserialize and Serialize
 * first calls Align so the name and units byte arrays have fixed lengths, then lets the base class
 * read or write its part, then reads or writes the type's own fields in one fixed order with
 * BinaryReader and BinaryWriter, which use little-endian encoding. The stream carries no field
 * tags or length prefixes, so the two methods of a type must agree exactly in order and widths,
 * and the Delka constant grows with the layout. The raw arrays are hidden from XML; the string
 * properties Nazev and Jednotky carry the text instead, converted through EntityFabric. One type
 * nests a SCADA_PORADICHYB block that serializes itself into the same stream.
 */
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class SCADA_CITACPREPTARIFDATA : SCADA_item
        {
            /// <summary>
            /// Reads this record back in the same order Serialize writes it and returns the stream
            /// position after the last field, so a caller reading consecutive records can start the
            /// next one there.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                // The reader wraps memStream itself, so base.Deserialize and the reads below
                // advance one shared position; it is not disposed, because disposing a
                // BinaryReader also closes the stream it wraps, which the caller still uses.
                BinaryReader binReader = new BinaryReader(memStream);
                // Align has to run before any read: the two ReadBytes calls below take their
                // counts from NazevRaw.Length and JednotkyRaw.Length, so those arrays need their
                // fixed sizes first.
                Align();
                // The base part precedes this type's own fields in the stream, so this call must
                // come before the first ReadUInt16.
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                // ReadBytes does not throw when the stream ends early; it returns a shorter array,
                // and the next ReadByte or ReadUInt16 then throws EndOfStreamException with the
                // earlier fields already assigned.
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.JednotkyRaw = binReader.ReadBytes(this.JednotkyRaw.Length);
                this.PoradiCitacePrep = binReader.ReadByte();
                this.Tarif = binReader.ReadByte();
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                this.AdrFakturacni = binReader.ReadUInt16();
                this.Desetiny = binReader.ReadByte();
                // Layout after the base part: three ushorts, one byte, the name bytes, the units
                // bytes, two single bytes, three ushorts and a closing byte.
                return memStream.Position;
            }

            /// <summary>
            /// Mirror of Deserialize: every Write here must match a read there in order and type,
            /// because a single mismatch shifts every later value in this record and in any record
            /// that follows it.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                // Aligning before writing makes the name and units occupy their fixed widths in
                // the stream, whatever text was put into them through the properties.
                Align();
                // Writing the base part first matches the read order in Deserialize.
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                // BinaryWriter.Write(byte[]) writes the bytes with no length prefix, so the reader
                // finds where the units start only from the name array's length.
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.JednotkyRaw);
                binWriter.Write(this.PoradiCitacePrep);
                binWriter.Write(this.Tarif);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                binWriter.Write(this.AdrFakturacni);
                binWriter.Write(this.Desetiny);
                // The same stream is returned, positioned after the last field, so further records
                // can be appended to the same buffer.
                return memStream;
            }
        }

        /// <summary>
        /// Fixed-width binary record holding a name, units, a double and several ushort and byte
        /// fields; it is either rebuilt from a stream through the base constructor or created empty
        /// for XmlSerializer.
        /// </summary>
        public class SCADA_CITACROZDILDATA : SCADA_item
        {
            /// <summary>
            /// Public fields keep their binary order in Deserialize and Serialize; their
            /// declaration order does not affect the stream.
            /// </summary>
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            /// <summary>
            /// XmlIgnore keeps the raw bytes out of XML; XmlSerializer writes the public Nazev and
            /// Jednotky properties instead, which convert to and from these arrays.
            /// </summary>
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            /// <summary>
            /// Stored as 8 bytes; BinaryReader and BinaryWriter encode a double as IEEE 754 in
            /// little-endian order.
            /// </summary>
            public double Digit;
            public byte PoradiCitace;
            public ushort AdrDen;
            public ushort AdrMesic;
            public byte Desetiny;
            /// <summary>
            /// Hidden from debugger variable windows; the value is seen through Delka. The fields
            /// this class writes itself total 2+2+2+1+23+8+8+1+2+2+1 = 52 bytes with the name and
            /// units at the 23 and 8 passed to Align, and 57 is 5 more than that, so adding,
            /// removing or widening a field means changing this number too.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=57;

            /// <summary>
            /// XmlSerializer requires a public parameterless constructor; an object made this way
            /// has read nothing, and its raw arrays stay null until Align or Deserialize assigns
            /// them.
            /// </summary>
            public SCADA_CITACROZDILDATA()
            {
                // Jen kvuli XMLSerializeru
            }

            /// <summary>
            /// C# runs field initializers such as _Delka before the base constructor, so they
            /// already hold their values if that constructor reaches the overridden Deserialize;
            /// this body runs only afterwards.
            /// </summary>
            public SCADA_CITACROZDILDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }

            /// <summary>
            /// Text view of NazevRaw; both directions of the conversion are done by EntityFabric.
            /// </summary>
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    // The array reference is passed by value, so StringToArray can change the
                    // contents but cannot replace the array; NazevRaw keeps the same array and
                    // length.
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(this.JednotkyRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.JednotkyRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            /// <summary>
            /// Builds a one-line description from the base Typ and Cislo plus the name and units,
            /// decoded from the raw arrays through the properties.
            /// </summary>
            public override string ToString()
            {
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev + "'Jednotky:" + this.Jednotky;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.JednotkyRaw = EntityFabric.Align(this.JednotkyRaw,8);
                // The result is stored back because Deserialize reads exactly NazevRaw.Length
                // bytes; the 23 here sets the name's width in the stream, and changing it moves
                // every later field and needs a new Delka.
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                // Calling Align after the reads would be too late: NazevRaw.Length would come from
                // whatever array the object held, and on an object from the parameterless
                // constructor the null array throws NullReferenceException.
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                // Reads the name bytes and then the units bytes, 23 and 8 wide as passed to Align
                // just above; the result replaces the aligned array.
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.JednotkyRaw = binReader.ReadBytes(this.JednotkyRaw.Length);
                // Digit sits between the units and PoradiCitace and takes 8 bytes.
                this.Digit = binReader.ReadDouble();
                this.PoradiCitace = binReader.ReadByte();
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                this.Desetiny = binReader.ReadByte();
                // With the widths above, the returned position is 52 bytes past the end of the
                // base part.
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                Align();
                // Base part first, matching the read order in Deserialize.
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                // Name then units, raw and unprefixed, exactly NazevRaw.Length and
                // JednotkyRaw.Length bytes long after Align.
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.JednotkyRaw);
                binWriter.Write(this.Digit);
                binWriter.Write(this.PoradiCitace);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                binWriter.Write(this.Desetiny);
                // Returns the stream positioned just after Desetiny.
                return memStream;
            }
        }

        /// <summary>
        /// Same layout as SCADA_CITACROZDILDATA up to Digit; after it come three single bytes
        /// instead of one, then the two ushorts and Desetiny.
        /// </summary>
        public class SCADA_CITACSTATDATA : SCADA_item
        {
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            public double Digit;
            /// <summary>
            /// These three bytes are adjacent in the stream, so swapping two of them in only one of
            /// the two methods would silently exchange their values without any read error.
            /// </summary>
            public byte TypVeliciny;
            public byte PoradVeliciny;
            public byte TypStatistiky;
            public ushort AdrDen;
            public ushort AdrMesic;
            public byte Desetiny;
            /// <summary>
            /// Own fields total 2+2+2+1+23+8+8+1+1+1+2+2+1 = 54 bytes, and 59 keeps the same 5-byte
            /// difference as the other types in this document.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=59;

            /// <summary>
            /// Needed by XmlSerializer; no stream is read.
            /// </summary>
            public SCADA_CITACSTATDATA()
            {
                // Jen kvuli XMLSerializeru
            }
            public SCADA_CITACSTATDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }
            
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(this.JednotkyRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.JednotkyRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            public override string ToString()
            {
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev + "'Jednotky:" + this.Jednotky;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.JednotkyRaw = EntityFabric.Align(this.JednotkyRaw,8);
                // Only the name and units are resized; all other fields have fixed widths given by
                // their C# types.
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                // The name starts 7 bytes after the base part (2+2+2+1) and the name and units
                // together take 31 consecutive bytes.
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.JednotkyRaw = binReader.ReadBytes(this.JednotkyRaw.Length);
                this.Digit = binReader.ReadDouble();
                this.TypVeliciny = binReader.ReadByte();
                this.PoradVeliciny = binReader.ReadByte();
                // Read in the order TypVeliciny, PoradVeliciny, TypStatistiky, the same order
                // Serialize uses.
                this.TypStatistiky = binReader.ReadByte();
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                this.Desetiny = binReader.ReadByte();
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                // Aligning again here covers text set through Nazev or Jednotky since the last
                // read.
                Align();
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.JednotkyRaw);
                // Digit is written right after the units, as Deserialize expects.
                binWriter.Write(this.Digit);
                binWriter.Write(this.TypVeliciny);
                binWriter.Write(this.PoradVeliciny);
                binWriter.Write(this.TypStatistiky);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                binWriter.Write(this.Desetiny);
                return memStream;
            }
        }

        /// <summary>
        /// Counter record that adds a tariff byte, a third trailing ushort and a closing uint to
        /// the fields of SCADA_CITACROZDILDATA.
        /// </summary>
        public class SCADA_CITACTARIFDATA : SCADA_item
        {
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            /// <summary>
            /// Read and written as 8 bytes right after the units.
            /// </summary>
            public double Digit;
            public byte PoradiCitace;
            public byte Tarif;
            public ushort AdrDen;
            public ushort AdrMesic;
            public ushort AdrFakturacni;
            public byte Desetiny;
            /// <summary>
            /// Pretoceni is the last field in both directions, a 4-byte unsigned value.
            /// </summary>
            public uint Pretoceni;
            /// <summary>
            /// Own fields total 2+2+2+1+23+8+8+1+1+2+2+2+1+4 = 59 bytes, and 64 adds the same 5 as
            /// the other types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=64;

            public SCADA_CITACTARIFDATA()
            {
                // Jen kvuli XMLSerializeru
            }

            public SCADA_CITACTARIFDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }

            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            public string Jednotky
            {
                get
                {
                    return EntityFabric.GetString(this.JednotkyRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.JednotkyRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            public override string ToString()
            {
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev + "'Jednotky:" + this.Jednotky;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.JednotkyRaw = EntityFabric.Align(this.JednotkyRaw,8);
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                // Fixes the widths of both arrays before base.Deserialize and the reads below use
                // them.
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.JednotkyRaw = binReader.ReadBytes(this.JednotkyRaw.Length);
                this.Digit = binReader.ReadDouble();
                this.PoradiCitace = binReader.ReadByte();
                // Tarif directly follows PoradiCitace; both are single bytes.
                this.Tarif = binReader.ReadByte();
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                this.AdrFakturacni = binReader.ReadUInt16();
                this.Desetiny = binReader.ReadByte();
                // Needs four more bytes; if the stream ends after Desetiny, this throws
                // EndOfStreamException with every earlier field already assigned.
                this.Pretoceni = binReader.ReadUInt32();
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                Align();
                // Base part first, then the fields below in the same order Deserialize reads them.
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.JednotkyRaw);
                binWriter.Write(this.Digit);
                binWriter.Write(this.PoradiCitace);
                binWriter.Write(this.Tarif);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                binWriter.Write(this.AdrFakturacni);
                binWriter.Write(this.Desetiny);
                // Written last, matching the final ReadUInt32 in Deserialize.
                binWriter.Write(this.Pretoceni);
                return memStream;
            }
        }

        /// <summary>
        /// Record with a name but no units: only the name is aligned, and six uint masks follow the
        /// two ushorts after the name.
        /// </summary>
        public class SCADA_DIAGNOSTIKADATA : SCADA_item
        {
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            public ushort AdrDen;
            public ushort AdrMesic;
            /// <summary>
            /// The masks go through the stream in the order MaskaStatusu, MaskaAlarm, MaskaVolat,
            /// each with word 0 before word 1, 4 bytes apiece, 24 bytes in all.
            /// </summary>
            public uint MaskaStatusu0;
            public uint MaskaStatusu1;
            public uint MaskaAlarm0;
            public uint MaskaAlarm1;
            public uint MaskaVolat0;
            public uint MaskaVolat1;
            public ushort AdrFakturacni;
            /// <summary>
            /// Single closing byte of the record.
            /// </summary>
            public byte AkcePriZmene;
            /// <summary>
            /// Own fields total 2+2+2+1+23+2+2+24+2+1 = 61 bytes, and 66 adds the same 5 as the
            /// other types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=66;

            public SCADA_DIAGNOSTIKADATA()
            {
                // Jen kvuli XMLSerializeru
            }
            public SCADA_DIAGNOSTIKADATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }

            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            /// <summary>
            /// There is no units field, so the description holds only type, number and name.
            /// </summary>
            public override string ToString()
            {
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                // Only NazevRaw is aligned, because this record has no units array.
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                // AdrDen follows the name directly, since there is no units block in this layout.
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                // Six consecutive ReadUInt32 calls; their order has to match the six Writes in
                // Serialize.
                this.MaskaStatusu0 = binReader.ReadUInt32();
                this.MaskaStatusu1 = binReader.ReadUInt32();
                this.MaskaAlarm0 = binReader.ReadUInt32();
                this.MaskaAlarm1 = binReader.ReadUInt32();
                this.MaskaVolat0 = binReader.ReadUInt32();
                this.MaskaVolat1 = binReader.ReadUInt32();
                this.AdrFakturacni = binReader.ReadUInt16();
                this.AkcePriZmene = binReader.ReadByte();
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                // Same mask order as in Deserialize: status, alarm, volat, word 0 before word 1.
                binWriter.Write(this.MaskaStatusu0);
                binWriter.Write(this.MaskaStatusu1);
                binWriter.Write(this.MaskaAlarm0);
                binWriter.Write(this.MaskaAlarm1);
                binWriter.Write(this.MaskaVolat0);
                binWriter.Write(this.MaskaVolat1);
                binWriter.Write(this.AdrFakturacni);
                // Last byte of the record.
                binWriter.Write(this.AkcePriZmene);
                return memStream;
            }
        }

        /// <summary>
        /// Record with name and units but no double value; three single-byte fields follow the
        /// units, then three ushorts and Desetiny.
        /// </summary>
        public class SCADA_ENERGIEDATA : SCADA_item
        {
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            [XmlIgnore]
            public byte[] JednotkyRaw;
            /// <summary>
            /// Three adjacent bytes written and read in the order PoradiCitace, PoradiVyhrevnosti,
            /// PoradiPrepoctu.
            /// </summary>
            public byte PoradiCitace;
            public byte PoradiVyhrevnosti;
            public byte PoradiPrepoctu;
            public ushort AdrDen;
            public ushort AdrMesic;
            public ushort AdrFakturacni;
            public byte Desetiny;
            /// <summary>
            /// Own fields total 2+2+2+1+23+8+1+1+1+2+2+2+1 = 48 bytes, and 53 adds the same 5 as
            /// the other types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=53;

            public SCADA_ENERGIEDATA()
            {
                // Jen kvuli XMLSerializeru
            }
            public SCADA_ENERGIEDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }
            
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            public string Jednotky
            {
                get
                {
                    // Decodes the 8-byte units array through EntityFabric.
                    return EntityFabric.GetString(this.JednotkyRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.JednotkyRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            public override string ToString()
            {
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev + "'Jednotky:" + this.Jednotky;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.JednotkyRaw = EntityFabric.Align(this.JednotkyRaw,8);
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.AdrOkam = binReader.ReadUInt16();
                this.AdrArchiv = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                this.JednotkyRaw = binReader.ReadBytes(this.JednotkyRaw.Length);
                // Unlike the counter records, no double sits between the units and these three
                // bytes.
                this.PoradiCitace = binReader.ReadByte();
                this.PoradiVyhrevnosti = binReader.ReadByte();
                this.PoradiPrepoctu = binReader.ReadByte();
                this.AdrDen = binReader.ReadUInt16();
                this.AdrMesic = binReader.ReadUInt16();
                this.AdrFakturacni = binReader.ReadUInt16();
                this.Desetiny = binReader.ReadByte();
                // Returns the position after Desetiny, the last field.
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                // Align runs before base.Serialize, in the same order as in Deserialize.
                Align();
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.AdrOkam);
                binWriter.Write(this.AdrArchiv);
                binWriter.Write(this.BitControl);
                binWriter.Write(this.NazevRaw);
                binWriter.Write(this.JednotkyRaw);
                binWriter.Write(this.PoradiCitace);
                binWriter.Write(this.PoradiVyhrevnosti);
                binWriter.Write(this.PoradiPrepoctu);
                binWriter.Write(this.AdrDen);
                binWriter.Write(this.AdrMesic);
                binWriter.Write(this.AdrFakturacni);
                // Closing byte, written after AdrFakturacni as Deserialize expects.
                binWriter.Write(this.Desetiny);
                return memStream;
            }
        }

        /// <summary>
        /// Shortest own layout here: two ushorts, a byte and the name, followed by a nested
        /// SCADA_PORADICHYB that reads and writes its own bytes in the same stream.
        /// </summary>
        public class SCADA_KODVSTUPUDATA : SCADA_item
        {
            public ushort IDVDatabazi;
            /// <summary>
            /// Read and written as a 2-byte ushort directly after IDVDatabazi.
            /// </summary>
            public ushort PoradiBytuBinar;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            /// <summary>
            /// Created by the field initializer, so Chyby already exists when Deserialize runs,
            /// even when it runs from the base constructor, because field initializers run before
            /// base constructors.
            /// </summary>
            public SCADA_PORADICHYB Chyby = new SCADA_PORADICHYB();
            /// <summary>
            /// The fields before Chyby total 2+2+1+23 = 28 bytes; the other 11 of 39 cover the base
            /// part and whatever Chyby writes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=39;

            public SCADA_KODVSTUPUDATA()
            {
                // Jen kvuli XMLSerializeru
            }
            public SCADA_KODVSTUPUDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }

            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            public override string ToString()
            {
                // No units field, so only type, number and name appear.
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu nahrava svoje entity z datoveho toku.
            /// DULEZITE : Musim napsat i predek.Deserialize(memStream);
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                // Aligns the name before base.Deserialize, as in every type here.
                Align();
                base.Deserialize(memStream);
                this.IDVDatabazi = binReader.ReadUInt16();
                this.PoradiBytuBinar = binReader.ReadUInt16();
                this.BitControl = binReader.ReadByte();
                // The name is the last plain field before the nested block.
                this.NazevRaw = binReader.ReadBytes(this.NazevRaw.Length);
                // The return value of Chyby.Deserialize is discarded; this method returns
                // memStream.Position, which includes any bytes Chyby consumed from the shared
                // stream.
                this.Chyby.Deserialize(memStream);
                return memStream.Position;
            }

            /// <summary>
            /// Tato metoda obsahuje predpis jak container systemu serializuje svoje entity do datoveho streamu
            /// DULEZITE : Musim napsat i predek.Serialize(memStream);, pokud s tim pocitam
            /// </summary>
            /// <param name="memStream">Datovy tok dat</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                binWriter.Write(this.IDVDatabazi);
                binWriter.Write(this.PoradiBytuBinar);
                binWriter.Write(this.BitControl);
                binWriter.Write(this.NazevRaw);
                // Chyby writes after the name so its bytes sit where Deserialize expects them.
                this.Chyby.Serialize(memStream);
                // The returned stream is positioned after the nested block.
                return memStream;
            }
        }

        public partial class SCADA_KOEFPREPDATA : SCADA_item
        {
            /// <summary>
            /// Conversion-coefficient record with a name only: three selector bytes, three float
            /// fields and the usual closing ushorts and byte.
            /// </summary>
            public ushort IDVDatabazi;
            public ushort AdrOkam;
            public ushort AdrArchiv;
            public byte BitControl;
            [XmlIgnore]
            public byte[] NazevRaw;
            /// <summary>
            /// Three single-byte fields kept together in the binary layout.
            /// </summary>
            public byte PoradiAnaloguTlaku;
            public byte PoradiAnaloguTeploty;
            public byte ZpusobVypoctu;
            /// <summary>
            /// Each float is 4 bytes in binary form.
            /// </summary>
            public float NahradniTlak;
            public float NahradniTeplota;
            public float NahradniKompresibilita;
            public ushort AdrDen;
            public ushort AdrMesic;
            public byte Desetiny;
            /// <summary>
            /// The fields declared here total 2+2+2+1+23+1+1+1+4+4+4+2+2+1 = 50 bytes with a
            /// 23-byte name, and 55 is 5 more, matching the other types.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ushort _Delka=55;

            /// <summary>
            /// Needed by XmlSerializer; no stream is read.
            /// </summary>
            public SCADA_KOEFPREPDATA()
            {
                // Jen kvuli XMLSerializeru
            }
            /// <summary>
            /// Field initializers, including _Delka, run before the base constructor.
            /// </summary>
            public SCADA_KOEFPREPDATA(MemoryStream memStream)
                : base(memStream)
            {
                // Magic - tady se v konecnem dusledku volaji overridy (Deserialize) metody!
            }
            
            public string Nazev
            {
                get
                {
                    return EntityFabric.GetString(this.NazevRaw);
                }
                set
                {
                    // Writes into the existing NazevRaw array; its length stays as set by Align.
                    EntityFabric.StringToArray(value, this.NazevRaw);
                }
            }

            /// <summary>
            /// Délka dat
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka {get{return _Delka;}internal set{_Delka = value;}}

            public override string ToString()
            {
                // Describes the record by base type, number and decoded name.
                return "'Typ:" + this.Typ.ToString() + "' Č.:" + this.Cislo.ToString() +
                    "'Name:" + this.Nazev;
            }

            /// <summary>
            /// Zarovnani rucne predefinovatelych poli na koecny pocet bytu
            /// </summary>
            public void Align()
            {
                // zarovnani typu String pred  serializaci
                this.NazevRaw = EntityFabric.Align(this.NazevRaw, 23);
            }
        }

    }
}
