/*
 * Base for entities kept in a binary form. A derived class supplies Delka and the stream-based
 * Deserialize and Serialize, and the other overloads route through those two, with StartPosition
 * marking where the entity begins in the stream. ZapisDelku must run after the body has been
 * written, because it measures from StartPosition to the current position and then stores Delka
 * back at StartPosition. Equality, IsEmpty and Clear work on the serialized bytes, while
 * XMLExport, XMLImport and ToDictionary use XmlSerializer on the runtime type. The static helpers
 * parse numbers without throwing, size strings and arrays, turn fixed-width byte fields into text
 * through an ANSI code page, and read or set masked bits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    [Serializable]
    public abstract class EntityFabric : ICloneable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime timeStamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint adresaBase;
        /// <summary>
        /// Stream offset where this entity begins: Deserialize(byte[], ref int) sets it from
        /// Offset, and ZapisDelku writes Delka there and measures from it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long startPosition;

        #region -. Konstruktory .-

        /// <summary>
        /// Fills the entity by deserializing Delka zero bytes, the same way Clear does.
        /// </summary>
        protected EntityFabric()
        {
            AdresaBase = 0;
            StartPosition = 0;
            Deserialize(new MemoryStream(new byte[Delka]));
        }

        protected EntityFabric(MemoryStream memStream, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(memStream);
        }

        /// <summary>
        /// Offset is taken by value, so the caller's variable is not advanced; the ref overload
        /// below advances it past the entity.
        /// </summary>
        protected EntityFabric(byte[] Buffer, int Offset, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(Buffer, ref Offset);
        }

        protected EntityFabric(byte[] Buffer, ref int Offset, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(Buffer, ref Offset);
        }

        #endregion -. Konstruktory .-

        #region -. Vlastnosti .-

        /// <summary>
        /// Set by ZapisDelku from the number of bytes written; Clear and the parameterless
        /// constructor use it as the size of the zero buffer.
        /// </summary>
        [XmlIgnore]
        public abstract ushort Delka { get; internal set; }
        [XmlIgnore]
        public DateTime TimeStamp { get { return timeStamp; } internal set { timeStamp = value; } }
        [XmlIgnore]
        public uint AdresaBase { get { return adresaBase; } set { adresaBase = value; } }
        [XmlIgnore]
        public long StartPosition { get { return startPosition; } set { startPosition = value; } }

        #endregion -. Vlastnosti .-

        #region -. Metody .-

        public abstract long Deserialize(MemoryStream memStream);
        public abstract MemoryStream Serialize(MemoryStream memStream);

        /// <summary>
        /// Pads on the right up to len characters and never truncates, e.g. ("ab", 5) gives "ab   "
        /// and ("abcdef", 5) gives it back unchanged.
        /// </summary>
        public static string AppendSpaces(string line, byte len) { return line + new string(' ', (Math.Max(0, (len - line.Length)))); }

        /// <summary>
        /// Null or empty input is read as "0", and any parse failure or exception yields 0.0.
        /// </summary>
        public static double GetDoubleSafe(string cislo)
        {
            try
            {
                double dll;
                string decimalSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (string.IsNullOrEmpty(cislo))
                {
                    cislo = "0";
                }
                // Both '.' and ',' are mapped to the current culture's decimal separator, so "3.5"
                // parses as 3.5 under a culture whose separator is ",".
                if (decimalSeparator == ",")
                    cislo = cislo.Replace('.', ',');
                if (decimalSeparator == ".")
                    cislo = cislo.Replace(',', '.');
                return double.TryParse(cislo, out dll) ? dll : 0.0;
            }
            catch { return 0.0; }
        }

        public static byte GetByteSafe(string cislo)
        {
            byte vysledek;
            return Byte.TryParse(cislo, out vysledek) ? vysledek : (byte)0;
        }

        public static uint GetULongSafe(string cislo)
        {
            uint vysledek;
            return UInt32.TryParse(cislo, out vysledek) ? vysledek : (uint)0;
        }

        /// <summary>
        /// Returns 0.0 when line is shorter than start + count instead of letting Substring throw.
        /// </summary>
        public static double GetDoubleSafe(string line, byte start, byte count) { return (line.Length >= (start + count)) ? EntityFabric.GetDoubleSafe(line.Substring(start, count)) : 0.0; }
        /// <summary>
        /// The bytes are decoded with Encoding.Default before the substring is taken.
        /// </summary>
        public static double GetDoubleSafe(byte[] number, byte start, byte count) { return EntityFabric.GetDoubleSafe(Encoding.Default.GetString(number), start, count); }

        /// <summary>
        /// Null becomes empty and longer strings are cut to Length; shorter strings are not padded.
        /// </summary>
        public static void Align(ref string StrResize, int Length)
        {
            if (StrResize == null) StrResize = string.Empty;
            if (StrResize.Length > Length) StrResize = StrResize.Substring(0, Length);
        }

        public static void Align(ref byte[] ArrayResize, int Length)
        {
            // Array.Resize on a null array creates a new zero-filled one, so the result is always
            // exactly Length long.
            if ((ArrayResize == null ? 0 : ArrayResize.Length) != Length) Array.Resize(ref ArrayResize, Length);
        }

        /// <summary>
        /// Returns the same instance when the length already matches; otherwise returns a new array
        /// that is truncated or zero-padded, and null input gives an all-zero array.
        /// </summary>
        public static byte[] Align(byte[] ArrayResize, int Length)
        {
            if ((ArrayResize == null ? 0 : ArrayResize.Length) == Length) return ArrayResize;
            byte[] newArrayResize = new byte[Length];
            if (ArrayResize != null) Array.Copy(ArrayResize, newArrayResize, Math.Min(ArrayResize.Length, Length));
            return newArrayResize;
        }

        public void ZapisDelku(MemoryStream memStream, int offset = 0)
        {
            // Example: StartPosition 10, Position 30, offset 0 gives Delka 20; the two bytes are
            // written at 10 and the position is set to 30, past the entity.
            Delka = (ushort)(memStream.Position - StartPosition + offset);
            memStream.Position = StartPosition;
            new BinaryWriter(memStream).Write(Delka);
            memStream.Position = StartPosition + Delka;
        }

        /// <summary>
        /// TimeStamp and StartPosition are saved before the derived Serialize and restored
        /// afterwards, so producing a copy leaves them as they were.
        /// </summary>
        public MemoryStream Serialize()
        {
            MemoryStream memStream = new MemoryStream();
            DateTime zaloha = TimeStamp;
            long startPos = StartPosition;
            Serialize(memStream);
            memStream.Position = 0;
            TimeStamp = zaloha;
            StartPosition = startPos;
            return memStream;
        }

        public void Deserialize(byte[] Buffer, ref int Offset)
        {
            StartPosition = Offset;
            MemoryStream memStream = new MemoryStream(Buffer);
            memStream.Position = StartPosition;
            // Whatever the derived Deserialize returns becomes the caller's new Offset, so
            // entities can be read one after another from one buffer.
            Offset = (int)Deserialize(memStream);
        }

        public void Deserialize(MemoryStream memStream, uint AdresaDatBase)
        {
            this.AdresaBase = AdresaDatBase;
            this.Deserialize(memStream);
        }

        public void Serialize(byte[] Buffer, ref int Offset)
        {
            MemoryStream memStream = Serialize();
            memStream.Position = 0;
            // Buffer must have room for the whole serialized length after Offset, or Read throws.
            memStream.Read(Buffer, Offset, (int)memStream.Length);
            Offset += (int)memStream.Length;
        }

        public string XMLExport()
        {
            XmlDocument myDoc = new XmlDocument();
            XmlSerializer mySerializer = new XmlSerializer(GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps xmlns attributes out of the
            // output; XDocument then returns the text indented.
            ns.Add("", "");
            using (MemoryStream memstm = new MemoryStream())
            {
                mySerializer.Serialize(memstm, this, ns);
                memstm.Position = 0;
                myDoc.Load(memstm);
                return XDocument.Parse(myDoc.InnerXml).ToString();
            }
        }

        /// <summary>
        /// Returns a new object built from the XML; this instance is not changed.
        /// </summary>
        public object XMLImport(string xmlString)
        {
            object objectOut = null;
            XmlSerializer mySerializer = new XmlSerializer(GetType());
            using (System.IO.StringReader myReader = new System.IO.StringReader(xmlString))
            {
                objectOut = mySerializer.Deserialize(myReader);
            }
            return objectOut;
        }

        public static string LegacyXML(string xmlString)
        {
            // Only the opening-tag text "<ArrayOf" is replaced.
            string innerXml = xmlString.Replace("<ArrayOf", "<Pole");
            return innerXml;
        }

        /// <summary>
        /// Serializes the runtime type to XML and flattens only the root's descendants: the break
        /// ends the outer loop after the root. Example: root children &lt;A&gt;1&lt;/A&gt; and
        /// &lt;B&gt;&lt;int&gt;5&lt;/int&gt;&lt;int&gt;6&lt;/int&gt;&lt;/B&gt; give A = "1" and B
        /// first = "56" (Value joins child text), then B becomes a list holding two dictionaries,
        /// int = "5" and int = "6". Any exception, such as adding a subKey already present, ends
        /// the walk and puts a DictionaryError entry holding the inner message when there is one.
        /// </summary>
        public Dictionary<string, object> ToDictionary()
        {
            Dictionary<string, object> dictionaryOut = new Dictionary<string, object>();
            try
            {
                XmlDocument myDoc = new XmlDocument();
                XmlSerializer mySerializer = new XmlSerializer(GetType());
                using (MemoryStream memstm = new MemoryStream())
                {
                    mySerializer.Serialize(memstm, this);
                    memstm.Position = 0;
                    myDoc.Load(memstm);
                    foreach (XElement xItem in XDocument.Parse(myDoc.InnerXml).Descendants())
                    {
                        string mainKey;
                        string subKey;
                        string mainValue;
                        List<object> listOut;

                        foreach (XElement xbItem in xItem.Descendants())
                        {
                            mainKey = xbItem.Parent.Name.LocalName;
                            subKey = xbItem.Name.LocalName;
                            mainValue = xbItem.Value;

                            // A key seen before becomes a list. Items named like their parent are
                            // added as values; other children go into a dictionary at the end of
                            // the list. A second child with the same name there starts a new
                            // dictionary at the end of the list.
                            if (dictionaryOut.ContainsKey(mainKey))
                            {
                                if (!(dictionaryOut[mainKey] is List<object>))
                                    dictionaryOut[mainKey] = new List<object>();
                                listOut = (List<object>)dictionaryOut[mainKey];

                                if (mainKey == subKey)
                                {
                                    listOut.Add(mainValue);
                                }
                                else
                                {
                                    if (listOut.Count == 0) listOut.Add(new object());

                                    int listCount = listOut.Count;
                                    if (!(listOut[listCount - 1] is Dictionary<string, object>))
                                        listOut[listCount - 1] = new Dictionary<string, object>();
                                    else if (((Dictionary<string, object>)listOut[listCount - 1]).ContainsKey(subKey))
                                        listOut.Add(new Dictionary<string, object>());
                                    ((Dictionary<string, object>)listOut[listOut.Count - 1]).Add(subKey, mainValue);
                                }
                            }
                            else
                            {
                                dictionaryOut.Add(subKey, mainValue);
                            }
                        }
                        break;
                    };
                }
            }
            catch (Exception err)
            {
                if (err.InnerException != null)
                {
                    dictionaryOut.Add("DictionaryError", err.InnerException.Message);
                }
                else
                {
                    dictionaryOut.Add("DictionaryError", err.Message);
                }

            }
            return dictionaryOut;
        }

        public object Get(string name)
        {
            Dictionary<string, object> xml = this.ToDictionary();
            // A missing name gives string.Empty, not null.
            return (xml.Keys.Contains(name) ? xml[name] : string.Empty);
        }

        /// <summary>
        /// True only when every serialized byte is zero.
        /// </summary>
        public bool IsEmpty() { return this.Serialize().ToArray().All(b => b == 0); }

        /// <summary>
        /// Resets the entity by deserializing Delka zero bytes.
        /// </summary>
        public void Clear() { this.Deserialize(new MemoryStream(new byte[this.Delka])); }

        #region -. Operátory .-

        public object Clone()
        {
            // MemberwiseClone is shallow: reference-typed fields are shared by the original and
            // the copy.
            object obj = MemberwiseClone();
            return obj;
        }

        //------------------------------------------------------------------------------------------
        //Kontrola Stringu
        //------------------------------------------------------------------------------------------
        public static string GetString(byte[] byteArray, Encoding LocaleEncoding = null)
        {
            bool isTerminatorNeeded = false;

            if (byteArray == null) byteArray = new byte[0];


            for (int charIDT = 0; charIDT < byteArray.Length; charIDT++)
            {
                if (byteArray[charIDT] < 32) byteArray[charIDT] = 0;
                if (byteArray[charIDT] == 0) isTerminatorNeeded = true;
                if (isTerminatorNeeded) byteArray[charIDT] = 0;
            }

            if (LocaleEncoding == null)
            {
                CultureInfo cultureInfo = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentUICulture.Clone();
                LocaleEncoding = Encoding.GetEncoding(cultureInfo.TextInfo.ANSICodePage);
            }
            return LocaleEncoding.GetString(byteArray).Trim('\0');
        }

        public static void StringToArray(string value, byte[] byteArray, Encoding LocaleEncoding = null)
        {
            byte[] encodedArray;
            if (LocaleEncoding == null)
            {
                CultureInfo cultureInfo = (CultureInfo)Thread.CurrentThread.CurrentUICulture.Clone();
                LocaleEncoding = Encoding.GetEncoding(cultureInfo.TextInfo.ANSICodePage);
            }
            encodedArray = LocaleEncoding.GetBytes(value != null ? value : String.Empty);

            Array.Clear(byteArray, 0, byteArray.Length);
            // At most Length - 1 bytes are copied, so the last byte always stays 0; a 4-byte array
            // given "ABCDE" holds 'A', 'B', 'C', 0.
            for (int charIDT = 0; charIDT < byteArray.Length - 1 && charIDT < encodedArray.Length; charIDT++)
            {
                byteArray[charIDT] = encodedArray[charIDT];
            }
        }

        public static void StringToArray(string value, byte[] byteArray, int myCodePage)
        {
            StringToArray(value, byteArray, Encoding.GetEncoding(myCodePage));
        }

        //------------------------------------------------------------------------------------------
        //Kontrola Pole Stringu
        //------------------------------------------------------------------------------------------
        public static string[] GetString(byte[][] byteArray, Encoding LocaleEncoding = null)
        {
            string[] stringArray = new string[byteArray.Length];
            for (int index = 0; index < stringArray.Length; index++)
            {
                stringArray[index] = GetString(byteArray[index], LocaleEncoding);
            }
            return stringArray;
        }

        public static void StringToArray(string[] value, byte[][] byteArray, Encoding LocaleEncoding = null)
        {
            // Only the first min(value.Length, byteArray.Length) rows are written; any extra rows
            // are left untouched.
            for (int index = 0; index < Math.Min(value.Length, byteArray.Length); index++)
            {
                StringToArray(value[index], byteArray[index], LocaleEncoding);
            }
        }
        #endregion

        /// <summary>
        /// Writes 16 bytes per line as two hex digits each, separated by two spaces, with each line
        /// prefixed by its start offset in three hex digits, e.g. the 17th byte begins the line
        /// "010".
        /// </summary>
        public static void WriteStreamToLog(byte[] array, string filePath)
        {
            string StreamData; int r;
            r = 0;
            int Y = 0; StreamData = Y.ToString("X3") + " ";
            foreach (byte u in array)
            {
                StreamData += u.ToString("X2");
                if (++r % 16 == 0)
                {
                    Y = Y + 1;
                    StreamData += Environment.NewLine;
                    StreamData += (16 * Y).ToString("X3") + " ";
                }
                else
                    StreamData += "  ";
            }

            System.IO.File.WriteAllText(filePath, StreamData);
        }

        /// <summary>
        /// Example: 45 gives 4 * 16 + 5 = 0x45; HexToBcd(0x45) gives 4 * 10 + 5 = 45.
        /// </summary>
        public static byte BcdToHex(int Value) { return (byte)(Value / 10 * 16 + Value % 10); }
        public static byte HexToBcd(byte Value) { return (byte)((Value >> 4) * 10 + (Value & 0xf)); }

        public static Byte[] HexStringToByteArray(String hex)
        {
            // An odd trailing character is ignored, and a pair that fails to parse leaves its byte
            // at 0.
            Byte[] bytes = new Byte[hex.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                catch { }
            }

            return bytes;
        }

        public static bool GetBool(uint bitControl, uint mask)
        {
            // True only when all bits of mask are set, e.g. mask 0x06 with value 0x02 gives false.
            return (bitControl & mask) == mask;
        }

        public static uint SetBool(uint bitControl, uint mask, bool value)
        {
            // uint.MaxValue - mask equals the complement of mask, so only the masked bits are
            // cleared before the optional OR.
            bitControl &= (uint.MaxValue - mask);

            if (value) bitControl |= mask;

            return bitControl;
        }


        public static UInt16 GetBit(UInt16 bitControl, UInt16 mask)
        {
            Int32 bitMask = (bitControl & mask);
            // Shifts the value right as long as the mask's lowest bit is 0, e.g. bitControl 0x0020
            // with mask 0x0030 shifts four times and returns 2.
            while (mask != 0 && mask == (mask >> 1 << 1))
            {
                bitMask = bitMask >> 1;
                mask = (UInt16)(mask >> 1);
            }
            return (UInt16)bitMask;
        }

        public static UInt16 SetBit(UInt16 bitControl, UInt16 mask, UInt16 value)
        {
            bitControl &= (UInt16)(UInt16.MaxValue - mask);
            // value is shifted left by the mask's trailing zero count and ORed in as given, e.g.
            // mask 0x0030 with value 2 sets 0x0020.
            while (mask != 0 && mask == (mask >> 1 << 1))
            {
                value = (UInt16)(value << 1);
                mask = (UInt16)(mask >> 1);
            }

            bitControl |= value;

            return bitControl;
        }

        #region -. operátory .-
        public static bool operator ==(EntityFabric lhs, EntityFabric rhs)
        {
            // The casts to object compare references, so these checks do not call this operator
            // again.
            if ((object)lhs == null && (object)rhs == null)
                return true;

            if ((object)lhs == null && (object)rhs != null || (object)lhs != null && (object)rhs == null)
                return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(EntityFabric lhs, EntityFabric rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object equalFabric)
        {
            return this.Equals(equalFabric as EntityFabric); ;
        }

        public bool Equals(EntityFabric equalFabric)
        {
            if ((object)equalFabric == null) return false;
            // Two entities are equal when ArrayHelper.IsEqual accepts their serialized byte
            // arrays.
            return Obvivo.Comms.Core.Drivers.Obvivo.Ejd.ArrayHelper.IsEqual(this.Serialize().ToArray(), equalFabric.Serialize().ToArray());
        }
        #endregion
        #endregion -. Metody .-

        public static bool GetBool(byte bitControl, byte mask)
        {
            return (bitControl & mask) == mask;
        }

        public static byte SetBool(byte bitControl, byte mask, bool value)
        {
            bitControl &= (byte)(byte.MaxValue - mask);

            if (value) bitControl |= mask;

            return bitControl;
        }

        public static bool GetBool(ushort bitControl, byte mask)
        {
            return (bitControl & mask) == mask;
        }

        public static ushort SetBool(ushort bitControl, ushort mask, bool value)
        {
            bitControl &= (ushort)(ushort.MaxValue - mask);

            if (value) bitControl |= mask;

            return bitControl;
        }
    }
}
