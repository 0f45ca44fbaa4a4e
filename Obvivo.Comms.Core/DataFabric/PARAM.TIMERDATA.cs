/*
 * Defines binary records in a device parameter tree: a timer, a binary quantity and their shared
 * quantity base, plus writing and defaults for a tariff record, all nested in the partial PARAM
 * class. Each quantity record reads and writes its fields in a fixed order with BinaryReader and
 * BinaryWriter over a shared MemoryStream. The base class goes first, so base fields lead the
 * layout and subclass fields follow. The quantity base converts between a stored hardware input
 * number and a logical one, using offsets chosen by the parent's type and the record's own type.
 * The binary record uses that logical input to pick default log texts. Flags packed into single
 * control bytes are exposed as bool, index and localized string properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Třida obstarávající data TIMER
        /// </summary>
        public class TIMERDATA : VELICINADATA
        {
            /// <summary>
            /// Delka is overridden per record (55 here, 61 for the binary record, 38 for the base)
            /// and is excluded from XML, so XmlSerializer neither writes nor restores it.
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 55;

            /// <summary>
            /// Za které hodnoty se timer považuje za přetečený
            /// </summary>
            public uint Preteceni { get; set; }
            /// <summary>
            /// Ovládací bajt vypinače
            /// </summary>
            public byte TimerControl { get; set; }
            /// <summary>
            /// The bool flags here are views of single masks in TimerControl: 0x80 for
            /// timerControlMod, 0x40 for timerControlNahoruDolu and 0x20 for
            /// timerControlStopSamospusteni. Each setter stores the byte returned by
            /// EntityFabric.SetBool back into TimerControl, so these properties hold no state of
            /// their own.
            /// </summary>
            public bool timerControlMod
            {
                get { return EntityFabric.GetBool(this.TimerControl, 0x80); }
                set { this.TimerControl = EntityFabric.SetBool(this.TimerControl, 0x80, value); }
            }                
            public bool timerControlNahoruDolu
            {
                get { return EntityFabric.GetBool(this.TimerControl, 0x40); }
                set { this.TimerControl = EntityFabric.SetBool(this.TimerControl, 0x40, value); }
            }                 
            /// <summary>
            /// Unlike the bool flags, this and timerControlCitani are byte values read and written
            /// with EntityFabric.GetBit and SetBit, with the arguments 3 and 12. The matching Str
            /// property uses the value directly as an index into TxtPoleTimerUdalost.
            /// </summary>
            public byte timerControlNulovani
            {
                get { return (byte)EntityFabric.GetBit(this.TimerControl, 3); }
                set { this.TimerControl = (byte)EntityFabric.SetBit(this.TimerControl, 3, value); }
            }            
            public byte timerControlCitani
            {
                get { return (byte)EntityFabric.GetBit(this.TimerControl, 12); }
                set { this.TimerControl = (byte)EntityFabric.SetBit(this.TimerControl, 12, value); }
            }
            public bool timerControlStopSamospusteni
            {
                get { return EntityFabric.GetBool(this.TimerControl, 0x20); }
                set { this.TimerControl = EntityFabric.SetBool(this.TimerControl, 0x20, value); }
            }
            /// <summary>
            /// The Str properties turn the control values into localized text and back. For the
            /// bool flags the getter uses index 1 for true and 0 for false, and the setter looks
            /// the text up with GetIdArray and treats any result above 0 as true. They are excluded
            /// from XML, so only the underlying values reach XmlSerializer.
            /// </summary>
            [XmlIgnore]
            public string timerControlModStr
            {
                get { return ResourceString.GetStringPole(Constants.TxtPoleTimerMod, timerControlMod ? 1 : 0); }
                set { timerControlMod = (ResourceString.GetIdArray(value, Constants.TxtPoleTimerMod) > 0); }
            }
            [XmlIgnore]
            public string timerControlNahoruDoluStr
            {
                get { return ResourceString.GetStringPole(Constants.TxtPoleTimerNahoruDolu, timerControlNahoruDolu ? 1 : 0); }
                set { timerControlNahoruDolu = (ResourceString.GetIdArray(value, Constants.TxtPoleTimerNahoruDolu) > 0); }
            }
            /// <summary>
            /// Both events use the same TxtPoleTimerUdalost list, so the same stored number shows
            /// the same text for timerControlNulovani and timerControlCitani.
            /// </summary>
            [XmlIgnore]
            public string timerControlNulovaniStr
            {
                get { return ResourceString.GetStringPole(Constants.TxtPoleTimerUdalost, timerControlNulovani); }
                set { timerControlNulovani = ResourceString.GetIdArray(value, Constants.TxtPoleTimerUdalost); }
            }
            [XmlIgnore]
            public string timerControlCitaniStr
            {
                get { return ResourceString.GetStringPole(Constants.TxtPoleTimerUdalost, timerControlCitani); }
                set { timerControlCitani = ResourceString.GetIdArray(value, Constants.TxtPoleTimerUdalost); }
            }
            [XmlIgnore]
            public string timerControlStopSamospusteniStr
            {
                get { return ResourceString.GetStringPole(Constants.TxtPoleTimerStopSamospousteni, timerControlStopSamospusteni ? 1 : 0); }
                set { timerControlStopSamospusteni = (ResourceString.GetIdArray(value, Constants.TxtPoleTimerStopSamospousteni) > 0); }
            }            
            /// <summary>
            /// The three address references are always handled together in the order Citani,
            /// Nastaveni, Vystup. A new address field has to be added to every delegating method
            /// below and to both Serialize and Deserialize, or it is skipped by that step.
            /// </summary>
            public ADRESATYPCISLO AdresaBituCitani;
            public ADRESATYPCISLO AdresaBituNastaveni;
            public ADRESATYPCISLO AdresaVystupu;
            /// <summary>
            /// The parameterless constructor leaves the address fields at their defaults;
            /// RebuildParent is called only on the stream path below.
            /// </summary>
            public TIMERDATA() { }
            /// <summary>
            /// Passes the stream, parent and tree to the base constructor, then points each address
            /// back at this timer through RebuildParent.
            /// </summary>
            public TIMERDATA(MemoryStream memStream, PARAM.OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                this.AdresaBituCitani.RebuildParent(this);
                this.AdresaBituNastaveni.RebuildParent(this);
                this.AdresaVystupu.RebuildParent(this);
            }
            /// <summary>
            /// This and the next three overrides only forward the same call to each address field,
            /// in the fixed order Citani, Nastaveni, Vystup.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                this.AdresaBituCitani.AdresaDatDoOBJEKTDATA();
                this.AdresaBituNastaveni.AdresaDatDoOBJEKTDATA();
                this.AdresaVystupu.AdresaDatDoOBJEKTDATA();
            }
            public override void OBJEKTDATADoAdresaDat()
            {
                this.AdresaBituCitani.OBJEKTDATADoAdresaDat();
                this.AdresaBituNastaveni.OBJEKTDATADoAdresaDat();
                this.AdresaVystupu.OBJEKTDATADoAdresaDat();
            }
            public override void TypCisloDoOBJEKTDATA()
            {
                this.AdresaBituCitani.TypCisloDoOBJEKTDATA();
                this.AdresaBituNastaveni.TypCisloDoOBJEKTDATA();
                this.AdresaVystupu.TypCisloDoOBJEKTDATA();
            }
            /// <summary>
            /// Each address gets the same old and new object pair, so one call reaches all three
            /// references.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                this.AdresaBituCitani.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.AdresaBituNastaveni.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.AdresaVystupu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Meno is set to the field name on every call before the list is built, so callers can
            /// tell the entries apart. A new list is made each time, with three entries in this
            /// order.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                this.AdresaBituCitani.Meno = "AdresaBituCitani";
                this.AdresaBituNastaveni.Meno = "AdresaBituNastaveni";
                this.AdresaVystupu.Meno = "AdresaVystupu";
                return new List<ADRESATYPCISLO>()
                {
                    this.AdresaBituCitani,
                    this.AdresaBituNastaveni,
                    this.AdresaVystupu,
                };
            }
            /// <summary>
            /// The timer value is read as an unsigned 32-bit integer and widened to double, so
            /// every value up to 4294967295 stays exact.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                return reader.ReadUInt32();
            }
            /// <summary>
            /// The read order must mirror Serialize exactly: base fields, the three addresses,
            /// Preteceni as 4 bytes, TimerControl as 1 byte, then OznaceniRaw. The returned
            /// Position is the offset just past this record.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                // Align runs before anything is read. The final ReadBytes takes its count from
                // OznaceniRaw's current length, so that array must already have its final size.
                this.Align();
                base.Deserialize(memStream);
                this.AdresaBituCitani.Deserialize(memStream);
                this.AdresaBituNastaveni.Deserialize(memStream);
                this.AdresaVystupu.Deserialize(memStream);
                this.Preteceni = reader.ReadUInt32();
                this.TimerControl = reader.ReadByte();
                // BinaryReader.ReadBytes returns fewer bytes if the stream ends early, and that
                // shorter array replaces OznaceniRaw.
                this.OznaceniRaw = reader.ReadBytes(this.OznaceniRaw.Length);
                return memStream.Position;
            }
            /// <summary>
            /// Writes the same sequence Deserialize reads; BinaryWriter stores Preteceni
            /// little-endian. ZapisDelku is called last, after every field is in the stream, with 0
            /// as its second argument.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                this.Align();
                base.Serialize(memStream);
                this.AdresaBituCitani.Serialize(memStream);
                this.AdresaBituNastaveni.Serialize(memStream);
                this.AdresaVystupu.Serialize(memStream);
                writer.Write(this.Preteceni);
                writer.Write(this.TimerControl);
                writer.Write(this.OznaceniRaw);
                this.ZapisDelku(memStream, 0);
                return memStream;
            }
        }
        /// <summary>
        /// Třida data binární skaliční
        /// </summary>
        public class VELICINABINDATA : VELICINADATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 61;
            /// <summary>
            /// These fields follow the base layout in both directions: PoradiBituOkamPodsys as 2
            /// bytes, AkcePriZmene and CasTrvani as 1 byte each, then the two text arrays sized by
            /// Align.
            /// </summary>
            public ushort PoradiBituOkamPodsys;
            public byte AkcePriZmene;
            public byte CasTrvani;
            /// <summary>
            /// Textový popis pro log 0
            /// </summary>
            [XmlIgnore]
            public byte[] TextProLog0Raw;
            /// <summary>
            /// Textový popis pro log 1
            /// </summary>
            [XmlIgnore]
            public byte[] TextProLog1Raw;
            /// <summary>
            /// A zero first byte marks the text as default, and the getters below then build it
            /// with DejTextProLog01 instead of decoding the bytes. The check reads element 0, so
            /// the array must not be empty.
            /// </summary>
            [XmlIgnore]
            public bool TextProLog0JeDefault { get { return TextProLog0Raw[0] == 0; } }
            [XmlIgnore]
            public bool TextProLog1JeDefault { get { return TextProLog1Raw[0] == 0; } }
            /// <summary>
            /// AkcePriZmene packs the change actions as masks: 0x02 for Bit_Alarm, 0x04 for
            /// Bit_Volat, and 0x20 and 0x40 for the two Bit_ArchivRychly flags. The other bits of
            /// the byte have no property here.
            /// </summary>
            public bool Bit_Alarm { get => EntityFabric.GetBool(this.AkcePriZmene, 0x02); set => this.AkcePriZmene = EntityFabric.SetBool(this.AkcePriZmene, 0x02, value); }
            public bool Bit_Volat { get => EntityFabric.GetBool(this.AkcePriZmene, 0x04); set => this.AkcePriZmene = EntityFabric.SetBool(this.AkcePriZmene, 0x04, value); }
            public bool Bit_ArchivRychly1 { get => EntityFabric.GetBool(this.AkcePriZmene, 0x20); set => this.AkcePriZmene = EntityFabric.SetBool(this.AkcePriZmene, 0x20, value); }
            public bool Bit_ArchivRychly2 { get => EntityFabric.GetBool(this.AkcePriZmene, 0x40); set => this.AkcePriZmene = EntityFabric.SetBool(this.AkcePriZmene, 0x40, value); }                                    
            /// <summary>
            /// The getter returns the trimmed default text or the raw bytes decoded with the
            /// record's encoding. The setter writes into the existing array with StringToArray and
            /// does not replace the array, so the stored width stays that array's length whatever
            /// the text length.
            /// </summary>
            public string TextProLog0
            {
                get
                {
                    if (TextProLog0JeDefault)
                        return (this.DejTextProLog01(false)).Trim();
                    else
                        return EntityFabric.GetString(this.TextProLog0Raw, this.GetEncoding());
                }
                set { EntityFabric.StringToArray(value, this.TextProLog0Raw, this.GetEncoding()); }
            }
            public string TextProLog1
            {
                get
                {
                    if (TextProLog1JeDefault)
                        return (this.DejTextProLog01(true)).Trim();
                    else
                        return EntityFabric.GetString(this.TextProLog1Raw, this.GetEncoding());
                }
                set { EntityFabric.StringToArray(value, this.TextProLog1Raw, this.GetEncoding()); }
            }

            /// <summary>
            /// Picks one of two texts by JeProLog1. When jeElcor3 is true and neither device index
            /// is -1, the title comes from PARAM.menuGetTitle in the device language; otherwise the
            /// resource key index_0 or index_1 is looked up in the record's culture. Example:
            /// jeElcor3 true, JeProLog1 true and indices 0x6F and 0x70 give menuGetTitle(language,
            /// 0x70); a -1 in either index falls back to the key.
            /// </summary>
            public string menuGetStringLog01(bool jeElcor3, bool JeProLog1, int indexE3_0, int indexE3_1, string index_0, string index_1)
            {
                string text = "";
                if (jeElcor3 && indexE3_0 != -1 && indexE3_1 != -1)
                {
                    if (JeProLog1)
                        text = PARAM.menuGetTitle(this.ParamJazykPristroje(), indexE3_1);
                    else
                        text = PARAM.menuGetTitle(this.ParamJazykPristroje(), indexE3_0);
                }
                else if (JeProLog1) text = ResourceString.GetString(index_1, this.GetCultureInfo());
                else text = ResourceString.GetString(index_0, this.GetCultureInfo());

                return text;
            }
            /// <summary>
            /// Chooses the default log texts by what this record's logical Vstup is wired to on the
            /// parent device. For BINSTAV the device attributes are compared one by one and the
            /// first match decides, so the order of the checks matters when two attributes share an
            /// input number. With no Parent, every lifted comparison is false and the generic SLog
            /// and SLog1 pair is used.
            /// </summary>
            public string DejTextProLog01(bool JeProLog1)
            {
                // Read once per call and passed to every branch, so all branches use the same
                // generation flag.
                bool jeElcor3 = this.GetSYSTEMDATAKONST().UmiNovaGeneracePristrojuELCOR3;
                switch (this.Typ)
                {
                    case Enums.TYP.BINSTAV:
                        // Kontakty
                        if (this.Parent?.AttribZarizeni.ExterniNapajeniModemu == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x71, 0x72, "DSNapajeniPritomno", "DSNapajeniNepritomno");
                        if (this.Parent?.AttribZarizeni.ExterniNapajeni == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x71, 0x72, "DSNapajeniPritomno", "DSNapajeniNepritomno");
                        if (this.Parent?.AttribZarizeni.OtevreniVika == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x6E, 0x6D, "DSZavreno", "DSOtevreno");
                        if (this.Parent?.AttribZarizeni.Akumulator == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x77, 0x78, "DSAkumulatorNabity", "DSAkumulatorVybity");
                        if (this.Parent?.AttribZarizeni.NapajeniModemu == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x75, 0x76, "DSModemVypnut", "DSModemZapnut");
                        // Spinac1 and Spinac2 reuse the same indices and keys as NapajeniModemu.
                        if (this.Parent?.AttribZarizeni.Spinac1 == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x75, 0x76, "DSModemVypnut", "DSModemZapnut");
                        if (this.Parent?.AttribZarizeni.Spinac2 == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x75, 0x76, "DSModemVypnut", "DSModemZapnut");
                        if (this.Parent?.AttribZarizeni.ZatezOdpojena == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x77, 0x78, "DSModemVypnut", "DSModemZapnut");
                        // Dobijeni passes the indices in the order 0x76 then 0x75, the reverse of
                        // the NapajeniModemu pair.
                        if (this.Parent?.AttribZarizeni.Dobijeni == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x76, 0x75, "SOK", "SChyba");
                        // Baterie passes -1 for both indices, so it always uses the resource keys,
                        // even when jeElcor3 is true.
                        if (this.Parent?.AttribZarizeni.Baterie == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, -1, -1, "SOK", "DSBaterieVybita");
                        if (this.Parent?.AttribZarizeni.Naruseni == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x7B, 0x7C, "SLog", "SLog1");
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x6F, 0x70, "SLog", "SLog1");
                    // For outputs only NapajeniModemuVyst is checked; every other output gets the
                    // generic pair.
                    case Enums.TYP.BINARVYSTUP:
                        // Binarni vystupy
                        if (this.Parent?.AttribZarizeni.NapajeniModemuVyst == this.Vstup)
                            return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x75, 0x76, "DSModemVypnut", "DSModemZapnut");
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x6F, 0x70, "SLog", "SLog1");

                    // Logické funkce
                    case Enums.TYP.CHYBAZARIZENI:
                        // The logical-function types do not look at Vstup; each maps to one fixed
                        // pair.
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x77, 0x78, "SOK", "DSChybaPristroje");
                    case Enums.TYP.SUMAALARMU:
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x7B, 0x7C, "SOK", "DSAlarm");
                    case Enums.TYP.SUMAVOLANI:
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x79, 0x7A, "SOK", "DSVolani");
                    // a nakonec
                    default:
                        return this.menuGetStringLog01(jeElcor3, JeProLog1, 0x6F, 0x70, "SLog", "SLog1");
                }

            }
            /// <summary>
            /// Sizes both text arrays with EntityFabric.Align and the length 13. Deserialize
            /// depends on this, because it reads as many bytes as each array then holds.
            /// </summary>
            public void Align()
            {
                TextProLog0Raw = EntityFabric.Align(TextProLog0Raw, 13);
                TextProLog1Raw = EntityFabric.Align(TextProLog1Raw, 13);
            }
            public VELICINABINDATA() { }
            public VELICINABINDATA(MemoryStream memStream, PARAM.OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }
            /// <summary>
            /// Align runs first so the ReadBytes calls use the aligned widths. Base fields are read
            /// before this record's own fields, mirroring Serialize.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader reader = new BinaryReader(memStream);
                this.Align();
                base.Deserialize(memStream);
                this.PoradiBituOkamPodsys = reader.ReadUInt16();
                this.AkcePriZmene = reader.ReadByte();
                this.CasTrvani = reader.ReadByte();
                this.TextProLog0Raw = reader.ReadBytes(this.TextProLog0Raw.Length);
                this.TextProLog1Raw = reader.ReadBytes(this.TextProLog1Raw.Length);
                return memStream.Position;
            }
            /// <summary>
            /// Writes in the order Deserialize reads, then calls ZapisDelku once every field is in
            /// the stream.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                this.Align();
                base.Serialize(memStream);
                writer.Write(this.PoradiBituOkamPodsys);
                writer.Write(this.AkcePriZmene);
                writer.Write(this.CasTrvani);
                writer.Write(this.TextProLog0Raw);
                writer.Write(this.TextProLog1Raw);
                this.ZapisDelku(memStream, 0);
                return memStream;
            }
        }
        /// <summary>
        /// Třída data VELICINA
        /// </summary>
        public partial class VELICINADATA : OBJEKTCISLODATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 38;
            /// <summary>
            /// !!! nesmaže se tady, ale po posunech všech vstupů v Servis_NastavVstupyDefault
            /// </summary>
            [XmlIgnore]
            public byte VstupHW;
            /// <summary>
            /// Kontrola vstupu spínače. 0 - 24Bit je 1. Binární spínač. Je to 1 bezpotenciálový kontakt
            /// 1 - 24Bit je 2.Binární spínač. Je to 1.výstup z DS05, každý binární stav je dané číslo např. 0 - Otevřeno, 1 - Zavřeno
            /// 2 - 24Bit je 2.Binární spínač. Je to 2.výstup z DS05, každý binární stav je dané číslo např. 0 - Otevřeno, 1 - Zavřeno
            /// 7 - posledních osm bitů je adresa zdroje na sériovém rozhraní
            /// </summary>
            [XmlIgnore]
            public byte BitControl;
            public ushort PoradiZarizeni;
            public ushort AdrOkamPodsys;

            public VELICINADATA() { }
            public VELICINADATA(MemoryStream memStream, PARAM.OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }
            /// <summary>
            /// ID vstupu ve velíčině
            /// </summary>           
            public ushort IDVDatabazi { get; set; }
            /// <summary>
            /// Kam se má ukládat výsledek
            /// </summary>
            [XmlIgnore]
            public ushort AdrOkam { get; set; }
            /// <summary>
            /// ve skutečnosti je zde Byte_13, kterej je kompletní odlišný. Tohle je první velké svinstvo.
            /// </summary>
            public byte Vstup
            {
                // VstupHW is the stored number. Vstup subtracts an offset chosen by this record's
                // Typ from the device properties of the parent's type. For subsystem or device
                // parents, and for CITACPREP or types without a case, the offset stays 0. Example:
                // VstupHW 10 with offset 8 gives Vstup 2, while VstupHW 3 with offset 8 wraps to
                // 251 through the byte cast.
                get
                {
                    // A missing parent, tree or ConstParam is treated as type ZADNY and not
                    // UltraLite, so the property still returns a value on a record with no parent.
                    VLASTNOSTIZARIZENI vlastnostiZarizeni = Constants.DejVlastnostiZarizeni(this.Parent?.Typ ?? Enums.TYP.ZADNY, this.Parent?.OwnerTreeStructure?.ConstParam?.UmiUltraLite == true);
                    VLASTNOSTITYPU vt = Constants.DejVlastnostiTypu(this.Parent?.Typ ?? Enums.TYP.ZADNY);
                    int posun = 0;
                    if (!(vt.JePodsystem || vt.JePristroj))
                        switch (this.Typ)
                        {
                            case Enums.TYP.ANALOG:
                                posun = vlastnostiZarizeni.PosunAnalVstup;
                                break;
                            case Enums.TYP.ANALOGVYSTUP:
                                posun = vlastnostiZarizeni.PosunAnalVystup;
                                break;
                            case Enums.TYP.BINSTAV:
                                posun = vlastnostiZarizeni.PosunBinVstup;
                                break;
                            case Enums.TYP.BINARVYSTUP:
                                posun = vlastnostiZarizeni.PosunBinVystup;
                                break;
                            case Enums.TYP.CITACPREP: break;
                            case Enums.TYP.CITAC:
                            case Enums.TYP.PRUTOK:
                            case Enums.TYP.CITACDOUBLE:
                                posun = vlastnostiZarizeni.PosunImpVstup;
                                break;
                            case Enums.TYP.IMPULSVYSTUP:
                                posun = vlastnostiZarizeni.PosunImpVystup;
                                break;
                        }
                    return (byte)(this.VstupHW - posun);
                            
                }
                // Inverse of the getter with the same offset table. The byte arithmetic wraps
                // modulo 256 both ways, so reading Vstup after a set returns the value that was
                // set, provided Parent and Typ do not change in between. Example: setting 2 with
                // offset 8 stores VstupHW 10.
                set
                {
                    VLASTNOSTIZARIZENI vlastnostiZarizeni = Constants.DejVlastnostiZarizeni(this.Parent?.Typ ?? Enums.TYP.ZADNY, this.Parent?.OwnerTreeStructure?.ConstParam?.UmiUltraLite == true);
                    VLASTNOSTITYPU vt = Constants.DejVlastnostiTypu(this.Parent?.Typ ?? Enums.TYP.ZADNY);
                    int posun = 0;
                    if (!(vt.JePodsystem || vt.JePristroj))
                        switch (this.Typ)
                        {
                            case Enums.TYP.ANALOG:
                                posun = vlastnostiZarizeni.PosunAnalVstup;
                                break;
                            case Enums.TYP.ANALOGVYSTUP:
                                posun = vlastnostiZarizeni.PosunAnalVystup;
                                break;
                            case Enums.TYP.BINSTAV:
                                posun = vlastnostiZarizeni.PosunBinVstup;
                                break;
                            case Enums.TYP.BINARVYSTUP:
                                posun = vlastnostiZarizeni.PosunBinVystup;
                                break;
                            case Enums.TYP.CITACPREP: break;
                            case Enums.TYP.CITAC:
                            case Enums.TYP.PRUTOK:
                            case Enums.TYP.CITACDOUBLE:
                                posun = vlastnostiZarizeni.PosunImpVstup;
                                break;
                            case Enums.TYP.IMPULSVYSTUP:
                                posun = vlastnostiZarizeni.PosunImpVystup;
                                break;
                        }
                    this.VstupHW = (byte)(value + posun);
                }
            }  
            /// <summary>
            /// Uses the same selection as Vstup but returns how many inputs of that kind the device
            /// has. It returns 0 for subsystem or device parents and for types without a case.
            /// </summary>
            public byte VstupPocet
            {
                get
                {
                    VLASTNOSTIZARIZENI vlastnostiZarizeni = Constants.DejVlastnostiZarizeni(this.Parent?.Typ ?? Enums.TYP.ZADNY, this.Parent?.OwnerTreeStructure?.ConstParam?.UmiUltraLite == true);
                    VLASTNOSTITYPU vt = Constants.DejVlastnostiTypu(this.Parent?.Typ ?? Enums.TYP.ZADNY);
                    int pocet = 0;
                    if (!(vt.JePodsystem || vt.JePristroj))
                        switch (this.Typ)
                        {
                            case Enums.TYP.ANALOG:
                                pocet = vlastnostiZarizeni.PocetAnalVstup;
                                break;
                            case Enums.TYP.ANALOGVYSTUP:
                                pocet = vlastnostiZarizeni.PocetAnalVystup;
                                break;
                            case Enums.TYP.BINSTAV:
                                pocet = vlastnostiZarizeni.PocetBinVstup;
                                break;
                            case Enums.TYP.BINARVYSTUP:
                                pocet = vlastnostiZarizeni.PocetBinVystup;
                                break;
                            case Enums.TYP.CITACPREP: break;
                            case Enums.TYP.CITAC:
                            case Enums.TYP.PRUTOK:
                            case Enums.TYP.CITACDOUBLE:
                                pocet = vlastnostiZarizeni.PocetImpVstup;
                                break;
                            case Enums.TYP.IMPULSVYSTUP:
                                pocet = vlastnostiZarizeni.PocetImpVystup;
                                break;
                        }
                    return (byte)pocet;
                }
            }
            /// <summary>
            /// Returns the first selectable input number for the kind. Unlike Vstup and VstupPocet,
            /// it also groups ANALOGINT with the analog inputs, and it gives 0 for CITACPREP,
            /// CITACNAHRDOUBLE and BINARINT.
            /// </summary>
            public byte VstupOd
            {
                get
                {
                    VLASTNOSTIZARIZENI vlastnostiZarizeni = Constants.DejVlastnostiZarizeni(this.Parent?.Typ ?? Enums.TYP.ZADNY, this.Parent?.OwnerTreeStructure?.ConstParam?.UmiUltraLite == true);
                    VLASTNOSTITYPU vt = Constants.DejVlastnostiTypu(this.Parent?.Typ ?? Enums.TYP.ZADNY);
                    int od = 0;
                    if (!(vt.JePodsystem || vt.JePristroj))
                        switch (this.Typ)
                        {
                            case Enums.TYP.ANALOG:
                            case Enums.TYP.ANALOGINT:
                                od = vlastnostiZarizeni.AnalVstupComboOd;
                                break;
                            case Enums.TYP.ANALOGVYSTUP:
                                od = vlastnostiZarizeni.AnalVystupComboOd;
                                break;
                            case Enums.TYP.BINSTAV:
                                od = vlastnostiZarizeni.BinVstupComboOd;
                                break;
                            case Enums.TYP.BINARVYSTUP:
                                od = vlastnostiZarizeni.BinVystupComboOd;
                                break;
                            case Enums.TYP.CITACPREP:
                            case Enums.TYP.CITACNAHRDOUBLE:
                            case Enums.TYP.BINARINT:
                                break;
                            case Enums.TYP.CITAC:
                            case Enums.TYP.PRUTOK:
                            case Enums.TYP.CITACDOUBLE:
                                od = vlastnostiZarizeni.ImpVstupComboOd;
                                break;
                            case Enums.TYP.IMPULSVYSTUP:
                                od = vlastnostiZarizeni.ImpVystupComboOd;
                                break;
                        }
                    return (byte)od;
                }
            }
            /// <summary>
            /// Last selectable input: VstupOd plus VstupPocet minus 1, clamped so a zero count
            /// gives VstupOd. Example: VstupOd 1 and VstupPocet 8 give 8; VstupPocet 0 gives 1.
            /// </summary>
            public byte VstupDo => (byte)(this.VstupOd + Math.Max(this.VstupPocet - 1, 0));

        }
        public partial class TARIF_NOVY : OBJEKTDATA
        {
            /// <summary>
            /// Records where this tariff starts in the stream and stamps TimeStamp with the local
            /// time before writing. Fields then go out in a fixed order: ID, Aktivni, DefaultTarif,
            /// the raw activation date, PublicHoliday, the three row counts and the raw switch
            /// dates. Unlike the quantity records, it calls no base Serialize and no ZapisDelku.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter writer = new BinaryWriter(memStream);
                this.StartPosition = memStream.Position;
                this.TimeStamp = DateTime.Now;
                writer.Write(ID);
                writer.Write(Aktivni);
                writer.Write(DefaultTarif);
                writer.Write(DatumAktivaceRaw);
                writer.Write(PublicHoliday);
                writer.Write(PocetRadkuOken);
                writer.Write(PocetRadkuSpecialDays);
                writer.Write(PocetRadkuOken1);
                writer.Write(DatumPrepnutiMesicRaw);
                writer.Write(DatumPrepnutiDenRaw);
                writer.Write(DatumPrepnuti1MesicRaw);
                writer.Write(DatumPrepnuti1DenRaw);
                return memStream;
            }
            /// <summary>
            /// Vrati tarif do defaultniho stavu
            /// </summary>
            public void ToDefault()
            {
                // Sets the switch dates through the non-raw properties, while Serialize writes the
                // Raw forms. Aktivni, DefaultTarif, PublicHoliday and DatumAktivaceRaw are not
                // assigned here.
                ID = 0xFFFF;
                PocetRadkuOken = 15;
                PocetRadkuSpecialDays = 15;
                PocetRadkuOken1 = 15;
                DatumPrepnutiMesic = 1;
                DatumPrepnutiDen = 1;
                DatumPrepnuti1Mesic = 1;
                DatumPrepnuti1Den = 1;
            }
        }
    }
}
