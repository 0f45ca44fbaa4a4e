/*
 * Base for binary entities with a fixed layout, plus static helpers for fixed-width text, numbers,
 * BCD and bit fields. Derived types implement Deserialize and Serialize against a MemoryStream,
 * and this class wraps them for byte arrays with a moving offset. StartPosition marks where the
 * entity begins in a stream. The byte-array Deserialize sets StartPosition from the offset, and
 * ZapisDelku uses it to write a two-byte length back at that spot once the body has been written.
 * Serialize() keeps TimeStamp and StartPosition unchanged across the derived call, so the copy
 * that XML export, equality and IsEmpty work from leaves them as they were.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Obvivo.Comms.Core.DataFabric
{
    /// <summary>
    /// Equality, IsEmpty and Clear all work on the serialized bytes, so two instances count as
    /// equal exactly when their derived Serialize output matches byte for byte.
    /// </summary>
    [Serializable]
    public abstract class EntityFabric : ICloneable
    {
        #region Properties
        /// <summary>
        /// Size of the entity in bytes. ZapisDelku sets it from the written stream, and the
        /// parameterless constructor and Clear use it to size a zero buffer.
        /// </summary>
        [XmlIgnore]
        public abstract ushort Delka { get; internal set; }
        /// <summary>
        /// Not changed by the wrapper Serialize(), which puts the value back after the derived
        /// Serialize runs.
        /// </summary>
        [XmlIgnore]
        public DateTime TimeStamp { get; internal set; }
        /// <summary>
        /// Stored by the constructors and by the two-argument Deserialize.
        /// </summary>
        [XmlIgnore]
        public uint AdresaBase { get; set; }
        /// <summary>
        /// Stream offset where this entity starts. ZapisDelku writes the length field here.
        /// </summary>
        [XmlIgnore]
        public long StartPosition { get; set; }
        #endregion

        #region Abstraktni metody
        /// <summary>
        /// Must return the stream position just past the entity's bytes. The byte-array overload
        /// uses that value as the caller's new offset.
        /// </summary>
        public abstract long Deserialize(MemoryStream memStream);
        public abstract MemoryStream Serialize(MemoryStream memStream);
        #endregion

        #region Constructors
        protected EntityFabric()
        {
            AdresaBase = 0;
            StartPosition = 0;
            // Initialises every field from an all-zero buffer of Delka bytes, the same way Clear
            // does.
            Deserialize(new MemoryStream(new byte[Delka]));
        }

        protected EntityFabric(MemoryStream memStream, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(memStream);
        }

        /// <summary>
        /// Offset is passed by value, so the caller's variable does not move past the consumed
        /// bytes.
        /// </summary>
        protected EntityFabric(byte[] Buffer, int Offset, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(Buffer, ref Offset);
        }

        /// <summary>
        /// The caller's Offset ends up just past this entity, so several entities can be read from
        /// one buffer in sequence.
        /// </summary>
        protected EntityFabric(byte[] Buffer, ref int Offset, uint AdresaDatBase = 0)
        {
            AdresaBase = AdresaDatBase;
            StartPosition = 0;
            Deserialize(Buffer, ref Offset);
        }
        #endregion

        #region Metody
        public object Clone()
        {
            return MemberwiseClone();
        }

        public static string AppendSpaces(string line, byte len)
        {
            // Pads on the right to len characters and never truncates. For example "AB" with len 5
            // gives "AB   ", and a longer line is returned unchanged.
            return line + new string(' ', Math.Max(0, len - line.Length));
        }

        public static double GetDoubleSafe(string cislo)
        {
            try
            {
                double ret;
                // Commas and dots are rewritten to the current culture's decimal separator before
                // parsing. Under a "." culture, "3,5" becomes "3.5" and parses to 3.5. Empty, null
                // and unparsable input all give 0.
                string desSep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (string.IsNullOrEmpty(cislo)) cislo = "0";
                if (desSep == ".") cislo = cislo.Replace(',', '.');
                if (desSep == ",") cislo = cislo.Replace('.', ',');
                if (double.TryParse(cislo, out ret)) return ret;
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public static byte GetByteSafe(string cislo)
        {
            byte ret;
            if (byte.TryParse(cislo, out ret)) return ret;
            return 0;
        }

        public static uint GetULongSafe(string cislo)
        {
            uint ret;
            if (uint.TryParse(cislo, out ret)) return ret;
            return 0;
        }

        public static double GetDoubleSafe(string line, byte start, byte count)
        {
            // Returns 0 when the line is too short for the slice. For example, a line of length 5
            // with start 3 and count 3 needs 6 characters, so it gives 0.
            if (line.Length >= start + count) return GetDoubleSafe(line.Substring(start, count));
            return 0;
        }

        public static double GetDoubleSafe(byte[] number, byte start, byte count)
        {
            // The bytes are decoded with Encoding.Default before the same slice-and-parse is
            // applied.
            return GetDoubleSafe(System.Text.Encoding.Default.GetString(number), start, count);
        }

        public static void Align(ref string StrResize, int Length)
        {
            // Null becomes "", and longer strings are cut to Length. Shorter strings are not
            // padded.
            if (StrResize == null) StrResize = "";
            if (StrResize.Length > Length) StrResize = StrResize.Substring(0, Length);
        }

        public static void Align(ref byte[] ArrayResize, int Length)
        {
            // Array.Resize keeps the leading bytes, zero-fills any growth, and on null creates a
            // new zeroed array.
            if (ArrayResize?.Length != Length) Array.Resize(ref ArrayResize, Length);
        }

        public static byte[] Align(byte[] ArrayResize, int Length)
        {
            // Returns the same instance when its length already matches. Otherwise it returns a
            // new zeroed array holding as much of the old data as fits.
            if (ArrayResize?.Length == Length) return ArrayResize;
            var Array = new byte[Length];
            if (ArrayResize != null) System.Array.Copy(ArrayResize, Array, Math.Min(ArrayResize.Length, Length));
            return Array;
        }

        public void ZapisDelku(MemoryStream memStream, int offset = 0)
        {
            // Length runs from StartPosition to the current write position, plus offset. For
            // example, StartPosition 10 and Position 30 give 20. The ushort cast keeps only the
            // low 16 bits of larger spans.
            this.Delka = (ushort)(memStream.Position - StartPosition + offset);

            memStream.Position = StartPosition;
            // Overwrites two bytes at StartPosition with the length, little-endian. The
            // BinaryWriter is not disposed, because disposing it would close memStream, which the
            // caller is still writing to.
            new BinaryWriter(memStream).Write(this.Delka);
            // Leaves the stream at the end of this entity so writing can continue after it.
            memStream.Position = StartPosition + Delka;
        }

        public MemoryStream Serialize()
        {
            var memStream = new MemoryStream();
            // The derived Serialize may change these properties (ZapisDelku, for instance, reads
            // StartPosition), so they are saved here and restored afterwards.
            DateTime TimeStamp = this.TimeStamp;
            long StartPosition = this.StartPosition;
            Serialize(memStream);
            // The returned stream is rewound and ready to read from the start.
            memStream.Position = 0;
            this.TimeStamp = TimeStamp;
            this.StartPosition = StartPosition;
            return memStream;
        }

        public void Deserialize(byte[] Buffer, ref int Offset)
        {
            // The MemoryStream wraps the caller's buffer, and StartPosition records where this
            // entity begins within it.
            StartPosition = Offset;
            var memStream = new MemoryStream(Buffer);
            memStream.Position = Offset;
            // The position returned by the derived Deserialize becomes the caller's next offset.
            Offset = (int)Deserialize(memStream);
        }

        public void Deserialize(MemoryStream memStream, uint AdresaDatBase)
        {
            AdresaBase = AdresaDatBase;
            Deserialize(memStream);
        }

        public void Serialize(byte[] Buffer, ref int Offset)
        {
            var memStream = Serialize();
            memStream.Position = 0;
            // Buffer must have room for the whole serialized length starting at Offset, and Offset
            // then advances by that length.
            memStream.Read(Buffer, Offset, (int)memStream.Length);
            Offset += (int)memStream.Length;
        }

        public string XMLExport()
        {
            var xmlDoc = new XmlDocument();

            XmlSerializer serializer = new XmlSerializer(this.GetType());

            XmlSerializerNamespaces myNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding the
            // xsi and xsd declarations to the root.
            myNamespaces.Add("", "");

            using (var memStream = new MemoryStream())
            {
                serializer.Serialize(memStream, this, myNamespaces);
                memStream.Position = 0;
                xmlDoc.Load(memStream);
                // Reparsing with XDocument and calling ToString yields indented XML without an XML
                // declaration. Properties marked XmlIgnore are absent from the output.
                return XDocument.Parse(xmlDoc.InnerXml).ToString();
            }
        }

        public object XMLImport(string xmlString)
        {
            // Returns a new object of this instance's runtime type and does not change this
            // instance.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            using (StringReader reader = new StringReader(xmlString))
                return serializer.Deserialize(reader);
        }

        public static string LegacyXML(string xmlString)
        {
            // Omezeni pro xml.NET zpetna kompatibilita
            return xmlString.Replace("xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");
        }

        public Dictionary<string, object> ToDictionary()
        {
            var dict = new Dictionary<string, object>();
            try
            {
                var xmlDoc = new XmlDocument();
                XmlSerializer serializer = new XmlSerializer(this.GetType());

                using (var memStream = new MemoryStream())
                {
                    serializer.Serialize(memStream, this);
                    memStream.Position = 0;
                    xmlDoc.Load(memStream);

                    // Only the first element from Descendants, the root, is processed, because of
                    // the break below. Every element under the root is visited in document order,
                    // at any depth.
                    foreach (XElement node in XDocument.Parse(xmlDoc.InnerXml).Descendants())
                    {
                        foreach (XElement childNode in node.Descendants())
                        {
                            // Keys come from the parent's name once that parent already has an
                            // entry. Otherwise the element's own name becomes the key, and its
                            // Value is all of its descendant text joined together.
                            var name = childNode.Parent.Name.LocalName;
                            var nodeName = childNode.Name.LocalName;
                            var value = childNode.Value;
                            if (dict.ContainsKey(name))
                            {
                                // A nested element replaces its parent's plain text entry with a
                                // list. For example, <B><X>2</X><Y>3</Y></B> first stores B as
                                // "23". Visiting X then turns B into a list with one dictionary
                                // {X:"2"}, and Y is added to that same dictionary.
                                if (!(dict[name] is List<object>)) dict[name] = new List<object>();
                                var listOfObjects = (List<object>)dict[name];

                                if (name == nodeName)
                                {
                                    listOfObjects.Add(value);
                                }
                                else
                                {
                                    // A new dictionary is started when the last one already holds
                                    // this child name, so a repeated group of children forms the
                                    // next list item.
                                    if (listOfObjects.Count == 0 || ((listOfObjects[listOfObjects.Count - 1] as Dictionary<string, object>)?.ContainsKey(nodeName) ?? false)) listOfObjects.Add(new object());
                                    var lastIndex = listOfObjects.Count;
                                    if (!(listOfObjects[lastIndex - 1] is Dictionary<string, object>))
                                        listOfObjects[lastIndex - 1] = new Dictionary<string, object>();
                                    ((Dictionary<string, object>)listOfObjects[lastIndex - 1]).Add(nodeName, value);
                                }
                            }
                            else
                            {
                                dict.Add(nodeName, value);
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the walk. Entries gathered so far are kept, and the inner
                // exception's message, if there is one, is stored under "Error".
                if (ex.InnerException != null)
                    dict.Add("Error", ex.InnerException.Message);
                else
                    dict.Add("Error", ex.Message);
            }
            return dict;
        }

        public object Get(string name)
        {
            // The whole dictionary is rebuilt on every call. A missing name returns string.Empty
            // rather than null.
            var dict = ToDictionary();
            if (dict.Keys.Contains(name)) return dict[name];
            return string.Empty;
        }

        public bool IsEmpty()
        {
            // True when every serialized byte is zero, and also when serialization produces no
            // bytes at all.
            return this.Serialize().ToArray().All(b => b == 0);
        }

        public void Clear()
        {
            // Resets the entity by deserializing a zero buffer of Delka bytes.
            Deserialize(new MemoryStream(new byte[Delka]));
        }
        #endregion

        #region Operatory
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object equalFabric)
        {
            // Any object that is not an EntityFabric becomes null through the as cast, so the
            // result is false.
            return Equals(equalFabric as EntityFabric);
        }

        public bool Equals(EntityFabric equalFabric)
        {
            if (ReferenceEquals(equalFabric, null)) return false;
            // Compares serialized bytes only, so instances of different derived types with
            // identical output compare equal.
            return this.Serialize().ToArray().SequenceEqual(equalFabric.Serialize().ToArray());
        }

        public static bool operator ==(EntityFabric lhs, EntityFabric rhs)
        {
            // Null checks come first, so that lhs.Equals is called only on a non-null left side.
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
            if ((ReferenceEquals(lhs, null) && !ReferenceEquals(rhs, null)) ||
                (!ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)))
                return false;
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EntityFabric lhs, EntityFabric rhs)
        {
            return !(lhs == rhs);
        }
        #endregion

        #region Konverdovani pole bajtu na string a naopak

        public static string GetString(byte[] byteArray, System.Text.Encoding LocaleEncoding = null)
        {
            bool endFlag = false;
            if (byteArray == null) byteArray = new byte[] { };
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Changes the caller's array in place. Control bytes below 32 and every byte after
                // the first zero are set to zero. For example, {0x41,0x42,0x00,0x43} becomes
                // {0x41,0x42,0,0} and decodes to "AB".
                if (byteArray[i] < 32) byteArray[i] = 0;
                if (byteArray[i] == 0) endFlag = true;
                if (endFlag) byteArray[i] = 0;
            }
            // With no encoding given, text is decoded in the ANSI code page of the current UI
            // culture.
            if (LocaleEncoding == null) LocaleEncoding = System.Text.Encoding.GetEncoding(((System.Globalization.CultureInfo)Thread.CurrentThread.CurrentUICulture.Clone()).TextInfo.ANSICodePage);
            return LocaleEncoding.GetString(byteArray).Trim('\0');
        }

        public static void StringToArray(string value, byte[] byteArray, System.Text.Encoding LocaleEncoding = null)
        {
            if (LocaleEncoding == null) LocaleEncoding = System.Text.Encoding.GetEncoding(((System.Globalization.CultureInfo)Thread.CurrentThread.CurrentUICulture.Clone()).TextInfo.ANSICodePage);
            byte[] labelBuffer = LocaleEncoding.GetBytes(value ?? "");
            Array.Clear(byteArray, 0, byteArray.Length);
            // At most Length-1 bytes are copied, so the last byte is always zero. An 8-byte target
            // given "ABCDEFGHIJ" holds "ABCDEFG" followed by 0.
            for (int i = 0; i < byteArray.Length - 1 && i < labelBuffer.Length; i++)
                byteArray[i] = labelBuffer[i];
        }

        public static void StringToArray(string value, byte[] byteArray, int myCodePage)
        {
            StringToArray(value, byteArray, System.Text.Encoding.GetEncoding(myCodePage));
        }

        public static string[] GetString(byte[][] byteArray, System.Text.Encoding LocaleEncoding = null)
        {
            string[] retArray = new string[byteArray.Length];
            for (int i = 0; i < retArray.Length; i++)
                retArray[i] = GetString(byteArray[i], LocaleEncoding);
            return retArray;
        }

        public static void StringToArray(string[] value, byte[][] byteArray, System.Text.Encoding LocaleEncoding = null)
        {
            // Pairs strings and rows up to the shorter of the two arrays. Extra rows are left as
            // they were.
            for (int i = 0; i < Math.Min(value.Length, byteArray.Length); i++)
                StringToArray(value[i], byteArray[i], LocaleEncoding);
        }
        #endregion

        public static byte GetIdArray<T>(T value, T[] pole)
        {
            // Returns the index of the first element equal to value. A missing value also returns
            // 0, the same result as a match at index 0.
            for (byte i = 0; i < pole.Length; i++)
            {
                if (value.Equals(pole[i]))
                    return i;
            }
            return 0;
        }

        public static void WriteStreamToLog(byte[] array, string filePath)
        {
            int cnt = 0;
            int count = 0;
            // Writes a hex dump with 16 bytes per line, each line starting with its 4-digit hex
            // offset and bytes joined by '-'. For example, 17 bytes give "0000: 00-…-0F", a
            // newline, then "0010: 10-". The file is overwritten.
            string data = count.ToString("X4") + ": ";
            foreach (byte element in array)
            {
                data += element.ToString("X2");
                cnt++;
                if (cnt % 16 == 0)
                {
                    count++;
                    data += Environment.NewLine;
                    data += (count * 16).ToString("X4");
                    data += ": ";
                }
                else
                {
                    data += "-";
                }
            }

            File.WriteAllText(filePath, data);
        }


        // pro prevod dekadickych cisel 00-99
        public static byte BcdToHex(int Value)
        {
            // Packs a decimal value of 0 to 99 into two nibbles, so 42 becomes 0x42.
            return (byte)((Value / 10) << 4 | Value % 10);
        }

        public static byte HexToBcd(byte Value)
        {
            // Unpacks two nibbles into a decimal value, so 0x42 becomes 42.
            return (byte)(((Value >> 4) * 10) + (Value & 0x0F));
        }

        public static byte[] HexStringToByteArray(string hex)
        {
            // Reads two characters per byte and ignores an odd trailing character. A pair that is
            // not valid hex leaves its byte as 0, so "ZZ41" gives {0x00,0x41}.
            byte[] retArray = new byte[hex.Length / 2];
            for (int i = 0; i < retArray.Length; i++)
            {
                try
                {
                    retArray[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                catch { }
            }
            return retArray;
        }

        public static bool GetBool(uint bitControl, uint mask)
        {
            // True only when every bit in mask is set. A zero mask always gives true.
            return (bitControl & mask) == mask;
        }

        public static uint SetBool(uint bitControl, uint mask, bool value)
        {
            // Clears the mask bits first, so false leaves them cleared and true sets all of them.
            bitControl &= (uint)(~mask);
            if (value) bitControl |= mask;
            return bitControl;
        }

        public static ushort GetBit(ushort bitControl, ushort mask)
        {
            int retValue = bitControl & mask;
            // Shifts the masked value right by the mask's trailing zero count. For example, 0xABCD
            // with mask 0x0F00 gives 0x0B. A zero mask returns 0.
            while (mask != 0 && mask == (mask >> 1 << 1))
            {
                retValue >>= 1;
                mask >>= 1;
            }
            return (ushort)retValue;
        }

        public static ushort SetBit(ushort bitControl, ushort mask, ushort value)
        {
            bitControl &= (ushort)(~mask);
            // Moves value up to the field's position. For example, 0xABCD, mask 0x0F00 and value 3
            // give 0xA3CD. Value is not masked, so it must fit in the field, or the extra bits are
            // ORed into bits next to it.
            while (mask != 0 && mask == (mask >> 1 << 1))
            {
                value <<= 1;
                mask >>= 1;
            }
            bitControl |= value;
            return bitControl;
        }

        public static bool GetBool(byte bitControl, byte mask)
        {
            return (bitControl & mask) == mask;
        }

        public static byte SetBool(byte bitControl, byte mask, bool value)
        {
            bitControl &= (byte)(~mask);
            if (value) bitControl |= mask;
            return bitControl;
        }

        public static bool GetBool(ushort bitControl, byte mask)
        {
            // The mask is a byte, so only the low eight bits of bitControl can be tested.
            return (bitControl & mask) == mask;
        }

        public static ushort SetBool(ushort bitControl, ushort mask, bool value)
        {
            bitControl &= (ushort)(~mask);
            if (value) bitControl |= mask;
            return bitControl;
        }
    }
}
