/*
 * Holds one snapshot of readings taken from the device: pressure, temperature, operating and
 * normalised volumes, flow rates, conversion factor, compressibility, board temperature and
 * battery state. Most quantities carry a decimal-place count and a UNIT byte. Deserialize and
 * Serialize walk the same fixed binary sequence and finish with the Cas time record. Neither calls
 * the base ZARIZENIDATA methods, so the record on the stream holds only these fields. After either
 * call, Delka holds the real byte count measured from StartPosition, so it can differ from its
 * initial value once Cas has been read or written.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Parametry STAR protokolu
    /// </summary>
    public partial class PARAM
    {
        /// <summary>
        /// Konfigurace pro načtení dat z reálného zařízení. Struktura musí být provedena pro zápis/čtení z/do konfiguračního souboru
        /// </summary>
        public class uELCORDATA : ZARIZENIDATA
        {
            #region Constructors
            /// <summary>
            /// Constructor
            /// </summary>
            public uELCORDATA()
            {
            }
            #endregion
            /// <summary>
            /// Caption of readed data
            /// </summary>
            public override string ToString()
            {
                // Builds a caption of six "name=value unit" pairs joined by commas. Values are
                // printed exactly as stored, and the Desetiny decimal counts are not applied. For
                // example, a Tlak of 1013 with unit kPa appears as "Tlak=1013 kPa".
                return "Tlak=" + Tlak.ToString() + " " + TlakTypJednotky.ToString() +
                       ", Teplota=" + Teplota.ToString() + " " + TeplotaTypJednotky.ToString() +
                       ", ProvozniObjem=" + ProvozniObjem.ToString() + " " + ProvozniObjemTypJednotky.ToString() +
                       ", NormovanyObjem=" + NormovanyObjem.ToString() + " " + NormovanyObjemTypJednotky.ToString() +
                       ", Prutok=" + Prutok.ToString() + " " + PrutokTypJednotky.ToString() +
                       ", NormovanyPrutok=" + NormovanyPrutok.ToString() + " " + NormovanyPrutokTypJednotky.ToString();
            } // ToString

            #region Publikace metod a vlastností

            /// <summary>
            /// Starts as an empty instance so that Serialize can run on a freshly built object.
            /// Deserialize replaces it with a new instance read from the stream.
            /// </summary>
            public DATETIMEFabric Cas = new DATETIMEFabric();
            /// <summary>
            /// Naměřený tlak
            /// </summary>
            public UInt16 Tlak;
            /// <summary>
            /// Rozsah tlaku - počátek
            /// </summary>
            public float TlakRozsahOd;
            /// <summary>
            /// Rozsah tlaku - konec
            /// </summary>
            public float TlakRozsahDo;
            /// <summary>
            /// Stored as a 4-byte float right after the pressure range, and read and written in
            /// that position. This class does nothing else with it.
            /// </summary>
            public float TlakDigit;
            /// <summary>
            /// Follows TlakDigit on the stream as another 4-byte float, just before TlakDesetiny.
            /// </summary>
            public float TlakOffset;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte TlakDesetiny;
            /// <summary>
            /// Jednotky tlaku
            /// </summary>
            public UNIT TlakTypJednotky;
            /// <summary>
            /// Naměřená teplota
            /// </summary>
            public UInt16 Teplota;
            /// <summary>
            /// Rozsah teploty - počátek
            /// </summary>
            public float TeplotaRozsahOd;
            /// <summary>
            /// Rozsah teploty - konec
            /// </summary>
            public float TeplotaRozsahDo;
            /// <summary>
            /// Same layout role as TlakDigit, placed after the temperature range.
            /// </summary>
            public float TeplotaDigit;
            /// <summary>
            /// Follows TeplotaDigit as a 4-byte float, just before TeplotaDesetiny.
            /// </summary>
            public float TeplotaOffset;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte TeplotaDesetiny;
            /// <summary>
            /// Jednotky teploty
            /// </summary>
            public UNIT TeplotaTypJednotky;
            /// <summary>
            /// An 8-byte double on the stream, followed by ProvozniObjemDigit, then its decimal
            /// count and unit.
            /// </summary>
            public double ProvozniObjem;
            /// <summary>
            /// Also 8 bytes. Only the main volumes carry a Digit value; the Nahr volumes below have
            /// none.
            /// </summary>
            public double ProvozniObjemDigit;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte ProvozniObjemDesetiny;
            /// <summary>
            /// Jednotky provozního objemu
            /// </summary>
            public UNIT ProvozniObjemTypJednotky;
            /// <summary>
            /// Same 8 + 8 + 1 + 1 byte group as the operating volume, 18 bytes in all.
            /// </summary>
            public double NormovanyObjem;
            /// <summary>
            /// Second double of the normalised-volume group.
            /// </summary>
            public double NormovanyObjemDigit;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte NormovanyObjemDesetiny;
            /// <summary>
            /// Jednotky normovaného objemu
            /// </summary>
            public UNIT NormovanyObjemTypJednotky;
            /// <summary>
            /// Only 10 bytes on the stream: one double, then its decimal count and unit.
            /// </summary>
            public double ProvozniObjemNahr;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte ProvozniObjemNahrDesetiny;
            /// <summary>
            /// Jednotky provozního objemu nahrávaný
            /// </summary>
            public UNIT ProvozniObjemNahrTypJednotky;
            /// <summary>
            /// Same 10-byte layout as ProvozniObjemNahr.
            /// </summary>
            public double NormovanyObjemNahr;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte NormovanyObjemNahrDesetiny;
            /// <summary>
            /// Jednotky normovaného objemu nahrávaný
            /// </summary>
            public UNIT NormovanyObjemNahrTypJednotky;
            /// <summary>
            /// A 4-byte float followed by its decimal count and unit, 6 bytes in all.
            /// </summary>
            public float Prutok;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte PrutokDesetiny;
            /// <summary>
            /// Jednotky průtoku
            /// </summary>
            public UNIT PrutokTypJednotky;
            /// <summary>
            /// Same 6-byte layout as Prutok.
            /// </summary>
            public float NormovanyPrutok;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte NormovanyPrutokDesetiny;
            /// <summary>
            /// Jednotky normovaného průtoku
            /// </summary>
            public UNIT NormovanyPrutokTypJednotky;
            /// <summary>
            /// A 4-byte float plus a decimal count, with no unit byte.
            /// </summary>
            public float PrepocitavaciCislo;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte PrepocitavaciCisloDesetiny;
            /// <summary>
            /// Same 5-byte layout as PrepocitavaciCislo, with no unit byte.
            /// </summary>
            public float Kompresibilita;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte KompresibilitaDesetiny;
            /// <summary>
            /// Teplota plošného spoje
            /// </summary>
            public float TeplotaPristroje;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte TeplotaPristrojeDesetiny;
            /// <summary>
            /// Jednotky teploty přístroje
            /// </summary>
            public UNIT TeplotaPristrojeTypJednotky;
            /// <summary>
            /// Napětí na baterii
            /// </summary>
            public float NapetiBaterie;
            /// <summary>
            /// Počet desetinných míst
            /// </summary>
            public byte NapetiBaterieDesetiny;
            /// <summary>
            /// Jednotky napětí na baterii
            /// </summary>
            public UNIT NapetiBaterieTypJednotky;
            /// <summary>
            /// Kapacita baterie
            /// </summary>
            public byte KapacitaBaterie;
            #endregion Publikace metod a vlastností
            /// <summary>
            /// Object data length
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 137;

            /// <summary>
            /// Načtení dat z proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            /// <returns>Aktuální pozice v proudu po načtení</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                // Records where this record begins, so that Delka can later be computed as the
                // number of bytes consumed.
                StartPosition = memStream.Position;
                // This is the host's local clock at the moment of reading, not a value from the
                // stream. The device's own time comes from Cas at the end.
                TimeStamp = DateTime.Now;
                // The read order must stay identical to the write order in Serialize. Any change
                // shifts every field that follows. Multi-byte values are little-endian, as
                // BinaryReader always reads them.
                Tlak = reader.ReadUInt16();
                TlakRozsahOd = reader.ReadSingle();
                TlakRozsahDo = reader.ReadSingle();
                TlakDigit = reader.ReadSingle();
                TlakOffset = reader.ReadSingle();
                TlakDesetiny = reader.ReadByte();
                // The byte is cast straight to UNIT with no range check, so a value without a
                // named member still becomes a UNIT.
                TlakTypJednotky = (UNIT)(reader.ReadByte());
                Teplota = reader.ReadUInt16();
                TeplotaRozsahOd = reader.ReadSingle();
                TeplotaRozsahDo = reader.ReadSingle();
                TeplotaDigit = reader.ReadSingle();
                TeplotaOffset = reader.ReadSingle();
                TeplotaDesetiny = reader.ReadByte();
                TeplotaTypJednotky = (UNIT)(reader.ReadByte());
                // From here on, the volume fields are 8-byte doubles.
                ProvozniObjem = reader.ReadDouble();
                ProvozniObjemDigit = reader.ReadDouble();
                ProvozniObjemDesetiny = reader.ReadByte();
                ProvozniObjemTypJednotky = (UNIT)(reader.ReadByte());
                NormovanyObjem = reader.ReadDouble();
                NormovanyObjemDigit = reader.ReadDouble();
                NormovanyObjemDesetiny = reader.ReadByte();
                NormovanyObjemTypJednotky = (UNIT)(reader.ReadByte());
                // No Digit value is read for this volume, unlike the two main volumes above.
                ProvozniObjemNahr = reader.ReadDouble();
                ProvozniObjemNahrDesetiny = reader.ReadByte();
                ProvozniObjemNahrTypJednotky = (UNIT)(reader.ReadByte());
                NormovanyObjemNahr = reader.ReadDouble();
                NormovanyObjemNahrDesetiny = reader.ReadByte();
                NormovanyObjemNahrTypJednotky = (UNIT)(reader.ReadByte());
                Prutok = reader.ReadSingle();
                PrutokDesetiny = reader.ReadByte();
                PrutokTypJednotky = (UNIT)(reader.ReadByte());
                NormovanyPrutok = reader.ReadSingle();
                NormovanyPrutokDesetiny = reader.ReadByte();
                NormovanyPrutokTypJednotky = (UNIT)(reader.ReadByte());
                PrepocitavaciCislo = reader.ReadSingle();
                PrepocitavaciCisloDesetiny = reader.ReadByte();
                Kompresibilita = reader.ReadSingle();
                KompresibilitaDesetiny = reader.ReadByte();
                TeplotaPristroje = reader.ReadSingle();
                TeplotaPristrojeDesetiny = reader.ReadByte();
                TeplotaPristrojeTypJednotky = (UNIT)(reader.ReadByte());
                NapetiBaterie = reader.ReadSingle();
                NapetiBaterieDesetiny = reader.ReadByte();
                NapetiBaterieTypJednotky = (UNIT)(reader.ReadByte());
                // A single byte, with no decimal count or unit.
                KapacitaBaterie = reader.ReadByte();
                // The time record is read last, from the current position, and consumes however
                // many bytes DATETIMEFabric reads.
                Cas = new DATETIMEFabric(memStream);
                // The fields before Cas total 131 bytes (2+16+2 for pressure, the same for
                // temperature, 18+18 for the volumes, 10+10, 6+6, 5+5, 6+6, and 1). Whatever Cas
                // reads is added on top. The result overwrites the default Delka.
                Delka = (ushort)(memStream.Position - StartPosition);
                // Returns the position just past this record, so the caller can continue reading
                // the next object.
                return memStream.Position;
            }

            /// <summary>
            /// Zápis dat do proudu
            /// </summary>
            /// <param name="memStream">Proud</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                // Marks the start of the written record, used below to measure its length.
                StartPosition = memStream.Position;
                // Refreshed on every write as well, with the host's current time.
                TimeStamp = DateTime.Now;
                // Mirrors Deserialize field for field. Adding or moving a field here must be
                // matched there, or round trips misalign.
                writer.Write(Tlak);
                writer.Write(TlakRozsahOd);
                writer.Write(TlakRozsahDo);
                writer.Write(TlakDigit);
                writer.Write(TlakOffset);
                writer.Write(TlakDesetiny);
                // Units are written as single bytes, which matches the byte read in Deserialize.
                writer.Write((byte)TlakTypJednotky);
                writer.Write(Teplota);
                writer.Write(TeplotaRozsahOd);
                writer.Write(TeplotaRozsahDo);
                writer.Write(TeplotaDigit);
                writer.Write(TeplotaOffset);
                writer.Write(TeplotaDesetiny);
                writer.Write((byte)TeplotaTypJednotky);
                writer.Write(ProvozniObjem);
                writer.Write(ProvozniObjemDigit);
                writer.Write(ProvozniObjemDesetiny);
                writer.Write((byte)ProvozniObjemTypJednotky);
                writer.Write(NormovanyObjem);
                writer.Write(NormovanyObjemDigit);
                writer.Write(NormovanyObjemDesetiny);
                writer.Write((byte)NormovanyObjemTypJednotky);
                // No Digit value is written for the Nahr volumes, matching the read side.
                writer.Write(ProvozniObjemNahr);
                writer.Write(ProvozniObjemNahrDesetiny);
                writer.Write((byte)ProvozniObjemNahrTypJednotky);
                writer.Write(NormovanyObjemNahr);
                writer.Write(NormovanyObjemNahrDesetiny);
                writer.Write((byte)NormovanyObjemNahrTypJednotky);
                writer.Write(Prutok);
                writer.Write(PrutokDesetiny);
                writer.Write((byte)PrutokTypJednotky);
                writer.Write(NormovanyPrutok);
                writer.Write(NormovanyPrutokDesetiny);
                writer.Write((byte)NormovanyPrutokTypJednotky);
                writer.Write(PrepocitavaciCislo);
                writer.Write(PrepocitavaciCisloDesetiny);
                writer.Write(Kompresibilita);
                writer.Write(KompresibilitaDesetiny);
                writer.Write(TeplotaPristroje);
                writer.Write(TeplotaPristrojeDesetiny);
                writer.Write((byte)TeplotaPristrojeTypJednotky);
                writer.Write(NapetiBaterie);
                writer.Write(NapetiBaterieDesetiny);
                writer.Write((byte)NapetiBaterieTypJednotky);
                writer.Write(KapacitaBaterie);
                // Appends the time record last, at the current stream position, as Deserialize
                // expects.
                Cas.Serialize(memStream);
                // Delka becomes the number of bytes actually written since StartPosition, 131 plus
                // the length of Cas. No ZapisDelku call follows, so no separate length value is
                // written.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }
    }
}
