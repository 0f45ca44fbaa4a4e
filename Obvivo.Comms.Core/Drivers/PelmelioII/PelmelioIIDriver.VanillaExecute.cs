/*
 * Runs one device command chosen by a COMMAND value (and, for archives, a SUB_COMMAND) against the
 * PelmelioII driver and packs whatever comes back into a structReadData. Reads usually also write
 * their payload as a named block into the device's souborDT file, so a later call with smartRead
 * set can answer from that file instead of the wire. Errors are caught, stored on the result and
 * passed to Break_Operation. When the command executor reports termination, a second pass fills
 * placeholder data for a few read commands so callers still get a value of the expected shape.
 * Every path that does not rethrow ends by raising an END_VANILLA user-request event.
 */
using System;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Single entry point for all commands. The shape of input depends on command: none, a
        /// typed object, or an object[] whose slots are unboxed by position. Wrong types or too
        /// short arrays raise cast or index exceptions inside the try, so they end up on
        /// result.error rather than escaping, unless RaiseException is set.
        /// </summary>
        public structReadData VanillaExecute(COMMAND command, SUB_COMMAND subCommand = SUB_COMMAND.NONE, object input = null)
        {
            // The result starts out carrying the device's DT file, so each case can read cached
            // blocks from it and write fresh ones to it.
            structReadData result = new structReadData
            {
                souborDT = requestFactory.pelmelioIIDevice.souborDT,
            };
            // Defaults to the constants already cached in the file; READ_PARAMETERS_KONST replaces
            // this when it reads live from the device.
            result.constParam = result.souborDT.constParam;
            result.device = requestFactory.pelmelioIIDevice;
            // When the executor is already terminated, nothing is sent and the placeholder pass
            // further down supplies the result.
            if (!deviceCommandExecutor.IsTerminated())
            {
                try
                {
                    switch (command)
                    {
                        case COMMAND.READ_TIME:
                            // The timestamp reply is returned as is; the remaining steps in this
                            // case only keep the DT file in line with the device's identity.
                            var readTimestamp6CResponse = ReadTimestamp6C_();
                            result.dataObject = readTimestamp6CResponse;
                            // Rebuilds the file head when no constants are cached, or when the
                            // security level is known and the cached board serial, device serial
                            // or parameter CRC differs from the security info. Example: cached CRC
                            // 0x1234 against a reported 0x1235 triggers HeadDT; with level NEZNAMY
                            // the head stays unless constParam is null.
                            if (result.souborDT.constParam == null
                                || (!(requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti == Enums.UROVEN_BEZPECNOSTI.NEZNAMY)
                                    && ((result.souborDT.constParam.VyrobniCisloDesky != requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj?.VyrobniCisloDesky)
                                    || (result.souborDT.constParam.VyrobniCisloPristroje != requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj?.VyrobniCisloPristroje)
                                    || (result.souborDT.constParam.CRCPARAMETRU != requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj?.CRC)))
                                )
                            {
                                result.souborDT.HeadDT();
                            }
                            // Runs on every READ_TIME, whether or not the head was rebuilt.
                            SaveModulVarioKlient();
                            // The board serial supplied by the caller is copied only after the
                            // comparison above, so it affects the next READ_TIME check, not this
                            // one.
                            if (input is VyrobniInformaceFabric)
                            {
                                requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky = ((VyrobniInformaceFabric)input).VyrobniCisloDesky;
                            }

                            break;
                        case COMMAND.WRITE_TIME:
                            // Input must be an object[] whose first slot holds a DATETIMEFabric;
                            // other slots are ignored.
                            result.dataObject = WriteTime69((DATETIMEFabric)((object[])input)[0]);
                            break;
                        case COMMAND.OPEN_SECURITY_SESSION:
                            OpenSecuritySessionF07E();
                            break;
                        case COMMAND.READ_PARAMETERS_KONST:
                            // Cache path: used only when smartRead is on, the file already holds a
                            // ReadParamConst66 block and the security level is known. No request
                            // is sent, and the constants come from the file.
                            if (requestFactory.pelmelioIIDevice.smartRead
                                && result.souborDT.IsGroup(PacketGroup.ReadParamConst66)
                                && !(requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti == Enums.UROVEN_BEZPECNOSTI.NEZNAMY))
                            {
                                result.memoryStream = result.souborDT.Get(PacketGroup.ReadParamConst66);
                                result.constParam = result.souborDT.constParam;
                                break;
                            }
                            // For devices of type HODNOTYCITACU nothing is read, and the result
                            // keeps the constants taken from the file when it was built.
                            if (requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ != Enums.TYP.HODNOTYCITACU)
                            {
                                result.constParam = ReadParamConst66();
                                // The serialized constants become both the returned stream and the
                                // block written to the file below.
                                result.memoryStream = result.constParam.Serialize();
                                // jde o jiný překladač
                                if ((result.souborDT.constParam == null)
                                    || ((result.souborDT.constParam.VyrobniCisloDesky != result.constParam.VyrobniCisloDesky) || (result.souborDT.constParam.VyrobniCisloPristroje != result.constParam.VyrobniCisloPristroje))
                                    || (result.souborDT.constParam.CRCPARAMETRU != result.constParam.CRCPARAMETRU))
                                {
                                    // A different board serial, device serial or parameter CRC
                                    // means the file belongs to another configuration, so its head
                                    // is rebuilt and the client module saved before the new block
                                    // goes in.
                                    result.souborDT.HeadDT();
                                    SaveModulVarioKlient();
                                }
                                // The block and station type must be written before ParseStream,
                                // because parsing reads the file's stream back and would otherwise
                                // miss the fresh constants.
                                result.souborDT.zapisBlok(PacketGroup.ReadParamConst66, result.memoryStream);
                                result.souborDT.zapisTyp(result.constParam.TypeStation);
                                result.souborDT.ParseStream(result.souborDT.streamDtFile, true);
                            }
                            break;
                        case COMMAND.READ_PARAMETERS:
                            // Unlike the constants, cached parameters are reused without checking
                            // the security level; the tree already parsed into the file is
                            // returned alongside the raw block.
                            if (requestFactory.pelmelioIIDevice.smartRead
                                && result.souborDT.IsGroup(PacketGroup.ReadParameters60))
                            {
                                result.memoryStream = result.souborDT.Get(PacketGroup.ReadParameters60);
                                result.dataObject = result.souborDT.treeStructure;
                                break;
                            }
                            // Decoding uses the device's own ConstParam rather than
                            // result.constParam.
                            var readParamResponse = ReadParameters60(requestFactory.pelmelioIIDevice.ConstParam);
                            // The raw stream is stored and the parsed tree cached on the file, so
                            // a later smartRead call returns both without another request.
                            result.souborDT.zapisBlok(PacketGroup.ReadParameters60, readParamResponse.ParamStream);
                            result.souborDT.treeStructure = readParamResponse.Param;
                            result.memoryStream = readParamResponse.ParamStream;
                            result.dataObject = readParamResponse.Param;
                            break;
                        case COMMAND.READ_SCADA:
                            result.dataObject = ReadParametersSCADA70();
                            // The SCADA object is returned and its serialized form is also stored
                            // under the ReadParametersSCADA70 group.
                            result.souborDT.zapisBlok(PacketGroup.ReadParametersSCADA70, ((SCADA)result.dataObject).Serialize());
                            break;
                        case COMMAND.SYNCHRON_TIME:
                            PelmelioIISynchroTime71((SYNCHRONIZACECASU)input);
                            break;
                        case COMMAND.READ_GROUP_PARAMETERS:
                            // Input is an object[] of at least two boxed bytes; a boxed int in
                            // either slot fails the unboxing with InvalidCastException.
                            var nacteneObjekty = (object[])input;
                            result.dataObject = PelmelioIIReadSkupinaParameters79((byte)nacteneObjekty[0], (byte)nacteneObjekty[1]);
                            break;
                        case COMMAND.WRITE_GROUP_PARAMETERS:
                            var zapisovaneObjekty = (object[])input;
                            // A third slot carries the value to write and is passed on without a
                            // cast.
                            result.dataObject = PelmelioIIWriteSkupinaParameters79((byte)zapisovaneObjekty[0], (byte)zapisovaneObjekty[1], zapisovaneObjekty[2]);
                            break;
                        case COMMAND.READ_STATUS:
                            result.dataObject = PelmelioIIReadStatus62();
                            break;
                        case COMMAND.WRITE_PARAMETERS:
                            // Written against the constants cached in the file. Only after the
                            // write returns does the cached ReadParameters60 block and tree take
                            // the new values, so a failed write leaves the cache as it was.
                            WriteParameters((TreeStructure)input, result.souborDT.constParam);
                            result.souborDT.zapisBlok(PacketGroup.ReadParameters60, ((TreeStructure)input).Serialize());
                            result.souborDT.treeStructure = (TreeStructure)input;
                            break;
                        case COMMAND.READ_ARCHIVE:
                            // Each archive sub-command maps to its archive type of the same name,
                            // except ARCHIVDIAGNOSTICKY, which reads ARCHIVDIAGNOSTIKA, and
                            // ARCHIVVYJIMEK, which reads ARCHIVVYJIMKA. Input must be a Cas_Od_Do
                            // time range.
                            switch (subCommand)
                            {
                                case SUB_COMMAND.ARCHIVDATOVY: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDATOVY, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVDENNI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDENNI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVMESICNI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVMESICNI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVBINARNI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVBINARNI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVEXTREMU: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVEXTREMU, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVRYCHLY1: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVRYCHLY1, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVRYCHLY2: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVRYCHLY2, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVUNIEVENT: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVUNIEVENT, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVUNIEVENTMTR: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVNASTAVENI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVNASTAVENI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVSTATUSU: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVSTATUSU, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVFAKTURACNI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVFAKTURACNI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVSLOZENIPLYNU: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVDIAGNOSTICKY: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVVYJIMEK: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVVYJIMKA, (Cas_Od_Do)input); break;
                                case SUB_COMMAND.ARCHIVKOMUNIKACE: result.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE, (Cas_Od_Do)input); break;
                            }
                            // The archive read returns raw bytes; they are moved into memoryStream
                            // and dataObject is cleared, so callers read archives from the stream
                            // only.
                            result.memoryStream = new System.IO.MemoryStream((byte[])result.dataObject);
                            result.dataObject = null;
                            // This overload of zapisBlok takes no PacketGroup.
                            result.souborDT.zapisBlok(result.memoryStream);
                            break;
                        case COMMAND.RESET_ARCHIVE:
                            // Sub-commands map to reset codes of the same name, with two shared
                            // branches below. ARCHIVUNIEVENTMTR and NONE have no case of their
                            // own, so they fall to the default.
                            switch (subCommand)
                            {
                                case SUB_COMMAND.ARCHIVDATOVY: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_DATOVY)); break;
                                case SUB_COMMAND.ARCHIVDENNI: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_DENNI)); break;
                                case SUB_COMMAND.ARCHIVMESICNI: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_MESICNI)); break;
                                case SUB_COMMAND.ARCHIVBINARNI: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_BINARNI)); break;
                                case SUB_COMMAND.ARCHIVEXTREMU: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_EXTREMU)); break;
                                case SUB_COMMAND.ARCHIVRYCHLY1: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_RYCHLY_1)); break;
                                case SUB_COMMAND.ARCHIVRYCHLY2: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_RYCHLY_2)); break;
                                case SUB_COMMAND.ARCHIVNASTAVENI: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_NASTAVENI)); break;
                                case SUB_COMMAND.ARCHIVSTATUSU: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_STATUSU)); break;
                                case SUB_COMMAND.ARCHIVFAKTURACNI: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_FAKTURACNI)); break;
                                case SUB_COMMAND.ARCHIVSLOZENIPLYNU: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_SLOZENIPLYNU)); break;
                                case SUB_COMMAND.ARCHIVDIAGNOSTICKY: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_DIAGNOSTIK)); break;
                                case SUB_COMMAND.ARCHIVVYJIMEK: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_VYJIMEK)); break;
                                case SUB_COMMAND.ARCHIVUNIEVENT: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_UNIEVENT)); break;
                                case SUB_COMMAND.ARCHIVKOMUNIKACE: result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_KOMUNIKACE)); break;
                                // The factory diagnostics archive and the statistics archive are
                                // both cleared with the ARCHIV_STATISTIK code.
                                case SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI:
                                case SUB_COMMAND.ARCHIVSTATISTIK:
                                    result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.ARCHIV_STATISTIK)); break;
                                case SUB_COMMAND.RESET_SUM_STATUS:
                                // Any unlisted sub-command resets the summary status; with the
                                // default parameter NONE, RESET_ARCHIVE therefore sends
                                // RESET_SUM_STATUS.
                                default:
                                    result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.RESET_SUM_STATUS)); break;
                                case SUB_COMMAND.ARCHIVSELECT:
                                    // The caller picks the raw code; input must be a boxed uint,
                                    // since a boxed int fails to unbox here.
                                    result.dataObject = PelmelioIIWriteCommand63(((uint)input)); break;
                            }
                            break;
                        case COMMAND.TEST_PRISTROJE:
                            // The same write command that performs resets, here with the
                            // device-test code.
                            result.dataObject = PelmelioIIWriteCommand63(((int)Enums.RESET.TEST_PRISTROJE));
                            break;
                        case COMMAND.READ_MODEM_INFO:
                            var modemInfo = PelmelioIIReadModemInfoResponse87();
                            // Only the registration part is returned; the full modem reply is
                            // stored in the file under ReadModemInfo87.
                            result.dataObject = modemInfo.Registrace;
                            result.souborDT.zapisBlok(PacketGroup.ReadModemInfo87, modemInfo.Data);
                            break;
                        case COMMAND.READ_SERIALNUMBER:
                            // The same read as READ_HW_INFO, but this case returns the serialized
                            // stream rather than the object. Both store the block under
                            // ReadVyrInfo92.
                            result.memoryStream = ReadVyrInfo92().Serialize();
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, result.memoryStream);
                            break;
                        case COMMAND.READ_SERIALNUMBER_PARTNER:
                            // Partner counterpart of READ_SERIALNUMBER; it returns the stream and
                            // stores it under ReadVyrInfoPartner7F.
                            result.memoryStream = ReadVyrInfoPartner7F().Serialize();
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, result.memoryStream);
                            break;
                        case COMMAND.READ_ACTUAL_VALUES:
                            // The raw value array is both returned and stored in the file
                            // unchanged.
                            result.array = _getActualValues();
                            result.souborDT.zapisBlok(PacketGroup.ReadActualValues64, result.array);
                            break;
                        case COMMAND.WRITE_VALUES:
                            // Input is an object[] of node, boxed double and value type, in that
                            // order; PrepareWriteActualValue builds the request from them before
                            // it is sent.
                            var acvalues = (object[])input;
                            _WriteActVal(PrepareWriteActualValue((ActualNodeStructure)acvalues[0], (Double)acvalues[1], (ActualValueSetup.TYPEVALUE)acvalues[2]));
                            break;
                        case COMMAND.WRITE_PASSWORDS:
                            PelmelioIIWriteGroupPasswordResponse74((Obvivo.Comms.Core.DataFabric.PasswordsFabric)input);
                            break;
                        case COMMAND.WRITE_PASSWORD_6E:
                            PelmelioIIWritePasswordResponse6E((Obvivo.Comms.Core.DataFabric.Password_ID)input);
                            break;
                        case COMMAND.WRITE_PASSWORD_6F:
                            PelmelioIIWritePasswordReadResponse6F((Obvivo.Comms.Core.DataFabric.Password_ID)input);
                            break;
                        case COMMAND.RESET:
                            ResetDevice6B();
                            break;
                        case COMMAND.HARD_RESET:
                            // Each case in this group sends one 72 command; they differ only in
                            // the fixed byte payload. None of them sets dataObject.
                            PelmelioIIWriteCommandToshiba72Response((byte)9);
                            break;

                        case COMMAND.CREATE_DEVICE_EXEPTION:
                            PelmelioIIWriteCommandToshiba72Response(new byte[] { 86 }, null);
                            break;
                        case COMMAND.CREATE_MODEM_TUNEL:
                            PelmelioIIWriteCommandToshiba72Response(new byte[] { 197 }, null);
                            break;
                        case COMMAND.NEW_BATTERY:
                        case COMMAND.NEW_BATTERY_MODEM:
                            // The caller supplies the full byte payload for both battery commands.
                            PelmelioIIWriteCommandToshiba72Response((byte[])input, null);
                            break;

                        case COMMAND.CTENI_KLICE_DSFG:
                            // The three DSFG key commands differ only in the code they pass, and
                            // each returns the device's reply in dataObject.
                            result.dataObject = DSFGCommand72(21);
                            break;
                        case COMMAND.GENER_DSFG_KEYS:
                            result.dataObject = DSFGCommand72(22);
                            break;
                        case COMMAND.DELETE_DSFG_KEYS:
                            result.dataObject = DSFGCommand72(23);
                            break;
                        case COMMAND.INIC_DLMS:
                            PelmelioIIWriteCommandToshiba72Response(24);
                            break;
                        case COMMAND.VOLANI:
                            // Input must be an Enums.TYPOKNA value; the table translates it into
                            // the byte sent after 26.
                            PelmelioIIWriteCommandToshiba72Response(new byte[] { 26, Constants.TYPOKNA_number[(Enums.TYPOKNA)input] }, null);
                            break;
                        case COMMAND.SET_DEVICE_MODE:
                            // Convert.ToByte accepts any convertible first slot, but a value
                            // outside 0 to 255 throws OverflowException, which the catch below
                            // records.
                            byte[] in74 = new byte[2] { 2, Convert.ToByte(((object[])input)[0]) };
                            PelmelioIIWriteCommandToshiba72Response(in74, null);
                            break;
                        case COMMAND.INIT_FTP:
                            InitFTP78((DATETIMEFabric)input);
                            break;

                        // These commands are accepted but send nothing and leave the result
                        // without data.
                        case COMMAND.MODEM_SMS:
                            break;
                        case COMMAND.MODEM_SMS_DELETE:
                            break;
                        case COMMAND.CTR_EN:
                            break;
                        case COMMAND.READ_PASSWORD_6D:
                            result.dataObject = PelmelioIIReadPasswordResponse6D();
                            // The password record is stored in the file in its older serialized
                            // form.
                            result.souborDT.zapisBlok(PacketGroup.ReadPassword6D, ((Password_ID)result.dataObject).SerializeOld());
                            break;
                        case COMMAND.READ_PASSWORDS:
                            // Input is a byte array passed through to the group password read; the
                            // returned set is serialized into ReadGroupPassword73.
                            result.dataObject = PelmelioIIReadGroupPasswordResponse73((byte[])input);
                            result.souborDT.zapisBlok(PacketGroup.ReadGroupPassword73, ((PasswordsFabric)result.dataObject).Serialize());
                            break;
                        case COMMAND.WRITE_ENCRYPTION_KEYS_76:
                            PelmelioIIWriteEncriptionKeys76Response((CryptKeysFabric)input);
                            break;
                        case COMMAND.READ_HW_CONFIGURATION:
                            result.dataObject = ReadConfigurationModules7E();
                            // The module list is returned and also stored under
                            // ReadConfigurationModules7E.
                            result.souborDT.zapisBlok(PacketGroup.ReadConfigurationModules7E, ((MODULYINFO)result.dataObject).Serialize());
                            break;
                        case COMMAND.READ_RAW_MEMORY:
                            // The cases from here to READ_PELMELIO82 return the device reply in
                            // dataObject and write nothing to the file.
                            result.dataObject = ReadRawMemory03((byte[])input);
                            break;
                        case COMMAND.READ_SW_IDENTIFICATION:
                            result.dataObject = ReadVersion04();
                            break;
                        case COMMAND.READ_STACK_CRC:
                            result.dataObject = ReadStackCRC06();
                            break;
                        case COMMAND.READ_UNIQUEL:
                            result.dataObject = ReadUNIQUEL08();
                            break;
                        case COMMAND.USER_DATA_LOCK:
                            WriteLockCode09();
                            break;
                        case COMMAND.READ_TABLE_ADDRESS:
                            result.dataObject = ReadTableAddress07();
                            break;
                        case COMMAND.READ_ELCOR94:
                            result.dataObject = ReadElcor94((byte[])input);
                            break;
                        case COMMAND.READ_PELMELIO82:
                            result.dataObject = PelmelioIIInternalPelmelioResponse82((byte[])input);
                            break;
                        case COMMAND.READ_HW_INFO:
                            result.dataObject = ReadVyrInfo92();
                            // Returns the object form of the production info, unlike
                            // READ_SERIALNUMBER, and stores the same block.
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, ((VyrobniInformaceFabric)result.dataObject).Serialize());
                            break;
                        case COMMAND.WRITE_HW_INFO:
                            // The board serial is copied into the security info before the write,
                            // so it is updated even if WriteVyrInfo6A throws.
                            requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky = ((VyrobniInformaceFabric)input).VyrobniCisloDesky;
                            result.dataObject = WriteVyrInfo6A((VyrobniInformaceFabric)input);
                            // After the write the file head is rebuilt and the new production info
                            // stored as if it had just been read, so the cache matches what was
                            // sent.
                            result.souborDT.HeadDT();
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, ((VyrobniInformaceFabric)input).Serialize());
                            break;
                        case COMMAND.WRITE_VYROBNI_CISLO:
                            // Input must be the serial as a string.
                            result.dataObject = WriteFactoryIdentif7A((string)input);
                            break;
                        case COMMAND.READ_PARTNER_INFO:
                            result.dataObject = ReadVyrInfoPartner7F();
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, ((VyrobniInformaceFabric)result.dataObject).Serialize());
                            break;
                        case COMMAND.WRITE_PARTNER_INFO:
                            result.dataObject = WriteVyrInfoPartner8F((VyrobniInformaceFabric)input);
                            // The caller's object, not the device reply, is stored as the cached
                            // partner block.
                            result.souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, ((VyrobniInformaceFabric)input).Serialize());
                            break;
                        case COMMAND.READ_POINT_COMPRESS:
                            result.dataObject = ReadPointCompress86((KompresibilitaJednobodova)input);
                            break;
                        case COMMAND.START_CALIB_MODE:
                            // Input must be a boxed byte.
                            StartCalibrationMode((byte)input);
                            break;
                        case COMMAND.DSFG_LOGIN:
                            // Both login steps are sent in order; dataObject ends up holding the
                            // reply to the second.
                            result.dataObject = DSFG_Mereni(Protocols.DSFGProtocol.Login[0]);
                            result.dataObject = DSFG_Mereni(Protocols.DSFGProtocol.Login[1]);
                            break;
                        case COMMAND.DSFG_LOGOUT:
                            DSFG_Mereni(Protocols.DSFGProtocol.Login[2]);
                            break;
                        case COMMAND.DLMS_LOGIN:
                            DlmsAssociate();
                            break;
                        case COMMAND.DLMS_LOGOUT:
                            DlmsRelease();
                            break;
                        // These commands have no action in this dispatcher and return the result
                        // untouched.
                        case COMMAND.READ_PARAMETERS_MODULE: break;
                        case COMMAND.READ_PARAMETERS_ACTUAL_VALUES: break;
                        case COMMAND.DOWNLOAD_FW: break;
                        case COMMAND.RESET_ARCHIVES_ALL: break;
                        case COMMAND.RESET_ARCHIVES_SOME: break;
                        case COMMAND.TEST: break;
                        case COMMAND.RESET_SUM_STATUS: break;
                        case COMMAND.EXCHANGE_ENCODER: break;
                        case COMMAND.WRITE_EEPROM_TRANSMITTER: break;
                        case COMMAND.DOWNLOAD_FW_MSP: break;
                        case COMMAND.READ_FACTORY_DIAGNOSTICS: break;
                        case COMMAND.RESET_FACTORY_DIAGNOSTICS: break;
                        case COMMAND.READ_NONE: break;
                        case COMMAND.REWRITE_PARAMETERS_SPECIAL_OPERATION: break;
                        case COMMAND.REWRITE_PARAMETERS_DWNL_PARAMETERS: break;
                        case COMMAND.ADJUSTMENT_ANALOG: break;
                        case COMMAND.DOWNLOAD_FW_MODULE: break;
                        case COMMAND.JOCHEC_TEST_COMMAND: break;
                        case COMMAND.NEW_ADDRESS_TRANSMITTER: break;
                        case COMMAND.EXCHANGE_ENCODER2: break;
                        case COMMAND.READ_DT_ALL: break;
                        case COMMAND.READ_PARAM_DATCOM_OLD: break;
                        case COMMAND.READ_DEVICES: break;


                    }

                }
                catch (Exception ex)
                {
                    // The exception is kept on the driver as well as on the result, so the
                    // termination pass below can report it.
                    lastException = ex;
                    result.error = ex;
                    // Break_Operation runs before any rethrow.
                    Break_Operation(ex);
                    if (requestFactory.pelmelioIIDevice.RaiseException)
                    {
                        // With RaiseException set the error propagates to the caller and the
                        // END_VANILLA event below is not raised.
                        throw ex;
                    }
                }
            }
            // Checked again after the dispatch, so this pass also runs when termination happened
            // during the command, not only when it was in force beforehand.
            if (deviceCommandExecutor.IsTerminated())
            {
                // Every terminated call returns an empty stream instead of null, including
                // commands with no placeholder below.
                result.memoryStream = new System.IO.MemoryStream();
                // The field lastException is not cleared in this method, so the reported error is
                // whichever exception it last recorded; with none, a BREAK NackException is used.
                result.error = lastException != null ? lastException : new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

                switch (command)
                {
                    case COMMAND.READ_TIME:
                        // A reply built from six zero bytes stands in for the timestamp, so
                        // READ_TIME callers still receive that response type.
                        result.dataObject = new PelmelioIIReadTimestamp6CResponse();
                        ((PelmelioIIReadTimestamp6CResponse)result.dataObject).Build(new byte[6]);
                        break;
                    case COMMAND.READ_PARAMETERS_KONST:
                        // Empty constants are written and parsed exactly as a live read would,
                        // leaving the file with a fresh head and a ReadParamConst66 block.
                        result.constParam = new SYSTEMDATAKONST();
                        result.memoryStream = result.constParam.Serialize();
                        result.souborDT.HeadDT();
                        result.souborDT.zapisBlok(PacketGroup.ReadParamConst66, result.memoryStream);
                        result.souborDT.ParseStream(result.souborDT.streamDtFile, true);
                        break;
                    case COMMAND.READ_PARAMETERS:
                        // A fixed 1024-byte buffer, zero except for one byte, is decoded against
                        // empty constants so the caller gets a TreeStructure and the file gets a
                        // ReadParameters60 block.
                        var readParams60Response = new byte[1024];
                        readParams60Response[34] = 131;
                        result.dataObject = new TreeStructure(new System.IO.MemoryStream(readParams60Response), new SYSTEMDATAKONST());
                        result.memoryStream = ((TreeStructure)result.dataObject).Serialize();
                        result.souborDT.zapisBlok(PacketGroup.ReadParameters60, result.memoryStream);
                        // The cached tree is replaced too, so a smartRead after termination
                        // returns this placeholder.
                        result.souborDT.treeStructure = (TreeStructure)result.dataObject;
                        break;
                    // All other commands keep only the empty stream and error set above.
                    case COMMAND.READ_ARCHIVE: break;
                    case COMMAND.RESET_ARCHIVE: break;
                    case COMMAND.TEST_PRISTROJE: break;
                    case COMMAND.READ_MODEM_INFO: break;
                    case COMMAND.READ_SERIALNUMBER: break;
                    case COMMAND.READ_SERIALNUMBER_PARTNER: break;
                    case COMMAND.READ_ACTUAL_VALUES: break;
                    case COMMAND.WRITE_VALUES: break;
                    case COMMAND.WRITE_PASSWORDS: break;
                    case COMMAND.WRITE_PASSWORD_6E: break;
                    case COMMAND.WRITE_PASSWORD_6F: break;
                    case COMMAND.OPEN_SECURITY_SESSION: break;
                    case COMMAND.RESET: break;
                    case COMMAND.HARD_RESET: break;
                    case COMMAND.CREATE_DEVICE_EXEPTION: break;
                    case COMMAND.CREATE_MODEM_TUNEL: break;
                    case COMMAND.NEW_BATTERY: break;
                    case COMMAND.NEW_BATTERY_MODEM: break;


                    case COMMAND.CTENI_KLICE_DSFG: break;
                    case COMMAND.GENER_DSFG_KEYS: break;
                    case COMMAND.DELETE_DSFG_KEYS: break;
                    case COMMAND.INIC_DLMS: break;
                    case COMMAND.VOLANI: break;
                    case COMMAND.SET_DEVICE_MODE: break;
                    case COMMAND.INIT_FTP: break;
                    case COMMAND.MODEM_SMS: break;
                    case COMMAND.MODEM_SMS_DELETE: break;
                    case COMMAND.CTR_EN: break;
                    case COMMAND.READ_PASSWORD_6D: break;
                    case COMMAND.READ_PASSWORDS: break;
                    case COMMAND.WRITE_ENCRYPTION_KEYS_76: break;
                    case COMMAND.READ_HW_CONFIGURATION: break;
                    case COMMAND.READ_RAW_MEMORY: break;
                    case COMMAND.READ_SW_IDENTIFICATION: break;
                    case COMMAND.READ_STACK_CRC: break;
                    case COMMAND.READ_UNIQUEL: break;
                    case COMMAND.USER_DATA_LOCK: break;
                    case COMMAND.READ_TABLE_ADDRESS: break;
                    case COMMAND.READ_ELCOR94: break;
                    case COMMAND.READ_PELMELIO82: break;
                    case COMMAND.READ_HW_INFO: break;
                    case COMMAND.WRITE_HW_INFO: break;
                    case COMMAND.WRITE_VYROBNI_CISLO: break;
                    case COMMAND.READ_PARTNER_INFO: break;
                    case COMMAND.WRITE_PARTNER_INFO: break;
                    case COMMAND.READ_POINT_COMPRESS: break;
                    case COMMAND.START_CALIB_MODE: break;
                    case COMMAND.DSFG_LOGIN: break;
                    case COMMAND.DSFG_LOGOUT: break;
                    case COMMAND.DLMS_LOGIN: break;
                    case COMMAND.DLMS_LOGOUT: break;
                    case COMMAND.READ_PARAMETERS_MODULE: break;
                    case COMMAND.READ_PARAMETERS_ACTUAL_VALUES: break;
                    case COMMAND.DOWNLOAD_FW: break;
                    case COMMAND.RESET_ARCHIVES_ALL: break;
                    case COMMAND.RESET_ARCHIVES_SOME: break;
                    case COMMAND.TEST: break;
                    case COMMAND.RESET_SUM_STATUS: break;
                    case COMMAND.EXCHANGE_ENCODER: break;
                    case COMMAND.WRITE_EEPROM_TRANSMITTER: break;
                    case COMMAND.DOWNLOAD_FW_MSP: break;
                    case COMMAND.READ_FACTORY_DIAGNOSTICS: break;
                    case COMMAND.RESET_FACTORY_DIAGNOSTICS: break;
                    case COMMAND.READ_NONE: break;
                    case COMMAND.REWRITE_PARAMETERS_SPECIAL_OPERATION: break;
                    case COMMAND.REWRITE_PARAMETERS_DWNL_PARAMETERS: break;
                    case COMMAND.ADJUSTMENT_ANALOG: break;
                    case COMMAND.DOWNLOAD_FW_MODULE: break;
                    case COMMAND.JOCHEC_TEST_COMMAND: break;
                    case COMMAND.NEW_ADDRESS_TRANSMITTER: break;
                    case COMMAND.EXCHANGE_ENCODER2: break;
                    case COMMAND.READ_DT_ALL: break;
                    case COMMAND.READ_PARAM_DATCOM_OLD: break;
                    case COMMAND.READ_DEVICES: break;
                }
            }
            // Raised on every return, with error type NONE even when result.error is set; callers
            // must inspect the result for failures.
            CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END_VANILLA, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));
            return result;
        }

        /// <summary>
        /// Group 0x94 is not in PacketGroup and the repo has no code for it: the command is refused
        /// as unsupported.
        /// </summary>
        private byte[] ReadElcor94(byte[] data)
        {
            // Thrown inside VanillaExecute's try, so READ_ELCOR94 records this as result.error and
            // calls Break_Operation, and rethrows it only when RaiseException is set.
            throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT);
        }
    }
}
