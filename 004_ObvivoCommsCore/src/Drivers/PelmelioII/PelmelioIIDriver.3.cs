using System;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Drivers.PelmelioII.ReadData;
using Obvivo.Comms.Core.Devices;
using System.Threading;
using static Obvivo.Comms.Core.DataFabric.PARAM;
using System.IO;

namespace Obvivo.Comms.Core.Drivers.PelmelioII
{
    public partial class PelmelioIIDriver : IDeviceDriver
    {
        /// <summary>
        /// Validates a parameter set against the device and its modules and writes it. The loop
        /// runs again when a COM port had to be switched to master. The next pass re-reads the
        /// device parameters and re-checks everything, this time including the modules on that
        /// port.
        /// </summary>
        private void WriteParameters(TreeStructure treeStructure, SYSTEMDATAKONST systemDataKonst)
        {
            bool restartCom1;
            bool restartCom2;

            // Both flags are reset at the top of every pass, so the loop ends once a pass finds no
            // port that needs switching.
            do
            {
                restartCom1 = false;
                restartCom2 = false;

                // The constants are read at most once. Later passes reuse the value from the first
                // pass.
                systemDataKonst = systemDataKonst ?? ReadSystemDataKonst();
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                treeStructure.Check(systemDataKonst);
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                // The device's current parameters serve as the reference for all later checks.
                // They are read fresh on every pass, so a pass sees the port changes written by
                // the pass before it.
                TreeStructure deviceParameters = ReadParameters(systemDataKonst).Param;
                treeStructure.ListChyb.Clear();
                treeStructure.ListWarning.Clear();
                treeStructure.Zkontroluj(deviceParameters.ConstParam);
                treeStructure.IsParametersForThisDevice(deviceParameters.ConstParam);
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                if (treeStructure.ListWarning.Count > 0)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, (MemoryStream)null,
                        treeStructure.ListWarning.ListMessages() + "UNREADABLE_1" + ResourceString.GetString("UNREADABLE_2"))) == EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                }

