/*
 * Holds the state of a firmware download: a 2162688-byte ProgramBuffer indexed by absolute device
 * address, the window MinimalniAdresaBloku..MaximalniAdresaBloku, the cursor AdresaDownloadu and
 * per-block done flags in Bloky. NastavAdresy sets the window and the blocks per transfer from the
 * images and the loader identity. The counting, GetActualBlocks and Move* methods then step the
 * cursor by DELKA_BLOKU and treat all-0xFF blocks as empty. FormatBlocks must run before
 * MarkDoneBlocks and the Move* methods, which index Bloky. Deserialize and Serialize share one
 * fixed field order, which includes the nested records, a 1024-byte ConstParam slot and the whole
 * buffer.
 */
namespace Obvivo.Comms.Core.DataFabric {

	using System;
	using System.IO;
	using System.Xml.Serialization;

	[Serializable]
	public class INFORMACEDOWNLOADU : EntityFabric {

        private UInt16 delkaStruktury = 1323;

		[XmlIgnore]
		public override UInt16 Delka {
			get { return delkaStruktury; }
			internal set { delkaStruktury = value; }
		}

		/// <summary>
		/// Block size in bytes, used by every address-to-index step here; FormatBlocks replaces it.
		/// </summary>
		public UInt32 DELKA_BLOKU = 256;


		/// <summary>
		/// Cursor at the absolute buffer address of the next block; NastavAdresy, SetBlock and
		/// MoveFirstBlock reset it, and CountAllNonEmptyBlocks borrows it for a moment.
		/// </summary>
		public UInt32 AdresaDownloadu = 0;
		public Byte MaxPocetPrenasenychBloku = 1;
		public Boolean PrehratParametry = false;
		public Boolean NulovatArchivy = false;
		public Boolean NulovatStatusovyArchiv = false;

		public UInt32 MinimalniAdresaBloku = 0;
		public UInt32 MaximalniAdresaBloku = 0;

		public UInt32 MinimalniAdresaMetrolog = 0;
		public UInt32 MaximalniAdresaMetrolog = 0;

		public UInt32 MinimalniAdresaAplikacni = 0;
		public UInt32 MaximalniAdresaAplikacni = 0;

		public Boolean FWproPicoELCOR = false;
		public Boolean NahravamMetrologicky = false;
		public Boolean JeMetrologSW = false;
		public Boolean JeAplikacniSW = false;

		public UInt32 BuildSWNovy = 0;
		public UInt32 BuildMetrologNovy = 0;

		[XmlIgnore]
		public Boolean IsDownloadComplete {
			get {
				// Complete once the cursor has passed MaximalniAdresaBloku, where the block loop
				// (AdresaDownloadu <= MaximalniAdresaBloku) stops; a start address of 0 is not done.
				return AdresaDownloadu > MaximalniAdresaBloku;
			}
		}

		[XmlIgnore]
		public Double Percentage => Math.Truncate(100.0 * (AdresaDownloadu - MinimalniAdresaBloku) / (MaximalniAdresaBloku - MinimalniAdresaBloku));

		public IdentifikaceSW identifHW = new IdentifikaceSW();
		public ImageFW image = new ImageFW();
		public ImageFW imageApp = new ImageFW();
		public ImageFW imageMtrl = new ImageFW();
		public DATETIMEFabric KdyAktivovat = new DATETIMEFabric();

		public String SrecFWName = String.Empty;

		[XmlIgnore]
		public PARAM.SYSTEMDATAKONST ConstParam = null;

		/// <summary>
		/// Image addresses are used directly as offsets into this buffer, and bytes of 0xFF count
		/// as unprogrammed in IsEmptyBlock and NajdiFyzickyEnd.
		/// </summary>
		[XmlIgnore]
		public Byte[] ProgramBuffer = new Byte[2162688];

        /// <summary>
        /// One byte per block of the formatted window, 1 for done and 0 for pending; FormatBlocks
        /// sizes it and MarkDoneBlocks fills it, and the binary Serialize does not write it.
        /// </summary>
        public Byte[] Bloky = new Byte[0];

		public INFORMACEDOWNLOADU() {
			EntityFabric.Align(ref ProgramBuffer, 2162688);
		}

		public override String ToString() {
			return identifHW?.ToString() + " " + KdyAktivovat?.ToString();
		}

