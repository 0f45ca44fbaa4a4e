/*
 * Defines the binary layouts of three parameter records nested in PARAM: a client-data record, a
 * DATCOM device record and a DATCOM parameter block. In the first two, Align sets the size of the
 * raw byte buffers before Deserialize or Serialize runs, because the reads take their byte counts
 * from those array lengths. Both methods first let the base class handle its part of the same
 * MemoryStream, then read or write this class's fields in one fixed order that both directions
 * must share. Text properties sit over fixed-size byte arrays and convert through EntityFabric
 * helpers or UTF-8, so the array width limits the text. The DATCOM password passes through
 * PARAM.XorujUZIVATELSKE after reading, and on both sides of the write when saving.
 */
using System;
using System.IO;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        public partial class CYVAZAKLIENTDATA : OBJEKTCISLODATA
        {
            /// <summary>
            /// Flag kept inside VyberHodnot rather than in a field of its own: the getter asks
            /// EntityFabric.GetBool for position 32 of it, and the setter stores the word SetBool
            /// returns. Setting the flag therefore rewrites VyberHodnot, and the change travels
            /// with that value through Serialize.
            /// </summary>
            public bool Bit_Prikazy
            {
                get
                {
                    return EntityFabric.GetBool(VyberHodnot, 32);
                }

                set
                {
                    VyberHodnot = EntityFabric.SetBool(VyberHodnot, 32, value);
                }
            }

            /// <summary>
            /// Text view of LGUSerialRaw, decoded and encoded with the encoding GetEncoding
            /// returns. The setter passes the existing array to StringToArray and cannot replace
            /// it, so the text is bounded by that array's length, 0xB after Align.
            /// </summary>
            public string LGUSerial
            {
                get { return EntityFabric.GetString(LGUSerialRaw, GetEncoding()); }
                set { EntityFabric.StringToArray(value, LGUSerialRaw, GetEncoding()); }
            }

            /// <summary>
            /// Same pattern as LGUSerial over StationIDRaw, whose width after Align is 21 bytes.
            /// </summary>
            public string StationID
            {
                get { return EntityFabric.GetString(StationIDRaw, GetEncoding()); }
                set { EntityFabric.StringToArray(value, StationIDRaw, GetEncoding()); }
            }

            /// <summary>
            /// Record length, kept in a backing field and settable only from inside the assembly;
            /// XmlIgnore keeps it out of XML output.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            override public System.UInt16 Delka { get { return dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd; } internal set { this.dje_zN33J72RDR9RFTDADTP8YDF9KBEVA_ejd = value; } }

            /// <summary>
            /// zalignuje,  to se musi po kazdem prenesti z bufferu, i po serializaci.
            /// </summary>
            public void Align()
            {
                // The sizes passed here set how many bytes Deserialize reads, since each ReadBytes
                // uses the array's Length: 4 for each of the four IP addresses, 0xB (11) for the
                // serial and 21 for the station ID. OznaceniRaw is not passed here, so its read
                // length is that of whatever array it holds at the time.
                IPAdresaRaw = EntityFabric.Align(IPAdresaRaw, 0x4);
                IPAdresaQDTRaw = EntityFabric.Align(IPAdresaQDTRaw, 0x4);
                IPAdresaBSRaw = EntityFabric.Align(IPAdresaBSRaw, 0x4);
                IPAdresaLWM2MRaw = EntityFabric.Align(IPAdresaLWM2MRaw, 0x4);
                LGUSerialRaw = EntityFabric.Align(LGUSerialRaw, 0xB);
                StationIDRaw = EntityFabric.Align(StationIDRaw, 21);
            }

			/// <param name='memStream'>Pamet, ze ktere deserializuju</param>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // The reader works on the same memStream that base.Deserialize uses, so it
                // continues exactly where the base class stopped. It is not disposed, because
                // disposing a BinaryReader closes the stream the caller still needs.
                var br = new System.IO.BinaryReader(memStream);
                // Align runs before any read so that every ReadBytes below asks for the fixed
                // width, even if an array was replaced with one of another size since the last
                // call.
                Align();

                // The base part comes first in the stream, and this class's fields follow it.
                base.Deserialize(memStream);

                // The field order here must match Serialize one to one. BinaryReader reads
                // integers little-endian, and a single field out of place shifts every later
                // value.
                BitControl = br.ReadByte();
                OznaceniRaw = br.ReadBytes(OznaceniRaw.Length);
                IPAdresaRaw = br.ReadBytes(IPAdresaRaw.Length);
                IPPort = br.ReadUInt16();
                VyberHodnot = br.ReadUInt16();
                IPAdresaQDTRaw = br.ReadBytes(IPAdresaQDTRaw.Length);
                IPPortQDT = br.ReadUInt16();
                LGUSerialRaw = br.ReadBytes(LGUSerialRaw.Length);
                IPAdresaBSRaw = br.ReadBytes(IPAdresaBSRaw.Length);
                IPPortBS = br.ReadUInt16();
                IPAdresaLWM2MRaw = br.ReadBytes(IPAdresaLWM2MRaw.Length);
                IPPortLWM2M = br.ReadUInt16();
                StationIDRaw = br.ReadBytes(StationIDRaw.Length);
                HloubkaDat = br.ReadUInt32();

                // The returned position is the first byte after this record.
                var position = memStream.Position;
                return position;
            }
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // The writer is left undisposed for the same reason as the reader in Deserialize:
                // disposing it would close memStream.
                var bw = new System.IO.BinaryWriter(memStream);

                // Aligning first brings the raw arrays to the widths set in Align, which are the
                // same widths Deserialize reads, so a write followed by a read stays in step.
                Align();

                base.Serialize(memStream);

                // Same order as Deserialize; a change to one must be made in the other.
                bw.Write(BitControl);
                bw.Write(OznaceniRaw);
                bw.Write(IPAdresaRaw);
                bw.Write(IPPort);
                bw.Write(VyberHodnot);
                bw.Write(IPAdresaQDTRaw);
                bw.Write(IPPortQDT);
                bw.Write(LGUSerialRaw);
                bw.Write(IPAdresaBSRaw);
                bw.Write(IPPortBS);
                bw.Write(IPAdresaLWM2MRaw);
                bw.Write(IPPortLWM2M);
               
                bw.Write(StationIDRaw);
                bw.Write(HloubkaDat);

                // ZapisDelku is called only once the whole record, base part included, is in the
                // stream.
                ZapisDelku(memStream);

                return memStream;
            }
        }

        /// <summary>
        /// Device record whose own part after the base is 11 bytes: KonstantaPlynomeru 1, Adresa1
        /// 2, RychlostRS232 1, Protokol 1 and HesloRaw 6.
        /// </summary>
        public class DATCOMDATA : ZARIZENIDATA
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private byte konstantaPlynomeru;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private System.UInt16 adresa1;

            /// <summary>
            /// Backing field for Delka, starting at 18.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private System.UInt16 delka = 18;

            /// <summary>
            /// HesloRaw has no initializer, so after this constructor it stays null until Align or
            /// a caller assigns it.
            /// </summary>
            public DATCOMDATA() { }

            /// <summary>
            /// Does nothing beyond handing the stream, parent and tree to the base constructor.
            /// </summary>
            public DATCOMDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// Konstanta plynomeru (koeficient od 0 do 255) pro přepočet impulsu na objem.
            /// </summary>
            public byte KonstantaPlynomeru { get { return konstantaPlynomeru; } set { this.konstantaPlynomeru = value; } }

            /// <summary>
            /// Adresa přístroje v kanálu.
            /// </summary>
            public System.UInt16 Adresa1 { get { return adresa1; } set { this.adresa1 = value; } }

            /// <summary>
            /// Rychlost na spojení RS232 s R30C. Rychlost pro spojení mezi R30C a jednotkou. Nastavuje se u kanálu RS232.
            /// </summary>
            public System.Int32 RychlostRS232Baud
            {
                // RychlostRS232 is an index into Constants.Rychlosti, not a rate. The getter looks
                // the rate up, and the setter finds the index of the given rate with GetIdArray
                // and keeps it as a byte. For a table whose index 2 holds 9600, setting 9600
                // stores 2 and reading gives 9600 back. An index with no entry makes the getter
                // fail with that lookup's exception.
                get { return Constants.Rychlosti[RychlostRS232]; }
                set { RychlostRS232 = (byte)EntityFabric.GetIdArray<Int32>(value, Constants.Rychlosti); }
            }


            /// <summary>
            /// Rychlost na spojení RS232 s R30C. Rychlost pro spojení mezi R30C a jednotkou. Nastavuje se u kanálu RS232.
            /// </summary>
            public byte RychlostRS232;
            /// <summary>
            /// Protokol, který se použije na spojení s počítačem
            /// </summary>
            public Enums.PROTOCOLS Protokol;

            [System.Xml.Serialization.XmlIgnore]
            public string ProtokolStr
            {
                // Shows the protocol as display text: TxtPoleProtokolu gives a resource key for
                // Protokol, and ResourceString.GetString turns that key into text.
                get { return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol]); }
                set
                {
                    //Pro neznamy nazev protokolu nastavime ELGAS
                    Protokol = Enums.PROTOCOLS.ELGAS;

                    // Enum.GetValues returns the members sorted by the unsigned magnitude of their
                    // values, and the break keeps the first match. If two protocols had the same
                    // display text, the lower value would win.
                    foreach (Enums.PROTOCOLS Proto in Enum.GetValues(typeof(Enums.PROTOCOLS)))
                    {
                        // Matching is exact, case-sensitive string equality against the same text
                        // the getter produces. A name read from the getter therefore maps back to
                        // the same protocol whenever display names are distinct.
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[Proto]) == value)
                        {
                            Protokol = Proto;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Kanál KZ1, siťový - heslo. Užití pro siťové servery (ukládání hesel jako evidence).
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] HesloRaw;

            [System.Xml.Serialization.XmlIgnore]
            public string Heslo
            {
                // Text view of HesloRaw using GetEncoding. It sees the bytes as held in memory,
                // which after Deserialize are the ones already passed through XorujUZIVATELSKE.
                get { return EntityFabric.GetString(HesloRaw, GetEncoding()); }
                set { EntityFabric.StringToArray(value, HesloRaw, GetEncoding()); }
            }

            /// <value>Delka 18 byte</value>
            [System.Xml.Serialization.XmlIgnore]
            override public System.UInt16 Delka { get { return delka; } internal set { this.delka = value; } }


            /// <summary>
            /// Compact debug text. RychlostRS232 is printed as the raw table index, not as the rate
            /// RychlostRS232Baud would give.
            /// </summary>
            public override string ToString()
            {
                return string.Format("KP:{0},Adresa1:{1},Protokol:{2},RychlostProudove:{3}",
                    KonstantaPlynomeru, Adresa1, Protokol, RychlostRS232);
            }

            /// <summary>
            /// zalignuje,  to se musi po kazdem prenesti z bufferu, i po serializaci.
            /// </summary>
            public void Align() 
            {
                // 6 is the password width. Deserialize reads exactly HesloRaw.Length bytes, so
                // this size is what makes that read take 6 bytes.
                HesloRaw = EntityFabric.Align(HesloRaw, 6);
            }

			/// <param name='memStream'>Pamet, ze ktere deserializuju</param>
            public override long Deserialize(System.IO.MemoryStream memStream)
            {
                // As in the client record, the reader is not disposed, so memStream stays open for
                // the caller.
                var br = new System.IO.BinaryReader(memStream);
                // Align comes before the reads so that HesloRaw.Length is already the 6 bytes the
                // layout needs when ReadBytes uses it.
                Align();
                base.Deserialize(memStream);

                // The order and widths must mirror Serialize: a 1-byte constant, a 2-byte address,
                // a 1-byte speed index, a 1-byte protocol, then the password bytes.
                KonstantaPlynomeru = br.ReadByte();
                Adresa1 = br.ReadUInt16();
                RychlostRS232 = br.ReadByte();
                // The byte is cast straight to the enum, so a value with no named member is kept
                // as it is. ProtokolStr's getter then relies on TxtPoleProtokolu having an entry
                // for that value.
                Protokol = (Enums.PROTOCOLS)br.ReadByte();
                HesloRaw = br.ReadBytes(HesloRaw.Length);
                // The password bytes go through XorujUZIVATELSKE in place right after reading, so
                // HesloRaw and Heslo hold the result of that call, not the bytes from the stream.
                PARAM.XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);

                var position = memStream.Position;
                return position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                var bw = new System.IO.BinaryWriter(memStream);
                // Align comes before the transform so that XorujUZIVATELSKE and the write both see
                // the 6-byte array.
                Align();
                // This is the first of two in-place calls around the write, and the bytes written
                // below are the ones this call produces.
                PARAM.XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);

                base.Serialize(memStream);
                bw.Write(KonstantaPlynomeru);
                bw.Write(Adresa1);
                bw.Write(RychlostRS232);
                bw.Write((byte)Protokol);
                // Writes whatever HesloRaw holds at this moment, which is the output of the call
                // above.
                bw.Write(HesloRaw);

                ZapisDelku(memStream);
                // Second call on the same array, made after the record is written. Moving it above
                // bw.Write would change the bytes that go into the stream, so the two calls must
                // stay on either side of the write.
                PARAM.XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);

                return memStream;
            }
        }

        public partial class DATCOMPARAM : EntityFabric
        {

            /// <param name='memStream'>Pamet pro nacist objekt</param>
            public DATCOMPARAM(System.IO.MemoryStream memStream)
                :base(memStream)
            {}

            /// <summary>
            /// The three constructors (from a stream, from nothing, and from a buffer and offset)
            /// each hand their argument straight to EntityFabric and add no work of their own.
            /// </summary>
            public DATCOMPARAM()
                : base()
            { }

            /// <summary>
            /// Buffer and Offset go unchanged to the base constructor.
            /// </summary>
            public DATCOMPARAM(byte[] Buffer, Int32 Offset)
                :base(Buffer, Offset)
            { 
            }

            /// <summary>
            /// Length kept in delka; XmlIgnore leaves it out of XML output.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            override public System.UInt16 Delka { get { return delka; } internal set { this.delka = value; } }

            //perioda archivace z kanalu Tlak1 pokud probiha OK, (viz. FLAGS.SimpleStatPerLog), zaokrouhleny na jednotky minut
            public byte Tlak1ArchOkPerioda;
            //perioda archivace z kanalu Tlak1 pokud nastala chyba (alarm) nebo z kanalu Tlak1 pokud probiha OK (viz. FLAGS.SimpleStatPerLog), zaokrouhlena na jednotky minut
            public byte Tlak1ArchStatPerioda;
            //perioda archivace z kanalu Tlak2 pokud probiha OK, (viz. FLAGS.SimpleStatPerLog), zaokrouhlena na jednotky minut
            public byte Tlak2ArchOkPerioda;
            //perioda archivace z kanalu Tlak2 pokud nastala chyba (alarm) nebo z kanalu Tlak1 pokud probiha OK (viz. FLAGS.SimpleStatPerLog), zaokrouhlena na jednotky minut
            public byte Tlak2ArchStatPerioda;

            //perioda archivace z kanalu Tepl pokud probiha OK, (viz. FLAGS.SimpleStatPerLog), zaokrouhlena na jednotky minut
            public byte TeplArchOkPerioda;
            //perioda archivace z kanalu Tepl pokud nastala chyba (alarm) nebo z kanalu Tepl pokud probiha OK (viz. FLAGS.SimpleStatPerLog),  zaokrouhlena na jednotky minut
            public byte TeplArchStatPerioda;

            //cas prodlevy pro alarm Fault (kanal Tlak1) v desatinach sekundy
            public byte Tlak1MinCas;
            //cas prodlevy pro alarm Limit (kanal Tlak1) v desatinach sekundy
            public byte Tlak1MaxCas;

            //cas prodlevy pro alarm Fault (kanal Tlak2) v desatinach sekundy
            public byte Tlak2MinCas;
            //cas prodlevy pro alarm Limit (kanal Tlak2) v desatinach sekundy
            public byte Tlak2MaxCas;

            //cas prodlevy pro alarm Fault (kanal Tepl) v desatinach sekundy
            public byte TeplMinCas;
            //cas prodlevy pro alarm Limit (kanal Tepl) v desatinach sekundy
            public byte TeplMaxCas;

            public byte Impuls1StavPerioda;
            public byte Impuls1PrutPerioda;

            public byte Impuls2StavPerioda;
            public byte Impuls2PrutPerioda;

            //minimalni hodnota pro alarm Fault (kanal Tlak1) po jeho prekonvertovani do JHP jednotek
            public float Tlak1MinHodnota;
            //maximalni hodnota pro alarm Limit (kanal Tlak1) po jeho prekonvertovani do JHP jednotek
            public float Tlak1MaxHodnota;
            //maximalni hodnota zmeny pro alarm Gradient (kanal Tlak1) po jeho prekonvertovani do JHP jednotek
            public float Tlak1GradHodnota;

            //minimalni hodnota pro alarm Fault (kanal Tlak2) po jeho prekonvertovani do JHP jednotek
            public float Tlak2MinHodnota;
            //maximalni hodnota pro alarm Limit (kanal Tlak2) po jeho prekonvertovani do JHP jednotek
            public float Tlak2MaxHodnota;
            //maximalni hodnota zmeny pro alarm Gradient (kanal Tlak2) po jeho prekonvertovani do JHP jednotek
            public float Tlak2GradHodnota;

            //minimalni hodnota pro alarm Fault (kanal Tepl) po jeho prekonvertovani do JHP jednotek
            public float TeplMinHodnota;
            //maximalni hodnota pro alarm Limit (kanal Tepl) po jeho prekonvertovani do JHP jednotek
            public float TeplMaxHodnota;
            public float Impuls1MinHodnota;
            public float Impuls1MaxHodnota;
            public float Impuls2MinHodnota;
            public float Impuls2MaxHodnota;

            public float Tlak1Max2Hodnota;
            public float Tlak1Min2Hodnota;
            public float Tlak2Max2Hodnota;
            public float Tlak2Min2Hodnota;

            //Omezeni inkrementace hodnoty v configu na hodnotu * 20 s
            public byte GradientP1;
            //Omezeni inkrementace hodnoty v configu na hodnotu * 20 s
            public byte GradientP2;

            //Omezeni inkrementace hodnoty v configu na hodnotu * 20 s
            public byte PlynHod;
            public byte free1;

            public float Tlak1Digit;
            public float Tlak2Digit;

            public float TeplOffset;
            public float TeplDigit;

            public float Impuls2DigitPrut;
            public float Impuls1Digit;
            public float free2;
            public float Impuls1DigitPrut;

            public byte flags;

            public float Tlak1Offset;
            public float Tlak2Offset;

            public byte SpustRychl;

            public float AtmTlak;
            public float Vyska;
            public float NormTepl;
            public float NormTlak;

            //Chksum
            public byte Chksum;

            public float Impuls2Digit;

            public float free3;
            public float Out1Koef;

            public float Out2Koef;

            //INPUT1
            public byte Analog1;
            public float Analog1Min;
            public float Analog1Max;
            //INPUT2
            public byte Analog2;
            public float Analog2Min;
            public float Analog2Max;
            public byte free4;
            //Pretoceni
            public UInt16 Pretoceni;
            //Cislo vystupi pro impulsovani
            public byte Impuls1Vystup;
            public byte Impuls2Vystup;
            //Chksum1
            public byte Chksum1; //chksum

            public byte[] PIC = new byte[12];

            //Kanaly
            public UInt16 AdresaVSiti;
            public byte Port;
            public byte JazykPar;
            public byte JazykEldat;
            public byte Master;
            public byte RychlostRS232;
            public byte RychlostProud;
            public byte RychlostIR;
            public byte RychlostIrDa;
            public byte ModeVystImp;

            public float Tlak1DigitPrep;
            public float Tlak1OfsPrep;
            public float Tlak2DigitPrep;
            public float Tlak2OfsPrep;
            public float TeplDigitPrep;
            public float TeplOfsPrep;

            /// <summary>
            /// The raw text buffers are allocated at fixed widths on construction, so each string
            /// property over them is bounded by that width: 17 bytes for every name and 6 for every
            /// unit.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte[] Tlak1NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Tlak1JednotkaRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Tlak2NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Tlak2JednotkaRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] TeplNazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] TeplJednotkaRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls1NazevPrutRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls1JednotkaPrutRaw = new byte[6];

            /// <summary>
            /// Like PIC, Bin and KZ, these arrays carry no XmlIgnore, so unlike the raw text
            /// buffers they appear in XML output, where XmlSerializer writes byte arrays as base64.
            /// </summary>
            public byte[] statAlarm = new byte[3];
            public byte[] PrepImp = new byte[2];
            public byte[] unused = new byte[4];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls2JednotkaRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls2NazevPrutRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls2JednotkaPrutRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin1NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin2NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin3NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin4NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin5NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin6NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin7NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Bin8NazevRaw = new byte[17];

            public byte[] Bin = new byte[32];

            public byte SerSleep;
            public byte AlarmRepeat;
            public byte AlarmTimeout;
            public UInt16 AlarmAdresa;
            public byte AlarmPort;
            public byte Chksum2;

            [System.Xml.Serialization.XmlIgnore]
            public byte[] VyrobniCisloTeplotyRaw = new byte[13];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls1JednotkaRaw = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] CisloStaniceRaw = new byte[13];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] KZ1VytRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] KZ1InicRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] KZ2VytRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] KZ2InicRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] RS232VytRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] RS232InicRaw = new byte[20];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] RS232PrechodRaw = new byte[8];

            public byte RS2321;

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls1NazevRaw = new byte[17];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] Impuls2NazevRaw = new byte[17];

            public byte[] KZ = new byte[6];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] KompRaw = new byte[24];

            [System.Xml.Serialization.XmlIgnore]
            public byte[] unused1 = new byte[4];

            public UInt16 SluzbaImp1;
            public UInt16 SluzbaImp2;

            /// <summary>
            /// Unlike CYVAZAKLIENTDATA and DATCOMDATA, these properties decode with UTF-8 directly
            /// and call StringToArray without an encoding. Trim('\0') drops NUL padding from both
            /// ends, so a 13-byte array holding "A12" followed by ten zero bytes reads as "A12". A
            /// non-ASCII character takes two or more bytes in UTF-8, so fewer such characters than
            /// the array width fit.
            /// </summary>
            public string VyrobniCisloTeploty { get { return System.Text.Encoding.UTF8.GetString(VyrobniCisloTeplotyRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, VyrobniCisloTeplotyRaw); } }

            public string CisloStanice { get { return System.Text.Encoding.UTF8.GetString(CisloStaniceRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, CisloStaniceRaw); } }

            public string KZ1Vyt { get { return System.Text.Encoding.UTF8.GetString(KZ1VytRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, KZ1VytRaw); } }

            public string KZ1Inic { get { return System.Text.Encoding.UTF8.GetString(KZ1InicRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, KZ1InicRaw); } }

            public string KZ2Vyt { get { return System.Text.Encoding.UTF8.GetString(KZ2VytRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, KZ2VytRaw); } }

            public string KZ2Inic { get { return System.Text.Encoding.UTF8.GetString(KZ2InicRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, KZ2InicRaw); } }

            public string RS232Vyt { get { return System.Text.Encoding.UTF8.GetString(RS232VytRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, RS232VytRaw); } }

            public string RS232Inic { get { return System.Text.Encoding.UTF8.GetString(RS232InicRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, RS232InicRaw); } }

            public string RS232Prechod { get { return System.Text.Encoding.UTF8.GetString(RS232PrechodRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, RS232PrechodRaw); } }

            /// <summary>
            /// Because the raw arrays are XmlIgnore'd while these properties are public with get
            /// and set, the XML form of each name and unit is this trimmed string.
            /// </summary>
            public string Tlak1Nazev { get { return System.Text.Encoding.UTF8.GetString(Tlak1NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Tlak1NazevRaw); } }

            public string Tlak1Jednotka { get { return System.Text.Encoding.UTF8.GetString(Tlak1JednotkaRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Tlak1JednotkaRaw); } }

            public string Tlak2Nazev { get { return System.Text.Encoding.UTF8.GetString(Tlak2NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Tlak2NazevRaw); } }

            public string Tlak2Jednotka { get { return System.Text.Encoding.UTF8.GetString(Tlak2JednotkaRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Tlak2JednotkaRaw); } }

            public string TeplNazev { get { return System.Text.Encoding.UTF8.GetString(TeplNazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, TeplNazevRaw); } }

            public string TeplJednotka { get { return System.Text.Encoding.UTF8.GetString(TeplJednotkaRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, TeplJednotkaRaw); } }

            public string Impuls1NazevPrut { get { return System.Text.Encoding.UTF8.GetString(Impuls1NazevPrutRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls1NazevPrutRaw); } }

            public string Impuls1JednotkaPrut { get { return System.Text.Encoding.UTF8.GetString(Impuls1JednotkaPrutRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls1JednotkaPrutRaw); } }

            public string Impuls2NazevPrut { get { return System.Text.Encoding.UTF8.GetString(Impuls2NazevPrutRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls2NazevPrutRaw); } }

            public string Impuls2JednotkaPrut { get { return System.Text.Encoding.UTF8.GetString(Impuls2JednotkaPrutRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls2JednotkaPrutRaw); } }

            public string Impuls1Nazev { get { return System.Text.Encoding.UTF8.GetString(Impuls1NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls1NazevRaw); } }

            public string Impuls2Nazev { get { return System.Text.Encoding.UTF8.GetString(Impuls2NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls2NazevRaw); } }

            public string Impuls1Jednotka { get { return System.Text.Encoding.UTF8.GetString(Impuls1JednotkaRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls1JednotkaRaw); } }

            public string Impuls2Jednotka { get { return System.Text.Encoding.UTF8.GetString(Impuls2JednotkaRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Impuls2JednotkaRaw); } }

            public string Bin1Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin1NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin1NazevRaw); } }

            public string Bin2Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin2NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin2NazevRaw); } }

            public string Bin3Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin3NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin3NazevRaw); } }

            public string Bin4Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin4NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin4NazevRaw); } }

            public string Bin5Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin5NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin5NazevRaw); } }

            public string Bin6Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin6NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin6NazevRaw); } }

            public string Bin7Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin7NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin7NazevRaw); } }

            public string Bin8Nazev { get { return System.Text.Encoding.UTF8.GetString(Bin8NazevRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, Bin8NazevRaw); } }

            /// <summary>
            /// KompRaw is 24 bytes, the widest text buffer in this class.
            /// </summary>
            public string Komp { get { return System.Text.Encoding.UTF8.GetString(KompRaw).Trim('\0'); } set { EntityFabric.StringToArray(value, KompRaw); } }

            public override string ToString()
            {
                // Joins four lookups in PARAM.ResourceCommon (PokusOCteni twice) with the station
                // number, the temperature serial, and the names and units of pressure 1 and
                // temperature. Pressure 2 and the impulse channels are not included. Every value
                // goes through the trimming getters, so NUL padding never shows in the result.
                string sTemp = PARAM.ResourceCommon.GetString("zaznam521") + CisloStanice + PARAM.ResourceCommon.GetString("SeriovyPort") + VyrobniCisloTeploty + 
                    PARAM.ResourceCommon.GetString("PokusOCteni") + Tlak1Nazev + " [" + Tlak1Jednotka + "]" + PARAM.ResourceCommon.GetString("PokusOCteni") + TeplNazev + " [" + TeplJednotka;

                return sTemp;
            }
        }
    }
}
