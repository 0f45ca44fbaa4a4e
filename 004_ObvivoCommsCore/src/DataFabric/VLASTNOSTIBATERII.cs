/*
 * Holds a module description made of a module name, a customer modification string and a
 * Battery_Info block, and moves it to and from a binary stream. Deserialize and Serialize share
 * one layout: a UInt16 length, the raw name bytes, then the Battery_Info record. Both call Align
 * first so the name buffer has its fixed size. CorrectCapacity can be called afterwards to rewrite
 * info.maxCapacity from the module ID, the modification text and the hardware type.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// struktura pro zpracování podmnožiny přečtených registrů od <see cref="ModulInstaller.ReadBatterySpec"/>
    /// </summary>
    [Serializable]
    public class VLASTNOSTIBATERII : EntityFabric
    {
        public Enums.TYP_MODULE_INFO moduleTyp;
        public UInt16 moduleID = 0;
        public Byte moduleAdr = 0;
        public Byte[] moduleNameRaw;
        public Battery_Info info = new Battery_Info();

        /// <summary>
        /// Starts at 37 + 18 = 55. Deserialize replaces it with the UInt16 at the head of the
        /// record, and Serialize writes back whatever value is held.
        /// </summary>
        [XmlIgnore]
        public override System.UInt16 Delka { get; internal set; } = 37 + 18;
        /// <summary>
        /// The setter writes into the existing moduleNameRaw through StringToArray, so the buffer
        /// has to exist before a name is assigned.
        /// </summary>
        public string moduleName { get { return GetString(this.moduleNameRaw); } set { StringToArray(value, this.moduleNameRaw);} }
        /// <summary>
        /// uživatelská modifikace (modulu)
        /// </summary>
        public string customersMod { get { return GetString(this.info.customersModRaw); } set { StringToArray(value, this.info.customersModRaw);} }

        public VLASTNOSTIBATERII()
        { }

        public VLASTNOSTIBATERII(MemoryStream memStream) : base(memStream, 0u)
        {
        }

        public VLASTNOSTIBATERII(Enums.TYP_MODULE_INFO _moduleTyp, UInt16 _moduleID, Byte _moduleAdr, string _moduleName, Battery_Info _info)
        {
            this.moduleTyp = _moduleTyp;
            this.moduleID = _moduleID;
            this.moduleAdr = _moduleAdr;
            // Allocated before the name is set, because the moduleName setter fills this array
            // rather than creating one.
            this.moduleNameRaw = new Byte[16];
            this.moduleName = _moduleName;
            this.info = _info;
        }
        
        public string ToString()
        {
            return "cid=" + this.moduleID.ToString("X4") + ", name='" + this.moduleName.Trim() + "', mod='" + this.customersMod.Trim() + "'"
                + this.info.ToString();
        }

        /// <summary>
        /// opravení maxCapacity na skutečné hodnoty + rozlišování typů modulů podle hardwaru
        /// </summary>
        public void CorrectCapacity(Enums.TYP typ)
        {
            // Only module ID 0xFF04 is changed, and any other ID keeps its read value. Example:
            // modification text containing Texts.PRUMYSLOVY gives 16.5 on KONSTPICOELCOR3 and 15.5
            // on any other type.
            if (this.moduleID == 0xFF04)
            {
                // STACIONAR is tested before PRUMYSLOVY, so text containing both takes the
                // stationary values, and text with neither falls back to 14.0.
                if (this.customersMod.Contains(Texts.STACIONAR))
                {
                    switch (typ)
                    {
                        case Enums.TYP.KONSTPICOELCOR3:
                            this.info.maxCapacity = 15.0F;
                            break;
                        default:
                            this.info.maxCapacity = 14.0F;
                            break;
                    }
                }
                else if (this.customersMod.Contains(Texts.PRUMYSLOVY))
                {
                    switch (typ)
                    {
                        case Enums.TYP.KONSTPICOELCOR3:
                            this.info.maxCapacity = 16.5F;
                            break;
                        default:
                            this.info.maxCapacity = 15.5F;
                            break;
                    }
                }
                else
                {
                    this.info.maxCapacity = 14.0F;
                }
            }
        }

        public void Align()
        {
            this.info?.Align();
            Align(ref this.moduleNameRaw, 16);
        }

        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
            // Runs before ReadBytes because the number of name bytes read is taken from
            // moduleNameRaw.Length, aligned here to 16.
            this.Align();
            this.Delka = reader.ReadUInt16();
            this.moduleNameRaw = reader.ReadBytes(this.moduleNameRaw.Length);
            // The rest of the record is read by the Battery_Info stream constructor, and the
            // returned position is wherever that read stopped.
            this.info = new Battery_Info(memStream);

            return memStream.Position;
        }

        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            this.Align();
            writer.Write(this.Delka);
            writer.Write(this.moduleNameRaw);
            this.info.Serialize(memStream);
            return memStream;
        }
    }
}
