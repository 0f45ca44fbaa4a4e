/*
 * Loads a key=value settings file into memory when constructed and answers typed lookups from that
 * in-memory copy. The constructor fills ini with one key-to-value map per section name. Keys that
 * come before any header go under the empty section name. Every getter goes through
 * GetValue(section, key, default), which returns the default when either the section or the key is
 * missing, and the typed getters then convert its string. SetValue and the Remove methods change
 * only the in-memory copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public class IniReader
{
    /// <summary>
    /// Maps section name to key/value map, and both levels ignore case, so [Net] and [net] are one
    /// section. The empty-string entry holds keys that appear before the first header.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
    internal string ini_file;

    public IniReader(string file, Encoding encoding = null)
    {
        ini_file = file;
        String data;
        //jeli soubor existuje na pevnm disku
        if (File.Exists(ini_file))
        {
            // nast soubor
            data = File.ReadAllText(ini_file, encoding ?? Encoding.Default);
        }
        else
        {
            // A missing file parses as empty text, leaving only the root section.
            data = "";
        }
        // Key lines go into whichever dictionary section currently points to: the root section at
        // first, replaced at each header.
        Dictionary<string, string> section = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        // The root section is registered first so that GetValue(key) works even for an empty or
        // missing file.
        ini.Add("", section);

        //postupn polote jednotliv text
        foreach (String line in data.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(t => !string.IsNullOrWhiteSpace(t))   //odstrann przdnch a podm. zmnnch
                    .Select(t => t.Trim())   //pokud jsou na krajch mezery, tak je to odstran, a read v celku


                   )
        {
            // The text is split on \n only, so Trim also removes the trailing \r left by CRLF line
            // endings.
            String l = line.Trim();
            // A ';' anywhere starts a comment, so a value cannot contain one: "Host=a;b" stores
            // Host as "a".
            int comment_idx = l.IndexOf(';');
            if (comment_idx >= 0)
            {
                l = l.Substring(0, comment_idx).Trim();
            }
            if (String.IsNullOrEmpty(l))
            {
                continue;
            }

            // A header must fill the whole trimmed line. The name is the untrimmed text between
            // the brackets, so "[ Net ]" makes section " Net ". A repeated header replaces the
            // earlier section's entries rather than merging with them.
            if (l.StartsWith("[") && l.EndsWith("]"))
            {
                section = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                ini[l.Substring(1, l.LastIndexOf("]") - 1)] = section;
                continue;
            }
            int idx = l.IndexOf("=");
            // A line with no '=' is stored as a key with an empty value.
            if (idx == -1)
            {
                section[l] = "";
                continue;
            }
            // The line is split at the first '=', so "Url=a=b" gives key Url and value "a=b". A
            // repeated key keeps its last value.
            section[l.Substring(0, idx).Trim()] = l.Substring(idx + 1).Trim();
        }

    }


    /// <summary>
    /// The count includes the root section, so a file with sections A and B shows "3-&gt;[, A, B]".
    /// </summary>
    public override string ToString()
    {
        return ini.Count.ToString() + "->[" +
            String.Join(", ", ini.Select(ii => ii.Key)) + "]";

    }
    public String GetValue(String key)
    {
        return GetValue("", key, "");
    }

    public string GetValue(string section, string key)
    {
        return GetValue(section, key, "");
    }

    /// <summary>
    /// A missing key reads as "0" and returns false. Apart from "0" and "1", only text that
    /// bool.TryParse accepts (true or false in any case) gives its value; anything else returns
    /// false.
    /// </summary>
    public Boolean GetBool(string section, string key)
    {
        String result = GetValue(section, key, "0");

        if (result == "0") { return false; }
        if (result == "1") { return true; }


        bool j = false;
        if (Boolean.TryParse(result, out j) == true)
        {
            return Convert.ToBoolean(GetValue(section, key, ""));
        }

        return false;
    }
    public Byte GetByte(string section, string key)
    {
        return GetByte(section, key, 0);
    }
    /// <summary>
    /// The default is used only when the key is missing. Convert.ToByte throws FormatException or
    /// OverflowException when the stored text is not a number from 0 to 255.
    /// </summary>
    public Byte GetByte(string section, string key, Byte @default)
    {
        return Convert.ToByte(GetValue(section, key, @default.ToString()));
    }


    public int GetInt(string section, string key)
    {
        return GetInt(section, key, 0);
    }
    /// <summary>
    /// A missing key falls back to the default, but a stored value that is not an integer gives 0.
    /// </summary>
    public int GetInt(string section, string key, int @default)
    {
        int resul = 0;
        if (int.TryParse(GetValue(section, key, @default.ToString()), out resul) == true)
        {
            return int.Parse(GetValue(section, key, @default.ToString()));
        }

        return 0;
    }


    public double GetDouble(string section, string key)
    {
        return GetDouble(section, key, 0);
    }

    public double GetDouble(string section, string key, double @default)
    {
        String val = GetValue(section, key, @default.ToString());

        try
        {
            double rs = 0;


            //porovani 
            String decimaSep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Empty stored text is read as 0.
            if (String.IsNullOrEmpty(val))
            {
                val = "0";
            }
            // Both ',' and '.' are turned into the current culture's decimal separator before
            // parsing, so "2.5" and "2,5" both read as 2.5 under either culture.
            if (decimaSep == ".")
            {
                val = val.Replace(",", ".");
            }

            if (decimaSep == ",")
            {
                val = val.Replace(".", ",");
            }


            // Text that does not parse returns 0 rather than the default.
            if (double.TryParse(val, out rs) == true)
            {
                return rs;
            }

            return 0;
        }
        catch
        {
            return 0;
        }



    }




    /// <summary>
    /// Both lookups ignore case through the dictionaries' comparers. A null section or key makes
    /// ContainsKey throw ArgumentNullException.
    /// </summary>
    public String GetValue(String section, String key, String @default)
    {
        if (!ini.ContainsKey(section))
        {
            return @default;
        }

        if (!ini[section].ContainsKey(key))
        {
            return @default;
        }

        return ini[section][key];
    }
    /// <summary>
    /// Only overwrites a key that already exists; an unknown section or key is ignored without
    /// error.
    /// </summary>
    public void SetValue(String section, String key, String value)
    {
        if (!ini.ContainsKey(section))
        {
            return;
        }
        if (!ini[section].ContainsKey(key))
        {
            return;
        }
        ini[section][key] = value;
    }

    public Boolean Existkey(string section, string key)
    {
        if (!ini.ContainsKey(section))
        {
            return false;
        }
        if (!ini[section].ContainsKey(key))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A missing section or key leaves everything unchanged.
    /// </summary>
    public void RemoveKey(String section, String key)
    {
        if (!ini.ContainsKey(section)) { return; }
        ini[section].Remove(key);
    }
    public String[] GetKeys(String section)
    {
        if (!ini.ContainsKey(section)) { return new String[0]; }
        return ini[section].Keys.ToArray();
    }

    /// <summary>
    /// The root section is left out, so keys before the first header are reachable only through
    /// GetKeys("") or GetValue.
    /// </summary>
    public String[] GetSections()
    {
        return ini.Keys.Where(t => t != "").ToArray<string>();
    }
    /// <summary>
    /// Removing "" drops the root section, after which GetValue(key) returns its default.
    /// </summary>
    public void RemoveSection(String section)
    {
        ini.Remove(section);
    }


}
