/*
 * Holds fixed-layout binary parameter blocks, each an EntityFabric subclass that reads its fields
 * from a MemoryStream in a set byte order and writes them back in the same order. Deserialize
 * records StartPosition and reads field by field. It then sets Delka to the bytes consumed and
 * returns the stream position, so a caller can read the next block from the same stream. Raw byte
 * fields are marked XmlIgnore and exposed through string, baud or flag properties, so XML carries
 * readable values while the wire carries raw bytes. Fixed-width byte buffers get their sizes from
 * Align before any read or write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using Obvivo.Comms.Core;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Container class for the nested ModemParam block.
    /// </summary>
    public class PARAMGROUP
    {
        #region Modem Param

        //parametry skupiny
        [Serializable]
        public class ModemParam : EntityFabric
        {
        /// <summary>
        /// Bit set behind the Enable_ properties, each of which passes its own mask to
        /// GetBool/SetBool; for example, Enable_CislaSMS and Enable_Heslo together use masks 8 | 32
        /// = 40.
        /// </summary>
        public ushort flags;

        /// <summary>
        /// Raw alarm IP bytes, four wide after Align; XML sees only the IPAdresaAlarm string form.
        /// </summary>
        [XmlIgnore]
        public byte[] IPAdresaAlarmRaw;
        /// <summary>
        /// Written and read as a two-byte little-endian value directly after the four IP bytes.
        /// </summary>
        public ushort SWPortAlarm;
        /// <summary>
        /// Fixed 32-byte text buffer read and written through the ModemVytoceni property.
        /// </summary>
        [XmlIgnore]
        public byte[] ModemVytoceniRaw;
        /// <summary>
        /// Fixed 32-byte text buffer behind CislaSMS.
        /// </summary>
        [XmlIgnore]
        public byte[] CislaSMSRaw;
        /// <summary>
        /// Fixed 49-byte text buffer behind UzivatelskeJmeno.
        /// </summary>
        [XmlIgnore]
        public byte[] UzivatelskeJmenoRaw;
        /// <summary>
        /// Fixed 33-byte buffer behind Heslo; Deserialize passes it through PARAM.XorujUZIVATELSKE
        /// after reading.
        /// </summary>
        [XmlIgnore]
        public byte[] HesloRaw;
        
       
        
        public ModemParam()
        {
            // Goes through the Heslo setter, which hands the value and the current HesloRaw
            // reference to StringToArray.
            Heslo = string.Empty;
        }
       
        /// <summary>
        /// Default wire size: 2 (flags) + 4 (IP) + 2 (port) + 32 + 32 + 49 + 33 = 154 bytes;
        /// Deserialize replaces it with the bytes actually consumed.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 154;


        /// <summary>
        /// Each Enable_ property here uses a distinct mask (1, 2, 4, 8, 16, 32), so the six
        /// switches occupy the low six bits of flags.
        /// </summary>
        public bool Enable_IPAdresaAlarm { get { return GetBool(this.flags, 1); } set { this.flags = SetBool(this.flags, 1, value); } }
        public bool Enable_SWPortAlarm { get { return GetBool(this.flags, 2); } set { this.flags = SetBool(this.flags, 2, value); } }
        public bool Enable_ModemVytoceni { get { return GetBool(this.flags, 4); } set { this.flags = SetBool(this.flags, 4, value); } }
        public bool Enable_CislaSMS { get { return GetBool(this.flags, 8); } set { this.flags = SetBool(this.flags, 8, value); } }
        public bool Enable_UzivatelskeJmeno { get { return GetBool(this.flags, 16); } set { this.flags = SetBool(this.flags, 16, value); } }
        public bool Enable_Heslo { get { return GetBool(this.flags, 32); } set { this.flags = SetBool(this.flags, 32, value); } }

        public string IPAdresaAlarm
        {
            get
            {
                return new IPAddress(this.IPAdresaAlarmRaw).ToString();
            }
            set
            {
                this.IPAdresaAlarmRaw = PelmelioConvert.ParseIP(value);
            }
        }

        /// <summary>
        /// The setter passes the existing ModemVytoceniRaw array to StringToArray and never assigns
        /// the field, so the buffer keeps its length and must already exist.
        /// </summary>
        public string ModemVytoceni
        {
            get
            {
                return GetString(ModemVytoceniRaw);
            }
            set
            {
                StringToArray(value, ModemVytoceniRaw);
            }

        }
        public string CislaSMS
        {
            get
            {
                return GetString(CislaSMSRaw);
            }
            set
            {
                StringToArray(value, CislaSMSRaw);
            }
        }
        public string UzivatelskeJmeno
        {
            get
            {
                return GetString(UzivatelskeJmenoRaw);
            }
            set
            {
                StringToArray(value, UzivatelskeJmenoRaw);
            }
        }
        public string Heslo
        {
            get
            {
                return GetString(HesloRaw);
            }
            set
            {
                StringToArray(value, HesloRaw);
            }
        }

        /// <summary>
        /// Needs IPAdresaAlarmRaw to hold a valid address, because the IPAdresaAlarm getter is
        /// evaluated here.
        /// </summary>
        public override string ToString()
        {
            string pop = "";

            pop = IPAdresaAlarm + ", " + SWPortAlarm + " " + CislaSMS;

            return pop;
        }
        /// <summary>
        /// Fixes each raw buffer to its wire width (4, 32, 32, 49, 33); Serialize and Deserialize
        /// both depend on these widths.
        /// </summary>
        public void Align()
        {
            IPAdresaAlarmRaw = Align(IPAdresaAlarmRaw, 4);
            ModemVytoceniRaw = Align(ModemVytoceniRaw, 32);         //32
            CislaSMSRaw = Align(CislaSMSRaw, 32);       //32
            UzivatelskeJmenoRaw = Align(UzivatelskeJmenoRaw, 49);
            HesloRaw = Align(HesloRaw, 33);
        }
        /// <summary>
        /// Reads the 154-byte layout in declaration order and returns the stream position after the
        /// block.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            // The reader is left undisposed; disposing a BinaryReader closes its stream by
            // default, and the caller keeps using memStream.
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
           
            // Must run before the reads below, because each ReadBytes call takes its count from
            // the current array length.
            Align();

            flags               = br.ReadUInt16();
            // ReadBytes returns a shorter array if the stream ends early, so a truncated block
            // leaves this and later buffers short and Delka below 154.
            IPAdresaAlarmRaw    = br.ReadBytes(IPAdresaAlarmRaw.Length);
            SWPortAlarm         = br.ReadUInt16();
            ModemVytoceniRaw    = br.ReadBytes(ModemVytoceniRaw.Length);
            CislaSMSRaw         = br.ReadBytes(CislaSMSRaw.Length);
            UzivatelskeJmenoRaw = br.ReadBytes(UzivatelskeJmenoRaw.Length);
            HesloRaw            = br.ReadBytes(HesloRaw.Length);

            // The password bytes are passed with their length to PARAM.XorujUZIVATELSKE; its
            // return value is not used.
            PARAM.XorujUZIVATELSKE(this.HesloRaw, this.HesloRaw.Length);

            // Bytes consumed by this block, for example 154 when the stream held the whole layout.
            Delka = (ushort) (memStream.Position - this.StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// Do memoryStreamu zapíše celý PARAM kontra
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {

            // Like the reader, the writer is not disposed, so memStream stays open for the caller.
            BinaryWriter bw = new BinaryWriter(memStream);

            // Pads or trims the buffers so the output matches the 154-byte layout that Deserialize
            // expects.
            Align();
            bw.Write(this.flags);   
            // Write(byte[]) emits only the bytes, with no length prefix, so the receiver depends
            // on the fixed widths from Align.
            bw.Write(this.IPAdresaAlarmRaw);
            bw.Write(this.SWPortAlarm);

            bw.Write(this.ModemVytoceniRaw);
            
            bw.Write(this.CislaSMSRaw);
            bw.Write(this.UzivatelskeJmenoRaw);
            bw.Write(this.HesloRaw);

            return memStream;
        }

        public ModemParam(MemoryStream memStream) : base(memStream)
        {
        }
        #endregion
    }
        #region COMM Param

        //parametry skupiny
        [Serializable]
        public class CommParamE3 : EntityFabric
        {
            /// <summary>
            /// Bit set for the eleven Enable_ properties; it is XmlIgnored because those properties
            /// carry the same bits in XML.
            /// </summary>
            [XmlIgnore]
            public ushort flags;
            /// <summary>
            /// Two-byte address, read and written directly after flags.
            /// </summary>
            public ushort Adresa1;
            public byte Adresa2;
            /// <summary>
            /// Speed is stored as an index into Constants.Rychlosti, not as a baud rate;
            /// RychlostIRHlaviceBaud maps between the two.
            /// </summary>
            [XmlIgnore]
            public byte RychlostIRHlavice;
            /// <summary>
            /// One byte on the wire, cast directly to the enum, so undefined values are kept as
            /// bare numbers.
            /// </summary>
            public Enums.PROTOCOLS ProtokolIRHlavice;
            [XmlIgnore]
            public byte RychlostCOM0;
            public Enums.PROTOCOLS ProtokolCOM0;
            [XmlIgnore]
            public byte RychlostCOM1;
            public Enums.PROTOCOLS ProtokolCOM1;
            [XmlIgnore]
            public byte RychlostCOM2;
            public Enums.PROTOCOLS ProtokolCOM2;
            /// <summary>
            /// Fixed 17-byte station name buffer behind NazevStanice.
            /// </summary>
            [XmlIgnore]
            public byte[] NazevStaniceRaw;
 
        //PARAM DATA blok + sm
        public CommParamE3()
        {
           
        }
        /// <summary>
        /// Default wire size: 2 (flags) + 2 (Adresa1) + 1 (Adresa2) + 4 speed bytes + 4 protocol
        /// bytes + 17 (name) = 30 bytes.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 30;

        /// <summary>
        /// Masks run from 1 to 1024, one bit per property; bits above 1024 have no property.
        /// </summary>
        public bool Enable_Adresa1 { get { return GetBool(this.flags, 1); } set { this.flags = SetBool(this.flags, 1, value); } }
        public bool Enable_Adresa2 { get { return GetBool(this.flags, 2); } set { this.flags = SetBool(this.flags, 2, value); } }
        public bool Enable_RychlostIRHlavice { get { return GetBool(this.flags, 4); } set { this.flags = SetBool(this.flags, 4, value); } }
        public bool Enable_ProtokolIRHlavice { get { return GetBool(this.flags, 8); } set { this.flags = SetBool(this.flags, 8, value); } }

        public bool Enable_RychlostCOM0 { get { return GetBool(this.flags, 16); } set { this.flags = SetBool(this.flags, 16, value); } }
        public bool Enable_ProtokolCOM0 { get { return GetBool(this.flags, 32); } set { this.flags = SetBool(this.flags, 32, value); } }

        public bool Enable_RychlostCOM1 { get { return GetBool(this.flags, 64); } set { this.flags = SetBool(this.flags, 64, value); } }
        public bool Enable_ProtokolCOM1 { get { return GetBool(this.flags, 128); } set { this.flags = SetBool(this.flags, 128, value); } }

        public bool Enable_RychlostCOM2 { get { return GetBool(this.flags, 256); } set { this.flags = SetBool(this.flags, 256, value); } }
        public bool Enable_ProtokolCOM2 { get { return GetBool(this.flags, 512); } set { this.flags = SetBool(this.flags, 512, value); } }

         public bool Enable_NazevStanice { get { return GetBool(this.flags, 1024); } set { this.flags = SetBool(this.flags, 1024, value); } }


        /// <summary>
        /// Getter indexes Constants.Rychlosti with the stored byte, so an index beyond the table
        /// throws. The setter stores whatever index GetIdArray returns for the baud value.
        /// </summary>
        public int RychlostIRHlaviceBaud { get { return Constants.Rychlosti[RychlostIRHlavice]; } set { RychlostIRHlavice = GetIdArray(value, Constants.Rychlosti); } }
        public int RychlostCOM0Baud { get { return Constants.Rychlosti[RychlostCOM0]; } set { RychlostCOM0 = GetIdArray(value, Constants.Rychlosti); } }
        public int RychlostCOM1Baud { get { return Constants.Rychlosti[RychlostCOM1]; } set { RychlostCOM1 = GetIdArray(value, Constants.Rychlosti); } }
        public int RychlostCOM2Baud { get { return Constants.Rychlosti[RychlostCOM2]; } set { RychlostCOM2 = GetIdArray(value, Constants.Rychlosti); } }

       
        public string NazevStanice
        {
            get
            {
                return GetString(NazevStaniceRaw);
            }
            set
            {
                StringToArray(value, NazevStaniceRaw);
            }
        }
        /// <summary>
        /// Calls every baud getter, so an out-of-range speed index makes ToString throw.
        /// </summary>
        public override string ToString()
        {
            string pop = "";

            pop = this.NazevStanice + "\tAdresa1: " + this.Adresa1
                 + "\tAdresa2: " + this.Adresa2
                 + "\tIR protokol: " + this.ProtokolIRHlavice + ", " + this.RychlostIRHlaviceBaud
                 + "\tCOM0 protokol: " + this.ProtokolCOM0 + ", " + this.RychlostCOM0Baud
                 + "\tCOM1 protokol: " + this.ProtokolCOM1 + ", " + this.RychlostCOM1Baud
                 + "\tCOM2 protokol: " + this.ProtokolCOM2 + ", " + this.RychlostCOM2Baud;

            return pop;
        }

        /// <summary>
        /// Fixes the name buffer at 17 bytes; it is the only variable-width field in this block.
        /// </summary>
        public void Align()
        {
            NazevStaniceRaw = Align(NazevStaniceRaw, 17);

        }
        
        /// <summary>
        /// Reads the 30-byte layout: flags, Adresa1, Adresa2, then speed/protocol pairs for IR,
        /// COM0, COM1 and COM2, then the name.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
           
            Align();

            flags = br.ReadUInt16();
            Adresa1 = br.ReadUInt16();
            Adresa2 = br.ReadByte();

            RychlostIRHlavice = br.ReadByte();
            // Speed and protocol bytes alternate per port; reading them in another order would
            // shift every later field.
            ProtokolIRHlavice = (Enums.PROTOCOLS)br.ReadByte();
            RychlostCOM0 = br.ReadByte();
            ProtokolCOM0 = (Enums.PROTOCOLS)br.ReadByte(); 
            RychlostCOM1 = br.ReadByte();
            ProtokolCOM1 = (Enums.PROTOCOLS)br.ReadByte(); 
            RychlostCOM2 = br.ReadByte();
            ProtokolCOM2 = (Enums.PROTOCOLS)br.ReadByte();
            // Uses the length set by Align just above; a short stream yields fewer than 17 bytes
            // here.
            NazevStaniceRaw = br.ReadBytes(NazevStaniceRaw.Length);


            // Bytes consumed, normally 30.
            Delka = (ushort)(memStream.Position - this.StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// Do memoryStreamu zapíše celý PARAM kontra
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {

            BinaryWriter bw = new BinaryWriter(memStream);

            Align();
            // Field order must match Deserialize byte for byte.
            bw.Write(this.flags);
            bw.Write(this.Adresa1);
            bw.Write(this.Adresa2);
            bw.Write(this.RychlostIRHlavice);
            // Enum values are narrowed to one byte, matching the single byte Deserialize reads.
            bw.Write((byte)this.ProtokolIRHlavice);
            bw.Write(this.RychlostCOM0);
            bw.Write((byte)this.ProtokolCOM0);
            bw.Write(this.RychlostCOM1);
            bw.Write((byte)this.ProtokolCOM1);
            bw.Write(this.RychlostCOM2);
            bw.Write((byte)this.ProtokolCOM2);
            bw.Write(this.NazevStaniceRaw);

            return memStream;
        }

        public CommParamE3(MemoryStream memStream) : base(memStream)
        {
        }
        #endregion
    }
        #region Sp
        /// <summary>
        /// Holds a one-byte Id followed by a one-byte row count and that many PARAM.RADKYOKEN rows,
        /// each of which serializes itself.
        /// </summary>
        [Serializable]
/// <summary>
/// Tabulka s nastavenými radky vstupních parametrů OKEN
/// </summary>
        public class RADKYOKENParam : EntityFabric
        {
        public byte Id;
        /// <summary>
        /// Rows in wire order; PocetRadkuOken reads and resizes this list.
        /// </summary>
        public List<PARAM.RADKYOKEN> RadkyOken;
        
         //PARAM DATA blok + sm

         [XmlIgnore]
        public byte PocetRadkuOken { get { return (byte)(RadkyOken?.Count ?? 0); } set 
        {
            // The setter resizes the list to the given count: from 2 rows, setting 5 appends 3
            // default rows; from 5, setting 3 removes the last 2.
            if (RadkyOken == null) { RadkyOken = new List<PARAM.RADKYOKEN>(); }
            while ( value > RadkyOken.Count)
            {
                this.RadkyOken.Add(new PARAM.RADKYOKEN());
            }
            // RemoveRange(value, Count - value) removes the tail rows; for Count 5 and value 3
            // that is RemoveRange(3, 2).
            if ( value < RadkyOken.Count) { RadkyOken.RemoveRange(value,RadkyOken.Count-value);   }

        } }


        /// <summary>
        /// Starting value only; Deserialize replaces it with the bytes the Id, count and rows
        /// actually consume.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 11;

        public override string ToString()
        {
            // Row 0 is shown only when the list has rows.
            string pop = "RADKYOKEN:"+ (RadkyOken?.Count ?? 0) + "[0]="+(RadkyOken != null && RadkyOken.Count > 0 ? RadkyOken[0]?.ToString() : "") + "...";

            return pop;
        }
       
        /// <summary>
        /// Deserializace přes MemoryStream
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            // Starts from an empty list so rows from an earlier read are dropped before the count
            // byte rebuilds it.
            this.RadkyOken = new List<PARAM.RADKYOKEN>();

            this.Id = br.ReadByte();
            // The count byte goes through the setter, which creates that many default rows to be
            // filled below.
            this.PocetRadkuOken = br.ReadByte();

            for (int i = 0; i < PocetRadkuOken; i++)
            {
                // Each row reads its own bytes from the shared stream, so the rows must be read in
                // order.
                RadkyOken[i].Deserialize(memStream);

            }

            // Covers the Id byte, the count byte and every row read.
            Delka = (ushort)(memStream.Position - this.StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// Do memoryStreamu zapíše celý PARAM kontra
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {

            BinaryWriter bw = new BinaryWriter(memStream);

            bw.Write(this.Id);
            // The getter casts Count to byte, so 256 rows would write 0 and the loop would write
            // no rows.
            bw.Write(this.PocetRadkuOken);
            for (int i = 0; i < PocetRadkuOken; i++)
            {
                RadkyOken[i].Serialize(memStream);
            }

            return memStream;
        }
        public RADKYOKENParam()
        {
           
        }

        public RADKYOKENParam(MemoryStream memStream) : base(memStream)
        {
        }
    }
         /// <summary>
         /// Holds one computed-alarm value: a one-byte number and a four-byte float.
         /// </summary>
         [Serializable]
/// <summary>
/// hodnoty výpočtových alarmů
/// </summary>
        public class SetpointParam : EntityFabric
        {

        
        public byte Cislo;
        /// <summary>
        /// Four-byte IEEE single, little-endian as written by BinaryWriter.
        /// </summary>
        public float Hodnota;
        
        /// <summary>
        /// 1 (Cislo) + 4 (Hodnota) = 5 bytes.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 5;
        
        public override string ToString()
        {
            string pop = "Setpoint: " + this.Cislo + " = " + Hodnota;

            return pop;
        }
        
        /// <summary>
        /// Deserializace přes MemoryStream
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
            
            this.Cislo = br.ReadByte();
            // Reads the float immediately after the number byte; the block has no padding.
            this.Hodnota = br.ReadSingle();
     
            // Normally 5 bytes.
            Delka = (ushort)(memStream.Position - this.StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// Do memoryStreamu zapíše celý PARAM kontra
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {

            BinaryWriter bw = new BinaryWriter(memStream);
            // StartPosition also marks where this block begins in the output stream.
            this.StartPosition = memStream.Position;

            bw.Write(this.Cislo);
            bw.Write(this.Hodnota);
         
            return memStream;
        }
       
        public SetpointParam()
        {
           
        }

        public SetpointParam(MemoryStream memStream) : base(memStream)
        { 
        }
    }
        #endregion
         /// <summary>
         /// Holds a gas-composition block: a one-byte norm code, then 23 four-byte floats in a
         /// fixed order.
         /// </summary>
         [Serializable]
        public class ConcParam : EntityFabric
        {

        /// <summary>
        /// Stored as a single byte; any byte value is accepted by the cast in Deserialize.
        /// </summary>
        public Enums.PREPOCETPODLENORMY norma;

        public float CO2;

        public float N2_H2;
        public float Vyhrevnost;

        public float md; //molova hmotnost
        public float H2  ; //vodik
        public float H2S ; //H2S sulfan
        public float He  ;//Helium
        public float H2O ;//Voda
        public float O2  ;//kyslik
        public float Ar ; //argon
        public float CO ; //CO;
        public float C1H4; //metan
        public float C2H6;//etan
        public float C3H8;//propan
        public float iC4H10;//iso-butan
        public float nC4H10;//n-butan
        public float iC5H12;//iso-pentan
        public float nC5H12;//n-pentan
        public float C6H14;//hexan
        public float C7H16;//heptan
        public float C8H18;//oktan
        public float C9H20;//nonan
        public float C10H22;//decan

        
            //PARAM DATA blok + sm
            public ConcParam()
        {
           
        }
        /// <summary>
        /// 1 (norma) + 23 floats × 4 = 93 bytes.
        /// </summary>
        [XmlIgnore]
        public override ushort Delka { get; internal set; } = 93;

         public override string ToString()
        {
            string pop = "Norma: " + this.norma  + " Vyhrevnost: " + this.Vyhrevnost + " md: " + this.md + " CO2:" + this.CO2;

            return pop;
        }
        /// <summary>
        /// Deserializace přes MemoryStream
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader br = new BinaryReader(memStream);
            this.StartPosition = memStream.Position;
            this.TimeStamp = DateTime.Now;
            
            // Reading order defines the layout: norma, CO2, N2_H2, Vyhrevnost, md, then the gases
            // from H2 to C10H22.
            this.norma = (Enums.PREPOCETPODLENORMY)br.ReadByte();
            this.CO2 = br.ReadSingle  ();
            this.N2_H2 = br.ReadSingle();
            this.Vyhrevnost = br.ReadSingle  ();

            this.md	   =br.ReadSingle	      (); //molova hmotnost
            this.H2    =br.ReadSingle       ()	; //vodik
            this.H2S   =br.ReadSingle      ()	; //H2S sulfan
            this.He    =br.ReadSingle      ()	;//Helium
            this.H2O   =br.ReadSingle     ()	;//Voda
            this.O2    =br.ReadSingle    ()	;//kyslik
            this.Ar    =br.ReadSingle     ()	; //argon
            this.CO    =br.ReadSingle  ()	; //CO;
            this.C1H4  =br.ReadSingle    ()	; //metan
            this.C2H6  =br.ReadSingle    ()	;//etan
            this.C3H8  =br.ReadSingle    ()	;//propan
            this.iC4H10=br.ReadSingle    ()	;//iso-butan
            this.nC4H10=br.ReadSingle    ()	;//n-butan
            this.iC5H12=br.ReadSingle    ()	;//iso-pentan
            this.nC5H12=br.ReadSingle    ()	;//n-pentan
            this.C6H14 =br.ReadSingle    ()	;//hexan
            this.C7H16 =br.ReadSingle     ()	;//heptan
            this.C8H18 =br.ReadSingle    ()	;//oktan
            this.C9H20 =br.ReadSingle    ()	;//nonan
            this.C10H22=br.ReadSingle    ()	;//decan
            


            // Normally 93 bytes.
            Delka = (ushort)(memStream.Position - this.StartPosition);
            return memStream.Position;
        }

        /// <summary>
        /// Do memoryStreamu zapíše celý PARAM kontra
        /// </summary>
        /// <param name="memStream"></param>
        /// <returns></returns>
        public override MemoryStream Serialize(MemoryStream memStream)
        {

            BinaryWriter bw = new BinaryWriter(memStream);
            this.StartPosition = memStream.Position;

            // Must write the same 1 + 23 × 4 bytes in the same order that Deserialize reads them.
            bw.Write((byte)this.norma );
            bw.Write(CO2      );
            bw.Write(N2_H2);
            bw.Write(Vyhrevnost);

        bw.Write(md	      );//molova hmotnost
        bw.Write(H2    ); //vodik
        bw.Write(H2S   );//H2S sulfan
        bw.Write(He    );//Helium
        bw.Write(H2O   );//Voda
        bw.Write(O2    );//kyslik
        bw.Write(Ar    ); //argon
        bw.Write(CO    ); //CO;
        bw.Write(C1H4  ); //metan
        bw.Write(C2H6  );//etan
        bw.Write(C3H8  );//propan
        bw.Write(iC4H10);//iso-butan
        bw.Write(nC4H10);//n-butan
        bw.Write(iC5H12);//iso-pentan
        bw.Write(nC5H12);//n-pentan
        bw.Write(C6H14 );//hexan
        bw.Write(C7H16  );//heptan
        bw.Write(C8H18 );//oktan
        bw.Write(C9H20 );//nonan
        bw.Write(C10H22);//decan


            return memStream;
        }

        public ConcParam(MemoryStream memStream) : base(memStream)
        {
        }
    }
    
}
}
