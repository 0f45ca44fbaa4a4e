/*
 * Holds a request's raw bytes; the default constructor sets an empty array. Clone copies
 * memberwise, so the copy shares the same Data array. The error byte and length are virtual
 * defaults.
 */
namespace Obvivo.Comms.Core.Communication
{
	public class CommunicationRequest : ICommunicationRequest
	{
		private byte[] _data;

		public virtual byte ErrorPacketByte => 255;

		public virtual byte ErrorPacketLength => 0;

		public byte[] Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		public CommunicationRequest()
		{
			Data = new byte[0];
		}

		public CommunicationRequest(byte[] data)
		{
			Data = data;
		}

		public ICommunicationRequest Clone()
		{
			return (ICommunicationRequest)MemberwiseClone();
		}
	}
}
