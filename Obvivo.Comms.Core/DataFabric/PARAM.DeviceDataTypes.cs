/*
 * Defines binary parameter records for several device types, each read from and written to a
 * MemoryStream. Most classes read their own fields right after the base class's fields and write
 * them back in the same order, then call ZapisDelku once everything is written. Fixed-length byte
 * arrays (password, contact, label, reserve) are passed through Align before a read or write.
 * Properties turn raw bytes into usable values: a speed index, a protocol code, a password, a
 * contact address or flag bits. The Modbus device record also carries two lists whose counts are
 * written ahead of their items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using static Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {


        #region TypyPristroju

        public partial class VOLANIPRVEKMAPY : EntityFabric
        {
            /// <summary>
            /// The channel sits in KomunikacniKanal under mask 63 (0x3F, the low six bits), the
            /// same mask Deserialize applies for devices without the new-generation flag.
            /// </summary>
            public KOMUNIKACNIKANAL Bit_Kanal
            {
                get
                {
                    return (KOMUNIKACNIKANAL)GetBit(KomunikacniKanal, 63);
                }
                set
                {
                    string pom = KomunikacniKontakt;
                    KomunikacniKanal = (byte)SetBit(KomunikacniKanal, 63, (byte)value);
                    KomunikacniKontakt = pom;
                }
            }

            public KANALMODEM Bit_Modem
            {
                get
                {
                    return ((KANALMODEM)GetBit(KomunikacniKanal, 192));
                }
                set
                {
                    KomunikacniKanal = (byte)SetBit(KomunikacniKanal, 192, (byte)value);
                }
            }
            /// <summary>
            /// The meaning of the 17 raw bytes depends on Bit_Kanal. GPRS and UDP use four address
            /// bytes plus a two-byte port, Ping uses four address bytes, and any other channel
            /// stores plain text.
            /// </summary>
            public string KomunikacniKontakt
            {
                get
                {
                    switch (Bit_Kanal)
                    {
                        case KOMUNIKACNIKANAL.GPRS:
                        case KOMUNIKACNIKANAL.UDP:
                            return KomunikacniKontaktRaw[0].ToString() + "." + KomunikacniKontaktRaw[1].ToString() + "." + KomunikacniKontaktRaw[2].ToString() + "." + KomunikacniKontaktRaw[3].ToString() + ":" + (KomunikacniKontaktRaw[4] + 256 * KomunikacniKontaktRaw[5]).ToString();
                        case KOMUNIKACNIKANAL.Ping:
                            return KomunikacniKontaktRaw[0].ToString() + "." + KomunikacniKontaktRaw[1].ToString() + "." + KomunikacniKontaktRaw[2].ToString() + "." + KomunikacniKontaktRaw[3].ToString();
                        default:
                            // For any other channel, the whole raw array is turned into text.
                            return GetString(KomunikacniKontaktRaw);
                    }
                }
                set
                {
                    switch (Bit_Kanal)
                    {
                        case KOMUNIKACNIKANAL.GPRS:
                        case KOMUNIKACNIKANAL.UDP:
                            // Anything after the first ':' is the port; what comes before it is
                            // split on '.' into up to four address parts.
                            string[] PomText = value.Split(':');
                            UInt32 port = 0;
                            if (PomText.Length > 1)
                            {
                                port = GetULongSafe(PomText[1]);
                            }
                            if (PomText.Length > 0)
                            {
                                PomText = PomText[0].Split('.');
                            }
                            // Missing address parts are written as "0". For example, "10.1" stores
                            // 10,1,0,0, and parts beyond the fourth are ignored.
                            KomunikacniKontaktRaw[0] = GetByteSafe((PomText.Length > 0) ? PomText[0] : "0");
                            KomunikacniKontaktRaw[1] = GetByteSafe((PomText.Length > 1) ? PomText[1] : "0");
                            KomunikacniKontaktRaw[2] = GetByteSafe((PomText.Length > 2) ? PomText[2] : "0");
                            KomunikacniKontaktRaw[3] = GetByteSafe((PomText.Length > 3) ? PomText[3] : "0");
                            // The port is split into low byte then high byte. 502 becomes 246 and
                            // 1, the reverse of the getter.
                            KomunikacniKontaktRaw[4] = (byte)(port % 256);
                            KomunikacniKontaktRaw[5] = (byte)(port / 256);
                            break;
                        case KOMUNIKACNIKANAL.Ping:
                            // Ping keeps only the address. A ":port" suffix is dropped, and bytes
                            // 4 and above are left as they were.
                            string[] PomText2 = value.Split(':')[0].Split('.');
                            KomunikacniKontaktRaw[0] = GetByteSafe((PomText2.Length > 0) ? PomText2[0] : "0");
                            KomunikacniKontaktRaw[1] = GetByteSafe((PomText2.Length > 1) ? PomText2[1] : "0");
                            KomunikacniKontaktRaw[2] = GetByteSafe((PomText2.Length > 2) ? PomText2[2] : "0");
                            KomunikacniKontaktRaw[3] = GetByteSafe((PomText2.Length > 3) ? PomText2[3] : "0");
                            break;
                        default:
                            // Text channels copy the string into the existing raw array through
                            // StringToArray.
                            StringToArray(value, KomunikacniKontaktRaw);
                            break;
                    }
                }
            }

            public override string ToString()
            {
                return "TypPrvku=" + Bit_TypPrvku.ToString() + ", Profil=" + Bit_Profil.ToString() + ", " + Bit_Kanal.ToString() + ", " + Bit_Modem.ToString() + ", '" + KomunikacniKontakt + "'";
            }

            /// <summary>
            /// Passes the contact array and its on-wire length of 17 to the base Align before
            /// reading or writing.
            /// </summary>
            public void Align()
            {
                KomunikacniKontaktRaw = Align(KomunikacniKontaktRaw, 17);
            }

            /// <summary>
            /// The base override only reports the current position and reads nothing. The record is
            /// actually read by the overload below, which needs the tree structure to decide how to
            /// mask the channel byte.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                return memStream.Position;
            }
            public long Deserialize(MemoryStream memStream, TreeStructure treeStructure, bool pristrojModbus)
            {
                BinaryReader r = new BinaryReader(memStream);
                // The start position and a read timestamp are recorded before any byte is
                // consumed.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                Align();
                TypPrvku = r.ReadByte();
                // The full channel byte, modem bits included, is kept only when a tree structure
                // is given and it reports the new-generation capability. Otherwise the top two
                // bits are cleared, so Bit_Modem reads back as its zero value. With no tree
                // structure, a read byte 0xC2 is stored as 0x02.
                if (treeStructure != null && treeStructure.ConstParam.UmiNovaGeneracePristrojuELCOR3)
                {
                    KomunikacniKanal = r.ReadByte();
                }
                else
                {
                    KomunikacniKanal = (byte)(r.ReadByte() & 0x3F);
                }
                // Reads exactly 17 bytes, the same length Align uses, so the record takes 1 + 1 +
                // 17 = 19 bytes.
                KomunikacniKontaktRaw = r.ReadBytes(17);

                return memStream.Position;
            }

            /// <summary>
            /// Writes the same 19-byte layout that the three-argument Deserialize reads: type,
            /// channel byte, 17 contact bytes. Unlike the other records here, it does not call
            /// ZapisDelku.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                Align();
                w.Write(TypPrvku);
                w.Write(KomunikacniKanal);
                w.Write(KomunikacniKontaktRaw);
                return memStream;
            }
        }

        /// <summary>
        /// Extends the single-value record with a label array stored after the base fields.
        /// </summary>
        public class VYHREVNOSTDATA : VELICINAJEDNDESETINYDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 47;

            public VYHREVNOSTDATA() { }
            public VYHREVNOSTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// Reads one float. Devices flagged Umi_ELCOR3 return it unchanged. For other devices
            /// it is multiplied by the unit factor for the default calorific-value unit and divided
            /// by the conversion factor for the configured reference conditions, both taken from
            /// the system data of the owning tree.
            /// </summary>
            public override double GetValueFull(BinaryReader reader)
            {
                if (OwnerTreeStructure.ConstParam.Umi_ELCOR3)
                {
                    return reader.ReadSingle();
                }
                return ((reader.ReadSingle() * Constants.DigitJednotek[OwnerTreeStructure.SystemData.TypSpalneTeploDefaultJednotka]) / Constants.PrepocetSpalnehoTepla[(int)OwnerTreeStructure.SystemData.PodminkyProSpalneTeplo]);
            }

            public override long Deserialize(MemoryStream memStream)
            {

                BinaryReader r = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                OznaceniRaw = r.ReadBytes(OznaceniRaw.Length);
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                w.Write(OznaceniRaw);
                // ZapisDelku comes after the last field is written, so it sees the complete
                // record.
                ZapisDelku(memStream);
                return memStream;
            }
        }

        /// <summary>
        /// After the base device fields, the stream holds: meter constant byte, UInt16 address,
        /// speed index byte, protocol byte and a 6-byte password.
        /// </summary>
        public class DATCOMDATA : ZARIZENIDATA
        {
            public byte RychlostRS232;
            public PROTOCOLS Protokol;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 18;


            public DATCOMDATA() { }
            public DATCOMDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }


            public byte KonstantaPlynomeru { get; set; }
            public UInt16 Adresa1 { get; set; }
            [XmlIgnore]
            public byte[] HesloRaw;

            /// <summary>
            /// RychlostRS232 is an index into Constants.Rychlosti. The getter returns the baud rate
            /// at that index, and the setter finds the index of a given rate with GetIdArray.
            /// </summary>
            public int RychlostRS232Baud
            {
                get
                {
                    return Constants.Rychlosti[RychlostRS232];
                }
                set
                {
                    RychlostRS232 = GetIdArray(value, Constants.Rychlosti);
                }
            }

            [XmlIgnore]
            public string ProtokolStr
            {
                get
                {
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol]);
                }
                // Text is matched against the localized name of each PROTOCOLS value, and the
                // first match wins. Text that matches no name leaves the protocol at ELGAS.
                set
                {
                    Protokol = PROTOCOLS.ELGAS;
                    foreach (PROTOCOLS testType in Enum.GetValues(typeof(PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[testType]) == value)
                        {
                            Protokol = testType;
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// The password is exposed as text, using the record's encoding for both getting and
            /// setting.
            /// </summary>
            [XmlIgnore]
            public string Heslo
            {
                get
                {
                    return GetString(HesloRaw, GetEncoding());
                }
                set
                {
                    StringToArray(value, HesloRaw, GetEncoding());
                }
            }

            public override string ToString()
            {
                return "KonstantaPlynomeru=" + KonstantaPlynomeru.ToString() + ", Adresa1=" + Adresa1.ToString() + ", Protokol=" + Protokol.ToString() + ", RychlostRS232=" + RychlostRS232.ToString();
            }

            public void Align()
            {
                HesloRaw = Align(HesloRaw, 6);
            }


            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                KonstantaPlynomeru = r.ReadByte();
                Adresa1 = r.ReadUInt16();
                RychlostRS232 = r.ReadByte();
                Protokol = (PROTOCOLS)r.ReadByte();
                HesloRaw = r.ReadBytes(HesloRaw.Length);
                // After reading, XorujUZIVATELSKE is applied once to the password bytes in place,
                // so the object holds them in transformed form.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {

                BinaryWriter w = new BinaryWriter(memStream);
                Align();
                // XorujUZIVATELSKE runs on the password just before it is written and again right
                // after. This order must stay: moving the second call ahead of the write would
                // change the bytes that reach the stream.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                base.Serialize(memStream);
                w.Write(KonstantaPlynomeru);
                w.Write(Adresa1);
                w.Write(RychlostRS232);
                w.Write((byte)Protokol);
                w.Write(HesloRaw);
                ZapisDelku(memStream);
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                return memStream;
            }
        }

        /// <summary>
        /// Adds one address byte after the fields written by the UPSDATA base.
        /// </summary>
        public class DISPLAYDATA : UPSDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 4;


            public DISPLAYDATA() { }
            public DISPLAYDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            public byte Adresa { get; set; }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                Adresa = r.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(Adresa);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        /// <summary>
        /// Adds a single meter-constant byte after the base device fields.
        /// </summary>
        public class DRESSERMC2DATA : ZARIZENIDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8;

            public DRESSERMC2DATA() { }
            public DRESSERMC2DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            public byte KonstantaPlynomeru { get; set; }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                KonstantaPlynomeru = r.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(KonstantaPlynomeru);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        /// <summary>
        /// After the base device fields, the stream holds: password id, two UInt16 status
        /// addresses, UInt16 address, speed index, protocol, 6-byte password, UInt16 CRC and UInt16
        /// software version.
        /// </summary>
        public class ELCOR2DATA : ZARIZENIDATA
        {
            public byte IdHesla;
            public UInt16 AdrOkamBinaruStatusu;
            public UInt16 AdrOkamStatusuZarizeni;
            /// <summary>
            /// Copies of the two status addresses as last read from the stream. Editing the public
            /// fields afterwards leaves these copies unchanged.
            /// </summary>
            internal UInt16 AdrOkamBinaruStatusuPuvodni;
            internal UInt16 AdrOkamStatusuZarizeniPuvodni;
            public byte RychlostRS232;
            public PROTOCOLS Protokol;
            [XmlIgnore]
            public byte[] HesloRaw;
            public UInt16 CRCParametru;
            public UInt16 VerzeSW;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 26;

            public ELCOR2DATA() { }
            /// <summary>
            /// The subsystem-speed capability is copied from the tree's constant parameters when
            /// they exist. With a null tree or null ConstParam it stays false.
            /// </summary>
            public ELCOR2DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                if (treeStructure?.ConstParam != null)
                {
                    UmiRychlostPodsystemu = treeStructure.ConstParam.UmiRychlostPodsystemu;
                }
            }
            public UInt16 Adresa1 { get; set; }
            public int RychlostRS232Baud
            {
                get
                {
                    return Constants.Rychlosti[RychlostRS232];
                }
                set
                {
                    RychlostRS232 = GetIdArray(value, Constants.Rychlosti);
                }
            }
            [XmlIgnore]
            public string ProtokolStr
            {
                get
                {
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol]);
                }
                set
                {
                    Protokol = PROTOCOLS.ELGAS;
                    foreach (PROTOCOLS testType in Enum.GetValues(typeof(PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[testType]) == value)
                        {
                            Protokol = testType;
                            break;
                        }
                    }
                }
            }

            public bool UmiRychlostPodsystemu;

            /// <summary>
            /// Flag stored as mask 0x04 in the inherited BitControl byte.
            /// </summary>
            public bool Bit_CitaceZarizeniJsouDouble
            {
                get
                {
                    return GetBool(BitControl, 0x04);
                }
                set
                {
                    BitControl = SetBool(BitControl, 0x04, value);
                }
            }

            [XmlIgnore]
            public string Heslo
            {
                get
                {
                    return GetString(HesloRaw, GetEncoding());
                }
                // The text is first written into a buffer one byte longer than HesloRaw, and only
                // the first HesloRaw.Length bytes are copied back. A seven-character password
                // therefore keeps its first six bytes.
                set
                {
                    byte[] heslo = new byte[HesloRaw.Length + 1];
                    StringToArray(value, heslo);
                    Array.Copy(heslo, 0, HesloRaw, 0, HesloRaw.Length);
                }
            }

            [XmlIgnore]
            public double iVerzeSW
            {
                get
                {
                    return VerzeSW / 100d;
                }
                set
                {
                    // The version is stored as hundredths. The 0.1 added before Floor absorbs
                    // binary rounding: 0.29 * 100 gives 28.999999999999996, which would floor to
                    // 28, but with the 0.1 it floors to 29 and reads back as 0.29.
                    VerzeSW = (UInt16)Math.Floor((value * 100d) + 0.1d);
                }
            }

            public void Align()
            {
                HesloRaw = Align(HesloRaw, 6);
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                IdHesla = r.ReadByte();
                AdrOkamBinaruStatusu = r.ReadUInt16();
                AdrOkamStatusuZarizeni = r.ReadUInt16();
                Adresa1 = r.ReadUInt16();
                RychlostRS232 = r.ReadByte();
                Protokol = (PROTOCOLS)r.ReadByte();
                HesloRaw = r.ReadBytes(HesloRaw.Length);
                CRCParametru = r.ReadUInt16();
                VerzeSW = r.ReadUInt16();
                // The original copies are set only after both status addresses have been read.
                // This is the only place in the class where they change.
                AdrOkamBinaruStatusuPuvodni = AdrOkamBinaruStatusu;
                AdrOkamStatusuZarizeniPuvodni = AdrOkamStatusuZarizeni;
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                Align();
                // XorujUZIVATELSKE is applied to the password around the write, as in DATCOMDATA.
                // Align comes first so that the transform and the write both work on exactly 6
                // bytes.
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                base.Serialize(memStream);
                w.Write(IdHesla);
                w.Write(AdrOkamBinaruStatusu);
                w.Write(AdrOkamStatusuZarizeni);
                w.Write(Adresa1);
                w.Write(RychlostRS232);
                w.Write((byte)Protokol);
                w.Write(HesloRaw);
                w.Write(CRCParametru);
                w.Write(VerzeSW);
                ZapisDelku(memStream);
                XorujUZIVATELSKE(HesloRaw, HesloRaw.Length);
                return memStream;
            }
        }

        public class ELCOR94DATA : ZARIZENIDATA
        {
            public byte Volny;
            /// <summary>
            /// The raw speed index is left out of XML, so the speed appears there only through
            /// RychlostRS232Baud.
            /// </summary>
            [XmlIgnore]
            public byte RychlostRS232;
            public PROTOCOLS Protokol;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 10;


            public ELCOR94DATA() { }
            public ELCOR94DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }


            public int RychlostRS232Baud
            {
                get
                {
                    return Constants.Rychlosti[RychlostRS232];
                }
                set
                {
                    RychlostRS232 = GetIdArray(value, Constants.Rychlosti);
                }
            }
            [XmlIgnore]
            public string ProtokolStr
            {
                get
                {
                    return ResourceString.GetString(Constants.TxtPoleProtokolu[Protokol]);
                }
                set
                {
                    Protokol = PROTOCOLS.ELGAS;
                    foreach (PROTOCOLS testType in Enum.GetValues(typeof(PROTOCOLS)))
                    {
                        if (ResourceString.GetString(Constants.TxtPoleProtokolu[testType]) == value)
                        {
                            Protokol = testType;
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Three single bytes follow the base device fields: spare, speed index and protocol.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                Volny = r.ReadByte();
                RychlostRS232 = r.ReadByte();
                Protokol = (PROTOCOLS)r.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(Volny);
                w.Write(RychlostRS232);
                w.Write((byte)Protokol);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        /// <summary>
        /// Adds one encoder-type byte after the base device fields. This record has only the
        /// parameterless constructor.
        /// </summary>
        public class ENCODER_E3DATA : ZARIZENIDATA
        {
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8;

            public ENCODER_E3DATA() { }

            public byte TypEncoderu { get; set; }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                TypEncoderu = r.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(TypEncoderu);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        public class HWELCOR2DATA : ZARIZENIDATA
        {
            public byte JeVystup;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 8;

            public HWELCOR2DATA() { }
            public HWELCOR2DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            /// <summary>
            /// JeVystup packs three independent flags: 0x01 output, 0x02 and 0x04. Each setter
            /// changes only its own bit.
            /// </summary>
            public bool Bit_JeVystup
            {
                get
                {
                    return GetBool(JeVystup, 0x01);
                }
                set
                {
                    JeVystup = SetBool(JeVystup, 0x01, value);
                }
            }
            public bool Bit_JsouVMSP
            {
                get
                {
                    return GetBool(JeVystup, 0x02);
                }
                set
                {
                    JeVystup = SetBool(JeVystup, 0x02, value);
                }
            }
            public bool Bit_JsouVToshibe
            {
                get
                {
                    return GetBool(JeVystup, 0x04);
                }
                set
                {
                    JeVystup = SetBool(JeVystup, 0x04, value);
                }
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                JeVystup = r.ReadByte();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(JeVystup);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        /// <summary>
        /// Reads the parent's flag byte through base.Deserialize, then two UInt32 serial numbers
        /// and a UInt16 SUM.
        /// </summary>
        public class HWMELCOR2DATA : HWELCOR2DATA
        {
            public UInt16 SUM;


            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 18;

            public HWMELCOR2DATA() { }
            public HWMELCOR2DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            public UInt32 VyrobniCisloTeploty { get; set; }

            public UInt32 VyrobniCisloTlaku { get; set; }

            /// <summary>
            /// Uses mask 0x10 of BitControl, separate from the 0x04 flag used by ELCOR2DATA.
            /// </summary>
            public bool Bit_NoveAnalogoveCidlo
            {
                get
                {
                    return GetBool(BitControl, 0x10);
                }
                set
                {
                    BitControl = SetBool(BitControl, 0x10, value);
                }
            }

            public override string ToString()
            {
                return base.ToString() + ", VyrobniCisloTeploty=" + VyrobniCisloTeploty.ToString() + ", VyrobniCisloTlaku=" + VyrobniCisloTlaku.ToString();
            }

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader r = new BinaryReader(memStream);
                base.Deserialize(memStream);
                VyrobniCisloTeploty = r.ReadUInt32();
                VyrobniCisloTlaku = r.ReadUInt32();
                SUM = r.ReadUInt16();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                base.Serialize(memStream);
                w.Write(VyrobniCisloTeploty);
                w.Write(VyrobniCisloTlaku);
                w.Write(SUM);
                ZapisDelku(memStream);
                return memStream;
            }
        }

        public partial class PRISTROJMODBUSDATA : ZARIZENIDATA
        {
            /// <summary>
            /// After the base device fields, the stream holds: timeout, speed index, parity, stop
            /// bits, option and 3 reserve bytes. Then come the query count and map-item count as
            /// UInt16, the queries, the map items, and a UInt16 ID.
            /// </summary>
            public byte RychlostRS232;

            public byte Option;
            [XmlIgnore]
            public byte[] Rezerva = new byte[3];
            public const UInt32 AdresaMap = 0x13;
            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 83;

            public PRISTROJMODBUSDATA() { }
            public PRISTROJMODBUSDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure) { }

            public byte Timeout { get; set; }
            public int RychlostRS232Baud 
            {
                get
                {
                    return Constants.Rychlosti[RychlostRS232];
                }
                set
                {
                    RychlostRS232 = GetIdArray(value, Constants.Rychlosti);
                }
            }
            public PARITY Parity { get; set; }

            public STOP_BITS StopBits { get; set; }

            /// <summary>
            /// Option is an index into Constants.TxtPoleOptionPristrojModbus, and the text maps
            /// back to its index through GetIdArray.
            /// </summary>
            public string OptionStr 
            {
                get
                {
                    return Constants.TxtPoleOptionPristrojModbus[Option];
                }
                set
                {
                    Option = GetIdArray(value, Constants.TxtPoleOptionPristrojModbus);
                }
            }

            [XmlIgnore]
            public UInt16 PocetDotazu 
            {
                get
                {
                    return (UInt16)(MapaDotazu?.Count);
                }
                // Resizing creates the list when needed, adds new empty DOTAZ entries at the end
                // or removes extras from the end, and keeps the entries in front. Going from 3 to
                // 5 adds two; going from 5 to 2 removes indices 2 to 4.
                set
                {
                    if (MapaDotazu == null)
                    {
                        MapaDotazu = new List<DOTAZ>();
                    }
                    if (value > MapaDotazu.Count)
                    {
                        while (value - MapaDotazu.Count > 0)
                        {
                            MapaDotazu.Add(new DOTAZ());
                        }
                    }
                    if (value < MapaDotazu.Count)
                    {
                        MapaDotazu.RemoveRange(value, MapaDotazu.Count - value);
                    }
                }
            }

            [XmlIgnore]
            public UInt16 PocetPrvkuMapy 
            {
                get
                {
                    return (UInt16)(MapaHodnot?.Count);
                }
                set
                {
                    if (MapaHodnot == null)
                    {
                        MapaHodnot = new List<PRVEKMAPY>();
                    }
                    if (value > MapaHodnot.Count)
                    {
                        while (value - MapaHodnot.Count > 0)
                        {
                            // New map entries are created with this record as their owner.
                            MapaHodnot.Add(new PRVEKMAPY(this));
                        }
                    }
                    if (value < MapaHodnot.Count)
                    {
                        MapaHodnot.RemoveRange(value, MapaHodnot.Count - value);
                    }
                }
            }

            public List<DOTAZ> MapaDotazu { get; set; }

            public List<PRVEKMAPY> MapaHodnot { get; set; }

            public UInt16 ID { get; set; }

            /// <summary>
            /// Before each map entry is delegated to, its parent link is rebuilt so that it
            /// resolves data addresses against this device. Null slots are skipped by the
            /// null-conditional calls.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i]?.RebuildParent(this);
                    MapaHodnot[i]?.AdresaDatDoOBJEKTDATA();
                }
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i]?.RebuildParent(this);
                    MapaHodnot[i]?.OBJEKTDATADoAdresaDat();
                }
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i]?.RebuildParent(this);
                    MapaHodnot[i]?.TypCisloDoOBJEKTDATA();
                }
            }

            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i]?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
                }
            }

            /// <summary>
            /// Collects the address lists of every non-null map entry, in list order, into one new
            /// list.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                List<ADRESATYPCISLO> adresyCisloAll = new List<ADRESATYPCISLO>();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    if (MapaHodnot[i] != null) // jen pokud je objekt obsazen
                    {
                        adresyCisloAll.AddRange(MapaHodnot[i].AdresaDatList());
                    }
                }
                return adresyCisloAll;
            }

            /// <summary>
            /// Resets this record's own parent first, then points every map entry back at this
            /// record.
            /// </summary>
            public override void RebuildParent(OBJEKTDATA parent)
            {
                base.RebuildParent(parent);
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i]?.RebuildParent(this);
                }
            }

            public void Align()
            {
                Align(ref Rezerva, 3);
            }

            /// <summary>
            /// Forwards to the overload using this record's own tree structure.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                return Deserialize(memStream, OwnerTreeStructure);
            }
            public long Deserialize(MemoryStream memStream, TreeStructure ownerTreeStructure)
            {
                BinaryReader r = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                Timeout = r.ReadByte();
                RychlostRS232 = r.ReadByte();
                Parity = (PARITY)r.ReadByte();
                StopBits = (STOP_BITS)r.ReadByte();
                Option = r.ReadByte();
                Rezerva = r.ReadBytes(Rezerva.Length);
                // Setting the counts from the stream resizes both lists before the loops read into
                // their elements, so every index from 0 to count - 1 exists. Entries already
                // present are reused rather than replaced.
                PocetDotazu = r.ReadUInt16();
                PocetPrvkuMapy = r.ReadUInt16();
                for (int i = 0; i < PocetDotazu; i++)
                {
                    MapaDotazu[i].Deserialize(memStream);
                }
                for (int i = 0; i < PocetPrvkuMapy; i++)
                {
                    MapaHodnot[i].Deserialize(memStream);
                }
                ID = r.ReadUInt16();
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter w = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                w.Write(Timeout);
                w.Write(RychlostRS232);
                w.Write((byte)Parity);
                w.Write((byte)StopBits);
                w.Write(Option);
                w.Write(Rezerva);
                w.Write(PocetDotazu);
                w.Write(PocetPrvkuMapy);
                // The counts are written before the items, matching the order Deserialize reads
                // them. The ID follows the last map entry.
                for (int i = 0; i < PocetDotazu; i++)
                {
                    MapaDotazu[i].Serialize(memStream);
                }
                for (int i = 0; i < PocetPrvkuMapy; i++)
                {
                    MapaHodnot[i].Serialize(memStream);
                }
                w.Write(ID);
                ZapisDelku(memStream);
                return memStream;
            }


            [Serializable]
            public partial class DOTAZ
            {
                /// <summary>
                /// One Modbus query: function code, start address and count.
                /// </summary>
                public byte KodFunkce;
                public UInt16 Adresa;
                public UInt16 Pocet;

                /// <summary>
                /// 5 bytes on the wire: a 1-byte function code plus two UInt16 fields.
                /// </summary>
                [XmlIgnore]
                public const int Length = 0x05;

                public DOTAZ() { }
            }
        }

        #endregion

    }

}
