/*
 * Sends requests and reads replies over a channel's communication interface, one byte at a time.
 * Write pauses, clears any pending input and output, writes the bytes and logs them. Read feeds
 * single bytes into a read controller until it reports completion, stopping on size limits or
 * cancellation. Read logs everything received, even when it fails, and rethrows a failure only
 * when no useful bytes arrived or the command does not accept partial data. Timeouts on either
 * path become a generic exception carrying the interface description, and Reset clears
 * cancellation and reconnects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Obvivo.Comms.Core.Logs;

namespace Obvivo.Comms.Core.Communication
{
	public class CommunicationCommandExecutor : ICommunicationCommandExecutor
	{
		private readonly ICommunicationChannel _communicationChannel;

		private readonly ICommunicationInterface _communicationInterface;

		private readonly ILogger _logger;

		private bool _isRequestCancelled;

		private int _beforeWriteRequestTimeout = 10;

		/// <summary>
		/// Bluetooth and BluetoothLE are grouped with Serial here.
		/// </summary>
		public bool IsSerial => Enums.In<CommunicationInterfaceType>(_communicationInterface.Type, new CommunicationInterfaceType[3] { CommunicationInterfaceType.Serial, CommunicationInterfaceType.Bluetooth, CommunicationInterfaceType.BluetoothLE });

		public bool IsNet => Enums.In<CommunicationInterfaceType>(_communicationInterface.Type, new CommunicationInterfaceType[2] { CommunicationInterfaceType.TCP, CommunicationInterfaceType.UDP });

		public ICommunicationInterface CommunicationInterface => _communicationInterface;

		public ICommunicationChannel CommunicationChannel => _communicationChannel;

		public ILogger Logger => _logger;

		public Parity Parity
		{
			get
			{
				return _communicationInterface.Parity;
			}
			set
			{
				_communicationInterface.Parity = value;
			}
		}

		public int DataBits
		{
			get
			{
				return _communicationInterface.DataBits;
			}
			set
			{
				_communicationInterface.DataBits = value;
			}
		}

		public int BaudRate => _communicationInterface.BaudRate;

		/// <summary>
		/// Set from outside; ReadData checks it before each byte, but only for commands that enable
		/// cancel checks. Reset clears it.
		/// </summary>
		public bool IsRequestCancelled
		{
			get
			{
				return _isRequestCancelled;
			}
			set
			{
				_isRequestCancelled = value;
			}
		}

		/// <summary>
		/// Milliseconds passed to Thread.Sleep before every write; defaults to 10.
		/// </summary>
		public int BeforeWriteRequestTimeout
		{
			get
			{
				return _beforeWriteRequestTimeout;
			}
			set
			{
				_beforeWriteRequestTimeout = value;
			}
		}

		public CommunicationCommandExecutor(ICommunicationChannel communicationChannel, ILogger logger)
		{
			_communicationChannel = communicationChannel;
			// The interface is read once here and kept for the executor's lifetime.
			_communicationInterface = communicationChannel.CommunicationInterface;
			_logger = logger;
		}

		public override string ToString()
		{
			return _communicationChannel.ToString();
		}

		public byte[] Read(IReadDataController readDataController)
		{
			if (readDataController == null)
			{
				throw new ArgumentNullException(ResourceString.GetString(-149938633));
			}
			// The error is held rather than thrown so that the finally block logs the received
			// bytes first, and partial data can still be returned.
			Exception ex = null;
			try
			{
				ReadData(readDataController);
			}
			catch (Exception ex2)
			{
				// Stream timeouts and socket TimedOut errors are both reported as one timeout
				// error naming the interface.
				if (ex2 is TimeoutException || (ex2 is SocketException && ((SocketException)(object)ex2).SocketErrorCode == SocketError.TimedOut))
				{
					ex = new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR) + CommunicationInterface.ToString());
				}
				else
				{
					ex = ex2;
				}
			}
			finally
			{
				if (_logger != null)
				{
					_logger.WriteLog(readDataController.WholeReadData, ResourceString.GetString(-149938639));
				}
			}
			// Example: with 5 useful bytes and ProcessIncompleteDataEnabled true, the error is
			// dropped and those 5 bytes are returned.
			if (ex != null && IsReadErrorFatal(readDataController))
			{
				throw ex;
			}
			return readDataController.UsefulReadData;
		}

		private void ReadData(IReadDataController readDataController)
		{
			while (IsReadingRequired(readDataController))
			{
				// Limits are checked before each byte is read, so the count can exceed a limit by
				// one byte before the loop stops.
				if (IsReadLimitExceeded(readDataController.UsefulReadData, readDataController.WholeReadData))
				{
					throw new Exception(ResourceString.GetString(-149938550));
				}
				if (IsReadCancelled(readDataController))
				{
					ThrowReadCancelled();
				}
				// Asks for a single byte; a null or empty result is treated as a read failure.
				byte[] array = _communicationInterface.Read(0, 1);
				if (array == null || array.Length == 0)
				{
					throw new ArgumentNullException(ResourceString.GetString(-149938595));
				}
				readDataController.Add(array[0]);
			}
		}

		private bool IsReadingRequired(IReadDataController readDataController)
		{
			return !readDataController.IsDataCompleted;
		}

		private bool IsReadLimitExceeded(ICollection<byte> usefulData, ICollection<byte> wholeData)
		{
			// Example: 142 bytes received with none useful stops the read, and so does a total of
			// 2561 bytes whatever is useful.
			return (usefulData.Count == 0 && wholeData.Count > 141) || wholeData.Count > 2560;
		}

		private bool IsReadCancelled(IReadDataController readDataController)
		{
			return IsRequestCancelled && readDataController.CommandData.CheckCancellingReadEnabled;
		}

		private void ThrowReadCancelled()
		{
			throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.BREAK));
		}

		private bool IsReadErrorFatal(IReadDataController readDataController)
		{
			// An error is fatal when nothing useful was gathered or the command does not accept
			// incomplete data.
			return readDataController.UsefulReadData.Length == 0 || !readDataController.CommandData.ProcessIncompleteDataEnabled;
		}

		public void Write(byte[] dataToWrite)
		{
			try
			{
				Thread.Sleep(BeforeWriteRequestTimeout);
				// Stale input is discarded so that the next Read sees only the reply to this
				// request.
				if (HasBytesToRead())
				{
					_communicationInterface.DiscardInBuffer();
				}
				if (HasBytesToWrite())
				{
					_communicationInterface.DiscardOutBuffer();
				}
				_communicationInterface.Write(dataToWrite, 0, dataToWrite.Length);
				if (_logger != null)
				{
					_logger.WriteLog(dataToWrite, ResourceString.GetString(-149938635));
				}
			}
			catch (Exception ex)
			{
				// Timeouts are mapped as in Read; other exceptions are rethrown.
				if (ex is TimeoutException || (ex is SocketException && ((SocketException)(object)ex).SocketErrorCode == SocketError.TimedOut))
				{
					throw new Exception(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.TIMEOUTERROR) + CommunicationInterface.ToString());
				}
				throw ex;
			}
		}

		private bool HasBytesToRead()
		{
			return _communicationInterface.BytesToRead != 0;
		}

		private bool HasBytesToWrite()
		{
			return _communicationInterface.BytesToWrite != 0;
		}

		public void Reset()
		{
			// The flag is cleared before reconnecting so that later reads are not aborted by an
			// old cancellation.
			IsRequestCancelled = false;
			CommunicationInterface.ReConnect();
			if (_logger != null)
			{
				_logger.WriteLog(ResourceString.GetString(-149938600) + CommunicationInterface.ToString());
			}
		}
	}
}
