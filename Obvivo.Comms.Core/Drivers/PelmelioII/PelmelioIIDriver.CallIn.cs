/*
 * These members drive a metering device over its link: each read or write builds a request through
 * requestFactory, wraps it via commandDataFactory and runs it through deviceCommandExecutor, which
 * fills a response object whose result is returned. progressInfo.Action is set before each
 * exchange so the executor reports a matching status text. ReadDeviceCryOut decodes an unsolicited
 * announcement by trying several protocols in turn. SwitchProtocol rebuilds the executor and
 * command factory around a new protocol on the same link. SwitchPopProtocol stores a later target
 * in deviceBackup, and SwitchProtocolPop applies it. Prepare_Battery_EEPROM builds a battery
 * command payload from the installed modules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        private MODULYINFO ReadConfigurationModules7E()
        {
            progressInfo.Action = ResourceString.GetString("READING_CONFIGURATION_MODULES_PROGRESS");
            // The response is given the device's maximum data length minus 32 as its chunk size; a
            // device reporting 256 gives 224.
            var response = new PelmelioIIReadConfigurationModules7EResponse(requestFactory.pelmelioIIDevice.MaxDataLength - 32);
            // Each pass asks the response for the next query payload, so the response object holds
            // the read position between passes. The loop ends only once it reports 100 percent.
            do
            {
                var request = requestFactory.CreatePelmelioIIProtocol(response.Query(), PacketGroup.ReadConfigurationModules7E);
                var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.ReadConfigurationModules7E);

                deviceCommandExecutor.Execute(response, cmd, progressInfo);
            } while (response.Percent < 100);

            return response.Moduly;
        }

        private VyrobniInformaceFabric ReadVyrInfoPartner7F()
        {
            progressInfo.Action = ResourceString.GetString("READING_PROGRESS");
            var response = new PelmelioIIReadSerialNumberPartner7FResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadVyrInfoPartner7F);
            var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.ReadVyrInfoPartner7F);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.fabric;
        }

        private VyrobniInformaceFabric ReadVyrInfo92()
        {
            progressInfo.Action = ResourceString.GetString("READING_PROGRESS");
            var response = new PelmelioIIReadSerialNumber92Response();
            var request = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadVyrInfo92);
            var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.ReadVyrInfo92);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.fabric;
        }

        private byte[] WriteVyrInfoPartner8F(VyrobniInformaceFabric VyrInfo)
        {
            progressInfo.Action = ResourceString.GetString("WRITING_PROGRESS");
            // The device type is written into the record before serializing, so the type sent is
            // always that of the connected device, whatever the caller's record held.
            VyrInfo.SetTypPristroje(requestFactory.pelmelioIIDevice.ConstParam.Typ);
            var response = new PelmelioIIWriteSerialNumberPartner8FResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(VyrInfo.Serialize(), PacketGroup.WriteVyrInfoPartner8F);
            var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.WriteVyrInfoPartner8F);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.Data;
        }

        private byte[] WriteVyrInfo6A(VyrobniInformaceFabric VyrInfo)
        {
            progressInfo.Action = ResourceString.GetString("WRITING_PROGRESS");
            VyrInfo.SetTypPristroje(requestFactory.pelmelioIIDevice.ConstParam.Typ);
            var response = new PelmelioIIWriteSerialNumber6AResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(VyrInfo.Serialize(), PacketGroup.WriteVyrInfo6A);
            var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.WriteVyrInfo6A);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.Data;
        }

        private byte[] WriteFactoryIdentif7A(string factoryIdent)
        {
            progressInfo.Action = ResourceString.GetString("WRITING_PROGRESS");
            // The identifier and the fixed suffix are resized to exactly 17 bytes: longer input is
            // cut and shorter input is padded with zero bytes. A 3-byte identifier gives 27 bytes,
            // of which the first 17 are sent.
            var payload = System.Text.Encoding.UTF8.GetBytes(factoryIdent + "INITIALIZATION_COMPLETED");
            Array.Resize(ref payload, 17);
            var response = new PelmelioIIWriteSerialNumber7AResponse();
            var request = requestFactory.CreatePelmelioIIProtocol(payload, PacketGroup.WriteFactoryIdentif7A);
            var cmd = commandDataFactory.CreateCommandData(request, PacketGroup.WriteFactoryIdentif7A);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.Data;
        }

        public REGISTRACEGPRSDATA ReadDeviceCryOut()
        {
            progressInfo.Action = ResourceString.GetString("READING_PROGRESS");
            var readresp = new PelmelioIIReadModemInfo87Response();
            var decorator = new PelmelioIIReadModemInfo87ResponseDecorator(readresp);

            // Reads twice the length of an empty registration record from offset 0, giving room
            // for framing and leading bytes around one record. The raw bytes are logged before any
            // decoding.
            var resp = deviceCommandExecutor.communicationCommandExecutor.CommunicationInterface.Read(0, new REGISTRACEGPRSDATA().Delka * 2);
            deviceCommandExecutor.WriteLog(resp, "");
            var protocols = new ICommunicationProtocol[]
            {
                new PelmelioIIProtocol(),
                new ModbusProtocol(),
                new DSFGProtocol(),
                new DLMSProtocol(),
                new M900Protocol(),
                new Modbus_TCP_Protocol(),
            };
            // Protocols are tried in array order, and the first whose unpacked packet yields
            // registration data wins. Any exception is swallowed so the next protocol is tried.
            for (int i = 0; i < protocols.Length; i++)
            {
                var protocol = protocols[i];
                try
                {
                    var clone = resp;
                    // For framed protocols, the data is cut from the first begin byte up to the
                    // first end byte, and the full end sequence is appended. With bytes 00 B d1 d2
                    // E0 E1 xx and end bytes E0 E1, the result is B d1 d2 E0 E1.
                    if (protocol.EndBytes.Length > 0)
                        clone = resp.ToList()
                           .SkipWhile(b => b != protocol.BeginByte)
                           .TakeWhile(b => b != protocol.EndBytes[0])
                           .Concat(protocol.EndBytes)
                           .ToArray();
                    decorator.Build(
                    protocol.UnpackFromProtocolPacket(clone, PacketGroup.ReadModemInfo87, false)
                        );

                    if (decorator.RegistraceGPRSData != null)
                    {
                        // The log file is renamed by the device serial number, taken from the
                        // response that the decorator wraps.
                        deviceCommandExecutor.LogUniqueFileName(readresp.Registrace.VyrobniCisloPristroje);
                        return decorator.RegistraceGPRSData;
                    }
                }
                catch { }
            }

            REGISTRACEGPRSDATA cryOut;
            // If no protocol decoded the data, the first six bytes are matched against known
            // announcement signatures. An unknown announcement yields a default record rather than
            // an error.
            if (resp.Take(6).SequenceEqual(Constants.CRYOUT_IGD))
            {
                cryOut = new REGISTRACEGPRSDATA
                {                    
                    Adresa1 = 248,
                    Protokol = Enums.PROTOCOLS.MODBUS_IGD
                };
            }
            else if (resp.Take(6).SequenceEqual(Constants.CRYOUT_DLMS))
            {
                cryOut = DLMSCryOut(resp);
            }
            else
            {
                cryOut = new REGISTRACEGPRSDATA();
            }
            return cryOut;
        }

        public void SwitchProtocol(Enums.PROTOCOLS newProtokol, int BaudRate, ushort? newAddress, byte? newPort)
        {
            var comminterface = deviceCommandExecutor.communicationCommandExecutor;
            // A baud rate of 0 keeps the current rate.
            if (BaudRate != 0)
                comminterface.CommunicationInterface.BaudRate = BaudRate;
            // Device fields must be set before the protocol is created, because
            // CreateCommunicationProtocol builds it from this device object. The retry limit is
            // taken from deviceBackup.
            requestFactory.pelmelioIIDevice.Address = newAddress;
            requestFactory.pelmelioIIDevice.Port = newPort;
            requestFactory.pelmelioIIDevice.ProtocolType = newProtokol;
            requestFactory.pelmelioIIDevice.MaxReadingErrorsCountInLine = deviceBackup.MaxReadingErrorsCountInLine;

            var protocol = new DeviceDriverFactory()
                .CreateCommunicationProtocol(requestFactory.pelmelioIIDevice);

            // A new executor replaces the old one on the same interface and logger. The
            // user-request handler is attached again, since the new executor has no subscribers.
            // The command factory is replaced as well, so later commands are framed with the new
            // protocol.
            deviceCommandExecutor = new DeviceCommandExecutor(
                comminterface,
                protocol,
                new ReadDataControllerFactory(),
                comminterface.Logger,
                requestFactory.pelmelioIIDevice);
            deviceCommandExecutor.OnUserRequest += userRequest;
            deviceCommandExecutor.Reset();

            commandDataFactory = new PelmelioIICommandDataFactory(protocol, requestFactory.pelmelioIIDevice);
        }

        /// <summary>
        /// Only records the target in deviceBackup; nothing on the link changes until
        /// SwitchProtocolPop runs.
        /// </summary>
        public void SwitchPopProtocol(Enums.PROTOCOLS newProtokol, int BaudRate, ushort? newAddress, byte? newPort)
        {
            deviceBackup.Address = newAddress;
            deviceBackup.Port = newPort;
            deviceBackup.ProtocolType = newProtokol;
            deviceBackup.MaxReadingErrorsCountInLine = deviceBackup.MaxReadingErrorsCountInLine;
        }

        public void SwitchProtocolPop()
        {
            var comminterface = deviceCommandExecutor.communicationCommandExecutor;
            // Only protocol type and the stored baudRate are compared; if both match, the executor
            // is just reset, even when the backup address or port differ. Otherwise the switch
            // uses the backup values, with a null address or port passed as 0.
            if (requestFactory.pelmelioIIDevice.ProtocolType == deviceBackup.ProtocolType
                && comminterface.CommunicationInterface.BaudRate == baudRate)
                deviceCommandExecutor.Reset();
            else
                SwitchProtocol(deviceBackup.ProtocolType, baudRate, deviceBackup.Address.GetValueOrDefault(),
                               deviceBackup.Port.GetValueOrDefault());
        }

        private byte[] DSFG_Mereni(string vypis)
        {
            progressInfo.Action = ResourceString.GetString("READING_PROGRESS_DSFG");
            var driver = new DSFGProtocol();
            var response = new DSFGNative();
            // The text is sent as ASCII with the DSFG begin byte and a single end byte. It
            // bypasses the request and command factories and uses PacketGroup.None, and the raw
            // response data is returned.
            var parameters = new PelmelioIIRequestBase(System.Text.Encoding.ASCII.GetBytes(vypis));
            var cmd = new CommunicationCommandData(parameters, driver.BeginByte, new[] { driver.EndByte }, PacketGroup.None);
            deviceCommandExecutor.Execute(response, cmd, progressInfo);
            return response.Data;
        }

        internal byte[] Prepare_Battery_EEPROM(byte prikaz, MODULYINFO moduly, Enums.TYP typ, object[] inputObjects = null)
        {
            // The initial anonymous object exists to fix the shape that every later reassignment
            // of inData must match.
            var inData = new
            {
                tMod = default(ushort[]),
                tMod_b = default(string[]),
                typbt = Enums.BATT_TYPE.NOTSET
            };
            using (var stream = new MemoryStream())
            {
                stream.WriteByte(prikaz);
                // Without modules or input, the payload is only the command byte and no battery
                // check is made.
                if (inputObjects == null || moduly == null)
                    return stream.ToArray();

                inData = new
                {
                    tMod = moduly.Moduly.Select(tt => tt.modul.moduleID).ToArray(),
                    tMod_b = moduly.Moduly.Select(t => t.moduleBatteryID).ToArray(),
                    typbt = (Enums.BATT_TYPE)inputObjects[0]
                };

                // Command 0 selects the device battery table and 19 the modem table. Any other
                // command matches nothing, so it ends in the error below unless the type is NONE.
                var batts = prikaz switch
                {
                    0 => Obvivo.Comms.Core.DataFabric.PARAM.batteriesDevice,
                    19 => Obvivo.Comms.Core.DataFabric.PARAM.batteriesModem,
                    _ => new VLASTNOSTIBATERII[0],
                };

                // Entries are kept only when both their module ID and their module battery ID
                // appear among the installed modules.
                batts = batts.Where(b1 => inData.tMod.Contains(b1.moduleID))
                               .Where(b2 => inData.tMod_b.Contains(b2.moduleBatteryID)
                               )
                               .ToArray();
                // With several matches, they are narrowed by _batteryId. For SAFT and EVE, a
                // 28-character type-specific ID is rearranged, while other lengths fall back to
                // the module battery ID.
                if (batts.Length > 1)
                {
                    inData = new
                    {
                        tMod = inData.tMod,
                        tMod_b = batts.Select(b4 => b4._batteryId).ToArray(),
                        typbt = inData.typbt
                    };
                    if (inData.typbt == Enums.BATT_TYPE.SAFT)
                        inData = new
                        {
                            tMod = inData.tMod,
                            tMod_b = batts.Select(b5 => b5.batteryIDsaft.Length == 28 ?
                            b5.batteryIDsaft.ArrangeInCategoriesToString() : b5.moduleBatteryID).ToArray(),
                            typbt = inData.typbt
                        };
                    else if (inData.typbt == Enums.BATT_TYPE.EVE)
                        inData = new
                        {
                            tMod = inData.tMod,
                            tMod_b = batts.Select(b5 => b5.batteryIDeve.Length == 28 ?
                            b5.batteryIDeve.ArrangeInCategoriesToString() : b5.moduleBatteryID).ToArray(),
                            typbt = inData.typbt
                        };
                    batts = batts.Where(b5 => inData.tMod_b.Contains(b5._batteryId)).ToArray();
                }
                if (batts.Length == 1)
                {
                    // For module 0xFF04, the maximum capacity is set from the device type: 15 for
                    // the two PICO variants and 14 for every other type.
                    if (batts[0].moduleID == 0xFF04)
                    {
                        switch (typ)
                        {
                            case Enums.TYP.KONSTLITEELCOR3:
                                batts[0].info.maxCapacity = 14;
                                break;
                            case Enums.TYP.KONSTPICOELCOR3:
                                batts[0].info.maxCapacity = 15;
                                break;
                            case Enums.TYP.KONSTULTRAPICOELCOR3:
                                batts[0].info.maxCapacity = 15;
                                break;
                            default:
                                batts[0].info.maxCapacity = 14;
                                break;
                        }
                    }
                    batts[0].info.Serialize(stream);
                }
                // A length of 1 means no battery info was serialized, because zero or several
                // entries remained. The user is notified and a NackException is thrown, unless the
                // battery type is NONE, in which case only the command byte is returned.
                if (stream.Length <= 1 && inData.typbt != Enums.BATT_TYPE.NONE)
                {
                    CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.COMMAND_NOT_EXECUTED, null, ResourceString.GetString("COMMAND_NOT_EXECUT")));
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.COMMAND_NOT_EXECUTED);
                }
                return stream.ToArray();
            }
        }
    }

    internal static class BatteryIdExtensions
    {
        /// <summary>
        /// Rearranges a 28-character SAFT/EVE battery ID. The order is not in the repo, so none is
        /// made up: it throws.
        /// </summary>
        internal static string ArrangeInCategoriesToString(this string batteryId) => throw new NotSupportedException();
    }
}
