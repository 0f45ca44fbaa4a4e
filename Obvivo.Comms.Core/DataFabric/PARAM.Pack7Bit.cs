/*
 * Converts between 8-bit char values and bytes that each carry seven bits, and builds and reads
 * the space-separated text around them. Pack7Bit spreads every seven chars over eight bytes with
 * the top bit clear, and Unpack7Bit reverses that. BuildPduText writes hex and decimal fields for
 * a service center, a destination number and either raw data or a message passed through Pack7Bit.
 * ParseNumberWithSpaces and CutNextField read such text back, one field at a time.
 */
using System.Linq;
using System;
using Obvivo.Comms.Core.DataFabric;
namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		
		
		
		
		
		/// <summary>
		/// Returns null for a leading '\0' or more than 140 chars; an empty array throws at
		/// text[0]. Only each char's low eight bits are used.
		/// </summary>
		static byte[] Pack7Bit(char[] text)
		{
			int i;
			byte[] packed = null;
			byte current;
			int position;
			byte carry;
			int length;
			byte[] trimmed;
			int packedLength;
			byte[] resultArray = null;
			if (text[0] == '\0')
			{
				resultArray = null;
			}
			else
			{
				carry = 0;
				position = 0;
				length = text.Length;
				if (length > 140)
				{
					resultArray = null;
				}
				else
				{
					// The loop writes exactly length + length / 7 bytes, which equals this
					// truncated product: 10 chars give 11 bytes.
					packedLength = length * 8 / 7;
					packed = new byte[packedLength];
					for(i = 1; i <= length; i+= 1)
					{
						current = (byte) text[i - 1];
						// With k = (i - 1) % 7, the char's low 7 - k bits are shifted up by k
						// above the k bits carried in, and its top k + 1 bits become the next
						// carry. At k = 6 that carry holds seven bits and is written as its own
						// byte.
						current = (byte)(current & ~(255 << 7 - (i - 1) % 7));
						current = (byte)((int) current << (i - 1) % 7);
						current |= carry;
						packed[position] = current;
						position++;
						carry = (byte) text[i - 1];
						carry = (byte)((int) carry >> 7 - (i - 1) % 7);
						if (i % 7 == 0)
						{
							packed[position] = carry;
							position++;
							carry = 0;
						} //if
				
					} //for
			
					// A zero final byte is dropped, so the result may be one byte shorter than
					// packedLength.
					if (packed[packed.Length - 1] == 0)
					{
						trimmed = new byte[packed.Length - 1];
						Buffer.BlockCopy(packed, 0, trimmed, 0, trimmed.Length);
						resultArray = trimmed;
					}
					else
					{
						resultArray = packed;
					} //if
		
				} //if
			
			}
			return resultArray;
		}
		
		/// <summary>
		/// Returns null for a leading '\0', more than 160 chars, or any byte with bit 7 set.
		/// </summary>
		static char[] Unpack7Bit(char[] text)
		{
			int i;
			byte current;
			int length;
			byte next;
			char[] resultArray = null;
			int position;
			int unpackedLength;
			bool hasRemainder;
			char[] unpacked;
			if (text[0] == '\0')
			{
				resultArray = null;
			}
			else
			{
				position = 0;
				length = text.Length;
				if (length > 160)
				{
					resultArray = null;
				}
				else
				{
					// Rounds length * 7 / 8 up: 9 bytes give 7 plus 1 for the remainder, so 8
					// chars.
					hasRemainder = length * 7 % 8 != 0;
					unpackedLength = length * 7 / 8;
					if (hasRemainder)
					{
						unpackedLength++;
					}
			
					unpacked = new char[unpackedLength];
					for(i = 0; i < length; i+= 1)
					{
						current = (byte) text[i];
						if ((current & 128) != 0)
						{
							return null;
						} //if
				
						if (i + 1 < length)
						{
							next = (byte) text[i + 1];
						}
						else
						{
							next = 0;
						} //if
				
						// Char i takes its byte shifted down by i % 8, and its upper bits come
						// from the next byte's low bits; after the last byte those bits stay zero.
						current = (byte)((int) current >> i % 8);
						next = (byte)((int) next << 7 - i % 8);
						current |= next;
						// The eighth char of each group went whole into the byte before, so it writes none of its own.
						if (i % 8 != 7)
						{
							unpacked[position] = (char) current;
							position++;
						} //if
				
					} //for
			
					resultArray = unpacked;
				} //if
		
			}
			return resultArray;
		}
		
		static char[] BuildPduText(string number, string serviceCenter, string message, byte[] data, uint dataLength)
		{
			string retVal;
			int i;
			int length;
			string part;
			string lengthText;
			string dataText;
			string messageText = message;
			length = serviceCenter.Length;
			if (length % 2 != 0)
			{
				length++;
			} //if
		
			// An empty service center writes only the first field; otherwise the count is its
			// digit count rounded up to even, halved, plus one: 7 digits give 5.
			if (serviceCenter == string.Empty)
			{
				retVal = "F1 ";
			}
			else
			{
				retVal = string.Format("F1 {0:X} ", length / 2 + 1);
				if (serviceCenter.Length > 10)
				{
					retVal += "4 ";
				}
				else
				{
					retVal += "3 ";
				} //if
		
				for(i = 0; i + 1 < serviceCenter.Length; i+= 2)
				{
					part = string.Format("{0:X2} ", serviceCenter[i + 1], serviceCenter[i]);
					retVal += part;
				} //for
		
				if (serviceCenter.Length % 2 != 0)
				{
					// The preceding field already ends in a space, so the odd last digit follows
					// two spaces.
					retVal = retVal + " " + serviceCenter[serviceCenter.Length - 1] + "";
				} //if
		
			} //if
		
			retVal += "35 ";
			retVal += "F1 ";
			if (number[0] == '+')
			{
				number = number.Substring(1);
			} //if
		
			length = number.Length;
			lengthText = string.Format("{0:X} ", length);
			retVal += lengthText;
			if (number.Length > 10)
			{
				retVal += "4 ";
			}
			else
			{
				retVal += "3 ";
			} //if
		
			for(i = 0; i + 1 < number.Length; i+= 2)
			{
				part = string.Format("{0:X2} ", number[i + 1], number[i]);
				retVal += part;
			} //for
		
			if (number.Length % 2 != 0)
			{
				retVal = retVal + " " + number[number.Length - 1] + "";
			} //if
		
			retVal += "F1 ";
			// Raw data is used only with no message text and a nonempty array, written as
			// three-digit decimals. Otherwise the count written is the message's char count, not
			// its packed byte count.
			if (messageText == string.Empty && data != ( null) && dataLength != 0)
			{
				retVal += "F1 ";
				retVal += "00 ";
				length = (int) dataLength;
				lengthText = string.Format("{0:X} ", length);
				retVal += lengthText;
				dataText = string.Empty;
				for(i = 0; i < dataLength; i++)
				{
					dataText += string.Format("{0:D3} ", data[i]);
				} //for
		
			}
			else
			{
				retVal += "F1 ";
				retVal += "00 ";
				length = messageText.Length;
				lengthText = string.Format("{0:X} ", length);
				retVal += lengthText;
				dataText = string.Empty;
				byte[] packedText = Pack7Bit(messageText.ToCharArray());
				for(i = 0; i < packedText.Length; i++)
				{
					dataText += string.Format("{0:D3} ", packedText[i]);
				} //for
		
			} //if
		
			retVal += dataText;
			return retVal.ToCharArray();
		}
		
		static int ParseNumberWithSpaces(string value)
		{
			// Each space after index 0 becomes '0', so "1 5" parses as 105; a space at index 0
			// ends the loop.
			while(value.IndexOf(" ") > 0)
			{
				char[] chars = value.ToCharArray();
				chars[value.IndexOf(" ")] = '0';
				value = new string(chars);
			} //while
		
			int result = int.Parse(value);
			return result;
		}
		
		/// <summary>
		/// Removes the first field and its separator from text, stripping one quote at each end:
		/// "\"abc\",x" with "," returns abc and leaves x. A missing separator makes Substring
		/// throw.
		/// </summary>
		static string CutNextField(ref string text, string separator)
		{
			int separatorIndex;
			string retVal = string.Empty;
			if (text.ToCharArray()[0] == '"')
			{
				// A quoted field ends at its closing quote before the separator.
				separator = "\"" + separator;
			} //if
		
			separatorIndex = text.IndexOf(separator);
			retVal = text.Substring(0, separatorIndex);
			if (retVal != string.Empty && retVal[0] == '"')
			{
				retVal = retVal.Substring(1, retVal.Length - 1);
			} //if
		
			if (retVal != string.Empty && retVal[retVal.Length - 1] == '"')
			{
				retVal = retVal.Substring(0, retVal.Length - 1);
			} //if
		
			text = text.Substring(separatorIndex + separator.Length, text.Length - (separatorIndex + separator.Length));
			return retVal;
		}
		
	} //class PARAM
} //namespace
