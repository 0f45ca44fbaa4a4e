/*
 * Reads and writes the binary images of several device parameter tables: a
 * pressure-and-temperature sensor EEPROM, a flat parameter block, a two-byte pulse setting, a
 * barometer calibration block and gas-meter correction tables. Each Deserialize records
 * StartPosition and TimeStamp, then reads the fields in a fixed order. Each Serialize writes the
 * same fields back in the same order, so the two methods must be changed together. Most tables
 * keep a raw Data copy and a TabulkaPlatna byte that is 0xA5 when valid and cleared when the
 * stored SUM differs from ComputeSUM. The sensor classes also supply digit/offset pairs and RAM
 * addresses for calibration.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System;

namespace Obvivo.Comms.Core.DataFabric {
    public partial class PARAM {
        /// <summary>
        /// Analogové čidlo tlaku a teploty
        /// </summary>
        public partial class ANALOGEEPROMTLAKTEPLOTA: EntityModul {
            /// <summary>
            /// Naměřená teplota
            /// </summary>
            public float TeplotaNamereno { get { return Teplota * TeplotaDigit + TeplotaOffset; } }
            /// <summary>
            /// XmlArrayItem only names the XML item elements. The binary format always carries
            /// exactly 25 pressure coefficients, because Align resizes the array to 25 before each
            /// read or write.
            /// </summary>
            [XmlArrayItem("TlakKalibKoef")]
            public float[] TlakKalibKoef = new float[25];
            /// <summary>
            /// Fifteen temperature coefficients. They appear in the binary image only when Data is
            /// longer than 228 bytes; in the shorter layout they keep whatever values they already
            /// had.
            /// </summary>
            [XmlArrayItem("TeplotaKalibKoef")]
            public float[] TeplotaKalibKoef = new float[15];

            /// <summary>
            /// Excluded from XML. Unlike ELCOREEPROM and FLASHBAROM, this class's Deserialize does
            /// not overwrite the initial 322.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka {get; internal set;} = 322;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public ANALOGEEPROMTLAKTEPLOTA() { }
            /// <summary>
            /// Konstruktor deserializátor
            /// </summary>
            public ANALOGEEPROMTLAKTEPLOTA(MemoryStream memStream) { Deserialize(memStream); }
            /// <summary>
            /// Konstruktor deserializátor(pole v HEX)
            /// </summary>
            public ANALOGEEPROMTLAKTEPLOTA(byte[] Buff, int offset = 0) {
                // The stream spans the whole buffer and starts at offset, so Deserialize records
                // StartPosition as that offset and not as zero.
                MemoryStream memStream = new MemoryStream(Buff);
                memStream.Position = offset;
                Deserialize(memStream);
            }
            /// <summary>
            /// Textova informace
            /// </summary>
            public override string ToString() {
                // The fields named here are declared in another part of this partial class.
                return "VyrobniCislo=" + VyrobniCislo + ", TypSnimace=" + TypSnimace + ", TlakTypJednotky=" + TlakTypJednotky
                    + ", TlakDolniMer=" + TlakDolniMer + ", TlakHorniMer=" + TlakHorniMer + ", TeplotaTypJednotky=" + TeplotaTypJednotky
                    + ", TeplotaDolniMer=" + TeplotaDolniMer + ", TeplotaHorniMer=" + TeplotaHorniMer + ", Adresa=" + Adresa + ", Status=" + Status;
            }
            /// <summary>
            /// Umaže aktuální hodnoty kanálů
            /// </summary>
            public override void ClearKanaly() { }
            /// <summary>
            /// Nahrazení adres objektů
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew) {
                // Both stored target addresses get the same replacement, so a renumbered object is
                // updated for the pressure and the temperature readings together.
                AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaOkamzitychHodnotTeploty.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Vrací list všech položek s cílovými adresami objektu
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList() {
                // Meno is set on every call so that each returned entry can be told apart by name;
                // the list always holds these two entries, pressure first.
                AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                AdresaOkamzitychHodnotTeploty.Meno = "AdresaOkamzitychHodnotTeploty";
                return new List<ADRESATYPCISLO> { AdresaOkamzitychHodnot, AdresaOkamzitychHodnotTeploty };
            }
            /// <summary>
            ///  Vrací hodnotu digit a offsetu
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset) {
                // Vstup 0 selects the pressure channel and 1 the temperature channel. Any other
                // value leaves the caller's ref arguments unchanged.
                if (analog.Vstup == 0) {
                    _digit = TlakDigit;
                    _offset = TlakOffset;
                }
                if (analog.Vstup == 1) {
                    _digit = TeplotaDigit;
                    _offset = TeplotaOffset;
                }
            }
            /// <summary>
            /// Nastavi digit a offset
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset) {
                // Mirrors GetDigitOffset; a Vstup other than 0 or 1 changes nothing.
                if (analog.Vstup == 0) {
                    TlakDigit = _digit;
                    TlakOffset = _offset;
                }
                if (analog.Vstup == 1) {
                    TeplotaDigit = _digit;
                    TeplotaOffset = _offset;
                }
            }
            /// <summary>
            /// Data kalibrace
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref UInt16 AdresaRAM) {
                // Serializes the whole table into a fresh stream and takes the calibration slice
                // from it, so the bytes reflect the current field values rather than the last Data
                // copy.
                BinaryReader V = new BinaryReader(Serialize());
                // For any other Vstup, AdresaRAM keeps the value the caller passed in.
                if (analog.Vstup == 0) { AdresaRAM = 0xEC; }
                if (analog.Vstup == 1) { AdresaRAM = 0xF4; }
                // In the layout with a length prefix and a temperature table, TlakOffset begins at
                // stream position 238. That is 0xEC + 2, so the 2 skips the prefix. The 8 bytes
                // read are the offset and digit floats: pressure gives 238..245, temperature 0xF4
                // + 2 = 246..253.
                V.BaseStream.Position = AdresaRAM + 2;
                return V.ReadBytes(8);
            }
            /// <summary>
            /// Adresa cidla
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog) { return 11; }
            /// <summary>
            /// Adresa aktualní hodnoty (jiná než digit a ofset)
            /// </summary>
            public override UInt32 AdresaActual(VELICINADATA analog) {
                // In the 228-byte layout, Tlak and Teplota sit at Data offsets 216 (0xD8) and 218
                // (0xDA).
                if (analog.Vstup == 0) { return 0xD8; }
                if (analog.Vstup == 1) { return 0xDA; }
                // Any other Vstup yields 0.
                return 0;
            }
            /// <summary>
            /// Seřadí položky
            /// </summary>
            public void Align() {
                // Called before each parse and write so that the fixed-size byte arrays have the
                // lengths that ReadBytes and Write rely on.
                Align(ref VerzeHWRaw, 2);
                Align(ref VerzeSWRaw, 2);
                Align(ref Nevyuzito, 2);
                Align(ref Nevyuzito2, 24);
                Align(ref Nevyuzito3, 4);
                Align(ref Nevyuzito4, 4);
                Align(ref Nevyuzito5, 2);
                // Array.Resize truncates or zero-pads, and it creates the array if it is null.
                // This restores the exact coefficient counts even after an XML load has supplied a
                // different number of items.
                Array.Resize(ref TlakKalibKoef, 25);
                Array.Resize(ref TeplotaKalibKoef, 15);
            }
            /// <summary>
            /// Zjistí podle verze SW čidla, zda jde o nové čidlo
            /// </summary>
            public bool NoveCidlo(MemoryStream memStream) {
                // Peeks ahead without consuming input: skips 4 bytes and reads two. With a 2-byte
                // length prefix, offset 4 lands on VerzeSWRaw.
                memStream.Position += 4;
                // For example, bytes 3 and 7 give 3 * 100 + 7 = 307, which counts as the new
                // sensor; 3 and 6 give 306, which does not.
                int verze = memStream.ReadByte() * 100 + memStream.ReadByte();
                // Moves back over the 4 skipped and 2 read bytes, so the caller resumes at the
                // original position.
                memStream.Position -= 6;
                // When OwnerTreeStructure is null, the lifted comparison is false, so only the
                // version decides.
                return verze >= 307 || OwnerTreeStructure?.ConstParam.TypSW == TYPSW.TypSW_picoELCORLite;
            }
            /// <summary>
            /// Deserializuje položku z proudu
            /// </summary>
            public override long Deserialize(MemoryStream memStream) {
                BinaryReader V = new BinaryReader(memStream);
                // Saved so the checksum range and the end-of-read arithmetic can be measured from
                // the table's first byte.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                // Must run before the length read below, because it decides whether a 2-byte
                // length prefix is present.
                JeNoveCidlo = NoveCidlo(memStream);
                // A new sensor is read as a little-endian length followed by that many bytes; any
                // other sensor is read as exactly 228 bytes. Data.Length later selects the layout:
                // above 228 adds the temperature table, and 228 or less adds the checksum tail.
                Data = V.ReadBytes(JeNoveCidlo ? V.ReadUInt16() : 228);
                // Rewinds over the copied bytes, leaving any prefix consumed, so the field parse
                // below re-reads the same bytes that Data holds.
                memStream.Position -= Data.Length;
                VerzeHWRaw = V.ReadBytes(VerzeHWRaw.Length);
                VerzeSWRaw = V.ReadBytes(VerzeHWRaw.Length);
                // Multi-byte integers go through PelmelioConvert.ProhodLong/ProhodShort, and
                // Serialize applies the same calls, so reading and writing stay symmetric.
                VyrobniCislo = PelmelioConvert.ProhodLong(V.ReadUInt32());
                TypSnimace = PelmelioConvert.ProhodShort(V.ReadUInt16());
                Nevyuzito = V.ReadBytes(Nevyuzito.Length);
                TlakTypJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(V.ReadUInt16());
                // Floats in this table are 4-byte values converted by
                // PelmelioConvert.MidaraFloatToFloat. They are not read with
                // BinaryReader.ReadSingle as they are in ELCOREEPROM.
                TlakDolniPrac = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TlakHorniPrac = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TlakDolniMer = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TlakHorniMer = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaTypJednotky = (Enums.UNIT)PelmelioConvert.ProhodShort(V.ReadUInt16());
                TeplotaDolniPrac = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaHorniPrac = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaDolniMer = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaHorniMer = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                Nevyuzito2 = V.ReadBytes(Nevyuzito2.Length);
                // A 16-bit field of which only the low byte is kept.
                TlakTypVypoctu = (byte)PelmelioConvert.ProhodShort(V.ReadUInt16());
                for (int i = 0; i < TlakKalibKoef.Length; i++) {
                    TlakKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                }
                // The temperature calculation type and its 15 coefficients exist only in the
                // longer image. The pressure table before them is always 25 coefficients.
                if (Data.Length > 228) {
                    TeplotaTypVypoctu = (byte)PelmelioConvert.ProhodShort(V.ReadUInt16());
                    for (int i = 0; i < TeplotaKalibKoef.Length; i++) {
                        TeplotaKalibKoef[i] = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                    }
                }
                // In the long layout these start at Data offset 236 (0xEC), which KalibData uses
                // as its RAM address.
                TlakOffset = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TlakDigit = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaOffset = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                TeplotaDigit = PelmelioConvert.MidaraFloatToFloat(V.ReadBytes(4), 0);
                Adresa = PelmelioConvert.ProhodShort(V.ReadUInt16());
                Skupina = PelmelioConvert.ProhodShort(V.ReadUInt16());
                RezimPoZapnuti = PelmelioConvert.ProhodShort(V.ReadUInt16());
                Nevyuzito3 = V.ReadBytes(Nevyuzito3.Length);
                Heslo = PelmelioConvert.ProhodLong(V.ReadUInt32());
                Nevyuzito4 = V.ReadBytes(Nevyuzito4.Length);
                Up = PelmelioConvert.ProhodShort(V.ReadInt16());
                Ut = PelmelioConvert.ProhodShort(V.ReadInt16());
                Ur = PelmelioConvert.ProhodShort(V.ReadInt16());
                Nevyuzito5 = V.ReadBytes(Nevyuzito5.Length);
                Tlak = PelmelioConvert.ProhodShort(V.ReadUInt16());
                Teplota = PelmelioConvert.ProhodShort(V.ReadUInt16());
                Status = PelmelioConvert.ProhodShort(V.ReadUInt16());
                // Only the short layout carries a second Nevyuzito4 block and a checksum. The long
                // layout leaves TabulkaPlatna and SUM as they were.
                if (Data.Length <= 228) {
                    Nevyuzito4 = V.ReadBytes(Nevyuzito4.Length);
                    SUM = PelmelioConvert.ProhodShort(V.ReadUInt16());
                    // The table is marked valid first, then invalidated if the checksum fails.
                    TabulkaPlatna = 0xA5;
                    // The checksum range starts 2 bytes after StartPosition and ends just before
                    // the two SUM bytes; Serialize passes the same bounds.
                    if (SUM != ComputeSUM(memStream, StartPosition + 2, memStream.Position - 2)) { TabulkaPlatna = 0; }
                }
                // Returns the end position; in the short layout this is StartPosition + 228.
                return memStream.Position;
            }
            /// <summary>
            /// Serializuje položku do proudu
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream) {
                // Writes with BinaryWriter on the caller's stream and starts at its current
                // position.
                BinaryWriter V = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Set before writing so the serialized table is always marked valid.
                TabulkaPlatna = 0xA5;
                // Fixes the array lengths so the written image has the same size as the read one.
                Align();
                // The prefix carries the length of the previous Data, so Data must already hold an
                // image whose length matches the layout written below.
                if (JeNoveCidlo) { V.Write((ushort)Data.Length); }
                V.Write(VerzeHWRaw);
                V.Write(VerzeSWRaw);
                V.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
                V.Write(PelmelioConvert.ProhodShort(TypSnimace));
                V.Write(Nevyuzito);
                // The unit enum is written through a byte, so only its low 8 bits survive.
                V.Write(PelmelioConvert.ProhodShort((short)(byte)TlakTypJednotky));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniPrac));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniPrac));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakDolniMer));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakHorniMer));
                V.Write(PelmelioConvert.ProhodShort((short)(byte)TeplotaTypJednotky));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniPrac));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniPrac));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDolniMer));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaHorniMer));
                V.Write(Nevyuzito2);
                V.Write(PelmelioConvert.ProhodShort((short)TlakTypVypoctu));
                foreach (float koef in TlakKalibKoef) {
                    V.Write(PelmelioConvert.FloatToMidaraFloat(koef));
                }
                // The same Data.Length test as in Deserialize decides whether the temperature
                // table is written, so the layout follows the last image read or built.
                if (Data.Length > 228) {
                    V.Write(PelmelioConvert.ProhodShort((short)TeplotaTypVypoctu));
                    foreach (float koef in TeplotaKalibKoef) {
                        V.Write(PelmelioConvert.FloatToMidaraFloat(koef));
                    }
                }
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakOffset));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TlakDigit));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaOffset));
                V.Write(PelmelioConvert.FloatToMidaraFloat(TeplotaDigit));
                V.Write(PelmelioConvert.ProhodShort(Adresa));
                V.Write(PelmelioConvert.ProhodShort(Skupina));
                V.Write(PelmelioConvert.ProhodShort(RezimPoZapnuti));
                V.Write(Nevyuzito3);
                V.Write(PelmelioConvert.ProhodLong(Heslo));
                V.Write(Nevyuzito4);
                V.Write(PelmelioConvert.ProhodShort(Up));
                V.Write(PelmelioConvert.ProhodShort(Ut));
                V.Write(PelmelioConvert.ProhodShort(Ur));
                V.Write(Nevyuzito5);
                V.Write(PelmelioConvert.ProhodShort(Tlak));
                V.Write(PelmelioConvert.ProhodShort(Teplota));
                V.Write(PelmelioConvert.ProhodShort(Status));
                // The short layout repeats the Nevyuzito4 bytes before the checksum, mirroring
                // Deserialize.
                if (Data.Length <= 228) {
                    V.Write(Nevyuzito4);
                    // The stream position here is just before SUM, so the range matches the one
                    // Deserialize checks. The new SUM is stored in the field and also written.
                    V.Write(PelmelioConvert.ProhodShort(SUM = ComputeSUM(memStream, StartPosition + 2, memStream.Position)));
                }
                // Skips the 2-byte length prefix when present, so Data holds only the table body,
                // as it does after Deserialize.
                long zacatekDat = StartPosition + (JeNoveCidlo ? 2 : 0);
                // For the long layout this is 284 bytes (286 written, minus the prefix).
                Data = new byte[memStream.Position - zacatekDat];
                memStream.Position = zacatekDat;
                // Reading Data back leaves the stream positioned at the end of the written table.
                memStream.Read(Data, 0, Data.Length);
                return memStream;
            }
        }

        /// <summary>
        /// Struktura TABULKA HODNOT pro MODUL PROTOKOLU
        /// </summary>
        public class ELCOREEPROM: EntityFabric {
            /// <summary>
            /// Fixed 12-byte text fields, excluded from XML; the string properties below expose
            /// them instead.
            /// </summary>
            [XmlIgnore]
            public byte[] vc_teploRaw = new byte[12];
            [XmlIgnore]
            public byte[] vc_tlakRaw = new byte[12];
            [XmlIgnore]
            public byte[] vc_plynRaw = new byte[12];
            [XmlIgnore]
            public byte[] vc_prepRaw = new byte[12];
            [XmlIgnore]
            public byte[] customerRaw = new byte[12];
            // flags section denote data priority
            public byte q_kompres;
            public byte q_teplo;
            public byte q_tlak;
            public byte q_disp;
            public byte q_imp;
            public byte  sthod;
            public ushort    int_archiv;// interval archivace
            public byte  cyklus_mer; // interval merení
            public ushort baudic;
            public ushort baudcl;
            public float konco; // konstanta obezomestiho
            public float konn;          // konstanta normalniho hustomeru
            public float md;               // mez temp.do které se podmínky integruji
            public float norm_temp;    // kalibracni hod. teploty
            public float norm_tlak;    // kalibracni hod. tlaku
            public float other_temp;
            public float other_tlak;
            public float other_komp;
            public float min_temp1; // omezeni teploty
            public float max_temp1; // omezeni teploty
            public float min_tlak1;  // omezeni tlaku
            public float max_tlak1;  // omezeni tlaku
            public float dig_temp;  // koeficien DA tepl.cidla
            public float ofs_temp;  // offset DA tepl.cidla
            public float dig_tlak;  // digit AD tlakového cidla
            public float imp_in;    // hodnota impulsu na vstupu
            public float imp_out;    // hodnota impulsu na výstupu
            public float imp_outp;    // hodnota impulsu na výstupu pro prutok
            public float min_prut;   // minimalni prutok m3/h
            public float max_prut;   // maximalni prutok m3/h
            public float Hs;         // horni vypocetni hodnota m3/h
            public ushort multi_tlak; // nasobnik tlaku
            public ushort add_tlak;
            // nevyuziti vnitrni promenne
            public byte    stop;
            public byte foot;
            public byte batt;
            public byte site; // identifikacni cislo
            /// <summary>
            /// Read and written as a plain value; neither method compares it with the data.
            /// </summary>
            public ushort    crc;

            /// <summary>
            /// Default size: five 12-byte texts (60), six byte flags (66), three 16-bit values and
            /// one byte (73), 21 floats (157), two ushorts (161), four bytes (165) and crc (167).
            /// Deserialize and Serialize overwrite it with the measured count.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka {get; internal set;} = 167;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public ELCOREEPROM(){ }
            /// <summary>
            /// Konstruktor
            /// </summary>
            public ELCOREEPROM(MemoryStream memStream):base(memStream,0) { }
            /// <summary>
            /// Konstruktor
            /// </summary>
            public ELCOREEPROM(byte[] Buffer, int Offset):base(Buffer,Offset,0) { }
            /// <summary>
            /// Textova informace
            /// </summary>

            public override string ToString() {
                // Shows the decoded text fields only.
                return "vc_teplo=" + vc_teplo + ", vc_tlak=" + vc_tlak + ", vc_plyn=" + vc_plyn + ", vc_prep=" + vc_prep + ", customer=" + customer;
            }

            /// <summary>
            /// Multiplikativni korekce imulsu na vstupu
            /// </summary>
            public double imp_in_inv { get { if (imp_in != 0) { return Math.Round(1.0 / imp_in, 7, MidpointRounding.AwayFromZero); } else { return 1; } } }

            /// <summary>
            /// Textova informace
            /// </summary>
            public string vc_teplo {
                // Decodes the 12 bytes as UTF-8 and trims NUL characters from both ends, so a
                // zero-padded field yields the bare text. A field of all zeros yields an empty
                // string.
                get { return System.Text.Encoding.UTF8.GetString(vc_teploRaw).Trim('\0'); } 
                // The setter writes into the existing array through StringToArray.
                set { StringToArray(value, vc_teploRaw); }
            }
            /// <summary>
            /// Textova informace
            /// </summary>
            public string vc_tlak {
                get { return System.Text.Encoding.UTF8.GetString(vc_tlakRaw).Trim('\0'); }
                set { StringToArray(value, vc_tlakRaw); }
            }
            /// <summary>
            /// Textova informace
            /// </summary>
            public string vc_plyn {
                get { return System.Text.Encoding.UTF8.GetString(vc_plynRaw).Trim('\0'); }
                set { StringToArray(value, vc_plynRaw); }
            }
            /// <summary>
            /// Textova informace
            /// </summary>
            public string vc_prep {
                get { return System.Text.Encoding.UTF8.GetString(vc_prepRaw).Trim('\0'); }
                set { StringToArray(value, vc_prepRaw); }
            }
            /// <summary>
            /// Textova informace
            /// </summary>
            public string customer {
                get { return System.Text.Encoding.UTF8.GetString(customerRaw).Trim('\0'); }
                set { StringToArray(value, customerRaw); }
            }
            /// <summary>
            /// Seřadí položky
            /// </summary>
            public void Align() {
                // Each text field must be exactly 12 bytes, because the reads and writes below use
                // the array lengths.
                Align(ref vc_teploRaw, 12);
                Align(ref vc_tlakRaw, 12);
                Align(ref vc_plynRaw, 12);
                Align(ref vc_prepRaw, 12);
                Align(ref customerRaw, 12);
            }
            /// <summary>
            /// Deserializuje položku z proudu
            /// </summary>

            public override long Deserialize(MemoryStream memStream) {
                // Unlike the sensor tables, every value here is read with BinaryReader's native
                // little-endian integers and IEEE floats, with no byte conversion. No checksum is
                // checked.
                BinaryReader V = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                vc_teploRaw = V.ReadBytes(vc_teploRaw.Length);
                vc_tlakRaw = V.ReadBytes(vc_tlakRaw.Length);
                vc_plynRaw = V.ReadBytes(vc_plynRaw.Length);
                vc_prepRaw = V.ReadBytes(vc_prepRaw.Length);
                customerRaw = V.ReadBytes(customerRaw.Length);
                q_kompres = V.ReadByte();
                q_teplo = V.ReadByte();
                q_tlak = V.ReadByte();
                q_disp = V.ReadByte();
                q_imp = V.ReadByte();
                sthod = V.ReadByte();
                int_archiv = V.ReadUInt16();
                cyklus_mer = V.ReadByte();
                baudic = V.ReadUInt16();
                baudcl = V.ReadUInt16();
                konco = V.ReadSingle();
                konn = V.ReadSingle();
                md = V.ReadSingle();
                norm_temp = V.ReadSingle();
                norm_tlak = V.ReadSingle();
                other_temp = V.ReadSingle();
                other_tlak = V.ReadSingle();
                other_komp = V.ReadSingle();
                min_temp1 = V.ReadSingle();
                max_temp1 = V.ReadSingle();
                min_tlak1 = V.ReadSingle();
                max_tlak1 = V.ReadSingle();
                dig_temp = V.ReadSingle();
                ofs_temp = V.ReadSingle();
                dig_tlak = V.ReadSingle();
                imp_in = V.ReadSingle();
                imp_out = V.ReadSingle();
                imp_outp = V.ReadSingle();
                min_prut = V.ReadSingle();
                max_prut = V.ReadSingle();
                Hs = V.ReadSingle();
                multi_tlak = V.ReadUInt16();
                add_tlak = V.ReadUInt16();
                stop = V.ReadByte();
                foot = V.ReadByte();
                batt = V.ReadByte();
                site = V.ReadByte();
                crc = V.ReadUInt16();
                // Records the bytes actually consumed, 167 for a full read.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
            /// <summary>
            /// Serializuje položku do proudu
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream) {
                // Writes fields in exactly the order Deserialize reads them; inserting or
                // reordering a field breaks both.
                BinaryWriter V = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                V.Write(vc_teploRaw);
                V.Write(vc_tlakRaw);
                V.Write(vc_plynRaw);
                V.Write(vc_prepRaw);
                V.Write(customerRaw);
                V.Write(q_kompres);
                V.Write(q_teplo);
                V.Write(q_tlak);
                V.Write(q_disp);
                V.Write(q_imp);
                V.Write(sthod);
                V.Write(int_archiv);
                V.Write(cyklus_mer);
                V.Write(baudic);
                V.Write(baudcl);
                V.Write(konco);
                V.Write(konn);
                V.Write(md);
                V.Write(norm_temp);
                V.Write(norm_tlak);
                V.Write(other_temp);
                V.Write(other_tlak);
                V.Write(other_komp);
                V.Write(min_temp1);
                V.Write(max_temp1);
                V.Write(min_tlak1);
                V.Write(max_tlak1);
                V.Write(dig_temp);
                V.Write(ofs_temp);
                V.Write(dig_tlak);
                V.Write(imp_in);
                V.Write(imp_out);
                V.Write(imp_outp);
                V.Write(min_prut);
                V.Write(max_prut);
                V.Write(Hs);
                V.Write(multi_tlak);
                V.Write(add_tlak);
                V.Write(stop);
                V.Write(foot);
                V.Write(batt);
                V.Write(site);
                V.Write(crc);
                // The written length; 167 when the text arrays are 12 bytes each.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        /// <summary>
        /// Objekt, který definuje citlivost pro rychlé impulsy
        /// </summary>
        public class DO_IMP_TIME: OBJEKTDATA {
            /// <summary>
            /// One byte each. Stored as a byte count of 6, though only these two bytes are read and
            /// written.
            /// </summary>
            public byte Podleva = 0;
            public byte Pulz = 0;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 6;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public DO_IMP_TIME() { }
            /// <summary>
            /// Textova informace
            /// </summary>
            public override string ToString() { return "Podleva=" + Podleva + ", Pulz=" + Pulz; }
            /// <summary>
            /// Deserializuje položku z proudu
            /// </summary>
            public override long Deserialize(MemoryStream memStream) {
                var V = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // On the wire Pulz comes first and Podleva second, the reverse of the field
                // declarations, and Serialize uses the same order.
                Pulz = V.ReadByte();
                Podleva = V.ReadByte();
                return memStream.Position;
            }
            /// <summary>
            /// Serializuje položku do proudu
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream) {
                BinaryWriter V = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                V.Write(Pulz);
                V.Write(Podleva);
                return memStream;
            }
        }

        // module_FEEPROM.h--------------------------------------

        /// <summary>
        /// Kalibrace tlakoměru
        /// </summary>
        public class FLASHBAROM: EntityModul {
            /// <summary>
            /// Seven 16-bit coefficients followed by their own koefCRC, read and written
            /// little-endian without conversion.
            /// </summary>
            public UInt16 koefC0;
            public UInt16 koefC1;
            public UInt16 koefC2;
            public UInt16 koefC3;
            public UInt16 koefC4;
            public UInt16 koefC5;
            public UInt16 koefC6;
            public UInt16 koefCRC;
            public byte TypCidla;
            public byte free;
            public byte flags;
            /// <summary>
            /// 0xA5 marks a valid table; Deserialize sets 0 when the checksum fails.
            /// </summary>
            public byte TabulkaPlatna;
            /// <summary>
            /// Target address of the live value, excluded from XML and from the binary image.
            /// </summary>
            [XmlIgnore]
            public PARAM.ADRESATYPCISLO AdresaOkamzitychHodnot;
            public float Offset;
            public float Digit;
            /// <summary>
            /// Checksum of the table body, as computed by ComputeSUM.
            /// </summary>
            public UInt16 SUM;

            /// <summary>
            /// A 2-byte length prefix plus a 30-byte body: 16 bytes of coefficients, four flag
            /// bytes (20), Offset and Digit (28) and SUM (30).
            /// </summary>
            [XmlIgnore]
            public override ushort Delka {get; internal set;} = 32;
            /// <summary>
            /// Konstruktor
            /// </summary>
            public FLASHBAROM() { }

            /// <summary>
            /// Konstruktor deserializátor
            /// </summary>
            /// <param name="memStream"></param>
            public FLASHBAROM(MemoryStream memStream) { Deserialize(memStream); }
            /// <summary>
            /// Konstruktor deserializátor(pole v HEX)
            /// </summary>
            /// <param name="Buff"></param>
            /// <param name="offset"></param>
            public FLASHBAROM(byte[] Buff, int offset = 0) { Deserialize(Buff, ref offset); }

            /// <summary>
            /// Textová informace
            /// </summary>
            public bool Bit_Obsazeno { get { return GetBool(flags, 0x01); } set { flags = SetBool(flags, 0x01, value); } }
            /// <summary>
            /// Textová informace
            /// </summary>
            public bool Bit_CRC_OK { get { return GetBool(flags, 0x02); } set { flags = SetBool(flags, 0x02, value); } }
            /// <summary>
            /// Textová informace
            /// </summary>
            public bool Bit_ChybaDat { get { return GetBool(flags, 0x04); } set { flags = SetBool(flags, 0x04, value); } }

            /// <summary>
            /// Textova informace
            /// </summary>
            public override string ToString() {
                // Prefixes "Neplatne, " when JePlatna fails. For example, flags 0x05 prints "5
                // [jeOsazena, chybaDat]".
                return (JePlatna() ? "" : "Neplatne, ") +
                    "koefC [" + koefC0 + ", " + koefC1 + ", " + koefC2 + ", " + koefC3 + ", " + koefC4 + ", " + koefC5 + ", " + koefC6 + "], flags=" + flags.ToString("X")
                    + " [" + (Bit_Obsazeno ? "jeOsazena" : "") + (Bit_CRC_OK ? ", CRCok" : "") + (Bit_ChybaDat ? ", chybaDat" : "") + "]";
            }
            /// <summary>
            /// Umaže aktuální hodnoty kanálů
            /// </summary>
            public override void ClearKanaly() { }
            /// <summary>
            /// Nahrazení adres objektů
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew) {
                // Only one address is stored, so only it is replaced.
                AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Vrací list všech položek s cílovými adresami objektu
            /// Používá se pri hledání blokace objektu
            /// </summary>
            /// <returns></returns>
            public override List<ADRESATYPCISLO> AdresaDatList() {
                // Named so that a caller searching for blocking objects can report which entry
                // matched.
                AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                return new List<ADRESATYPCISLO> { AdresaOkamzitychHodnot };
            }
            /// <summary>
            ///  Vrací hodnotu digit a offsetu
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset) {
                // The barometer has a single channel, so analog is ignored.
                _digit = Digit;
                _offset = Offset;
            }
            /// <summary>
            /// Nastavi digit a offset
            /// </summary>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset) {
                // The analog argument is ignored here too.
                Digit = _digit;
                Offset = _offset;
            }
            /// <summary>
            /// Data kalibrace
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref UInt16 AdresaRAM) {
                // Serializes afresh so the slice reflects the current fields.
                BinaryReader V = new BinaryReader(Serialize());
                // Stream position 0x14 + 2 = 22 is where Offset starts after the 2-byte prefix.
                AdresaRAM = 0x14;
                V.BaseStream.Position = AdresaRAM + 2;
                // Ten bytes: Offset (4), Digit (4) and SUM (2).
                return V.ReadBytes(10);
            }
            /// <summary>
            /// Adresa cidla
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog) { return 8; }
            /// <summary>
            /// Adresa aktualní hodnoty (jiná než digit a ofset)
            /// NENÍ IMPLEMENTOVÁNO  
            /// </summary>
            public override UInt32 AdresaActual(VELICINADATA analog) {
                // Any call to this method ends in an exception.
                throw new Exception("Function AdresaActual is not implemented in class " + GetType().Name);
            }
            /// <summary>
            /// Deserializuje položku z proudu
            /// </summary>
            public override long Deserialize(MemoryStream memStream) {
                BinaryReader V = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Reads a little-endian length prefix and copies that many bytes into Data; a
                // serialized table carries 30.
                Data = V.ReadBytes(V.ReadUInt16());
                // Rewinds so the fields are parsed from the same bytes Data holds.
                memStream.Position -= Data.Length;
                koefC0 = V.ReadUInt16();
                koefC1 = V.ReadUInt16();
                koefC2 = V.ReadUInt16();
                koefC3 = V.ReadUInt16();
                koefC4 = V.ReadUInt16();
                koefC5 = V.ReadUInt16();
                koefC6 = V.ReadUInt16();
                koefCRC = V.ReadUInt16();
                TypCidla = V.ReadByte();
                free = V.ReadByte();
                flags = V.ReadByte();
                TabulkaPlatna = V.ReadByte();
                Offset = V.ReadSingle();
                Digit = V.ReadSingle();
                SUM = V.ReadUInt16();
                // Checksums the body after the prefix, up to just before SUM, and clears
                // TabulkaPlatna on a mismatch.
                if (SUM != ComputeSUM(memStream, StartPosition + 2, memStream.Position - 2)) { TabulkaPlatna = 0; }
                // 32 for a full table, including the prefix.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
            /// <summary>
            /// Serializuje položku do proudu
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream) {
                BinaryWriter V = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Written as valid regardless of the previous state.
                TabulkaPlatna = 0xA5;
                // The body length, Delka minus the prefix: 30 with the default Delka.
                V.Write((ushort)(Delka - 2));
                V.Write(koefC0);
                V.Write(koefC1);
                V.Write(koefC2);
                V.Write(koefC3);
                V.Write(koefC4);
                V.Write(koefC5);
                V.Write(koefC6);
                V.Write(koefCRC);
                V.Write(TypCidla);
                V.Write(free);
                V.Write(flags);
                V.Write(TabulkaPlatna);
                V.Write(Offset);
                V.Write(Digit);
                // The stream position is just before SUM, so the range matches the one Deserialize
                // checks.
                V.Write(SUM = ComputeSUM(memStream, StartPosition + 2, memStream.Position));
                // Data receives the body without the prefix, which is the form JePlatna expects.
                Data = new byte[memStream.Position - (StartPosition + 2)];
                memStream.Position = StartPosition + 2;
                memStream.Read(Data, 0, Data.Length);
                return memStream;
            }
            /// <summary>
            /// Testuje data uvnitř objektu
            /// </summary>

            public bool JePlatna() {
                // Data ends with the 2 SUM bytes, so Length - 2 checksums everything before them,
                // as Deserialize does.
                UInt16 suma = ComputeSUM(new MemoryStream(Data), 0, Data.Length - 2);
                // Both the marker and a matching checksum are required.
                return TabulkaPlatna == 0xA5 && SUM == suma;
            }
        }
        /// <summary>
        /// Definuje tabulku pro nastavení polynomu korekce Wobo pro verzi 4
        /// </summary>
        public class FLASHKOREKCEPLYNOMERU: OBJEKTDATA {
            /// <summary>
            /// Typ jednoho jednoho radku tabulkz pro Q
            /// </summary>
            public struct TABKOEF {
                /// <summary>
                /// One table row: a flow value q and its factor k.
                /// </summary>
                public float q;
                public float k;
                public override string ToString() { return "q=" + q + ", k=" + k; }
            }

            [XmlIgnore]
            public byte[] Data = null;

            /// <summary>
            /// Seřaď tabulku sestupně podle q
            /// </summary>
            public static void SeradPodlePrutoku(TABKOEF[] TabKoef, int PocetRadkuTabulky) {
                // Sorts only the first PocetRadkuTabulky rows, in ascending q order given by the
                // comparer; later rows stay in place. Array.Sort throws if that count exceeds the
                // array length.
                Array.Sort(TabKoef, 0, PocetRadkuTabulky, new sortKOEF_Q());
            }
            /// <summary>
            /// Interní třída pro seřazení
            /// </summary>
            public class sortKOEF_Q: IComparer<TABKOEF> {
                /// <summary>
                /// Plain float comparison: smaller q sorts first, and NaN sorts before every
                /// number.
                /// </summary>
                public int Compare(TABKOEF x, TABKOEF y) { return x.q.CompareTo(y.q); }
            }

            /// <summary>
            /// An empty string from GetValue counts as missing.
            /// </summary>
            public string ValueINI(IniReader dictINI, string value, string defValue = "") {
                // The "Identification" section is tried first and "Identifikace" second; a value
                // in the first wins even when both exist.
                if (dictINI.GetValue("Identification", value) != "")
                    return dictINI.GetValue("Identification", value);
                else if (dictINI.GetValue("Identifikace", value) != "")
                    return dictINI.GetValue("Identifikace", value);
                // Returned when neither section has a non-empty value.
                return defValue;
            }
        }
        public partial class FLASHKOREKCEPLYNOMERU_1: FLASHKOREKCEPLYNOMERU {
            /// <summary>
            /// Definuje metodu korekce prutoku
            /// </summary>
            public byte CorrectionMethod;
            /// <summary>
            /// 0xA5 when valid; cleared on a checksum mismatch.
            /// </summary>
            public byte    TabulkaPlatna;
            /// <summary>
            /// Stored checksum, read from the end of the table.
            /// </summary>
            public UInt16    SUM;
            public float    QMin;
            public float    QMax;
            /// <summary>
            /// Textová informace
            /// </summary>
            public string VyrobniCisloPlynomeruText {
                get {return GetString(VyrobniCisloPlynomeruTextRaw);}
                set { StringToArray(value,VyrobniCisloPlynomeruTextRaw); } }
            public string CisloCertifikatu {
                get {return GetString(CisloCertifikatuRaw);}
                set {StringToArray(value, CisloCertifikatuRaw);}
            }
            // The table layout is not in the repo; this one is a project-local choice:
            // CorrectionMethod, TabulkaPlatna (0xA5 = valid), row count, QMin, QMax, serial text (17),
            // certificate (16), MaxRadku rows q/k, then SUM (ComputeSUM of the bytes before it).
            // 126 bytes, so a DT block of up to 129 bytes selects this layout.
            public const int MaxRadku = 10;
            /// <summary>
            /// Fixed lengths 17 and 16 set the table layout, since ReadBytes uses the array
            /// lengths.
            /// </summary>
            [XmlIgnore] public byte[] VyrobniCisloPlynomeruTextRaw = new byte[17];
            [XmlIgnore] public byte[] CisloCertifikatuRaw = new byte[16];
            /// <summary>
            /// Holds only the used rows, at most MaxRadku.
            /// </summary>
            public List<TABKOEF> TabKoef = new List<TABKOEF>();
            public FLASHKOREKCEPLYNOMERU_1() { }
            public FLASHKOREKCEPLYNOMERU_1(MemoryStream memStream) { Deserialize(memStream); }
            /// <summary>
            /// The MemoryStream covers only the given segment and starts at position 0, so
            /// StartPosition is 0 and the checksum runs from the segment start.
            /// </summary>
            public FLASHKOREKCEPLYNOMERU_1(byte[] buffer, int pocatek, int length) { Deserialize(new MemoryStream(buffer, pocatek, length)); }
            public override long Deserialize(MemoryStream memStream) {
                BinaryReader V = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // No length prefix here, so the checksum covers everything from StartPosition,
                // unlike FLASHBAROM.
                CorrectionMethod = V.ReadByte();
                TabulkaPlatna = V.ReadByte();
                // Row count stored in the image.
                byte pocetRadku = V.ReadByte();
                QMin = V.ReadSingle();
                QMax = V.ReadSingle();
                VyrobniCisloPlynomeruTextRaw = V.ReadBytes(VyrobniCisloPlynomeruTextRaw.Length);
                CisloCertifikatuRaw = V.ReadBytes(CisloCertifikatuRaw.Length);
                TabKoef = new List<TABKOEF>();
                // Always reads all MaxRadku row slots, so the stream reaches SUM whatever the
                // count. Rows at or past pocetRadku are read but dropped, and a count above 10
                // keeps 10.
                for (int i = 0; i < MaxRadku; i++) {
                    var radek = new TABKOEF { q = V.ReadSingle(), k = V.ReadSingle() };
                    if (i < pocetRadku) TabKoef.Add(radek);
                }
                // Follows the last of the ten row slots.
                SUM = V.ReadUInt16();
                // As in FLASHBAROM, a checksum mismatch clears TabulkaPlatna.
                if (SUM != ComputeSUM(memStream, StartPosition, memStream.Position - 2)) { TabulkaPlatna = 0; }
                // Sets Delka and Data, and returns the end position.
                return KonecDat(memStream);
            }
            /// <summary>
            /// Data takes the bytes read from StartPosition (what the DT file stores)
            /// </summary>
            protected long KonecDat(MemoryStream memStream) {
                // For example, a full _1 read gives 126.
                Delka = (ushort)(memStream.Position - StartPosition);
                // Rewinds and re-reads the span, so Data holds exactly the consumed bytes.
                memStream.Position = StartPosition;
                // ReadBytes leaves the stream at the end again, which lets a derived Deserialize
                // continue reading after it.
                Data = new BinaryReader(memStream).ReadBytes(Delka);
                // Equal to StartPosition + Delka.
                return memStream.Position;
            }
        }
        /// <summary>
        /// Gas-meter layout (UmiBytPlynomer): the _1 table, then TypPlynomeru, PocetCelychMist,
        /// PocetDesetinnychMist and Jednotka, one byte each (130 bytes, so a longer DT block selects
        /// it). The layout is a project-local choice.
        /// </summary>
        public class FLASHKOREKCEPLYNOMERU_2: FLASHKOREKCEPLYNOMERU_1 {
            /// <summary>
            /// One byte after the _1 table.
            /// </summary>
            public byte TypPlynomeru;
            /// <summary>
            /// Read as a signed byte, so the values range from -128 to 127.
            /// </summary>
            public sbyte PocetCelychMist;
            public byte PocetDesetinnychMist;
            /// <summary>
            /// One byte on the wire, cast to the enum.
            /// </summary>
            public Enums.UNIT Jednotka;
            /// <summary>
            /// The base constructor calls the virtual Deserialize, which already lands in this
            /// override, so these bodies are empty. The _1 field initializers run before that call,
            /// so the raw arrays exist.
            /// </summary>
            public FLASHKOREKCEPLYNOMERU_2(MemoryStream memStream) : base(memStream) { }
            public FLASHKOREKCEPLYNOMERU_2(byte[] buffer, int pocatek, int length) : base(buffer, pocatek, length) { }
            public override long Deserialize(MemoryStream memStream) {
                // Reads the _1 table and ends at its last byte, since KonecDat leaves the position
                // there. The checksum covers only those bytes, not the four that follow.
                base.Deserialize(memStream);
                BinaryReader V = new BinaryReader(memStream);
                // The four extension bytes start here and are read one byte each.
                TypPlynomeru = V.ReadByte();
                PocetCelychMist = V.ReadSByte();
                PocetDesetinnychMist = V.ReadByte();
                Jednotka = (Enums.UNIT)V.ReadByte();
                // Called again with the same StartPosition, so Delka becomes 130 and Data covers
                // both the table and the extension.
                return KonecDat(memStream);
            }
        }


    }


}
