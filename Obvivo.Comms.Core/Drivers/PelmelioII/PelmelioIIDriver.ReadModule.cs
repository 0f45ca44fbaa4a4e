/*
 * Reads a measuring device's module data over the link into the device object and asks the user
 * how to go on whenever a step fails. ReadModule first clears the cached module results, then
 * branches on the device type. Some types need nothing more. Subsystem types rebuild their child
 * tree from the program's parameters between two user prompts. Module and hardware types read a
 * Modbus memory block sized for their type, parse it into ModulInfo and encoder or counter
 * structures, and, for hardware devices, then read EEPROM banks for analog inputs, the keyboard,
 * the module configuration and the counter correction tables. Every prompt that gets No throws
 * NackException with BREAK, which ends the read at that point.
 */
using System.IO;
using Obvivo.Comms.Core.Communication;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    using static Enums;

    public partial class PelmelioIIDriver : IDeviceDriver
    {
    /// <summary>
    /// Provede načtení dat modulu
    /// </summary>
    private void ReadModule(ZARIZENIDATA zarizeni, bool jeZapisParametru)
    {
      // Number of addresses to read from the module. It is set per type in the inner switch below,
      // and types with no entry there keep 0.
      uint iPocetAdr = 0;
      // Passed to ReadRamModbus as pocetLicheADR - 3, so the default 4 gives 1, 32 gives 29 and
      // 128 gives 125. Every value assigned here is at least 4, so the byte subtraction never
      // wraps.
      byte pocetLicheADR = 4;
      // Constant system parameters whose capability flags pick structure layouts and read lengths
      // further down (Umi_ELCOR3, UmiCitaceDouble, UmiBytPlynomer, Umi_a_ma_CidloKP092I2C).
      SYSTEMDATAKONST kSys = zarizeni.OwnerTreeStructure.ConstParam;
      // Guards the combined pressure and temperature sensor read for pico devices, so it happens
      // at most once per call even though two analog inputs share it.
      bool bBylVstCidloNactenKP094B = false;
      // These cached results are cleared first, so a branch that skips or fails a read leaves null
      // rather than data from an earlier call or another device type.
      zarizeni.AnalogEepromTlak = null;
      zarizeni.AnalogEepromTlakTeplota = null;
      zarizeni.AnalogFlashTeplota = null;
      zarizeni.AnalogFlashProud1 = null;
      zarizeni.AnalogFlashProud2 = null;
      zarizeni.AnalogFlashProud3 = null;
      zarizeni.AnalogFlashProud4 = null;
      zarizeni.FlashKorekcniCitac1 = null;
      zarizeni.FlashKorekcniCitac2 = null;
      zarizeni.FlashBaromTlak = null;
      zarizeni.Namur1 = null;
      zarizeni.Namur2 = null;
      zarizeni.SCR = null;
      zarizeni.Klavesnice = null;
      zarizeni.KonfiguraceModulu = null;
      zarizeni.RamModulu = null;
      // Three groups follow: types that read nothing, subsystem types that read program
      // parameters, and module or hardware types that read module memory and EEPROM.
      switch (zarizeni.Typ)
      {

        //*****************************************
        case TYP.ELCOR94:
        case TYP.DATCOM:
        case TYP.SYSTEMDATCOM2:
        case TYP.SYSTEMDATCOMAMR2:
        case TYP.SYSTEMSIO:
        case TYP.HWSIO:
        case TYP.uELCOR:
        case TYP.PRISTROJOBECNY:
        case TYP.QUICKBUTTONMAPA:
        case TYP.SYSTEMDATCOMK4:
        case TYP.HWDATCOMK4:
        case TYP.SYSTEMMELCOR2:
        case TYP.KONSTMELCOR2:
        case TYP.SYSTEMDATCOMAMR3:
        case TYP.KONSTDATCOMAMR3:
        case TYP.SYSTEMMAXELCOR2:
        case TYP.KONSTMAXELCOR2:
        case TYP.SYSTEMNANOELCOR:
        case TYP.KONSTNANOELCOR:
        case TYP.SYSTEMPICOELCOR:
        case TYP.KONSTPICOELCOR:
        case TYP.KONSTNANOELCOR3:
        case TYP.SYSTEMMELCOR3:
        case TYP.KONSTMELCOR3:
        case TYP.SYSTEMLITEELCOR3:
        case TYP.KONSTLITEELCOR3:
        case TYP.SYSTEMPICOELCOR3:
        case TYP.KONSTPICOELCOR3:
        case TYP.MODEM:
        case TYP.SYSTEMPICODATCOM:
        case TYP.KONSTPICODATCOM:
        case TYP.CYVAZAKLIENT:
        case TYP.MODBUSMAPA_E3:
        case TYP.DSFGKLIENT:
          // For these types the method ends here with only the fields above cleared; no
          // communication takes place.
          break;
        //*****************************************
        case TYP.DATCOM2:
        case TYP.DATCOMAMR2:
        case TYP.DATCOMRTU:
        case TYP.SIO:
        case TYP.PRISTROJELGAS2:
        case TYP.DATCOMAMR3:
        case TYP.MELCOR2:
        case TYP.MAXELCOR2:
        case TYP.DATCOMK4:
        case TYP.ELCOR2:
          // Subsystem types read no module memory. Their whole parameter set comes from the
          // program read between the two prompts.
          bool mozPred;
          // Any reply from CallOnUserRequest other than No means continue. No aborts the whole read
          // with BREAK, both before and after the subsystem parameters are read.
          mozPred = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.RESET_PASSWORD_MAIN_SOFTWARE)) != EventReturn.No;
          if (!mozPred)
          {
            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
          }
          //Parametry podsystemu
          zarizeni.OwnerTreeNodeStructure.ChildTreeStructure = ReadAllFromProgram(zarizeni);
          bool mozPo;
          mozPo = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.RESET_PASSWORD_MAIN_SOFTWARE)) != EventReturn.No;
          if (!mozPo)
          {
            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
          }
          break;
        //*****************************************
        case TYP.DISPLAY:
        case TYP.ENCODER_SCR:
        case TYP.HWELCOR2:
        case TYP.HWDATCOM2:
        case TYP.ENCODER_HF:
        case TYP.INDEXER:
        case TYP.ENCODER_NAMUR3:
        case TYP.ENCODER_SCR3:
        case TYP.HWMELCOR2:
        case TYP.HWOPTIONMELCOR2:
        case TYP.HWMAXELCOR2:
        case TYP.HWDATCOMAMR2:
        case TYP.HWNANOELCOR:
        case TYP.HWPICOELCOR:
        case TYP.HWDATCOMAMR3:
        case TYP.HWNANOELCOR3:
        case TYP.HWMELCOR3:
        case TYP.HWLITEELCOR3:
        case TYP.HWPICOELCOR3:
        case TYP.HWPICODATCOM:
        case TYP.EXT1:
        case TYP.AI_ELCOR3:
        case TYP.AO_ELCOR3:
        case TYP.SRM:
        case TYP.TMR:
        case TYP.HWOPTION2:
        case TYP.DIO8:
        case TYP.SIP01:
        case TYP.EXT2:
        case TYP.HWULTRAPICOELCOR3:
        case TYP.ENCODER_NAMUR:
        case TYP.TLAKELGAS:
        case TYP.TEPLOTAELGAS:
        case TYP.TEPLOTA_4W:
        case TYP.DIFTLAKELGAS:
        case TYP.KOMBICIDLOELGAS:
        case TYP.AI7A:
        case TYP.AI7:
        case TYP.OH2:
          #region OT: EEprom modulu a podle jeho typu dalsi
          //EEPROM MODULU
          switch (zarizeni.Typ)
          {
            case TYP.TLAKELGAS:
            case TYP.TEPLOTAELGAS:
              iPocetAdr = (uint)(jeZapisParametru ? 63 : 176);
              pocetLicheADR = 32;
              break;
            case TYP.TEPLOTA_4W:
              iPocetAdr = (uint)(jeZapisParametru ? 61 : 83);
              pocetLicheADR = 32;
              break;
            case TYP.DIFTLAKELGAS:
              iPocetAdr = (uint)(jeZapisParametru ? 105 : 137);
              pocetLicheADR = 32;
              break;
            case TYP.KOMBICIDLOELGAS:
              // KOMBICIDLOELGAS, AI7 and AI7A read the same size whether or not parameters are
              // being written.
              iPocetAdr = 142;
              pocetLicheADR = 32;
              break;
            case TYP.AI7:
            case TYP.AI7A:
              iPocetAdr = 126;
              pocetLicheADR = 32;
              break;
            case TYP.HWELCOR2:
            case TYP.HWDATCOM2:
            case TYP.DIO8:
              iPocetAdr = 135;
              pocetLicheADR = 33;
              break;
            case TYP.HWDATCOMAMR2:
            case TYP.HWDATCOMAMR3:
              //Musi se taky nacist cely ram i s tim, co za nim nasleduje, tak jako to dela delphi mereni,
              //protoze v opacnem pripade se modul HWDATCOMAMR3 nerozezna od HWDATCOM2.
              iPocetAdr = 144;
              pocetLicheADR = 46;
              break;
            case TYP.AO2:
              iPocetAdr = 36;
              pocetLicheADR = 27;
              break;
            case TYP.DISPLAY:
              iPocetAdr = 37;
              pocetLicheADR = 27;
              break;
            case TYP.SIP01:
              iPocetAdr = 16;
              pocetLicheADR = 27;
              break;
            case TYP.ENCODER_SCR:
              iPocetAdr = 118;
              pocetLicheADR = 65;
              break;
            case TYP.ENCODER_HF:
              iPocetAdr = 112;
              pocetLicheADR = 128;
              break;
            case TYP.HWMELCOR2:
            case TYP.HWOPTIONMELCOR2:
            case TYP.HWMAXELCOR2:
            case TYP.HWNANOELCOR:
            case TYP.HWOPTION2:
            case TYP.ENCODER_NAMUR:
              iPocetAdr = 180;
              pocetLicheADR = 70;
              break;
            case TYP.ENCODER_NAMUR3:
            case TYP.ENCODER_SCR3:
            case TYP.TMR:
              // The READEEPROM coil is forced before the block read, so the read that follows
              // comes after that command.
              ForceSingleCoil(zarizeni, MODBUS_CODE.READEEPROM);
              iPocetAdr = 336;
              pocetLicheADR = 128;
              break;
            case TYP.INDEXER:
            case TYP.EXT1:
            case TYP.AI_ELCOR3:
            case TYP.AO_ELCOR3:
            case TYP.SRM:
            case TYP.EXT2:
              // These types read the largest block, 672 addresses. The second switch slices it at
              // offsets up to 1024 bytes for EXT1.
              ForceSingleCoil(zarizeni, MODBUS_CODE.READEEPROM);
              iPocetAdr = 672;
              pocetLicheADR = 128;
              break;
            // Outer-group types without their own entry, such as HWPICOELCOR, HWMELCOR3 or OH2,
            // request 0 addresses. Their parsing is then skipped by the length check below, while
            // the hardware reads further down still run.
            default:
              iPocetAdr = 0;
              pocetLicheADR = 4;
              break;
          }
          // Reads from address 0 with the size chosen above. The raw block is kept in RamModulu
          // because both parsing switches below slice it.
          zarizeni.RamModulu = ReadRamModbus(zarizeni, 0, iPocetAdr, (byte)(pocetLicheADR - 3));
          // A null or empty block skips all parsing and encoder steps, but it does not stop the
          // hardware section that follows this if.
          if (zarizeni.RamModulu != null && zarizeni.RamModulu.Length > 0)
          {
            // Parses the raw block into the ModulInfo structure that matches the type. Types
            // without a case leave ModulInfo as it was.
            switch (zarizeni.Typ)
            {
              case TYP.TLAKELGAS:
              case TYP.TEPLOTAELGAS:
                zarizeni.ModulInfo = new PARAMTLAKTEPLOTA(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.TEPLOTA_4W:
                zarizeni.ModulInfo = new PARAMTEPLOTA_4W(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.KOMBICIDLOELGAS:
                zarizeni.ModulInfo = new PARAMEDT129(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.ENCODER_SCR:
                zarizeni.ModulInfo = new PARAMSCR(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.INDEXER:
              case TYP.ENCODER_NAMUR3:
              case TYP.ENCODER_SCR3:
              case TYP.TMR:
                zarizeni.ModulInfo = new PARAMSCRNAMUR3(new MemoryStream(zarizeni.RamModulu));
                break;

              case TYP.EXT1:
              case TYP.AI_ELCOR3:
              case TYP.AO_ELCOR3:
              case TYP.SRM:
              case TYP.EXT2:
                zarizeni.ModulInfo = new PARAM_EXT1(new MemoryStream(zarizeni.RamModulu));
                break;
              //Pro ELCOR2/DATCOM2
              case TYP.HWELCOR2:
              case TYP.HWDATCOM2:
                zarizeni.ModulInfo = new PARAMELCOR2(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.DIO8:
                zarizeni.ModulInfo = new PARAMDIO8(new MemoryStream(zarizeni.RamModulu));
                break;
              case TYP.HWDATCOMAMR2:
              case TYP.HWDATCOMAMR3:
                zarizeni.ModulInfo = new PARAMDATCOMAMR2(new MemoryStream(zarizeni.RamModulu));
                break;

              //Pro maxi
              case TYP.HWMELCOR2:
              case TYP.HWOPTIONMELCOR2:
              case TYP.HWMAXELCOR2:
              case TYP.HWNANOELCOR:
              case TYP.HWOPTION2:
              case TYP.ENCODER_NAMUR:
                zarizeni.ModulInfo = new PARAMMAXIELCOR(new MemoryStream(zarizeni.RamModulu));
                break;

              default:
                break;
            }

            // Cuts encoder and correction-table sub-blocks out of the raw block at fixed byte
            // offsets for each type. This runs after ModulInfo is set because the last case reads
            // the software version from it.
            switch (zarizeni.Typ)
            {
              case TYP.ENCODER_HF:
                // For ENCODER_HF the correction table starts at byte 40 and runs to the end of the
                // block, so its length follows the size actually read.
                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 40, zarizeni.RamModulu.Length - 40);
                break;
              case TYP.ENCODER_SCR:
                zarizeni.RamEncoder = Enums.SubArray<byte>(zarizeni.RamModulu, 76, 160);
                // The SCR encoder block is the 160 bytes from offset 76. ENCODER_SCR3 below takes
                // the same length from offset 512 instead.
                zarizeni.SCR = new PARAM_SCR(zarizeni.RamEncoder, 0, kSys.Umi_ELCOR3, kSys.UmiCitaceDouble);
                break;
              case TYP.ENCODER_SCR3:
                zarizeni.RamEncoder = Enums.SubArray<byte>(zarizeni.RamModulu, 512, 160);
                zarizeni.SCR = new PARAM_SCR(zarizeni.RamEncoder, 0, kSys.Umi_ELCOR3, kSys.UmiCitaceDouble);
                break;
              case TYP.TMR:
              case TYP.ENCODER_NAMUR3:
                zarizeni.RamEncoder = Enums.SubArray<byte>(zarizeni.RamModulu, 512, 60);
                // A 60-byte encoder block from offset 512 feeds one counter, and a 130-byte
                // correction table comes from offset 56. The flag argument compares the type to
                // ENCODER_NAMUR, which neither case here matches.
                zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, kSys.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, kSys.UmiCitaceDouble);
                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 56, 130);
                break;
              case TYP.EXT1:
                zarizeni.RamEncoder = Enums.SubArray<byte>(zarizeni.RamModulu, 1024, 320);
                // EXT1 holds two 160-byte counter blocks in the 320 bytes from offset 1024: Namur1
                // at 0 and Namur2 at 160. Its two 130-byte correction tables sit back to back at
                // 372 and 502.
                zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, kSys.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, kSys.UmiCitaceDouble);
                zarizeni.Namur2 = new PARAM_GWF(zarizeni.RamEncoder, 160, kSys.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, kSys.UmiCitaceDouble);
                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 372, 130);
                zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 502, 130);
                break;
              case TYP.HWMELCOR2:
              case TYP.HWMAXELCOR2:
              case TYP.ENCODER_NAMUR:
                //u Melcora a MaxELCORu se muzeme zeptat primo na verzi SW encoder GWF, takze se encoder nacte take primo
                if (zarizeni.OwnerTreeStructure.JeEncoderGWF && ((PARAMZarizeni)zarizeni.ModulInfo).iVerzeSW > 1.06)
                {
                  // Unlike the other cases, this encoder block is read with a separate 30-address
                  // Modbus request at address 2048 rather than sliced from RamModulu. The cast on
                  // ModulInfo relies on the PARAMMAXIELCOR parse above, which covers all three of
                  // these types.
                  zarizeni.RamEncoder = ReadRamModbus(zarizeni, 2048, 30, 30);
                  // Here the flag argument is true only when the device is ENCODER_NAMUR.
                  zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, kSys.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, kSys.UmiCitaceDouble);
                }
                break;
            }
          }

          //a tedka navzlety modulove, ovsem jen pokud to je hardwarovy pristroj
          if (zarizeni.Attrib.HardwarePristroje)
          {
            //MELCOR2, MaxELCor2, MaxELCor Universal
            if (zarizeni.Typ == TYP.HWMELCOR2 || zarizeni.Typ == TYP.HWMAXELCOR2 || zarizeni.Typ == TYP.HWNANOELCOR || zarizeni.Typ == TYP.HWOPTIONMELCOR2)
            {
              // Walks every ANALOG node under this device and reads calibration data only for the
              // inputs whose numbers match the device's configured pressure and temperature
              // inputs.
              var analogyTlak = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogyTlak)
              {
                //snimac tlaku
                if (analogData.Vstup == zarizeni.AttribZarizeni.Tlak)
                {
                  // Bank 0, or bank 2 for HWOPTIONMELCOR2, is read with Delka - 2 bytes requested.
                  // The data is accepted only if exactly Delka bytes come back: with a Delka of
                  // 100, 98 are requested and 100 are needed. Null or any other length counts as a
                  // failure.
                  byte[] bPamPlynomJedn = ReadEeprom89((byte)((zarizeni.Typ == TYP.HWOPTIONMELCOR2) ? 2 : 0), 0, new ANALOGEEPROMTLAK().Delka - 2);
                  if (bPamPlynomJedn?.Length == new ANALOGEEPROMTLAK().Delka)
                  {
                    zarizeni.AnalogEepromTlak = new ANALOGEEPROMTLAK(bPamPlynomJedn);
                    // Links the parsed calibration to this analog node's instantaneous-value
                    // address.
                    zarizeni.AnalogEepromTlak.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_ANALOG_TRANSMITER_DOESNT_RESPONSE)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
                //snimac teploty
                if (analogData.Vstup == zarizeni.AttribZarizeni.Teplota)
                {
                  // Temperature calibration comes from bank 1, or bank 3 for the option board,
                  // under the same Delka - 2 request and exact-length rule as the pressure read.
                  byte[] bPamTeplota = ReadEeprom89((byte)((zarizeni.Typ == TYP.HWOPTIONMELCOR2) ? 3 : 1), 0, new FLASHTEPLOTYMELCOR2().Delka - 2);
                  if (bPamTeplota?.Length == new FLASHTEPLOTYMELCOR2().Delka)
                  {
                    zarizeni.AnalogFlashTeplota = new FLASHTEPLOTYMELCOR2(bPamTeplota);
                    zarizeni.AnalogFlashTeplota.AdresaOkamzitychHodnot.Update(analogData);
                    // When TabulkaPlatna is anything other than 165, the ranges read from EEPROM
                    // are replaced by fixed values: -50 to 100 for the working range and -25 to 60
                    // for the measuring range.
                    if (zarizeni.AnalogFlashTeplota.TabulkaPlatna != 165)
                    {
                      zarizeni.AnalogFlashTeplota.MinPracovniRozsah = -50;
                      zarizeni.AnalogFlashTeplota.MaxPracovniRozsah = 100;
                      zarizeni.AnalogFlashTeplota.MinMericiRozsah = -25;
                      zarizeni.AnalogFlashTeplota.MaxMericiRozsah = 60;
                    }
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
            }

            //pico elcor atd - vc tlaky a teploty
            if (zarizeni.Typ == TYP.HWPICOELCOR || zarizeni.Typ == TYP.HWPICODATCOM)
            {
              // For pico devices, inputs 0 and 1 are served by one sensor whose data lives in bank
              // 11.
              var analogy = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogy)
              {
                // Inputs 0 and 1 come from one combined sensor, so the flag lets it be read only
                // once. Each such input then gets its address updated: pressure
                // for input 0, temperature for input 1.
                if (analogData.Vstup <= 1 && !bBylVstCidloNactenKP094B)
                {
                  // The flag is set before the read, so a failed read is not retried for the
                  // second input even if the user chooses to continue.
                  bBylVstCidloNactenKP094B = true;
                  //protoze jedno cidlo nastavuje tlak i teploty, tak ho nacteme jen jednou
                  byte[] bPamPlynomJednTlakTeplota = ReadEeprom89(11, 0, kSys.Umi_a_ma_CidloKP092I2C ? 320 : 284);
                  if (bPamPlynomJednTlakTeplota != null && bPamPlynomJednTlakTeplota.Length > 0)
                  {
                    zarizeni.AnalogEepromTlakTeplota = new ANALOGEEPROMTLAKTEPLOTA(bPamPlynomJednTlakTeplota);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_PRESSURE_TEMPERATURE_TRANSMITTER)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
                // If the combined read failed and the user continued, the structure is null and
                // neither input gets its address updated.
                if (analogData.Vstup <= 1 && zarizeni.AnalogEepromTlakTeplota != null)
                {
                  if (analogData.Vstup == 0)
                  {
                    zarizeni.AnalogEepromTlakTeplota.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    zarizeni.AnalogEepromTlakTeplota.AdresaOkamzitychHodnotTeploty.Update(analogData);
                  }
                }
              }
            }

            //LiteElcor3
            if (zarizeni.Typ == TYP.HWLITEELCOR3)
            {
              var analogy = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogy)
              {
                //snimac teploty
                if (analogData.Vstup == zarizeni.AttribZarizeni.Teplota)
                {
                  // LiteELCOR3 reads temperature calibration from bank 1 into its own structure.
                  // The Delka - 2 request and exact-length rule apply.
                  byte[] bPamTeplota = ReadEeprom89(1, 0, new FLASHTEPLOTALITEELCOR3().Delka - 2);
                  if (bPamTeplota?.Length == new FLASHTEPLOTALITEELCOR3().Delka)
                  {
                    zarizeni.FlashTeplotaLiteELCOR3 = new FLASHTEPLOTALITEELCOR3(bPamTeplota);
                    zarizeni.FlashTeplotaLiteELCOR3.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
            }

            //Option2 - proudy +-20mA
            if (zarizeni.Typ == TYP.HWOPTION2)
            {
              // Option2 current inputs 9 and 10 take their calibration from banks 9 and 10 and
              // fill AnalogFlashProud3 and AnalogFlashProud4.
              var analogy = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogy)
              {
                //nacteni plynomeru exproud 1
                if (analogData.Vstup == 9)
                {
                  byte[] bPamPlynomJednExpProud = ReadEeprom89(9, 0, new FLASHPROUDMELCOR2().Delka - 2);
                  if (bPamPlynomJednExpProud?.Length == new FLASHPROUDMELCOR2().Delka)
                  {
                    zarizeni.AnalogFlashProud3 = new FLASHPROUDMELCOR2(bPamPlynomJednExpProud);
                    zarizeni.AnalogFlashProud3.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
                //nacteni plynomeru exproud 2
                if (analogData.Vstup == 10)
                {
                  byte[] bPamPlynomJednExpProud = ReadEeprom89(10, 0, new FLASHPROUDMELCOR2().Delka - 2);
                  if (bPamPlynomJednExpProud?.Length == new FLASHPROUDMELCOR2().Delka)
                  {
                    zarizeni.AnalogFlashProud4 = new FLASHPROUDMELCOR2(bPamPlynomJednExpProud);
                    zarizeni.AnalogFlashProud4.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
            }
            //maxi elcor option
            if (zarizeni.Typ == TYP.HWOPTIONMELCOR2 || zarizeni.Typ == TYP.HWOPTION2)
            {
              // Inputs 11 and 12 use banks 4 and 5 and fill AnalogFlashProud1 and
              // AnalogFlashProud2. HWOPTION2 passes both this block and the one above, so it can
              // fill all four current structures.
              var analogy = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogy)
              {
                //nacteni plynomeru expproud 1
                if (analogData.Vstup == 11)
                {
                  byte[] bPamPlynomJednExpProud = ReadEeprom89(4, 0, new FLASHPROUDMELCOR2().Delka - 2);
                  if (bPamPlynomJednExpProud?.Length == new FLASHPROUDMELCOR2().Delka)
                  {
                    zarizeni.AnalogFlashProud1 = new FLASHPROUDMELCOR2(bPamPlynomJednExpProud);
                    zarizeni.AnalogFlashProud1.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
                //nacteni plynomeru expproud 2
                if (analogData.Vstup == 12)
                {
                  byte[] bPamPlynomJednExpProud = ReadEeprom89(5, 0, new FLASHPROUDMELCOR2().Delka - 2);
                  if (bPamPlynomJednExpProud?.Length == new FLASHPROUDMELCOR2().Delka)
                  {
                    zarizeni.AnalogFlashProud2 = new FLASHPROUDMELCOR2(bPamPlynomJednExpProud);
                    zarizeni.AnalogFlashProud2.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
            }

            // A BarTlak of -1 skips the barometric read entirely. Any other value is matched
            // against the analog input numbers.
            if (zarizeni.AttribZarizeni.BarTlak != -1)
            {
              var analogy = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.ANALOG);
              foreach (ANALOGDATA analogData in analogy)
              {
                //snimac tlaku
                if (analogData.Vstup == zarizeni.AttribZarizeni.BarTlak)
                {
                  // Barometric pressure calibration is read from bank 8 under the same Delka - 2
                  // request and exact-length rule.
                  byte[] bTlak = ReadEeprom89(8, 0, new FLASHBAROM().Delka - 2);
                  if (bTlak?.Length == new FLASHBAROM().Delka)
                  {
                    zarizeni.FlashBaromTlak = new FLASHBAROM(bTlak);
                    zarizeni.FlashBaromTlak.AdresaOkamzitychHodnot.Update(analogData);
                  }
                  else
                  {
                    bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_BAR_PRESS_TRANSMITER_DOESNT_RESPONSE)) != EventReturn.No;
                    if (!moz)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                  // Leaves the loop after the first matching input, whether the read succeeded or
                  // the user continued past a failure, so bank 8 is read at most once.
                  break;
                }
              }
            }

            //nacteni klavesnice, to by mel delat jen ten pristroj na pracovistich k harwarove konfiguraci, protoze upgrade kontroluje nacitani
            //klavesnice ne zda je HW konfigurace
            if (zarizeni.Umi_ELCOR3 && !Enums.In<TYP>(zarizeni.Typ, TYP.HWPICOELCOR3, TYP.HWULTRAPICOELCOR3) && !jeZapisParametru)
            {
              // The keyboard read is called with a one-byte array. Any non-empty reply is parsed,
              // with the second constructor argument set to 1.
              byte[] bKlavesnice = ReadFwKeyboard93(new byte[1]);
              if (bKlavesnice != null && bKlavesnice.Length != 0)
              {
                zarizeni.Klavesnice = new KLAVESNICE(new MemoryStream(bKlavesnice), 1);
              }
              else
              {
                bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_KEYBOARD_DOESNT_RESPONSE)) != EventReturn.No;
                if (!moz)
                {
                  throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                }
              }
            }
            //nacteni konfigurace modulu jen na pracovistich, tudiz jen u paru
            if (zarizeni.Umi_ELCOR3)
            {
              // The module configuration is skipped only when parameters are being written at
              // 57600 baud on a device without the internal GSM modem. Any other combination reads
              // it.
              if (!jeZapisParametru || zarizeni.OwnerTreeStructure.jeInterniModemGSM_PAR_E3 || zarizeni.OwnerTreeStructure.SystemData.Rychlost_0Baud != 57600)
              {
                zarizeni.KonfiguraceModulu = ReadConfigurationModules7E();
                // Only a non-null configuration with zero modules prompts the user. A null result
                // or a null module list makes the comparison false, so the method carries on
                // silently.
                if (zarizeni.KonfiguraceModulu?.Moduly?.Count == 0)
                {
                  bool moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_CONFIG_MODULES)) != EventReturn.No;
                  if (!moz)
                  {
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                  }
                }
              }
            }

            // Gas meter counter 1 correction data comes from bank 6 as 256 bytes. Both structure
            // types skip the first 2 bytes of what is returned.
            if (zarizeni.OwnerTreeStructure.JeKorekcniCitac1 || zarizeni.OwnerTreeStructure.JeCitacPlynomeru1)
            {
              byte[] bPamPlynomJedn = ReadEeprom89(6, 0, 256);
              if (bPamPlynomJedn?.Length > 0)
              {
                if (kSys.UmiBytPlynomer)
                {
                  // With UmiBytPlynomer the newer FLASHKOREKCEPLYNOMERU_2 layout is used;
                  // otherwise FLASHKOREKCEPLYNOMERU_1 is used.
                  zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_2(bPamPlynomJedn, pocatek: 2, length: bPamPlynomJedn.Length - 2);
                }
                else
                {
                  zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(bPamPlynomJedn, pocatek: 2, length: bPamPlynomJedn.Length - 2);
                }
                var prutoky = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.PRUTOK);
                foreach (PRUTOKDATA prutokData in prutoky)
                {
                  //kontrola korekcni kaliberace
                  if (prutokData.Vstup == 0 && zarizeni.OwnerTreeStructure.JeKorekcniCitac1 && !kSys.UmiBytPlynomer &&
                        ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).QMin * prutokData.DigitZakladni < 36000 &&
                        ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).TabKoef.Count > 0)
                  {
                    bool moz1;
                    // The message text comes from the ERROR_QMIN_LOW resource with "1" formatted
                    // in as the counter number.
                    moz1 = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null,
                                                                              string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null), "1"))) != EventReturn.No;
                    if (!moz1)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
              else
              {
                bool moz = false;
                // A null or empty bank 6 read prompts the user with the counter number "1"
                // formatted into the message.
                moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null,
                                                                          string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null), "1"))) != EventReturn.No;
                if (!moz)
                {
                  throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                }
              }
            }
            // Counter 2 mirrors counter 1 but uses bank 7, flow input 1 and the counter number "2"
            // in its messages.
            if (zarizeni.OwnerTreeStructure.JeKorekcniCitac2 || zarizeni.OwnerTreeStructure.JeCitacPlynomeru2)
            {
              byte[] bPamPlynomJedn = ReadEeprom89(7, 0, 256);
              if (bPamPlynomJedn?.Length > 0)
              {
                if (kSys.UmiBytPlynomer)
                {
                  zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_2(bPamPlynomJedn, pocatek: 2, length: bPamPlynomJedn.Length - 2);
                }
                else
                {
                  zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_1(bPamPlynomJedn, pocatek: 2, length: bPamPlynomJedn.Length - 2);
                }
                var prutoky = zarizeni.OwnerTreeNodeStructure.ListOfAll((t) => t.Typ == TYP.PRUTOK);
                foreach (PRUTOKDATA prutokData in prutoky)
                {
                  //kontrola korekcni kaliberace
                  if (prutokData.Vstup == 1 && zarizeni.OwnerTreeStructure.JeKorekcniCitac2 && !kSys.UmiBytPlynomer &&
                        ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac2).QMin * prutokData.DigitZakladni < 36000 &&
                        ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac2).TabKoef.Count > 0)
                  {
                    bool moz1;
                    moz1 = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null,
                                                                              string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null), "2"))) != EventReturn.No;
                    if (!moz1)
                    {
                      throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                  }
                }
              }
              else
              {
                bool moz = false;
                moz = CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null,
                                                                          string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null), "2"))) != EventReturn.No;
                if (!moz)
                {
                  throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                }
              }
            }
          }
          // Ends the module and hardware branch. Every step above either stored its result or was
          // passed over by the user at a prompt.
          break;
          #endregion
        //*****************************************
      }
    }
  }
}
