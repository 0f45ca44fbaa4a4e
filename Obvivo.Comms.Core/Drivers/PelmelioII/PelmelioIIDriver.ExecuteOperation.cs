/*
 * Runs one device operation on the PelmelioII driver and returns its result as a structReadData.
 * The caller is told the operation has started, the driver logs in, and the device time is read to
 * detect loader mode or termination. Several switches then run prerequisite reads of constants and
 * parameters, check the module tree against the input, and dispatch the command itself, mostly
 * through VanillaExecute or the Modbus module helpers. All of these steps fill and change the
 * device's shared ContentDT, which is hashed, saved and attached to the result at the end.
 * AdjustHLASHLine, GetTreeStructureValues and DownloadFW are helpers that the recovery,
 * module-write and firmware paths call.
 */
#region using

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using static AHoHASP.HASP;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using static Obvivo.Comms.Core.Enums;
using System.Collections.Generic;

#endregion using

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        #region Public Methods

        /// <summary>
        /// The shape of inputObjects depends on the command. Many cases index inputObjects[0], [1]
        /// or [2] directly and cast them, so the caller must supply those elements with the
        /// matching types. The value returned is the structReadData of the last step that assigned
        /// readData. At the end, its memoryStream, and its constParam and dataObject when they are
        /// still null, are filled from the ContentDT.
        /// </summary>
        public structReadData ExecuteOperation(COMMAND command, SUB_COMMAND subCommand = SUB_COMMAND.NONE, object[] inputObjects = null)
        {
            // For READ_NONE this default value is returned unchanged, with no start event, no
            // login and no save.
            structReadData readData = new structReadData();
            if (command == COMMAND.READ_NONE)
            {
                return readData;
            }

            // cdt is the device's shared ContentDT. The reads below fill it, zmazBlok and
            // zapisBlok change its blocks, and it is hashed and saved at the end. Later steps read
            // cdt.treeStructure and cdt.constParam from it.
            ContentDT cdt = requestFactory.pelmelioIIDevice.souborDT;

            // The START event carries progressInfo. The matching END event is raised near the end
            // of this method, so any return through SilentException leaves before it is raised.
            CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.START, TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

            // Login receives both command and subCommand. Logout at the end gets the same pair,
            // but only when AutoLogout is set.
            Login(command, subCommand);

            // The time read is the first exchange after login. The next line casts its dataObject
            // to PelmelioIIReadTimestamp6CResponse, so a time read must yield that type. When
            // inputObjects is null, the ?. operator passes null as the input.
            readData = VanillaExecute(COMMAND.READ_TIME, input: inputObjects?[0]);
            // The recovery block runs when the time response reports jeLoader or the executor has
            // been terminated. DOWNLOAD_FW and READ_TIME are exempt; for READ_TIME, readData
            // already holds the result it asked for.
            if ((((Obvivo.Comms.Core.Drivers.PelmelioII.ReadData.PelmelioIIReadTimestamp6CResponse)(readData.dataObject)).jeLoader || this.deviceCommandExecutor.IsTerminated()) && command != COMMAND.DOWNLOAD_FW && command != COMMAND.READ_TIME)
            {
                // The original error is captured before FindProtocol replaces readData.
                // That way the termination branch can report the real cause.
                Exception ex = readData.error;
                // FindProtocol receives the time-read result, and its return value replaces
                // readData. The dataObject of that value is cast to the timestamp response type
                // again on the next line.
                readData = FindProtocol(readData);
                if (((Obvivo.Comms.Core.Drivers.PelmelioII.ReadData.PelmelioIIReadTimestamp6CResponse)(readData.dataObject)).jeLoader)
                {
                    // In loader mode, the reading-error limit is set to zero. The HIE header is
                    // then cleared with an empty array, which stops the security session below
                    // from opening. The protocol stack is popped before the time is read again.
                    requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = 0;
                    AdjustHLASHLine(new byte[0]);
                    SwitchProtocolPop();

                    // This second time read passes no input. Its result remains the returned value
                    // for any command that no later step overwrites.
                    readData = VanillaExecute(COMMAND.READ_TIME);
                }
                else
                {
                    // The command was terminated without a loader, so the protocol is popped and
                    // the operation is broken. Execution still continues into the switches below
                    // with readData.error set and lastException set as well.
                    SwitchProtocolPop();
                    Break_Operation();
                    // ex is whatever error the first time read carried, so it can be null when
                    // that read reported none.
                    readData.error = lastException = ex;
                }
            }

            // The F07E security session opens only when all three conditions hold: the HIE header
            // is not empty, the OEM is one of the two PAKISTAN variants, and the executor is not
            // terminated. After the loader branch has cleared the header, it is always skipped.
            if (!requestFactory.pelmelioIIDevice.hlaviceHIE.IsEmpty()
                && Enums.In<OEM_Version>(requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.oem, OEM_Version.PAKISTAN_READER, OEM_Version.PAKISTAN_SETUP)
                && !this.deviceCommandExecutor.IsTerminated())
                OpenSecuritySessionF07E();
            // First prerequisite switch: each listed command needs the device constants, so
            // READ_PARAMETERS_KONST runs and its result replaces readData. Some of these commands
            // later use readData.constParam from this read, for example NEW_BATTERY.
            switch (command)
            {
                case COMMAND.WRITE_PARAMETERS:
                case COMMAND.READ_DT_ALL_LITE:
                case COMMAND.READ_PARAMETERS_ALL:
                case COMMAND.READ_PARAMETERS_KONST:
                case COMMAND.READ_PARAMETERS_MODULE:
                case COMMAND.READ_PARAMETERS_ACTUAL_VALUES:
                case COMMAND.READ_ACTUAL_VALUES:
                case COMMAND.WRITE_TIME:
                case COMMAND.WRITE_VALUES:
                case COMMAND.RESET_ARCHIVES_ALL:
                case COMMAND.RESET_ARCHIVES_SOME:
                case COMMAND.WRITE_PASSWORDS:
                case COMMAND.RESET:
                case COMMAND.TEST:
                case COMMAND.RESET_SUM_STATUS:
                case COMMAND.NEW_BATTERY:
                case COMMAND.EXCHANGE_ENCODER:
                case COMMAND.WRITE_EEPROM_TRANSMITTER:
                case COMMAND.READ_FACTORY_DIAGNOSTICS:
                case COMMAND.RESET_FACTORY_DIAGNOSTICS:
                case COMMAND.ADJUSTMENT_ANALOG:
                case COMMAND.INIT_FTP:
                case COMMAND.READ_HW_CONFIGURATION:
                case COMMAND.NEW_BATTERY_MODEM:
                case COMMAND.CTENI_KLICE_DSFG:
                case COMMAND.GENER_DSFG_KEYS:
                case COMMAND.DELETE_DSFG_KEYS:
                case COMMAND.INIC_DLMS:
                case COMMAND.READ_PASSWORDS:
                case COMMAND.WRITE_ENCRYPTION_KEYS_76:
                case COMMAND.JOCHEC_TEST_COMMAND:
                case COMMAND.NEW_ADDRESS_TRANSMITTER:
                case COMMAND.READ_PASSWORD_6D:
                case COMMAND.WRITE_PASSWORD_6E:
                case COMMAND.WRITE_PASSWORD_6F:
                case COMMAND.EXCHANGE_ENCODER2:
                case COMMAND.READ_DT_ALL:
                case COMMAND.READ_HW_INFO:
                case COMMAND.WRITE_HW_INFO:
                case COMMAND.READ_PARTNER_INFO:
                case COMMAND.WRITE_PARTNER_INFO:
                case COMMAND.READ_TABLE_ADDRESS:
                    readData = VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
                    break;
            }

            // DownloadFWModule receives cdt.constParam, so a module firmware download reads the
            // constants first when none are held. Because of the ?. operator, a null cdt also
            // triggers the read.
            if (subCommand == SUB_COMMAND.DOWNLOAD_FW_MODULE && cdt?.constParam == null)
            {
                readData = VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
            }

            // Second prerequisite switch: every command listed here also appears in the first
            // switch. The parameter read therefore always follows a constants read, and it
            // replaces readData again.
            switch (command)
            {
                case COMMAND.READ_PARAMETERS_ALL:
                case COMMAND.READ_PARAMETERS_MODULE:
                case COMMAND.READ_PARAMETERS_ACTUAL_VALUES:
                case COMMAND.READ_ACTUAL_VALUES:
                case COMMAND.TEST:
                case COMMAND.EXCHANGE_ENCODER:
                case COMMAND.WRITE_EEPROM_TRANSMITTER:
                case COMMAND.ADJUSTMENT_ANALOG:

                case COMMAND.NEW_ADDRESS_TRANSMITTER:

                case COMMAND.EXCHANGE_ENCODER2:
                    readData = VanillaExecute(COMMAND.READ_PARAMETERS);
                    break;
            }

            // Third prerequisite switch: the module commands need cdt.treeStructure to exist and
            // to agree with inputObjects[0], cast to OBJEKTDATA. Otherwise the method returns
            // PARAMETERS_ARE_DIFFERENT before any module step, and the Logout, save and END steps
            // at the end do not run.
            switch (command)
            {
                case COMMAND.READ_PARAMETERS_MODULE:
                case COMMAND.EXCHANGE_ENCODER:
                case COMMAND.WRITE_EEPROM_TRANSMITTER:
                case COMMAND.ADJUSTMENT_ANALOG:

                case COMMAND.NEW_ADDRESS_TRANSMITTER:

                case COMMAND.EXCHANGE_ENCODER2:
                    if (cdt.treeStructure != null)
                    {
                        // A false result from ZkomparujZarizeni for the held tree and the input
                        // object ends the operation with the same error as a missing tree.
                        if (!Obvivo.Comms.Core.DataFabric.PARAM.ZkomparujZarizeni(cdt.treeStructure, (Obvivo.Comms.Core.DataFabric.PARAM.OBJEKTDATA)inputObjects[0]))
                            return SilentException(readData, TYPEERRORCOMMUNICATION.PARAMETERS_ARE_DIFFERENT);
                    }
                    else
                        return SilentException(readData, TYPEERRORCOMMUNICATION.PARAMETERS_ARE_DIFFERENT);
                    break;
            }

            // Main dispatch: each command runs its own steps here. Control then falls through to
            // the common logout, save and report steps, unless a case returns early.
            switch (command)
            {
                case COMMAND.READ_DT_ALL:

                case COMMAND.READ_DT_ALL_LITE:

                case COMMAND.READ_SOME:
                    // For READ_DT_ALL and READ_DT_ALL_LITE, every block flag listed is OR-ed into
                    // the caller's subCommand. READ_SOME uses the caller's flags exactly. For
                    // example, READ_SOME with only ARCHIVDENNI reads the constants if they are
                    // missing and then only the daily archive. The SCADA, HW, password and module
                    // steps further down are also skipped, because they check for the two DT_ALL
                    // commands.
                    if (command != COMMAND.READ_SOME)
                    {
                        subCommand |= SUB_COMMAND.PARAMETERS | SUB_COMMAND.ACTUAL_VALUES | SUB_COMMAND.ARCHIVDATOVY | SUB_COMMAND.ARCHIVDENNI | SUB_COMMAND.ARCHIVMESICNI
                            | SUB_COMMAND.ARCHIVBINARNI | SUB_COMMAND.ARCHIVEXTREMU | SUB_COMMAND.ARCHIVRYCHLY1 | SUB_COMMAND.ARCHIVRYCHLY2 | SUB_COMMAND.ARCHIVNASTAVENI
                            | SUB_COMMAND.ARCHIVSTATUSU | SUB_COMMAND.ARCHIVFAKTURACNI | SUB_COMMAND.ARCHIVSLOZENIPLYNU | SUB_COMMAND.ARCHIVDIAGNOSTICKY | SUB_COMMAND.ARCHIVVYJIMEK
                            | SUB_COMMAND.ARCHIVKOMUNIKACE | SUB_COMMAND.MODEM_INFO | SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI | SUB_COMMAND.ARCHIVUNIEVENT | SUB_COMMAND.ARCHIVUNIEVENTMTR;
                    }
                    // With no time range given, inputObjects is replaced by a new one-element
                    // array. Its range runs from Constants.MIN_TIME_VALUE to
                    // Constants.MAX_TIME_VALUE, and every archive read below passes this element
                    // on.
                    if (inputObjects?[0] == null)
                    {
                        inputObjects = new object[1];
                        inputObjects[0] = new Cas_Od_Do { casOd = new DATETIMEFabric(Constants.MIN_TIME_VALUE), casDo = new DATETIMEFabric(Constants.MAX_TIME_VALUE) };
                    }

                    // When ACTUAL_VALUES is requested, this constants read is skipped even if none
                    // are held. Its return value is discarded, and the archive checks below read
                    // cdt.constParam.
                    if (cdt?.constParam == null && (subCommand & SUB_COMMAND.ACTUAL_VALUES) == 0)
                    {
                        VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
                    }

                    // The archive reads run in a fixed order, and each one overwrites readData.
                    // The result returned is from the last block that was read. From the status
                    // archive on, a block runs only when constParam says the device supports that
                    // archive.
                    if ((subCommand & SUB_COMMAND.PARAMETERS) != 0)
                    {
                        // The parameter read's result is discarded, so readData is not changed by
                        // this step.
                        VanillaExecute(COMMAND.READ_PARAMETERS);
                    }
                    if ((subCommand & SUB_COMMAND.ACTUAL_VALUES) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ACTUAL_VALUES);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDATOVY) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDATOVY, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDENNI) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDENNI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVMESICNI) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVMESICNI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVBINARNI) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVBINARNI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVEXTREMU) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVEXTREMU, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVRYCHLY1) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVRYCHLY1, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVRYCHLY2) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVRYCHLY2, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVNASTAVENI) != 0)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVNASTAVENI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVSTATUSU) > 0 && cdt.constParam.UmiArchivStatusu)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVSTATUSU, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVFAKTURACNI) > 0 && cdt.constParam.UmiArchivFakturacni)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVFAKTURACNI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVSLOZENIPLYNU) > 0 && cdt.constParam.UmiArchivSlozeniPlynu)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVSLOZENIPLYNU, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDIAGNOSTICKY) > 0 && cdt.constParam.UmiArchivDiagnostikyTovarni)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDIAGNOSTICKY, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI) > 0 && cdt.constParam.UmiArchivDiagnostikyTovarni)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVUNIEVENT) > 0 && cdt.constParam.UmiDlmsUniEventLog)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVUNIEVENT, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVUNIEVENTMTR) > 0 && cdt.constParam.UmiDlmsUniEventLog)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVUNIEVENTMTR, inputObjects?[0]);
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVVYJIMEK) > 0 && cdt.constParam.UmiArchivVyjimek)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVVYJIMEK, inputObjects?[0]);
                    }
                    // The communication archive is not read for READ_DT_ALL_LITE.
                    if ((subCommand & SUB_COMMAND.ARCHIVKOMUNIKACE) > 0 && cdt.constParam.UmiArchivKomunikace && command != COMMAND.READ_DT_ALL_LITE)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVKOMUNIKACE, inputObjects?[0]);
                    }
                    // Modem information is read only when the constants report
                    // UmiCistREGISTRACEGPRSDATA.
                    if ((subCommand & SUB_COMMAND.MODEM_INFO) > 0 && cdt.constParam.UmiCistREGISTRACEGPRSDATA)
                    {
                        readData = VanillaExecute(COMMAND.READ_MODEM_INFO);
                    }
                    // This block and the three after it run only for READ_DT_ALL and
                    // READ_DT_ALL_LITE, never for READ_SOME.
                    if (Enums.In<COMMAND>(command, COMMAND.READ_DT_ALL, COMMAND.READ_DT_ALL_LITE) && cdt.constParam.UmiSCADA)
                    {
                        readData = VanillaExecute(COMMAND.READ_SCADA);
                    }
                    if (Enums.In<COMMAND>(command, COMMAND.READ_DT_ALL, COMMAND.READ_DT_ALL_LITE) && cdt.constParam.Umi_ELCOR3)
                    {
                        // The HW info and partner info results are discarded, so readData keeps
                        // the value of the previous read.
                        VanillaExecute(COMMAND.READ_HW_INFO);
                        VanillaExecute(COMMAND.READ_PARTNER_INFO);
                    }
                    // Keyboard passwords also require HaspInfo.VariantaSW to be at least 4. The
                    // byte array is passed to the read exactly as written.
                    if (Enums.In<COMMAND>(command, COMMAND.READ_DT_ALL, COMMAND.READ_DT_ALL_LITE) && cdt.constParam.Umi_HeslaKlavesnice && HaspInfo.VariantaSW >= 4)
                    {
                        readData = VanillaExecute(COMMAND.READ_PASSWORDS, input: new byte[] { 33, 3, 50 });
                    }
                    if (Enums.In<COMMAND>(command, COMMAND.READ_DT_ALL, COMMAND.READ_DT_ALL_LITE))
                    {
                        // The InternalModbus80 block is cleared before the module pass. Each
                        // communicating module that is not a subsystem is then read and stored in
                        // cdt through SaveModulDT.
                        cdt.zmazBlok(PacketGroup.InternalModbus80);
                        Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure ts = cdt.treeStructure;
                        foreach (Obvivo.Comms.Core.DataFabric.PARAM.ZARIZENIDATA zdReadInternalModbus in
                            ts.ListOfZarizeni())
                            if (zdReadInternalModbus.Attrib.KomunikujiciZarizeni && !zdReadInternalModbus.Attrib.JePodsystem)
                            {
                                try
                                {
                                    // The termination check sits inside the try, so a terminated
                                    // executor ends the whole module pass and the remaining
                                    // modules are skipped.
                                    if (deviceCommandExecutor.IsTerminated()) break;
                                    ReadModule(zdReadInternalModbus, false);
                                    SaveModulDT(cdt, zdReadInternalModbus);
                                }
                                catch (NackException ex)
                                {
                                    // ERROR_TRANSMITTER asks the user a yes/no question with the
                                    // module's ModulNeodpovida text. No ends the operation with
                                    // BREAK, and Yes moves on to the next module. A NackException
                                    // with any other code is caught, and the loop moves on as
                                    // well. Exceptions of other types are not caught here.
                                    if (ex.Code == TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER)
                                    {
                                        if (CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.ERROR_YES_NO, TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, null, zdReadInternalModbus.ModulNeodpovida())) == EventReturn.No)
                                        {
                                            return SilentException(readData, TYPEERRORCOMMUNICATION.BREAK);
                                        }
                                        continue;
                                    }
                                }
                            }
                    }
                    // The stream is attached here and again after SaveToFile at the end, which
                    // overrides this value.
                    readData.memoryStream = cdt.streamDtFile;
                    break;

                case COMMAND.READ_PARAMETERS_MODULE:
                    // inputObjects must be [ZARIZENIDATA module, bool]. The bool is passed
                    // straight to ReadModule.
                    ReadModule((ZARIZENIDATA)inputObjects[0], (bool)inputObjects[1]);
                    // The module read with the caller's flag is stored in cdt with SaveModulDT.
                    // readData keeps the parameter read from the prerequisite switches.
                    SaveModulDT(cdt, (ZARIZENIDATA)inputObjects[0]);
                    break;

                // Both commands run READ_ACTUAL_VALUES. For READ_PARAMETERS_ACTUAL_VALUES, the
                // constants and parameters have already been read by the first two switches.
                case COMMAND.READ_PARAMETERS_ACTUAL_VALUES:

                case COMMAND.READ_ACTUAL_VALUES:
                    readData = VanillaExecute(COMMAND.READ_ACTUAL_VALUES);
                    break;

                // These commands forward command, subCommand and the whole inputObjects array
                // unchanged.
                case COMMAND.WRITE_TIME:

                case COMMAND.WRITE_VALUES:

                case COMMAND.MODEM_SMS:

                case COMMAND.MODEM_SMS_DELETE:

                case COMMAND.CTR_EN:

                case COMMAND.READ_NONE:

                case COMMAND.REWRITE_PARAMETERS_SPECIAL_OPERATION:

                case COMMAND.READ_STATUS:

                case COMMAND.WRITE_VYROBNI_CISLO:

                case COMMAND.READ_GROUP_PARAMETERS:

                case COMMAND.WRITE_GROUP_PARAMETERS:
                    readData = VanillaExecute(command, subCommand, inputObjects);
                    break;

                // These commands forward only inputObjects[0], so the array must be non-null and
                // hold at least one element.
                case COMMAND.WRITE_PARAMETERS:

                case COMMAND.SYNCHRON_TIME:

                case COMMAND.READ_PASSWORDS:

                case COMMAND.WRITE_ENCRYPTION_KEYS_76:

                case COMMAND.READ_ELCOR94:

                case COMMAND.READ_PELMELIO82:

                case COMMAND.WRITE_HW_INFO:

                case COMMAND.WRITE_PARTNER_INFO:

                case COMMAND.READ_RAW_MEMORY:

                case COMMAND.READ_POINT_COMPRESS:

                case COMMAND.VOLANI:
                    readData = VanillaExecute(command, subCommand, inputObjects[0]);
                    break;

                // These commands are sent with no subcommand and no input.
                case COMMAND.RESET:

                case COMMAND.READ_SCADA:

                case COMMAND.READ_PASSWORD_6D:

                case COMMAND.READ_STACK_CRC:

                case COMMAND.READ_UNIQUEL:

                case COMMAND.READ_HW_INFO:

                case COMMAND.READ_PARTNER_INFO:

                case COMMAND.READ_SW_IDENTIFICATION:

                case COMMAND.HARD_RESET:

                case COMMAND.CREATE_DEVICE_EXEPTION:

                case COMMAND.READ_TABLE_ADDRESS:

                case COMMAND.CREATE_MODEM_TUNEL:

                case COMMAND.USER_DATA_LOCK:

                case COMMAND.READ_MODEM_INFO:
                    readData = VanillaExecute(command);
                    break;

                case COMMAND.RESET_ARCHIVES_ALL:
                    // Every archive is reset with a single fixed selection value sent under
                    // ARCHIVSELECT.
                    readData = VanillaExecute(COMMAND.RESET_ARCHIVE, SUB_COMMAND.ARCHIVSELECT, 4185879u);
                    break;

                case COMMAND.RESET_ARCHIVES_SOME:
                    // archSelect collects one bit for each requested flag, OR-ed together. For
                    // example, ARCHIVDATOVY with ARCHIVDENNI gives 4 | 256 = 260, and
                    // ARCHIVRYCHLY1 with ARCHIVSTATUSU gives 1 | 2 = 3. ARCHIVUNIEVENTMTR,
                    // ARCHIVDIAGNOSTIKYTOVARNI and MODEM_INFO add no bit here. With no matching
                    // flag, 0 is sent.
                    uint archSelect = 0;
                    if ((subCommand & SUB_COMMAND.ARCHIVDATOVY) != 0)
                    {
                        archSelect |= 4u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVBINARNI) != 0)
                    {
                        archSelect |= 16u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDENNI) != 0)
                    {
                        archSelect |= 256u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVMESICNI) != 0)
                    {
                        archSelect |= 512u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVEXTREMU) != 0)
                    {
                        archSelect |= 1024u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVRYCHLY1) != 0)
                    {
                        archSelect |= 1u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVRYCHLY2) != 0)
                    {
                        archSelect |= 32768u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVFAKTURACNI) != 0)
                    {
                        archSelect |= 65536u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVSTATUSU) != 0)
                    {
                        archSelect |= 2u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVSLOZENIPLYNU) != 0)
                    {
                        archSelect |= 131072u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVNASTAVENI) != 0)
                    {
                        archSelect |= 2048u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVDIAGNOSTICKY) != 0)
                    {
                        archSelect |= 262144u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVKOMUNIKACE) != 0)
                    {
                        archSelect |= 524288u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVVYJIMEK) != 0)
                    {
                        archSelect |= 1048576u;
                    }
                    if ((subCommand & SUB_COMMAND.ARCHIVUNIEVENT) != 0)
                    {
                        archSelect |= 2097152u;
                    }
                    if ((subCommand & SUB_COMMAND.RESET_SUM_STATUS) != 0)
                    {
                        // RESET_SUM_STATUS maps to 16384, the same value the TEST case writes
                        // through command 63 when this flag is set.
                        archSelect |= 16384u;
                    }
                    if ((subCommand & SUB_COMMAND.RESET_FACTORY_DIAGNOSTICS) != 0)
                    {
                        archSelect |= 4096u;
                    }
                    readData = VanillaExecute(COMMAND.RESET_ARCHIVE, SUB_COMMAND.ARCHIVSELECT, archSelect);
                    break;

                case COMMAND.WRITE_PASSWORDS:
                    // Group passwords are written only when the constants report Umi_HeslaSkupin.
                    // Otherwise the method returns ERROR_COMMAND_NO_SUPPORT without writing.
                    if (!cdt.constParam.Umi_HeslaSkupin)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
                    readData = VanillaExecute(COMMAND.WRITE_PASSWORDS, input: inputObjects[0]);
                    break;

                case COMMAND.WRITE_PASSWORD_6E:
                    // Password 6E is refused when Umi_ELCOR3 is true, the opposite of the HW
                    // configuration check further down. Password 6F below follows the same rule.
                    if (cdt.constParam.Umi_ELCOR3)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
                    readData = VanillaExecute(COMMAND.WRITE_PASSWORD_6E, input: inputObjects[0]);
                    break;

                case COMMAND.WRITE_PASSWORD_6F:
                    if (cdt.constParam.Umi_ELCOR3)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
                    readData = VanillaExecute(COMMAND.WRITE_PASSWORD_6F, input: inputObjects[0]);
                    break;

                case COMMAND.RESET_SUM_STATUS:
                    // After the sum-status reset, the ReadParamConst66 block of cdt is passed to
                    // zmazBlok before the constants are read again. The returned readData
                    // therefore comes from a read made after the reset.
                    VanillaExecute(COMMAND.RESET_ARCHIVE, SUB_COMMAND.RESET_SUM_STATUS);
                    cdt.zmazBlok(PacketGroup.ReadParamConst66);
                    readData = VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
                    break;

                case COMMAND.NEW_BATTERY:
                    // The array starts as one zero byte. With Umi_ELCOR3, it is replaced by
                    // Prepare_Battery_EEPROM output built from the HW configuration. With only
                    // UmiVymenaBatModemu, that single zero byte is sent. With neither flag, an
                    // empty array is sent.
                    readData.array = new byte[1];

                    if (cdt.constParam.Umi_ELCOR3)
                    {
                        readData.dataObject = VanillaExecute(COMMAND.READ_HW_CONFIGURATION).dataObject;
                        // readData.constParam here comes from the constants read in the first
                        // switch, because nothing after that switch assigns readData for
                        // NEW_BATTERY.
                        readData.array = Prepare_Battery_EEPROM(0, readData.dataObject as MODULYINFO, readData.constParam.Typ, inputObjects);
                    }
                    if (cdt.constParam.Umi_ELCOR3 || cdt.constParam.UmiVymenaBatModemu)
                        readData = VanillaExecute(COMMAND.NEW_BATTERY, input: readData.array);
                    else
                        readData = VanillaExecute(COMMAND.NEW_BATTERY, input: new byte[0]);
                    break;

                case COMMAND.NEW_BATTERY_MODEM:
                    readData.dataObject = VanillaExecute(COMMAND.READ_HW_CONFIGURATION).dataObject;
                    // The modem battery variant passes 19 as the first argument of
                    // Prepare_Battery_EEPROM, where NEW_BATTERY passes 0. Its readData.constParam
                    // also comes from the first-switch constants read.
                    readData.array = Prepare_Battery_EEPROM(19, readData.dataObject as MODULYINFO, readData.constParam.Typ, inputObjects);
                    readData = VanillaExecute(COMMAND.NEW_BATTERY, input: readData.array);
                    break;

                case COMMAND.TEST:
                    // The ReadParameters60 block is saved before the test. Command 63 is written
                    // with 16384 only when RESET_SUM_STATUS is set, and always with 8192. After
                    // the constants are reread, the saved block is written back and parsed, so cdt
                    // keeps the parameters it held before the test.
                    var p60 = cdt.Get(PacketGroup.ReadParameters60);
                    if ((subCommand & SUB_COMMAND.RESET_SUM_STATUS) != 0)
                        PelmelioIIWriteCommand63(16384u);
                    PelmelioIIWriteCommand63(8192u);
                    cdt.zmazBlok(PacketGroup.ReadParamConst66);
                    readData = VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
                    cdt.zapisBlok(PacketGroup.ReadParameters60, p60);
                    cdt.Parse(PacketGroup.ReadParameters60);
                    break;

                case COMMAND.CTENI_KLICE_DSFG:
                case COMMAND.GENER_DSFG_KEYS:
                case COMMAND.DELETE_DSFG_KEYS:
                    // The DSFG key commands and INIC_DLMS run only when PrepinacMetrologicky is
                    // set in the constants. Otherwise they return ERROR_SWITCH without sending
                    // anything.
                    if (!cdt.constParam.PrepinacMetrologicky)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_SWITCH);
                    readData = VanillaExecute(command);
                    break;

                case COMMAND.INIC_DLMS:
                    if (!cdt.constParam.PrepinacMetrologicky)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_SWITCH);
                    readData = VanillaExecute(COMMAND.INIC_DLMS);
                    break;

                case COMMAND.SET_DEVICE_MODE:
                    readData = VanillaExecute(COMMAND.SET_DEVICE_MODE, subCommand, inputObjects);
                    break;

                case COMMAND.RESET_FACTORY_DIAGNOSTICS:
                    // After the factory diagnostic reset, the constants are reread and that result
                    // is discarded. Only UmiBytCORTEX devices read the factory diagnostic archive
                    // over the full time range. Other devices return the constants read from the
                    // first switch.
                    VanillaExecute(COMMAND.RESET_ARCHIVE, SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI);
                    cdt.zmazBlok(PacketGroup.ReadParamConst66);
                    VanillaExecute(COMMAND.READ_PARAMETERS_KONST);
                    if (cdt.constParam.UmiBytCORTEX)
                    {
                        readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI, new Cas_Od_Do { casOd = new DATETIMEFabric(Constants.MIN_TIME_VALUE), casDo = new DATETIMEFabric(Constants.MAX_TIME_VALUE) });
                    }

                    break;

                case COMMAND.INIT_FTP:
                    readData = VanillaExecute(COMMAND.INIT_FTP, input: inputObjects[0]);
                    break;

                case COMMAND.EXCHANGE_ENCODER:
                case COMMAND.EXCHANGE_ENCODER2:
                    // For SCR3 and NAMUR3 encoders, RAM register 198 is read first. If mask 0x200
                    // is set in it, the operation returns ERROR_ENCODER_SUPERCAPACITOR before any
                    // exchange command is sent.
                    ZARIZENIDATA z = inputObjects[0] as ZARIZENIDATA;
                    ulong status = 0;
                    bool bit3;
                    if (Enums.In(z.Typ, TYP.ENCODER_SCR3, TYP.ENCODER_NAMUR3))
                    {
                        var scSum = ReadRamModbus(z, 198, 1, 1);
                        if ((PelmelioConvert.ProhodShort(scSum, 0) & 0x200) > 0)
                        {
                            return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_ENCODER_SUPERCAPACITOR);
                        }
                    }

                    if (command == COMMAND.EXCHANGE_ENCODER2)
                    {
                        // The two variants differ in the byte passed to command 72, 16 against 1,
                        // and in the coil code forced on the module. Both tell the user that the
                        // exchange has started.
                        PelmelioIIWriteCommandToshiba72Response((byte)16);
                        CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION, TYPEERRORCOMMUNICATION.EXCHANGE_ENCODER, null, ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_ZACATEK_VYMENY_ENKODERU)));
                        ForceSingleCoil(z, MODBUS_CODE.CHANGEENCODER2);
                    }
                    else
                    {
                        PelmelioIIWriteCommandToshiba72Response((byte)1);
                        CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION, TYPEERRORCOMMUNICATION.EXCHANGE_ENCODER, null, ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_ZACATEK_VYMENY_ENKODERU)));
                        ForceSingleCoil(z, MODBUS_CODE.CHANGEENCODER);
                    }

                    // Polling runs at most 10 times, each after a 1200 ms pause, and SCR encoders
                    // wait 5000 ms more. The register and mask depend on the type. SCR uses
                    // register 18 with mask 0x3B and tests bits 4 or 5. NAMUR3 and TMR use
                    // register 198 with mask 0x104 and test bit 8. EXT1 uses register 382, reading
                    // a long at offset 4. Other types use register 61 with mask 0xF and test bit
                    // 3.
                    progressInfo.AdjustTotal(10);
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(1200);
                        switch (z.Typ)
                        {
                            case TYP.ENCODER_SCR:
                                Thread.Sleep(5000);
                                var resS = ReadRamModbus(z, 18, 1, 1);
                                status = (UInt16)(PelmelioConvert.ProhodShort(resS, 0) & 0x3B);
                                bit3 = (status & (1 << 4 | 1 << 5)) != 0;
                                break;
                            case TYP.ENCODER_NAMUR3:
                            case TYP.TMR:
                                var resNSum = ReadRamModbus(z, 198, 1, 1);
                                status = (UInt16)(PelmelioConvert.ProhodShort(resNSum, 0) & 0x104);
                                bit3 = (status & 1 << 8) != 0;
                                break;
                            case TYP.EXT1:
                                var resEX = ReadRamModbus(z, 382, 4, 4);
                                if (command == COMMAND.EXCHANGE_ENCODER2)
                                {
                                    // For EXT1, EXCHANGE_ENCODER2 uses mask 0x4001000 and tests
                                    // bit 26, while EXCHANGE_ENCODER uses mask 0x104 and tests bit
                                    // 8.
                                    status = (PelmelioConvert.ProhodLong(resEX, 4) & 0x4001000);
                                    bit3 = (status & 1 << 26) != 0;
                                }
                                else
                                {
                                    status = (PelmelioConvert.ProhodLong(resEX, 4) & 0x104);
                                    bit3 = (status & 1 << 8) != 0;
                                }
                                break;
                            default:
                                var resMSti = ReadRamModbus(z, 61, 1, 1);
                                status = (UInt16)(PelmelioConvert.ProhodShort(resMSti, 0) & 0xF);
                                bit3 = (status & 1 << 3) != 0;
                                break;
                        }

                        // Polling stops when the masked status is zero or the tested bit is clear.
                        // For example, with a default-type register value of 0x000C, status is 0xC
                        // and bit 3 is set, so polling continues. A value of 0x0004 stops the loop
                        // with status 4. A value of 0 stops it with status 0.
                        if (status == 0 || !bit3)
                            break;
                    }

                    // Any non-zero status after polling is an error: the 0x0004 case above returns
                    // ERROR_ENCODER. A status still busy after all 10 tries also returns
                    // ERROR_ENCODER.
                    if (status != 0)
                    {
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_ENCODER);
                    }

                    // On success the progress total is set back to 100, and the module tree is
                    // read again so it shows the exchanged encoder.
                    progressInfo.SetTotal(100);
                    GetTreeStructureValues(z.OwnerTreeStructure, cdt.constParam);
                    break;

                case COMMAND.WRITE_EEPROM_TRANSMITTER:
                    ZARIZENIDATA z3 = inputObjects[0] as ZARIZENIDATA;
                    // flash is the serialized FlashForWrite of the module's tree. An odd length is
                    // extended by one byte, so a 37-byte image becomes 38, a whole number of
                    // 16-bit Modbus words.
                    var flash = z3.OwnerTreeStructure.FlashForWrite?.Serialize();
                    // section is 1 only for CORRECTION_GASMETER2. It selects the EXT1 address, 186
                    // + 65 * section giving 186 or 251, the second byte of the command 72 header,
                    // and the default WriteEeprom8A target, 6 or 7.
                    byte section = (byte)(subCommand == SUB_COMMAND.CORRECTION_GASMETER2 ? 1 : 0);
                    if (flash.Length % 2 != 0)
                    {
                        flash.SetLength(flash.Length + 1);
                    }

                    switch (subCommand)
                    {
                        case SUB_COMMAND.TEMPERATURE1:

                            WriteEeprom8A(1, 0, flash);

                            break;

                        case SUB_COMMAND.TEMPERATURE2:

                            WriteEeprom8A(3, 0, flash);

                            break;

                        case SUB_COMMAND.CORRECTION_GASMETER1:

                        case SUB_COMMAND.CORRECTION_GASMETER2:
                            TYP type = z3.Typ;
                            switch (type)
                            {
                                case TYP.ENCODER_HF:
                                    WriteParamModbus(z3, 20, flash.ToArray());
                                    ForceSingleCoil(z3, MODBUS_CODE.WRITEEEPROM);
                                    PelmelioIIWriteCommandToshiba72Response(new byte[3] { 4, 0, 0 }, flash);
                                    break;
                                case TYP.ENCODER_NAMUR3:
                                case TYP.TMR:
                                    // NAMUR3, TMR and EXT1 force READEEPROM before writing the
                                    // registers, then WRITEEEPROM, then send the same image
                                    // through command 72. ENCODER_HF skips the READEEPROM step.
                                    ForceSingleCoil(z3, MODBUS_CODE.READEEPROM);
                                    WriteParamModbus(z3, 28, flash.ToArray());
                                    ForceSingleCoil(z3, MODBUS_CODE.WRITEEEPROM);
                                    PelmelioIIWriteCommandToshiba72Response(new byte[3] { 12, section, 0 }, flash);
                                    break;
                                case TYP.EXT1:
                                    ForceSingleCoil(z3, MODBUS_CODE.READEEPROM);
                                    WriteParamModbus(z3, (UInt16)(186 + section * 65), flash.ToArray());
                                    ForceSingleCoil(z3, MODBUS_CODE.WRITEEEPROM);
                                    PelmelioIIWriteCommandToshiba72Response(new byte[3] { 11, section, 0 }, flash);
                                    break;
                                default:
                                    WriteEeprom8A((byte)(0x6 + section), 0, flash);
                                    break;
                            }
                            break;

                        case SUB_COMMAND.SRM_DEFAULT_SETUP:
                            ForceSingleCoil(z3, MODBUS_CODE.READEEPROM);
                            WriteParamModbus(z3, 368, new byte[] { 0, 1 });
                            ForceSingleCoil(z3, MODBUS_CODE.WRITEEEPROM);
                            break;

                        case SUB_COMMAND.TEMPERATURE4W:
                            // The byte in inputObjects[1] selects the data passed to ToEEPROM and
                            // the register address 19 + 20 * index. For example, index 2 writes at
                            // 59.
                            flash = ((PARAMTEPLOTA_4W)z3.OwnerTreeStructure.FlashForWrite).ToEEPROM((byte)inputObjects[1]);
                            WriteParamModbus(z3, (UInt16)(19 + ((byte)inputObjects[1] * 20)), flash.ToArray());
                            ForceSingleCoil(z3, MODBUS_CODE.WRITEEEPROM);
                            break;
                    }

                    // A second switch on subCommand rereads the tree after the write. TIC_MODUL
                    // and the two ACTUALS values have no write case above, so for them only this
                    // reread runs.
                    switch (subCommand)
                    {
                        case SUB_COMMAND.TIC_MODUL:
                        case SUB_COMMAND.TIC_MODUL_ACTUALS:
                            GetTreeStructureValues(z3.OwnerTreeStructure, cdt.constParam);
                            break;

                        case SUB_COMMAND.TEMPERATURE4W:
                        case SUB_COMMAND.TEMPERATURE4W_ACTUALS:
                            // After a TEMPERATURE4W write, the tree is reread only for gas-meter
                            // trees or for HF, NAMUR3 and EXT1 modules.
                            if (z3.OwnerTreeStructure.ConstParam.UmiBytPlynomer || Enums.In(z3.Typ, TYP.ENCODER_HF, TYP.ENCODER_NAMUR3, TYP.EXT1))
                                GetTreeStructureValues(z3.OwnerTreeStructure, cdt.constParam);
                            break;
                    }
                    break;

                case COMMAND.DOWNLOAD_FW:
                    // Any exception from a firmware download runs RemoveTunel and is stored in
                    // readData.error. It is rethrown only when RaiseException is set; otherwise
                    // the method goes on to logout, save and the result events.
                    try
                    {
                        switch (subCommand)
                        {
                            case SUB_COMMAND.NONE:
                            case SUB_COMMAND.DOWNLOAD_FW_CPU:
                                DownloadFW(inputObjects[0]);
                                break;

                            case SUB_COMMAND.DOWNLOAD_FW_CPU_CONTINUE:
                                DownloadFW(null, (Obvivo.Comms.Core.DataFabric.INFORMACEDOWNLOADU)inputObjects[0]);
                                break;

                            case SUB_COMMAND.DOWNLOAD_FW_MSP:
                                // DOWNLOAD_FW_MSP sends nothing.
                                break;

                            case SUB_COMMAND.DOWNLOAD_FW_KEYBOARD:
                                DownloadFWKeyboard(inputObjects[0]);
                                break;

                            case SUB_COMMAND.DOWNLOAD_FW_MODULE:
                                DownloadFWModule(inputObjects[0], (ZARIZENIDATA)inputObjects[1], cdt.constParam);
                                break;

                            case SUB_COMMAND.DOWNLOAD_FW_DLMS:
                                // inputObjects[0] is passed both as given and through an as cast
                                // to INFORMACEDOWNLOADU, which gives null when it is another type.
                                // inputObjects[1] must be a boxed bool.
                                GuruxDownload_Method(inputObjects[0], inputObjects[0] as Obvivo.Comms.Core.DataFabric.INFORMACEDOWNLOADU, (bool)inputObjects[1]);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        RemoveTunel();

                        readData.error = ex;
                        if (requestFactory.pelmelioIIDevice.RaiseException)
                            throw;
                    }
                    break;

                case COMMAND.READ_FACTORY_DIAGNOSTICS:
                    // The factory diagnostic archive is read only on UmiBytCORTEX devices, over
                    // the full time range, like the reset case above.
                    if (!cdt.constParam.UmiBytCORTEX)
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
                    readData = VanillaExecute(COMMAND.READ_ARCHIVE, SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI, new Cas_Od_Do { casOd = new DATETIMEFabric(Constants.MIN_TIME_VALUE), casDo = new DATETIMEFabric(Constants.MAX_TIME_VALUE) });
                    break;

                case COMMAND.REWRITE_PARAMETERS_DWNL_PARAMETERS:
                    break;

                case COMMAND.ADJUSTMENT_ANALOG:
                    // inputObjects must be [ANALOGDATA, TreeStructure, string]. When
                    // DostaveniAnalogovehoKanalu returns true, the given tree is reread and the
                    // filled string list becomes dataObject. Otherwise readData stays the
                    // parameter read from the prerequisite switches.
                    List<string> valuesToString = new List<string>();
                    if (DostaveniAnalogovehoKanalu((ANALOGDATA)inputObjects[0], subCommand, ref valuesToString, (string)inputObjects[2]))
                    {
                        GetTreeStructureValues((TreeStructure)inputObjects[1], cdt.constParam);
                        readData.dataObject = valuesToString;
                    }

                    break;

                case COMMAND.NEW_ADDRESS_TRANSMITTER:
                    // inputObjects must be [ZARIZENIDATA, uint, byte]. host.Adresa is changed
                    // before any call, so the coil commands that follow receive the host object
                    // with its new address. WRITEEEPROM is forced, then after a 500 ms pause
                    // READEEPROM, and then the tree is reread.
                    ZARIZENIDATA host = (ZARIZENIDATA)inputObjects[0];
                    host.Adresa = (byte)inputObjects[2];
                    NewAddressTransmitter(host, (uint)inputObjects[1], host.Adresa);
                    ForceSingleCoil(host, MODBUS_CODE.WRITEEEPROM);
                    Thread.Sleep(500);
                    ForceSingleCoil(host, MODBUS_CODE.READEEPROM);
                    GetTreeStructureValues(host.OwnerTreeStructure, cdt.constParam);
                    break;

                case COMMAND.READ_HW_CONFIGURATION:
                    // The HW configuration is read only when the constants report Umi_ELCOR3.
                    // Otherwise the method returns ERROR_COMMAND_NO_SUPPORT.
                    if (!cdt.constParam.Umi_ELCOR3)
                    {
                        return SilentException(readData, TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
                    }
                    readData = VanillaExecute(COMMAND.READ_HW_CONFIGURATION);
                    break;

                case COMMAND.START_CALIB_MODE:
                    readData = VanillaExecute(COMMAND.START_CALIB_MODE, subCommand, inputObjects[0]);
                    // inputObjects[0] must be a boxed byte. The message depends only on that byte:
                    // 1 reports OK, and any other value reports the NEPLATNE text, whatever the
                    // device replied.
                    if ((byte)inputObjects[0] == 1)
                    {
                        CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION, TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
                            ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_VYMENA_KALIBRACNI_JEDNOTKA) + ' ' + ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_OK)));
                    }
                    else
                    {
                        CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.INFORMATION, TYPEERRORCOMMUNICATION.TEXT_INFORMATION, null,
                            ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_VYMENA_KALIBRACNI_JEDNOTKA) + ' ' + ResourceString.GetString(IDSRESOURCE.IDSRESOURCESTRING_NEPLATNE)));
                    }
                    break;
            }

            // Logout runs only on this common path. Early returns through SilentException skip it.
            if (requestFactory.pelmelioIIDevice.AutoLogout)
            {
                Logout(command, subCommand);
            }

            // When no step has filled the constants, the device's cached ConstParam is used, so
            // the save and readData.constParam still get a value where the device holds one.
            if (cdt.constParam == null)
            {
                cdt.constParam = requestFactory.pelmelioIIDevice.ConstParam;
            }

            // The hash is computed before the save. READ_DT_ALL and READ_DT_ALL_LITE save with
            // DATA_IO, and every other command saves with READ_ONLY.
            cdt.MD5_DtFile();
            cdt.SaveToFile(string.Empty, Enums.In<COMMAND>(command, COMMAND.READ_DT_ALL, COMMAND.READ_DT_ALL_LITE) ? COMMAND_DW.DATA_IO : COMMAND_DW.READ_ONLY);

            // The saved stream always replaces any earlier memoryStream. constParam and dataObject
            // are filled only when the command's own step left them null, with the tree as the
            // fallback dataObject.
            readData.memoryStream = cdt.streamDtFile;
            if (readData.constParam == null)
                readData.constParam = cdt.constParam;

            if (readData.dataObject == null)
            {
                readData.dataObject = cdt.treeStructure;
            }

            // DATA_RECEIVED carries the stream and the full readData, then END closes the progress
            // that START opened.
            CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.DATA_RECEIVED, TYPEERRORCOMMUNICATION.NONE, readData.memoryStream, readData));
            CallOnUserRequest(new MyProgressChangedEventArgs(TYPEMESSAGE.END, TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

            return readData;
        }

        #endregion Public Methods

        /// <summary>
        /// Sets the device's HIE header from data; no bytes leave an empty header, so no security
        /// session is opened with it afterwards.
        /// </summary>
        private void AdjustHLASHLine(byte[] data)
        {
            // An empty array gives a header built from null, which the IsEmpty check in
            // ExecuteOperation relies on to skip the security session.
            requestFactory.pelmelioIIDevice.hlaviceHIE = new HlaviceHIE(data.Length > 0 ? data : null);
        }

        /// <summary>
        /// Reads the communicating modules of the tree again, with the device constants, so the tree
        /// holds what a module write left in the device.
        /// </summary>
        private void GetTreeStructureValues(TreeStructure treeStructure, SYSTEMDATAKONST constParam)
        {
            // The tree's own constants are kept when present; the given ones only fill a missing
            // value.
            treeStructure.ConstParam = treeStructure.ConstParam ?? constParam;
            // The filter matches the module pass in ExecuteOperation, but here there is no
            // termination check, no SaveModulDT and no NackException handling, so a module error
            // propagates to the caller.
            foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni())
                if (zarizeni.Attrib.KomunikujiciZarizeni && !zarizeni.Attrib.JePodsystem)
                    ReadModule(zarizeni, false);
        }

        /// <summary>
        /// CPU firmware, on the pattern of DownloadFWModule: a new download reads the constants when none
        /// are cached, the identification (its error is raised when it fails) and the image and passes the firmware gates (KompaktibilitaFW); a continued one (info
        /// given) resumes at its address. Non-empty blocks go out in loader mode, then the end command.
        /// </summary>
        private void DownloadFW(object FileDownloadSW, INFORMACEDOWNLOADU info = null)
        {
            if (info == null)
            {
                // The device's cached ConstParam is preferred, and a constants read happens only
                // when it is null.
                info = new INFORMACEDOWNLOADU { ConstParam = requestFactory.pelmelioIIDevice.ConstParam ?? VanillaExecute(COMMAND.READ_PARAMETERS_KONST).constParam };
                var id = VanillaExecute(COMMAND.READ_SW_IDENTIFICATION);
                info.identifHW = id.dataObject as IdentifikaceSW ?? throw id.error;
                new SrecFile().NactiSouborFW(info, FileDownloadSW);
                // Block addresses are set from the device's MaxDataLength and ProtocolType before
                // KompaktibilitaFW checks the image against the identification.
                info.NastavAdresy(requestFactory.pelmelioIIDevice.MaxDataLength, requestFactory.pelmelioIIDevice.ProtocolType);
                KompaktibilitaFW(info);
            }
            // JeLoader is replaced by what StartDownloadFw0D returns. A device already in loader
            // mode gets the call without arguments; otherwise the application image and
            // KdyAktivovat are passed.
            info.identifHW.JeLoader = info.identifHW.JeLoader ? StartDownloadFw0D() : StartDownloadFw0D(info.imageApp, info.KdyAktivovat);
            // Progress counts address span, so the total is the distance from the lowest to the
            // highest block address.
            progressInfo.SetTotal(info.MaximalniAdresaBloku - info.MinimalniAdresaBloku);
            while (info.AdresaDownloadu <= info.MaximalniAdresaBloku)
            {
                // Each step covers 256 address units per block. An empty block at the current
                // address sends nothing and advances 256. A run of 3 non-empty blocks is sent in
                // one DownLoadFw01 call and advances 768. The loop ends once the address passes
                // MaximalniAdresaBloku.
                int bloky = info.IsEmptyBlock(info.AdresaDownloadu) ? 0 : info.CountNonEmptyBlocks();
                if (bloky > 0)
                    DownLoadFw01(info.AdresaDownloadu, info.GetActualBlocks(bloky), info.identifHW.TypSWLoader, info.ConstParam.oem);
                info.AdresaDownloadu += (uint)(256 * Math.Max(bloky, 1));
                progressInfo.Start(info.AdresaDownloadu - info.MinimalniAdresaBloku);
            }
            // The end command with an empty array is sent only after the whole address range has
            // been walked. An exception earlier leaves it unsent and reaches the DOWNLOAD_FW catch
            // in ExecuteOperation.
            EndDownLoadFw02(new byte[0]);
            progressInfo.Finish();
        }
    }
}
