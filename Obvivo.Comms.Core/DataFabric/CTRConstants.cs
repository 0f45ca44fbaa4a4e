using System;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Protocol bytes, data-type masks and display texts shared by the CTR communication code.
    /// </summary>
    public static class CTRConstants
    {
        /// <summary>
        /// ACK znak
        /// </summary>
        public const byte CTR_ACK = /* ACK;*/(byte)'+';

        /// <summary>
        /// NACK zanak
        /// </summary>
        public const byte CTR_NACK = /* NACK;*/(byte)'-';

        /// <summary>
        /// Znak pro identifikaci pristroje
        /// </summary>
        public const byte CTR_IDENTIF = /*Identif;*/(byte)'(';

        /// <summary>
        /// Znak ukonccujici identifikaci pristroje
        /// </summary>
        public const byte CTR_IDENTIF_ANSW = /*Identif_answer;*/(byte)')';

        /// <summary>
        /// Znak pro Dotaz
        /// </summary>
        public const byte CTR_QUERY = /*Query;*/(byte)'?';

        /// <summary>
        /// Znak odpovedi
        /// </summary>
        public const byte CTR_ANSWER = /*Answer;*/(byte)'!';

        /// <summary>
        /// Znak pro dobrovolné zaslání dat
        /// </summary>
        public const byte CTR_VOLUNTARY = /*Voluntary;*/(byte)';';

        /// <summary>
        /// Potvrzeni dobrovolného odeslání
        /// </summary>
        public const byte CTR_VOLUNTARY_CNF = /*Voluntary CNF;*/(byte)'G';


        /// <summary>
        /// Znak pro vykonani funkce
        /// </summary>
        public const byte CTR_EXECUTE = /*Execute;*/(byte)'&';

        /// <summary>
        /// Znak pro zapsani
        /// </summary>
        public const byte CTR_WRITE = /*Write;*/(byte)'/';

        /// <summary>
        /// Znak ukoncujici dialog (nepouziva se)
        /// </summary>
        public const byte CTR_END = /*END*/(byte)'%';

        /// <summary>
        /// Povel zadani hesla/zruseni hesla
        /// </summary>
        public const byte CTR_SECRET = /*SECRET*/(byte)'#';

        /// <summary>
        /// Povel pro download
        /// </summary>
        public const byte CTR_DOWNLOAD = /*DOWNLOAD*/(byte)'$';

        /// <summary>
        /// Datove funkce
        /// </summary>
        public const byte CTR_FUNCT_PELMELIO = 0x18;

        /// <summary>
        /// Datove funkce - stare provedeni z FW soustavy
        /// </summary>
        public const byte CTR_FUNCT_PELMELIO_OLD = (byte)'x';

        //Datove struktury - pokud zaciname s 00110... je to datova struktura

        /// <summary>
        /// Datová struktura pro ?O (identifikace)
        /// </summary>
        public const byte CTR_STR_IDENTIF = /*STR_IDENTIF*/(byte)'0';

        /// <summary>
        /// Datová struktura pro ??1000 (identifikace 2)
        /// </summary>
        public const byte CTR_STR_IDENTIF2 = /*STR_IDENTIF_2;*/(byte)'1';

        /// <summary>
        /// Datová struktura pro !20 (hodnoty os. citacu - model 0-17)
        /// </summary>
        public const byte CTR_STR_DE0 = /*STR_DE0*/(byte)'2';

        /// <summary>
        /// Datová struktura pro !21 (hodnoty  Counteru  - model konst.)
        /// </summary>
        public const byte CTR_STR_DEC = /*STR_DEC*/(byte)'3';

        /// <summary>
        ///  Datová struktura pro !25 (Hodnoty  counteru - model 43-60)
        /// </summary>
        public const byte CTR_STR_DECF = /*STR_DECF*/(byte)'4';

        /// <summary>
        /// Datová struktura pro ?P  pro registr tarifu MM
        /// </summary>
        public const byte CTR_STR_REGISTER = /*STR_REGISTER */(byte)'P';

        /// <summary>
        /// Datová struktura pro ?P  pro registr tarifu MM array
        /// </summary>
        public const byte CTR_STR_ARRAY = /*STR_ARRAY */(byte)'Q';

        /// <summary>
        /// Datová struktura pro ?c trace
        /// </summary>
        public const byte  CTR_STR_TRACE = /*STR_TRACE*/(byte)'R';

        /// <summary>
        /// Datová struktura pro ?h trace c
        /// </summary>
        public const byte  CTR_STR_TRACE_C = /*STR_TRACE_C*/(byte)'S';

        /// <summary>
        /// Datová struktura optional
        /// </summary>
        public const byte  CTR_STR_OPTIONAL = /*STR_OPTIONAL*/(byte)'T';

        /// <summary>
        /// Datová struktura pro CTR_STR_SCHEMA = ?P
        /// </summary>
        public const byte CTR_STR_SCHEMA =/* STR_SCHEMA*/ (byte)'U';

        /// <summary>
        /// Datova struktura X-protocol
        /// </summary>
        public const byte  CTR_STR_EVENT = 0x56;


        /// <summary>
        /// Datova struktura X-protocol
        /// </summary>
        public const byte  CTR_STR_PELMELIO = 0xF0;

        /// <summary>
        /// Datova struktura X-protocol exec
        /// </summary>
        public const byte CTR_STR_EVENT_TRIGGERS = 0xF1;


        //Typ dat, ktera chceme od pristroje
        //Instant
        /// <summary>
        /// TYP.INST = 0x01
        /// </summary>
        public const int TYP_inst = 0x01;// 	0x01

        //Parameter
        /// <summary>
        /// TYP.param = 0x02
        /// </summary>
        public const int TYP_par = 0x02; // 	0x02

        //Funkce
        /// <summary>
        /// TYP.func = 0x04
        /// </summary>
        public const int TYP_func = 0x04;

        //Vykonni
        /// <summary>
        /// TYP.exec = 0x08
        /// </summary>
        public const int TYP_exec = 0x08; // 	0x08

        //Definice
        /// <summary>
        /// TYP.def = 0x10
        /// </summary>
        public const int TYP_def = 0x10; // 	0x10

        /// <summary>
        /// MASKA_CAS = 0xFFFF00
        /// </summary>
        public const uint MASKA_CAS = 0xFFFF00;

        /// <summary>
        /// TYP_15 = 0x0100
        /// </summary>
        public const uint TYP_15 = 0x0100;

        /// <summary>
        /// TYP_h = 0x0200
        /// </summary>
        public const uint TYP_h = 0x0200;

        /// <summary>
        /// TYP_d = 0x0400
        /// </summary>
        public const uint TYP_d = 0x0400;

        /// <summary>
        /// TYP_m = 0x0800
        /// </summary>
        public const uint TYP_m = 0x0800;

        /// <summary>
        /// TYP_y = 0x1000
        /// </summary>
        public const uint TYP_y = 0x1000;

        /// <summary>
        /// TYP_bill = 0x2000
        /// </summary>
        public const uint TYP_bill = 0x2000;

        /// <summary>
        /// TYP_pre = 0x4000
        /// </summary>
        public const uint TYP_pre = 0x4000;

        //Otazka pro zapsani
        /// <summary>
        /// TYP_write = 0x80000000
        /// </summary>
        public const uint TYP_write = 0x80000000;

        //Pomocne retezce pro zobrazeni
        public static string[] StringCTRPerioda =
        {
                "15 min",  "1 hour",  "1 day",   "1 month", "1 year",    "1/2 day Vm", "2/2 day Vm", "1/2 day Vb", "2/2 day Vb", "Functions", "Data structers", "Execute functions", "Private functions", "Private data structers", "Private execute functions"
        };

        /// <summary>
        /// Commands ctr
        /// </summary>
        public static string[] CommandsCTR = {
            "R All",      "R Param.",   "R Actual val.","R DEO",   "R DEC",   "R DECF",
            "R Trace",    "R Trace C",  "R Optional",   "R Array",
            "R Identif.", "R Identif. 2", "R Events", "R Events trigg.", "R Access", "R Default", "W Register", "W DEO",
            "W DEC", "W DECF", "W Secret", "W Access", "W Default", "Force call",  "Execute", "Test of object"
        };

        /// <summary>
        /// CTR parameter code 0
        /// </summary>
        public static string[] CTR_ParametrCode0 =
        {
                "Functions", "Data structers", "Execute functions", "Private functions", "Private data structers", "Private execute functions"
        };

        /// <summary>
        /// Value type str
        /// </summary>
        public static string[] value_type_str =
        {
            "DEFAULT", /*value_type_undef*/
            "BIN", /*value_type_bin*/
            "HEX_BIN", /*value_type_hex_bin*/
            "STRING", /*value_type_str*/
            "BDC_HEX_STRING", /*value_type_bdc*/
            "DATETIME", /*value_type_datetime*/
            "DATETIMES", /*value_type_datetimes*/
            "DATETIMEP", /*value_type_datetimep*/
            "ID_PT", /*value_type_idpt*/
            "ADRRESS", /*value_type_adress*/
            "CHAR", /*value_type_char*/
            "BIT", /*value_type_bit*/
            "DATETIME_HM", /*value_type_datetime_hm*/
            "DATETIME_DHM", /*value_type_datetime_dhm*/
            "UNSIGNED_BIN", /*value_type_unsigned_bin*/
            "BYTE" /*value_type_byte*/

        };
    }

    /// <summary>
    /// Do této tridy jsme dali veci co se tykaji soucastek.
    /// </summary>
    [Serializable]
    public class VyrobniInformaceFabric : EntityFabric
    {
        /// <summary>
        /// Vyrobni cislo pristroje
        /// </summary>
        public uint VyrobniCisloPristroje = 0;
        /// <summary>
        ///VerzeHW
        /// </summary>
        public byte VerzeHW = 0;
        /// <summary>
        /// Vyrobni Cislo Desky
        /// </summary>
        public UInt32 VyrobniCisloDesky = 0;
        /// <summary>
        /// oem versions
        /// </summary>
        public Enums.OEM_Version oem;
        /// <summary>
        /// byte
        /// </summary>
        public byte Display = 0;
        /// <summary>
        /// byte
        /// </summary>
        public byte Varianta = 0;
        /// <summary>
        /// char
        /// </summary>
        public char Modifikace;
        /// <summary>
        /// periferie
        /// </summary>
        public uint Periferie = 0;
        /// <summary>
        /// Hardware ID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte[] IdentifikacniCisloRaw = new byte[17];
        /// <summary>
        /// The XML form of the 17-byte raw identifier. The raw array itself is excluded from XML,
        /// so this string is what gets persisted there.
        /// </summary>
        public string IdentifikacniCislo
        {
            get
            {
                return GetString(IdentifikacniCisloRaw);
            }
            set
            { StringToArray(value, IdentifikacniCisloRaw); }
        }
        /// <summary>
        /// byte
        /// </summary>
        public byte DeviceID = 0;
        /// <summary>
        /// float
        /// </summary>
        public float DispDailyChrg = 0;
        /// <summary>
        /// float
        /// </summary>
        public float MainBoardDailyChrg = 0;
        /// <summary>
        /// byte
        /// </summary>
        public byte OutOfFactoryAssembly = 0;
        /// <summary>
        /// uint
        /// </summary>
        public uint InputBoardSN = 0;
        /// <summary>
        /// byte
        /// </summary>
        public byte InputBoardVersion = 0;
        /// <summary>
        /// char
        /// </summary>
        public char InputBoardVar = (char)0;
        /// <summary>
        /// ushort
        /// </summary>
        public ushort InputBoardID = 0;
        /// <summary>
        /// float
        /// </summary>
        public float InputBoardDailyChrg = 0;

        public byte[] PodpisID = new byte[21];

        /// <summary>
        /// The block size in bytes. It must stay equal to the total counted in Deserialize and
        /// Serialize.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override ushort Delka { get; internal set; } = 85;

        /// <summary>
        /// short
        /// </summary>
        public Int16[] MCCRestriction = new short[4];


        /// <summary>
        /// Typ pristroje
        /// </summary>
        private Enums.TYP TypPristroje = Enums.TYP.HODNOTYCITACU;

       
        /// <summary>
        /// Leaves TypPristroje at HODNOTYCITACU and does not call ToDefault, so fields keep their
        /// initialisers (Modifikace is '\0').
        /// </summary>
        public VyrobniInformaceFabric()
        {
        }

        public VyrobniInformaceFabric(Enums.TYP typ)
        {
            this.TypPristroje = typ;
            // The device type must be set before ToDefault, because ToDefault chooses its values
            // from it.
            this.ToDefault();
        }

        public VyrobniInformaceFabric(System.IO.MemoryStream memStream, uint AdresaDatBase = 0) : base(memStream, AdresaDatBase)
        {

        }

        public override string ToString()
        {
            return "VyrobniCisloPristroje:" + VyrobniCisloPristroje +
                ", VerzeHW:" + VerzeHW +
                ", VyrobniCisloDesky:" + VyrobniCisloDesky +
                ", oem:" + oem +
                ", Display:" + Display +
                ", Varianta:" + Varianta +
                ", Modifikace:" + Modifikace +
                ", Periferie:" + Periferie +
                ", IdentifikacniCislo:" + IdentifikacniCislo +
                ", DeviceID:" + DeviceID +
                ", DispDailyChrg:" + DispDailyChrg +
                ", MainBoardDailyChrg:" + MainBoardDailyChrg +
                ", OutOfFactoryAssembly:" + OutOfFactoryAssembly +
                ", InputBoardSN:" + InputBoardSN +
                ", InputBoardVersion:" + InputBoardVersion +
                ", InputBoardVar:" + InputBoardVar +
                ", InputBoardID:" + InputBoardID +
                ", InputBoardDailyChrg:" + InputBoardDailyChrg;
        }


        /// <summary>
        /// Brings the byte arrays back to 17 and 21 bytes and MCCRestriction to 4 entries.
        /// Array.Resize also creates the array when MCCRestriction is null.
        /// </summary>
        public void Align()
        {
            EntityFabric.Align(ref IdentifikacniCisloRaw, 17);
            EntityFabric.Align(ref PodpisID, 21);
            if (MCCRestriction?.Length != 4)
            {
                Array.Resize(ref MCCRestriction, 4);
            }
        }

        /// <summary>
        /// Reads the 85-byte factory block starting at the current stream position and returns the
        /// position just past it. The field order below is the wire layout and must match Serialize
        /// exactly. The sizes run 4+1+4+1+1+1+21+1+4+17+1+4+4+1+4+1+1+2+4 = 77 bytes, plus 4 x 2 =
        /// 8 bytes of MCCRestriction, giving 85.
        /// </summary>
        public override long Deserialize(System.IO.MemoryStream memStream)
        {
            // The reader is deliberately left undisposed, because disposing a BinaryReader also
            // closes the caller's stream. BinaryReader reads multi-byte values little-endian, so
            // the device image must use that byte order.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = System.DateTime.Now;

            // Align runs first so that PodpisID.Length and IdentifikacniCisloRaw.Length give the
            // 21 and 17 byte counts used by ReadBytes below.
            Align();

            VyrobniCisloPristroje = reader.ReadUInt32();
            VerzeHW = reader.ReadByte();
            VyrobniCisloDesky = reader.ReadUInt32();
            oem = (Enums.OEM_Version)reader.ReadByte();
            Display = reader.ReadByte();
            Varianta = reader.ReadByte();
            PodpisID = reader.ReadBytes(PodpisID.Length);
            Modifikace = (char)reader.ReadByte();
            Periferie = reader.ReadUInt32();
            IdentifikacniCisloRaw =  reader.ReadBytes(IdentifikacniCisloRaw.Length);
            DeviceID = reader.ReadByte();
            DispDailyChrg = reader.ReadSingle();
            MainBoardDailyChrg = reader.ReadSingle();
            OutOfFactoryAssembly = reader.ReadByte();
            InputBoardSN = reader.ReadUInt32();
            InputBoardVersion = reader.ReadByte();
            InputBoardVar = (char)reader.ReadByte();
            InputBoardID = reader.ReadUInt16();
            InputBoardDailyChrg = reader.ReadSingle();
            // The trailing MCCRestriction block is read only when all 8 of its bytes are present.
            // On a shorter 77-byte image the previous values stay in place instead of the read
            // throwing.
            if (memStream.Position + 8 <= memStream.Length)
            {
                for (int i = 0; i < MCCRestriction.Length; i++)
                {
                    MCCRestriction[i] = reader.ReadInt16();
                }
            }
            // The signature read above is replaced with zeros of the same length, so after
            // Deserialize PodpisID never holds device data. A following Serialize therefore writes
            // 21 zero bytes in that slot.
            PodpisID = new byte[PodpisID.Length];
            return memStream.Position;
        }

        /// <summary>
        /// Writes the fields in the same order and widths as Deserialize, always including the
        /// 8-byte MCCRestriction tail. The writer is not disposed, so the caller's stream stays
        /// open.
        /// </summary>
        public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memStream);
            
            // Align restores the fixed array lengths before writing, so the output keeps the
            // 85-byte layout even if an array was reassigned with another size.
            Align();

            writer.Write(VyrobniCisloPristroje);
            writer.Write(VerzeHW);
            writer.Write(VyrobniCisloDesky);
            writer.Write((byte)oem);
            writer.Write(Display);
            writer.Write(Varianta);
            writer.Write(PodpisID);
            // Only the low byte of the char is written. Characters above 0xFF lose their high
            // byte, and Deserialize reads them back as a different char.
            writer.Write(((byte)Modifikace));
            writer.Write(Periferie);
            writer.Write(IdentifikacniCisloRaw);
            writer.Write(DeviceID);
            writer.Write(DispDailyChrg);
            writer.Write(MainBoardDailyChrg);
            writer.Write(OutOfFactoryAssembly);
            writer.Write(InputBoardSN);
            writer.Write(InputBoardVersion);
            writer.Write(((byte)InputBoardVar));
            writer.Write(InputBoardID);
            writer.Write(InputBoardDailyChrg);
            foreach (var item in MCCRestriction)
            {
                writer.Write(item);
            }

            return memStream;
        }

        /// <summary>
        /// Resets every scalar field to the factory values for TypPristroje. The two LITE types
        /// differ from the rest in Periferie (12 vs 6), MainBoardDailyChrg (1000 vs 0),
        /// InputBoardVar (0 vs 'A') and InputBoardID (0 vs 1). The arrays are only realigned, not
        /// cleared.
        /// </summary>
        public void ToDefault()
        {
            Align();
            switch (TypPristroje)
            {
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                    VyrobniCisloPristroje = 0;
                    VerzeHW = 0;
                    VyrobniCisloDesky = 0;
                    oem = Enums.OEM_Version.PELMELIO;
                    Display = 0;
                    Varianta = 0;
                    Modifikace = 'A';
                    Periferie = 12;
                    DeviceID = 0;
                    DispDailyChrg = 0;
                    MainBoardDailyChrg = 1000;
                    OutOfFactoryAssembly = 0;
                    InputBoardSN = 0;
                    InputBoardVersion = 0;
                    InputBoardVar = (char)0x00;
                    InputBoardID = 0;
                    InputBoardDailyChrg = 0;
                    break;
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                // HWLITEELCOR3 and every type not listed, including HODNOTYCITACU, take these
                // values.
                default:
                    VyrobniCisloPristroje = 0;
                    VerzeHW = 0;
                    VyrobniCisloDesky = 0;
                    oem = Enums.OEM_Version.PELMELIO;
                    Display = 0;
                    Varianta = 0;
                    Modifikace = 'A';
                    Periferie = 6;
                    DeviceID = 0;
                    DispDailyChrg = 0;
                    MainBoardDailyChrg = 0;
                    OutOfFactoryAssembly = 0;
                    InputBoardSN = 0;
                    InputBoardVersion = 0;
                    InputBoardVar = 'A';
                    InputBoardID = 1;
                    InputBoardDailyChrg = 0;
                    break;
            }
        }

        /// <summary>
        /// Changes the type without calling ToDefault. Only input-board fields that are invalid for
        /// the new type are corrected, and all other fields keep their values.
        /// </summary>
        public void SetTypPristroje(Enums.TYP typ)
        {
            this.TypPristroje = typ;
            switch (TypPristroje)
            {
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                    InputBoardSN = 0;
                    InputBoardVersion = 0;
                    InputBoardVar = (char)0x00;
                    InputBoardDailyChrg = 0;
                    // For the LITE types InputBoardID may only be 0 or 10. Any other value is
                    // reset to 0.
                    if ((InputBoardID != 0) && (InputBoardID != 10))
                    {
                        InputBoardID = 0;
                    }
                    break;
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                    // For the MELCOR3 types InputBoardID must be in 0..3. Anything else becomes 1,
                    // the value ToDefault gives them.
                    if ((InputBoardID != 0) && (InputBoardID != 1) && (InputBoardID != 2) && (InputBoardID != 3))
                    {
                        InputBoardID = 1;
                    }
                    break;
                default:
                    break;
            }
        }

        public bool SignPCB(byte[] UNIQUEL)
        {
            return true;
        }
    }
}
