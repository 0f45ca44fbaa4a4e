/*
 * Reads the parameter memory of one device or module over Modbus and its flash blocks, and decodes
 * the bytes into typed parameter objects stored on the ZARIZENIDATA instance passed in.
 * NactiParametryModulu first clears the fields it may fill, then branches on the device type. The
 * first group of types rebuilds the device's child tree. The hardware-module group reads a RAM
 * image of a type-specific length, builds ModulInfo and the encoder objects from it, and then, for
 * hardware devices, reads further flash blocks per analog input, the keyboard, the module
 * configuration and the correction-counter tables. Each failed read asks through CallOnUserRequest
 * whether to go on, and a No answer ends the whole read with a NackException carrying BREAK.
 */
using System;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Communication;
using System.IO;
using KeyManager;
using Microsoft.Win32;
using static Obvivo.Comms.Core.Enums;
using Obvivo.Comms.Core.DataFabric;
using System.Security.Cryptography.X509Certificates;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Fills the parameter fields of zarizeni for its Typ. jeZkraceneCteni selects a shortened
        /// read: fewer RAM bytes for some sensor types, and no keyboard read and possibly no
        /// configuration read on ELCOR3 devices. Results are kept only on zarizeni, so callers read
        /// them from there after it returns. Any NackException thrown here, including BREAK after a
        /// No answer, propagates to the caller, and fields not yet reached keep the null set at the
        /// start.
        /// </summary>
        private void NactiParametryModulu(ZARIZENIDATA zarizeni, bool jeZkraceneCteni)
        {
            #region Locals
            // Amount requested from ReadRamModbus for the module RAM image. It stays 0 when the
            // inner type switch falls to its default.
            uint pocetBytu = 0;
            // Block size for the RAM read. The call passes it minus 3, so the default of 4 becomes
            // 1 and a block of 32 becomes 29.
            byte velikostBloku = 4;
            // Constant capabilities of the owning system. They choose the flash lengths, the
            // correction-counter class and the encoder parameter options below.
            SYSTEMDATAKONST konst = zarizeni.OwnerTreeStructure.ConstParam;
            // Makes sure the shared pressure/temperature flash block of the pico devices is
            // requested at most once per call, even when two inputs need it.
            bool nactenoTlakTeplota = false;
            #endregion
            #region Projekt
            // Clears every object this method may set, so that a failing or skipped read cannot
            // leave data from an earlier device or call. ModulInfo, RamEncoder and
            // FlashTeplotaLiteELCOR3 are not cleared here and keep their previous values unless
            // they are reassigned below.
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
            // Types not listed in either case group match nothing, so the method returns with only
            // the fields above cleared.
            switch (zarizeni.Typ)
            {
                //Datcom, ElCor bez updateru, Elcor a Datcom s verzí firmware, ktera pracuje jen na rozdelovaci
                case TYP.SIO:
                case TYP.ELCOR2:
                case TYP.DATCOM2:
                case TYP.DATCOMRTU:
                case TYP.DATCOMK4:
                case TYP.MELCOR2:
                case TYP.MAXELCOR2:
                case TYP.PRISTROJELGAS2:
                case TYP.DATCOMAMR2:
                case TYP.DATCOMAMR3:
                    
                    // The same question is asked twice, once before and once after
                    // NactiStrukturuZarizeni. A No to the first question aborts before the tree is
                    // read. A No to the second aborts after ChildTreeStructure has already been
                    // replaced. Equals and == give the same result for this comparison.
                    if (!CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.RESET_PASSWORD_MAIN_SOFTWARE)).Equals(EventReturn.No))
                    {
                        // Replaces the whole child tree of the device node with the structure read
                        // from the device. No RAM or flash parameters are read for this group.
                        zarizeni.OwnerTreeNodeStructure.ChildTreeStructure = NactiStrukturuZarizeni(zarizeni);
                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.RESET_PASSWORD_MAIN_SOFTWARE)) == EventReturn.No)
                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);                            
                    }
                    else
                        throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    // Ends the first group. None of the RAM, flash, keyboard or counter reads
                    // below run for these types.
                    break;
                    //ELSYSTEMY a DIO moduly, které lze čístattomto systémem. POZOR !!!!! vždy je potřeba udělat update DLL pro tlakoměr kde se resi pouze tyto čtení
                case TYP.HWELCOR2:
                case TYP.TLAKELGAS:
                case TYP.TEPLOTAELGAS:
                case TYP.DIFTLAKELGAS:
                case TYP.TEPLOTA_4W:
                case TYP.KOMBICIDLOELGAS:
                case TYP.AI7A:
                case TYP.AI7:
                case TYP.HWDATCOM2:
                case TYP.HWDATCOMAMR2:
                case TYP.DISPLAY:
                case TYP.AO2:
                case TYP.SIP01:
                case TYP.ENCODER_SCR:
                case TYP.ENCODER_HF:
                case TYP.ENCODER_NAMUR3:
                case TYP.ENCODER_SCR3:
                case TYP.HWMELCOR2:
                case TYP.HWOPTIONMELCOR2:
                case TYP.HWMAXELCOR2:
                case TYP.INDEXER:
                case TYP.HWNANOELCOR:
                case TYP.HWPICOELCOR:
                case TYP.HWOPTION2:
                case TYP.ENCODER_NAMUR:
                case TYP.HWNANOELCOR3:
                case TYP.HWMELCOR3:
                case TYP.HWLITEELCOR3:
                case TYP.HWPICOELCOR3:
                case TYP.EXT1:
                case TYP.DIO8:
                case TYP.HWPICODATCOM:
                case TYP.TMR:
                case TYP.HWDATCOMAMR3:
                case TYP.AI_ELCOR3:
                case TYP.AO_ELCOR3:
                case TYP.SRM:
                case TYP.EXT2:
                case TYP.HWULTRAPICOELCOR3:
                    // Chooses the RAM length and block size per module type. HWPICOELCOR,
                    // HWPICODATCOM, HWNANOELCOR3, HWMELCOR3, HWLITEELCOR3, HWPICOELCOR3 and
                    // HWULTRAPICOELCOR3 have no case here and take the default of 0 and 4.
                    switch (zarizeni.Typ)
                    {
                        case TYP.TLAKELGAS:
                        case TYP.TEPLOTAELGAS:
                            // The shortened read asks for 63 instead of 176, presumably leaving
                            // out the tail of the parameter area. The other two sensor types work
                            // the same way with 61/83 and 105/137.
                            pocetBytu = (uint)(jeZkraceneCteni == true ? 63 : 176);
                            velikostBloku = 32;
                            break;
                        case TYP.TEPLOTA_4W:
                            pocetBytu = (uint)(jeZkraceneCteni == true ? 61 : 83);
                            velikostBloku = 32;
                            break;
                        case TYP.DIFTLAKELGAS:
                            pocetBytu = (uint)(jeZkraceneCteni == true ? 105 : 137);
                            velikostBloku = 32;
                            break;
                        case TYP.KOMBICIDLOELGAS:
                            pocetBytu = 142;//Odstraněn byt VERZE, protože se nemuselo ulozit.
                            velikostBloku = 32;
                            break;
                        case TYP.AI7A:
                        case TYP.AI7:
                            // Sums to 126, and the block size of 32 gives a chunk argument of 29
                            // in the read below.
                            pocetBytu = 56 + 64 + 6;
                            velikostBloku = 32;
                            break;
                        case TYP.HWELCOR2:
                        case TYP.HWDATCOM2:
                        case TYP.DIO8:
                            // Sums to 135 with a block of 33, so 30 is passed to ReadRamModbus.
                            pocetBytu = 71 + 64;
                            velikostBloku = 33;
                            break;
                        case TYP.HWDATCOMAMR2:
                        case TYP.HWDATCOMAMR3:
                            pocetBytu = 144; //Odstraněn byt VERZE, protože se nemuselo ulozit.
                            velikostBloku = 46;
                            break;
                        case TYP.AO2:
                            pocetBytu = 36;
                            velikostBloku = 27;
                            break;
                        case TYP.DISPLAY:
                            pocetBytu = 37;
                            velikostBloku = 27;
                            break;
                        case TYP.SIP01:
                            pocetBytu = 16;
                            velikostBloku = 27;
                            break;
                        case TYP.ENCODER_SCR:
                            pocetBytu = 118;
                            velikostBloku = 65;
                            break;
                        case TYP.ENCODER_HF:
                            pocetBytu = 112;
                            velikostBloku = 128;
                            break;
                        case TYP.HWMELCOR2:
                        case TYP.HWOPTIONMELCOR2:
                        case TYP.HWMAXELCOR2:
                        case TYP.HWNANOELCOR:
                        case TYP.HWOPTION2:
                        case TYP.ENCODER_NAMUR:
                            pocetBytu = 180; //Odstraněn byt VERZE, protože se nemuselo ulozit.
                            velikostBloku = 70;
                            break;
                        case TYP.ENCODER_NAMUR3:
                        case TYP.ENCODER_SCR3:
                        case TYP.TMR:
                            // For these types the READEEPROM coil is written before the RAM read
                            // at the end of this switch. That read therefore always comes after
                            // the coil command. Keep this order if the read is moved.
                            ForceSingleCoil(zarizeni, MODBUS_CODE.READEEPROM);
                            // Sums to 336. ENCODER_SCR3 later slices 160 bytes from offset 512,
                            // ending at byte 672, which is twice this count.
                            pocetBytu = 305 + 16 + 15;
                            velikostBloku = 128;
                            break;
                        case TYP.INDEXER:
                        case TYP.EXT1:
                        case TYP.AI_ELCOR3:
                        case TYP.AO_ELCOR3:
                        case TYP.SRM:
                        case TYP.EXT2:
                            ForceSingleCoil(zarizeni, MODBUS_CODE.READEEPROM);
                            // The EXT1 slice below spans bytes 1024 to 1344, twice this count of
                            // 672. The counter tables at 372 and 502 also lie inside this image.
                            pocetBytu = 672;
                            velikostBloku = 128;
                            break;
                        default:
                            // With a count of 0 whatever ReadRamModbus returns is decided there.
                            // The null-or-empty check below handles either outcome, and no
                            // ModulInfo case exists for these types anyway.
                            pocetBytu = 0;
                            velikostBloku = 4;
                            break;
                    }
                    // One image, starting at address 0, is read for every type in this group. All
                    // decoders below take their data from it. The only exception is the extra GWF
                    // read at address 2048.
                    zarizeni.RamModulu = ReadRamModbus(zarizeni, 0, pocetBytu, (byte)(velikostBloku - 3));

                    // Decoding runs only when the read produced bytes. On a null or empty image,
                    // ModulInfo and the encoder fields keep their earlier or cleared values, but
                    // the hardware flash reads below still run.
                    if (zarizeni.RamModulu != null && zarizeni.RamModulu.Length > 0)
                    {
                        // Picks the parameter class that parses the RAM image. DIFTLAKELGAS, AI7,
                        // AI7A, AO2, DISPLAY, SIP01 and ENCODER_HF have no case, so ModulInfo is
                        // not reassigned for them.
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
                            case TYP.HWMELCOR2:
                            case TYP.HWOPTIONMELCOR2:
                            case TYP.HWMAXELCOR2:
                            case TYP.HWNANOELCOR:
                            case TYP.HWOPTION2:
                            case TYP.ENCODER_NAMUR:
                                zarizeni.ModulInfo = new PARAMMAXIELCOR(new MemoryStream(zarizeni.RamModulu));
                                break;
                        }
                        // Builds the encoder and counter objects from fixed offsets in the same
                        // image. The offsets differ per type: ENCODER_SCR uses bytes 76 to 236
                        // (twice its 118), and ENCODER_SCR3 uses 512 to 672.
                        switch (zarizeni.Typ)
                        {
                            case TYP.ENCODER_HF:
                                // The counter table starts at byte 40 and takes the rest of the
                                // image, so its length follows the actual image size rather than a
                                // constant.
                                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 40, zarizeni.RamModulu.Length - 40);
                                break;
                            case TYP.ENCODER_SCR:
                                zarizeni.RamEncoder = zarizeni.RamModulu.SubArray(76, 160);
                                zarizeni.SCR = new PARAM_SCR(zarizeni.RamEncoder, 0, konst.Umi_ELCOR3, konst.UmiCitaceDouble);
                                break;
                            case TYP.ENCODER_SCR3:
                                zarizeni.RamEncoder = zarizeni.RamModulu.SubArray(512, 160);
                                zarizeni.SCR = new PARAM_SCR(zarizeni.RamEncoder, 0, konst.Umi_ELCOR3, konst.UmiCitaceDouble);
                                break;
                            case TYP.ENCODER_NAMUR3:
                            case TYP.TMR:
                                zarizeni.RamEncoder = zarizeni.RamModulu.SubArray(512, 60);
                                // RamEncoder is a 60-byte slice at 512. The counter table is read
                                // from the full image at 56 with length 130, so it ends at 186,
                                // well before the encoder slice. The ENCODER_NAMUR flag is false
                                // here because Typ is ENCODER_NAMUR3 or TMR.
                                zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, konst.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, konst.UmiCitaceDouble);
                                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 56, 130);
                                break;
                            case TYP.EXT1:
                                zarizeni.RamEncoder = zarizeni.RamModulu.SubArray(1024, 320);
                                zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, konst.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, konst.UmiCitaceDouble);
                                // The two GWF blocks sit in one 320-byte slice, the second at
                                // offset 160, which is half of it. The two counter tables at 372
                                // and 502 are each 130 bytes long and adjoin, ending at 632.
                                zarizeni.Namur2 = new PARAM_GWF(zarizeni.RamEncoder, 80 * 2, konst.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, konst.UmiCitaceDouble);
                                zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 372, 130);
                                zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_1(zarizeni.RamModulu, 502, 130);
                                break;
                            case TYP.HWMELCOR2:
                            case TYP.HWMAXELCOR2:
                            case TYP.ENCODER_NAMUR:
                                // The && checks JeEncoderGWF before casting ModulInfo, which was
                                // just built as PARAMMAXIELCOR for these types, to PARAMZarizeni.
                                // A version of exactly 1.06 does not qualify. 1.07 triggers a
                                // separate 30-byte read at address 2048.
                                if (zarizeni.OwnerTreeStructure.JeEncoderGWF && ((PARAMZarizeni)zarizeni.ModulInfo).iVerzeSW > 1.06)
                                {
                                    zarizeni.RamEncoder = ReadRamModbus(zarizeni, 2048, 30, 30);
                                    // The flag passed here is true only when Typ is ENCODER_NAMUR.
                                    // HWMELCOR2 and HWMAXELCOR2 pass false.
                                    zarizeni.Namur1 = new PARAM_GWF(zarizeni.RamEncoder, 0, konst.Umi_ELCOR3, zarizeni.Typ == TYP.ENCODER_NAMUR, konst.UmiCitaceDouble);
                                }
                                break;
                        }
                    }

                    // All flash, keyboard, configuration and counter reads below run only for
                    // hardware devices. They run even when the RAM image above was empty.
                    if (zarizeni.Attrib.HardwarePristroje)
                    {
                        if (zarizeni.Typ == TYP.HWMELCOR2 || zarizeni.Typ == TYP.HWMAXELCOR2 || zarizeni.Typ == TYP.HWNANOELCOR || zarizeni.Typ == TYP.HWOPTIONMELCOR2)//ELCOR2 s vyhodnocovanim tlaku firmwarem
                        {
                            // Walks every analog node of the device. An input matching the
                            // configured pressure or temperature input triggers a flash read of
                            // that block for each match found.
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalog))
                            {
                                if (INP.Vstup == zarizeni.AttribZarizeni.Tlak)//Moduly v Hz jsou v OD nejdrive, v RS az po modulech napetovych
                                {
                                    // The option variant uses flash block 2 instead of 0. The
                                    // request asks for Delka − 2 bytes, while the check below
                                    // accepts only a result of exactly Delka bytes. Any other
                                    // length counts as a failed read.
                                    byte[] ACh = CtiFlashModulu((byte)(zarizeni.Typ == TYP.HWOPTIONMELCOR2 ? 2 : 0), 0, new ANALOGEEPROMTLAK().Delka - 2);
                                    if (ACh != null && ACh.Length == new ANALOGEEPROMTLAK().Delka)
                                    {
                                        zarizeni.AnalogEepromTlak = new ANALOGEEPROMTLAK(ACh, 0);
                                        // Links the decoded pressure block to this analog node, so
                                        // its instantaneous values are read from the address the
                                        // block defines.
                                        zarizeni.AnalogEepromTlak.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_ANALOG_TRANSMITER_DOESNT_RESPONSE)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                                if (INP.Vstup == zarizeni.AttribZarizeni.Teplota)
                                {
                                    // The temperature block is 3 on the option variant and 1
                                    // otherwise, with the same Delka − 2 request and exact-Delka
                                    // check as the pressure block.
                                    byte[] FP = CtiFlashModulu((byte)(zarizeni.Typ == TYP.HWOPTIONMELCOR2 ? 3 : 1), 0, new FLASHTEPLOTYMELCOR2().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHTEPLOTYMELCOR2().Delka)
                                    {
                                        zarizeni.AnalogFlashTeplota = new FLASHTEPLOTYMELCOR2(FP, 0);
                                        zarizeni.AnalogFlashTeplota.AdresaOkamzitychHodnot.Update(INP);
                                        // When TabulkaPlatna differs from 165, the ranges in the
                                        // flash data are replaced. The working range becomes −50
                                        // to 100 and the measuring range becomes −25 to 60.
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
                                        // A No answer stops the whole read. Any other answer skips
                                        // this input, leaving AnalogFlashTeplota null, and the
                                        // loop goes on.
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                            }
                        }
                        // Pico devices keep pressure and temperature in one flash block, 11.
                        // Inputs 0 and 1 are matched by number rather than through AttribZarizeni.
                        if (zarizeni.Typ == TYP.HWPICOELCOR || zarizeni.Typ == TYP.HWPICODATCOM)//ElKorektor s on-line vyhodnocovanim tlaku SW s paleernim obvodem, I2c
                        {
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalogFyzicky))
                            {
                                if (INP.Vstup <= 1)
                                {
                                    // The pressure and temperature share one flash block, so it is
                                    // read only once, for the first physical input with Vstup 0 or
                                    // 1. Each such input then gets its instantaneous-value address
                                    // set: pressure for 0, temperature for 1.
                                    if (nactenoTlakTeplota == false)
                                    {
                                        nactenoTlakTeplota = true;
                                        // Asks for 320 bytes when the system has the KP092 I2C
                                        // sensor capability and 284 otherwise. Unlike the other
                                        // blocks, any non-empty result is accepted, with no length
                                        // check.
                                        byte[] TPA = CtiFlashModulu(11, 0, konst.Umi_a_ma_CidloKP092I2C ? 320 : 284);
                                        if (TPA != null && TPA.Length > 0)
                                        {
                                            zarizeni.AnalogEepromTlakTeplota = new ANALOGEEPROMTLAKTEPLOTA(TPA, 0);
                                        }
                                        else
                                        {
                                            if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_PRESSURE_TEMPERATURE_TRANSMITTER)).Equals(EventReturn.No))
                                                throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                        }
                                    }
                                    // After a failed read that the user chose to continue, this
                                    // skips linking for both inputs instead of dereferencing null.
                                    if (zarizeni.AnalogEepromTlakTeplota != null)
                                    {
                                        if (INP.Vstup == 0)
                                        {
                                            zarizeni.AnalogEepromTlakTeplota.AdresaOkamzitychHodnot.Update(INP);
                                        }
                                        else
                                        {
                                            zarizeni.AnalogEepromTlakTeplota.AdresaOkamzitychHodnotTeploty.Update(INP);
                                        }
                                    }
                                }
                            }
                        }
                        // LiteElcor3 reads only a temperature block, 1, into its own field. The
                        // field was not cleared at the start of the method.
                        if (zarizeni.Typ == TYP.HWLITEELCOR3)//LiteElcor s on-line vyhodnocovanim tlaku SW s paleernim obvodem, I2c
                        {
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalogLite))
                            {
                                if (INP.Vstup == zarizeni.AttribZarizeni.Teplota)
                                {
                                    byte[] FP = CtiFlashModulu(1, 0, new FLASHTEPLOTALITEELCOR3().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHTEPLOTALITEELCOR3().Delka)
                                    {
                                        zarizeni.FlashTeplotaLiteELCOR3 = new FLASHTEPLOTALITEELCOR3(FP, 0);
                                        zarizeni.FlashTeplotaLiteELCOR3.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                            }
                        }
                        // Inputs 9 and 10 map to flash blocks 9 and 10 and fill AnalogFlashProud3
                        // and AnalogFlashProud4. This differs from the option-3 mapping below.
                        if (zarizeni.Typ == TYP.HWOPTION2)//ELCOR2 s option 2, 2x diferencni tlak
                        {
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalogOption2))
                            {
                                if (INP.Vstup == 9)
                                {
                                    byte[] FP = CtiFlashModulu(9, 0, new FLASHPROUDMELCOR2().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHPROUDMELCOR2().Delka)
                                    {
                                        zarizeni.AnalogFlashProud3 = new FLASHPROUDMELCOR2(FP, 0);
                                        zarizeni.AnalogFlashProud3.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                                if (INP.Vstup == 10)
                                {
                                    byte[] FP = CtiFlashModulu(10, 0, new FLASHPROUDMELCOR2().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHPROUDMELCOR2().Delka)
                                    {
                                        zarizeni.AnalogFlashProud4 = new FLASHPROUDMELCOR2(FP, 0);
                                        zarizeni.AnalogFlashProud4.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                            }
                        }
                        // Inputs 11 and 12 read flash blocks 4 and 5 into AnalogFlashProud1 and
                        // AnalogFlashProud2. HWOPTION2 passes both this block and the one above,
                        // so it can fill all four current objects.
                        if (zarizeni.Typ == TYP.HWOPTIONMELCOR2 || zarizeni.Typ == TYP.HWOPTION2)//ELCOR2 s option 3, diferencni tlak terminalu
                        {
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalogOption3))
                            {
                                if (INP.Vstup == 11)
                                {
                                    byte[] FP = CtiFlashModulu(4, 0, new FLASHPROUDMELCOR2().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHPROUDMELCOR2().Delka)
                                    {
                                        zarizeni.AnalogFlashProud1 = new FLASHPROUDMELCOR2(FP, 0);
                                        zarizeni.AnalogFlashProud1.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                                if (INP.Vstup == 12)
                                {
                                    byte[] FP = CtiFlashModulu(5, 0, new FLASHPROUDMELCOR2().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHPROUDMELCOR2().Delka)
                                    {
                                        zarizeni.AnalogFlashProud2 = new FLASHPROUDMELCOR2(FP, 0);
                                        zarizeni.AnalogFlashProud2.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_PAR_ANALOG_INPUT)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                }
                            }
                        }
                        // A BarTlak of -1 means no barometric input, and the block is skipped.
                        // Otherwise flash block 8 is read for the matching input.
                        if (zarizeni.AttribZarizeni.BarTlak != -1)//ELCOR2 s option 4, barometricky tlak
                        {
                            foreach (ANALOGDATA INP in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeAnalogOption4))
                            {
                                if (INP.Vstup == zarizeni.AttribZarizeni.BarTlak)
                                {
                                    byte[] FP = CtiFlashModulu(8, 0, new FLASHBAROM().Delka - 2);
                                    if (FP != null && FP.Length == new FLASHBAROM().Delka)
                                    {
                                        zarizeni.FlashBaromTlak = new FLASHBAROM(FP, 0);
                                        zarizeni.FlashBaromTlak.AdresaOkamzitychHodnot.Update(INP);
                                    }
                                    else
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_BAR_PRESS_TRANSMITER_DOESNT_RESPONSE)).Equals(EventReturn.No))
                                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                    }
                                    // Leaves the loop after the first matching input, whether its
                                    // read succeeded or the user chose to continue. The barometric
                                    // block is therefore read at most once per call.
                                    break;
                                }
                            }
                        }


                        // Only ELCOR3-capable devices other than the Pico3 and UltraPico3
                        // variants, and only on a full read, query the keyboard. KLAVESNICE parses
                        // the reply starting at position 1 of the stream.
                        if (zarizeni.Umi_ELCOR3 == true && zarizeni.Typ != TYP.HWPICOELCOR3 && zarizeni.Typ != TYP.HWULTRAPICOELCOR3 && jeZkraceneCteni == false)// pokud je modul klavesnice SW0, pak neni na modulu HW0
                        {    // Nacteni informace ke klavesnici
                            byte[] KL = CtiKlavesnici(new byte[1]);
                            if (KL != null && KL.Length > 0)
                            {
                                zarizeni.Klavesnice = new KLAVESNICE(new MemoryStream(KL), 1);
                            }
                            else
                            {
                                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_KEYBOARD_DOESNT_RESPONSE)).Equals(EventReturn.No))
                                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                            }
                        }

                        // The configuration is read on a full read. On a shortened read it is
                        // still read when the internal GSM modem flag is set or the port speed is
                        // not 57600. For example, a shortened read at 9600 baud reads it, while
                        // one at 57600 without the modem flag skips it.
                        if (zarizeni.Umi_ELCOR3 == true && (jeZkraceneCteni == false || zarizeni.OwnerTreeStructure.jeInterniModemGSM_PAR_E3 == true || zarizeni.OwnerTreeStructure.SystemData.Rychlost_0Baud != 57600))
                        {// U starych DL nezáležela na rychlosti a v HW0 se nevytvari konfigurace pokud pokud prezime na externi modem
                         // Nacteni konfigurace modulu
                            zarizeni.KonfiguraceModulu = KonfiguraceModulu();
                            // Only a non-null configuration with an empty module list raises the
                            // question. A null configuration, or a null Moduly list (where ?.
                            // yields null and null == 0 is false), passes without a prompt.
                            if (zarizeni.KonfiguraceModulu != null && zarizeni.KonfiguraceModulu.Moduly?.Count == 0)
                            {
                                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_CONFIG_MODULES)).Equals(EventReturn.No))
                                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                            }
                        }

                        if (zarizeni.OwnerTreeStructure.JeKorekcniCitac1 || zarizeni.OwnerTreeStructure.JeCitacPlynomeru1)
                        {
                            // Counter 1's correction table is flash block 6, requested as 256
                            // bytes. Its first 2 bytes are skipped when the object is built, so
                            // the table covers Length − 2 bytes.
                            byte[] KD = CtiFlashModulu(6, 0, 256);
                            if (KD != null && KD.Length > 0)
                            {
                                // UmiBytPlynomer selects the _2 class. Without it the _1 class is
                                // used, and only the _1 class is subjected to the QMin check
                                // below.
                                if (konst.UmiBytPlynomer)
                                {
                                    zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_2(KD, 2, KD.Length - 2);
                                }
                                else
                                {
                                    zarizeni.FlashKorekcniCitac1 = new FLASHKOREKCEPLYNOMERU_1(KD, 2, KD.Length - 2);
                                }
                                // Counter 1 is checked against flows of input 0 selected by
                                // JeCountMomentalFlow2. Counter 2 below uses
                                // JeCountMomentalFlowWithCorrection and input 1.
                                foreach (PRUTOKDATA Prutok in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeCountMomentalFlow2))
                                {
                                    if (Prutok.Vstup == 0 && zarizeni.OwnerTreeStructure.JeKorekcniCitac1 == true)
                                    {
                                        // The short-circuit on UmiBytPlynomer keeps the cast away
                                        // from a _2 object. The prompt appears when QMin ×
                                        // DigitZakladni is below 36000 and the coefficient table
                                        // is not empty. For example, QMin 0.5 with DigitZakladni
                                        // 10000 gives 5000, which asks.
                                        if (!konst.UmiBytPlynomer && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).QMin * Prutok.DigitZakladni < 36000 && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).TabKoef.Count > 0)
                                        {   //Kontrola pokud je ve firmware Qmin vetsi nez udana kvantilita, pokud je 0koeficient tak se Qmin neuvazuje
                                            // The message embeds the same product as the test,
                                            // formatted with one decimal. A No answer aborts the
                                            // read.
                                            if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW), String.Format("{0:### ##0.0}", ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac1).QMin * Prutok.DigitZakladni)))).Equals(EventReturn.No))
                                                throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER), String.Empty))).Equals(EventReturn.No))
                                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                            }
                        }

                        if (zarizeni.OwnerTreeStructure.JeKorekcniCitac2 || zarizeni.OwnerTreeStructure.JeCitacPlynomeru2)
                        {
                            // Counter 2 follows the same path as counter 1 but uses flash block 7
                            // and stores into FlashKorekcniCitac2.
                            byte[] KD = CtiFlashModulu(7, 0, 256);
                            if (KD != null && KD.Length > 0)
                            {
                                if (konst.UmiBytPlynomer)
                                {
                                    zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_2(KD, 2, KD.Length - 2);
                                }
                                else
                                {
                                    zarizeni.FlashKorekcniCitac2 = new FLASHKOREKCEPLYNOMERU_1(KD, 2, KD.Length - 2);
                                }
                                foreach (PRUTOKDATA Prutok in zarizeni.OwnerTreeNodeStructure.ListOfAll(o => o.JeCountMomentalFlowWithCorrection))
                                {
                                    if (Prutok.Vstup == 1 && zarizeni.OwnerTreeStructure.JeKorekcniCitac2 == true)
                                    {
                                        // As for counter 1, this check tests
                                        // UmiBytPlynomer before the cast to
                                        // FLASHKOREKCEPLYNOMERU_1.
                                        if (!konst.UmiBytPlynomer && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac2).QMin * Prutok.DigitZakladni < 36000 && ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac2).TabKoef.Count > 0)
                                        {   //Kontrola pokud je ve firmware Qmin vetsi nez udana kvantilita, pokud je 0koeficient tak se Qmin neuvazuje
                                            // Same check and message as for counter 1, computed
                                            // from FlashKorekcniCitac2 and the flow of input 1.
                                            if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_QMIN_LOW), String.Format("{0:### ##0.0}", ((FLASHKOREKCEPLYNOMERU_1)zarizeni.FlashKorekcniCitac2).QMin * Prutok.DigitZakladni)))).Equals(EventReturn.No))
                                                throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.ERROR_READING_CORRECTED_COUTER), String.Empty))).Equals(EventReturn.No))
                                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                            }
                        }
                    }
                    // Ends the hardware-module group. Nothing after the switch runs, so all
                    // results are the fields set above.
                    break;
            }
            #endregion
        }
    }
}
