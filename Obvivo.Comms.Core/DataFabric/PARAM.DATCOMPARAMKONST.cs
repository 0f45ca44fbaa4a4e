/*
 * Binary layouts for parameter records: each class maps its fields to a fixed byte sequence.
 * Serialize writes that sequence with BinaryWriter, and Deserialize reads it back in the same
 * order with BinaryReader. Most of the classes set Delka to the number of bytes written or read.
 * Text fields live in fixed-length byte arrays, shown as strings with NUL characters trimmed, and
 * the Align methods reset those arrays to their layout lengths where they are called. DIAGNOSTIKA
 * and DIAG_HISTORIE are arrays of PRVEKDIAGNOSTIKY items laid back to back. ADRESATYPCISLO pairs a
 * raw 32-bit value with an optional tree object that its lookup methods find by searching the
 * owning tree.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// PARAM.DATCOMPARAM samostatné param
        /// </summary>
        public partial class DATCOMPARAM : EntityFabric
        {
            /// <summary>
            /// DATCOMPARAM Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>       
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Every parameter is written in one fixed order using BinaryWriter's little-endian
                // encodings, so the sequence of Write calls below is the byte layout. Reordering a
                // call, adding one or changing a member's type moves every later offset. The
                // writer is not disposed, because disposing a BinaryWriter also closes the
                // MemoryStream the caller goes on using.
                BinaryWriter bw;
                bw = new BinaryWriter(memStream);
                // StartPosition marks where this record begins, so Delka can be measured as the
                // distance written instead of assuming the stream starts at zero.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align is called before any field is written, in the same place as in
                // DATCOMPARAMKONST, where Align hands each fixed byte array and its layout length
                // to the base helper.
                Align();
                bw.Write(PIC);
                bw.Write(Tlak1ArchOkPerioda);
                bw.Write(Tlak1ArchStatPerioda);
                bw.Write(Tlak2ArchOkPerioda);
                bw.Write(Tlak2ArchStatPerioda);
                bw.Write(TeplArchOkPerioda);
                bw.Write(TeplArchStatPerioda);
                bw.Write(Tlak1MinCas);
                bw.Write(Tlak1MaxCas);
                bw.Write(Tlak2MinCas);
                bw.Write(Tlak2MaxCas);
                bw.Write(TeplMinCas);
                bw.Write(TeplMaxCas);
                bw.Write(Impuls1StavPerioda);
                bw.Write(Impuls1PrutPerioda);
                bw.Write(Impuls2StavPerioda);
                bw.Write(Impuls2PrutPerioda);
                bw.Write(Tlak1MinHodnota);
                bw.Write(Tlak1MaxHodnota);
                bw.Write(Tlak1GradHodnota);
                bw.Write(Tlak2MinHodnota);
                bw.Write(Tlak2MaxHodnota);
                bw.Write(Tlak2GradHodnota);
                bw.Write(TeplMinHodnota);
                bw.Write(TeplMaxHodnota);
                bw.Write(Impuls1MinHodnota);
                bw.Write(Impuls1MaxHodnota);
                bw.Write(Impuls2MinHodnota);
                bw.Write(Impuls2MaxHodnota);
                bw.Write(Tlak1Max2Hodnota);
                bw.Write(Tlak1Min2Hodnota);
                bw.Write(Tlak2Max2Hodnota);
                bw.Write(Tlak2Min2Hodnota);
                bw.Write(GradientP1);
                bw.Write(GradientP2);
                bw.Write(PlynHod);
                bw.Write(free1);
                // Where a member here is a byte array, Write emits exactly its current elements
                // with no length prefix, so the array's size alone decides the space it takes and
                // every offset after it.
                bw.Write(Tlak1NazevRaw);
                bw.Write(Tlak1JednotkaRaw);
                bw.Write(Tlak1Digit);
                bw.Write(Tlak2NazevRaw);
                bw.Write(Tlak2JednotkaRaw);
                bw.Write(Tlak2Digit);
                bw.Write(TeplNazevRaw);
                bw.Write(TeplJednotkaRaw);
                bw.Write(TeplOffset);
                bw.Write(TeplDigit);
                bw.Write(Impuls2DigitPrut);
                bw.Write(Impuls1NazevPrutRaw);
                bw.Write(Impuls1JednotkaPrutRaw);
                bw.Write(Impuls1Digit);
                bw.Write(free2);
                bw.Write(Impuls1DigitPrut);
                bw.Write(flags);
                bw.Write(Tlak1Offset);
                bw.Write(Tlak2Offset);
                bw.Write(SpustRychl);
                bw.Write(statAlarm);
                bw.Write(AtmTlak);
                bw.Write(Vyska);
                bw.Write(NormTepl);
                bw.Write(NormTlak);
                bw.Write(PrepImp);
                bw.Write(unused);
                bw.Write(Chksum);
                bw.Write(Impuls2JednotkaRaw);
                bw.Write(Impuls2NazevPrutRaw);
                bw.Write(Impuls2JednotkaPrutRaw);
                bw.Write(Impuls2Digit);
                bw.Write(free3);
                bw.Write(Bin1NazevRaw);
                bw.Write(Bin2NazevRaw);
                bw.Write(Bin3NazevRaw);
                bw.Write(Bin4NazevRaw);
                bw.Write(Bin5NazevRaw);
                bw.Write(Bin6NazevRaw);
                bw.Write(Bin7NazevRaw);
                bw.Write(Bin8NazevRaw);
                bw.Write(Bin);
                bw.Write(Out1Koef);
                bw.Write(Out2Koef);
                bw.Write(Analog1);
                bw.Write(Analog1Min);
                bw.Write(Analog1Max);
                bw.Write(Analog2);
                bw.Write(Analog2Min);
                bw.Write(Analog2Max);
                bw.Write(VyrobniCisloTeplotyRaw);
                bw.Write(free4);
                bw.Write(Pretoceni);
                bw.Write(Impuls1JednotkaRaw);
                bw.Write(Impuls1Vystup);
                bw.Write(Impuls2Vystup);
                bw.Write(Chksum1);
                bw.Write(CisloStaniceRaw);
                bw.Write(AdresaVSiti);
                bw.Write(Port);
                bw.Write(JazykPar);
                bw.Write(JazykEldat);
                bw.Write(Master);
                bw.Write(RychlostRS232);
                bw.Write(RychlostProud);
                bw.Write(RychlostIR);
                bw.Write(RychlostIrDa);
                bw.Write(ModeVystImp);
                bw.Write(KZ1VytRaw);
                bw.Write(KZ1InicRaw);
                bw.Write(Tlak1DigitPrep);
                bw.Write(Tlak1OfsPrep);
                bw.Write(Tlak2DigitPrep);
                bw.Write(KZ2VytRaw);
                bw.Write(KZ2InicRaw);
                bw.Write(Tlak2OfsPrep);
                bw.Write(TeplDigitPrep);
                bw.Write(TeplOfsPrep);
                bw.Write(RS2321);
                bw.Write(RS232VytRaw);
                bw.Write(RS232InicRaw);
                bw.Write(RS232PrechodRaw);
                bw.Write(SluzbaImp1);
                bw.Write(SluzbaImp2);
                bw.Write(Impuls1NazevRaw);
                bw.Write(Impuls2NazevRaw);
                bw.Write(KZ);
                bw.Write(SerSleep);
                bw.Write(AlarmRepeat);
                bw.Write(AlarmTimeout);
                bw.Write(AlarmAdresa);
                bw.Write(AlarmPort);
                bw.Write(KompRaw);
                bw.Write(unused1);
                bw.Write(Chksum2);

                // Delka becomes the number of bytes this call wrote; for example, StartPosition
                // 100 and a final Position 260 give 160. The ushort cast wraps for records of
                // 65536 bytes or more.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        /// <summary>
        /// PARAM.DATCOMPARAMKONST samostatné param z EEPROM-s s konstantami
        /// </summary>
        public class DATCOMPARAMKONST : EntityFabric
        {

            #region Serializable
            /// <summary>
            /// Public fields without XmlIgnore are what XmlSerializer writes out, while the binary
            /// layout uses every field in the order Serialize lists them.
            /// </summary>
            public byte Tlak1TypCidla;
            public byte Tlak2TypCidla;
            #endregion

            /// <summary>
            /// The raw arrays are kept out of XML by XmlIgnore but remain part of the binary
            /// layout; the four VyrobniCislo arrays reach XML through their string properties
            /// instead.
            /// </summary>
            [XmlIgnore()]
            public byte[] VyrobniCisloEldatuRaw = new byte[13];
            [XmlIgnore()]
            public byte[] VyrobniCisloTlaku1Raw = new byte[13];
            [XmlIgnore()]
            public byte[] VyrobniCisloTlaku2Raw = new byte[13];
            [XmlIgnore()]
            public byte[] VyrobniCisloBaterieRaw = new byte[13];
            /// <summary>
            /// Opaque byte blocks keep the floats that follow at fixed offsets; their bytes are
            /// only read, resized by Align and written back, never interpreted here.
            /// </summary>
            [XmlIgnore()]
            public byte[] Nepotrebne1 = new byte[11];

            #region Serializable
            public float DolniKrajCidlaTlaku1;
            public float HorniKrajCidlaTlaku1;
            public float DolniKrajCidlaTeploty;
            #endregion

            [XmlIgnore()]
            public byte[] Nepotrebne2 = new byte[14];

            #region Serializable
            public float DolniKrajCidlaTlaku2;
            public float HorniKrajCidlaTlaku2;
            public float HorniKrajCidlaTeploty;
            #endregion

            [XmlIgnore()]
            public byte[] Nepotrebne = new byte[56];

            #region Serializable
            public byte TeplTypCidla;

            /// <summary>
            /// DATCOMPARAMKONST Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>       
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The write order must match Deserialize exactly: 4×13 VyrobniCislo bytes, two
                // single bytes, 11 filler bytes, three floats (12), 14 filler bytes, three floats
                // (12), 56 filler bytes and one byte, so 52+2+11+12+14+12+56+1 = 160, matching
                // Delka's default.
                BinaryWriter bw;
                bw = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                // Align hands each array and its layout length to the base helper before writing;
                // the 160-byte total holds only while each array has exactly that length.
                Align();
                bw.Write(VyrobniCisloEldatuRaw);
                bw.Write(VyrobniCisloTlaku1Raw);
                bw.Write(VyrobniCisloTlaku2Raw);
                bw.Write(VyrobniCisloBaterieRaw);
                bw.Write(Tlak1TypCidla);
                bw.Write(Tlak2TypCidla);
                bw.Write(Nepotrebne1);
                bw.Write(DolniKrajCidlaTlaku1);
                bw.Write(HorniKrajCidlaTlaku1);
                bw.Write(DolniKrajCidlaTeploty);
                bw.Write(Nepotrebne2);
                bw.Write(DolniKrajCidlaTlaku2);
                bw.Write(HorniKrajCidlaTlaku2);
                bw.Write(HorniKrajCidlaTeploty);
                bw.Write(Nepotrebne);
                bw.Write(TeplTypCidla);

                // For a complete record this stores 160, the bytes written since StartPosition.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
            #endregion

            /// <summary>
            /// Serializable DATCOMPARAMKONST
            /// </summary>
            public DATCOMPARAMKONST() : base() { }

            /// <summary>
            /// Serializable DATCOMPARAMKONST
            /// </summary>
            /// <param name="memStream">memoryStream pro Deserializaci z</param>       
            public DATCOMPARAMKONST(MemoryStream memStream) : base(memStream) { }

            /// <summary>
            /// Serializable DATCOMPARAMKONST
            /// </summary>
            /// <param name="Buffer">Buffer pro Deserializaci z</param>       
            /// <param name="Offset">Offset v Bufferu od kterého se Deserializuje</param>      
            public DATCOMPARAMKONST(byte[] Buffer, int Offset) : base(Buffer, Offset) { }

            /// <summary>
            /// UDelkaStavu délka Stavu v byte včetně hlavičky EntityFabric
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 160;

            /// <summary>
            /// VyrobniCisloEldatu VyrobniCisloEldatu jako string
            /// </summary>
            public string VyrobniCisloEldatu
            {
                // The 13 raw bytes are decoded as UTF-8 and NUL characters are trimmed from both
                // ends (new char() is '\0'), so the bytes of "AB12" followed by nine zeros read as
                // "AB12". NULs or spaces inside the text are kept.
                get { return System.Text.Encoding.UTF8.GetString(VyrobniCisloEldatuRaw).Trim(new char()); }
                // The array is passed by value, so StringToArray can change only its contents and
                // cannot swap the field for an array of another length.
                set { StringToArray(value, VyrobniCisloEldatuRaw); }
            }

            /// <summary>
            /// VyrobniCisloTlaku1 VyrobniCisloTlaku1 jako string
            /// </summary>
            public string VyrobniCisloTlaku1
            {
                // Uses the same NUL-trimmed UTF-8 decode and in-place write as VyrobniCisloEldatu,
                // applied to VyrobniCisloTlaku1Raw.
                get { return System.Text.Encoding.UTF8.GetString(VyrobniCisloTlaku1Raw).Trim(new char()); }
                set { StringToArray(value, VyrobniCisloTlaku1Raw); }
            }

            /// <summary>
            /// VyrobniCisloTlaku2 VyrobniCisloTlaku2 jako string
            /// </summary>
            public string VyrobniCisloTlaku2
            {
                // Uses the same NUL-trimmed UTF-8 decode and in-place write as VyrobniCisloEldatu,
                // applied to VyrobniCisloTlaku2Raw.
                get { return System.Text.Encoding.UTF8.GetString(VyrobniCisloTlaku2Raw).Trim(new char()); }
                set { StringToArray(value, VyrobniCisloTlaku2Raw); }
            }

            /// <summary>
            /// VyrobniCisloBaterie VyrobniCisloBaterie jako string
            /// </summary>
            public string VyrobniCisloBaterie
            {
                // Uses the same NUL-trimmed UTF-8 decode and in-place write as VyrobniCisloEldatu,
                // applied to VyrobniCisloBaterieRaw.
                get { return System.Text.Encoding.UTF8.GetString(VyrobniCisloBaterieRaw).Trim(new char()); }
                set { StringToArray(value, VyrobniCisloBaterieRaw); }
            }

            /// <summary>
            /// vraceni prevedenych dat v Human Readble format
            /// </summary>       
            /// <returns>Return v Human Readble format</returns>
            public override string ToString()
            {
                // Shows only the four decoded VyrobniCislo strings; the floats, the single bytes
                // and the filler blocks are left out.
                return "VyrobniCisloEldatu=" + this.VyrobniCisloEldatu
                    + ", VyrobniCisloTlaku1=" + this.VyrobniCisloTlaku1
                    + ", VyrobniCisloTlaku2=" + this.VyrobniCisloTlaku2
                    + ", VyrobniCisloBaterie=" + this.VyrobniCisloBaterie;
            }

            /// <summary>
            /// Zarovnavac
            /// </summary>
            public void Align()
            {
                // Each length here must match the field initializers and the offsets Deserialize
                // relies on; changing one without the others moves every field after it.
                Align(ref VyrobniCisloEldatuRaw, 13);
                Align(ref VyrobniCisloTlaku1Raw, 13);
                Align(ref VyrobniCisloTlaku2Raw, 13);
                Align(ref VyrobniCisloBaterieRaw, 13);
                Align(ref Nepotrebne1, 11);
                Align(ref Nepotrebne2, 14);
                Align(ref Nepotrebne, 56);
            }

            /// <summary>
            /// DATCOMPARAMKONST Deserializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Deserializaci z</param>       
            /// <returns>Délka Stavu v byte včetně hlavičky EntityFabric</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Reads fields in exactly the order Serialize writes them. Each ReadBytes count
                // comes from the current array length after Align, and the returned array replaces
                // the field. If the stream ends early, ReadBytes returns fewer bytes and leaves a
                // shorter array, while ReadByte and ReadSingle throw EndOfStreamException.
                BinaryReader br;
                br = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                VyrobniCisloEldatuRaw = br.ReadBytes(VyrobniCisloEldatuRaw.Length);
                VyrobniCisloTlaku1Raw = br.ReadBytes(VyrobniCisloTlaku1Raw.Length);
                VyrobniCisloTlaku2Raw = br.ReadBytes(VyrobniCisloTlaku2Raw.Length);
                VyrobniCisloBaterieRaw = br.ReadBytes(VyrobniCisloBaterieRaw.Length);
                Tlak1TypCidla = br.ReadByte();
                Tlak2TypCidla = br.ReadByte();
                Nepotrebne1 = br.ReadBytes(Nepotrebne1.Length);
                DolniKrajCidlaTlaku1 = br.ReadSingle();
                HorniKrajCidlaTlaku1 = br.ReadSingle();
                DolniKrajCidlaTeploty = br.ReadSingle();
                Nepotrebne2 = br.ReadBytes(Nepotrebne2.Length);
                DolniKrajCidlaTlaku2 = br.ReadSingle();
                HorniKrajCidlaTlaku2 = br.ReadSingle();
                HorniKrajCidlaTeploty = br.ReadSingle();
                Nepotrebne = br.ReadBytes(Nepotrebne.Length);
                TeplTypCidla = br.ReadByte();

                // Delka records the bytes consumed, 160 for a complete record. The return value is
                // the absolute stream position, which equals Delka only when reading began at
                // position zero.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }
        }

        /// <summary>
        /// Položka Historie diagnostiky 
        /// </summary>
        [Serializable()]
        public class DIAGNOSTIKA : EntityFabric
        {

            public UInt32 CasNulovani;
            public UInt32 Flags;
            /// <summary>
            /// The array has twenty slots; Align restores that count, and both serializers walk the
            /// whole array, so after Align the record holds twenty items.
            /// </summary>
            public PARAM.PRVEKDIAGNOSTIKY[] PrvekDiagnostiky = new PARAM.PRVEKDIAGNOSTIKY[20];

            /// <summary>
            /// UDelkaStavu délka Stavu v byte včetně hlavičky EntityFabric
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 168;

            /// <summary>
            /// DIAGNOSTIKA konstruktor
            /// </summary>
            public DIAGNOSTIKA() : base() { }

            /// <summary>
            /// DIAGNOSTIKA konstruktor
            /// </summary>
            /// <param name="memStream">memStream kde je DIAGNOSTIKA</param>       
            /// <param name="AdresaDatBase">AdresaDatBase kde je DIAGNOSTIKA v paměti</param>      
            public DIAGNOSTIKA(MemoryStream memStream, UInt32 AdresaDatBase = 0) : base(memStream, AdresaDatBase) { }

            /// <summary>
            /// vraceni prevedenych dat v Human Readble format
            /// </summary>       
            /// <returns>Return v Human Readble format</returns>
            public override string ToString()
            {
                // Only the first four items are listed. The ?. operator turns an unfilled slot
                // into empty text instead of throwing.
                return "CasNulovani:" + this.CasNulovani.ToString() + ", Flags:" + this.Flags.ToString() + ", PrvekDiagnostiky (" + this.PrvekDiagnostiky[0]?.ToString() + ", " + this.PrvekDiagnostiky[1]?.ToString() + ", " + this.PrvekDiagnostiky[2]?.ToString() + ", " + this.PrvekDiagnostiky[3]?.ToString() + ")";
            }


            /// <summary>
            /// Zarovnavac
            /// </summary>
            public void Align()
            {
                // A null array also passes this test, because null?.Length compared with 20 is
                // true, and Array.Resize then creates a new 20-element array. A longer array is
                // cut to its first 20 items and a shorter one is padded with nulls; no placeholder
                // items are created here.
                if(PrvekDiagnostiky?.Length != 20)
                {
                    Array.Resize(ref PrvekDiagnostiky, 20);
                }

            }

            /// <summary>
            /// DIAGNOSTIKA Deserializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Deserializaci z</param>       
            /// <returns>Délka Stavu v byte včetně hlavičky EntityFabric</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // Reads the two UInt32 fields (8 of the 168 bytes), then builds all twenty items
                // from the same stream one after another, so items sit in the stream in array
                // order. Delka is not recomputed here.
                BinaryReader br;
                br = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                CasNulovani = br.ReadUInt32();
                Flags = br.ReadUInt32();
                for(int i = 0; i < PrvekDiagnostiky.Length;++i)
                {
                    // Every slot gets a freshly built item, so earlier contents are discarded; the
                    // second constructor argument is 0 for each item.
                    PrvekDiagnostiky[i] = new PARAM.PRVEKDIAGNOSTIKY(memStream, 0);
                }
                return memStream.Position;
            }

            /// <summary>
            /// EntityFabric Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Writes the two header fields, then calls each item's own Serialize at the
                // current stream position; StartPosition, TimeStamp and Delka are left as they
                // were. Every slot must hold an item, for example one filled by Deserialize,
                // because this class's Align fixes only the count.
                System.IO.BinaryWriter br;
                br = new System.IO.BinaryWriter(memStream);

                Align();

                br.Write(CasNulovani);
                br.Write(Flags);
                for (int i = 0; i < PrvekDiagnostiky.Length; ++i)
                {
                    PrvekDiagnostiky[i].Serialize(memStream);
                }

                return memStream;
            }
        }

        /// <summary>
        /// Položka Historie diagnostiky 
        /// </summary>
        [Serializable()]
        public class DIAG_HISTORIE : EntityFabric
        {
            /// <summary>
            /// DIAG_HISTORIE HISTORIEDIAGNOSTIKY
            /// </summary>
            public const int HLOUBKA_HISTORIEDIAGNOSTIKY = 5;
            /// <summary>
            /// Five slots, the same number as HLOUBKA_HISTORIEDIAGNOSTIKY; Align and both
            /// serializers work over this array's length.
            /// </summary>
            public PARAM.PRVEKDIAGNOSTIKY[] HistZaznam = new PARAM.PRVEKDIAGNOSTIKY[5];

            /// <summary>
            /// UDelkaStavu délka Stavu v byte včetně hlavičky EntityFabric
            /// </summary>
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 40;

            /// <summary>
            /// DIAG_HISTORIE konstruktor
            /// </summary>
            public DIAG_HISTORIE() : base()
            {
                // Calling Align here fills all five slots with default items, so a new instance
                // can be printed or serialized without null entries.
                Align();
            }

            /// <summary>
            /// DIAG_HISTORIE konstruktor
            /// </summary>
            /// <param name="memStream">memoryStream pro Deserializaci z</param>       
            /// <param name="AdresaDatBase">AdresaDatBase kde je DIAG_HISTORIE v paměti</param>      
            public DIAG_HISTORIE(MemoryStream memStream, UInt32 AdresaDatBase = 0) : base(memStream, AdresaDatBase)
            {

            }

            /// <summary>
            /// vraceni prevedenych dat v Human Readble format
            /// </summary>       
            /// <returns>Return v Human Readble format</returns>
            public override string ToString()
            {
                // Joins the five items with ", "; an empty slot adds empty text.
                return this.HistZaznam[0]?.ToString() + ", " + this.HistZaznam[1]?.ToString() + ", " + this.HistZaznam[2]?.ToString() + ", " + this.HistZaznam[3]?.ToString() + ", " + this.HistZaznam[4]?.ToString();
            }


            /// <summary>
            /// Zarovnavac
            /// </summary>
            public void Align()
            {
                // Restores exactly five slots, creating the array if it is null, then fills every
                // null slot with a default item while keeping existing ones. After Align every
                // slot therefore holds an item.
                if (HistZaznam?.Length != 5)
                {
                    Array.Resize(ref this.HistZaznam, 5);
                }

                for (int i = 0; i < this.HistZaznam.Length; ++i)
                {
                    if (this.HistZaznam[i] == null)
                    {
                        this.HistZaznam[i] = new PARAM.PRVEKDIAGNOSTIKY();
                    }
                }

            }

            /// <summary>
            /// EntityFabric Deserializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Deserializaci z</param>       
            /// <returns>Délka Stavu v byte včetně hlavičky EntityFabric</returns>
            public override long Deserialize(MemoryStream memStream)
            {
                // No reader is created here: each of the five slots is replaced by an item built
                // from the stream in turn. Delka keeps its default of 40 because it is not
                // recomputed.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();
                for (int i = 0; i < this.HistZaznam.Length; ++i)
                {
                    this.HistZaznam[i] = new PARAM.PRVEKDIAGNOSTIKY(memStream, 0);
                }
                return memStream.Position;
            }

            /// <summary>
            /// EntityFabric Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {

                // Align runs first so every slot holds an item. Each item then writes itself at
                // the current position, with nothing written before or between them.
                Align();

                for (int i = 0; i < this.HistZaznam.Length; ++i)
                {
                    this.HistZaznam[i].Serialize(memStream);
                }
                return memStream;
            }
        }

        /// <summary>
        /// A fixed 83-byte parameter record whose field declarations, Deserialize and Serialize all
        /// follow the same order, with multi-byte values in BinaryWriter's little-endian form.
        /// </summary>
        public class paramDresserMC2 : EntityFabric
        {
            public byte MeterType;
            public byte MeterSize;
            /// <summary>
            /// Eight bytes of text, reached in XML through MeterDisplay. PressureUnitsLCDLabelRaw
            /// below has no XmlIgnore, so its bytes go to XML alongside the PressureUnitsLCDLabel
            /// string.
            /// </summary>
            [XmlIgnore()]
            public byte[] MeterDisplayRaw = new byte[8];
            public byte MeterDisplayOnOff;
            public UInt32 ResolutionPerUnitVolumeLong;
            public UInt16 ResolutionPerUnitVolumeShort;
            public byte MeterVolumeUnits;
            public byte PulsesPerMeterResolution;
            public byte FlowSense;
            public byte TemperatureUnits;
            public float BaseTemperature;
            public byte TemperatureMode;
            public float FixedTemperature;
            public byte PressureUnits;
            public float BasePressure;
            public float AtmosphericPressure;
            public float PressureFactor;
            public float FixedPressure;
            public byte PressureMode;
            public float FixedSupercompressibility;
            public byte CorrectedMultiplier;
            public byte UncorrectedMultiplier;
            public UInt16 CorrectedTelemetryScaling;
            public UInt16 UncorrectedTelemetryScaling;
            public byte SupercompressibilityMode;
            public float PressureUnitsConversion;
            public byte PressureUnitsDecimalPlaces;
            public byte PressureUnitsDisplayPosition;
            public byte[] PressureUnitsLCDLabelRaw = new byte[3];
            public byte OutputTerminalMode;
            public byte OutputTerminalPolarity;
            public int MaximumDailyConsumption;
            public UInt32 DailyConsumptionStartTime;
            public byte TelemetryTerminalSelectionEnable;
            public byte TelemetryCorrectedTerminals;
            public byte TelemetryUncorrectedTerminals;
            public byte TelemetryFaultTerminals;
            public byte TrimTableType;
            /// <summary>
            /// 83 is the byte total of the fields above: the first three (1+1+8) end at offset 10,
            /// and TrimTableType is the byte at offset 82.
            /// </summary>
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 83;
            public paramDresserMC2() : base()
            {
            }
            public paramDresserMC2(MemoryStream memStream) : base(memStream)
            {
            }
            public paramDresserMC2(byte[] Buffer, int Offset) : base(Buffer, Offset)
            {
            }
            public string MeterDisplay
            {
                // The raw bytes are decoded as UTF-8 with NUL characters trimmed from both ends;
                // the setter below writes into the existing array without changing its length.
                get { return System.Text.Encoding.UTF8.GetString(MeterDisplayRaw).Trim(new char()); }
                set { StringToArray(value, MeterDisplayRaw); }
            }
            public string PressureUnitsLCDLabel
            {
                get { return System.Text.Encoding.UTF8.GetString(PressureUnitsLCDLabelRaw).Trim(new char()); }
                set { StringToArray(value, PressureUnitsLCDLabelRaw); }
            }
            /// <summary>
            /// Neither Serialize nor Deserialize calls this method, so callers must keep
            /// MeterDisplayRaw at 8 bytes and PressureUnitsLCDLabelRaw at 3 bytes, or the record
            /// length and every later offset shift.
            /// </summary>
            public void Align()
            {
                Align(ref MeterDisplayRaw, 8);
                Align(ref PressureUnitsLCDLabelRaw, 3);
            }
            public override long Deserialize(MemoryStream memStream)
            {
                // Reads in the declared order without calling Align first, so each ReadBytes count
                // is whatever length the array has at that moment. A short stream makes ReadBytes
                // return fewer bytes, and the other reads throw EndOfStreamException.
                BinaryReader br;
                br = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                MeterType = br.ReadByte();
                MeterSize = br.ReadByte();
                MeterDisplayRaw = br.ReadBytes(MeterDisplayRaw.Length);
                MeterDisplayOnOff = br.ReadByte();
                ResolutionPerUnitVolumeLong = br.ReadUInt32();
                ResolutionPerUnitVolumeShort = br.ReadUInt16();
                MeterVolumeUnits = br.ReadByte();
                PulsesPerMeterResolution = br.ReadByte();
                FlowSense = br.ReadByte();
                TemperatureUnits = br.ReadByte();
                BaseTemperature = br.ReadSingle();
                TemperatureMode = br.ReadByte();
                FixedTemperature = br.ReadSingle();
                PressureUnits = br.ReadByte();
                BasePressure = br.ReadSingle();
                AtmosphericPressure = br.ReadSingle();
                PressureFactor = br.ReadSingle();
                FixedPressure = br.ReadSingle();
                PressureMode = br.ReadByte();
                FixedSupercompressibility = br.ReadSingle();
                CorrectedMultiplier = br.ReadByte();
                UncorrectedMultiplier = br.ReadByte();
                CorrectedTelemetryScaling = br.ReadUInt16();
                UncorrectedTelemetryScaling = br.ReadUInt16();
                SupercompressibilityMode = br.ReadByte();
                PressureUnitsConversion = br.ReadSingle();
                PressureUnitsDecimalPlaces = br.ReadByte();
                PressureUnitsDisplayPosition = br.ReadByte();
                PressureUnitsLCDLabelRaw = br.ReadBytes(PressureUnitsLCDLabelRaw.Length);
                OutputTerminalMode = br.ReadByte();
                OutputTerminalPolarity = br.ReadByte();
                MaximumDailyConsumption = br.ReadInt32();
                DailyConsumptionStartTime = br.ReadUInt32();
                TelemetryTerminalSelectionEnable = br.ReadByte();
                TelemetryCorrectedTerminals = br.ReadByte();
                TelemetryUncorrectedTerminals = br.ReadByte();
                TelemetryFaultTerminals = br.ReadByte();
                TrimTableType = br.ReadByte();

                // Delka becomes the bytes consumed, 83 when both arrays have their layout lengths;
                // the method returns the absolute stream position, not that length.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// EntityFabric Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The writes mirror Deserialize one for one; any change to one method's order must
                // be made in the other, or records read back with shifted fields.
                BinaryWriter bw;
                bw = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                bw.Write(MeterType);
                bw.Write(MeterSize);
                bw.Write(MeterDisplayRaw);
                bw.Write(MeterDisplayOnOff);
                bw.Write(ResolutionPerUnitVolumeLong);
                bw.Write(ResolutionPerUnitVolumeShort);
                bw.Write(MeterVolumeUnits);
                bw.Write(PulsesPerMeterResolution);
                bw.Write(FlowSense);
                bw.Write(TemperatureUnits);
                bw.Write(BaseTemperature);
                bw.Write(TemperatureMode);
                bw.Write(FixedTemperature);
                bw.Write(PressureUnits);
                bw.Write(BasePressure);
                bw.Write(AtmosphericPressure);
                bw.Write(PressureFactor);
                bw.Write(FixedPressure);
                bw.Write(PressureMode);
                bw.Write(FixedSupercompressibility);
                bw.Write(CorrectedMultiplier);
                bw.Write(UncorrectedMultiplier);
                bw.Write(CorrectedTelemetryScaling);
                bw.Write(UncorrectedTelemetryScaling);
                bw.Write(SupercompressibilityMode);
                bw.Write(PressureUnitsConversion);
                bw.Write(PressureUnitsDecimalPlaces);
                bw.Write(PressureUnitsDisplayPosition);
                bw.Write(PressureUnitsLCDLabelRaw);
                bw.Write(OutputTerminalMode);
                bw.Write(OutputTerminalPolarity);
                bw.Write(MaximumDailyConsumption);
                bw.Write(DailyConsumptionStartTime);
                bw.Write(TelemetryTerminalSelectionEnable);
                bw.Write(TelemetryCorrectedTerminals);
                bw.Write(TelemetryUncorrectedTerminals);
                bw.Write(TelemetryFaultTerminals);
                bw.Write(TrimTableType);

                // Delka becomes 83 when the arrays have their expected sizes; a 10-byte
                // MeterDisplayRaw, for example, would make it 85.
                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        /// <summary>
        /// A three-byte record. Delka starts at 83 and becomes 3 once Deserialize or Serialize
        /// runs, because both recompute it from the stream positions.
        /// </summary>
        public class param2DresserMC2 : EntityFabric
        {
            public byte GaugeOrAbsolute;
            public byte PressureRange;
            public byte WiegangOrStandard;
            [XmlIgnore()]
            public override ushort Delka { get; internal set; } = 83;
            public param2DresserMC2() : base()
            {
            }
            public param2DresserMC2(MemoryStream memStream) : base(memStream)
            {
            }
            public param2DresserMC2(byte[] Buffer, int Offset) : base(Buffer, Offset)
            {
            }
            /// <summary>
            /// Reads the three single bytes in declared order; ReadByte throws EndOfStreamException
            /// if the stream ends first.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader br;
                br = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                GaugeOrAbsolute = br.ReadByte();
                PressureRange = br.ReadByte();
                WiegangOrStandard = br.ReadByte();

                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream.Position;
            }

            /// <summary>
            /// EntityFabric Serializace
            /// </summary>
            /// <param name="memStream">memoryStream pro Serializaci v</param>
            /// <returns>memStream</returns>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Writes the same three bytes in the same order Deserialize reads them, then sets
                // Delka to 3.
                BinaryWriter bw;
                bw = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                bw.Write(GaugeOrAbsolute);
                bw.Write(PressureRange);
                bw.Write(WiegangOrStandard);

                Delka = (ushort)(memStream.Position - StartPosition);
                return memStream;
            }
        }

        #region Kalibrace

        /// <summary>
        /// ADRESATYPCISLO ADRESATYPCISLO
        /// </summary>
        [Serializable]
        public partial struct ADRESATYPCISLO
        {
            /// <summary>
            /// Holds either a raw 32-bit value or, for the two lookup methods, the number to
            /// resolve into an object. It is excluded from XML; only IsShort and the read/write
            /// properties Cislo, Typ, IdVDatabazi and Vstup are written there.
            /// </summary>
            [XmlIgnore]
            public UInt32 Adresa;
            /// <summary>
            /// Selects the four-digit hexadecimal form of the raw value in ToString; Equals does
            /// not compare it.
            /// </summary>
            public Boolean IsShort;
            /// <summary>
            /// When this is set, the resolved object replaces Adresa in Equals and ToString and is
            /// added into the hash; Hodnota's setter and Clear set it back to null.
            /// </summary>
            [XmlIgnore]
            public OBJEKTCISLODATA TypCisloObjekt;
            [XmlIgnore]
            public string Meno;

            /// <summary>
            /// The tree searched by the lookup methods; it is set through RebuildParent and must be
            /// non-null before a lookup with a non-zero Adresa.
            /// </summary>
            [XmlIgnore()]
            internal TreeStructure OwnerTreeStructure;

            [XmlIgnore]
            public OBJEKTDATA Parent;

            /// <summary>
            /// Cislo Cislo 
            /// </summary>
            public Byte Cislo
            {
                // Reads through the resolved object and falls back to 0 when none is set. The
                // empty setter makes the property writable, which XmlSerializer needs in order to
                // write it out; any assigned value, including one loaded from XML, is dropped.
                get { return TypCisloObjekt?.Cislo ?? 0; }
                set { }
            }

            /// <summary>
            /// Typ Typ aktuálního objeku
            /// </summary>
            public Enums.TYP Typ
            {
                // Falls back to Enums.TYP.ZADNY when no object is resolved; like Cislo's, the
                // setter discards its value.
                get { return TypCisloObjekt?.Typ ?? Enums.TYP.ZADNY; }
                set { }
            }

            public ushort IdVDatabazi
            {
                // Non-zero only when the resolved object is a VELICINADATA; the setter discards
                // its value.
                get { return TypCisloObjekt is VELICINADATA ? ((VELICINADATA)TypCisloObjekt).IDVDatabazi : (ushort)0; }
                set { }
            }

            /// <summary>
            /// Vstup get ID vstupu pro używání v grafu Vstupy
            /// </summary>
            public Byte Vstup
            {
                // Gives the Vstup byte of a resolved VELICINADATA, otherwise 0; the setter
                // discards its value.
                get { return TypCisloObjekt is VELICINADATA ? ((VELICINADATA)TypCisloObjekt).Vstup : (byte)0; }
                set { }
            }

            /// <summary>
            /// Hodnota Hodnota 
            /// </summary>
            [XmlIgnore]
            public UInt32 Hodnota
            {
                // Gives raw access to Adresa. Assigning puts the value into raw mode by clearing
                // TypCisloObjekt, so Equals and ToString then use the number.
                get { return Adresa; }
                set { TypCisloObjekt = null; Adresa = value; }
            }

            /// <summary>
            /// HodnotaFloat HodnotaFloat 
            /// </summary>
            [XmlIgnore]
            public float HodnotaFloat
            {
                // Reinterprets the 32 bits as an IEEE 754 float rather than converting the number:
                // Hodnota 0x3F800000 reads as 1.0f, and assigning 1.0f stores 0x3F800000 and
                // clears the resolved object through Hodnota's setter.
                get { return BitConverter.ToSingle(BitConverter.GetBytes(Hodnota), 0); }
                set { Hodnota = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0); }
            }

            /// <summary>
            /// PoradiZarizeni PoradiZarizeni 
            /// </summary>
            public Int32 PoradiZarizeni
            {
                // -1 means no VELICINADATA is resolved; because there is only a getter,
                // XmlSerializer skips this property.
                get { return TypCisloObjekt is VELICINADATA ? ((VELICINADATA)TypCisloObjekt).PoradiZarizeni : -1; }
            }

            /// <summary>
            /// Hash z Adresy a objektu
            /// </summary>
            public override int GetHashCode()
            {
                // Adds the hash of Adresa to the resolved object's hash; a value with no object
                // hashes as its Adresa alone.
                return Adresa.GetHashCode() + (TypCisloObjekt?.GetHashCode() ?? 0);
            }

            /// <summary>
            /// Porovnání podle objektu, jinak podle Adresy
            /// </summary>
            public override bool Equals(object equalAdr)
            {
                // Which comparison applies depends on this instance: with a resolved object the
                // two objects are compared using OBJEKTCISLODATA's ==, otherwise the Adresa
                // values. For example, two raw values with Adresa 0x1234 are equal whatever their
                // IsShort. The argument must be a boxed ADRESATYPCISLO; null or another type makes
                // the cast throw.
                if (TypCisloObjekt != null)
                {
                    return TypCisloObjekt == ((ADRESATYPCISLO)equalAdr).TypCisloObjekt;
                }
                else
                {
                    return Adresa == ((ADRESATYPCISLO)equalAdr).Adresa;
                }
            }

            /// <summary>
            /// Operátor rovnosti
            /// </summary>
            public static Boolean operator ==(ADRESATYPCISLO lhs, ADRESATYPCISLO rhs)
            {
                // Both operators call Equals on the left operand, so they follow its rule of
                // comparing objects first and otherwise Adresa.
                return lhs.Equals(rhs);
            }


            /// <summary>
            /// Operátor nerovnosti
            /// </summary>
            public static Boolean operator !=(ADRESATYPCISLO lhs, ADRESATYPCISLO rhs)
            {
                return lhs.Equals(rhs) == false;
            }

            /// <summary>
            /// ToString ToString 
            /// </summary>
            public override string ToString()
            {
                // Resolved objects of a descriptive type produce a text with the parent chain;
                // every other case falls through to the hexadecimal text of Adresa.
                if (TypCisloObjekt != null)
                {
                    // Objects of type ZADNY or HODNOTYCITACU get no descriptive form and are
                    // printed as raw hexadecimal like unresolved values.
                    if (TypCisloObjekt.Typ != Enums.TYP.ZADNY && TypCisloObjekt.Typ != Enums.TYP.HODNOTYCITACU)
                    {
                        string sParentsInfo = string.Empty;
                        OBJEKTDATA currentParent = Parent;

                        // Any failure while reading the parent chain, such as a null Parent, is
                        // swallowed, leaving the parent part empty or at the last text assigned
                        // before the failure.
                        try
                        {
                            // A ZADNY parent is skipped by one level only, so the grandparent's
                            // type is shown even if it is ZADNY too.
                            if (currentParent.Typ == Enums.TYP.ZADNY)
                            {
                                currentParent = currentParent.Parent;
                            }

                            sParentsInfo = "Typ=" + currentParent.Typ.ToString();
                            // Parents that are OBJEKTCISLODATA also show Cislo, Oznaceni and
                            // Nazev; other parents show only their type.
                            if (currentParent is OBJEKTCISLODATA)
                            {
                                sParentsInfo = "Typ=" + ((OBJEKTCISLODATA)currentParent).Typ.ToString() +
                                               ", Cislo=" + ((OBJEKTCISLODATA)currentParent).Cislo.ToString() +
                                               ", Oznaceni=" + ((OBJEKTCISLODATA)currentParent).Oznaceni +
                                               ", Nazev=" + ((OBJEKTCISLODATA)currentParent).Nazev;
                            }
                        }
                        catch { }

                        return ("Typ=" + this.TypCisloObjekt.Typ.ToString()
                            + ", Cislo=" + this.TypCisloObjekt.Cislo.ToString()
                            + ", Meno=" + this.Meno
                            + ", '" + this.TypCisloObjekt.Oznaceni + "'"
                            + ", Parent={" + sParentsInfo + "}");
                    }
                }

                // With IsShort only the low 16 bits are shown, as four hex digits, so Adresa
                // 0x12345 gives "Hodnota=0x2345". Otherwise at least six digits are shown, giving
                // "Hodnota=0x012345", and larger values show more.
                if (this.IsShort)
                {
                    return "Hodnota=0x" + (this.Adresa  & 0xFFFF).ToString("X4");
                }
                else
                {
                    return "Hodnota=0x" + this.Adresa.ToString("X6");
                }
            }

            /// <summary>
            /// EntityFabric Empty
            /// </summary>
            /// <returns>true pokud je prázdné</returns>
            public Boolean Empty()
            {
                // The value counts as empty only when the raw value is 0 and no object is
                // resolved; a resolved object with Adresa 0 is not empty.
                return Adresa == 0 && TypCisloObjekt == null;
            }

            /// <summary>
            /// EntityFabric Clear
            /// </summary>
            public void Clear()
            {
                // Resets both parts, so Empty returns true afterwards and Equals falls back to
                // comparing Adresa.
                Adresa = 0;
                TypCisloObjekt = null;
            }



            /// <summary>
            /// Přegeneruje na novou strukturu v paměti
            /// </summary>
            /// <param name="parent">parent</param>
            public void RebuildParent(OBJEKTDATA parent)
            {
                // As this is a struct, the change lands only in the variable the method is called
                // on; calling it on a copy, such as a value returned by a property or list
                // indexer, leaves the stored value unchanged. OwnerTreeStructure is taken from the
                // parent, or becomes null when parent is null.
                Parent = parent;
                OwnerTreeStructure = parent?.OwnerTreeStructure;
            }

            /// <summary>
            /// Přegeneruje na novou strukturu v paměti
            /// </summary>
            /// <param name="treeStructure">treeStructure</param>
            public void RebuildParent(TreeStructure treeStructure)
            {
                // Lets a value with no parent object still resolve against a tree; the same copy
                // rule for structs applies.
                Parent = null;
                OwnerTreeStructure = treeStructure;
            }

            /// <summary>
            /// EntityFabric  IdVDatabaziDoOBJEKTDATA
            /// </summary>
            /// <returns>Return</returns>
            public bool IdVDatabaziDoOBJEKTDATA()
            {
                // A zero Adresa means there is nothing to resolve, so the method returns true
                // without touching TypCisloObjekt. Otherwise the low 16 bits of Adresa are matched
                // against each VELICINADATA's IDVDatabazi in ListOfAll order, so Adresa 0x10005
                // matches ID 5. The first match wins; no match clears the object and returns
                // false.
                if (this.Adresa != 0)
                {
                    foreach (OBJEKTDATA item in this.OwnerTreeStructure.ListOfAll())
                    {
                        if (item is VELICINADATA && ((VELICINADATA)item).IDVDatabazi == (ushort)Adresa)
                        {
                            this.TypCisloObjekt = (OBJEKTCISLODATA)item;
                            return true;
                        }
                    }
                    this.TypCisloObjekt = default;
                    return false;
                }
                return true;
            }


            /// <summary>
            /// EntityFabric TypVstupDoOBJEKTDATA
            /// </summary>
            /// <returns>Return</returns>
            public bool TypVstupDoOBJEKTDATA()
            {
                // Runs the same search as IdVDatabaziDoOBJEKTDATA but compares each VELICINADATA's
                // Vstup byte. Only Adresa values whose low 16 bits fall between 0 and 255 can
                // match, so 300 finds nothing and returns false after clearing the object.
                if (this.Adresa != 0)
                {
                    foreach (OBJEKTDATA item in this.OwnerTreeStructure.ListOfAll())
                    {
                        if (item is VELICINADATA && ((VELICINADATA)item).Vstup == (ushort)Adresa)
                        {
                            this.TypCisloObjekt = (OBJEKTCISLODATA)item;
                            return true;
                        }
                    }
                    this.TypCisloObjekt = default;
                    return false;
                }
                return true;
            }

        }

        #endregion

    }
}
