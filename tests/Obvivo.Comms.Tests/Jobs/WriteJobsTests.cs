/*
 * Exercises the driver's write side against a StandIn device. Each test builds settings from the
 * device and turns raiseException on, so a refused command throws NackException. It then writes
 * through the driver and either reads the result back or searches the frames the device recorded
 * to a temporary file. Every setting a test needs (password, maxDataLength, Kryptuj, KEY) is put
 * in before device.Driver is called. Near and Read are shared helpers: Near checks a clock read
 * back, and Read parses a returned stream into ContentDT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Jobs
{
    /// <summary>Write jobs and device commands against the device stand-in; errors raised (raiseException) so a refusal shows.</summary>
    public class WriteJobsTests
    {
        /// <summary>
        /// Starts from the device's own settings and adds raiseException. A non-null password is
        /// added under the password key, so Driver(device, "secret") differs from Driver(device)
        /// only in that entry.
        /// </summary>
        static IDeviceDriver Driver(StandIn device, string password = null)
        {
            var settings = device.Settings();
            settings["raiseException"] = true;
            if (password != null) settings["password"] = password;
            return device.Driver(settings);
        }

        /// <summary>
        /// Duration makes the difference positive, so the check accepts drift either way up to five
        /// seconds. For example, expected 05:06:07 and actual 05:06:09 gives 2 seconds and passes.
        /// </summary>
        static void Near(DateTime expected, DateTime actual) => Assert.InRange((actual - expected).Duration().TotalSeconds, 0, 5);

        [Fact]
        public void WriteTime_AndSynchroniseTime_SetTheDeviceClock()
        {
            using var device = new StandIn();
            var driver = Driver(device);
            var t = new DateTime(2024, 3, 4, 5, 6, 7);
            driver.Write_Time(t);
            Near(t, driver.Read_Time());
            // The sync object carries a time one year before the written one, so the second
            // read-back passes only if SYNCHRON_TIME itself moved the clock.
            var sync = new SYNCHRONIZACECASU { Bit_SynchronizovatCas = true, Cas = new DATETIMEFabric(t.AddYears(-1)) };
            driver.ExecuteOperation(COMMAND.SYNCHRON_TIME, SUB_COMMAND.NONE, new object[] { sync });
            Near(t.AddYears(-1), driver.Read_Time());
        }

        /// <summary>
        /// Parses only the requested part, so callers then read treeStructure, actual or archiv to
        /// match that part.
        /// </summary>
        static ContentDT Read(System.IO.MemoryStream dt, Enums.DT_Type part)
        {
            var c = new ContentDT(dt);
            c.Parse(part);
            return c;
        }

        /// <summary>
        /// The parameter tree read back, changed (a new archive period, a counter on the HW device), written in 61 pages; the
        /// archive-reset question is answered through UserRequest and the 63 mask clears the data archive.
        /// Access byte 8: the service switch is on (with both switches off and full protection the write is refused).
        /// </summary>
        [Fact]
        public void WriteParameters_WritesTheTreeInPages_AndResetsTheArchivesItChanges()
        {
            using var device = new StandIn("--access", "8");
            var settings = device.Settings();
            settings["raiseException"] = true;
            // The small maxDataLength makes the tree larger than one frame's data, so the write
            // has to be split into pages.
            settings["maxDataLength"] = 96;
            var driver = device.Driver(settings);
            // Keeps the kind of every question raised during the write, so the test can check that
            // the archive-reset question was among them.
            var asked = new List<Enums.TYPEERRORCOMMUNICATION>();
            driver.OnUserRequest += (s, e) => { asked.Add(e.TypeCommError); return PARAM.EventReturn.Yes; };   // Yes, not StillYes: every question reaches it
            var tree = Read(driver.Read_ALL_Parameters(), Enums.DT_Type.Param).treeStructure;
            // Makes two changes: a new archive period, and a CITAC counter added under the
            // HWMELCOR2 node found in the tree that was read back.
            tree.SystemData.PeriodaArchivuSekund = 600;
            tree.Add(Enums.TYP.CITAC, 0, tree.FindObjectTyp(Enums.TYP.HWMELCOR2));
            driver.Write_Parameters(tree);
            Assert.Contains(Enums.TYPEERRORCOMMUNICATION.RESET_ARCHIVES_TOO, asked);
            var back = Read(driver.Read_ALL_Parameters(), Enums.DT_Type.Param).treeStructure;
            Assert.Equal(600, back.SystemData.PeriodaArchivuSekund);
            Assert.Contains(back.ListOfVeliciny(), v => v.Typ == Enums.TYP.CITAC);
            // Reads the archives of the last five hours. The setting archive must hold rows after
            // the write, while no data archive may have any, showing the data archive was cleared.
            var range = new Cas_Od_Do { casOd = new DATETIMEFabric(DateTime.Now.AddHours(-5)), casDo = new DATETIMEFabric(DateTime.Now) };
            var r = driver.ExecuteOperation(COMMAND.READ_SOME, SUB_COMMAND.PARAMETERS | SUB_COMMAND.ARCHIVDATOVY | SUB_COMMAND.ARCHIVNASTAVENI, new object[] { range });
            var archives = Read(r.memoryStream, Enums.DT_Type.Archive).archiv;
            Assert.NotEmpty(archives.Single(a => a.typArchive == Enums.ARCHIVETYPE.ARCHIVNASTAVENI).Rows);
            Assert.DoesNotContain(archives, a => a.typArchive == Enums.ARCHIVETYPE.ARCHIVDATOVY && a.Rows.Count > 0);
        }

        /// <summary>The counter's live value written through both overloads (65) and read back (64).</summary>
        [Fact]
        public void WriteActualValue_SetsTheCounter_ThroughBothOverloads()
        {
            using var device = new StandIn("--counter");
            var driver = Driver(device);
            // Reads all actual values afresh on each call, so every assertion sees the device's
            // state after the write, not the node passed into it.
            PARAM.ActualNodeStructure Counter() => Read(driver.Read_ALL_ActualValues(), Enums.DT_Type.ActualValues).actual.Nodes.Single(n => n.Velicina.Typ == Enums.TYP.CITAC);
            driver.Write_Actual_Value(Counter(), 1234);
            Assert.Equal("1234", Counter().ValueString);
            driver.Write_Actual_Value(Counter(), 55, PARAM.ActualValueSetup.TYPEVALUE.Absolute);
            Assert.Equal("55", Counter().ValueString);
        }

        [Fact]
        public void DeviceCommands_RunAndReadStatusAndInfo()
        {
            using var device = new StandIn();
            var driver = Driver(device);
            // These commands only have to complete without a NackException. The reads then check
            // that status returns an object and that both info commands return
            // VyrobniCisloPristroje 12345678.
            driver.Reset_Device();
            driver.Execute_Command(COMMAND.RESET_ARCHIVES_ALL, SUB_COMMAND.NONE);
            driver.Execute_Command(COMMAND.HARD_RESET, SUB_COMMAND.NONE);
            Assert.NotNull(driver.ExecuteOperation(COMMAND.READ_STATUS).dataObject);
            Assert.Equal(12345678u, ((VyrobniInformaceFabric)driver.ExecuteOperation(COMMAND.READ_HW_INFO).dataObject).VyrobniCisloPristroje);
            Assert.Equal(12345678u, ((VyrobniInformaceFabric)driver.ExecuteOperation(COMMAND.READ_PARTNER_INFO).dataObject).VyrobniCisloPristroje);
        }

        /// <summary>Commands that take an input object, run as a caller does: battery (72), FTP (78), calibration (8D, a factory group: it needs a password; 8D goes escaped as 03 8D).</summary>
        [Fact]
        public void BatteryFtpAndCalibrationCommands_Run()
        {
            // The device appends the frames it exchanges to this file, and the finally block
            // deletes it however the test ends.
            var record = System.IO.Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--record", record);
                var driver = Driver(device);
                driver.New_Battery(Enums.BATT_TYPE.SAFT);
                Assert.Null(driver.ExecuteOperation(COMMAND.INIT_FTP, SUB_COMMAND.NONE, new object[] { new DATETIMEFabric(DateTime.Now) }).error);
                // A second driver, given the password, sends the calibration command to the same
                // device, so its frame lands in the same record file.
                Assert.Null(Driver(device, "secret").ExecuteOperation(COMMAND.START_CALIB_MODE, SUB_COMMAND.NONE, new object[] { (byte)1 }).error);
                var frames = System.IO.File.ReadAllText(record);
                // The record is searched as text, so each command is matched as hex digits
                // directly after the same fixed prefix.
                foreach (var g in new[] { "72", "78", "038D" }) Assert.Contains("02FE86" + g, frames);
            }
            finally { System.IO.File.Delete(record); }
        }

        /// <summary>
        /// New_Battery on an ELCOR3 whose constants lack the modem-battery flag (firmware 3.10, CORTEX bit clear): the block it
        /// built goes out in 72, with battery type NONE the command byte 0 after the 10-byte prefix (frame length 15 + 11 = 0x1A).
        /// </summary>
        [Fact]
        public void NewBattery_OnElcor3WithoutTheModemBatteryFlag_SendsTheBlockItBuilt()
        {
            var k = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR3, 0).ConstParam;
            k.VerzeSW = "ELCOR3         ver.3.10";
            // Clears bit 25. The byte index is 25 / 8 = 3 and the mask is ~(1 << 25 % 8) = ~0x02,
            // so only bit 1 of byte 3 changes.
            k.VlastnostiPristroje[25 / 8] &= unchecked((byte)~(1 << 25 % 8));
            var konst = System.IO.Path.GetTempFileName();
            var record = System.IO.Path.GetTempFileName();
            try
            {
                // The serialized constants go to a file that the device is given through --konst.
                System.IO.File.WriteAllBytes(konst, k.Serialize().ToArray());
                using var device = new StandIn("--type", "SYSTEMMELCOR3", "--konst", konst, "--record", record);
                Driver(device).New_Battery(Enums.BATT_TYPE.NONE);
                Assert.Contains("02FE84721A00", System.IO.File.ReadAllText(record));
            }
            finally { System.IO.File.Delete(konst); System.IO.File.Delete(record); }
        }

        /// <summary>
        /// New_Battery_Modem: the module list (7E) is read, then the 72 block needs the battery table of that module,
        /// which is not in the repo (the tables are empty): the command is refused and no 72 goes out.
        /// </summary>
        [Fact]
        public void NewBatteryModem_ReadsTheModules_ThenIsRefusedWithoutABatteryTable()
        {
            var record = System.IO.Path.GetTempFileName();
            try
            {
                using var device = new StandIn("--record", record);
                // The refusal must surface as NackException with COMMAND_NOT_EXECUTED. The record
                // then shows the module read but no 72 frame, placing the refusal between the two.
                var ex = Assert.Throws<NackException>(() => Driver(device).New_Battery_Modem(Enums.BATT_TYPE.SAFT));
                Assert.Equal(Enums.TYPEERRORCOMMUNICATION.COMMAND_NOT_EXECUTED, ex.Code);
                var frames = System.IO.File.ReadAllText(record);
                Assert.Contains("02FE867E", frames);
                Assert.DoesNotContain("02FE8472", frames);
            }
            finally { System.IO.File.Delete(record); }
        }

        [Fact]
        public void WriteReadingPassword_ThenRead6DShowsIt()
        {
            using var device = new StandIn();
            var driver = Driver(device);
            driver.WriteReadingPassword(new Password_ID("rd1234", 0));
            // The password is written with WriteReadingPassword and read back through a separate
            // command. That command's dataObject is cast to Password_ID.
            Assert.Equal("rd1234", ((Password_ID)driver.ExecuteOperation(COMMAND.READ_PASSWORD_6D).dataObject).Password);
        }

        [Fact]
        public void EncryptedLink_GoesOutAs85_AndReads87Answers()
        {
            var record = System.IO.Path.GetTempFileName();
            try
            {
                // The device gets the same hex key that the driver receives in KEY, next to the
                // Kryptuj setting.
                using var device = new StandIn("--key", "00112233445566778899AABBCCDDEEFF", "--record", record);
                var settings = device.Settings();
                settings["raiseException"] = true;
                settings["Kryptuj"] = true;
                settings["KEY"] = Convert.FromHexString("00112233445566778899AABBCCDDEEFF");
                var driver = device.Driver(settings);
                var t = new DateTime(2024, 3, 4, 5, 6, 7);
                driver.Write_Time(t);
                Near(t, driver.Read_Time());
                var frames = System.IO.File.ReadAllText(record);
                // Both recorded forms must appear, matched as hex text, after one write and one
                // read of the clock.
                Assert.Contains("02FE8569", frames);
                Assert.Contains("02FE8769", frames);
            }
            finally { System.IO.File.Delete(record); }
        }

        [Fact]
        public void WriteRefusedByTheDevice_RaisesItsNack()
        {
            // The device is started with --nack 69=02. The test only requires that the exception
            // carries a code other than NONE.
            using var device = new StandIn("--nack", "69=02");
            var ex = Assert.Throws<NackException>(() => Driver(device).Write_Time(DateTime.Now));
            Assert.NotEqual(Enums.TYPEERRORCOMMUNICATION.NONE, ex.Code);
        }

        [Fact]
        public void WriteWithoutTheDevicePassword_IsRefused_AndWithItPasses()
        {
            // With --access 1 and a device password, a driver without a password gets
            // NackException, while one given "secret" writes the time and reads it back.
            using var device = new StandIn("--access", "1", "--password", "secret");
            var t = new DateTime(2024, 3, 4, 5, 6, 7);
            Assert.Throws<NackException>(() => Driver(device).Write_Time(t));
            var driver = Driver(device, "secret");
            driver.Write_Time(t);
            Near(t, driver.Read_Time());
        }
    }
}
