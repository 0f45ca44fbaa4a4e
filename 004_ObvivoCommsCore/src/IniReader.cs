/*
 * Parses an INI-style text file once, in the constructor, into a case-insensitive map of section
 * to key to value, then answers typed reads and in-memory edits from that map. Every getter goes
 * through the three-argument GetValue, which returns the caller's default when the section or key
 * is absent. Keys that appear before any header live in the empty-string section. Nothing here
 * writes the map back to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

public class IniReader
{
	internal string ini_file;
	/// <summary>
	/// Both the outer and inner dictionaries ignore case, so "[Port]" and "port" name the same
	/// section.
	/// </summary>
	public Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

	public IniReader(string file, Encoding encoding = null)
	{
		this.ini_file = file;
		// A missing file is not an error; it yields a map holding only the empty section.
		bool flag = File.Exists(this.ini_file);
		string text;
		if (flag)
		{
			text = File.ReadAllText(this.ini_file, encoding ?? Encoding.Default);
		}
		else
		{
			text = string.Empty;
		}
		Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		// Keys that come before the first header are stored here, and GetValue(key) reads them.
		this.ini[string.Empty] = dictionary;
		// Lines are split on every common line ending, and blank lines are dropped.
		foreach (string text2 in (from s in text.Split(new string[] { "\n\r", "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		where !string.IsNullOrWhiteSpace(s)
		select s).Select((string s) => s.Trim()))
		{
			string text3 = text2;
			bool flag2 = text3.IndexOf(';') >= 0;
			if (flag2)
			{
				// Everything from the first ';' is cut, even inside a value: "a=b;c" gives key a
				// with value b.
				text3 = text3.Substring(0, text3.IndexOf(';')).Trim();
			}
			bool flag3 = string.IsNullOrEmpty(text3);
			if (!flag3)
			{
				bool flag4 = text3.StartsWith("[") && text3.EndsWith("]");
				if (flag4)
				{
					dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
					// A repeated header replaces the earlier dictionary, so keys from the first
					// occurrence are lost.
					this.ini[text3.Substring(1, text3.LastIndexOf("]") - 1)] = dictionary;
				}
				else
				{
					int num = text3.IndexOf("=");
					bool flag5 = num == -1;
					if (flag5)
					{
						// A line with no '=' becomes a key whose value is empty.
						dictionary[text3] = string.Empty;
					}
					else
					{
						// The line is split at the first '=', so "a=b=c" gives key a with value
						// "b=c". A later duplicate key overwrites the earlier one.
						dictionary[text3.Substring(0, num).Trim()] = text3.Substring(num + 1).Trim();
					}
				}
			}
		}
	}

	public override string ToString()
	{
		// The count includes the empty top-level section.
		return this.ini.Count + "\r\n" + string.Join("\r\n", from kvp in this.ini
		select kvp.Key) + "\r\n";
	}

	public string GetValue(string key)
	{
		return this.GetValue(string.Empty, key, string.Empty);
	}

	public string GetValue(string section, string key)
	{
		return this.GetValue(section, key, string.Empty);
	}

	/// <summary>
	/// A missing key reads as "0", so it gives false; "1", and "true" in any case, give true, and
	/// any other text gives false.
	/// </summary>
	public bool GetBool(string section, string key)
	{
		string value = this.GetValue(section, key, "0");
		bool flag = value == "0";
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			bool flag2 = value == "1";
			if (flag2)
			{
				result = true;
			}
			else
			{
				bool flag3;
				bool flag4 = bool.TryParse(value, out flag3);
				if (flag4)
				{
					result = Convert.ToBoolean(this.GetValue(section, key, string.Empty));
				}
				else
				{
					result = false;
				}
			}
		}
		return result;
	}

	public byte GetByte(string section, string key)
	{
		return this.GetByte(section, key, 0);
	}

	public byte GetByte(string section, string key, byte @default)
	{
		// Unlike GetInt, a stored value that is not a whole number from 0 to 255 makes
		// Convert.ToByte throw.
		return Convert.ToByte(this.GetValue(section, key, @default.ToString()));
	}

	public int GetInt(string section, string key)
	{
		return this.GetInt(section, key, 0);
	}

	public int GetInt(string section, string key, int @default)
	{
		int result = 0;
		// The default is used only when the key is absent; a present but unparsable value such as
		// "abc" returns 0, not the default.
		bool flag = int.TryParse(this.GetValue(section, key, @default.ToString()), out result);
		int result2;
		if (flag)
		{
			result2 = int.Parse(this.GetValue(section, key, @default.ToString()));
		}
		else
		{
			result2 = 0;
		}
		return result2;
	}

	public double GetDouble(string section, string key)
	{
		return this.GetDouble(section, key, 0.0);
	}

	public double GetDouble(string section, string key, double @default)
	{
		string separator = null;
		string text = this.GetValue(section, key, @default.ToString());
		try
		{
			separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			bool flag = string.IsNullOrEmpty(text);
			if (flag)
			{
				text = "0";
			}
			// Both separators are mapped to the culture's separator, so "1.5" parses as 1.5 under
			// a comma culture, but "1,234.5" becomes "1.234.5" under a dot culture and falls
			// through to 0.
			bool flag2 = separator == ",";
			if (flag2)
			{
				text = text.Replace(".", ",");
			}
			bool flag3 = separator == ".";
			if (flag3)
			{
				text = text.Replace(",", ".");
			}
			double result;
			bool flag4 = double.TryParse(text, out result);
			if (flag4)
			{
				return result;
			}
		}
		catch
		{
		}
		return 0.0;
	}

	public string GetValue(string section, string key, string @default)
	{
		bool flag = !this.ini.ContainsKey(section);
		string result;
		if (flag)
		{
			result = @default;
		}
		else
		{
			bool flag2 = !this.ini[section].ContainsKey(key);
			if (flag2)
			{
				result = @default;
			}
			else
			{
				result = this.ini[section][key];
			}
		}
		return result;
	}

	/// <summary>
	/// Only existing keys in existing sections are updated; otherwise the call does nothing.
	/// </summary>
	public void SetValue(string section, string key, string value)
	{
		bool flag = !this.ini.ContainsKey(section);
		if (!flag)
		{
			bool flag2 = !this.ini[section].ContainsKey(key);
			if (!flag2)
			{
				this.ini[section][key] = value;
			}
		}
	}

	public bool Existkey(string section, string key)
	{
		bool flag = !this.ini.ContainsKey(section);
		bool result;
		if (flag)
		{
			result = false;
		}
		else
		{
			bool flag2 = !this.ini[section].ContainsKey(key);
			if (flag2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public void RemoveKey(string section, string key)
	{
		bool flag = !this.ini.ContainsKey(section);
		if (!flag)
		{
			this.ini[section].Remove(key);
		}
	}

	public string[] GetKeys(string section)
	{
		bool flag = !this.ini.ContainsKey(section);
		string[] result;
		if (flag)
		{
			// An unknown section gives an empty array, not null.
			result = new string[0];
		}
		else
		{
			result = this.ini[section].Keys.ToArray<string>();
		}
		return result;
	}

	public string[] GetSections()
	{
		// The empty top-level section is left out, though GetKeys(string.Empty) still lists its
		// keys.
		return (from s in this.ini.Keys
		where s != string.Empty
		select s).ToArray<string>();
	}

	/// <summary>
	/// Removing string.Empty drops the top-level keys, after which GetValue(key) always returns its
	/// default.
	/// </summary>
	public void RemoveSection(string section)
	{
		this.ini.Remove(section);
	}
}
