/*
 * These nested PARAM classes turn record objects into a fixed binary layout and back, using a
 * BinaryReader or BinaryWriter over a shared MemoryStream. Each Deserialize reads fields in the
 * same order its Serialize writes them and returns the stream position, so a caller can go
 * straight on to the next record. Most of these methods run Align first, then the base class part,
 * then their own fields, and Serialize then calls ZapisDelku last. Classes that hold
 * ADRESATYPCISLO links pass the AdresaDat* calls on to them. Count properties resize their lists
 * before the list elements are read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {

        public partial class RYCHLYARCHIVDATA : OBJEKTCISLODATA
        {
            // Structure of archive i (an ARCHIVETYPE value): the tree objects that archive i records.
            public IEnumerable<OBJEKTCISLODATA> GetStrukturuArchivu(int i) => OwnerTreeStructure.ListOfAll(o => o is VELICINADATA v && v.Bit_Archiv((Enums.ARCHIVETYPE)i)).OfType<OBJEKTCISLODATA>();
            /// <summary>
            /// Reads base fields, then BitControl (1 byte), PoradiZarizeni (2 bytes), the value
            /// address, PocetVzorkuRychArch and TypPodminky (1 byte each), three 4-byte floats, the
            /// condition address and the label bytes. The order must match Serialize exactly.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                // Align runs before any read. OznaceniRaw below is read with the length its array
                // already has, so that array must be sized and non-null by this point.
                Align();
                base.Deserialize(memStream);
                BitControl = sr.ReadByte();
                PoradiZarizeni = sr.ReadUInt16();
                AdresaDatVeliciny.Deserialize(memStream);
                PocetVzorkuRychArch = sr.ReadByte(); 
                TypPodminky = sr.ReadByte();
                // PodminkaMin, PodminkaMax and PodminkaGrad are 4-byte IEEE floats, so the three
                // of them take 12 bytes in the record.
                PodminkaMin = sr.ReadSingle(); 
                PodminkaMax = sr.ReadSingle();
                PodminkaGrad = sr.ReadSingle();
                AdresaDatBinPodminky.Deserialize(memStream);
                // If the stream ends early, BinaryReader.ReadBytes returns a shorter array, and
                // the label array takes that shorter length.
                OznaceniRaw = sr.ReadBytes(OznaceniRaw.Length);

                return memStream.Position;
            }


            /// <summary>
            /// Writes the same fields in the same order that Deserialize reads them. A field added,
            /// removed or moved in one method must change in the other too, or every later field is
            /// read from the wrong offset.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                sw.Write(BitControl);
                sw.Write(PoradiZarizeni);
                AdresaDatVeliciny.Serialize(memStream);
                sw.Write(PocetVzorkuRychArch);
                sw.Write(TypPodminky); 
                sw.Write(PodminkaMin);
                sw.Write(PodminkaMax);
                sw.Write(PodminkaGrad);
                AdresaDatBinPodminky.Serialize(memStream);
                sw.Write(OznaceniRaw);
                // ZapisDelku is called only after every field is written, so the stream is
                // positioned at the end of this record when it runs.
                ZapisDelku(memStream, 0);
 
                return memStream;
            }

        }

        /// <summary>
        /// A VELICINADATA with two linked addresses, a flags byte shared by four bool properties, a
        /// duration byte, a float value and a criterion index. Both addresses take part in the
        /// AdresaDat* overrides below.
        /// </summary>
        public class SETPOINTDATA : VELICINADATA
        {
            public ushort PoradiBituOkamPodsys;
            /// <summary>
            /// Bit_Alarm, Bit_Volat, Bit_ArchivRychly1 and Bit_ArchivRychly2 all read and write
            /// this one byte, and it is serialized as a single byte, so all four flags are stored
            /// together in it.
            /// </summary>
            public byte AkcePriZmene;
            public byte CasTrvani;
            public ADRESATYPCISLO AdresaDatVeliciny;
            public ADRESATYPCISLO AdresaDatVeliciny2;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 55;

            public SETPOINTDATA() : base()
            {
            }

            /// <summary>
            /// Once the base constructor has finished, both address structures are given this
            /// object through RebuildParent.
            /// </summary>
            public SETPOINTDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure) : base(memStream, parent, treeStructure)
            {
                AdresaDatVeliciny.RebuildParent(this);
                AdresaDatVeliciny2.RebuildParent(this);
            }

            public float Hodnota { get; set; }

            public byte Kriterium { get; set; }

            [XmlIgnore]
            public string KriteriumStr
            {
                get
                {
                    // KriteriumStr has no storage of its own. The getter looks up the text for the
                    // Kriterium index in Constants.TxtPoleKriterium, and the setter turns text
                    // back into an index, so the two always stay in step.
                    return ResourceString.GetStringPole(Constants.TxtPoleKriterium, Kriterium);
                }
                set
                {
                    Kriterium = ResourceString.GetIdArray(value, Constants.TxtPoleKriterium);
                }
            }

            /// <summary>
            /// Each of the four flag properties passes AkcePriZmene and a different value (2, 4, 32
            /// and 64) to EntityFabric.SetBool and GetBool. The setter stores the returned byte
            /// back into AkcePriZmene.
            /// </summary>
            public bool Bit_Alarm
            {
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 2, value);
                }

                get
                {
                    return EntityFabric.GetBool(AkcePriZmene, 2);
                }
            }

            public bool Bit_Volat
            {
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 4, value);
                }

                get
                {
                    return EntityFabric.GetBool(AkcePriZmene, 4);
                }
            }

            public bool Bit_ArchivRychly1
            {
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 32, value);
                }

                get
                {
                    return EntityFabric.GetBool(AkcePriZmene, 32);
                }
            }

            public bool Bit_ArchivRychly2
            {
                set
                {
                    AkcePriZmene = EntityFabric.SetBool(AkcePriZmene, 64, value);
                }

                get
                {
                    return EntityFabric.GetBool(AkcePriZmene, 64);
                }
            }

            /// <summary>
            /// Returns false in three cases. The first is ELCOR3 with the gas-meter ability, an
            /// active setpoint and address PRUTOK 0. The second is ELCOR3, address PRUTOK or
            /// PRUTOKPREP 0, region PTB or CMI_MID_PTB, and a referenced quantity with Bit_VFVstup
            /// set. The third is JePristrojPakistan. Every other case returns true.
            /// </summary>
            public bool MuzeBytStatusBitQmaxQmin()
            {
                SYSTEMDATAKONST sysdat = GetSYSTEMDATAKONST();

                // Without Umi_ELCOR3 the method returns true at once. So the later checks,
                // including the JePristrojPakistan one, only matter when Umi_ELCOR3 is set.
                if (!sysdat.Umi_ELCOR3)
                    return true;

                if (sysdat.Umi_ELCOR3 && sysdat.UmiBytPlynomer && AdresaDatVeliciny.Typ == Enums.TYP.PRUTOK && AdresaDatVeliciny.Cislo == 0 && Bit_Aktivni)
                    return false;

                if (sysdat.Umi_ELCOR3 && (AdresaDatVeliciny.Typ == Enums.TYP.PRUTOK || AdresaDatVeliciny.Typ == Enums.TYP.PRUTOKPREP) && AdresaDatVeliciny.Cislo == 0)
                {
                    // The cast requires the referenced object to be a VELICINADATA. Velicina is
                    // only read when the region check succeeds, because && stops at its first
                    // false operand.
                    VELICINADATA Velicina = (VELICINADATA)AdresaDatVeliciny.TypCisloObjekt;
                    if ((OwnerTreeStructure.SystemData.RegionPouziti == Enums.REGIONPOUZITI.PTB || OwnerTreeStructure.SystemData.RegionPouziti == Enums.REGIONPOUZITI.CMI_MID_PTB) && Velicina.Bit_VFVstup)
                        return false;
                }

                // This check is reached only with Umi_ELCOR3 set and neither earlier false case
                // met.
                if (PARAM.JePristrojPakistan(sysdat))
                    return false;

                return true;
            }


            /// <summary>
            /// Each of these AdresaDat overrides does the same operation on AdresaDatVeliciny and
            /// then on AdresaDatVeliciny2.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaDatVeliciny.AdresaDatDoOBJEKTDATA();
                AdresaDatVeliciny2.AdresaDatDoOBJEKTDATA();
            }
            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaDatVeliciny.OBJEKTDATADoAdresaDat();
                AdresaDatVeliciny2.OBJEKTDATADoAdresaDat();
            }
            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaDatVeliciny.TypCisloDoOBJEKTDATA();
                AdresaDatVeliciny2.TypCisloDoOBJEKTDATA();
            }
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaDatVeliciny.Replace(TypCisloObjekt, TypCisloObjektNew);
                AdresaDatVeliciny2.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Meno is set again on every call, so each returned entry is labelled with the name of
            /// the field it came from before anyone gets the list.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                AdresaDatVeliciny.Meno = "AdresaDatVeliciny";
                AdresaDatVeliciny2.Meno = "AdresaDatVeliciny2";
                return new List<ADRESATYPCISLO>() { AdresaDatVeliciny, AdresaDatVeliciny2 };
            }

            /// <summary>
            /// In this layout OznaceniRaw sits between the two addresses, and Kriterium is the last
            /// byte. Hodnota is read as a 4-byte float straight after CasTrvani.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                PoradiBituOkamPodsys = sr.ReadUInt16();
                AkcePriZmene = sr.ReadByte();
                CasTrvani = sr.ReadByte();
                Hodnota = sr.ReadSingle();
                AdresaDatVeliciny.Deserialize(memStream);
                OznaceniRaw = sr.ReadBytes(OznaceniRaw.Length);
                AdresaDatVeliciny2.Deserialize(memStream);
                Kriterium = sr.ReadByte();

                return memStream.Position;
            }


            /// <summary>
            /// Mirrors Deserialize field for field: label between the two addresses, Kriterium
            /// last, then ZapisDelku once the whole record is written.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                sw.Write(PoradiBituOkamPodsys);
                sw.Write(AkcePriZmene);
                sw.Write(CasTrvani);
                sw.Write(Hodnota);
                AdresaDatVeliciny.Serialize(memStream);
                sw.Write(OznaceniRaw);
                AdresaDatVeliciny2.Serialize(memStream);
                sw.Write(Kriterium);
                ZapisDelku(memStream, 0);

                return memStream;
            }
        }

        /// <summary>
        /// Holds a list of profiles, each with six SMSCTR entries, a list of TABLE_FRAME_ELEMENT
        /// objects and an ID. Each list is written after a 1-byte count, so neither can go past 255
        /// entries on the wire.
        /// </summary>
        public class SMSCTRMAPADATA : OBJEKTCISLODATA
        {
            [XmlIgnore] public byte BitControl;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 16;

            public SMSCTRMAPADATA()
                : base()
            {
            }

            public SMSCTRMAPADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// One profile is always six SMSCTR entries of 4 bytes each, so 24 bytes on the wire,
            /// and there is no count for them.
            /// </summary>
            [Serializable()]
            public class PROFIL_SMSCTR // jeden profil SMSCNTR pro profil FRAME
            {
                public SMSCTR[] Sms = new SMSCTR[6];

                public PROFIL_SMSCTR() : base() { }

                public override string ToString()
                {
                    // Only the first three of the six entries show up in the text. A null Sms
                    // gives "[]".
                    string smss = Sms == null ? "" : string.Join("], [", Sms.Take(3).Select((x) => x.ToString()).ToArray());
                    return "[" + smss + "]";
                }

                /// <summary>
                /// Replaces Sms with a new six-slot array and fills each slot from the stream, so
                /// whatever the profile held before is dropped. Always reads 24 bytes.
                /// </summary>
                public long Deserialize(MemoryStream memStream)
                {
                    Sms = new SMSCTR[6];
                    for (int i = 0; i < Sms.Length; i++)
                    {
                        Sms[i] = new SMSCTR();
                        Sms[i].Deserialize(memStream);
                    }
                    return memStream.Position;
                }

                /// <summary>
                /// Writes as many entries as Sms holds: six, both for the field initializer and
                /// after Deserialize. Since SMSCTR is a struct, a slot never filled is a zero value
                /// and still writes four bytes.
                /// </summary>
                public MemoryStream Serialize(MemoryStream memStream)
                {
                    for (int i = 0; i < Sms.Length; i++)
                    {
                        Sms[i].Serialize(memStream);
                    }
                    return memStream;
                }
            }

            /// <summary>
            /// The getter needs Profil to be non-null, because the cast of a null count throws. The
            /// setter creates the list if needed, adds empty profiles at the end or trims from the
            /// end. For example, with five profiles, setting 2 calls RemoveRange(2, 3) and keeps
            /// the first two, and setting 4 after that adds two new empty profiles.
            /// </summary>
            [XmlIgnore]
            public byte PocetProfilu
            {
                get { return (byte)Profil?.Count; }
                set
                {
                    if (Profil == null)
                        Profil = new List<PROFIL_SMSCTR>();
                    if (value > Profil.Count)
                        while (value - Profil.Count > 0)
                            Profil.Add(new PROFIL_SMSCTR());
                    if (value < Profil.Count)
                        Profil.RemoveRange(value, Profil.Count - value);
                }
            }

            /// <summary>
            /// A 4-byte entry: TypSMS (1 byte), ObjektID (2 bytes, little-endian through
            /// BinaryWriter) and Frekvence (1 byte).
            /// </summary>
            [Serializable()]
            public struct SMSCTR
            {
                public byte TypSMS;
                public ushort ObjektID;
                public byte Frekvence;

                public override string ToString()
                {
                    // ObjektID is shown in three parts: the low byte, then bits 12–15, then bits
                    // 8–11. For example, 0x3A05 gives "5.3.A", from 0x05, 0x3 and 0xA.
                    return string.Format("TypSMS=0x{0}, ObjektID={1}.{2}.{3}, Frekvence=0x{4}", TypSMS.ToString("X"), (ObjektID & 0xff).ToString("X"), ((ObjektID >> 12) & 0xf).ToString("X"), ((ObjektID >> 8) & 0xf).ToString("X"), Frekvence.ToString("X"));
                }

                public long Deserialize(MemoryStream memStream)
                {
                    BinaryReader sr = new BinaryReader(memStream);
                    TypSMS = sr.ReadByte();
                    ObjektID = sr.ReadUInt16();
                    Frekvence = sr.ReadByte();
                    return memStream.Position;
                }

                public MemoryStream Serialize(MemoryStream memStream)
                {
                    BinaryWriter sw = new BinaryWriter(memStream);
                    sw.Write((byte)TypSMS);
                    sw.Write((ushort)ObjektID);
                    sw.Write(Frekvence);
                    return memStream;
                }
            }

            public List<PROFIL_SMSCTR> Profil { get; set; }

            /// <summary>
            /// Resizes TableFrameObject the same way PocetProfilu resizes Profil: it creates the
            /// list if it is null, adds new elements at the end or removes from the end. The getter
            /// needs the list to be non-null.
            /// </summary>
            public byte PocetObjektu
            {
                get { return (byte)TableFrameObject?.Count; }
                set
                {
                    if (TableFrameObject == null)
                        TableFrameObject = new List<TABLE_FRAME_ELEMENT>();
                    if (value > TableFrameObject.Count)
                        while (value - TableFrameObject.Count > 0)
                            TableFrameObject.Add(new TABLE_FRAME_ELEMENT());
                    if (value < TableFrameObject.Count)
                        TableFrameObject.RemoveRange(value, TableFrameObject.Count - value);
                }
            }

            public List<TABLE_FRAME_ELEMENT> TableFrameObject { get; set; }
            public ushort ID { get; set; }

            /// <summary>
            /// Order: base fields, BitControl, label, profile count and profiles, object count and
            /// objects, and then the 2-byte ID.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                base.Deserialize(memStream);
                BitControl = sr.ReadByte();
                OznaceniRaw = sr.ReadBytes(OznaceniRaw.Length);
                // Setting the count resizes Profil first, so the loop below runs exactly that many
                // times. Profile objects already in the list are kept, and each one replaces its
                // own Sms array when it is read.
                PocetProfilu = sr.ReadByte();
                for (int i = 0; i < Profil.Count; i++)
                    Profil[i].Deserialize(memStream);

                // Resizes TableFrameObject to the count just read before its elements are read one
                // by one.
                PocetObjektu = sr.ReadByte();
                for (int i = 0; i < TableFrameObject.Count; i++)
                    TableFrameObject[i].Deserialize(memStream);

                ID = sr.ReadUInt16();

                return memStream.Position;
            }

            /// <summary>
            /// The loops run to PocetProfilu and PocetObjektu, which are the very counts written
            /// just before them. So the count in the stream always matches the number of elements
            /// that follow.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                base.Serialize(memStream);
                sw.Write(BitControl);
                sw.Write(OznaceniRaw);
                sw.Write(PocetProfilu);
                for (int i = 0; i < PocetProfilu; i++)
                    Profil[i].Serialize(memStream);
                sw.Write(PocetObjektu);
                for (int i = 0; i < PocetObjektu; i++)
                    TableFrameObject[i].Serialize(memStream);
                sw.Write(ID);
                ZapisDelku(memStream, 0);

                return memStream;
            }
        }

        /// <summary>
        /// Holds a list of raw phone-number arrays, a list of QUICKBUTTONPRVEKMAPY entries and an
        /// ID. The map entries carry the addresses that the AdresaDat region passes calls on to.
        /// </summary>
        public class SMSTXTMAPADATA : OBJEKTCISLODATA
        {
            [XmlIgnore] public byte BitControl;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 0x37;

            public SMSTXTMAPADATA()
                : base()
            {
            }

            public SMSTXTMAPADATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            /// <summary>
            /// New slots are 17-byte zero-filled arrays. Shrinking keeps the leading entries. The
            /// getter needs TelefonniCislo to be non-null.
            /// </summary>
            [XmlIgnore]
            public byte PocetTlfCisel
            {
                get { return (byte)TelefonniCislo?.Count; }
                set
                {
                    if (TelefonniCislo == null)
                        TelefonniCislo = new List<byte[]>();

                    if (value > TelefonniCislo.Count)
                        while (value - TelefonniCislo.Count > 0)
                            TelefonniCislo.Add(new byte[17]);

                    if (value < TelefonniCislo.Count)
                        TelefonniCislo.RemoveRange(value, TelefonniCislo.Count - value);
                }
            }

            public List<byte[]> TelefonniCislo { get; set; }

            /// <summary>
            /// This count is a ushort, so it is 2 bytes in the stream, while the phone-number count
            /// is one byte. New entries are built with this object passed to their constructor.
            /// </summary>
            [XmlIgnore]
            public ushort PocetPrvkuMapy
            {
                get { return (ushort)MapaHodnot?.Count; }
                set
                {
                    if (MapaHodnot == null)
                        MapaHodnot = new List<QUICKBUTTONPRVEKMAPY>();

                    if (value > MapaHodnot.Count)
                        while (value - MapaHodnot.Count > 0)
                            MapaHodnot.Add(new QUICKBUTTONPRVEKMAPY(this));

                    if (value < MapaHodnot.Count)
                        MapaHodnot.RemoveRange(value, MapaHodnot.Count - value);
                }
            }

            public List<QUICKBUTTONPRVEKMAPY> MapaHodnot { get; set; }
            public ushort ID { get; set; }

            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Oznaceni='" + Oznaceni + "', Nazev='" + Nazev + "', PocetTlfCisel=" + PocetTlfCisel.ToString() + ", PocetPrvkuMapy=" + PocetPrvkuMapy.ToString() + ", ID=" + ID.ToString();
            }

            #region AdresaDat

            /// <summary>
            /// Each loop calls RebuildParent on an entry before passing the call on, so entries
            /// that were added or loaded point back at this object first. The ?. skips null
            /// entries, but MapaHodnot itself must not be null.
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
            /// <summary>
            /// Unlike the three methods above, this one passes the call on without calling
            /// RebuildParent first.
            /// </summary>
            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                for (int i = 0; i < MapaHodnot.Count; i++)
                    MapaHodnot[i]?.AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
            }
            /// <summary>
            /// Joins the address lists of all non-null map entries into one list, in list order.
            /// Null entries add nothing.
            /// </summary>
            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                List<ADRESATYPCISLO> adr = new List<ADRESATYPCISLO>();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    if (MapaHodnot[i] != null) // fix pre crash pri otvarani nejakej KONFIGURACE
                        adr.AddRange(MapaHodnot[i].AdresaDatList());
                }                
                return adr;
            }
            #endregion
            /// <summary>
            /// Order: base fields, BitControl, label, 1-byte phone count and phone numbers, 2-byte
            /// map count and entries, then the 2-byte ID.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);
                BitControl = sr.ReadByte();
                OznaceniRaw = sr.ReadBytes(OznaceniRaw.Length);
                // Assigning the count resizes the list. Each number is then read with the length
                // of the array already in its slot: 17 for slots the setter just added, while
                // slots kept from before keep their own length.
                PocetTlfCisel = sr.ReadByte();
                for (int i = 0; i < PocetTlfCisel; i++)
                    TelefonniCislo[i] = sr.ReadBytes(TelefonniCislo[i].Length);
                PocetPrvkuMapy = sr.ReadUInt16();
                for (int i = 0; i < MapaHodnot.Count; i++)
                {
                    MapaHodnot[i].Deserialize(memStream);
                }
                ID = sr.ReadUInt16();

                return memStream.Position;
            }

            public const uint AdresaTelefonniCislo = 0xf;

            /// <summary>
            /// Mirrors Deserialize. Each phone array is written in full, so the length of the array
            /// in each slot sets how many bytes that number takes.
            /// </summary>
            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                Align();
                base.Serialize(memStream);
                sw.Write(BitControl);
                sw.Write(OznaceniRaw);
                sw.Write(PocetTlfCisel);
                for (int i = 0; i < PocetTlfCisel; i++)
                {
                    sw.Write(TelefonniCislo[i]);
                }
                sw.Write(PocetPrvkuMapy);
                for (int i = 0; i < PocetPrvkuMapy; i++)
                {
                    MapaHodnot[i].Serialize(memStream);
                }
                sw.Write(ID);
                ZapisDelku(memStream, 0);

                return memStream;
            }
        }

        /// <summary>
        /// A 3-byte record made of a 1-byte flags field and a 2-byte cas field, which matches
        /// Delka. It has no base part, no Align and no ZapisDelku call.
        /// </summary>
        public class SPECIALDAYS : OBJEKTDATA
        {
            public byte flags;
            public UInt16 cas;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 3;

            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);

                flags = sr.ReadByte();
                cas = sr.ReadUInt16();

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);

                sw.Write(flags);
                sw.Write(cas);

                return memStream;
            }

        }

        /// <summary>
        /// A record with BitControl, a label, two 4-byte IP fields and a 17-byte phone field. Mod
        /// is carried inside BitControl.
        /// </summary>
        public class SYNCHRCASUDATA : OBJEKTCISLODATA
        {
            [XmlIgnore] public byte BitControl;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 37;

            public SYNCHRCASUDATA()
                : base()
            {
            }

            public SYNCHRCASUDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure)
            {
            }

            [XmlIgnore]
            public byte[] IPAdresa1Raw;

            public string IPAdresa1
            {
                // The IPAddress constructor gives dotted IPv4 text for a 4-byte array. It throws
                // for lengths other than 4 or 16, or for null, so read this only after Align or
                // Deserialize has sized the array.
                get { return new IPAddress(IPAdresa1Raw).ToString(); }
                set { IPAdresa1Raw = PelmelioConvert.ParseIP(value); }
            }

            [XmlIgnore]
            public byte[] IPAdresa2Raw;

            public string IPAdresa2
            {
                get { return new IPAddress(IPAdresa2Raw).ToString(); }
                set { IPAdresa2Raw = PelmelioConvert.ParseIP(value); }
            }
            [XmlIgnore]
            public byte[] TelefonniCisloRaw;

            public string TelefonniCislo
            {
                get { return EntityFabric.GetString(TelefonniCisloRaw); }
                // The setter assigns nothing here. It passes the existing TelefonniCisloRaw to
                // EntityFabric.StringToArray, so the array must already exist, for example after
                // Align.
                set { EntityFabric.StringToArray(value, TelefonniCisloRaw); }
            }

            /// <summary>
            /// Mod is not a field of its own. It is read and written through EntityFabric.GetBit
            /// and SetBit on BitControl with the value 3, and the result is cast to byte.
            /// </summary>
            public byte Mod
            {
                set
                {
                    BitControl = (byte)EntityFabric.SetBit(BitControl, 3, value);
                }

                get
                {
                    return (byte)EntityFabric.GetBit(BitControl, 3);
                }
            }

            [XmlIgnore]
            public string ModStr
            {
                get
                {
                    // Turns the Mod value into text from Constants.TxtPoleSynchrCasu, and the
                    // setter turns text back into a value for Mod.
                    return ResourceString.GetStringPole(Constants.TxtPoleSynchrCasu, Mod);
                }
                set
                {
                    Mod = ResourceString.GetIdArray(value, Constants.TxtPoleSynchrCasu);
                }
            }

            /// <summary>
            /// Sizes the raw arrays to 4, 4 and 17 bytes. Deserialize depends on these lengths,
            /// because its ReadBytes calls take their counts from the arrays.
            /// </summary>
            public void Align()
            {
                IPAdresa1Raw = EntityFabric.Align(IPAdresa1Raw, 4);
                IPAdresa2Raw = EntityFabric.Align(IPAdresa2Raw, 4);
                TelefonniCisloRaw = EntityFabric.Align(TelefonniCisloRaw, 17);
            }

            /// <summary>
            /// Reads BitControl, the label, 4 + 4 bytes of IP data and 17 bytes of phone number.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                Align();
                base.Deserialize(memStream);

                BitControl = sr.ReadByte();
                OznaceniRaw = sr.ReadBytes(OznaceniRaw.Length);
                IPAdresa1Raw = sr.ReadBytes(IPAdresa1Raw.Length);
                IPAdresa2Raw = sr.ReadBytes(IPAdresa2Raw.Length);
                TelefonniCisloRaw = sr.ReadBytes(TelefonniCisloRaw.Length);

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                // Align runs before writing, so the arrays have their fixed lengths and the record
                // written is the same size as the one Deserialize reads.
                Align();
                base.Serialize(memStream);
                sw.Write(BitControl);
                sw.Write(OznaceniRaw);
                sw.Write(IPAdresa1Raw);
                sw.Write(IPAdresa2Raw);
                sw.Write(TelefonniCisloRaw);
                ZapisDelku(memStream, 0);

                return memStream;
            }
        }

        /// <summary>
        /// Fixed 12-byte layout: ID (2), Aktivni (1), DefaultTarif (1), DatumAktivaceRaw (4),
        /// PublicHoliday (2) and the two row counts (1 each). 2+1+1+4+2+1+1 = 12, which matches
        /// Delka.
        /// </summary>
        public class TARIF : OBJEKTDATA
        {
            public ushort ID;
            public byte Aktivni;
            public byte DefaultTarif;
            [XmlIgnore] public UInt32 DatumAktivaceRaw;
            public ushort PublicHoliday;
            public byte PocetRadkuOken;
            public byte PocetRadkuSpecialDays; // pocet zaznamu special days pouite v tarifu

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 12;

            public TARIF()
                : base() { }

            public TARIF(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure) { }

            public DateTime DatumAktivace
            {
                // DatumAktivaceRaw counts seconds from 2000-01-01, at 10,000,000 ticks per second.
                // For example, a raw value of 86400 gives 2000-01-02 00:00:00. The setter's
                // integer division drops fractions of a second, and a uint covers about 136 years
                // from 2000.
                get { return new DateTime(2000, 1, 1) + new TimeSpan(10000000L * DatumAktivaceRaw); }
                set { DatumAktivaceRaw = (uint)((value - new DateTime(2000, 1, 1)).Ticks / 10000000); }
            }

            public override string ToString()
            {
                return "Typ=" + Typ.ToString() + ", ID=" + ID.ToString() + ", Aktivni='" + Aktivni.ToString() + ", DefaultTarif='" + DefaultTarif.ToString() + ", DatumAktivace='" + DatumAktivace.ToString() + ", PocetRadkuOken=" + PocetRadkuOken.ToString();
            }
            /// <summary>
            /// Stores StartPosition and a local TimeStamp before reading. Unlike the
            /// OBJEKTCISLODATA records, it calls no base Deserialize, so only its own 12 bytes are
            /// read.
            /// </summary>
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                ID = sr.ReadUInt16();
                Aktivni = sr.ReadByte();
                DefaultTarif = sr.ReadByte();
                DatumAktivaceRaw = sr.ReadUInt32();
                PublicHoliday = sr.ReadUInt16();
                PocetRadkuOken = sr.ReadByte();
                PocetRadkuSpecialDays = sr.ReadByte();

                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                BinaryWriter sw = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                sw.Write(ID);
                sw.Write(Aktivni);
                sw.Write(DefaultTarif);
                sw.Write(DatumAktivaceRaw);
                sw.Write(PublicHoliday);
                sw.Write(PocetRadkuOken);
                sw.Write(PocetRadkuSpecialDays);

                return memStream;
            }

            /// <summary>
            /// Sets ID to 65535, the largest ushort, and both row counts to 15. The other fields
            /// keep their values.
            /// </summary>
            public void ToDefault()
            {
                ID = 65535;
                PocetRadkuOken = 15;
                PocetRadkuSpecialDays = 15;
            }
        }

        public partial class TARIF_NOVY : OBJEKTDATA
        {
            /// <summary>
            /// The layout starts with the same seven fields as TARIF, in the same order and 12
            /// bytes long, then adds PocetRadkuOken1 and four raw date bytes. 12 + 5 = 17 matches
            /// Delka.
            /// </summary>
            public ushort ID;
            [XmlIgnore] public UInt32 DatumAktivaceRaw;
            public ushort PublicHoliday;
            public byte PocetRadkuOken;
            public byte PocetRadkuSpecialDays; // pocet zaznamu special days pouite v tarifu
            public byte PocetRadkuOken1;
            /// <summary>
            /// The four date bytes are kept exactly as read from the stream. The properties below
            /// turn them into their public values.
            /// </summary>
            [XmlIgnore] public byte DatumPrepnutiMesicRaw;
            [XmlIgnore] public byte DatumPrepnutiDenRaw;
            [XmlIgnore] public byte DatumPrepnuti1MesicRaw;
            [XmlIgnore] public byte DatumPrepnuti1DenRaw;

            [XmlIgnore]
            public override ushort Delka { get; internal set; } = 17;

            public TARIF_NOVY()
                : base() { }

            public TARIF_NOVY(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
                : base(memStream, parent, treeStructure) { }

            public byte Aktivni { get; set; }

            public byte DefaultTarif { get; set; }

            public DateTime DatumAktivace
            {
                get { return new DateTime(2000, 1, 1) + new TimeSpan(10000000L * DatumAktivaceRaw); }
                set { DatumAktivaceRaw = (uint)((value - new DateTime(2000, 1, 1)).Ticks / 10000000); }
            }

            public byte DatumPrepnutiMesic
            {
                // The getter passes the raw byte through EntityFabric.HexToBcd, and the setter
                // stores the result of EntityFabric.BcdToHex. So the raw byte is always the form
                // that goes to and from the stream.
                get { return EntityFabric.HexToBcd(DatumPrepnutiMesicRaw); }
                set { DatumPrepnutiMesicRaw = EntityFabric.BcdToHex(value); }
            }

            public byte DatumPrepnutiDen
            {
                get { return EntityFabric.HexToBcd(DatumPrepnutiDenRaw); }
                set { DatumPrepnutiDenRaw = EntityFabric.BcdToHex(value); }
            }

            public byte DatumPrepnuti1Mesic
            {
                get { return EntityFabric.HexToBcd(DatumPrepnuti1MesicRaw); }
                set { DatumPrepnuti1MesicRaw = EntityFabric.BcdToHex(value); }
            }

            public byte DatumPrepnuti1Den
            {
                get { return EntityFabric.HexToBcd(DatumPrepnuti1DenRaw); }
                set { DatumPrepnuti1DenRaw = EntityFabric.BcdToHex(value); }
            }


            public override string ToString()
            {
                // The two row counts are added as int, so 200 + 100 prints 300 with no byte
                // wraparound.
                return "Typ=" + Typ.ToString() + ", ID=" + ID.ToString() + ", Aktivni='" + Aktivni.ToString() + ", DefaultTarif='" + DefaultTarif.ToString() + ", DatumAktivace='" + DatumAktivace.ToString() + ", PocetRadkuOken=" + (PocetRadkuOken + PocetRadkuOken1).ToString();
            }
            public override long Deserialize(MemoryStream memStream)
            {
                BinaryReader sr = new BinaryReader(memStream);
                // Stores StartPosition and TimeStamp, then reads the 12 bytes shared with TARIF
                // followed by five more single bytes, 17 in all.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;

                ID = sr.ReadUInt16();
                Aktivni = sr.ReadByte();
                DefaultTarif = sr.ReadByte();
                DatumAktivaceRaw = sr.ReadUInt32();
                PublicHoliday = sr.ReadUInt16();
                PocetRadkuOken = sr.ReadByte();
                PocetRadkuSpecialDays = sr.ReadByte();
                PocetRadkuOken1 = sr.ReadByte();
                DatumPrepnutiMesicRaw = sr.ReadByte();
                DatumPrepnutiDenRaw = sr.ReadByte();
                DatumPrepnuti1MesicRaw = sr.ReadByte();
                DatumPrepnuti1DenRaw = sr.ReadByte();

                return memStream.Position;
            }
        }
    }
}
