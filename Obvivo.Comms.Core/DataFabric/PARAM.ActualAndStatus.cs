/*
 * Holds the data behind a device's actual-value view: rows of measured quantities, a binary block
 * of device information with access flags, and a 64-bit status word decoded into named bits. The
 * stream constructor of ACTUAL_INFORMATION stores the device constants and a byte offset, then
 * Deserialize reads a timestamp and picks one of four byte layouts by device type, firmware
 * version and the CORTEX flag. Each status half it reads is assigned through a StatusWord
 * property, and that assignment at once rebuilds the protocol bit word, the per-bit state lists
 * and the mode, and then localizes their names. ActualStructure turns its nodes into a DataTable
 * that carries the underlying objects along with the display text. Every StatusWord rebuild clones
 * one shared static table of bit templates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        #region Actual
        /// <summary>
        /// One displayed row for a measured quantity; Name, Unit and AddrVis are read through
        /// Velicina on each access, so Name is null while Velicina is null and AddrVis needs
        /// Velicina set.
        /// </summary>
        public class ActualNodeStructure
        {
            public string Mark { get; set; }
            public string Name { get { return Velicina?.Nazev; } }
            public string ValueString { get; set; }
            public object Value;
            public DATETIMEFabric TimeStamp { get; set; }
            /// <summary>
            /// Starts empty; TotDataTable appends it to the value in parentheses only when it is
            /// not "", so leaving it empty shows the plain value.
            /// </summary>
            public string TimeStampString { get; set; } = "";
            /// <summary>
            /// Only a VELICINAJEDNDESETINYDATA quantity supplies units; every other type, and a
            /// null Velicina, gives an empty string.
            /// </summary>
            public string Unit
            {
                get
                {
                    if (Velicina is VELICINAJEDNDESETINYDATA jedndesetinydata)
                        return jedndesetinydata.Jednotky;
                    else
                        return "";
                }
            }
            public string State { get; set; }
            public string Status { get; set; }

            /// <summary>
            /// Read without a null check, so ToString and TotDataTable both need Velicina assigned.
            /// </summary>
            public ushort AddrVis { get { return Velicina.IDVDatabazi; } }

            public VELICINADATA Velicina;
            public SYSTEMDATA SystemTag;

            public override string ToString()
            {
                return "Mark=" + Mark + ", Name=" + Name + ", Value=" + ValueString + ", Unit=" + Unit + ", Status=" + Status +
                    ", AddrVis=" + AddrVis.ToString() + ", TimeStamp=" + TimeStampString;
            }
        }

        /// <summary>
        /// A value to apply to the quantity picked by Typ and Cislo; TypeValue tells how Value is
        /// meant, and the three-argument constructor sets it to User.
        /// </summary>
        public struct ActualValueSetup
        {
            public Enums.TYP Typ;
            public byte Cislo;
            public double Value;
            public TYPEVALUE TypeValue;

            public ActualValueSetup(Enums.TYP typ, byte cislo, double value)
            {
                this.Typ = typ;
                this.Cislo = cislo;
                this.Value = value;
                this.TypeValue = TYPEVALUE.User;
            }

            public ActualValueSetup(Enums.TYP typ, byte cislo, double value, TYPEVALUE typeVaule)
            {
                this.Typ = typ;
                this.Cislo = cislo;
                this.Value = value;
                this.TypeValue = typeVaule;
            }

            /// <summary>
            /// Absolute is 0, so default(ActualValueSetup) carries Absolute, unlike either
            /// constructor.
            /// </summary>
            public enum TYPEVALUE
            {
                Absolute = 0,
                Add = 1,
                User = 2,
            }
        }

        public class ActualStructure
        {
            public ACTUAL_INFORMATION ActualInformation = new ACTUAL_INFORMATION();
            public List<ActualNodeStructure> Nodes = new List<ActualNodeStructure>();

            /// <summary>
            /// Collects Velicina of each node in node order; a null filter is replaced by one that
            /// accepts everything, so calling without a filter returns every node's quantity, null
            /// ones included.
            /// </summary>
            public List<VELICINADATA> ListOfVeliciny(Func<VELICINADATA, bool> filter = null)
            {
                List<VELICINADATA> list = new List<VELICINADATA>();
                filter ??= (VELICINADATA velicina) => true; 
                foreach (ActualNodeStructure node in Nodes)
                {
                    if(filter(node.Velicina))
                    {
                        list.Add(node.Velicina);
                    }
                }
                return list;
            }

            /// <summary>
            /// Builds one row per node with display text in string columns and the quantity and
            /// system tag themselves in Tag and SystemTag, so a caller can get from a row back to
            /// the objects; row i always matches Nodes[i].
            /// </summary>
            public DataTable TotDataTable()
            {
                var dtActual = new DataTable();
                dtActual.Columns.Add(new DataColumn("Mark", typeof(string)));
                dtActual.Columns.Add(new DataColumn("Name", typeof(string)));
                dtActual.Columns.Add(new DataColumn("Value", typeof(string)));
                dtActual.Columns.Add(new DataColumn("Unit", typeof(string)));
                dtActual.Columns.Add(new DataColumn("State", typeof(string)));
                dtActual.Columns.Add(new DataColumn("Status", typeof(string)));
                dtActual.Columns.Add(new DataColumn("AddrVis", typeof(string)));
                dtActual.Columns.Add(new DataColumn("Tag", typeof(object)));
                dtActual.Columns.Add(new DataColumn("SystemTag", typeof(object)));
                dtActual.Columns.Add(new DataColumn("MyValue", typeof(int)));
                // Rows are addressed by index right after being added; this lines up with Nodes
                // because the table starts empty and each pass adds exactly one row.
                for(int i = 0; i < Nodes.Count; i ++)
                {
                    dtActual.Rows.Add(dtActual.NewRow());
                    dtActual.Rows[i]["Mark"] = Nodes[i].Mark;
                    dtActual.Rows[i]["Name"] = Nodes[i].Name;
                    dtActual.Rows[i]["Value"] = Nodes[i].ValueString;
                    // Example: ValueString "12.5" with TimeStampString "x" gives "12.5 (x)" in the
                    // Value column.
                    if (Nodes[i].TimeStampString != "")
                        dtActual.Rows[i]["Value"] += " (" + Nodes[i].TimeStampString + ")";
                    dtActual.Rows[i]["Unit"] = Nodes[i].Unit;
                    dtActual.Rows[i]["State"] = Nodes[i].State;
                    dtActual.Rows[i]["Status"] = Nodes[i].Status;
                    dtActual.Rows[i]["AddrVis"] = Nodes[i].AddrVis;
                    dtActual.Rows[i]["Tag"] = Nodes[i].Velicina;
                    dtActual.Rows[i]["SystemTag"] = Nodes[i].SystemTag;
                    // MyValue starts from TypeEditActualValue in Absolute mode; the checks below
                    // may then overwrite it with -1, so they must stay after this assignment.
                    dtActual.Rows[i]["MyValue"] = TypeEditActualValue(Nodes[i], ActualValueSetup.TYPEVALUE.Absolute);
                    // Quantities whose parent is a statistics block always get -1, whatever
                    // TypeEditActualValue returned.
                    if (Nodes[i].Velicina.Parent.Typ == Enums.TYP.STATISTIKA)
                        dtActual.Rows[i]["MyValue"] = -1;
                    // Counter and energy quantities also get -1 in the three listed regions while
                    // the metrological switch is off; this needs SystemTag and its
                    // OwnerTreeStructure to be non-null.
                    if (Enums.In(Nodes[i].SystemTag.RegionPouziti,
                            Enums.REGIONPOUZITI.CMI_MID, Enums.REGIONPOUZITI.CMI_MID_PTB, Enums.REGIONPOUZITI.MID_IT) &&
                        !Nodes[i].SystemTag.OwnerTreeStructure.ConstParam.PrepinacMetrologicky &&
                        Enums.In(Nodes[i].Velicina.Typ, Enums.TYP.CITACPREP, Enums.TYP.CITACPREPNAHR, Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR))
                        dtActual.Rows[i]["MyValue"] = -1;
                    // The Typ test runs first, so only HUSTOTA quantities reach the cast; for a
                    // relative (non-absolute) density the unit column is blanked.
                    if (Nodes[i].Velicina.Typ == Enums.TYP.HUSTOTA && 
                        !((HUSTOTADATA)Nodes[i].Velicina).AbsolutniHustota)
                        dtActual.Rows[i]["Unit"] = "";
                }
                return dtActual;
            }
        }
        #endregion

        #region Actual infomration
        /// <summary>
        /// Device information decoded from a binary block; Deserialize chooses its layout from
        /// ConstParam and skips AdrOkamStatusuZarizeni bytes, so both must be set before it runs,
        /// as the stream constructor does.
        /// </summary>
        public class ACTUAL_INFORMATION : EntityFabric
        {
            public DATETIMEFabric Cas;
            public string NazevStanice;
            [XmlIgnore]
            public byte PristupNaData;
            /// <summary>
            /// Raw per-system and per-device flag bytes, decoded later by
            /// DeserializeChybySystemZarizeni; each Deserialize branch leaves at least one byte
            /// here, through Math.Max(1, ...) or new byte[1].
            /// </summary>
            [XmlIgnore]
            public byte[] ChybySystemZarizeni;
            public bool errorSystem;
            public bool warningSystem;
            public ushort CRCParametru;

            /// <summary>
            /// Each flag tests one mask on PristupNaData through GetBool; masks 0x10 and 0x80 have
            /// no property here. PristupNaData is XmlIgnore, so these flags come only from a binary
            /// Deserialize and not from XML.
            /// </summary>
            public bool PrepinacServisni => GetBool(PristupNaData, 0x08);
            public bool PrepinacMetrologicky => GetBool(PristupNaData, 0x04);
            public bool HesloProCteni => GetBool(PristupNaData, 0x02);
            public bool HesloProZapis => GetBool(PristupNaData, 0x01);
            public bool SitoveNapajeniAMR3 => GetBool(PristupNaData, 0x20);
            public bool PrekrocenPocetAtaku => GetBool(PristupNaData, 0x40);
            [XmlIgnore]
            public int AdrOkamStatusuZarizeni { get; internal set; }

            /// <summary>
            /// Replaced by the stream constructor, which also hands the same instance to both
            /// status words.
            /// </summary>
            public SYSTEMDATAKONST ConstParam = new SYSTEMDATAKONST();

            /// <summary>
            /// Both words use the ACTUALVALUE type, so billingArchiveID returns 0 for them and
            /// billingArchiveStatus returns "".
            /// </summary>
            public StatusWord OkamzityStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.ACTUALVALUE);
            public StatusWord SouctovyStatus = new StatusWord(Enums.TYPDIAGNOSTIKY.ACTUALVALUE);

            /// <summary>
            /// Filled only by DeserializeChybySystemZarizeni with the texts of device nodes;
            /// nothing here clears them, so each call adds to what earlier calls left.
            /// </summary>
            public List<string> errorDevices = new List<string>();
            public List<string> nocommunicateDevices = new List<string>();

            #region Validator Data
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 21;
            #endregion

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor; this one leaves both status
            /// words with a null ConstParam.
            /// </summary>
            public ACTUAL_INFORMATION()
            {
            }

            public ACTUAL_INFORMATION(MemoryStream memStream, int adrOkamStatusuZarizeni, SYSTEMDATAKONST constParam)
            {
                // ConstParam goes to this object and both status words before anything is read,
                // since Deserialize branches on it and billingArchiveID reads it.
                ConstParam = constParam;
                OkamzityStatus.ConstParam = constParam;
                SouctovyStatus.ConstParam = constParam;
                AdrOkamStatusuZarizeni = adrOkamStatusuZarizeni;

                // Must come last, after the offset and constants are in place.
                this.Deserialize(memStream);
            }

            public override string ToString()
            {
                return this.NazevStanice + " " +
                    (this.PrepinacServisni ? "PrepinacServisni, " : "") +
                    (this.PrepinacMetrologicky ? "PrepinacMetrologicky, " : "") +
                    (this.HesloProCteni ? "HesloProCteni, " : "") +
                    (this.HesloProZapis ? "HesloProZapis, " : "") +
                    ", " + this.Cas?.ToString() + 
                    ", OkamzityStatus=" + this.OkamzityStatus?.ToString() + 
                    ", SouctovyStatus=" + this.SouctovyStatus?.ToString() + 
                    ", " + this.CRCParametru.ToString();
            }
            #region Serialization
            /// <summary>
            /// Reads Cas from the stream's current position, then the rest by one of four layouts;
            /// byte counts are derived from memStream.Length, so the stream must end exactly where
            /// the block ends.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader binReader = new BinaryReader(memStream);
                // TimeStamp records the local time of reading; the device's own time is Cas.
                this.TimeStamp = DateTime.Now;

                this.Cas = new DATETIMEFabric(memStream);

                // The DST flag is copied before any status half is assigned, because each w32
                // setter rebuilds at once and dlmsConvertStatusBits reads isSommerDST.
                this.OkamzityStatus.isSommerDST = this.Cas.isSummerDST;
                this.SouctovyStatus.isSommerDST = this.Cas.isSummerDST;
                // These four device types are tested first, so for them the firmware version plays
                // no part.
                if (this.ConstParam.Typ == Enums.TYP.KONSTDATCOMK4 || this.ConstParam.Typ == Enums.TYP.KONSTDATCOM2 ||
                    this.ConstParam.Typ == Enums.TYP.KONSTDATCOMRTU || this.ConstParam.Typ == Enums.TYP.KONSTELCOR2)
                {
                    // Skips AdrOkamStatusuZarizeni bytes; their content is discarded, and
                    // Serialize writes zeros in their place.
                    binReader.ReadBytes(this.AdrOkamStatusuZarizeni);
                    // Takes everything up to the last three bytes apart from the offset and six
                    // more bytes; example: Length 40, offset 10 gives 40-1-2-10-6 = 21 bytes, then
                    // one access byte and a two-byte CRC.
                    this.ChybySystemZarizeni = binReader.ReadBytes((int)Math.Max(1, memStream.Length - 1 - 2 - this.AdrOkamStatusuZarizeni - 6));
                    this.PristupNaData = binReader.ReadByte();
                    this.CRCParametru = binReader.ReadUInt16();
                }
                else if (this.ConstParam.iVerzeSW < 1.18 && !this.ConstParam.UmiBytCORTEX)
                {
                    // Firmware below 1.18 without CORTEX: jumps straight to the last three bytes
                    // and ignores the offset; the single zero error byte makes errorSystem and
                    // warningSystem come out false, and both status words keep their earlier
                    // values.
                    memStream.Position = memStream.Length - 1 - 2;
                    this.ChybySystemZarizeni = new byte[1];
                    this.PristupNaData = binReader.ReadByte();
                    this.CRCParametru = binReader.ReadUInt16();
                }
                else if (this.ConstParam.iVerzeSW >= 1.18 && this.ConstParam.iVerzeSW < 2 && !this.ConstParam.UmiBytCORTEX)
                {
                    binReader.ReadBytes(this.AdrOkamStatusuZarizeni);
                    // Same as the first branch but eight bytes fewer for the two status halves;
                    // example: Length 40, offset 10 gives 40-3-8-10-6 = 13 error bytes.
                    this.ChybySystemZarizeni = binReader.ReadBytes((int)Math.Max(1, memStream.Length - 1 - 2 - 2 * 4 - this.AdrOkamStatusuZarizeni - 6));
                    this.PristupNaData = binReader.ReadByte();
                    this.CRCParametru = binReader.ReadUInt16();
                    this.OkamzityStatus.w32_0 = binReader.ReadUInt32();
                    this.SouctovyStatus.w32_0 = binReader.ReadUInt32();
                }
                else
                {
                    // Reached for firmware 2 and later or any CORTEX device: access byte, four
                    // interleaved status halves (low, low, high, high), and the CRC last.
                    binReader.ReadBytes(this.AdrOkamStatusuZarizeni);
                    this.ChybySystemZarizeni = binReader.ReadBytes((int)Math.Max(1, memStream.Length - 1 - 2 - 4 * 4 - this.AdrOkamStatusuZarizeni - 6));
                    this.PristupNaData = binReader.ReadByte();
                    // Each assignment rebuilds that word's states, so only after the high halves
                    // are set do the states reflect the whole 64-bit word.
                    this.OkamzityStatus.w32_0 = binReader.ReadUInt32();
                    this.SouctovyStatus.w32_0 = binReader.ReadUInt32();
                    this.OkamzityStatus.w32_1 = binReader.ReadUInt32();
                    this.SouctovyStatus.w32_1 = binReader.ReadUInt32();
                    this.CRCParametru = binReader.ReadUInt16();
                }
                // Counted from StartPosition, so Delka holds the bytes this call consumed, Cas
                // included.
                this.Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }


            /// <summary>
            /// Writes the same four layouts as Deserialize, with the skipped gap as zero bytes; the
            /// branch for firmware below 1.18 writes no gap or error bytes, so its output is
            /// shorter than what was read. Cas must be set, and ChybySystemZarizeni too for the
            /// other branches.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter binWriter = new BinaryWriter(memStream);
                this.TimeStamp = DateTime.Now;

                this.Cas.Serialize(memStream);
                if (this.ConstParam.Typ == Enums.TYP.KONSTDATCOMK4 || this.ConstParam.Typ == Enums.TYP.KONSTDATCOM2 ||
                    this.ConstParam.Typ == Enums.TYP.KONSTDATCOMRTU || this.ConstParam.Typ == Enums.TYP.KONSTELCOR2)
                {
                    binWriter.Write(new byte[this.AdrOkamStatusuZarizeni]);
                    binWriter.Write(this.ChybySystemZarizeni);
                    binWriter.Write(this.PristupNaData);
                    binWriter.Write(this.CRCParametru);
                }
                else if (this.ConstParam.iVerzeSW < 1.18 && !this.ConstParam.UmiBytCORTEX)
                {
                    binWriter.Write(this.PristupNaData);
                    binWriter.Write(this.CRCParametru);
                }
                else if (this.ConstParam.iVerzeSW >= 1.18 && this.ConstParam.iVerzeSW < 2 && !this.ConstParam.UmiBytCORTEX)
                {
                    binWriter.Write(new byte[this.AdrOkamStatusuZarizeni]);
                    binWriter.Write(this.ChybySystemZarizeni);
                    binWriter.Write(this.PristupNaData);
                    binWriter.Write(this.CRCParametru);
                    binWriter.Write(this.OkamzityStatus.w32_0);
                    binWriter.Write(this.SouctovyStatus.w32_0);
                }
                else
                {
                    binWriter.Write(new byte[this.AdrOkamStatusuZarizeni]);
                    binWriter.Write(this.ChybySystemZarizeni);
                    binWriter.Write(this.PristupNaData);
                    binWriter.Write(this.OkamzityStatus.w32_0);
                    binWriter.Write(this.SouctovyStatus.w32_0);
                    binWriter.Write(this.OkamzityStatus.w32_1);
                    binWriter.Write(this.SouctovyStatus.w32_1);
                    binWriter.Write(this.CRCParametru);
                }

                return memStream;
            }
            #endregion

            /// <summary>
            /// Byte 0 bits 0 and 1 are the whole-system error and warning; device i (counting from
            /// 1) uses the bit pair at bit index 2*i, the lower bit for an error and the higher for
            /// lost communication.
            /// </summary>
            public void DeserializeChybySystemZarizeni(TreeStructure treeStructure)
            {
                this.errorSystem = ((this.ChybySystemZarizeni[0] & 1) != 0);
                this.warningSystem = ((this.ChybySystemZarizeni[0] & 2) != 0);
                // With a null treeStructure the lifted comparison i <= null is false, so no device
                // is checked, while the two system flags are still read.
                for (int i = 1; i <= treeStructure?.Nodes[0].Nodes.Count; i++)
                {
                    // Example: device 3 gives bit index 6, so byte 0 with masks 0x40 and 0x80;
                    // device 4 gives index 8, so byte 1 with masks 0x01 and 0x02.
                    if (((this.ChybySystemZarizeni[i * 2 / 8] & (1 << (i * 2 % 8))) != 0))
                        this.errorDevices.Add(treeStructure.Nodes[0].Nodes[i - 1].Text);
                    if (((this.ChybySystemZarizeni[i * 2 / 8] & (2 << (i * 2 % 8))) != 0))
                        this.nocommunicateDevices.Add(treeStructure.Nodes[0].Nodes[i - 1].Text);
                }
            }
        }
        #endregion

        #region Status

        /// <summary>
        /// One named status bit; RebuildStateDLMS clones a template per rebuild and sets Stav on
        /// the copy.
        /// </summary>
        [Serializable]
        public class INFORMACEBITUSTATUSU : ICloneable
        {
            public INFORMACEBITUSTATUSU()
            {
            }

            /// <summary>
            /// Only this constructor sets Enable; the parameterless one leaves it false.
            /// </summary>
            public INFORMACEBITUSTATUSU(string nazev, int poradiBitu, bool stavovyBitJeChyba)
            {
                this.Nazev = nazev;
                this.PoradiBitu = poradiBitu;
                this.JeChyba = stavovyBitJeChyba;
                this.Enable = true;
            }

            public string Nazev;

            public string NazevLng;


            /// <summary>
            /// Bit position in the word; IsSetBit accepts 0 to 63, and mode entries use 255,
            /// outside that range.
            /// </summary>
            public int PoradiBitu;

            public bool Enable;

            public bool JeChyba;

            public bool Stav;

            /// <summary>
            /// Example: bit 5 named "A", NazevLng "B", error, set, enabled gives "5. A (B),
            /// Error=True".
            /// </summary>
            public string ToString()
            {
                return this.PoradiBitu.ToString("D") + ". " + this.Nazev + 
                    " (" + this.NazevLng + ")" + (this.JeChyba ? ", Error=" : ", Warning=") + 
                    this.Stav.ToString() + (this.Enable ? "" : ", Disable");
            }
            /// <summary>
            /// Every field is a string, int or bool, so setting Stav or NazevLng on the copy leaves
            /// the template unchanged.
            /// </summary>
            public object Clone()
            {
                return this.MemberwiseClone();
            }
        }

        public class StatusStructure
        {
            public override string ToString()
            {
                // Reports only the two list counts, not their contents.
                return "Errors=" + this.Errors.Count.ToString() + ", Warnigns=" + this.Warnings.Count.ToString();
            }

            public List<StatusNodeStructure> Errors = new List<StatusNodeStructure>();
            public List<StatusNodeStructure> Warnings = new List<StatusNodeStructure>();

        }

        /// <summary>
        /// One named status entry with its current value and a second (SUM) value; ToString uses
        /// only Name and ValueString.
        /// </summary>
        public class StatusNodeStructure
        {
            public string Name;
            public bool Value;
            public bool ValueSUM;
            public string ValueString;
            public string ValueStringSUM;

            public override string ToString()
            {
                // ValueString is added in parentheses only when not null or empty, so an empty one
                // leaves just the name and a trailing space.
                return this.Name + " " + (string.IsNullOrEmpty(this.ValueString) ? "" : " (" + this.ValueString + ")");
            }
        }

        public partial class StatusWord : EntityFabric
        {
            /// <summary>
            /// The whole 64-bit word; writing this field directly does not rebuild the state lists,
            /// while w64, w32_0 and w32_1 do.
            /// </summary>
            public ulong status = 0;
            /// <summary>
            /// Protocol-format bits from the last rebuild, as dlmsConvertStatusBits returned them.
            /// </summary>
            public ulong statusDLMS = 0;
            //Konfigurace zarizeni pro vyznam bitu
            [XmlIgnore]
            public SYSTEMDATAKONST ConstParam;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 4;
            [XmlIgnore]
            public bool error => errors.Count > 0;
            [XmlIgnore]
            public bool warning => warnings.Count > 0;
            [XmlIgnore]
            public bool mode => modes.Count > 0;
            [XmlIgnore]
            public ulong w64 { get => status; set { this.status = value; RebuildState(); LocalizeState(); } }
            [XmlIgnore]
            public uint w32_0 { get => (uint)(status & 0xffffffff); set
                { this.status = ((this.status & 0xffffffff00000000) + value); RebuildState(); LocalizeState(); } }
            [XmlIgnore]
            public uint w32_1 { get => (uint)(status >> 32); set
                { this.status = ((this.status & 0xffffffff) + ((UInt64)value << 32)); RebuildState(); LocalizeState(); } }
            [XmlIgnore]
            public bool isSommerDST = false;
            //Typ archivu stavoveho slova
            public Enums.TYPDIAGNOSTIKY typArchive = Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64;
            //Seznam bitu, ktere jsou stavove (poruchy)
            public List<INFORMACEBITUSTATUSU> errors = new List<INFORMACEBITUSTATUSU>();
            //Seznam bitu, ktere jsou stavove (varovani)
            public List<INFORMACEBITUSTATUSU> warnings = new List<INFORMACEBITUSTATUSU>();
            //Seznam bitu, ktere jsou stavove (mody)
            public List<INFORMACEBITUSTATUSU> modes = new List<INFORMACEBITUSTATUSU>();
            //Seznam bitu, ktere jsou stavove
            [XmlIgnore]
            public List<INFORMACEBITUSTATUSU> states = new List<INFORMACEBITUSTATUSU>();
            public StatusWord()
            {
            }

            public StatusWord(Enums.TYPDIAGNOSTIKY typ)
            {
                this.typArchive = typ;
            }

            public StatusWord(Enums.TYPDIAGNOSTIKY typ, SYSTEMDATAKONST constParam)
            {
                this.typArchive = typ;
                this.ConstParam = constParam;
            }

            public override string ToString()
            {
                // Example: status 0x0000000100000002 prints "Status=00000001 00000002", high half
                // first.
                return "Status=" + this.w32_1.ToString("X8") + " " + this.w32_0.ToString("X8");
            }
            #region Serialization
            /// <summary>
            /// The word reads nothing from a stream; its owner fills it through w32_0 and w32_1.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                return 0;
            }


            public override MemoryStream Serialize(MemoryStream memStream)
            {
                return null;
            }
            #endregion

            /// <summary>
            /// Returns the first state with this exact name, or null when none matches.
            /// </summary>
            public INFORMACEBITUSTATUSU Find(string fNazev)
            {
                return this.states.Find((INFORMACEBITUSTATUSU st) => st.Nazev == fNazev);
            }
            /// <summary>
            /// An unknown name gives false, the same as a known bit that is clear.
            /// </summary>
            public bool Stav(string fNazev)
            {
                INFORMACEBITUSTATUSU st = this.states.Find((INFORMACEBITUSTATUSU stav) => stav.Nazev == fNazev);
                if (st != null)
                    return st.Stav;
                return false;
            }

            /// <summary>
            /// Drops the listed second-channel states and rederives errors and warnings from what
            /// is left; modes stay as they are, and the next rebuild restores the full list.
            /// </summary>
            public void OdstranDruhyKanal()
            {
                List<INFORMACEBITUSTATUSU> list = new List<INFORMACEBITUSTATUSU>();
                foreach (INFORMACEBITUSTATUSU st in this.states)
                {
                    if (!Enums.In(st.Nazev,
                            "St_Pressure2MinLimit", "St_Pressure2MaxLimit", "St_Pressure2Min", "St_Pressure2Max", "St_Pressure2Failure",
                            "St_Temperature2MinLimit", "St_Temperature2MaxLimit", "St_Temperature2Min", "St_Temperature2Max", "St_Temperature2Failure",
                            "St_Flow2Min", "St_Flow2Max", "St_StandardFlow2Min", "St_StandardFlow2Max", "St_Conversion2Min", "St_Conversion2Max"))
                        list.Add(st);
                }
                this.states = list;
                errors = states.Where(st => st.JeChyba && st.Stav).ToList();
                warnings = states.Where(st => !st.JeChyba && st.Stav).ToList();
            }

            /// <summary>
            /// Maps chosen bits of the device word onto the protocol bit positions of
            /// BityStatusuDLMS; every bit it can set has an entry there, 17 in all.
            /// </summary>
            public ulong dlmsConvertStatusBits(ulong pelmelioStatus)
            {
                uint statusLow = (uint)(pelmelioStatus & 0xffffffff);
                uint statusHigh = (uint)(pelmelioStatus >> 32);
                ulong result = 0;
                // Example: a low half of 0x30 sets protocol bits 0 and 1, giving 0x03, apart from
                // anything the Constants masks also match.
                if ((statusLow & 0x10) != 0)
                    result |= 0x01;
                if ((statusLow & 0x20) != 0)
                    result |= 0x02;
                if ((statusLow & 0x200000) != 0)
                    result |= 0x04;
                if ((statusLow & Constants.c_CONVERSIONERR1_MASKA) != 0 || (statusHigh & Constants.c_CONVERSIONERR1_MASKA1) != 0)
                    result |= 0x08;
                if ((statusLow & Constants.c_GENERALERR_MASKA) != 0 || (statusHigh & Constants.c_GENERALERR_MASKA1) != 0)
                    result |= 0x10;
                if ((statusHigh & Constants.c_FLOWERR1_MASKA1) != 0)
                    result |= 0x20;
                if ((statusLow & Constants.C_MEMORY_MASKA) != 0)
                    result |= 0x40;
                // Either of the two top bits, which also select the mode, sets protocol bit 7; so
                // every mode other than REZIM_0 shows this bit.
                if ((statusLow & 0xC0000000) != 0)
                    result |= 0x80;
                if ((statusLow & 0x43000) != 0)
                    result |= 0x100;
                if ((statusLow & 0x8200) != 0)
                    result |= 0x200;
                if ((statusLow & Constants.c_TAMPER_MASKA) != 0)
                    result |= 0x400;
                // Comes from the Cas DST flag copied in by ACTUAL_INFORMATION, not from the status
                // bits.
                if (this.isSommerDST)
                    result |= 0x800;
                if ((statusHigh & Constants.c_TEMPERR1_MASKA1) != 0)
                    result |= 0x10000;
                if ((statusHigh & Constants.c_PRESSERR1_MASKA1) != 0)
                    result |= 0x20000;
                if ((statusHigh & 0xC000) != 0)
                    result |= 0x80000;
                if ((statusHigh & 0x400) != 0)
                    result |= 0x1000000;
                if ((statusHigh & 0x800) != 0)
                    result |= 0x2000000;
                return result;
            }

            /// <summary>
            /// Billing archive number held inside the word; other archive types give 0.
            /// </summary>
            public byte billingArchiveID
            {
                get
                {
                    // Example: w32_0 = 0x00020000 gives 2; for the 64-bit type, w32_1 = 0xA0000000
                    // gives 10 with the four-bit field or 1 with the two-bit field. The 64-bit
                    // case reads ConstParam, so it must be set.
                    if (this.typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS24INVOICE)
                        return ((byte)((this.w32_0 >> 16) & 0x3));
                    else if (this.typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64INVOICE)
                        if(this.ConstParam.UmiDlmsFakturacniArchiv)
                            return ((byte)((this.w32_1 >> 28) & 0xf));
                        else
                            return ((byte)((this.w32_1 >> 29) & 0x3));
                    return 0;
                }
            }

            public string billingArchiveStatus
            {
                get
                {
                    // The ID indexes the resource text array, so the text follows
                    // billingArchiveID.
                    if (this.typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS24INVOICE ||
                        this.typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64INVOICE)
                        return ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, this.billingArchiveID);
                    return "";
                }
            }
            /// <summary>
            /// Positions outside 0..63 return false instead of shifting; example: (0x800, 11) is
            /// true.
            /// </summary>
            public bool IsSetBit(ulong askStatus, int poradiBitu)
            {
                if (poradiBitu < 0 || poradiBitu > 63)
                    return false;
                if ((askStatus & (1UL << poradiBitu)) != 0)
                    return true;
                return false;
            }
            #region Convert to VSK format
            /// <summary>
            /// Returns 2 with no ConstParam or for ELCOR3, 1 for version 0, version 2 or later, or
            /// CORTEX, and 0 otherwise; example: 1.5 without CORTEX gives 0, 2.1 gives 1.
            /// </summary>
            public byte VerzeProMaticiBityStatusu()
            {
                if (this.ConstParam == null)
                    return 2;
                if (this.ConstParam.Umi_ELCOR3)
                    return 2;

                if (this.ConstParam.iVerzeSW == 0 || !((this.ConstParam.iVerzeSW < 2) && !(this.ConstParam.UmiBytCORTEX)))
                    return 1;
                else
                    return 0;
            }

            /// <summary>
            /// Maps device type and firmware version to an index; ConstParam must be set. KONSTSIO
            /// and unknown types both give 0.
            /// </summary>
            private byte PoradiPristrojeExistenceBitu()
            {

                switch (this.ConstParam.Typ)
                {
                    case Enums.TYP.KONSTSIO:
                        return 0;
                    case Enums.TYP.KONSTDATCOMRTU:
                        return 1;
                    case Enums.TYP.KONSTELCOR2:
                        if (this.ConstParam.iVerzeSW < 2)
                            return 2;
                        else
                            return 5;
                    case Enums.TYP.KONSTDATCOM2:
                        return 3;
                    case Enums.TYP.KONSTDATCOMK4:
                        return 4;
                    case Enums.TYP.KONSTMELCOR2:
                    case Enums.TYP.KONSTMAXELCOR2:
                        if (this.ConstParam.iVerzeSW < 4.01)
                            return 5;
                        else
                            return 11;
                    case Enums.TYP.KONSTNANOELCOR:
                        return 12;
                    case Enums.TYP.KONSTPICOELCOR:
                        if(this.ConstParam.TypSW == TYPSW.TypSW_picoELCORLite)
                            return 15;
                        return 13;
                    case Enums.TYP.KONSTPICODATCOM:
                        return 15;
                    // Nested version steps: below 2 gives 6, below 4 gives 9, below 4.03 gives 10,
                    // anything higher 14; example: 4.02 gives 10.
                    case Enums.TYP.KONSTDATCOMAMR2:
                        if (this.ConstParam.iVerzeSW < 2)
                            return 6;
                        else 
                            if (this.ConstParam.iVerzeSW < 4)
                                return 9;
                        else
                            if (this.ConstParam.iVerzeSW < 4.03)
                            return 10;
                        else
                            return 14;
                    case Enums.TYP.KONSTDATCOMAMR3:
                        if (this.ConstParam.SitoveNapajeniAMR3)
                            return 8;
                        else
                            return 7;
                    case Enums.TYP.KONSTNANOELCOR3:
                    case Enums.TYP.KONSTMELCOR3:
                    case Enums.TYP.KONSTPICOELCOR3:
                    case Enums.TYP.KONSTULTRAPICOELCOR3:
                        // Versions 1.00 to below 1.24 and 2.00 to below 2.24 give 16; example:
                        // 1.23 gives 16, while 1.24, 0.9 and 3.0 give 17.
                        if((this.ConstParam.iVerzeSW >= 1 && this.ConstParam.iVerzeSW < 1.24) ||
                            (this.ConstParam.iVerzeSW >= 2 && this.ConstParam.iVerzeSW < 2.24))
                            return 16;
                        else
                            return 17;
                    case Enums.TYP.KONSTLITEELCOR3:
                        if ((this.ConstParam.iVerzeSW >= 1 && this.ConstParam.iVerzeSW < 1.24) ||
                            (this.ConstParam.iVerzeSW >= 2 && this.ConstParam.iVerzeSW < 2.24))
                            return 16;
                        else if (this.ConstParam.Umi_Modem_Napajen_z_Bat_Pristroje)
                            return 18;
                        else
                            return 17;


                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Builds the state list from a fresh clone of each template bit, so the shared
            /// BityStatusuDLMS entries are never changed. errors and warnings are sorted by bit
            /// number.
            /// </summary>
            /// <summary>
            /// Protocol status bits as dlmsConvertStatusBits sets them (names from the 004 rendition's
            /// comments there); ERROR_* entries are errors, STATUS_* warnings.
            /// </summary>
            private static readonly List<INFORMACEBITUSTATUSU> BityStatusuDLMS = new List<INFORMACEBITUSTATUSU>
            {
                new INFORMACEBITUSTATUSU("ERROR_POWER_DOWN", 0, true),
                new INFORMACEBITUSTATUSU("ERROR_POWER_DOWN_CALENDAR", 1, true),
                new INFORMACEBITUSTATUSU("STATUS_DST_SUMMERTIME", 2, false),
                new INFORMACEBITUSTATUSU("ERRORS_ARE_PRESENT_IN_INCONVERTIBLE_CELL", 3, true),
                new INFORMACEBITUSTATUSU("ERRORS_ARE_PRESENT_IN_CELL", 4, true),
                new INFORMACEBITUSTATUSU("ERROR_FLOW_MAX", 5, true),
                new INFORMACEBITUSTATUSU("ERROR_MEMORY", 6, true),
                new INFORMACEBITUSTATUSU("ERROR_PULSE", 7, true),
                new INFORMACEBITUSTATUSU("ERROR_PRE_PAYMENT_AMOUNT", 8, true),
                new INFORMACEBITUSTATUSU("ERROR_PRE_PAYMENT_MAGNET", 9, true),
                new INFORMACEBITUSTATUSU("ERROR_PRE_PAYMENT_TAMPER", 10, true),
                new INFORMACEBITUSTATUSU("STATUS_SUMMERTIME", 11, false),
                new INFORMACEBITUSTATUSU("ERROR_HIGH_TEMPERATURE", 16, true),
                new INFORMACEBITUSTATUSU("ERROR_HIGH_PRESSURE", 17, true),
                new INFORMACEBITUSTATUSU("ERROR_COMMUNICATION2", 19, true),
                new INFORMACEBITUSTATUSU("ERROR_REMOTE_OFF", 24, true),
                new INFORMACEBITUSTATUSU("STATUS_REMOTE_OFF", 25, false),
            };

            /// <summary>
            /// Device mode by the top two bits of w32_0. The repo has no mode names; these keys are a
            /// project-local choice (LocalizeState looks them up like any other name).
            /// </summary>
            private static readonly Dictionary<ulong, string> RezimPristroje = new Dictionary<ulong, string>
            {
                { 0x00000000, "REZIM_0" }, { 0x40000000, "REZIM_1" }, { 0x80000000, "REZIM_2" }, { 0xC0000000, "REZIM_3" },
            };

            /// <summary>
            /// Decodes status into states, errors, warnings and modes. Only the protocol-bit decode
            /// can be built: the bit tables of the CORTEX decodes (004 RebuildState2/3) are not in the repo.
            /// </summary>
            public List<INFORMACEBITUSTATUSU> RebuildState()
            {
                // Each w32_0, w32_1 and w64 assignment calls this and then LocalizeState.
                return RebuildStateDLMS();
            }

            /// <summary>
            /// Sets NazevLng of every state and mode from the resources, keyed by Nazev.
            /// </summary>
            public void LocalizeState()
            {
                // states and modes are new lists after every rebuild, so this must run after each
                // one for NazevLng to be filled.
                foreach (INFORMACEBITUSTATUSU st in states.Concat(modes))
                    st.NazevLng = ResourceString.GetString(st.Nazev);
            }

            /// <summary>
            /// Recomputes statusDLMS from the masked word, marks each cloned template bit from it,
            /// sorts the set bits into errors and warnings, and adds exactly one mode entry.
            /// </summary>
            private List<INFORMACEBITUSTATUSU> RebuildStateDLMS()
            {
                states = new List<INFORMACEBITUSTATUSU>();
                modes = new List<INFORMACEBITUSTATUSU>();
                ulong maskStatus = ulong.MaxValue;
                // Clears bits 16 to 18 of the low half before conversion, so bits 16 and 17, which
                // billingArchiveID reads, and bit 18 cannot raise protocol bit 8.
                if (this.typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS24INVOICE)
                    maskStatus = 0xFFFFFFFFFFF8FFFF;    //ID planovane fakturace neni soucasti stavoveho slova

                this.statusDLMS = dlmsConvertStatusBits(this.status & maskStatus);

                foreach (INFORMACEBITUSTATUSU bit in BityStatusuDLMS)
                {
                    INFORMACEBITUSTATUSU st = (INFORMACEBITUSTATUSU)bit.Clone();
                    st.Stav = IsSetBit(this.statusDLMS, st.PoradiBitu);
                    states.Add(st);
                }
                errors = states.Where(st => st.JeChyba && st.Stav).OrderBy(st => st.PoradiBitu).ToList();
                warnings = states.Where(st => !st.JeChyba && st.Stav).OrderBy(st => st.PoradiBitu).ToList();
                // The two top bits give one of the four dictionary keys, so the lookup always
                // finds an entry; example: a low half of 0x80000010 gives REZIM_2.
                modes.Add(new INFORMACEBITUSTATUSU(RezimPristroje[this.status & maskStatus & 0xC0000000], 255, false));

                return states;
            }
            #endregion
        }
        #endregion
    }
}
