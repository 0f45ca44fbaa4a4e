using System.Linq;
using System;
using Obvivo.Comms.Core.DataFabric;
namespace Obvivo.Comms.Core.DataFabric
{
	public partial class PARAM
	{
		/// <summary>
		/// Aligns a gas pressure or temperature sensor's period with a fast archive. Either node
		/// may be null, and the missing one is looked up in NodeSystem. Returns false only when the
		/// user declines or the change is reported back as refused.
		/// </summary>
		public static bool FArUpravPerioduMereni(PARAM.TreeNodeStructure NodeFAr, PARAM.TreeNodeStructure NodeDevice, PARAM.TreeNodeStructure NodeSystem)
		{
			PARAM.TreeNodeStructure nodeFAr = NodeFAr;
			PARAM.TreeNodeStructure nodeDevice = NodeDevice;
			// With only the archive given, find the sensor whose first child is the archive's
			// source object.
			if (nodeFAr != ( null) && nodeDevice == ( null))
			{
				for(int i = 0; i < NodeSystem.Nodes.Count; i+= 1)
				{
					if ((Enums.In(NodeSystem.Nodes[ i].Tag.Typ, new Enums.TYP[] {Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS})) && (NodeSystem.Nodes[ i].Nodes.Count > 0) && ((EntityFabric) ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).AdresaDatVeliciny.TypCisloObjekt == (EntityFabric) NodeSystem.Nodes[ i].Nodes[0].Tag))
					{
						nodeDevice = NodeSystem.Nodes[ i];
						break;
					} //if
				} //for
			} //if
			// With only the sensor given, search all objects for a fast archive reading the
			// sensor's first child.
			if (NodeFAr == ( null) && NodeDevice != ( null) && nodeDevice.Nodes.Count > 0)
			{
				foreach (PARAM.OBJEKTDATA el2 in NodeSystem.Tag.OwnerTreeStructure.ListOfAll(null))
				{
					if (((Enums.In(nodeDevice.Tag.Typ, new Enums.TYP[] {Enums.TYP.TLAKELGAS, Enums.TYP.TEPLOTAELGAS})) && (el2.Typ == Enums.TYP.RYCHLYARCHIV) && ((EntityFabric) ((PARAM.RYCHLYARCHIVDATA) el2).AdresaDatVeliciny.TypCisloObjekt == (EntityFabric) nodeDevice.Nodes[0].Tag)))
					{
						nodeFAr = el2.OwnerTreeNodeStructure;
						break;
					} //if
				} //foreach
			} //if
			if (nodeFAr != ( null) && nodeDevice != ( null))
			{
				// The limit is 80 / 2^PocetVzorkuRychArch seconds, e.g. 3 samples gives 80 / 8 =
				// 10 s. An adjustment is needed when the sensor's period is at or above this
				// limit. It is also needed in the special pairing where the period is
				// PeriodaCas[0] and the sample count is 0.
				if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund >= 80 / Math.Pow(2.0, ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch) || (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0))
				{
					// This branch is reached only when the caller passed the device and no
					// fast-archive node. The period is then not changed: the user is told and
					// false is returned.
					if (NodeFAr == ( null) && NodeDevice != ( null))
					{
						if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
						{
							CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK2, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[0]))));
						}
						else
						{
							CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED_BACK, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev)));
						}
				
						return false;
					} //if
			
					// The scan runs from index 7 down and stops at the first table entry below the
					// limit. j is the index of the period that gets applied.
					for(int j = 7; j >= 0; j--)
					{
						if (Constants.PeriodaCas[ j] < 80 / Math.Pow(2.0, ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch))
						{
							int k;
							// k is the index of the sensor's current period in PeriodaCas. It is
							// used only to name the old period in the question to the user.
							for(k = 0; k < 8; k+= 1)
							{
								if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[ k])
								{
									break;
								} //if
							} //for
					
							// In the special pairing the proposed new period is PeriodaCas[1],
							// matching the assignment below.
							if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
							{
								PARAM.EventReturn yesno = CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[k]), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[1]))));
								// Answering No leaves every period unchanged and returns false.
								if (yesno == PARAM.EventReturn.No)
								{
									return false;
								}
								else
								{
									CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.INFORMATION, Enums.TYPEERRORCOMMUNICATION.TEXT_INFORMATION, ( null), ResourceString.GetString(Constants.TxtChangingMeasurePeriod)));
								}
						
							}
							else
							{
								PARAM.EventReturn yesno = CallOnUserRequest(new PARAM.MyProgressChangedEventArgs(Enums.TYPEMESSAGE.ERROR_YES_NO, Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED, ( null), string.Format(ResourceString.CommError(Enums.TYPEERRORCOMMUNICATION.MEASURE_PERIOD_EXCHANGED), ResourceString.GetString(Constants.TxtPolePeriodaArchivu[k]), ((PARAM.TLAKELGASDATA) nodeDevice.Tag).Nazev, ResourceString.GetString(Constants.TxtPolePeriodaArchivu[j]))));
								if (yesno == PARAM.EventReturn.No)
								{
									return false;
								} //if
						
							} //if
					
							// This repeats the earlier test because the same pairing picks index 1
							// rather than j.
							if (((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund == Constants.PeriodaCas[0] && ((PARAM.RYCHLYARCHIVDATA) nodeFAr.Tag).PocetVzorkuRychArch == 0)
							{
								((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[1];
							}
							else
							{
								((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund = Constants.PeriodaCas[j];
							} //if
					
							// Every child of the device node must carry ANALOGDATA. Each child
							// gets the device's new period so the two stay equal.
							for(int i = 0; i < nodeDevice.Nodes.Count; i+= 1)
							{
								((PARAM.ANALOGDATA) nodeDevice.Nodes[ i].Tag).PeriodaMereniSekund = ((PARAM.TLAKELGASDATA) nodeDevice.Tag).NejmensiPeriodaSekund;
							} //for
							break;
						} //if
					} //for
				} //if
			} //if
		
			// True is also returned when no matching node pair was found or when no change was
			// needed.
			return true;
		}
		
		/// <summary>
		/// Clamps a counter or flow period to a minimum, but only when Bit_VFVstup is not set.
		/// ENCODER_NAMUR3 needs at least 60 s and EXT1 at least 10 s. Other parents pass through
		/// unchanged, e.g. 30 s on ENCODER_NAMUR3 becomes 60 s.
		/// </summary>
		public static ushort dejMinPeriodaCitacPrutok(PARAM.VELICINADATA velicina, ushort periodaSekund)
		{
			if (!velicina.Bit_VFVstup)
			{
				if (velicina.Parent.Typ == Enums.TYP.ENCODER_NAMUR3)
				{
					if (periodaSekund < 60)
					{
						periodaSekund = 60;
					}
				} //if
		
				if (velicina.Parent.Typ == Enums.TYP.EXT1)
				{
					if (periodaSekund < 10)
					{
						periodaSekund = 10;
					}
				} //if
		
			} //if
		
			return periodaSekund;
		}
		
		/// <summary>
		/// Copies the counter's period to every PRUTOK sibling with the same Vstup, so flows stay
		/// in step with their counter.
		/// </summary>
		public static void propisPerioduDoPrutoku(PARAM.CITACDATA citac)
		{
			foreach (PARAM.TreeNodeStructure node in citac.OwnerTreeNodeStructure.Parent.Nodes)
			{
				PARAM.TreeNodeStructure prutokovanode = node;
				if (prutokovanode.Tag.Typ == Enums.TYP.PRUTOK && ((PARAM.PRUTOKDATA) prutokovanode.Tag).Vstup == citac.Vstup)
				{
					((PARAM.PRUTOKDATA) prutokovanode.Tag).PeriodaMereniSekund = citac.PeriodaMereniSekund;
				} //if
		
			} //foreach
		
		}
		
		/// <summary>
		/// The first type test that matches wins, so if these types inherit from one another the
		/// order of the tests decides the field read. Any other type yields the last PeriodaCas
		/// entry.
		/// </summary>
		public static ushort DejPeriodyMereniDataSekund(PARAM.OBJEKTDATA dataObject)
		{
			ushort result;
			if (dataObject is PARAM.SYSTEMDATA)
			{
				result = ((PARAM.SYSTEMDATA) dataObject).NejmensiPeriodaSekund;
			}
			else
			{
				if (dataObject is PARAM.VYPOCTYDATA)
				{
					result = ((PARAM.VYPOCTYDATA) dataObject).NejmensiPeriodaSekund;
				}
				else
				{
					if (dataObject is PARAM.ZARIZENIDATA)
					{
						result = ((PARAM.ZARIZENIDATA) dataObject).NejmensiPeriodaSekund;
					}
					else
					{
						if (dataObject is PARAM.CITACPERIODAMERENIDATA)
						{
							result = ((PARAM.CITACPERIODAMERENIDATA) dataObject).PeriodaMereniSekund;
						}
						else
						{
							if (dataObject is PARAM.ANALOGDATA)
							{
								result = ((PARAM.ANALOGDATA) dataObject).PeriodaMereniSekund;
							}
							else
							{
								if (dataObject is PARAM.PRUTOKDATA)
								{
									result = ((PARAM.PRUTOKDATA) dataObject).PeriodaMereniSekund;
								}
								else
								{
									result = Constants.PeriodaCas.Last();
								} //if
					
							} //if
					
						} //if
			
					} //if
		
				} //if
			
			} //if
		
			return result;
		}
		
		/// <summary>
		/// Unlike the getter, every matching test is applied, so an object matching several types
		/// gets each field set. Other types are ignored.
		/// </summary>
		public static void SetPeriodyMereniDataSekund(PARAM.OBJEKTDATA dataObject, ushort NejmensiPeriodaSekund)
		{
			if (dataObject is PARAM.SYSTEMDATA)
			{
				((PARAM.SYSTEMDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.VYPOCTYDATA)
			{
				((PARAM.VYPOCTYDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.ZARIZENIDATA)
			{
				((PARAM.ZARIZENIDATA) dataObject).NejmensiPeriodaSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.CITACPERIODAMERENIDATA)
			{
				((PARAM.CITACPERIODAMERENIDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.ANALOGDATA)
			{
				((PARAM.ANALOGDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
			if (dataObject is PARAM.PRUTOKDATA)
			{
				((PARAM.PRUTOKDATA) dataObject).PeriodaMereniSekund = NejmensiPeriodaSekund;
			} //if
		
		}
		
		/// <summary>
		/// Returns null when the text starts with '\0' or is longer than 140 chars.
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
					// Seven input chars fill eight output slots, e.g. 7 chars give 8 bytes.
					packedLength = length * 8 / 7;
					packed = new byte[packedLength];
					for(i = 1; i <= length; i+= 1)
					{
						current = (byte) text[i - 1];
						// Only the low bits that still fit after the shift are kept. The bits
						// shifted out are carried into the next byte.
						current = (byte)(current & ~(255 << 7 - (i - 1) % 7));
						current = (byte)((int) current << (i - 1) % 7);
						current |= carry;
						packed[position] = current;
						position++;
						carry = (byte) text[i - 1];
						carry = (byte)((int) carry >> 7 - (i - 1) % 7);
						// After every seventh char the carry fills a byte of its own and is reset.
						if (i % 7 == 0)
						{
							packed[position] = carry;
							position++;
							carry = 0;
						} //if
				
					} //for
			
					// A trailing zero byte is dropped from the result.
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
		/// Returns null when the text starts with '\0', is longer than 160 chars, or holds any char
		/// with the high bit set.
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
					// The output length is length * 7 / 8 rounded up, e.g. 10 chars give 70 / 8 =
					// 8.75, so 9.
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
				
						current = (byte)((int) current >> (i - 1) % 8);
						next = (byte)((int) next << 8 - i % 8);
						current |= next;
						unpacked[position] = (char) current;
						if (i % 8 != 0)
						{
							position++;
						} //if
				
					} //for
			
					resultArray = unpacked;
				} //if
		
			}
			return resultArray;
		}
		
		/// <summary>
		/// Builds the frame as space-separated text fields.
		/// </summary>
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
			// An odd digit count is rounded up, so length / 2 counts half-filled octets too.
			if (length % 2 != 0)
			{
				length++;
			} //if
		
			if (serviceCenter == string.Empty)
			{
				retVal = "F1 ";
			}
			else
			{
				retVal = string.Format("F1 {0:X} ", length / 2 + 1);
				// Numbers longer than 10 digits get the "4 " field, shorter ones get "3 ".
				if (serviceCenter.Length > 10)
				{
					retVal += "4 ";
				}
				else
				{
					retVal += "3 ";
				} //if
		
				for(i = 1; i < serviceCenter.Length; i+= 2)
				{
					part = string.Format("{0:X2} ", serviceCenter[i + 1], serviceCenter[i]);
					retVal += part;
				} //for
		
				if (serviceCenter.Length % 2 != 0)
				{
					retVal = retVal + " " + serviceCenter[serviceCenter.Length] + "";
				} //if
		
			} //if
		
			retVal += "35 ";
			retVal += "F1 ";
			if (number[1] == '+')
			{
				number = number.Substring(2, number.Length);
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
		
			for(i = 1; i < number.Length; i+= 2)
			{
				part = string.Format("{0:X2} ", number[i + 1], number[i]);
				retVal += part;
			} //for
		
			if (number.Length % 2 != 0)
			{
				retVal = retVal + " " + number[i] + "";
			} //if
		
			retVal += "F1 ";
			// Raw data is sent only when the message is empty and data with a nonzero length is
			// given. Each byte is written as three decimal digits.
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
				lengthText = Unpack7Bit(messageText.ToCharArray()).ToString();
				for(i = 1; i <= lengthText.Length; i++)
				{
					dataText += string.Format("{0:D3} ", lengthText[i]);
				} //for
		
			} //if
		
			retVal += dataText;
			return retVal.ToCharArray();
		}
		
		/// <summary>
		/// Every space after the first char is turned into '0' before parsing, e.g. "1 5" becomes
		/// 105. A space at index 0 is left as it is.
		/// </summary>
		static int ParseNumberWithSpaces(string value)
		{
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
		/// Returns the text before the separator with one surrounding quote removed from each end.
		/// It also removes the field and separator from text through the ref parameter.
		/// </summary>
		static string CutNextField(ref string text, string separator)
		{
			int separatorIndex;
			string retVal = string.Empty;
			if (text.ToCharArray()[1] == '"')
			{
				// IndexOf matches literally, so this prefix is searched as plain characters.
				separator = "\".*" + separator;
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
