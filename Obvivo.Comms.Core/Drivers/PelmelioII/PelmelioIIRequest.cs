/*
 * Builds outgoing Pelmelio II requests. For each packet group the factory first checks the device
 * state: it may refuse the request with a NackException. It then picks access bits and a password
 * mode, and puts the password bytes from PelmelioSecurity in front of the payload inside a
 * PelmelioIIRequestBase addressed to the device. For some groups the shared HaspInfo state is
 * raised to factory level while the password is computed, and it is restored before returning. A
 * decorator at the end builds a modem-info response and also parses its payload into GPRS
 * registration data.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using static AHoHASP.HASP;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Security;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    /// <summary>
    /// Carries one request: the payload bytes, the group, the addressing and the encryption flag.
    /// It holds no protocol logic of its own.
    /// </summary>
    public class PelmelioIIRequestBase : ICommunicationRequest
    {
        private PacketGroup group;
        /// <summary>
        /// Both addresses start at the protocol default. The factory overwrites the destination
        /// with the device address.
        /// </summary>
        private byte[] destinationAddress = PelmelioIIProtocol.DefaultAddress;
        private byte destinationPort;
        private byte[] sourceAddress = PelmelioIIProtocol.DefaultAddress;
        private byte sourcePort;

        /// <summary>
        /// Backing store for Kryptuj. The factory copies its value from the device.
        /// </summary>
        private bool kryptuj { get; set; }

        /// <summary>
        /// Stores _data as given, null included. The two-argument constructor replaces null with an
        /// empty array instead.
        /// </summary>
        public PelmelioIIRequestBase(byte[] _data)
        {
            Data = _data;
        }

        public PelmelioIIRequestBase(byte[] _data, PacketGroup _group)
        {
            // Null becomes an empty array, so Data is never null after this constructor.
            Data = _data = _data ?? new byte[0];
            group = _group;
        }

        public byte[] Data { get; set; }

        public PacketGroup Group
        {
            get => group;
            set => group = value;
        }

        public byte[] DestinationAddress
        {
            get => destinationAddress;
            set => destinationAddress = value;
        }

        public byte DestinationPort
        {
            get => destinationPort;
            set => destinationPort = value;
        }


        public byte[] SourceAddress
        {
            get => sourceAddress;
            set => sourceAddress = value;
        }

        public byte SourcePort
        {
            get => sourcePort;
            set => sourcePort = value;
        }

        public bool Kryptuj
        {
            get => kryptuj;
            set => kryptuj = value;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares the Data and address arrays with
        /// the original, so changing the contents of one array shows in both.
        /// </summary>
        public ICommunicationRequest Clone()
        {
            return (ICommunicationRequest) MemberwiseClone();
        }

        public override string ToString()
        {
            // Prints the destination as a hex word with byte 1 first. For address bytes {0x34,
            // 0x12} it shows 0x1234. This needs at least two address bytes.
            return $"Group={Group.ToString()}, DestinationAddress=0x{DestinationAddress[1].ToString("x2")}{DestinationAddress[0].ToString("x2")}, DestinationPort={DestinationPort.ToString()}, [{BitConverter.ToString(Data)}]";
        }

        /// <summary>
        /// Virtual, so derived request types can report a different error packet byte and length.
        /// </summary>
        public virtual byte ErrorPacketByte => 0xff;

        public virtual byte ErrorPacketLength => 0x00;
    }

    /// <summary>
    /// Creates requests for one device. It reads that device's address, port, passwords, access
    /// bits and OEM info at the moment of each call.
    /// </summary>
    public class PelmelioIIRequestFactory
    {
        internal PelmelioIIDevice pelmelioIIDevice;
        public event UserRequest OnUserRequest;

        public PelmelioIIRequestFactory(PelmelioIIDevice pelmelioIIDevice, UserRequest userRequest)
        {
            this.pelmelioIIDevice = pelmelioIIDevice;
            // The handler is stored here and later attached to each PelmelioSecurity the factory
            // creates.
            OnUserRequest = userRequest;
        }

        public override string ToString()
        {
            return pelmelioIIDevice.ToString();
        }

        /// <summary>
        /// All the overloads end in the byte[] version. This one sends no payload, so only a
        /// password prefix, if one applies, is sent.
        /// </summary>
        public PelmelioIIRequestBase CreatePelmelioIIProtocol(PacketGroup group)
        {
            return CreatePelmelioIIProtocol(new byte[] {}, group);
        }
        public PelmelioIIRequestBase CreatePelmelioIIProtocol(BinaryWriter requestStream, PacketGroup group)
        {
            // BaseStream must be a MemoryStream, or the cast throws InvalidCastException.
            return CreatePelmelioIIProtocol((MemoryStream) requestStream.BaseStream, group);
        }
        public PelmelioIIRequestBase CreatePelmelioIIProtocol(MemoryStream requestStream, PacketGroup group)
        {
            // ToArray copies the whole stream content, whatever its Position is.
            return CreatePelmelioIIProtocol(requestStream.ToArray(), group);
        }
        public PelmelioIIRequestBase CreatePelmelioIIProtocol(byte[] data, PacketGroup group)
        {
            // Defaults: no password mode, no access bits, an empty password prefix and the HASP
            // upgrade allowed.
            Enums.MOD_PASSWORD pass = Enums.MOD_PASSWORD.MOD_ZADNY;
            byte pristupNaData = 0;
            byte[] heslo = new byte[] {};
            bool povolitUpgradeHASP = true;

            // Restoring at entry means each call starts from the factory-restored HASP state,
            // whatever an earlier call left behind.
            HaspInfo.RestoreHASPFromFactory();
            // The refusal below runs only for password variants below 4. It applies to devices
            // whose security info marks a Pakistan OEM and which either run the reader program or
            // have writing disabled in the HIE header.
            if ((int) HaspInfo.VariantaSWProPouzitiHesla < 4)
            {
                if (PARAM.Je_OEM_Pakistan(pelmelioIIDevice.InformaceZabezpeceniPristroj?.oem))
                {
                    if (pelmelioIIDevice.ProgramOEM == Enums.OEM_Version.PAKISTAN_READER ||
                        pelmelioIIDevice.hlaviceHIE.jePovolenZapis == 0)
                    {
                        // This also blocks the factory HASP upgrade further down, even for groups
                        // that are not refused.
                        povolitUpgradeHASP = false;
                        switch (group)
                        {
                            case PacketGroup.DownloadFw01:
                            case PacketGroup.EndDownloadFw02:
                            case PacketGroup.WriteFactoryCommand05:
                            case PacketGroup.StartDownloadFw0D:
                            case PacketGroup.WriteParameters61:
                            case PacketGroup.WriteCommand63:
                            case PacketGroup.WriteActualValue65:
                            case PacketGroup.WriteTime69:
                            case PacketGroup.WriteVyrInfo6A:
                            case PacketGroup.ResetDevice6B:
                            case PacketGroup.ReadPassword6D:
                            case PacketGroup.WritePassword6E:
                            case PacketGroup.WritePasswordRead6F:
                            case PacketGroup.WriteCommandToshiba72:
                            case PacketGroup.WriteGroupPassword74:
                            case PacketGroup.RemoteDownload75:
                            case PacketGroup.WriteEncryptKeys76:
                            case PacketGroup.WriteSkupinaParameters77:
                            case PacketGroup.WriteFactoryIdentif7A:
                            case PacketGroup.WriteEeprom8A:
                            case PacketGroup.WriteVyrInfoPartner8F:
                                // Each listed write, firmware, reset or password group is rejected
                                // as a password error before any bytes are built.
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.PASSWORD);

                            default:
                                break;
                        }
                    }
                }
            }

            switch (group)
            {
                case PacketGroup.ReadParamConst66:
                case PacketGroup.ReadGroupPassword73:
                case PacketGroup.WriteGroupPassword74:
                    // For groups 66, 73 and 74, the HASP state is raised to factory level only
                    // while the password below is computed. The restore just before returning
                    // undoes it.
                    if (povolitUpgradeHASP &&
                        HaspInfo.VariantaSW == HASP_Info.VARIANT_SW.INTERENI_BUDOV &&
                        pelmelioIIDevice.SourceFactoryPasswordsKeys != 0 &&
                        !PARAM.Je_OEM_Pakistan((Enums.OEM_Version?) pelmelioIIDevice.ProgramOEM))
                    {
                        HaspInfo.UpgradeHASPToFactory();
                    }

                    break;
            }

            switch (group)
            {
                case PacketGroup.ReadRawMemory03:
                case PacketGroup.ReadStackCRC06:
                case PacketGroup.ReadUNIQUEL08:
                case PacketGroup.UserDataLock09:
                case PacketGroup.WriteVyrInfo6A:
                case PacketGroup.WriteFactoryIdentif7A:
                case PacketGroup.StartCalibMode8D:
                case PacketGroup.WriteVyrInfoPartner8F:
                    // These groups always get bits 1 and 2 (value 3), whatever access the device
                    // has configured.
                    pristupNaData |= 1;
                    pristupNaData |= 2;
                    break;
                default:
                    // For other groups the constant parameters supply the bits first. Security
                    // info with Typ above 0 then overrides them, because the later assignment
                    // wins.
                    if (pelmelioIIDevice.ConstParam != null)
                        pristupNaData = pelmelioIIDevice.ConstParam.PristupNaData;
                    if (pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ > 0)
                        pristupNaData = pelmelioIIDevice.InformaceZabezpeceniPristroj.PristupNaData;
                    // For variant 4 and above, Pakistan OEM devices get bits 1 and 2 added here
                    // rather than going through the refusal block above.
                    if ((int) HaspInfo.VariantaSWProPouzitiHesla >= 4)
                    {
                        if (PARAM.Je_OEM_Pakistan(pelmelioIIDevice.InformaceZabezpeceniPristroj?.oem))
                        {
                            pristupNaData |= 1;
                            pristupNaData |= 2;
                        }
                    }

                    break;
            }

            // Chooses the password mode. Any group not listed keeps MOD_ZADNY and so gets no
            // password prefix.
            switch (group)
            {
                case PacketGroup.ReadRawMemory03:
                case PacketGroup.ReadTableAddress07:
                case PacketGroup.ReadParamConst66:
                    // Only secured devices (Typ above 0) get a read password for these groups.
                    if (pelmelioIIDevice.InformaceZabezpeceniPristroj?.Typ > 0)
                        pass = Enums.MOD_PASSWORD.MOD_HESLO_CTENI;
                    break;
                case PacketGroup.ReadParameters60:
                case PacketGroup.ReadStatus62:
                case PacketGroup.ReadActualValues64:
                case PacketGroup.ReadArchives67:
                case PacketGroup.ReadArchives68:
                case PacketGroup.ReadParametersSCADA70:
                case PacketGroup.ReadArchives7B:
                case PacketGroup.ReadArchives7C:
                case PacketGroup.ReadArchives7D:
                case PacketGroup.ReadConfigurationModules7E:
                case PacketGroup.InternalPelmelio82:
                case PacketGroup.ReadEeprom89:
                case PacketGroup.Elcor3Tunnel8E:
                case PacketGroup.ReadArchives91:
                    pass = Enums.MOD_PASSWORD.MOD_HESLO_CTENI;
                    break;
                case PacketGroup.WriteParameters61:
                case PacketGroup.WriteCommand63:
                    // The plain write password is used only for software version 3.02 without
                    // CORTEX support. Every other version, and any CORTEX-capable device, gets the
                    // coded write password.
                    if (pelmelioIIDevice.ConstParam.iVerzeSW != 3.02 ||
                        pelmelioIIDevice.ConstParam.UmiBytCORTEX)
                        pass = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT;
                    else
                        pass = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                    break;
                case PacketGroup.WriteFactoryCommand05:
                case PacketGroup.ReadStackCRC06:
                case PacketGroup.ReadUNIQUEL08:
                case PacketGroup.UserDataLock09:
                case PacketGroup.WriteVyrInfo6A:
                case PacketGroup.ReadPassword6D:
                case PacketGroup.WritePassword6E:
                case PacketGroup.WritePasswordRead6F:
                case PacketGroup.SynchronTime71:
                case PacketGroup.ReadSkupinaParameters79:
                case PacketGroup.WriteFactoryIdentif7A:
                case PacketGroup.ReadVyrInfoPartner7F:
                case PacketGroup.DownloadFWKeyboard84:
                case PacketGroup.ReadPointCompress86:
                case PacketGroup.WriteEeprom8A:
                case PacketGroup.StartCalibMode8D:
                case PacketGroup.WriteVyrInfoPartner8F:
                case PacketGroup.ReadVyrInfo92:
                case PacketGroup.ReadFwKeyboard93:
                    pass = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT;
                    break;
                case PacketGroup.StartDownloadFw0D:
                    // Only a non-empty payload carries a password, and bit 4 of the access bits
                    // selects the coded mode. Example: pristupNaData 3 gives 3 & 4 = 0, so
                    // MOD_HESLO_ZAPIS; a value of 7 gives the coded mode.
                    if (data.Length != 0)
                        pass = (pristupNaData & 4) != 0
                            ? Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS_KODOVAT
                            : Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                    break;
                case PacketGroup.WriteActualValue65:
                case PacketGroup.WriteTime69:
                case PacketGroup.ResetDevice6B:
                case PacketGroup.WriteCommandToshiba72:
                case PacketGroup.ReadGroupPassword73:
                case PacketGroup.WriteGroupPassword74:
                case PacketGroup.RemoteDownload75:
                case PacketGroup.WriteEncryptKeys76:
                case PacketGroup.WriteSkupinaParameters77:
                case PacketGroup.InitFTP78:
                case PacketGroup.ReadLastCode85:
                    pass = Enums.MOD_PASSWORD.MOD_HESLO_ZAPIS;
                    break;
            }

            if (pass != Enums.MOD_PASSWORD.MOD_ZADNY)
            {
                // The device's PasswordID, its Password and the device field itself are passed to
                // the security helper by reference.
                var pelmelioIISecurity =
                    new PelmelioSecurity(ref pelmelioIIDevice.PasswordID, ref pelmelioIIDevice.Password, ref pelmelioIIDevice);
                pelmelioIISecurity.OnUserRequest += OnUserRequest;
                // Returns the password bytes for the chosen mode, computed from the access bits
                // and the device and PC times. These bytes become the start of the packet.
                heslo = pelmelioIISecurity.SetPasswordToData(pass, pristupNaData, pelmelioIIDevice.TimeDevice,
                    pelmelioIIDevice.TimeFirstPC);
            }

            // This must come after SetPasswordToData, so that any factory upgrade made above holds
            // exactly while the password is computed.
            HaspInfo.RestoreHASPFromFactory();
            // The payload is the password prefix followed by the data. The source is always the
            // default address with port 0, and encryption follows the device setting.
            return new PelmelioIIRequestBase(heslo.Concat(data).ToArray())
            {
                Group = @group,
                DestinationAddress = BitConverter.GetBytes(pelmelioIIDevice.Address.Value),
                DestinationPort = pelmelioIIDevice.Port.Value,
                SourceAddress = PelmelioIIProtocol.DefaultAddress,
                SourcePort = 0x00,
                Kryptuj = pelmelioIIDevice.Kryptuj
            };
        }
    }

    /// <summary>
    /// Wraps another buildable response, which Build casts to the modem-info 87 response. It
    /// exposes the GPRS registration parsed from that response's Data.
    /// </summary>
    public class PelmelioIIReadModemInfo87ResponseDecorator : IBuildableObject
    {
        private IBuildableObject _buildableObject;
        public REGISTRACEGPRSDATA RegistraceGPRSData { get; private set; }

        public PelmelioIIReadModemInfo87ResponseDecorator(IBuildableObject buildableObject)
        {
            this._buildableObject = buildableObject;
        }

        public void Build(byte[] buildData)
        {
            // The wrapped object must be a PelmelioIIReadModemInfo87Response, or the cast throws.
            ReadData.PelmelioIIReadModemInfo87Response response =
                (ReadData.PelmelioIIReadModemInfo87Response) this._buildableObject;
            // The inner Build validates the reply and sets Data. If it throws, RegistraceGPRSData
            // keeps its previous value.
            response.Build(buildData);

            if (response.Data != null)
            {
                // Parsed from a new stream over the same bytes, separately from the Registrace
                // that the inner response builds itself.
                RegistraceGPRSData = new REGISTRACEGPRSDATA(new MemoryStream(response.Data), 0u);
            }
        }
    }
}
