/*
 * Links parameter-table references to objects in the owner tree and reads and writes several fixed
 * binary records of the parameter image. ADRESATYPCISLO holds a reference both as a numeric Adresa
 * and as an OBJEKTCISLODATA. Deserialize reads it either as a Typ/Cislo pair or as an address,
 * depending on the header's VazbyNejsouAdresy flag. TypCisloDoOBJEKTDATA or AdresaDatDoOBJEKTDATA
 * then resolve it against OwnerTreeStructure, while OBJEKTDATADoAdresaDat and Update turn the
 * object back into an Adresa for Serialize. HLAVICKA supplies the AdresaDat base and the flags
 * both directions depend on, and AdrOkam orders quantities and assigns their AdrOkam offsets. The
 * remaining classes describe device address checks and sensor tables stored with a length prefix
 * and a checksum.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

using fabric = Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial struct ADRESATYPCISLO
        {
            /// <summary>
            /// Resolves TypCisloObjekt against the tree. An object without a Parent is swapped for
            /// the tree object with the same Typ and Cislo, and true is returned even when
            /// FindObjectTypCislo finds nothing. Otherwise a non-zero Adresa is read as a Typ/Cislo
            /// pair: the low byte is the type and the next byte the number, so 0x0305 matches Typ
            /// 5, Cislo 3, and bits above 15 are ignored. A zero Adresa leaves the object unchanged
            /// and returns true.
            /// </summary>
            public bool TypCisloDoOBJEKTDATA()
            {
                if (this.TypCisloObjekt != null && this.TypCisloObjekt.Parent == null)
                {
                    // Nastavení odkazu do OBJEKTDATA z objektu OBJEKTCISLODATA
                    this.TypCisloObjekt = this.OwnerTreeStructure.FindObjectTypCislo(this.TypCisloObjekt.Typ, this.TypCisloObjekt.Cislo);
                    return true;
                }
                if (this.Adresa != 0)
                {
                    // Linear scan over every tree object, and the first match wins, so with
                    // duplicate Typ/Cislo pairs the one earlier in ListOfAll is taken.
                    foreach (OBJEKTDATA objekt in this.OwnerTreeStructure.ListOfAll())
                    {
                        if ((objekt is OBJEKTCISLODATA) && (uint)((OBJEKTCISLODATA)objekt).Typ == (this.Adresa & 0xFF) && ((OBJEKTCISLODATA)objekt).Cislo == (byte)(this.Adresa >> 8))
                        {
                            this.TypCisloObjekt = (OBJEKTCISLODATA)objekt;
                            return true;
                        }
                    }
                    // With no match the reference is cleared rather than left pointing at an older
                    // object, and false reports the failure.
                    this.TypCisloObjekt = null;
                    return false;
                }
                else return true;
            }
            /// <summary>
            /// Resolves a stored data address to its object. A short 16-bit address first gets bits
            /// 16 to 23 from the header's AdresaDat: with AdresaDat 0x024000 and Adresa 0x4123 the
            /// result is 0x020000 + 0x4123 = 0x024123, and Adresa keeps this widened value. Returns
            /// false only when a non-zero address finds no object. A zero address clears the
            /// reference and counts as success.
            /// </summary>
            public bool AdresaDatDoOBJEKTDATA()
            {
                if (this.Adresa != 0)
                {
                    if (this.IsShort)
                    {
                        this.Adresa = (this.OwnerTreeStructure.StrktParametru.Hlavicka.AdresaDat & 0xFF0000) + (this.Adresa & 0xFFFF);
                    }
                    // If the object found is not an OBJEKTCISLODATA, the explicit cast throws
                    // InvalidCastException. A null result passes through as null and makes the
                    // method return false.
                    this.TypCisloObjekt = (OBJEKTCISLODATA) (this.OwnerTreeStructure?.FindObjectAdresa(this.Adresa));
                    return this.TypCisloObjekt != null;
                }
                else
                {
                    this.TypCisloObjekt = null;
                    return true;
                }
            }
            /// <summary>
            /// Turns the object reference back into an absolute address, its StartPosition plus the
            /// header's AdresaDat. If the object is no longer among the tree's objects, Adresa
            /// becomes 0 but the method still returns true. False means only that no object was
            /// referenced, and in that case Adresa is left unchanged.
            /// </summary>
            public bool OBJEKTDATADoAdresaDat()
            {
                if (this.TypCisloObjekt != null)
                {
                    this.Adresa = (uint)this.TypCisloObjekt.StartPosition + this.OwnerTreeStructure.StrktParametru.Hlavicka.AdresaDat;
                    // A lambda inside a struct cannot capture this, so the object is copied to a
                    // local before the ListOfAll filter uses it.
                    OBJEKTDATA tmpObjekt = this.TypCisloObjekt;
                    if (this.OwnerTreeStructure.ListOfAll(b => b == tmpObjekt).Count == 0)
                    {
                        this.Adresa = 0; ;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Sets the reference and derives Adresa from it, and null gives Adresa 0. The address
            /// is StartPosition plus AdresaDat when the header is reachable. Without an owner tree,
            /// parameter structure or header, only the bare StartPosition is stored, so
            /// StartPosition 0x40 stays 0x40 rather than becoming AdresaDat + 0x40.
            /// </summary>
            public void Update(OBJEKTCISLODATA obj)
            {
                this.TypCisloObjekt = obj;
                if (this.TypCisloObjekt == null)
                {
                    this.Adresa = 0;
                    return;
                }
                this.Adresa = (UInt32)this.TypCisloObjekt.StartPosition;
                if(this.OwnerTreeStructure?.StrktParametru?.Hlavicka != null)
                {
                    this.Adresa += this.OwnerTreeStructure.StrktParametru.Hlavicka.AdresaDat;
                }
            }
            /// <summary>
            /// Recomputes Adresa from the current object, so a changed AdresaDat or StartPosition
            /// is taken into account.
            /// </summary>
            public void Update() { Update(this.TypCisloObjekt); }
            public void UpdateHodnota(UInt32 value)
            {
                this.Hodnota = value;
            }
            /// <summary>
            /// Redirects this reference only when it currently points to obj, compared with ==, so
            /// other references are left alone. Adresa is then rebuilt through Update(objNew).
            /// </summary>
            public void Replace(OBJEKTCISLODATA obj, OBJEKTCISLODATA objNew)
            {
                if (this.TypCisloObjekt == obj)
                {
                    this.Update(objNew);
                }
            }
            /// <summary>
            /// Reads one reference in the format the header selects. With VazbyNejsouAdresy set, a
            /// new OBJEKTCISLODATA receives Typ and Cislo from two bytes, and the long form skips
            /// two more so both forms keep their 4- or 2-byte width. Otherwise the reference is
            /// cleared and a little-endian 32- or 16-bit address is read, to be resolved later by
            /// AdresaDatDoOBJEKTDATA. Returns the stream position after the read.
            /// </summary>
            public Int64 Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed, because disposing a BinaryReader built this way
                // closes the caller's stream.
                BinaryReader r = new BinaryReader(memStream);
                // A missing owner tree makes the ?. chain yield null, which is not == true, so the
                // address form is read.
                if (this.OwnerTreeStructure?.StrktParametru.Hlavicka.VazbyNejsouAdresy == true)
                {
                    this.TypCisloObjekt = new OBJEKTCISLODATA();
                    this.TypCisloObjekt.Typ = (Enums.TYP)r.ReadByte();
                    this.TypCisloObjekt.Cislo = r.ReadByte();
                    if (!this.IsShort)
                    {
                        r.ReadUInt16();
                    }
                }
                else
                {
                    this.TypCisloObjekt = null;
                    if (!this.IsShort)
                    {
                        this.Adresa = r.ReadUInt32();
                    }
                    else
                    {
                        this.Adresa = r.ReadUInt16();
                    }
                }
                return memStream.Position;
            }
            /// <summary>
            /// Writes the reference in the layout Deserialize reads. In Typ/Cislo mode the long
            /// form pads with a zero UInt16 to keep four bytes. In address mode a short reference
            /// keeps only the low 16 bits, so 0x024123 is written as 0x4123 and
            /// AdresaDatDoOBJEKTDATA restores the upper byte from AdresaDat on reading. Adresa must
            /// already be current, for example through Update or OBJEKTDATADoAdresaDat. Returns the
            /// same stream, positioned after the written bytes.
            /// </summary>
            public MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                if (this.OwnerTreeStructure?.StrktParametru.Hlavicka.VazbyNejsouAdresy == true)
                {
                    w.Write((byte)this.Typ);
                    w.Write(this.Cislo);
                    if (!this.IsShort)
                    {
                        w.Write((UInt16)0);
                    }
                }
                else
                {
                    if (!this.IsShort)
                    {
                        w.Write(this.Adresa);
                    }
                    else
                    {
                        w.Write((UInt16)this.Adresa);
                    }
                }
                return memStream;
            }
        }

        // Okamžité hodnoty veličin každého zařízení, které mají význam i pro obsluhu uživatelským rozhraním.
        public class AdrOkam
        {
            /// <summary>
            /// Quantities that Update assigns offsets to. The constructor fills it with only the
            /// VELICINADATA items of its input.
            /// </summary>
            public List<VELICINADATA> AdrOkamVeliciny = new List<VELICINADATA>();
            /// <summary>
            /// Types treated as binary. They get their own offset range starting at 0 in Update and
            /// are split off by GetBinarList. SortAdrOkamVeliciny ranks all of them at 50 or 60,
            /// after the listed analog and counter types.
            /// </summary>
            public List<Enums.TYP> binar_typy = new List<Enums.TYP>()
                { Enums.TYP.BINSTAV, Enums.TYP.BINARVYSTUP, Enums.TYP.BINARINT, Enums.TYP.OKNO, Enums.TYP.SETPOINT, Enums.TYP.CHYBAZARIZENI, Enums.TYP.SUMAALARMU, Enums.TYP.SUMAVOLANI };

            /// <summary>
            /// Keeps the VELICINADATA entries of the given list in their original order and skips
            /// every other object. A null list throws in the foreach.
            /// </summary>
            public AdrOkam(List<OBJEKTDATA> ListAdrOkam)
            {
                AdrOkamVeliciny = new List<VELICINADATA>();
                foreach (OBJEKTDATA okam in ListAdrOkam)
                {
                    if (okam is VELICINADATA)
                    {
                        this.AdrOkamVeliciny.Add((VELICINADATA)okam);
                    }
                }
            }
            /// <summary>
            /// Orders the list with SortAdrOkamVeliciny, so the listed non-binary types come before
            /// the binary ones when Update runs.
            /// </summary>
            public void Sort()
            {
                this.AdrOkamVeliciny.Sort(new SortAdrOkamVeliciny());
            }
            /// <summary>
            /// Assigns each quantity's AdrOkam as a running byte offset in list order, using
            /// Attrib.DelkaOkamziteHodnoty. At the first binary type the counter restarts at 0,
            /// once only, so binary values form a second block. For example, ANALOG lengths 4 and 4
            /// followed by BINSTAV 1 and SETPOINT 2 give offsets 0, 4, 0, 1. Lengths of 0 or less
            /// get AdrOkam 0 and do not advance the counter. Every item after the first binary one
            /// keeps counting in the binary block, so Sort should run first.
            /// </summary>
            public void Update()
            {
                UInt16 AdrOkamziteHodnoty = 0;

                bool firstBinary = false;
                foreach (VELICINADATA veli in AdrOkamVeliciny)
                {
                    if (binar_typy.Contains(veli.Typ) && !firstBinary)
                    {
                        AdrOkamziteHodnoty = 0;
                        firstBinary = true;
                    }
                    int delka = veli.Attrib.DelkaOkamziteHodnoty;
                    if (delka > 0)
                    {
                        veli.AdrOkam = AdrOkamziteHodnoty;
                        AdrOkamziteHodnoty += (UInt16)delka;
                    }
                    else
                    {
                        veli.AdrOkam = 0;
                    }
                }
            }
            /// <summary>
            /// Returns the non-binary quantities ordered by AdrOkam, so call it after Update.
            /// Entries of zero length share offset 0 with the first real entry, and the LINQ
            /// ordering is stable, so equal offsets keep their list order.
            /// </summary>
            public List<VELICINADATA> GetVelicinaList()
            {
                return (from t in AdrOkamVeliciny
                        where !binar_typy.Contains(t.Typ)
                        orderby t.AdrOkam
                        select t).ToList();
            }
            /// <summary>
            /// Returns the binary quantities ordered by their offset within the binary block, under
            /// the same rules as GetVelicinaList.
            /// </summary>
            public List<VELICINADATA> GetBinarList()
            {
                return (from t in AdrOkamVeliciny
                        where binar_typy.Contains(t.Typ)
                        orderby t.AdrOkam
                        select t).ToList();
            }
            /// <summary>
            /// Comparer used by Sort. It orders by a rank per type, then by Cislo, then by
            /// StartPosition.
            /// </summary>
            public class SortAdrOkamVeliciny : IComparer<VELICINADATA>
            {
                /// <summary>
                /// Rank per type. Several types share a rank, for example ANALOG, ANALOGVYSTUP and
                /// ANALOGINT are all 0, so within a rank the order comes from Cislo and not from
                /// the type. All binary types rank 50 except SETPOINT at 60, which therefore
                /// follows them.
                /// </summary>
                Dictionary<Enums.TYP, int> indexType = new Dictionary<Enums.TYP, int>()
                    {
                        {Enums.TYP.ANALOG, 0 }, {Enums.TYP.ANALOGVYSTUP, 0 }, {Enums.TYP.ANALOGINT, 0 },
                        {Enums.TYP.ANALOGINTDOUBLE, 1 },
                        {Enums.TYP.CITAC, 2 }, {Enums.TYP.CITACINT, 2 }, {Enums.TYP.IMPULSVYSTUP, 2 },
                        {Enums.TYP.CITACDOUBLE, 2 },
                        {Enums.TYP.CITACKOR, 3 },
                        {Enums.TYP.CITACNAHR, 4 }, {Enums.TYP.CITACNAHRDOUBLE, 5}, {Enums.TYP.TIMER, 6}, {Enums.TYP.CITACPREP, 7 },
                        {Enums.TYP.CITACPREPNAHR, 8 }, {Enums.TYP.CITACROZDIL, 9 }, {Enums.TYP.CITACPREPROZDIL, 10 },
                        {Enums.TYP.CITACTARIF, 11 }, {Enums.TYP.CITACTARIFDOUBLE, 12 }, {Enums.TYP.CITACPREPTARIF, 13 },
                        {Enums.TYP.ENERGIE, 14 }, {Enums.TYP.ENERGIENAHR, 15 },
                        {Enums.TYP.PRUTOK, 16 }, {Enums.TYP.PRUTOKKOR, 17 }, {Enums.TYP.PRUTOKPREP, 18 }, {Enums.TYP.KOEFPREP, 19 },
                        {Enums.TYP.KOMPRES, 20 }, {Enums.TYP.KOMPRES_Z, 21 }, {Enums.TYP.KOMPRES_ZB, 22 }, {Enums.TYP.VYHREVNOST, 23 },
                        {Enums.TYP.HUSTOTA, 24 }, {Enums.TYP.OKNOTARIF, 25 }, {Enums.TYP.DIAGNOSTIKA, 26 },
                        { Enums.TYP.ANALOGTIMESTAT ,27 }, { Enums.TYP.PRUTOKTIMESTAT ,28 }, { Enums.TYP.CITACSTAT ,29 }, { Enums.TYP.CITACSTATDOUBLE,30 }, { Enums.TYP.CITACPREPSTAT,31 },
                        {Enums.TYP.BINSTAV, 50 }, {Enums.TYP.BINARVYSTUP, 50 }, {Enums.TYP.BINARINT, 50 }, {Enums.TYP.OKNO, 50},
                        {Enums.TYP.SETPOINT, 60 }, {Enums.TYP.CHYBAZARIZENI, 50 }, {Enums.TYP.SUMAALARMU, 50 }, {Enums.TYP.SUMAVOLANI, 50 }
                    };

                /// <summary>
                /// A type missing from the table ranks 255 plus its enum value, which puts it after
                /// every listed type and orders such types by enum value. For example, ANALOGINT
                /// with Cislo 1 precedes ANALOG with Cislo 2, since both rank 0. Entries with equal
                /// rank and Cislo fall back to StartPosition.
                /// </summary>
                public int Compare(VELICINADATA x, VELICINADATA y)
                {
                    int ix = (indexType.ContainsKey(x.Typ)) ? indexType[x.Typ] : 255 + (int)x.Typ;
                    int iy = (indexType.ContainsKey(y.Typ)) ? indexType[y.Typ] : 255 + (int)y.Typ;

                    int comparebin = 0;
                    comparebin = ix.CompareTo(iy);

                    if (comparebin == 0) comparebin = x.Cislo.CompareTo(y.Cislo);
                    if (comparebin == 0) comparebin = x.StartPosition.CompareTo(y.StartPosition);
                    return comparebin;
                }
            }
        }

        /// <summary>
        /// Fixed 23-byte parameter header: 2 + 4 + 4 + 4 + 4 + 1 + 2 + 2 bytes, matching Delka.
        /// AdresaDat is held as an absolute address. The three addresses after it are held relative
        /// to AdresaDat in memory but absolute in the stream, so Deserialize subtracts AdresaDat
        /// and Serialize adds it back.
        /// </summary>
        [Serializable()]
        public class HLAVICKA : EntityFabric
        {
            public UInt16 DelkaParametru;
            /// <summary>
            /// Base address. Short ADRESATYPCISLO references take bits 16 to 23 from it, and the
            /// relative addresses below are offsets from it.
            /// </summary>
            public UInt32 AdresaDat;
            /// <summary>
            /// Offset from AdresaDat, derived by RebuildAddress from the type counts or read from
            /// the stream.
            /// </summary>
            public UInt32 AdresaZpetnychOdkazu;
            public UInt32 AdresaBlokuPoradiZobrazeni;
            public UInt32 AdresaBlokuPocatkuOperBinArch;
            public byte KontrolniByte;
            public UInt16 InformaceProObvivo;
            /// <summary>
            /// Length of the reference block. RebuildAddress computes it, and Deserialize reads it
            /// from the stream.
            /// </summary>
            public UInt16 DelkaOdkazu;
            /// <summary>
            /// Writing the raw count fields directly skips RebuildAddress, and only the properties
            /// below trigger it. Neither count is part of the binary header. The raw fields are
            /// excluded from XML, so XML sets the counts through the properties.
            /// </summary>
            [XmlIgnore]
            public byte PocetTypuZarizeniRaw;
            [XmlIgnore()]
            public int PocetTypuVelicinRaw;

            /// <summary>
            /// Setting either count recomputes DelkaOdkazu and all three relative addresses at
            /// once.
            /// </summary>
            public byte PocetTypuZarizeni
            {
                get
                {
                    return this.PocetTypuZarizeniRaw;
                }
                set
                {
                    this.PocetTypuZarizeniRaw = value;
                    this.RebuildAddress();
                }
            }
            public int PocetTypuVelicin
            {
                get
                {
                    return this.PocetTypuVelicinRaw;
                }
                set
                {
                    this.PocetTypuVelicinRaw = value;
                    this.RebuildAddress();
                }
            }
            /// <summary>
            /// Bit 0 of InformaceProObvivo. Each setter clears only its own bit, so the other flag
            /// bits are kept.
            /// </summary>
            public bool VazbyNejsouAdresy // Pokud nejsou použity adresy Dat,Zpetnych Odkazu zarizeni, jsou uloženy namísto adres tyto tuple, TIMESTAT 12.0
            {
                // ADRESATYPCISLO.Serialize and Deserialize check this flag to choose two-byte
                // Typ/Cislo pairs over data addresses.
                get
                {
                    return (this.InformaceProObvivo & 0x01) > 0;
                }
                set
                {
                    this.InformaceProObvivo &= 0xFFFE;
                    if (value) this.InformaceProObvivo |= 0x0001;
                }
            }
            /// <summary>
            /// Bit 1 of InformaceProObvivo.
            /// </summary>
            public bool PoradiZobrazeniVelicinUzivatelske // Pokud jsou zobrazeny hodnoty podle uživatelského pořadí, TIMESTAT 12.0
            {
                get
                {
                    return (this.InformaceProObvivo & 0x02) > 0;
                }
                set
                {
                    this.InformaceProObvivo &= 0xFFFD;
                    if (value) this.InformaceProObvivo |= 0x0002;
                }
            }
            /// <summary>
            /// Bit 7 of InformaceProObvivo.
            /// </summary>
            public bool NekontrolovatParametry // Indikuje, že nemají být kontrolovány parametry proti datům
            {
                get
                {
                    return (this.InformaceProObvivo & 0x80) > 0;
                }
                set
                {
                    this.InformaceProObvivo &= 0xFF7F;
                    if (value) this.InformaceProObvivo |= 0x0080;
                }
            }
            /// <summary>
            /// Header size in bytes. RebuildAddress places AdresaZpetnychOdkazu at Delka +
            /// DelkaOdkazu - 2.
            /// </summary>
            [XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 23;
            /// <summary>
            /// A new header passes IsOK's control-byte check and starts with zero type counts, so
            /// DelkaOdkazu covers only the fixed 2 bytes plus one UROVEN0.
            /// </summary>
            public HLAVICKA() { this.KontrolniByte = 0xAB; this.RebuildAddress(); }
            public HLAVICKA(MemoryStream memStream, UInt32 AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }
            /// <summary>
            /// Shows AdresaDat as six hex digits and the other addresses as +offsets, since they
            /// are held relative. A wrong control byte is flagged at the front.
            /// </summary>
            public override string ToString()
            {
                return (this.KontrolniByte == 0xAB ? "" : "False KontrolniByte, ") + "AdresaDat=0x" + this.AdresaDat.ToString("X6") + ", AdresaZpetnychOdkazu=+0x" + this.AdresaZpetnychOdkazu.ToString("X4") + ", AdresaBlokuPoradiZobrazeni=+0x" + this.AdresaBlokuPoradiZobrazeni.ToString("X4") + ", AdresaBlokuPocatkuOperBinArch=+0x" + this.AdresaBlokuPocatkuOperBinArch.ToString("X4") + ", PocetTypuZarizeni=" + this.PocetTypuZarizeni.ToString() + ", PocetTypuVelicin=" + this.PocetTypuVelicin.ToString();
            }
            /// <summary>
            /// Derives the layout from the type counts: DelkaOdkazu = 2 + UROVEN0 size + device
            /// types × UROVEN1 size + quantity types × UROVEN2 size. AdresaZpetnychOdkazu starts at
            /// Delka + DelkaOdkazu - 2. AdresaBlokuPoradiZobrazeni follows 2 + 4 bytes per quantity
            /// type later, and AdresaBlokuPocatkuOperBinArch 2 + 1 byte per quantity type after
            /// that. For example, with 10 quantity types and AdresaZpetnychOdkazu at X, the next
            /// two blocks start at X + 42 and X + 54.
            /// </summary>
            public void RebuildAddress()
            {
                this.DelkaOdkazu = (ushort) (2 + new UROVEN0().Delka + this.PocetTypuZarizeni * new UROVEN1().Delka + this.PocetTypuVelicin * new UROVEN2().Delka);
                this.AdresaZpetnychOdkazu = (uint) this.Delka + (uint) this.DelkaOdkazu - 2;
                this.AdresaBlokuPoradiZobrazeni = (uint) (this.AdresaZpetnychOdkazu + (2 + this.PocetTypuVelicin * 4));
                this.AdresaBlokuPocatkuOperBinArch = (uint) (this.AdresaBlokuPoradiZobrazeni + (2 + this.PocetTypuVelicin));
            }
            /// <summary>
            /// Reads the 23 header bytes in little-endian order and turns the three absolute
            /// addresses into offsets by subtracting AdresaDat. A stored address below AdresaDat
            /// wraps to a large value, which IsOK then rejects. StartPosition records where the
            /// header began, and the type counts are not read here.
            /// </summary>
            public override Int64 Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.DelkaParametru = r.ReadUInt16();
                this.AdresaDat = r.ReadUInt32();
                this.AdresaZpetnychOdkazu = r.ReadUInt32() - this.AdresaDat;
                this.AdresaBlokuPoradiZobrazeni = r.ReadUInt32() - this.AdresaDat;
                this.AdresaBlokuPocatkuOperBinArch = r.ReadUInt32() - this.AdresaDat;
                this.KontrolniByte = r.ReadByte();
                this.InformaceProObvivo = r.ReadUInt16();
                this.DelkaOdkazu = r.ReadUInt16();
                return memStream.Position;
            }
            /// <summary>
            /// Writes the inverse of Deserialize, adding AdresaDat back so the stream holds
            /// absolute addresses. StartPosition is not updated here.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                this.TimeStamp = DateTime.Now;
                w.Write(this.DelkaParametru);
                w.Write(this.AdresaDat);
                w.Write((UInt32)(this.AdresaZpetnychOdkazu + this.AdresaDat));
                w.Write((UInt32)(this.AdresaBlokuPoradiZobrazeni + this.AdresaDat));
                w.Write((UInt32)(this.AdresaBlokuPocatkuOperBinArch + this.AdresaDat));
                w.Write(this.KontrolniByte);
                w.Write(this.InformaceProObvivo);
                w.Write(this.DelkaOdkazu);
                return memStream;
            }
            /// <summary>
            /// Plausibility check: the control byte must be 0xAB, and the length and each relative
            /// address must be at most 0x3000. Because the offsets are relative, AdresaDat itself
            /// is not limited.
            /// </summary>
            public bool IsOK()
            {
                return this.KontrolniByte == 0xAB && this.DelkaParametru <= 0x3000 && this.AdresaZpetnychOdkazu <= 0x3000 && this.AdresaBlokuPoradiZobrazeni <= 0x3000 && this.AdresaBlokuPocatkuOperBinArch <= 0x3000;
            }
        }
        /// <summary>
        /// Holds one device's bus address together with its protocol and port, in an address form
        /// selected by Typ.
        /// </summary>
        public class KONTROLAADRESACEZARIZENI
        {
            public byte Typ = 0; // 1 = Byte1Byte2=00..FF00 2 = Byte1Byte2=0000..FFFF 3 = Byte1Byte2=00..FF.00..FF 4 = Rozsirena
            public UInt16 Adresa1 = 0;
            public byte Adresa2 = 0;
            public Enums.PROTOCOLS Protokol;
            public Enums.ZARIZENIPORT SeriovyPort;
            public OBJEKTDATA Zarizeni = null;

            /// <summary>
            /// Gives the numeric address by Typ. Typ 1 uses only the low byte of Adresa1 and Typ 2
            /// the full 16 bits. Any other value, including 0, shifts Adresa1 up one byte and adds
            /// Adresa2. For example, Adresa1 0x0012 and Adresa2 0x34 give 0x1234 under Typ 3 and
            /// 0x12 under Typ 1.
            /// </summary>
            public ulong Adresa
            {
                get
                {
                    if (this.Typ == 1)
                    {
                        return (byte)(this.Adresa1 & 0x00FF);
                    }
                    else if (this.Typ == 2)
                    {
                        return (ulong)this.Adresa1;
                    }
                    else
                    {
                        return (ulong) this.Adresa1 * 0x0100 + this.Adresa2;
                    }
                }
            }
            /// <summary>
            /// Text form of the address. Typ 1 and 2 print Adresa1 in full in decimal, and other
            /// Typ values print both parts separated by a comma, giving 18, 52 for 0x12 and 0x34.
            /// </summary>
            public string AdresaStr
            {
                get
                {
                    if (this.Typ == 1 || this.Typ == 2)
                    {
                        return this.Adresa1.ToString() ?? "";
                    }
                    else
                    {
                        return this.Adresa1.ToString() + ", " + this.Adresa2.ToString();
                    }
                }
            }

            /// <summary>
            /// Bus label, empty unless SystemData.Umi_ELCOR3 is true. In that case it is the port
            /// name, prefixed with IB1 and a comma for the four listed device types on port IB1
            /// when the system type is not SYSTEMNANOELCOR3. Zarizeni must be set, because it is
            /// dereferenced without a check, while a missing owner tree just yields the empty
            /// label.
            /// </summary>
            public string Sbernice
            {
                get
                {
                    SYSTEMDATA SystemData = this.Zarizeni.OwnerTreeStructure?.SystemData;
                    string sbernice = "";
                    if (SystemData?.Umi_ELCOR3 == true)
                    {
                        if (this.SeriovyPort == Enums.ZARIZENIPORT.IB1 && Enums.In(this.Zarizeni.Typ, new[] { Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS, Enums.TYP.TEPLOTA_4W, Enums.TYP.KOMBICIDLOELGAS }) && SystemData.Typ != Enums.TYP.SYSTEMNANOELCOR3)
                        {
                            sbernice = Enums.ZARIZENIPORT.IB1.ToString() + ", ";
                        }
                        sbernice += this.SeriovyPort.ToString();
                    }
                    return sbernice;
                }
            }

            public override string ToString()
            {
                return this.Zarizeni?.Typ.ToString() + ", Typ=" + this.Typ.ToString() + ", Protokol=" + this.Protokol.ToString() + ", Port=" + this.SeriovyPort.ToString() + ", Adresa1=" + this.Adresa1.ToString() + ", Adresa2=" + this.Adresa2.ToString() + ", [" + this.Zarizeni?.ToString() + "]";
            }
            /// <summary>
            /// After Clear, Adresa reads 0, since Typ 0 takes the combined form of two zero parts.
            /// </summary>
            public void Clear()
            {
                this.Typ = 0;
                this.Adresa1 = 0;
                this.Adresa2 = 0;
                this.Protokol = Enums.PROTOCOLS.ELGAS;
                this.SeriovyPort = Enums.ZARIZENIPORT.IB0;
                this.Zarizeni = null;
            }
        }

        /// <summary>
        /// 258-byte binary table: a UInt16 length prefix of 256, then 256 bytes of fields ending in
        /// a checksum. Offsets after the prefix are: versions 0 to 3, VyrobniCislo 4, the Vyrobce
        /// and Prac floats 12 to 27, the Mer, Okolo and U floats 32 to 63, CasKalibrace 64,
        /// TlakKalibKoef 96 to 195, TlakOffset 224, TlakDigit 228, Nevyuzito4 232 to 253 and SUM
        /// 254.
        /// </summary>
        public class ANALOGEEPROMTLAK : EntityModul
        {
            [XmlIgnore] // VerzeHW x.y
            public Byte[] VerzeHWRaw = new Byte[2];
            [XmlIgnore]
            public Byte[] VerzeSWRaw = new Byte[2];
            public UInt32 VyrobniCislo;
            public UInt16 TypSnimace;
            public UInt16 KodVyrobceSpinace;
            public Single TlakDolniVyrobce;
            public Single TlakHorniVyrobce;
            public Single TlakDolniPrac;
            public Single TlakHorniPrac;
            [XmlIgnore]
            public byte[] Nevyuzito;
            public Single TlakDolniMer;
            public Single TlakHorniMer;
            public Single TlakDolniOkolo;
            public Single TlakHorniOkolo;
            public Single UpMin;
            public Single UpMax;
            public Single UtMin;
            public Single UtMax;
            public UInt64 CasKalibrace;
            [XmlIgnore]
            public byte[] Nevyuzito2;
            [XmlIgnore]
            public byte[] Nevyuzito3;
            public float TlakOffset;
            public float TlakDigit;
            [XmlIgnore]
            public byte[] Nevyuzito4;
            public UInt16 SUM;
            /// <summary>
            /// Set to 0xA5 by Serialize and by a Deserialize whose checksum matches, and to 0 when
            /// the stored SUM differs.
            /// </summary>
            [XmlIgnore]
            public byte TabulkaPlatna; // Pomocný byte
            /// <summary>
            /// This is a field, not a property, so Replace and the Meno assignment below change the
            /// stored struct rather than a copy.
            /// </summary>
            [XmlIgnore]
            public ADRESATYPCISLO AdresaOkamzitychHodnot;
            /// <summary>
            /// The minor part is always shown with two digits. The setter needs a dot-separated
            /// pair, because a string without a dot splits into one element and tmp[1] then throws.
            /// </summary>
            public string VerzeHW
            {
                get => VerzeHWRaw[0] + "." + VerzeHWRaw[1].ToString("D2");
                set
                {
                    string[] tmp = value.Split('.');
                    VerzeHWRaw[0] = GetByteSafe(tmp[0]);
                    VerzeHWRaw[1] = GetByteSafe(tmp[1]);
                }
            }
            public string VerzeSW
            {
                get => VerzeSWRaw[0] + "." + VerzeSWRaw[1].ToString("D2");
                set
                {
                    string[] tmp = value.Split('.');
                    VerzeSWRaw[0] = GetByteSafe(tmp[0]);
                    VerzeSWRaw[1] = GetByteSafe(tmp[1]);
                }
            }
            [XmlIgnore]
            public double iVerzeHW
            {
                get => GetDoubleSafe(VerzeHW);
            }
            [XmlIgnore]
            public double iVerzeSW
            {
                get => GetDoubleSafe(VerzeSW);
            }
            [XmlArrayItem("TlakKalibKoef")]
            public Single[] TlakKalibKoef = new Single[25];
            [XmlIgnore]
            public override UInt16 Delka { get; internal set; } = 258;
            public ANALOGEEPROMTLAK() { }
            public ANALOGEEPROMTLAK(MemoryStream memStream) => this.Deserialize(memStream);
            public ANALOGEEPROMTLAK(Byte[] Buff, int offset = 0) => this.Deserialize(Buff, ref offset);
            public override string ToString()
            {
                return "VyrobniCislo=" + this.VyrobniCislo.ToString() + ", TypSnimace=" + this.TypSnimace.ToString() + ", TlakDolniPrac=" + this.TlakDolniPrac.ToString() + ", TlakHorniPrac=" + this.TlakHorniPrac.ToString() + ", TlakDolniMer=" + this.TlakDolniMer.ToString() + ", TlakHorniMer=" + this.TlakHorniMer.ToString() + ", Offset=" + this.TlakOffset.ToString() + ", Digit=" + this.TlakDigit.ToString();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                this.AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// This table has only one reference. Meno is set on the field before the struct is
            /// copied into the list, so both copies carry the name, but later changes to the list
            /// element do not reach the field.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                this.AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                return new List<ADRESATYPCISLO>() { this.AdresaOkamzitychHodnot }; 
            }

            public override void ClearKanaly() { }
            /// <summary>
            /// One Digit/Offset pair serves the whole table, so analog is not consulted.
            /// </summary>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                _digit = this.TlakDigit;
                _offset = this.TlakOffset;
            }

            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                this.TlakDigit = _digit;
                this.TlakOffset = _offset;
            }

            /// <summary>
            /// Returns the Digit/Offset part of the serialized table and sets its RAM address.
            /// Offset 224 after the prefix is TlakOffset, so 224 + 2 = 226 skips the length prefix.
            /// The read then takes 8 + 22 + 2 = 32 bytes: TlakOffset, TlakDigit, Nevyuzito4 and
            /// SUM.
            /// </summary>
            public override byte[] KalibData(VELICINADATA analog, ref UInt16 AdresaRAM)
            {
                BinaryReader r = new BinaryReader(this.Serialize());
                AdresaRAM = 224;
                r.BaseStream.Position = AdresaRAM + 2;
                return r.ReadBytes(8 + this.Nevyuzito4.Length + 2);
            }
            /// <summary>
            /// The sensor address is the analog's Vstup, raised by 2 when its parent is
            /// HWOPTIONMELCOR2. For example, Vstup 1 gives 3 there and 1 elsewhere.
            /// </summary>
            public override byte AdresaCidla(VELICINADATA analog)
            {
                if (analog.Parent?.Typ == Enums.TYP.HWOPTIONMELCOR2)
                {
                    return (byte)(analog.Vstup + 2);
                }
                else
                {
                    return analog.Vstup;
                }
            }
            public override UInt32 AdresaActual(VELICINADATA analog)
            {
                throw new Exception("Function AdresaActual is not implemented in class " + this.GetType().Name);
            }

            /// <summary>
            /// Fixes every array to its layout size. The reads and writes take their byte counts
            /// from these lengths, so Align runs before either.
            /// </summary>
            public void Align()
            {
                EntityFabric.Align(ref this.VerzeHWRaw, 2);
                EntityFabric.Align(ref this.VerzeSWRaw, 2);
                EntityFabric.Align(ref this.Nevyuzito, 4);
                EntityFabric.Align(ref this.Nevyuzito2, 24);
                EntityFabric.Align(ref this.Nevyuzito3, 28);
                EntityFabric.Align(ref this.Nevyuzito4, 22);
                Array.Resize(ref this.TlakKalibKoef, 25);
            }

            /// <summary>
            /// Reads the length prefix, copies that many bytes into Data, then rewinds so the
            /// fields parse from the same bytes. The full field layout is read whatever the prefix
            /// says. After SUM is read, the checksum is recomputed over the bytes from just past
            /// the prefix up to, but not including, SUM, and a mismatch sets TabulkaPlatna to 0.
            /// Returns the position after SUM.
            /// </summary>
            public override Int64 Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.Align();
                this.Data = r.ReadBytes(r.ReadUInt16());
                memStream.Position -= this.Data.Length;
                this.VerzeHWRaw = r.ReadBytes(this.VerzeHWRaw.Length);
                this.VerzeSWRaw = r.ReadBytes(this.VerzeHWRaw.Length);
                this.VyrobniCislo = r.ReadUInt32();
                this.TypSnimace = r.ReadUInt16();
                this.KodVyrobceSpinace = r.ReadUInt16();
                this.TlakDolniVyrobce = r.ReadSingle();
                this.TlakHorniVyrobce = r.ReadSingle();
                this.TlakDolniPrac = r.ReadSingle();
                this.TlakHorniPrac = r.ReadSingle();
                this.Nevyuzito = r.ReadBytes(this.Nevyuzito.Length);
                this.TlakDolniMer = r.ReadSingle();
                this.TlakHorniMer = r.ReadSingle();
                this.TlakDolniOkolo = r.ReadSingle();
                this.TlakHorniOkolo = r.ReadSingle();
                this.UpMin = r.ReadSingle();
                this.UpMax = r.ReadSingle();
                this.UtMin = r.ReadSingle();
                this.UtMax = r.ReadSingle();
                this.CasKalibrace = r.ReadUInt64();
                this.Nevyuzito2 = r.ReadBytes(this.Nevyuzito2.Length);
                for (int i = 0; i < this.TlakKalibKoef.Length; i++)
                {
                    this.TlakKalibKoef[i] = r.ReadSingle();
                }
                this.Nevyuzito3 = r.ReadBytes(this.Nevyuzito3.Length);
                this.TlakOffset = r.ReadSingle();
                this.TlakDigit = r.ReadSingle();
                this.Nevyuzito4 = r.ReadBytes(this.Nevyuzito4.Length);

                this.SUM = r.ReadUInt16();
                this.TabulkaPlatna = 0xA5;
                if (this.SUM != this.ComputeSUM(memStream, this.StartPosition + 2, memStream.Position - 2))
                {
                    this.TabulkaPlatna = 0;
                }
                return memStream.Position;
            }
            /// <summary>
            /// Writes the prefix Delka - 2 = 256, then every field in the order Deserialize reads
            /// them. SUM is computed over the bytes after the prefix up to the current position,
            /// just before SUM, then stored and written. Data then receives the 256 bytes after the
            /// prefix including SUM, and reading them back leaves the stream at the end of the
            /// table.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                this.TabulkaPlatna = 0xA5;
                this.Align();
                w.Write((UInt16)(this.Delka-2));
                w.Write(this.VerzeHWRaw);
                w.Write(this.VerzeSWRaw);
                w.Write(this.VyrobniCislo);
                w.Write(this.TypSnimace);
                w.Write(this.KodVyrobceSpinace);
                w.Write(this.TlakDolniVyrobce);
                w.Write(this.TlakHorniVyrobce);
                w.Write(this.TlakDolniPrac);
                w.Write(this.TlakHorniPrac);
                w.Write(this.Nevyuzito);
                w.Write(this.TlakDolniMer);
                w.Write(this.TlakHorniMer);
                w.Write(this.TlakDolniOkolo);
                w.Write(this.TlakHorniOkolo);
                w.Write(this.UpMin);
                w.Write(this.UpMax);
                w.Write(this.UtMin);
                w.Write(this.UtMax);
                w.Write(this.CasKalibrace);
                w.Write(this.Nevyuzito2);
                for (int i = 0; i < this.TlakKalibKoef.Length; i++)
                {
                    w.Write(this.TlakKalibKoef[i]);
                }
                w.Write(this.Nevyuzito3);
                w.Write(this.TlakOffset);
                w.Write(this.TlakDigit);
                w.Write(this.Nevyuzito4);
                w.Write(this.SUM = this.ComputeSUM(memStream, this.StartPosition + 2, memStream.Position));
                this.Data = new byte[memStream.Position - this.StartPosition - 2];
                memStream.Position = this.StartPosition + 2;
                memStream.Read(this.Data, 0, this.Data.Length);
                return memStream;
            }
        }
        
        public partial class ANALOGEEPROMTLAKTEPLOTA: EntityModul
        {
            [XmlIgnore] // VerzeHW x.y
            public Byte[] VerzeHWRaw = new Byte[2];
            [XmlIgnore]
            public Byte[] VerzeSWRaw = new Byte[2];
            public UInt32 VyrobniCislo;
            public UInt16 TypSnimace;
            public Byte[] Nevyuzito;
            public Enums.UNIT TlakTypJednotky;
            public Single TlakDolniPrac;
            public Single TlakHorniPrac;
            public Single TlakDolniMer;
            public Single TlakHorniMer;
            public Enums.UNIT TeplotaTypJednotky;
            public Single TeplotaDolniPrac;
            public Single TeplotaHorniPrac;
            public Single TeplotaDolniMer;
            public Single TeplotaHorniMer;
            [XmlIgnore]
            public Byte[] Nevyuzito2;
            public byte TlakTypVypoctu;
            public byte TeplotaTypVypoctu;
            public Single TlakOffset;
            public Single TlakDigit;
            public Single TeplotaOffset;
            public Single TeplotaDigit;
            public UInt16 Adresa;
            public UInt16 Skupina;
            public UInt16 RezimPoZapnuti;
            [XmlIgnore]
            public Byte[] Nevyuzito3;
            public UInt32 Heslo;
            [XmlIgnore]
            public Byte[] Nevyuzito4;
            public Int16 Up;
            public Int16 Ut;
            public Int16 Ur;
            [XmlIgnore]
            public Byte[] Nevyuzito5;
            public UInt16 Tlak;
            public UInt16 Teplota;
            public UInt16 Status;
            public UInt16 SUM;
            public bool JeNoveCidlo;
            [XmlIgnore]
            public byte TabulkaPlatna; // Pomocný byte
            [XmlIgnore()]
            public ADRESATYPCISLO AdresaOkamzitychHodnot;
            [XmlIgnore]
            public ADRESATYPCISLO AdresaOkamzitychHodnotTeploty;
            public string VerzeHW
            {
                get => VerzeHWRaw[0] + "." + VerzeHWRaw[1].ToString("D2");
                set
                {
                    string[] tmp = value.Split('.');
                    VerzeHWRaw[0] = GetByteSafe(tmp[0]);
                    VerzeHWRaw[1] = GetByteSafe(tmp[1]);
                }
            }
            public string VerzeSW
            {
                get => VerzeSWRaw[0] + "." + VerzeSWRaw[1].ToString("D2");
                set
                {
                    string[] tmp = value.Split('.');
                    VerzeSWRaw[0] = GetByteSafe(tmp[0]);
                    VerzeSWRaw[1] = GetByteSafe(tmp[1]);
                }
            }
            [XmlIgnore]
            public double iVerzeHW
            {
                get => GetDoubleSafe(VerzeHW);
            }
            [XmlIgnore]
            public double iVerzeSW
            {
                get => GetDoubleSafe(VerzeSW);
            }
            /// <summary>
            /// Scales the raw Tlak reading linearly as Tlak × TlakDigit + TlakOffset. For example,
            /// Tlak 1000, TlakDigit 0.01 and TlakOffset -2 give 8. The UInt16 is promoted to float,
            /// so no integer truncation occurs.
            /// </summary>
            public float TlakNamereno
            {
                get => (this.Tlak * this.TlakDigit + this.TlakOffset);
            }
        }
    }
}
