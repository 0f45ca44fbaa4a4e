/*
 * Runs whole read jobs against a StandIn device process over a loopback link and checks what comes
 * back: clock, security block, constants, parameter image, live values, archives, saved data files
 * and modem registration. Options passed to StandIn shape the device, such as serial number,
 * firmware text, OEM, a damaged parameter file or injected faults. Each test then asserts on the
 * parsed result, or on the error code carried by the NackException in the result. Data-file
 * streams are read through ContentDT, one part at a time. Once builds a driver with a short
 * timeout and no retries, so the failure paths end quickly.
 */
using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;
using static Obvivo.Comms.Tests.Channels.DriverChannelTests;
using E = Obvivo.Comms.Core.Enums;

namespace Obvivo.Comms.Tests.Jobs
{
    public class ReadJobsTests
    {
        /// <summary>Read jobs return a data file (.dt) stream; the caller parses the part it wants.</summary>
        static ContentDT Parsed(MemoryStream dt, E.DT_Type part)
        {
            // Only the requested part is parsed. The caller then reads the matching member, such
            // as actual or archiv.
            var c = new ContentDT(dt);
            c.Parse(part);
            return c;
        }

        [Fact]
        public void ReadTime_GivesTheDeviceClock()
        {
            using var device = new StandIn();
            var driver = device.Driver();
            var time = driver.Read_Time();
            AssertClock(time);
        }

        [Fact]
        public void ReadTimeEx_GivesTheSecurityBlock()
        {
            using var device = new StandIn("--serial-number", "4242");
            var time = device.Driver().Read_Time_Ex();
            AssertClock(time.Time.GetDateTime());
            // The serial number 4242 given on the StandIn command line must come back in the
            // security block.
            Assert.Equal(4242u, time.InformaceZabezpeceniPristroj.VyrobniCisloPristroje);
            Assert.Equal(E.OEM_Version.PELMELIO, time.InformaceZabezpeceniPristroj.oem);
        }

        [Theory]
        [InlineData("TcpIp")]
        [InlineData("UdpIp")]
        public void Link_ConnectsAndDisconnects_AndABreakStopsTheNextOperation_UntilARestart(string typeChannel)
        {
            // The UDP case needs its own free port, separate from Port. For UdpIp the address
            // setting is switched to that port.
            int udp = StandIn.FreePort();
            using var device = new StandIn("--udp", udp.ToString());
            var settings = device.Settings();
            settings["typeChannel"] = typeChannel;
            if (typeChannel == "UdpIp") settings["ip"] = "127.0.0.1:" + udp;
            var driver = device.Driver(settings);
            Assert.True(driver.Connect());
            driver.Disconnect();
            // Break_Operation after Disconnect makes the next ExecuteOperation return a BREAK
            // error instead of running. Only Restart lets the following Read_Time succeed.
            driver.Break_Operation();
            Assert.Equal(E.TYPEERRORCOMMUNICATION.BREAK, ((NackException)driver.ExecuteOperation(COMMAND.READ_TIME).error).Code);
            driver.Restart();
            AssertClock(driver.Read_Time());
        }

        [Fact]
        public void ReadConstParameters_GivesSerialOemAndFirmware()
        {
            using var device = new StandIn("--serial-number", "4242", "--firmware", "mELCOR2        ver.3.20");
            var k = device.Driver().Read_Const_Parameters();
            Assert.Equal(4242u, k.VyrobniCisloPristroje);
            Assert.Equal(E.OEM_Version.PELMELIO, k.oem);
            // The version text "ver.3.20" in the firmware string is read as the number 3.2.
            Assert.Equal(3.2, k.iVerzeSW);
        }

        [Fact]
        public void ReadConstParameters_WithoutDongle_RefusesADeviceOfAnotherOem()
        {
            // The default settings give progOEM PELMELIO and no dongle, so a device reporting OEM
            // MIRINO must be refused with DEVICE_DOESNT_SUPPORT.
            using var device = new StandIn("--oem", "MIRINO");
            var r = device.Driver().ExecuteOperation(COMMAND.READ_PARAMETERS_KONST);
            Assert.Equal(E.TYPEERRORCOMMUNICATION.DEVICE_DOESNT_SUPPORT, ((NackException)r.error).Code);
        }

        [Fact]
        public void ReadAllParameters_GivesTheImage_AndABadParameterCrcAbortsTheRead()
        {
            byte[] image;
            using (var device = new StandIn())
                image = new ContentDT(device.Driver().Read_ALL_Parameters()).Get(PacketGroup.ReadParameters60).ToArray();
            Assert.True(PARAM.IsOkParametersCRCFromDT(new MemoryStream(image)));
            // Inverting one byte in the middle breaks the CRC. A second device then serves the
            // damaged image from a file, and the read must stop with ERROR_CRC_PARAMETERS.
            image[image.Length / 2] ^= 0xFF;
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, image);
                using var bad = new StandIn("--params", file);
                var r = bad.Driver().ExecuteOperation(COMMAND.READ_PARAMETERS_ALL);
                Assert.Equal(E.TYPEERRORCOMMUNICATION.ERROR_CRC_PARAMETERS, ((NackException)r.error).Code);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ReadAllActualValues_PutsTheLiveValuesInTheDataFile()
        {
            using var device = new StandIn();
            var actual = Parsed(device.Driver().Read_ALL_ActualValues(), E.DT_Type.ActualValues).actual;
            Assert.NotNull(actual);
            AssertClock(actual.ActualInformation.Cas.GetDateTime());
        }

