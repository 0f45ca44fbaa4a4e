/*
 * Turns BT command specs into one flat JSON object. The factory helpers fill an OpBtCommandSpec,
 * and ToJson looks up each spec's key in _Keys. It then writes true for a query, or the value for
 * a set, in a form chosen by the value's runtime type. Specs whose command has no key are dropped.
 * For example, Query(HardwareVersion) followed by Set(BtPin, 1234) gives
 * {"BT_HARDWARE_VERSION":true,"BT_PIN":1234}.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Obvivo.Comms.Core.Communication
{
    /// <summary>Časťové údaje jedného BT príkazu.</summary>
    public struct OpBtCommandSpec
    {
        public OpBtCommands Command;
        public bool IsQuery;                // true = query, false = set
        /// <summary>
        /// Ignored when IsQuery is true, because a query always serializes as true whatever is
        /// stored here.
        /// </summary>
        public object Value;                // pre set: value;  pre query: nedôležité

        /// <summary>
        /// Serializes only this spec, giving one member, or {} when the command has no key.
        /// </summary>
        public override string ToString() => OpBtCommandBuilder.ToJson(this);
    }

    /// <summary>Skladá JSON envelope pre BT príkazy.</summary>
    public static class OpBtCommandBuilder
    {
        /// <summary>
        /// Maps each command to its JSON key; ToJson skips any spec whose command is missing here
        /// instead of failing.
        /// </summary>
        private static readonly Dictionary<OpBtCommands, string> _Keys = new Dictionary<OpBtCommands, string>
        {
            { OpBtCommands.AtCommandMode,       "BT_AT_COMMAND" },
            { OpBtCommands.UserDefault,         "BT_USER_DEFAULT" },
            { OpBtCommands.UserConfigSave,      "BT_USER_CONFIG_SAVE" },
            { OpBtCommands.BtSppName,           "BT_SPP_NAME" },
            { OpBtCommands.BtBleName,           "BT_BLE_NAME" },
            { OpBtCommands.BtPin,               "BT_PIN" },
            { OpBtCommands.ExternalUsbMode,     "BT_EXTERNAL_USB_MODE" },
            { OpBtCommands.QuickChargeFlag,     "BT_QUICK_CHARGE_FLAG" },
            { OpBtCommands.OpBaudRate,          "BT_OP_BAUD_RATE" },
            { OpBtCommands.UartSelectedIndex,   "BT_UART_SELECTED_INDEX" },
            { OpBtCommands.OpPresetBaudRate,    "BT_OP_PRESET_BAUD_RATE" },
            { OpBtCommands.HardwareVersion,     "BT_HARDWARE_VERSION" },
            { OpBtCommands.HardwareSerialNo,    "BT_HARDWARE_SERIAL_NO" },
            { OpBtCommands.SoftwareVersion,     "BT_SOFTWARE_VERSION" },
            { OpBtCommands.FlashSize,           "BT_FLASH_SIZE" },
            { OpBtCommands.BatteryVoltage,      "BT_BATTERY_VOLTAGE" },
            { OpBtCommands.SystemTemp,          "BT_SYSTEM_TEMP" },
        };

        // ---- Factory helpers ----
        public static OpBtCommandSpec Query(OpBtCommands cmd) =>
            new OpBtCommandSpec { Command = cmd, IsQuery = true };

        public static OpBtCommandSpec Set(OpBtCommands cmd, object value) =>
            new OpBtCommandSpec { Command = cmd, IsQuery = false, Value = value };

        // ---- High-level shortcuts ----
        public static OpBtCommandSpec EnterCommandMode() =>
            Set(OpBtCommands.AtCommandMode, true);

        /// <summary>
        /// Gives {"BT_AT_COMMAND":false}; a Query of AtCommandMode produces exactly the same text
        /// as EnterCommandMode.
        /// </summary>
        public static OpBtCommandSpec ExitCommandMode() =>
            Set(OpBtCommands.AtCommandMode, false);

        public static OpBtCommandSpec SaveUserConfig() =>
            Set(OpBtCommands.UserConfigSave, true);

        public static OpBtCommandSpec RestoreUserDefault() =>
            Set(OpBtCommands.UserDefault, true);

        // ---- JSON builder ----
        public static string ToJson(OpBtCommandSpec spec) => ToJson(new[] { spec });

        /// <summary>
        /// Writes one member per spec in enumeration order, skipping unknown commands before the
        /// comma logic so no stray separator appears; repeated commands give repeated keys, and
        /// null, empty or all-unknown input gives {}.
        /// </summary>
        public static string ToJson(IEnumerable<OpBtCommandSpec> specs)
        {
            if (specs == null) return "{}";

            var sb = new StringBuilder();
            sb.Append('{');
            bool first = true;

            foreach (var spec in specs)
            {
                if (!_Keys.TryGetValue(spec.Command, out var key)) continue;
                if (!first) sb.Append(',');
                first = false;

                sb.Append('"').Append(EscapeJson(key)).Append('"').Append(':');

                if (spec.IsQuery)
                    sb.Append("true");            // query -> true
                else
                    AppendValue(sb, spec.Value);  // set -> hodnotový typ
            }

            sb.Append('}');
            return sb.ToString();
        }

        private static void AppendValue(StringBuilder sb, object value)
        {
            // A null set value is written as JSON null, e.g. Set(BtPin, null) gives
            // {"BT_PIN":null}.
            if (value == null) { sb.Append("null"); return; }

            switch (value)
            {
                case bool bval:
                    sb.Append(bval ? "true" : "false");
                    break;

                // The invariant culture keeps 1.5 as 1.5 rather than a locale form such as 1,5,
                // and numbers stay unquoted.
                case var num when IsNumeric(num):
                    sb.Append(Convert.ToString(num, System.Globalization.CultureInfo.InvariantCulture));
                    break;

                // A plain string is IEnumerable<char>, not IEnumerable<string>, so it misses this
                // case and is quoted by the default branch; a null element here is written as "".
                case System.Collections.Generic.IEnumerable<string> arr:
                    bool f = true; sb.Append('[');
                    foreach (var s in arr)
                    {
                        if (!f) sb.Append(',');
                        f = false;
                        sb.Append('"').Append(EscapeJson(s)).Append('"');
                    }
                    sb.Append(']');
                    break;

                default:
                    // Char, enum and any other values become quoted ToString text, so an enum is
                    // written by its member name.
                    var str = value.ToString() ?? string.Empty;
                    sb.Append('"').Append(EscapeJson(str)).Append('"');
                    break;
            }
        }

        private static bool IsNumeric(object o) =>
            o is sbyte || o is byte || o is short || o is ushort ||
            o is int || o is uint || o is long || o is ulong ||
            o is float || o is double || o is decimal;

        /// <summary>Prostý escape — dáva " a \ do safe formátu.</summary>
        private static string EscapeJson(string s)
        {
            if (string.IsNullOrEmpty(s)) return s ?? string.Empty;
            // Backslashes are doubled first; escaping quotes first would double the backslash that
            // each quote escape adds.
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
