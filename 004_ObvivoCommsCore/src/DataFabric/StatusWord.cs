using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Obvivo.Comms.Core.DataFabric;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    /// <summary>
    /// StatusWord.cs
    /// </summary>
    public partial class StatusWord : EntityFabric
    {

      #region Data

      [XmlIgnore]
      public uint w32_1
      {
        get
        {
          return ((uint)(status >> 32));
        }
        set
        {
          // The low 32 bits (w32_0) are kept and the high half is replaced. For example, status
          // 0x00000000_12345678 with value 0xA becomes 0x0000000A_12345678. After the write, the
          // state lists are rebuilt and localized so they match the new word.
          status = ((status & 0xFFFFFFFF)) + ((ulong)value << 32);
          RebuildState();
          LocalizeState();
        }
      }

      [XmlIgnore]
      public override ushort Delka { get; internal set; }
      #endregion

      public byte billingArchiveID
      {
        get
        {
          // Where the billing archive ID sits depends on the archive kind. For the 24-bit invoice
          // archive it is bits 16 to 17 of w32_0. For the 64-bit invoice archive it is either bits
          // 28 to 31 or bits 29 to 30 of w32_1, depending on ConstParam.UmiDlmsFakturacniArchiv.
          // Any other archive kind returns 0.
          if (typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS24INVOICE)
            return (byte)((w32_0 >> 16) & 0x03);
          else
            if (typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64INVOICE)
              if (ConstParam.UmiDlmsFakturacniArchiv)
                return (byte)((w32_1 >> 28) & 0x0F);
              else
                return (byte)((w32_1 >> 29) & 0x03);
            else
              return 0;
        }
      }

      public string billingArchiveStatus
      {
        get
        {
          // The billing text is given only for invoice archives, and billingArchiveID is used as
          // the index into the resource string array.
          if (typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS24INVOICE || typArchive == Enums.TYPDIAGNOSTIKY.ARCHIVESTATUS64INVOICE)
            return ResourceString.GetStringPole(Constants.TxtPoleCTR_TypeDateTime, billingArchiveID);
          else
            return string.Empty;
        }
      }

      public bool IsSetBit(ulong askStatus, int poradiBitu)
      {
        // Bit positions outside 0 to 63 return false instead of shifting, because a C# ulong shift
        // uses only the low 6 bits of the count and 64 would wrap back to bit 0.
        if ((poradiBitu < 0) || (poradiBitu > (sizeof(ulong) * 8) - 1))
          return false;

        if ((askStatus & (ulong)((ulong)1 << poradiBitu)) != 0)
          return true;
        else
          return false;
      }

      public byte VerzeProMaticiBityStatusu()
      {
        // With no device parameters, the CORTEX 3 matrix is used as the fallback.
        if (ConstParam == null)
          return (byte)EForm_Statì.typIndexZobrazeni.PROCORTEX3;
        
        if (ConstParam.Umi_ELCOR3)
          return (byte)EForm_Statì.typIndexZobrazeni.PROCORTEX3;

        // The version check compares against firmware 0 (unknown) or 2 and above.
        if ((ConstParam.iVerzeSW == 0) || (ConstParam.iVerzeSW >= 2) || (ConstParam.UmiBytCORTEX))
          return (byte)EForm_Statì.typIndexZobrazeni.PROCORTEX;

        return (byte)EForm_Statì.typIndexZobrazeni.PROCORTEXKRIZEM;
      }


      #region ToString

      public override string ToString()
      {
        string sRet =
          "w32_1: " + this.w32_1.ToString("X8") +
          "; w32_0: " + this.w32_0.ToString("X8");
        return sRet;
      }

      #endregion ToString
      #region methods

      public override long Deserialize(System.IO.MemoryStream memStream)
      {
        long deserialized = 0;

        return deserialized;
      }


      public override System.IO.MemoryStream Serialize(System.IO.MemoryStream memStream)
      {
        return null;
      }

      /// <summary>
      /// Najde typ chyby podle nazvu
      /// </summary>
      /// <param name="fNazev"></param>
      /// <returns></returns>
      public INFORMACEBITUSTATUSU Find(string fNazev)
      {
        return states.Find(x => x.Nazev == fNazev);
      }
      /// <summary>
      /// Vraci nazev a stav chyby na zaklade nazvu chyby (v DB)
      /// </summary>
      /// <param name="fNazev"></param>
      /// <returns></returns>
      public bool Stav(string fNazev)
      {
        INFORMACEBITUSTATUSU chyba = states.Find(x => x.Nazev == fNazev);
        // An unknown name reads as false, the same as a cleared bit.
        return (chyba == null) ? false : chyba.Stav;
      }

      /// <summary>
      /// Odstrani stavy druheho kanalu a přechozí verze
      /// </summary>
      public void OdstranDruhyKanal()
      {
        var partial = new List<INFORMACEBITUSTATUSU>();
        foreach (var bit in states)
          if (!(Enums.In(bit.Nazev,
                    "IR_SECOND_CHANNEL_DIAGNOSTICS",
                    "IR_SECOND_CHANNEL_SERIAL_NUMBER",
                    "IR_SECOND_CHANNEL_TYPE",
                    "IR_SECOND_CHANNEL_VERSION",
                    "IR_SECOND_CHANNEL_PROCESSOR_TYPE",
                    "IR_SECOND_CHANNEL_READOUT_MODE",
                    "IR_MODEM_POWER_BATTERY",
                    "IR_MODEM_POWER_GRID_SUCCESS",
                    "IR_MODEM_POWER_BATTERY_SUCCESS",
                    "IR_MODEM_POWER_GRID_OFF",
                    "IR_MODEM_POWER_GRID",
                    "IR_MODEM_POWER_BATTERY_OFF",
                    "IR_SECOND_CHANNEL_POWER_BATTERY",
                    "IR_SECOND_CHANNEL_POWER_GRID",
                    "IR_SECOND_CHANNEL_POWER_BATTERY_SUCCESS",
                    "IR_SECOND_CHANNEL_POWER_GRID_SUCCESS"
                     )))
            partial.Add(bit);
        // The error and warning lists are recomputed below because they were built from the old
        // states list and would otherwise still contain the removed entries.
        states = partial;

        errors = states.Where(x => x.TypBitu == INFORMACEBITUSTATUSU.BITSTATUSETYPES.ERROR).ToList();
        warnings = states.Where(x => x.TypBitu == INFORMACEBITUSTATUSU.BITSTATUSETYPES.WARNING).ToList();
      }

      #region conversions

      /// <summary>
      /// This maps the device status (low word w1, high word w2) onto the bits of the
      /// metering-protocol status word. Output bits 12 to 15, 18 and 20 to 23 are never set here.
      /// </summary>
      public ulong dlmsConvertStatusBits(ulong pelmelioStatus)
      {
        uint w1 = (uint)(pelmelioStatus & 0xFFFFFFFF);
        uint w2 = (uint)(pelmelioStatus >> 32);

        ulong ret = 0x00;

        // kanal ERROR_POWER_DOWN    
        if ((w1 & 0x10) != 0)
          ret |= 1 << 0;

        // kanal ERROR_POWER_DOWN_CALENDAR    
        if ((w1 & 0x20) != 0)
          ret |= 1 << 1;

        // kanal STATUS_DST_SUMMERTIME    
        if ((w1 & 0x200000) != 0)
          ret |= 1 << 2;

        // kanal ERRORS_ARE_PRESENT_IN_INCONVERTIBLE_CELL    
        if ((w1 & Constants.c_CONVERSIONERR1_MASKA) > 0 || (w2 & Constants.c_CONVERSIONERR1_MASKA1) != 0)
          ret |= 1 << 3;

        // kanal ERRORS_ARE_PRESENT_IN_CELL    
        if ((w1 & Constants.c_GENERALERR_MASKA) > 0 || (w2 & Constants.c_GENERALERR_MASKA1) != 0)
          ret |= 1 << 4;

        // kanal ERROR_FLOW_MAX    
        if ((w2 & Constants.c_FLOWERR1_MASKA1) != 0)
          ret |= 1 << 5;

        // kanal ERROR_MEMORY    
        if ((w1 & Constants.C_MEMORY_MASKA) != 0)
          ret |= 1 << 6;

        // kanal ERROR_PULSE    
        if ((w1 & 0xC0000000) != 0)
          ret |= 1 << 7;

        // kanal ERROR_PRE_PAYMENT_AMOUNT    
        if ((w1 & 0x43000) != 0)
          ret |= 1 << 8;

        // kanal ERROR_PRE_PAYMENT_MAGNET    
        if ((w1 & 0x8200) != 0)
          ret |= 1 << 9;

        // kanal ERROR_PRE_PAYMENT_TAMPER    
        if ((w1 & Constants.c_TAMPER_MASKA) != 0)
          ret |= 1 << 10;

        // kanal STATUS_SUMMERTIME    
        if (isSommerDST)
          ret |= 1 << 11;

        // kanal ERROR_HIGH_TEMPERATURE    
        if ((w2 & Constants.c_TEMPERR1_MASKA1) != 0)
          ret |= 1 << 16;

        // kanal ERROR_HIGH_PRESSURE    
        if ((w2 & Constants.c_PRESSERR1_MASKA1) != 0)
          ret |= 1 << 17;


        // kanal ERROR_COMMUNICATION2    
        if ((w2 & 0xC000) != 0)
          ret |= 1 << 19;

        // kanal ERROR_REMOTE_OFF    
        if ((w2 & 0x400) != 0)
          ret |= 1 << 24;

        // kanal STATUS_REMOTE_OFF    
        if ((w2 & 0x800) != 0)
          ret |= 1 << 25;


        return ret;
      }

      #endregion
      #endregion

      #region private



      #endregion private
    }
  }
}
