/*
 * Holds the settings for one request/response exchange: the request to send, how an answer is
 * framed (begin byte, end bytes, trailing and ignored byte counts, minimum length), where and in
 * which byte order a data-count field sits, baud-rate switching values and several error and
 * cancel flags. The parameterless constructor sets a default for every property. Every other
 * constructor chains to it and then overrides a few properties. All properties are plain get/set
 * pass-throughs with no checks, so callers may change any value after construction.
 */
using Obvivo.Comms.Core.Drivers.ElgasII;

namespace Obvivo.Comms.Core.Communication
{
	public class CommunicationCommandData : ICommunicationCommandData
	{
		/// <summary>
		/// Every other constructor runs this first through ": this()", so its own assignments come
		/// after these defaults and replace them.
		/// </summary>
		public CommunicationCommandData()
		{
			ExpectedPacketId = PacketGroup.None;
			AfterSwitchBaudRateTimeout = 0;
			BeforeSwitchBaudRateTimeout = 0;
			// -1 is below every valid array index, so by default this cannot point at a byte of
			// the read data.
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
			// Stays null unless a constructor with an endBytes argument is used or the property is
			// set later.
			EndBytes = null;
			UsefulDataCountType = PacketLen.LittleEndian;
			CommunicationRequest = null;
			AnswerBaudRate = 0;
			ProcessIncompleteDataEnabled = false;	
			NotRepeatRequestAfterError = false;
			NotCheckErrorPacketByte = false;
		}

		/// <summary>
		/// With no begin byte given, BeginByte keeps its default of 0, so the begin-byte check is
		/// turned off rather than left expecting a 0 byte.
		/// </summary>
		public CommunicationCommandData(ICommunicationRequest communicationRequest)
			: this()
		{
			CommunicationRequest = communicationRequest;
			CheckBeginByteBeforeBeginStoring = false;
		}

		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte[] endBytes)
			: this()
		{
			CommunicationRequest = communicationRequest;
			EndBytes = endBytes;
			CheckBeginByteBeforeBeginStoring = false;
		}

