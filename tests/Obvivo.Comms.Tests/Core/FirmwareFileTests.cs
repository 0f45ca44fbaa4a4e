/*
 * Tests how firmware images are read and written: S-record files loaded into
 * INFORMACEDOWNLOADU.ProgramBuffer, S-records written back out, the "@address" text format split
 * into blocks and chunks, and when a download counts as complete. Test lines are built with
 * SrecFile.ObalkaSrecLine, which adds each line's count and checksum. Buffer bytes that no record
 * touches stay 0xFF. xUnit makes a new instance for each test, so each test gets its own temporary
 * directory, which Dispose deletes with everything in it.
 */
using System;
using System.IO;
using System.Linq;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    public class FirmwareFileTests : IDisposable
    {
        readonly string dir = Directory.CreateTempSubdirectory("obvivo-").FullName;

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>S0 name, S1/S2/S3 data at 16-, 24- and 32-bit addresses, S8 end; count and checksum checked per line.</summary>
        [Fact]
        public void SrecFile_LoadsRecordsIntoTheProgramBuffer()
        {
            var srec = new SrecFile();
            var file = Path.Combine(dir, "fw.s19");
            File.WriteAllLines(file, new[]
            {
                "S0" + srec.ObalkaSrecLine("0000" + Convert.ToHexString("app.srec"u8)),
                "S1" + srec.ObalkaSrecLine("1000" + "0102"),
                "S2" + srec.ObalkaSrecLine("012345" + "A1A2A3"),
                "S3" + srec.ObalkaSrecLine("00020000" + "C1"),
                "S8" + srec.ObalkaSrecLine("001000"),
            });
            // Worked line: the bytes 05, 10, 00, 01 and 02 sum to 0x18, so the checksum is 0xFF -
            // 0x18 = 0xE7.
            Assert.Equal("S10510000102E7", File.ReadLines(file).ElementAt(1));   // count 05, checksum 0xFF - 0x18

            var info = new INFORMACEDOWNLOADU();
            srec.NactiSouborFW(info, file);
            Assert.Equal("app.srec", info.SrecFWName);
            Assert.True(info.FWproPicoELCOR);
            // The byte after the two-byte S1 record at 0x1000 stays erased (0xFF).
            Assert.Equal(new byte[] { 1, 2, 0xFF }, info.ProgramBuffer.Skip(0x1000).Take(3));
            Assert.Equal(new byte[] { 0xA1, 0xA2, 0xA3, 0xFF }, info.ProgramBuffer.Skip(0x12345).Take(4));
            Assert.Equal(0xC1, info.ProgramBuffer[0x20000]);
            // Only the 6 data bytes count; the S0 name bytes are not placed in the buffer.
            Assert.Equal(2 + 3 + 1, info.ProgramBuffer.Count(b => b != 0xFF));

            // Same record, but its checksum is off by one, so loading the whole file fails.
            File.AppendAllLines(file, new[] { "S10510000102E8" });
            Assert.Throws<Exception>(() => srec.NactiSouborFW(new INFORMACEDOWNLOADU(), file));
        }

        /// <summary>The image SrecFile writes (S2 lines of 16 bytes, erased rows left out) loads back to the same bytes.</summary>
        [Fact]
        public void SrecFile_WrittenAndReadBack()
        {
            var image = Enumerable.Repeat((byte)0xFF, 0x60).ToArray();
            // The image is six 16-byte rows; only rows 0x20 and 0x50 hold bytes other than 0xFF.
            for (int i = 0; i < 0x10; i++) image[0x20 + i] = (byte)i;
            image[0x5F] = 0x5F;
            var file = Path.Combine(dir, "fw.srec");
            new SrecFile().UlozSREC(image, file);
            Assert.Equal(4, File.ReadAllLines(file).Length);                      // S0, two S2, S8

            var info = new INFORMACEDOWNLOADU();
            new SrecFile().NactiSouborFW(info, file);
            Assert.Equal(image, info.ProgramBuffer.Take(0x60));
        }

        /// <summary>"@address" lines, then hex bytes; blocks sorted by address, read in chunks that stop at a block end.</summary>
        [Fact]
        public void TxtFWFile_ParsedChunkedAndWrittenBack()
        {
            var file = Path.Combine(dir, "fw.txt");
            var big = Enumerable.Range(0, 17).Select(i => (byte)i).ToArray();
            // The block at 0x8000 gets 17 bytes (one line of 16, then "10"); the block at 0x4000
            // gets 2 and comes later in the file.
            File.WriteAllLines(file, new[] { "@8000", BitConverter.ToString(big, 0, 16).Replace("-", " "), "10", "@4000", "AA BB" });

            var txt = new TxtFWFile(file);
            Assert.Equal(new uint[] { 0x4000, 0x8000 }, txt.bloky.Select(b => b.Address));
            // 17 + 2 data bytes, with no addresses counted.
            Assert.Equal(19u, txt.CistaDelka());
            txt.Reset();
            // The first chunk is cut short at the end of the two-byte 0x4000 block.
            Assert.Equal(new byte[] { 0xAA, 0xBB }, txt.GetBlok(16));
            Assert.Equal(big.Take(16), txt.GetBlok(16));
            // One byte of the 0x8000 block is left over after the 16-byte chunk.
            Assert.Equal(new byte[] { 16 }, txt.GetBlok(16));
            Assert.True(txt.IsEOF());

            var copy = Path.Combine(dir, "copy.txt");
            txt.UlozTxtFW(copy);
            var back = new TxtFWFile(copy);
            Assert.Equal(txt.bloky.Select(b => b.Block), back.bloky.Select(b => b.Block));
        }

        /// <summary>An image at address 0, set up by NastavAdresy, is not complete until the cursor passes its last block.</summary>
        [Fact]
        public void DownloadInfo_AnImageAtAddressZeroStartsNotComplete()
        {
            var info = new INFORMACEDOWNLOADU { JeAplikacniSW = true };
            info.imageApp.lengthFW = 0x200;
            info.NastavAdresy(1056, Obvivo.Comms.Core.Enums.PROTOCOLS.PELMELIO);
            Assert.False(info.IsDownloadComplete);
            // Moving the cursor past the 0x200-byte image marks the download complete.
            info.AdresaDownloadu = 0x300;
            Assert.True(info.IsDownloadComplete);
        }
    }
}