		/// <summary>
		/// Re-creates nested records left null, so that Deserialize and Serialize, which both call
		/// this first, can call into them directly.
		/// </summary>
		public void Align() {
			EntityFabric.Align(ref ProgramBuffer, 2162688);

			if (identifHW == null) identifHW = new IdentifikaceSW();
			if (imageApp == null) imageApp = new ImageFW();
			if (imageMtrl == null) imageMtrl = new ImageFW();
			if (KdyAktivovat == null) KdyAktivovat = new DATETIMEFabric();
		}

		public override Int64 Deserialize(MemoryStream memStream) {
			BinaryReader Col = new BinaryReader(memStream);

			StartPosition = memStream.Position;
			TimeStamp = DateTime.Now;

			Align();

			AdresaDownloadu = Col.ReadUInt32();
			MaxPocetPrenasenychBloku = Col.ReadByte();
			// Read and discarded; Serialize writes false here, so the slot only keeps the offsets
			// of the later fields.
			Col.ReadBoolean();
			PrehratParametry = Col.ReadBoolean();
			NulovatArchivy = Col.ReadBoolean();
			NulovatStatusovyArchiv = Col.ReadBoolean();

			MinimalniAdresaBloku = Col.ReadUInt32();
			MaximalniAdresaBloku = Col.ReadUInt32();

			MinimalniAdresaMetrolog = Col.ReadUInt32();
			MaximalniAdresaMetrolog = Col.ReadUInt32();

			MinimalniAdresaAplikacni = Col.ReadUInt32();
			MaximalniAdresaAplikacni = Col.ReadUInt32();

			FWproPicoELCOR = Col.ReadBoolean();
			NahravamMetrologicky = Col.ReadBoolean();
			JeMetrologSW = Col.ReadBoolean();
			JeAplikacniSW = Col.ReadBoolean();

			BuildSWNovy = Col.ReadUInt32();
			BuildMetrologNovy = Col.ReadUInt32();
			identifHW.Deserialize(memStream);
			imageApp.Deserialize(memStream);
			imageMtrl.Deserialize(memStream);
			KdyAktivovat.Deserialize(memStream);
			// ConstParam takes a fixed 1024-byte slot, and Serialize pads to 1024 with zeros, so
			// the buffer that follows always starts at the same offset.
			ConstParam = new PARAM.SYSTEMDATAKONST(Col.ReadBytes(1024));
			// If the stream ends early, ReadBytes returns only the remaining bytes and
			// ProgramBuffer becomes that shorter array.
			ProgramBuffer = Col.ReadBytes(ProgramBuffer.Length);

			return memStream.Position;
		}

		public override MemoryStream Serialize(MemoryStream memStream) {
			BinaryWriter Col = new BinaryWriter(memStream);
			StartPosition = memStream.Position;
			Align();

			Col.Write(AdresaDownloadu);
			Col.Write(MaxPocetPrenasenychBloku);
			Col.Write(false);
			Col.Write(PrehratParametry);
			Col.Write(NulovatArchivy);
			Col.Write(NulovatStatusovyArchiv);

			Col.Write(MinimalniAdresaBloku);
			Col.Write(MaximalniAdresaBloku);

			Col.Write(MinimalniAdresaMetrolog);
			Col.Write(MaximalniAdresaMetrolog);

			Col.Write(MinimalniAdresaAplikacni);
			Col.Write(MaximalniAdresaAplikacni);

			Col.Write(FWproPicoELCOR);
			Col.Write(NahravamMetrologicky);
			Col.Write(JeMetrologSW);
			Col.Write(JeAplikacniSW);

			Col.Write(BuildSWNovy);
			Col.Write(BuildMetrologNovy);
			identifHW.Serialize(memStream);
			imageApp.Serialize(memStream);
			imageMtrl.Serialize(memStream);
			KdyAktivovat.Serialize(memStream);
			// ConstParam must be set before this point, since both its Serialize and its Delka
			// fill the 1024-byte slot.
			Col.Write(ConstParam.Serialize().ToArray());
			Col.Write(new Byte[1024 - ConstParam.Delka]);
			Col.Write(ProgramBuffer);
			return memStream;
		}

