/*
 * Downloads a firmware image into a Pelmelio II device over a tunnel, together with helpers that
 * format and compare firmware identity bytes, check version compatibility, and build a default
 * device record. AkceStahniFW first checks the device and its protection switches. It then reads
 * the current identification and loads the image file. Before sending anything it rejects images
 * that do not fit the loader, device type or supported version. The download skips empty 256-byte
 * blocks, and the method finishes by switching the device to its bootloader and writing a download
 * record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Protocols;
using Gurux.DLMS.Objects;
using Gurux.DLMS;
using Gurux.DLMS.Enums;
using Gurux.DLMS.Objects.Enums;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        #region Stiahnout FW do zarizeni  - sekvencni prace, interuptable

        /// <summary>
        /// Throws NackException at each rejection or user refusal. A failure during the block loop
        /// is reported to CallOnUserRequest with fw before it is rethrown.
        /// </summary>
        private void AkceStahniFW(object callWrapper, ZARIZENIDATA zarizeni, SYSTEMDATAKONST konstPar)
        {
            byte[] rawData;
            if (zarizeni == null)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK, ResourceString.GetString(CommunicationString.NO_DEVICE_TO_COMMUNICATE));
            }
            // Under full protection, a download is refused unless the service switch or the
            // metrology switch is set.
            if ((zarizeni.OwnerTreeStructure.SystemData.Bit_VyznamPrepinace == Enums.PREPINAC.OCHRANAUPLNA) && !konstPar.PrepinacServisni && !konstPar.PrepinacMetrologicky)
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED, ResourceString.GetString(CommunicationString.DOWNLOAD_FW_D));
            }
            INFORMACEDOWNLOADU fw = new INFORMACEDOWNLOADU();
            TYPSW typSW = TYPSW.TypSW_AI;
            ushort loaderApp = 0;
            Dictionary<TypLoadru, byte> hardware = new Dictionary<TypLoadru, byte>()
            {
                {TypLoadru.TypLoadru_HF, 3},        
                {TypLoadru.TypLoadru_AI, 13},       
                {TypLoadru.TypLoadru_SRM, 15},
                {TypLoadru.TypLoadru_EXT1, 10},       
                {TypLoadru.TypLoadru_EXT2, 25},
                {TypLoadru.TypLoadru_IndexII, 5},    
                {TypLoadru.TypLoadru_Mod_AO, 14},
                {TypLoadru.TypLoadru_Mod_SCR, 6},
                {TypLoadru.TypLoadru_Mod_NAM, 7},
                {TypLoadru.TypLoadru_Mod_TMR, 17},
            };

            if (zarizeni.Typ == Enums.TYP.INDEXER || zarizeni.Typ == Enums.TYP.AI_ELCOR3)
            {
                // Any failure while reading leaves loaderApp at 0 and typSW at TypSW_AI, so the
                // later checks fall back to those values.
                try
                {
                    rawData = ReadRamModbus(zarizeni, 0u, 5, 5);
                    bool is_IND = zarizeni.Typ == Enums.TYP.INDEXER;
                    bool is_AIv3 = zarizeni.Typ == Enums.TYP.AI_ELCOR3;
                    // NACTI  "LOADER"
                    if (is_IND)
                    {
                        loaderApp = PelmelioConvert.ProhodShort(rawData, 8);
                    }
                    // An AI_ELCOR3 whose RAM starts with 'H' is treated as TypSW_AI4; the AI
                    // loader check further down relies on this.
                    if (is_AIv3 && rawData[0] == (byte)'H')
                    {
                        typSW = TYPSW.TypSW_AI4;
                    }
                }
                catch { }
            }

            Switch2tunel(20);
            AppendTunel(zarizeni);
            fw.identifHW = VanillaExecute(COMMAND.READ_SW_IDENTIFICATION).dataObject as IdentifikaceSW;

            // A failed identification through the tunnel gets one more try, after a restart that
            // finds the application without the tunnel.
            if (fw.identifHW == null)
            {
                Restart();
                RestartAndFindAppWithoutTunel(zarizeni);
                fw.identifHW = VanillaExecute(COMMAND.READ_SW_IDENTIFICATION).dataObject as IdentifikaceSW;
            }

            // If the user answers Yes, the download goes on. A missing identification is replaced
            // by a blank one marked JeLoader, so the type match further down does not demand an
            // application type.
            if (fw.identifHW == null || fw.identifHW.TypSWLoader == TypLoadru.TypLoadru_Unknown)
            {
                if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO,
                    Enums.TYPEERRORCOMMUNICATION.NONAME_LOADER, null, ResourceString.GetString(CommunicationString.NONAME_LOADER)
                    + Environment.NewLine + ResourceString.GetString(CommunicationString.NONAME_LOADER_N_NB))) == EventReturn.No)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.NONAME_LOADER);
                }
                Restart();
                if (fw.identifHW == null)
                {
                    fw.identifHW = new IdentifikaceSW();
                    fw.identifHW.JeLoader = true;
                }
            }
            SrecFile sf = new SrecFile();
            sf.NactiSouborFW(fw, callWrapper);
            // Block addresses depend on the file loaded just above, so this call must follow
            // NactiSouborFW.
            fw.NastavAdresy(requestFactory.pelmelioIIDevice.MaxDataLength, requestFactory.pelmelioIIDevice.ProtocolType);

            if (fw.identifHW.TypSWLoader == TypLoadru.TypLoadru_IndexII)
            {
                // For these two loaderApp values, only images with 2 <= verFW < 3 are accepted;
                // for example, 3.1 is rejected.
                if (loaderApp == 17818 || loaderApp == 10987)
                {
                    if (fw.imageApp.verFW < 2d || fw.imageApp.verFW >= 3d)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW,
                            ResourceString.GetString(CommunicationString.ARE_YOU_SURE_DOWNLOADING_OLDER));
                    }
                }
                else
                {
                    // For other IndexII loaders, images below 3 always pass. A 3.x image needs
                    // iVerzeSW <= 1.12 or no Umi_ELCOR3; 4 and up needs iVerzeSW >= 1.14 with
                    // Umi_ELCOR3. For example, 1.13 with Umi_ELCOR3 rejects both.
                    bool allow_HW3_down = true;
                    if (fw.imageApp.verFW >= 3d && fw.imageApp.verFW < 4d)
                    {
                        allow_HW3_down = (konstPar.iVerzeSW <= 1.12) || !konstPar.Umi_ELCOR3;
                    }
                    if (fw.imageApp.verFW >= 4d)
                    {
                        allow_HW3_down = (konstPar.iVerzeSW >= 1.14) && konstPar.Umi_ELCOR3;
                    }

                    if (!allow_HW3_down)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOADING_OLDER_FW,
                            ResourceString.GetString(CommunicationString.ARE_YOU_SURE_DOWNLOADING_OLDER_3));
                    }
                }
            }

            if (fw.identifHW.TypSWLoader == TypLoadru.TypLoadru_AI)
            {
                // An AI image and an AI4 device, or an AI4 image and an AI device, are never
                // mixed.
                if (((fw.imageApp.TypFW == TYPSW.TypSW_AI) && (typSW == TYPSW.TypSW_AI4)) ||
                    ((fw.imageApp.TypFW == TYPSW.TypSW_AI4) && (typSW == TYPSW.TypSW_AI)))
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
                }
            }

            // An unknown image type is always rejected. A type that differs from the application
            // is rejected only when the device is not in its loader.
            if (fw.imageApp.TypFW == TYPSW.TypSW_Unknown ||
                (fw.imageApp.TypFW != fw.identifHW.TypSWAplikacni && !fw.identifHW.JeLoader))
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
            }

            // Rejects an image whose version exceeds the MaxVerzeSW entry for its type.
            if (fw.imageApp.TypFW != TYPSW.TypSW_Unknown && fw.imageApp.verFW > Constants.MaxVerzeSW[(byte)fw.imageApp.TypFW])
            {
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NEWER_THEN_SW_PC);
            }

            if (fw.FWAlreadyThere(false))
            {
                if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO,
                    Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST)) == EventReturn.No)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                }
            }

            // Reading errors tolerated in a row are capped at 2 for the download.
            if (requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine > 2)
            {
                requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 2;
            }
            // JeLoader is recomputed here: a device already in its loader is checked with
            // Is4LoadingBootloader, any other with CheckIfPreProgramming.
            if (fw.identifHW.JeLoader)
            {
                fw.identifHW.JeLoader = Is4LoadingBootloader();
            }
            else
            {
                fw.identifHW.JeLoader = CheckIfPreProgramming(fw.imageApp, new DATETIMEFabric(Constants.MIN_TIME_VALUE));
            }

            Thread.Sleep(700); // tohle je tu proto, ze index ma dvojity restart (z FB pres nouzak do FB pres nouzak) behem 0.3s
            // dje_zT4RKAQWU_ejd gets the address span of the image as its total.
            dje_zT4RKAQWU_ejd.SetTotal(fw.MaximalniAdresaBloku - fw.MinimalniAdresaBloku);

            RestartAndFindAppWithoutTunel(zarizeni);
            // An empty 256-byte block is only skipped. Otherwise k consecutive non-empty blocks go
            // out in one StahniFW_bloku call; for example, at 0x1000 with k = 3 the next address
            // is 0x1300.
            while (fw.AdresaDownloadu <= fw.MaximalniAdresaBloku)
            {
                try
                {
                    if (fw.IsEmptyBlock(fw.AdresaDownloadu))
                    {
                        fw.AdresaDownloadu += 256u;
                        dje_zT4RKAQWU_ejd.Step(256);
                    }
                    else
                    {
                        int k = fw.CountNonEmptyBlocks();
                        StahniFW_bloku(fw.AdresaDownloadu, fw.GetActualBlocks(k), fw.identifHW.TypSWLoader, fw.ConstParam.oem);
                        fw.AdresaDownloadu += (uint)(256 * k);
                        dje_zT4RKAQWU_ejd.Start(fw.AdresaDownloadu - fw.MinimalniAdresaBloku);
                    }
                }
                catch (Exception e)
                {
                    // Passes fw with SAVE_INFO_TO_DATABASE so the interrupted state can be kept
                    // before the exception propagates.
                    CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SAVE_INFO_TO_DATABASE,
                        Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_INTERRUPTED, null, fw));
                    throw e;
                }
            }

            try
            {
                // Sends an empty payload with no errors tolerated. A failure here leads to a
                // restart instead of an exception.
                requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 0;
                StahniByte(new byte[] { });
            }
            catch
            {
                Restart();
            }

            Switch2Bootloader(zarizeni);

            StahniByte(new byte[] { });
            // The record holds the loader code byte, then 5 bytes from offset 19 of the
            // application name and its crc16App, then 5 bytes from offset 19 of the image name and
            // its CRC.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // A loader missing from the table, for example an unknown one, has no code: no
            // download record is written for it.
            bw.Write(hardware.GetValueOrDefault(fw.identifHW.TypSWLoader));
            bw.Write(fw.identifHW.nameAppRaw, 19, 5);
            bw.Write(fw.identifHW.crc16App);
            bw.Write(fw.imageApp.nameFWRaw, 19, 5);
            bw.Write(fw.imageApp.CRC);

            // The tunnel is removed before the record is written; the record is written only for
            // loaders listed in the table.
            RemoveTunel();
            if (hardware.ContainsKey(fw.identifHW.TypSWLoader))
            {
                ZapisDataDowloadu(ms);
            }
            dje_zT4RKAQWU_ejd.Finish();
        }

        #endregion

        /// <summary>
        /// Builds a setup record from two identity arrays. It starts with byte 8, then each version
        /// as text with a 0 terminator, each followed by two identity bytes. The version text takes
        /// the last digit of the major byte and two digits of the minor; for example, oldFW[2] = 12
        /// and oldFW[1] = 5 give "2.05". newFW uses the indices shifted by one: [3] and [2] for the
        /// version, then [0] and [1].
        /// </summary>
        internal MemoryStream KeybCRC_ForSetup(byte[] oldFW, byte[] newFW)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((byte)8);
            string tmp = (oldFW[2] % 10).ToString() + "." + (oldFW[1] % 100).ToString(@"00");
            bw.Write(tmp.ToCharArray());
            bw.Write((byte)0);
            bw.Write(oldFW[3]);
            bw.Write(oldFW[4]);
            tmp = (newFW[3] % 10).ToString() + "." + (newFW[2] % 100).ToString(@"00");
            bw.Write(tmp.ToCharArray());
            bw.Write((byte)0);
            bw.Write(newFW[0]);
            bw.Write(newFW[1]);

            return ms;
        }

        /// <summary>
        /// Compares the same byte pairs that KeybCRC_ForSetup writes, using the same index mapping
        /// between oldFW and newFW, but it compares whole bytes rather than the digits that the
        /// version text keeps.
        /// </summary>
        internal bool KeybFW_AlreadyThere(byte[] oldFW, byte[] newFW)
        {
            return ((oldFW[2] == newFW[3]) && (oldFW[1] == newFW[2])
                && (oldFW[3] == newFW[0]) && (oldFW[4] == newFW[1]));
        }

        /// <summary>
        /// Hodi exceptiona, pokud neni k nalezeni vyhovujici HW - SW
        /// </summary>
        /// <returns></returns>
        private bool KompatibilitaHZSW(double zarVerze, double swVerze, double PevneVerzeMajor, double PevneVerzeMinor
            , bool jeHWVerze)
        {
            // Throws when the software and device versions fall on opposite sides of their
            // thresholds, and returns true otherwise. For example, with Minor 1.5 and Major 2,
            // software 1.4 with device 2.1 gives HW_IS_NEWER when jeHWVerze is set and SW_IS_OLDER
            // when it is not.
            if (jeHWVerze)
            {
                if ((swVerze < PevneVerzeMinor) && (zarVerze >= PevneVerzeMajor))
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_NEWER);
                }
                if ((swVerze >= PevneVerzeMinor) && (zarVerze < PevneVerzeMajor))
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.LOAD_FW_HW_IS_OLDER);
                }
            }
            else
            {
                if ((swVerze < PevneVerzeMinor) && (zarVerze >= PevneVerzeMajor))
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_OLDER);
                }
                if ((swVerze >= PevneVerzeMinor) && (zarVerze < PevneVerzeMajor))
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.LOAD_FW_SW_IS_NEWER);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a new HWDATCOM2 device with default address and port, owned by a fresh tree
        /// whose constant parameters are typed KONSTDATCOM2.
        /// </summary>
        private ZARIZENIDATA VytvorDatovouStrukturu(TYPSW typSW)
        {
            ZARIZENIDATA fakticky = new ZARIZENIDATA();
            fakticky.Typ = Enums.TYP.HWDATCOM2;
            fakticky.Adresa = fakticky.DefaultAdresa;
            fakticky.Bit_PORT = fakticky.DefaultPort;

            fakticky.OwnerTreeStructure = new TreeStructure();
            fakticky.OwnerTreeStructure.ConstParam = new SYSTEMDATAKONST();
            fakticky.OwnerTreeStructure.ConstParam.Typ = Enums.TYP.KONSTDATCOM2;
            return fakticky;
        }

    }
}
