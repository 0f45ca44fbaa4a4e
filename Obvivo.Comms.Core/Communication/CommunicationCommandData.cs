/*
 * Holds the settings for one request and answer exchange: the request to send plus the framing and
 * handling rules that the read controller and both executors consult while receiving the answer.
 * The parameterless constructor sets every default. Each other constructor chains to it and then
 * overwrites only the values it takes, so any option left unset keeps its default. Constructors
 * that take no begin byte also switch CheckBeginByteBeforeBeginStoring off, while those that take
 * one leave it on.
 */
using System;
using Obvivo.Comms.Core.Drivers.PelmelioII;

namespace Obvivo.Comms.Core.Communication
{
	public class CommunicationCommandData : ICommunicationCommandData
	{
		public CommunicationCommandData()
		{
			ExpectedPacketId = PacketGroup.None;
			AfterSwitchBaudRateTimeout = 0;
			BeforeSwitchBaudRateTimeout = 0;
			// Defaults to -1, which is outside any valid array index.
			UsefulDataCountIndexInReadData = -1;
			UnusefulEndBytesCount = 0;
			EstablishedReadingEnd = true;
			CheckCancellingReadEnabled = true;
			SwitchAnswerBaud = false;
			BytesCountAfterEndBytes = 0;
			StandaloneEndBytes = false;
			MinReadDataLenght = 0;
			CheckBeginByteBeforeBeginStoring = true;			
			BeginByte = 0;
			EndBytes = null;
			UsefulDataCountType = PacketLen.LittleEndian;
			CommunicationRequest = null;
			AnswerBaudRate = 0;
			ProcessIncompleteDataEnabled = false;
			NotRepeatRequestAfterError = false;
			NotCheckErrorPacketByte = false;
		}

		public CommunicationCommandData(ICommunicationRequest communicationRequest) : this()
		{
			CommunicationRequest = communicationRequest;
			CheckBeginByteBeforeBeginStoring = false;
		}

		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte[] endBytes) : this()
		{
			CommunicationRequest = communicationRequest;
			EndBytes = endBytes;
			CheckBeginByteBeforeBeginStoring = false;
		}

		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte beginByte, byte[] endBytes) : this()
		{
			CommunicationRequest = communicationRequest;
			BeginByte = beginByte;
			EndBytes = endBytes;
		}

		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte beginByte, byte[] endBytes, PacketGroup expectedPacketId) : this()
		{
			CommunicationRequest = communicationRequest;
			BeginByte = beginByte;
			EndBytes = endBytes;
			ExpectedPacketId = expectedPacketId;
		}
		
		/// <summary>
		/// Chains with a null request, so CommunicationRequest stays null and
		/// CheckBeginByteBeforeBeginStoring stays true. A caller must set a request before
		/// DeviceCommandExecutor uses this data, because it reads and casts CommunicationRequest.
		/// </summary>
		public CommunicationCommandData(byte beginByte, byte[] endBytes) : this(null, beginByte, endBytes)
		{			
		}

		public Byte BeginByte { get; set; }

		public Boolean CheckBeginByteBeforeBeginStoring { get; set; }

		public Byte[] EndBytes { get; set; }

		public Int32 MinReadDataLenght { get; set; }

		public Boolean StandaloneEndBytes { get; set; }

		public Int32 BytesCountAfterEndBytes { get; set; }		

		public Boolean SwitchAnswerBaud { get; set; }

		/// <summary>
		/// When true, a set IsRequestCancelled on CommunicationCommandExecutor aborts its byte loop
		/// before the next byte is read.
		/// </summary>
		public Boolean CheckCancellingReadEnabled { get; set; }

		public Boolean EstablishedReadingEnd { get; set; }

		public Byte UnusefulEndBytesCount { get; set; }

		public Int32 UsefulDataCountIndexInReadData { get; set; }

		public PacketLen UsefulDataCountType { get; set; }

		public ICommunicationRequest CommunicationRequest { get; set; }

		public Int32 AnswerBaudRate { get; set; }

		public Int32 BeforeSwitchBaudRateTimeout { get; set; }

		public Int32 AfterSwitchBaudRateTimeout { get; set; }

		/// <summary>
		/// DeviceCommandExecutor uses this to create each Nack and to classify the answer's error.
		/// When tunnelling, it also becomes the group of the inner request.
		/// </summary>
		public PacketGroup ExpectedPacketId { get; set; }

		/// <summary>
		/// When true, CommunicationCommandExecutor.Read drops a read error and returns the useful
		/// bytes gathered so far, but only if there is at least one.
		/// </summary>
		public Boolean ProcessIncompleteDataEnabled { get; set; }

		/// <summary>
		/// When true, DeviceCommandExecutor rethrows the first error instead of retrying.
		/// </summary>
		public Boolean NotRepeatRequestAfterError { get; set; }
		
		public Boolean NotCheckErrorPacketByte { get; set; }
	}
}
