/*
 * Parses one entry of a modem's +CMGL listing in PDU mode into an SMSMessage. GetNextField cuts
 * the caller's string at a delimiter and shortens it through ref, so PareseSMS_PDU reads the
 * index, the rest of the header line and the hex PDU line in order. It then walks the hex left to
 * right: service-centre number, PDU type, sender address, PID, DCS, timestamp, user data length
 * and data. A DCS of zero yields text in Message; any other DCS stores raw bytes in MessageData.
 */
using System;
using System.Text;

namespace Obvivo.Comms.Core.DataFabric
{
    public partial class PARAM
    {
        /// <summary>
        /// Returns the text before Delimiter and removes both from pZprava, so each call consumes
        /// one field; for example " 3,1,,25" with "," returns " 3" and leaves "1,,25". pZprava
        /// needs at least two characters, and the delimiter must occur, or Substring throws.
        /// </summary>
        private static String GetNextField(ref String pZprava, String Delimiter)
        {
            int DelimeterPos;
            String RetVal = "";
            // When the second character is a quote, the search looks for quote plus delimiter, so
            // a delimiter inside a quoted field is not matched.
            if (pZprava.ToCharArray()[1] == '"')
            {
                Delimiter = "\"" + Delimiter;
            }

            DelimeterPos = pZprava.IndexOf(Delimiter);

            RetVal = pZprava.Substring(0, DelimeterPos);
            if (RetVal != "")
                if (RetVal[0] == '"')
                    RetVal = RetVal.Substring(1, RetVal.Length - 1);
            if (RetVal != "")
                if (RetVal[RetVal.Length - 1] == '"')
                    RetVal = RetVal.Substring(0, RetVal.Length - 2);

            // Skips past the full delimiter, including any quote prepended above.
            pZprava = pZprava.Substring(DelimeterPos + Delimiter.Length, pZprava.Length - (DelimeterPos + Delimiter.Length));
            return RetVal;
        }

