/*
 * Reads and writes the binary layouts of device parameter objects and provides shared helpers for
 * them. A module-info record is read by its leading length byte, and structID and that length
 * decide which trailing fields and CRC check apply. A base object reads a 2-byte length and type
 * header, and a display-order record stores one order byte per column. The readers and writers
 * that touch the stream record StartPosition before doing so. The base object also converts
 * between period indexes and seconds, sums 16-bit words, and derives the device language, encoding
 * and culture from its owning tree or a SYSTEMDATA grandparent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Obvivo.Comms.Core;
using System.Xml.Serialization;
using System.Globalization;



namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {

    /****************************************************
     *  Konstanty pozd verz zarizeni, pic TCP
    ****************************************************/
    public partial class T_moduleInfo_ID : EntityFabric
    {
      /*    Ostre verze rs485:     
            typedef struct str_moduleInfo_ID
            {
              BYTE   Delka;      //  1
              BYTE   structID;   // = 0x00                                                         
              UINT16 moduleID;            
              BYTE   moduleNameRaw[32];           //  32 bajt -/0 string
              BYTE   customersModRaw[12];         //  12 bajt -/0 string
              UINT32 serialNo;                          
              UINT16 PCBver;                            
              FLOAT16 moduleDailyChrg;            //  moduleDailyChrg 4
              UINT16 CRC;
            }
            Ostre verze tcp

            typedef struct str_moduleInfo_ID
            {
              BYTE   Delka;      //  1
              BYTE   structID;   // = 0x00                                                         
              UINT16 moduleID;            
              BYTE   moduleNameRaw[32];           //  32 bajt -/0 string
              BYTE   customersModRaw[12];         //  12 bajt -/0 string
              UINT32 serialNo;                          
              UINT16 PCBver;                            
              FLOAT16 moduleDailyChrg;            //  moduleDailyChrg 4
              FLOAT16 moduleChrgPerSec            //  
              UINT16 CRC;
            }deviceInfo_ID;
      */

      #region Work
      public override long Deserialize(MemoryStream memStream)
      {
        // Reads one record whose first byte, Delka, is its total length; the two byte arrays are
        // filled to the sizes of the arrays already held, so they must be allocated before the
        // call.
        BinaryReader BR = new BinaryReader(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        Align();
        Delka = BR.ReadByte();
        structID = BR.ReadByte();
        moduleID = BR.ReadUInt16();
        moduleNameRaw = BR.ReadBytes(moduleNameRaw.Length);
        customersModRaw = BR.ReadBytes(customersModRaw.Length);
        serialNo = BR.ReadUInt32();
        PCBver = BR.ReadUInt16();
        // The optional fields and CRC are reset first, so a short record leaves them at zero
        // instead of keeping values from an earlier read; IsOK stays true unless a CRC is actually
        // read and does not match.
        moduleDailyChrg = 0;
        moduleChrgPerSec = 0;
        CRC = 0;
        IsOK = true;
        // moduleDailyChrg is read only when the declared length reaches 46 bytes; otherwise it
        // stays 0.
        if (Delka >= 46)
        {
          moduleDailyChrg = BR.ReadSingle();
        }
        // Only structID 0 and 1 get a CRC check; for any other structID no CRC is read and IsOK
        // remains true.
        switch (structID)
        {
          case 0:
            // The CRC is read only if two bytes remain within Delka after what has been consumed,
            // e.g. with 50 bytes read and Delka 52, 52 >= 50 + 2 holds. The stream is then rewound
            // to the record start so GetCRC covers the first Delka - 2 bytes, and that result is
            // compared with the stored value.
            if (Delka >= memStream.Position - StartPosition + 2)
            {
              CRC = BR.ReadUInt16();
              memStream.Position = StartPosition;
              IsOK = (CRC == CRCCompute.GetCRC(memStream, Delka - 2));
              memStream.Position += 2;
            }
            break;
          case 1:
            // structID 1 adds moduleChrgPerSec, read only when Delka is at least 48, before the
            // same CRC test.
            if (Delka >= 48)
            {
              moduleChrgPerSec = BR.ReadSingle();
            }
            if (Delka >= memStream.Position - StartPosition + 2)
            {
              CRC = BR.ReadUInt16();
              memStream.Position = StartPosition;
              IsOK = (CRC == CRCCompute.GetCRC(memStream, Delka - 2));
              memStream.Position += 2;
            }
            break;
        }

        // Whatever was read, the position is set to the record start plus Delka, so the next
        // record begins at its declared offset even when fields were skipped or the CRC steps
        // moved the stream.
        memStream.Position = StartPosition + Delka;
        return memStream.Position;
      }

      public override MemoryStream Serialize(MemoryStream memStream)
      {
        BinaryWriter BW = new BinaryWriter(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        Align();
        // The length is fixed by structID, 48 for 0 and 52 for any other value, and it is written
        // as a single byte.
        Delka = (byte)(structID == 0 ? 48 : 52);
        BW.Write((byte)Delka);
        BW.Write(structID);
        BW.Write(moduleID);
        BW.Write(moduleNameRaw);
        BW.Write(customersModRaw);
        BW.Write(serialNo);
        BW.Write(PCBver);
        // moduleDailyChrg is written for every structID, whereas Deserialize reads it only when
        // the length allows.
        BW.Write(moduleDailyChrg);
        switch (structID)
        {
          case 0:
            // Rewinds to the record start so the CRC covers the first Delka - 2 bytes, then writes
            // it; for a structID other than 0 or 1 no CRC is written.
            memStream.Position = StartPosition;
            CRC = CRCCompute.GetCRC(memStream, Delka - 2);
            BW.Write(CRC);
            break;
          case 1:
            // moduleChrgPerSec is written before the rewind, so it falls inside the CRC range.
            BW.Write(moduleChrgPerSec);
            memStream.Position = StartPosition;
            CRC = CRCCompute.GetCRC(memStream, Delka - 2);
            BW.Write(CRC);
            break;
        }
        return memStream;
      }


      #endregion
    }

    /// <summary>
    /// The XmlInclude list lets XmlSerializer handle these derived types when they are serialized
    /// through an EntityModul reference.
    /// </summary>
    [XmlInclude(typeof(PARAMMAXIELCOR))]
    [XmlInclude(typeof(PARAMDATCOMAMR1))]
    [XmlInclude(typeof(PARAMDATCOMAMR2))]
    [XmlInclude(typeof(PARAMDIO8))]
    [XmlInclude(typeof(PARAMELCOR2))]
    [XmlInclude(typeof(PARAMMINIELCOR))]
    [XmlInclude(typeof(ANALOGEEPROMTLAK))]
    [XmlInclude(typeof(ANALOGEEPROMTLAKTEPLOTA))]
    [XmlInclude(typeof(FLASHBAROM))]
    [XmlInclude(typeof(FLASHPROUDMELCOR2))]
    [XmlInclude(typeof(FLASHTEPLOTALITEELCOR3))]
    [XmlInclude(typeof(FLASHTEPLOTYMELCOR2))]
    [XmlInclude(typeof(PARAM_EXT1))]
    [XmlInclude(typeof(PARAM_HF))]
    [XmlInclude(typeof(PARAMAI7))]
    [XmlInclude(typeof(PARAMEDT124))]
    [XmlInclude(typeof(PARAMEDT129))]
    [XmlInclude(typeof(PARAMEDT34))]
    [XmlInclude(typeof(PARAMEDT92))]
    [XmlInclude(typeof(PARAMSCR))]
    [XmlInclude(typeof(PARAMSCRNAMUR3))]
    [XmlInclude(typeof(PARAMTEPLOTA_4W))]
    [XmlInclude(typeof(PARAMTLAKTEPLOTA))]
    [XmlInclude(typeof(PARAMZarizeni))]
    public abstract class EntityModul : OBJEKTDATA
    {
      /// <summary>
      /// Excluded from XML, so its contents are not kept when the object is stored through
      /// XmlSerializer.
      /// </summary>
      [XmlIgnore] public byte[] Data;

      /// <summary>
      /// Each derived module type implements these per-quantity operations; KalibData also hands
      /// back an address through adresaRAM.
      /// </summary>
      public abstract void ClearKanaly();
      public abstract void GetDigitOffset(VELICINADATA analog, ref float _digit, ref float _offset);
      public abstract void SetDigitOffset(VELICINADATA analog, float _digit, float _offset);
      public abstract byte[] KalibData(VELICINADATA analog, ref ushort adresaRAM);
      public abstract byte AdresaCidla(VELICINADATA analog);
      public abstract uint AdresaActual(VELICINADATA analog);

      /// <summary>
      /// Seznam textu aktivnich bitu stavu modulu
      /// </summary>
      [XmlArrayItem("StatusList")]
      public List<string> StatusList
      {
        get
        {
          // The status word and its text table are chosen by the runtime type; the first matching
          // type test decides, and a type not listed leaves the table empty, so the result is an
          // empty list.
          var vystup = new List<string>();
          string[] texty = new string[0];
          ulong status = 0;

          if (this is PARAMTLAKTEPLOTA tlakTeplota)
          {
            status = tlakTeplota.Status;
            texty = Constants.TXTPoleSStatusEDT;
          }
          else if (this is PARAMEDT34 edt34)
          {
            status = edt34.Status;
            texty = Constants.TXTPoleSStatusEDT;
          }
          else if (this is PARAMEDT129 edt129)
          {
            status = edt129.Status;
            texty = Constants.TXTPoleSStatusEDT129;
          }
          else if (this is PARAMTEPLOTA_4W teplota4W)
          {
            status = teplota4W.Status;
            texty = Constants.TXTPoleSStatusPT4W;
          }
          else if (this is ANALOGEEPROMTLAKTEPLOTA eepromTlakTeplota)
          {
            status = eepromTlakTeplota.Status;
            texty = Constants.TXTPoleSStatusEDT;
          }
          else if (this is PARAMSCR scr)
          {
            status = scr.Status;
            texty = Constants.TXTPoleSStatusSCR;
          }
          else if (this is PARAMSCRNAMUR3 scrNamur3)
          {
            status = scrNamur3.Status;
            texty = Constants.TXTPoleSStatusEncoderHF;
          }
          else if (this is PARAM_EXT1 ext1)
          {
            status = ext1.Status;
            texty = Constants.TXTPoleSStatusEncoderHF;
          }
          else if (this is PARAMELCOR2 elcor2)
          {
            status = elcor2.Status;
            texty = Constants.TXTPoleSStatusHWElcor2;
          }
          else if (this is PARAMDATCOMAMR2 datcomAmr2)
          {
            status = datcomAmr2.Status;
            texty = Constants.TXTPoleSStatusHWDatcomAMR2;
          }
          else if (this is PARAMMINIELCOR miniElcor)
          {
            status = miniElcor.Status;
            texty = Constants.TXTPoleSStatusHWElcor2;
          }
          else if (this is PARAMDIO8 dio8)
          {
            status = dio8.Status;
            texty = Constants.TXTPoleSStatusDIO8;
          }

          // Bit i of the status selects text i, so only bits below the table length count; e.g.
          // status 5 (binary 101) with three texts yields texts 0 and 2, each resolved through
          // ResourceString.
          for (int i = 0; i < texty.Length; i++)
          {
            if (((long)status & 1L << i) != 0)
            {
              vystup.Add(ResourceString.GetString(texty[i]));
            }
          }
          // Texts that resolve to blank are dropped; if nothing remains for a module that has a
          // table, a single localized "OK" entry is returned instead.
          vystup.RemoveAll(s => string.IsNullOrWhiteSpace(s));
          if (vystup.Count == 0 && texty.Length != 0)
          {
            vystup.Add(ResourceString.GetString("OK"));
          }
          return vystup;
        }
      }

      protected EntityModul()
      {
      }
    }

    #region Level 4  -  PARAM_XXX   = Ropician tabulek
    /****************************************************
     *  Nejvy abstraktn potomek TreeStructure - Obvivo databze k peloen
    ****************************************************/
    public class OBJEKTDATA : EntityFabric
    {
      /// <summary>
      /// Ownership links, excluded from XML; RebuildParent fills the two tree links from the
      /// parent.
      /// </summary>
      [XmlIgnore] public TreeStructure OwnerTreeStructure;
      [XmlIgnore] public TreeNodeStructure OwnerTreeNodeStructure;
      [XmlIgnore] public OBJEKTDATA Parent;
      [XmlIgnore] public bool Hidden; //napoveda v TreeStructure

      /// <summary>
      /// The default of 3 matches the header Deserialize reads: a 2-byte length plus a 1-byte type.
      /// </summary>
      [XmlIgnore] public override ushort Delka { get; internal set; } = 3;

      public Enums.TYP Typ { get; set; }

      /// <summary>
      /// Returns false for null, otherwise true only when Typ is one of the listed counter types.
      /// </summary>
      public static bool IsCitac(OBJEKTDATA o) => o != null && Enums.In(o.Typ, Enums.TYP.CITAC, Enums.TYP.CITACPREP, Enums.TYP.CITACNAHR, Enums.TYP.CITACPREPNAHR, Enums.TYP.CITACKOR, Enums.TYP.CITACDOUBLE,
        Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACINT, Enums.TYP.CITACTARIF, Enums.TYP.CITACPREPTARIF, Enums.TYP.CITACROZDIL, Enums.TYP.CITACPREPROZDIL, Enums.TYP.CITACTARIFDOUBLE);

      public OBJEKTDATA()
      {
        AdresaBase = 0;
        StartPosition = 0;
        Align();
      }
      public OBJEKTDATA(OBJEKTDATA parent)
      {
        RebuildParent(parent);
      }

      /// <summary>
      /// Parent links are set first, then the treeStructure argument replaces the tree taken from
      /// the parent, even when it is null, and only then is the stream read. Because Deserialize is
      /// virtual, a subclass override runs here before that subclass's own constructor body.
      /// </summary>
      public OBJEKTDATA(MemoryStream memStream, OBJEKTDATA parent = null, TreeStructure treeStructure = null)
      {
        RebuildParent(parent);
        OwnerTreeStructure = treeStructure;
        Deserialize(memStream);
      }

      [XmlIgnore]
      public VLASTNOSTITYPU Attrib
      {
        get
        {
          // A type without its own entry falls back to the ZADNY entry, which therefore has to
          // exist in the table.
          if (Constants.VlastnostiTypu.ContainsKey(Typ))
          {
            return Constants.VlastnostiTypu[Typ];
          }
          else
          {
            return Constants.VlastnostiTypu[Enums.TYP.ZADNY];
          }
        }
      }

      [XmlIgnore]
      public VLASTNOSTIZARIZENI AttribZarizeni
      {
        get
        {
          // Same fallback as Attrib, using the device-properties table.
          if (Constants.VlastnostiZarizeni.ContainsKey(Typ))
          {
            return Constants.VlastnostiZarizeni[Typ];
          }
          else
          {
            return Constants.VlastnostiZarizeni[Enums.TYP.ZADNY];
          }
        }
      }

      /// <summary>
      /// Vrat s pol pedaprovanch rovnic pro jednu velienu 
      /// </summary>
      [XmlIgnore]
      public ROVNICEDATA rovniceZdroje
      {
        get
        {
          ROVNICEDATA rovnice = null;
          // Without an owning tree the result is null. Otherwise every ROVNICE node is cast to
          // ROVNICEDATA, and the last one whose AdresaDatVeliciny points at this object is
          // returned; no match also gives null.
          if (OwnerTreeStructure != null)
          {
            var rovnice1 = OwnerTreeStructure.ListOfAll(b => b.Typ == Enums.TYP.ROVNICE);
            foreach (ROVNICEDATA rovnice2 in rovnice1)
            {
              if (rovnice2.AdresaDatVeliciny.TypCisloObjekt == this)
              {
                rovnice = rovnice2;
              }
            }
          }
          return rovnice;
        }
      }

      /// <summary>
      /// Metoda - dekoduje index doby mereni z pole Constants.DobaMereni
      /// </summary>
      public ushort DejPerioduMereniSekund(byte PeriodIndex, int PeriodDefault = 0)
      {
        // A known index returns its table value directly. With PeriodDefault -1 the walk starts
        // from the key 1 value and takes the value of each key not above the index, so the last
        // such key in enumeration order wins; e.g. with keys 1, 2 and 5 and index 4, the key 2
        // value is returned. Any other PeriodDefault is returned as given, cast to ushort.
        if (Constants.PeriodaArchivu.ContainsKey(PeriodIndex))
        {
          return Constants.PeriodaArchivu[PeriodIndex];
        }
        if (PeriodDefault == -1)
        {
          PeriodDefault = Constants.PeriodaArchivu[1];
          foreach (var a in Constants.PeriodaArchivu)
          {
            if (PeriodIndex >= a.Key)
            {
              PeriodDefault = a.Value;
            }
          }
        }
        return (ushort)PeriodDefault;
      }
      /// <summary>
      /// Metoda - nastav index doby mereni do pole Constants.DobaMereni
      /// </summary>
      public byte DejPerioduMereniIndex(ushort PeriodSekund, byte PeriodKeyDefault = 30)
      {
        // An exact match on seconds returns its key at once. Otherwise the key of the last entry
        // whose value is not above the seconds is taken, and PeriodKeyDefault (30 unless given) is
        // returned when every value is larger.
        foreach (var a in Constants.PeriodaArchivu)
        {
          if (PeriodSekund == (ushort)a.Value)
          {
            return (byte)a.Key;
          }
        }
        foreach (var a in Constants.PeriodaArchivu)
        {
          if (PeriodSekund >= (ushort)a.Value)
          {
            PeriodKeyDefault = a.Key;
          }
        }
        return PeriodKeyDefault;
      }
      /// <summary>
      /// Aktualni doba reportu
      /// </summary>
      public ushort DejPerioduSekund(byte sekundIndex)
      {
        // Indexes 1 to 6 map to PeriodaCas[0] to PeriodaCas[5]; anything else, including 0, uses
        // PeriodaCas[6], so the table needs at least seven entries.
        if (sekundIndex < 1 || sekundIndex > 6)
        {
          return Constants.PeriodaCas[6];
        }
        else
        {
          return Constants.PeriodaCas[sekundIndex - 1];
        }
      }

      /// <summary>
      /// Vrati index doby reportu, 7 pokud neni nalezena
      /// </summary>
      public byte DejPerioduIndex(ushort PeriodSekund)
      {
        // Only the first six entries are searched, and the first exact match gives its 1-based
        // position, e.g. a match at PeriodaCas[2] returns 3. The fallback 7 maps back to
        // PeriodaCas[6] in DejPerioduSekund.
        byte typ = 7;
        for (byte i = 0; i < 6; i++)
        {
          if (Constants.PeriodaCas[i] == PeriodSekund)
          {
            typ = (byte)(i + 1);
            break;
          }
        }
        return typ;
      }

      /// <summary>
      /// Pro konstanty
      /// </summary>
      public ushort DejPerioduMereniSekund2(byte sekundIndex)
      {
        // Same mapping as DejPerioduSekund, but bounded by the table length and with the last
        // entry as the fallback.
        if (sekundIndex < 1 || sekundIndex > Constants.PeriodaCas.Length)
        {
          return Constants.PeriodaCas[Constants.PeriodaCas.Length - 1];
        }
        else
        {
          return Constants.PeriodaCas[sekundIndex - 1];
        }
      }
      /// <summary>
      /// Pro konstanty
      /// </summary>
      public byte DejPerioduMereniIndex2(ushort PeriodSekund)
      {
        // Finds the interval PeriodaCas[i] <= seconds < PeriodaCas[i+1] and returns i + 1. For a
        // table 10, 60, 300, a value of 100 gives 2, while 300 and above, and also 5, fall through
        // to the table length, 3.
        byte typ = (byte)(Constants.PeriodaCas.Length);
        for (byte i = 0; i < Constants.PeriodaCas.Length - 1; i++)
        {
          if (Constants.PeriodaCas[i] <= PeriodSekund && PeriodSekund < Constants.PeriodaCas[i + 1])
          {
            typ = (byte)(i + 1);
            break;
          }
        }
        return typ;
      }

      public bool Umi_ELCOR3
      {
        get
        {
          return Typ.In(Enums.TYP.SYSTEMULTRAPICOELCOR3, Enums.TYP.HWULTRAPICOELCOR3, Enums.TYP.KONSTULTRAPICOELCOR3,
        Enums.TYP.SYSTEMPICOELCOR3, Enums.TYP.HWPICOELCOR3, Enums.TYP.KONSTPICOELCOR3,
        Enums.TYP.SYSTEMNANOELCOR3, Enums.TYP.HWNANOELCOR3, Enums.TYP.KONSTNANOELCOR3,
        Enums.TYP.SYSTEMMELCOR3, Enums.TYP.HWMELCOR3, Enums.TYP.KONSTMELCOR3,
        Enums.TYP.SYSTEMLITEELCOR3, Enums.TYP.HWLITEELCOR3, Enums.TYP.KONSTLITEELCOR3);
        }
      }

      /// <summary>
      /// Metoda - doby z Defaultni structury do zazen nebo do velicin MO. Defaulni doby jsou v zapisane v SYSTEM_DATA_ELCOR_NORMAL  z CONTROL_DATA_ELCOR
      /// </summary>
      public void ToDefault(byte Vstup = 255)
      {
        // 255 means no input was given, and a VELICINADATA then uses its own Vstup. Without an
        // owning tree nothing happens.
        if (Vstup == 255 && this is VELICINADATA)
        {
          Vstup = (((VELICINADATA)this).Vstup);
        }
        OwnerTreeStructure?.ToDefault(this, Vstup);
      }

      /// <summary>
      /// Has an empty body, so the calls to it in constructors and deserializers leave the stream
      /// and state unchanged.
      /// </summary>
      public void Align()
      {
      }

      public override string ToString()
      {
        return "Typ=" + Typ.ToString();
      }

      public virtual void RebuildParent(OBJEKTDATA parent)
      {
        // A null parent clears both tree links.
        Parent = parent;
        OwnerTreeStructure = parent?.OwnerTreeStructure;
        OwnerTreeNodeStructure = parent?.OwnerTreeNodeStructure;
      }
      public override long Deserialize(MemoryStream memStream)
      {
        // Reads only the 3-byte header and leaves the stream right after it; the rest of the
        // record is left to overrides or to the caller.
        var BR = new BinaryReader(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        Delka = BR.ReadUInt16();
        Typ = (Enums.TYP)BR.ReadByte();

        return memStream.Position;
      }

      public override MemoryStream Serialize(MemoryStream memStream)
      {
        // Writes the same 3-byte header, using the stored Delka without recomputing it.
        var BW = new BinaryWriter(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        BW.Write(Delka);
        BW.Write((byte)Typ);
        return memStream;
      }

      /// <summary>
      /// Metoda - spocita soucet 16bit slov v useku streamu
      /// </summary>
      public ushort ComputeSUM(MemoryStream memStream, long iStart, long iStop)
      {
        // Adds little-endian 16-bit words from iStart while a whole word fits before iStop, which
        // is first clamped to the stream length. The sum wraps modulo 65536 in an unchecked
        // context.
        var BR = new BinaryReader(memStream);
        ushort suma = 0;
        long iCurent = memStream.Position;
        iStop = Math.Min(iStop, memStream.Length);

        memStream.Position = iStart;
        while (memStream.Position < iStop - 1)
        {
          suma += BR.ReadUInt16();
        }
        // An odd trailing byte is added only when the tree's ConstParam reports Umi_ELCOR3; e.g. a
        // 5-byte range gives two words plus, in that case, the fifth byte. The caller's stream
        // position is restored afterwards.
        if (memStream.Position < iStop)
        {
          if (OwnerTreeStructure?.ConstParam.Umi_ELCOR3 ?? false)
          {
            suma += BR.ReadByte();
          }
        }
        memStream.Position = iCurent;
        return suma;
      }

      /// <summary>
      /// Metoda - vem informaci o jazyku prelozeni pristroje a otestuje ji
      /// </summary>
      public byte ParamJazykPristroje()
      {
        // Uses the tree's SystemData language when the tree and its SystemData exist, then a
        // SYSTEMDATA grandparent, and falls back to 1.
        if (OwnerTreeStructure?.SystemData?.JazykPristroje != null)
        {
          return OwnerTreeStructure.SystemData.JazykPristroje;
        }
        else if (Parent?.Parent is SYSTEMDATA && ((SYSTEMDATA)Parent?.Parent)?.JazykPristroje != null)
        {
          return ((SYSTEMDATA)Parent.Parent).JazykPristroje;
        }
        return 1;
      }

      /// <summary>
      /// Metoda - vrati kodovou stranku podle KonstJazykPristrojeProEncoder z databaze, ktera se ma pouzit pro dekodovani textu
      /// </summary>
      public Encoding GetEncoding()
      {
        // GetEncoding and GetCultureInfo both key on ParamJazykPristroje, so text and date
        // decoding follow the same language setting.
        return Encoding.GetEncoding(Constants.PrevodJazykaPristrojeNaKodovouStranku[ParamJazykPristroje()]);
      }

      /// <summary>
      /// Metoda - vrati kulturu podle KonstJazykPristrojeProEncoder z databaze, ktera se ma pouzit pro dekodovani datumu a casu
      /// </summary>
      public CultureInfo GetCultureInfo()
      {
        return new CultureInfo(Constants.PrevodJazykaPristrojeNaKodJazyka[ParamJazykPristroje()]);
      }

      public SYSTEMDATAKONST GetSYSTEMDATAKONST()
      {
        // Without a tree or ConstParam, a fresh default SYSTEMDATAKONST is returned; it is not
        // stored anywhere, so changes to it are not kept.
        if (OwnerTreeStructure?.ConstParam != null)
        {
          return OwnerTreeStructure.ConstParam;
        }
        return new SYSTEMDATAKONST();
      }

      /// <summary>
      /// Empty hooks for subclasses that hold data addresses; AdresaDatList returns a new empty
      /// list on each call.
      /// </summary>
      public virtual void AdresaDatDoOBJEKTDATA()
      {
      }
      public virtual void OBJEKTDATADoAdresaDat()
      {
      }
      public virtual void TypCisloDoOBJEKTDATA()
      {
      }
      public virtual void AdresaDatReplace(OBJEKTCISLODATA TypCisloObjekt, OBJEKTCISLODATA TypCisloObjektNew)
      {

      }
      public virtual List<ADRESATYPCISLO> AdresaDatList()
      {
        return new List<ADRESATYPCISLO>();
      }
    }

    /****************************************************
    *  Struktura pocitadel
    */
    public class OBJEKTERRORDATA : OBJEKTDATA
    {
      public byte Cislo { get; set; }
      public string Nazev { get; set; }  // 32 Delka, ale vzdy se pouzije 24 bytu, musi v bufferu zustat
      public string Oznaceni { get; set; }  // 32 Delka, ale vzdy se pouzije 24 bytu, musi v bufferu zustat

      public OBJEKTERRORDATA() : base()
      {
      }

      public override string ToString()
      {
        return "Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Oznaceni='" + Oznaceni + "', Nazev='" + Nazev + "'";
      }

      /// <summary>
      /// Reads and writes nothing, so in a stream this object takes no bytes and the position comes
      /// back unchanged.
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        return memStream.Position;
      }

      public override MemoryStream Serialize(MemoryStream memStream)
      {
        return memStream;
      }
    }


    /// <summary>
    /// Metoda - trida pro serializaci a deserializaci poradi zobrazeni. Je volana z rodicovske tridy VELICINADATA, 
    /// tyto data se zobrazuji jako sloupce v CSV sestave a poradi je dane Vlastnosti tabulky Poradi zobrazeni v nastaveni TSD
    /// </summary>
    [Serializable]
    public partial class PORADIZOBRAZENI : EntityFabric
    {
      //classy
      public struct PORADIZOBRAZENINODE
      {
        /// <summary>
        /// Poradi is the only field stored in the stream; Typ and Cislo are looked up from it on
        /// reading, and Update fills Zakladni and Oznaceni.
        /// </summary>
        public byte Poradi;
        public Enums.TYP Typ;
        public byte Cislo;
        public bool Zakladni;
        public string Oznaceni;
        public PORADIZOBRAZENINODE(byte _Poradi, Enums.TYP _Typ, byte _Cislo)
        {
          Poradi = _Poradi;
          Typ = _Typ;
          Cislo = _Cislo;
          Zakladni = false;
          Oznaceni = "";
        }
        public override string ToString()
        {
          return "Poradi=" + Poradi.ToString() + ", Typ=" + Typ.ToString() + ", Cislo=" + Cislo.ToString() + ", Zakladni=" + Zakladni.ToString() + ", Oznaceni=" + Oznaceni;
        }
      }
      /// <summary>
      /// Must be set before Deserialize, which resolves each order byte through
      /// Parent.ZpetneOdkazy.
      /// </summary>
      [XmlIgnore]
      internal STRKTPARAMETRU Parent;
      [XmlIgnore]
      public int Count
      {
        get { return PolePoradiZobrazeni.Length; }
        // Setting Count resizes the array, keeping existing entries and appending default ones
        // with a null Oznaceni.
        set { Array.Resize(ref PolePoradiZobrazeni, value); }
      }
      /// <summary>
      /// With no entries, Delka stays 2, which is the length word alone.
      /// </summary>
      public PORADIZOBRAZENINODE[] PolePoradiZobrazeni = new PORADIZOBRAZENINODE[0];
      /// <summary>
      /// USER keeps the order as set by the user; any other value makes Serialize sort before
      /// writing.
      /// </summary>
      public enumPORADIZOBRAZENISORT TypSort = enumPORADIZOBRAZENISORT.USER;

      /// <summary>
      /// Privatni objekty PORADIZOBRAZENI
      /// </summary>
      [XmlIgnore]
      public override ushort Delka { get; internal set; } = 2;

      /// <summary>
      /// Constructor - new objekt PORADIZOBRAZENI
      /// </summary>
      public PORADIZOBRAZENI()
      {
      }

      public PORADIZOBRAZENI(MemoryStream memStream, UInt32 AdresaDatBase, STRKTPARAMETRU parent)
      {
        // The base address and parent are stored before Deserialize because the reader needs
        // Parent.
        AdresaBase = AdresaDatBase;
        Parent = parent;
        Deserialize(memStream);
      }

      /// <summary>
      /// Metoda - deserializuje data ze streamu do tridy PORADIZOBRAZENI 
      /// </summary>
      public override long Deserialize(MemoryStream memStream)
      {
        var BR = new BinaryReader(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        Delka = BR.ReadUInt16();
        // Delka counts the 2-byte length word plus one byte per entry, e.g. Delka 5 means three
        // entries. A length of 2 or less leaves the existing array untouched.
        if (Delka > 2)
        {
          PolePoradiZobrazeni = new PORADIZOBRAZENINODE[(Delka - 2)];
          for (var i = 0; i < PolePoradiZobrazeni.Length; i++)
          {
            // The fields are assigned in place because an array element of a struct type is a
            // variable; a copy held in a local would not write back.
            PolePoradiZobrazeni[i].Poradi = BR.ReadByte();
            // The order byte indexes Odkazy to give the entry's Typ and Cislo, so it must be a
            // valid index there.
            PolePoradiZobrazeni[i].Typ = Parent.ZpetneOdkazy.Odkazy[PolePoradiZobrazeni[i].Poradi].Typ;
            PolePoradiZobrazeni[i].Cislo = Parent.ZpetneOdkazy.Odkazy[PolePoradiZobrazeni[i].Poradi].Cislo;
          }
        }
        return memStream.Position;
      }


      /// <summary>
      /// Metoda - serializuje data z tridy PORADIZOBRAZENI do memstreamu
      /// </summary>
      public override MemoryStream Serialize(MemoryStream memStream)
      {
        var BW = new BinaryWriter(memStream);
        StartPosition = memStream.Position;
        // Sorting comes before the length and the bytes are written, so the stream holds the
        // sorted order. Delka is 2 plus one byte per entry.
        Sort();
        Delka = (ushort)(2 + PolePoradiZobrazeni.Length);
        BW.Write(Delka);
        for (var i = 0; i < PolePoradiZobrazeni.Length; i++)
        {
          BW.Write(PolePoradiZobrazeni[i].Poradi);
        }
        return memStream;
      }

      /// <summary>
      /// Metoda toridi 
      /// </summary>
      public void Sort()
      {
        // USER order is never re-sorted here; the other modes sort through mySortClass.
        if (TypSort == enumPORADIZOBRAZENISORT.USER)
        {
          return;
        }
        Array.Sort(PolePoradiZobrazeni, new mySortClass(TypSort));
      }
      public void Sort(List<byte> userPoradi)
      {
        // Sorts by the given user order regardless of TypSort.
        Array.Sort(PolePoradiZobrazeni, new mySortClass(TypSort, userPoradi));
      }
      public List<byte> PoradiToList()
      {
        var vystup = new List<byte>();
        for (var i = 0; i < PolePoradiZobrazeni.Length; i++)
        {
          vystup.Add(PolePoradiZobrazeni[i].Poradi);
        }
        return vystup;
      }
      bool jeVelicinaZakladni(OBJEKTCISLODATA velicina)
      {
        // The && keeps the VELICINADATA cast from running unless the type is in the list; such a
        // quantity also needs Bit_VelicinaMetrolog set.
        return velicina.Typ.In(Enums.TYP.CITACPREP, Enums.TYP.CITAC, Enums.TYP.CITACINT, Enums.TYP.CITACDOUBLE, Enums.TYP.CITACKOR, Enums.TYP.CITACPREPROZDIL, Enums.TYP.CITACROZDIL,
          Enums.TYP.CITACPREPTARIF, Enums.TYP.CITACPREPNAHR, Enums.TYP.CITACNAHR, Enums.TYP.CITACNAHRDOUBLE, Enums.TYP.CITACTARIF, Enums.TYP.CITACTARIFDOUBLE,
          Enums.TYP.ENERGIE, Enums.TYP.ENERGIENAHR, Enums.TYP.ANALOG, Enums.TYP.ANALOGVYSTUP, Enums.TYP.ANALOGINT, Enums.TYP.ANALOGINTDOUBLE,
          Enums.TYP.KOEFPREP, Enums.TYP.KOMPRES, Enums.TYP.KOMPRES_Z, Enums.TYP.KOMPRES_ZB, Enums.TYP.VYHREVNOST, Enums.TYP.HUSTOTA) &&
          ((VELICINADATA)velicina).Bit_VelicinaMetrolog;
      }

      /// <summary>
      /// Metoda updatuje velicinu, protoze se menil SYSTEM_DATA_ELCOR
      /// </summary>
      public void Update(TreeStructure treeStructure)
      {
        // A null array skips the loop. Each entry is reset first, so an entry whose quantity is
        // not found in the tree ends up not basic and with an empty label.
        for (var i = 0; i < PolePoradiZobrazeni?.Length; i++)
        {
          var velicina = treeStructure.FindObjectTypCislo(PolePoradiZobrazeni[i].Typ, PolePoradiZobrazeni[i].Cislo);
          PolePoradiZobrazeni[i].Zakladni = false;
          PolePoradiZobrazeni[i].Oznaceni = "";
          if (velicina != null)
          {
            PolePoradiZobrazeni[i].Zakladni = jeVelicinaZakladni(velicina);
            PolePoradiZobrazeni[i].Oznaceni = velicina.DejOznaceni(Enums.ZNACKY.ZNACKA_PORADI, false);
          }
        }
      }
    }
    #endregion
  }
}
