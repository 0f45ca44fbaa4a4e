/*
 * Decides whether a device's reply to a request signals a communication error, and checks that the
 * reply belongs to the request. Build resets Code and Description to NONE, then, when the packet
 * group and reply length call for it, runs GetTypeError on the reply bytes. GetTypeError maps a
 * one-byte status, an empty reply, or group-specific bytes to an error value kept in the TypeError
 * field, which carries over between calls. CheckRequestResponseData is called separately with both
 * buffers and throws if the reply echoes different identifiers or a Modbus reply does not match
 * its request.
 */
using System;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Drivers
{
    /// <summary>
    /// Holds the last decoded error for one packet group; the group comes from the constructor and
    /// can be changed through the property.
    /// </summary>
    internal class Nack : INack, IBuildableObject
    {
        /// <summary>
        /// Shared by Build, GetTypeError and CheckRequestResponseData; a CHYBAKONTROLYPARAMETRU
        /// value here survives later GetTypeError calls, while any other value is reset to NONE at
        /// the start of each call.
        /// </summary>
        private Enums.TYPEERRORCOMMUNICATION TypeError;

        public PacketGroup PacketGroup { get; set; }

        public Enums.TYPEERRORCOMMUNICATION Code { get; set; }

        /// <summary>
        /// Set only by Build and by the Modbus branch of CheckRequestResponseData, always from
        /// ResourceString.CommError for the current Code.
        /// </summary>
        public string Description { get; private set; }

        public string TypChybyKomunikaceDoplneni { get; set; }

        public Nack(PacketGroup packetGroup)
        {
            PacketGroup = packetGroup;
        }

        public override string ToString()
        {
            // Uses the group's enum name.
            return Code.ToString() + ", " + PacketGroup.ToString() + ", " + Description;
        }

        public void Build(byte[] buildData)
        {
            // Resets the public result first, so a reply that yields no error, or
            // RECEIVED_YET_NO_EXECUTED, leaves Code at NONE.
            Code = Enums.TYPEERRORCOMMUNICATION.NONE;
            Description = ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.NONE, null);

            bool checkError;
            switch (PacketGroup)
            {
                // For these two groups, only a one-byte reply is decoded; longer replies skip
                // GetTypeError.
                case PacketGroup.ReadStatus62:
                case PacketGroup.WriteCommand63:
                    checkError = buildData.Length == 1;
                    break;
                case PacketGroup.ReadParameters60:
                case PacketGroup.WriteParameters61:
                case PacketGroup.ReadActualValues64:
                case PacketGroup.WriteActualValue65:
                case PacketGroup.ReadParamConst66:
                case PacketGroup.ReadArchives67:
                case PacketGroup.ReadArchives68:
                case PacketGroup.WriteTime69:
                case PacketGroup.WriteVyrInfo6A:
                case PacketGroup.ResetDevice6B:
                case PacketGroup.ReadTime6C:
                case PacketGroup.ReadPassword6D:
                case PacketGroup.WritePassword6E:
                case PacketGroup.WritePasswordRead6F:
                case PacketGroup.ReadParametersSCADA70:
                case PacketGroup.SynchronTime71:
                case PacketGroup.WriteCommandToshiba72:
                case PacketGroup.ReadGroupPassword73:
                case PacketGroup.WriteGroupPassword74:
                case PacketGroup.RemoteDownload75:
                case PacketGroup.WriteEncryptKeys76:
                case PacketGroup.WriteSkupinaParameters77:
                case PacketGroup.InitFTP78:
                case PacketGroup.ReadArchives7B:
                case PacketGroup.ReadArchives7C:
                case PacketGroup.ReadArchives7D:
                case PacketGroup.InternalModbus80:
                case PacketGroup.InternalPelmelio1_81:
                case PacketGroup.InternalPelmelio82:
                case PacketGroup.uElcor83:
                case PacketGroup.DownloadFWKeyboard84:
                case PacketGroup.ReadLastCode85:
                case PacketGroup.ReadPointCompress86:
                case PacketGroup.ReadModemInfo87:
                case PacketGroup.QMD88:
                case PacketGroup.ReadEeprom89:
                case PacketGroup.WriteEeprom8A:
                case PacketGroup.TunelDat8B:
                case PacketGroup.TunelDRESSERMC2_8C:
                case PacketGroup.StartCalibMode8D:
                case PacketGroup.Elcor3Tunnel8E:
                case PacketGroup.WriteVyrInfoPartner8F:
                case PacketGroup.OpenSecuritySession90:
                case PacketGroup.ReadArchives91:
                    checkError = true;
                    break;
                default:
                    // Any other group is checked only by its numeric value: 0 to 9, 13 or 14, so
                    // for example group value 12 is not checked.
                    int groupId = (int)PacketGroup;
                    checkError = (groupId >= 0 && groupId <= 9) || groupId == 13 || groupId == 14;
                    break;
            }

            // When the check is skipped, TypeError keeps whatever an earlier call left in it, and
            // that value is still copied to Code below.
            if (checkError)
            {
                TypeError = GetTypeError(buildData, PacketGroup);
            }

            // RECEIVED_YET_NO_EXECUTED is not reported, so Code stays NONE for it.
            if (TypeError != Enums.TYPEERRORCOMMUNICATION.NONE && TypeError != Enums.TYPEERRORCOMMUNICATION.RECEIVED_YET_NO_EXECUTED)
            {
                Code = TypeError;
                Description = ResourceString.CommError(TypeError, null);
            }
        }

        /// <summary>
        /// Later checks overwrite earlier ones, so the last matching rule decides the result; the
        /// ExpectedPacketId argument, not the PacketGroup property, selects the group-specific
        /// rules.
        /// </summary>
        public Enums.TYPEERRORCOMMUNICATION GetTypeError(byte[] readDataBytes, PacketGroup ExpectedPacketId)
        {
            if (TypeError == Enums.TYPEERRORCOMMUNICATION.CHYBAKONTROLYPARAMETRU)
            {
                return TypeError;
            }
            TypeError = Enums.TYPEERRORCOMMUNICATION.NONE;

            // A one-byte reply starts as DOWNLOAD_INTERRUPTED unless it is exactly 144; for
            // example a byte of 0 sets no bits below, so it stays DOWNLOAD_INTERRUPTED.
            if (readDataBytes.Length == 1 && ExpectedPacketId != PacketGroup.DownloadFWKeyboard84 && readDataBytes[0] != 144)
            {
                TypeError = Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_INTERRUPTED;
            }

            // Each set bit overwrites the previous result, so the last matching bit in this order
            // wins: 0x03 sets bits 1 and 0 and ends as PASSWORD_CPU_SWITCH, and 0x81 ends as
            // WRITING_ERROR.
            if (readDataBytes.Length == 1 && ExpectedPacketId != PacketGroup.DownloadFWKeyboard84)
            {
                if ((readDataBytes[0] & 2) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_ARCHIVE_SETUP;
                }
                if ((readDataBytes[0] & 1) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH;
                }
                if ((readDataBytes[0] & 4) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH;
                }
                if ((readDataBytes[0] & 8) != 0)
                {
                    // Bit 3 maps to a different error for WriteTime69 than for the other groups.
                    if (ExpectedPacketId == PacketGroup.WriteTime69)
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.CHYBANASTAVITCASJINDY;
                    }
                    else
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.BUFFER_BLOCKED;
                    }
                }
                // Bit 4 depends on the group: time write, firmware download start, the Toshiba
                // command, or a generic data error.
                if ((readDataBytes[0] & 16) != 0)
                {
                    if (ExpectedPacketId == PacketGroup.WriteTime69)
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_TIME;
                    }
                    else if (ExpectedPacketId == PacketGroup.StartDownloadFw0D)
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_ENCRYPT_DOWNLOAD;
                    }
                    else if (ExpectedPacketId == PacketGroup.WriteCommandToshiba72)
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT;
                    }
                    else
                    {
                        TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_SETUP_DATA;
                    }
                }
                if ((readDataBytes[0] & 32) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY;
                }
                if ((readDataBytes[0] & 64) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_AES_KEY_ERR;
                }
                if ((readDataBytes[0] & 128) != 0)
                {
                    TypeError = Enums.TYPEERRORCOMMUNICATION.WRITING_ERROR;
                }
            }

            // An empty reply is an error only for the groups listed; other groups keep the result
            // from earlier steps, which is NONE because a zero-length reply matches none of the
            // one-byte checks.
            if (readDataBytes.Length == 0)
            {
                switch (ExpectedPacketId)
                {
                    case PacketGroup.ReadParameters60:
                    case PacketGroup.ReadArchives67:
                    case PacketGroup.ReadParametersSCADA70:
                    case PacketGroup.ReadArchives7B:
                    case PacketGroup.ReadModemInfo87:
                    case PacketGroup.WriteEeprom8A:
                        TypeError = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
                        break;
                    case PacketGroup.InternalModbus80:
                    case PacketGroup.InternalPelmelio1_81:
                    case PacketGroup.InternalPelmelio82:
                    case PacketGroup.uElcor83:
                    case PacketGroup.QMD88:
                    case PacketGroup.ReadEeprom89:
                    case PacketGroup.Elcor3Tunnel8E:
                        TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER;
                        break;
                }
            }

            // Byte 1 of a RemoteDownload75 reply is the command it answers and byte 0 its status;
            // only these two shapes are decoded: two bytes for verify, read status or activate,
            // and six bytes for write block.
            if (ExpectedPacketId == PacketGroup.RemoteDownload75 && readDataBytes.Length >= 2)
            {
                Enums.REMOTE_DOWNLOAD command = (Enums.REMOTE_DOWNLOAD)readDataBytes[1];
                if ((readDataBytes.Length == 2 && Enums.In(command, new[] { Enums.REMOTE_DOWNLOAD.IMAGE_CMD_VERIFY, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_READSTATUS, Enums.REMOTE_DOWNLOAD.IMAGE_CMD_ACTIVATE }))
                    || (readDataBytes.Length == 6 && Enums.In(command, new[] { Enums.REMOTE_DOWNLOAD.IMAGE_CMD_WRITEBLOCK })))
                {
                    // Statuses not listed leave TypeError as it was; INIT states map to
                    // RECEIVED_YET_NO_EXECUTED, which Build does not report.
                    switch ((Enums.STATUS_REMOTE_DOWNLOAD)readDataBytes[0])
                    {
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_SUCCESS:
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_SUCCESS:
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_SUCCESS:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.NONE;
                            break;
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_NOT_INITIALIZED:
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_FAILURE:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
                            break;
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_FAILED:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_VERIFY;
                            break;
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_FAILED:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.ERROR_ACTIVATE;
                            break;
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_INIT:
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_VERIFY_INIT:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.RECEIVED_YET_NO_EXECUTED;
                            break;
                        case Enums.STATUS_REMOTE_DOWNLOAD.IMAGE_ACTIVATE_INIT:
                            TypeError = Enums.TYPEERRORCOMMUNICATION.ACTIVATE_STARTED;
                            break;
                    }
                }
            }

            // A set high bit in byte 1 flags a Modbus exception reply; for Elcor3Tunnel8E the same
            // test applies to byte 3 when byte 0 is zero.
            if (ExpectedPacketId == PacketGroup.InternalModbus80 && readDataBytes.Length >= 2 && (readDataBytes[1] & 128) > 0)
            {
                TypeError = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
            }
            if (ExpectedPacketId == PacketGroup.Elcor3Tunnel8E && readDataBytes.Length >= 4 && readDataBytes[0] == 0 && (readDataBytes[3] & 128) > 0)
            {
                TypeError = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
            }
            // A two-byte WriteActualValue65 reply whose second byte is zero means the write was
            // refused.
            if (ExpectedPacketId == PacketGroup.WriteActualValue65 && readDataBytes.Length == 2 && readDataBytes[1] == 0)
            {
                TypeError = Enums.TYPEERRORCOMMUNICATION.REFUSED_EXECUTE;
            }
            return TypeError;
        }

        /// <summary>
        /// Throws instead of returning a value: first when the reply echoes a different block, then
        /// when a Modbus reply does not match its request. Request fields are mostly read from
        /// offset 10, reply fields from offset 0, both with BitConverter, so the two sides are
        /// compared in the same byte order.
        /// </summary>
        public void CheckRequestResponseData(byte[] request, byte[] response)
        {
            // A six-byte ReadParamConst66 request carries its block number at offset 0 instead of
            // 10.
            int constOffset = PacketGroup == PacketGroup.ReadParamConst66 && request.Length == 6 ? 0 : 10;
            // The block comparison for ReadParamConst66 is skipped when a six-byte request starts
            // with a zero block number and the reply's first 16-bit value is nonzero.
            bool constantsSkipped = PacketGroup == PacketGroup.ReadParamConst66 && request.Length == 6
                && BitConverter.ToUInt32(request, 0) == 0u && BitConverter.ToUInt16(response, 0) != 0;

            // Each clause applies to one group or a pair of groups; some only apply above a
            // minimum reply length, so a shorter reply passes that clause.
            bool differentBlock =
                (!constantsSkipped && PacketGroup == PacketGroup.ReadParamConst66 && BitConverter.ToUInt32(request, constOffset) != BitConverter.ToUInt32(response, 0))
                || (Enums.In(PacketGroup, new[] { PacketGroup.ReadParameters60, PacketGroup.WriteParameters61 }) && BitConverter.ToUInt32(request, 10) != BitConverter.ToUInt32(response, 0))
                || (PacketGroup == PacketGroup.ReadParametersSCADA70 && BitConverter.ToUInt16(request, 10) != BitConverter.ToUInt16(response, 0))
                || (PacketGroup == PacketGroup.WriteSkupinaParameters77 && (request[10] != response[0] || (response[0] == 3 && request[11] != response[1])) && response.Length > 1)
                || (PacketGroup == PacketGroup.ReadSkupinaParameters79 && (request[10] != response[0] || (response[0] == 3 && request[11] != response[1])) && response.Length > 1)
                || (Enums.In(PacketGroup, new[] { PacketGroup.ReadArchives67, PacketGroup.ReadArchives7B }) && response.Length != 0 && request[10] != response[0])
                || (PacketGroup == PacketGroup.ReadArchives68 && (request[10] != response[0] || BitConverter.ToUInt16(request, 11) != BitConverter.ToUInt16(response, 1)))
                || (PacketGroup == PacketGroup.ReadArchives7C && (request[10] != response[0] || BitConverter.ToUInt32(request, 11) != BitConverter.ToUInt32(response, 1)))
                || (PacketGroup == PacketGroup.ReadArchives91 && response.Length > 9 && (request[10] != response[0] || PorovnejCasyArchivu(response, 7, request, 13)))
                || (PacketGroup == PacketGroup.ReadArchives7D && response.Length > 11 && (request[10] != response[0] || PorovnejCasyArchivu(response, 9, request, 13)))
                || (PacketGroup == PacketGroup.RemoteDownload75 && (request[10] != response[1] || (request[10] == 1 && BitConverter.ToUInt32(request, 11) != BitConverter.ToUInt32(response, 2))))
                || (PacketGroup == PacketGroup.WriteActualValue65 && request[10] != response[0])
                || (Enums.In(PacketGroup, new[] { PacketGroup.ReadEeprom89, PacketGroup.WriteEeprom8A }) && response.Length > 7 && !PARAM.PorovnejPole(request, 10, response, 0, 7)
                    && (response[0] != 11 || response.Length != 263 || response[9] * 100 + response[10] >= 307))
                || (PacketGroup == PacketGroup.ReadParamDATCOM12 && response.Length == 259 && BitConverter.ToUInt16(response, 0) != BitConverter.ToUInt16(request, 11))
                || (PacketGroup == PacketGroup.Elcor3Tunnel8E && response.Length >= 2 && request.Length > 11 && (response[0] != request[10] || response[1] != request[11]))
                || (PacketGroup == PacketGroup.ReadConfigurationModules7E && response.Length >= 3 && (response[0] == 1 || response[0] == 2) && (request[10] != response[1] || request[11] != response[2]));

            if (differentBlock)
            {
                // Builds the message from the SJinyBlok resource text and the UNKNOWN_PROTOCOL
                // description; Code and Description are not changed on this path.
                throw new Exception(ResourceString.GetString("SJinyBlok") + " " + ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.UNKNOWN_PROTOCOL, null));
            }

            // Modbus replies must echo the unit byte, unless the request used 248, and the
            // function code. In the Modbus standard, function 3 returns two bytes per register, so
            // its byte count must be at least twice the count the request asks for. Function 16
            // must echo the start address and count. The Elcor3Tunnel8E reply is checked with the
            // same rules shifted by two bytes in the reply and twelve in the request, and only
            // when byte 0 is zero.
            bool modbusProblem =
                (PacketGroup == PacketGroup.Elcor3Tunnel8E && response.Length >= 6 && response[0] == 0
                    && ((response[2] != request[12] && request[12] != 248)
                        || response[3] != request[13]
                        || (response[3] == 3 && response[4] < 2 * PelmelioConvert.ProhodShort(request, 16))
                        || (response[3] == 16 && (PelmelioConvert.ProhodShort(response, 4) != PelmelioConvert.ProhodShort(request, 14) || PelmelioConvert.ProhodShort(response, 6) != PelmelioConvert.ProhodShort(request, 16)))))
                || (PacketGroup == PacketGroup.InternalModbus80 && response.Length >= 4
                    && ((response[0] != request[0] && request[0] != 248)
                        || response[1] != request[1]
                        || (response[1] == 3 && response[2] < 2 * PelmelioConvert.ProhodShort(request, 4))
                        || (response[1] == 16 && (PelmelioConvert.ProhodShort(response, 2) != PelmelioConvert.ProhodShort(request, 2) || PelmelioConvert.ProhodShort(response, 4) != PelmelioConvert.ProhodShort(request, 4)))));

            if (modbusProblem)
            {
                // Unlike the block mismatch, this path also records the error in TypeError, Code
                // and Description before throwing.
                TypeError = Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM;
                Code = TypeError;
                Description = ResourceString.CommError(TypeError, null);
                throw new Exception(Description);
            }
        }

        /// <summary>
        /// Returns true when the archive time in the reply is earlier than the time sent in the
        /// request, which CheckRequestResponseData treats as a different block.
        /// </summary>
        private bool PorovnejCasyArchivu(byte[] PrijatyCas, ushort PrijatyCasOffset, byte[] OdeslanyCas, ushort OdeslanyCasOffset)
        {
            DATETIMEFabric receivedTime = new DATETIMEFabric(PrijatyCas, PrijatyCasOffset);
            DATETIMEFabric sentTime = new DATETIMEFabric(OdeslanyCas, OdeslanyCasOffset);
            // A sent time at or below Constants.MIN_TIME_VALUE disables the comparison.
            if (sentTime.GetDateTime() <= Constants.MIN_TIME_VALUE)
            {
                return false;
            }
            // When only the sent time is in summer time, one hour is added to the received time;
            // for example a sent time of 10:00 summer and a received time of 09:30 winter become
            // 10:30 against 10:00, which is not earlier, so it matches.
            if (!receivedTime.isSummerDST && sentTime.isSummerDST)
            {
                receivedTime = receivedTime.AddHours(1d);
            }
            return receivedTime < sentTime;
        }
    }
}
