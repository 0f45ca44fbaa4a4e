using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        [Serializable()]
        public partial class MATOPERACE
        {
            /// <summary>
            /// Binary layout, 12 bytes: operand type (1), operand 1 address (4), operand type (1),
            /// operand 2 address (4), operator (1), result type (1).
            /// </summary>
            public TYPOPERAND TypOperandu1;
            public ADRESATYPCISLO Operand1;
            public TYPOPERAND TypOperandu2;
            public ADRESATYPCISLO Operand2;
            public Enums.TYPOPERATOR TypOperace;
            public TYPOPERAND TypVysledku;

            /// <summary>
            /// Starts with no operation (NIC) until one is read or set.
            /// </summary>
            public MATOPERACE()
            {
                TypOperace = Enums.TYPOPERATOR.NIC;
            }

            public override string ToString()
            {
                return "Oper:" + this.TypOperandu1.Oper.ToString() + ", Val:" + this.TypOperandu1.Val.ToString()
                    + ", Indx:" + this.TypOperandu1.Index.ToString() + ", TypCislo1:" + this.Operand1.TypCisloObjekt?.Oznaceni
                    + ", Typ:" + this.Operand1.Typ.ToString() + ", Cislo:" + this.Operand1.Cislo.ToString() + ", Hodn:" + this.Operand1.Hodnota.ToString()
                    + ", TypOperace:" + TypOperace.ToString()
                    + ", Oper:" + this.TypOperandu2.Oper.ToString() + ", Val:" + this.TypOperandu2.Val.ToString() + ", Indx:" + this.TypOperandu2.Index.ToString()
                    + ", Typ:" + this.Operand2.Typ.ToString() + ", Cislo:" + this.Operand2.Cislo.ToString() + ", TypCislo2:" + this.Operand2.TypCisloObjekt?.Oznaceni
                    + ", Hodn:" + this.Operand2.Hodnota.ToString()
                    + ", Oper:" + this.TypVysledku.Oper.ToString() + ", Val:" + this.TypVysledku.Val.ToString() + ", Indx:" + this.TypVysledku.Index.ToString();
            }


            /// <summary>
            /// Must be set through RebuildParent before POINTERPARAM operands are converted;
            /// otherwise those conversions dereference null.
            /// </summary>
            [XmlIgnore]
            private TreeStructure OwnerTreeStructure;

            public void RebuildParent(OBJEKTDATA parent)
            {
                this.OwnerTreeStructure = parent?.OwnerTreeStructure;
                Operand1.RebuildParent(parent);
                Operand2.RebuildParent(parent);
            }
            
            /// <summary>
            /// This overload takes the tree directly, for callers that have no parent OBJEKTDATA.
            /// </summary>
            public void RebuildParent(TreeStructure treeStructure)
            {
                this.OwnerTreeStructure = treeStructure;
                Operand1.RebuildParent(this.OwnerTreeStructure);
                Operand2.RebuildParent(this.OwnerTreeStructure);
            }
            public void AdresaDatDoOBJEKTDATA()
            {
                // Operands are passed by ref, so changes to Hodnota are written back to Operand1
                // and Operand2.
                OperandNaTypCislo(TypOperandu1, ref Operand1);
                OperandNaTypCislo(TypOperandu2, ref Operand2);
            }
            public void OBJEKTDATADoAdresaDat()
            {
                TypCisloNaOperand(TypOperandu1, ref Operand1);
                TypCisloNaOperand(TypOperandu2, ref Operand2);
            }

            public void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
            {
                Operand1.Replace(TypCisloObjekt, TypCisloObjektNew);
                Operand2.Replace(TypCisloObjekt, TypCisloObjektNew);
            }
            public List<ADRESATYPCISLO> AdresaDatList()
            {
                Operand1.Meno = "Operand1";
                Operand2.Meno = "Operand2";
                List<ADRESATYPCISLO> list = new List<ADRESATYPCISLO>();
                list.Add(Operand1);
                list.Add(Operand2);
                return list;
            }
        
            /// <summary>
            /// Turns an operand's stored address into a reference. Pointer kinds resolve through
            /// the operand itself. For POINTERPARAM, the absolute parameter address is replaced by
            /// a PODMINKYLIMIT code. Addresses that match no known field are left unchanged.
            /// </summary>
            public void OperandNaTypCislo(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
            {
                if (Enums.In(TypOperandu.Oper, new Enums.TYPOPER[] { Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER }))
                    Operand.AdresaDatDoOBJEKTDATA();
                if (TypOperandu.Oper == Enums.TYPOPER.POINTERPARAM)
                {
                    STRKTPARAMETRU StrktParametru = OwnerTreeStructure.StrktParametru;
                    // A missing KOEFPREP object counts as starting at 0, so the limit checks then
                    // compare against 40 and 44.
                    Int64 OperandAdresaY = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0;
                    Int64 OperandAdresaYp = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0;
                    // The original address is kept here because the limit checks below may
                    // overwrite Hodnota before the switch runs.
                    uint Offset = Operand.Hodnota;
                    uint VypAdrParamHead = StrktParametru.Uroven0.AdresaDat + StrktParametru.Hlavicka.AdresaDat;
                    // On ELCOR3 devices the computed base is 63 bytes lower.
                    if (OwnerTreeStructure.ConstParam.Umi_ELCOR3) VypAdrParamHead -= 63;

                    // Limit fields are measured from the header alone, at bytes 40 and 44 of a
                    // KOEFPREP object. With Hlavicka at 1000 and KOEFPREP 0 at 300, address 1340
                    // gives offset 340, which is LimY.
                    uint OffsetFromHlavicka = (Operand.Hodnota - StrktParametru.Hlavicka.AdresaDat);
                    if (OffsetFromHlavicka == OperandAdresaY + 40)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimY;
                    if (OffsetFromHlavicka == OperandAdresaY + 44)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYp;
                    if (OffsetFromHlavicka == OperandAdresaYp + 40)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYcerv;
                    if (OffsetFromHlavicka == OperandAdresaYp + 44)
                        Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.LimYpcerv;

                    // The other fields are measured from the header plus level 0. With Hlavicka at
                    // 1000 and Uroven0 at 200 the base is 1200, so address 1320 gives offset 120,
                    // which is ZK1.
                    switch (Offset - VypAdrParamHead)
                    {
                        case 103:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZK2;
                            break;
                        case 107:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qmin;
                            break;
                        case 112:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZE;
                            break;
                        case 116:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZT;
                            break;
                        case 120:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.ZK1;
                            break;
                        case 124:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qmax;
                            break;
                        case 128:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.Qsnim;
                            break;
                        case 132:
                            Operand.Hodnota = (uint)Enums.PODMINKYLIMIT.MaxQ;
                            break;
                    }
                }
            }

            /// <summary>
            /// The inverse of OperandNaTypCislo. A PODMINKYLIMIT code becomes an absolute address
            /// again; any other value is left as it is.
            /// </summary>
            public void TypCisloNaOperand(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
            {
                if (Enums.In(TypOperandu.Oper, new Enums.TYPOPER[] { Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER }))
                    Operand.OBJEKTDATADoAdresaDat();
                if (TypOperandu.Oper == Enums.TYPOPER.POINTERPARAM)
                {
                    STRKTPARAMETRU StrktParametru = OwnerTreeStructure.StrktParametru;
                    Int64 OperandAdresaY = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0;
                    Int64 OperandAdresaYp = OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0;
                    uint AdrParamHead = StrktParametru.Hlavicka.AdresaDat;
                    uint VypAdrParamHead = StrktParametru.Hlavicka.AdresaDat + StrktParametru.Uroven0.AdresaDat;
                    if (OwnerTreeStructure.ConstParam.Umi_ELCOR3) VypAdrParamHead -= 63;

                    // These offsets must match those in OperandNaTypCislo, or a value converted
                    // one way and then back will not return to where it started.
                    switch (Operand.Hodnota)
                    {
                        // LimY with Hlavicka at 1000 and KOEFPREP 0 at 300 gives 1000 + 300 + 40 =
                        // 1340.
                        case (uint)Enums.PODMINKYLIMIT.LimY:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaY + 40;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYp:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaY + 44;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYcerv:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaYp + 40;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.LimYpcerv:
                            Operand.Hodnota = AdrParamHead + (uint)OperandAdresaYp + 44;
                            break;

                        case (uint)Enums.PODMINKYLIMIT.ZK2:
                            Operand.Hodnota = VypAdrParamHead + (uint)103;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qmin:
                            Operand.Hodnota = VypAdrParamHead + (uint)107;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZE:
                            Operand.Hodnota = VypAdrParamHead + (uint)112;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZT:
                            Operand.Hodnota = VypAdrParamHead + (uint)116;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.ZK1:
                            Operand.Hodnota = VypAdrParamHead + (uint)120;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qmax:
                            Operand.Hodnota = VypAdrParamHead + (uint)124;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.Qsnim:
                            Operand.Hodnota = VypAdrParamHead + (uint)128;
                            break;
                        case (uint)Enums.PODMINKYLIMIT.MaxQ:
                            Operand.Hodnota = VypAdrParamHead + (uint)132;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reads the 12-byte record. Operand addresses go into Adresa; AdresaDatDoOBJEKTDATA
            /// resolves them afterwards.
            /// </summary>
            public long Deserialize(MemoryStream memStream)
            {
                BinaryReader br = new BinaryReader(memStream);
                TypOperandu1.OperandRaw = br.ReadByte();
                Operand1.Adresa = br.ReadUInt32();
                TypOperandu2.OperandRaw = br.ReadByte();
                Operand2.Adresa = br.ReadUInt32();
                TypOperace = (Enums.TYPOPERATOR)br.ReadByte();
                TypVysledku.OperandRaw = br.ReadByte();

                return memStream.Position;
            }
        }
    }
}
