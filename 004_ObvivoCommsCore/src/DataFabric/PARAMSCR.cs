/*
 * Holds one module's parameter and state record and converts it to and from its binary form and
 * its XML form. Raw fields follow the device layout byte for byte; [XmlIgnore] keeps the raw and
 * unused ones out of XML, and properties expose them as version strings, an enum, a period in
 * seconds and a DateTime. Align gives every array its layout size, and Deserialize and Serialize
 * both call it first and then read or write the fields in one shared order. The analog calibration
 * members are not supported and throw when called.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Globalization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    #region PARAMSCR
    /// <summary>
    /// Nastaveni elektroskalatneho rotacniho cidla
    /// </summary>
    public class PARAMSCR : PARAM.EntityModul
    {
      #region Konstruktor
      /// <summary>
      /// Align sizes the arrays so that the indexing in VerzeHW and VerzeSW and the writes in
      /// Serialize find arrays of layout size on a new instance.
      /// </summary>
      public PARAMSCR()
      {
        Align();
      }

      /// <summary>
      /// Deserialize calls Align itself, so this constructor needs no separate call. The stream
      /// must be positioned at the start of a record.
      /// </summary>
      public PARAMSCR(MemoryStream memStream)
      {
        Deserialize(memStream);
      }
      #endregion

      #region internal
      [XmlIgnore]
      public byte[] VerzeHWRaw;
      [XmlIgnore]
      public byte[] VerzeSWRaw;
      public UInt32 VyrobniCislo;
      public UInt16 CRC;
      [XmlIgnore]
      public byte[] Nevyuzito;
      [XmlIgnore]
      public byte Nevyuzito2;
      [XmlIgnore]
      public byte PeriodaMereniSCR;
      [XmlIgnore]
      public byte Nevyuzito3;
      [XmlIgnore]
      public byte TypEncoderuRaw;
      [XmlIgnore]
      public byte[] Nevyuzito4;
      [XmlIgnore]
      public byte[] DatumCasRaw;
      public UInt16 Status;
      public UInt32 StavPocitadla;
      public float Qm;
      [XmlIgnore]
      public byte[] Nevyuzito5;
      public UInt32 KomunikacniHeslo;
      [XmlIgnore]
      public byte Nevyuzito6;
      public byte AdresaModulu;
      [XmlIgnore]
      public byte[] Nevyuzito7;
      [XmlIgnore]
      public byte[] AsynchronData;
      [XmlIgnore]
      public byte[] SynchronData;
      #endregion

      #region Properties
      public Enums.TYPENKODERU TypEncoderuSCR
      {
        get
        {
          // Only bit 7 of TypEncoderuRaw decides the encoder type. The setter hands the current
          // raw byte to SetBit for bit 7 instead of assigning a new byte.
          return (Enums.TYPENKODERU)EntityFabric.GetBit(TypEncoderuRaw, 7);
        }
        set
        {
          TypEncoderuRaw = (byte)EntityFabric.SetBit(TypEncoderuRaw, 7, (byte)value);
        }
      }

      /// <summary>
      /// verze  HW 2  Byte Verze HW 1.0
      /// </summary>
      public string VerzeHW
      {
        get
        {
          // The minor part is padded to two digits: raw bytes 1 and 5 give "1.05", and bytes 2 and
          // 10 give "2.10".
          return VerzeHWRaw[0].ToString() + "." + VerzeHWRaw[1].ToString("D2");
        }
        set
        {
          // The value must contain a '.', otherwise split[1] throws IndexOutOfRangeException. Any
          // parts after a second dot are ignored.
          string[] split = value.Split('.');
          VerzeHWRaw[0] = EntityFabric.GetByteSafe(split[0]);
          VerzeHWRaw[1] = EntityFabric.GetByteSafe(split[1]);
        }
      }
      /// <summary>
      /// verze  SW 2  Byte Verze SW 1.0
      /// </summary>
      public string VerzeSW
      {
        get
        {
          return VerzeSWRaw[0].ToString() + "." + VerzeSWRaw[1].ToString("D2");
        }
        set
        {
          string[] split = value.Split('.');
          VerzeSWRaw[0] = EntityFabric.GetByteSafe(split[0]);
          VerzeSWRaw[1] = EntityFabric.GetByteSafe(split[1]);
        }
      }
      /// <summary>
      /// verze  HW 2  Byte Verze HW 1.0
      /// </summary>
      [XmlIgnore]
      public double iVerzeHW
      {
        get
        {
          return EntityFabric.GetDoubleSafe(VerzeHW);
        }
        set
        {
          // Invariant culture keeps the '.' that the VerzeHW setter splits on, and F2 gives two
          // minor digits. For example, 1.05 becomes "1.05" and is stored as bytes 1 and 5, while
          // 1.5 becomes "1.50" and is stored as 1 and 50.
          VerzeHW = value.ToString("F2", CultureInfo.InvariantCulture);
        }
      }
      /// <summary>
      /// verze  SW 2  Byte Verze SW 1.0
      /// </summary>
      [XmlIgnore]
      public double iVerzeSW
      {
        get
        {
          return EntityFabric.GetDoubleSafe(VerzeSW);
        }
        set
        {
          VerzeSW = value.ToString("F2", CultureInfo.InvariantCulture);
        }
      }
      public ushort PeriodaMereniSCRSekund
      {
        get
        {
          // A stored index beyond the table falls back to the first entry instead of throwing.
          if (PeriodaMereniSCR >= Constants.PeriodaCasSCR.Length)
          {
            return Constants.PeriodaCasSCR[0];
          }
          else
          {
            return Constants.PeriodaCasSCR[PeriodaMereniSCR];
          }
        }
        set
        {
          byte tmp = 0;
          // The loop looks for the exact value in the table. A value that is not in the table
          // leaves tmp at 0, so the property then reads back as the first table entry.
          for (byte i = 0; i < Constants.PeriodaCasSCR.Length; i++)
          {
            if (Constants.PeriodaCasSCR[i] == value)
            {
              tmp = i;
              break;
            }
          }
          PeriodaMereniSCR = tmp;
        }
      }
      /// <summary>
      /// Datum a cas modulu
      /// </summary>
      public DateTime DatumCas
      {
        get
        {
          // DatumCasRaw holds 8 bytes, converted both ways by PelmelioConvert.
          return PelmelioConvert.ProhodModbusToDateTime(DatumCasRaw);
        }
        set
        {
          // The setter replaces DatumCasRaw with the array returned by the conversion, rather than
          // filling the existing one.
          DatumCasRaw = PelmelioConvert.ProhodDateTimeToModbus(value);
        }
      }
      #endregion

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private ushort fieldDelka = 236;
      [XmlIgnore]
      public override ushort Delka
      {
        get
        {
          return fieldDelka;
        }
        internal set
        {
          fieldDelka = value;
        }
      }

      public override string ToString()
      {
        return "SCR verze HW: " + VerzeHW + "verze SW: " + VerzeSW + "vyrobni cislom: " + VyrobniCislo;
      }

      /// <summary>
      /// There are no channels to clear in this record, so the method does nothing.
      /// </summary>
      public override void ClearKanaly()
      {
        
      }

      /// <summary>
      /// This record has no analog inputs, so this method and the other analog members below throw
      /// on every call, with the runtime type name appended to the message.
      /// </summary>
      public override void GetDigitOffset(PARAM.VELICINADATA analog, ref float _digit, ref float _offset)
      {
        string str = "Parametry " + "PARAMSCR" + " nemaji nastaveny analog " + "(8)!";
        throw new Exception(str + GetType().Name);
      }

      public override void SetDigitOffset(PARAM.VELICINADATA analog, float _digit, float _offset)
      {
        string str = "Parametry " + "PARAMSCR" + " nemaji nastaveny analog " + "(8)!";
        throw new Exception(str + GetType().Name);
      }

      public override byte[] KalibData(PARAM.VELICINADATA analog, ref ushort AdresaRAM)
      {
        string str = "Parametry " + "PARAMSCR" + " nemaji nastaveny analog " + "(8)!";
        throw new Exception(str + GetType().Name);
      }

      public override byte AdresaCidla(PARAM.VELICINADATA analog)
      {
        string str = "Parametry " + "PARAMSCR" + " nemaji nastaveny analog " + "(8)!";
        throw new Exception(str + GetType().Name);
      }

      public override uint AdresaActual(PARAM.VELICINADATA analog)
      {
        string str = "Parametry " + "PARAMSCR" + " Adresy ActualData na analogu " + "(8)!";
        throw new Exception(str + GetType().Name);
      }

      /// <summary>
      /// Doplni pole s nedelitelny poctem bajtu zarovna na WORD
      /// </summary>
      public void Align()
      {
        // These sizes fix how many bytes each ReadBytes in Deserialize takes and each array Write
        // in Serialize emits. Changing one size shifts every later field in the record.
        EntityFabric.Align(ref VerzeHWRaw, 2);
        EntityFabric.Align(ref VerzeSWRaw, 2);
        EntityFabric.Align(ref Nevyuzito, 4);
        EntityFabric.Align(ref Nevyuzito4, 10);
        EntityFabric.Align(ref Nevyuzito5, 20);
        EntityFabric.Align(ref Nevyuzito7, 4);
        EntityFabric.Align(ref DatumCasRaw, 8);
        EntityFabric.Align(ref AsynchronData, 130);
        EntityFabric.Align(ref SynchronData, 30);
      }

      public override long Deserialize(System.IO.MemoryStream memStream)
      {
        // Fields are read in exactly the order Serialize writes them. The return value is the
        // absolute end position, and Delka is left unchanged.
        BinaryReader f = new BinaryReader(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        // zarovnat
        Align();
        VerzeHWRaw = f.ReadBytes(VerzeHWRaw.Length);
        VerzeSWRaw = f.ReadBytes(VerzeSWRaw.Length);
        VyrobniCislo = PelmelioConvert.ProhodLong(f.ReadUInt32());
        CRC = PelmelioConvert.ProhodShort(f.ReadUInt16());
        Nevyuzito = f.ReadBytes(Nevyuzito.Length);
        Nevyuzito2 = f.ReadByte();
        PeriodaMereniSCR = f.ReadByte();
        Nevyuzito3 = f.ReadByte();
        TypEncoderuRaw = f.ReadByte();
        Nevyuzito4 = f.ReadBytes(Nevyuzito4.Length);
        DatumCasRaw = f.ReadBytes(DatumCasRaw.Length);
        Status = PelmelioConvert.ProhodShort(f.ReadUInt16());
        StavPocitadla = PelmelioConvert.ProhodLong(f.ReadUInt32());
        // Qm is passed to ProhodFloat after BinaryReader has decoded the four bytes as a
        // little-endian float.
        Qm = PelmelioConvert.ProhodFloat(f.ReadSingle());
        Nevyuzito5 = f.ReadBytes(Nevyuzito5.Length);
        KomunikacniHeslo = PelmelioConvert.ProhodLong(f.ReadUInt32());
        Nevyuzito6 = f.ReadByte();
        AdresaModulu = f.ReadByte();
        Nevyuzito7 = f.ReadBytes(Nevyuzito7.Length);
        // The two trailing blocks are kept as raw bytes, at the 130 and 30 byte lengths set in
        // Align.
        AsynchronData = f.ReadBytes(AsynchronData.Length);
        SynchronData = f.ReadBytes(SynchronData.Length);
        return memStream.Position;
      }

      public override MemoryStream Serialize(System.IO.MemoryStream memStream)
      {
        // The output is always the full layout, 236 bytes at the Align sizes, written from the
        // stream's current position, and the same stream is returned.
        BinaryWriter f = new BinaryWriter(memStream);
        StartPosition = memStream.Position;
        TimeStamp = DateTime.Now;
        // zarovnat
        Align();
        f.Write(VerzeHWRaw);
        f.Write(VerzeSWRaw);
        f.Write(PelmelioConvert.ProhodLong(VyrobniCislo));
        f.Write(PelmelioConvert.ProhodShort(CRC));
        f.Write(Nevyuzito);
        f.Write(Nevyuzito2);
        f.Write(PeriodaMereniSCR);
        f.Write(Nevyuzito3);
        f.Write(TypEncoderuRaw);
        f.Write(Nevyuzito4);
        f.Write(DatumCasRaw);
        f.Write(PelmelioConvert.ProhodShort(Status));
        f.Write(PelmelioConvert.ProhodLong(StavPocitadla));
        f.Write(PelmelioConvert.ProhodFloat(Qm));
        f.Write(Nevyuzito5);
        f.Write(PelmelioConvert.ProhodLong(KomunikacniHeslo));
        f.Write(Nevyuzito6);
        f.Write(AdresaModulu);
        f.Write(Nevyuzito7);
        f.Write(AsynchronData);
        f.Write(SynchronData);
        return memStream;

      }
    }
    #endregion
  }
}
