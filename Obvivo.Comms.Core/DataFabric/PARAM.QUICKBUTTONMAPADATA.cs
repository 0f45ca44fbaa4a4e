/*
 * Defines binary records for a parameter tree and converts them to and from a MemoryStream with
 * BinaryReader and BinaryWriter, in a fixed little-endian field order. Flag bytes are exposed as
 * properties that read and write bit masks through EntityFabric. QUICKBUTTONMAPADATA owns a list
 * of QUICKBUTTONPRVEKMAPY entries plus page names, and its count properties resize those lists, so
 * Deserialize can read a count and then let each entry read itself. The address calls
 * (AdresaDatDoOBJEKTDATA, OBJEKTDATADoAdresaDat, TypCisloDoOBJEKTDATA, AdresaDatReplace,
 * AdresaDatList) pass from containers to entries and then to their ADRESATYPCISLO fields.
 * RADKYOKEN and RADKYOKENTARIF pack a start and a length in seconds, split into day, hour, minute
 * and second properties.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    public partial class PRVEKMAPY : OBJEKTDATA
    {
      /// <summary>
      /// Writes a fixed head (TypPrvku, TypDat, the address, ModbusAdresa and ModbusDatovyTyp),
      /// then a tail chosen by Bit_TypPrvku. StartPosition and TimeStamp are stamped before any
      /// byte is written.
      /// </summary>
      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        this.StartPosition = memStream.Position;
        this.TimeStamp = DateTime.Now;
        binaryWriter.Write(this.TypPrvku);
        binaryWriter.Write(this.TypDat);
        this.AdresaDat.Serialize(memStream);
        binaryWriter.Write(this.ModbusAdresa);
        // ModbusDatovyTyp is narrowed to a single byte in the stream, whatever its declared type.
        binaryWriter.Write((byte) this.ModbusDatovyTyp);
        // The tail depends on the element type: 0 writes nothing more, 2 adds Digit and Ofset, 3
        // adds DigitDouble, 4 adds PoradiBitu, 5 adds HodnotaKonstanty. Type 1 and every unlisted
        // type write only IdParametruVeliciny. A reader must branch the same way to stay aligned.
        switch (this.Bit_TypPrvku)
        {
          case 1:
            binaryWriter.Write(this.IdParametruVeliciny);
            break;
          case 2:
            binaryWriter.Write(this.IdParametruVeliciny);
            binaryWriter.Write(this.Digit);
            binaryWriter.Write(this.Ofset);
            break;
          case 3:
            binaryWriter.Write(this.IdParametruVeliciny);
            binaryWriter.Write(this.DigitDouble);
            break;
          case 4:
            binaryWriter.Write(this.IdParametruVeliciny);
            binaryWriter.Write(this.PoradiBitu);
            break;
          case 5:
            binaryWriter.Write(this.IdParametruVeliciny);
            binaryWriter.Write(this.HodnotaKonstanty);
            break;
          case 0:
            break;
          default:
            binaryWriter.Write(this.IdParametruVeliciny);
            break;
        }
        return memStream;
      }
    }

    /// <summary>
    /// Orders map entries by Adresa, then by the bit order of their element. For example, (Adresa
    /// 10, bit 3) sorts before (10, bit 5), which sorts before (11, bit 0).
    /// </summary>
    public class SortPRVEKMAPY : IComparer<PARAM.MapaInMemory>
    {
      public int Compare(PARAM.MapaInMemory x, PARAM.MapaInMemory y)
      {
        // Casting both uints to int keeps their bit patterns, so the equality test matches the
        // uint comparison. When addresses tie, Prvek on both sides must be non-null or the call
        // throws NullReferenceException.
        return (int) x.Adresa == (int) y.Adresa ? x.Prvek.PoradiBitu.CompareTo(y.Prvek.PoradiBitu) : x.Adresa.CompareTo(y.Adresa);
      }
    }

    /// <summary>
    /// In-memory placement of a map element: its address, its length and up to two elements.
    /// </summary>
    public class MapaInMemory : ICloneable
    {
      public uint Adresa;
      public ushort Delka;
      public PARAM.PRVEKMAPY Prvek;
      public PARAM.PRVEKMAPY Prvek2;

      /// <summary>
      /// MemberwiseClone copies Adresa and Delka. Prvek and Prvek2 are then replaced by the results
      /// of their own Clone, so the copy does not hold the original element references, and a null
      /// element stays null.
      /// </summary>
      public object Clone()
      {
        PARAM.MapaInMemory mapaInMemory = (PARAM.MapaInMemory) this.MemberwiseClone();
        mapaInMemory.Prvek = (PARAM.PRVEKMAPY) this.Prvek?.Clone();
        mapaInMemory.Prvek2 = (PARAM.PRVEKMAPY) this.Prvek2?.Clone();
        return mapaInMemory;
      }

      public override string ToString()
      {
        // Concatenating a null Prvek adds nothing, so an entry without an element ends with ", ".
        return "Adresa=" + this.Adresa.ToString() + ", Delka=" + this.Delka.ToString() + ", " + this.Prvek?.ToString();
      }
    }

    /// <summary>
    /// Container record for the quick-button map: a control byte, the marking bytes, the map
    /// entries, the page names and an ID, serialized in that order.
    /// </summary>
    public class QUICKBUTTONMAPADATA : OBJEKTCISLODATA
    {
      public byte BitControlModbus;
      public List<string> NazevStranky;
      public const uint AdresaMap = 14;

      [System.Xml.Serialization.XmlIgnore]
      public override ushort Delka { get; internal set; } = (ushort) 59;

      public QUICKBUTTONMAPADATA()
      {
      }

      public QUICKBUTTONMAPADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
        : base(memStream, parent, treeStructure)
      {
      }

      /// <summary>
      /// Exposes the entry count, and setting it resizes MapaHodnot to match.
      /// </summary>
      [System.Xml.Serialization.XmlIgnore]
      public ushort PocetPrvkuMapy
      {
        get
        {
          // With MapaHodnot null the count is null and .Value throws InvalidOperationException, so
          // the getter expects the list to exist. Deserialize creates it through the setter before
          // any read.
          int? count = this.MapaHodnot?.Count;
          return (ushort) count.Value;
        }
        set
        {
          if (this.MapaHodnot == null)
            this.MapaHodnot = new List<PARAM.QUICKBUTTONPRVEKMAPY>();
          // Growing appends fresh entries parented to this container. For example, 3 entries set
          // to 5 adds two, and the existing three keep their contents.
          if ((int) value > this.MapaHodnot.Count)
          {
            while ((int) value - this.MapaHodnot.Count > 0)
              this.MapaHodnot.Add(new PARAM.QUICKBUTTONPRVEKMAPY(this));
          }
          // When the value equals the current count this returns and nothing changes. Only a
          // smaller value reaches the truncation below.
          if ((int) value >= this.MapaHodnot.Count)
            return;
          // Shrinking drops the tail. For example, 5 entries set to 2 removes the three entries
          // from index 2 on.
          this.MapaHodnot.RemoveRange((int) value, this.MapaHodnot.Count - (int) value);
        }
      }

      public List<PARAM.QUICKBUTTONPRVEKMAPY> MapaHodnot { get; set; }

      [System.Xml.Serialization.XmlIgnore]
      public byte PocetStranek
      {
        get
        {
          int? count = this.NazevStranky?.Count;
          return (byte) count.Value;
        }
        set
        {
          if (this.NazevStranky == null)
            this.NazevStranky = new List<string>();
          if ((int) value > this.NazevStranky.Count)
          {
            while ((int) value - this.NazevStranky.Count > 0)
              this.NazevStranky.Add("");
          }
          if ((int) value >= this.NazevStranky.Count)
            return;
          this.NazevStranky.RemoveRange((int) value, this.NazevStranky.Count - (int) value);
        }
      }

      public ushort ID { get; set; }

      /// <summary>
      /// Re-points each entry's Parent at this container before forwarding, so the entry acts with
      /// a current back-link. The loop reads MapaHodnot.Count, so the list must be non-null.
      /// </summary>
      public override void AdresaDatDoOBJEKTDATA()
      {
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
        {
          this.MapaHodnot[index].Parent = this;
          this.MapaHodnot[index]?.AdresaDatDoOBJEKTDATA();
        }
      }

      /// <summary>
      /// Same pattern as AdresaDatDoOBJEKTDATA: re-parent each entry, then forward the call.
      /// </summary>
      public override void OBJEKTDATADoAdresaDat()
      {
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
        {
          this.MapaHodnot[index].Parent = this;
          this.MapaHodnot[index]?.OBJEKTDATADoAdresaDat();
        }
      }

      /// <summary>
      /// Same pattern again: re-parent each entry, then forward the type-number resolution.
      /// </summary>
      public override void TypCisloDoOBJEKTDATA()
      {
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
        {
          this.MapaHodnot[index].Parent = this;
          this.MapaHodnot[index]?.TypCisloDoOBJEKTDATA();
        }
      }

      /// <summary>
      /// Forwards the replacement to every entry without re-parenting them.
      /// </summary>
      public override void AdresaDatReplace(
        PARAM.OBJEKTCISLODATA TypCisloObjekt,
        PARAM.OBJEKTCISLODATA TypCisloObjektNew)
      {
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
          this.MapaHodnot[index].AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
      }

      /// <summary>
      /// Concatenates each entry's address list in list order. Each QUICKBUTTONPRVEKMAPY
      /// contributes exactly one address, so the result has one item per entry.
      /// </summary>
      public override List<PARAM.ADRESATYPCISLO> AdresaDatList()
      {
        List<PARAM.ADRESATYPCISLO> adresatypcisloList = new List<PARAM.ADRESATYPCISLO>();
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
          adresatypcisloList.AddRange(this.MapaHodnot[index].AdresaDatList());
        return adresatypcisloList;
      }

      /// <summary>
      /// Unlike the other traversals, this tolerates a null list and null entries.
      /// </summary>
      public override void RebuildParent(OBJEKTDATA parent)
      {
        base.RebuildParent(parent);
        for (int index = 0; index < (this.MapaHodnot?.Count ?? 0); ++index)
          this.MapaHodnot[index]?.RebuildParent(this);
      }

      /// <summary>
      /// Reads in the order Serialize writes: the base part, the control byte, the marking, the
      /// entry count and entries, the page count and names, then the ID. Returns the stream
      /// position after the ID.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        // Every page name takes a fixed 22-byte slot in the stream.
        byte[] buffer = new byte[22];
        this.Align();
        base.Deserialize(memStream);
        this.BitControlModbus = binaryReader.ReadByte();
        // The number of bytes read is the current length of OznaceniRaw, so the array must already
        // have its record size before this call.
        this.OznaceniRaw = binaryReader.ReadBytes(this.OznaceniRaw.Length);
        // Assigning the count resizes MapaHodnot, creating parented entries where needed. The loop
        // below then overwrites every entry from the stream.
        this.PocetPrvkuMapy = binaryReader.ReadUInt16();
        for (int index = 0; index < this.MapaHodnot.Count; ++index)
          this.MapaHodnot[index].Deserialize(memStream);
        // Assigning the page count resizes NazevStranky, so the indexed writes below stay in
        // range.
        this.PocetStranek = binaryReader.ReadByte();
        for (int index = 0; index < (int) this.PocetStranek; ++index)
        {
          // Each 22-byte slot is decoded separately by EntityFabric.GetString.
          buffer = binaryReader.ReadBytes(buffer.Length);
          this.NazevStranky[index] = EntityFabric.GetString(buffer);
        }
        this.ID = binaryReader.ReadUInt16();
        return memStream.Position;
      }

      /// <summary>
      /// Mirrors Deserialize field for field, so any layout change must be made in both methods.
      /// </summary>
      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        byte[] buffer = new byte[22];
        this.Align();
        base.Serialize(memStream);
        binaryWriter.Write(this.BitControlModbus);
        binaryWriter.Write(this.OznaceniRaw);
        // The count comes from the getter, so MapaHodnot must be non-null here.
        binaryWriter.Write(this.PocetPrvkuMapy);
        for (int index = 0; index < (int) this.PocetPrvkuMapy; ++index)
          this.MapaHodnot[index].Serialize(memStream);
        binaryWriter.Write(this.PocetStranek);
        for (int index = 0; index < (int) this.PocetStranek; ++index)
        {
          // One 22-byte buffer is reused for every page name and written whole, so each name takes
          // the same slot width that Deserialize reads.
          EntityFabric.StringToArray(this.NazevStranky[index], buffer);
          binaryWriter.Write(buffer);
        }
        binaryWriter.Write(this.ID);
        // ZapisDelku runs only after the ID, the last field, has been written.
        this.ZapisDelku(memStream, 0);
        return memStream;
      }
    }

    /// <summary>
    /// One quick-button map entry: two flag bytes, a short-form data address, a quantity parameter
    /// id and, for element type 2 only, a 21-byte name.
    /// </summary>
    public class QUICKBUTTONPRVEKMAPY : OBJEKTDATA
    {
      [System.Xml.Serialization.XmlIgnore] public byte TypPrvku;
      [System.Xml.Serialization.XmlIgnore] public byte TypDat;
      public PARAM.ADRESATYPCISLO AdresaDat;
      public byte IdParametruVeliciny;
      [System.Xml.Serialization.XmlIgnore]
      public byte[] NazevRaw = new byte[21];
      [System.Xml.Serialization.XmlIgnore]
      public override ushort Delka { get; internal set; } = (ushort) 26;

      public QUICKBUTTONPRVEKMAPY()
      {
      }

      /// <summary>
      /// Marks the address as short form and links it to this entry before either is used.
      /// </summary>
      public QUICKBUTTONPRVEKMAPY(OBJEKTDATA parent)
        : base(parent)
      {
        this.AdresaDat.IsShort = true;
        this.AdresaDat.RebuildParent(this);
      }

      /// <summary>
      /// Low five bits (mask 31) of TypPrvku. Bit_Stranka shares the same byte through mask 224.
      /// </summary>
      public byte Bit_TypPrvku
      {
        get
        {
          return (byte)EntityFabric.GetBit(this.TypPrvku, (byte) 31);
        }
        set
        {
          this.TypPrvku = (byte)EntityFabric.SetBit(this.TypPrvku, (byte) 31, value);
        }
      }

      /// <summary>
      /// Upper three bits (mask 224) of TypPrvku. ToString prints it plus one, so the stored page
      /// is zero-based.
      /// </summary>
      public byte Bit_Stranka
      {
        get
        {
          return (byte)EntityFabric.GetBit(this.TypPrvku, (byte) 224);
        }
        set
        {
          this.TypPrvku = (byte)EntityFabric.SetBit(this.TypPrvku, (byte) 224, value);
        }
      }

      /// <summary>
      /// Low four bits (mask 15) of TypDat. Bit_TypZdroje uses mask 192 of the same byte.
      /// </summary>
      public Enums.TypDat Bit_Velicina
      {
        get
        {
          return (Enums.TypDat) EntityFabric.GetBit(this.TypDat, (byte) 15);
        }
        set
        {
          this.TypDat = (byte) EntityFabric.SetBit(this.TypDat, (byte) 15, (byte) value);
        }
      }

      public Enums.TYPVAL Bit_TypZdroje
      {
        get
        {
          return (Enums.TYPVAL) EntityFabric.GetBit(this.TypDat, (byte) 192);
        }
        set
        {
          this.TypDat = (byte) EntityFabric.SetBit(this.TypDat, (byte) 192, (byte) value);
        }
      }

      /// <summary>
      /// Reads and writes through the fixed NazevRaw array, which reaches the stream only when
      /// Bit_TypPrvku is 2.
      /// </summary>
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

      public override string ToString()
      {
        // The index is Bit_TypPrvku & 3, which is always 0–3, so the lookup never misses. For
        // example, type 2 shows "CTR", and type 6 also maps to key 2.
        return new Dictionary<int, string>()
        {
          {
            0,
            "0"
          },
          {
            1,
            "bez nazvu"
          },
          {
            2,
            "CTR"
          },
          {
            3,
            "3"
          }
        }[(int) this.Bit_TypPrvku & 3] + ", stranka=" + (this.Bit_Stranka + 1).ToString() + ", Velicina=" + this.Bit_Velicina.ToString() + ", IdParametruVeliciny=" + this.IdParametruVeliciny.ToString() + ", '" + this.Nazev + "', Oznaceni=" + this.AdresaDat.TypCisloObjekt?.Oznaceni;
      }

      /// <summary>
      /// Resolves the address only when Bit_Velicina is one of the six listed TypDat values. Any
      /// other quantity type leaves AdresaDat untouched.
      /// </summary>
      public override void AdresaDatDoOBJEKTDATA()
      {
        if (Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYTYPCISLO,
          Enums.TypDat.TIMEVELICINYTYPCISLO,
          Enums.TypDat.PARAMVELICINYTYPCISLO
        }) || Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYVIZADR,
          Enums.TypDat.TIMEVELICINYVIZADR,
          Enums.TypDat.PARAMVELICINYVIZADR
        }))
          this.AdresaDat.AdresaDatDoOBJEKTDATA();
      }

      /// <summary>
      /// Same six-value guard as AdresaDatDoOBJEKTDATA, in the opposite direction.
      /// </summary>
      public override void OBJEKTDATADoAdresaDat()
      {
        if (Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYTYPCISLO,
          Enums.TypDat.TIMEVELICINYTYPCISLO,
          Enums.TypDat.PARAMVELICINYTYPCISLO
        }) || Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYVIZADR,
          Enums.TypDat.TIMEVELICINYVIZADR,
          Enums.TypDat.PARAMVELICINYVIZADR
        }))
          this.AdresaDat.OBJEKTDATADoAdresaDat();
      }

      /// <summary>
      /// Same six-value guard before resolving type numbers.
      /// </summary>
      public override void TypCisloDoOBJEKTDATA()
      {
        if (Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYTYPCISLO,
          Enums.TypDat.TIMEVELICINYTYPCISLO,
          Enums.TypDat.PARAMVELICINYTYPCISLO
        }) || Enums.In<Enums.TypDat>(this.Bit_Velicina, new Enums.TypDat[3]
        {
          Enums.TypDat.VELICINYVIZADR,
          Enums.TypDat.TIMEVELICINYVIZADR,
          Enums.TypDat.PARAMVELICINYVIZADR
        }))
          this.AdresaDat.TypCisloDoOBJEKTDATA();
      }

      /// <summary>
      /// Unlike the three resolution methods, replacement runs regardless of Bit_Velicina.
      /// </summary>
      public override void AdresaDatReplace(
        PARAM.OBJEKTCISLODATA TypCisloObjekt,
        PARAM.OBJEKTCISLODATA TypCisloObjektNew)
      {
        this.AdresaDat.Replace(TypCisloObjekt, TypCisloObjektNew);
      }

      /// <summary>
      /// Labels the address with its field name on every call, then returns it as a one-item list.
      /// </summary>
      public override List<PARAM.ADRESATYPCISLO> AdresaDatList()
      {
        this.AdresaDat.Meno = nameof (AdresaDat);
        return new List<PARAM.ADRESATYPCISLO>()
        {
          this.AdresaDat
        };
      }

      /// <summary>
      /// NazevRaw is passed by ref, so the helper may replace the array. The name length used in
      /// reading and writing comes from the array after this call.
      /// </summary>
      public void Align()
      {
        EntityFabric.Align(ref this.NazevRaw, 21);
      }

      /// <summary>
      /// Reads the flag bytes, the address and the id, then the name only for type 2. The final
      /// position is forced to a fixed boundary.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        this.StartPosition = memStream.Position;
        this.TimeStamp = DateTime.Now;
        this.Align();
        this.TypPrvku = binaryReader.ReadByte();
        this.TypDat = binaryReader.ReadByte();
        this.AdresaDat.Deserialize(memStream);
        this.IdParametruVeliciny = binaryReader.ReadByte();
        if (this.Bit_TypPrvku == (byte) 2)
        {
          // For other types NazevRaw is not read and keeps its previous bytes.
          this.NazevRaw = binaryReader.ReadBytes(this.NazevRaw.Length);
        }
        // Fixes the end at 5 bytes past the start, or 26 for type 2, however many bytes the
        // address read used. For example, start 100 with type 2 ends at 126, and with type 1 at
        // 105.
        memStream.Position = this.StartPosition + 5L + (this.Bit_TypPrvku == (byte) 2 ? (long) this.NazevRaw.Length : 0L);
        return memStream.Position;
      }

      /// <summary>
      /// Writes the same fields as Deserialize but without the position correction, and leaves
      /// StartPosition and TimeStamp as they are.
      /// </summary>
      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        this.Align();
        binaryWriter.Write(this.TypPrvku);
        binaryWriter.Write(this.TypDat);
        this.AdresaDat.Serialize(memStream);
        binaryWriter.Write(this.IdParametruVeliciny);
        if (this.Bit_TypPrvku == (byte) 2)
        {
          binaryWriter.Write(this.NazevRaw);
        }
        return memStream;
      }

      /// <summary>
      /// Sets the source value type from the object type. Analog, flow and similar types get FLOAT,
      /// plain counters get LONG, corrected and double counters get DOUBLE, and binary states get
      /// BIT. Any unlisted TYP leaves Bit_TypZdroje unchanged.
      /// </summary>
      public void SetTypZdroje(Enums.TYP Typ)
      {
        switch (Typ)
        {
          case Enums.TYP.ANALOG:
          case Enums.TYP.ANALOGVYSTUP:
          case Enums.TYP.ANALOGINT:
          case Enums.TYP.ANALOGSTAT:
          case Enums.TYP.ANALOGTIMESTAT:
            this.Bit_TypZdroje = Enums.TYPVAL.FLOAT;
            break;
          case Enums.TYP.CITAC:
          case Enums.TYP.CITACNAHR:
          case Enums.TYP.IMPULSVYSTUP:
          case Enums.TYP.CITACINT:
          case Enums.TYP.DIAGNOSTIKA:
          case Enums.TYP.TIMER:
          case Enums.TYP.CITACTARIF:
          case Enums.TYP.CITACSTAT:
            this.Bit_TypZdroje = Enums.TYPVAL.LONG;
            break;
          case Enums.TYP.CITACPREP:
          case Enums.TYP.CITACPREPNAHR:
          case Enums.TYP.CITACKOR:
          case Enums.TYP.CITACDOUBLE:
          case Enums.TYP.CITACNAHRDOUBLE:
          case Enums.TYP.CITACPREPTARIF:
          case Enums.TYP.CITACROZDIL:
          case Enums.TYP.CITACPREPROZDIL:
          case Enums.TYP.ENERGIE:
          case Enums.TYP.ENERGIENAHR:
          case Enums.TYP.CITACTARIFDOUBLE:
          case Enums.TYP.CITACPREPSTAT:
          case Enums.TYP.CITACSTATDOUBLE:
            this.Bit_TypZdroje = Enums.TYPVAL.DOUBLE;
            break;
          case Enums.TYP.PRUTOK:
          case Enums.TYP.PRUTOKPREP:
          case Enums.TYP.KOEFPREP:
          case Enums.TYP.KOMPRES:
          case Enums.TYP.KOMPRES_Z:
          case Enums.TYP.KOMPRES_ZB:
          case Enums.TYP.VYHREVNOST:
          case Enums.TYP.PRUTOKSTAT:
          case Enums.TYP.PRUTOKTIMESTAT:
          case Enums.TYP.PRUTOKKOR:
          case Enums.TYP.HUSTOTA:
            this.Bit_TypZdroje = Enums.TYPVAL.FLOAT;
            break;
          case Enums.TYP.BINSTAV:
          case Enums.TYP.OKNO:
          case Enums.TYP.BINARVYSTUP:
          case Enums.TYP.BINARINT:
          case Enums.TYP.CHYBAZARIZENI:
          case Enums.TYP.SUMAALARMU:
          case Enums.TYP.KODVSTUPU:
          case Enums.TYP.SUMAVOLANI:
          case Enums.TYP.OKNOTARIF:
          case Enums.TYP.SETPOINT:
            this.Bit_TypZdroje = Enums.TYPVAL.BIT;
            break;
        }
      }
    }

    /// <summary>
    /// Time-window row: a flag byte, a field byte and two uint32 values, which add up to the 10
    /// bytes in Delka.
    /// </summary>
    public class RADKYOKEN : OBJEKTDATA
    {
      [System.Xml.Serialization.XmlIgnore] public byte flags;
      public byte field;
      public uint time;
      public uint len;

      [System.Xml.Serialization.XmlIgnore]
      public override ushort Delka { get; internal set; } = (ushort) 10;

      public RADKYOKEN()
      {
      }

      public RADKYOKEN(OBJEKTDATA parent)
        : base(parent)
      {
      }

      /// <summary>
      /// flags layout as used below: mask 7 is Period, 16 is DST (stored inverted), 32 is disable,
      /// and 192 is Akce.
      /// </summary>
      public Enums.OKNO_PERIOD Period
      {
        get
        {
          return (Enums.OKNO_PERIOD) EntityFabric.GetBit(this.flags, (byte) 7);
        }
        set
        {
          this.flags = (byte) EntityFabric.SetBit(this.flags, (byte) 7, (byte) value);
        }
      }

      /// <summary>
      /// The bit is inverted: a clear bit means true. For example, flags 0 gives DST true and
      /// Enable true.
      /// </summary>
      public bool DST
      {
        get
        {
          return !EntityFabric.GetBool(this.flags, (byte) 16);
        }
        set
        {
          this.flags = EntityFabric.SetBool(this.flags, (byte) 16, !value);
        }
      }

      public bool Disable
      {
        get
        {
          return EntityFabric.GetBool(this.flags, (byte) 32);
        }
        set
        {
          this.flags = EntityFabric.SetBool(this.flags, (byte) 32, value);
        }
      }

      /// <summary>
      /// Enable is the inverse view of the same bit as Disable, so setting either one changes both.
      /// </summary>
      public bool Enable
      {
        get
        {
          return !EntityFabric.GetBool(this.flags, (byte) 32);
        }
        set
        {
          this.flags = EntityFabric.SetBool(this.flags, (byte) 32, !value);
        }
      }

      public Enums.OKNO_AKCE Akce
      {
        get
        {
          return (Enums.OKNO_AKCE) EntityFabric.GetBit(this.flags, (byte) 192);
        }
        set
        {
          this.flags = (byte) EntityFabric.SetBit(this.flags, (byte) 192, (byte) value);
        }
      }

      /// <summary>
      /// How the day is stored depends on Period: Monthly uses field, UserDefinedMonth uses Day
      /// shifted by one, and every other period uses Day directly.
      /// </summary>
      public byte Monthly_Day
      {
        get
        {
          switch (this.Period)
          {
            case Enums.OKNO_PERIOD.Monthly:
              // Values below 31 are stored as-is, and larger ones count down from 255. For
              // example, field 255 reads as 31 and 254 reads as 32.
              return this.field < (byte) 31 ? this.field : (byte) (286 - (int) this.field);
            case Enums.OKNO_PERIOD.UserDefinedMonth:
              // Day 0 gives 0 − 1 truncated to a byte, which reads as 255.
              return (byte) ((uint) this.Day - 1U);
            default:
              return this.Day;
          }
        }
        set
        {
          switch (this.Period)
          {
            case Enums.OKNO_PERIOD.Monthly:
              // Monthly keeps the day in field, so the Day part of time is zeroed while hour,
              // minute and second stay.
              this.Day = (byte) 0;
              // Inverse of the getter's encoding. For example, 31 is stored as 255 and 32 as 254,
              // and each reads back unchanged.
              this.field = value < (byte) 31 ? value : (byte) ((286 - (int) value) % 256);
              break;
            case Enums.OKNO_PERIOD.UserDefinedMonth:
              // Stored one higher, and anything past 31 becomes 0. For example, 30 gives Day 31,
              // while 31 gives Day 0, which then reads as 255.
              this.Day = (byte) ((uint) value + 1U);
              if ((int) this.Day <= 31)
                break;
              this.Day = (byte) 0;
              break;
            default:
              this.Day = value;
              break;
          }
        }
      }

      /// <summary>
      /// time holds Day·86400 + Hour·3600 + Minute·60 + Second. Each setter rebuilds it from the
      /// current values of the other three parts, so those parts survive.
      /// </summary>
      public byte Day
      {
        get
        {
          return (byte) (this.time / 86400U);
        }
        set
        {
          this.time = (uint) value * 86400U + (uint) this.Hour * 3600U + (uint) this.Minute * 60U + (uint) this.Second;
        }
      }

      public byte Hour
      {
        get
        {
          // The getter wraps at 24, but the setter does not. For example, setting Hour 25 adds
          // 90000 seconds, which reads back as one extra Day and Hour 1.
          return (byte) ((int) (this.time / 3600U) % 24);
        }
        set
        {
          this.time = (uint) this.Day * 86400U + (uint) value * 3600U + (uint) this.Minute * 60U + (uint) this.Second;
        }
      }

      public byte Minute
      {
        get
        {
          // Minute is time % 3600 / 60. The setter reduces the value mod 60, so 75 is stored as
          // 15.
          return (byte) ((ulong) this.time % 3600UL / 60UL);
        }
        set
        {
          this.time = (uint) this.Day * 86400U + (uint) this.Hour * 3600U + (uint) ((int) value % 60 * 60) + (uint) this.Second;
        }
      }

      public byte Second
      {
        get
        {
          return (byte) (this.time % 60U);
        }
        set
        {
          // The setter reduces Second mod 60, so 61 is stored as 1.
          this.time = (uint) this.Day * 86400U + (uint) this.Hour * 3600U + (uint) this.Minute * 60U + (uint) value % 60U;
        }
      }

      /// <summary>
      /// The duration parts use the same scheme on len as the start parts use on time.
      /// </summary>
      public byte Duration_Day
      {
        get
        {
          return (byte) (this.len / 86400U);
        }
        set
        {
          this.len = (uint) value * 86400U + (uint) this.Duration_Hour * 3600U + (uint) this.Duration_Minute * 60U + (uint) this.Duration_Second;
        }
      }

      public byte Duration_Hour
      {
        get
        {
          return (byte) ((int) (this.len / 3600U) % 24);
        }
        set
        {
          this.len = (uint) this.Duration_Day * 86400U + (uint) value * 3600U + (uint) this.Duration_Minute * 60U + (uint) this.Duration_Second;
        }
      }

      public byte Duration_Minute
      {
        get
        {
          return (byte) ((ulong) this.len % 3600UL / 60UL);
        }
        set
        {
          this.len = (uint) this.Duration_Day * 86400U + (uint) this.Duration_Hour * 3600U + (uint) ((int) value % 60 * 60) + (uint) this.Duration_Second;
        }
      }

      public byte Duration_Second
      {
        get
        {
          return (byte) (this.len % 60U);
        }
        set
        {
          this.len = (uint) this.Duration_Day * 86400U + (uint) this.Duration_Hour * 3600U + (uint) this.Duration_Minute * 60U + (uint) value % 60U;
        }
      }

      [System.Xml.Serialization.XmlIgnore]
      public DateTime DateStart => new DateTime(2000, 1, 1, (int) this.Hour, (int) this.Minute, (int) this.Second).AddDays((double) this.Day);

      [System.Xml.Serialization.XmlIgnore]
      public DateTime DateLen => new DateTime(2000, 1, (int) this.Duration_Day + 1, (int) this.Duration_Hour, (int) this.Duration_Minute, (int) this.Duration_Second);

      /// <summary>
      /// Adds seconds, returns the whole days, and keeps only the time of day. For example, 86000 +
      /// 500 returns 1 and leaves time at 100, so Day reads 0.
      /// </summary>
      public uint AddSeconds(uint seconds)
      {
        this.time += seconds;
        uint days = this.time / 86400U;
        this.time %= 86400U;
        return days;
      }

      public override string ToString()
      {
        return this.Period.ToString() + ", dst=" + this.DST.ToString() + ", disable=" + this.Disable.ToString() + ", " + this.Akce.ToString() + ", field=0x" + this.field.ToString("X") + ", time=" + this.DateStart.ToString("T") + ", len=" + this.DateLen.ToString("T");
      }

      /// <summary>
      /// Reads the 10 bytes in Delka order: flags, field, time and len, with both uints
      /// little-endian.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        this.StartPosition = memStream.Position;
        this.TimeStamp = DateTime.Now;
        this.flags = binaryReader.ReadByte();
        this.field = binaryReader.ReadByte();
        this.time = binaryReader.ReadUInt32();
        this.len = binaryReader.ReadUInt32();
        return memStream.Position;
      }

      /// <summary>
      /// Writes in the same order as Deserialize and refreshes TimeStamp, but not StartPosition.
      /// </summary>
      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        this.TimeStamp = DateTime.Now;
        binaryWriter.Write(this.flags);
        binaryWriter.Write(this.field);
        binaryWriter.Write(this.time);
        binaryWriter.Write(this.len);
        return memStream;
      }
    }

    /// <summary>
    /// Tariff-window row: flags, field, a uint32 time of day and a tariff byte, which add up to the
    /// 7 bytes in Delka.
    /// </summary>
    public class RADKYOKENTARIF : OBJEKTDATA
    {
      [System.Xml.Serialization.XmlIgnore] public byte flags;
      public byte field;
      public uint time;
      public byte hodnota;

      [System.Xml.Serialization.XmlIgnore]
      public override ushort Delka { get; internal set; } = (ushort) 7;

      public RADKYOKENTARIF()
      {
      }

      /// <summary>
      /// Uses the same flag masks as RADKYOKEN for Period, Enable/Disable and Akce, but has no DST
      /// bit.
      /// </summary>
      public Enums.OKNO_PERIOD Period
      {
        get
        {
          return (Enums.OKNO_PERIOD) EntityFabric.GetBit(this.flags, (byte) 7);
        }
        set
        {
          this.flags = (byte) EntityFabric.SetBit(this.flags, (byte) 7, (byte) value);
        }
      }

      public bool Enable
      {
        get
        {
          return !EntityFabric.GetBool(this.flags, (byte) 32);
        }
        set
        {
          this.flags = EntityFabric.SetBool(this.flags, (byte) 32, !value);
        }
      }

      public bool Disable
      {
        get
        {
          return EntityFabric.GetBool(this.flags, (byte) 32);
        }
        set
        {
          this.flags = EntityFabric.SetBool(this.flags, (byte) 32, value);
        }
      }

      public Enums.OKNO_AKCE Akce
      {
        get
        {
          return (Enums.OKNO_AKCE) EntityFabric.GetBit(this.flags, (byte) 192);
        }
        set
        {
          this.flags = (byte) EntityFabric.SetBit(this.flags, (byte) 192, (byte) value);
        }
      }

      /// <summary>
      /// time holds no day part, so the getter does not wrap, while the setter reduces the hour mod
      /// 24. For example, time 3725 reads as 1:02:05, and setting Hour 25 stores 1.
      /// </summary>
      public byte Hour
      {
        get
        {
          return (byte) (this.time / 3600U);
        }
        set
        {
          this.time = (uint) ((int) value % 24 * 3600) + (uint) this.Minute * 60U + (uint) this.Second;
        }
      }

      public byte Minute
      {
        get
        {
          return (byte) ((ulong) this.time % 3600UL / 60UL);
        }
        set
        {
          this.time = (uint) this.Hour * 3600U + (uint) ((int) value % 60 * 60) + (uint) this.Second;
        }
      }

      public byte Second
      {
        get
        {
          return (byte) (this.time % 60U);
        }
        set
        {
          this.time = (uint) this.Hour * 3600U + (uint) this.Minute * 60U + (uint) value % 60U;
        }
      }

      [System.Xml.Serialization.XmlIgnore]
      public DateTime DateStart => new DateTime(2000, 1, 1, (int) this.Hour, (int) this.Minute, (int) this.Second);

      public override string ToString()
      {
        return this.Period.ToString() + ", disable=" + this.Disable.ToString() + ", " + this.Akce.ToString() + ", field=0x" + this.field.ToString("X") + ", time=" + this.DateStart.ToString("T") + ", tarif=" + this.hodnota.ToString();
      }

      /// <summary>
      /// Reads the 7 bytes in Delka order. StartPosition and TimeStamp are not set here.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        this.flags = binaryReader.ReadByte();
        this.field = binaryReader.ReadByte();
        this.time = binaryReader.ReadUInt32();
        this.hodnota = binaryReader.ReadByte();
        return memStream.Position;
      }

      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        binaryWriter.Write(this.flags);
        binaryWriter.Write(this.field);
        binaryWriter.Write(this.time);
        binaryWriter.Write(this.hodnota);
        return memStream;
      }
    }

    public partial class RYCHLYARCHIVDATA : OBJEKTCISLODATA
    {
      /// <summary>
      /// Only bit 1 of this byte is exposed, through Bit_Archivovat.
      /// </summary>
      [System.Xml.Serialization.XmlIgnore] public byte BitControl;
      public ushort PoradiZarizeni;
      public PARAM.ADRESATYPCISLO AdresaDatVeliciny;
      public PARAM.ADRESATYPCISLO AdresaDatBinPodminky;

      [System.Xml.Serialization.XmlIgnore]
      public override ushort Delka { get; internal set; } = (ushort) 36;

      public RYCHLYARCHIVDATA()
      {
      }

      /// <summary>
      /// After the base constructor has run with the stream, both addresses are linked back to this
      /// record.
      /// </summary>
      public RYCHLYARCHIVDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
        : base(memStream, parent, treeStructure)
      {
        this.AdresaDatVeliciny.RebuildParent(this);
        this.AdresaDatBinPodminky.RebuildParent(this);
      }

      public byte PocetVzorkuRychArch { get; set; }

      public byte TypPodminky { get; set; }

      public float PodminkaMin { get; set; }

      public float PodminkaMax { get; set; }

      public float PodminkaGrad { get; set; }

      public bool Bit_Archivovat
      {
        get
        {
          return EntityFabric.GetBool(this.BitControl, (byte) 1);
        }
        set
        {
          this.BitControl = EntityFabric.SetBool(this.BitControl, (byte) 1, value);
        }
      }

      /// <summary>
      /// TypPodminky bits: 1 minimum, 2 maximum, 4 gradient, 8 binary condition, 128 Nepretacet.
      /// Each is its own bit, so several conditions can be set at once.
      /// </summary>
      public bool Bit_Nepretacet
      {
        get
        {
          return EntityFabric.GetBool(this.TypPodminky, (byte) 128);
        }
        set
        {
          this.TypPodminky = EntityFabric.SetBool(this.TypPodminky, (byte) 128, value);
        }
      }

      public bool Bit_Minimum
      {
        get
        {
          return EntityFabric.GetBool(this.TypPodminky, (byte) 1);
        }
        set
        {
          this.TypPodminky = EntityFabric.SetBool(this.TypPodminky, (byte) 1, value);
        }
      }

      public bool Bit_Maximum
      {
        get
        {
          return EntityFabric.GetBool(this.TypPodminky, (byte) 2);
        }
        set
        {
          this.TypPodminky = EntityFabric.SetBool(this.TypPodminky, (byte) 2, value);
        }
      }

      public bool Bit_Gradient
      {
        get
        {
          return EntityFabric.GetBool(this.TypPodminky, (byte) 4);
        }
        set
        {
          this.TypPodminky = EntityFabric.SetBool(this.TypPodminky, (byte) 4, value);
        }
      }

      public bool Bit_Binar
      {
        get
        {
          return EntityFabric.GetBool(this.TypPodminky, (byte) 8);
        }
        set
        {
          this.TypPodminky = EntityFabric.SetBool(this.TypPodminky, (byte) 8, value);
        }
      }

      /// <summary>
      /// Forwards to the quantity address first, then to the binary-condition address. The same
      /// order holds in the methods below.
      /// </summary>
      public override void AdresaDatDoOBJEKTDATA()
      {
        this.AdresaDatVeliciny.AdresaDatDoOBJEKTDATA();
        this.AdresaDatBinPodminky.AdresaDatDoOBJEKTDATA();
      }

      public override void OBJEKTDATADoAdresaDat()
      {
        this.AdresaDatVeliciny.OBJEKTDATADoAdresaDat();
        this.AdresaDatBinPodminky.OBJEKTDATADoAdresaDat();
      }

      public override void TypCisloDoOBJEKTDATA()
      {
        this.AdresaDatVeliciny.TypCisloDoOBJEKTDATA();
        this.AdresaDatBinPodminky.TypCisloDoOBJEKTDATA();
      }

      public override void AdresaDatReplace(
        PARAM.OBJEKTCISLODATA TypCisloObjekt,
        PARAM.OBJEKTCISLODATA TypCisloObjektNew)
      {
        this.AdresaDatVeliciny.Replace(TypCisloObjekt, TypCisloObjektNew);
        this.AdresaDatBinPodminky.Replace(TypCisloObjekt, TypCisloObjektNew);
      }

      /// <summary>
      /// Labels both addresses with their field names, then returns them in the same order as the
      /// resolution methods.
      /// </summary>
      public override List<PARAM.ADRESATYPCISLO> AdresaDatList()
      {
        this.AdresaDatVeliciny.Meno = nameof (AdresaDatVeliciny);
        this.AdresaDatBinPodminky.Meno = nameof (AdresaDatBinPodminky);
        return new List<PARAM.ADRESATYPCISLO>()
        {
          this.AdresaDatVeliciny,
          this.AdresaDatBinPodminky
        };
      }
    }
  }
}