		/// <summary>
		/// Example: a loader of version 1.1 with MaxDataLength 1056 gets (1056 - 32) / 256 = 4
		/// blocks per transfer. A listed loader type still at 1 is raised to 2, loaders are capped
		/// at 4, and a non-loader over DLMS drops back to 1.
		/// </summary>
		public void NastavAdresy(Int32 MaxDataLength, Enums.PROTOCOLS protokol) {
			MaxPocetPrenasenychBloku = 1;
			if ((identifHW.verLoader >= 1.1) || Enums.In(identifHW.TypSWLoader,
					TypLoadru.TypLoadru_Elcor3, TypLoadru.TypLoadru_ELCOR3lite, TypLoadru.TypLoadru_ELC3_2,
					TypLoadru.TypLoadru_picoEL3, TypLoadru.TypLoadru_Mod_SCR,
					TypLoadru.TypLoadru_Mod_NAM, TypLoadru.TypLoadru_SRM, TypLoadru.TypLoadru_EXT1,
					TypLoadru.TypLoadru_AI, TypLoadru.TypLoadru_Mod_AO, TypLoadru.TypLoadru_Mod_TMR,
					TypLoadru.TypLoadru_E3L38, TypLoadru.TypLoadru_picoEL3_2, TypLoadru.TypLoadru_EXT2))
				MaxPocetPrenasenychBloku = (Byte)Math.Max(1, (MaxDataLength - 32) / 256);
			if (MaxPocetPrenasenychBloku == 1 && (identifHW.TypSWLoader == TypLoadru.TypLoadru_Elcor3 || identifHW.TypSWLoader == TypLoadru.TypLoadru_IndexII
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_ELCOR3lite || identifHW.TypSWLoader == TypLoadru.TypLoadru_ELC3_2
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_picoEL3 || identifHW.TypSWLoader == TypLoadru.TypLoadru_Mod_SCR
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_Mod_NAM || identifHW.TypSWLoader == TypLoadru.TypLoadru_SRM
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_EXT1 || identifHW.TypSWLoader == TypLoadru.TypLoadru_AI
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_Mod_AO || identifHW.TypSWLoader == TypLoadru.TypLoadru_Mod_TMR
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_E3L38 || identifHW.TypSWLoader == TypLoadru.TypLoadru_EXT2
					|| identifHW.TypSWLoader == TypLoadru.TypLoadru_picoEL3_2))
				MaxPocetPrenasenychBloku = 2;
			if (identifHW.JeLoader && MaxPocetPrenasenychBloku > 4) MaxPocetPrenasenychBloku = 4;
			if (!identifHW.JeLoader && protokol == Enums.PROTOCOLS.DLMS) MaxPocetPrenasenychBloku = 1;
			// An unselected image adds ProgramBuffer.Length to the minimum, so only selected
			// images set the start; the end below is the larger end of both images, whatever the
			// flags.
			MinimalniAdresaBloku = Math.Min(JeAplikacniSW ? imageApp.address : (uint)ProgramBuffer.Length, JeMetrologSW ? imageMtrl.address : (uint)ProgramBuffer.Length);
			MaximalniAdresaBloku = Math.Max(imageApp.address + imageApp.lengthFW, imageMtrl.address + imageMtrl.lengthFW);
			AdresaDownloadu = MinimalniAdresaBloku;
		}

		/// <summary>
		/// MaximalniAdresaBloku je určena podle velikosti programu zjištěné searchEnd,
		/// která nerozpozná vnitřní prázdné místo v paměti (ve firmwaru)
		/// Tato funkce nastaví adresu podle skutečného konce programu ve staré paměti
		/// </summary>
		public void NajdiFyzickyEnd() {
			// Steps the end down one byte at a time past trailing 0xFF bytes and stops at the last
			// programmed byte or at MinimalniAdresaBloku; MaximalniAdresaBloku must already be a
			// valid buffer index.
			while ((ProgramBuffer[MaximalniAdresaBloku] == 0xff) && (MaximalniAdresaBloku > MinimalniAdresaBloku)) {
				MaximalniAdresaBloku--;
			}
		}

