/*
 * Tracks a firmware download: a memory image in ProgramBuffer, an address window inside it and a
 * cursor, AdresaDownloadu, that walks the window in blocks of DELKA_BLOKU bytes. NastavAdresy sets
 * the transfer size and the window from identifHW and the two images, then puts the cursor at the
 * start; the counting, GetActualBlocks, GetId and SetBlock methods read or move that cursor.
 * FormatBlocks and MarkDoneBlocks keep a done map in Bloky, which MoveFirstBlock and MoveNextBlock
 * use to skip finished blocks. Serialize and Deserialize write and read the state, including the
 * whole buffer, in one fixed field order.
 */
namespace Obvivo.Comms.Core.DataFabric
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    [System.Serializable()]
    public class INFORMACEDOWNLOADU : EntityFabric
    {
        /// <summary>
        /// Velikost jednoho bloku pro ulozeni
        /// </summary>
        public uint DELKA_BLOKU = 256;
        /// <summary>
        /// Prirustek adresy pro posun souboru
        /// Strankuje se na HW urovni v blocich (2048)
        /// </summary>
        public uint AdresaDownloadu;
        /// <summary>
        /// pro vicero bloku jde o pocet posilanych Wordu (kazdy po 4 bytech)
        /// max pocet jede ziskat z metody CountNonEmptyBlocks()
        /// </summary>
        public byte MaxPocetPrenasenychBloku;
        /// <summary>
        /// Urceni jestli se maji prehrat aktivni parametry do konstatntnich parametru
        /// </summary>
        public bool PrehratParametry;
        public bool NulovatArchivy;
        public bool NulovatStatusovyArchiv;
        /// <summary>
        /// Adresy parametru v pameti RAM
        /// </summary>
        public uint MinimalniAdresaBloku;
        /// <summary>
        /// Together with MinimalniAdresaBloku this bounds the window, and block ids and Bloky
        /// indexes count DELKA_BLOKU steps from the minimum. The counting loops include a block
        /// that starts exactly at this address, while MoveFirstBlock and MoveNextBlock stop on
        /// reaching it.
        /// </summary>
        public uint MaximalniAdresaBloku;
        public uint MinimalniAdresaMetrolog;
        public uint MaximalniAdresaMetrolog;
        public uint MinimalniAdresaAplikacni;
        public uint MaximalniAdresaAplikacni;
        public bool FWproPicoELCOR;
        public bool NahravamMetrologicky;
        public bool JeMetrologSW;
        public bool JeAplikacniSW;
        public uint BuildSWNovy;
        public uint BuildMetrologNovy;
        /// <summary>
        /// Identifikace SW
        /// </summary>
        public IdentifikaceSW identifHW = new IdentifikaceSW();
        public ImageFW image = new ImageFW();
        public ImageFW imageApp = new ImageFW();
        public ImageFW imageMtrl = new ImageFW();
        public DATETIMEFabric KdyAktivovat = new DATETIMEFabric();
        public string SrecFWName = string.Empty;
        /// <summary>
        /// Stav Downloadu
        /// 0x01 - blok je hotov
        /// 0x00 - blok neni hotov
        /// </summary>
        public byte[] Bloky = new byte[] { };
        [XmlIgnore()]
        public byte[] ProgramBuffer = new byte[2162688];
        /// <summary>
        /// Neither the constructor nor Align creates it. Deserialize builds it from a 1024-byte
        /// slot, and Serialize and the build-date check in FWAlreadyThere use it, so it must be set
        /// before those run.
        /// </summary>
        [XmlIgnore()]
        public PARAM.SYSTEMDATAKONST ConstParam;

        [XmlIgnore()]
        public override ushort Delka 
        { 
           get; 
           internal set; 
        } = 1323;

        [XmlIgnore()]
        public double Percentage
        {
            // Truncated to a whole percent: minimum 0x1000, maximum 0x3000 and cursor 0x1800 give
            // 100 * 0x800 / 0x2000 = 25. A cursor beyond the maximum gives more than 100.
            get
            {
                return Math.Truncate((100.0 * (AdresaDownloadu - MinimalniAdresaBloku)) /
                        (MaximalniAdresaBloku - MinimalniAdresaBloku));
            }
        }

        [XmlIgnore()]
        public bool IsDownloadComplete
        {
            get
            {
                // Complete once the cursor has passed MaximalniAdresaBloku, where the block loop
                // (AdresaDownloadu <= MaximalniAdresaBloku) stops; a start address of 0 is not done.
                return AdresaDownloadu > MaximalniAdresaBloku;
            }
        }

        public INFORMACEDOWNLOADU()
        {
            Align(ref ProgramBuffer, 2162688);
        }

        public override string ToString()
        {
            return identifHW?.ToString() + ", Activate=" + KdyAktivovat?.ToString();
        }

        /// <summary>
        /// Recreates identifHW, imageApp, imageMtrl and KdyAktivovat only when they are null, so
        /// the nested Serialize and Deserialize calls always have an object to work on.
        /// </summary>
        public void Align()
        {
            Align(ref ProgramBuffer, 2162688);
            if (identifHW == null)
                identifHW = new IdentifikaceSW();
            if (imageApp == null)
                imageApp = new ImageFW();
            if (imageMtrl == null)
                imageMtrl = new ImageFW();
            if (KdyAktivovat == null)
                KdyAktivovat = new DATETIMEFabric();
        }

        #region Deserialize
        /// <summary>
        /// Reads the fields in exactly the order Serialize writes them and passes the same stream
        /// to each nested object in turn, so a layout change must be made in both methods.
        /// </summary>
        public override long Deserialize(MemoryStream memStream)
        {
            BinaryReader reader = new BinaryReader(memStream);
            StartPosition = memStream.Position;
            TimeStamp = DateTime.Now;
            Align();
            AdresaDownloadu = reader.ReadUInt32();
            MaxPocetPrenasenychBloku = reader.ReadByte();
            // This byte has no field, so it is dropped here; Serialize writes false in its place
            // so the offsets of the later fields stay the same.
            reader.ReadBoolean();
            PrehratParametry = reader.ReadBoolean();
            NulovatArchivy = reader.ReadBoolean();
            NulovatStatusovyArchiv = reader.ReadBoolean();
            MinimalniAdresaBloku = reader.ReadUInt32();
            MaximalniAdresaBloku = reader.ReadUInt32();
            MinimalniAdresaMetrolog = reader.ReadUInt32();
            MaximalniAdresaMetrolog = reader.ReadUInt32();
            MinimalniAdresaAplikacni = reader.ReadUInt32();
            MaximalniAdresaAplikacni = reader.ReadUInt32();
            FWproPicoELCOR = reader.ReadBoolean();
            NahravamMetrologicky = reader.ReadBoolean();
            JeMetrologSW = reader.ReadBoolean();
            JeAplikacniSW = reader.ReadBoolean();
            BuildSWNovy = reader.ReadUInt32();
            BuildMetrologNovy = reader.ReadUInt32();

            identifHW.Deserialize(memStream);
            imageApp.Deserialize(memStream);
            imageMtrl.Deserialize(memStream);
            KdyAktivovat.Deserialize(memStream);
            ConstParam = new PARAM.SYSTEMDATAKONST(reader.ReadBytes(1024));
            ProgramBuffer = reader.ReadBytes(ProgramBuffer.Length);

            return memStream.Position;
        }
        #endregion

        #region Serialize
        public override MemoryStream Serialize(MemoryStream memStream)
        {
            BinaryWriter writer = new BinaryWriter(memStream);
            StartPosition = memStream.Position;
            Align();
            writer.Write(AdresaDownloadu);
            writer.Write(MaxPocetPrenasenychBloku);
            writer.Write(false);
            writer.Write(PrehratParametry);
            writer.Write(NulovatArchivy);
            writer.Write(NulovatStatusovyArchiv);
            writer.Write(MinimalniAdresaBloku);
            writer.Write(MaximalniAdresaBloku);
            writer.Write(MinimalniAdresaMetrolog);
            writer.Write(MaximalniAdresaMetrolog);
            writer.Write(MinimalniAdresaAplikacni);
            writer.Write(MaximalniAdresaAplikacni);
            writer.Write(FWproPicoELCOR);
            writer.Write(NahravamMetrologicky);
            writer.Write(JeMetrologSW);
            writer.Write(JeAplikacniSW);
            writer.Write(BuildSWNovy);
            writer.Write(BuildMetrologNovy);

            identifHW.Serialize(memStream);
            imageApp.Serialize(memStream);
            imageMtrl.Serialize(memStream);
            KdyAktivovat.Serialize(memStream);
            // Pads ConstParam with 1024 - ConstParam.Delka zero bytes to fill the fixed slot that
            // Deserialize reads. For example, a Delka of 600 adds 424 zeros.
            writer.Write(ConstParam.Serialize().ToArray());
            writer.Write(new byte[1024 - ConstParam.Delka]);
            writer.Write(ProgramBuffer);
            return memStream;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Picks the number of blocks per transfer and the window, then puts the cursor at the
        /// start of the window. Later rules override earlier ones, in this order: a size derived
        /// from MaxDataLength; a raise to 2 for listed loaders still at 1; a cap of 4 when
        /// identifHW.JeLoader is set; and 1 whenever JeLoader is false on DLMS.
        /// </summary>
        public void NastavAdresy(int MaxDataLength, Enums.PROTOCOLS protokol)
        {
            MaxPocetPrenasenychBloku = 1;
            // Keeps 32 bytes back and splits the rest into 256-byte blocks, with at least one
            // block. MaxDataLength 1056 gives (1056 - 32) / 256 = 4, while 200 gives 1.
            if (identifHW.verLoader >= 1.1 || Enums.In(identifHW.TypSWLoader, TypLoadru.TypLoadru_Elcor3,
                                                                        TypLoadru.TypLoadru_ELCOR3lite,
                                                                        TypLoadru.TypLoadru_ELC3_2,
                                                                        TypLoadru.TypLoadru_picoEL3,
                                                                        TypLoadru.TypLoadru_Mod_SCR,
                                                                        TypLoadru.TypLoadru_Mod_NAM,
                                                                        TypLoadru.TypLoadru_SRM,
                                                                        TypLoadru.TypLoadru_EXT1,
                                                                        TypLoadru.TypLoadru_AI,
                                                                        TypLoadru.TypLoadru_Mod_AO,
                                                                        TypLoadru.TypLoadru_Mod_TMR,
                                                                        TypLoadru.TypLoadru_E3L38,
                                                                        TypLoadru.TypLoadru_picoEL3_2,
                                                                        TypLoadru.TypLoadru_EXT2))
                MaxPocetPrenasenychBloku = (byte)Math.Max(1, (MaxDataLength - 32) / 256);

            // This list also has TypLoadru_IndexII, which the first rule covers only through
            // verLoader, so that type still gets 2 blocks.
            if (MaxPocetPrenasenychBloku == 1 && Enums.In(identifHW.TypSWLoader, TypLoadru.TypLoadru_IndexII, 
                                                                           TypLoadru.TypLoadru_Elcor3,
                                                                           TypLoadru.TypLoadru_ELCOR3lite,
                                                                           TypLoadru.TypLoadru_ELC3_2,
                                                                           TypLoadru.TypLoadru_picoEL3,
                                                                           TypLoadru.TypLoadru_Mod_SCR,
                                                                           TypLoadru.TypLoadru_Mod_NAM,
                                                                           TypLoadru.TypLoadru_SRM,
                                                                           TypLoadru.TypLoadru_EXT1,
                                                                           TypLoadru.TypLoadru_AI,
                                                                           TypLoadru.TypLoadru_Mod_AO,
                                                                           TypLoadru.TypLoadru_Mod_TMR,
                                                                           TypLoadru.TypLoadru_E3L38,
                                                                           TypLoadru.TypLoadru_EXT2,
                                                                           TypLoadru.TypLoadru_picoEL3_2))
                MaxPocetPrenasenychBloku = 2;

            if (identifHW.JeLoader && MaxPocetPrenasenychBloku > 4)
                MaxPocetPrenasenychBloku = 4;

            if (!identifHW.JeLoader && protokol == Enums.PROTOCOLS.DLMS)
                MaxPocetPrenasenychBloku = 1;

            // An image whose flag is false counts as ProgramBuffer.Length and so cannot be the
            // minimum. With only the application at 0x8000 selected, the minimum is 0x8000; with
            // neither selected, it is ProgramBuffer.Length.
            MinimalniAdresaBloku = Math.Min((uint)(JeAplikacniSW ? (int)imageApp.address : ProgramBuffer.Length),
                                            (uint)(JeMetrologSW ? (int)imageMtrl.address : ProgramBuffer.Length));
            // The maximum uses address + lengthFW of both images, whatever the flags say.
            MaximalniAdresaBloku = Math.Max((imageApp.address + imageApp.lengthFW),
                                            (imageMtrl.address + imageMtrl.lengthFW));
            AdresaDownloadu = MinimalniAdresaBloku;
        }

        /// <summary>
        /// Lowers MaximalniAdresaBloku over trailing 0xFF bytes but not below the minimum. If max
        /// and max - 1 hold 0xFF and max - 2 holds data, it stops at max - 2. The first read is at
        /// the current maximum, which must be a valid index into ProgramBuffer.
        /// </summary>
        public void NajdiFyzickyEnd()
        {
            while (ProgramBuffer[MaximalniAdresaBloku] == 0xFF && MaximalniAdresaBloku > MinimalniAdresaBloku)
                MaximalniAdresaBloku--;
        }

        /// <summary>
        /// True when every selected image matches identifHW: a known type equal to the device's,
        /// the same version, the same CRC and, if checkBuildDate is set, a build date equal to
        /// ConstParam's in the format yyyy.MM.dd. With neither flag set it returns true.
        /// </summary>
        public bool FWAlreadyThere(bool checkBuildDate = true)
        {
            bool valid = true;

            if (JeAplikacniSW)
            {
                // The image's IsCRC32 flag picks both sides of the comparison, either 32-bit or
                // 16-bit.
                uint image_crc = imageApp.IsCRC32 ? imageApp.CRC32 : imageApp.CRC;
                uint identif_crc = imageApp.IsCRC32 ? identifHW.crc32App : identifHW.crc16App;
                valid &= (imageApp.TypFW != TYPSW.TypSW_Unknown &&
                          imageApp.TypFW == identifHW.TypSWAplikacni &&
                          imageApp.verFW == identifHW.verApp &&
                          image_crc == identif_crc &&
                          (checkBuildDate ? imageApp.buildDate == ConstParam.BuildSW.GetDateTime().ToString("yyyy.MM.dd") : true));
            }

            if (JeMetrologSW)
            {
                uint image_crc = imageMtrl.IsCRC32 ? imageMtrl.CRC32 : imageMtrl.CRC;
                uint identif_crc = imageMtrl.IsCRC32 ? identifHW.crc32Mtrl : identifHW.crc16Mtrl;
                valid &= (imageMtrl.TypFW != TYPSW.TypSW_Unknown &&
                          imageMtrl.TypFW == identifHW.TypSWMetrolog &&
                          imageMtrl.verFW == identifHW.verMtrl &&
                          image_crc == identif_crc &&
                          (checkBuildDate ? imageMtrl.buildDate == ConstParam.BuildMetrolog.GetDateTime().ToString("yyyy.MM.dd") : true));
            }

            return valid;
        }
        #endregion

        #region Downloader
        /// <summary>
        /// Empty means all DELKA_BLOKU bytes from Adresa are 0xFF, the value ClearProgramBuffer
        /// fills in; the range must lie inside ProgramBuffer.
        /// </summary>
        public bool IsEmptyBlock(uint Adresa)
        {
            for (uint i = Adresa; i < Adresa + DELKA_BLOKU; i++)
            {
                if (ProgramBuffer[i] != 0xFF)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Counts transfers, not blocks: each chunk that CountNonEmptyBlocks would send from a
        /// non-empty block counts once, and empty blocks are skipped. CountDoneNonEmptyBlocks does
        /// the same but stops at the cursor instead of the maximum.
        /// </summary>
        public uint CountTotalNonEmptyBlocks()
        {
            return CountAllNonEmptyBlocks(MinimalniAdresaBloku, MaximalniAdresaBloku);
        }

        public uint CountDoneNonEmptyBlocks()
        {
            return CountAllNonEmptyBlocks(MinimalniAdresaBloku, AdresaDownloadu);
        }

        public uint CountAllNonEmptyBlocks(uint adresa, uint max_adresa)
        {
            uint poc = 0;
            while (adresa <= max_adresa)
            {
                if (IsEmptyBlock(adresa))
                {
                    adresa += DELKA_BLOKU;
                } else
                {
                    // CountNonEmptyBlocks looks at AdresaDownloadu, so the cursor is moved to the
                    // local adresa for the call and then put back.
                    uint kurzor = AdresaDownloadu;
                    AdresaDownloadu = adresa;
                    int n = CountNonEmptyBlocks();
                    AdresaDownloadu = kurzor;
                    poc++;
                    // With 4 blocks per transfer and the blocks from adresa being data, empty,
                    // data, empty, CountNonEmptyBlocks returns 3. So adresa jumps three blocks for
                    // one count.
                    adresa += DELKA_BLOKU * (uint)n;
                }
            }
            return poc;
        }

        /// <summary>
        /// Checks the farthest of MaxPocetPrenasenychBloku blocks first and walks back to the first
        /// non-empty one, so trailing empty blocks are dropped while inner gaps are kept. The
        /// cursor's own block is not checked. With a limit of 4, blocks 1 and 3 empty and block 2
        /// holding data, it returns 3; with blocks 1 to 3 all empty, it returns 1.
        /// </summary>
        public int CountNonEmptyBlocks()
        {
            int pot = MaxPocetPrenasenychBloku;
            while (--pot > 0)
            {
                if (!IsEmptyBlock(AdresaDownloadu + ((uint)pot * DELKA_BLOKU)))
                    break;
            }
            return pot + 1;
        }

        /// <summary>
        /// Minimum 0x1000, cursor 0x1400 and 256-byte blocks give 4. SetBlock is the reverse, and
        /// an id of 0 or less there gives the minimum.
        /// </summary>
        public uint GetId()
        {
            return ((AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU);
        }

        /// <summary>
        /// Copies PocetPrenasenychBloku blocks starting at the cursor without moving the cursor.
        /// </summary>
        public byte[] GetActualBlocks(int PocetPrenasenychBloku)
        {
            byte[] pole = new byte[PocetPrenasenychBloku * DELKA_BLOKU];
            Buffer.BlockCopy(ProgramBuffer, (int)AdresaDownloadu, pole, 0, PocetPrenasenychBloku * (int)DELKA_BLOKU);
            return pole;
        }

        public void SetBlock(int id)
        {
            AdresaDownloadu = MinimalniAdresaBloku;
            if (id > 0)
                AdresaDownloadu = (uint)(MinimalniAdresaBloku + (id * DELKA_BLOKU));
        }

        /// <summary>
        /// Function for getting sub part of data
        /// </summary>
        /// <param name="start">Start position of sub part</param>
        /// <param name="end">End position </param>
        /// <returns></returns>
        public byte[] GetSubArray(int start, int end)
        {
            // end is exclusive, so (0x100, 0x200) returns 256 bytes.
            byte[] pole = new byte[end - start];
            Array.Copy(ProgramBuffer, start, pole, 0, pole.Length);
            return pole;
        }

        /// <summary>
        /// Replace part of the program buffer with an inserted array
        /// </summary>
        /// <param name="adr_target">Position in the program buffer where the replacing starts</param>
        /// <param name="binsert">Array which will be inserted to the program buffer</param>
        /// <param name="blen">Number of bytes to replace</param>
        public void replace_hex(int adr_target, byte[] binsert, int blen)
        {
            // If the range would pass the end of ProgramBuffer, nothing is copied at all.
            if ((adr_target + blen) <= ProgramBuffer.Length)
                Array.Copy(binsert, 0, ProgramBuffer, adr_target, blen);
        }

        /// <summary>
        /// Clear whole program buffer and set the values to 0xff
        /// </summary>
        public void ClearProgramBuffer()
        {
            for (int kk = 0; kk < ProgramBuffer.Length; kk++)
                ProgramBuffer[kk] = 0xFF;
        }

        /// <summary>
        /// Sizes Bloky to one entry per block, from the minimum up to the block holding the
        /// maximum, then moves the maximum up to that block boundary. Minimum 0, maximum 0x1000 and
        /// size 0x100 give (0x1000 + 0x100) / 0x100 = 17 entries, all not done, and a new maximum
        /// of 0x1100.
        /// </summary>
        public void FormatBlocks(uint delka)
        {
            DELKA_BLOKU = delka;
            uint diff = (MaximalniAdresaBloku - MinimalniAdresaBloku + DELKA_BLOKU) / DELKA_BLOKU;
            this.Bloky = new byte[diff];
            MaximalniAdresaBloku = MinimalniAdresaBloku + (diff * DELKA_BLOKU);
        }

        /// <summary>
        /// Reads a bitmap, most significant bit first: bit 7 of pole[0] is block 0, so 0xA0 marks
        /// blocks 0 and 2 as done. Bits past the end of Bloky are ignored, and blocks past the end
        /// of the bitmap stay 0 because Bloky is cleared first.
        /// </summary>
        public void MarkDoneBlocks(byte[] pole)
        {
            Array.Clear(Bloky, 0, Bloky.Length);
            for (int k0 = 0; k0 < pole.Length; k0++)
            {
                for (int k1 = 0; k1 < 8; k1++)
                {
                    int result = k0 * 8 + k1;
                    if (result < Bloky.Length)
                        Bloky[result] = (byte)((pole[k0] >> (7 - k1)) & 1);
                }
            }
        }

        /// <summary>
        /// Uses one character per block: '0' means not done, and any other character means done.
        /// </summary>
        public void MarkDoneBlocks(string pole)
        {
            Array.Clear(Bloky, 0, Bloky.Length);
            for (int k0 = 0; k0 < pole.Length; k0++)
            {
                if (k0 < Bloky.Length)
                    Bloky[k0] = (byte)(pole[k0] == '0' ? 0 : 1);
            }
        }

        /// <summary>
        /// Puts the cursor on the first block whose Bloky entry is 0, or stops once it reaches
        /// MaximalniAdresaBloku. Bloky must come from FormatBlocks for the current window, since
        /// the index is derived from the cursor.
        /// </summary>
        public void MoveFirstBlock()
        {
            AdresaDownloadu = MinimalniAdresaBloku;
            while (AdresaDownloadu < MaximalniAdresaBloku)
            {
                if (Bloky[(AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU] == 0)
                    break;
                AdresaDownloadu += DELKA_BLOKU;
            }
        }

        /// <summary>
        /// Steps at least one block, even when the current block is not done, then skips done
        /// blocks in the same way as MoveFirstBlock.
        /// </summary>
        public void MoveNextBlock()
        {
            AdresaDownloadu += DELKA_BLOKU;
            while (AdresaDownloadu < MaximalniAdresaBloku)
            {
                if (Bloky[(AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU] == 0)
                    break;
                AdresaDownloadu += DELKA_BLOKU;
            }
        }

        public uint CountDoneBlocks()
        {
            uint res = 0;
            for (int k = 0; k < Bloky.Length; k++)
            {
                if (Bloky[k] == 1)
                    res++;
            }
            return res;
        }

        /// <summary>
        /// Also true for an empty Bloky, as before FormatBlocks runs; only entries equal to 1 count
        /// as done.
        /// </summary>
        public bool IsAllBlocksDone()
        {
            return (Bloky.Length == CountDoneBlocks());
        }
        #endregion
    }
}