                // For these device families, a write with both switches off and full protection
                // set is refused before anything is sent.
                if ((deviceParameters.ConstParam.Umi_ELCOR3 || deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2))
                    && !deviceParameters.ConstParam.PrepinacMetrologicky && !deviceParameters.ConstParam.PrepinacServisni
                    && deviceParameters.SystemData.Bit_VyznamPrepinace == Enums.PREPINAC.OCHRANAUPLNA)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_SWITCH);
                }

                // Changing the number of base measurands on a metrological device with the
                // metrological switch off is allowed only for licence variant 2 and above. A
                // device count of 0 is exempt.
                if ((int)AHoHASP.HASP.HaspInfo.VariantaSWProPouzitiHesla < 2
                    && treeStructure.SystemData.Attrib.MetrologickyPristroj
                    && !deviceParameters.ConstParam.PrepinacMetrologicky
                    && deviceParameters.SystemData.PocetZakladnichVelicin != 0
                    && treeStructure.SystemData.PocetZakladnichVelicin != deviceParameters.SystemData.PocetZakladnichVelicin)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.HAVE_NOT_ACCSESS_AUTHORITY_CHANGE_NUMBER_METROLOGICAL_MEASURANDS);
                }

                // Devices on a port that is not yet master cannot be reached in this pass. The
                // flag skips their modules now and forces another pass once the port is
                // configured.
                if (!deviceParameters.SystemData.Bit_1_MasterPort && treeStructure.JeZarizeniNaCOM1)
                {
                    restartCom1 = true;
                }

                if (!deviceParameters.SystemData.Bit_2_MasterPort && treeStructure.JeZarizeniNaCOM2)
                {
                    restartCom2 = true;
                }

                foreach (ZARIZENIDATA zarizeni in treeStructure.ListOfZarizeni(null))
                {
                    if (zarizeni.Attrib.KomunikujiciZarizeni)
                    {
                        // These modules are read only on the following pass, after
                        // ConfigureMasterPorts has switched their port.
                        if ((zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM1 && restartCom1) || (zarizeni.Bit_PORT == Enums.ZARIZENIPORT.COM2 && restartCom2))
                        {
                            continue;
                        }

                        try
                        {
                            ReadModul(zarizeni, true);
                            SaveModulDT(requestFactory.pelmelioIIDevice.souborDT, zarizeni);
                        }
                        catch (Exception ex)
                        {
                            // Answering No aborts the whole write. Answering Yes keeps the module
                            // unrebuilt and carries on with the next one.
                            if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, (MemoryStream)null, zarizeni.ModulNeodpovida())) == EventReturn.No)
                            {
                                throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                            }

                            // After a transmitter or timeout failure, and for these device types,
                            // the link is restarted so the next module starts from a known state.
                            if (zarizeni.Typ.In(Enums.TYP.PRISTROJELGAS2, Enums.TYP.PRISTROJMODBUS, Enums.TYP.PRISTROJOBECNY)
                                || (ex is NackException && ((NackException)ex).Code.In(Enums.TYPEERRORCOMMUNICATION.ERROR_TRANSMITTER, Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR)))
                            {
                                Restart();
                            }
                            continue;
                        }

                        treeStructure.RebuildModulyZarizeni(zarizeni, deviceParameters.FindZarizeni(zarizeni.Typ, zarizeni.Adresa, zarizeni.Bit_PORT), deviceParameters, false, false, false);
                        if (JePristrojPakistan(deviceParameters.ConstParam))
                        {
                            treeStructure.RebuildModulePakistan(zarizeni);
                        }
                    }
                }

                // These checks run after the rebuild so they see the module data just read from
                // the device.
                treeStructure.Zkontroluj(deviceParameters.ConstParam);
                treeStructure.CheckFW_MSP(deviceParameters.ConstParam, deviceParameters.Zarizeni_VerFW());
                treeStructure.CheckParametersModule(deviceParameters);
                treeStructure.CheckSpareValues();

                if (JePristrojPakistan(deviceParameters.ConstParam))
                {
                    treeStructure.CheckVyrobni(ReadSerialNumber());
                }

                // The port speeds and protocols are temporarily taken from the device so that the
                // check judges the ports as they are now. Afterwards the saved clone is put back
                // as Nodes[0].Tag, so the values that get written are the user's.
                if (deviceParameters.SystemData.Umi_ELCOR3 && (restartCom1 || restartCom2))
                {
                    SYSTEMDATA savedSystemData = (SYSTEMDATA)treeStructure.SystemData.Clone();
                    treeStructure.SystemData.Rychlost_IRHlavice = deviceParameters.SystemData.Rychlost_IRHlavice;
                    treeStructure.SystemData.Protokol_IRHlavice = deviceParameters.SystemData.Protokol_IRHlavice;
                    treeStructure.SystemData.Rychlost_0 = deviceParameters.SystemData.Rychlost_0;
                    treeStructure.SystemData.Protokol_0 = deviceParameters.SystemData.Protokol_0;
                    treeStructure.SystemData.Rychlost_1 = deviceParameters.SystemData.Rychlost_1;
                    treeStructure.SystemData.Protokol_1 = deviceParameters.SystemData.Protokol_1;
                    treeStructure.SystemData.Rychlost_2 = deviceParameters.SystemData.Rychlost_2;
                    treeStructure.SystemData.Protokol_2 = deviceParameters.SystemData.Protokol_2;
                    treeStructure.Check(deviceParameters.ConstParam);
                    treeStructure.Nodes[0].Tag = savedSystemData;
                }

                // Errors and warnings here include the ones raised by the module checks above, so
                // the user is asked a second time.
                if (treeStructure.ListChyb.Count > 0)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, treeStructure.ListChyb.ListMessages());
                }

                if (treeStructure.ListWarning.Count > 0)
                {
                    if (CallOnUserRequest(new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION_YES_NO, Enums.TYPEERRORCOMMUNICATION.ERROR_CHECK_PARAMETERS, (MemoryStream)null,
                        treeStructure.ListWarning.ListMessages() + "UNREADABLE_1" + ResourceString.GetString("UNREADABLE_2"))) == EventReturn.No)
                    {
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                }

                treeStructure.RebuildModule();
                ConfigureMasterPorts(treeStructure, restartCom1, restartCom2);
                // Bit mask of what differs between the new set and the device. It decides which
                // parts are applied below.
                uint changes = GetChangedParameters(treeStructure, deviceParameters);

                // For these families the 0x20002 bits are applied before the data is written. The
                // else branch below then strips them, so they are not applied twice in the same
                // step.
                if (!deviceParameters.ConstParam.Umi_ELCOR3
                    && (deviceParameters.ConstParam.iVerzeSW >= 2d || deviceParameters.ConstParam.UmiBytCORTEX)
                    && deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                {
                    ApplyParameters(changes & 0x20002u);
                }

                treeStructure.ConstParam = deviceParameters.ConstParam;
                WriteParametersData(treeStructure.CreateParametersToSave(false).ToArray());
                requestFactory.pelmelioIIDevice.souborDT.treeStructure = treeStructure;

                // Worked example with changes = 0x20003: the old branch applies 0x4B, the ELCOR3
                // branch 0x2000B, and the last branch 0x49, because 0x20003 & ~0x20002 = 0x1.
                if (deviceParameters.ConstParam.iVerzeSW < 2d && !deviceParameters.ConstParam.UmiBytCORTEX && !deviceParameters.ConstParam.Umi_ELCOR3)
                {
                    ApplyParameters(0x4Au | changes);
                }
                else if (deviceParameters.ConstParam.Umi_ELCOR3)
                {
                    ApplyParameters(0x8u | changes);
                }
                else
                {
                    ApplyParameters(0x48u | (changes & ~0x20002u));
                }

                // The 0x20002 bits are applied once more, after the write, and only when they
                // actually changed.
                if (!deviceParameters.ConstParam.Umi_ELCOR3
                    && (deviceParameters.ConstParam.iVerzeSW >= 2d || deviceParameters.ConstParam.UmiBytCORTEX)
                    && (changes & 0x20002u) > 0u
                    && deviceParameters.ConstParam.Typ.In(Enums.TYP.KONSTELCOR2, Enums.TYP.KONSTMELCOR2, Enums.TYP.KONSTMAXELCOR2, Enums.TYP.KONSTNANOELCOR, Enums.TYP.KONSTPICOELCOR, Enums.TYP.KONSTPICODATCOM))
                {
                    // A protocol change can make the device answer at a new default address. A
                    // connection still using the old default address is moved first, so the final
                    // apply reaches the device.
                    if (treeStructure.SystemData.Protokol != deviceParameters.SystemData.Protokol)
                    {
                        if (JeDefaultAdresa(requestFactory.pelmelioIIDevice.ProtocolType, requestFactory.pelmelioIIDevice.Address.Value, requestFactory.pelmelioIIDevice.Port.Value))
                        {
                            requestFactory.pelmelioIIDevice.Address = DefaultAdresaProtokolu(treeStructure.SystemData.Protokol);
                            requestFactory.pelmelioIIDevice.Port = 0;
                        }
                        SwitchProtocol(treeStructure.SystemData.Protokol, 0, requestFactory.pelmelioIIDevice.Address, requestFactory.pelmelioIIDevice.Port);
                    }
                    ApplyParameters(changes & 0x20002u);
                }
            }
            while (restartCom1 || restartCom2);
        }

        #region Events

        public event UserRequest OnUserRequest
        {
            add { dje_zNLFVKGCGG7WH692_ejd += value; }
            remove { dje_zNLFVKGCGG7WH692_ejd -= value; }
        }
        
        /// <summary>
        /// A StillYes or StillNo answer is remembered. Later yes/no prompts then skip the handler
        /// and return plain Yes or No. Other message types still reach the handler and replace the
        /// stored answer.
        /// </summary>
        public EventReturn CallOnUserRequest(MyProgressChangedEventArgs myProgressChangedEventArgs)
        {
            // With no handler attached, the last stored answer is returned unchanged.
            if (this.dje_zNLFVKGCGG7WH692_ejd != null && (((dje_zXGRWXV2H_ejd != EventReturn.StillYes && dje_zXGRWXV2H_ejd != EventReturn.StillNo) ||
                !((Enum)myProgressChangedEventArgs.TypeMessage).In(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEMESSAGE.INFORMATION_YES_NO))))
            {
                this.dje_zXGRWXV2H_ejd = this.dje_zNLFVKGCGG7WH692_ejd(this, myProgressChangedEventArgs);
            }

            if (dje_zXGRWXV2H_ejd == EventReturn.StillYes)
            {
                return EventReturn.Yes;
            }
            else if (dje_zXGRWXV2H_ejd == EventReturn.StillNo)
            {
                return EventReturn.No;
            }
            else
            {
                return dje_zXGRWXV2H_ejd;
            }
        }

        #endregion

        #region IDeviceDriver ƒçlenov√©

        public ICommunicationInterface GetInterface()
        {
            if (deviceCommandExecutor != null && deviceCommandExecutor.communicationCommandExecutor != null)
            {
                return deviceCommandExecutor.communicationCommandExecutor.CommunicationInterface;
            }

            return null;
        }

        public ICommunicationChannel GetChannel()
        {
            return ((CommunicationCommandExecutor)deviceCommandExecutor.communicationCommandExecutor).CommunicationChannel;
        }

        /// <summary>
        /// The current device state is cloned into Tunel before any field is overwritten, so that
        /// RemoveTunel can restore it. CopyData sets generic Modbus tunnel values. For ELCOR2DATA
        /// these values are then overwritten by TunelPristroj.
        /// </summary>
        public void AppendTunel(ZARIZENIDATA pristroj)
        {
            requestFactory.pelmelioIIDevice.Tunel = (PelmelioIIDevice)requestFactory.pelmelioIIDevice.Clone();

            if (pristroj != null)
            {
                CopyData(pristroj);
            }

            if (pristroj is ELCOR2DATA)
            {
                TunelPristroj((ELCOR2DATA)pristroj);
            }
        }

        /// <summary>
        /// Restores the state saved by AppendTunel. Without a prior AppendTunel it does nothing.
        /// </summary>
        public void RemoveTunel()
        {
            if (requestFactory.pelmelioIIDevice.Tunel != null)
            {
                requestFactory.pelmelioIIDevice.Copy(requestFactory.pelmelioIIDevice.Tunel);
            }
        }

        /// <summary>
        /// Security info, password and the data file are cleared so that the sub-device does not
        /// inherit the parent logger's session.
        /// </summary>
        public void TunelPristroj(ELCOR2DATA pristroj)
        {
            requestFactory.pelmelioIIDevice.ProtocolType = pristroj.Protokol;
            requestFactory.pelmelioIIDevice.Address = (ushort?)pristroj.Adresa1;
            requestFactory.pelmelioIIDevice.Port = pristroj.Adresa;
            requestFactory.pelmelioIIDevice.typTunelu = pristroj.Protokol;
            requestFactory.pelmelioIIDevice.whatBus = pristroj.Bit_PORT;
            requestFactory.pelmelioIIDevice.speed = pristroj.RychlostRS232;
            requestFactory.pelmelioIIDevice.TunelNazev = pristroj.Nazev;
            requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj = null;
            requestFactory.pelmelioIIDevice.souborDT = new ContentDT();
            requestFactory.pelmelioIIDevice.Password = string.Empty;
            requestFactory.pelmelioIIDevice.PasswordID = 0;

            // When UmiRychlostPodsystemu is set, the tunnel type differs from the protocol:
            // Pelmelio goes transparent, Modbus goes to detection.
            switch (pristroj.Protokol)
            {
                case Enums.PROTOCOLS.PELMELIO:
                    if (pristroj.UmiRychlostPodsystemu)
                    {
                        requestFactory.pelmelioIIDevice.typTunelu = Enums.PROTOCOLS.TRANSPARENTNI;
                    }
                    break;
                case Enums.PROTOCOLS.MODBUS:
                case Enums.PROTOCOLS.MODBUS_IGD:
                    if (pristroj.UmiRychlostPodsystemu)
                    {
                        requestFactory.pelmelioIIDevice.typTunelu = Enums.PROTOCOLS.DETEKOVAT;
                    }
                    break;
                default:
                    break;
            }
        }

        private void CopyData(ZARIZENIDATA pristroj_)
        {
            this.requestFactory.pelmelioIIDevice.ProtocolType = Obvivo.Comms.Core.DataFabric.PARAM.Enums.PROTOCOLS.MODBUS;
            this.requestFactory.pelmelioIIDevice.Address = (ushort?)pristroj_.Adresa;
            this.requestFactory.pelmelioIIDevice.Port = 0;
            this.requestFactory.pelmelioIIDevice.typTunelu = Enums.PROTOCOLS.DETEKOVAT;
            this.requestFactory.pelmelioIIDevice.whatBus = pristroj_.Bit_PORT;
            this.requestFactory.pelmelioIIDevice.speed = 6;
            this.requestFactory.pelmelioIIDevice.TunelNazev = pristroj_.Nazev;
        }
        #endregion

        #region PelmelioGprs 

        private void CopyDataPelmelioGprs_(ZARIZENIDATA pristroj_)
        {
            this.requestFactory.pelmelioIIDevice.ProtocolType = Enums.PROTOCOLS.PELMELIO;
            requestFactory.pelmelioIIDevice.Address = 0;
            requestFactory.pelmelioIIDevice.Port = 0;
            requestFactory.pelmelioIIDevice.typTunelu = Enums.PROTOCOLS.TRANSPARENTNI;
            requestFactory.pelmelioIIDevice.whatBus = pristroj_.Bit_PORT;
            requestFactory.pelmelioIIDevice.speed = 6;
            requestFactory.pelmelioIIDevice.TunelNazev = pristroj_.Nazev;
        }


        #endregion

        private void Sleep(int howLongMs)
        {
            if (UseWait)
            {
                Thread.Sleep(howLongMs);
            }
        }

        /// <summary>
        /// A single zero byte is sent only while no security info is known, or when that info is of
        /// type HODNOTYCITACU. The 200 ms pause applies on every serial link, and only when UseWait
        /// is set.
        /// </summary>
        private void sendWWOnSerial()
        {
            if (deviceCommandExecutor.communicationCommandExecutor.IsSerial)
            {
                if (requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj == null || (requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj != null && requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.Typ == Enums.TYP.HODNOTYCITACU))
                {
                    deviceCommandExecutor.Write(new byte[1]);
                }
                Sleep(200); //waiting for response
            }
        }

        /// <summary>
        /// Reads the device clock and security state. The PC time is taken right after the
        /// response, so that both clocks can be compared.
        /// </summary>
        private PelmelioIIReadTimestamp6CResponse ReadTimestamp6C_()
        {
            dje_zT4RKAQWU_ejd.Action = ResourceString.GetString(STRINGID.READ_CURRENT_TIME);
            var response = new PelmelioIIReadTimestamp6CResponse();
            var protokol = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadTime6C);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(protokol, PacketGroup.ReadTime6C);
            deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            requestFactory.pelmelioIIDevice.TimeDevice = response.Time;
            requestFactory.pelmelioIIDevice.TimeFirstPC = DateTime.Now;
            if (response.InformaceZabezpeceniPristroj != null)
            {
                requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj = response.InformaceZabezpeceniPristroj;
                // A serial number of 0 does not rename the log file.
                if (response.InformaceZabezpeceniPristroj.VyrobniCisloPristroje != 0)
                {
                    deviceCommandExecutor.LogUniqueFileName(response.InformaceZabezpeceniPristroj.VyrobniCisloPristroje);
                }
                // The security info is stored before this throw, so callers still see it after the
                // exception.
                if (response.InformaceZabezpeceniPristroj.PrekrocenPocetAtaku)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.HESLO_PREKROCEN_POCET_ATAKU);
                }
            }
            return response;
        }

        /// <summary>
        /// Writes the time first and the security info second into the ReadTime6C block. It needs
        /// both values set by ReadTimestamp6C_ beforehand.
        /// </summary>
        private void SaveModulVarioKlient()
        {
            var ms = new MemoryStream();

            requestFactory.pelmelioIIDevice.TimeDevice.Serialize(ms);
            requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.Serialize(ms);

            requestFactory.pelmelioIIDevice.souborDT.zapisBlok(PacketGroup.ReadTime6C, ms, 0);
        }

        /// <summary>
        /// Any exception from the exchange is discarded. Callers receive the response object
        /// whether or not it was filled.
        /// </summary>
        private PelmelioIIElcor3Tunnel8EResponse InternalModbus80(byte[] function)
        {
            var response = new PelmelioIIElcor3Tunnel8EResponse();
            var protokol = requestFactory.CreatePelmelioIIProtocol(function, PacketGroup.InternalModbus80);
            var commandData = dje_zYQNBJSPJSKZH2H2_ejd.CreateCommandData(protokol, PacketGroup.InternalModbus80);
            try
            {
                deviceCommandExecutor.Execute(response, commandData, dje_zT4RKAQWU_ejd);
            }
            catch
            {
            }
            return response;
        }
    }
}
