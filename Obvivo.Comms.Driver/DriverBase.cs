/*
 * Builds a device driver from a string-keyed settings dictionary. Device options are read into a
 * PelmelioIIDevice, the channel type is resolved, and matching channel parameters are built. The
 * channel comes from CommunicationChannelFactory and is connected when AutoConnect is set. Device,
 * channel, optional text-file logger and user request then go to DeviceDriverFactory. The overload
 * that takes ready-made CommunicationChannelParamsBase skips channel selection and connecting.
 * SettingsFuncs.Call turns missing keys into null, which the casts then map to defaults or leave
 * as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.Devices;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Driver.Channels;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.Enums;
using PROTOCOLS = Obvivo.Comms.Core.Enums.PROTOCOLS;
using OEM_Version = Obvivo.Comms.Core.Enums.OEM_Version;

namespace Obvivo.Comms.Driver
{

    /// <summary>
    /// Holds no fields, so one instance can serve any number of Create calls; each call builds its
    /// own factories and logger.
    /// </summary>
    public class DriverBase
    {
        public DriverBase()
        {

        }

        /// <summary>
        /// Create driver
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public IDeviceDriver Create(Dictionary<string, object> settings)
        {
            // The device is parsed first because the channel step needs it: file channels build
            // their protocol from it, and AutoConnect decides whether the channel is opened.
            PelmelioIIDevice pelmelioIIDevice = CreatePelmelioIIDevice(settings);
            IDeviceDriver deviceDriver = Create(pelmelioIIDevice, settings);
            return deviceDriver;
        }

        /// <summary>
        /// Create driver
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="clientSocket"></param>
        /// <returns></returns>
        public IDeviceDriver Create(Dictionary<string, object> settings, CommunicationChannelParamsBase clientSocket)
        {
            // Unlike the overload above, "typeChannel", "com", "ip" and "timeout" are not read;
            // the caller's channel parameters are used as given.
            PelmelioIIDevice pelmelioIIDevice = CreatePelmelioIIDevice(settings);
            IDeviceDriver deviceDriver = Create(pelmelioIIDevice, settings, clientSocket);
            return deviceDriver;
        }

        /// <summary>
        /// Create PelmelioIIDevice from dictionary
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public PelmelioIIDevice CreatePelmelioIIDevice(Dictionary<string, object> settings)
        {
            // A missing key yields null, and the nullable cast plus ?? supplies the default, e.g.
            // no "maxDataLength" gives 1024. A present key must hold the exact boxed type: an int
            // stored under "Port" fails the (byte?) unboxing with InvalidCastException.
            // ProtocolType and ProgramOEM fall back to their enum's zero value, while PasswordPGP,
            // KEY and the access strings stay null when absent.
            PelmelioIIDevice pelmelioIIDevice = new PelmelioIIDevice
            {
                AutoConnect = (bool?)settings.Call("autoConnect") ?? true,
                AutoLogout = (bool?)settings.Call("autoLogout") ?? true,
                Address = (ushort?)settings.Call("addr") ?? 0,
                Port = (byte?)settings.Call("Port") ?? 0,
                ProtocolType = ((PROTOCOLS?)settings.Call("protocolType")).GetValueOrDefault(),
                Password = (string)(settings.Call("password") ?? string.Empty),
                PasswordID = (ushort?)settings.Call("passwordID") ?? 0,
                PasswordPGP = (string)settings.Call("passwordPGP"),
                MaxDataLength = (int?)(settings.Call("maxDataLength")) ?? 1024,
                MaxReadingErrorsCountInLine = (int?)(settings.Call("maxReadingErrorsCountInLine")) ?? 3,
                ID_KEY = (KeyManager.EnumKey?)(settings.Call("ID_KEY")) ?? KeyManager.EnumKey.NONE,
                KEY = (byte[])settings.Call("KEY"),
                Kryptuj = (bool?)settings.Call("Kryptuj") ?? false,
                ProgramOEM = ((OEM_Version?)settings.Call("progOEM")).GetValueOrDefault(),
                smartRead = (bool?)(settings.Call("smartRead")) ?? true,

                SourceUserPasswordsKeys = (EnumSourcePasswordsKeys?)settings.Call("sourceUserPasswordsKeys") ?? EnumSourcePasswordsKeys.DictionaryData,
                SourceFactoryPasswordsKeys = (EnumSourcePasswordsKeys?)settings.Call("sourceFactoryPasswordsKeys") ?? EnumSourcePasswordsKeys.DictionaryData,
                UserAccesToSourcePasswordsKeys = (string)settings.Call("userAccesToSourcePasswordsKeys"),
                FactoryAccesToSourcePasswordsKeys = (string)settings.Call("factoryAccesToSourcePasswordsKeys"),

                souborDT = (ContentDT)settings.Call("souborDT") ?? new ContentDT(),
                hlaviceHIE = (HlaviceHIE)settings.Call("hlaviceHIE") ?? new HlaviceHIE(),
                InformaceZabezpeceniPristroj = (INFORMACE_ZABEZPECENY_PRISTROJ)settings.Call("driverID"),
                RaiseException = (bool?)(settings.Call("raiseException")) ?? false
            };
            // When "typenameDT" is present, it replaces whatever souborDT was set above with a new
            // ContentDT carrying only destinationDT and typeNameDT.
            if (settings.Call("typenameDT") != null)
            {
                pelmelioIIDevice.souborDT = new ContentDT 
                { 
                    destinationDT = (string)settings.Call("destinationDT"),
                    typeNameDT = (TYPE_NAME_DT)settings.Call("typenameDT") 
                };
            }
            return pelmelioIIDevice;
        }
        /// <summary>
        /// Accepts either a CommunicationInterfaceType value or a string; null and any other type
        /// fall through to Serial.
        /// </summary>
        public CommunicationInterfaceType GetChannelEnum(object TypeChannel)
        {
            CommunicationInterfaceType channelType;
            if (TypeChannel is CommunicationInterfaceType) channelType = (CommunicationInterfaceType)TypeChannel;
            else if (TypeChannel is string)
            {
                // Names are compared upper-cased, so "tcpip" or "TCPIP" both resolve to TcpIp, and
                // Enum.Parse then receives the exact enum name.
                foreach (string en in Enum.GetNames(typeof(CommunicationInterfaceType)))
                {
                    if (en.ToUpper() == ((string)TypeChannel).ToUpper())
                    {
                        return Enum.Parse<CommunicationInterfaceType>(en);
                    }
                }
                // Reached only when no enum name matched: "ICP" maps to BinaryFileRead, and any
                // other unmatched text selects Serial.
                if ((string)TypeChannel == "serial") channelType = CommunicationInterfaceType.Serial;
                else if ((string)TypeChannel == "ICP") channelType = CommunicationInterfaceType.BinaryFileRead;
                else channelType = CommunicationInterfaceType.Serial;
            }
            else
                channelType = CommunicationInterfaceType.Serial;
            return channelType;
        }
        /// <summary>
        /// Create driver
        /// </summary>
        /// <param name="pelmelioIIDevice"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public IDeviceDriver Create(PelmelioIIDevice pelmelioIIDevice, Dictionary<string, object> settings)
        {
            // A missing "typeChannel" resolves to Serial, which then requires the "com", "baud"
            // and "timeout" keys.
            CommunicationInterfaceType channelType = GetChannelEnum(settings.Call("typeChannel"));

            CommunicationChannelFactory communicationChannelFactory = new CommunicationChannelFactory();
            ICommunicationChannel communicationChannel = null;
            // The logger exists only when "logFileName" is set; otherwise null is passed to both
            // the channel factory and the driver factory.
            ILogger logger = settings.Call("logFileName") == null ? null : new TextFileLogger((string)settings.Call("logFileName"));

            switch (channelType)
            {
                case CommunicationInterfaceType.Serial:
                    {
                        // The (int) casts unbox directly, so "baud" and "timeout" must hold boxed
                        // ints. A missing key unboxes null and throws NullReferenceException. One
                        // "timeout" value serves as both the read and the write timeout.
                        SerialChannelParams serialChannelParams = new SerialChannelParams
                        {
                            ChannelType = channelType,
                            PortName = (string)settings.Call("com"),
                            BaudRate = (int)settings.Call("baud"),
                            ReadTimeout = (int)settings.Call("timeout"),
                            WriteTimeout = (int)settings.Call("timeout")
                        };
                        communicationChannel = communicationChannelFactory.Create(serialChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.Bluetooth:
                    {
                        // Bluetooth takes its OptoName from the same "com" key that serial uses
                        // for its port name.
                        BluetoothChannelParams BluetoothChannelParams = new BluetoothChannelParams
                        {
                            ChannelType = channelType,
                            OptoName = (string)settings.Call("com"),
                            ReadTimeout = (int)settings.Call("timeout"),
                            WriteTimeout = (int)settings.Call("timeout")
                        };
                        communicationChannel = communicationChannelFactory.Create(BluetoothChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.IcpConData:
                    {
                        // IcpConData reuses BluetoothChannelParams with identical settings; only
                        // ChannelType differs, which is what the channel factory receives to tell
                        // them apart.
                        BluetoothChannelParams BluetoothChannelParams = new BluetoothChannelParams
                        {
                            ChannelType = channelType,
                            OptoName = (string)settings.Call("com"),
                            ReadTimeout = (int)settings.Call("timeout"),
                            WriteTimeout = (int)settings.Call("timeout")
                        };
                        communicationChannel = communicationChannelFactory.Create(BluetoothChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.TcpIp:
                    {
                        // The TCP address comes from "ip" only; no port key is read in this
                        // branch.
                        TcpChannelParams TcpChannelParams = new TcpChannelParams
                        {
                            ChannelType = channelType,
                            IP = (string)settings.Call("ip"),
                            ReadTimeout = (int)settings.Call("timeout"),
                            WriteTimeout = (int)settings.Call("timeout")
                        };
                        communicationChannel = communicationChannelFactory.Create(TcpChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.UdpIp:
                    {
                        UdpChannelParams UdpChannelParams = new UdpChannelParams
                        {
                            ChannelType = channelType,
                            IP = (string)settings.Call("ip"),
                            ReadTimeout = (int)settings.Call("timeout"),
                            WriteTimeout = (int)settings.Call("timeout")
                        };
                        communicationChannel = communicationChannelFactory.Create(UdpChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.BinaryFileRead:
                    {
                        // The file channel needs a protocol built from the already-populated
                        // device, so the device's protocol settings must be final before this
                        // point.
                        DeviceDriverFactory factory = new DeviceDriverFactory();
                        FileChannelParams fileChannelParams = new FileChannelParams
                        {
                            ChannelType = channelType,
                            Protocol = factory.CreateCommunicationProtocol(pelmelioIIDevice),
                            Filename = (string)settings.Call("fileName")
                        };
                        communicationChannel = communicationChannelFactory.Create(fileChannelParams, logger);
                        break;
                    }
                case CommunicationInterfaceType.FileSmart:
                    {
                        // FileSmart reads no file name. Instead, after the channel is created,
                        // "dataLogPositions" (which must be a string[]) is handed to the channel's
                        // interface Connect.
                        DeviceDriverFactory factory = new DeviceDriverFactory();
                        FileChannelParams fileChannelParams = new FileChannelParams
                        {
                            ChannelType = channelType,
                            Protocol = factory.CreateCommunicationProtocol(pelmelioIIDevice),
                        };
                        communicationChannel = communicationChannelFactory.Create(fileChannelParams, logger);
                        if (settings.Call("dataLogPositions") != null)
                        {
                            communicationChannel.CommunicationInterface.Connect((string[])settings.Call("dataLogPositions"));
                        }
                        break;
                    }
                // Any enum value without a case ends here, and the message shows the raw
                // "typeChannel" setting, or nothing if it was absent.
                default: throw new Exception("Driver is not implemented for channel type " + settings.Call("typeChannel")?.ToString());
            }

            // AutoConnect defaults to true, so the channel is opened before the driver exists
            // unless "autoConnect" is false. For FileSmart this happens after the positions
            // Connect above.
            if (pelmelioIIDevice.AutoConnect)
            {
                communicationChannel.Connect();
            }
            // This is a reference cast, so an absent "UserRequest" passes null to the driver
            // factory.
            UserRequest userRequestData = (UserRequest)settings.Call("UserRequest");

            IDeviceDriver deviceDriver = new DeviceDriverFactory().Create(pelmelioIIDevice, communicationChannel, logger, userRequestData);
            return deviceDriver;
        }

        /// <summary>
        /// Create driver
        /// </summary>
        /// <param name="pelmelioIIDevice"></param>
        /// <param name="settings"></param>
        /// <param name="clientSocket"></param>
        /// <returns></returns>
        public IDeviceDriver Create(PelmelioIIDevice pelmelioIIDevice, Dictionary<string, object> settings, CommunicationChannelParamsBase clientSocket)
        {
            // Same logger rule as the other overload: no "logFileName" means a null logger.
            ILogger logger = settings.Call("logFileName") == null ? null : new TextFileLogger((string)settings.Call("logFileName"));
            CommunicationChannelFactory comChanFactory = new CommunicationChannelFactory();
            // This overload never calls Connect, whatever the device's AutoConnect says.
            ICommunicationChannel communicationChannel = comChanFactory.Create(clientSocket, logger);

            UserRequest userRequestData = (UserRequest)settings.Call("UserRequest");

            IDeviceDriver deviceDriver = new DeviceDriverFactory().Create(pelmelioIIDevice, communicationChannel, logger, userRequestData);
            return deviceDriver;
        }
    }

    /// <summary>
    /// Call returns null both for a missing key and for a key stored with a null value, instead of
    /// throwing KeyNotFoundException like the indexer. Lookup uses the dictionary's own comparer,
    /// so "port" finds "Port" only if the caller built a case-insensitive dictionary. A null
    /// dictionary throws NullReferenceException at ContainsKey.
    /// </summary>
    internal static class SettingsFuncs
    {
        public static object Call(this Dictionary<string, object> _this, string key)
        {
            return _this.ContainsKey(key) ? _this[key] : null;
        }
    }
}