		public Boolean FWAlreadyThere(Boolean checkBuildDate = true) {
			// Starts true and ANDs in a check for each selected image, so if neither JeAplikacniSW
			// nor JeMetrologSW is set the result is true.
			Boolean jeHW = true;
			if (JeAplikacniSW) {
				// The CRC width follows the image: a CRC32 image is compared with the device's
				// 32-bit value, any other with the 16-bit one.
				UInt32 imageCrc = imageApp.IsCRC32 ? imageApp.CRC32 : imageApp.CRC;
				UInt32 identifHwCrc = imageApp.IsCRC32 ? identifHW.crc32App : identifHW.crc16App;
				// The build date is compared as a dd.MM.yyyy string built from ConstParam, so
				// ConstParam is needed whenever checkBuildDate is true and an image is selected.
				jeHW &= imageApp.TypFW != TYPSW.TypSW_Unknown && imageApp.TypFW == identifHW.TypSWAplikacni &&
					imageApp.verFW == identifHW.verApp &&
					imageCrc == identifHwCrc &&
					(checkBuildDate ? imageApp.buildDate == ConstParam.BuildSW.GetDateTime().ToString("dd.MM.yyyy") : true);
			}
			if (JeMetrologSW) {
				UInt32 imageCrc = imageMtrl.IsCRC32 ? imageMtrl.CRC32 : imageMtrl.CRC;
				UInt32 identifHwCrc = imageMtrl.IsCRC32 ? identifHW.crc32Mtrl : identifHW.crc16Mtrl;
				jeHW &= imageMtrl.TypFW != TYPSW.TypSW_Unknown && imageMtrl.TypFW == identifHW.TypSWMetrolog &&
					imageMtrl.verFW == identifHW.verMtrl &&
					imageCrc == identifHwCrc &&
					(checkBuildDate ? imageMtrl.buildDate == ConstParam.BuildMetrolog.GetDateTime().ToString("dd.MM.yyyy") : true);
			}
			return jeHW;
		}

		public Boolean IsEmptyBlock(UInt32 Adresa) {
			// Checks DELKA_BLOKU bytes from Adresa, and that range must lie inside ProgramBuffer.
			for (UInt32 i = Adresa; i < Adresa + DELKA_BLOKU; i++) {
				if (ProgramBuffer[i] != 0xff) {
					return false;
				}
			}
			return true;
		}

		public UInt32 CountTotalNonEmptyBlocks() {
			return CountAllNonEmptyBlocks(MinimalniAdresaBloku, MaximalniAdresaBloku);
		}

		public UInt32 CountDoneNonEmptyBlocks() {
			return CountAllNonEmptyBlocks(MinimalniAdresaBloku, AdresaDownloadu);
		}

		/// <summary>
		/// Counts transfers, not blocks: empty blocks are skipped, and each non-empty block starts
		/// one transfer spanning CountNonEmptyBlocks blocks; max_adresa is inclusive. Example with
		/// MaxPocetPrenasenychBloku 4 and blocks data, empty, data, empty: one transfer of 3
		/// blocks, after which the fourth is skipped as empty.
		/// </summary>
		public UInt32 CountAllNonEmptyBlocks(UInt32 adresa, UInt32 max_adresa) {
			UInt32 blocksCnt = 0;
			for (; adresa <= max_adresa; ) {
				if (IsEmptyBlock(adresa)) {
					adresa += DELKA_BLOKU;
					continue;
				}
				// CountNonEmptyBlocks measures from AdresaDownloadu, so the cursor is moved to the
				// local adresa of this loop for the call and then put back.
				var kurzor = AdresaDownloadu;
				AdresaDownloadu = adresa;
				var nonEmptyBlokCnt = CountNonEmptyBlocks();	//2 nebo 1 blok odkud bude nahráno
				AdresaDownloadu = kurzor;
				blocksCnt++;
				//zbytek veskerych přeskakovanych celých bloků
				adresa += (UInt32)(DELKA_BLOKU * nonEmptyBlokCnt);
			};
			return blocksCnt;
		}

		/// <summary>
		/// From the cursor, it returns how many blocks of the MaxPocetPrenasenychBloku window reach
		/// up to the last non-empty one, testing from the top down. The first block is never
		/// tested, so the result is at least 1. With 4 and only the fourth block empty it returns
		/// 3, and with 1 the loop never runs and it returns 1.
		/// </summary>
		public Int32 CountNonEmptyBlocks() {
			Int32 blokCnt = MaxPocetPrenasenychBloku;
			for (; --blokCnt > 0;) 
				if (!IsEmptyBlock(AdresaDownloadu + (UInt32)(blokCnt * DELKA_BLOKU)))
					break;
			return blokCnt + 1;
		}

