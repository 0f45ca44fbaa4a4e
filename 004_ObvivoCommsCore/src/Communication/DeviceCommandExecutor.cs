/*
 * Sends requests to a PelmelioII device and reads its replies through a lower-level command
 * executor, retrying failed attempts. Execute writes and then reads, Read only receives, and each
 * loops until one attempt succeeds, the executor is cancelled or an error counts as fatal. When
 * the device has a tunnel, the request is cloned as an inner packet addressed to the device, and
 * the original is readdressed to the tunnel. On reply the outer layer and then the inner layer are
 * unpacked and decrypted in turn. Reset must run before each request, and Read uses the tunnel
 * protocol left by the last Execute.
 */
using static Obvivo.Comms.Core.DataFabric.PARAM;
using Obvivo.Comms.Core.Devices;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obvivo.Comms.Core.Communication
{
    public class DeviceCommandExecutor : IDeviceCommandExecutor
    {
        /// <summary>
        /// Holds the cancellation flag, the interface and raw read/write. Once this executor is
        /// cancelled, the retry loops in Execute and Read stop.
        /// </summary>
        internal readonly ICommunicationCommandExecutor communicationCommandExecutor;
        private readonly ICommunicationProtocol _communicationProtocol;
        private readonly IReadDataControllerFactory _readDataControllerFactory;
        private readonly Logs.ILogger _log;
        /// <summary>
        /// Target device. It supplies the encryption flag, tunnel, address, port and the limit of
        /// consecutive errors.
        /// </summary>
        internal readonly PelmelioIIDevice pelmelioIIDevice; 
        
        /// <summary>
        /// Set by ForceClose. It is seen at the start of the next attempt and by IsTerminated.
        /// </summary>
        internal bool isBreak;
        /// <summary>
        /// Nack of the current attempt, replaced at the start of each attempt. The retry loops read
        /// its Code to detect MODBUS_PROBLEM.
        /// </summary>
        internal INack nackData;

        /// <summary>
        /// Stepped once per Write, once per WriteDataToDevice via events, and once per received
        /// reply.
        /// </summary>
        internal ProgressInfo progressInfo;
        public event UserRequest OnUserRequest;
        /// <summary>
        /// Inner-packet protocol, created only when the device has a tunnel.
        /// </summary>
        private ICommunicationProtocol _tunnelCommunicationProtocol = null;
        /// <summary>
        /// Request addressed to the tunnelled device. Its packed bytes become the data of the outer
        /// request.
        /// </summary>
        private ICommunicationRequest _wrappedCommunicationRequest = null;
        public DeviceCommandExecutor(ICommunicationCommandExecutor communicationCommandExecutor,
            ICommunicationProtocol communicationProtocol,
            IReadDataControllerFactory readDataControllerFactory,
            Logs.ILogger logger, PelmelioIIDevice pelmelioIIDevice)
        {
            this.communicationCommandExecutor = communicationCommandExecutor;
            this._communicationProtocol = communicationProtocol;
            this._readDataControllerFactory = readDataControllerFactory;
            _tunnelCommunicationProtocol = null;
            _wrappedCommunicationRequest = null; 
            this._log = logger;
            this.pelmelioIIDevice = pelmelioIIDevice;
            isBreak = false;
        }

        /// <summary>
        /// Metoda zjisti, jestli je pozadavek preruseny
        /// </summary>
        /// <returns></returns>
        public bool IsTerminated()
        {
            // True after cancellation of the executor or after ForceClose.
            return (communicationCommandExecutor.IsRequestCancelled || isBreak);
        }

        /// <summary>
        /// Resetne stav pozadavku.
        /// Tato metoda musi byt zavolana pred kazdym pozadavkem na vzdaleni zarizeni.
        /// </summary>
        public void Reset()
        {
            isBreak = false;
            // Both flags must be clear, because Execute and Read loop only while the executor is
            // not cancelled and fail at once while isBreak is set.
            communicationCommandExecutor.Reset();
        }

        /// <summary>
        /// Prerusi pozadavek a u serioveho rozhrani zavre spojeni.
        /// </summary>
        public void ForceClose()
        {
            // The flag only takes effect at the next attempt, or in the catch through
            // IsTerminated. Serial links also get their interface closed.
            isBreak = true;
            if (communicationCommandExecutor.IsSerial)
            {
                communicationCommandExecutor.CommunicationInterface.Close();
            }
        }

        /// <summary>
        /// Metoda nastavi jmeno souboru logu podle {uniqueID}
        /// </summary>
        /// <param name="uniqueID"></param>
        public void LogUniqueFileName(uint uniqueID)
        {
            if (_log != null)
                _log.UniqueFileName(uniqueID);
        }

        /// <summary>
        /// Metoda zapisuje do souboru data data prijata ci odeslana ze zarizeni
        /// </summary>
        /// <param name="data"></param>
        /// <param name="prefix"></param>
        public void WriteLog(byte[] data, string prefix)
        {
            if (_log != null)
                _log.WriteLog(data, prefix);
        }

        /// <summary>
        /// Runs before every Execute attempt. The request is cloned before the original is
        /// readdressed, so the inner copy keeps the device's group (ExpectedPacketId), address and
        /// port. A null address or port becomes 0. The original then gets group Elcor3Tunnel8E and
        /// the tunnel's address and port. Requests that are not PelmelioIIRequestBase are left as
        /// they are.
        /// </summary>
        private void SetRequestAndTunnelCommunicationProtocol(ICommunicationCommandData commandData)
        {
            if (pelmelioIIDevice.Tunel != null)
            { // Pokud existuji tunely
                _tunnelCommunicationProtocol = new DeviceDriverFactory().CreateCommunicationProtocol(pelmelioIIDevice);
                _wrappedCommunicationRequest = commandData.CommunicationRequest.Clone();
                 // Unwrap synthetic
                if (_wrappedCommunicationRequest is PelmelioIIRequestBase)
                {
                    (_wrappedCommunicationRequest as PelmelioIIRequestBase).Group = commandData.ExpectedPacketId;
                    (_wrappedCommunicationRequest as PelmelioIIRequestBase).DestinationAddress 
                        = BitConverter.GetBytes(pelmelioIIDevice.Address.GetValueOrDefault());
                    (_wrappedCommunicationRequest as PelmelioIIRequestBase).DestinationPort = pelmelioIIDevice.Port.GetValueOrDefault();
                    // Wraped synthetic
                    ((PelmelioIIRequestBase)commandData.CommunicationRequest).Group = PacketGroup.Elcor3Tunnel8E;
                    ((PelmelioIIRequestBase)commandData.CommunicationRequest).DestinationAddress 
                        = BitConverter.GetBytes(pelmelioIIDevice.Tunel.Address.GetValueOrDefault());
                    ((PelmelioIIRequestBase)commandData.CommunicationRequest).DestinationPort = pelmelioIIDevice.Tunel.Port.GetValueOrDefault();
                }          
            }
        }

        /// <summary>
        /// Retries an attempt only for transient errors: the counter is below
        /// MaxReadingErrorsCountInLine, nothing is cancelled, the interface is connected, the
        /// command allows repeats, the device has no DLMS, the error is no NackException and the
        /// nack code is not MODBUS_PROBLEM. Example with a limit of 2: failures at count 0 and 1
        /// are logged and retried, and the third failure (count 2) cancels and rethrows.
        /// </summary>
        public void Execute(IBuildableObject readData, ICommunicationCommandData commandData,  ProgressInfo newProgressInfo)
        {
            bool b;
            int countOfError = 0;
            this.progressInfo = newProgressInfo;

            while (!communicationCommandExecutor.IsRequestCancelled)
            {
                try
                {
                    // A pending ForceClose also cancels the executor, so the while loop cannot
                    // start again. The BREAK exception passes through the catch, which rethrows it
                    // because it is a NackException.
                    if ((b = isBreak) == true)
                    {
                        communicationCommandExecutor.IsRequestCancelled = true;
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                    SetRequestAndTunnelCommunicationProtocol(commandData);
                    ExecuteRequest(readData, commandData);
                    return;
                }
                catch (Exception e)
                {
                    // After cancellation or ForceClose, the I/O symptom is replaced by BREAK, so
                    // callers see the interruption.
                    if (IsTerminated())
                    {
                        e = new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
                    }
                   
                    // Reaching the limit cancels the executor, so the while condition is false
                    // from then on.
                    if (countOfError >= pelmelioIIDevice.MaxReadingErrorsCountInLine)
                    {
                        communicationCommandExecutor.IsRequestCancelled = true;
                    }

                    bool failureParams = (countOfError >= pelmelioIIDevice.MaxReadingErrorsCountInLine ||
                        communicationCommandExecutor.IsRequestCancelled ||
                        !communicationCommandExecutor.CommunicationInterface.Connected ||
                        commandData.NotRepeatRequestAfterError ||
                        pelmelioIIDevice.DLMS != null || e is NackException ||
                        nackData.Code == Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM);

                    if (failureParams) // je to severni chyba
                    {
                        // Listeners receive an END progress event before the error propagates.
                        OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END, Enums.TYPEERRORCOMMUNICATION.NONE, null, this.progressInfo));
                        throw e;
                    }

                    // A transient failure is logged with its message and counted, and the loop
                    // retries.
                    if (_log != null)
                        _log.WriteLog(ResourceString.GetString("zprava_CommLog_inputoutput_error") + e.Message);
                    ++countOfError;

                }
            }
        }

        /// <summary>
        /// Has the same retry policy as Execute, but only receives. It does no tunnel setup and has
        /// no DLMS condition, so DLMS devices can retry here.
        /// </summary>
        public void Read(IBuildableObject readData, ICommunicationCommandData commandData, ProgressInfo newProgressInfo)
        {
            bool b;
            int countOfError = 0;

            this.progressInfo = newProgressInfo;

            while (!communicationCommandExecutor.IsRequestCancelled)
            {
                try
                {
                    if ((b = isBreak) == true)
                    {
                        communicationCommandExecutor.IsRequestCancelled = true;
                        // Reuses the nack of the previous attempt, marked BREAK, so the exception
                        // carries that code.
                        nackData.Code = Enums.TYPEERRORCOMMUNICATION.BREAK;
                        throw new NackException(nackData, ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));
                    }

                    ReadDataFromDevice(readData, commandData);
                    return;
                }
                catch (Exception e)
                {
                    if (IsTerminated())
                    {
                        e = new NackException(nackData, ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));
                    }

                    if (countOfError >= pelmelioIIDevice.MaxReadingErrorsCountInLine)
                    {
                        communicationCommandExecutor.IsRequestCancelled = true;
                    }

                    bool failureParams = (countOfError >= pelmelioIIDevice.MaxReadingErrorsCountInLine ||
                        communicationCommandExecutor.IsRequestCancelled ||
                        !communicationCommandExecutor.CommunicationInterface.Connected ||
                        commandData.NotRepeatRequestAfterError ||
                        e is NackException ||
                        nackData.Code == Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM);

                    if (failureParams) // je to severni chyba
                    {
                        OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END, Enums.TYPEERRORCOMMUNICATION.NONE, null, this.progressInfo));
                        throw e;
                    }

                    if (_log != null)
                        _log.WriteLog(ResourceString.GetString("zprava_CommLog_inputoutput_error") + e.Message);
                    ++countOfError;
                }
            }
        }

        /// <summary>
        /// Runs one attempt: a fresh nack for the expected packet, send, receive, then build the
        /// result. A failure while building may become a NackException. Finally the reply is
        /// checked against the request data and the error type is recorded in nackData.Code.
        /// </summary>
        private void ExecuteRequest(IBuildableObject readData, ICommunicationCommandData commandData)
        {
            nackData = new Nack(commandData.ExpectedPacketId);
            WriteDataToDevice(commandData);
            byte[] data = ReadDataFromDevice(commandData);
            BuildReplyHandler(readData, nackData, data);
            nackData.CheckRequestResponseData(commandData.CommunicationRequest.Data, data);
            nackData.Code = nackData.GetTypeError(data, commandData.ExpectedPacketId);
        }

        /// <summary>
        /// Receive-only counterpart of ExecuteRequest with the same nack handling.
        /// </summary>
        private void ReadDataFromDevice(IBuildableObject readData, ICommunicationCommandData commandData)
        {
            nackData = new Nack(commandData.ExpectedPacketId);
            byte[] data = ReadDataFromDevice(commandData);
           
            BuildReplyHandler(readData, nackData, data);
            nackData.CheckRequestResponseData(commandData.CommunicationRequest.Data, data);
            nackData.Code = nackData.GetTypeError(data, commandData.ExpectedPacketId);
        }

        /// <summary>
        /// Sends the bytes unchanged, without encryption, tunnel wrapping or protocol packing, and
        /// counts one progress step.
        /// </summary>
        public void Write(byte[] buffer)
        {
            this.progressInfo?.Step(1);
            OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SEND, Enums.TYPEERRORCOMMUNICATION.NONE, null, this.progressInfo));
            communicationCommandExecutor.Write(buffer);
        }

        private void WriteDataToDevice(ICommunicationCommandData commandData)
        {
            OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SEND, Enums.TYPEERRORCOMMUNICATION.NONE, null, this.progressInfo));

            // Keeps the plain data so that every replacement below can be undone.
            byte[] originalData = commandData.CommunicationRequest.Data; // zaloha

            // Encryption is keyed by the device and by the expected packet group.
            if (pelmelioIIDevice.Kryptuj)
                // Sifrujeme data Requestu == dataPole
                commandData.CommunicationRequest.Data = new PelmelioEncryption(pelmelioIIDevice).KryptujData(originalData, commandData.ExpectedPacketId);
            // The possibly encrypted data goes into the inner request, which is packed into the
            // outer request's data. The inner request gets its plain data back afterwards.
            if (pelmelioIIDevice.Tunel != null)
            {
                _wrappedCommunicationRequest.Data = commandData.CommunicationRequest.Data;
                WrapCommunicationRequestByResponsibleSyntheticPacket(commandData);
                _wrappedCommunicationRequest.Data = originalData;
            }
            // Transformujeme request na byte[] data
            byte[] buffer = _communicationProtocol.PackToProtocolPacket(commandData.CommunicationRequest, false);
            // Restores the plain data. Without this, the next retry would encrypt or wrap bytes
            // that are already processed.
            commandData.CommunicationRequest.Data = originalData;
            communicationCommandExecutor.Write(buffer);
        }

        /// <summary>
        /// Receives one packet and removes its layers. The crypt marker is read from the raw
        /// packet, the packet is unpacked with the request's group, and it is decrypted with the
        /// device's encryption when the marker matches. With a tunnel the same steps repeat on the
        /// inner packet, using the tunnel protocol and an encryption built from Tunel. A
        /// WriteActualValue65 reply of two bytes is then adjusted for devices without Umi_ELCOR3.
        /// </summary>
        public byte[] ReadDataFromDevice(ICommunicationCommandData commandData)
        {
            byte[] data;
            byte crypt;
            // A controller is created for each read and disposed when the using block ends,
            // including on throw.
            using (IReadDataController readDataController = _readDataControllerFactory.Create(commandData, communicationCommandExecutor))
            {
                data = communicationCommandExecutor.Read(readDataController);
                // The marker sits just before the group byte and must be taken before unpacking
                // removes the header. For example, a PacketGroupIndex of 4 reads data[3].
                crypt = data[_communicationProtocol.PacketGroupIndex - 1];
                data = _communicationProtocol.UnpackFromProtocolPacket(data, ((PelmelioIIRequestBase)commandData.CommunicationRequest).Group, false); // odstraneni adresace a komunikacnich byte
                if (crypt == _communicationProtocol.ResponseCryptIdentification)
                    data = new PelmelioEncryption(pelmelioIIDevice).DekryptujData(data);

                bool p = pelmelioIIDevice.Tunel != null;
                if (p)
                {
                    System.Nullable<int> dataLen;
                    dataLen = data == null ? (System.Nullable<int>)null : data.Length;
                    // A null payload means the tunnelled device gave no answer. A payload no longer than the tunnel
                    // header, for example 3 bytes against a PacketGroupIndex of 4, means the
                    // tunnelled device gave no answer.
                    if (dataLen == null || dataLen <= _tunnelCommunicationProtocol.PacketGroupIndex - 1)
                    {
                        // Nebyla odpoved
                        throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK, string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MODULE_WITH_ADDR_DOESNT_RESPONSE), pelmelioIIDevice.TunelNazev));
                    }
                    // Strips the tunnel prefix before the inner header is inspected.
                    data = UnwrapResponsibleSynthetic(data);
                    // The inner packet carries its own marker in its own header.
                    crypt = data[_tunnelCommunicationProtocol.PacketGroupIndex - 1];
                    // odstraneni hlavicky a crc tunelovaneho paketu
                    data = _tunnelCommunicationProtocol.UnpackFromProtocolPacket(data, commandData.ExpectedPacketId, true);
                    // Pokud je odpoved tunelovaneho zarizeni sifrovana, dekryptujeme ji
                    if (crypt == _tunnelCommunicationProtocol.ResponseCryptIdentification)
                        data = new PelmelioEncryption(pelmelioIIDevice.Tunel).DekryptujData(data);
                }

                /* Preskoceni chyby pri ukladani konstant zarizeni ci periodickych dat 
               u zarizeni, ktera nejsou Umi_ELCOR3
             */
                if (pelmelioIIDevice.ConstParam != null && !pelmelioIIDevice.ConstParam.Umi_ELCOR3 && commandData.ExpectedPacketId == PacketGroup.WriteActualValue65
                    && data.Length == 2 && data[1] == 0)
                    data[1] = 1;

                // U zarizeni, ktera nejsou Umi_ELCOR3, se pri neshode prvni byte odpovedi nahradi 11. bytem dat v commandData.CommunicationRequest
                if (pelmelioIIDevice.ConstParam != null && !pelmelioIIDevice.ConstParam.Umi_ELCOR3 && commandData.ExpectedPacketId == PacketGroup.WriteActualValue65
                    && data.Length == 2 && data[0] != commandData.CommunicationRequest.Data[10])
                    data[0] = commandData.CommunicationRequest.Data[10];

                // Each reply counts as one progress step and raises a RECEIVE event.
                this.progressInfo?.Step(1);
                OnUserRequest?.Invoke(this, new DataFabric.PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.RECEIVE, Enums.TYPEERRORCOMMUNICATION.NONE, null, this.progressInfo));
                return data;
            }
        }

        /// <summary>
        /// Packs the inner request with the tunnel protocol. If the tunnel reports Umi_ELCOR3, the
        /// tunnel type and bus type are prepended, plus a speed byte when UmiRychlostPodsystemu is
        /// set. A null ConstParam counts as false for both. The factory then builds a request for
        /// the tunnel in the outer group, and its Data replaces the outer request's data.
        /// </summary>
        private void WrapCommunicationRequestByResponsibleSyntheticPacket(ICommunicationCommandData commandData)
        {
            List<byte> list = new List<byte>();
            byte[] transformedRequestData = this._tunnelCommunicationProtocol.PackToProtocolPacket(_wrappedCommunicationRequest,true);

            // Anacik nebo responder
            if(pelmelioIIDevice.Tunel.ConstParam?.Umi_ELCOR3 ?? false)
            {
                list.Add((byte)pelmelioIIDevice.typTunelu); // Anacik typy RS485, PC, ...
                list.Add((byte)pelmelioIIDevice.whatBus);    // Responder typ MBUS, IEC, ...
                if(pelmelioIIDevice.Tunel.ConstParam?.UmiRychlostPodsystemu ?? false )
                {
                    list.Add(pelmelioIIDevice.speed);
                }
                list.AddRange(transformedRequestData);
                transformedRequestData = list.ToArray();
            }

            PelmelioIIRequestFactory requestFactory = new PelmelioIIRequestFactory(pelmelioIIDevice.Tunel, OnUserRequest);

            PelmelioIIRequestBase requestBase = requestFactory.CreatePelmelioIIProtocol(transformedRequestData, ((PelmelioIIRequestBase)commandData.CommunicationRequest).Group);
            commandData.CommunicationRequest.Data = requestBase.Data;
        }

        private byte[] UnwrapResponsibleSynthetic(byte[] response)
        {
            // Only a tunnel with Umi_ELCOR3 drops three leading bytes. A response shorter than
            // three bytes becomes empty, and other responses pass through unchanged.
            if (pelmelioIIDevice.Tunel.ConstParam?.Umi_ELCOR3 ?? false)
            {
                response = response.Skip(3).ToArray();
            }
            byte[] transformedResponseData = response;
            return transformedResponseData;
        }

        /// <summary>
        /// Builds nothing when readData is null. Errors from Build go to BuildExceptionHandler,
        /// which decides whether the attempt fails.
        /// </summary>
        private void BuildReplyHandler(IBuildableObject readData, INack nackData, byte[] data)
        {
            try
            {
                readData?.Build(data);
            }
            catch (Exception ex)
            { 
                this.BuildExceptionHandler(data, nackData, ex); 
            }
        }

        /// <summary>
        /// Rethrows the original error when there is no nack or the error is already a
        /// NackException. Otherwise the data is parsed as a nack reply, and the original error is
        /// rethrown if that parse fails. A parsed code other than CHYBAKONTROLYPARAMETRU becomes a
        /// NackException with the nack's group. With that code, the build error is dropped and the
        /// method returns normally.
        /// </summary>
        private void BuildExceptionHandler(byte[] data, INack nackData, Exception ex)
        {
            bool f;
            if ((f = (nackData == null || ex is NackException)) == true)
                throw ex;

            try
            {
                nackData.Build(data);
            }
            catch
            {
                throw ex;
            }

            if (nackData.Code != Enums.TYPEERRORCOMMUNICATION.CHYBAKONTROLYPARAMETRU)
                throw new NackException(nackData.Code, nackData.PacketGroup);
        }
    }
}
