/*
 * Maps fixed-layout binary parameter blocks onto objects and back: two temperature-sensor tables,
 * a partial flow table and three I/O channel records. Each Serialize writes fields in a fixed
 * order at the stream's current position, and the matching Deserialize reads them back in the same
 * order, recording StartPosition and TimeStamp in the shared base state. For the sensor tables,
 * the Data array holds the serialized bytes after the 2-byte length word. The CRC, checksum and
 * RSA signature routines work on Data rather than on the fields, so Serialize must refresh Data
 * after a field edit and before any check or signing. The channel records pass every value through
 * PelmelioConvert helpers in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
	#region FLASH_COR2
	public partial class PARAM
	{
        #region FLASHPROUDMELCOR2
        public partial class FLASHPROUDMELCOR2 : EntityModul
        {
            /// <summary>
            /// Writes this partial class's block: a length word, then free, the validity marker,
            /// Offset, Digit and a checksum, and finally copies the written bytes back into Data.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                // StartPosition marks the first byte of the length word; both the checksum range
                // and the Data copy are measured from it.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // The marker is set to 165 (0xA5) on every write, so any block written here is
                // flagged valid; 0xA5 is the same value FLASHTEPLOTYMELCOR2 treats as valid.
                this.TabulkaPlatna = (byte)165;
                this.Align();
                // This 2-byte word sits at StartPosition, which is why the checksum below starts
                // at StartPosition + 2.
                b.Write((ushort)Data.Length);
                b.Write(this.free); //0
                b.Write(this.TabulkaPlatna); //4B
                b.Write(this.Offset); //5B
                b.Write(this.Digit); //9B
                // The checksum covers bytes from StartPosition + 2 up to the current position,
                // that is every payload byte written above but neither the length word nor the
                // checksum itself; the result goes into SUM and the stream in one step.
                b.Write(this.SUM = ComputeSUM(memStream, StartPosition + 2, memStream.Position)); //13B
                this.ZapisDelku(memStream, -2);
                // Data is sized from StartPosition to wherever the stream position stands after
                // ZapisDelku, and is filled by reading back from just past the length word.
                this.Data = new byte[memStream.Position - this.StartPosition];
                memStream.Position = this.StartPosition + 2L;
                memStream.Read(this.Data, 0, this.Data.Length);
                return memStream;
            }
        }
        #endregion
        #region FLASHTEPLOTALITEELCOR2
        /// <summary>
        /// Holds a 258-byte sensor block: a 2-byte length word and 256 bytes of Data. Data indexes
        /// are the stream offsets in Serialize minus 2, so IdStruktury is at 0, FactorySignature at
        /// 160, CRC16 at 192, OfsetDostaveni at 194, DigitDostaveni at 198 and ServiceSignature at
        /// 224. The constants below are Data indexes on this scale.
        /// </summary>
        public class FLASHTEPLOTALITEELCOR3 : EntityModul
        {
            /// <summary>
            /// Data index 32 is Rezerva1, and 112 bytes from there run through the end of Rezerva4
            /// at index 143. The factory part of the CRC therefore covers Rezerva1 up to Rezerva4,
            /// but not IdStruktury, Rezerva0 or the sensor ID.
            /// </summary>
            private const int START_FACTORY_CRC = 32;//Pozice začátku do konce v poli Data
            private const int LENGTH_FACTORY_CRC = 112;//Délka v poli Data
            /// <summary>
            /// Data index 194 is OfsetDostaveni; 8 bytes cover it and DigitDostaveni, so a change
            /// to either trim value changes the CRC.
            /// </summary>
            private const int START_SERVICE_CRC = 194;//Pozice začátku do konce v poli Data
            private const int LENGTH_SERVICE_CRC = 8;//Délka v poli Data
            /// <summary>
            /// The factory signature covers Data 0..159, IdStruktury through IdTeplotnihoSenzoru,
            /// and is stored right after that range at index 160.
            /// </summary>
            private const int LENGTH_FACTORY_SIGN = 160;//Délka v poli Data
            /// <summary>
            /// The service signature covers Data 0..223, including the factory signature, CRC16,
            /// both trim values and Rezerva5, and is stored at index 224. A full block therefore
            /// needs 224 + 32 = 256 bytes of Data.
            /// </summary>
            private const int LENGTH_SERVICE_SIGN = 224;//Délka v poli Data
            public ushort IdStruktury;
            [XmlIgnore]
            public byte[] Rezerva0 = new byte[30];
            [XmlIgnore]
            public ushort Rezerva1;
            [XmlIgnore]
            public byte[] VerzeHWRaw = new byte[2];
            [XmlIgnore]
            public byte[] VerzeSWRaw = new byte[2];
            public uint VyrobniCisloTeploty;
            public ushort SenzorType;
            [XmlIgnore]
            public ushort Rezerva2;
            public Enums.UNIT Jednotka;
            public float MinPracovniRozsah;
            public float MaxPracovniRozsah;
            public float MinMericiRozsah;
            public float MaxMericiRozsah;
            [XmlIgnore]
            public ushort Rezerva3;
            public byte PrimaryOffset;
            public byte PrimaryDigit;
            public byte AuxilaryOffset;
            public byte AuxilaryDigit;
            [XmlArrayItem("Koef")]
            public float[] Koef = new float[17];
            public ushort KoeficientFormat;
            [XmlIgnore]
            public byte[] Rezerva4 = new byte[4];
            [XmlArrayItem("IdTeplotnihoSenzoru")]
            public byte[] IdTeplotnihoSenzoru = new byte[16];
            [XmlArrayItem("FactorySignature")]
            public byte[] FactorySignature = new byte[32];
            /// <summary>
            /// Stored CRC as read from the block. CheckSignCRC compares it with a value recomputed
            /// from Data, and SignServiceCRC overwrites it.
            /// </summary>
            public ushort CRC16;
            public float OfsetDostaveni = 0;
            public float DigitDostaveni;
            [XmlIgnore]
            public byte[] Rezerva5 = new byte[22];
            [XmlIgnore]
            public byte[] ServiceSignature = new byte[32];
            #region Flags
            [XmlIgnore]
            private const ushort length = 258;
            [XmlIgnore]
            public override ushort Delka {get;internal set;} = length;
            [XmlIgnore]
            public ADRESATYPCISLO AdresaOkamzitychHodnot;
            /// <summary>
            /// Results of the last CheckSignCRC run; they start false and are not updated when
            /// fields change.
            /// </summary>
            public bool CRC_OK = false;
            public bool SignFactory_OK = false;
            public bool SignService_OK = false;
            #endregion
            #region Constructor
            /// <summary>
            /// Align gives every array its layout size, so a new object can be serialized without
            /// null arrays.
            /// </summary>
            public FLASHTEPLOTALITEELCOR3()
            {
                this.Align();
            }


            /// <summary>
            /// Konstruktor čte z poděného streamu, který je nastaven na místo, kdy se má deserializovat objekt
            /// </summary>
            /// <param name="memStream">Stream přesně v místě, kdy má být deserializován objekt</param>
            public FLASHTEPLOTALITEELCOR3(MemoryStream memStream)
            {
                // Reads the block from the stream's current position; afterwards CRC_OK and the
                // signature flags describe the bytes just read.
                this.Deserialize(memStream);
            }
            /// <summary>
            /// Passes a local copy of offset by ref, so the caller's variable is not advanced.
            /// </summary>
            public FLASHTEPLOTALITEELCOR3(byte[] Buff, int offset = 0)
            {
                this.Deserialize(Buff, ref offset);
            }
            public override string ToString()
            {
                // The signature flags come from the last CheckSignCRC call; the versions use the
                // formatted properties below.
                return "VČ = " + this.VyrobniCisloTeploty +
                       ", Rozsah = " + this.MinMericiRozsah + "~" + this.MaxMericiRozsah +
              ", Pracovni = " + this.MinPracovniRozsah + "~" + this.MaxPracovniRozsah +
              ", HW/SW = " + VerzeHW + "/" + VerzeSW +
              ", Sign(" + this.SignFactory_OK + ", " + this.SignService_OK + ")";
            }
            #endregion
            #region Format verze
            /// <summary>
            /// Verze HW jako formátovaný text 1.02
            /// </summary>
            public string VerzeHW
            {
                get 
                { 
                    // The major byte is shown as plain decimal and the minor byte is padded to two
                    // digits: raw {1, 2} gives "1.02" and raw {2, 15} gives "2.15".
                    return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2"); 
                }
                set
                {
                    // The text must contain a dot, otherwise Split returns one element and a[1]
                    // throws IndexOutOfRangeException. Parts after a second dot are ignored, and
                    // "1.2" stores minor 2, which reads back as "1.02".
                    string[] a = value.Split('.');
                    this.VerzeHWRaw[0] = EntityFabric.GetByteSafe(a[0]);
                    this.VerzeHWRaw[1] = EntityFabric.GetByteSafe(a[1]);
                }
            }
            /// <summary>
            /// Verze SW jako formátovaný text 1.02
            /// </summary>
            public string VerzeSW
            {
                get 
                { 
                    // Same formatting as VerzeHW, applied to the SW bytes.
                    return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2"); 
                }
                set
                {
                    // Same parsing rules as the VerzeHW setter, writing into VerzeSWRaw.
                    string[] a = value.Split('.');
                    this.VerzeSWRaw[0] = EntityFabric.GetByteSafe(a[0]);
                    this.VerzeSWRaw[1] = EntityFabric.GetByteSafe(a[1]);
                }
            }
            #endregion
            #region Methods
            /// <summary>
            /// Fce pro adresy senzorů
            /// </summary>
            /// <param name="TypCisloObjekt">Stará adresa A/T/C</param>
            /// <param name="TypCisloObjektNew">Nová adresa A/T/C</param>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                // The block has a single address record, so replacement goes straight to
                // AdresaOkamzitychHodnot.
                AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                // The name is assigned on every call, and the record is then returned as the only
                // list entry.
                AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
                list.Add(AdresaOkamzitychHodnot);
                return list;
            }
            /// <summary>
            /// Fce pro vynulovaní vstupů a výstupů
            /// </summary>
            public override void ClearKanaly()
            {
            }
            /// <summary>
            /// Fce pro nastaveni Digit a Offsetu po rekalibraci
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci</param>
            /// <param name="_digit">Digit ze souboru Dostaveni</param>
            /// <param name="_offset">Offset ze souboru Dostaveni</param>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                // The analog argument is ignored. The block has one trim pair, OfsetDostaveni and
                // DigitDostaveni, and both lie inside the CRC and service-signed region.
                _digit = DigitDostaveni;
                _offset = OfsetDostaveni;
            }
            /// <summary>
            /// Fce pro nastaveni Digit a Offsetu po rekalibraci
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci</param>
            /// <param name="_digit">Digit do souboru Dostaveni</param>
            /// <param name="_offset">Offset do souboru Dostaveni</param>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                // Only the fields change here. Data, CRC16 and ServiceSignature stay stale until
                // Serialize and SignServiceCRC run, which KalibData does.
                DigitDostaveni = _digit;
                OfsetDostaveni = _offset;
            }
            /// <summary>
            /// Fce pro získani platných kalibračních dat z UserData do FlashLiteRam
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci, pokud není určen, jsou to data do pole Data</param>
            /// <param name="AdresaRAM">Přidelená adresa v RAM</param>
            /// <returns>Vrací platná data UserData pro Flash Lite</returns>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                // Refreshes Data from the fields, recomputes CRC16 and re-signs the service part
                // first, so the bytes returned below carry a matching CRC and signature.
                this.SignServiceCRC();
                // Serializes again so the stream contains the CRC16 and ServiceSignature that were
                // just computed.
                var m = this.Serialize();
                BinaryReader b = new BinaryReader(m);
                // 0xC0 = 192 is the Data index of CRC16. The stream position adds 2 for the length
                // word, so with the block at position 0 the read starts at stream offset 194.
                AdresaRAM = 0xC0;
                b.BaseStream.Position = AdresaRAM + 2;//S Délkou
                // 64 bytes = CRC16 (2) + OfsetDostaveni (4) + DigitDostaveni (4) + Rezerva5 (22) +
                // ServiceSignature (32), which is the whole tail from Data 192 to 255.
                return b.ReadBytes(64);
            }
            public override byte AdresaCidla(VELICINADATA analog)
            {
                // The sensor address is fixed at 1 whatever the analog argument is.
                return 1;
            }
            public override uint AdresaActual(VELICINADATA analog)
            {
                throw new Exception("Function AdresaActual is not implemented in class " + this.GetType().Name);
            }
            #endregion
            #region Serialize/Deserialize
            /// <summary>
            /// Zarovná parametry podle pole Data
            /// </summary>
            #pragma warning disable IDE1006 // Benennungsstile
            public void Align()
            #pragma warning restore IDE1006 // Benennungsstile
            {
                // Because of the null-conditional, a null Koef also fails the test. Array.Resize
                // then creates a 17-element array, or truncates or zero-pads the existing one.
                if (this.Koef?.Length != 17)
                {
                    Array.Resize(ref Koef, 17);
                }
                // Each size passed here matches the byte count in the Serialize offset comments;
                // for example, Rezerva0 takes 30 bytes, from offset 4 to 34.
                EntityFabric.Align(ref Rezerva0, 30);
                EntityFabric.Align(ref VerzeHWRaw, 2);
                EntityFabric.Align(ref VerzeSWRaw, 2);
                EntityFabric.Align(ref Rezerva4, 4);
                EntityFabric.Align(ref IdTeplotnihoSenzoru, 16);
                // START_FACTORY_CRC has the value 32, which equals the 32-byte signature slots at
                // stream offsets 162 and 226.
                EntityFabric.Align(ref FactorySignature, START_FACTORY_CRC);
                EntityFabric.Align(ref Rezerva5, 22);
                EntityFabric.Align(ref ServiceSignature, START_FACTORY_CRC);
            }
            /// <summary>
            /// Reads one block starting at the length word, fills Data and every field from the
            /// same bytes, then checks the CRC and signatures. Returns the stream position after
            /// the block.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align runs first so that the array lengths used as read counts below are the
                // layout lengths, not whatever a previous load left.
                this.Align();
                // The length word gives the Data length, 256 for a full block, and the bytes after
                // it are copied into Data. The position is then moved back by the number of bytes
                // actually read, so the fields are parsed from exactly the bytes Data holds.
                this.Data = b.ReadBytes(b.ReadUInt16());
                memStream.Position -= this.Data.Length;
                this.IdStruktury = b.ReadUInt16();
                this.Rezerva0 = b.ReadBytes(Rezerva0.Length);
                this.Rezerva1 = b.ReadUInt16();
                this.VerzeHWRaw = b.ReadBytes(VerzeHWRaw.Length);
                this.VerzeSWRaw = b.ReadBytes(VerzeHWRaw.Length);
                this.VyrobniCisloTeploty = b.ReadUInt32();
                this.SenzorType = b.ReadUInt16();
                this.Rezerva2 = b.ReadUInt16();
                // The unit is stored as a 16-bit code and cast to Enums.UNIT without any range
                // check.
                this.Jednotka = (Enums.UNIT)b.ReadUInt16();
                this.MinPracovniRozsah = b.ReadSingle();
                this.MaxPracovniRozsah = b.ReadSingle();
                this.MinMericiRozsah = b.ReadSingle();
                this.MaxMericiRozsah = b.ReadSingle();
                this.Rezerva3 = b.ReadUInt16();
                this.PrimaryOffset = b.ReadByte();
                this.PrimaryDigit = b.ReadByte();
                this.AuxilaryOffset = b.ReadByte();
                this.AuxilaryDigit = b.ReadByte();
                for (int i = 0; i < Koef.Length; i++)
                    this.Koef[i] = b.ReadSingle();
                this.KoeficientFormat = b.ReadUInt16();
                this.Rezerva4 = b.ReadBytes(this.Rezerva4.Length);
                this.IdTeplotnihoSenzoru = b.ReadBytes(this.IdTeplotnihoSenzoru.Length);
                this.FactorySignature = b.ReadBytes(this.FactorySignature.Length);
                // A stream that ends right after FactorySignature (stream offset 194) is accepted.
                // The CRC, trim values, Rezerva5 and ServiceSignature then keep their previous
                // values, and CheckSignCRC reports failure because Data is shorter than 256 bytes.
                if (memStream.Position < memStream.Length)
                {
                    this.CRC16 = b.ReadUInt16();
                    this.OfsetDostaveni = b.ReadSingle();
                    this.DigitDostaveni = b.ReadSingle();
                    this.Rezerva5 = b.ReadBytes(this.Rezerva5.Length);
                    this.ServiceSignature = b.ReadBytes(this.ServiceSignature.Length);
                }
                // Verification runs on the Data just loaded, so the flags describe the bytes on
                // the wire rather than any later field edits.
                CheckSignCRC();
                // For a full block Delka becomes 258; a block cut after FactorySignature gives
                // 194.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
            /// <summary>
            /// Writes all fields in layout order, with the offset comments counted from
            /// StartPosition, then refreshes Data. It does not recompute CRC16 or either signature;
            /// SignServiceCRC and SignFactory do that.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                this.Align();
                // The length word repeats the length of the Data array left by the previous load
                // or write.
                b.Write((ushort)Data.Length);
                b.Write(this.IdStruktury); //2
                b.Write(this.Rezerva0);//4
                b.Write(this.Rezerva1); //34
                b.Write(this.VerzeHWRaw); //36
                b.Write(this.VerzeSWRaw);//38
                b.Write(this.VyrobniCisloTeploty); //40
                b.Write(this.SenzorType); //44
                b.Write(this.Rezerva2); //46
                b.Write((ushort)this.Jednotka); //48
                b.Write(this.MinPracovniRozsah); //50
                b.Write(this.MaxPracovniRozsah); //54
                b.Write(this.MinMericiRozsah); //58
                b.Write(this.MaxMericiRozsah); //62
                b.Write(this.Rezerva3); //66
                b.Write(this.PrimaryOffset); //68
                b.Write(this.PrimaryDigit);  //69
                b.Write(this.AuxilaryOffset); //70
                b.Write(this.AuxilaryDigit); //71
                for (int i = 0; i < Koef.Length; i++)
                    b.Write(this.Koef[i]); //72
                b.Write(this.KoeficientFormat); //140
                b.Write(this.Rezerva4); //142
                b.Write(this.IdTeplotnihoSenzoru); //146
                b.Write(this.FactorySignature); //162
                b.Write(this.CRC16); //194
                b.Write(this.OfsetDostaveni); //196
                b.Write(this.DigitDostaveni); //200
                b.Write(this.Rezerva5); //204
                b.Write(this.ServiceSignature); //226
                // Data excludes the length word. For a full write, Position - StartPosition = 258,
                // so Data gets 256 bytes read from StartPosition + 2, which leaves the stream at
                // the end of the block.
                this.Data = new byte[memStream.Position - StartPosition - 2];
                memStream.Position = StartPosition + 2;
                memStream.Read(Data, 0, Data.Length);
                return memStream;
            }
            #endregion
            #region EncryptCore
            /// <summary>
            /// The CRC input is the 112-byte factory range (Data 32..143) followed directly by the
            /// 8-byte trim range (Data 194..201), 120 bytes in all; bytes between the two ranges
            /// are not covered.
            /// </summary>
            public ushort ComputeCRC16()
            {
                byte[] temp = new byte[LENGTH_FACTORY_CRC + LENGTH_SERVICE_CRC];
                // BlockCopy throws if Data is shorter than 202 bytes, so Data must reach at least
                // through DigitDostaveni; both callers guard the length first.
                System.Buffer.BlockCopy(Data, START_FACTORY_CRC, temp, 0, LENGTH_FACTORY_CRC);
                System.Buffer.BlockCopy(Data, START_SERVICE_CRC, temp, LENGTH_FACTORY_CRC, LENGTH_SERVICE_CRC);
                return CRCCompute.GetCRC(temp);
            }
            /// <summary>
            /// Sets and returns three flags computed from Data rather than from the fields: CRC16
            /// against ComputeCRC16, the factory signature over Data 0..159, and the service
            /// signature over Data 0..223, each checked with its own key constant.
            /// </summary>
            public bool CheckSignCRC()
            {
                // 256 bytes (224 + 32) is a full Data array through the end of ServiceSignature.
                // Anything shorter clears all three flags without computing anything.
                if (Data.Length >= (LENGTH_SERVICE_SIGN + 32))
                {
                    byte[] temp1 = new byte[LENGTH_FACTORY_SIGN];
                    byte[] temp2 = new byte[LENGTH_SERVICE_SIGN];
                    // CRC16 is the field value, while ComputeCRC16 reads Data. After a Deserialize
                    // both come from the same bytes; after field edits they can differ until the
                    // block is serialized again.
                    this.CRC_OK = this.CRC16 == ComputeCRC16();
                    System.Buffer.BlockCopy(Data, 0, temp1, 0, temp1.Length);
                    this.SignFactory_OK = new KeyManager.ClassAppSign().RSAHashVerify(temp1, this.FactorySignature, AHoHASP.HASP.DEF_KEY.PRIVATE_KEYPARFILE_1_2);
                    System.Buffer.BlockCopy(Data, 0, temp2, 0, temp2.Length);
                    this.SignService_OK = new KeyManager.ClassAppSign().RSAHashVerify(temp2, this.ServiceSignature, AHoHASP.HASP.DEF_KEY.PRIVATE_KEYPARFILE_12_1);
                }
                else
                {
                    this.CRC_OK = false;
                    this.SignFactory_OK = false;
                    this.SignService_OK = false;
                }
                // True only when all three checks pass.
                return this.CRC_OK && this.SignFactory_OK && this.SignService_OK;
            }
            /// <summary>
            /// Signs Data 0..159 and writes the new signature both to FactorySignature and into
            /// Data at index 160. Data is used as it stands, so Serialize must run after field
            /// edits. The service signature covers these bytes too, so SignServiceCRC has to follow
            /// for it to stay valid.
            /// </summary>
            public void SignFactory()
            {
                // The guard requires only 224 bytes, while the signature lands at Data 160..191.
                if (Data.Length >= LENGTH_SERVICE_SIGN)
                {
                    byte[] temp = new byte[LENGTH_FACTORY_SIGN];
                    System.Buffer.BlockCopy(Data, 0, temp, 0, temp.Length);
                    this.FactorySignature = new KeyManager.ClassAppSign().RSAHashCompute(temp, AHoHASP.HASP.DEF_KEY.PRIVATE_KEYPARFILE_1_2);
                    System.Buffer.BlockCopy(this.FactorySignature, 0, Data, LENGTH_FACTORY_SIGN, this.FactorySignature.Length);
                }
            }
            /// <summary>
            /// Re-serializes, recomputes CRC16 and signs the service part, in that order. The order
            /// matters because the service-signed range 0..223 contains CRC16 at index 192, and the
            /// CRC covers the trim values.
            /// </summary>
            public void SignServiceCRC()
            {
                // The length is tested before Serialize, so Data must already hold at least 224
                // bytes from an earlier load or write; a new object with shorter Data gets no CRC
                // and no signature.
                if (Data.Length >= LENGTH_SERVICE_SIGN)
                {
                    byte[] temp = new byte[LENGTH_SERVICE_SIGN];
                    // Brings Data in line with the current fields, including trim values set
                    // through SetDigitOffset.
                    this.Serialize();
                    this.CRC16 = ComputeCRC16();
                    // LENGTH_FACTORY_SIGN + FactorySignature.Length = 160 + 32 = 192, the Data
                    // index of CRC16. The two bytes are patched straight into Data so that the
                    // signature below covers the new CRC.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(this.CRC16), 0, Data, LENGTH_FACTORY_SIGN + FactorySignature.Length, 2);
                    System.Buffer.BlockCopy(Data, 0, temp, 0, temp.Length);
                    this.ServiceSignature = new KeyManager.ClassAppSign().RSAHashCompute(temp, AHoHASP.HASP.DEF_KEY.PRIVATE_KEYPARFILE_12_1);
                    // The signature lands at Data 224, the ServiceSignature slot. The field and
                    // Data now agree, but the stream produced by the earlier Serialize does not.
                    System.Buffer.BlockCopy(this.ServiceSignature, 0, Data, LENGTH_SERVICE_SIGN, this.ServiceSignature.Length);
                }
            }
            #endregion
        }
	    #endregion
        #region FLASHTEPLOTYMELCOR2
        /// <summary>
        /// A 58-byte temperature table: a 2-byte length word, then a payload with the serial
        /// number, four range floats, four coefficients, 9 reserved bytes, the validity marker,
        /// Offset, Digit and an additive checksum.
        /// </summary>
        public class FLASHTEPLOTYMELCOR2 : EntityModul
        {
            #region Data
            public uint VyrobniCisloTeploty = 0;
            /// <summary>
            /// The default working range of -50 to 100 matches the span that
            /// ZjistiHodnotyAnalogTeplotaFloat scales onto 0..0xFFFF.
            /// </summary>
            public float MinPracovniRozsah = -50;
            public float MaxPracovniRozsah = 100;
            public float MinMericiRozsah = 0;
            public float MaxMericiRozsah = 0;
            [XmlArrayItem("Koef")]
            public float[] Koef = new float[4]; //x, x^2, x3
            [XmlIgnore]
            public byte[] Rezerva = new byte[9]; //0
            /// <summary>
            /// 0xA5 marks a valid table; any other value, such as 0, is shown as ", neplatna" by
            /// ToString.
            /// </summary>
            public byte TabulkaPlatna = 0;
            public float Offset = 0;
            public float Digit = 1;
            /// <summary>
            /// Checksum over the 54 payload bytes that come before it; Serialize and Deserialize
            /// compute it over the same range.
            /// </summary>
            public ushort SUM = 0;
            #region Flags
            [XmlIgnore]
            private const ushort length = 58;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = length;
            [XmlIgnore]
            public ADRESATYPCISLO AdresaOkamzitychHodnot;
            #endregion
            #endregion
            #region Format TOVARNICKA
            /// <summary>
            /// Fce pro adresy senzorů
            /// </summary>
            /// <param name="TypCisloObjekt">Stará adresa A/T/C</param>
            /// <param name="TypCisloObjektNew">Nová adresa A/T/C</param>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaOkamzitychHodnot.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaOkamzitychHodnot.Meno = "AdresaOkamzitychHodnot";
                List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
                list.Add(AdresaOkamzitychHodnot);
                return list;
            }
            #endregion
            #region Konstruktory
            /// <summary>
            /// Konstruktor čte z poděného streamu, který je nastaven na místo, kdy se má deserializovat objekt
            /// </summary>
            /// <param name="memStream">Stream přesně v místě, kdy má být deserializován objekt</param>
            public FLASHTEPLOTYMELCOR2(MemoryStream memStream)
            {
                // Reads one block from the stream's current position; a checksum mismatch leaves
                // TabulkaPlatna at 0.
                Deserialize(memStream);
            }
            public FLASHTEPLOTYMELCOR2(byte[] Buff, int offset = 0)
            {
                // Passes a local copy of offset by ref, so the caller's variable is not advanced.
                Deserialize(Buff, ref offset);
            }


            public FLASHTEPLOTYMELCOR2()
            {
                // Align sizes Koef and Rezerva and replaces a null Data with an empty array.
                this.Align();
            }
            /// <summary>
            /// Konstruktor ktery prijima ulozeny protokol z kalibracniho pristroje BCH
            /// </summary>
            /// <param name="fileName">Cesta k souboru kalibraci BCH</param>
            public FLASHTEPLOTYMELCOR2(string fileName, double NormalovyOdporRN = 4700)
            {
                //opakujici se vzorec pro BCH data: "100.03 14.21 -0.0085 -0.0124 0.2735  3145.69  794.85
                //                                   0.08  500.77  14.39 -0.0045 -0.0045 0.0716  2366.92 1403.53
                //                                   0.54  700.24  13.27 -0.0015 -0.0013 0.1115  2942.54 2099.52"
                string[] strings = File.ReadAllLines(fileName);

                // Builds the table from a calibration protocol. Lines after "[Nastaveni]" and the
                // column header become fit points, an end or error marker stops reading, and the
                // same file is then read again as INI for the serial number and measuring range.
                // BOOTSTART records that the settings section was found; STARTBCHdata records that
                // the header has been passed.
                bool BOOTSTART = false;
                bool STARTBCHdata = false;
                this.Align();
                // The table stays invalid unless the fit below succeeds.
                this.TabulkaPlatna = 0;
                AnalyzaDatNameSpace.AnalyzaDat Analyza = new AnalyzaDatNameSpace.AnalyzaDat();
                // Fit settings are fixed before any points are added, and the point list is
                // cleared so that only points from this file take part.
                Analyza.StupenX = 2;
                Analyza.StupenY = 0;
                Analyza.Body.Clear();
                foreach (string s in strings)
                {
                    if (s.Contains("[Nastaveni]"))
                    {
                        BOOTSTART = true;
                        continue;
                    }
                    if ((BOOTSTART) && (s.Contains(@"C]     Up[V]      Ut[V]    Nula[V]     Ref[V]  Odpor[Ohm]")))
                    {
                        STARTBCHdata = true;
                        continue;
                    }
                    // The stop markers are tested on every line, even before the settings section,
                    // so an error line anywhere ends the scan.
                    if (s.Contains("[Konec nastaveni]") || s.Contains("CHYBA komunikace"))
                    {
                        break;
                    }

                    if (STARTBCHdata)
                    {
                        // Any line containing a character other than a digit, '.', '-' or a space
                        // is skipped, tabs included. An empty line passes this test, then yields
                        // no tokens and ends the scan at the next check.
                        if (s.ToCharArray().All(c => ((('0' <= c) && (c <= '9')) || Enums.In(c, '.', '-', ' '))) == false)
                        {
                            continue;
                        }
                        AnalyzaDatNameSpace.AnalyzaDat.Bod tempBod = new AnalyzaDatNameSpace.AnalyzaDat.Bod();
                        // A line that does not split into exactly 7 tokens ends point collection;
                        // the points gathered so far are kept.
                        if (ZjistiHodnotyAnalogTeplotaFloat(ref tempBod, s.ToCharArray(), NormalovyOdporRN) != 7)
                            break;
                        Analyza.Body.Add(tempBod);
                    }

                }
                // A non-negative result from the least-squares fit counts as success: the table is
                // marked 0xA5, and column 0 of the fitted coefficients is copied into Koef.
                if (Analyza.AproximaceMNC() >= 0)
                {
                    this.TabulkaPlatna = 0xA5;
                    for (int i = 0; i < Analyza.Koef.Length; i++)
                    {
                        this.Koef[i] = (float)Analyza.Koef[i, 0];
                    }
                }
                // The protocol file is read a second time as INI; ValueINI looks up each key in
                // the Identification section first, then in Identifikace.
                IniReader mabf = new IniReader(fileName);
                // A missing key yields "0"; a non-numeric serial number makes UInt32.Parse throw
                // FormatException.
                this.VyrobniCisloTeploty = UInt32.Parse(ValueINI(mabf, "VyrobniCislo", "0"));
                // The range is two space-separated numbers, for example "0 150" gives 0 and 150. A
                // single number leaves tt with one element, and tt[1] then throws.
                string[] tt = ValueINI(mabf, "MericiRozsah", "0 0").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                this.MinMericiRozsah = (float)EntityFabric.GetDoubleSafe(tt[0]);
                this.MaxMericiRozsah = (float)EntityFabric.GetDoubleSafe(tt[1]);
                // Errors are reported through CallOnUserRequest, not thrown, and only after the
                // coefficients and ranges have been assigned. A zero serial number or a file
                // without "[Nastaveni]" produces the message but still yields a constructed
                // object.
                if (this.VyrobniCisloTeploty == 0 || !BOOTSTART)
                {
                    CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.ERROR_FILE_ENCODER));
                    return;
                }
            }

            /// <summary>
            /// An empty string from GetValue counts as absent, so a key that is present but empty
            /// in both sections falls back to defValue.
            /// </summary>
            public string ValueINI(IniReader dictINI, string value, string defValue = "")
            {
                if (dictINI.GetValue("Identification", value) != "") return dictINI.GetValue("Identification", value);
                if (dictINI.GetValue("Identifikace", value) != "") return dictINI.GetValue("Identifikace", value);
                return defValue;
            }
            #region ZjistiHodnotyAnalogTeplota
            /// <summary>
            /// Splits a data line on spaces and turns its second and seventh tokens into a fit
            /// point. Returns the token count, or 0 when the count is not 7, which the caller
            /// treats as the end of the data.
            /// </summary>
            internal int ZjistiHodnotyAnalogTeplotaFloat(ref AnalyzaDatNameSpace.AnalyzaDat.Bod tempBod, char[] vstup, double NormalovyOdporRN)
            {
                //ROZSEKAT NA 7 CASTI
                string[] js = new String(vstup).Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (js.Length != 7)
                    return 0;

                // The reference temperature is scaled from -50..100 onto 0..0xFFFF: 14.21 gives
                // 65535 * 64.21 / 150 ≈ 28053.4, -50 gives 0 and 100 gives 65535.
                tempBod.Etalon = 0xffff * (EntityFabric.GetDoubleSafe(js[1]) - -50) / 150;
                // The last token is a resistance R, converted to 2R / (R + 2 * NormalovyOdporRN);
                // with R = 794.85 and the default 4700 this is 1589.7 / 10194.85 ≈ 0.1559.
                tempBod.Up = 2 * EntityFabric.GetDoubleSafe(js[6]) / (EntityFabric.GetDoubleSafe(js[6]) + 2 * NormalovyOdporRN);
                // Every point gets weight 1 and Ut 0.
                tempBod.Vaha = 1;
                tempBod.Ut = 0;
                return js.Length;
            }
            #endregion
            public override string ToString()
            {
                return "VyrobniCisloTeploty=" + VyrobniCisloTeploty.ToString() +
              ", MinPracovniRozsah=" + MinPracovniRozsah.ToString() +
              ", MaxPracovniRozsah=" + MaxPracovniRozsah.ToString() +
              ", MinMericiRozsah=" + this.MinMericiRozsah.ToString() +
              ", MaxMericiRozsah=" + this.MaxMericiRozsah.ToString() +
              ", Offset=" + this.Offset.ToString() +
              ", Digit=" + this.Digit.ToString() +
              ((this.TabulkaPlatna != 0xa5) ? ", neplatna" : "");
            }
            #endregion
            #region Format BodyTeploty
            /// <summary>
            /// Fce pro vynulovaní vstupů a výstupů
            /// </summary>
            public override void ClearKanaly()
            {
            }
            /// <summary>
            /// Fce pro nastaveni Digit a Offsetu po rekalibraci
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci</param>
            /// <param name="_digit">Digit ze souboru Dostaveni</param>
            /// <param name="_offset">Offset ze souboru Dostaveni</param>
            public override void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset)
            {
                // The analog argument is ignored; the single Digit and Offset pair is returned.
                _digit = Digit;
                _offset = Offset;
            }
            /// <summary>
            /// Fce pro nastaveni Digit a Offsetu po rekalibraci
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci</param>
            /// <param name="_digit">Digit do souboru Dostaveni</param>
            /// <param name="_offset">Offset do souboru Dostaveni</param>
            public override void SetDigitOffset(VELICINADATA analog, float _digit, float _offset)
            {
                // Only the fields change; SUM is recomputed on the next Serialize.
                Digit = _digit;
                Offset = _offset;
            }
            /// <summary>
            /// Fce pro získani platných kalibračních dat z UserData do FlashLiteRam
            /// </summary>
            /// <param name="analog">Analogovy objekt ke kalibraci, pokud není určen, jsou to data do pole Data</param>
            /// <param name="AdresaRAM">Přidelená adresa v RAM</param>
            /// <returns>Vrací platná data UserData pro Flash Lite</returns>
            public override byte[] KalibData(VELICINADATA analog, ref ushort AdresaRAM)
            {
                // Serializing first sets TabulkaPlatna to 0xA5 and recomputes SUM, so the returned
                // bytes always carry a fresh checksum.
                MemoryStream ms = this.Serialize();
                BinaryReader b = new BinaryReader(ms);
                // 0x2E = 46 is the payload offset of Offset. Adding 2 for the length word gives
                // stream offset 48, and the 10 bytes read from there cover Offset (4), Digit (4)
                // and SUM (2).
                AdresaRAM = 0x2e;
                b.BaseStream.Position = AdresaRAM + 2;//S Délkou
                return b.ReadBytes(10);
            }
            public override byte AdresaCidla(VELICINADATA analog)
            {
                // Under a HWOPTIONMELCOR2 parent the address is shifted by 2, so input 1 gives 3.
                // With a null Parent the comparison is false and the input number is returned
                // unchanged.
                if (analog.Parent?.Typ == Enums.TYP.HWOPTIONMELCOR2) return (byte)(analog.Vstup + 2);//Digitální filtr
                return analog.Vstup;
            }
            public override uint AdresaActual(VELICINADATA analog)
            {
                throw new Exception("Function AdresaActual is not implemented in class " + this.GetType().Name);
            }
            #endregion
            #region Zarovnávaní pole Data
            /// <summary>
            /// Zarovná parametry podle pole Data
            /// </summary>
            #pragma warning disable IDE1006 // Benennungsstile
            public void Align()
            #pragma warning restore IDE1006 // Benennungsstile
            {
                // Array.Resize keeps the first four coefficients, zero-pads a shorter array, and
                // creates a new array when Koef is null.
                Array.Resize(ref this.Koef, 4);
                EntityFabric.Align(ref Rezerva, 9);
                if (Data == null)
                {
                    Data = new byte[0];
                }
            }
            #endregion
            #region Komunikace s HMI
            #region Serialize nebo Deserialize
            /// <summary>
            /// Čte ze streamu, kde je nastavený Pointer na konkretní místo, kdy chce číst tento objekt
            /// </summary>
            /// <param name="memStream">Stream d objektu</param>
            /// <returns>Vrací Pointer novou pozici v streamu</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Reads the length word into Delka and copies that many following bytes into Data,
                // then returns to StartPosition + 2 and parses the fields from the same bytes.
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                this.Delka = b.ReadUInt16();
                Data = b.ReadBytes(this.Delka);
                memStream.Position = StartPosition + 2;
                this.VyrobniCisloTeploty = b.ReadUInt32();
                this.MinPracovniRozsah = b.ReadSingle();
                this.MaxPracovniRozsah = b.ReadSingle();
                this.MinMericiRozsah = b.ReadSingle();
                this.MaxMericiRozsah = b.ReadSingle();
                for (int i = 0; i < Koef.Length; i++)
                    this.Koef[i] = b.ReadSingle();
                this.Rezerva = b.ReadBytes(9);
                this.TabulkaPlatna = b.ReadByte();
                this.Offset = b.ReadSingle();
                this.Digit = b.ReadSingle();
                this.SUM = b.ReadUInt16();
                // The range StartPosition + 2 to Position - 2 covers the 54 payload bytes before
                // SUM, the same range Serialize sums. A mismatch clears the validity marker
                // instead of throwing.
                if (SUM != ComputeSUM(memStream, StartPosition + 2, memStream.Position - 2))
                {
                    TabulkaPlatna = 0;
                }
                // Delka held the length word; it is now replaced by the bytes consumed including
                // that word, 58 for a full block.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
            /// <summary>
            /// Zapise do streamu objekt
            /// </summary>
            /// <param name="memStream">Stream</param>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Every write marks the table valid, even one that was loaded with a checksum
                // mismatch.
                this.TabulkaPlatna = (byte)0xa5;
                this.Align();
                // The length word is the current Delka; the payload offsets in the comments that
                // follow are counted from just after it.
                b.Write(this.Delka); //0
                b.Write(this.VyrobniCisloTeploty); //0
                b.Write(this.MinPracovniRozsah); //4B
                b.Write(this.MaxPracovniRozsah); //8B
                b.Write(this.MinMericiRozsah); //12B
                b.Write(this.MaxMericiRozsah); //16B
                for (int i = 0; i < Koef.Length; i++)
                    b.Write(this.Koef[i]); //20B
                b.Write(this.Rezerva); //36B = 20 + 16
                b.Write(this.TabulkaPlatna); //45B
                b.Write(this.Offset); //46B
                b.Write(this.Digit); //50B
                // SUM is computed over all payload bytes written so far, from StartPosition + 2 up
                // to the current position, and is written in the same expression.
                b.Write(this.SUM = ComputeSUM(memStream, StartPosition + 2, memStream.Position)); //54B
                this.ZapisDelku(memStream, -2);
                this.Data = new byte[memStream.Position - this.StartPosition];
                memStream.Position = StartPosition + 2;
                memStream.Read(this.Data, 0, Data.Length);
                return memStream;
            }
            #endregion
            #endregion
        }
        #endregion
        #region FLASH_COR2IO
        #region KANAL_AI
        /// <summary>
        /// Popisuje analogovy vstup. Slouží do 40h.[1~4] Flash Cor2. 
        /// </summary>
        public class KANAL_AI : OBJEKTDATA
        {
            /// <summary>
            /// 4 + 4 + 2 = 10 bytes: two floats and one 16-bit value, with no length word and no
            /// Data copy.
            /// </summary>
            [XmlIgnore]
            private const ushort length = 10;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = length;
            public float KorekceOfsetu;
            public float KorekceZisku;
            public ushort TypVstupu;
            #region Constructor
            public KANAL_AI()
            {
            }
            /// <summary>
            /// Konstruktor čte z poděného streamu, který je nastaven na místo, kdy se má deserializovat objekt
            /// </summary>
            /// <param name="memStream">Stream přesně v místě, kdy má být deserializován objekt</param>
            public KANAL_AI(MemoryStream memStream)
            {
                this.Deserialize(memStream);
            }
            public override string ToString()
            {
                return "KorekceOfsetu=" + this.KorekceOfsetu.ToString() +
              ", KorekceZisku=" + this.KorekceZisku.ToString() +
              ", TypVstupu=" + this.TypVstupu.ToString();
            }
            #endregion
            #region Serialize/Deserialize
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Each value passes through a PelmelioConvert helper when read, and Serialize
                // applies the same helper when writing, so both directions use the same
                // conversion.
                KorekceOfsetu = Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(b.ReadSingle());
                this.KorekceZisku = Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(b.ReadSingle());
                this.TypVstupu = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                // Returns the position just after the 10 bytes consumed.
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(this.KorekceOfsetu));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(this.KorekceZisku));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(this.TypVstupu));
                return memStream;
            }
            #endregion
        }
        #endregion
        #region KANAL_AO
        /// <summary>
        /// Popisuje analogovy výstup. Slouží do 40h.[1~4] Flash Cor2. 
        /// </summary>
        public class KANAL_AO : OBJEKTDATA
        {
            [XmlIgnore]
            private const ushort length = 12;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = length;
            public float KorekceOfsetu;
            public float KorekceZisku;
            public ushort KlidovyStav;
            public ushort TypVystupu;
            public KANAL_AO()
            {
            }
            /// <summary>
            /// Konstruktor čte z poděného streamu, který je nastaven na místo, kdy se má deserializovat objekt
            /// </summary>
            /// <param name="memStream">Stream přesně v místě, kdy má být deserializován objekt</param>
            public KANAL_AO(MemoryStream memStream)
            {
                this.Deserialize(memStream);
            }
            public override string ToString()
            {
                return "KorekceOfsetu=" + this.KorekceOfsetu.ToString() +
              ", KorekceZisku=" + this.KorekceZisku.ToString() +
              ", KlidovyStav=" + this.KlidovyStav.ToString() +
              ", TypVystupu=" + this.TypVystupu.ToString();
            }
            #region Serialize/Deserialize
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // The read order must match Serialize: offset correction, gain correction, rest
                // state, output type.
                KorekceOfsetu = Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(b.ReadSingle());
                KorekceZisku = Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(b.ReadSingle());
                KlidovyStav = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                TypVystupu = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(KorekceOfsetu));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodFloat(KorekceZisku));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(this.KlidovyStav));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(this.TypVystupu));
                return memStream;
            }
            #endregion
        }
        #endregion
        #region KANAL_DI
        /// <summary>
        /// Popisuje digitální vstup. Slouží do 40h.[1~4] Flash Cor2. 
        /// </summary>
        public class KANAL_DI : OBJEKTDATA
        {
            [XmlIgnore]
            private const ushort length = 24;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = length;
            [XmlIgnore]
            public ushort Rezerva1;
            [XmlIgnore]
            public ushort Rezerva2;
            /// <summary>
            /// Bit field behind all the bool properties below; several of those properties share a
            /// bit.
            /// </summary>
            public ushort Vlastnosti;
            public double Digit;
            public double Pretoceni;
            public ushort TypVstupu;
            #region Format
            /// <summary>
            /// Bit0 Aktivní 
            /// </summary>
            public bool Bit_Aktivni
            {
                get
                {
                    // Mask 0x0001; Binar_Qc reads and writes the same bit.
                    return Vlastnosti.GetBool(0x00000001);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000001, value);
                }
            }
            /// <summary>
            /// Bit1 Jen kladný smysl(Pro binární vstup zde bude bit trvalý log. 1) – Objem nebude
            ////odečítán při přechodu na tento vstup.
            /// </summary>
            public bool JenKladne
            {
                get
                {
                    // Mask 0x0002. Binar_Vm uses this bit inverted, so setting Binar_Vm to true
                    // clears JenKladne.
                    return Vlastnosti.GetBool(0x00000002);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000002, value);
                }
            }
            /// <summary>
            /// Bit2 Rozlišuje smysl průtoku (Pro zapnution tohoto je nutno mít otevřený
            /// soubor konstant pro parametry "MinMericiRozsah" a "MaxMericiRozsah") 
            /// </summary>
            public bool RozlisujeSmer
            {
                get
                {
                    // Inverted: a clear 0x0004 bit reads as true. Binar_Vc uses the same bit with
                    // the same inversion, so the two always agree. For example, Vlastnosti =
                    // 0x0001 makes Bit_Aktivni, RozlisujeSmer, Binar_Vm and Binar_Vc all true.
                    return !Vlastnosti.GetBool(0x00000004);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000004, !value);
                }
            }
            /// <summary>
            /// Bit3 Záložní režim(Zde je způsob pro vnější MEI A datového modulu /USM/AUX
            /// 0 – MEI A
            /// 1 – USM / AUX
            /// </summary>
            public bool ZaloznyRezim
            {
                get
                {
                    // Mask 0x0008; no other property uses this bit.
                    return Vlastnosti.GetBool(0x00000008);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000008, value);
                }
            }

            public bool Binar_Qc
            {
                get
                {
                    // Same bit as Bit_Aktivni.
                    return Vlastnosti.GetBool(0x00000001);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000001, value);
                }
            }

            public bool Binar_Vm
            {
                get
                {
                    // The inverse of JenKladne, on the same bit.
                    return !Vlastnosti.GetBool(0x00000002);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000002, !value);
                }
            }

            public bool Binar_Vc
            {
                get
                {
                    // Same inverted bit as RozlisujeSmer.
                    return !Vlastnosti.GetBool(0x00000004);
                }
                set
                {
                    Vlastnosti = Vlastnosti.SetBool(0x00000004, !value);
                }
            }
            #endregion
            public KANAL_DI()
            {
            }
            /// <summary>
            /// Konstruktor čte z poděného streamu, který je nastaven na místo, kdy se má deserializovat objekt
            /// </summary>
            /// <param name="memStream">Stream přesně v místě, kdy má být deserializován objekt</param>
            public KANAL_DI(MemoryStream memStream)
            {
                this.Deserialize(memStream);
            }
            public override string ToString()
            {
                return "Vlastnosti=" + this.Vlastnosti.ToString() +
              ", Digit=" + this.Digit.ToString() +
              ", Pretoceni=" + this.Pretoceni.ToString() +
              ", TypVstupu=" + this.TypVstupu.ToString();
            }
            #region Serialize/Deserialize
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader b = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // The reserved words are read and kept, but Serialize always writes them as 0.
                this.Rezerva1 = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                this.Rezerva2 = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                this.Vlastnosti = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                // Digit and Pretoceni are 8-byte doubles, unlike the float fields of the AI and AO
                // records.
                this.Digit = Obvivo.Comms.Core.PelmelioConvert.ProhodDouble(b.ReadDouble());
                this.Pretoceni = Obvivo.Comms.Core.PelmelioConvert.ProhodDouble(b.ReadDouble());
                this.TypVstupu = Obvivo.Comms.Core.PelmelioConvert.ProhodShort(b.ReadUInt16());
                return memStream.Position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter b = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // The reserved words are cleared before writing, so a non-zero value that was
                // loaded is not written back.
                Rezerva1 = 0;
                Rezerva2 = 0;
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(Rezerva1));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(Rezerva2));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(this.Vlastnosti));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodDouble(this.Digit));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodDouble(this.Pretoceni));
                b.Write(Obvivo.Comms.Core.PelmelioConvert.ProhodShort(this.TypVstupu));
                return memStream;
            }
            #endregion
        }
        #endregion
        #endregion
    }
	#endregion
}
