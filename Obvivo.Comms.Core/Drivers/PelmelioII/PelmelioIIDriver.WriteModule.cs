/*
 * Writes module parameter images from a device tree over Modbus, finds the module entity holding
 * calibration data for an analog input, and compares two trees archive by archive. WriteModule
 * serializes each device's ModulInfo into RamModulu, picks a register window by device type, cuts
 * one or more blocks from that image, and writes each with WriteParamModbus before sending the
 * WRITEEEPROM coil. A NackException either leads to a user prompt through CallOnUserRequest, is
 * rethrown, or is absorbed so the next device is tried. NajdiModul is a lookup over the analog's
 * parent device with no side effects. TestNulovaniArchivu runs a fixed sequence of checks and
 * returns DELKA or STRUKTURA at the first mismatch, otherwise OK.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Walks the devices of treeStructure in list order and writes each one on its own. A
        /// failure absorbed in the catch leaves earlier devices written and goes on to the next
        /// device.
        /// </summary>
        private void WriteModule(TreeStructure treeStructure, bool BylOtocenVenCOM1, bool BylOtocenVenCOM2)
        {
            // Register window for the current device: AdrPocatekParam is the first register and
            // AdrKonecParam is one past the last. Byte offsets in RamModulu are register numbers
            // times two. The variables live outside the loop, so a type missing from the first
            // switch keeps the previous device's window; the AI7 branch does not read them.
            ushort AdrPocatekParam = 10;
            ushort AdrKonecParam = 31;

            foreach (var item in treeStructure.ListOfZarizeni(null))
            {
                // Skips a communicating device when its port's flag is set: a COM1 device when
                // BylOtocenVenCOM1 is true, a COM2 device when BylOtocenVenCOM2 is true. Devices
                // that are not communicating are never skipped by this test.
                if (item.Attrib.KomunikujiciZarizeni && ((item.Bit_PORT == Enums.ZARIZENIPORT.COM1 && BylOtocenVenCOM1) || (item.Bit_PORT == Enums.ZARIZENIPORT.COM2 && BylOtocenVenCOM2))) continue;
                // Without ModulInfo there is no image to serialize, so the device is passed over
                // entirely.
                if (item.ModulInfo == null) continue;

                // RamModulu is replaced by a fresh serialization before any write, also for types
                // that no branch below handles. Every block written below is cut from this array.
                item.RamModulu = item.ModulInfo.Serialize().ToArray();

                // Window per type group. Example: HWMELCOR2 gets 23..49, so the write below copies
                // (49-23)*2 = 52 bytes from byte offset 46, which covers registers 23 through 48.
                switch (item.Typ)
                {
                    case Enums.TYP.HWELCOR2:
                    case Enums.TYP.HWDATCOM2:
                    case Enums.TYP.HWDATCOMAMR2:
                    case Enums.TYP.DIO8:
                    case Enums.TYP.HWDATCOMAMR3:
                        AdrPocatekParam = 10;
                        AdrKonecParam = 31;
                        break;
                    case Enums.TYP.HWMELCOR2:
                    case Enums.TYP.HWOPTIONMELCOR2:
                    case Enums.TYP.HWMAXELCOR2:
                    case Enums.TYP.HWNANOELCOR:
                    case Enums.TYP.HWOPTION2:
                    case Enums.TYP.ENCODER_NAMUR:
                        AdrPocatekParam = 23;
                        AdrKonecParam = 49;
                        break;
                    case Enums.TYP.ENCODER_SCR:
                        AdrPocatekParam = 7;
                        AdrKonecParam = 8;
                        break;
                    case Enums.TYP.INDEXER:
                    case Enums.TYP.ENCODER_NAMUR3:
                    case Enums.TYP.ENCODER_SCR3:
                        AdrPocatekParam = 19;
                        AdrKonecParam = 98;
                        break;
                    case Enums.TYP.TMR:
                        AdrPocatekParam = 19;
                        AdrKonecParam = 190;
                        break;
                    case Enums.TYP.ENCODER_HF:
                        AdrPocatekParam = 10;
                        AdrKonecParam = 20;
                        break;
                    case Enums.TYP.EXT1:
                    case Enums.TYP.AI_ELCOR3:
                    case Enums.TYP.AO_ELCOR3:
                    case Enums.TYP.SRM:
                    case Enums.TYP.EXT2:
                        AdrPocatekParam = 64;
                        AdrKonecParam = 370;
                        break;
                }

                // Only NackException is caught. An ArgumentException from Buffer.BlockCopy, raised
                // when RamModulu is shorter than an offset plus length, leaves this method.
                try
                {
                    switch (item.Typ)
                    {
                        case Enums.TYP.HWELCOR2:
                        case Enums.TYP.HWDATCOM2:
                        case Enums.TYP.HWDATCOMAMR2:
                        case Enums.TYP.DIO8:
                        case Enums.TYP.HWMELCOR2:
                        case Enums.TYP.HWOPTIONMELCOR2:
                        case Enums.TYP.HWDATCOMAMR3:
                        case Enums.TYP.HWMAXELCOR2:
                        case Enums.TYP.HWNANOELCOR:
                        case Enums.TYP.HWOPTION2:
                        case Enums.TYP.ENCODER_NAMUR:
                            // One contiguous write of the whole window, then the WRITEEEPROM coil.
                            // The coil is sent only after WriteParamModbus returns, so a
                            // NackException from the write skips it.
                            byte[] DataZapis1 = new byte[(AdrKonecParam - AdrPocatekParam) * 2];//přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, AdrPocatekParam * 2, DataZapis1, 0, (AdrKonecParam - AdrPocatekParam) * 2);
                            WriteParamModbus(item, AdrPocatekParam, DataZapis1);
                            ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                            break;
                        // ENCODER_SCR writes a single register, because 7..8 gives 2 bytes from
                        // offset 14. ENCODER_HF writes registers 10..19, and ENCODER_SCR3 writes
                        // registers 19..97.
                        case Enums.TYP.ENCODER_SCR:
                        case Enums.TYP.ENCODER_HF:
                        case Enums.TYP.INDEXER:
                        case Enums.TYP.ENCODER_SCR3:
                            DataZapis1 = new byte[(AdrKonecParam - AdrPocatekParam) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, AdrPocatekParam * 2, DataZapis1, 0, (AdrKonecParam - AdrPocatekParam) * 2);
                            WriteParamModbus(item, AdrPocatekParam, DataZapis1);
                            // INDEXER adds a second block of the same size, 80 registers higher.
                            // With window 19..98 the first write covers registers 19..97 (158
                            // bytes from offset 38) and this one covers registers 99..177 (158
                            // bytes from offset 198).
                            if (item.Typ == Enums.TYP.INDEXER)
                            {
                                DataZapis1 = new byte[(AdrKonecParam - AdrPocatekParam) * 2]; //přepise původni mapu
                                Buffer.BlockCopy(item.RamModulu, (AdrPocatekParam + 80) * 2, DataZapis1, 0, (AdrKonecParam - AdrPocatekParam) * 2);
                                WriteParamModbus(item, (ushort)(AdrPocatekParam + 80), DataZapis1);
                            }
                            ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                            break;
                        // ENCODER_NAMUR3 (window 19..98) is written as two blocks with a gap
                        // between them. The first is registers 19..27 (18 bytes from offset 38),
                        // the second is registers 93..97 (10 bytes from offset 186, which is
                        // 93*2). Registers 28..92 are not written.
                        case Enums.TYP.ENCODER_NAMUR3:
                            DataZapis1 = new byte[(28 - AdrPocatekParam) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, AdrPocatekParam * 2, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, AdrPocatekParam, DataZapis1);

                            DataZapis1 = new byte[(AdrKonecParam - 93) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, 186, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, 93, DataZapis1);
                            ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                            break;
                        // TMR (window 19..190) uses three blocks: registers 19..27, registers
                        // 93..107 (30 bytes from offset 186), and registers 173..189 ((190-173)*2
                        // = 34 bytes from offset 346, which is 173*2). Each source offset equals
                        // its target register times two.
                        case Enums.TYP.TMR:
                            DataZapis1 = new byte[(28 - AdrPocatekParam) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, AdrPocatekParam * 2, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, AdrPocatekParam, DataZapis1);

                            DataZapis1 = new byte[15 * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, 186, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, 93, DataZapis1);

                            DataZapis1 = new byte[(AdrKonecParam - 173) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, 346, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, 173, DataZapis1);
                            ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                            break;

                        // AI7 and AI7A write seven 16-byte records, one per loop pass, and do not
                        // use the window from the first switch.
                        case Enums.TYP.AI7A:
                        case Enums.TYP.AI7:
                            {
                                bool byloZapis = false;
                                byte[] Data = new byte[2 + 2 + 6 + 6];

                                for (int i = 0; i < 7; i++)
                                {
                                    // Record i is read from byte 64 + 16*i and written to register
                                    // 32 + 8*i, which keeps the times-two relation. For example, i
                                    // = 0 goes to register 32, and i = 6 reads bytes 160..175 and
                                    // goes to register 80.
                                    Array.Copy(item.RamModulu, 64 + i * 16, Data, 0, 2 + 2 + 6 + 6);
                                    WriteParamModbus(item, (ushort)(32 + (i * 16 / 2)), Data);
                                    byloZapis = true;
                                }
                                // byloZapis is set in each of the seven passes, so a completed
                                // loop sends the coil once. A NackException inside the loop skips
                                // it.
                                if (byloZapis)
                                {
                                    ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                                }
                            }

                            break;
                        // These types (window 64..370) get two blocks. The first is registers
                        // 64..185 ((186-64)*2 = 244 bytes from offset 128). The second is 108
                        // bytes from offset 632 (316*2) to register 316, which is 54 registers
                        // ending at 369, one below AdrKonecParam.
                        case Enums.TYP.EXT2:
                        case Enums.TYP.AI_ELCOR3:
                        case Enums.TYP.AO_ELCOR3:
                        case Enums.TYP.EXT1:
                        case Enums.TYP.SRM:
                            DataZapis1 = new byte[(186 - AdrPocatekParam) * 2]; //přepise původni mapu
                            Buffer.BlockCopy(item.RamModulu, AdrPocatekParam * 2, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, AdrPocatekParam, DataZapis1);

                            DataZapis1 = new byte[16 * 6 + 12]; //přepise původni mapu

                            Buffer.BlockCopy(item.RamModulu, 632, DataZapis1, 0, DataZapis1.Length);
                            WriteParamModbus(item, 316, DataZapis1);

                            ForceSingleCoil(item, Enums.MODBUS_CODE.WRITEEEPROM);
                            break;
                    }
                }
                catch (NackException n)
                {
                    // A transmitter error shows an ERROR_YES_NO message carrying
                    // item.ModulNeodpovida(). Answering No ends the whole method with BREAK. Any
                    // other answer drops the rest of this device, including its coil, and
                    // continues with the next device.
                    if (n.Code == Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER)
                    {
                        MyProgressChangedEventArgs e = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, n.Code, null, item.ModulNeodpovida());
                        if (CallOnUserRequest(e) == EventReturn.No)
                            throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                    else if (n.Code == Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM)
                    {
                        // A Modbus problem is rethrown with the same code, with the device node's
                        // text plus CRLF as its message, and this ends the loop. Any other
                        // NackException code is absorbed, and the loop goes on to the next device.
                        throw new NackException(n.Code, item.OwnerTreeNodeStructure.Text + "\r\n");
                    }
                }
            }
        }

        #region Analog

        /// <summary>
        /// vstupní metoda pro hledání modulu, ve kterém se nacházejí zkalibrovaná data pro daný analog
        /// </summary>
        /// <param name="analog"></param>
        /// <returns></returns>
        public static EntityModul NajdiModul(ANALOGDATA analog)
        {
            // The analog's Parent must be a ZARIZENIDATA; otherwise the cast throws
            // InvalidCastException. The result stays null for device types not listed and for
            // inputs that no branch matches.
            ZARIZENIDATA pomZar = (ZARIZENIDATA)analog.Parent;
            EntityModul zdrojM = null;

            switch (pomZar.Typ)
            {
                case Enums.TYP.AI7A:
                case Enums.TYP.AI7:
                case Enums.TYP.EXT1:
                case Enums.TYP.AI_ELCOR3:
                case Enums.TYP.AO_ELCOR3:
                case Enums.TYP.SRM:
                case Enums.TYP.KOMBICIDLOELGAS:
                case Enums.TYP.EXT2:
                case Enums.TYP.TLAKELGAS:
                case Enums.TYP.DIFTLAKELGAS:
                case Enums.TYP.TEPLOTAELGAS:
                case Enums.TYP.TEPLOTA_4W:
                    // For these types the calibration source is ModulInfo, whatever the input
                    // number.
                    zdrojM = pomZar.ModulInfo;
                    break;
                case Enums.TYP.HWMELCOR2:
                case Enums.TYP.HWOPTIONMELCOR2:
                case Enums.TYP.HWMAXELCOR2:
                case Enums.TYP.HWNANOELCOR:
                case Enums.TYP.HWPICOELCOR:
                case Enums.TYP.HWNANOELCOR3:
                case Enums.TYP.HWMELCOR3:
                case Enums.TYP.HWOPTION2:
                case Enums.TYP.HWLITEELCOR3:
                case Enums.TYP.HWPICODATCOM:
                    #region u pure plnkovych
                    // None of the checks below returns early, so a later match replaces an earlier
                    // one. Example: on input 0 with both AnalogEepromTlak and
                    // AnalogEepromTlakTeplota set, the latter wins; if AnalogFlashProud3 is also
                    // set, it wins over both.
                    if (pomZar.AnalogEepromTlak != null && analog.Vstup == 0)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.AnalogEepromTlak;
                    }

                    if (pomZar.AnalogFlashTeplota != null && analog.Vstup == 1)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.AnalogFlashTeplota;
                    }

                    if (pomZar.AnalogEepromTlakTeplota != null && analog.Vstup == 0)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.AnalogEepromTlakTeplota;
                    }

                    if (pomZar.AnalogEepromTlakTeplota != null && analog.Vstup == 1)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.AnalogEepromTlakTeplota;
                    }

                    if (pomZar.AnalogFlashProud1 != null && analog.Vstup == 2)//je bez rozdelovace proudu
                    {
                        zdrojM = pomZar.AnalogFlashProud1;
                    }
                    if (pomZar.AnalogFlashProud2 != null && analog.Vstup == 3)//je bez rozdelovace proudu
                    {
                        zdrojM = pomZar.AnalogFlashProud2;
                    }
                    #endregion

                    #region pro rozdlovac protu a teploty ELCOR3
                    if (pomZar.AnalogFlashProud3 != null && analog.Vstup == 0)//je bez rozdelovace proudu
                    {
                        zdrojM = pomZar.AnalogFlashProud3;
                    }
                    if (pomZar.AnalogFlashProud4 != null && analog.Vstup == 1)//je bez rozdelovace proudu
                    {
                        zdrojM = pomZar.AnalogFlashProud4;
                    }
                    #endregion

                    #region LITE ELCOR3 pouze tlak a teplota
                    // This branch tests only the type and the input number, not
                    // FlashTeplotaLiteELCOR3 itself. Whatever that property holds, null included,
                    // becomes the result when the input equals AttribZarizeni.Teplota.
                    if (pomZar.Typ == Enums.TYP.HWLITEELCOR3 && analog.Vstup == pomZar.AttribZarizeni.Teplota)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.FlashTeplotaLiteELCOR3;
                    }
                    #endregion

                    // Checked last, so when FlashBaromTlak is set, an input equal to
                    // AttribZarizeni.BarTlak resolves to it over every other source.
                    if (pomZar.FlashBaromTlak != null && analog.Vstup == pomZar.AttribZarizeni.BarTlak)//je bez rozdelovace tlaku a teploty
                    {
                        zdrojM = pomZar.FlashBaromTlak;
                    }
                    break;
            }
            return zdrojM;
        }
        #endregion

        #region Velicný
        /// <summary>
        /// Compares treePristroje with treeStructure for one archive and returns the first
        /// difference as DELKA or STRUKTURA. It returns OK when every check passes or an early
        /// exemption applies. The stages run in a fixed order: header lengths and counts, archived
        /// quantities, fast archive definitions, communicating devices, then Modbus map type. The
        /// result therefore depends on which mismatch is met first.
        /// </summary>
        public static Enums.NULOVANI TestNulovaniArchivu(Enums.ARCHIVETYPE Archiv, TreeStructure treeStructure, TreeStructure treePristroje)
        {
            // OBJEKTDATADoAdresaDat is called on both trees before any of their fields are read.
            treePristroje.OBJEKTDATADoAdresaDat();
            treeStructure.OBJEKTDATADoAdresaDat();

            #region Pořadí zaznamu 
            // Header checks per archive type. For ARCHIVDATOVY, a record length difference returns
            // DELKA before the period is compared, so trees differing in both give DELKA.
            switch (Archiv)
            {
                case Enums.ARCHIVETYPE.ARCHIVDATOVY:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuDat != treeStructure.SystemData.DelkaZaznamuArchivuDat) return Enums.NULOVANI.DELKA;
                    if (treePristroje.SystemData.PeriodaArchivuSekund != treeStructure.SystemData.PeriodaArchivuSekund) return Enums.NULOVANI.STRUKTURA;

                    break;
                case Enums.ARCHIVETYPE.ARCHIVBINARNI:
                    // The binary archive compares the sum of the three byte lengths, not each one.
                    // Lengths 2+1+3 on one side and 3+1+2 on the other count as equal here. A
                    // difference in record count also gives DELKA.
                    if (((treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin +
                        treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin +
                        treePristroje.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu != treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteBinaruSetpointuVBin +
                        treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteChybVBin +
                        treeStructure.StrktParametru.OperaceSBinarnimArchivem.DelkaByteKoduVstupu)) ||
                        treePristroje.SystemData.PocetZaznamuArchivuBinar != treeStructure.SystemData.PocetZaznamuArchivuBinar) return Enums.NULOVANI.DELKA;
                    break;

                case Enums.ARCHIVETYPE.ARCHIVDENNI:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuDen != treeStructure.SystemData.DelkaZaznamuArchivuDen ||
                        treePristroje.SystemData.PocetZaznamuArchivuDen != treeStructure.SystemData.PocetZaznamuArchivuDen) return Enums.NULOVANI.DELKA;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVMESICNI:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuMesic != treeStructure.SystemData.DelkaZaznamuArchivuMesic ||
                        treePristroje.SystemData.PocetZaznamuArchivuMesic != treeStructure.SystemData.PocetZaznamuArchivuMesic) return Enums.NULOVANI.DELKA;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVFAKTURACNI:
                    // If either tree has iVerzeSW above 0 and at most 2.02 without UmiBytCORTEX,
                    // ARCHIVFAKTURACNI is accepted at once and no later check runs. Example:
                    // iVerzeSW 2.01 with UmiBytCORTEX false on either side returns OK; iVerzeSW 0
                    // does not qualify.
                    if ((treePristroje.ConstParam.iVerzeSW > 0 &&
                        treePristroje.ConstParam.iVerzeSW <= 2.02 &&
                        !treePristroje.ConstParam.UmiBytCORTEX) ||
                        (treeStructure.ConstParam.iVerzeSW > 0 &&
                        treeStructure.ConstParam.iVerzeSW <= 2.02 &&
                        !treeStructure.ConstParam.UmiBytCORTEX))
                        return Enums.NULOVANI.OK;
                    if (treePristroje.SystemData.DelkaZaznamuArchivuFakturacni != treeStructure.SystemData.DelkaZaznamuArchivuFakturacni ||
                        treePristroje.SystemData.PocetZaznamuArchivuFakturacni != treeStructure.SystemData.PocetZaznamuArchivuFakturacni) return Enums.NULOVANI.DELKA;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVEXTREMU:
                    if (treePristroje.SystemData.DelkaZaznamuArchivuExtrem != treeStructure.SystemData.DelkaZaznamuArchivuExtrem) return Enums.NULOVANI.DELKA;
                    break;
                case Enums.ARCHIVETYPE.ARCHIVSTATUSU:
                    // The status archive is exempt when either tree's SystemData.Delka is at or
                    // below treePristroje's AdresaDelkaZaznamuArchivuStatusu, unless treePristroje
                    // has Umi_ELCOR3. Both sides are measured against the address taken from
                    // treePristroje.
                    if (((treePristroje.SystemData.Delka <= treePristroje.SystemData.AdresaDelkaZaznamuArchivuStatusu) ||
                        (treeStructure.SystemData.Delka <= treePristroje.SystemData.AdresaDelkaZaznamuArchivuStatusu)) &&
                        !treePristroje.ConstParam.Umi_ELCOR3)
                        return Enums.NULOVANI.OK;
                    if (treePristroje.SystemData.DelkaZaznamuArchivuStatusu != treeStructure.SystemData.DelkaZaznamuArchivuStatusu) return Enums.NULOVANI.DELKA;
                    break;
            }

            // Each queue holds the VELICINADATA objects that have a value and have the bit for
            // Archiv set, in the order QueueZpetneOdkazy yields them. Pairing is by position, so
            // the same quantities in a different order give STRUKTURA.
            Queue<OBJEKTCISLODATA> QuePristroj = treePristroje.QueueZpetneOdkazy(t => t is VELICINADATA && !((VELICINADATA)t).Attrib.VelicinyBezHodnoty && ((VELICINADATA)t).Bit_Archiv(Archiv));
            Queue<OBJEKTCISLODATA> QueStrukt = treeStructure.QueueZpetneOdkazy(t => t is VELICINADATA && !((VELICINADATA)t).Attrib.VelicinyBezHodnoty && ((VELICINADATA)t).Bit_Archiv(Archiv));

            // After this check the counts are equal, so both queues empty together and each loop
            // pass takes one item from each side.
            if (QuePristroj.Count != QueStrukt.Count) return Enums.NULOVANI.STRUKTURA;

            while (QuePristroj.Count > 0 || QueStrukt.Count > 0)
            {
                string Oznaceni = "";
                string OznaceniPozor = "";
                OBJEKTCISLODATA Cit = null;
                
                OBJEKTCISLODATA CitPozor = null;

                if (QuePristroj.Count > 0)
                {
                    OBJEKTCISLODATA veliciny = QuePristroj.Dequeue();
                    Oznaceni = veliciny.Oznaceni;

                    // For the data, daily and monthly archives, counter and time-statistics
                    // quantities also yield the object they reference. Other archives and other
                    // types leave Cit null.
                    if (Archiv == Enums.ARCHIVETYPE.ARCHIVDATOVY || Archiv == Enums.ARCHIVETYPE.ARCHIVDENNI || Archiv == Enums.ARCHIVETYPE.ARCHIVMESICNI)
                    {
                        switch (veliciny.Typ)
                        {
                            case Enums.TYP.CITACROZDIL:
                            case Enums.TYP.CITACROZDILDOUBLE:
                                Cit = ((CITACROZDILDATA)veliciny).AdresaDatCitace.TypCisloObjekt;
                                break;
                            case Enums.TYP.CITACSTAT:
                            case Enums.TYP.CITACPREPSTAT:
                            case Enums.TYP.CITACSTATDOUBLE:
                                Cit = ((CITACSTATDATA)veliciny).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                            case Enums.TYP.ANALOGTIMESTAT:
                            case Enums.TYP.PRUTOKTIMESTAT:
                                Cit = ((ANALOGTIMESTATDATA)veliciny).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                        }
                    }
                }

                if (QueStrukt.Count > 0)
                {
                    OBJEKTCISLODATA velicinaStruktura = QueStrukt.Dequeue();
                    OznaceniPozor = ((VELICINADATA)velicinaStruktura).Oznaceni;

                    if (Archiv == Enums.ARCHIVETYPE.ARCHIVDATOVY || Archiv == Enums.ARCHIVETYPE.ARCHIVDENNI || Archiv == Enums.ARCHIVETYPE.ARCHIVMESICNI)
                    {
                        switch (velicinaStruktura.Typ)
                        {
                            case Enums.TYP.CITACROZDIL:
                            case Enums.TYP.CITACROZDILDOUBLE:
                                CitPozor = ((CITACROZDILDATA)velicinaStruktura).AdresaDatCitace.TypCisloObjekt;
                                break;
                            case Enums.TYP.CITACSTAT:
                            case Enums.TYP.CITACPREPSTAT:
                            case Enums.TYP.CITACSTATDOUBLE:
                                CitPozor = ((CITACSTATDATA)velicinaStruktura).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                            case Enums.TYP.ANALOGTIMESTAT:
                            case Enums.TYP.PRUTOKTIMESTAT:
                                CitPozor = ((ANALOGTIMESTATDATA)velicinaStruktura).AdresaDatVeliciny.TypCisloObjekt;
                                break;
                        }
                    }
                }

                // Names must match exactly. The referenced objects are compared by Typ and Cislo
                // only when both sides have one; if only one side has a reference, the pair
                // passes.
                if (Oznaceni != OznaceniPozor) return Enums.NULOVANI.STRUKTURA;
                if (Cit != null && CitPozor != null)
                    if (Cit.Typ != CitPozor.Typ || Cit.Cislo != CitPozor.Cislo) return Enums.NULOVANI.STRUKTURA;
            }
            #endregion

            #region * Pro rychle archivy testuji Dealku a struktury *
            // Fast archive definitions are matched by Cislo equal to the enum's integer value
            // minus 6, cast to byte. The two fast archive enum values must stay consistent with
            // that offset.
            if (Archiv == Enums.ARCHIVETYPE.ARCHIVRYCHLY1 || Archiv == Enums.ARCHIVETYPE.ARCHIVRYCHLY2)
            {
                Queue<OBJEKTCISLODATA> QueRychlyArchvPristroj = treePristroje.QueueZpetneOdkazy(t =>
                                                                                                        t.Typ == Enums.TYP.RYCHLYARCHIV &&
                                                                                                        t.Cislo == (byte)((int)Archiv - 6));
                Queue<OBJEKTCISLODATA> QueRychlyArchvStruktura = treeStructure.QueueZpetneOdkazy(t =>
                                                                                                        t.Typ == Enums.TYP.RYCHLYARCHIV &&
                                                                                                        t.Cislo == (byte)((int)Archiv - 6));

                if (QueRychlyArchvPristroj.Count != QueRychlyArchvStruktura.Count) return Enums.NULOVANI.STRUKTURA;

                while (QueRychlyArchvPristroj.Count > 0 || QueRychlyArchvStruktura.Count > 0)
                {
                    // Every matched object is cast to RYCHLYARCHIVDATA. A changed name or binary
                    // flag counts as DELKA, and a changed sample count or Bit_Nepretacet counts as
                    // STRUKTURA. The name check runs first.
                    RYCHLYARCHIVDATA dPristroj = (RYCHLYARCHIVDATA)QueRychlyArchvPristroj.Dequeue();
                    RYCHLYARCHIVDATA dStruktura = (RYCHLYARCHIVDATA)QueRychlyArchvStruktura.Dequeue();
                    if (dPristroj.Oznaceni != dStruktura.Oznaceni || dPristroj.Bit_Binar != dStruktura.Bit_Binar) return Enums.NULOVANI.DELKA;
                    if (dPristroj.PocetVzorkuRychArch != dStruktura.PocetVzorkuRychArch || dPristroj.Bit_Nepretacet != dStruktura.Bit_Nepretacet) return Enums.NULOVANI.STRUKTURA;
                }
            }
            #endregion

            #region * Pro archiv dat a binarni archiv testuji struktury enti *
            // Communicating devices with the archive bit are compared by count, then address by
            // address in list order, along with Bit_BinarniArchiv. Any difference is STRUKTURA.
            if (Archiv == Enums.ARCHIVETYPE.ARCHIVDATOVY || Archiv == Enums.ARCHIVETYPE.ARCHIVBINARNI)
            {
                List<ZARIZENIDATA> komunikujiciList = treePristroje.ListOfZarizeni(e => e.Attrib.KomunikujiciZarizeni && e.Bit_Archiv(Archiv));
                List<ZARIZENIDATA> komunikujiciListStruktura = treeStructure.ListOfZarizeni(e => e.Attrib.KomunikujiciZarizeni && e.Bit_Archiv(Archiv));

                if (treePristroje.SystemData.Bit_BinarniArchiv != treeStructure.SystemData.Bit_BinarniArchiv ||
                    komunikujiciList.Count != komunikujiciListStruktura.Count)
                    return Enums.NULOVANI.STRUKTURA;

                for (int i = 0; i < komunikujiciList.Count; i++)
                {
                    if (komunikujiciList[i].Adresa != komunikujiciListStruktura[i].Adresa)
                        return Enums.NULOVANI.STRUKTURA;
                }
            }
            #endregion

            #region * Pro archiv dat testuji zda je v ELCORu v rozhraní modbus mapA ENRON nebo MODBUS MAPA NOVA*
            if (Archiv == Enums.ARCHIVETYPE.ARCHIVDATOVY)
            {
                // When as gives null (no MODBUSMAPADATA found), ?. yields null, which compares
                // unequal to NOVAMAPAENRON.
                MODBUSMAPADATA elcor = treePristroje.FindTyp(Enums.TYP.MODBUSMAPA_E3) as MODBUSMAPADATA;
                MODBUSMAPADATA struktura = treeStructure.FindTyp(Enums.TYP.MODBUSMAPA_E3) as MODBUSMAPADATA;

                // Only a change into or out of NOVAMAPAENRON matters. A switch between two other
                // map types passes, and so does a missing map on one side against a non-ENRON map
                // on the other.
                if ((elcor?.Bit_TypMapa == Enums.TypMapa.NOVAMAPAENRON &&
                     struktura?.Bit_TypMapa != Enums.TypMapa.NOVAMAPAENRON) ||
                    (elcor?.Bit_TypMapa != Enums.TypMapa.NOVAMAPAENRON &&
                     struktura?.Bit_TypMapa == Enums.TypMapa.NOVAMAPAENRON))
                    return Enums.NULOVANI.STRUKTURA;
            }
            #endregion

            // Reached only when no stage found a difference.
            return Enums.NULOVANI.OK;
        }
        #endregion
    }
}
