/*
 * Checks that OpBtCommandBuilder turns a list of commands into one flat JSON object under the
 * current culture. Keys use the adapter's key text, queries become "?", and numbers stay bare.
 * Strings are escaped, arrays stay arrays, and null is written as an empty string.
 */
using System.Globalization;
using System.Text.Json;
using Obvivo.Comms.Core.Communication;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    public class OpBtCommandTests
    {
        /// <summary>One flat JSON object for the optical/BT head: "?" for a query, values bare or quoted, the adapter's key text.</summary>
        [Fact]
        public void OpBtCommandBuilder_BuildsTheJsonObject()
        {
            // The culture is saved so the finally block can put it back. CurrentCulture is set per
            // thread, so without the restore, cs-CZ would leak into later tests on the same
            // thread.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("cs-CZ");                  // decimal comma: values must still use a dot
            try
            {
                var json = OpBtCommandBuilder.ToJson(new[]
                {
                    OpBtCommandBuilder.EnterCommandMode(),
                    OpBtCommandBuilder.Query(OpBtCommands.BatteryVoltage),
                    OpBtCommandBuilder.Set(OpBtCommands.OpBaudRate, 9600),
                    OpBtCommandBuilder.Set(OpBtCommands.SystemTemp, 21.5),
                    OpBtCommandBuilder.Set(OpBtCommands.BtSppName, "Head \"A\\1\""),
                    OpBtCommandBuilder.Set(OpBtCommands.BtBleName, new[] { "a", "b" }),
                    OpBtCommandBuilder.Set(OpBtCommands.BtPin, null),
                    OpBtCommandBuilder.SaveUserConfig(),
                });
                Assert.Equal("{\"AtCommandMode\":true,\"BatteryVoltage\":\"?\",\"OP BaudRate\":9600,\"SystemTemp\":21.5," +
                             "\"BtSppName\":\"Head \\\"A\\\\1\\\"\",\"BtBleName\":[\"a\",\"b\"],\"BtPin\":\"\",\"UserConfigSave\":true}", json);
                // Parsing the output back proves that the escaped quotes and backslash form valid
                // JSON that decodes to the original name, not just matching text.
                Assert.Equal("Head \"A\\1\"", JsonDocument.Parse(json).RootElement.GetProperty("BtSppName").GetString());
                // ExitCommandMode on its own gives the same AtCommandMode key as EnterCommandMode,
                // with false in place of true.
                Assert.Equal("{\"AtCommandMode\":false}", OpBtCommandBuilder.ExitCommandMode().ToString());
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}
