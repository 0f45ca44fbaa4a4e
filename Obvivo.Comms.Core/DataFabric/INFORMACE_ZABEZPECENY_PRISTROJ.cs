/*
 * Holds a device's security and identity record: a byte of access switches, a CRC, the security
 * level, the device type, the device and board serial numbers, the OEM version and the variant.
 * Deserialize and Serialize share one 15-byte little-endian layout (1 + 2 + 1 + 1 + 4 + 4 + 1 +
 * 1), which matches Delka. The read-only properties each test one bit of PristupNaData.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    [System.Serializable()]
    public class INFORMACE_ZABEZPECENY_PRISTROJ : EntityFabric
    {
        /// <summary>
        /// Defaults to 3, which has bits 0x01 and 0x02 set; these are the masks that HesloProZapis
        /// and HesloProCteni pass to GetBool.
        /// </summary>
        public byte PristupNaData = 3;                  // Prepinace v prvni bytu:
        // 8 - Prepinac Servisni
        // 4 - Prepinac Metrologicky
        // 2 - Heslo pro cteni
        // 1 - Heslo pro zapis
        // 32 - Sitove napajeni AMR3
        // 64 - Presahnut max pocet pokusu
        public ushort CRC;                              // CRC od pocatku struktury    
        public Enums.UROVEN_BEZPECNOSTI UrovenBezpecosti;     //                                  // v pulbajtu Urovne                                   /// 0 - Nejnizsi - prepinace uzavreny, neplatne hesla, 1 posilenej UMB, 2 etalonovana stredni uroven, 3 NEučinný Prepínač
        public Enums.TYP Typ;                                 // TYP daného přístroje
        public uint VyrobniCisloPristroje;              // výrobní číslo daného přístroje
        public uint VyrobniCisloDesky;                  // číslo desky
        public Enums.OEM_Version oem;             // OEM verze
        public byte VariantaPristroje;

        [XmlIgnore()]       
        public override ushort Delka
        { 
           get; 
           internal set; 
        } = 15;

        #region Constructors
        public INFORMACE_ZABEZPECENY_PRISTROJ() { }

        public INFORMACE_ZABEZPECENY_PRISTROJ(MemoryStream memStream) : base(memStream) { }

        public INFORMACE_ZABEZPECENY_PRISTROJ(byte[] Buffer, int Offset, uint AdresaDatBase = 0) : base(Buffer, ref Offset, AdresaDatBase) { }
        #endregion

        #region Public Properties
        /// <summary>
        /// Each of the six properties passes PristupNaData and one mask to GetBool. The masks are
        /// 0x08, 0x04, 0x02, 0x01, 0x20 and 0x40, so bits 0x10 and 0x80 have no property.
        /// </summary>
        public bool PrepinacServisni
        {
            get
            {
                return GetBool(PristupNaData, 0x08);
            }
        }

        public bool PrepinacMetrologicky
        {
            get
            {
                return GetBool(PristupNaData, 0x04);
            }
        }

        public bool HesloProCteni
        {
            get
            {
                return GetBool(PristupNaData, 0x02);
            }
        }

        public bool HesloProZapis
        {
            get
            {
                return GetBool(PristupNaData, 0x01);
            }
        }

        public bool SitoveNapajeniAMR3
        {
            get
            {
                return GetBool(PristupNaData, 0x20);
            }
        }

        public bool PrekrocenPocetAtaku
        {
            get
            {
                return GetBool(PristupNaData, 0x40);
            }
        }        
        #endregion
        public override string ToString()
        {
            return  UrovenBezpecosti.ToString() + ", " +
                    Typ.ToString() + ", OEM=" +
                    oem.ToString() + ", VyrobniCisloPristroje=" +
                    VyrobniCisloPristroje.ToString() + ", VyrobniCisloDesky=" +
                    VyrobniCisloDesky.ToString();
        }

        #region Deserialize
        /// <summary>
        /// The first 3 bytes, PristupNaData and CRC, are always read. The other 12 are read only
        /// when at least 12 bytes remain, so a short record leaves those fields at their earlier
        /// values. A 15-byte stream read from position 0 is at 3 after the CRC, and 3 + 12 = 15
        /// fits; a 3-byte stream skips the rest.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            PristupNaData = reader.ReadByte();
            CRC = reader.ReadUInt16();
            if ((memStream.Position + 12) <= memStream.Length)
            {
                UrovenBezpecosti = (Enums.UROVEN_BEZPECNOSTI)reader.ReadByte();
                Typ = (Enums.TYP)reader.ReadByte();
                VyrobniCisloPristroje = reader.ReadUInt32();
                VyrobniCisloDesky = reader.ReadUInt32();
                oem = (Enums.OEM_Version)reader.ReadByte();
                VariantaPristroje = reader.ReadByte();
            }
            return memStream.Position;
        }
        #endregion

        #region Serialize
        /// <summary>
        /// Always writes all 15 bytes, even when Deserialize read only 3. Unlike Deserialize, it
        /// leaves StartPosition and TimeStamp unchanged, and it writes CRC as stored rather than
        /// computing it here.
        /// </summary>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter buffer = new BinaryWriter(memStream);
            buffer.Write(PristupNaData);
            buffer.Write(CRC);
            buffer.Write((byte)UrovenBezpecosti);
            buffer.Write((byte)Typ);
            buffer.Write(VyrobniCisloPristroje);
            buffer.Write(VyrobniCisloDesky);
            buffer.Write((byte)oem);
            buffer.Write(VariantaPristroje);

            return memStream;
        }
        #endregion
    }
}
