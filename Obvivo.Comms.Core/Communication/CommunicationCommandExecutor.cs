/*
 * Moves raw bytes over the single communication interface taken from the channel at construction.
 * Read pulls one byte at a time into a read controller until the controller reports the data
 * complete. The loop is guarded by byte-count limits and by the shared IsRequestCancelled flag.
 * Write waits briefly, drops any pending input and output, and then sends the whole buffer. On
 * both paths, timeouts, including socket timeouts, are replaced by a plain exception carrying a
 * localized timeout message plus the interface description. Reset clears the cancel flag and
 * reconnects the interface.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Logs;
using Obvivo.Comms.Core.Protocols;

namespace Obvivo.Comms.Core.Communication
{
	public class CommunicationCommandExecutor : ICommunicationCommandExecutor
	{
		public Int32 BeforeWriteRequestTimeout { get; set; } = 10;

		private readonly ICommunicationChannel communicationChannel;

		private readonly ICommunicationInterface communicationInterface;


		private readonly ILogger logger;

		/// <summary>
		/// Limit for reading before any useful byte is stored. Once 142 bytes have been read with
		/// no useful byte, the next loop pass throws.
		/// </summary>
		const UInt16 maxBeginReadBytesCount = 141;

		/// <summary>
		/// Overall ceiling. Once more than 2560 bytes have been read in total, the next loop pass
		/// throws, whatever was stored.
		/// </summary>
		const Int32 maxReadBytesCountInline = 2560;

		public CommunicationCommandExecutor(ICommunicationChannel communicationChannel, ILogger logger)
		{
			this.communicationChannel = communicationChannel;

			communicationInterface = communicationChannel.CommunicationInterface;

			this.logger = logger;
		}

		public override String ToString()
		{
			return communicationChannel.ToString();
		}

		public Boolean IsSerial
		{
			get
			{
				// Bluetooth and BluetoothLE count as serial here, so
				// DeviceCommandExecutor.ForceClose closes those interfaces too.
				return Enums.In(communicationInterface.Type, CommunicationInterfaceType.Serial, CommunicationInterfaceType.Bluetooth, CommunicationInterfaceType.BluetoothLE);
			}
		}

		public Boolean IsNet
		{
			get
			{
				return Enums.In(communicationInterface.Type, CommunicationInterfaceType.TCP, CommunicationInterfaceType.UDP);
			}
		}

		public ICommunicationInterface CommunicationInterface
		{
			get
			{
				return communicationInterface;
			}
		}

		public ICommunicationChannel CommunicationChannel
		{
			get
			{
				return communicationChannel;
			}
		}

		public ILogger Logger
		{
			get
			{
				return logger;
			}
		}

		public Parity Parity
		{
			get
			{
				return communicationInterface.Parity;
			}
			set
			{
				communicationInterface.Parity = value;
			}
		}

		public Int32 DataBits
		{
			get
			{
				return communicationInterface.DataBits;
			}
			set
			{
				communicationInterface.DataBits = value;
			}
		}

		public Int32 BaudRate
		{
			get
			{
				return communicationInterface.BaudRate;
			}
		}

		/// <summary>
		/// Shared cancel flag. DeviceCommandExecutor sets it on a break or after too many errors,
		/// DoRead checks it before each byte, and Reset clears it.
		/// </summary>
		public Boolean IsRequestCancelled { get; set; }

		public Byte[] Read(IReadDataController readDataController)
		{
			if (readDataController == null)
				throw new ArgumentNullException("readDataController");

			// The error is held rather than thrown at once. This lets the finally block log the
			// received bytes first, and lets a partial answer still be returned when the command
			// allows it.
			Exception commandException = null;

			try
			{
				DoRead(readDataController);
			}
			catch (Exception communicationException) when (communicationException is TimeoutException || (communicationException is SocketException && ((SocketException)communicationException).SocketErrorCode == SocketError.TimedOut))
			{
				commandException = new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR) + CommunicationInterface.ToString());
			}
			catch (Exception communicationException)
			{
				commandException = communicationException;
			}
			finally
			{
				// Logs every byte received, useful or not, whether the read succeeded or failed.
				logger?.WriteLog(readDataController.WholeReadData, "r:");
			}

			// A failure is swallowed only when useful bytes exist and ProcessIncompleteDataEnabled
			// is set. For example, a timeout after 5 useful bytes with that option on returns
			// those 5 bytes instead of throwing.
			if (commandException != null && IsImpossibleProcessIncompleteData(readDataController))
				throw commandException;

			return readDataController.UsefulReadData;
		}

		private void DoRead(IReadDataController readDataController)
		{
			while (ContinueReading(readDataController))
			{
				// Limits are checked before each read, so the loop overshoots a limit by at most
				// one byte.
				if (IsReadBytesCountExceed(readDataController.UsefulReadData, readDataController.WholeReadData))
					throw new Exception(ResourceString.GetString("SPrekrocenPocetPocatecnichBytu"));

				if (CancellingReadingRequired(readDataController))
					CancelReading();

				// Reads a single byte per call so the controller can judge completeness after
				// every byte.
				Byte[] readBytes = communicationInterface.Read(0, 1);

				// An empty read is treated as an error rather than waited on.
				if (readBytes == null || readBytes.Length == 0)
					throw new ArgumentNullException("readBytes");

				readDataController.Add(readBytes[0]);
			}
		}

		private Boolean ContinueReading(IReadDataController readDataController)
		{
			return !(readDataController.IsDataCompleted);
		}

		private Boolean IsReadBytesCountExceed(ICollection<Byte> usefulReadData, ICollection<Byte> wholeReadData)
		{
			return ((usefulReadData.Count == 0 && wholeReadData.Count > maxBeginReadBytesCount) || (wholeReadData.Count > maxReadBytesCountInline));
		}			
		
		private Boolean CancellingReadingRequired(IReadDataController readDataController)
		{
			return IsRequestCancelled && readDataController.CommandData.CheckCancellingReadEnabled;
		}

		private void CancelReading()
		{
			throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));
		}

		private Boolean IsImpossibleProcessIncompleteData(IReadDataController readDataController)
		{
			return readDataController.UsefulReadData.Length == 0 || !readDataController.CommandData.ProcessIncompleteDataEnabled;
		}

		public void Write(Byte[] dataToWrite)
		{
			try
			{
				// Pauses BeforeWriteRequestTimeout milliseconds, 10 by default, before every
				// write.
				Thread.Sleep(BeforeWriteRequestTimeout);

				// Leftover input is dropped so the following Read sees the answer to this request
				// rather than stale bytes.
				if (DiscardInBufferRequired())
					communicationInterface.DiscardInBuffer();

				if (DiscardOutBufferRequired())
					communicationInterface.DiscardOutBuffer();

				communicationInterface.Write(dataToWrite, 0, dataToWrite.Length);

				logger?.WriteLog(dataToWrite, "w:");
			}
			catch (Exception communicationException) when (communicationException is TimeoutException || (communicationException is SocketException && ((SocketException)communicationException).SocketErrorCode == SocketError.TimedOut))
			{
				throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR) + CommunicationInterface.ToString());
			}
			catch (Exception communicationException)
			{
				throw communicationException;
			}
		}

		private Boolean DiscardInBufferRequired()
		{
			return communicationInterface.BytesToRead != 0;
		}

		private Boolean DiscardOutBufferRequired()
		{
			return communicationInterface.BytesToWrite != 0;
		}

		public void Reset()
		{
			IsRequestCancelled = false;

			// The interface is reopened after the cancel flag is cleared, and the reopen is
			// logged.
			CommunicationInterface.ReConnect();

			logger?.WriteLog("Communication port reopened. " + CommunicationInterface.ToString());
		}
	}
}
