/*
 * Defines binary record types for a parameter tree and an XML export of that tree. Each type reads
 * and writes its fields in a fixed order through BinaryReader and BinaryWriter over a caller's
 * MemoryStream. UROVEN0–2 keep addresses relative to AdresaBase. The OBJEKTDATA-derived quantity
 * classes call Align, let the base class handle its fields, append their own, and end Serialize
 * with ZapisDelku. Deserialize must mirror Serialize byte for byte, and GetValueFull turns stored
 * raw values into scaled numbers using Digit and, where present, Offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;
using Obvivo.Comms.Core;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// ObsazeniVst holds 38 byte arrays of 256 entries each, all zero when constructed. The
        /// class has no methods of its own, so any index from 0 to 255 is valid for every array.
        /// </summary>
        public class ObsazeniVst
        {
            public byte[] VstupuANALOG = new byte[256];
            public byte[] VstupuANALOGINTDOUBLE = new byte[256];
            public byte[] VstupuBINSTAV = new byte[256];
            public byte[] VstupuCITAC = new byte[256];
            public byte[] VstupuCITACPRUTOKSMER = new byte[256];
            public byte[] VstupuCITACKOR = new byte[256];
            public byte[] VstupuCITACNAHR = new byte[256];
            public byte[] VstupuCITACPREP = new byte[256];
            public byte[] VstupuCITACPREPNAHR = new byte[256];
            public byte[] VstupuENERGIE = new byte[256];
            public byte[] VstupuENERGIENAHR = new byte[256];
            public byte[] VstupuCITACROZDIL = new byte[256];
            public byte[] VstupuCITACPREPROZDIL = new byte[256];
            public byte[] VstupuCITACTARIF = new byte[256];
            public byte[] VstupuCITACPREPTARIF = new byte[256];
            public byte[] VstupuOKNOTARIF = new byte[256];
            public byte[] VstupuPRUTOK = new byte[256];
            public byte[] VstupuSETPOINT = new byte[256];
            public byte[] VstupuPRUTOKKOR = new byte[256];
            public byte[] VstupuPRUTOKPREP = new byte[256];
            public byte[] VstupuKOEFPREP = new byte[256];
            public byte[] VstupuKOMPRES = new byte[256];
            public byte[] VstupuKOMPRES_Z = new byte[256];
            public byte[] VstupuKOMPRES_ZB = new byte[256];
            public byte[] VstupuVYHREVNOST = new byte[256];
            public byte[] VstupuHUSTOTA = new byte[256];
            public byte[] VstupuKODVSTUPU = new byte[256];
            public byte[] VstupuTIMER = new byte[256];
            public byte[] VstupuRYCHLARCH = new byte[256];
            public byte[] VstupuDIAGNOSTIKA = new byte[256];
            public byte[] VystupuANALOG = new byte[256];
            public byte[] VystupuANALOGINTDOUBLE = new byte[256];
            public byte[] VystupuBINSTAV = new byte[256];
            public byte[] VystupuCITAC = new byte[256];
            public byte[] TypKanalu = new byte[256];
            public byte[] VFVstupuCitac = new byte[256];
            public byte[] VFVstupuPrutok = new byte[256];
            public byte[] IdKODVSTUPU = new byte[256];
        }
        
        /// <summary>
        /// TreeStructureXML serves the XML export. Its binary Serialize and Deserialize do nothing,
        /// and ParamAsXML builds one document from a whole tree.
        /// </summary>
        public class TreeStructureXML : EntityFabric
        {
            /// <summary>
            /// Excluded from XML. ParamAsXML sets it and ToString reads it.
            /// </summary>
            [XmlIgnore]
            public SYSTEMDATA SystemData = null;
            /// <summary>
            /// Has no initializer, so it stays 0 unless set internally. It is excluded from XML.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; }

            public TreeStructureXML() : base()
            {

            }

            public override string ToString()
            {
                // Returns null until SystemData is set, and also after ParamAsXML ran with a null
                // tree.
                return SystemData?.ToString();
            }

            /// <summary>
            /// Reads nothing and reports the current position, so the caller's stream is left where
            /// it was.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                return memStream.Position;
            }

            /// <summary>
            /// Writes nothing and returns the same stream unchanged.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                return memStream;
            }

            /// <summary>
            /// This object's own XMLExport supplies the root element, and each tree object's export
            /// root is appended as a child in ListOfAll order. With a null tree, SystemData becomes
            /// null and the loop runs over an empty list, so the result is this object's export
            /// alone.
            /// </summary>
            public string ParamAsXML(TreeStructure treeStructure)
            {
                // Assigned before this object's XMLExport is called, and kept afterwards for
                // ToString.
                SystemData = treeStructure?.SystemData;
                XDocument xDocument;
                xDocument = XDocument.Parse(XMLExport());

                List<OBJEKTDATA> listOfall = treeStructure?.ListOfAll() ?? new List<OBJEKTDATA>();

                foreach (OBJEKTDATA element in listOfall)
                {
                    try
                    {
                        // Each element is exported and parsed on its own, so a failure affects
                        // only that element's child.
                        XDocument xExport1 = XDocument.Parse(element.XMLExport());
                        xDocument.Root.Add(xExport1.Root);
                    }
                    catch
                    {
                        // On any exception from one element, an OBJEKTERRORDATA placeholder is
                        // exported in its place. It copies the element's Typ and, for
                        // OBJEKTCISLODATA, its Cislo, Nazev and Oznaceni, so the output still
                        // holds one child per tree object.
                        OBJEKTERRORDATA element1 = new OBJEKTERRORDATA();
                        element1.Typ = element.Typ;
                        if(element is OBJEKTCISLODATA)
                        {
                            element1.Cislo = ((OBJEKTCISLODATA)element).Cislo;
                            element1.Nazev = ((OBJEKTCISLODATA)element).Nazev;
                            element1.Oznaceni = ((OBJEKTCISLODATA)element).Oznaceni;
                        }
                        XDocument xExport1 = XDocument.Parse(element1.XMLExport());
                        xDocument.Root.Add(xExport1.Root);
                    }
                }
                // XDocument.ToString gives indented XML without an XML declaration.
                return xDocument.ToString();
            }
        }

        /// <summary>
        /// UPSDATA forwards list, add and remove requests to its owning tree and writes no fields
        /// beyond the base ones.
        /// </summary>
        public class UPSDATA : OBJEKTDATA
        {
            public UPSDATA() : base() { }
            public UPSDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Returns null when the object has no owning tree.
            /// </summary>
            public List<AvailableTyp> ListAvailableVelicina(Enums.MENU skupina)
            {
                return OwnerTreeStructure?.ListAvailableVelicina(this, skupina);
            }

            /// <summary>
            /// Vstup defaults to 255. Returns null when there is no owning tree.
            /// </summary>
            public OBJEKTDATA Add(Enums.TYP Typ, byte Vstup = 255)
            {
                return OwnerTreeStructure?.Add(Typ, Vstup, this);
            }

            /// <summary>
            /// Returns false both when the tree declines the removal and when there is no owning
            /// tree.
            /// </summary>
            public bool Remove(OBJEKTDATA velicina)
            {
                return OwnerTreeStructure?.Remove(velicina) ?? false;
            }

            public override long Deserialize(MemoryStream memStream)
            {
                return base.Deserialize(memStream);
            }

            /// <summary>
            /// Writes the base fields, then calls ZapisDelku with an explicit 0 as the second
            /// argument, unlike the other classes here, which pass only the stream.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                base.Serialize(memStream);

                ZapisDelku(memStream, 0);

                return memStream;
            }
        }

        /// <summary>
        /// UROVEN0 is a 5-byte record, a 4-byte address plus a 1-byte count, which matches its
        /// Delka of 5.
        /// </summary>
        [Serializable]
        public class UROVEN0 : EntityFabric
        {
            /// <summary>
            /// Held relative to AdresaBase: Deserialize subtracts it and Serialize adds it back.
            /// For example, base 0x100000 and stored 0x100040 give AdresaDat 0x40.
            /// </summary>
            public uint AdresaDat;
            public byte PocetZarizeni;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 5;

            public UROVEN0() : base() { }
            public UROVEN0(uint AdresaDatBase) : base() { AdresaBase = AdresaDatBase; }
            /// <summary>
            /// AdresaDatBase defaults to 0, in which case stored and in-memory addresses are equal.
            /// </summary>
            public UROVEN0(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            public override string ToString()
            {
                // X6 pads the address to at least six hex digits, so 0x40 prints as 0x000040.
                return "AdresaDat=0x" + AdresaDat.ToString("X6") + ", PocetZarizeni=" + PocetZarizeni.ToString();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is never disposed, so the caller's stream stays open for the next
                // record.
                BinaryReader reader = new BinaryReader(memStream);
                TimeStamp = DateTime.Now;
                StartPosition = memStream.Position;
                // This is uint arithmetic, so a stored value below AdresaBase wraps around in C#'s
                // default unchecked context rather than going negative.
                AdresaDat = reader.ReadUInt32() - AdresaBase;
                PocetZarizeni = reader.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                TimeStamp = DateTime.Now;
                writer.Write(AdresaDat + AdresaBase);
                writer.Write(PocetZarizeni);
                return memStream;
            }
        }

        /// <summary>
        /// UROVEN1 is a 9-byte record: two 4-byte addresses and a 1-byte count.
        /// </summary>
        [Serializable]
        public class UROVEN1 : EntityFabric
        {
            public uint AdresaDat;
            /// <summary>
            /// Uses the same AdresaBase translation as AdresaDat.
            /// </summary>
            public uint AdresaVelicin;
            public byte PocetVelicin;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 9;

            public UROVEN1() : base() { }
            public UROVEN1(uint AdresaDatBase) : base() { AdresaBase = AdresaDatBase; }
            public UROVEN1(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            public override string ToString()
            {
                return "AdresaDat=0x" + AdresaDat.ToString("X6") + ", AdresaVelicin=" + AdresaVelicin.ToString("X6") + ", PocetZarizeni=" + PocetVelicin.ToString();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                TimeStamp = DateTime.Now;
                StartPosition = memStream.Position;
                AdresaDat = reader.ReadUInt32() - AdresaBase;
                // Read immediately after AdresaDat, with the same base subtracted.
                AdresaVelicin = reader.ReadUInt32() - AdresaBase;
                PocetVelicin = reader.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                TimeStamp = DateTime.Now;
                // Unlike UROVEN0, Serialize also records StartPosition at write time.
                StartPosition = memStream.Position;
                writer.Write(AdresaDat + AdresaBase);
                writer.Write(AdresaVelicin + AdresaBase);
                writer.Write(PocetVelicin);
                return memStream;
            }

        }

        /// <summary>
        /// UROVEN2 is a 4-byte record holding a single relative address.
        /// </summary>
        [Serializable]
        public class UROVEN2 : EntityFabric
        {
            public uint AdresaDat;// zde jsou ulozeny hodnoty,konfig ktere jsou urcita cast datove struktury zarizeni §

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 4;

            public UROVEN2() : base() { }
            public UROVEN2(uint AdresaDatBase) : base() { AdresaBase = AdresaDatBase; }
            public UROVEN2(MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            public override string ToString()
            {
                return "AdresaDat=0x" + AdresaDat.ToString("X6");
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                TimeStamp = DateTime.Now;
                StartPosition = memStream.Position;
                // The base is subtracted on read and added back in Serialize, as in UROVEN0.
                AdresaDat = reader.ReadUInt32() - AdresaBase;
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                TimeStamp = DateTime.Now;
                StartPosition = memStream.Position;
                writer.Write(AdresaDat + AdresaBase);
                return memStream;
            }
        }

        /// <summary>
        /// ANALOGDATA adds scaling and channel settings to VELICINADIGITFLOATDATA. Raw 16-bit
        /// readings become Digit × raw + Offset, and several flags are packed into bits of
        /// BitControl and TypKanalu.
        /// </summary>
        public class ANALOGDATA : VELICINADIGITFLOATDATA
        {
            /// <summary>
            /// Added after the Digit scaling in GetValueFull, and included in the sample magnitude
            /// inside MinPocetDesetiny.
            /// </summary>
            public float Offset;
            /// <summary>
            /// into ANALOG  TypKanalu=0 nebo 128 (Tlakabs) ; INTDOUBLE pevna 128
            /// </summary>
            public Enums.UNIT TypJednotky; // u zary tady je typkanalu? u pc je to typ jednotky
            /// <summary>
            /// 1=C/s, 2=sek, 3=10sek, 4=30sek, 5=min, 6=5min
            /// </summary>
            [XmlIgnore]
            public byte PeriodaMereni;// _PeriodaMereni povolen 30 sek v ANALOGChovani ANALOG, jinak zakaz
            /// <summary>
            /// Both range limits are stored as 4-byte floats, right after PeriodaMereni.
            /// </summary>
            public float MinMericiRozsah;
            public float MaxMericiRozsah;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 66;

            public ANALOGDATA() : base() { }
            public ANALOGDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// The whole byte is serialized after MaxMericiRozsah. The Bit_ properties below read
            /// and change single bits of it.
            /// </summary>
            public byte TypKanalu { get; set; }

            /// <summary>
            /// Converts between the stored PeriodaMereni code and seconds through
            /// DejPerioduMereniSekund and DejPerioduMereniIndex. Assigning seconds stores whatever
            /// code DejPerioduMereniIndex returns.
            /// </summary>
            public ushort PeriodaMereniSekund
            {
                get { return DejPerioduMereniSekund(PeriodaMereni); }
                set { PeriodaMereni = DejPerioduMereniIndex(value); }
            }

            /// <summary>
            /// Reading returns the same seconds as PeriodaMereniSekund. Writing goes through
            /// PeriodMeasureChange instead of setting the code directly.
            /// </summary>
            [Obsolete("This property is Deprecated. Use PeriodaMereniSekund and function PeriodMeasureChange().")]
            public ushort _PeriodaMereni // povolen 30 sek v ANALOGChovani ANALOG, jinak zakaz
            {
                get { return PeriodaMereniSekund; }
                set { PeriodMeasureChange(this, value); }
            }

            /// <summary>
            /// Bit_ArchivRychly1 uses mask 0x20 of BitControl and Bit_ArchivRychly2 uses 0x40, so
            /// the two are independent.
            /// </summary>
            public bool Bit_ArchivRychly1
            {
                get { return GetBool(BitControl, 0x20); }
                set { BitControl = SetBool(BitControl, 0x20, value); }
            }

            public bool Bit_ArchivRychly2
            {
                get { return GetBool(BitControl, 0x40); }
                set { BitControl = SetBool(BitControl, 0x40, value); }
            }

            /// <summary>
            /// Uses mask 0x80 of TypKanalu, the top bit.
            /// </summary>
            public bool Bit_TlakABS
            {
                get { return GetBool(TypKanalu, 0x80); }
                set { TypKanalu = SetBool(TypKanalu, 0x80, value); }
            }

            public bool Bit_ArchivOH
            {
                get { return GetBool(TypKanalu, 0x40); }
                set { TypKanalu = SetBool(TypKanalu, 0x40, value); }
            }

            /// <summary>
            /// Inverted: the property is true when bit 0x20 is clear, so a TypKanalu of 0 reads as
            /// enabled.
            /// </summary>
            public bool Bit_VystupPovolen2  // AN7
            {
                get { return !GetBool(TypKanalu, 0x20); }
                set { TypKanalu = SetBool(TypKanalu, 0x20, !value); }
            }

            /// <summary>
            /// Bit_PrumerBezNul and Bit_DefaultJeFFFF both use mask 0x10, so setting either one
            /// also changes the other.
            /// </summary>
            public bool Bit_PrumerBezNul  // ObvivoUSB
            {
                get { return GetBool(TypKanalu, 0x10); }
                set { TypKanalu = SetBool(TypKanalu, 0x10, value); }
            }

            public bool Bit_DefaultJeFFFF   // ObvivoUSB
            {
                get { return GetBool(TypKanalu, 0x10); }
                set { TypKanalu = SetBool(TypKanalu, 0x10, value); }
            }

            /// <summary>
            /// Uses mask 0x01, the lowest bit of TypKanalu.
            /// </summary>
            public bool Bit_SirokyRozsah // pro NULL v zero `
            {
                get { return GetBool(TypKanalu, 0x01); }
                set { TypKanalu = SetBool(TypKanalu, 0x01, value); }
            }

            /// <summary>
            /// Goes through GetBit and SetBit with bit index 7 rather than a mask, and returns the
            /// bit as a byte.
            /// </summary>
            public byte AI7_TypKanalu
            {
                get { return (byte)GetBit(TypKanalu, 7); }
                set { TypKanalu = (byte)SetBit(TypKanalu, 7, value); }
            }                       

            /// <summary>
            /// Returns how many decimal places Digit needs. For Velicina up to 2 the result is
            /// ceil(-log10(Digit × 10 / 3)); otherwise it is ceil(-log10(Digit)). For example,
            /// Digit 0.05 gives 1 for Velicina 1 (log10 0.1667 ≈ -0.78) and 2 for Velicina 5 (log10
            /// 0.05 ≈ -1.30).
            /// </summary>
            public byte MinPocetDesetiny(byte Velicina)
            {
                int pocetCelychMist;
                int pocetDesetinychMist;
                int Celkem;
                double maxHodnota;
                double Ukazka;
                double hodnota = 65535;
               
                // The absolute value of Digit is clamped to 1e-10..1e10. A Digit of 0 therefore
                // becomes 1e-10 and yields 10 decimal places.
                maxHodnota = Math.Abs(Digit);
                if (maxHodnota > 10000000000)
                    maxHodnota = 10000000000;
                if (maxHodnota < 0.0000000001)
                    maxHodnota = 0.0000000001;

                Ukazka = Math.Abs((maxHodnota * hodnota) + Offset);
                if (Ukazka < 0.0000000001)
                    Ukazka = 0.0000000001;

                pocetCelychMist = (int)Math.Log10(Ukazka) + 1;
                if (pocetCelychMist < 1)
                    pocetCelychMist = 1;

                if (Velicina <= 2)  // Prutok
                    Ukazka = Math.Log10((maxHodnota * 10) / 3);
                else
                    Ukazka = Math.Log10(maxHodnota);

                // A positive logarithm counts as 0 decimal places. That happens when Digit is 1 or
                // more, or 0.3 or more when Velicina is up to 2; for example, Digit 0.5 gives 0
                // for Velicina 1 and 1 for Velicina 5.
                if (Ukazka > 0)
                    Ukazka = 0;

                // Ceiling turns a fractional logarithm into whole places, so -1.30 becomes 2.
                pocetDesetinychMist = (int)Math.Ceiling(Math.Abs(Ukazka));
                Celkem = pocetCelychMist + pocetDesetinychMist;
                if (pocetDesetinychMist > 0)
                    Celkem = Celkem + 1;
                return (byte)pocetDesetinychMist;
            }

            /// <summary>
            /// The raw value is an unsigned 16-bit number from 0 to 65535, scaled by Digit and then
            /// shifted by Offset. For example, raw 1000 with Digit 0.5 and Offset -20 gives 480.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                return reader.ReadUInt16() * Digit + Offset;
            }

            /// <summary>
            /// Align runs first. After the base fields, the order is: Offset (4-byte float),
            /// TypJednotky and PeriodaMereni (one byte each), the two range floats, the TypKanalu
            /// byte, then OznaceniRaw. Serialize writes the same order, so changing one requires
            /// changing the other.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);

                Offset = reader.ReadSingle();
                TypJednotky = (Enums.UNIT)reader.ReadByte();
                PeriodaMereni = reader.ReadByte();
                MinMericiRozsah = reader.ReadSingle();
                MaxMericiRozsah = reader.ReadSingle();
                TypKanalu = reader.ReadByte();
                // The array's current length sets the byte count. If the stream ends early,
                // ReadBytes returns a shorter array, which replaces the old one.
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                // TimeStamp is refreshed on every write.
                TimeStamp = DateTime.Now;

                Align();

                base.Serialize(memStream);

                writer.Write(Offset);
                writer.Write((byte)TypJednotky);
                writer.Write(PeriodaMereni);
                writer.Write((float)MinMericiRozsah); 
                writer.Write((float)MaxMericiRozsah);
                writer.Write(TypKanalu);
                writer.Write(OznaceniRaw);

                // Called only after the last field is written, so the stream position at that
                // moment is the end of this record.
                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// ANALOGDOUBLEDATA has no Offset or channel byte of its own. It appends only OznaceniRaw
        /// after the base fields.
        /// </summary>
        public class ANALOGDOUBLEDATA : VELICINAJEDNDESETINYDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 47;

            public ANALOGDOUBLEDATA() : base() { }
            public ANALOGDOUBLEDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Unlike ANALOGDATA, no Digit or Offset is applied: the 8-byte double is returned
            /// exactly as stored.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                return reader.ReadDouble();
            }

            /// <summary>
            /// After Align and the base fields, the only field read here is OznaceniRaw, using its
            /// current length.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);

                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);

                writer.Write(OznaceniRaw);

                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// ANALOGTIMESTATDATA refers to another quantity through AdresaDatVeliciny and forwards
        /// every address-handling override to that one link.
        /// </summary>
        public class ANALOGTIMESTATDATA : VELICINADIGITFLOATDATA
        {
            /// <summary>
            /// povoleny prutoktimestat digit 0.0001, analogtimestad digit 1.
            /// </summary>
            public ADRESATYPCISLO AdresaDatVeliciny;

            /// <summary>
            /// Applied in GetValueFull only for types other than PRUTOKTIMESTAT and PRUTOKSTAT.
            /// </summary>
            public float Offset { get; set; }

            /// <summary>
            /// The whole byte is serialized after the address block. HodDenSpotreba exposes bit 7
            /// of it through GetBit and SetBit.
            /// </summary>
            [XmlIgnore]
            public byte TypStatistiky;

            public Enums.HodDenSpotreba HodDenSpotreba
            {
                get { return (Enums.HodDenSpotreba)GetBit(TypStatistiky, 7); }
                set { TypStatistiky = (byte)SetBit(TypStatistiky, 7, (byte)value); }
            }

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 60;

            public ANALOGTIMESTATDATA() : base() { }
            public ANALOGTIMESTATDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                // Runs after the base constructor has finished, so the address object points back
                // at this instance once construction completes.
                AdresaDatVeliciny.RebuildParent(this);
            }

            /// <summary>
            /// This override and the three that follow pass straight to AdresaDatVeliciny, so this
            /// class keeps exactly one address link.
            /// </summary>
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
                // Labels the entry before returning it, so whoever walks the list can tell which
                // field each address came from.
                AdresaDatVeliciny.Meno = "AdresaDatVeliciny";
                return new List<ADRESATYPCISLO>() { AdresaDatVeliciny };
            }

            /// <summary>
            /// For PRUTOKTIMESTAT and PRUTOKSTAT the value is a 4-byte float, returned without
            /// scaling. Every other type reads an unsigned 16-bit value scaled like ANALOGDATA; for
            /// example, raw 200 with Digit 1 and Offset 0 gives 200.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                if (Enums.In(Typ, Enums.TYP.PRUTOKTIMESTAT, Enums.TYP.PRUTOKSTAT))
                {
                    return reader.ReadSingle();
                }

                return reader.ReadUInt16() * Digit + Offset;
            }

            /// <summary>
            /// After Align and the base fields, the order is: Offset float, the address block, the
            /// TypStatistiky byte, then OznaceniRaw. Serialize mirrors this order.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);

                Offset = reader.ReadSingle();
                // The address object reads its own bytes from the same stream, and the reader
                // continues right after them.
                AdresaDatVeliciny.Deserialize(memStream);
                TypStatistiky = reader.ReadByte();
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);

                writer.Write(Offset);
                AdresaDatVeliciny.Serialize(memStream);
                writer.Write(TypStatistiky);
                writer.Write(OznaceniRaw);

                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// BINARDATA appends only OznaceniRaw after the VELICINABINDATA fields, following the same
        /// Align, base, fields, ZapisDelku order.
        /// </summary>
        public class BINARDATA : VELICINABINDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 68;

            public BINARDATA() : base() { }
            public BINARDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);

                writer.Write(OznaceniRaw);

                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// CITACDATA extends CITACPERIODAMERENIDATA with serial-number, meter-type, flow-limit,
        /// encoder, unit and flow-address fields. It also handles reading counter values as either
        /// 4-byte integers or 8-byte doubles.
        /// </summary>
        public class CITACDATA : CITACPERIODAMERENIDATA
        {
            /// <summary>
            /// Excluded from XML. Align passes it through with 17, and VyrobniCisloPlynomeru
            /// exposes it as text.
            /// </summary>
            [XmlIgnore]
            public byte[] VyrobniCisloPlynomeruTextRaw;
            public byte TypPlynomeru;
            /// <summary>
            /// pouze pro ceske šmejdi 
            /// </summary>
            public ADRESATYPCISLO AdresaDatPrutoku;
            /// <summary>
            /// Deserialize sets this when the stored unit byte was 0. It is true only if Typ is
            /// also non-zero. While it is true, Serialize writes 0 back unless ConstParam reports
            /// UmiUpravyUS_JednoTlacitko.
            /// </summary>
            public bool TypJednotkyDefault;
            public ushort CasRozbehDobeh;
            public byte Filtr;          // jen zapis, v configu se nevraci

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 115;

            public CITACDATA() : base() { }
            public CITACDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                AdresaDatPrutoku.RebuildParent(this);
            }

            /// <summary>
            /// Stored as the first 4 bytes after the base fields. It is also the serial number
            /// shown when text serials are not supported.
            /// </summary>
            public uint VyrobniCisloLong { get; set; }

            /// <summary>
            /// TypCitace je TECNIS_2DRAT (TECNIS_ERA), TECNIS_4DRAT (TECNIS_1DRAT) nebo TWS (TWSE)
            /// </summary>
            public Enums.TYPENKODERU TypEncoderu { get; set; } = Enums.TYPENKODERU.NENI;

            /// <summary>
            /// Maps TypPlynomeru to a localized name through Constants.TxtPoleTypPlynomeru. The
            /// setter scans every entry and keeps the last match; a name that matches none leaves
            /// TypPlynomeru at 0.
            /// </summary>
            public string TypPlynomeruStr
            {
                get
                {
                    // A TypPlynomeru at or beyond the table's length throws on read.
                    return ResourceString.GetString(Constants.TxtPoleTypPlynomeru[TypPlynomeru]);
                }
                set
                {
                    TypPlynomeru = 0;

                    for (byte i = 0; i < Constants.TxtPoleTypPlynomeru.Length; i++)
                    {
                        if (ResourceString.GetString(Constants.TxtPoleTypPlynomeru[i]) == value)
                        {
                            TypPlynomeru = i;
                        }
                    }
                }
            }

            public float MaxPrutok { get; set; }

            /// <summary>
            /// 4  a 9
            /// </summary>
            public sbyte PocetCelychMist { get; set; }

            public float MinPrutok { get; set; }

            /// <summary>
            /// With no owning tree, or when ConstParam.Umi_VcPlynomeruText is set, the 17-byte text
            /// buffer is used. Otherwise the 32-bit number is shown as ten digits, so 12345 becomes
            /// "0000012345". Both fields are serialized either way.
            /// </summary>
            public string VyrobniCisloPlynomeru
            {
                get
                {
                    return OwnerTreeStructure == null || OwnerTreeStructure.ConstParam.Umi_VcPlynomeruText ? GetString(VyrobniCisloPlynomeruTextRaw) : VyrobniCisloLong.ToString("D10");
                }

                set
                {
                    // In the numeric case, uint.Parse throws for text that is not a number or
                    // exceeds 4294967295.
                    if (OwnerTreeStructure == null || OwnerTreeStructure.ConstParam.Umi_VcPlynomeruText)
                        StringToArray(value, VyrobniCisloPlynomeruTextRaw);
                    else
                        VyrobniCisloLong = uint.Parse(value);
                }
            }

            /// <summary>
            /// Combines TypEncoderu with Bit_VFVstup and Bit_SmerWiegand into one code. With
            /// TypEncoderu at NENI, the two flags select NENI, GWF_SCR or HF_DESKA. Any other
            /// stored encoder is reported two higher.
            /// </summary>
            [XmlIgnore]
            [Obsolete("This property is Deprecated. Use TypEncoderu instant typEncoderu.")]
            public Enums.TYPENKODERU typEncoderu
            {
                get
                {
                    // When Bit_VFVstup is off, Bit_SmerWiegand is ignored and the result is NENI.
                    if (!Bit_VFVstup && TypEncoderu == Enums.TYPENKODERU.NENI)
                        return Enums.TYPENKODERU.NENI;
                    if (Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
                        return Enums.TYPENKODERU.GWF_SCR;
                    if (Bit_VFVstup && Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI)
                        return Enums.TYPENKODERU.HF_DESKA;
                    // Reached whenever TypEncoderu is not NENI, regardless of the flags. For
                    // example, a stored encoder numbered 1 is reported as 3.
                    return (Enums.TYPENKODERU)(TypEncoderu + 2);
                }
                set
                {
                    // Returns early, with no side effects, when the requested code already matches
                    // the current flags and stored encoder. The recalculation at the end therefore
                    // runs only on a real change.
                    if (value == Enums.TYPENKODERU.NENI && !Bit_VFVstup && TypEncoderu == Enums.TYPENKODERU.NENI ||
                        value == Enums.TYPENKODERU.GWF_SCR && Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI ||
                        value == Enums.TYPENKODERU.HF_DESKA && Bit_VFVstup && Bit_SmerWiegand && TypEncoderu == Enums.TYPENKODERU.NENI ||
                        value > Enums.TYPENKODERU.HF_DESKA && !Bit_VFVstup && !Bit_SmerWiegand && TypEncoderu == value - 2)
                        return;
                    switch (value)
                    {
                        case Enums.TYPENKODERU.NENI:
                            Bit_VFVstup = false;
                            Bit_SmerWiegand = false;
                            TypEncoderu = Enums.TYPENKODERU.NENI;
                            break;
                        case Enums.TYPENKODERU.GWF_SCR:
                            Bit_VFVstup = true;
                            Bit_SmerWiegand = false;
                            TypEncoderu = Enums.TYPENKODERU.NENI;
                            break;
                        case Enums.TYPENKODERU.HF_DESKA:
                            Bit_VFVstup = true;
                            Bit_SmerWiegand = true;
                            TypEncoderu = Enums.TYPENKODERU.NENI;
                            break;
                        // For any value above HF_DESKA, the stored encoder is the value minus 2,
                        // which the getter adds back. Any other value reaching this branch stores
                        // NENI, with both flags cleared.
                        default:
                            Bit_VFVstup = false;
                            Bit_SmerWiegand = false;
                            if (value > Enums.TYPENKODERU.HF_DESKA)
                                TypEncoderu = value - 2;
                            else
                                TypEncoderu = Enums.TYPENKODERU.NENI;
                            break;
                    }
                    // After a change, the counter digit and the paired-counter checks are
                    // recomputed, and the tree rewrites its derived quantities. OwnerTreeStructure
                    // is used without a null check, so this setter needs an owning tree.
                    VypoctiCitacDigit(this);
                    ExistujeParovyCitacSmerPrutok(this);
                    ExistujeParovyCitacSmerCitac(this);
                    OwnerTreeStructure.PrepisDoOdvozeneVeliciny(this, true);
                }
            }

            /// <summary>
            /// Stored as a single byte near the end of the record. A stored 0 causes Deserialize to
            /// derive the unit from Jednotky.
            /// </summary>
            public Enums.UNIT TypJednotky { get; set; }

            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatPrutoku.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatPrutoku.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatPrutoku.TypCisloDoOBJEKTDATA();
            }

            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatPrutoku.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatPrutoku.Meno = "AdresaDatPrutoku";
                return new List<ADRESATYPCISLO>() { AdresaDatPrutoku };
            }

            /// <summary>
            /// Reads an 8-byte double when Typ is CITACDOUBLE, or when ConstParam reports
            /// UmiCitaceDouble and Typ is not CITACINT; otherwise it reads a 4-byte unsigned
            /// integer. Both are multiplied by Digit, e.g. 123456 × 0.01 ≈ 1234.56. The owning tree
            /// is consulted only when Typ is not CITACDOUBLE.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                if (Typ == Enums.TYP.CITACDOUBLE || OwnerTreeStructure.ConstParam.UmiCitaceDouble && Typ != Enums.TYP.CITACINT)
                    return reader.ReadDouble() * Digit;
                else
                    return reader.ReadUInt32() * Digit;
            }

            /// <summary>
            /// Hides the base Align. It calls base.Align, then passes the serial text buffer
            /// through Align with 17. Serialize and Deserialize here call this version, so the
            /// buffer is prepared before ReadBytes uses its length.
            /// </summary>
            public void Align()
            {
                base.Align();
                VyrobniCisloPlynomeruTextRaw = Align(VyrobniCisloPlynomeruTextRaw, 17);
            }

            /// <summary>
            /// After the base fields, the order is: serial number (4 bytes), encoder byte,
            /// OznaceniRaw, serial text, meter type byte, MaxPrutok float, PocetCelychMist as a
            /// signed byte, MinPrutok float, the flow address block, unit byte, CasRozbehDobeh as 2
            /// bytes, then Filtr.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);

                VyrobniCisloLong = reader.ReadUInt32();
                TypEncoderu = (Enums.TYPENKODERU)reader.ReadByte();
                OznaceniRaw = reader.ReadBytes(OznaceniRaw.Length);
                VyrobniCisloPlynomeruTextRaw = reader.ReadBytes(VyrobniCisloPlynomeruTextRaw.Length);
                TypPlynomeru = reader.ReadByte();
                MaxPrutok = reader.ReadSingle();
                PocetCelychMist = (sbyte)reader.ReadByte();
                MinPrutok = reader.ReadSingle();
                AdresaDatPrutoku.Deserialize(memStream);
                // Read straight from the stream rather than through the reader. This works because
                // the reader has consumed exactly the bytes of the earlier fields, so both share
                // the same position.
                TypJednotky = (Enums.UNIT)memStream.ReadByte();
                CasRozbehDobeh = reader.ReadUInt16();
                // Filtr is read only if the record still has room before StartPosition + Delka
                // (115). A record that ends earlier leaves Filtr at its previous value.
                if (memStream.Position < StartPosition + Delka)
                    Filtr = reader.ReadByte();

                // A stored unit of 0 is replaced by one looked up from the Jednotky text.
                // TypJednotkyDefault remembers that this happened, so Serialize can write 0 back.
                if (TypJednotky == 0)
                {
                    TypJednotkyDefault = Typ != 0;
                    TypJednotky = ResourceString.GetIdJednotky(Jednotky);
                }

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);

                writer.Write(VyrobniCisloLong);
                writer.Write((byte)TypEncoderu);
                writer.Write(OznaceniRaw);
                writer.Write(VyrobniCisloPlynomeruTextRaw);
                writer.Write(TypPlynomeru);
                writer.Write(MaxPrutok);
                writer.Write((byte)PocetCelychMist);
                writer.Write(MinPrutok);
                AdresaDatPrutoku.Serialize(memStream);
                // Writes the actual unit when ConstParam reports UmiUpravyUS_JednoTlacitko or the
                // unit was not derived on read; otherwise it writes 0, restoring the byte as it
                // was read. With no tree or no ConstParam, the null-conditional test is false.
                writer.Write(OwnerTreeStructure?.ConstParam?.UmiUpravyUS_JednoTlacitko == true || !TypJednotkyDefault ? (byte)TypJednotky : (byte)0);
                writer.Write(CasRozbehDobeh);
                // Always written, even though Deserialize reads it only when the record has room
                // left.
                writer.Write(Filtr);

                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// CITACDIGITYDATA appends two 8-byte doubles after the VELICINADIGITDOUBLEDATA fields,
        /// read and written in the same order.
        /// </summary>
        public class CITACDIGITYDATA : VELICINADIGITDOUBLEDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 64;

            public CITACDIGITYDATA() : base() { }
            public CITACDIGITYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Stored first of the two, right after the base fields, with DigitZobrazeni following
            /// it.
            /// </summary>
            public double DigitZakladni { get; set; }

            public double DigitZobrazeni { get; set; }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);

                Align();

                base.Deserialize(memStream);

                DigitZakladni = reader.ReadDouble();
                DigitZobrazeni = reader.ReadDouble();

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);

                Align();

                base.Serialize(memStream);

                writer.Write(DigitZakladni);
                writer.Write(DigitZobrazeni);

                ZapisDelku(memStream);

                return memStream;
            }
        }

        public partial class CITACKORDATA : CITACPRETOCENIDATA
        {
            public ADRESATYPCISLO AdresaDatCitace; // pro pretoceni a pro vse
            public ADRESATYPCISLO AdresaDatPrutoku; // pouze pro tlakovou korekci a geody u prutoku

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 83;

            public CITACKORDATA() : base() { }
        }
    }
}
