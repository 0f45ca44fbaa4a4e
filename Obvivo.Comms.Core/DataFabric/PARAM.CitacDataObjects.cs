/*
 * Defines the binary-backed parameter objects for several kinds of counters and for a client
 * connection record, all nested in PARAM. The counter classes read and write their fields from a
 * shared MemoryStream: Align first, then the base class's fields, then their own fields in a fixed
 * order. Their ADRESATYPCISLO fields link them to other objects, and the address overrides forward
 * to those fields in the same order. GetValueFull reads one raw archive value, either a 4-byte
 * unsigned integer or an 8-byte double depending on type or configuration, and scales it by Digit.
 * CITACSTATDATA also rebuilds a statistic's timestamp from stored bytes, and CYVAZAKLIENTDATA
 * packs a day/hour/minute/second depth into one seconds count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
      public partial class CITACKORDATA : CITACPRETOCENIDATA
      {
        /// <summary>
        /// The base constructor runs first with the stream, parent and tree, and only then are both
        /// address fields given this object as their parent. A new address field needs the same
        /// RebuildParent call here.
        /// </summary>
        public CITACKORDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatCitace.RebuildParent(this);
            AdresaDatPrutoku.RebuildParent(this);
        }

        /// <summary>
        /// Forwards to the two address fields in the same order used by the next three overrides. A
        /// new address field has to be added to all four, and also to AdresaDatList, Deserialize
        /// and Serialize.
        /// </summary>
        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
            AdresaDatPrutoku.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
            AdresaDatPrutoku.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
            AdresaDatPrutoku.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatPrutoku.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        /// <summary>
        /// The Meno labels are set again each time the list is built, so every caller gets named
        /// entries whatever earlier code set. The list holds the fields themselves, in the order
        /// they are added.
        /// </summary>
        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatCitace.Meno = "AdresaDatCitace";
            AdresaDatPrutoku.Meno = "AdresaDatPrutoku";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            list.Add(AdresaDatPrutoku);
            return list;
        }

        /// <summary>
        /// Always reads an 8-byte double and scales it, with no check of Typ. For example, a raw
        /// 1234.5 with Digit 0.1 gives 123.45.
        /// </summary>
        public override double GetValueFull(BinaryReader reader)
        {
            return reader.ReadDouble() * Digit;
        }

        /// <summary>
        /// The reader and the nested Deserialize calls share one stream position, so the field
        /// order here is the binary layout and must match Serialize exactly. The return value is
        /// the position just past this object.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            AdresaDatPrutoku.Deserialize(memStream);
            // The current array's length sets how many bytes are read, so OznaceniRaw must already
            // be allocated. At the end of the stream ReadBytes returns a shorter array, and that
            // array replaces the old one.
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        /// <summary>
        /// Writes in the same order that Deserialize reads. ZapisDelku is called last, after every
        /// field of this class is already in the stream.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            AdresaDatPrutoku.Serialize(memStream);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      public class CITACNAHRDATA : CITACPRETOCENIDATA
      {
        /// <summary>
        /// A fixed value for each class, overriding the base's and kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 83;


        public ADRESATYPCISLO AdresaDatPrepoctu;
        public ADRESATYPCISLO AdresaDatCitace;

        public CITACNAHRDATA() { }

        /// <summary>
        /// Like the other constructors here, it rebuilds parents only after the base constructor
        /// has run on the stream.
        /// </summary>
        public CITACNAHRDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatPrepoctu.RebuildParent(this);
            AdresaDatCitace.RebuildParent(this);
        }

        /// <summary>
        /// Has no field of its own: it reads and writes a bit of the shared BitControl byte through
        /// EntityFabric's helpers, passing the given position constant as it stands.
        /// </summary>
        public byte ModCitacNahr
        {
            get
            {
                return (byte)EntityFabric.GetBit(BitControl, 96);
            }
            set
            {
                BitControl = (byte)EntityFabric.SetBit(BitControl, 96, value);
            }
        }

        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatPrepoctu.AdresaDatDoOBJEKTDATA();
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatPrepoctu.OBJEKTDATADoAdresaDat();
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatPrepoctu.TypCisloDoOBJEKTDATA();
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatPrepoctu.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        /// <summary>
        /// The list puts AdresaDatCitace first, while Deserialize and Serialize handle
        /// AdresaDatPrepoctu first, so list order says nothing about stream order.
        /// </summary>
        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatPrepoctu.Meno = "AdresaDatPrepoctu";
            AdresaDatCitace.Meno = "AdresaDatCitace";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            list.Add(AdresaDatPrepoctu);
            return list;
        }

        /// <summary>
        /// The type decides the width: CITACNAHRDOUBLE reads 8 bytes as a double, and every other
        /// type reads 4 bytes as an unsigned integer. For example, a uint 500 with Digit 0.01 gives
        /// 5.0.
        /// </summary>
        public override double GetValueFull(BinaryReader reader)
        {
            if (Typ == Enums.TYP.CITACNAHRDOUBLE)
            {
                return reader.ReadDouble() * Digit;
            }
            return (double)reader.ReadUInt32() * Digit;
        }

        /// <summary>
        /// Prepoctu comes before Citace in the stream, the reverse of AdresaDatList.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatPrepoctu.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatPrepoctu.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      public class CITACPERIODAMERENIDATA : CITACPRETOCENIDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 69;

        /// <summary>
        /// The binary form keeps only the byte PeriodaMereni. This property converts it to seconds
        /// and back through the two helpers, with the extra arguments passed as they stand.
        /// </summary>
        public ushort PeriodaMereniSekund
        {
            get
            {
                return DejPerioduMereniSekund(PeriodaMereni, 1);
            }
            set
            {
                PeriodaMereni = DejPerioduMereniIndex(value, 30);
            }
        }

        /// <summary>
        /// Reads the same value as PeriodaMereniSekund, but a write goes through
        /// PARAM.PeriodMeasureChange instead of setting the index directly.
        /// </summary>
        [Obsolete("This property is Deprecated. Use PeriodaMereniSekund instead.")]
        public ushort _PeriodaMereni
        {
            get
            {
                return PeriodaMereniSekund;
            }
            set
            {
                PARAM.PeriodMeasureChange(this, value);
            }
        }

        /// <summary>
        /// Ignored by XML, so XML carries the period only through the seconds properties, while the
        /// binary stream carries this one byte.
        /// </summary>
        [XmlIgnore]
        public byte PeriodaMereni;

        public CITACPERIODAMERENIDATA() { }

        public CITACPERIODAMERENIDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {

        }

        /// <summary>
        /// The only addition to the base layout is the single period byte after the base fields.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            PeriodaMereni = reader.ReadByte();
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            writer.Write(PeriodaMereni);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Not a CITACPRETOCENIDATA, so it has no turnover value. Its layout is the base fields,
      /// three addresses, the label bytes, and a trailing unit byte.
      /// </summary>
      public class CITACPREPDATA : CITACDIGITYDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 84;

        public ADRESATYPCISLO AdresaDatCitace;
        public ADRESATYPCISLO AdresaDatPrepoctu;
        public ADRESATYPCISLO AdresaDatCitacNahr;
        /// <summary>
        /// Set on load when the stored unit is NIC and Typ is not CITAC. It then tells Serialize to
        /// write a 0 byte instead of the derived unit, unless the configuration flag overrides it.
        /// </summary>
        public bool TypJednotkyDefault;

        public CITACPREPDATA() { }

        public CITACPREPDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatCitace.RebuildParent(this);
            AdresaDatPrepoctu.RebuildParent(this);
            AdresaDatCitacNahr.RebuildParent(this);
        }

        public Enums.UNIT TypJednotky { get; set; }

        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
            AdresaDatPrepoctu.AdresaDatDoOBJEKTDATA();
            AdresaDatCitacNahr.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
            AdresaDatPrepoctu.OBJEKTDATADoAdresaDat();
            AdresaDatCitacNahr.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
            AdresaDatPrepoctu.TypCisloDoOBJEKTDATA();
            AdresaDatCitacNahr.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatPrepoctu.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatCitacNahr.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatCitace.Meno = "AdresaDatCitace";
            AdresaDatPrepoctu.Meno = "AdresaDatPrepoctu";
            AdresaDatCitacNahr.Meno = "AdresaDatCitacNahr";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            list.Add(AdresaDatPrepoctu);
            list.Add(AdresaDatCitacNahr);
            return list;
        }

        public override double GetValueFull(BinaryReader reader)
        {
            return reader.ReadDouble() * Digit;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            AdresaDatPrepoctu.Deserialize(memStream);
            AdresaDatCitacNahr.Deserialize(memStream);
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            // Reads the unit byte straight from the stream, which is the same position the
            // BinaryReader uses.
            TypJednotky = (Enums.UNIT)memStream.ReadByte();
            // A stored NIC means no unit was saved, so the unit is derived from the Jednotky text
            // through ResourceString.GetIdJednotky. For example, Typ CITAC gives
            // TypJednotkyDefault false, so the derived unit is written back on the next save.
            if (TypJednotky == Enums.UNIT.NIC)
            {
                TypJednotkyDefault = Typ != Enums.TYP.CITAC;
                TypJednotky = ResourceString.GetIdJednotky(Jednotky);
            }
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            AdresaDatPrepoctu.Serialize(memStream);
            AdresaDatCitacNahr.Serialize(memStream);
            writer.Write(OznaceniRaw);
            // A null owner tree or ConstParam counts as false. With the flag off and
            // TypJednotkyDefault true, byte 0 is written even though TypJednotky holds a derived
            // unit.
            writer.Write((OwnerTreeStructure?.ConstParam?.UmiUpravyUS_JednoTlacitko ?? false) || !TypJednotkyDefault ? ((byte)TypJednotky) : ((byte)0));
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Has a single address field and no unit byte, and always reads values as double.
      /// </summary>
      public class CITACPREPNAHRDATA : CITACDIGITYDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 75;

        public ADRESATYPCISLO AdresaDatCitace;

        public CITACPREPNAHRDATA() { }

        public CITACPREPNAHRDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatCitace.RebuildParent(this);
        }

        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatCitace.Meno = "AdresaDatCitace";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            return list;
        }

        public override double GetValueFull(BinaryReader reader)
        {
            return reader.ReadDouble() * Digit;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Base for the turnover-based counters. It adds one 4-byte unsigned Pretoceni after the
      /// CITACDIGITYDATA fields.
      /// </summary>
      public class CITACPRETOCENIDATA : CITACDIGITYDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 68;

        public uint Pretoceni { get; set; }

        /// <summary>
        /// Only CITAC and CITACDOUBLE are recomputed, and every other type returns Pretoceni
        /// unchanged. For those two types the result depends on the owner's ELCOR3 capability, then
        /// on whether the parent is ENCODER_NAMUR, and otherwise it is the truncated base-10
        /// logarithm of Pretoceni.
        /// </summary>
        public uint PretoceniPocitane
        {
            get
            {
                if (Enums.In<Enums.TYP>(Typ, new Enums.TYP[2]
                {
          Enums.TYP.CITAC,
          Enums.TYP.CITACDOUBLE
                }))
                {
                    // A null owner tree counts as false. With the flag on, Pretoceni is used as it
                    // stands plus the rounded-up logarithm of DigitZakladni. For example,
                    // Pretoceni 5 with DigitZakladni 100 gives 5 + 2 = 7.
                    if (OwnerTreeStructure?.SystemData.Umi_ELCOR3 ?? false)
                    {
                        return (uint)(Pretoceni + System.Math.Ceiling(System.Math.Log10(DigitZakladni)));
                    }
                    // Adds the two logarithms. For example, Pretoceni 1000000 with DigitZakladni
                    // 100 gives 6 + 2 = 8.
                    if (Parent.Typ == Enums.TYP.ENCODER_NAMUR)
                    {
                        return (uint)(System.Math.Log10(Pretoceni) + System.Math.Ceiling(System.Math.Log10(DigitZakladni)));
                    }
                    // The cast truncates: Pretoceni 1000000 gives 6, but 999999 gives 5.
                    return (uint)System.Math.Log10(Pretoceni);
                }
                return Pretoceni;
            }
        }

        public CITACPRETOCENIDATA() { }

        public CITACPRETOCENIDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {

        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            // Read right after the base fields, and written at the same place by Serialize.
            Pretoceni = reader.ReadUInt32();
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            writer.Write(Pretoceni);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Reads values as double when the owner's configuration allows double counters or its own
      /// Bit_NovyCitacRozdil flag is set, and otherwise as a 4-byte unsigned integer.
      /// </summary>
      public class CITACROZDILDATA : VELICINADIGITDOUBLEDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 59;

        public ADRESATYPCISLO AdresaDatCitace;

        public CITACROZDILDATA() { }

        public CITACROZDILDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatCitace.RebuildParent(this);
        }

        /// <summary>
        /// Stored in the shared BitControl byte through EntityFabric's bit helpers, with the given
        /// position constant, and cast to and from Enums.Rozdil.
        /// </summary>
        public Enums.Rozdil Rozdil
        {
            get
            {
                return (Enums.Rozdil)EntityFabric.GetBit(BitControl, 96);
            }
            set
            {
                BitControl = (byte)EntityFabric.SetBit(BitControl, 96, (byte)value);
            }
        }

        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatCitace.Meno = "AdresaDatCitace";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            return list;
        }

        public override double GetValueFull(BinaryReader reader)
        {
            // OwnerTreeStructure and ConstParam are read directly here. For example, if neither
            // flag holds, a uint 42 with Digit 1 returns 42.0.
            if (OwnerTreeStructure.ConstParam.UmiCitaceDouble || Bit_NovyCitacRozdil)
            {
                return reader.ReadDouble() * Digit;
            }
            return (double)reader.ReadUInt32() * Digit;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Its binary layout is the base fields, one address, a TypStatistiky byte, then the label
      /// bytes. StatDateTime turns stored hour and day bytes back into a full timestamp.
      /// </summary>
      public class CITACSTATDATA : VELICINADIGITDOUBLEDATA
      {
        public ADRESATYPCISLO AdresaDatVeliciny;

        /// <summary>
        /// Holds both HodDenSpotreba and Spotreba as bit fields in one byte, so the two properties
        /// share this storage.
        /// </summary>
        [XmlIgnore]
        public byte TypStatistiky;

        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 60;

        public CITACSTATDATA() { }

        public CITACSTATDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            AdresaDatVeliciny.RebuildParent(this);
        }

        /// <summary>
        /// Read and written through EntityFabric's bit helpers on TypStatistiky with the given
        /// position constant. StatDateTime uses it to decide how many bytes to read and how to
        /// round the result.
        /// </summary>
        public Enums.HodDenSpotreba HodDenSpotreba
        {
            get
            {
                return (Enums.HodDenSpotreba)EntityFabric.GetBit(TypStatistiky, 7);
            }
            set
            {
                TypStatistiky = (byte)EntityFabric.SetBit(TypStatistiky, 7, (byte)value);
            }
        }

        /// <summary>
        /// Uses the same TypStatistiky byte as HodDenSpotreba, with a different position constant,
        /// so setting one keeps the other's bits only as far as SetBit does.
        /// </summary>
        public Enums.Spotreba Spotreba
        {
            get
            {
                return (Enums.Spotreba)EntityFabric.GetBit(TypStatistiky, 24);
            }
            set
            {
                TypStatistiky = (byte)EntityFabric.SetBit(TypStatistiky, 24, (byte)value);
            }
        }

        public override void AdresaDatDoOBJEKTDATA()
        {
            AdresaDatVeliciny.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            AdresaDatVeliciny.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            AdresaDatVeliciny.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            AdresaDatVeliciny.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatVeliciny.Meno = "AdresaDatVeliciny";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatVeliciny);
            return list;
        }

        /// <summary>
        /// Here the test is reversed from the other classes: type CITACSTAT reads a 4-byte unsigned
        /// integer, and every other type reads a double.
        /// </summary>
        public override double GetValueFull(BinaryReader reader)
        {
            if (Typ == Enums.TYP.CITACSTAT)
            {
                return (double)reader.ReadUInt32() * Digit;
            }
            return reader.ReadDouble() * Digit;
        }

        /// <summary>
        /// Reads one byte, plus a second one only for an hourly statistic in a monthly archive, and
        /// puts them onto CasZaznamu. It then steps back until the result is no later than the
        /// record time and rounds it down to the hour or the day. It returns null when the stored
        /// bytes are 254 or higher, and DateTime.MinValue when the date cannot be built.
        /// </summary>
        public DateTime? StatDateTime(BinaryReader reader, DateTime CasZaznamu, Enums.ARCHIVETYPE typArchivu)
        {
            byte b = reader.ReadByte();
            // Starts at 255 so that, when only one byte is read, the null test below depends on b
            // alone.
            byte b2 = byte.MaxValue;
            if (typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI && HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
            {
                b2 = reader.ReadByte();
            }
            // Both bytes must be 254 or 255 to mean "no time". If only one of the two is, the
            // method goes on and tries to build a date.
            if (b >= 254 && b2 >= 254)
            {
                return null;
            }
            DateTime cas = CasZaznamu;
            try
            {
                // The converted byte becomes the hour on the record's date. For example, a record
                // at 10:30 with a stored hour of 22 gives 22:30, which is later than the record,
                // so one day is taken off.
                if (typArchivu == Enums.ARCHIVETYPE.ARCHIVDENNI)
                {
                    cas = new DateTime(cas.Year, cas.Month, cas.Day, (int)EntityFabric.HexToBcd(b), cas.Minute, cas.Second);
                    while (cas > CasZaznamu)
                    {
                        cas = cas.AddDays(-1.0);
                    }
                }
                // Hourly monthly values take the day from b2 and the hour from b. Other values
                // take the day from b and keep the record's hour. The month is then stepped back
                // until the result is no later than the record.
                if (typArchivu == Enums.ARCHIVETYPE.ARCHIVMESICNI)
                {
                    if (HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
                    {
                        cas = new DateTime(cas.Year, cas.Month, (int)EntityFabric.HexToBcd(b2), (int)EntityFabric.HexToBcd(b), cas.Minute, cas.Second);
                    }
                    else
                    {
                        cas = new DateTime(cas.Year, cas.Month, (int)EntityFabric.HexToBcd(b), cas.Hour, cas.Minute, cas.Second);
                    }
                    while (cas > CasZaznamu)
                    {
                        cas = cas.AddMonths(-1);
                    }
                }
                // Hourly values lose their minutes and seconds, and daily values also lose their
                // hour. Sub-second parts of CasZaznamu are never part of cas, because the DateTime
                // constructors above do not carry them.
                if (HodDenSpotreba == Enums.HodDenSpotreba.HODINOVA)
                {
                    cas = (cas = cas.AddMinutes(-1 * cas.Minute)).AddSeconds(-1 * cas.Second);
                }
                if (HodDenSpotreba == Enums.HodDenSpotreba.DENNI)
                {
                    cas = (cas = (cas = cas.AddHours(-1 * cas.Hour)).AddMinutes(-1 * cas.Minute)).AddSeconds(-1 * cas.Second);
                }
            }
            catch
            {
                // Any exception, such as an hour above 23 or a day the month does not have, gives
                // DateTime.MinValue instead of null, so callers can tell a bad timestamp from an
                // empty one.
                cas = DateTime.MinValue;
            }
            return cas;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            AdresaDatVeliciny.Deserialize(memStream);
            // TypStatistiky sits between the address and the label bytes, and Serialize writes it
            // at the same place.
            TypStatistiky = reader.ReadByte();
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            AdresaDatVeliciny.Serialize(memStream);
            writer.Write(TypStatistiky);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      /// <summary>
      /// Derives from VELICINADIGITDOUBLEDATA, not CITACPRETOCENIDATA, so it keeps its own
      /// Pretoceni field and serializes it itself, right after the base fields.
      /// </summary>
      public class CITACTARIFDATA : VELICINADIGITDOUBLEDATA
      {
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 68;

        /// <summary>
        /// A public field here, unlike the Pretoceni property of CITACPRETOCENIDATA, and it is not
        /// recomputed by anything in this class.
        /// </summary>
        public uint Pretoceni;
        public ADRESATYPCISLO OknoTarif;
        public ADRESATYPCISLO AdresaDatCitace;

        public CITACTARIFDATA() { }

        public CITACTARIFDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {
            OknoTarif.RebuildParent(this);
            AdresaDatCitace.RebuildParent(this);
        }

        /// <summary>
        /// Stored as one byte after both addresses and before the label bytes.
        /// </summary>
        public byte Tarif { get; set; }

        public override void AdresaDatDoOBJEKTDATA()
        {
            OknoTarif.AdresaDatDoOBJEKTDATA();
            AdresaDatCitace.AdresaDatDoOBJEKTDATA();
        }

        public override void OBJEKTDATADoAdresaDat()
        {
            OknoTarif.OBJEKTDATADoAdresaDat();
            AdresaDatCitace.OBJEKTDATADoAdresaDat();
        }

        public override void TypCisloDoOBJEKTDATA()
        {
            OknoTarif.TypCisloDoOBJEKTDATA();
            AdresaDatCitace.TypCisloDoOBJEKTDATA();
        }

        public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
        {
            OknoTarif.Replace(TypCisloObjekt, TypCisloObjektNew);
            AdresaDatCitace.Replace(TypCisloObjekt, TypCisloObjektNew);
        }

        /// <summary>
        /// The list gives AdresaDatCitace before OknoTarif, while the stream order has OknoTarif
        /// first.
        /// </summary>
        public override List<ADRESATYPCISLO> AdresaDatList()
        {
            AdresaDatCitace.Meno = "AdresaDatCitace";
            OknoTarif.Meno = "OknoTarif";
            List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
            list.Add(AdresaDatCitace);
            list.Add(OknoTarif);
            return list;
        }

        public override double GetValueFull(BinaryReader reader)
        {
            // CITACTARIFDOUBLE and CITACPREPTARIF read 8-byte doubles, and every other type reads
            // a 4-byte unsigned integer. Both are scaled by Digit.
            if (Enums.In<Enums.TYP>(Typ, new Enums.TYP[2]
            {
        Enums.TYP.CITACTARIFDOUBLE,
        Enums.TYP.CITACPREPTARIF
            }))
            {
                return reader.ReadDouble() * Digit;
            }
            return (double)reader.ReadUInt32() * Digit;
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            Align();
            base.Deserialize(memStream);
            // Layout after the base: Pretoceni, OknoTarif, AdresaDatCitace, Tarif, then the label
            // bytes. Serialize writes them in the same order.
            Pretoceni = reader.ReadUInt32();
            OknoTarif.Deserialize(memStream);
            AdresaDatCitace.Deserialize(memStream);
            Tarif = reader.ReadByte();
            OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            Align();
            base.Serialize(memStream);
            writer.Write(Pretoceni);
            OknoTarif.Serialize(memStream);
            AdresaDatCitace.Serialize(memStream);
            writer.Write(Tarif);
            writer.Write(OznaceniRaw);
            ZapisDelku(memStream, 0);
            return memStream;
        }
      }
      public partial class CYVAZAKLIENTDATA : OBJEKTCISLODATA
      {
        /// <summary>
        /// The client record keeps its raw binary fields out of XML and exposes port numbers, a
        /// split-up data depth and readable IP strings in their place.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 74;

        [XmlIgnore]
        public byte BitControl;

        [XmlIgnore]
        public byte[] IPAdresaRaw;

        [XmlIgnore]
        public byte[] IPAdresaQDTRaw;

        [XmlIgnore]
        public byte[] IPAdresaBSRaw;

        [XmlIgnore]
        public byte[] IPAdresaLWM2MRaw;

        [XmlIgnore]
        public byte[] LGUSerialRaw;

        [XmlIgnore]
        public byte[] StationIDRaw;

        /// <summary>
        /// The data depth as one count of seconds. The four Depth properties read and rebuild it as
        /// days, hours, minutes and seconds.
        /// </summary>
        [XmlIgnore]
        public uint HloubkaDat;

        [XmlIgnore]
        public ushort VyberHodnot;

        public ushort IPPort { get; set; }

        public ushort IPPortQDT { get; set; }

        public ushort IPPortBS { get; set; }

        public ushort IPPortLWM2M { get; set; }

        /// <summary>
        /// Each part is taken from HloubkaDat. For example, 90061 gives Day 1, Hour 1, Minute 1 and
        /// Second 1, and setting Day to 2 rebuilds the value as 176461. The getter casts to byte,
        /// so days above 255 wrap.
        /// </summary>
        public byte Depth_Day
        {
            get
            {
                return (byte)(HloubkaDat / 86400);
            }
            set
            {
                HloubkaDat = value * 86400u + Depth_Hour * 3600u + Depth_Minute * 60u + Depth_Second;
            }
        }

        public byte Depth_Hour
        {
            get
            {
                return (byte)(HloubkaDat / 3600 % 24);
            }
            // The hour is not reduced modulo 24 here. Setting 30 adds 108000 seconds, which then
            // reads back as one more day and hour 6.
            set
            {
                HloubkaDat = Depth_Day * 86400u + value * 3600u + Depth_Minute * 60u + Depth_Second;
            }
        }

        public byte Depth_Minute
        {
            get
            {
                return (byte)(HloubkaDat % 3600 / 60);
            }
            // The value is reduced modulo 60 before use, so setting 75 stores 15 minutes.
            // Depth_Second does the same.
            set
            {
                HloubkaDat = Depth_Day * 86400u + Depth_Hour * 3600u + (uint)(value % 60 * 60) + Depth_Second;
            }
        }

        public byte Depth_Second
        {
            get
            {
                return (byte)(HloubkaDat % 60);
            }
            set
            {
                HloubkaDat = Depth_Day * 86400u + Depth_Hour * 3600u + Depth_Minute * 60u + (uint)(value % 60);
            }
        }

        /// <summary>
        /// System.Net.IPAddress accepts only a 4-byte or 16-byte array and throws otherwise, so
        /// IPAdresaRaw must hold one of those lengths before this getter is read. Writing the
        /// property replaces the array with the result of PelmelioConvert.ParseIP.
        /// </summary>
        public string IPAdresa
        {
            get
            {
                return new System.Net.IPAddress(IPAdresaRaw).ToString();
            }
            set
            {
                IPAdresaRaw = PelmelioConvert.ParseIP(value);
            }
        }

        /// <summary>
        /// Works the same way as IPAdresa, but on IPAdresaQDTRaw.
        /// </summary>
        public string IPAdresaQDT
        {
            get
            {
                return new System.Net.IPAddress(IPAdresaQDTRaw).ToString();
            }
            set
            {
                IPAdresaQDTRaw = PelmelioConvert.ParseIP(value);
            }
        }

        public CYVAZAKLIENTDATA() { }

        /// <summary>
        /// The body is empty. All setup from the stream, parent and tree is left to the
        /// OBJEKTCISLODATA constructor.
        /// </summary>
        public CYVAZAKLIENTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
        {

        }
      }
    }
}
