/*
 * Drives a tunnel through the Pelmelio II connection to a device behind it, and relays yes/no
 * questions to whoever subscribes to the user-request event, remembering a standing answer.
 * AppendTunel saves a clone of the current device settings in Tunel, then overwrites addressing
 * and protocol fields from the tunnelled device record. RemoveTunel copies that saved state back.
 * ReadTimestamp6C_ fills the device's time and security info, and SaveModulVarioKlient later
 * serializes both into the DT content. The remaining helpers handle an optional wait, a wake byte
 * sent on serial lines, and an internal Modbus call that ignores failures.
 */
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
        #region Events

        public event UserRequest OnUserRequest
        {
            add { userRequest += value; }
            remove { userRequest -= value; }
        }
        
        /// <summary>
        /// The handler is skipped only when the stored answer is StillYes or StillNo and the
        /// message is a yes/no type, so the answer is reused. For example, after StillYes, a later
        /// ERROR_YES_NO message returns Yes without asking. With no subscriber, the last stored
        /// answer is returned, mapped the same way.
        /// </summary>
        public EventReturn CallOnUserRequest(MyProgressChangedEventArgs myProgressChangedEventArgs)
        {
            if (this.userRequest != null && (((eventReturn != EventReturn.StillYes && eventReturn != EventReturn.StillNo) ||
                !((Enum)myProgressChangedEventArgs.TypeMessage).In(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEMESSAGE.INFORMATION_YES_NO))))
            {
                this.eventReturn = this.userRequest(this, myProgressChangedEventArgs);
            }

            // The Still answers stay stored in eventReturn so they keep applying, but callers only
            // ever see plain Yes or No.
            if (eventReturn == EventReturn.StillYes)
            {
                return EventReturn.Yes;
            }
            else if (eventReturn == EventReturn.StillNo)
            {
                return EventReturn.No;
            }
            else
            {
                return eventReturn;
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

        public void AppendTunel(ZARIZENIDATA pristroj)
        {
            // The clone is taken before any field is changed, so RemoveTunel can restore the
            // settings the driver had before tunnelling.
            requestFactory.pelmelioIIDevice.Tunel = (PelmelioIIDevice)requestFactory.pelmelioIIDevice.Clone();

            if (pristroj != null)
            {
                // CopyData sets Modbus and detection defaults for any device record. For
                // ELCOR2DATA these are then overwritten by TunelPristroj, so the call order
                // matters.
                CopyData(pristroj);
            }

            if (pristroj is ELCOR2DATA)
            {
                TunelPristroj((ELCOR2DATA)pristroj);
            }
        }

        public void RemoveTunel()
        {
            if (requestFactory.pelmelioIIDevice.Tunel != null)
            {
                requestFactory.pelmelioIIDevice.Copy(requestFactory.pelmelioIIDevice.Tunel);
            }
        }

        /// <summary>
        /// Address comes from Adresa1 and Port from Adresa, unlike CopyData, which uses Adresa as
        /// the address and zero as the port.
        /// </summary>
        public void TunelPristroj(ELCOR2DATA pristroj)
        {
            requestFactory.pelmelioIIDevice.ProtocolType = pristroj.Protokol;
            requestFactory.pelmelioIIDevice.Address = pristroj.Adresa1;
            requestFactory.pelmelioIIDevice.Port = pristroj.Adresa;
            requestFactory.pelmelioIIDevice.typTunelu = pristroj.Protokol;
            requestFactory.pelmelioIIDevice.whatBus = pristroj.Bit_PORT;
            requestFactory.pelmelioIIDevice.speed = pristroj.RychlostRS232;
            requestFactory.pelmelioIIDevice.TunelNazev = pristroj.Nazev;
            // The outer device's security info, DT content and password are cleared so the
            // tunnelled device starts without them.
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
                // Other protocols keep the tunnel type equal to the protocol set above.
                default:
                    break;
            }
        }

        private void CopyData(ZARIZENIDATA pristroj_)
        {
            // Modbus with tunnel-type detection is the default for a plain device record; speed is
            // fixed at 6 here.
            this.requestFactory.pelmelioIIDevice.ProtocolType = Enums.PROTOCOLS.MODBUS;
            this.requestFactory.pelmelioIIDevice.Address = pristroj_.Adresa;
            this.requestFactory.pelmelioIIDevice.Port = 0;
            this.requestFactory.pelmelioIIDevice.typTunelu = Enums.PROTOCOLS.DETEKOVAT;
            this.requestFactory.pelmelioIIDevice.whatBus = pristroj_.Bit_PORT;
            this.requestFactory.pelmelioIIDevice.speed = 6;
            this.requestFactory.pelmelioIIDevice.TunelNazev = pristroj_.Nazev;
        }
        #endregion

        #region PelmelioGprs 

        /// <summary>
        /// Sets up a transparent Pelmelio tunnel with address and port both zero, taking only the
        /// bus bit and name from the record.
        /// </summary>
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
            // When UseWait is false, every wait in this class returns immediately.
            if (UseWait)
            {
                Thread.Sleep(howLongMs);
            }
        }

        private void sendWWOnSerial()
        {
            if (deviceCommandExecutor.communicationCommandExecutor.IsSerial)
            {
                // The single zero byte is written only when no security info is known yet or its
                // type is HODNOTYCITACU. The 200 ms wait still happens on every serial link.
                if (requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj == null || (requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj != null && requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.Typ == Enums.TYP.HODNOTYCITACU))
                {
                    deviceCommandExecutor.Write(new byte[1]);
                }
                Sleep(200); //waiting for response
            }
        }

        private PelmelioIIReadTimestamp6CResponse ReadTimestamp6C_()
        {
            progressInfo.Action = ResourceString.GetString(STRINGID.READ_CURRENT_TIME);
            var response = new PelmelioIIReadTimestamp6CResponse();
            var protokol = requestFactory.CreatePelmelioIIProtocol(PacketGroup.ReadTime6C);
            var commandData = commandDataFactory.CreateCommandData(protokol, PacketGroup.ReadTime6C);
            deviceCommandExecutor.Execute(response, commandData, progressInfo);
            // The device time and the PC time are stored together, so both describe the same
            // moment of this read.
            requestFactory.pelmelioIIDevice.TimeDevice = response.Time;
            requestFactory.pelmelioIIDevice.TimeFirstPC = DateTime.Now;
            if (response.InformaceZabezpeceniPristroj != null)
            {
                requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj = response.InformaceZabezpeceniPristroj;
                // A serial number of zero does not rename the log file.
                if (response.InformaceZabezpeceniPristroj.VyrobniCisloPristroje != 0)
                {
                    deviceCommandExecutor.LogUniqueFileName(response.InformaceZabezpeceniPristroj.VyrobniCisloPristroje);
                }
                // The security info is stored before this throw, so the device keeps it even when
                // the read ends with a NackException.
                if (response.InformaceZabezpeceniPristroj.PrekrocenPocetAtaku)
                {
                    throw new NackException(Enums.TYPEERRORCOMMUNICATION.HESLO_PREKROCEN_POCET_ATAKU);
                }
            }
            return response;
        }

        private void SaveModulVarioKlient()
        {
            // Time is written first and security info second, so anything reading the block must
            // follow the same order. InformaceZabezpeceniPristroj must be non-null here, for
            // example filled by ReadTimestamp6C_.
            var ms = new MemoryStream();

            requestFactory.pelmelioIIDevice.TimeDevice.Serialize(ms);
            requestFactory.pelmelioIIDevice.InformaceZabezpeceniPristroj.Serialize(ms);

            // The data is stored as the ReadTime6C block at offset 0 of souborDT.
            requestFactory.pelmelioIIDevice.souborDT.zapisBlok(PacketGroup.ReadTime6C, ms, 0);
        }

        private PelmelioIIElcor3Tunnel8EResponse InternalModbus80(byte[] function)
        {
            var response = new PelmelioIIElcor3Tunnel8EResponse();
            var protokol = requestFactory.CreatePelmelioIIProtocol(function, PacketGroup.InternalModbus80);
            var commandData = commandDataFactory.CreateCommandData(protokol, PacketGroup.InternalModbus80);
            // Any exception from Execute is discarded and the response is returned as it stands,
            // so callers must judge from its contents whether the call worked.
            try
            {
                deviceCommandExecutor.Execute(response, commandData, progressInfo);
            }
            catch
            {
            }
            return response;
        }
    }
}
