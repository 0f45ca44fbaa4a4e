/*
 * Holds one equation record and reads and writes it in a fixed binary layout: a target address,
 * the expression text, control bits, operation counts and the list of compiled MATOPERACE steps.
 * Address conversion, replacement and listing handle AdresaDatVeliciny first and then each
 * operation, re-parenting operations to this equation as they go. Text helpers rewrite the
 * expression, either by tokens or by substring, to swap or renumber quantities and to convert
 * between short marks and user designations. PouziteVeliciny and VypoctiOperand work as a pair: a
 * caller matches the used objects with supplied values and then evaluates each operand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    public partial class ROVNICEDATA : OBJEKTCISLODATA
    {
      /// <summary>
      /// First entry of AdresaDatList; it is serialized right after the name bytes.
      /// </summary>
      public ADRESATYPCISLO AdresaDatVeliciny;
      [XmlIgnore]
      public override ushort Delka { get; internal set; } = 84;
      [XmlIgnore]
      public byte[] MatVyrazRaw;
      /// <summary>
      /// Flag byte: 0x20 is Bit_Nepocitat and 0x40 is Bit_NovyFormat. The whole byte is read and
      /// written as one.
      /// </summary>
      [XmlIgnore]
      public byte BitControl;
      /// <summary>
      /// Number of operations read from and written to the stream. Serialize writes exactly this
      /// many entries of VyjadreniVyrazu, so the list must hold at least that many.
      /// </summary>
      public byte PocetOperaci;
      public byte PocetOperaciPodminky;
      public byte PocetOperaciTelaPodminky;
      public List<MATOPERACE> VyjadreniVyrazu = new List<MATOPERACE>();

      public ROVNICEDATA()
      {
      }

      /// <summary>
      /// The base constructor fills the fields from the stream, and then the target address is
      /// re-parented to this equation.
      /// </summary>
      public ROVNICEDATA(MemoryStream memStream, OBJEKTDATA parent, TreeStructure treeStructure)
        : base(memStream, parent, treeStructure)
      {
        this.AdresaDatVeliciny.RebuildParent(this);
      }

      public bool Bit_Nepocitat
      {
        get
        {
          return this.BitControl.GetBool((byte) 32);
        }
        set
        {
          this.BitControl = this.BitControl.SetBool((byte) 32, value);
        }
      }

      public bool Bit_NovyFormat
      {
        get
        {
          return this.BitControl.GetBool((byte) 64);
        }
        set
        {
          this.BitControl = this.BitControl.SetBool((byte) 64, value);
        }
      }

      /// <summary>
      /// Decodes the bytes as UTF-8 and trims NUL characters from both ends, so the zero padding of
      /// the fixed field does not show in the text. The setter writes through StringToArray into
      /// the existing MatVyrazRaw array.
      /// </summary>
      public string MatVyraz
      {
        get
        {
          return Encoding.UTF8.GetString(this.MatVyrazRaw).Trim(new char[1]);
        }
        set
        {
          value.StringToArray(this.MatVyrazRaw);
        }
      }

      /// <summary>
      /// The target address is re-parented to the given parent, while each operation is re-parented
      /// to this equation itself. A null operation list is skipped, because comparing against a
      /// null count is false.
      /// </summary>
      public override void RebuildParent(OBJEKTDATA parent)
      {
        base.RebuildParent(parent);
        this.AdresaDatVeliciny.RebuildParent(parent);
        int index = 0;
        while (index < this.VyjadreniVyrazu?.Count)
        {
          this.VyjadreniVyrazu[index].RebuildParent(this);
          ++index;
        }
      }

      /// <summary>
      /// Each operation is re-parented before it is converted, so it resolves against this equation
      /// even after the list was replaced or filled from outside.
      /// </summary>
      public override void AdresaDatDoOBJEKTDATA()
      {
        this.AdresaDatVeliciny.AdresaDatDoOBJEKTDATA();
        int index = 0;
        while (index < this.VyjadreniVyrazu?.Count)
        {
          this.VyjadreniVyrazu[index].RebuildParent(this);
          this.VyjadreniVyrazu[index].AdresaDatDoOBJEKTDATA();
          ++index;
        }
      }

      public override void OBJEKTDATADoAdresaDat()
      {
        this.AdresaDatVeliciny.OBJEKTDATADoAdresaDat();
        int index = 0;
        while (index < this.VyjadreniVyrazu?.Count)
        {
          this.VyjadreniVyrazu[index].RebuildParent(this);
          this.VyjadreniVyrazu[index].OBJEKTDATADoAdresaDat();
          ++index;
        }
      }

      /// <summary>
      /// Only the target address is handled here; the operations are not touched.
      /// </summary>
      public override void TypCisloDoOBJEKTDATA()
      {
        this.AdresaDatVeliciny.TypCisloDoOBJEKTDATA();
      }

      public override void AdresaDatReplace(
        OBJEKTCISLODATA TypCisloObjekt,
        OBJEKTCISLODATA TypCisloObjektNew)
      {
        this.AdresaDatVeliciny.Replace(TypCisloObjekt, TypCisloObjektNew);
        int index = 0;
        while (index < this.VyjadreniVyrazu?.Count)
        {
          this.VyjadreniVyrazu[index].AdresaDatReplace(TypCisloObjekt, TypCisloObjektNew);
          ++index;
        }
      }

      /// <summary>
      /// Returns the target address followed by Operand1 and Operand2 of each operation, so the
      /// count is 1 plus twice the number of operations.
      /// </summary>
      public override List<ADRESATYPCISLO> AdresaDatList()
      {
        this.AdresaDatVeliciny.Meno = "AdresaDatVeliciny";
        List<ADRESATYPCISLO> adresatypcisloList = new List<ADRESATYPCISLO>()
        {
          this.AdresaDatVeliciny
        };
        int index = 0;
        while (index < this.VyjadreniVyrazu?.Count)
        {
          adresatypcisloList.AddRange(this.VyjadreniVyrazu[index].AdresaDatList());
          ++index;
        }
        return adresatypcisloList;
      }

      public override string ToString()
      {
        string operations = string.Empty;
        if (this.VyjadreniVyrazu != null)
        {
          foreach (MATOPERACE vyjadreniVyrazu in this.VyjadreniVyrazu)
            operations = operations + vyjadreniVyrazu.ToString() + " ";
        }
        return "Typ=" + this.Typ.ToString() + ", Cislo=" + this.Cislo.ToString() + ", Oznaceni='" + this.Oznaceni + "', Nazev='" + this.Nazev + "', PocetOperaci=" + this.PocetOperaci.ToString() + ", PocetOperaciPodminky=" + this.PocetOperaciPodminky.ToString() + ", PocetOperaciTelaPodminky=" + this.PocetOperaciTelaPodminky.ToString() + ", " + this.MatVyraz + " ->[" + operations + "]";
      }

      /// <summary>
      /// Sets the fixed sizes of the three byte fields: 17 for the name, 48 for the expression and
      /// 7 for the designation. Deserialize uses these lengths as its read sizes, so Align must run
      /// first.
      /// </summary>
      public void Align()
      {
        this.NazevRaw = this.NazevRaw.Align(17);
        this.MatVyrazRaw = this.MatVyrazRaw.Align(48);
        this.OznaceniRaw = this.OznaceniRaw.Align(7);
      }

      /// <summary>
      /// Field order: base fields, name, target address, expression, control byte, three counts,
      /// PocetOperaci operations, designation. Serialize must keep the same order.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        BinaryReader binaryReader = new BinaryReader(memStream);
        this.Align();
        base.Deserialize(memStream);
        this.NazevRaw = binaryReader.ReadBytes(this.NazevRaw.Length);
        this.AdresaDatVeliciny.Deserialize(memStream);
        this.MatVyrazRaw = binaryReader.ReadBytes(this.MatVyrazRaw.Length);
        this.BitControl = binaryReader.ReadByte();
        this.PocetOperaci = binaryReader.ReadByte();
        this.PocetOperaciPodminky = binaryReader.ReadByte();
        this.PocetOperaciTelaPodminky = binaryReader.ReadByte();
        // The list is rebuilt from the count, so any operations present before reading are
        // dropped.
        this.VyjadreniVyrazu = new List<MATOPERACE>();
        for (int index = 0; index < (int) this.PocetOperaci; ++index)
          this.VyjadreniVyrazu.Add(new MATOPERACE(memStream));
        this.OznaceniRaw = binaryReader.ReadBytes(this.OznaceniRaw.Length);
        return memStream.Position;
      }

      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter writer = new BinaryWriter(memStream);
        this.Align();
        base.Serialize(memStream);
        writer.Write(this.NazevRaw);
        this.AdresaDatVeliciny.Serialize(memStream);
        writer.Write(this.MatVyrazRaw);
        writer.Write(this.BitControl);
        writer.Write(this.PocetOperaci);
        writer.Write(this.PocetOperaciPodminky);
        writer.Write(this.PocetOperaciTelaPodminky);
        for (int index = 0; index < (int) this.PocetOperaci; ++index)
          this.VyjadreniVyrazu[index].Serialize(memStream);
        writer.Write(this.OznaceniRaw);
        this.ZapisDelku(memStream, 0);
        return memStream;
      }

      /// <summary>
      /// Builds one fixed-width line for an operand: a column for its kind and value, then a column
      /// for its value type. At the end, short marks are converted back into quantity designations.
      /// </summary>
      public string DejPopisOperandu(TYPOPERAND Typ, uint Operand)
      {
        string operandText = "";
        string description = "";
        switch (Typ.Oper)
        {
          case Enums.TYPOPER.VYSLEDEK:
            description = description + string.Format("      <{0}> ", Typ.Index);
            break;
          case Enums.TYPOPER.HODNOTA:
            if (Typ.Val == Enums.TYPVAL.FLOAT)
            {
              // The 32-bit operand is reinterpreted bit for bit as a single, so 0x3F800000 prints
              // as 1.
              description = description + string.Format(" {0} ", BitConverter.ToSingle(BitConverter.GetBytes(Operand), 0));
              break;
            }
            description = description + string.Format(" {0,8} ", (long) Operand);
            break;
          case Enums.TYPOPER.POINTER:
            // The low byte of Operand is the object type and the next byte is the object number.
            // Only the last 12 characters of the padded text are kept, so the column is
            // right-aligned to a width of 12.
            operandText = string.Format("          ^{0}^ ", PARAM.DejCelouZnackuVazbyZeVstupu((Enums.TYP) (Operand & (uint) byte.MaxValue), (byte) (Operand >> 8), this.OwnerTreeStructure));
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.SYSTEMPARAM:
            if (Operand == 0U)
              operandText = "         \"ST\"  ";
            if (Operand == 1U)
              operandText = "         \"DST\" ";
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.DELTAPOINTER:
            operandText = string.Format("       d^{0}^ ", PARAM.DejCelouZnackuVazbyZeVstupu((Enums.TYP) (Operand & (uint) byte.MaxValue), (byte) (Operand >> 8), this.OwnerTreeStructure));
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.DELTAIMPPOINTER:
            operandText = string.Format("    dimp^{0}^ ", PARAM.DejCelouZnackuVazbyZeVstupu((Enums.TYP) (Operand & (uint) byte.MaxValue), (byte) (Operand >> 8), this.OwnerTreeStructure));
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.IMPPOINTER:
            operandText = string.Format("     imp^{0}^ ", PARAM.DejCelouZnackuVazbyZeVstupu((Enums.TYP) (Operand & (uint) byte.MaxValue), (byte) (Operand >> 8), this.OwnerTreeStructure));
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.POINTERPARAM:
            switch (Operand)
            {
              case 312:
                operandText = "         \"cal\" ";
                break;
              case 313:
                operandText = "         \"dens\" ";
                break;
              case 314:
                operandText = "         \"co\" ";
                break;
              case 315:
                operandText = "         \"nitr/hydr\" ";
                break;
              case 316:
                operandText = "         \"tb\" ";
                break;
              case 317:
                operandText = "         \"pb\" ";
                break;
              case 318:
                operandText = "         \"pbar\" ";
                break;
              case 319:
                operandText = "         \"alt\" ";
                break;
              case 321:
                operandText = "         \"ts_f\" ";
                break;
              case 322:
                operandText = "         \"ps_f\" ";
                break;
              case 323:
                operandText = "         \"ts_s\" ";
                break;
              case 324:
                operandText = "         \"ps_s\" ";
                break;
            }
            description += operandText.Substring(operandText.Length - 12, 12);
            break;
          case Enums.TYPOPER.NEOBSAZENO:
            // This assigns rather than appends, so an empty slot prints only the dashes before the
            // type column.
            description = string.Format("   ------ ");
            break;
        }
        switch (Typ.Val)
        {
          case Enums.TYPVAL.BIT:
            description += "  bit          ";
            break;
          case Enums.TYPVAL.FLOAT:
            description += "  float        ";
            break;
          case Enums.TYPVAL.LONG:
            description += "  long         ";
            break;
          case Enums.TYPVAL.DOUBLE:
            description += "  double       ";
            break;
        }
        // With ZpetnyPrevod set to true, leading zeros are stripped and marks are turned back into
        // designations.
        return this.PrevedOznaceniNaTypy(description, true, false);
      }

      /// <summary>
      /// Compares by reference against both operands of each operation, after UpravVyjadreniVyrazu
      /// has run.
      /// </summary>
      public bool JeVelicinaVRovnici(VELICINADATA velicina)
      {
        this.UpravVyjadreniVyrazu();
        foreach (MATOPERACE vyjadreniVyrazu in this.VyjadreniVyrazu)
        {
          if ((object) vyjadreniVyrazu.Operand1.TypCisloObjekt == (object) velicina || (object) vyjadreniVyrazu.Operand2.TypCisloObjekt == (object) velicina)
            return true;
        }
        return false;
      }

      /// <summary>
      /// Renumbers references to one quantity in the expression text. Nothing happens when the
      /// number is unchanged or the quantity has a custom designation. Example: an old number of 4
      /// builds the mark followed by 5, 05 and 005; any token equal to one of these becomes the
      /// mark plus the new number plus one, with no padding. The addition is done in int, so an old
      /// number of 255 gives 256.
      /// </summary>
      public void ProhodCisloVeliciny(OBJEKTCISLODATA velicina, byte stareCislo)
      {
        if ((int) velicina.Cislo == (int) stareCislo || !velicina.OznaceniJeDefault)
          return;
        string[] oldMarks = new string[3]
        {
          velicina.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (stareCislo + (byte) 1).ToString("D"),
          velicina.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (stareCislo + (byte) 1).ToString("D2"),
          velicina.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (stareCislo + (byte) 1).ToString("D3")
        };
        MathRozklad mathRozklad = new MathRozklad(this);
        List<string> stringList = mathRozklad.RegularnyVyrazTokens(this.MatVyraz, true);
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In(oldMarks))
            stringList[index] = velicina.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina.Cislo + (byte) 1).ToString("D");
        }
        this.MatVyraz = string.Join("", (IEnumerable<string>) stringList);
      }

      /// <summary>
      /// Swaps two quantities in the expression token by token. Each swap takes three passes
      /// through the placeholder @@@@@, so tokens moved in the second pass are not moved back.
      /// Braced designations are swapped first, then the numbered marks in their unpadded and
      /// zero-padded forms, which are rewritten in ZNACKA_PORADI form.
      /// </summary>
      public void ProhodVeliciny(OBJEKTCISLODATA velicina1, OBJEKTCISLODATA velicina2)
      {
        MathRozklad mathRozklad = new MathRozklad(this);
        List<string> stringList = mathRozklad.RegularnyVyrazTokens(this.MatVyraz, true);
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In("{" + velicina1.Oznaceni + "}"))
            stringList[index] = "@@@@@";
        }
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In("{" + velicina2.Oznaceni + "}"))
            stringList[index] = "{" + velicina1.Oznaceni + "}";
        }
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In("@@@@@"))
            stringList[index] = "{" + velicina2.Oznaceni + "}";
        }
        string[] marks1 = new string[3]
        {
          velicina1.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina1.Cislo + (byte) 1).ToString("D"),
          velicina1.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina1.Cislo + (byte) 1).ToString("D2"),
          velicina1.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina1.Cislo + (byte) 1).ToString("D3")
        };
        string[] marks2 = new string[3]
        {
          velicina2.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina2.Cislo + (byte) 1).ToString("D"),
          velicina2.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina2.Cislo + (byte) 1).ToString("D2"),
          velicina2.DejOznaceni(Enums.ZNACKY.ZNACKA, true) + (velicina2.Cislo + (byte) 1).ToString("D3")
        };
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In(marks1))
            stringList[index] = "@@@@@";
        }
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In(marks2))
            stringList[index] = velicina1.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, true);
        }
        for (int index = 0; index < stringList.Count; ++index)
        {
          if (stringList[index].In("@@@@@"))
            stringList[index] = velicina2.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, true);
        }
        this.MatVyraz = string.Join("", (IEnumerable<string>) stringList);
      }

      /// <summary>
      /// Removes a 0 that starts a run of digits, meaning one followed by a digit and not preceded
      /// by a digit, point or comma. Example: A01 becomes A1 and 05 becomes 5, while 1.05 and 105
      /// stay as they are. The index still advances after a removal, so the character that moves
      /// into that slot is not checked again: x007 becomes x07.
      /// </summary>
      public string OdstranNuly(string Retezec)
      {
        for (int index = 0; index < Retezec.Length - 1; ++index)
        {
          if ((int) Retezec[index] == 48 && ((int) Retezec[index + 1] == 48 || (int) Retezec[index + 1] == 49 || (int) Retezec[index + 1] == 50 || (int) Retezec[index + 1] == 51 || (int) Retezec[index + 1] == 52 || (int) Retezec[index + 1] == 53 || (int) Retezec[index + 1] == 54 || (int) Retezec[index + 1] == 55 || (int) Retezec[index + 1] == 56 || (int) Retezec[index + 1] == 57) && (index == 0 || !new char[12]
          {
            '0',
            '1',
            '2',
            '3',
            '4',
            '5',
            '6',
            '7',
            '8',
            '9',
            '.',
            ','
          }.In<char>(Retezec[index - 1])))
            Retezec = Retezec.Substring(0, index) + Retezec.Substring(index + 1, Retezec.Length - index - 1);
        }
        return Retezec;
      }

      /// <summary>
      /// With ZpetnyPrevod false, each custom designation is replaced by its mark. With true,
      /// leading zeros are stripped first and marks are replaced by designations. NovyFormat wraps
      /// the designation in braces. Quantities with a default designation are skipped. Replacement
      /// is plain substring replacement, applied in ListOfVeliciny order.
      /// </summary>
      public string PrevedOznaceniNaTypy(
        string Vyraz,
        bool ZpetnyPrevod,
        bool NovyFormat)
      {
        if (ZpetnyPrevod)
          Vyraz = this.OdstranNuly(Vyraz);
        foreach (OBJEKTCISLODATA objektcislodata in this.OwnerTreeStructure.ListOfVeliciny(null))
        {
          if (!objektcislodata.OznaceniJeDefault)
          {
            string znacka = objektcislodata.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, true);
            string oznaceni = objektcislodata.Oznaceni;
            if (NovyFormat)
              oznaceni = "{" + oznaceni + "}";
            Vyraz = !ZpetnyPrevod ? Vyraz.Replace(oznaceni, znacka) : Vyraz.Replace(znacka, oznaceni);
          }
        }
        return Vyraz;
      }

      /// <summary>
      /// Collects each object referenced by an operand, and adds a SYSTEMELCOR2 entry named ST for
      /// each system-parameter operand, numbered by the operand index. Duplicates are removed using
      /// the type's equality.
      /// </summary>
      public List<OBJEKTCISLODATA> PouziteVeliciny()
      {
        List<OBJEKTCISLODATA> objektcislodataList = new List<OBJEKTCISLODATA>();
        foreach (MATOPERACE vyjadreniVyrazu in this.VyjadreniVyrazu)
        {
          if (vyjadreniVyrazu.Operand1.TypCisloObjekt != null)
            objektcislodataList.Add(vyjadreniVyrazu.Operand1.TypCisloObjekt);
          if (vyjadreniVyrazu.Operand2.TypCisloObjekt != null)
            objektcislodataList.Add(vyjadreniVyrazu.Operand2.TypCisloObjekt);
          if (vyjadreniVyrazu.TypOperandu1.Oper == Enums.TYPOPER.SYSTEMPARAM)
            objektcislodataList.Add(new OBJEKTCISLODATA()
            {
              Typ = Enums.TYP.SYSTEMELCOR2,
              Cislo = vyjadreniVyrazu.TypOperandu1.Index,
              Oznaceni = "ST"
            });
          if (vyjadreniVyrazu.TypOperandu2.Oper == Enums.TYPOPER.SYSTEMPARAM)
            objektcislodataList.Add(new OBJEKTCISLODATA()
            {
              Typ = Enums.TYP.SYSTEMELCOR2,
              Cislo = vyjadreniVyrazu.TypOperandu2.Index,
              Oznaceni = "ST"
            });
        }
        return objektcislodataList.Distinct<OBJEKTCISLODATA>().ToList<OBJEKTCISLODATA>();
      }

      /// <summary>
      /// Works on the natural log of relative humidity given in percent. At or below 0 it uses the
      /// constants 22.46 and 272.62, and above 0 the pair 17.67 and 243.5. Example: tAir 20 and rH
      /// 100 give a = 0, Ea0H = 353.4 / 263.5 ≈ 1.341 and a result of 326.6 / 16.33 ≈ 20, so full
      /// saturation returns the air temperature.
      /// </summary>
      public double DewPoint(double tAir, double rH){
        double a = Math.Log(rH/100);
        double vysledek = 0;
        if (tAir <= 0)
        {
          double Ea0C = 22.46f * tAir / (272.62f + tAir) + a;
          vysledek = 272.62f * Ea0C / (22.46f - Ea0C);
        }
        else
        {
          double Ea0H = 17.67f * tAir / (243.5 + tAir) + a;
          double vysl = 243.5 * Ea0H / (17.67f - Ea0H);
          if (vysl > 0)
            vysledek = vysl;
          else
          {
            // Fallback when the warm-branch result is not positive: the cold-constant value from a
            // is scaled by 1 minus tAir / Ea0C.
            double Ea0C = -243.5 / (1 + 17.67f / a);
            vysledek = 272.62f * a / (22.46f - a) * (1 - tAir / Ea0C);
          }
        }
        return vysledek;
      }

      /// <summary>
      /// Starts from the stored constant, read as float or as an integer depending on the value
      /// type, then replaces it with the supplied value of a matching used object. pouzite and
      /// hodnoty are paired by index, so hodnoty needs at least as many entries; if several match,
      /// the last one wins. A null pouzite skips the loop.
      /// </summary>
      public double VypoctiOperand(
        TYPOPERAND typOperandu,
        ADRESATYPCISLO operand,
        List<OBJEKTCISLODATA> pouzite,
        List<double> hodnoty)
      {
        double operandValue;
        if (typOperandu.Val.In(Enums.TYPVAL.FLOAT, Enums.TYPVAL.DOUBLE))
          operandValue = (double) operand.HodnotaFloat;
        else
          operandValue = (double) operand.Hodnota;
        for (int index = 0; index < pouzite?.Count; ++index)
        {
          if (operand.TypCisloObjekt != null && (object) operand.TypCisloObjekt == (object) pouzite[index])
            operandValue = hodnoty[index];
          if (typOperandu.Oper == Enums.TYPOPER.SYSTEMPARAM && pouzite[index].Typ == Enums.TYP.SYSTEMELCOR2 && (int) pouzite[index].Cislo == (int) typOperandu.Index)
            operandValue = hodnoty[index];
        }

        // Casts to the declared type: LONG truncates toward zero, so 2.7 becomes 2, and FLOAT
        // rounds to single precision. Other types pass through unchanged.
        switch (typOperandu.Val)
        {
          case Enums.TYPVAL.LONG:
            operandValue = (double) (long) operandValue;
            break;
          case Enums.TYPVAL.FLOAT:
            operandValue = (double) (float) operandValue;
            break;
          case Enums.TYPVAL.DOUBLE:
            break;
        }
        return operandValue;
      }
    }
  }
}
