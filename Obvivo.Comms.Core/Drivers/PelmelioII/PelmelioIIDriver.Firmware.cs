using System;
using System.IO;
using System.Text;
using System.Threading;
using static Obvivo.Comms.Core.Enums;
using AHoHASP;
using System.Collections.Generic;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Drivers.PelmelioII {
    /// <summary>
    /// Provides the ELGAS protocol driver functionality.
    /// </summary>
    public partial class PelmelioIIDriver : IDeviceDriver {
        /// <summary>
        /// Downloads new firmware version into an Elgas device.
        /// </summary>
        /// <param name="fileDownloadSW">The HEX record file which contains downloadable software version.</param>
        /// <param name="zarizeni">Device data.</param>
        /// <param name="constParam">System constants (installed applications, communication allowed etc.)</param>
        private void DownloadFWModule(object FileDownloadSW, ZARIZENIDATA zarizeni, SYSTEMDATAKONST ConstParam) {
            //retrieve device
            Obvivo.Comms.Core.DataFabric.PARAM.ZARIZENIDATA zar = zarizeni;
            if (zar == null) {
                throw new NackException(TYPEERRORCOMMUNICATION.BREAK, ResourceString.GetString("S_ERR_ERROR_TRANSMITTER"));
            }
            // With full protection set, downloading needs either the service switch or the
            // metrological switch.
            if (zar.OwnerTreeStructure.SystemData.Bit_VyznamPrepinace == PREPINAC.OCHRANAUPLNA && !ConstParam.PrepinacServisni && !ConstParam.PrepinacMetrologicky) {
                throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED, ResourceString.GetString("SNahravaniSWNeniPovolenoSecurity"));
            }
            //prepare information for firmware download process
            Obvivo.Comms.Core.DataFabric.INFORMACEDOWNLOADU info = new Obvivo.Comms.Core.DataFabric.INFORMACEDOWNLOADU();
            TYPSW TypSW = TYPSW.TypSW_AI;
            ushort indexer = 0;
            //codes of new loader types (TYPE 72/B)
            Dictionary<TypLoadru, byte> LoaderMap = new Dictionary<TypLoadru, byte> {
                    {TypLoadru.TypLoadru_HF, 3},     {TypLoadru.TypLoadru_AI, 13},       {TypLoadru.TypLoadru_SRM, 15},
                    {TypLoadru.TypLoadru_EXT1, 10},  {TypLoadru.TypLoadru_EXT2, 25},     {TypLoadru.TypLoadru_IndexII, 5},
                    {TypLoadru.TypLoadru_Mod_AO, 14},{TypLoadru.TypLoadru_Mod_SCR, 6},   {TypLoadru.TypLoadru_Mod_NAM, 7},
                    {TypLoadru.TypLoadru_Mod_TMR, 17}};

            //load firmware image
            if (zar.Typ == TYP.INDEXER || zar.Typ == TYP.AI_ELCOR3) {
                //indexer does not in fact provide identification in the loader mode ..
                //.. so we must make a communcation cost-saving simulation of a loader
                //Therefore, we determine processor and loader type using another type 05 command
                try {
                    // Indexer and AI_ELCOR3 give no identification in loader mode, so one Modbus
                    // RAM read stands in for it. On INDEXER it yields a word at offset 8. On
                    // AI_ELCOR3 a first byte of 0x48 marks the AI4 variant.
                    byte[] data = ReadRamModbus(zar, 0x0000, 0x0005, 5);
                    if (zar.Typ == TYP.INDEXER)
                        indexer = PelmelioConvert.ProhodShort(data, 8);
                    if (zar.Typ == TYP.AI_ELCOR3 && data[0] == 0x48)
                        TypSW = TYPSW.TypSW_AI4;
                } catch { } //just in case indexerNovy does not exist (check indexerNovy exist & indexerNovy is in Update mode)
            }
            // The tunnel command is written before the command it wraps. For indexerNovy this
            // order keeps the exchange off the virtual port.
            PelmelioIIWriteCommandToshiba72Response(0x14);   //it is logically incorrect to write tunnel command prior to executing the command itself, 
            AppendTunel(zarizeni);        //however it is necessary not to be linked to virtual port for indexerNovy
            info.identifHW = VanillaExecute(COMMAND.READ_SW_IDENTIFICATION).dataObject as IdentifikaceSW;
            // A null identification usually means a tunnel command from an earlier session is
            // still active. Restarting and reopening the transparent tunnel clears it, and then
            // the read is tried once more.
            if (info.identifHW == null) { //it is possible that another tunnel command was left active (typically T2 command)
                Restart();
                CopyDataPelmelioGprs_(zarizeni);
                info.identifHW = VanillaExecute(COMMAND.READ_SW_IDENTIFICATION).dataObject as IdentifikaceSW;
            }
            // With no identification or an unknown loader, the operator decides whether to go on.
            // A No answer aborts before anything is written to the device.
            if (info.identifHW == null || info.identifHW.TypSWLoader == TypLoadru.TypLoadru_Unknown) {
                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.NONAME_LOADER, null,
                                        ResourceString.GetString("SNeznamyLoaderVPistroji") + Environment.NewLine +
                                        ResourceString.GetString("SPokracovat")
                                        )
                       ) == EventReturn.No
                   ) throw new NackException(TYPEERRORCOMMUNICATION.NONAME_LOADER);

                Restart();
                // If we continue without an identification, the device is treated as already in
                // loader mode. This makes the later checks and the start of the download take the
                // loader branch.
                if (info.identifHW == null) {
                    info.identifHW = new IdentifikaceSW();
                    info.identifHW.JeLoader = true;
                }
            }
            SrecFile pom = new SrecFile();
            pom.NactiSouborFW(info, FileDownloadSW);

            info.NastavAdresy(requestFactory.pelmelioIIDevice.MaxDataLength, requestFactory.pelmelioIIDevice.ProtocolType);

            //while downloading an old firmware version to a new loader some communication errors would appear (sharp edges)
            if (info.identifHW.TypSWLoader == TypLoadru.TypLoadru_IndexII) {
                // For these two indexer values only firmware in the range [2, 3) is accepted, so
                // 1.x and 3.x are both refused.
                if (indexer == 0x459A || indexer == 0x2AEB){
                    if (info.imageApp.verFW < 2 || info.imageApp.verFW >= 3) throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW, ResourceString.GetString("SNahravaniSWNeniPovolenoIncompatible"));
                } else {
                    bool oldsuppored = true;
                    // Application 3.x is allowed only when the PC software is at most 1.12 or
                    // ELCOR3 support is off. Application 4.x and above needs version 1.14 or newer
                    // and ELCOR3 support.
                    if (info.imageApp.verFW >= 3 && info.imageApp.verFW < 4) oldsuppored = ConstParam.iVerzeSW <= 1.12 || !ConstParam.Umi_ELCOR3;
                    if (info.imageApp.verFW >= 4) oldsuppored = ConstParam.iVerzeSW >= 1.14 && ConstParam.Umi_ELCOR3;
                    if (!oldsuppored) throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW, ResourceString.GetString("SNahravaniSWIndexerIncompatible"));
                }
            }

            if (info.identifHW.TypSWLoader == TypLoadru.TypLoadru_AI) {
                // On an AI loader, AI firmware cannot go onto an AI4 device, and AI4 firmware
                // cannot go onto an AI device. Detection from the Modbus read above decides which
                // is which.
                if ((info.imageApp.TypFW == TYPSW.TypSW_AI && TypSW == TYPSW.TypSW_AI4) || 
                    (info.imageApp.TypFW == TYPSW.TypSW_AI4 && TypSW == TYPSW.TypSW_AI))
                    throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
            }

            // Outside loader mode the image must match the running application type. In loader
            // mode only an unknown image type is refused.
            if ( (info.imageApp.TypFW == TYPSW.TypSW_Unknown) || 
                (info.imageApp.TypFW != info.identifHW.TypSWAplikacni && info.identifHW.JeLoader == false))
                throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);

            // The PC software refuses images newer than the highest version it knows for that
            // firmware type. The table is indexed by the numeric TYPSW value.
            if (info.imageApp.TypFW != TYPSW.TypSW_Unknown && info.imageApp.verFW > Constants.MaxVerzeSW[(byte)info.imageApp.TypFW])
                throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NEWER_THEN_SW_PC);
            if (info.FWAlreadyThere(false) && CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST)) == EventReturn.No)
                throw new NackException(TYPEERRORCOMMUNICATION.BREAK);

            // The limit of consecutive reading errors is capped at 2 for the whole download,
            // because a delayed answer could make a command be repeated.
            if (requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine > 2)   //In case of older IRDAs (before date of 2.12.2010), the response to the command 20 was often delayed several too much (the command was repeated)
                requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 2;

            // The return value replaces JeLoader, so later steps see whether the device really
            // entered loader mode.
            if (info.identifHW.JeLoader) info.identifHW.JeLoader = StartDownloadFw0D();
            else
                info.identifHW.JeLoader = StartDownloadFw0D(info.imageApp, new DATETIMEFabric(Constants.MIN_TIME_VALUE));
            // This pause gives the device time to switch mode before the tunnel is reopened and
            // blocks are sent.
            Thread.Sleep(700);

            progressInfo.SetTotal(info.MaximalniAdresaBloku - info.MinimalniAdresaBloku);
            CopyDataPelmelioGprs_(zarizeni);
            // Blocks are 256 bytes long. An empty block only moves the address and the progress
            // on. A run of non-empty blocks goes out in one DownloadFw01 call, and the address
            // then moves by 256 times the count.
            while (info.AdresaDownloadu <= info.MaximalniAdresaBloku) {
                try {
                    // Skipping empty blocks keeps erased or unused areas of the image off the
                    // link. The address still has to move in 256-byte steps so that it stays
                    // aligned to block boundaries.
                    if (info.IsEmptyBlock(info.AdresaDownloadu)) {
                        info.AdresaDownloadu += 256;
                        progressInfo.Step(256);
                        continue;
                    }
                    int pocetNeprazdnychBloku = info.CountNonEmptyBlocks();
                    DownLoadFw01(info.AdresaDownloadu, info.GetActualBlocks(pocetNeprazdnychBloku), info.identifHW.TypSWLoader, info.ConstParam.oem);
                    // Example: if three non-empty blocks were sent from 0x8000, the next address
                    // is 0x8000 + 3 * 256 = 0x8300.
                    info.AdresaDownloadu += (uint)(256 * pocetNeprazdnychBloku);
                    // Progress is set to an absolute value here, not stepped, because one pass can
                    // cover several blocks. The value is the distance from the lowest block
                    // address.
                    progressInfo.Start(info.AdresaDownloadu - info.MinimalniAdresaBloku);
                } catch (Exception ep) {
                    // Before the error is passed on, the operator side is asked to store the
                    // download state in the database, so that the interruption stays on record.
                    CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.SAVE_INFO_TO_DATABASE, TYPEERRORCOMMUNICATION.DOWNLOAD_INTERRUPTED, null, info));
                    throw ep;
                }
            }

            // The first end-of-download is sent with no retries. If it fails, the device is
            // restarted and the command is sent again over a newly detected tunnel.
            try {
                requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 0;
                EndDownLoadFw02(new byte[] { });
            } catch { Restart(); }
            CopyData(zarizeni);
            EndDownLoadFw02(new byte[] { });
            MemoryStream pomocnyArgument = new MemoryStream();
            BinaryWriter argument = new BinaryWriter(pomocnyArgument);

            // The final report holds the loader code from LoaderMap, then name bytes 19 to 23 and
            // the CRC of the old firmware, then the same for the new image. A loader missing from
            // LoaderMap, for example an unknown one, has no code: no report is sent for it.
            argument.Write(LoaderMap.GetValueOrDefault(info.identifHW.TypSWLoader));
            argument.Write(info.identifHW.nameAppRaw, 19, 5);   //the actual & start of the firmware is not specified intentionally
            argument.Write(info.identifHW.crc16App);
            argument.Write(info.imageApp.nameFWRaw, 19, 5);     //the actual & start of the firmware is not specified intentionally
            argument.Write(info.imageApp.CRC);

            //Shortening the communication so that indexerNovy knows that the result was evaluated and will only show progress
            RemoveTunel();
            if (LoaderMap.ContainsKey(info.identifHW.TypSWLoader)) PelmelioIIWriteCommandToshiba72Response(pomocnyArgument);
            progressInfo.Finish();
        }

        /// <summary>
        /// Prepares argument of the "Request to rewrite the CRC of firmware when setting" command for a new keyboard format.
        /// </summary>
        /// <param name="oldFW">The current keyboard firmware in the device.</param>
        /// <param name="newFW">The new keyboard firmware.</param>
        /// <returns>A binary data.</returns>
        internal MemoryStream KeybCRC_ForSetup(byte[] oldFW, byte[] newFW) {
            MemoryStream pomocnyArgument = new MemoryStream();
            BinaryWriter argument = new BinaryWriter(pomocnyArgument);
            argument.Write((byte)0x08);
            string pom;
            // The version text is built from the units digit of byte 2 and the last two digits of
            // byte 1. Example: 12 and 105 give "2.05". Each text is followed by a 0 terminator
            // byte.
            pom = (oldFW[2] % 10).ToString() + "." + (oldFW[1] % 100).ToString("D2");//prevod verze na text ppVerzeSWKlavesnice() 
            argument.Write(pom.ToCharArray()); argument.Write((byte)(0));
            argument.Write(oldFW[3]); argument.Write(oldFW[4]);    //crcKlavesnice
            // The new image keeps the version bytes at index 3 and 2 and the CRC bytes at 0 and 1,
            // so the offsets differ from oldFW.
            pom = (newFW[3] % 10).ToString() + "." + (newFW[2] % 100).ToString("D2");//prevod verze na text ppVerzeSWKlavesnice() 
            argument.Write(pom.ToCharArray()); argument.Write((byte)(0));
            argument.Write(newFW[0]); argument.Write(newFW[1]);    //crcKlavesnice
            return pomocnyArgument;
        }

        /// <summary>
        /// Checks if the new keyboard is identical with the one in the device.
        /// </summary>
        /// <param name="oldFW">The current keyboard firmware in the device.</param>
        /// <param name="newFW">The new keyboard firmware.</param>
        /// <returns>The result of the check.</returns>
        internal bool KeybFW_AlreadyThere(byte[] oldFW, byte[] newFW) {
            // This compares the same four fields that KeybCRC_ForSetup writes: the old bytes 2, 1,
            // 3, 4 against the new bytes 3, 2, 0, 1.
            return (oldFW[2] == newFW[3]) && (oldFW[1] == newFW[2]) &&
                    (oldFW[3] == newFW[0]) && (oldFW[4] == newFW[1]);
        }

        /// <summary>
        /// Downloads new firmware version into an Elgas device.
        /// </summary>
        /// <param name="fileDownloadSW">The HEX record file which contains downloadable software version.</param>
        internal void DownloadFWKeyboard(object FileDownloadSW) {
            byte[] CommandToFW = new byte[] { 0x01 };                                   //tunel to FW loader
            byte[] CommandToStartFW = new byte[] { 0x02, 0x80, 0x18, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };  //start FW loader
            byte[] CommandToUnlock = new byte[] { 0x02, 0x80, 0x10, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };  //unlock protection
            byte[] commandWrite = new byte[] { 0x02, 0x80, 0x12, 0x84, 0x00 };                // write block with address header
            byte[] CommandToRestart = new byte[] { 0x03 };                                   //restart


            //load firmware image
            TxtFWFile file = new TxtFWFile(FileDownloadSW);
            // The current keyboard firmware is read first. It serves for the already-there check
            // and, after the restart, for the CRC report.
            byte[] KeyboardFW = ReadFwKeyboard93(new byte[1]);
            //prepare information for firmware download process
            if (KeybFW_AlreadyThere(KeyboardFW, file.GetBlok(0xE002, 4)) &&
                 CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST)) == EventReturn.No)
                throw new NackException(TYPEERRORCOMMUNICATION.BREAK);

            // The progress total is the number of 128-byte chunks plus one per block. Example:
            // 1000 bytes in 2 blocks give 7 + 2 = 9.
            progressInfo.SetTotal((uint)((file.CistaDelka() / 128) + file.bloky.Count));
            progressInfo.Start(1);

            //prepare the unit - switch to loader mode, start loader and unlock flash
            DownloadFWKeyboard84(CommandToFW);
            DownloadFWKeyboard84(CommandToStartFW);
            DownloadFWKeyboard84(CommandToUnlock);
            file.Reset();
            // The loop also stops when the executor is terminated. Then the restart below is still
            // sent.
            while ((!file.IsEOF()) && !deviceCommandExecutor.IsTerminated()) {
                MemoryStream mems = new MemoryStream();
                BinaryWriter cmdWrite = new BinaryWriter(mems);
                byte[] data = file.GetBlok(128);
                cmdWrite.Write(commandWrite);
                // The pointer has already moved past the block that was read, so subtracting the
                // length gives the block start. Example: a pointer of 0xE080 after 128 bytes gives
                // 0xE000.
                cmdWrite.Write((ushort)(file.AdresaUkazovatka - data.Length));
                cmdWrite.Write((ushort)data.Length);
                cmdWrite.Write(data);
                DownloadFWKeyboard84(mems.ToArray());
            }
            DownloadFWKeyboard84(CommandToRestart);
            PelmelioIIWriteCommandToshiba72Response(KeybCRC_ForSetup(KeyboardFW, file.GetBlok(0xE002, 4)));
        }

        //Compatibility of new firmware and MSP firmware in the device.
        //Variables indicate lower or upper bounds of new firmware versions (system and MSP), which the firmware is able to upload to each other.
        //The new firmware version is indicated by an inequality sign according to the position in the source code.
        //Flag NahravaniSystemu indicates whether the system firmware or the MSP firmware is updated.
        private bool PorovnejFW_SystemMSP(double FWSystem, double FWMSP, double MezFWSystem, double MezFWMSP, bool NahravaniSystemu) {
            // The MSP and system firmware must both be below their bounds or both at or above
            // them. A mixed pair throws, and the error code says which side is newer or older,
            // depending on which firmware is being loaded.
            if (NahravaniSystemu) {
                if ((FWMSP < MezFWMSP) && (FWSystem >= MezFWSystem)) {
                    throw new NackException(TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_NEWER);
                }
                if ((FWMSP >= MezFWMSP) && (FWSystem < MezFWSystem)) {
                    throw new NackException(TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_OLDER);
                }
            } else {
                if ((FWMSP < MezFWMSP) && (FWSystem >= MezFWSystem)) {
                    throw new NackException(TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_OLDER);
                }
                if ((FWMSP >= MezFWMSP) && (FWSystem < MezFWSystem)) {
                    throw new NackException(TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_NEWER);
                }
            }
            return true;
        }

        /// <summary>
        /// A fixed HWDATCOM2 device with default address and port is built for addressing the MSP
        /// module. The Typ argument is not used.
        /// </summary>
        private ZARIZENIDATA MSPZarizeni(TYPSW Typ) {
            ZARIZENIDATA zarizeni = new ZARIZENIDATA { Typ = TYP.HWDATCOM2 };
            zarizeni.Adresa = zarizeni.DefaultAdresa;
            zarizeni.Bit_PORT = zarizeni.DefaultPort;
            zarizeni.OwnerTreeStructure = new TreeStructure {
                ConstParam = new SYSTEMDATAKONST {
                    Typ = TYP.KONSTDATCOM2
                }
            };
            return zarizeni;
        }

        /// <summary>
        /// Checks the compatibility of a firmware image to download with the firmware already in device.
        /// </summary>
        /// <param name="info">An object containing firmware image to download and its context</param>
        private void KompaktibilitaFW(INFORMACEDOWNLOADU info) {
            bool FWcheck = false;
            //nativa loader compatibility
//logical meaning of program settings:
// imagemtrlNovy.compat_xxx  // is compatibility interval of metrological loader under imagemtrlNovy.fwVer
// info.identifHW.verLoader <  imagemtrlNovy.compat_from --> loader is older
// info.identifHW.verLoader == imagemtrlNovy.compat_from --> loader actual
// info.identifHW.verLoader >  imagemtrlNovy.compat_from --> loader newer


            //After installation of anti-downgrade protection, the device can only load its own FWs except for METREG.
            if ((info.imageApp.TypFW == TYPSW.TypSW_Unknown) && (info.imageMtrl.TypFW == TYPSW.TypSW_Unknown)) 
                throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
            // ELCOR2 application images outside loader mode need HASP variant 2 or higher, or the
            // metrological switch.
            if ((info.imageApp.TypFW == TYPSW.TypSW_ELCOR2) && ((int)HASP.HaspInfo.VariantaSW < 2) &&
                !info.identifHW.JeLoader && !info.ConstParam.PrepinacMetrologicky) 
                    throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED);
            // With the metrological switch on, a network link is refused unless the loader permits
            // TCP.
            if (info.ConstParam.PrepinacMetrologicky && !info.ConstParam.UmiLoaderTCP && deviceCommandExecutor.communicationCommandExecutor.IsNet)
                throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOAD_THROUGH_TCP);
            if (info.ConstParam.PrepinacMetrologicky && info.ConstParam.oem == OEM_Version.METREG) 
                throw new NackException(TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED);
            //new loader compatibility and mandatory version and loader parameters
            if (((info.imageApp.TypFW == TYPSW.TypSW_Unknown) && (info.imageMtrl.TypFW == TYPSW.TypSW_Unknown)) ||
                (((info.imageApp.TypFW != TYPSW.TypSW_Unknown) && (info.imageApp.TypFW != info.identifHW.TypSWAplikacni) && (info.identifHW.TypSWAplikacni != TYPSW.TypSW_Unknown) && ((int)HASP.HaspInfo.VariantaSW < 4)) ||
                ((info.imageMtrl.TypFW != TYPSW.TypSW_Unknown) && (info.imageMtrl.TypFW != info.identifHW.TypSWMetrolog) && (info.identifHW.TypSWMetrolog != TYPSW.TypSW_Unknown) && ((int)HASP.HaspInfo.VariantaSW < 4))
                ))
                throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
            if ((info.imageApp.TypFW != TYPSW.TypSW_Unknown && info.imageApp.verFW > Constants.MaxVerzeSW[(byte)info.imageApp.TypFW]) ||
                (info.imageMtrl.TypFW != TYPSW.TypSW_Unknown && info.imageMtrl.verFW > Constants.MaxVerzeSW[(byte)info.imageMtrl.TypFW]) && info.ConstParam.Umi_ELCOR3) throw new NackException(TYPEERRORCOMMUNICATION.FW_IS_NEWER_THEN_SW_PC);
            //<--blocking downgrade
            if (FWcheck && info.JeAplikacniSW && (((info.imageApp.verFW < info.identifHW.verApp) || (info.imageApp.CRC32 == 0))))
                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW)) == EventReturn.No)
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);

            if (FWcheck && info.JeMetrologSW && (((info.imageMtrl.verFW < info.identifHW.verMtrl) || (info.imageMtrl.CRC32 == 0))))
                if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW)) == EventReturn.No)
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
            //-->blocking downgrade
            if (!info.identifHW.JeLoader) {
                // A part that is not being loaded takes its version and compatibility range from
                // the device, so the range checks below always compare real values.
                if (!info.JeAplikacniSW) {
                    info.imageApp.compact_from = info.identifHW.fromApp;
                    info.imageApp.compact_to = info.identifHW.toApp;
                    info.imageApp.verFW = info.identifHW.verApp;
                }
                if (!info.JeMetrologSW) {
                    info.imageMtrl.compact_from = info.identifHW.fromMtrl;
                    info.imageMtrl.compact_to = info.identifHW.toMtrl;
                    info.imageMtrl.verFW = info.identifHW.verMtrl;
                }
                //Data is already in the device
                if (FWcheck && info.JeAplikacniSW && (info.identifHW.verApp == info.imageApp.verFW) && 
                    (info.identifHW.crc32App == info.imageApp.CRC32) &&
                    info.BuildSWNovy == info.ConstParam.BuildSWRaw) 
                    info.JeAplikacniSW = false;
                if (FWcheck && info.JeMetrologSW && (info.identifHW.verMtrl == info.imageMtrl.verFW) && 
                    (info.identifHW.crc32Mtrl == info.imageMtrl.CRC32) && 
                    info.BuildMetrologNovy == info.ConstParam.BuildMetrologRaw) 
                    info.JeMetrologSW = false;
                // Loader and cross-module version ranges are checked only for non-Toshiba images.
                if (!info.image.ToshibaFamily) {
                    if ((info.identifHW.verLoader < info.imageMtrl.compact_from) || (info.identifHW.verLoader > info.imageMtrl.compact_to))
                        throw new NackException(TYPEERRORCOMMUNICATION.INCOMPATIBLE_METROLOG_LOADER_FW);
                }
                if (!info.image.ToshibaFamily) {
                    if ((info.imageMtrl.verFW < info.imageApp.compact_from) || (info.imageMtrl.verFW > info.imageApp.compact_to))
                        throw new NackException(TYPEERRORCOMMUNICATION.INCOMPATIBLE_APPLIC_METROLOG_FW);
                }
                if (info.FWAlreadyThere(true) && CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST)) == EventReturn.No)
                    throw new NackException(TYPEERRORCOMMUNICATION.BREAK);

                if (info.JeAplikacniSW) {
                    if (!info.ConstParam.Umi_ELCOR3 && info.identifHW.verApp >= 1.14 && info.imageApp.verFW < 4.02)
                        throw new NackException(TYPEERRORCOMMUNICATION.NEW_LOADER_OLD_FW);

                    if (info.imageApp.TypFW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2, TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_miniEVC, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniDATCOM)) {
                        //For SW updating the actualized version of MSP firmware is read.
                        byte[] PomFW = ReadRamModbus(MSPZarizeni(info.imageApp.TypFW), 0x000, 10, 10);
                        // The MSP version is rebuilt from two bytes, the minor one in hundredths.
                        // Example: 1 and 7 give 1.07.
                        double MSPfw = PomFW[5] + PomFW[6] / 100.0;
                        if (info.imageApp.TypFW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2)) PorovnejFW_SystemMSP(info.imageApp.verFW, MSPfw, 2.00, 1.1, true);
                        if (info.imageApp.TypFW.In(TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_miniEVC, TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniDATCOM)) PorovnejFW_SystemMSP(info.imageApp.verFW, MSPfw, 4.01, 1.07, true);
                    }
                    //when switching cortex <--> risc architecture or version change, changes have been made for which previous parameters must be updated
                    if ( (!info.ConstParam.UmiBytCORTEX && (info.imageApp.verFW >= 1.15 && info.identifHW.verApp < 1.15 || info.imageApp.verFW < 1.15 && info.identifHW.verApp >= 1.15 ) ) ||
                         (!info.ConstParam.UmiOkamHodnotuCitacStat && !info.ConstParam.Umi_ELCOR3 && info.imageApp.UmiNovyFWOkHodnotyStatVelicin(info.BuildSWNovy) ) ) {
                        VanillaExecute(COMMAND.READ_PARAMETERS);
                        ZPETNEODKAZY.ZPETNEODKAZYNODE[] nd = requestFactory.pelmelioIIDevice.Parameters.StrktParametru.ZpetneOdkazy.Odkazy;
                        foreach (ZPETNEODKAZY.ZPETNEODKAZYNODE node in nd) {
                            switch (node.Typ) {
                                case TYP.HRIDLOUP:
                                case TYP.RTCDATCOM:
                                case TYP.PRUTOKPREP:
                                case TYP.TLAKDATCOM2:
                                case TYP.TLAKPREP:
                                case TYP.VSTUPDATCOM2:
                                case TYP.VSTUPPREP: {
                                    info.PrehratParametry = true;
                                    if (!info.ConstParam.UmiBytCORTEX)
                                        if (info.imageApp.verFW >= 1.15 && info.identifHW.verApp < 1.15 || info.imageApp.verFW < 1.15 && info.identifHW.verApp >= 1.15)
                                            info.NulovatArchivy = true;
                                }; break;
                                default: { } break;
                            }
                        }
                    }
                    //For switching to version 2.10 it is enough to back parameters of the module elcorRoziruj.c because both Uniflow direction and cleaning 
                    //sequence must be backed. For MSP firmware versions from 210 to 1.11, however, an error occurs in setting up PropouckaFungujeVse, 
                    //which is actually 0x80 and not 0x00. Thus, if uniflow is set, the parameters CisloJednotek and VerzeMSP might be damaged 
                    //(unfortunately with a roll ova effect). This is not an obstacle, but one can write to device indication of backward FW switch-over to settings.           
                    if (!info.ConstParam.UmiBytCORTEX && info.imageApp.verFW >= 2.10 && info.identifHW.verApp < 2.10 && info.imageApp.TypFW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2)) {
                        VanillaExecute(COMMAND.READ_PARAMETERS);
                        foreach (OBJEKTCISLODATA obiektOdzuzivany in requestFactory.pelmelioIIDevice.Parameters.ListOfVeliciny(t => t.Typ == TYP.PRUTOKPREP)) {
                            if (((PRUTOKPREPDATA)obiektOdzuzivany).Bit_PrutokUNI) throw new NackException(TYPEERRORCOMMUNICATION.UNIFLOW_IN_PARAMETERS);
                        }
                    }
                    //Parameters on the console is changed, therefore actual status values in the archive must be zero.
                    //In the past, at new FW status byte (at corresponding CRC) was to be compare with the same value at older software.
                    //For elcor2, 2.04 changed display order and added state: indefinite pressure form the temperature, 2.06 changed the order, 2.07 
                    //removed reverse flow for indef. temp., 2.09 changed order again (it returned to 2.04 and wasted all other possibilities)
                    if (info.ConstParam.UmiFW_NovyArchNastSlozeniPlynu(info.imageApp.verFW) != info.ConstParam.Umi_NovyArchNastSlozeniPlynu) {
                        info.NulovatStatusovyArchiv = true;
                        info.PrehratParametry = true;
                    }
                    //while updating to firmware with becoming start address of application FW and loader organized only to sectors with beginning multiples of 8192
                    if (Constants.KontrolovatAdresuArchivu[(byte)info.identifHW.TypSWLoader] && info.ConstParam.AdresaArchivu != ((info.MaximalniAdresaAplikacni + 0x1FFF) & 0xFFFFE000))
                        info.NulovatArchivy = true;

                    // Crossing into 4.01 on a non-CORTEX device needs the parameters to be
                    // replayed.
                    if (!info.ConstParam.UmiBytCORTEX && info.imageApp.verFW >= 4.01 && info.identifHW.verApp < 4.01) info.PrehratParametry = true;

                    if (!info.ConstParam.UmiTarifNovy) {
                        if (info.imageApp.verFW >= 4.03 || info.imageApp.verFW >= 2.11 && info.imageApp.TypFW.In(TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2))
                            info.PrehratParametry = true;
                    }

                    // All pending clearing and replaying is confirmed in one question. When a full
                    // clear is pending, the status-only text is left out because the full clear
                    // covers it.
                    if (info.NulovatArchivy || info.NulovatStatusovyArchiv || info.PrehratParametry) {
                        string message = string.Empty;
                        if (info.PrehratParametry) message += ResourceString.GetString("SZmenaParametru");
                        if (info.NulovatStatusovyArchiv && !info.NulovatArchivy) message += string.Format(ResourceString.GetString("SMajiSeTakeNulovatVEchnyArchivy"), "_St");
                        if (info.NulovatArchivy) message += string.Format(ResourceString.GetString("SMajiSeTakeNulovatVEchnyArchivy"), "_A _B _D _M _I _E");
                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO, null, string.Format(ResourceString.CommError(TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO), message))) == EventReturn.No)
                            throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    }
                }
                // The activation time is asked for only outside loader mode without the
                // metrological switch, or over TCP when the loader permits it. The value the
                // operator enters replaces KdyAktivovat.
                if ((!info.identifHW.JeLoader && !info.ConstParam.PrepinacMetrologicky) || (info.ConstParam.UmiLoaderTCP && info.ConstParam.PrepinacMetrologicky && deviceCommandExecutor.communicationCommandExecutor.IsNet)) {
                    MyProgressChangedEventArgs aFWArgs = new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO,
                        TYPEERRORCOMMUNICATION.ENTER_TIME_ACTIVATION, null, info.KdyAktivovat.GetDateTime());
                    if (CallOnUserRequest(aFWArgs) == EventReturn.No) throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
                    else info.KdyAktivovat = new DATETIMEFabric((DateTime)aFWArgs.DataObject);
                }
            }
            //warning if the user wants to update FW with debug switches in another FW
            if (!info.JeAplikacniSW && info.identifHW.crc32App == 3888958924 && info.JeMetrologSW && info.imageMtrl.CRC32 != 2563809666 ||
                !info.JeMetrologSW && info.identifHW.crc32Mtrl == 2563809666 && info.JeAplikacniSW && info.imageApp.CRC32 != 3888958924) {
                if (CallOnUserRequest(
                        new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION_YES_NO, TYPEERRORCOMMUNICATION.INCOMPATIBLE_APPLIC_METROLOG_FW, null,
                                ResourceString.GetString("SNekompatibilniAplikacniMetrolog") + Environment.NewLine +
                                ResourceString.GetString("SPokracovat")
                                )
                    ) != EventReturn.Yes
                   ) throw new NackException(TYPEERRORCOMMUNICATION.BREAK);
            }
        }

        //The method tries different ways to communicate with ELGAS device according to specific priority set.
        //When communicating with the device, after change of communication protocol, a short reading of a parameter is performed. 
        //If the reading fails, the next protocol is tried. The basic principle of attempts is to switch the protocol from 
        //the fastest to the slowest. Currently, two (replaceable) protocols are available. The first one is a standard protocol to 
        //IRDA 9600Bd (or USB, XPORT) and the second one is protocol of rubber sensitive speed (BP 0) to take 
        //into account relation to older types of AI panels, which can communicate at a speed of 38400Bd in addition. The timeout and repetition 
        //settings of the data frame become unrealistic conditions, because the slowest protocol is minimum.When parameters 
        //are read once, due to time savings the maximum number of repetitions is set to zero. Unexpected bytes at the header (e.g. trailing packet) 
        //represents an acceptable error (acceptable interference).
        structReadData FindProtocol(structReadData returnData = new structReadData()) {
            int protoIdx = 0;
            while (deviceCommandExecutor.IsTerminated() && protoIdx < 2 && (lastException as NackException)?.Code != TYPEERRORCOMMUNICATION.BREAK) {
                switch (protoIdx++) {
                    case 0: {                  
                        // Protocol 0 is skipped when it is already set. protoIdx still moves on,
                        // so protocol 1 comes next.
                        if (requestFactory.pelmelioIIDevice.ProtocolType == 0) continue; 
                        SwitchProtocol(PROTOCOLS.ELGAS, 0, 0, 0);               
                    }; break;
                    case 1: {                  
                        SwitchProtocol(PROTOCOLS.ELGAS, 38400, 0, 0);             
                    }; break;
                }
                // Retries are turned off while probing, so each protocol gets one quick READ_TIME
                // attempt.
                requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 0;
                //try to read Time
                returnData = VanillaExecute(COMMAND.READ_TIME);
                
            }
            
            // The limit on consecutive errors is restored from deviceBackup whichever protocol
            // succeeded.
            requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = deviceBackup.MaxReadingErrorsCountInLine;
            return returnData;
        }
    }
}
