using System;
using System.IO;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Jobs
{
    /// <summary>Device passwords and keys against the device stand-in.</summary>
    public class PasswordTests
    {
        static IDeviceDriver Driver(StandIn device, Action<System.Collections.Generic.Dictionary<string, object>> set = null)
        {
            var settings = device.Settings();
            settings["raiseException"] = true;
            set?.Invoke(settings);
            return device.Driver(settings);
        }

        [Fact]
        public void FullPassword_GroupPasswords_AndKeys_AreWrittenAndTakeEffect()
        {
            using var device = new StandIn("--access", "1", "--password", "old123");
            Driver(device, s => s["password"] = "old123").WriteFullPassword(new Password_ID("full12", 0));
            Assert.Throws<NackException>(() => Driver(device, s => s["password"] = "old123").Write_Time(DateTime.Now));
            var driver = Driver(device, s => s["password"] = "full12");
            driver.Write_Time(new DateTime(2024, 3, 4, 5, 6, 7));

            var group = new PasswordsFabric(new[] { "", "grp001", "grp002" });
            driver.WriteGroupPasswords(group);
            var back = driver.ReadPasswords(1, PasswordsFabric.POCET);
            Assert.Equal(new[] { "grp001", "grp002" }, back.Hesla.Heslo[..2]);
            Assert.Null(driver.ExecuteOperation(COMMAND.WRITE_ENCRYPTION_KEYS_76, SUB_COMMAND.NONE, new object[] { new CryptKeysFabric() }).error);
        }

        /// <summary>Group passwords need firmware 3.02 or later in the constants (Umi_HeslaSkupin).</summary>
        [Fact]
        public void GroupPasswords_BeforeFirmware302_AreNotSupported()
        {
            using var device = new StandIn("--firmware", "mELCOR2        ver.3.01");
            var ex = Assert.Throws<NackException>(() => Driver(device).WriteGroupPasswords(new PasswordsFabric()));
            Assert.Equal(Enums.TYPEERRORCOMMUNICATION.ERROR_COMMAND_NO_SUPPORT, ex.Code);
        }

        /// <summary>
        /// OPEN_SECURITY_SESSION has no case in ExecuteOperation (there 90 goes out only before an operation on a PAKISTAN
        /// device with a session header); VanillaExecute has a case for it: the session header and the board serial go out as 90.
        /// </summary>
        [Fact]
        public void OpenSecuritySession_ThroughVanillaExecute_Sends90()
        {
            var record = Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--record", record);
                var driver = Driver(device, s => s["hlaviceHIE"] = new HlaviceHIE { ChipID = 7, jePovolenZapis = 1 });
                driver.Read_Time();                                        // the board serial the session carries comes from the 6C answer
                Assert.Null(driver.VanillaExecute(COMMAND.OPEN_SECURITY_SESSION).error);
                Assert.Contains("02FE8690", File.ReadAllText(record));
            }
            finally { File.Delete(record); }
        }

        /// <summary>The session request (84 90) carries the board serial read from 6C (12345678 + 100000, little-endian), not a random value.</summary>
        [Fact]
        public void OpenSecuritySession_CarriesTheBoardSerial()
        {
            var record = Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--record", record);
                var driver = Driver(device, s => s["hlaviceHIE"] = new HlaviceHIE { ChipID = 7, jePovolenZapis = 1 });
                driver.Read_Time();
                Assert.Null(driver.VanillaExecute(COMMAND.OPEN_SECURITY_SESSION).error);
                Assert.Contains("EEE7BD00", Array.Find(File.ReadAllLines(record), l => l.StartsWith("02FE8490")));
            }
            finally { File.Delete(record); }
        }

        /// <summary>
        /// On a PAKISTAN device, without a dongle (password variant below 4), a password write needs the session header
        /// (HlaviceHIE with writing allowed): without it the write is refused before it is sent; with it the session (90) opens first.
        /// </summary>
        [Fact]
        public void PasswordWrite_OnAPakistanDevice_NeedsTheSessionHeader()
        {
            var record = Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--oem", "PAKISTAN_SETUP", "--record", record);
                void Oem(System.Collections.Generic.Dictionary<string, object> s) => s["progOEM"] = Enums.OEM_Version.PAKISTAN_SETUP;
                var ex = Assert.Throws<NackException>(() => Driver(device, Oem).WriteFullPassword(new Password_ID("full12", 0)));
                Assert.Equal(Enums.TYPEERRORCOMMUNICATION.PASSWORD, ex.Code);
                Assert.DoesNotContain("02FE846E", File.ReadAllText(record));

                Driver(device, s => { Oem(s); s["hlaviceHIE"] = new HlaviceHIE { ChipID = 7, jePovolenZapis = 1 }; }).WriteFullPassword(new Password_ID("full12", 0));
                var frames = File.ReadAllText(record);
                Assert.Contains("02FE8690", frames);
                Assert.Contains("02FE866E", frames);
            }
            finally { File.Delete(record); }
        }
    }
}
