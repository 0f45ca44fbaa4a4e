/*
 * Runs device commands on top of CommunicationCommandExecutor. It writes the packed request, reads
 * and unpacks the answer, and decrypts it when the packet group marks it as encrypted. It then
 * builds the caller's object from the bytes and checks the answer through a Nack. Execute (write
 * then read) and Read (read only) wrap one attempt in a retry loop bounded by the device's
 * MaxReadingErrorsCountInLine. The loop stops early on cancellation, a lost connection, a
 * NackException and similar conditions. When the device has a Tunel, an inner request addressed to
 * the device travels as data inside an outer request addressed to the tunnel device, and the
 * answer is unwrapped in reverse.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Protocols;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Core.Security;
using Obvivo.Comms.Core.Devices;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Core.Communication
{
	public class DeviceCommandExecutor : IDeviceCommandExecutor
	{
		internal readonly ICommunicationCommandExecutor communicationCommandExecutor;

		private readonly ICommunicationProtocol communicationProtocol;

		private readonly IReadDataControllerFactory readDataControllerFactory;

		private readonly ILogger logger;

		internal readonly PelmelioIIDevice pelmelioIIDevice;

		/// <summary>
		/// Set by ForceClose and cleared by Reset. The retry loops turn it into a break error and
		/// set the inner executor's cancel flag.
		/// </summary>
		internal Boolean isBreak;

		/// <summary>
		/// Recreated on every attempt by DoExecute and DoRead. The retry loops read it to detect
		/// the MODBUS_PROBLEM code.
		/// </summary>
		internal INack nackData;

		internal ProgressInfo progressInfo;
		
		/* tunel */
		private ICommunicationProtocol communicationProtocolTunel;

		/// <summary>
		/// Clone of the caller's request, addressed to the device itself. Its data becomes the
		/// inner packet sent through the tunnel.
		/// </summary>
		private ICommunicationRequest communicationRequestTunel;

		public event UserRequest OnUserRequest;

		public DeviceCommandExecutor(ICommunicationCommandExecutor communicationCommandExecutor, ICommunicationProtocol communicationProtocol, IReadDataControllerFactory readDataControllerFactory, ILogger logger, PelmelioIIDevice pelmelioIIDevice)
		{
			this.communicationCommandExecutor = communicationCommandExecutor;

			this.communicationProtocol = communicationProtocol;

			this.readDataControllerFactory = readDataControllerFactory;

			/* tunel */
			communicationProtocolTunel = null;
			communicationRequestTunel = null;

			this.logger = logger;

			this.pelmelioIIDevice = pelmelioIIDevice;			

			isBreak = false;
		}

		public Boolean IsTerminated()
		{
			return communicationCommandExecutor.IsRequestCancelled || isBreak;
		}

		public void Reset()
		{
			isBreak = false;

			communicationCommandExecutor.Reset();
		}

		public void ForceClose()
		{
			// Only serial-type interfaces are closed here; network interfaces are left open, and
			// only the flag is set.
			this.isBreak = true;

			if (communicationCommandExecutor.IsSerial)
			{
				communicationCommandExecutor.CommunicationInterface.Close();
			}
		}

		public void LogUniqueFileName(UInt32 uniqueID)
		{
			logger?.UniqueFileName(uniqueID);
		}

		public void WriteLog(Byte[] data, String prefix)
		{
			logger?.WriteLog(data, prefix);
		}

		/* tunel */
		private void CreateTunel(ICommunicationCommandData commandData)
		{
			// Runs on every attempt, not once. It rebuilds the tunnel protocol and clones the
			// current request for the device, with the command's expected group. It then
			// readdresses the caller's request to the tunnel device and gives it the tunnel packet
			// group.
			if (pelmelioIIDevice.Tunel != null)
			{
				communicationProtocolTunel = new DeviceDriverFactory().CreateCommunicationProtocol(pelmelioIIDevice);
				communicationRequestTunel = commandData.CommunicationRequest.Clone();

				if (communicationRequestTunel is PelmelioIIRequestBase)
				{
					((PelmelioIIRequestBase)communicationRequestTunel).Group = commandData.ExpectedPacketId;
					((PelmelioIIRequestBase)communicationRequestTunel).DestinationAddress = BitConverter.GetBytes(pelmelioIIDevice.Address ?? 0);
					((PelmelioIIRequestBase)communicationRequestTunel).DestinationPort = pelmelioIIDevice.Port ?? 0;

					((PelmelioIIRequestBase)commandData.CommunicationRequest).Group = PacketGroup.Elcor3Tunnel8E;
					((PelmelioIIRequestBase)commandData.CommunicationRequest).DestinationAddress = BitConverter.GetBytes(pelmelioIIDevice.Tunel.Address ?? 0);
					((PelmelioIIRequestBase)commandData.CommunicationRequest).DestinationPort = pelmelioIIDevice.Tunel.Port ?? 0;
				}
			}
		}

		public void Execute(IBuildableObject readData, ICommunicationCommandData commandData, ProgressInfo newProgressInfo)
		{
			Int32 retriedCount = 0;

			progressInfo = newProgressInfo;

			// If the cancel flag is already set, the loop makes no attempt and returns without
			// error.
			while (!communicationCommandExecutor.IsRequestCancelled)
			{
				try
				{
					if (isBreak)
					{
						communicationCommandExecutor.IsRequestCancelled = true;

						throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);
					}

					/* tunel */
					CreateTunel(commandData);

					DoExecute(readData, commandData);
				}
				catch (Exception ex)
				{
					// Once a break or cancellation is in effect, any error is replaced by a break
					// NackException, so callers see a break rather than the underlying fault.
					if (IsTerminated())
						ex = new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK);

					// The cancel flag set here stays set until Reset, so later reads on the same
					// executor also stop.
					if (retriedCount >= pelmelioIIDevice.MaxReadingErrorsCountInLine)
						communicationCommandExecutor.IsRequestCancelled = true;

					// A retry happens only when none of these conditions hold, and a device with
					// DLMS set is never retried here. With MaxReadingErrorsCountInLine 2, failures
					// at counts 0 and 1 are retried and the third failure is rethrown, so there
					// are three attempts in all.
					if (retriedCount >= pelmelioIIDevice.MaxReadingErrorsCountInLine || communicationCommandExecutor.IsRequestCancelled || !communicationCommandExecutor.CommunicationInterface.Connected || commandData.NotRepeatRequestAfterError || pelmelioIIDevice.DLMS != null || ex is NackException || nackData.Code == Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM)
					{
						OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

						throw ex;
					}

					logger?.WriteLog(ResourceString.GetString("SOpakovaniDotazu") + ex.Message);

					retriedCount++;

					continue;
				}

				// Reached only after an attempt finishes without an exception.
				break;
			}
		}

		public void Read(IBuildableObject readData, ICommunicationCommandData commandData, ProgressInfo newProgressInfo)
		{
			// Same retry rules as Execute, but for an answer read without writing a request first,
			// and a DLMS device does not block retries here.
			Int32 retriedCount = 0;

			progressInfo = newProgressInfo;

			while (!communicationCommandExecutor.IsRequestCancelled)
			{
				try
				{
					if (isBreak)
					{
						communicationCommandExecutor.IsRequestCancelled = true;

						// Records the break code on the Nack left from the previous attempt before
						// throwing.
						nackData.Code = Enums.TYPEERRORCOMMUNICATION.BREAK;

						throw new NackException(nackData, ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));
					}

					DoRead(readData, commandData);
				}
				catch (Exception ex)
				{
					if (IsTerminated())
						ex = new NackException(nackData, ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));

					if (retriedCount >= pelmelioIIDevice.MaxReadingErrorsCountInLine)
						communicationCommandExecutor.IsRequestCancelled = true;

					if (retriedCount >= pelmelioIIDevice.MaxReadingErrorsCountInLine || communicationCommandExecutor.IsRequestCancelled || !communicationCommandExecutor.CommunicationInterface.Connected || commandData.NotRepeatRequestAfterError || ex is NackException || nackData.Code == Enums.TYPEERRORCOMMUNICATION.MODBUS_PROBLEM)
					{
						OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.END, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

						throw ex;
					}

					logger?.WriteLog(ResourceString.GetString("SOpakovaniDotazu") + ex.Message);

					retriedCount++;

					continue;
				}

				break;
			}
		}

		private void DoExecute(IBuildableObject readData, ICommunicationCommandData commandData)
		{
			// A fresh Nack per attempt keeps codes from a failed attempt from carrying over.
			nackData = new Nack(commandData.ExpectedPacketId);

			WriteCommandToDevice(commandData);

			Byte[] readDataBytes = ReadDataFromDevice(commandData);

			// The object is built before the Nack checks run, and a build failure can become a
			// NackException through TryBuildNack.
			BuildReadData(readData, nackData, readDataBytes);

			nackData.CheckRequestResponseData(commandData.CommunicationRequest.Data, readDataBytes);

			// The error type found in the answer is stored on the Nack for the retry loop to
			// inspect.
			nackData.Code = nackData.GetTypeError(readDataBytes, commandData.ExpectedPacketId);
		}

		private void DoRead(IBuildableObject readData, ICommunicationCommandData commandData)
		{
			nackData = new Nack(commandData.ExpectedPacketId);

			Byte[] readDataBytes = ReadDataFromDevice(commandData);

			BuildReadData(readData, nackData, readDataBytes);

			nackData.CheckRequestResponseData(commandData.CommunicationRequest.Data, readDataBytes);

			nackData.Code = nackData.GetTypeError(readDataBytes, commandData.ExpectedPacketId);
		}

		public void Write(Byte[] buffer)
		{
			progressInfo?.Step();

			OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SEND, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

			communicationCommandExecutor.Write(buffer);
		}

		private void WriteCommandToDevice(ICommunicationCommandData commandData)
		{
			OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.SEND, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));
			
			// The plain request data is saved so it can be restored after packing. Encryption and
			// tunnelling replace Data only for this outgoing packet.
			Byte[] saveCommandData = commandData.CommunicationRequest.Data;

			/* kryptovani dat */
			if (pelmelioIIDevice.Kryptuj)
			{
				commandData.CommunicationRequest.Data = new PelmelioEncryption(pelmelioIIDevice).KryptujData(saveCommandData, commandData.ExpectedPacketId);
			}

			/* tunel */
			if (pelmelioIIDevice.Tunel != null)
			{
				// The inner request takes the data that may have just been encrypted, so
				// encryption applies to the inner packet.
				communicationRequestTunel.Data = commandData.CommunicationRequest.Data;
				BuildWriteTunel(commandData);
			}

			Byte[] outgoingData = communicationProtocol.PackToProtocolPacket(commandData.CommunicationRequest);

			// Restoring Data keeps the request reusable, so the next attempt encrypts and wraps
			// the plain data again rather than already processed bytes.
			commandData.CommunicationRequest.Data = saveCommandData;

			communicationCommandExecutor.Write(outgoingData);
		}

		public Byte[] ReadDataFromDevice(ICommunicationCommandData commandData)
		{
			using (IReadDataController readDataController = readDataControllerFactory.Create(commandData, this.communicationCommandExecutor))
			{
				Byte[] readData = communicationCommandExecutor.Read(readDataController);
				// The packet group byte is taken from the raw answer at PacketGroupIndex - 1,
				// before unpacking. It decides whether the payload must be decrypted.
				Byte usefulGroup = readData[communicationProtocol.PacketGroupIndex - 1];
				// Unpacked against the request's group, which with a tunnel is the outer group set
				// by CreateTunel.
				readData = communicationProtocol.UnpackFromProtocolPacket(readData, ((PelmelioIIRequestBase)commandData.CommunicationRequest).Group);

				if (usefulGroup == communicationProtocol.ResponseCryptIdentification)
				{
					readData = new PelmelioEncryption(pelmelioIIDevice).DekryptujData(readData);
				}

				// check and build buffer for answer from "tunel"
				if (pelmelioIIDevice.Tunel != null)
				{
					// An answer too short to hold the inner packet group is reported as a
					// non-responding module named by TunelNazev.
					if (readData == null || readData.Length <= (communicationProtocolTunel.PacketGroupIndex - 1))
					{
						throw new NackException(Enums.TYPEERRORCOMMUNICATION.BREAK, String.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MODULE_WITH_ADDR_DOESNT_RESPONSE), pelmelioIIDevice.TunelNazev));
					}

					readData = BuildReadTunel(readData);

					// The inner group byte, inner unpacking and inner decryption use the tunnel
					// protocol, and decryption uses an encryption object built for
					// pelmelioIIDevice.Tunel.
					usefulGroup = readData[communicationProtocolTunel.PacketGroupIndex - 1];
					readData = communicationProtocolTunel.UnpackFromProtocolPacket(readData, commandData.ExpectedPacketId, true);

					if (usefulGroup == communicationProtocolTunel.ResponseCryptIdentification)
					{
						readData = new PelmelioEncryption(pelmelioIIDevice.Tunel).DekryptujData(readData);
					}
				}

				// This applies to two-byte WriteActualValue65 answers from a device whose
				// ConstParam is set and whose Umi_ELCOR3 is false. A zero second byte becomes 1,
				// and the first byte is forced to byte 10 of the request data. For example, answer
				// {7, 0} to a request whose Data[10] is 3 comes back as {3, 1}.
				if (pelmelioIIDevice.ConstParam != null && !pelmelioIIDevice.ConstParam.Umi_ELCOR3 && commandData.ExpectedPacketId == PacketGroup.WriteActualValue65 && readData.Length == 2 && readData[1] == 0)
				{
					readData[1] = 1;
				}

				if (pelmelioIIDevice.ConstParam != null && !pelmelioIIDevice.ConstParam.Umi_ELCOR3 && commandData.ExpectedPacketId == PacketGroup.WriteActualValue65 && readData.Length == 2 && readData[0] != commandData.CommunicationRequest.Data[10])
				{
					readData[0] = commandData.CommunicationRequest.Data[10];
				}

				// Steps progress once per received answer; of the send paths, only the public
				// Write steps it.
				if (progressInfo != null)
					progressInfo.Step();

				OnUserRequest?.Invoke(this, new MyProgressChangedEventArgs(Enums.TYPEMESSAGE.RECEIVE, Enums.TYPEERRORCOMMUNICATION.NONE, null, progressInfo));

				return readData;
			}
		}

		/* tunel */
		private void BuildWriteTunel(ICommunicationCommandData commandData)
		{
			var dataList = new List<Byte>();

			// The inner request is packed with the extra boolean set to true, matching the inner
			// unpacking in ReadDataFromDevice.
			Byte[] outgoingData = communicationProtocolTunel.PackToProtocolPacket(communicationRequestTunel, true);

			// oznameni, ze se jedna o tunelovani
			if (pelmelioIIDevice.Tunel.ConstParam?.Umi_ELCOR3 ?? false)
			{
				// When the tunnel device's ConstParam reports Umi_ELCOR3, the inner packet is
				// prefixed with the tunnel type and the bus. The speed byte is added too when
				// UmiRychlostPodsystemu is set.
				dataList.Add((Byte)pelmelioIIDevice.typTunelu);

				dataList.Add((Byte)pelmelioIIDevice.whatBus);

				if (pelmelioIIDevice.Tunel.ConstParam?.UmiRychlostPodsystemu ?? false)
				{
					dataList.Add(pelmelioIIDevice.speed);
				}

				dataList.AddRange(outgoingData);

				outgoingData = dataList.ToArray();
			}

			//poslat data pres tunel
			PelmelioIIRequestFactory tunelFactory = new PelmelioIIRequestFactory(pelmelioIIDevice.Tunel, OnUserRequest);
			// The factory wraps the inner bytes into a request for the tunnel device under the
			// outer group. Only its Data is kept, and WriteCommandToDevice packs it next.
			PelmelioIIRequestBase pelmelioIIProtocol = tunelFactory.CreatePelmelioIIProtocol(outgoingData, ((PelmelioIIRequestBase)commandData.CommunicationRequest).Group);

			//prebuildovat zpatky do commandData

			commandData.CommunicationRequest.Data = pelmelioIIProtocol.Data;
		}

		private Byte[] BuildReadTunel(Byte[] dataRead)
		{
			if (pelmelioIIDevice.Tunel.ConstParam?.Umi_ELCOR3 ?? false)
			{
				// In the Umi_ELCOR3 case the first three bytes of the tunnel answer are dropped,
				// so {a, b, c, d, e} becomes {d, e}.
				dataRead = dataRead.Skip(3).ToArray();
			}
			
			return dataRead;
		}

		private void BuildReadData(IBuildableObject readData, INack nackData, Byte[] readDataBytes)
		{
			try
			{
				// A null readData skips building, so only the Nack checks apply to the answer.
				if (readData != null)
					readData.Build(readDataBytes);
			}
			catch (Exception buildReadDataException)
			{
				TryBuildNack(readDataBytes, nackData, buildReadDataException);
			}
		}

		private void TryBuildNack(Byte[] readDataBytes, INack nackData, Exception buildReadDataException)
		{
			// Without a Nack, or when the build already raised a NackException, the original
			// exception is rethrown unchanged.
			if (nackData == null || buildReadDataException is NackException)
				throw buildReadDataException;

			try
			{
				// If the answer cannot be parsed as a Nack either, the original build error is
				// what surfaces.
				nackData.Build(readDataBytes);
			}
			catch
			{
				throw buildReadDataException;
			}

			// A parsed Nack with any code other than CHYBAKONTROLYPARAMETRU becomes a
			// NackException, which the retry loops never repeat. With that code the build error is
			// dropped and the attempt continues.
			if (nackData.Code != Enums.TYPEERRORCOMMUNICATION.CHYBAKONTROLYPARAMETRU)
				throw new NackException(nackData.Code, nackData.PacketGroup);
		}
	}
}
