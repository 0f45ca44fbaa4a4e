/*
 * Runs the checks that must pass before firmware can be downloaded to the device, and reads the
 * device time while switching protocols. DownloadFWToDevice compares the application and metrology
 * images in DownloadInfo with the device identity, the constant parameters, the HASP variant and
 * the connection type. It aborts by throwing NackException with an error code. It asks the user
 * through CallOnUserRequest, where a refusal ends in BREAK. It records what later steps must do in
 * DownloadInfo flags: PrehratParametry, NulovatArchivy, NulovatStatusovyArchiv and KdyAktivovat.
 * nactiCasZariz retries READ_TIME under the ELGAS protocol for up to two attempts, resetting the
 * error limit before each read and restoring it afterwards.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {

        #region HLAVNI METODA

        /*
         *  DOWNLOAD FIRMWARE TO ELGAS
         * 
        */
        private void DownloadFWToDevice(INFORMACEDOWNLOADU DownloadInfo)
        {
            byte[] Results;
            double VerPCLoader;
            MyProgressChangedEventArgs datum;

            //----------------------------//
            // TEST TYPU FIRMWARE
            //----------------------------//
            if (DownloadInfo.imageApp.TypFW == TYPSW.TypSW_Unknown && DownloadInfo.imageMtrl.TypFW == TYPSW.TypSW_Unknown)
            {
                // When neither image has a known type, nothing in the package can be matched to
                // the device, so the download is rejected.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);
            }
            //----------------------------//
            // KONTROLA STAHOVANEHO MODELU SE SWITCHEM
            //----------------------------//
            if (DownloadInfo.imageApp.TypFW == TYPSW.TypSW_ELCOR2 && (int)AHoHASP.HASP.HaspInfo.VariantaSW < 2 && !DownloadInfo.identifHW.JeLoader && !DownloadInfo.ConstParam.PrepinacMetrologicky)
            {               
                // An ELCOR2 application image is refused when the HASP variant is below 2, the
                // device is running its application rather than its loader, and the metrology
                // switch is off. All four conditions must hold together.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED);                
            }
            //----------------------------//
            //  NELZE STAHOVAT METROLOGICKY ZABEZPECENY PRISTROJ PRES TCP!!!
            //----------------------------//
            if ((DownloadInfo.ConstParam.PrepinacMetrologicky && !DownloadInfo.ConstParam.UmiLoaderTCP && (deviceCommandExecutor.communicationCommandExecutor.IsNet)))
            {
                // With the metrology switch on, a network connection is accepted only if the
                // device reports UmiLoaderTCP. A serial connection passes this check whatever that
                // flag is.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_THROUGH_TCP);                
            }
            //----------------------------//
            //  NELZE STAHOVAT BEZ ZABEZPECENI !!!
            //----------------------------//
            if (DownloadInfo.ConstParam.PrepinacMetrologicky && DownloadInfo.ConstParam.oem == Enums.OEM_Version.METREG)
            {
                // The METREG OEM variant never allows a download while the metrology switch is on.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED);                
            }
            //----------------------------//
            // TEST TYPU FIRMWARE
            //----------------------------//
            if ((DownloadInfo.imageApp.TypFW != TYPSW.TypSW_Unknown || DownloadInfo.imageMtrl.TypFW != TYPSW.TypSW_Unknown) &&
                ((DownloadInfo.imageApp.TypFW != TYPSW.TypSW_Unknown && DownloadInfo.imageApp.TypFW != DownloadInfo.identifHW.TypSWAplikacni &&
                DownloadInfo.identifHW.TypSWAplikacni != TYPSW.TypSW_Unknown && (int)AHoHASP.HASP.HaspInfo.VariantaSW < 4) ||
                (DownloadInfo.imageMtrl.TypFW != TYPSW.TypSW_Unknown && DownloadInfo.imageMtrl.TypFW != DownloadInfo.identifHW.TypSWMetrolog &&
                DownloadInfo.identifHW.TypSWMetrolog != TYPSW.TypSW_Unknown && (int)AHoHASP.HASP.HaspInfo.VariantaSW < 4)))
           {
                // A type mismatch is checked only for an image of known type, and only when the
                // device reports a known type for that part. HASP variant 4 or higher skips the
                // mismatch test entirely.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE);                
            }
            //----------------------------//
            // TEST VERZE SW
            //----------------------------//
            if ((DownloadInfo.imageApp.TypFW != TYPSW.TypSW_Unknown && (DownloadInfo.imageApp.verFW > Constants.MaxVerzeSW[(byte)DownloadInfo.imageApp.TypFW])) ||
                ((DownloadInfo.imageMtrl.TypFW != TYPSW.TypSW_Unknown && (DownloadInfo.imageMtrl.verFW > Constants.MaxVerzeSW[(byte)DownloadInfo.imageMtrl.TypFW])) && DownloadInfo.ConstParam.Umi_ELCOR3))
            {
                // Constants.MaxVerzeSW is indexed by the image type's byte value. An application
                // image above its limit always fails, but a metrology image above its limit fails
                // only when Umi_ELCOR3 is set.
                throw new NackException(Enums.TYPEERRORCOMMUNICATION.FW_IS_NEWER_THEN_SW_PC);                
            }
            //----------------------------//
            //  test programove verze
            //----------------------------//
            if (!DownloadInfo.identifHW.JeLoader)
            {
                {
                    // When only one image is being sent, the other image takes the range and
                    // version currently in the device. The compatibility checks below then compare
                    // against what will remain installed.
                    if (!DownloadInfo.JeAplikacniSW)
                    {
                        DownloadInfo.imageApp.compact_from = DownloadInfo.identifHW.fromApp;
                        DownloadInfo.imageApp.compact_to = DownloadInfo.identifHW.toApp;
                        DownloadInfo.imageApp.verFW = DownloadInfo.identifHW.verApp;
                    }
                    if (!DownloadInfo.JeMetrologSW)
                    {
                        DownloadInfo.imageMtrl.compact_from = DownloadInfo.identifHW.fromMtrl;
                        DownloadInfo.imageMtrl.compact_to = DownloadInfo.identifHW.toMtrl;
                        DownloadInfo.imageMtrl.verFW = DownloadInfo.identifHW.verMtrl;
                    }
                    // The device's loader version must lie inside the metrology image's
                    // compact_from to compact_to range. For example, loader 1.07 passes a range of
                    // 1.05 to 1.10 but fails a range of 1.08 to 1.10. The Toshiba family skips
                    // this test and the next one.
                    if (!DownloadInfo.image.ToshibaFamily && (
                        (DownloadInfo.identifHW.verLoader < DownloadInfo.imageMtrl.compact_from) || (DownloadInfo.identifHW.verLoader > DownloadInfo.imageMtrl.compact_to))) //nesedi XTU s touto verzi exe                      
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.INCOMPATIBLE_METROLOG_LOADER_FW);                       
                    }
                    // In the same way, the metrology version must fall inside the application
                    // image's compact range.
                    if (!DownloadInfo.image.ToshibaFamily && (
                        (DownloadInfo.imageMtrl.verFW < DownloadInfo.imageApp.compact_from) || (DownloadInfo.imageMtrl.verFW > DownloadInfo.imageApp.compact_to))) //nesedi XTU s touto verzi exe                      
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.INCOMPATIBLE_APPLIC_METROLOG_FW);                        
                    }

                }
                //*******************************************************//
                //  test jestli je uplně stejné FW v zariz., pokud ano, GUI se zeptá, jestli chce přprogramovat:  
                if (DownloadInfo.FWAlreadyThere(true))
                {
                    // An identical firmware already in the device is not an error. A Yes answer
                    // continues and reprograms, and a No answer aborts with BREAK.
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO,
                                            Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST)) == EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                }
                {
                    if (DownloadInfo.JeAplikacniSW)//test loaderu proti FW
                    {
                        // Without Umi_ELCOR3, a device reporting application version 1.14 or later
                        // refuses an image older than 4.02. For example, a device at 1.14 with
                        // image 4.01 is rejected.
                        if (!DownloadInfo.ConstParam.Umi_ELCOR3 && DownloadInfo.identifHW.verApp >= 1.14 && DownloadInfo.imageApp.verFW < 4.02)
                        {
                            throw new NackException(Enums.TYPEERRORCOMMUNICATION.NEW_LOADER_OLD_FW); 
                        }
                        //------------------------------------------------//
                        if (Enums.In(DownloadInfo.imageApp.TypFW,
                                                                TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2, TYPSW.TypSW_mELCOR2, TYPSW.TypSW_mELCORm, TYPSW.TypSW_miniEVC ,TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniDATCOM))
                        {
                            // Only bytes 5 and 6 of this read are used, so the returned array must
                            // hold at least seven bytes.
                            Results = ReadRamModbus(Translate(DownloadInfo.imageApp.TypFW), 0, 10, 10);
                            // Bytes 5 and 6 of the RAM read form the PC loader version as major
                            // plus minor hundredths, so bytes 1 and 7 give 1.07. A minor byte of
                            // 100 or more would spill into the next whole number.
                            VerPCLoader = Results[5] + (double)Results[6] / 100;

                            // The ELCOR2/DATCOM2 list here and the five types in the next test
                            // together make up the seven types accepted above. Exactly one
                            // ControlVersion call runs, with limits 2.0 and 1.10 or 4.01 and 1.07.
                            if (Enums.In(DownloadInfo.imageApp.TypFW, TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2)) 
                            ControlVersion(DownloadInfo.imageApp.verFW, VerPCLoader, 2.0, 1.10,true);
                        
                            if (Enums.In(DownloadInfo.imageApp.TypFW,TYPSW.TypSW_mELCOR2,TYPSW.TypSW_mELCORm, TYPSW.TypSW_miniEVC,TYPSW.TypSW_mELCORdbl, TYPSW.TypSW_miniDATCOM))
                                ControlVersion(DownloadInfo.imageApp.verFW, VerPCLoader, 4.01, 1.07,true);
                        }
                        // This block is entered for a non-CORTEX device whose application version
                        // would cross 1.15 in either direction, such as 1.14 to 1.16 or 1.16 to
                        // 1.14. It is also entered when the new image brings instant statistic
                        // values the device's parameters lack. The parameters are then read so
                        // their back references can be inspected.
                        if (!DownloadInfo.ConstParam.UmiBytCORTEX && 
                            (((DownloadInfo.imageApp.verFW >= 1.15) && (DownloadInfo.identifHW.verApp < 1.15)) ||
                             ((DownloadInfo.imageApp.verFW < 1.15) && (DownloadInfo.identifHW.verApp >= 1.15)))
                            ||
                            (!DownloadInfo.ConstParam.UmiOkamHodnotuCitacStat &&
                            !DownloadInfo.ConstParam.Umi_ELCOR3 && DownloadInfo.imageApp.UmiNovyFWOkHodnotyStatVelicin(DownloadInfo.BuildSWNovy))
                           )
                        {
                            VanillaExecute(COMMAND.READ_PARAMETERS);
                            //zpetne odkazy, jestli jsou znovu natoceny protokoly, jelikoz loader zmenil max. BUFFER

                            foreach (Obvivo.Comms.Core.DataFabric.PARAM.ZPETNEODKAZY.ZPETNEODKAZYNODE oneTaskProp in requestFactory.elgasIIDevice.Parameters.StrktParametru.ZpetneOdkazy.Odkazy)
                            {
                                // Any back reference of one of these seven protocol types means
                                // the stored protocols must be written again, so parameters are
                                // replayed. The loop does not stop at the first match, and
                                // repeated assignments have no further effect.
                                if (new Enums.TYP[]{Enums.TYP.eZO_Protokol_IrDA,Enums.TYP.eZO_Protokol_IrDA_ID,Enums.TYP.eZO_Protokol_RS232,Enums.TYP.eZO_Protokol_RS232_ID,
                                                      Enums.TYP.eZO_Protokol_RS485, Enums.TYP.eZO_Protokol_RS485_ID,Enums.TYP.eZO_ProtokolGSM_422}.Contains(oneTaskProp.Typ))
                                {
                                    {
                                        DownloadInfo.PrehratParametry = true;  //dlouhotrvajici funkce!
                                        // Only the 1.15 crossing, not the statistic-values case,
                                        // also forces the archives to be cleared.
                                        if (!DownloadInfo.ConstParam.UmiBytCORTEX &&
                                            (((DownloadInfo.imageApp.verFW >= 1.15) && (DownloadInfo.identifHW.verApp < 1.15)) ||
                                             ((DownloadInfo.imageApp.verFW < 1.15) && (DownloadInfo.identifHW.verApp >= 1.15))))
                                        {
                                            DownloadInfo.NulovatArchivy = true;
                                        }
                                    }
                                }
                            }
                        }
                        // For ELCOR2 and DATCOM2, an upgrade from below 2.1 to 2.1 or later reads
                        // the parameters. It refuses the download if any UNI flow impulse object
                        // has Bit_PrutokUNI set.
                        if (!DownloadInfo.ConstParam.UmiBytCORTEX &&  (DownloadInfo.imageApp.verFW >= 2.1) && (DownloadInfo.identifHW.verApp < 2.1) && Enums.In(DownloadInfo.imageApp.TypFW, TYPSW.TypSW_ELCOR2, TYPSW.TypSW_DATCOM2))
                        {
                            VanillaExecute(COMMAND.READ_PARAMETERS);
                            foreach (PRUTOKPREPDATA objCis in requestFactory.elgasIIDevice.Parameters.ListOfVeliciny(Obj1 => ((OBJEKTCISLODATA)Obj1).CheckTyp(Enums.TYP.eZO_ImpulsPrutoku_UNI_ID)))
                            {                            
                                if (objCis.Bit_PrutokUNI)
                                {
                                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.UNIFLOW_IN_PARAMETERS);
                                }
                            }
                        }
                        // If the new firmware's gas-composition archive setting differs from the
                        // device's current one, the status archive is cleared and the parameters
                        // are replayed.
                        if (!(DownloadInfo.ConstParam.UmiFW_NovyArchNastSlozeniPlynu(DownloadInfo.imageApp.verFW) == DownloadInfo.ConstParam.Umi_NovyArchNastSlozeniPlynu))
                        {                       
                            DownloadInfo.NulovatStatusovyArchiv = true;                      
                            DownloadInfo.PrehratParametry = true; 
                        }                    
                        // The expected archive address is the application's maximum address
                        // rounded up to an 8 KiB boundary. For example, 0x12345 + 8191 = 0x14344,
                        // which masks to 0x14000. An already aligned 0x14000 stays 0x14000. A
                        // mismatch clears the archives, but only for loader types that
                        // Constants.KontrolovatAdresuArchivu marks.
                        if ((Constants.KontrolovatAdresuArchivu[(byte)DownloadInfo.identifHW.TypSWLoader]) && (DownloadInfo.ConstParam.AdresaArchivu != ((uint)(DownloadInfo.MaximalniAdresaAplikacni + 8191) & 0xFFFFE000)))
                        {
                            DownloadInfo.NulovatArchivy = true;
                        }
                        // A non-CORTEX device upgrading its application across 4.01 needs its
                        // parameters replayed.
                        if (!DownloadInfo.ConstParam.UmiBytCORTEX && (DownloadInfo.imageApp.verFW >= 4.01) && (DownloadInfo.identifHW.verApp < 4.01))
                        {
                            DownloadInfo.PrehratParametry = true;
                        }
                        // Without the new tariff support, parameters are replayed for any image at
                        // 4.03 or later. For ELCOR2 and DATCOM2 the threshold is 2.11 instead.
                        if (!DownloadInfo.ConstParam.UmiTarifNovy && (
                            (DownloadInfo.imageApp.verFW >= 4.03) || ((DownloadInfo.imageApp.verFW >= 2.11) && ((DownloadInfo.imageApp.TypFW == TYPSW.TypSW_ELCOR2) || (DownloadInfo.imageApp.TypFW == TYPSW.TypSW_DATCOM2)))))
                        {
                            DownloadInfo.PrehratParametry = true;
                        }

                        // One confirmation covers all three consequences. The message text is
                        // built in order: replay first, then the status archive, then the full
                        // archives.
                        if (DownloadInfo.NulovatArchivy || DownloadInfo.NulovatStatusovyArchiv || DownloadInfo.PrehratParametry)
                        {
                            string textBox = string.Empty;
                            if (DownloadInfo.PrehratParametry)
                            {
                                textBox += ResourceString.GetString(Resources.strings.INFORMATION_UNI_QPKFJVSRO);
                            }

                            // Clearing all archives already includes the status archive, so its
                            // separate line is added only when the full archives are kept.
                            if (DownloadInfo.NulovatStatusovyArchiv && !DownloadInfo.NulovatArchivy)
                            {
                                textBox += string.Format(ResourceString.GetString(Resources.strings.INFORMATION_UNI_QPKTKYROF), Resources.strings.INFORMATION_UNI_QRGIQNKUO);
                            }

                            if (DownloadInfo.NulovatArchivy)
                            {
                                textBox += string.Format(ResourceString.GetString(Resources.strings.INFORMATION_UNI_QPKTKYROF), Resources.strings.INFORMATION_UNI_QRGIQNKUQ); 
                            }

                            if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO,
                                                                                 Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO, 
                                                                                 null,
                                                                                 string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO),textBox))) == EventReturn.No)
                            {
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);                            
                            }
                        }
                    }
                }
                //********************************************************//
                if ((!DownloadInfo.identifHW.JeLoader && !DownloadInfo.ConstParam.PrepinacMetrologicky) || (DownloadInfo.ConstParam.UmiLoaderTCP && (DownloadInfo.ConstParam.PrepinacMetrologicky && deviceCommandExecutor.communicationCommandExecutor.IsNet)))
                {
                    // GUI - RS485 - cas aktivace RS485 na hodnotu, kterou  vratil GetDateTime()
                    datum = new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ENTER_TIME_ACTIVATION, null, (object) DownloadInfo.KdyAktivovat.GetDateTime());
                    // The handler must leave a DateTime in datum.DataObject. The unboxing cast
                    // below throws if it holds anything else or null.
                    if (CallOnUserRequest(datum) ==  EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                        
                    }
                     
                    DownloadInfo.KdyAktivovat = new DATETIMEFabric((DateTime)datum.DataObject);
                }
            }
            //---------------------------------------//
            if ((!DownloadInfo.JeAplikacniSW && (DownloadInfo.identifHW.crc32App == 0xE7CCCDCC && DownloadInfo.JeMetrologSW && (DownloadInfo.imageMtrl.CRC32 != 0x98D0A182))) ||
                (!DownloadInfo.JeMetrologSW && (DownloadInfo.identifHW.crc32Mtrl == 0x98D0A182 && DownloadInfo.JeAplikacniSW && (DownloadInfo.imageApp.CRC32 != 0xE7CCCDCC))))
            {

                // Unlike the earlier prompts, any answer other than Yes aborts here.
                if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO,
                                                        Enums.TYPEERRORCOMMUNICATION.INCOMPATIBLE_APPLIC_METROLOG_FW,
                                                        null,
                                                        ResourceString.GetString(Resources.strings.WARNING_UNI_QPKFJVSRO) + Environment.NewLine +
                                                        ResourceString.GetString(Resources.strings.WARNING_UNI_QPKRRIFYR))) != EventReturn.Yes)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                } 
            }
        }

        #endregion  

        /// <summary>
        /// Tries to read the device time for at most two attempts. It stops early once
        /// dje_zXHURY9C2_ejd holds a NackException whose code is BREAK. If no read runs, the
        /// precteno passed in is returned unchanged.
        /// </summary>
        private structReadData nactiCasZariz(structReadData precteno)
        {
            int counter = 0;
            while ((this.deviceCommandExecutor.IsTerminated() && (counter < 2)) && ((dje_zXHURY9C2_ejd as NackException) == null || !(((dje_zXHURY9C2_ejd as NackException).Code == Enums.TYPEERRORCOMMUNICATION.BREAK))))
            {
                {
                    // The post-increment means the attempt number is consumed even when case 0
                    // skips its read.
                    switch (counter++)
                    {
                        case 0:
                            // When the protocol is already ELGAS, continue skips both the switch
                            // and the read, so only attempt 1 reads. That attempt runs under ELGAS
                            // at 38400.
                            if (this.requestFactory.elgasIIDevice.ProtocolType == Enums.PROTOCOLS.ELGAS)
                            {
                                continue;
                            }
                            this.SwitchProtocol(Enums.PROTOCOLS.ELGAS, 0);
                            break;
                        case 1:
                            this.SwitchProtocol(Enums.PROTOCOLS.ELGAS, 38400);
                            break;
                    }
                    // The error limit is set to zero before each READ_TIME.
                    this.requestFactory.elgasIIDevice.MaxReadingErrorsCountInLine = new byte();
                    precteno = this.VanillaExecute(COMMAND.READ_TIME);
                }
            }
            // After the attempts, the limit is copied back from dje_zWTULUQMTGWX6SRJZVAH24_ejd, so
            // the zero set above does not outlast this method.
            this.requestFactory.elgasIIDevice.MaxReadingErrorsCountInLine = this.dje_zWTULUQMTGWX6SRJZVAH24_ejd.MaxReadingErrorsCountInLine;           
            return precteno;
        }
    }
} 
