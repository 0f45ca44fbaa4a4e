/*
 * Converts the two operands of one equation operation between raw addresses and resolved
 * references, and reads and writes the operation's binary record. For pointer-type operands the
 * work is handed to the operand itself. For POINTERPARAM operands, OperandNaTypCislo turns an
 * address inside the header or level-0 block into one of the codes 312 to 324, and
 * TypCisloNaOperand maps those codes back using the same bases. Both directions read
 * StrktParametru, the KOEFPREP objects and the ELCOR3 flag from OwnerTreeStructure, so these must
 * describe the same layout when loading and when saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    public partial class MATOPERACE
    {
      /// <summary>
      /// Converts both operands, each according to its own operand type, from stored addresses to
      /// resolved form; TypVysledku is not touched.
      /// </summary>
      public void AdresaDatDoOBJEKTDATA()
      {
        this.OperandNaTypCislo(this.TypOperandu1, ref this.Operand1);
        this.OperandNaTypCislo(this.TypOperandu2, ref this.Operand2);
      }

      /// <summary>
      /// Reverse of AdresaDatDoOBJEKTDATA, run before writing so that each operand carries an
      /// address again.
      /// </summary>
      public void OBJEKTDATADoAdresaDat()
      {
        this.TypCisloNaOperand(this.TypOperandu1, ref this.Operand1);
        this.TypCisloNaOperand(this.TypOperandu2, ref this.Operand2);
      }

      public void AdresaDatReplace(PARAM.OBJEKTCISLODATA TypCisloObjekt, PARAM.OBJEKTCISLODATA TypCisloObjektNew)
      {
        this.Operand1.Replace(TypCisloObjekt, TypCisloObjektNew);
        this.Operand2.Replace(TypCisloObjekt, TypCisloObjektNew);
      }

      /// <summary>
      /// Labels each operand through Meno so the entries can still be told apart once callers merge
      /// lists from several operations; the list always has two entries, with Operand1 first.
      /// </summary>
      public List<ADRESATYPCISLO> AdresaDatList()
      {
        this.Operand1.Meno = "Operand1";
        this.Operand2.Meno = "Operand2";
        return new List<ADRESATYPCISLO>()
        {
          this.Operand1,
          this.Operand2,
        };
      }

      /// <summary>
      /// Only two paths do work: the four pointer kinds delegate to the operand, and POINTERPARAM
      /// rewrites Hodnota. Any other operand type leaves the operand unchanged.
      /// </summary>
      public void OperandNaTypCislo(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
      {
        if (Enums.In(TypOperandu.Oper, Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER))
          Operand.AdresaDatDoOBJEKTDATA();
        if (TypOperandu.Oper != Enums.TYPOPER.POINTERPARAM)
          return;
        STRKTPARAMETRU strktparametru = this.OwnerTreeStructure.StrktParametru;
        // A missing KOEFPREP object counts as starting at 0, so its two offsets are then compared
        // against 40 and 44 from the header.
        long koefprep0Start = this.OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0L;
        long koefprep1Start = this.OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0L;
        // headerOffset is relative to the header. level0Offset is also relative to level 0, moved by 63 on ELCOR3.
        // The subtraction is unsigned, so an address below the base wraps around and simply
        // matches no case.
        uint headerOffset = Operand.Hodnota - strktparametru.Hlavicka.AdresaDat;
        uint level0Offset = Operand.Hodnota - (uint) ((int) strktparametru.Uroven0.AdresaDat + (int) strktparametru.Hlavicka.AdresaDat - (this.OwnerTreeStructure.ConstParam.Umi_ELCOR3 ? 63 : 0));
        // These checks run before the switch. If level0Offset also matches a case below, the switch result
        // overwrites the code set here.
        if ((long) headerOffset == koefprep0Start + 40L)
          Operand.Hodnota = 322U;
        if ((long) headerOffset == koefprep0Start + 44L)
          Operand.Hodnota = 321U;
        if ((long) headerOffset == koefprep1Start + 40L)
          Operand.Hodnota = 324U;
        if ((long) headerOffset == koefprep1Start + 44L)
          Operand.Hodnota = 323U;
        // Worked example: with the header at 1000, level 0 at 200 and no ELCOR3, the level-0 base
        // is 1200, so Hodnota 1320 gives offset 120 and becomes 312. With ELCOR3 the base is 1137,
        // and 1257 maps to 312. Offsets not listed keep the raw address.
        switch (level0Offset)
        {
          case 103:
            Operand.Hodnota = 317U;
            break;
          case 107:
            Operand.Hodnota = 316U;
            break;
          case 112:
            Operand.Hodnota = 314U;
            break;
          case 116:
            Operand.Hodnota = 315U;
            break;
          case 120:
            Operand.Hodnota = 312U;
            break;
          case 124:
            Operand.Hodnota = 313U;
            break;
          case 128:
            Operand.Hodnota = 318U;
            break;
          case 132:
            Operand.Hodnota = 319U;
            break;
        }
      }

      /// <summary>
      /// This is the inverse of OperandNaTypCislo. It must use the same bases and the same ELCOR3
      /// shift of 63, or a load followed by a save will not give back the original addresses. For
      /// example, code 312 becomes level0Base + 120, which OperandNaTypCislo maps back to 312.
      /// </summary>
      public void TypCisloNaOperand(TYPOPERAND TypOperandu, ref ADRESATYPCISLO Operand)
      {
        if (Enums.In(TypOperandu.Oper, Enums.TYPOPER.POINTER, Enums.TYPOPER.DELTAPOINTER, Enums.TYPOPER.IMPPOINTER, Enums.TYPOPER.DELTAIMPPOINTER))
          Operand.OBJEKTDATADoAdresaDat();
        if (TypOperandu.Oper != Enums.TYPOPER.POINTERPARAM)
          return;
        STRKTPARAMETRU strktparametru = this.OwnerTreeStructure.StrktParametru;
        long koefprep0Start = this.OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 0)?.StartPosition ?? 0L;
        long koefprep1Start = this.OwnerTreeStructure.FindObjectTypCislo(Enums.TYP.KOEFPREP, 1)?.StartPosition ?? 0L;
        uint headerBase = strktparametru.Hlavicka.AdresaDat;
        uint level0Base = strktparametru.Hlavicka.AdresaDat + strktparametru.Uroven0.AdresaDat - (uint) (this.OwnerTreeStructure.ConstParam.Umi_ELCOR3 ? 63 : 0);
        // Codes not listed, including 320, leave Hodnota as it was.
        switch (Operand.Hodnota)
        {
          case 312:
            Operand.Hodnota = level0Base + 120U;
            break;
          case 313:
            Operand.Hodnota = level0Base + 124U;
            break;
          case 314:
            Operand.Hodnota = level0Base + 112U;
            break;
          case 315:
            Operand.Hodnota = level0Base + 116U;
            break;
          case 316:
            Operand.Hodnota = level0Base + 107U;
            break;
          case 317:
            Operand.Hodnota = level0Base + 103U;
            break;
          case 318:
            Operand.Hodnota = level0Base + 128U;
            break;
          case 319:
            Operand.Hodnota = level0Base + 132U;
            break;
          case 320:
            break;
          case 321:
            Operand.Hodnota = headerBase + (uint) koefprep0Start + 44U;
            break;
          case 322:
            Operand.Hodnota = headerBase + (uint) koefprep0Start + 40U;
            break;
          case 323:
            Operand.Hodnota = headerBase + (uint) koefprep1Start + 44U;
            break;
          case 324:
            Operand.Hodnota = headerBase + (uint) koefprep1Start + 40U;
            break;
        }
      }

      /// <summary>
      /// Reads a fixed 12-byte record: operand-1 type byte, 4-byte operand-1 address, operand-2
      /// type byte, 4-byte operand-2 address, operator byte, result-type byte. Returns the stream
      /// position after the record so the caller can continue reading from there.
      /// </summary>
      public long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        this.TypOperandu1.OperandRaw = binaryReader.ReadByte();
        this.Operand1.Adresa = binaryReader.ReadUInt32();
        this.TypOperandu2.OperandRaw = binaryReader.ReadByte();
        this.Operand2.Adresa = binaryReader.ReadUInt32();
        this.TypOperace = (Enums.TYPOPERATOR) binaryReader.ReadByte();
        this.TypVysledku.OperandRaw = binaryReader.ReadByte();
        return memStream.Position;
      }

      /// <summary>
      /// Writes the fields in the same order that Deserialize reads them. The operand values go
      /// through ADRESATYPCISLO.Serialize rather than a direct UInt32 write.
      /// </summary>
      public MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter binaryWriter = new BinaryWriter(memStream);
        binaryWriter.Write(this.TypOperandu1.OperandRaw);
        this.Operand1.Serialize(memStream);
        binaryWriter.Write(this.TypOperandu2.OperandRaw);
        this.Operand2.Serialize(memStream);
        binaryWriter.Write((byte) this.TypOperace);
        binaryWriter.Write(this.TypVysledku.OperandRaw);
        return memStream;
      }
    }
  }
}
