/*
 * Declares the contracts and code tables that the device-communication layer shares. IDeviceDriver
 * selects its operations by a COMMAND value plus an optional SUB_COMMAND. INack maps response
 * bytes and an expected PacketGroup to an error code, and further interfaces cover read-data
 * controller creation, logging, packet framing and CRC handling. Every member here is an interface
 * method, an enum value or a struct field, so all behaviour lives in implementing types.
 * PacketGroup links INack to ICommunicationProtocol, and COMMAND with SUB_COMMAND run through
 * IDeviceDriver.
 */
using System;
using System.Reflection;
using System.IO;

namespace Obvivo.Comms.Core.Drivers
{
    /// <summary>
    /// Driver contract whose generic entry points (ExecuteOperation, VanillaExecute,
    /// Execute_Command, Login, Logout) take a COMMAND and SUB_COMMAND pair, alongside dedicated
    /// methods for time, parameters, passwords and firmware.
    /// </summary>
    public interface IDeviceDriver
    {
        event Obvivo.Comms.Core.DataFabric.PARAM.UserRequest OnUserRequest;
        bool Connect();
        void Disconnect();
        void Restart();
        /// <summary>
        /// Both break methods take an optional exception that defaults to null, so a caller can
        /// stop an operation without supplying a cause.
        /// </summary>
        void Break_Operation(System.Exception ex = null);
        void Break_Operation_Immediately(System.Exception ex = null);
        /// <summary>
        /// Optional parameter defaults in an interface are bound at the call site through the
        /// interface type, so callers that omit subCommand pass SUB_COMMAND.NONE (0) whatever the
        /// implementation declares.
        /// </summary>
        Obvivo.Comms.Core.Drivers.structReadData ExecuteOperation(Obvivo.Comms.Core.Drivers.PelmelioII.COMMAND command, Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND subCommand = Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND.NONE, object[] typeObject = null);
        /// <summary>
        /// Differs from ExecuteOperation in taking a single object input rather than an object
        /// array; both return structReadData.
        /// </summary>
        Obvivo.Comms.Core.Drivers.structReadData VanillaExecute(Obvivo.Comms.Core.Drivers.PelmelioII.COMMAND command, Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND subCommand = Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND.NONE, object input = null);
        void Login(Obvivo.Comms.Core.Drivers.PelmelioII.COMMAND command, Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND subCommand);
        void Logout(Obvivo.Comms.Core.Drivers.PelmelioII.COMMAND command, Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND subCommand);
        void Read_Dt_All();
        void Read_Dt_All_Lite();
        Obvivo.Comms.Core.DataFabric.PARAM.SYSTEMDATAKONST Read_Const_Parameters();
        System.IO.MemoryStream Read_ALL_Parameters();
        System.IO.MemoryStream Read_ALL_ActualValues();
        void Write_Parameters(Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure newTreeStructure);
        void Write_Actual_Value(Obvivo.Comms.Core.DataFabric.PARAM.ActualNodeStructure actualNode, double value);
        /// <summary>
        /// Overload of the method above that adds an ActualValueSetup.TYPEVALUE argument.
        /// </summary>
        void Write_Actual_Value(Obvivo.Comms.Core.DataFabric.PARAM.ActualNodeStructure actualNode, double value, Obvivo.Comms.Core.DataFabric.PARAM.ActualValueSetup.TYPEVALUE typeValue);
        void Execute_Command(Obvivo.Comms.Core.Drivers.PelmelioII.COMMAND command, Obvivo.Comms.Core.Drivers.PelmelioII.SUB_COMMAND subCommand);
        void New_Battery(Obvivo.Comms.Core.Enums.BATT_TYPE battType);
        void New_Battery_Modem(Obvivo.Comms.Core.Enums.BATT_TYPE battType);
        void Reset_Device();
        Obvivo.Comms.Core.Drivers.structReadData Download_FW(string fileName);
        System.DateTime Read_Time();
        Obvivo.Comms.Core.Drivers.PelmelioII.ReadData.PelmelioIIReadTimestamp6CResponse Read_Time_Ex();
        void Write_Time(System.DateTime time);
        void WriteFullPassword(Obvivo.Comms.Core.DataFabric.Password_ID password);
        void WriteReadingPassword(Obvivo.Comms.Core.DataFabric.Password_ID password);
        void WriteGroupPasswords(Obvivo.Comms.Core.DataFabric.PasswordsFabric passwords);
        /// <summary>
        /// count is a byte, so one call asks for at most 255 passwords starting at ID.
        /// </summary>
        Obvivo.Comms.Core.DataFabric.PasswordsFabric ReadPasswords(ushort ID, byte count);
        Obvivo.Comms.Core.DataFabric.REGISTRACEGPRSDATA ReadDeviceCryOut();
        /// <summary>
        /// rx_read is passed by ref, so the implementation can hand back what it read alongside the
        /// bool result; timeout defaults to 1000 when omitted.
        /// </summary>
        bool ModemAnswer(string tx, string rx, ref string rx_read, byte repeat, int timeout = 1000);
    }
}
namespace Obvivo.Comms.Core.Drivers
{
    /// <summary>
    /// Extends IBuildableObject; Code and PacketGroup are settable while Description is read-only.
    /// </summary>
    public interface INack : Obvivo.Comms.Core.Drivers.IBuildableObject
    {
        Obvivo.Comms.Core.Enums.TYPEERRORCOMMUNICATION Code { get; set; }
        Obvivo.Comms.Core.Drivers.PelmelioII.PacketGroup PacketGroup { get; set; }
        string Description { get; }
        /// <summary>
        /// Takes the raw response bytes and the PacketGroup the caller expected, so one
        /// implementation can classify a mismatch between the two as well as an error reply.
        /// </summary>
        Obvivo.Comms.Core.Enums.TYPEERRORCOMMUNICATION GetTypeError(byte[] readDataBytes, Obvivo.Comms.Core.Drivers.PelmelioII.PacketGroup ExpectedPacketId);
        /// <summary>
        /// Returns nothing, so any outcome of comparing request with response cannot come back
        /// through a return value.
        /// </summary>
        void CheckRequestResponseData(byte[] request, byte[] response);
    }
}
namespace Obvivo.Comms.Core.Drivers
{
    public interface IReadDataControllerFactory
    {
        /// <summary>
        /// Builds an IReadDataController from the command data and the executor that will run it.
        /// </summary>
        Obvivo.Comms.Core.Communication.IReadDataController Create(Obvivo.Comms.Core.Communication.ICommunicationCommandData commandData, Obvivo.Comms.Core.Communication.ICommunicationCommandExecutor communicationCommandExecutor);
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Values are explicit and run without gaps from 0 to 86, so reordering members keeps their
    /// numbers, and new members must take a number not yet in use.
    /// </summary>
    public enum COMMAND
    {
        READ_DT_ALL_LITE = 0,
        READ_SOME = 1,
        READ_PARAMETERS_ALL = 2,
        READ_PARAMETERS_KONST = 3,
        READ_PARAMETERS_MODULE = 4,
        READ_PARAMETERS_ACTUAL_VALUES = 5,
        READ_ACTUAL_VALUES = 6,
        DOWNLOAD_FW = 7,
        WRITE_PARAMETERS = 8,
        READ_TIME = 9,
        WRITE_TIME = 10,
        WRITE_VALUES = 11,
        RESET_ARCHIVES_ALL = 12,
        RESET_ARCHIVES_SOME = 13,
        WRITE_PASSWORDS = 14,
        RESET = 15,
        TEST = 16,
        RESET_SUM_STATUS = 17,
        NEW_BATTERY = 18,
        EXCHANGE_ENCODER = 19,
        WRITE_EEPROM_TRANSMITTER = 20,
        DOWNLOAD_FW_MSP = 21,
        MODEM_SMS = 22,
        MODEM_SMS_DELETE = 23,
        CTR_EN = 24,
        READ_FACTORY_DIAGNOSTICS = 25,
        RESET_FACTORY_DIAGNOSTICS = 26,
        READ_NONE = 27,
        REWRITE_PARAMETERS_SPECIAL_OPERATION = 28,
        READ_STATUS = 29,
        READ_SCADA = 30,
        SYNCHRON_TIME = 31,
        REWRITE_PARAMETERS_DWNL_PARAMETERS = 32,
        ADJUSTMENT_ANALOG = 33,
        INIT_FTP = 34,
        READ_HW_CONFIGURATION = 35,
        DOWNLOAD_FW_MODULE = 36,
        NEW_BATTERY_MODEM = 37,
        CTENI_KLICE_DSFG = 38,
        GENER_DSFG_KEYS = 39,
        DELETE_DSFG_KEYS = 40,
        INIC_DLMS = 41,
        READ_PASSWORDS = 42,
        WRITE_ENCRYPTION_KEYS_76 = 43,
        JOCHEC_TEST_COMMAND = 44,
        NEW_ADDRESS_TRANSMITTER = 45,
        READ_PASSWORD_6D = 46,
        WRITE_PASSWORD_6E = 47,
        WRITE_PASSWORD_6F = 48,
        EXCHANGE_ENCODER2 = 49,
        READ_DT_ALL = 50,
        READ_STACK_CRC = 51,
        READ_UNIQUEL = 52,
        READ_PARAM_DATCOM_OLD = 53,
        READ_ELCOR94 = 54,
        READ_PELMELIO82 = 55,
        READ_HW_INFO = 56,
        WRITE_HW_INFO = 57,
        WRITE_VYROBNI_CISLO = 58,
        READ_PARTNER_INFO = 59,
        WRITE_PARTNER_INFO = 60,
        START_CALIB_MODE = 61,
        READ_SW_IDENTIFICATION = 62,
        HARD_RESET = 63,
        CREATE_DEVICE_EXEPTION = 64,
        READ_RAW_MEMORY = 65,
        READ_TABLE_ADDRESS = 66,
        READ_POINT_COMPRESS = 67,
        CREATE_MODEM_TUNEL = 68,
        USER_DATA_LOCK = 69,
        SET_DEVICE_MODE = 70,
        READ_GROUP_PARAMETERS = 71,
        WRITE_GROUP_PARAMETERS = 72,
        VOLANI = 73,
        READ_ARCHIVE = 74,
        RESET_ARCHIVE = 75,
        OPEN_SECURITY_SESSION = 76,
        READ_PARAMETERS = 77,
        READ_MODEM_INFO = 78,
        READ_SERIALNUMBER = 79,
        READ_SERIALNUMBER_PARTNER = 80,
        READ_DEVICES = 81,
        TEST_PRISTROJE = 82,
        DSFG_LOGIN = 83,
        DSFG_LOGOUT = 84,
        DLMS_LOGIN = 85,
        DLMS_LOGOUT = 86,
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Where a name ends in hex digits the value equals them, for example ReadTime6C is 0x6C = 108
    /// and WriteFactoryCommand05 is 5.
    /// </summary>
    public enum PacketGroup
    {
        ReadTime6C = 108,
        ReadParamConst66 = 102,
        ReadParameters60 = 96,
        ReadParametersSCADA70 = 112,
        WriteParameters61 = 97,
        WriteSkupinaParameters77 = 119,
        ReadSkupinaParameters79 = 121,
        ReadStatus62 = 98,
        WriteCommand63 = 99,
        ReadActualValues64 = 100,
        WriteActualValue65 = 101,
        InternalModbus80 = 128,
        DownloadFWKeyboard84 = 132,
        Elcor3Tunnel8E = 142,
        ReadEeprom89 = 137,
        WriteEeprom8A = 138,
        ReadArchives67 = 103,
        ReadArchives68 = 104,
        ReadArchives91 = 145,
        ReadArchives7B = 123,
        ReadArchives7C = 124,
        ReadArchives7D = 125,
        WriteTime69 = 105,
        SynchronTime71 = 113,
        ResetDevice6B = 107,
        WriteCommandToshiba72 = 114,
        WriteFactoryCommand05 = 5,
        InternalPelmelio1_81 = 129,
        InternalPelmelio82 = 130,
        ReadPassword6D = 109,
        WritePassword6E = 110,
        WritePasswordRead6F = 111,
        ReadGroupPassword73 = 115,
        WriteGroupPassword74 = 116,
        WriteEncryptKeys76 = 118,
        InitFTP78 = 120,
        uElcor83 = 131,
        QMD88 = 136,
        TunelDat8B = 139,
        TunelDRESSERMC2_8C = 140,
        OpenSecuritySession90 = 144,
        ReadModemInfo87 = 135,
        /// <summary>
        /// Alarm87 and ReadModemInfo87 share 135, so a switch cannot hold case labels for both, and
        /// ToString on 135 may return either name.
        /// </summary>
        Alarm87 = 135,
        RemoteDownload75 = 117,
        StartDownloadFw0D = 13,
        ReadVersion04 = 4,
        None = 0,
        /// <summary>
        /// Unknown is an alias of None, so both compare equal to 0.
        /// </summary>
        Unknown = None,
        DownloadFw01 = 1,
        EndDownloadFw02 = 2,
        ReadRawMemory03 = 3,
        ReadStackCRC06 = 6,
        ReadUNIQUEL08 = 8,
        UserDataLock09 = 9,
        /// <summary>
        /// Follows the hex rule: 0x12 is 18.
        /// </summary>
        ReadParamDATCOM12 = 18,
        StartDownloadK0E = 14,
        WriteFactoryIdentif7A = 122,
        ReadTableAddress07 = 7,
        ReadLastCode85 = 133,
        ReadPointCompress86 = 134,
        ReadFwKeyboard93 = 147,
        ReadConfigurationModules7E = 126,
        ReadVyrInfoPartner7F = 127,
        WriteVyrInfoPartner8F = 143,
        ReadVyrInfo92 = 146,
        WriteVyrInfo6A = 106,
        StartCalibMode8D = 141,
        /// <summary>
        /// The K1 entries follow the same rule: 0x22 = 34 and 0x26 = 38.
        /// </summary>
        K1_ReadParameters22 = 34,
        K1_ReadActualValues26 = 38,
        ReadArchivesDiagPelmelio7C = 253, // DT-file block only (read as a 7C archive); 7C is taken, so 253 is a project-local choice
        /// <summary>
        /// IniFile, HASH_MD5 and All continue upward from 253; All is 256, so an unchecked cast to
        /// byte yields 0, the same as None.
        /// </summary>
        IniFile = 254,
        HASH_MD5 = 255,
        All = 256,
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public enum PacketLen
    {
        BigEndian = 0,
        LittleEndian = 1,
        HDLC = 2,
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Values from 1 to 8388608 are single bits (2^0 to 2^23), but the later ones overlap them:
    /// ARCHIVSELECT is 8388609 = ARCHIVUNIEVENTMTR | PARAMETERS. CORRECTION_GASMETER1 is 257 =
    /// ARCHIVRYCHLY1 | PARAMETERS, so a bitwise test for ARCHIVRYCHLY1 is also true for it.
    /// </summary>
    public enum SUB_COMMAND : uint
    {
        NONE = 0u,
        PARAMETERS = 1u,
        SCADA_PARAMETERS = 2u,
        ACTUAL_VALUES = 4u,
        ARCHIVDATOVY = 8u,
        ARCHIVDENNI = 16u,
        ARCHIVMESICNI = 32u,
        ARCHIVBINARNI = 64u,
        ARCHIVEXTREMU = 128u,
        ARCHIVRYCHLY1 = 256u,
        ARCHIVRYCHLY2 = 512u,
        ARCHIVNASTAVENI = 1024u,
        ARCHIVSTATUSU = 2048u,
        ARCHIVFAKTURACNI = 4096u,
        ARCHIVSLOZENIPLYNU = 8192u,
        ARCHIVDIAGNOSTICKY = 16384u,
        ARCHIVVYJIMEK = 32768u,
        ARCHIVKOMUNIKACE = 65536u,
        RESET_SUM_STATUS = 131072u,
        RESET_FACTORY_DIAGNOSTICS = 262144u,
        MODEM_INFO = 524288u,
        ARCHIVDIAGNOSTIKYTOVARNI = 1048576u,
        ARCHIVSTATISTIK = 2097152u,
        ARCHIVUNIEVENT = 4194304u,
        ARCHIVUNIEVENTMTR = 8388608u,
        ARCHIVSELECT = 8388609u,
        CORRECTION_GASMETER1 = 257u,
        CORRECTION_GASMETER2 = 258u,
        TEMPERATURE1 = 259u,
        TEMPERATURE2 = 260u,
        SRM_DEFAULT_SETUP = 261u,
        TEMPERATURE4W = 262u,
        ONE_POINT_ADJUST = 263u,
        TWO_POINT_ADJUST = 264u,
        MULTI_POINT_ADJUST = 265u,
        DOWNLOAD_FW_KEYBOARD = 266u,
        DOWNLOAD_FW_CPU = 267u,
        DOWNLOAD_FW_MSP = 268u,
        DOWNLOAD_FW_CPU_CONTINUE = 269u,
        DOWNLOAD_FW_MODULE = 270u,
        DOWNLOAD_FW_DLMS = 271u,
        /// <summary>
        /// Used by the EEPROM write of ExecuteOperation; the values continue the run.
        /// </summary>
        TIC_MODUL = 272u,
        /// <summary>
        /// These two continue the sequence after TIC_MODUL: 273 and 274.
        /// </summary>
        TIC_MODUL_ACTUALS = 273u,
        TEMPERATURE4W_ACTUALS = 274u,
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// A struct, so assignment copies all three fields, and changing VC or CRC on a copy leaves the
    /// original's values unchanged.
    /// </summary>
    [System.Reflection.Obfuscation(Feature="renaming")]
    public struct Parameters_VC_CRC
    {
        public Obvivo.Comms.Core.DataFabric.PARAM.TreeStructure param;
        public uint VC;
        /// <summary>
        /// A ushort, so the stored CRC holds 16 bits, 0 to 65535.
        /// </summary>
        public ushort CRC;
    }
}
namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// SERIAL_NUMBER_NAME_STATION is 3, which equals NAME_STATION | SERIAL_NUMBER (1 | 2), though
    /// the enum has no Flags attribute.
    /// </summary>
    public enum TYPE_NAME_DT
    {
        NONE = 0,
        NAME_STATION = 1,
        SERIAL_NUMBER = 2,
        SERIAL_NUMBER_NAME_STATION = 3,
    }
}
namespace Obvivo.Comms.Core.Logs
{
    /// <summary>
    /// Logging contract with overloads for a text message and for a byte array with a prefix.
    /// </summary>
    public interface ILogger
    {
        void UniqueFileName(uint uniqueID);
        void WriteLog(string message);
        void WriteLog(byte[] data, string prefix);
    }
}
namespace Obvivo.Comms.Core.Protocols
{
    /// <summary>
    /// FooterLength and PacketGroupIndex are bytes, so each is limited to 0 to 255.
    /// </summary>
    public interface ICommunicationProtocol
    {
        byte FooterLength { get; }
        byte PacketGroupIndex { get; }
        int UsefulDataCountIndexInReadData { get; }
        byte BeginByte { get; }
        byte[] EndBytes { get; }
        byte ResponseIdentification { get; }
        byte ResponseCryptIdentification { get; }
        /// <summary>
        /// Returns a bool for a given byte array, which lets a reader test each buffer it has
        /// received.
        /// </summary>
        bool IsPacketRead(byte[] data);
        /// <summary>
        /// withoutCRC defaults to false in both packing and unpacking, so callers that omit it take
        /// the CRC path.
        /// </summary>
        byte[] PackToProtocolPacket(Obvivo.Comms.Core.Communication.ICommunicationRequest communicationRequest, bool withoutCRC = false);
        /// <summary>
        /// The expected PacketGroup is passed in, so unpacking can check the reply against the
        /// request type.
        /// </summary>
        byte[] UnpackFromProtocolPacket(byte[] packetData, Obvivo.Comms.Core.Drivers.PelmelioII.PacketGroup expectedPacketId, bool withoutCRC = false);
    }
}
namespace Obvivo.Comms.Core.Security
{
    /// <summary>
    /// CRC contract with separate members for verifying data, creating a CRC and creating one for a
    /// given length.
    /// </summary>
    public interface IDeviceCrcVerifier
    {
        /// <summary>
        /// Returns nothing, so a verification result cannot be reported through a return value.
        /// </summary>
        void CheckCrc(byte[] dataToCheck);
        byte[] CreateCrc(byte[] data);
        /// <summary>
        /// Unlike CreateCrc, this takes an explicit lenght, so a caller can cover fewer bytes than
        /// data holds.
        /// </summary>
        byte[] CreateCrcEncrypt(byte[] data, int lenght);
    }
}
