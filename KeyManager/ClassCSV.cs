/*
 * Keeps KeyAndPassword records in a file, one comma-separated line per serial number, and goes
 * through PGPSimple when the path ends in .pgp. GenerateCSVLine flattens a record into a line
 * ending in ';', and DecodeCSVLine parses one back, choosing column positions from the last number
 * of the stored version. Save, Load and Delete read the whole file, match a line by serial number
 * and, for Save and Delete, write every line back. The two list methods scan every line for
 * serials within a range. The only instance state is the path given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LicenceClientSource;

namespace KeyManager
{
    class ClassCSV
    {
        const string separator = ",";
        const string bracket = "\"";
        const string csv_end_line = ";";
        const string pgp_extension = ".pgp";
        /// <summary>
        /// Set once by the constructor and used by every instance method; ToString returns it.
        /// </summary>
        private string csv_path = "";

        public ClassCSV(string csvPath)
        {
            csv_path = csvPath;
        }

        public override string ToString()
        {
            return csv_path;
        }

        /// <summary>
        /// Converts input byte[][] to string[] of hexadecimal format
        /// </summary>
        public static string[] HexEncode2D(byte[][] plainByte)
        {
            if (plainByte == null) return new string[0];
            var encodedKeys = new string[plainByte.Length];
            for(int i=0;i< encodedKeys.Length; i++)
            {
                // BitConverter gives "0A-FF" for {0x0A, 0xFF}; removing the dashes leaves "0AFF".
                // A null entry becomes an empty string.
                encodedKeys[i] = plainByte[i] != null ? BitConverter.ToString(plainByte[i]).Replace("-", "") : "";
            }
            return encodedKeys;
        }

        /// <summary>
        /// Converts input string[] of hexadecimal format to byte[][]
        /// </summary>
        public static byte[][] HexDecode2D(string[] hexByte)
        {
            if (hexByte == null) return new byte[0][];
            var encodedKeys = new byte[hexByte.Length][];
            for (int i = 0; i < encodedKeys.Length; i++)
            {
                // Uses length / 2, so a trailing odd character is ignored and an empty string
                // gives an empty array. "0AFF" decodes to {0x0A, 0xFF}.
                encodedKeys[i] = new byte[hexByte[i].Length / 2];
                for (int j = 0; j < encodedKeys[i].Length * 2; j += 2)
                {
                    encodedKeys[i][j / 2] = Convert.ToByte(hexByte[i].Substring(j, 2), 16);
                }
            }
            return encodedKeys;
        }

        /// <summary>
        /// Converts all variables in KeyPass to string format.
        /// </summary>
        /// <returns>string : converted variables into csv_line</returns>
        public static string GenerateCSVLine(ref KeyAndPassword KeyPass)
        {
            byte[][] savedKeys = null;
            string[] savedPass = null;
            KeyPass.Load(ref savedKeys, ref savedPass);

            // Null arrays are replaced by arrays of the declared counts, so the line always holds
            // a full set of key and password columns, written as empty quoted fields.
            if (savedPass == null) savedPass = new string[KeyAndPassword.PASSWORDS_COUNT];
            if (savedKeys == null) savedKeys = new byte[KeyAndPassword.KEYS_COUNT][];
            // Column order: VyrC, DLL_Version, DeviceVyrC, StoreTime, ExpireTime, the quoted hex
            // keys, then the quoted passwords with NUL padding trimmed. This matches the default
            // branch of DecodeCSVLine.
            return (
                KeyPass.VyrC.ToString() + separator +
                KeyPass.DLL_Version + separator +
                KeyPass.DeviceVyrC.ToString() + separator +
                KeyPass.StoreTime + separator +
                KeyPass.ExpireTime + separator +
                string.Join(separator, HexEncode2D(savedKeys).Select(key => string.Format(bracket + "{0}" + bracket, key)).ToArray()) + separator +
                string.Join(separator, (savedPass != null ? savedPass.Select(pass => string.Format(bracket + "{0}" + bracket, pass?.Trim('\0'))).ToArray() : null))
            ) + csv_end_line;
        }

        /// <summary>
        /// Parses a csv line and stores its values in KeyPass according to the line's version.
        /// </summary>
        public static void DecodeCSVLine(string line, ref KeyAndPassword KeyPass)
        {
            // SplitCSVLine keeps the quote characters, so they are trimmed here. CompleteValues
            // pads the list to 64 fields so the GetRange calls below cannot run past short lines.
            var values = SplitCSVLine(line).Select(val => val.Trim(bracket[0])).ToList();
            CompleteValues(values);
            byte[][] savedKeys = null;
            string[] vals = null;
            KeyPass.VyrC = ulong.Parse(values[0]);
            KeyPass.DeviceVyrC = ulong.Parse(GetDeviceVyrC(ref values));
            KeyPass.DLL_Version = values[1];
            // Versions 0 and 1 have no device or expire column: store time is at 2, keys at 3–10
            // and passwords at 11–61 (version 1 keeps the device serial at 62). Newer lines use
            // device at 2, store at 3, expire at 4, keys at 5–12 and passwords at 13–63.
            switch (GetVersion(KeyPass.DLL_Version))
            {
                case 0://up to version 1.0.0.36
                    KeyPass.StoreTime = values[2];
                    savedKeys = HexDecode2D(values.GetRange(3, 8).ToArray());
                    vals = values.GetRange(11, 51).ToArray();
                    break;
                case 1://up to version 1.0.0.54
                    KeyPass.StoreTime = values[2];
                    savedKeys = HexDecode2D(values.GetRange(3, 8).ToArray());
                    vals = values.GetRange(11, 51).ToArray();
                    break;
                default:
                    KeyPass.StoreTime = values[3];
                    KeyPass.ExpireTime = values[4];
                    savedKeys = HexDecode2D(values.GetRange(5, 8).ToArray());
                    vals = values.GetRange(13, 51).ToArray();
                    break;
            }
            KeyPass.Save(KeyPass.VyrC, KeyPass.DeviceVyrC, ref savedKeys, ref vals, KeyPass.dtExpireTime);
        }

        /// <summary>
        /// A bracket that toggles quoting is still appended, so fields keep their quotes. The last
        /// field is added after the loop, so "a,b;" gives ["a", "b"] and an empty line gives one
        /// empty field.
        /// </summary>
        private static List<string> SplitCSVLine(string line)
        {
            var fields = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // A bracket opens a field only at its start and closes it only before a separator or
                // the line end, as GenerateCSVLine writes them; a bracket inside a password stays in it.
                if (c == bracket[0] && (quoted ? i + 1 == line.Length || line[i + 1] == separator[0] || line[i + 1] == csv_end_line[0] : current.Length == 0)) quoted = !quoted;
                else if (!quoted && c == csv_end_line[0]) break;
                else if (!quoted && c == separator[0])
                {
                    fields.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            fields.Add(current.ToString());
            return fields;
        }

        public static byte GetVersion(string DLL_Version)
        {
            byte version = byte.Parse(DLL_Version.Split('.')[3]);
            if (version <= 36) return 0;
            else if (version <= 54) return 1;
            else return 2;
        }

        public static string GetDeviceVyrC(ref List<string> values)
        {
            string value = "0";
            try
            {
                // Picks the device serial column for the line's version: none before 37, column 62
                // up to 54, column 2 after that.
                switch (GetVersion(values[1]))
                {
                    case 0://up to version 1.0.0.36
                        value = "0";
                        break;
                    case 1://up to version 1.0.0.54
                        value = values[62];
                        break;
                    default:
                        value = values[2];
                        break;
                }
            }
            catch { }
            return value;
        }

        public static void CompleteValues(List<string> values)
        {
            // Pads to the 64 columns of the newest layout so all fixed indexes exist.
            if (values.Count < 64) values.AddRange(Enumerable.Repeat(String.Empty, 64 - values.Count));
            // A version such as "1.2" becomes "1.2.0.0.0", whose fourth part is "0", so it is
            // treated as version 0.
            if (values[1].Split('.').Length < 3) values[1] += ".0.0.0";
            if (String.IsNullOrEmpty(values[0])) values[0] = "0";
            // An empty time becomes DateTime.MinValue in "u" format, "0001-01-01 00:00:00Z".
            if (String.IsNullOrEmpty(values[2])) values[2] = DateTime.MinValue.ToString("u");
        }

        private string[] ReadAllLines(string path, ref KeyAndPassword KeyPass)
        {
            // The extension is lowercased, so ".PGP" also matches. Reading decrypts with the
            // private certificate and its password.
            if (Path.GetExtension(path)?.ToLower() == pgp_extension)
                return PGPSimple.ReadAllLines(path, KeyPass.cert_private, KeyPass.cert_password);
            return File.ReadAllLines(path);
        }

        private void WriteAllLines(string path, ref KeyAndPassword KeyPass, string[] lines)
        {
            // Writing encrypts to cert_public, which pairs with the certificate used when reading.
            if (Path.GetExtension(path)?.ToLower() == pgp_extension)
                PGPSimple.WriteAllLines(path, lines, KeyPass.cert_public);
            else
                File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Exports go to a separate certificate and fail early when it has not been set.
        /// </summary>
        public static void WriteAllLinesExport(string path, ref KeyAndPassword KeyPass, string[] lines)
        {
            if (Path.GetExtension(path)?.ToLower() == pgp_extension)
            {
                if (String.IsNullOrEmpty(KeyPass.cert_export_public))
                    throw new Exception("Missing public certificate for export. Didn't use PGPSetExportPublic() function.");
                PGPSimple.WriteAllLines(path, lines, KeyPass.cert_export_public);
            }
            else
                File.WriteAllLines(path, lines);
        }

        /// <summary>
        /// Saves KeyandPass to csv_path. If no file is found or serialNumber is unique, new line is created.
        /// </summary>
        /// <returns>bool : true if successful</returns>
        public bool Save(ref KeyAndPassword KeyPass)
        {
            bool isNewSerial = true;
            List<string> lineArray = new List<string>();
            if (File.Exists(csv_path))
                lineArray = new List<string>(ReadAllLines(csv_path, ref KeyPass));

            for (int i = 0; i < lineArray.Count; i++)
            {
                // A plain comma split is enough here because VyrC is always the first, unquoted
                // column.
                string[] values = lineArray[i].Split(separator[0]);
                if (values[0] == KeyPass.VyrC.ToString())
                {
                    lineArray[i] = GenerateCSVLine(ref KeyPass);
                    isNewSerial = false;
                    break;
                }
            }
            if (isNewSerial)
                lineArray.Add(GenerateCSVLine(ref KeyPass));

            // The whole file is rewritten, even when only one line changed. The method returns
            // true whenever it gets this far; failures surface as exceptions.
            WriteAllLines(csv_path, ref KeyPass, lineArray.ToArray());
            return true;
        }

        /// <summary>
        /// Loads KeyandPass from csv_path. If no file is found or no line matches the serialNumber, nothing is loaded.
        /// </summary>
        public void Load(ref KeyAndPassword KeyPass)
        {
            if (!File.Exists(csv_path)) return;
            List<string> lineArray = new List<string>(ReadAllLines(csv_path, ref KeyPass));

            for (int i = 0; i < lineArray.Count; i++)
            {
                var values = SplitCSVLine(lineArray[i]);
                CompleteValues(values);
                // A line matches on either its own serial or its device serial, and the first
                // match wins. The raw line is passed on because DecodeCSVLine splits it again and
                // trims the quotes.
                if (values[0] == KeyPass.VyrC.ToString() || GetDeviceVyrC(ref values) == KeyPass.VyrC.ToString())
                {
                    DecodeCSVLine(lineArray[i], ref KeyPass);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes the line from csv_path, if file is found and serialNumber exists. If operation was unsuccessful, returns false.
        /// </summary>
        /// <returns>bool : true if successful</returns>
        public bool Delete(ref KeyAndPassword KeyPass)
        {
            bool deleted = false;
            if (!File.Exists(csv_path)) return deleted;

            List<string> lineArray = new List<string>(ReadAllLines(csv_path, ref KeyPass));
            // Only the first matching line is removed, and the file is rewritten only when a line
            // was found.
            for (int i = 0; i < lineArray.Count; i++)
            {
                string[] values = lineArray[i].Split(separator[0]);
                if (values[0] == KeyPass.VyrC.ToString())
                {
                    deleted = true;
                    lineArray.RemoveAt(i);
                    break;
                }
            }
            if (deleted)
                WriteAllLines(csv_path, ref KeyPass, lineArray.ToArray());

            return deleted;
        }

        /// <summary>
        /// Lists all available serialNumbers in range of 'from' and 'to'.
        /// </summary>
        /// <returns>sorted list of distinct serialNumbers that are available in range</returns>
        public List<ulong> ListAllAvailable(ref KeyAndPassword KeyPass, ulong VyrC_from, ulong VyrC_to)
        {
            List<ulong> VyrC = new List<ulong>();
            if (!File.Exists(csv_path)) return VyrC;

            List<string> lineArray = new List<string>(ReadAllLines(csv_path, ref KeyPass));
            for (int i = 0; i < lineArray.Count; i++)
            {
                List<string> values = new List<string>(lineArray[i].Split(separator[0]));
                // Parses the raw first field of every line.
                ulong v = ulong.Parse(values[0]);
                if (VyrC_from <= v && v <= VyrC_to) VyrC.Add(v);
            }
            // Distinct keeps the order of first occurrences, so sorting first leaves the result
            // sorted.
            VyrC.Sort();
            return VyrC.Distinct().ToList();
        }

        /// <summary>
        /// Lists all available device serialNumbers in range of 'from' and 'to'.
        /// </summary>
        /// <returns>sorted list of distinct device serialNumbers that are available in range</returns>
        public List<ulong> ListAllDeviceAvailable(ref KeyAndPassword KeyPass, ulong VyrC_from, ulong VyrC_to)
        {
            List<ulong> VyrC = new List<ulong>();
            if (!File.Exists(csv_path)) return VyrC;

            // Empty lines are dropped before parsing.
            List<string> lineArray = new List<string>(ReadAllLines(csv_path, ref KeyPass).Where(t=>!string.IsNullOrEmpty(t)));
            for (int i = 0; i < lineArray.Count; i++)
            {
                var values = SplitCSVLine(lineArray[i]);
                // Lines too short for the device column give 0, which the range check then
                // includes or skips.
                ulong v = ulong.Parse(GetDeviceVyrC(ref values));
                if (VyrC_from <= v && v <= VyrC_to) VyrC.Add(v);
            }
            VyrC.Sort();
            return VyrC.Distinct().ToList();
        }
    }
}
