using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Popisuje atrubuy VI a jejich vlastnosti, jeich serializaci a deserializaci.
    /// </summary>
    [Serializable]
    public class VyrobniInformaceFabric : EntityFabric
    {
        /// <summary>
        /// Výrobní číslo
        /// </summary>
        public uint VyrobniCisloPristroje;
        /// <summary>
        /// Verze HW desky
        /// </summary>
        public byte VerzeHW;
        /// <summary>
        /// Výrobni číslo desky
        /// </summary>
        public uint VyrobniCisloDesky;
        /// <summary>
        /// OEM varianta instance nebo Firmware konkrétního zákazníka, OEM= ORIGINAL EQUIPMENT MANUFACTURER (v tomto contextu může být i vlastní výroba)
        /// </summary>
        public Enums.OEM_Version oem;
        /// <summary>
        /// Verze Displeje
        /// </summary>
        public byte Display;
        /// <summary>
        /// Varianta verze displeje instance
        /// </summary>
        public byte Varianta;
        /// <summary>
        /// Modifikace verze displeje
        /// </summary>
        public char Modifikace;
        /// <summary>
        /// Bitove pole <see cref="Periferie"/>
        /// </summary>
        public UInt32 Periferie;
        /// <summary>
        /// IC2 adresa procesoru
        /// </summary>
        public byte DeviceID;
        /// <summary>
        /// Denní spotřeba síly modulu displeje
        /// </summary>
        public float DispDailyChrg;
        /// <summary>
        /// Denní spotřeba síly procesoru hlavní desky
        /// </summary>
        public float MainBoardDailyChrg;
        /// <summary>
        /// Je zařízení mimo továrnu?
        /// </summary>
        public byte OutOfFactoryAssembly;
        /// <summary>
        /// Výrobní číslo desky pro vstupní moduly
        /// </summary>
        public UInt32 InputBoardSN;
        /// <summary>
        /// Verze modulu vstupni desky <see cref="InputBoardVersion"/>
        /// </summary>
        public byte InputBoardVersion;
        /// <summary>
        /// Varianta modulu vstupni desky <see cref="InputBoardVar"/>
        /// </summary>
        public char InputBoardVar;
        /// <summary>
        /// Adresa modulu vstupní desky <see cref="InputBoardID"/>
        /// </summary>
        public ushort InputBoardID;
        /// <summary>
        /// Denní spotřeba vstupní desky <see cref="InputBoardDailyChrg"/>
        /// </summary>
        public float InputBoardDailyChrg;
        /// <summary>
        /// Podpis desky 20 + \0 <see cref="PodpisID"/>
        /// </summary>
        public byte[] PodpisID = new byte[21];

        /// <summary>
        /// Identifikacni cislo v bytove podobe, sada 16 znaku + 1 zaroven <see cref="IdentifikacniCisloRaw"/>
        /// </summary>
        [XmlIgnore]
        public byte[] IdentifikacniCisloRaw = new byte[17];
        /// <summary>
        /// Pole MCC kódů - omezení podle GPRS
        /// </summary>
        public short[] MCCRestriction = new short[4];

        /// <summary>
        /// The default length of 85 bytes matches the Serialize layout:
        /// 4+1+4+1+1+1+21+1+4+17+1+4+4+1+4+1+1+2+4 = 77 fixed bytes, plus 4 MCC codes of 2 bytes
        /// each.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UInt16 __Delka = 85;
        private Enums.TYP __TypPristroje = Enums.TYP.HODNOTYCITACU;
        /// <summary>
        /// Nastavit nebo získá délku tabulky v bajtech.
        /// </summary>
        [XmlIgnore]
        public override UInt16 Delka { get { return __Delka; } internal set { __Delka = value; } }
        /// <summary>
        /// Hodnota vztažena na <see cref="IdentifikacniCisloRaw"/> v prost;ém čitelném tvaru
        /// </summary>
        public string IdentifikacniCislo
        {
            // Reads and writes the text through the 17-byte raw array, so the binary layout keeps
            // the same size.
            get { return EntityFabric.GetString(this.IdentifikacniCisloRaw); }
            set { EntityFabric.StringToArray(value, this.IdentifikacniCisloRaw); }
        }

        /// <summary>
        /// Prazdny konstruktor kvuli serializaci.
        /// </summary>
        public VyrobniInformaceFabric() : base() { }
        /// <summary>
        /// Stores the device type before ToDefault, because the type decides which set of default
        /// values is applied.
        /// </summary>
        public VyrobniInformaceFabric(Enums.TYP typ)
        {
            this.__TypPristroje = typ;
            this.ToDefault();
        }

        /// <summary>
        /// Prevezme proud dat a naplni tuto tridu daty.
        /// </summary>
        /// <param name="memStream">Data pro deserialiyaci. Mohou zacinat kdekoliv ve streamu.</param>
        /// <param name="AdresaDatBase">Adresa bloku.</param>
        public VyrobniInformaceFabric(MemoryStream memStream, uint AdresaDatBase = 0)
          : base(memStream, AdresaDatBase)
        { }
        /// <summary>
        /// Vytiskne obsah instance tridy.
        /// </summary>
        /// <returns>Obsah instance.</returns>
        public override string ToString()
        {
            string output = "A: "
                  + VyrobniCisloPristroje + "; "
                  + "B: "
                  + VerzeHW + "; "
                  + "C: "
                  + VyrobniCisloDesky + "; "
                  + "D: "
                  + oem + "; "
                  + "E: "
                  + Display.ToString() + "; "
                  + "F: "
                  + Varianta + "; "
                  + "G: "
                  + Modifikace + "; "
                  + "H: "
                  + Periferie + "; "
                  + "I: "
                  + IdentifikacniCislo + "; "
                  + "J: "
                  + DeviceID + "; "
                  + "K: "
                  + DispDailyChrg + "; "
                  + "L: "
                  + MainBoardDailyChrg + "; "
                  + "M: "
                  + OutOfFactoryAssembly + "; "
                  + "N: "
                  + InputBoardSN + "; "
                  + "O: "
                  + InputBoardVersion + "; "
                  + "P: "
                  + InputBoardVar + "; "
                  + "Q: "
                  + InputBoardID + "; "
                  + "R: "
                  + InputBoardDailyChrg;
            return output;
        }
        /// <summary>
        /// Zrovna u nektepych tabulek senejsou na seznamu, je nutne je tam dat, aby se nulovali.
        /// </summary>
        public void Align()
        {
            // Brings the arrays back to the fixed sizes of the binary layout. MCCRestriction is
            // resized to 4 if it is null or has any other length.
            EntityFabric.Align(ref IdentifikacniCisloRaw, 17);
            EntityFabric.Align(ref PodpisID, 21);
            if (MCCRestriction == null || MCCRestriction.Length != 4)
                Array.Resize(ref MCCRestriction, 4);
        }
        /// <summary>
        /// Prevezme proud dat a naplni tuto tridu daty.
        /// </summary>
        /// <param name="memStream">Datovy proud.</param>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader r = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            // Array lengths decide how many bytes ReadBytes takes below, so they are restored to
            // 21 and 17 before any reading. Without that, an array left at the wrong size would
            // shift every later field.
            Align();

            // The read order must match Serialize exactly. The fields are not stored in
            // declaration order: PodpisID comes before Modifikace, and IdentifikacniCisloRaw comes
            // after Periferie.
            this.VyrobniCisloPristroje = r.ReadUInt32();
            this.VerzeHW = r.ReadByte();
            this.VyrobniCisloDesky = r.ReadUInt32();
            this.oem = (Enums.OEM_Version)r.ReadByte();
            this.Display = r.ReadByte();
            this.Varianta = r.ReadByte();
            // ReadBytes can return fewer bytes than asked for at the end of the stream, which
            // would shorten the array. Align restores the length before the next read or write.
            this.PodpisID = r.ReadBytes(this.PodpisID.Length);
            this.Modifikace = (char)r.ReadByte();
            this.Periferie = r.ReadUInt32();
            this.IdentifikacniCisloRaw = r.ReadBytes(this.IdentifikacniCisloRaw.Length);
            this.DeviceID = r.ReadByte();
            this.DispDailyChrg = r.ReadSingle();
            this.MainBoardDailyChrg = r.ReadSingle();
            this.OutOfFactoryAssembly = r.ReadByte();
            this.InputBoardSN = r.ReadUInt32();
            this.InputBoardVersion = r.ReadByte();
            this.InputBoardVar = (char)r.ReadByte();
            this.InputBoardID = r.ReadUInt16();
            this.InputBoardDailyChrg = r.ReadSingle();
            // The MCC block is read only if all 8 bytes are present. A shorter 77-byte record
            // keeps the MCC codes already in memory.
            if (memStream.Position + 8 <= memStream.Length)//Pole MCC
                for (int i = 0; i < MCCRestriction.Length; i++)
                    this.MCCRestriction[i] = r.ReadInt16();
            // After reading, PodpisID is replaced by a zero-filled array of the same length.
            PodpisID = new byte[PodpisID.Length];
            return memStream.Position;
        }
        /// <summary>
        /// Zapise obsah teto tridy do predaneho datoveho proudu.
        /// </summary>
        /// <param name="memStream">Vystupni datovy proud.</param>
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter w = new BinaryWriter(memStream);
            // Align makes the record always exactly 85 bytes: the two byte arrays are brought back
            // to 21 and 17 bytes and MCCRestriction back to 4 entries.
            Align();

            w.Write(this.VyrobniCisloPristroje);
            w.Write(this.VerzeHW);
            w.Write(this.VyrobniCisloDesky);
            // The enum, Modifikace and InputBoardVar are each written as a single byte. A char
            // above 255 loses its high byte.
            w.Write((byte)this.oem);
            w.Write(this.Display);
            w.Write(this.Varianta);
            w.Write(this.PodpisID);
            w.Write((byte)this.Modifikace);
            w.Write(this.Periferie);
            w.Write(this.IdentifikacniCisloRaw);
            w.Write(this.DeviceID);
            w.Write(this.DispDailyChrg);
            w.Write(this.MainBoardDailyChrg);
            w.Write(this.OutOfFactoryAssembly);
            w.Write(this.InputBoardSN);
            w.Write(this.InputBoardVersion);
            w.Write((byte)this.InputBoardVar);
            w.Write(this.InputBoardID);
            w.Write(this.InputBoardDailyChrg);
            // Each MCC code takes 2 bytes, so the 4 codes add 8 bytes to the record.
            foreach (short i in MCCRestriction)
                w.Write(i);
            return memStream;
        }
        /// <summary>
        /// Dosadi defaultni hodnoty a nastavi atributy.
        /// </summary>
        public void ToDefault()
        {
            Align();
            // LITE types get Periferie 12, MainBoardDailyChrg 1000 and an empty input board (ID 0,
            // variant '\0'). Every other type, including unlisted ones through default, gets
            // Periferie 6 and input board ID 1, variant 'A'.
            switch (__TypPristroje)
            {
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                    this.VyrobniCisloPristroje = 0;
                    this.VerzeHW = 0;
                    this.VyrobniCisloDesky = 0;
                    this.oem = Enums.OEM_Version.PELMELIO;
                    this.Display = 0;
                    this.Varianta = 0;
                    this.Modifikace = 'A';
                    this.Periferie = 12;//Modul,RTC
                    this.DeviceID = 0;
                    this.DispDailyChrg = 0f;
                    this.MainBoardDailyChrg = 1000f;
                    this.OutOfFactoryAssembly = 0;
                    this.InputBoardSN = 0;
                    this.InputBoardVersion = 0;
                    this.InputBoardVar = '\0';
                    this.InputBoardID = 0;
                    this.InputBoardDailyChrg = 0f;
                    break;
                default:
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                    this.VyrobniCisloPristroje = 0;
                    this.VerzeHW = 0;
                    this.VyrobniCisloDesky = 0;
                    this.oem = Enums.OEM_Version.PELMELIO;
                    this.Display = 0;
                    this.Varianta = 0;
                    this.Modifikace = 'A';
                    this.Periferie = 6;//Modul,RTC
                    this.DeviceID = 0;
                    this.DispDailyChrg = 0f;
                    this.MainBoardDailyChrg = 0f;
                    this.OutOfFactoryAssembly = 0;
                    this.InputBoardSN = 0;
                    this.InputBoardVersion = 0;
                    this.InputBoardVar = 'A';
                    this.InputBoardID = 1;
                    this.InputBoardDailyChrg = 0f;
                    break;
            }
        }
        /// <summary>
        /// Only changes the type and adjusts the input-board fields to fit it. Other fields are
        /// kept and ToDefault is not called.
        /// </summary>
        public void SetTypPristroje(Enums.TYP typ)
        {
            __TypPristroje = typ;
            switch (__TypPristroje)
            {
                case Enums.TYP.SYSTEMLITEELCOR3:
                case Enums.TYP.KONSTLITEELCOR3:
                    this.InputBoardSN = 0;
                    this.InputBoardVersion = 0;
                    this.InputBoardVar = '\0';
                    this.InputBoardDailyChrg = 0f;
                    // LITE types allow InputBoardID 0 or 10. Any other value becomes 0, and the
                    // other input-board fields are cleared.
                    if (this.InputBoardID != 0 && this.InputBoardID != 10)
                        this.InputBoardID = 0;
                    break;
                case Enums.TYP.SYSTEMMELCOR3:
                case Enums.TYP.KONSTMELCOR3:
                    // MELCOR system and constant types allow InputBoardID 0 to 3. Any other value
                    // becomes 1.
                    if (this.InputBoardID != 0 && this.InputBoardID != 1 && this.InputBoardID != 2 && this.InputBoardID != 3)
                        this.InputBoardID = 1;
                    break;
                // HW types leave every field as it is.
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWLITEELCOR3:
                    break;
            }
        }
        /// <summary>
        /// Podepsani desky.
        /// </summary>
        /// <param name="UNIQUEL"></param>
        /// <returns>Vzdy true.</returns>
        public bool SignPCB(byte[] UNIQUEL)
        {
            return true;
        }
    }
}
