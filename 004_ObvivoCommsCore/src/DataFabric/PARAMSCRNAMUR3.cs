/*
 * Declares the fields of a module record with two channel sets. Each set has its own filter,
 * constant, direction, correction table, measuring period and encoder byte, and the record also
 * holds output, communication and state values. The default constructor calls Align and the stream
 * constructor calls Deserialize to fill the arrays and fields. Public fields without [XmlIgnore]
 * are written to XML, while the raw and unused byte arrays are not.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;

namespace Obvivo.Comms.Core.DataFabric
{
  public partial class PARAM
  {
    #region PARAMSCR
    /// <summary>
    /// Nastaveni elektroskalatneho rotacniho cidla
    /// </summary>
    public partial class PARAMSCRNAMUR3 : PARAM.EntityModul
    {
      #region Konstruktor
      public PARAMSCRNAMUR3()
      {
        Align();
      }

      /// <summary>
      /// The stream must be positioned at the start of a record, because every field is taken from
      /// Deserialize.
      /// </summary>
      public PARAMSCRNAMUR3(MemoryStream memStream)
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
      public UInt16 CRC_LDR_Ulozene;
      public UInt16 CRC_LDR_Vypoctene;
      public UInt16 CRC_APP_Ulozene;
      public UInt16 CRC_APP_Vypoctene;
      public UInt16 MaxVyuzitiStacku;
      public UInt16 TypFirmware;
      [XmlIgnore]
      public byte[] Nevyuzito;
      public float NabojMereni;
      public float NabojKlidovy;
      [XmlIgnore]
      public byte[] Nevyuzito2;
      public UInt16 LPFiltr;
      public double KonstantaVF;
      public double PretoceniVF;
      public UInt16 Direction;
      /// <summary>
      /// XmlArrayItem sets the element name used for each byte of this table when it is written to
      /// XML.
      /// </summary>
      [XmlArrayItem("KorekcniTabulka")]
      public byte[] KorekcniTabulka;
      /// <summary>
      /// The field is static, so the length 130 is shared by every instance, and changing it
      /// affects all of them.
      /// </summary>
      [XmlIgnore]
      public static int LengthKorekcniTabulka = 130;
      public UInt16 PeriodaMereniSCR;
      public byte DesetinySCR;
      [XmlIgnore]
      public byte DobaSyncronizaceSCR;
      public byte KonfigBinarNAMUR;
      [XmlIgnore]
      public byte TypEncoderuSCRRaw;
      [XmlIgnore]
      public byte[] Nevyuzito3;
      public UInt16 LPFiltr2;
      public double KonstantaVF2;
      public double PretoceniVF2;
      public UInt16 Direction2;
      [XmlArrayItem("KorekcniTabulka2")]
      public byte[] KorekcniTabulka2;
      public UInt16 PeriodaMereniSCR2;
      public byte DesetinySCR2;
      public byte DobaSyncronizaceSCR2;
      public byte KonfigBinarNAMUR2;
      [XmlIgnore]
      public byte TypEncoderuSCRRaw2;
      [XmlIgnore]
      public byte[] Nevyuzito4;
      public UInt16 ZdrojVystImpulsu;
      public UInt16 LPFiltr3;
      public UInt16 KorigovanyVystup;
      public double KonstantaVFOut;
      [XmlIgnore]
      public byte[] Nevyuzito5;
      public UInt32 KomunikacniHeslo;
      public byte AdresaModulu;
      [XmlIgnore]
      public byte[] Nevyuzito6;
      /// <summary>
      /// Stav modulu  
      /// </summary>
      public UInt16 Status;
      public UInt32 CasModulu;
      public UInt32 CasOdmeru;
      public double Vm1;
      public float Qm1;
      public float Qc1;
      public UInt32 Errors1;
      public double Vc1;
      public float Qmc1;
      public float Qcc1;
      public UInt16 KonfigBinar1;
      public UInt32 Vm2Long;
      public UInt32 Vc2Long;
      public double Vm2;
      public float Qm2;
      public float Qc2;
      public UInt32 Errors2;
      public double Vc2;
      public float Qmc2;
      public float Qcc2;
      public UInt16 KonfigBinar2;
      public UInt16 Pulsy;
      public UInt16 GPIO;
      public float VstupniPulsy;
      public float HFInRTC;
      public UInt16 SmyslOtaceni;
      public UInt16 PulsyLED;
      public float NabojSpotrebaDen;
      [XmlIgnore]
      public byte[] Nevyuzito7;
      #endregion

      #region Properties
      public Enums.TYPENKODERU TypEncoderuSCR
      {
        get
        {
          // Only bit 7 of TypEncoderuSCRRaw selects the encoder type here. TypEncoderuSCRRaw2 for
          // the second channel has no property of its own.
          return (Enums.TYPENKODERU)EntityFabric.GetBit(TypEncoderuSCRRaw, 7);
        }
        set
        {
          TypEncoderuSCRRaw = (byte)EntityFabric.SetBit(TypEncoderuSCRRaw, 7, (byte)value);
        }
      }

      #endregion

    }
    #endregion
  }
}