		/// <summary>
		/// Unlike the two constructors above, this one leaves CheckBeginByteBeforeBeginStoring at
		/// its default true. For example, new CommunicationCommandData(req, 0x02, ends) gives
		/// BeginByte 0x02 with the check on, while new CommunicationCommandData(req, ends) gives
		/// BeginByte 0 with the check off.
		/// </summary>
		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte beginByte, byte[] endBytes)
			: this()
		{
			CommunicationRequest = communicationRequest;
			BeginByte = beginByte;
			EndBytes = endBytes;

		}

		/// <summary>
		/// Same as the previous constructor, plus the expected packet group. All other constructors
		/// leave this value at PacketGroup.None.
		/// </summary>
		public CommunicationCommandData(ICommunicationRequest communicationRequest, byte beginByte, byte[] endBytes, PacketGroup expectedPacketId)
			: this()
		{
			CommunicationRequest = communicationRequest;
			BeginByte = beginByte;
			EndBytes = endBytes;
			ExpectedPacketId = expectedPacketId;
		}

 		byte beginByte;
		public byte BeginByte
		{
			get
			{
				return beginByte;
			}
			set
			{
				beginByte = value;
			}

		}

		bool checkBeginByteBeforeBeginStoring;
		public bool CheckBeginByteBeforeBeginStoring
		{
			get
			{
				return checkBeginByteBeforeBeginStoring;
			}
			set
			{
				checkBeginByteBeforeBeginStoring = value;
			}
		}

		byte[] endBytes;
		public byte[] EndBytes
		{
			get
			{
				return endBytes;
			}
			// Stores the caller's array reference without copying it, so later changes to that
			// array show through this property.
			set
			{
				endBytes = value;
			}
		}

		int minReadDataLenght;
		public int MinReadDataLenght
		{
			get
			{
				return minReadDataLenght;
			}
			set
			{
				minReadDataLenght = value;
			}
		}

		bool standaloneEndBytes;
		public bool StandaloneEndBytes
		{
			get
			{
				return standaloneEndBytes;
			}

			set
			{
				standaloneEndBytes = value;
			}
		}

		int bytesCountAfterEndBytes;
		public int BytesCountAfterEndBytes
		{
			get
			{
				return bytesCountAfterEndBytes;
			}
			set
			{
				bytesCountAfterEndBytes = value;
			}
		}

		bool switchAnswerBaud;
		public bool SwitchAnswerBaud
		{
			get
			{
				return switchAnswerBaud;
			}
			set
			{
				switchAnswerBaud = value;
			}
		}

		bool checkCancellingReadEnabled;
		public bool CheckCancellingReadEnabled
		{
			get
			{
				return checkCancellingReadEnabled;
			}
			set
			{
				checkCancellingReadEnabled = value;
			}
		}

		bool establishedReadingEnd;
		public bool EstablishedReadingEnd
		{
			get
			{
				return establishedReadingEnd;
			}

			set
			{
				establishedReadingEnd = value;
			}
		}

		byte unusefulEndBytesCount;
		/// <summary>
		/// Declared as byte, so only 0 to 255 fit here. An int value needs an explicit cast before
		/// it can be assigned.
		/// </summary>
		public byte UnusefulEndBytesCount
		{
			get
			{
				return unusefulEndBytesCount;
			}
			set
			{
				unusefulEndBytesCount = value;
			}
		}

		int usefulDataCountIndexInReadData;
		public int UsefulDataCountIndexInReadData
		{
			get
			{
				return usefulDataCountIndexInReadData;
			}
			set
			{
				usefulDataCountIndexInReadData = value;
			}
		}

		Obvivo.Comms.Core.Drivers.ElgasII.PacketLen usefulDataCountType;
		public Drivers.ElgasII.PacketLen UsefulDataCountType
		{
			get
			{
				return usefulDataCountType;
			}
			set
			{
				usefulDataCountType = value;
			}
			
		}

		ICommunicationRequest communicationRequest;
		public ICommunicationRequest CommunicationRequest
		{
			get
			{
				return communicationRequest;
			}
			set
			{
				communicationRequest = value;
			}
		}

		int answerBaudRate;
		/// <summary>
		/// Defaults to 0, together with SwitchAnswerBaud false and both switch timeouts 0.
		/// </summary>
		public int AnswerBaudRate
		{
			get
			{
				return answerBaudRate;
			}
			set
			{
				answerBaudRate = value;
			}
		}

		int beforeSwitchBaudRateTimeout;
		public int BeforeSwitchBaudRateTimeout
		{
			get
			{
				return beforeSwitchBaudRateTimeout;
			}
			set
			{
				beforeSwitchBaudRateTimeout = value;
			}
		}

		int afterSwitchBaudRateTimeout;
		public int AfterSwitchBaudRateTimeout
		{
			get
			{
				return afterSwitchBaudRateTimeout;
			}
			set
			{
				afterSwitchBaudRateTimeout = value;
			}
		}

		PacketGroup expectedPacketId;
		public PacketGroup ExpectedPacketId
		{
			get
			{
				return expectedPacketId;
			}
			set
			{
				expectedPacketId = value;
			}
		}

		bool processIncompleteDataEnabled;
		public bool ProcessIncompleteDataEnabled
		{
			get
			{
				return processIncompleteDataEnabled;
			}
			set
			{
				processIncompleteDataEnabled = value;
			}
		}

		bool notRepeatRequestAfterError;
		/// <summary>
		/// Defaults to false, like every bool here except EstablishedReadingEnd,
		/// CheckCancellingReadEnabled and CheckBeginByteBeforeBeginStoring, which start true.
		/// </summary>
		public bool NotRepeatRequestAfterError
		{
			get
			{
				return notRepeatRequestAfterError;
			}
			set
			{
				notRepeatRequestAfterError = value;
			}
		}

		bool notCheckErrorPacketByte;
		public bool NotCheckErrorPacketByte
		{
			get
			{
				return notCheckErrorPacketByte;
			}
			set
			{
				notCheckErrorPacketByte = value;
			}
		}
	}
}