        public static bool PareseSMS_PDU(ref String pZprava, ref PARAM.SMSMessage TempSMSMessage)
        {
            string temp, temp2, result, test;
            int SC_len;
            int i;
            // Blank lines before the entry are consumed; with "\r\n" at the start, GetNextField
            // returns "" and drops two characters.
            while (pZprava.IndexOf("\r\n") == 0)
            {
                GetNextField(ref pZprava, "\r\n");
            }
            if (pZprava.IndexOf("+CMGL:") == 0)
            {
                // Drops everything through the colon of "+CMGL:", so the next field is the message
                // index.
                pZprava = pZprava.Substring((pZprava.IndexOf(":") + 1), pZprava.Length - (pZprava.IndexOf(":") + 1));
                TempSMSMessage = new PARAM.SMSMessage();
                TempSMSMessage.MessageIndex = GSMStrToInt(GetNextField(ref pZprava, ","));
                // The remaining header fields are discarded; the following line holds the PDU hex.
                GetNextField(ref pZprava, "\r\n");
                String pStrData = GetNextField(ref pZprava, "\r\n");

                int j = 0;
                //dlzka SMSC
                if ((SC_len = (Convert.ToInt32(pStrData.Substring(0, 2)))) > 0)
                {
                    // This value is overwritten just below; j ends up pointing past the
                    // service-centre digits.
                    j = (Convert.ToInt32(pStrData.Substring(2, 2)));

                    //-------------------------------
                    //toto je SMSC ak je to treba tu mame to
                    temp = ("");
                    j = 4;
                    // Digits are stored as swapped pairs starting after the length and type
                    // octets: with SC_len 7, j runs 4 to 14, reading six octets, and leaves j at
                    // 16 on the PDU type. "21" gives "12"; "F5" gives only "5".
                    for (; j < ((SC_len * 2) + 2); j += 2)
                    {
                        //obrat cislo
                        if (pStrData[j] == 'F')
                        {
                            temp += pStrData[j + 1];
                        }
                        else
                        {
                            temp += pStrData[j + 1].ToString() + pStrData[j].ToString();
                        }
                    }
                    //-------------------------------
                }
                else
                {
                    temp = ("123456");
                    temp = temp.Substring(3, temp.Length - 3);
                }

                //PDU type
                int pdutype = Convert.ToInt32(pStrData.Substring(j, 2));

                // pStrData now starts at the sender address length.
                pStrData = pStrData.Substring((j + 2), (pStrData.Length) - (j + 2));

                //dlzka adresy
                string du = pStrData.Substring(0, 2);
                switch (pdutype)
                {
                    // For PDU type 0x0B with a length of "00", three characters are dropped and
                    // the length is read again.
                    case 0x0B:
                        if (du == "00")
                        {
                            pStrData = pStrData.Substring(3, pStrData.Length - 3);
                            du = pStrData.Substring(0, 2);
                        }
                        break;
                }
                //---------------------------- 

                //dlzaka cisla
                int PDU_len = PelmelioConvert.HexToByte(du[0], du[1]);

                byte cislo = PelmelioConvert.HexToByte(pStrData[2], pStrData[3]);

                temp = "";

                //ak adresa je lichej dlzky musi sa doplnit fillerom s hodnotou 'F'
                if ((PDU_len % 2) != 0)
                    PDU_len = PDU_len + 1;
                // The length counts digits, so an odd count is rounded up to whole octets: 11
                // digits become 6 octets, and the loop reads j = 4 to 14, ending at 16.
                PDU_len = PDU_len / 2;
                j = 4;
                //ziskanie cisla
                for (; j < (PDU_len * 2 + 4); j += 2)
                {
                    //2 ciferne cislo (to je inverzia cisla)
                    if (pStrData[j] == 'F')
                    {
                        temp += pStrData[j + 1];
                    }
                    else
                    {
                        temp += pStrData[j + 1].ToString() + pStrData[j].ToString();
                    }
                }
                //priradi tel. cislo
                TempSMSMessage.Address = temp.ToString();

                //PID (protokol)
                byte pid = PelmelioConvert.HexToByte(pStrData[j], pStrData[j + 1]);

                //DCS - aky je format textu 8 bit alebo unisode
                byte dcs = PelmelioConvert.HexToByte(pStrData[j + 2], pStrData[j + 3]);

                //kvoli casu
                j = j + 4;

                temp = "";

                // When the character after DCS is 'A', no timestamp is parsed and the data length
                // is taken two characters later.
                if (pStrData[j] == 'A')
                {
                    i = j + 2;
                }
                else
                {
                    // Each field is a swapped semi-octet pair, so "30" for the month reads as 3;
                    // the year pair is offset by 2000.
                    TempSMSMessage.TimeStamp = new DateTime
                    (Convert.ToInt32($"{pStrData[j + 1]}{pStrData[j]}") + 2000,
                    Convert.ToInt32($"{pStrData[j + 3]}{pStrData[j + 2]}"),
                    Convert.ToInt32($"{pStrData[j + 5]}{pStrData[j + 4]}"),
                    Convert.ToInt32($"{pStrData[j + 7]}{pStrData[j + 6]}"),
                    Convert.ToInt32($"{pStrData[j + 9]}{pStrData[j + 8]}"),
                    Convert.ToInt32($"{pStrData[j + 11]}{pStrData[j + 10]}"));
                    // The seventh pair, the zone, is appended unswapped after "+".
                    temp = TempSMSMessage.TimeStamp.ToString() + "+" + pStrData[j + 13] + pStrData[j + 12];
                    i = j + 14;
                    TempSMSMessage.TimeStampStr = temp;
                }
                //dĺžka dát
                int UDL = PelmelioConvert.HexToByte(pStrData[i], pStrData[i + 1]);
                //prepojenie textu
                temp2 = pStrData.Substring(i + 2, pStrData.Length - (i + 2));

                //cyklus pre ziskanie dat
                PDU_len = temp2.Length;
                j = 0;

                test = "";
                //ak je DCS iba 1 byte
                if (dcs == 0x00)
                {
                    // Each hex pair becomes one char, which PDUToString turns into bytes for ASCII
                    // decoding.
                    for (; j + 1 < PDU_len; j += 2)
                    {
                        i = PelmelioConvert.HexToByte(temp2[j], temp2[j + 1]);

                        test = test + ((char)(i)).ToString();
                    }

                    result = Encoding.ASCII.GetString(PDUToString(test.ToCharArray()));
                    // The text is kept only if its length equals the declared user data length;
                    // otherwise Message is left empty.
                    if (UDL == result.Length)
                    {
                        TempSMSMessage.Message = result;
                    }
                    else
                    {
                        TempSMSMessage.Message = "";
                    }

                    TempSMSMessage.MessageDataLength = 0;
                }
                else //ak je nieco ine ako jedenbyte ulozi to ako dátu 
                {
                    TempSMSMessage.Message = "";
                    // Hex pairs are capped at the MessageData buffer size: 20 hex characters give
                    // 10 bytes, but only 8 with an 8-byte buffer.
                    int dataLen = Math.Min(PDU_len / 2, TempSMSMessage.MessageData.Length);
                    for (; j < dataLen * 2; j += 2)
                    {
                        TempSMSMessage.MessageData[j / 2] = PelmelioConvert.HexToByte(temp2[j], temp2[j + 1]);
                    }

                    TempSMSMessage.MessageDataLength = dataLen;
                }

                // pZprava now begins after the PDU line, so a further call starts at the next
                // listing entry.
                return true;
            }

            return false;
        }
    }
}
