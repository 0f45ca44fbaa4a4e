/*
 * Describes device commands as query or set specifications and turns them into one flat JSON
 * object with one member per command. Each command is looked up in a fixed name table to get its
 * key. A query writes the string "?" as the value, and a set writes its value as JSON. Null
 * becomes an empty string, booleans and built-in numeric types are written bare, and numbers use
 * the invariant culture. Sequences of strings become JSON arrays, and anything else is written as
 * its quoted ToString text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Obvivo.Comms.Core.Communication
{
	public struct OpBtCommandSpec
	{
		public OpBtCommands Command;
		public bool IsQuery;
		/// <summary>
		/// Ignored when IsQuery is true.
		/// </summary>
		public object Value;

		public override string ToString()
		{
			return OpBtCommandBuilder.ToJson(this);
		}
	}

	public static class OpBtCommandBuilder
	{
		public static OpBtCommandSpec Query(OpBtCommands cmd)
		{
			return new OpBtCommandSpec { Command = cmd, IsQuery = true };
		}

		public static OpBtCommandSpec Set(OpBtCommands cmd, object value)
		{
			return new OpBtCommandSpec { Command = cmd, IsQuery = false, Value = value };
		}

		public static OpBtCommandSpec EnterCommandMode()
		{
			// Command mode is entered and left through the same key, using true or false.
			return Set(OpBtCommands.AtCommandMode, true);
		}

		public static OpBtCommandSpec ExitCommandMode()
		{
			return Set(OpBtCommands.AtCommandMode, false);
		}

		public static OpBtCommandSpec SaveUserConfig()
		{
			return Set(OpBtCommands.UserConfigSave, true);
		}

		public static OpBtCommandSpec RestoreUserDefault()
		{
			return Set(OpBtCommands.UserDefault, true);
		}

		public static string ToJson(OpBtCommandSpec spec)
		{
			return ToJson(new[] { spec });
		}

		public static string ToJson(IEnumerable<OpBtCommandSpec> specs)
		{
			if (specs == null)
				return "{}";

			StringBuilder sb = new StringBuilder();
			sb.Append('{');
			bool first = true;

			foreach (OpBtCommandSpec s in specs)
			{
				string key;
				// Commands without an entry in _map are skipped silently, and the comma logic
				// counts only members actually written.
				if (!_map.TryGetValue(s.Command, out key))
					continue;

				if (!first) sb.Append(',');
				first = false;

				// Duplicate commands are not merged, so the output can contain the same key twice.
				sb.Append('\"').Append(Escape(key)).Append('\"').Append(':');
				if (s.IsQuery)
				{
					sb.Append("\"?\"");
				}
				else
				{
					AppendValue(sb, s.Value);
				}
			}

			sb.Append('}');
			return sb.ToString();
		}

		static void AppendValue(StringBuilder sb, object value)
		{
			if (value == null)
			{
				sb.Append("\"\"");
				return;
			}

			// Booleans
			if (value is bool b)
			{
				sb.Append(b ? "true" : "false");
				return;
			}

			// True numerics
			if (IsNumber(value))
			{
				sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
				return;
			}

			// Arrays / collections of strings -> JSON array
			if (value is IEnumerable<string> arr)
			{
				bool firstItem = true;
				sb.Append('[');
				foreach (string s in arr)
				{
					if (!firstItem) sb.Append(',');
					firstItem = false;
					// A null item is written as an empty quoted string.
					sb.Append('\"').Append(Escape(s)).Append('\"');
				}
				sb.Append(']');
				return;
			}

			// Fallback — always quoted string
			string text = value.ToString() ?? "";
			sb.Append('\"').Append(Escape(text)).Append('\"');
		}

		static bool IsNumber(object o)
		{
			return o is sbyte || o is byte || o is short || o is ushort
				   || o is int || o is uint || o is long || o is ulong
				   || o is float || o is double || o is decimal;
		}

		static string Escape(string s)
		{
			// Only backslashes and double quotes are escaped. Backslashes are replaced first so
			// that those added before quotes are not doubled. For example, the text a"b becomes
			// a\"b.
			if (string.IsNullOrEmpty(s)) return s ?? "";
			return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
		}

		/// <summary>
		/// Values are the JSON member names, and two of them contain spaces: OP BaudRate and OP
		/// Preset BaudRate.
		/// </summary>
		static readonly Dictionary<OpBtCommands, string> _map = new Dictionary<OpBtCommands, string>
		{
			// Control
			{ OpBtCommands.AtCommandMode,   "AtCommandMode" },
			{ OpBtCommands.UserDefault,     "UserDefault" },
			{ OpBtCommands.UserConfigSave,  "UserConfigSave" },

			// BT
			{ OpBtCommands.BtSppName,       "BtSppName" },
			{ OpBtCommands.BtBleName,       "BtBleName" },
			{ OpBtCommands.BtPin,           "BtPin" },

			// USB / Power
			{ OpBtCommands.ExternalUsbMode, "ExternalUsbMode" },
			{ OpBtCommands.QuickChargeFlag, "QuickChargeFlag" },

			// OP / UART
			{ OpBtCommands.OpBaudRate,        "OP BaudRate" },
			{ OpBtCommands.UartSelectedIndex, "UartSelectedIndex" },
			{ OpBtCommands.OpPresetBaudRate,  "OP Preset BaudRate" },

			// Service
			{ OpBtCommands.HardwareVersion, "HardwareVersion" },
			{ OpBtCommands.HardwareSerialNo,"HardwareSerialNo" },
			{ OpBtCommands.SoftwareVersion, "SoftwareVersion" },
			{ OpBtCommands.FlashSize,       "FlashSize" },
			{ OpBtCommands.BatteryVoltage,  "BatteryVoltage" },
			{ OpBtCommands.SystemTemp,      "SystemTemp" }
		};
	}
}
