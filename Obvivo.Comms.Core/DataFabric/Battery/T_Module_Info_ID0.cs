/*
 * Reads and writes the general identification record shared by all module types. The record is a
 * one-byte length, a structure ID, the module ID, two 16-byte text fields, serial number and PCB
 * version, then optional charge values and a trailing CRC. Deserialize uses the length byte to
 * decide which optional fields are present and checks the CRC when there is room for it. It then
 * moves to StartPosition + Delka so records can be read back to back. Serialize picks length and
 * structure ID from the module ID, writes the same layout and appends a CRC over the bytes just
 * written.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric.Battery
{
    /// <summary>
    /// obecná informace o modulu
    /// </summary>
    [Serializable]
    public class T_Module_Info_ID0 : EntityFabric
    {
        public byte structID = 0;
        public ushort moduleID = 0;
        [XmlIgnore]
        public byte[] moduleNameRaw;
        [XmlIgnore]
        public byte[] customersModRaw;
        public uint serialNo = 0;
        public ushort PCBver = 0;
        /// <summary>
        /// bateria rezervovaná pro modul [Ah]
        /// </summary>
        public float moduleDailyChrg = 0;
        /// <summary>
        /// kumulatovaný odpočet pro aktivní linku
        /// </summary>
        public float moduleChrgPerSec = 0;
        public ushort CRC = 0;
        public bool IsOK = false;

        /// <summary>
        /// délka struktury: standardně 48; pro moduleID == 0x9005, 0x9008 52
        /// </summary>
        [XmlIgnore]
        public override System.UInt16 Delka { get; internal set; } = 50;
        public string moduleName { get { return GetString(this.moduleNameRaw); } set { StringToArray(value, this.moduleNameRaw);} }
        public string customersMod { get { return GetString(this.customersModRaw); } set { StringToArray(value, this.customersModRaw);} }
        /// <summary>
        /// Last character of the modification text, or a space when it is empty.
        /// </summary>
        public char modifikace { get {
                var customer = this.customersMod;
                return string.IsNullOrEmpty(customer) ? ' ' : customer[customer.Length - 1]; 
            } }
        /// <summary>
        /// Last space-separated token of the modification text, e.g. "ABC 12" gives "12"; text
        /// ending in a space gives an empty string.
        /// </summary>
        public string cisloModifikace
        {
            get
            {
                var customer = this.customersMod.Split(' ');
                return customer.Length == 0 ? Texts.NULL_MODIFY : customer[customer.Length - 1];
            }
        }

        public T_Module_Info_ID0()
        {
            // Gives both text buffers their fixed size so the name setters and Serialize have
            // arrays to work with.
            this.Align();
        }

        public T_Module_Info_ID0(MemoryStream memStream)
        {
            this.Deserialize(memStream);
        }

        public void Align()
        {
            this.moduleNameRaw = Align(this.moduleNameRaw, 16);
            this.customersModRaw = Align(this.customersModRaw, 16);
        }

        public override string ToString()
        {
            return "sn=" + this.serialNo.ToString() + ", ver.PCB=" + this.PCBver.ToString() + ", cid=" + this.moduleID.ToString("X4") + ", name='" + this.moduleName.Trim() + "', mod='" + this.customersMod.Trim() + "'" + (this.IsOK ? string.Empty : "ERR!!!");
        }

        public void ToDefault()
        {
            // Set to null so the old text is dropped and Align supplies the buffers anew.
            this.moduleNameRaw = null;
            this.customersModRaw = null;
            this.Align();
            // 48 is the length Serialize uses for a module that is not 0x9005 or 0x9008.
            this.Delka = 48;
            this.structID = 0;
            this.moduleID = 0;
            this.serialNo = 0;
            this.PCBver = 0;

            this.moduleDailyChrg = 0;
            this.moduleChrgPerSec = 0;
            this.CRC = 0;
            this.IsOK = false;
        }

        public bool IsEqual(T_Module_Info_ID0 eqStruct)
        {

            // CRC, IsOK, TimeStamp and StartPosition are not compared, so two records read at
            // different times or with different checksums can still be equal. Text fields are
            // trimmed so trailing whitespace does not count.
            if (eqStruct.Delka != this.Delka)
                return false;
            if (eqStruct.structID != this.structID)
                return false;
            if (eqStruct.moduleID != this.moduleID)
                return false;
            if (eqStruct.moduleName.Trim() != this.moduleName.Trim())
                return false;
            if (eqStruct.customersMod.Trim() != this.customersMod.Trim())
                return false;
            if (eqStruct.PCBver != this.PCBver)
                return false;
            if (eqStruct.moduleDailyChrg != this.moduleDailyChrg)
                return false;
            if (eqStruct.moduleChrgPerSec != this.moduleChrgPerSec)
                return false;
            if (eqStruct.serialNo != this.serialNo)
                return false;

            return true;
        }

        /// <summary>
        /// metoda načítá jen "všeobecnou identifikaci" (univerzální pro všechny typy modulů
        /// nastavujíc IsOK podle toho, zde je zapotřebí (moduleID) <see cref="ModulInstaller"/> 
        /// (2x čtení transakce: )
        /// 1. o zjištění <see cref="T_Module_Info_ID0"/>
        /// 2. o jeho zpětné alokování pro PELMELIO-START(END)
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
            this.Align();
            // The fixed part from this byte through PCBver is 1+1+2+16+16+4+2 = 42 bytes, given
            // that both text buffers are 16 bytes after Align.
            this.Delka = reader.ReadByte();
            this.structID = reader.ReadByte();
            this.moduleID = reader.ReadUInt16();
            this.moduleNameRaw = reader.ReadBytes(this.moduleNameRaw.Length);
            this.customersModRaw = reader.ReadBytes(this.customersModRaw.Length);
            this.serialNo = reader.ReadUInt32();
            this.PCBver = reader.ReadUInt16();

            // Optional fields are reset first so values from a previous read never survive into a
            // shorter record.
            this.moduleDailyChrg = 0;
            this.moduleChrgPerSec = 0;
            this.CRC = 0;
            this.IsOK = true;


            // moduleDailyChrg occupies bytes 42–45, so it is read only when the record is at least
            // 46 bytes long.
            if (this.Delka >= 46)
                this.moduleDailyChrg = reader.ReadSingle();

            switch (this.structID)
            {
                case 1://PicoModule
                    // Only structure ID 1 carries moduleChrgPerSec, read right after
                    // moduleDailyChrg.
                    if (this.Delka >= 48)
                        this.moduleChrgPerSec = reader.ReadSingle();
                    break;
                default:// GPRSModul, CellModulV1,.., CellModulV3, 
                    break;
            }

            //porovnání délky struktury v bodech Delka s pozicí kurzoru v bytech: 
            //CRC se čte, jen když je místo kurzoru >= pozice kurzoru + 2 (velikost CRC)
            if ((long)this.Delka >= memStream.Position - this.StartPosition + 2)
            {
                //a další kontrola je nad hodnotou CRC
                //s přesností 1/64000 může I dojít k chybě, že data jsou OK, přestože jsou jinak
                this.CRC = reader.ReadUInt16();
                // The CRC covers the first Delka - 2 bytes from StartPosition. Example: with Delka
                // 48 and structID 0 the cursor is 46 bytes in, and 48 >= 48, so the CRC is read
                // from bytes 46–47 and checked against bytes 0–45. A record too short for a CRC
                // keeps IsOK true without a check.
                this.IsOK = (this.CRC == CRCCompute.GetCRC(memStream, this.StartPosition, (Delka - 2)));
                memStream.Position += 2;
            }
            //posune se na novou pozici k načtení ( memStream.Position = StartPosition + Delka;)
            memStream.Position = this.StartPosition + this.Delka;
            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;

            // Length and structure ID are always recomputed here: 48 and 0 by default, 52 and 1
            // for module IDs 0x9005 and 0x9008, which then also write moduleChrgPerSec.
            this.Delka = 48;
            this.structID = 0;
            
            if (this.moduleID == 0x9005 || this.moduleID == 0x9008)
            {
                this.Delka = 52;
                this.structID = 1;
            }

            this.Align();
            // Delka is 48 or 52 at this point, so the cast to byte loses nothing.
            writer.Write(unchecked((byte)this.Delka));
            writer.Write(this.structID);
            writer.Write(this.moduleID);
            writer.Write(this.moduleNameRaw);
            writer.Write(this.customersModRaw);
            writer.Write(this.serialNo);
            writer.Write(this.PCBver);

            writer.Write(this.moduleDailyChrg);
            switch (this.structID)
            {
                case 1://PicoModule
                    writer.Write(this.moduleChrgPerSec);
                    break;
                default:// GPRSModul, CellModulV1,.., CellModulV3, 
                    break;
            }
            // At this point 46 or 50 bytes have been written, exactly Delka - 2. The CRC therefore
            // covers the whole record before the CRC field, matching what Deserialize checks.
            this.CRC = CRCCompute.GetCRC(memStream, this.StartPosition, (Delka - 2));
            this.IsOK = true;
            writer.Write(this.CRC);
            return memStream;
        }
    }
}