		public UInt32 GetId() {
			// Example: Min 0x1000, cursor 0x1200 and 256-byte blocks give index 2; SetBlock turns
			// such an index back into an address.
			return (AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU;
		}

		public Byte[] GetActualBlocks(Int32 PocetPrenasenychBloku) {
			Byte[] retVal = new Byte[PocetPrenasenychBloku * DELKA_BLOKU];
			// Copies whole blocks starting at the cursor and leaves the cursor where it is.
			Buffer.BlockCopy(ProgramBuffer, (Int32)AdresaDownloadu, retVal, 0, PocetPrenasenychBloku * (Int32)DELKA_BLOKU);
			return retVal;
		}

		public void SetBlock(Int32 id) {
			AdresaDownloadu = MinimalniAdresaBloku;
			// An id of zero or less puts the cursor at the window start.
			if (id > 0) {
				AdresaDownloadu = (UInt32)(MinimalniAdresaBloku + id * DELKA_BLOKU);
			}
		}

		public Byte[] GetSubArray(Int32 start, Int32 end) {
			// end is exclusive.
			Byte[] array = new Byte[end - start];
			Array.Copy(ProgramBuffer, start, array, 0, array.Length);
			return array;
		}

		public void replace_hex(Int32 adr_target, Byte[] binsert, Int32 blen) {
			// A write that would run past the buffer end is dropped and raises no error.
			if ((adr_target + blen) <= ProgramBuffer.Length) {
				Array.Copy(binsert, 0, ProgramBuffer, adr_target, blen);
			}
		}

		public void ClearProgramBuffer() {
			// Fills the buffer with 0xFF, the value the empty-block checks treat as unprogrammed.
			for (Int32 i = 0; i < ProgramBuffer.Length; i++) ProgramBuffer[i] = 0xff;
		}

		public void FormatBlocks(UInt32 delka) {
			DELKA_BLOKU = delka;
			// Example: Min 0, Max 1000 and 256-byte blocks give (1000 + 256) / 256 = 4 blocks, and
			// Max becomes 1024, a block-aligned exclusive end; Max 1024 would give 5 blocks and
			// Max 1280.
			UInt32 Maxim = (MaximalniAdresaBloku - MinimalniAdresaBloku + DELKA_BLOKU) / DELKA_BLOKU;
			Bloky = new Byte[Maxim];
			MaximalniAdresaBloku = MinimalniAdresaBloku + Maxim * DELKA_BLOKU;
		}

		public void MarkDoneBlocks(Byte[] pole) {
			// Cleared first, so blocks the input does not cover count as pending.
			Array.Clear(Bloky, 0, Bloky.Length);
			for (Int32 i = 0; i < pole.Length; i++) {
				for (Int32 j = 0; j < 8; j++) {
					// Bits are read most significant first: pole[0] = 0xA0 marks blocks 0 and 2
					// done, and bits past Bloky.Length are ignored.
					Int32 z = i * 8 + j;
					if (z < Bloky.Length) Bloky[z] = (Byte)((pole[i] >> (7 - j)) & 1);
				}
			}
		}

		public void MarkDoneBlocks(String pole) {
			Array.Clear(Bloky, 0, Bloky.Length);
			for (Int32 i = 0; i < pole.Length; i++) {
				// Any character other than '0' marks its block done; characters past Bloky.Length
				// are ignored.
				if (i < Bloky.Length) Bloky[i] = (pole[i] == '0') ? (Byte)0 : (Byte)1;
			}
		}

        public void MoveFirstBlock() {
            AdresaDownloadu = MinimalniAdresaBloku;
            // Stops at the first pending block; if every block is done, the cursor ends at
            // MaximalniAdresaBloku.
            while (AdresaDownloadu < MaximalniAdresaBloku) {
                if (Bloky[(AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU] == 0) {
                    break;
                }
                AdresaDownloadu += DELKA_BLOKU;
            }
        }

        public void MoveNextBlock() {
            // Advances at least one block before skipping done ones, so the current block is never
            // returned again.
            AdresaDownloadu += DELKA_BLOKU;
            while (AdresaDownloadu < MaximalniAdresaBloku) {
                if (Bloky[(AdresaDownloadu - MinimalniAdresaBloku) / DELKA_BLOKU] == 0) {
                    break;
                }
                AdresaDownloadu += DELKA_BLOKU;
            }
        }

		public UInt32 CountDoneBlocks() {
			var hotovo = 0u;
			for (Int32 i = 0; i < Bloky.Length; i++) {
				if (Bloky[i] == 1) ++hotovo;
			}
			return hotovo;
		}

		public Boolean IsAllBlocksDone() {
			// Also true when Bloky is empty, as it is before FormatBlocks.
			return Bloky.Length == CountDoneBlocks();
		}
	}
}
