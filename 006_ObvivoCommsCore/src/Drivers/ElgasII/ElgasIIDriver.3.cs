/*
 * Dispatches one device command to the matching request method of the driver and collects the
 * outcome in a structReadData, which also carries the souborDT content object, its constant
 * parameters and the device. Many read commands also store the received data in souborDT through
 * zapisBlok under a PacketGroup key. When smartRead is set, READ_PARAMETERS_KONST and
 * READ_PARAMETERS can reuse a block already held there instead of querying the device. An
 * exception from a request is stored in returnData.error and in the driver's error field and
 * passed to Break_Operation, and it is rethrown only when the device's RaiseException is set. If
 * the executor reports termination after the switch, READ_TIME, READ_PARAMETERS_KONST and
 * READ_PARAMETERS get placeholder results, and every call that returns normally ends by raising an
 * END_VANILLA progress message.
 */
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    using System;
    using System.IO;
    using System.Text;
    using Obvivo.Comms.Core.Communication;
    using Obvivo.Comms.Core.DataFabric;
    using Obvivo.Comms.Core.DataFabric.PARAM;
    using Obvivo.Comms.Core.Drivers.ElgasII.ReadData;
    using Obvivo.Comms.Core.Logs;
    using Obvivo.Comms.Core.Protocols;

    public partial class PelmelioIIDriver : IDeviceDriver
    {
        // IDeviceDriver interface
#pragma warning disable S1104 // Fields should not have public accessibility

        public structReadData VanillaExecute(COMMAND command, SUB_COMMAND subCommand = SUB_COMMAND.NONE, Object input = null)
#pragma warning restore S1104 // Fields should not have public accessibility
        {
#pragma warning disable RCS1181 // Convert comment to documentation comment.
            #region Initialisation
            // Every zapisBlok, HeadDT and ParseStream call below acts on this one object taken
            // from the device, so a command changes the device's cached content and not just the
            // returned struct.
            DataFabric.ContentDT souborDT = requestFactory.elgasIIDevice.souborDT;
            // Filling in constParam and device up front means commands that never touch them still
            // return the cached constants and the owning device.
            structReadData returnData = new structReadData
            {
                souborDT = souborDT,
                constParam = souborDT.constParam,
                device = requestFactory.elgasIIDevice
            };
            #endregion Init
#pragma warning restore RCS1181 // Convert comment to documentation comment.
            // When the executor is already terminated, no request is sent at all and control falls
            // straight to the placeholder handling further down.
            if (!deviceCommandExecutor.IsTerminated())
            {
                try
                {
                    // An unlisted command hits the empty default and returns the struct with only
                    // its initial fields set.
                    switch (command)
                    {
                        case COMMAND.READ_TIME:
                            returnData.dataObject = ReadTime6C();

                            // The cached header is kept only when constParam exists and either the
                            // security level is still NEZNAMY or the board serial, device serial
                            // and CRC in constParam all equal the values in the device's security
                            // info. For example, a CRC mismatch with a known security level falls
                            // to the else branch.
                            if (souborDT.constParam != null && (requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti == Enums.UROVEN_BEZPECNOSTI.NEZNAMY || (souborDT.constParam.VyrobniCisloDesky == requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj?.VyrobniCisloDesky && souborDT.constParam.VyrobniCisloPristroje == requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj?.VyrobniCisloPristroje && souborDT.constParam.CRCPARAMETRU == requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj?.CRC)))
                            {
                            }
                            else
                            {
                                // Runs only when the check above fails, so that ZapisDT6C writes
                                // its block after HeadDT.
                                souborDT.HeadDT();
                            }
                            // Runs on both branches, so the time block is written whether or not
                            // the header was reset.
                            ZapisDT6C();

                            // The board serial is copied only when input is a
                            // VyrobniInformaceFabric. Because this happens after the comparison
                            // above, the new value affects the check on a later READ_TIME or the
                            // constant check in READ_PARAMETERS_KONST, not this one.
                            if (input is VyrobniInformaceFabric Identification)
                            {
                                requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky = Identification.VyrobniCisloDesky;
                            }

                            break;

                        case COMMAND.WRITE_TIME:
                            // Only element 0 of the Object[] input is used, and it must be a
                            // DATETIMEFabric or the cast throws.
                            returnData.dataObject = WriteTime69((DataFabric.DATETIMEFabric)((Object[])input)[0]

);
                            break;

                        case COMMAND.OPEN_SECURITY_SESSION:
                            OpenSecuritySesion90();
                            break;

                        case COMMAND.READ_PARAMETERS_KONST:
                            // All three conditions must hold to skip the device read: smartRead is
                            // on, the constants block is already present, and the security level
                            // is no longer NEZNAMY.
                            if (requestFactory.elgasIIDevice.smartRead && souborDT.IsGroup(PacketGroup.ReadParamConst66) && requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj.UrovenBezpecosti != Enums.UROVEN_BEZPECNOSTI.NEZNAMY)
                            {
                                // The stored block is returned as is. constParam is set again from
                                // souborDT, the same source the initialiser used.
                                returnData.memoryStream = souborDT.Get(PacketGroup.ReadParamConst66);
                                returnData.constParam = souborDT.constParam;
                            }
                            else
                            {
                                // For a device of type HODNOTYCITACU nothing is read or stored.
                                // The caller then gets the constParam from initialisation and a
                                // memoryStream this method never set.
                                if (requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj?.Typ != Enums.TYP.HODNOTYCITACU)
                                {
                                    returnData.constParam = ReadParamConst66();

                                    // The serialized stream is both returned and stored below, so
                                    // the caller and souborDT hold the same bytes.
                                    returnData.memoryStream = returnData.constParam.Serialize();
                                    // Any difference in board serial, device serial or
                                    // CRCPARAMETRU, or a missing cached constParam, counts as new
                                    // constants. For example, equal serials with a different
                                    // CRCPARAMETRU still trigger HeadDT and ZapisDT6C.
                                    if (souborDT.constParam == null || souborDT.constParam.VyrobniCisloDesky != returnData.constParam.VyrobniCisloDesky || souborDT.constParam.VyrobniCisloPristroje != returnData.constParam.VyrobniCisloPristroje || souborDT.constParam.CRCPARAMETRU != returnData.constParam.CRCPARAMETRU)
                                    {
                                        //Nove Spotřebičové vlastnosti parametrů konstant
                                        souborDT.HeadDT();

                                        ZapisDT6C();
                                    }
                                    // The constants block and station type are written after any
                                    // header reset above, so they follow HeadDT rather than come
                                    // before it.
                                    souborDT.zapisBlok(PacketGroup.ReadParamConst66, returnData.memoryStream, 0L);
                                    souborDT.zapisTyp(returnData.constParam.TypeStation);

                                    // Reparsing souborDT.streamDtFile after the writes lets the
                                    // in-memory state of souborDT reflect the blocks just stored.
                                    souborDT.ParseStream(souborDT.streamDtFile, true);
                                }
                            }
                            break;

                        case COMMAND.READ_PARAMETERS:
                            // Unlike the constants case, this cached path checks only smartRead
                            // and the presence of the block, not the security level.
                            if (requestFactory.elgasIIDevice.smartRead && souborDT.IsGroup(PacketGroup.ReadParameters60))
                            {
                                returnData.memoryStream = souborDT.Get(PacketGroup.ReadParameters60);
                                // treeStructure is whatever was last assigned to souborDT. In this
                                // method that happens on a device read, a WRITE_PARAMETERS or the
                                // terminated placeholder.
                                returnData.dataObject = souborDT.treeStructure;
                            }
                            else
                            {
                                {
                                    // The request is driven by the device's ConstParam, not by
                                    // souborDT.constParam used elsewhere in this method.
                                    ElgasIIReadParameters60Response response = ReadParameters60(requestFactory.elgasIIDevice.ConstParam);

                                    souborDT.zapisBlok(PacketGroup.ReadParameters60, response.ParamStream, 0L);
                                    // Assigning treeStructure together with the block keeps the
                                    // parsed tree and the stored bytes from the same response.
                                    souborDT.treeStructure = response.Param;

                                    returnData.memoryStream = response.ParamStream;
                                    returnData.dataObject = response.Param;
                                }
                            }
                            break;

                        case COMMAND.READ_SCADA:
                            returnData.dataObject = ReadParametersSCADA70();

                            // The result is cast to SCADA for serialization, so
                            // ReadParametersSCADA70 must return that type or the cast throws and
                            // is caught below.
                            souborDT.zapisBlok(PacketGroup.ReadParametersSCADA70, ((SCADA)returnData.dataObject).Serialize(), 0L);
                            break;

                        case COMMAND.SYNCHRON_TIME:
                            SynchronizaceCasu71((SYNCHRONIZACECASU)input);
                            break;

                        case COMMAND.READ_GROUP_PARAMETERS:
                            Object[] operands = (Object[])input;
                            // Unboxing to byte needs boxed byte values. A boxed int such as 5
                            // throws InvalidCastException here even though it would fit.
                            returnData.dataObject = ReadSkupinaParameters79((byte)operands[0], (byte)operands[1]);
                            break;

                        case COMMAND.WRITE_GROUP_PARAMETERS:
                            Object[] data = (Object[])input;
                            // As with the read, the first two elements must be boxed bytes. The
                            // third is passed on uncast.
                            returnData.dataObject = WriteSkupinaParameters77((byte)data[0], (byte)data[1], data[2]);
                            break;

                        case COMMAND.READ_STATUS:
                            returnData.dataObject = ReadStatus62();
                            break;

                        case COMMAND.WRITE_PARAMETERS:
                            // The tree is sent to the device before it is stored locally. If
                            // WriteParameters throws, the block and treeStructure below keep their
                            // previous values.
                            WriteParameters((DataFabric.PARAM.TreeStructure)input, souborDT.constParam);
                            // The written tree is stored under the ReadParameters60 group, so a
                            // later smartRead of READ_PARAMETERS returns it without asking the
                            // device.
                            souborDT.zapisBlok(PacketGroup.ReadParameters60, ((DataFabric.PARAM.TreeStructure)input).Serialize(), 0L);
                            souborDT.treeStructure = ((DataFabric.PARAM.TreeStructure)input);
                            break;

                        case COMMAND.READ_ARCHIVE:
                            // A subCommand not listed here leaves dataObject null. The
                            // MemoryStream constructor after the switch then throws, and the catch
                            // records the error.
                            switch (subCommand)
                            {
                                case SUB_COMMAND.ARCHIVDATOVY:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDATOVY, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVDENNI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDENNI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVMESICNI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVMESICNI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVBINARNI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVBINARNI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVEXTREMU:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVEXTREMU, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVRYCHLY1:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVRYCHLY1, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVRYCHLY2:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVRYCHLY2, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVUNIEVENT:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVUNIEVENT, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVUNIEVENTMTR:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVUNIEVENTMTR, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVNASTAVENI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVNASTAVENI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVSTATUSU:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVSTATUSU, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVFAKTURACNI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVFAKTURACNI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVSLOZENIPLYNU:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVSLOZENIPLYNU, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKYTOVARNI, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVDIAGNOSTICKY:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVDIAGNOSTIKA, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVVYJIMEK:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVVYJIMKA, (Cas_Od_Do)input);
                                    break;

                                case SUB_COMMAND.ARCHIVKOMUNIKACE:
                                    returnData.dataObject = ReadArchives(Enums.ARCHIVETYPE.ARCHIVKOMUNIKACE, (Cas_Od_Do)input);
                                    break;
                            }
                            // ReadArchives must return a Byte[]. Its bytes become the returned
                            // stream and dataObject is cleared, so archive callers read only
                            // memoryStream.
                            returnData.memoryStream = new MemoryStream((Byte[])returnData.dataObject);
                            returnData.dataObject = null;
                            // Archive data is stored through the single-argument zapisBlok,
                            // without a PacketGroup key.
                            souborDT.zapisBlok((Stream)returnData.memoryStream);
                            break;

                        case COMMAND.RESET_ARCHIVE:
                            switch (subCommand)
                            {
                                // Each reset maps to one fixed value for WriteCommand63, and every
                                // listed constant is a power of two.
                                case SUB_COMMAND.ARCHIVDATOVY: returnData.dataObject = WriteCommand63(4u); break;
                                case SUB_COMMAND.ARCHIVDENNI: returnData.dataObject = WriteCommand63(256u); break;
                                case SUB_COMMAND.ARCHIVMESICNI: returnData.dataObject = WriteCommand63(512u); break;
                                case SUB_COMMAND.ARCHIVBINARNI: returnData.dataObject = WriteCommand63(16u); break;
                                case SUB_COMMAND.ARCHIVEXTREMU: returnData.dataObject = WriteCommand63(1024u); break;
                                case SUB_COMMAND.ARCHIVRYCHLY1: returnData.dataObject = WriteCommand63(1u); break;
                                case SUB_COMMAND.ARCHIVRYCHLY2: returnData.dataObject = WriteCommand63(32768u); break;
                                case SUB_COMMAND.ARCHIVNASTAVENI: returnData.dataObject = WriteCommand63(2048u); break;
                                case SUB_COMMAND.ARCHIVSTATUSU: returnData.dataObject = WriteCommand63(2u); break;
                                case SUB_COMMAND.ARCHIVFAKTURACNI: returnData.dataObject = WriteCommand63(65536u); break;
                                case SUB_COMMAND.ARCHIVSLOZENIPLYNU: returnData.dataObject = WriteCommand63(131072u); break;
                                case SUB_COMMAND.ARCHIVDIAGNOSTICKY: returnData.dataObject = WriteCommand63(262144u); break;
                                case SUB_COMMAND.ARCHIVVYJIMEK: returnData.dataObject = WriteCommand63(1048576u); break;
                                case SUB_COMMAND.ARCHIVUNIEVENT: returnData.dataObject = WriteCommand63(2097152u); break;
                                case SUB_COMMAND.ARCHIVKOMUNIKACE: returnData.dataObject = WriteCommand63(524288u); break;
                                case SUB_COMMAND.ARCHIVDIAGNOSTIKYTOVARNI: returnData.dataObject = WriteCommand63(4096u); break;
                                case SUB_COMMAND.ARCHIVSTATISTIK: returnData.dataObject = WriteCommand63(4096u); break;
                                // ARCHIVSELECT passes the caller's value through unchanged, so
                                // input must be a boxed UInt32 or the unboxing throws.
                                case SUB_COMMAND.ARCHIVSELECT: returnData.dataObject = WriteCommand63((UInt32)input); break;
                                case SUB_COMMAND.RESET_SUM_STATUS: returnData.dataObject = WriteCommand63(16384u); break;
                                // Any subCommand not listed, including the default NONE, sends the
                                // same value as RESET_SUM_STATUS.
                                default: returnData.dataObject = WriteCommand63(16384u); break;
                            }

                            break;

                        case COMMAND.TEST_PRISTROJE:
                            // This reuses the same command as the archive resets, with its own
                            // value.
                            returnData.dataObject = WriteCommand63(8192u);
                            break;

                        case COMMAND.READ_MODEM_INFO:
                            ElgasIIReadModemInfo87Response ri = ReadModemInfo87();
                            // Only the registration part is returned, while the full response data
                            // is stored in souborDT.
                            returnData.dataObject = ri.Registrace;
                            souborDT.zapisBlok(PacketGroup.ReadModemInfo87, ri.Data);
                            break;

                        case COMMAND.READ_SERIALNUMBER:
                            // This and READ_HW_INFO send the same request and store it under the
                            // same group. This case returns the serialized stream, the other the
                            // object.
                            returnData.memoryStream = ReadSerialNumber92().Serialize();
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, returnData.memoryStream, 0L);
                            break;

                        case COMMAND.READ_SERIALNUMBER_PARTNER:
                            returnData.memoryStream = ReadSerialNumberPartner7F().Serialize();
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, returnData.memoryStream, 0L);
                            break;

                        case COMMAND.READ_ACTUAL_VALUES:
                            returnData.array = ReadActualValues64();
                            // The values come back in the array, and the stream written here is
                            // built from that array.
                            returnData.memoryStream = new MemoryStream(returnData.array);
                            // Storing the same stream that is returned keeps the cached
                            // ReadActualValues64 block equal to what the caller sees.
                            souborDT.zapisBlok(PacketGroup.ReadActualValues64, returnData.memoryStream, 0L);
                            break;

                        case COMMAND.WRITE_VALUES:
                            Object[] values = (Object[])input;
                            // values must hold a node, a boxed double and a TYPEVALUE, in that
                            // order. A boxed float or int in the second slot makes the Double
                            // unboxing throw.
                            WriteActualValue65(PrepareWriteActualValue((ActualNodeStructure)values[0], (Double)values[1], (ActualValueSetup.TYPEVALUE)values[2]));
                            break;

                        case COMMAND.WRITE_PASSWORDS:
                            WriteGroupPassword74((PasswordsFabric)input);
                            break;

                        case COMMAND.WRITE_PASSWORD_6E:
                            WritePassword6E((Password_ID)input);
                            break;

                        case COMMAND.WRITE_PASSWORD_6F:
                            WritePassword6F((Password_ID)input);
                            break;

                        case COMMAND.RESET:
                            ResetDevice6B();
                            break;

                        case COMMAND.HARD_RESET:
                            // The single-byte overload of WriteCommandToshiba72 is used here,
                            // whereas the byte-array overload below also takes a stream.
                            WriteCommandToshiba72((Byte)0x09);
                            break;

                        case COMMAND.CREATE_DEVICE_EXEPTION:
                            WriteFactoryCommand05(new Byte[] { 0x56 });
                            break;

                        case COMMAND.CREATE_MODEM_TUNEL:
                            WriteFactoryCommand05(new Byte[] { 0xC5 });
                            break;

                        case COMMAND.NEW_BATTERY:
                        case COMMAND.NEW_BATTERY_MODEM:
                            // Both battery commands forward the caller's byte array unchanged as
                            // the command body, with no response stream.
                            WriteCommandToshiba72((Byte[])input, (MemoryStream)null);
                            break;

                        case COMMAND.CTENI_KLICE_DSFG:
                            // The three DSfG key commands differ only in the code passed to
                            // DSFGCommand72, and each returns its result as dataObject.
                            returnData.dataObject = DSFGCommand72(0x15);
                            break;

                        case COMMAND.GENER_DSFG_KEYS:
                            returnData.dataObject = DSFGCommand72(0x16);
                            break;

                        case COMMAND.DELETE_DSFG_KEYS:
                            returnData.dataObject = DSFGCommand72(0x17);
                            break;

                        case COMMAND.INIC_DLMS:
                            WriteCommandToshiba72((Byte)0x18);
                            break;

                        case COMMAND.VOLANI:
                            // The second byte comes from Constants.TYPOKNA_number, keyed by the
                            // TYPOKNA value passed as input.
                            WriteCommandToshiba72(new Byte[] { 0x1A, Constants.TYPOKNA_number[(Enums.TYPOKNA)input] }, (MemoryStream)null);
                            break;

                        case COMMAND.SET_DEVICE_MODE:
                            // Convert.ToByte accepts any convertible value in the range 0 to 255.
                            // A boxed int 3 becomes 3, while 300 throws OverflowException, which
                            // is caught below.
                            WriteCommandToshiba72(new Byte[] { 0x02, System.Convert.ToByte(((Object[])input)[0]) }, (MemoryStream)null);
                            break;

                        case COMMAND.INIT_FTP:
                            InitFTP78((DATETIMEFabric)input);
                            break;

                        case COMMAND.READ_PASSWORD_6D:
                            returnData.dataObject = ReadPassword6D();
                            // The password is stored with SerializeOld, not Serialize, unlike the
                            // other blocks in this method.
                            souborDT.zapisBlok(PacketGroup.ReadPassword6D, ((Password_ID)returnData.dataObject).SerializeOld(), 0L);
                            break;

                        case COMMAND.READ_PASSWORDS:
                            // input is forwarded as the byte array ReadGroupPassword73 needs, and
                            // the result must be a PasswordsFabric for the serialization below.
                            returnData.dataObject = ReadGroupPassword73((Byte[])input);
                            souborDT.zapisBlok(PacketGroup.ReadGroupPassword73, ((PasswordsFabric)returnData.dataObject).Serialize(), 0L);
                            break;

                        case COMMAND.WRITE_ENCRYPTION_KEYS_76:
                            WriteEncryptionKeys76((CryptKeysFabric)input);
                            break;

                        case COMMAND.READ_HW_CONFIGURATION:
                            returnData.dataObject = ReadConfigurationModules7E();
                            souborDT.zapisBlok(PacketGroup.ReadConfigurationModules7E, ((MODULYINFO)returnData.dataObject).Serialize(), 0L);
                            break;

                        case COMMAND.READ_RAW_MEMORY:
                            returnData.dataObject = ReadRawMemory03((Byte[])input);
                            break;

                        case COMMAND.READ_SW_IDENTIFICATION:
                            returnData.dataObject = ReadVersion04();
                            break;

                        case COMMAND.READ_STACK_CRC:
                            returnData.dataObject = ReadReadStackCRC();
                            break;

                        case COMMAND.READ_UNIQUEL:
                            returnData.dataObject = ReadUNIQUEL();
                            break;

                        case COMMAND.USER_DATA_LOCK:
                            UserDataLock();
                            break;

                        case COMMAND.READ_TABLE_ADDRESS:
                            returnData.dataObject = ReadTableAddress07();
                            break;

                        case COMMAND.READ_ELCOR94:
                            returnData.dataObject = ReadParamELCOR94((Byte[])input);
                            break;

                        case COMMAND.READ_ELGAS82:
                            returnData.dataObject = InternalElgas82((Byte[])input);
                            break;

                        case COMMAND.READ_HW_INFO:
                            returnData.dataObject = ReadSerialNumber92();
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, ((VyrobniInformaceFabric)returnData.dataObject).Serialize(), 0L);
                            break;

                        case COMMAND.WRITE_HW_INFO:
                            // The board serial in the security info is updated before the write is
                            // sent, so it changes even if WriteSerialNumber6A throws.
                            requestFactory.elgasIIDevice.InformaceZabezpeceniPristroj.VyrobniCisloDesky = ((VyrobniInformaceFabric)input).VyrobniCisloDesky;

                            returnData.dataObject = WriteSerialNumber6A((DataFabric.VyrobniInformaceFabric)input);
                            // After a successful write, the header is reset and the caller's
                            // identification is stored as the ReadVyrInfo92 block. The response
                            // from the device is not what gets stored.
                            souborDT.HeadDT();
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfo92, ((VyrobniInformaceFabric)input).Serialize(), 0L);
                            break;

                        case COMMAND.WRITE_VYROBNI_CISLO:
                            returnData.dataObject = WriteFactoryIdentif7A((String)input);
                            break;

                        case COMMAND.READ_PARTNER_INFO:
                            returnData.dataObject = ReadSerialNumberPartner7F();
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, ((VyrobniInformaceFabric)returnData.dataObject).Serialize(), 0L);
                            break;

                        case COMMAND.WRITE_PARTNER_INFO:
                            returnData.dataObject = WriteSerialNumberPartner8F((DataFabric.VyrobniInformaceFabric)input);
                            // As with WRITE_HW_INFO, the input object is stored rather than the
                            // device's reply. Unlike that case, the header is not reset.
                            souborDT.zapisBlok(PacketGroup.ReadVyrInfoPartner7F, ((VyrobniInformaceFabric)input).Serialize(), 0L);
                            break;

                        case COMMAND.READ_POINT_COMPRESS:
                            returnData.dataObject = ReadPointCompress86((DataFabric.KompresibilitaJednobodova)input);
                            break;

                        case COMMAND.START_CALIB_MODE:
                            StartCalibMode8D((Byte)input);
                            break;

                        case COMMAND.DSFG_LOGIN:
                            // Both login steps run in order, and dataObject keeps only the second
                            // step's result.
                            returnData.dataObject = DSfGExecute(DSFGProtocol.Login[0]);
                            returnData.dataObject = DSfGExecute(DSFGProtocol.Login[1]);

                            break;

                        case COMMAND.DSFG_LOGOUT:
                            // Logout sends the third entry of the same Login table.
                            DSfGExecute(DSFGProtocol.Login[2]);
                            break;

                        case COMMAND.DLMS_LOGIN:
                            DLMSLogin();
                            break;

                        case COMMAND.DLMS_LOGOUT:
                            DLMSLogout();
                            break;

                        default:
                            break;
                    }
                }
                #region catches

                catch (Exception newException)
                {
                    // Setting both the result and the driver field means the terminated branch
                    // below can reuse this exception instead of creating a BREAK error.
                    returnData.error = error = newException;

                    // Break_Operation runs before any rethrow, so it is called whether or not
                    // RaiseException is set.
                    Break_Operation(newException);
                    if (requestFactory.elgasIIDevice.RaiseException)
                    {
                        throw newException;
                    }
                }
            }
            // This is checked again rather than using an else, so termination during the command
            // is also handled here once the catch has not rethrown.
            if (deviceCommandExecutor.IsTerminated())
            {
                // Any stream read before termination is replaced with an empty one, so callers
                // never get partial data.
                returnData.memoryStream = new MemoryStream();

                // An exception caught above takes priority. Only when none was recorded in the
                // driver's error field does the result get a BREAK NackException.
                returnData.error = error ?? new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                switch (command)
                {
                    case COMMAND.READ_TIME:
                        returnData.dataObject = new ElgasIIReadTimestamp6CResponse();
                        ((ElgasIIReadTimestamp6CResponse)returnData.dataObject).Build(new Byte[6]);
                        break;
                    case COMMAND.READ_PARAMETERS_KONST:
                        // A default SYSTEMDATAKONST stands in for unread constants. Its serialized
                        // form is stored after HeadDT and then parsed, as in the normal read path.
                        returnData.constParam = new DataFabric.PARAM.SYSTEMDATAKONST();
                        returnData.memoryStream = returnData.constParam.Serialize();

                        souborDT.HeadDT();

                        souborDT.zapisBlok(PacketGroup.ReadParamConst66, returnData.memoryStream, 0L);
                        souborDT.ParseStream(souborDT.streamDtFile, true);

                        break;
                    case COMMAND.READ_PARAMETERS:
                        {
                            // A 1024-byte buffer with one byte set at index 34 is parsed into a
                            // placeholder tree. That tree is returned and stored just like a tree
                            // read from the device.
                            Byte[] arr = new Byte[1024];
                            arr[34] = 0x83;
                            returnData.dataObject = new DataFabric.PARAM.TreeStructure(new MemoryStream(arr), new DataFabric.PARAM.SYSTEMDATAKONST());
                            returnData.memoryStream = ((DataFabric.PARAM.TreeStructure)returnData.dataObject).Serialize();

                            souborDT.zapisBlok(PacketGroup.ReadParameters60, returnData.memoryStream, 0L);
                            souborDT.treeStructure = ((DataFabric.PARAM.TreeStructure)returnData.dataObject);
                        }
                        break;

                    default: break;
                }
            }

            // This runs on every path that does not rethrow, including terminated calls and calls
            // that failed. Its error argument is always NONE.
            CallOnUserRequest(new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END_VANILLA, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

            #endregion

            // The returned struct always carries souborDT and device. Which of dataObject,
            // memoryStream, array and constParam are set depends on the command and on whether it
            // completed.
            return returnData;
        }
    }
}
