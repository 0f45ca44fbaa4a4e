using System;
using System.IO;
using System.Linq;
using System.Text;
using Obvivo.Comms.Core;
using Obvivo.Comms.Core.Communication;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Jobs
{
    /// <summary>Firmware download against the device stand-in: the image goes to its loader, the licence gates refuse.</summary>
    public class FirmwareTests : IDisposable
    {
        readonly string dir = Directory.CreateTempSubdirectory("obvivo-fw-").FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>An S-record image at 0x8000: data, then the ImageFW header 256 bytes in (name, version, build date).</summary>
        string Srec(string name)
        {
            var img = Enumerable.Repeat((byte)0xFF, 0x200).ToArray();
            for (int i = 0; i < 16; i++) img[i] = (byte)i;
            var w = new BinaryWriter(new MemoryStream(img) { Position = 256 });
            w.Write(new byte[21]); w.Write(0x8000u); w.Write(0x200u); w.Write(0x200u); w.Write((ushort)0); w.Write((ushort)9999);
            w.Write(Encoding.ASCII.GetBytes("2024.01.15\0")); w.Write(Encoding.ASCII.GetBytes(name.PadRight(12) + "   ver.4.12\0")); w.Write((ushort)0x1234);
            var s = new SrecFile();
            var lines = Enumerable.Range(0, img.Length / 16).Where(i => img.Skip(i * 16).Take(16).Any(b => b != 0xFF))
                .Select(i => "S2" + s.ObalkaSrecLine((0x8000 + i * 16).ToString("X6") + Convert.ToHexString(img, i * 16, 16))).ToList();
            lines.Insert(0, "S0" + s.ObalkaSrecLine("0000" + Convert.ToHexString("fw.s19"u8)));
            lines.Add("S8" + s.ObalkaSrecLine("008000"));
            var file = Path.Combine(dir, "fw.s19");
            File.WriteAllLines(file, lines);
            return file;
        }

        static IDeviceDriver Driver(StandIn device)
        {
            var settings = device.Settings();
            settings["raiseException"] = true;
            return device.Driver(settings);
        }

        [Fact]
        public void DownloadFw_SendsTheImageToTheLoader_AndTheDeviceRunsIt()
        {
            using var device = new StandIn("--firmware", "picoELCOR      ver.4.10");
            var driver = Driver(device);
            Assert.Null(driver.Download_FW(Srec("picoELCOR")).error);
            Assert.Equal("picoELCOR      ver.4.12", Driver(device).Read_Const_Parameters().VerzeSW);
        }

        /// <summary>
        /// Keyboard firmware from a TXT file (@address lines, hex bytes): 93 reads the keyboard's version and CRC, 84 takes the
        /// loader commands and the 128-byte blocks, 72 the CRCs; a second download finds the image there (93 shows its version and CRC).
        /// </summary>
        [Fact]
        public void DownloadFwKeyboard_SendsTheTxtImage_AndASecondDownloadFindsItThere()
        {
            var img = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var file = Path.Combine(dir, "kbd.txt");
            File.WriteAllLines(file, img.Chunk(16).Select(c => BitConverter.ToString(c).Replace("-", " ")).Prepend("@E000").Append("q"));
            using var device = new StandIn();
            var asked = new System.Collections.Generic.List<Enums.TYPEERRORCOMMUNICATION>();
            structReadData Download()
            {
                var driver = Driver(device);
                driver.OnUserRequest += (s, e) => { asked.Add(e.TypeCommError); return e.TypeCommError == Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST ? PARAM.EventReturn.No : PARAM.EventReturn.Yes; };
                return driver.ExecuteOperation(COMMAND.DOWNLOAD_FW, SUB_COMMAND.DOWNLOAD_FW_KEYBOARD, new object[] { file });
            }
            Assert.Null(Download().error);
            Assert.DoesNotContain(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_ALREADY_EXIST, asked);
            Assert.Equal(Enums.TYPEERRORCOMMUNICATION.BREAK, Assert.Throws<NackException>(() => Download()).Code);
        }

        /// <summary>
        /// Gates before anything is written: an ELCOR2 image needs dongle variant 2 (or the metrological switch), an image for another
        /// firmware type variant 4.
        /// </summary>
        [Theory]
        [InlineData("ELCOR2", "ELCOR2", "0", Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_FW_DENIED)]
        [InlineData("picoELCOR", "mELCOR2", "0", Enums.TYPEERRORCOMMUNICATION.FW_IS_NOT_FOR_THIS_DEVICE)]
        public void DownloadFw_RefusedByTheGates_WithoutADongle(string running, string image, string access, Enums.TYPEERRORCOMMUNICATION code)
        {
            using var device = new StandIn("--firmware", running.PadRight(12) + "   ver.4.10", "--access", access);
            var ex = Assert.Throws<NackException>(() => Driver(device).Download_FW(Srec(image)));
            Assert.Equal(code, ex.Code);
            Assert.Equal(running.PadRight(12) + "   ver.4.10", Driver(device).Read_Const_Parameters().VerzeSW);
        }

        /// <summary>With the metrological switch on (access bit 2) and a loader that cannot load over TCP (feature 45 clear), TCP is refused.</summary>
        [Fact]
        public void DownloadFw_OverTcp_RefusedWhenTheMetrologicalSwitchIsOn()
        {
            var k = new PARAM.TreeStructure(Enums.TYP.SYSTEMMELCOR2, 0).ConstParam;
            k.VerzeSW = "ELCOR2         ver.4.10";
            k.VlastnostiPristroje[45 / 8] &= unchecked((byte)~(1 << 45 % 8));
            var konst = Path.Combine(dir, "konst.bin");
            File.WriteAllBytes(konst, k.Serialize().ToArray());
            using var device = new StandIn("--konst", konst, "--access", "4");
            var ex = Assert.Throws<NackException>(() => Driver(device).Download_FW(Srec("ELCOR2")));
            Assert.Equal(Enums.TYPEERRORCOMMUNICATION.DOWNLOAD_THROUGH_TCP, ex.Code);
        }
    }
}