        [Fact]
        public void ReadSome_ReadsAnArchiveByTimeAndOneByRecord()
        {
            using var device = new StandIn();
            var range = new Cas_Od_Do { casOd = new DATETIMEFabric(DateTime.Now.AddHours(-5)), casDo = new DATETIMEFabric(DateTime.Now) };
            // SUB_COMMAND values are flags combined with |, so one call reads the parameters, the
            // data archive and the settings archive over the same five-hour range.
            var r = device.Driver().ExecuteOperation(COMMAND.READ_SOME, SUB_COMMAND.PARAMETERS | SUB_COMMAND.ARCHIVDATOVY | SUB_COMMAND.ARCHIVNASTAVENI, new object[] { range });
            Assert.Null(r.error);
            var archives = Parsed(r.memoryStream, E.DT_Type.Archive).archiv;
            Assert.InRange(archives.Single(a => a.typArchive == E.ARCHIVETYPE.ARCHIVDATOVY).Rows.Count, 5, 6);
            Assert.Single(archives.Single(a => a.typArchive == E.ARCHIVETYPE.ARCHIVNASTAVENI).Rows);
        }

        [Theory]
        [InlineData(COMMAND.READ_DT_ALL)]
        [InlineData(COMMAND.READ_DT_ALL_LITE)]
        public void ReadDtAll_SavesADataFileThatContentDTReadsBack(COMMAND command)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                using var device = new StandIn();
                var settings = device.Settings();
                // With files named by serial number, the saved file is 12345678.dt in the
                // destination folder, 12345678 being the serial the device reports by default.
                settings["typenameDT"] = TYPE_NAME_DT.SERIAL_NUMBER;
                settings["destinationDT"] = dir;
                var r = device.Driver(settings).ExecuteOperation(command);
                Assert.Null(r.error);
                Assert.Equal(Path.Combine(dir, "12345678.dt"), r.souborDT.fullNameDT);
                var dt = new ContentDT(r.souborDT.fullNameDT);
                dt.Parse(E.DT_Type.Archive);
                dt.Parse(E.DT_Type.Modem);
                Assert.Equal(12345678u, dt.constParam.VyrobniCisloPristroje);
                // Both the full and the lite command must store 48 data-archive rows in the saved
                // file.
                Assert.Equal(48, dt.archiv.Single(a => a.typArchive == E.ARCHIVETYPE.ARCHIVDATOVY).Rows.Count);
                Assert.Equal(12345678u, dt.modem.VyrobniCisloPristroje);
            }
            finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }

        [Fact]
        public void ReadModemInfo_GivesTheRegistration()
        {
            using var device = new StandIn();
            var r = device.Driver().ExecuteOperation(COMMAND.READ_MODEM_INFO);
            // For READ_MODEM_INFO the result comes back in dataObject rather than in a stream.
            var modem = (REGISTRACEGPRSDATA)r.dataObject;
            Assert.Equal(12345678u, modem.VyrobniCisloPristroje);
            Assert.Equal(Constants.GUIDRouterPelmelio, modem.GUIDRouterPELMELIO);
        }

        /// <summary>A driver that tries once and waits briefly, so the error paths are quick.</summary>
        static IDeviceDriver Once(StandIn device)
        {
            var settings = device.Settings();
            // A 300 ms timeout and no repeated reads after an error keep the timeout case short.
            settings["timeout"] = 300;
            settings["maxReadingErrorsCountInLine"] = 0;
            return device.Driver(settings);
        }

        [Theory]
        [InlineData("--bad-crc", E.TYPEERRORCOMMUNICATION.ERROR_CRC_UELCOR)]
        [InlineData("--wrong-group", E.TYPEERRORCOMMUNICATION.ERROR_PACKET_ID)]
        [InlineData("--silent", E.TYPEERRORCOMMUNICATION.TIMEOUTERROR)]
        public void AReplyThatFailsTheFrameChecks_OrNeverComes_IsAnError(string fault, E.TYPEERRORCOMMUNICATION expected)
        {
            // The fault is applied only to answers for packet group 6C, the group READ_TIME reads.
            using var device = new StandIn(fault, "6C");
            var r = Once(device).ExecuteOperation(COMMAND.READ_TIME);
            // Only the start of the message is compared, and it must match the resource text for
            // the expected error.
            Assert.StartsWith(ResourceString.CommError(expected), r.error.Message);
        }

        [Theory]
        [InlineData(0x03, E.TYPEERRORCOMMUNICATION.PASSWORD_CPU_SWITCH)]
        [InlineData(0x08, E.TYPEERRORCOMMUNICATION.BUFFER_BLOCKED)]
        [InlineData(0x10, E.TYPEERRORCOMMUNICATION.ERROR_SETUP_DATA)]
        [InlineData(0x90, E.TYPEERRORCOMMUNICATION.WRITING_ERROR)]
        public void ADeviceErrorCode_IsMappedToItsError(byte code, E.TYPEERRORCOMMUNICATION expected)
        {
            // The argument makes the device answer group 66 with the given error code. Reading the
            // constants sends that group, so the code must map to the expected error.
            using var device = new StandIn("--nack", "66=" + code.ToString("X2"));
            var r = Once(device).ExecuteOperation(COMMAND.READ_PARAMETERS_KONST);
            Assert.Equal(expected, ((NackException)r.error).Code);
        }

        [Fact]
        public void APageForAnotherOffset_IsRefused()
        {
            using var device = new StandIn("--wrong-page", "60");
            var r = Once(device).ExecuteOperation(COMMAND.READ_PARAMETERS_ALL);
            // A page answer for an offset other than the one requested is reported as
            // UNKNOWN_PROTOCOL, whose text must end the message.
            Assert.EndsWith(ResourceString.CommError(E.TYPEERRORCOMMUNICATION.UNKNOWN_PROTOCOL, null), r.error.Message);
        }
    }
}
