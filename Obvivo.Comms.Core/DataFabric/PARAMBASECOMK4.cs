/*
 * Reads and writes the fixed binary layout of the DATCOM K4 system block: station identity,
 * archive sizes, reference values, a run of float fields and two MASTERDATA entries. Align ensures
 * there are exactly two MasterData entries before either direction runs. Deserialize and Serialize
 * walk the fields in the same order, so a field added to one must be added to the other at the
 * same position. The parent, conversion, replace and list methods all handle the same five address
 * objects: AdresaBituChybaSite plus the input and output pair inside each MasterData entry. Fields
 * after the default-unit temperature bytes are read only while Delka says the block has bytes
 * left, but they are always written.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Systémová data pro prûtokomìr DATCOM K4
        /// </summary>
        public partial class SYSTEMDATCOMK4DATA : SYSTEMDATA
        {
            /// <summary>
            /// Read and written between PocetCelychMistObjemPrep and H2; nothing here uses its
            /// value, but removing it would shift every later field by one byte.
            /// </summary>
            public byte Free;
            /// <summary>
            /// Holds two entries after Align; the methods below index 0 and 1 directly.
            /// </summary>
            public MASTERDATA[] MasterData;

            /// <summary>
            /// 622 is only the starting value: Deserialize replaces it with the length read from
            /// the stream, and Serialize writes whatever it holds at that moment. XmlIgnore keeps
            /// it out of XML serialization.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public override ushort Delka { get; internal set; } = 622;

            /// <summary>
            /// Konstruktor pro inicializaci properties
            /// </summary>
            public SYSTEMDATCOMK4DATA()
            {
                // Sizes MasterData to two non-null entries, so a new object can be serialized or
                // have its address objects walked without null checks.
                Align();
            }

            /// <summary>
            /// Konstruktor pro ètení primárnho bufferu z RBUF
            /// </summary>
            public SYSTEMDATCOMK4DATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
            {
                // Sets the parent links first; OwnerTreeStructure is then overwritten with
                // treeStructure, so the tree passed in wins over the parent's.
                RebuildParent(parent);
                this.OwnerTreeStructure = treeStructure;
                // treeStructure must be non-null and hold at least one node, or this throws before
                // anything is read.
                this.OwnerTreeNodeStructure = treeStructure.Nodes[0];
                // RebuildParent above pointed AdresaBituChybaSite at parent; this call overrides
                // that with this object. The following calls link this block's own modem bit
                // addresses and both MasterData entries to it as well.
                AdresaBituChybaSite.RebuildParent(this);
                AdresaVstBituOvlModemu.RebuildParent(this);
                AdresaVystBituOvlModemu.RebuildParent(this);
                this.MasterData[0].RebuildParent(this);
                this.MasterData[1].RebuildParent(this);
                // Reading comes last, after all links exist. OwnerTreeStructure was just set from
                // a non-null treeStructure, so Deserialize keeps it rather than creating a new
                // tree.
                Deserialize(memStream);
            }
            
            public override void RebuildParent(OBJEKTDATA parent)
            {
                // A null parent gives a null OwnerTreeStructure, which Deserialize later replaces
                // with a new TreeStructure. Unlike the stream constructor, this passes parent
                // itself, not this object, to the address objects.
                OwnerTreeStructure = parent?.OwnerTreeStructure;
                AdresaBituChybaSite.RebuildParent(parent);
                this.MasterData[0].AdresaVstBituOvlModemu.RebuildParent(parent);
                this.MasterData[0].AdresaVystBituOvlModemu.RebuildParent(parent);
                this.MasterData[1].AdresaVstBituOvlModemu.RebuildParent(parent);
                this.MasterData[1].AdresaVystBituOvlModemu.RebuildParent(parent);
            }

            /// <summary>
            /// This and the next three methods apply one operation to the same five address objects
            /// in the same order. An address object added to the block must be added to all four
            /// and to AdresaDatList.
            /// </summary>
            public override void AdresaDatDoOBJEKTDATA()
            {
                AdresaBituChybaSite.AdresaDatDoOBJEKTDATA();
                this.MasterData[0].AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                this.MasterData[0].AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
                this.MasterData[1].AdresaVstBituOvlModemu.AdresaDatDoOBJEKTDATA();
                this.MasterData[1].AdresaVystBituOvlModemu.AdresaDatDoOBJEKTDATA();
            }

            public override void OBJEKTDATADoAdresaDat()
            {
                AdresaBituChybaSite.OBJEKTDATADoAdresaDat();
                this.MasterData[0].AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                this.MasterData[0].AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
                this.MasterData[1].AdresaVstBituOvlModemu.OBJEKTDATADoAdresaDat();
                this.MasterData[1].AdresaVystBituOvlModemu.OBJEKTDATADoAdresaDat();
            }

            public override void TypCisloDoOBJEKTDATA()
            {
                AdresaBituChybaSite.TypCisloDoOBJEKTDATA();
                this.MasterData[0].AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                this.MasterData[0].AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
                this.MasterData[1].AdresaVstBituOvlModemu.TypCisloDoOBJEKTDATA();
                this.MasterData[1].AdresaVystBituOvlModemu.TypCisloDoOBJEKTDATA();
            }

            public override void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                AdresaBituChybaSite.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.MasterData[0].AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.MasterData[0].AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.MasterData[1].AdresaVstBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
                this.MasterData[1].AdresaVystBituOvlModemu.Replace(TypCisloObjekt, TypCisloObjektNew);
            }

            public override List<ADRESATYPCISLO> AdresaDatList()
            {
                // The labels are reassigned on every call, so any Meno set elsewhere on these
                // objects is overwritten; the index suffix tells the two MasterData entries apart.
                AdresaBituChybaSite.Meno = "AdresaBituChybaSite";
                this.MasterData[0].AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu[0]";
                this.MasterData[0].AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu[0]";
                this.MasterData[1].AdresaVstBituOvlModemu.Meno = "AdresaVstBituOvlModemu[1]";
                this.MasterData[1].AdresaVystBituOvlModemu.Meno = "AdresaVystBituOvlModemu[1]";
                return new List<ADRESATYPCISLO>()
                    {
                        AdresaBituChybaSite,
                        this.MasterData[0].AdresaVstBituOvlModemu,
                        this.MasterData[0].AdresaVystBituOvlModemu,
                        this.MasterData[1].AdresaVstBituOvlModemu,
                        this.MasterData[1].AdresaVystBituOvlModemu
                    };
            }

            public void Align()
            {
                base.Align();
                // Array.Resize creates a two-element array when MasterData is null, keeps the
                // first two entries of a longer one, and pads a shorter one with nulls, which the
                // loop then fills. Existing entries are kept, so data already read survives.
                Array.Resize(ref MasterData, 2);
                for (int i = 0; i < MasterData.Length; i++)
                {
                    if (MasterData[i] == null)
                    { MasterData[i] = new MASTERDATA(); }
                }
            }

            public override long Deserialize(MemoryStream memStream)
            {
                // The reader is not disposed, because disposing a BinaryReader closes the stream
                // the caller still uses. Multi-byte values are read little-endian.
                BinaryReader bReader = new BinaryReader(memStream);
                // Marks where this block begins; the tail check below measures Delka from here.
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();

                // Ensures OwnerTreeStructure is non-null after Deserialize, with a SYSTEMDATAKONST
                // as its constants; an existing tree is kept as is.
                if (OwnerTreeStructure == null)
                {
                    OwnerTreeStructure = new TreeStructure();
                    OwnerTreeStructure.ConstParam = new SYSTEMDATAKONST();
                }

                // Delka comes from the stream, replacing the 622 default, and decides below
                // whether the tail fields are read.
                Delka = bReader.ReadUInt16();
                Typ = (Enums.TYP)bReader.ReadByte();
                // The byte count read equals the current length of NazevStaniceRaw, so the array
                // must already have the layout's size. If the stream ends early, ReadBytes returns
                // a shorter array, which replaces it. The same holds for every Raw array read
                // below.
                NazevStaniceRaw = bReader.ReadBytes(NazevStaniceRaw.Length);
                Adresa1 = bReader.ReadUInt16();
                Adresa2 = bReader.ReadByte();
                NejmensiPerioda = bReader.ReadByte();
                PeriodaArchivuSekund = bReader.ReadUInt16();

                DelkaOkamzitychDat = bReader.ReadUInt16();
                AdrOkamBinaruStatusu = bReader.ReadUInt16();
                // The Puvodni copies keep the addresses exactly as read, so those values survive
                // later changes to the working fields.
                AdrOkamBinaruStatusuPuvodni = AdrOkamBinaruStatusu;
                AdrOkamStatusuZarizeni = bReader.ReadUInt16();
                AdrOkamStatusuZarizeniPuvodni = AdrOkamStatusuZarizeni;
                BitControl = bReader.ReadByte();

                MasterData[0].Deserialize(memStream);
                MasterData[1].Deserialize(memStream);
                // Cislo is assigned after each entry's Deserialize, so the entries end numbered 0
                // and 1 by position, whatever that call set.
                MasterData[0].Cislo = 0;
                MasterData[1].Cislo = 1;

                PlynarenskaHodina = bReader.ReadByte();
                VztaznyTlak = bReader.ReadSingle();

                VztaznaTeplota = bReader.ReadSingle();
                PrepocetPodleNormy = (Enums.PREPOCETPODLENORMY)bReader.ReadByte();
                CO2 = bReader.ReadSingle();


                N2_H2 = bReader.ReadSingle();
                SpalneTeplo = bReader.ReadSingle();
                Hutnota = bReader.ReadSingle();
                BarometrickyTlak = bReader.ReadSingle();
                Vyska = bReader.ReadSingle();
                AdresaBituChybaSite.Deserialize(memStream);
                JazykPristroje = bReader.ReadByte();
                DelkaZaznamuArchivuDat = bReader.ReadUInt16();
                DelkaZaznamuArchivuDen = bReader.ReadUInt16();
                DelkaZaznamuArchivuMesic = bReader.ReadUInt16();
                DelkaZaznamuArchivuExtrem = bReader.ReadUInt16();
                PocetZaznamuArchivuDen = bReader.ReadUInt16();
                PocetZaznamuArchivuMesic = bReader.ReadUInt16();
                PocetZaznamuArchivuBinar = bReader.ReadUInt16();
                CasHlavnihoMenu = bReader.ReadByte();
                RegionPouziti = (Enums.REGIONPOUZITI)bReader.ReadByte();
                // The byte is reinterpreted as signed: 255 becomes -1, and any value above 127
                // becomes negative. PosunGMT below uses the same cast, where 254 becomes -2.
                PocetCelychMistObjemPrep = (sbyte)bReader.ReadByte();
                Free = bReader.ReadByte();


                H2 = bReader.ReadSingle();
                H2S = bReader.ReadSingle();
                He = bReader.ReadSingle();
                H2O = bReader.ReadSingle();
                O2 = bReader.ReadSingle();
                Ar = bReader.ReadSingle();
                CO = bReader.ReadSingle();
                C1H4 = bReader.ReadSingle();
                C2H6 = bReader.ReadSingle();
                C3H8 = bReader.ReadSingle();
                iC4H10 = bReader.ReadSingle();
                nC4H10 = bReader.ReadSingle();
                iC5H12 = bReader.ReadSingle();
                nC5H12 = bReader.ReadSingle();
                C6H14 = bReader.ReadSingle();
                C7H16 = bReader.ReadSingle();
                C8H18 = bReader.ReadSingle();
                C9H20 = bReader.ReadSingle();
                C10H22 = bReader.ReadSingle();

                VerzeTelvesuRaw = bReader.ReadBytes(VerzeTelvesuRaw.Length);
                // Enum casts do not check the byte, so a value with no named member is kept as an
                // unnamed value of that enum type.
                TypTlakDefaultJednotka = (Enums.UNIT)bReader.ReadByte();
                TlakDefaultJednotkaRaw = bReader.ReadBytes(TlakDefaultJednotkaRaw.Length);
                TypTeplotaDefaultJednotka = (Enums.UNIT)bReader.ReadByte();
                TeplotaDefaultJednotkaRaw = bReader.ReadBytes(TeplotaDefaultJednotkaRaw.Length);


                // These fields are read only if bytes are left in the stream, so a shorter, older
                // block can still be read. The check compares against the block end given by
                // Delka. If the stream holds only part of the tail, the reader throws
                // EndOfStreamException. When the tail is skipped, these fields keep their earlier
                // values.
                if (memStream.Position < StartPosition + Delka)
                {
                    TypVyskaDefaultJednotka = (Enums.UNIT)bReader.ReadByte();
                    VyskaDefaultJednotkaRaw = bReader.ReadBytes(VyskaDefaultJednotkaRaw.Length);
                    TypSpalneTeploDefaultJednotka = (Enums.UNIT)bReader.ReadByte();
                    SpalneTeploDefaultJednotkaRaw = bReader.ReadBytes(SpalneTeploDefaultJednotkaRaw.Length);
                    RegionDST = (Enums.REGIONDST)bReader.ReadByte();
                    PosunGMT = (sbyte)bReader.ReadByte();
                    DelkaZaznamuArchivuFakturacni = bReader.ReadUInt16();
                    PocetZaznamuArchivuFakturacni = bReader.ReadUInt16();
                    ArchivFakturaceDen = bReader.ReadByte();
                    ArchivFakturaceMesic = bReader.ReadByte();
                    ArchivFakturacePerioda = bReader.ReadByte();
                    CasPrepnutiFakturaceRaw = bReader.ReadBytes(CasPrepnutiFakturaceRaw.Length);
                    PricinaPrepnutiFakturace = (Enums.FA_BILL)bReader.ReadByte();
                    PodminkyProSpalneTeplo = bReader.ReadByte();
                }
                // Returns the position after the last field actually read. If the block is longer
                // than the fields handled here, this stops short of StartPosition + Delka and the
                // extra bytes stay unread.
                return memStream.Position;
            }

            public override MemoryStream Serialize(MemoryStream memStream)
            {
                // Writes the same fields in the same order and widths that Deserialize reads,
                // little-endian.
                BinaryWriter bWriter = new BinaryWriter(memStream);
                StartPosition = memStream.Position;
                TimeStamp = DateTime.Now;
                Align();

                // Delka is written as it stands when Serialize starts, before any later field is
                // written.
                bWriter.Write(Delka);
                bWriter.Write((byte)Typ);
                bWriter.Write(NazevStaniceRaw);
                bWriter.Write(Adresa1);
                bWriter.Write(Adresa2);
                bWriter.Write(NejmensiPerioda);
                bWriter.Write(PeriodaArchivuSekund);

                bWriter.Write(DelkaOkamzitychDat);
                bWriter.Write(AdrOkamBinaruStatusu);
                bWriter.Write(AdrOkamStatusuZarizeni);
                bWriter.Write(BitControl);

                // The entries are written without touching Cislo; only Deserialize renumbers them.
                MasterData[0].Serialize(memStream);
                MasterData[1].Serialize(memStream);

                bWriter.Write(PlynarenskaHodina);
                bWriter.Write(VztaznyTlak);
                bWriter.Write(VztaznaTeplota);
                bWriter.Write((byte)PrepocetPodleNormy);
                bWriter.Write(CO2);

                bWriter.Write(N2_H2);
                bWriter.Write(SpalneTeplo);
                bWriter.Write(Hutnota);
                bWriter.Write(BarometrickyTlak);
                bWriter.Write(Vyska);
                AdresaBituChybaSite.Serialize(memStream);
                bWriter.Write(JazykPristroje);
                bWriter.Write(DelkaZaznamuArchivuDat);
                bWriter.Write(DelkaZaznamuArchivuDen);
                bWriter.Write(DelkaZaznamuArchivuMesic);
                bWriter.Write(DelkaZaznamuArchivuExtrem);
                bWriter.Write(PocetZaznamuArchivuDen);
                bWriter.Write(PocetZaznamuArchivuMesic);
                bWriter.Write(PocetZaznamuArchivuBinar);
                bWriter.Write(CasHlavnihoMenu);
                bWriter.Write((byte)RegionPouziti);
                bWriter.Write(PocetCelychMistObjemPrep);
                bWriter.Write(Free);

                bWriter.Write(H2);
                bWriter.Write(H2S);
                bWriter.Write(He);
                bWriter.Write(H2O);
                bWriter.Write(O2);
                bWriter.Write(Ar);
                bWriter.Write(CO);
                bWriter.Write(C1H4);
                bWriter.Write(C2H6);
                bWriter.Write(C3H8);
                bWriter.Write(iC4H10);
                bWriter.Write(nC4H10);
                bWriter.Write(iC5H12);
                bWriter.Write(nC5H12);
                bWriter.Write(C6H14);
                bWriter.Write(C7H16);
                bWriter.Write(C8H18);
                bWriter.Write(C9H20);
                bWriter.Write(C10H22);

                bWriter.Write(VerzeTelvesuRaw);
                bWriter.Write((byte)TypTlakDefaultJednotka);
                bWriter.Write(TlakDefaultJednotkaRaw);
                bWriter.Write((byte)TypTeplotaDefaultJednotka);
                bWriter.Write(TeplotaDefaultJednotkaRaw);
                // The tail fields are written unconditionally. A block read without its tail is
                // therefore written back longer, carrying whatever values those fields held before
                // reading.
                bWriter.Write((byte)TypVyskaDefaultJednotka);
                bWriter.Write(VyskaDefaultJednotkaRaw);
                bWriter.Write((byte)TypSpalneTeploDefaultJednotka);
                bWriter.Write(SpalneTeploDefaultJednotkaRaw);
                bWriter.Write((byte)RegionDST);
                bWriter.Write(PosunGMT);
                bWriter.Write(DelkaZaznamuArchivuFakturacni);
                bWriter.Write(PocetZaznamuArchivuFakturacni);
                bWriter.Write(ArchivFakturaceDen);
                bWriter.Write(ArchivFakturaceMesic);
                bWriter.Write(ArchivFakturacePerioda);
                bWriter.Write(CasPrepnutiFakturaceRaw);
                bWriter.Write((byte)PricinaPrepnutiFakturace);
                bWriter.Write(PodminkyProSpalneTeplo);

                // Called once every field is written, with the stream positioned just past the
                // last one and StartPosition marking where the block began.
                ZapisDelku(memStream, 0);

                return memStream;
            }
        }
    }
}
